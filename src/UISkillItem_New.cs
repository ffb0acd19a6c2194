/*
 * Shows one skill row, with name, icon, level, four descriptions and a status-dependent set of
 * buttons, and forwards select, register and learn taps. SetSkillDataType is the entry point. It
 * stores the skill index, an item index and a visibility type: type 0 talks through broadcast
 * events, and other values drive the auto-hunting skill list inside the UIOption panel.
 * SetSkillData derives a SkillItemStatus from the current level, the attack flag and hotkey
 * placement. It clears every status object through the None case and then enables only the objects
 * for that status. The learn tap checks points, cost and maximum level before calling
 * T_USE_SKILL_POINT.
 */
using UnityEngine;

public class UISkillItem_New : MonoBehaviour
{
    /// <summary>
    /// None is not a real status; it is passed to SekSkillStatusInfo to hide every status object
    /// before a new status is drawn.
    /// </summary>
    private enum SkillItemStatus
    {
        None, NOT_LEARN_SKILL, IMPOSSIBLE_REGIST_SKILL , REGIST_SKILL , NOT_REGIST_SKILL , OPTION_AUTO_HUNTING
    }

    public UILabel SkillName;
    public UILabel SkillLevel;
    public UILabel SkillDesc_1;
    public UILabel SkillDesc_2;
    public UILabel SkillDesc_3;
    public UILabel SkillDesc_4;

    public UISprite SkilIcon;

    public GameObject SelectObj;
    
    public GameObject NotLearn_Status_Obj;
    public GameObject Regist_Status_Obj;
    public GameObject OptionObj;

    public GameObject RegistrationBtn;

    public UIButton LearnButton;
    public UILabel  LearnBtnLabel;

    public GameObject LearnBtn_Block_Obj;

    public UILabel SelectedSkillManaCostLabel;
    public UILabel CurrSkillManaCost;
    public UILabel[] SelectedSkillOptionLabels;
    public UILabel[] SelectedSkillOptionValueLabels;

    /// <summary>
    /// Written by setSkillStatus and rendered by SekSkillStatusInfo right after it in SetSkillData.
    /// </summary>
    private SkillItemStatus SkillStatus;

    /// <summary>
    /// Clicks test it against 0, so any non-zero value takes the UIOption path; setSkillStatus and
    /// setActiveLearnBtn test it against 1 only.
    /// </summary>
    private int currSkillVisibletype;
    /// <summary>
    /// Set only through SetSkillDataType.
    /// </summary>
    public int CurrSkillIndex
    {
        get;
        private set;
    } 

    /// <summary>
    /// Passed along with the skill index in the select and register broadcasts, but not in the
    /// learn request.
    /// </summary>
    public int CurrItemIndex
    {
        get;
        set;
    }

    /// <summary>
    /// The click sound plays before the branch, so it sounds even if the UIOption lookup finds no
    /// component.
    /// </summary>
    public void OnClickSelectSkillItem()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if ( 0 == currSkillVisibletype)
        {
            BroadCastMessenger<int, int>.Broadcast((int)BroadCastEventList.EVENT_SELECT_SKILL_OPTION, CurrSkillIndex, CurrItemIndex);
        }
        else
        {
            UIOption UIOption = UIController.Instance.FindCurrentSceneActivatUIObjByName
                (UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption").CurrSceneUIObj.GetComponent<UIOption>();

            if (null != UIOption)
            {
                UIOption.uiObjContents[(int)UIOption.UIOptionContentsType.UI_OPTION_AUTO_HUNTING_SETTING].GetComponent<AutoHuntingOptionSetting>().
                    UiOptionSkillList.SetSkillInfo(CurrSkillIndex, CurrItemIndex);
            }
        }
    }

    /// <summary>
    /// Checks run in order (learned, then attack type); the click sound plays only once the skill
    /// is known to be learned.
    /// </summary>
    public void OnClickRegistrationSelectedSkillItem()
    {
        //아직 미습득 스킬인 경우
        if (0 > UtilitySetting.GetCurrSkillLv(CurrSkillIndex))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(337), Color.red);
            return;
        }

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
        if (false == UtilitySetting.IsCurrSkillTypeAttack(CurrSkillIndex))
        {
            //공격스킬이 아닌 경우
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(338), Color.red);
        }
        else
        {
            // Type 0 broadcasts the registration; other types register the skill directly in the
            // auto-hunting option list.
            if (0 == currSkillVisibletype)
            {
                BroadCastMessenger<int, int>.Broadcast((int)BroadCastEventList.EVENT_REGIST_SKILL_OPTION, CurrSkillIndex, CurrItemIndex);
            }
            else
            {
                UIOption UIOption = UIController.Instance.FindCurrentSceneActivatUIObjByName
                    (UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption").CurrSceneUIObj.GetComponent<UIOption>();

                if (null != UIOption)
                {
                    UIOption.uiObjContents[(int)UIOption.UIOptionContentsType.UI_OPTION_AUTO_HUNTING_SETTING].GetComponent<AutoHuntingOptionSetting>().
                        UiOptionSkillList.SetRegistrationCurrSkill(CurrSkillIndex);
                }
            }
        }
    }

    /// <summary>
    /// Checks run in order: any points at all, enough points for the cost, then not at max level.
    /// Each failure shows a message and returns before the network call.
    /// </summary>
    public void OnClickLearnCurrSelectSkill()
    {
        if (0 >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(335), Color.red);
            return;
        }

        // The sound plays once points are above 0, even if a later check rejects the request.
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        // Cost is 1 when the skill is already in the net skill info, otherwise the data table's
        // learn cost; for example, 3 points against a table cost of 5 is rejected with message
        // 335.
        int needUpgradePoint = (true == UtilitySetting.IsContainNetSkillInfo(CurrSkillIndex)) ? 1 :
            S03_DATA_OBJECT.Instance.GET_NEED_LEARN_POINT_WITH_SKILL_DATA(CurrSkillIndex);

        //포인트가 필요 이하인 경우
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint < needUpgradePoint)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(335), Color.red);
            return;
        }

        // A current level equal to or above the maximum from GetMaxUpgradePoint is rejected with
        // message 336.
        if (S03_DATA_OBJECT.Instance.GetMaxUpgradePoint(CurrSkillIndex) <= UtilitySetting.GetCurrSkillLv(CurrSkillIndex))
        { 
            //스킬 레벨이 최대인 경우
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(336), Color.red);
            return;
        }

        if (true == UtilitySetting.IsContainNetSkillInfo(CurrSkillIndex))
            needUpgradePoint = 1;

        S02_NETWORK_OBJECT.Instance.T_USE_SKILL_POINT(needUpgradePoint, CurrSkillIndex);
    } // OnClickLearnCurrSelectSkill

    /// <summary>
    /// The skill level is read fresh from UtilitySetting, so calling this again after learning
    /// redraws the row at the new level.
    /// </summary>
    public void SetSkillDataType(int currSkillIndex , int curritemIndex , int type)
    {
        CurrItemIndex = curritemIndex; 
        CurrSkillIndex = currSkillIndex;
        currSkillVisibletype = type; 

        SetSkillData(CurrSkillIndex, UtilitySetting.GetCurrSkillLv(CurrSkillIndex));
    }

    /// <summary>
    /// Status is computed and rendered after the text fields; the learn block is evaluated last and
    /// is independent of the status.
    /// </summary>
    public void SetSkillData(int currSkillIndex , int skillLv)
    {
        SkillName.text  = S03_DATA_OBJECT.Instance.GET_NAME_WITH_SKILL_DATA(currSkillIndex);

        //*스킬 아이콘 스프라이트 시트로 보여줌            
    SkilIcon.spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME( 
        S03_DATA_OBJECT.Instance.GetSKillIconIndex( 
        S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA( currSkillIndex) ) );

        setSkillLevel(currSkillIndex, skillLv);
        setSkillDesc(currSkillIndex);
        setSkillStatus(currSkillIndex);
        SekSkillStatusInfo(SkillStatus);

        setActiveLearnBtn(currSkillIndex);
    }

    public void SetOnSelectSkillSpr(bool isActive)
    {
        SelectObj.SetActive(isActive);
    }

    /// <summary>
    /// Resets the status visuals to None but does not redraw them; callers must follow with
    /// SekSkillStatusInfo(SkillStatus). Conditions are tested in priority order, so a type-1 row is
    /// OPTION_AUTO_HUNTING whatever its level.
    /// </summary>
    public void setSkillStatus(int skillIndex)
    { 
        SekSkillStatusInfo(SkillItemStatus.None); 

        if ( 1 == currSkillVisibletype)
        {
            //자동 사냥 옵션 설정 혹은 자동 사냥
            SkillStatus = SkillItemStatus.OPTION_AUTO_HUNTING;
        }
        else if( 0 > UtilitySetting.GetCurrSkillLv(skillIndex) )
        {
            //미습득 스킬
            SkillStatus = SkillItemStatus.NOT_LEARN_SKILL;
        }
        else if( false == UtilitySetting.IsCurrSkillTypeAttack(skillIndex) ) 
        {
            //습득 됨 , 공격 스킬이 아님
            SkillStatus = SkillItemStatus.IMPOSSIBLE_REGIST_SKILL;
        }
        else if( true == UtilitySetting.IsContainHotkeySkillInfo(skillIndex) )             
        {
            //습득 됨 , 공격 스킬 , 핫키 영역에 배치 됨
            SkillStatus = SkillItemStatus.REGIST_SKILL;
        }
        else
        {
            //습득 됨 , 공격 스킬 , 핫키 영역에 배치 안됨
            SkillStatus = SkillItemStatus.NOT_REGIST_SKILL;
        }
    }

    /// <summary>
    /// Fills the four description lines, passing line numbers 1 to 4 to the data lookup.
    /// </summary>
    private void setSkillDesc(int skillIndex)
    {
        SkillDesc_1.text = S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_SKILL_DATA(skillIndex , 1);
        SkillDesc_2.text = S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_SKILL_DATA(skillIndex , 2);
        SkillDesc_3.text = S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_SKILL_DATA(skillIndex , 3);
        SkillDesc_4.text = S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_SKILL_DATA(skillIndex , 4);
    }

    /// <summary>
    /// Clamps lv into 0..max: with max 5, -1 becomes 0 and 7 becomes 5. The text then uses NGUI
    /// colour tags, with message 353 at max, a grey message 169 with 0 at level 0, and otherwise
    /// message 169 with the level tinted.
    /// </summary>
    private void setSkillLevel(int skillIndex , int lv)
    {
        if (0 > lv)
            lv = 0;

        int maxUpgradePoint = S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA(skillIndex);

        if (maxUpgradePoint <= lv)
            lv = maxUpgradePoint;

        if (null != SkillLevel)
        {
            if (lv >= maxUpgradePoint)
            {
                SkillLevel.text = string.Format("[ffa264]{0}[-]", S03_DATA_OBJECT.Instance.GET_MESSAGE(353));
            }
            else if (0 == lv)
            {
                SkillLevel.text = string.Format("[999999]{0} {1}[-]", S03_DATA_OBJECT.Instance.GET_MESSAGE(169),lv);
            }
            else
            {
                SkillLevel.text = string.Format("{0} [84d8fe]{1}[-]", 
                    S03_DATA_OBJECT.Instance.GET_MESSAGE(169), 
                    lv);
            }
        }
    }


    //스킬 습득 상태 확인
    private void SekSkillStatusInfo(SkillItemStatus status)
    {
        // Cases only switch objects on, apart from the option case, so this relies on a prior call
        // with None to hide what a previous status showed.
        switch (status)
        {
            // Not learned: shows the not-learned marker and a blue learn button with its own label
            // text.
            case SkillItemStatus.NOT_LEARN_SKILL:
                {
                    NotLearn_Status_Obj.SetActive(true);
 
                    LearnButton.gameObject.SetActive(true);   
                    LearnButton.normalSprite = "UI_BTN_BLUE2_H56";
                    LearnBtnLabel.text  = "습득";

                    break;
                }
            // These three learned states share the red button and label; they differ only in
            // whether the registered marker or the registration button is also shown.
            case SkillItemStatus.IMPOSSIBLE_REGIST_SKILL:
                {
                    LearnButton.gameObject.SetActive(true);
                    LearnButton.normalSprite = "UI_BTN_RED2_H56";
                    LearnBtnLabel.text = "강화";
                    break;
                }
            case SkillItemStatus.REGIST_SKILL:
                {
                    Regist_Status_Obj.SetActive(true);
                    LearnButton.gameObject.SetActive(true);
                    LearnButton.normalSprite = "UI_BTN_RED2_H56";
                    LearnBtnLabel.text = "강화";
                    break;
                }
            case SkillItemStatus.NOT_REGIST_SKILL:
                {
                    RegistrationBtn.gameObject.SetActive(true);
 
                    LearnButton.gameObject.SetActive(true);
                    LearnButton.normalSprite = "UI_BTN_RED2_H56";
                    LearnBtnLabel.text = "강화";
                    break;
                }
            // Auto-hunting option: shows the registration button, hides the learn button, and
            // fills the option info before OptionObj is shown.
            case SkillItemStatus.OPTION_AUTO_HUNTING:
                {
                    RegistrationBtn.gameObject.SetActive(true);
                    Regist_Status_Obj.SetActive(false);
 
                    LearnButton.gameObject.SetActive(false);

                    SetOptionSkillInfo();
                    OptionObj.SetActive(true);
                    break;
                }
            // None and any other value hide all five status objects.
            default:
                {
                    NotLearn_Status_Obj.SetActive(false);
                    Regist_Status_Obj.SetActive(false);

                    RegistrationBtn.gameObject.SetActive(false);

                    LearnButton.gameObject.SetActive(false);
                    OptionObj.SetActive(false);
                    break;
                }
        }
    }

    /// <summary>
    /// The block overlay is never shown for type 1. Otherwise it is shown at max level, at zero
    /// points, or when points are below the cost; for example, 2 points against a cost of 3 block
    /// it.
    /// </summary>
    private void setActiveLearnBtn(int skillIndex)
    {
        if (1 == currSkillVisibletype)
        {
            LearnBtn_Block_Obj.SetActive(false);
            return;
        }

        if (UtilitySetting.GetCurrSkillLv(skillIndex) >= S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA(skillIndex))
        {
            //최대 레벨 도달 
            LearnBtn_Block_Obj.SetActive(true);
            return;
        }

        //스킬 포인트 0 이하 , 비활성 처리
        if (0 >=  S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint)
        {
            LearnBtn_Block_Obj.SetActive(true);
            return;
        }
        int needUpgradePoint = (true == UtilitySetting.IsContainNetSkillInfo(CurrSkillIndex)) ? 1 :
            S03_DATA_OBJECT.Instance.GET_NEED_LEARN_POINT_WITH_SKILL_DATA(CurrSkillIndex);

        //포인트가 필요 이하인 경우
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint < needUpgradePoint)
        {
            //포인트 부족 , 비활성 처리
            LearnBtn_Block_Obj.SetActive(true);
            return;
        }
        else
        {
            //포인트 충분 , 활성 처리
            LearnBtn_Block_Obj.SetActive(false);
        }
    }

    /// <summary>
    /// Uses the current skill level for the mana cost and the attack rate. Each label is
    /// null-checked before being written, but the arrays themselves must be assigned and long
    /// enough for the E_SKILL_OP indices.
    /// </summary>
    private void SetOptionSkillInfo()
    {
        int skillLv = UtilitySetting.GetCurrSkillLv(CurrSkillIndex);

        UtilitySetting.SET_LABEL_FIXCOLOR(SelectedSkillManaCostLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(170));
        UtilitySetting.SET_LABEL_FIXCOLOR(CurrSkillManaCost, S03_DATA_OBJECT.Instance.GetManaSize(CurrSkillIndex,skillLv).ToString());

        int attackRate = S03_DATA_OBJECT.Instance.GetApplyAttackPower(CurrSkillIndex, skillLv);

        // A positive attack rate fills the ATTACK_STATUS row with a true flag; zero or less goes
        // to the ACTION_TIME row with false.
        if (0 < attackRate)
        {
            if (null != SelectedSkillOptionLabels[(int)UtilitySetting.E_SKILL_OP.ATTACK_STATUS])
            {
                UtilitySetting.SetSkillOptionData_FixColor(
                    SelectedSkillOptionLabels[(int)UtilitySetting.E_SKILL_OP.ATTACK_STATUS],
                    S03_DATA_OBJECT.Instance.GET_MESSAGE(412), true, Color.white);
            }

            if (null != SelectedSkillOptionValueLabels[(int)UtilitySetting.E_SKILL_OP.ATTACK_STATUS])
            {
                UtilitySetting.SetSkillOptionData_FixColor(
                    SelectedSkillOptionValueLabels[(int)UtilitySetting.E_SKILL_OP.ATTACK_STATUS]
                    , string.Format("{0:n0}(%)", attackRate), true, Color.white);
            }
        }
        else
        {
            if (null != SelectedSkillOptionLabels[(int)UtilitySetting.E_SKILL_OP.ACTION_TIME])
            {
                UtilitySetting.SetSkillOptionData_FixColor(
                    SelectedSkillOptionLabels[(int)UtilitySetting.E_SKILL_OP.ACTION_TIME],
                    S03_DATA_OBJECT.Instance.GET_MESSAGE(412), false, Color.white);
            }

            if (null != SelectedSkillOptionValueLabels[(int)UtilitySetting.E_SKILL_OP.ACTION_TIME])
            {
                UtilitySetting.SetSkillOptionData_FixColor(
                    SelectedSkillOptionValueLabels[(int)UtilitySetting.E_SKILL_OP.ACTION_TIME]
                    , string.Format("{0:n0}(%)", attackRate), false, Color.white);
            }

        }
 
        if (null != SelectedSkillOptionLabels[(int)UtilitySetting.E_SKILL_OP.ACTION_TIME])
        {
            UtilitySetting.SetSkillOptionData_FixColor(
                SelectedSkillOptionLabels[(int)UtilitySetting.E_SKILL_OP.ACTION_TIME],
                S03_DATA_OBJECT.Instance.GET_MESSAGE(412), false, Color.white);
        }

        if (null != SelectedSkillOptionValueLabels[(int)UtilitySetting.E_SKILL_OP.ACTION_TIME])
        {
            UtilitySetting.SetSkillOptionData_FixColor(
                SelectedSkillOptionValueLabels[(int)UtilitySetting.E_SKILL_OP.ACTION_TIME]
                ,  string.Format("{0:n0}(%)", attackRate), false, Color.white);
        }

        // The area range row shows message 343 and the skill radius formatted with no decimals and
        // an "(M)" suffix.
        if (null != SelectedSkillOptionLabels[(int)UtilitySetting.E_SKILL_OP.SKILL_AREA_RANGE])
        {
            UtilitySetting.SetSkillOptionData_FixColor(
                SelectedSkillOptionLabels[(int)UtilitySetting.E_SKILL_OP.SKILL_AREA_RANGE],
                S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, Color.white);
        }

        if (null != SelectedSkillOptionValueLabels[(int)UtilitySetting.E_SKILL_OP.SKILL_AREA_RANGE])
        {
            UtilitySetting.SetSkillOptionData_FixColor(
                SelectedSkillOptionValueLabels[(int)UtilitySetting.E_SKILL_OP.SKILL_AREA_RANGE]
                , string.Format("{0:n0}(M)", S03_DATA_OBJECT.Instance.GET_RADIUS_WITH_SKILL_DATA(CurrSkillIndex)), true, Color.white);
        }
    }
} // UISkillItem_New
