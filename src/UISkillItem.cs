/*
 * Drives one entry of an NGUI skill list. SetSkillDataType stores the skill index, the list slot
 * and a display mode, then SetSkillData fills the serialized labels and sprites from
 * S03_DATA_OBJECT tables and UtilitySetting checks. The click handlers read the same stored
 * indexes. In mode 0 they broadcast them through BroadCastMessenger; in any other mode they pass
 * them to the skill list inside the PLAY scene's UIOption auto-hunting page. The mode must be
 * stored before the widgets are filled, because several setters branch on it.
 */
using UnityEngine;
using System;

public class UISkillItem : MonoBehaviour {

    /// <summary>
    /// Row position of this entry inside its list. It is sent with the skill index in the select
    /// broadcast and in SetSkillInfo. SetSkillDataType writes it, although the setter is public so
    /// other code may change it too.
    /// </summary>
    public int CurrItemIndex
    {
        get;
        set;
    }
    public UILabel SkillNameLabel;
    public UILabel SkillExpertLvLabel;
    public UILabel SkillConsumeManaLabel;
    public UILabel SkillCostMana;
    public UILabel SkillUseRegistBtnLabel;
    /// <summary>
    /// Background sprite swapped by setSkillNeedLearnBtnBg. Outside mode 1 its GameObject must
    /// carry a UIButton, because the GetComponent result is used directly to copy the sprite name.
    /// </summary>
    public UISprite SkillNeedLearnBg;
    public UISprite SkillIconSpr;
    public UISprite SelectIconSpr;
    public UISprite SkillAlreadyRegisterdIconSpr;
    /// <summary>
    /// Upgrade badge. setPossibleToUpgradeSpr writes text into a UILabel on its first child, so the
    /// object needs at least one child carrying that component.
    /// </summary>
    public UISprite PossibleToUpgradeSpr;
    /// <summary>
    /// Every option setter indexes these two arrays at 0, 1 and 2, so each array must hold at least
    /// three entries. A null element is skipped by the checks, but a shorter array throws
    /// IndexOutOfRangeException.
    /// </summary>
    public UILabel[] SkillOptionLabel;
    public UILabel[] SkillOptionValueLabel;
    public UILabel SKillNeedLearnLabel;
    public GameObject SkillRegisterBtnObj;
    public GameObject Not_Learn_StatusObj;
    public GameObject Register_StatusObj;
    public GameObject LearnBtn;
    /// <summary>
    /// Skill table index shown by this entry. Only SetSkillDataType writes it, so a click before
    /// the first SetSkillDataType call sends the default 0.
    /// </summary>
    public int CurrSkillIndex {
        get;
        private set;
    }

    /// <summary>
    /// Display mode. The click handlers treat 0 as the broadcast path and every other value as the
    /// UIOption path. The widget setters special-case only the value 1, so a value such as 2 routes
    /// clicks to UIOption yet renders the widgets like mode 0. It stays 0 when SetSkillData is
    /// called without SetSkillDataType.
    /// </summary>
    int currSkillVisibletype = 0;
    public void OnClickSelectSkillItem()
    {
        // The select sound plays on every click, before the mode is examined.
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UtilitySetting.E_EFFECT_SOUNDR_CLIP_NUM.C_SELECT);
        switch (currSkillVisibletype) {
            case 0:
                // Listeners for UI_INVEN_SKILL_LIST_SELECT_BTN receive the skill index first and
                // the item index second.
                BroadCastMessenger<int,int>.Broadcast(UIMsgNames.UI_INVEN_SKILL_LIST_SELECT_BTN, CurrSkillIndex, CurrItemIndex);
                break;
            default:
                // The active UIOption object is looked up in the PLAY scene on each click rather
                // than kept in a field.
                var uiOption = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption").CurrSceneUIObj.GetComponent<UIOption>();
                if (null != uiOption) {
                    // The AUTO_HUNTING_SETTING entry of uiObjContents is expected to carry an
                    // AutoHuntingOptionSetting. Its skill list gets the same skill and item pair
                    // that mode 0 broadcasts.
                    uiOption.uiObjContents[(int)UtilitySetting.E_UI_OPTION_MENU.AUTO_HUNTING_SETTING].GetComponent<AutoHuntingOptionSetting>().UiOptionSkillList.SetSkillInfo(CurrSkillIndex,CurrItemIndex);
                }
                break;
        }
    }
    public void OnClickRegistrationSelectedSkillItem(){

        // A negative level from GetCurrSkillLv marks the skill as not learned. This check runs
        // before the click sound, so a rejected click shows only the red message and plays
        // nothing.
        if (0 > UtilitySetting.GetCurrSkillLv(CurrSkillIndex)) {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE((int)UtilitySetting.MESSAGE.NEED_LEARN_SKILL), Color.red);
            return;
        }
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UtilitySetting.E_EFFECT_SOUNDR_CLIP_NUM.C_SELECT);
        // Only skills accepted by IsCurrSkillTypeAttack are routed on. Any other skill gets the
        // red ATTACK_TYPE_ONLY_REGIST message, after the click sound has already played.
        if (false == UtilitySetting.IsCurrSkillTypeAttack (CurrSkillIndex)) {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE((int)UtilitySetting.MESSAGE.ATTACK_TYPE_ONLY_REGIST), Color.red);

        }else{
            switch (currSkillVisibletype) {
                case 0:
                    // Registration has its own message name but carries the same (skill index,
                    // item index) payload as selection.
                    BroadCastMessenger<int,int>.Broadcast(UIMsgNames.UI_INVEN_SKILL_LIST_REGIST_BTN, CurrSkillIndex, CurrItemIndex);
                    break;
                default:
                    var uiOption = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption").CurrSceneUIObj.GetComponent<UIOption>();
                    if (null != uiOption) {
                        // Unlike the select path, this option-screen call passes only the skill
                        // index, so CurrItemIndex plays no part in it.
                        uiOption.uiObjContents[(int)UtilitySetting.E_UI_OPTION_MENU.AUTO_HUNTING_SETTING].GetComponent<AutoHuntingOptionSetting>().UiOptionSkillList.SetRegistrationCurrSkill (CurrSkillIndex);
                    }
                    break;
            }

        }


    }

    private void setSkillItem(int skillIndex){
        if(0 > UtilitySetting.GetCurrSkillLv(skillIndex))
        {
            Not_Learn_StatusObj.SetActive(true);
        }else{
            if(UtilitySetting.IsCurrSkillTypeAttack(skillIndex)){
                if(UtilitySetting.IsContainNetSkillInfo(skillIndex)){

                }
            }
        }
    }

    public void OnClickLearnSelectedSkillItem()
    {
        Debug.Log("! OnClickLearnSelectedSkillItem ! " + CurrSkillIndex);
    }

    /// <summary>
    /// 0 스킬창에서 슬롯 선택 세팅, 1 자동 사냥에서 슬롯 선택 세팅
    /// </summary>
    /// <param name="currSkillIndex">Curr skill index.</param>
    /// <param name="curritemIndex">Curritem index.</param>
    /// <param name="type">Type.</param>
    public void SetSkillDataType(int currSkillIndex , int curritemIndex, int type)
    {
        // The indexes and the mode are stored before SetSkillData runs. setSkillNeedLearnBtnBg and
        // setSkillUseRegistrationLabel read currSkillVisibletype, so they would otherwise use the
        // previous mode.
        this.CurrItemIndex = curritemIndex;
        this.CurrSkillIndex = currSkillIndex;
        this.currSkillVisibletype = type;
        // The level is read fresh from UtilitySetting. A negative value for an unlearned skill
        // flows into the icon, level and name setters, and each of them handles it on its own
        // terms.
        SetSkillData(CurrSkillIndex , UtilitySetting.GetCurrSkillLv(CurrSkillIndex));
    }

    /// <summary>
    /// UI Option Skill List 에서 CALL 됨
    /// </summary>
    /// <param name="currSkillIndex"> Skill Index</param>
    /// <param name="skillLv"> Skill Lv , ( -1 ) </param>
    public void SetSkillData(int currSkillIndex, int skillLv) {

        // Each setter reads only its arguments, currSkillVisibletype and global data, and writes
        // its own widgets, so their order here does not change the result.
        setSkillIconSpr (currSkillIndex, skillLv);
        setSkillUseRegistrationLabel (currSkillIndex);
        setSkillLvLabel (currSkillIndex, skillLv);
        setSkillNameLabel (currSkillIndex, skillLv);
        setSkillNeedLearnLabel (currSkillIndex);
        setSkillNeedLearnBtnBg (currSkillIndex);
        setActiveRegisterBtnObj (currSkillIndex);
        // The highlight is reset to off so that a reused entry starts unselected.
        // SetOnSelectSkillSpr is the way to switch it back on.
        setSelectSkillIconSpr (false);
    }
    /// <summary>
    /// SKILL DESC POPUP MESSAGE BOX 에서 CALL 됨
    /// </summary>
    /// <param name="isActive"> TRUE OR FALSE</param>
    public void SetOnSelectSkillSpr(bool isActive)
    {
        setSelectSkillIconSpr(isActive);
    }
    /// <summary>
    /// Picks one of seven row fillers. When the skill data type info is 2, the skill goes to the
    /// lock, free or weapon filler; any other value goes to recovery, run, jump or buff. Within
    /// each group the skill index is compared with special indexes looked up for the current
    /// avatar's first tribe entry, and the last filler in the group is the fallback. For example,
    /// type 2 with an index equal to GetFreeSkillIndex(tribe) reaches setFreeSkillOptionData.
    /// </summary>
    private void setSkillOptionData(int skillIndex , int skillLv) {

        // 버프 스킬 인지 , 무기 , 무기 스킬 인지

        if (2 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA (skillIndex)) {

            // The avatar is taken from mG_AVATAR_INFO at CURR_AVATAR_INDEX, and its mTribe[0] is
            // read again for each comparison in the chain.
            if(skillIndex == S03_DATA_OBJECT.Instance.GetLockSkillIndex( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]))
            {
                setLockSkillOptionData(skillIndex,skillLv);
            }else if(skillIndex == S03_DATA_OBJECT.Instance.GetFreeSkillIndex( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]))
            {
                setFreeSkillOptionData(skillIndex,skillLv);
            }else{
                setWeaponSkillOptionData (skillIndex, skillLv);
            }

        } else {

            if(skillIndex == S03_DATA_OBJECT.Instance.GetRecoverySkillIndex (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]))
            {
                setRecoverySkillOptionData(skillIndex , skillLv);
            }else if(skillIndex == S03_DATA_OBJECT.Instance.GetRunSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]))
            {
                setRunSkillOptionData(skillIndex, skillLv);
            }else if(skillIndex == S03_DATA_OBJECT.Instance.GetJumpSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]))
            {
                setJumpSkillOptionData(skillIndex, skillLv);
            } else {
                setBuffSkillOptionData(skillIndex, skillLv);
            }
        }


    }

    /// <summary>
    /// 회복 스킬 관련 세팅
    /// </summary>
    /// <param name="skillLv">skill Lv</param>
    private void setRecoverySkillOptionData(int skillIndex , int skillLv)
    {
        // IsContainNetSkillInfo decides every color in this row filler and in its siblings. When
        // it is true, titles get a fixed custom color and values get cyan; when it is false, both
        // are gray.
        bool isNetInfo = UtilitySetting.IsContainNetSkillInfo (skillIndex);

        if (null != SkillOptionLabel [0]) {
            
            UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(315),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [0]) {


            // The value text is the life recovery time grouped by {0:n0}, followed by message 320
            // in parentheses. For example, 1500 under a culture that groups with commas becomes
            // "1,500(" + message + ")".
            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[0] , 
                string.Format("{0:n0}", S03_DATA_OBJECT.Instance.GetLifeRecoveryTime(skillIndex, skillLv)) + "(" + S03_DATA_OBJECT.Instance.GET_MESSAGE(320) + ")"
                ,true, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }
        if (null != SkillOptionLabel [1]) {
            
            UtilitySetting.SetSkillOptionData(SkillOptionLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(316),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [1]) {

            // Row 1 shows the mana recovery time in the same format as row 0.
            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[1] , 
                string.Format("{0:n0}", S03_DATA_OBJECT.Instance.GetManaRecoveryTime(skillIndex, skillLv)) + "(" + S03_DATA_OBJECT.Instance.GET_MESSAGE(320) + ")"
                ,true, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }



        // On recovery, run, jump and buff skills, the third row pairs title message 343 with the
        // fixed text of message 344 instead of a computed value.
        if (null != SkillOptionLabel [2]) {

            UtilitySetting.SetSkillOptionData(SkillOptionLabel[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(343),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [2]) {


            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[2] , 
                S03_DATA_OBJECT.Instance.GET_MESSAGE(344)
                ,true, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }
    }
    /// <summary>
    /// 달리기 스킬 관련 세팅
    /// </summary>
    /// <param name="skillLv">skill Lv</param>
    private void setRunSkillOptionData(int skillIndex , int skillLv)
    {
        // Same coloring rule as the recovery filler, applied to the run rows.
        bool isNetInfo = UtilitySetting.IsContainNetSkillInfo (skillIndex);

        if (null != SkillOptionLabel [0]) {

            UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(321),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [0]) {


            // GetRunSpeed is concatenated straight onto message 320. Unlike the recovery rows,
            // there is no {0:n0} grouping and no parentheses.
            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[0] , 
                S03_DATA_OBJECT.Instance.GetRunSpeed (skillIndex, skillLv) + S03_DATA_OBJECT.Instance.GET_MESSAGE(320)
                ,true, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }
        if (null != SkillOptionLabel [1]) {

            // Row 1 is written with the false flag, and both its title and its value widgets
            // receive the title message 321 as text.
            UtilitySetting.SetSkillOptionData(SkillOptionLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(321),false, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [1]) {

            UtilitySetting.SetSkillOptionData(SkillOptionValueLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(321),false, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }

        if (null != SkillOptionLabel [2]) {

            UtilitySetting.SetSkillOptionData(SkillOptionLabel[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(343),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [2]) {


            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[2] , 
                S03_DATA_OBJECT.Instance.GET_MESSAGE(344)
                ,true, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }
    }
    /// <summary>
    /// 점프 스킬 관련 세팅
    /// </summary>
    /// <param name="skillLv">skill Lv</param>
    private void setJumpSkillOptionData(int skillIndex , int skillLv)
    {
        bool isNetInfo = UtilitySetting.IsContainNetSkillInfo (skillIndex);

        if (null != SkillOptionLabel [0]) {

            UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(411),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [0]) {


            // The jump filler also reads GetRunSpeed for row 0, and appends a literal "(M)".
            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[0] , 
                S03_DATA_OBJECT.Instance.GetRunSpeed (skillIndex, skillLv) + "(M)"
                ,true, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }
        if (null != SkillOptionLabel [1]) {

            // As in the run filler, row 1 gets the false flag and the title message 411 in both
            // widgets.
            UtilitySetting.SetSkillOptionData(SkillOptionLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(411),false, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [1]) {

            UtilitySetting.SetSkillOptionData(SkillOptionValueLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(411),false, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }

        if (null != SkillOptionLabel [2]) {

            UtilitySetting.SetSkillOptionData(SkillOptionLabel[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(343),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [2]) {


            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[2] , 
                S03_DATA_OBJECT.Instance.GET_MESSAGE(344)
                ,true, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }
    }
    /// <summary>
    /// 락 스킬 관련 세팅
    /// </summary>
    /// <param name="skillLv"></param>
    private void setLockSkillOptionData(int skillIndex ,int skillLv)
    {

        bool isNetInfo = UtilitySetting.IsContainNetSkillInfo (skillIndex);

        if (null != SkillOptionLabel [0]) {
            
            UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(322),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [0]) {


            // The stun attack value is grouped with {0:n0} and a literal "(%)" is appended; for
            // example, 15 becomes "15(%)".
            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[0] , 
                string.Format("{0:n0}(%)",S03_DATA_OBJECT.Instance.GetStunAttack(skillIndex, skillLv))
                ,true, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }
        if (null != SkillOptionLabel [1]) {

            // Row 1 is written with the false flag and message 322 in both its title and value
            // widgets.
            UtilitySetting.SetSkillOptionData(SkillOptionLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(322),false, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [1]) {

            UtilitySetting.SetSkillOptionData(SkillOptionValueLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(322),false, ( isNetInfo ) ? (Color.cyan) : ( Color.gray) );
        }

        if (null != SkillOptionLabel [2]) {

            UtilitySetting.SetSkillOptionData(SkillOptionLabel[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(343),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [2]) {


            // GET_RADIUS_WITH_SKILL_DATA takes no level, so the radius row does not change as the
            // skill levels up. It is shown with "(M)".
            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[2] , 
                string.Format("{0:n0}(M)",S03_DATA_OBJECT.Instance.GET_RADIUS_WITH_SKILL_DATA(skillIndex))
                ,true, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }
    }
    /// <summary>
    /// 프리 스킬 관련 세팅
    /// </summary>
    /// <param name="skillLv"></param>
    private void setFreeSkillOptionData(int skillIndex,int skillLv)
    {
        bool isNetInfo = UtilitySetting.IsContainNetSkillInfo (skillIndex);

        if (null != SkillOptionLabel [0]) {

            UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(323),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [0]) {


            // Row 0 shows GetStunDefense with the same "{0:n0}(%)" pattern as the lock filler.
            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[0] , 
                string.Format("{0:n0}(%)",S03_DATA_OBJECT.Instance.GetStunDefense(skillIndex, skillLv))
                ,true, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }
        if (null != SkillOptionLabel [1]) {

            UtilitySetting.SetSkillOptionData(SkillOptionLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(322),false, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [1]) {

            UtilitySetting.SetSkillOptionData(SkillOptionValueLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(322),false, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }

        if (null != SkillOptionLabel [2]) {

            UtilitySetting.SetSkillOptionData(SkillOptionLabel[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(343),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [2]) {


            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[2] , 
                string.Format("{0:n0}(M)",S03_DATA_OBJECT.Instance.GET_RADIUS_WITH_SKILL_DATA(skillIndex))
                ,true, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }
    }

    /// <summary>
    /// 웨폰 스킬 관련 세팅
    /// </summary>
    /// <param name="skillLv"> skill Lv</param>
    private void setWeaponSkillOptionData(int skillIndex,int skillLv)
    {

        bool isNetInfo = UtilitySetting.IsContainNetSkillInfo (skillIndex);
        // The attack power is fetched once and reused by every row that displays it.
        int value = S03_DATA_OBJECT.Instance.GetApplyAttackPower(skillIndex, skillLv);

        // A positive value fills row 0 with the true flag. Zero or a negative value instead writes
        // row 1 with the false flag and leaves row 0 holding whatever it showed before.
        if(value > 0)
        {
            if (null != SkillOptionLabel [0]) {

                UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(412),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
            }
            if (null != SkillOptionValueLabel [0]) {
                UtilitySetting.SetSkillOptionData(
                    SkillOptionValueLabel[0] , 
                    string.Format("{0:n0}(%)",value)
                    ,true, 
                    ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
                );
            }

        }else{

            if (null != SkillOptionLabel [1]) {

                UtilitySetting.SetSkillOptionData(SkillOptionLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(412),false, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
            }
            if (null != SkillOptionValueLabel [1]) {

                UtilitySetting.SetSkillOptionData(
                    SkillOptionValueLabel[1] , 
                    string.Format("{0:n0}(%)",value)
                    ,false, 
                    ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
                );
            }
        }


        // Row 1 is written with the false flag whichever branch ran above. With a value of 25, row
        // 0 shows "25(%)" and row 1 also ends with "25(%)" under the false flag.
        if (null != SkillOptionLabel [1]) {

            UtilitySetting.SetSkillOptionData(SkillOptionLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(412),false, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [1]) {

            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[1] , 
                string.Format("{0:n0}(%)",value)
                ,false, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }

        if (null != SkillOptionLabel [2]) {

            UtilitySetting.SetSkillOptionData(SkillOptionLabel[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(343),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [2]) {


            // The radius row works the same way as in the lock and free fillers: the level is
            // ignored and "(M)" is appended.
            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[2] , 
                string.Format("{0:n0}(M)",S03_DATA_OBJECT.Instance.GET_RADIUS_WITH_SKILL_DATA(skillIndex))
                ,true, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }
    }
    /// <summary>
    /// 버프 스킬 관련 세팅
    /// </summary>
    /// <param name="skillLv"></param>
    private void setBuffSkillOptionData(int skillIndex, int skillLv) {

        bool isNetInfo = UtilitySetting.IsContainNetSkillInfo (skillIndex);


        // The stat checks form a priority chain in the order damage, attack power, defense, attack
        // success, block, element attack, element defense, critical, move speed, shield life and
        // destroy shield. Only the first getter returning a positive value is displayed, even if
        // later ones are positive too. When none is positive, the option rows above row 1 keep
        // their previous text. Each getter is called twice, once to test and once to format.
        if(0 < S03_DATA_OBJECT.Instance.GetDamageUp(skillIndex , skillLv))
        {
            if (null != SkillOptionLabel [0]) {

                UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(325),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
            }
            if (null != SkillOptionValueLabel [0]) {
                UtilitySetting.SetSkillOptionData(
                    SkillOptionValueLabel[0] , 
                    string.Format("{0:n0}(%)",S03_DATA_OBJECT.Instance.GetDamageUp(skillIndex , skillLv))
                    ,true, 
                    ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
                );
            }

        }else if(0 < S03_DATA_OBJECT.Instance.GetAttackPowerUp(skillIndex , skillLv)){

            if (null != SkillOptionLabel [0]) {

                UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(326),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
            }
            if (null != SkillOptionValueLabel [0]) {
                UtilitySetting.SetSkillOptionData(
                    SkillOptionValueLabel[0] , 
                    string.Format("{0:n0}(%)",S03_DATA_OBJECT.Instance.GetAttackPowerUp(skillIndex , skillLv))
                    ,true, 
                    ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
                );
            }

        }else if(0 < S03_DATA_OBJECT.Instance.GetDefensePowerUp(skillIndex , skillLv)){
            if (null != SkillOptionLabel [0]) {

                UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(327),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
            }
            if (null != SkillOptionValueLabel [0]) {
                UtilitySetting.SetSkillOptionData(
                    SkillOptionValueLabel[0] , 
                    string.Format("{0:n0}(%)",S03_DATA_OBJECT.Instance.GetDefensePowerUp(skillIndex , skillLv))
                    ,true, 
                    ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
                );
            }
        }else if(0 < S03_DATA_OBJECT.Instance.GetAttackSuccessUp(skillIndex , skillLv)){
            if (null != SkillOptionLabel [0]) {
                UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(328),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
            }
            if (null != SkillOptionValueLabel [0]) {
                UtilitySetting.SetSkillOptionData(
                    SkillOptionValueLabel[0] , 
                    string.Format("{0:n0}(%)",S03_DATA_OBJECT.Instance.GetAttackSuccessUp(skillIndex , skillLv))
                    ,true, 
                    ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
                );
            }
        }else if(0 < S03_DATA_OBJECT.Instance.GetAttackBlockUp(skillIndex , skillLv)){
            if (null != SkillOptionLabel [0]) {
                UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(329),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
            }
            if (null != SkillOptionValueLabel [0]) {
                UtilitySetting.SetSkillOptionData(
                    SkillOptionValueLabel[0] , 
                    string.Format("{0:n0}(%)",S03_DATA_OBJECT.Instance.GetAttackBlockUp(skillIndex , skillLv))
                    ,true, 
                    ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
                );
            }
        }else if(0 < S03_DATA_OBJECT.Instance.GetElementAttackPowerUp(skillIndex , skillLv)){

            if (null != SkillOptionLabel [0]) {
                UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(330),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
            }
            if (null != SkillOptionValueLabel [0]) {
                UtilitySetting.SetSkillOptionData(
                    SkillOptionValueLabel[0] , 
                    string.Format("{0:n0}(%)",S03_DATA_OBJECT.Instance.GetElementAttackPowerUp(skillIndex , skillLv))
                    ,true, 
                    ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
                );
            }
        }else if(0 < S03_DATA_OBJECT.Instance.GetElementDefensePowerUp(skillIndex , skillLv)){
            if (null != SkillOptionLabel [0]) {
                UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(331),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
            }
            if (null != SkillOptionValueLabel [0]) {
                UtilitySetting.SetSkillOptionData(
                    SkillOptionValueLabel[0] , 
                    string.Format("{0:n0}(%)",S03_DATA_OBJECT.Instance.GetElementDefensePowerUp(skillIndex , skillLv))
                    ,true, 
                    ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
                );
            }
        }else if(0 < S03_DATA_OBJECT.Instance.GetCriticalUp(skillIndex , skillLv)){
            if (null != SkillOptionLabel [0]) {
                UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(332),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
            }
            if (null != SkillOptionValueLabel [0]) {
                UtilitySetting.SetSkillOptionData(
                    SkillOptionValueLabel[0] , 
                    string.Format("{0:n0}(%)",S03_DATA_OBJECT.Instance.GetCriticalUp(skillIndex , skillLv))
                    ,true, 
                    ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
                );
            }
        }else if(0 < S03_DATA_OBJECT.Instance.GetMoveSpeedUp(skillIndex , skillLv)){
            if (null != SkillOptionLabel [0]) {

                UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(345),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
            }
            if (null != SkillOptionValueLabel [0]) {
                UtilitySetting.SetSkillOptionData(
                    SkillOptionValueLabel[0] , 
                    string.Format("{0:n0}(%)",S03_DATA_OBJECT.Instance.GetMoveSpeedUp(skillIndex , skillLv))
                    ,true, 
                    ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
                );
            }
        }else if(0 < S03_DATA_OBJECT.Instance.GetShieldLifeUp(skillIndex , skillLv)){
            if (null != SkillOptionLabel [0]) {
                UtilitySetting.SetSkillOptionData(SkillOptionLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(333),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
            }
            if (null != SkillOptionValueLabel [0]) {
                UtilitySetting.SetSkillOptionData(
                    SkillOptionValueLabel[0] , 
                    string.Format("{0:n0}(%)",S03_DATA_OBJECT.Instance.GetShieldLifeUp(skillIndex , skillLv))
                    ,true, 
                    ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
                );
            }
        }else if(0 < S03_DATA_OBJECT.Instance.GetDestroyShieldUp(skillIndex , skillLv)){
            if (null != SkillOptionLabel [0]) {
                // In this last case of the chain, the destroy-shield title and value are written
                // to index 1 of the arrays.
                UtilitySetting.SetSkillOptionData(SkillOptionLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(334),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
            }
            if (null != SkillOptionValueLabel [0]) {
                UtilitySetting.SetSkillOptionData(
                    SkillOptionValueLabel[1] , 
                    string.Format("{0:n0}(%)",S03_DATA_OBJECT.Instance.GetDestroyShieldUp(skillIndex , skillLv))
                    ,true, 
                    ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
                );
            }
        }

        if (null != SkillOptionLabel [1]) {

            // Row 1 always shows the buff duration: title message 171, and GetBuffTime grouped by
            // {0:n0} with message 320 in parentheses. It is written after the chain above, so this
            // content is what row 1 ends with.
            UtilitySetting.SetSkillOptionData(SkillOptionLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(171),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [1]) {

            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[1] , 
                string.Format("{0:n0}", S03_DATA_OBJECT.Instance.GetBuffTime(skillIndex, skillLv)) + "(" + S03_DATA_OBJECT.Instance.GET_MESSAGE(320) + ")"
                ,true, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }
        if (null != SkillOptionLabel [2]) {

            UtilitySetting.SetSkillOptionData(SkillOptionLabel[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(343),true, ( isNetInfo ) ? (new Color(0.5176471f, 0.62352943f, 0.69803923f)) : ( Color.gray) );
        }
        if (null != SkillOptionValueLabel [2]) {


            UtilitySetting.SetSkillOptionData(
                SkillOptionValueLabel[2] , 
                S03_DATA_OBJECT.Instance.GET_MESSAGE(344)
                ,true, 
                ( isNetInfo ) ? (Color.cyan) : ( Color.gray) 
            );
        }

    }
    private void setSkillIconSpr(int skillIndex , int skillLv) {
        // The sprite name is resolved in three lookups: skill index to 2D data number, then to
        // icon index, then to the name returned by GET_SKILL_2DSPR_NAME. The lookups run even when
        // SkillIconSpr is null.
        string iconSprName = UtilitySetting.GET_SKILL_2DSPR_NAME (S03_DATA_OBJECT.Instance.GetSKillIconIndex (S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(skillIndex)));

        if (null != SkillIconSpr) {
            SkillIconSpr.spriteName = iconSprName;
            // Unlearned skills, with a negative level, are tinted gray. Setting white explicitly
            // clears a gray tint left on a reused entry.
            if(skillLv < 0){
                SkillIconSpr.color = Color.gray;
            }else{
                SkillIconSpr.color = Color.white;
            }
        }
    }
    private void setSkillNeedLearnBtnBg(int skillIndex) {
        // The background uses IsContainHotkeySkillInfo rather than the IsContainNetSkillInfo check
        // behind the learn label and the colors, so the two can disagree for the same skill.
        bool isNetInfo = UtilitySetting.IsContainHotkeySkillInfo (skillIndex);
        if (null != SkillNeedLearnBg) {
            if(currSkillVisibletype == 1)
            {
                // In mode 1 the sprite is always this one, whatever the hotkey check says.
                SkillNeedLearnBg.spriteName = "UI_BTN_L-BLUE_H56";
            }else{
                if (isNetInfo) {
                    SkillNeedLearnBg.spriteName = "UI_BTN_RED_284X76";
                } else {
                    SkillNeedLearnBg.spriteName = "UI_BTN_L-BLUE_H56";
                }

                // Copying the chosen sprite into UIButton.normalSprite keeps NGUI's button from
                // swapping back to its old normal sprite when its state changes. Mode 1 skips this
                // step, so there the button keeps its previous normalSprite.
                SkillNeedLearnBg.gameObject.GetComponent<UIButton> ().normalSprite = SkillNeedLearnBg.spriteName;
            }
        }
    }
    private void setActiveRegisterBtnObj(int skillIndex)
    {
        if (null != SkillRegisterBtnObj) {
            // The register button shows only when the skill data type info is 2, the same group
            // that the option dispatcher sends to the lock, free and weapon fillers.
            if(2 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA (skillIndex))
            {
               UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, SkillRegisterBtnObj);
            }else{
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SkillRegisterBtnObj);
            }
        }
    }

    private void setPossibleToUpgradeSpr(int skillIndex) {
        bool isActivePossibleToUpgradeSpr = false;
        // The skill can be upgraded when the avatar's skill points are at least the learn cost; an
        // equal count qualifies. For example, 5 points against a cost of 3 shows the badge, and 2
        // against 3 hides it.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint >= S03_DATA_OBJECT.Instance.GET_NEED_LEARN_POINT_WITH_SKILL_DATA(skillIndex) ) {
            isActivePossibleToUpgradeSpr = true;
        }

        if (null != PossibleToUpgradeSpr) {
            // Mode 1 hides the badge whatever the points are. Any other mode writes message 356
            // into the child label and lets the comparison above decide visibility.
            if(currSkillVisibletype == 1)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PossibleToUpgradeSpr.gameObject);
            }else{
                UtilitySetting.SET_LABEL (PossibleToUpgradeSpr.gameObject.transform.GetChild (0).GetComponent<UILabel> (),S03_DATA_OBJECT.Instance.GET_MESSAGE(356),Color.white);
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActivePossibleToUpgradeSpr, PossibleToUpgradeSpr.gameObject);
            }
        }
    }

    private void setSkillNeedLearnIcon(int skillIndex) {
        // The registered marker shows only when the hotkey info contains the skill, and in mode 1
        // it is always hidden.
        bool isNetInfo = UtilitySetting.IsContainHotkeySkillInfo (skillIndex);
        if (null != SkillAlreadyRegisterdIconSpr) {
            if(currSkillVisibletype == 1)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT (false, SkillAlreadyRegisterdIconSpr.gameObject);
            }else{
                UtilitySetting.SET_ACTIVE_GAMEOBJECT (isNetInfo, SkillAlreadyRegisterdIconSpr.gameObject);
            }

        }

    }
    private void setSkillNeedLearnLabel(int skillIndex) {

        bool isNetInfo = UtilitySetting.IsContainNetSkillInfo (skillIndex);

        if (null != SKillNeedLearnLabel) {
            // The label text and red color are set every time, and the label is then shown only
            // while IsContainNetSkillInfo does not report the skill.
            UtilitySetting.SET_LABEL (SKillNeedLearnLabel,S03_DATA_OBJECT.Instance.GET_MESSAGE(350),Color.red);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT (!isNetInfo, SKillNeedLearnLabel.gameObject);
        }
    }
    private void setSkillUseRegistrationLabel(int skillIndex) {

        bool isNetInfo = UtilitySetting.IsContainHotkeySkillInfo (skillIndex);

        if (null != SkillUseRegistBtnLabel) {

            // In mode 1 this hides PossibleToUpgradeSpr instead of writing SkillUseRegistBtnLabel,
            // so the label keeps whatever text it had.
            if(currSkillVisibletype == 1)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PossibleToUpgradeSpr.gameObject);
            }else{
                // In the other modes, the label reads message 355 when the hotkey info contains
                // the skill and message 199 when it does not.
                if (isNetInfo) {
                    UtilitySetting.SET_LABEL (SkillUseRegistBtnLabel,S03_DATA_OBJECT.Instance.GET_MESSAGE(355),Color.white);
                } else {
                    UtilitySetting.SET_LABEL (SkillUseRegistBtnLabel,S03_DATA_OBJECT.Instance.GET_MESSAGE(199),Color.white);
                }
            }
        }
    }


    private void setSkillCostLabel(int skillIndex ,int skillLv) {

        // Any negative level is raised to 1, so an unlearned skill still shows the cost of level
        // 1; for example, -1 becomes GetManaSize(skill, 1). A level of 0 passes through unchanged.
        if (skillLv < 0) {
            skillLv = 1;
        }

        bool isNetInfo = UtilitySetting.IsContainNetSkillInfo (skillIndex);
        if (null != SkillCostMana) {

            // Prefixing "" turns the cost into text with default number formatting and no digit
            // grouping.
            UtilitySetting.SET_LABEL (SkillCostMana,""+S03_DATA_OBJECT.Instance.GetManaSize (skillIndex,skillLv),isNetInfo ? Color.cyan : Color.gray);
        }
    }
    private void setCostSkillLabel(int skillIndex) {
        bool isNetInfo = UtilitySetting.IsContainNetSkillInfo (skillIndex);
        if (null != SkillConsumeManaLabel) {
            // The text is always message 170; only its color follows IsContainNetSkillInfo.
            UtilitySetting.SET_LABEL (SkillConsumeManaLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(170),isNetInfo ? new Color(0.5176471f, 0.62352943f, 0.69803923f) : Color.gray);
        }
    }

    private void setSkillLvLabel(int skillIndex , int lv) {

        // The level is clamped into the range 0 to max. A value of -1 becomes 0, and with a max of
        // 10, a value of 12 becomes 10.
        if (0 > lv) {
            lv = 0;
        }

        if(lv >= S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA(skillIndex))
        {
            lv = S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA(skillIndex);
        }

        // Builds the format string once, as message 169 followed by " {0}", and fills it with the
        // clamped level further down.
        System.Text.StringBuilder strBuild = new System.Text.StringBuilder ();
        strBuild.Append (S03_DATA_OBJECT.Instance.GET_MESSAGE(169));
        strBuild.Append (" {0}");
        bool isNetInfo = UtilitySetting.IsContainNetSkillInfo (skillIndex);
        if (null != SkillExpertLvLabel) {
            // A level at the max shows the red message 353 instead of a number; with a max of 0
            // every level shows it. Otherwise, with a max of 10 and a level of 3, the label shows
            // message 169 followed by " 3", in cyan when the net info holds the skill and gray
            // when it does not.
            if(lv >= S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA(skillIndex))
            {
                UtilitySetting.SET_LABEL (SkillExpertLvLabel,S03_DATA_OBJECT.Instance.GET_MESSAGE(353),Color.red);
            }else{
                UtilitySetting.SET_LABEL (SkillExpertLvLabel,string.Format(strBuild.ToString(), (lv)),isNetInfo ? Color.cyan : Color.gray);
            }
        }
    }
    private void setSkillNameLabel(int skillIndex , int skillLv) {

        if (null != SkillNameLabel) {

            // The same skill name is shown either way. Only the color differs: gray for a
            // negative, unlearned level and white otherwise.
            if (0 > skillLv) {
                UtilitySetting.SET_LABEL (SkillNameLabel, S03_DATA_OBJECT.Instance.GET_NAME_WITH_SKILL_DATA (skillIndex), Color.gray);
            } else {
                UtilitySetting.SET_LABEL (SkillNameLabel, S03_DATA_OBJECT.Instance.GET_NAME_WITH_SKILL_DATA (skillIndex), Color.white);
            }

        }
    }


    private void setSelectSkillIconSpr(bool isActive)
    {
        if (null != SelectIconSpr) {
            // When SelectIconSpr is null, both SetSkillData and SetOnSelectSkillSpr do nothing
            // here and raise no error.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT (isActive, SelectIconSpr.gameObject);
        }
    }

}
