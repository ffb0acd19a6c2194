/*
 * Controls the top bar of the in-game menu: currency, skill points, level, inventory fill, the
 * current menu's name and a back or exit button. SetMenuNameLabel turns a menu index into a page
 * type, which decides the visible resource groups, and picks back or exit before refreshing all
 * labels. Values are read from the avatar at CURR_AVATAR_INDEX in S01_GLOBAL_OBJECT and from
 * player 0 in InGameManager. The back and exit buttons forward to the MainMenu object that
 * UIController finds in the PLAY scene. Initialize resets the bar to menu index 0.
 */
using UnityEngine;

public class UITopMenu : UIObj
{
    public GameObject CashMoneyRoot = null;
    public GameObject GameMoneyRoot = null;
    public GameObject SkillPointRoot = null;

    public UILabel MenuNameLabel = null;

    public UILabel LBGameMoney = null;
    public UILabel LBCashMoney = null;
    public UILabel SkillPointLabel = null;
    public UISprite SymbolSpr = null;

    public UILabel LvInfoLabel = null;
    public UILabel InvenSizeInfoLabel = null;

    public GameObject backBtn = null;
    public GameObject exitBtn = null;
    
    public GameObject CharInfo_Root = null;
    public UILabel LB_Lv = null;
    public UILabel LB_Name = null;
    public UILabel LB_HP = null;
    public UILabel LB_MP = null;

    /// <summary>
    /// The menu index last given to SetMenuNameLabel, or 0 after reset.
    /// </summary>
    public int CurrentActiveMenuIndex = 0;

    /// <summary>
    /// Page type chosen in SetMenuNameLabel: 0 shows both currencies, 1 shows skill points and 2
    /// matches 0.
    /// </summary>
    private int currActiveMenuPageType = 0;
	
    public void SetMenuNameLabel(int menuIndex, int isShorcut = 0)
    {
        // The character menu maps to page 2, the skill menu to 1 and every other listed menu to 0.
        switch ((UtilitySetting.eMainMenu_TYPE)menuIndex)
        {
            case UtilitySetting.eMainMenu_TYPE.eNONE:
                currActiveMenuPageType = 0;

                break;

            case UtilitySetting.eMainMenu_TYPE.eCharacter://캐릭터 정보
                currActiveMenuPageType = 2;
                break;

            case UtilitySetting.eMainMenu_TYPE.eInven://인벤              
                currActiveMenuPageType = 0;
               
                break;

            case UtilitySetting.eMainMenu_TYPE.eSkill://스킬         
                currActiveMenuPageType = 1;

                break;

            case UtilitySetting.eMainMenu_TYPE.eFriends://친구
            case UtilitySetting.eMainMenu_TYPE.eParty://파티
            case UtilitySetting.eMainMenu_TYPE.eRanking://랭킹
            case UtilitySetting.eMainMenu_TYPE.eGuild://길드
            case UtilitySetting.eMainMenu_TYPE.eShop://상점
            case UtilitySetting.eMainMenu_TYPE.eMarket://시세
            case UtilitySetting.eMainMenu_TYPE.eSystemOption://시스템
            case UtilitySetting.eMainMenu_TYPE.eMiniMap:
                currActiveMenuPageType = 0;
                break;

            // An index outside the enum cases keeps the previous page type.
            default:break;
        }

        CurrentActiveMenuIndex = menuIndex;

        // Exit is shown for index 0 or when isShorcut is 1; any other case shows back. Example:
        // index 3 with isShorcut 0 shows back and hides exit.
        if (menuIndex == 0)
        {
            setActiveBackBtn(false);
            setActiveExitBtn(true);
        }
        else
        {
            if (isShorcut == 1)
            {
                setActiveBackBtn(false);
                setActiveExitBtn(true);
            }
            else
            {
                setActiveBackBtn(true);
                setActiveExitBtn(false);
            }
        }

        // Resource groups and labels are refreshed before the menu name is written.
        setCurrMenuData(currActiveMenuPageType);

        setCurrentMenuLabel(menuIndex);
    }

    public void OnClickExitBtn()
    {
        // This expects an active object named MainMenu. The null check only covers a missing
        // UIMainMenu component on that object.
        UIMainMenu mainmenu = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "MainMenu").GetComponent<UIMainMenu>();
        if (null != mainmenu)
        {
            mainmenu.SetMenuClose();
        }
    }

    public void OnClickBackBtn()
    {
        // Same lookup as OnClickExitBtn, but this steps the main menu back instead of closing it.
        UIMainMenu mainmenu = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "MainMenu").GetComponent<UIMainMenu>();
        if (null != mainmenu)
        {
            mainmenu.SetMenuBack();
        }
    }
    

    /**
 * @note        실버 머니값을 출력한다.
 * @date    2012.10.12
 */
    public void SetGameMoneyLabel(int silverMoneyAmount)
    {
        // The caller supplies the amount here, while UpdateTopMenu reads it from the avatar data.
        setGameMoneyLabel(silverMoneyAmount);
    }


    /**
     * @note 상단 메뉴 컨텐츠를 갱신한다.
     * @return void
     * @date    2014.03.02
     */
    public void UpdateTopMenu()
    {
        //골드 머니 라벨 셋팅
        setCashMoneyLabel();

        //실버 머니 라벨 셋팅
        setGameMoneyLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney);

        //스킬포인트 라벨 셋팅
        setSkillPointLabel();

        //캐릭터 레벨 라벨 셋팅
        setLvLabel();

        //인벤 사이즈 라벨 셋팅
        setInvenSizeInfoLabel();
    }

    /** 
    * @note UI객체 기본 초기화 작업을 수행한다.
    * @param depth 초기화 할 UI객체의 깊이
    * @return void 
    * @date    2014.03.02
    */
    public override void Initialize(int depth)
    {
        // reset restores menu index 0 and the exit button before base.Initialize runs.
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject);

        reset();


        base.Initialize(depth);
    }

    /** 
     * @note ui deinitialize
     * @return void
     * @date    2014.08.11
     */
    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    /** 
     * @note ui active
     * @return void
     * @date    2014.08.11
     */
    public override void ActivateUI()
    {
        // Only level and inventory labels are refreshed here; currency and menu labels keep their
        // last values.
        setLvLabel();
        setInvenSizeInfoLabel();

        base.ActivateUI();
    }

    /** 
     * @note ui non active
     * @return void
     * @date    2014.08.11
     */
    public override void DeActivateUI()
    {
        base.DeActivateUI();
    }

#region default


    /**
 * @note        캐쉬 머니값을 출력한다.
 * @date    2012.10.12
 */
    void setCashMoneyLabel()
    {
        if (null != LBCashMoney)
        {
            // The n0 format adds group separators and no decimals under the current culture, e.g.
            // 1234567 becomes 1,234,567 with en-US.
            UtilitySetting.SET_LABEL(LBCashMoney, string.Format("{0:n0}", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGoldMoney), UnityEngine.Color.white);
        }
    }

    /**
         * @note        실버 머니값을 출력한다.
         * @date    2012.10.12
         */
    void setGameMoneyLabel(int silverMoneyAmount)
    {
        if (null != LBGameMoney)
        {
            UtilitySetting.SET_LABEL(LBGameMoney, string.Format("{0:n0}", silverMoneyAmount), UnityEngine.Color.white);
        }
    }

    /**
            * @note        스킬포인트 값을 출력한다.
            * @date    2012.10.12
            */
    void setSkillPointLabel()
    {
        if (null != SkillPointLabel)
        {
            UtilitySetting.SET_LABEL(SkillPointLabel, string.Format("{0:n0}", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint), UnityEngine.Color.white);
        }
    }

    void setCharInfoLabel()
    {
        if (null != LB_Lv)
        {
            // The level is followed by a fixed suffix character.
            UtilitySetting.SET_LABEL_FIXCOLOR(LB_Lv, string.Format("{0}성", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel));
        }

        if (null != LB_Name)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(LB_Name, string.Format("{0}", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName));
        }

        if (null != LB_HP)
        {
            // Multiplying by 1f turns the first life value into a float before formatting; a whole
            // value such as 150 still prints as 150.
            UtilitySetting.SET_LABEL_FIXCOLOR(LB_HP, string.Format("{0}", InGameManager.Instance.Players[0].AvatarInfo.mLifeInfo[0] * 1f));
        }

        if (null != LB_MP)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(LB_MP, string.Format("{0}", InGameManager.Instance.Players[0].AvatarInfo.mManaInfo[0] * 1f));
        }
    }

    /// <summary>
    /// Every call rewrites the currency, skill point and character labels, even for groups that the
    /// switch below hides.
    /// </summary>
    void setCurrMenuData(int currMenuPage)
    {
        setCashMoneyLabel();

        setGameMoneyLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney);;

        setSkillPointLabel();

        setCharInfoLabel();

        // Every branch hides CharInfo_Root; the branches differ only in the currency and skill
        // point groups.
        switch (currMenuPage)
        {
            case 0:
                if (null != CashMoneyRoot)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, CashMoneyRoot);
                }

                if (null != GameMoneyRoot)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, GameMoneyRoot);
                }

                if (null != SkillPointRoot)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SkillPointRoot);
                }

                if (null != CharInfo_Root)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, CharInfo_Root);
                }
                break;

            // The skill page shows skill points alone and hides both currencies.
            case 1:
                if (null != CashMoneyRoot)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, CashMoneyRoot);
                }

                if (null != GameMoneyRoot)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, GameMoneyRoot);
                }

                if (null != SkillPointRoot)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, SkillPointRoot);
                }

                if (null != CharInfo_Root)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, CharInfo_Root);
                }
                break;

            // Page 2 and the default branch set the same visibility as page 0.
            case 2:
                if (null != CashMoneyRoot)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, CashMoneyRoot);
                }

                if (null != GameMoneyRoot)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, GameMoneyRoot);
                }

                if (null != SkillPointRoot)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SkillPointRoot);
                }

                if (null != CharInfo_Root)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, CharInfo_Root);
                }
                break;

            default:
                if (null != CashMoneyRoot)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, CashMoneyRoot);
                }

                if (null != GameMoneyRoot)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, GameMoneyRoot);
                }

                if (null != SkillPointRoot)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SkillPointRoot);
                }

                if (null != CharInfo_Root)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, CharInfo_Root);
                }
                break;
        }
    }

    void setCurrentMenuLabel(int menuIndex)
    {
        string currMenuNamestr = getCurrMenuname(menuIndex);
        if (null != MenuNameLabel)
        {
            UtilitySetting.SET_LABEL(MenuNameLabel, currMenuNamestr, Color.white);
        }
    }

    string getCurrMenuname(int menuIndex)
    {
        string returnstr = string.Empty;

        // Indices 0 to 10 and 12 have their own message ids, with 7 using 104 rather than
        // following the sequence. Index 11 and anything else fall back to 111, the same as index
        // 0. Example: index 4 gives 115.
        switch (menuIndex)
        {
            case 0:
                returnstr = S03_DATA_OBJECT.Instance.GET_MESSAGE(111);
                break;

            case 1:
                returnstr = S03_DATA_OBJECT.Instance.GET_MESSAGE(112);
                break;

            case 2:
                returnstr = S03_DATA_OBJECT.Instance.GET_MESSAGE(113);
                break;

            case 3:
                returnstr = S03_DATA_OBJECT.Instance.GET_MESSAGE(114);
                break;
                
            case 4:
                returnstr = S03_DATA_OBJECT.Instance.GET_MESSAGE(115);
                break;

            case 5:
                returnstr = S03_DATA_OBJECT.Instance.GET_MESSAGE(116);
                break;

            case 6:
                returnstr = S03_DATA_OBJECT.Instance.GET_MESSAGE(117);
                break;

            case 7:
                returnstr = S03_DATA_OBJECT.Instance.GET_MESSAGE(104);
                break;

            case 8:
                returnstr = S03_DATA_OBJECT.Instance.GET_MESSAGE(118);
                break;

            case 9:
                returnstr = S03_DATA_OBJECT.Instance.GET_MESSAGE(119);
                break;

            case 10:
                returnstr = S03_DATA_OBJECT.Instance.GET_MESSAGE(120);
                break;

            case 12:
                returnstr = S03_DATA_OBJECT.Instance.GET_MESSAGE(318);
                break;

            default:
                returnstr = S03_DATA_OBJECT.Instance.GET_MESSAGE(111);
                break;
        }

        return returnstr;
    }

    void setTribeSymbol(int tribe)
    {
        // Tribes 1 to 3 each select a sprite, and any other value clears the sprite name. Unlike
        // the other setters, this does not check SymbolSpr for null, so that field must be
        // assigned.
        switch (tribe)
        {
            case 1:
                SymbolSpr.spriteName = "UI_MARK_JUNGPA_204X242";
                break;

            case 2:            
                SymbolSpr.spriteName = "UI_MARK_SAPA_204X242";
                break;

            case 3:
                SymbolSpr.spriteName = "UI_MARK_MAGYO_204X242";
                break;

            default:
                SymbolSpr.spriteName = string.Empty;
                break;
        }
    }

    void setActiveBackBtn(bool isActive)
    {
        if (null != backBtn)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, backBtn);
        }
    }

    void setActiveExitBtn(bool isActive)
    {
        if (null != exitBtn)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, exitBtn);
        }
    }

    void setLvLabel()
    {
        if (null != LvInfoLabel)
        {
            string labelstr = string.Empty;

            // The text joins the character level string and the level description with one space.
            labelstr = UtilitySetting.GetCharLv(UtilitySetting.CURR_AVATAR_INDEX) + " " + UtilitySetting.GetAvatarLevelDesc(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel);
               
            UtilitySetting.SET_LABEL(LvInfoLabel, labelstr, Color.white);
        }        
    }

    void setInvenSizeInfoLabel()
    {
        if (null != InvenSizeInfoLabel)
        {
            // Shown as occupied slots over capacity, e.g. 35/60.
            UtilitySetting.SET_LABEL(InvenSizeInfoLabel, UtilitySetting.GetOccupiedInventorySize() + "/" + S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize, Color.white);
        }
    }

#endregion


#region 상단메뉴 리셋 관련
        
    void reset()
    {
        // Restores menu index 0 with exit shown and back hidden. setCurrMenuData is not called, so
        // group visibility and currency labels stay as they were until SetMenuNameLabel or
        // UpdateTopMenu runs.
        CurrentActiveMenuIndex = 0;
        currActiveMenuPageType = 0;

        //뒤로가기 버튼 숨기기
        setActiveBackBtn(false);
        setActiveExitBtn(true);



        //캐릭터 종족 심볼 셋팅
        setTribeSymbol(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);

        //캐릭터 레벨 라벨 셋팅
        setLvLabel();

        //인벤 크기 라벨 셋팅
        setInvenSizeInfoLabel();
    
        //현재 메뉴 이름 출력
        setCurrentMenuLabel(CurrentActiveMenuIndex);
    }
#endregion
}
