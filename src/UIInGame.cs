/*
 * Drives the in-game HUD: it is a singleton UI object whose button handlers play a UI sound and
 * then either forward an action to InputManager or switch to a page of the main menu. The main
 * menu is created lazily by openMainMenu on first use and kept in Mainmenu; later calls reuse it.
 * Initialize() builds the child panels once, while SetOpenInGameMainUI resets them and shows the
 * HUD again. Avatar data is read from S01_GLOBAL_OBJECT at UtilitySetting.CURR_AVATAR_INDEX, and
 * every frame Update refreshes a smoothed frame-time and FPS label.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class UIInGame : UIObj {
    /// <summary>
    /// Set in Awake, so other code reaches the HUD through UIInGame.Instance; if a second instance
    /// awakes, it overwrites the first.
    /// </summary>
    public static UIInGame Instance;

    // character info.
    public UIInGameCharacterInfo UICharacterInfo;

    public UIInGameMiniMap UIMiniMap;

    public UIInGameUseItem UIUseItem;

    public UIInGameSkill UISkillBtns;

    public UIInGameExp UIExp;

    public UIInGameInternetStatus UIInternetStatus;

    public UIInGameChat UIIngameChat;

    public UICommonSkill UICommonSKills;

    public MoveController MoveControl;

    public UIPartyMatching PartyMatchingMenu;

    public UIAutoCombat AutoCombat;

    public UIInGameActorInfo UIActorInfo;

    public UIPvp UIpvpInfo;


    // mainMenu
    public UIMainMenu Mainmenu { get; private set; }

    // leftMenu
    public UI_LEFT_MENU LeftTopMenu;

    // cow btn
    public GameObject AutoBtn;
    public GameObject CowBtn;
    public GameObject AttackBuffBtn;

    // rootBtn

    public GameObject R_MOREBTNS_ROOT;

    public GameObject L_MOREBTNS_ROOT;

    public UISprite questInfoIcon;

    public UILabel fpsLabel;

    /// <summary>
    /// Smoothed frame time in seconds, starting at 0 and moved toward each frame's Time.deltaTime
    /// by UpdateFPS.
    /// </summary>
    private float _deltaTime;
    /// <summary>
    /// Last formatted frame-time text, kept between frames and copied to fpsLabel when one is
    /// assigned.
    /// </summary>
    private string _fps;

    // Use this for initialization
    void Awake() {
        Instance = this;
    }
	
	// Update is called once per frame
	void Update () {
        UpdateFPS();
    }

    /* public methd define */
    public void Initialize() {
        // Routes through reset to initializeInGameMainUI, which runs the one-time setup of every
        // assigned child panel; the Initialize(int depth) override below is a separate
        // registration step.
        reset();
    }


    public void SetOpenInGameMainUI() {
        // Child panels are reset before the HUD is shown, so the first visible frame already has
        // refreshed skill, chat, minimap and menu state.
        resetInGameMainUI();
        this.setactivate(true);
    }

    public void OpenMenuOnly() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        // Hides the HUD while a menu page is shown; the menu pages cover the in-game controls.
        this.setactivate(false);

        // With no menu created yet, openMainMenu builds one and opens page type 12; otherwise the
        // existing menu switches page directly.
        if (null != Mainmenu) {
            Mainmenu.SetMinimapOpen();
        }
        else {
            openMainMenu(12);
        }
    }

    public void OpenMainMenu() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (null != Mainmenu) {
            // Acts as a toggle: a CurrActiveMenuType of _MAX opens the menu, any other value
            // closes it. Unlike the other menu handlers, this one does not hide the HUD.
            if (Mainmenu.CurrActiveMenuType == UtilitySetting.eMainMenu_TYPE._MAX) {
                Mainmenu.SetMenuOpen();
            }
            else {
                Mainmenu.SetMenuClose();
            }
        }
        else {
            openMainMenu(0);
        }
    }

    public void OpenQuestList() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        this.setactivate(false);
        if (null != Mainmenu) {
            Mainmenu.SetShortCutQuestListMenuOpen();
        }
        else {
            openMainMenu(11);
        }

    }

    public void VehicleBoarding() {
    }

    public void OpenSkillMenu() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        this.setactivate(false);
        if (null != Mainmenu) {
            Mainmenu.SetShortCutSkillMenuOpen();
        }
        else {
            // First-time creation passes page type 3 with the shortcut flag at its default 0,
            // while OnClickShortCutSkillMenu opens the same page with flag 1.
            openMainMenu(3);
        }
    }

    public void OnClickSkillPageL() {
        if (null != UISkillBtns) {
            UISkillBtns.OnSkillChange(UIInGameSkill.e_SKILL_CHANGE_TYPE.INC_CHANGE);
        }
    }
    public void OnClickSkillPageR() {
        if (null != UISkillBtns) {
            UISkillBtns.OnSkillChange(UIInGameSkill.e_SKILL_CHANGE_TYPE.DEC_CHANGE);
        }
    }

    public void OnClick_R_MENU_OPEN() {
    }

    public void OnClick_L_MENU_OPEN() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (null != LeftTopMenu)
        {
            LeftTopMenu.OnOpenMenu();
        }
    }

    // skill touch
    // - normal attack
    public void OnClickNormalATTACK() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (InputManager.Instance != null) {
            InputManager.Instance.ACT_NORMAL_ATK();
        }
    }

    // - jump
    public void OnClickLJump() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (InputManager.Instance != null) {
            InputManager.Instance.ACT_LJUMP();
        }
    }

    public void OnClickSJump() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (InputManager.Instance != null) {
            InputManager.Instance.ACT_SJUMP();
        }
    }

    // - pickup item
    public void OnClickItemPickUp() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (InputManager.Instance != null) {
            InputManager.Instance.ACT_PICKUP();
        }
    }

    // - emotion 
    public void OnClickEmotionGreet() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (InputManager.Instance != null) {
            InputManager.Instance.ACT_GREET();
        }
    }

    public void OnClickEmotionChargeSign() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (InputManager.Instance != null) {
            InputManager.Instance.ACT_CHARGE_SIGN();
        }
    }

    public void OnClickEmotionCheer() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (InputManager.Instance != null) {
            InputManager.Instance.ACT_CHEER();
        }
    }

    public void OnClickEmotionSitDown() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (InputManager.Instance != null) {
            InputManager.Instance.ACT_SITDOWN();
        }
    }

    public void OnClickEmotionDrink() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (InputManager.Instance != null) {
            InputManager.Instance.ACT_DRINK();
        }
    }

    // - auto combat
    public void OnClickAutoCombat() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (InputManager.Instance != null) {
            InputManager.Instance.ACT_AUTOCOMBAT();
        }
    }

    // - buff skill
    public void OnClickBuffSkill() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        bool isHave = false;
        // Length of a two-dimensional array counts every element, so dividing by 2 gives the row
        // count when each row has two columns; for example 20 rows by 2 columns gives Length 40
        // and 20 iterations.
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2; i++) {

            // Each row's skill code is compared with the tribe's damage skill, then its weapon
            // buff skill, then its tribe common buff skill; the first match ends the search.
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, (int)UtilitySetting.eSKILL_INFO._CODE] == S03_DATA_OBJECT.Instance.GetDamageSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])) {
                isHave = true;
                break;
            }

            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, (int)UtilitySetting.eSKILL_INFO._CODE] == S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)) {
                isHave = true;
                break;
            }

            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, (int)UtilitySetting.eSKILL_INFO._CODE] == S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])) {
                isHave = true;
                break;
            }

            // Fixed skill codes 83, 105 and 79 also count as a match, regardless of tribe or
            // weapon.
            if ((S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, (int)UtilitySetting.eSKILL_INFO._CODE] == 83) || 
                (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, (int)UtilitySetting.eSKILL_INFO._CODE] == 83) || 
                (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, (int)UtilitySetting.eSKILL_INFO._CODE] == 105) || 
                (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, (int)UtilitySetting.eSKILL_INFO._CODE] == 79)) {
                isHave = true;
                break;
            }

        }

        // If no row matched, a red message is shown and InputManager is never asked to start the
        // buff skill.
        if (!isHave) {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 사용할 보조 무공을 습득하지 않았습니다.", Color.red);
            return;
        }

        if (InputManager.Instance != null) {
            InputManager.Instance.ACT_BUFFSKILL();
        }
    }

    // - charging skill
    public void OnClickChargingSKill() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        // The charging skill is the tribe's damage skill, chosen from the first entry of mTribe of
        // the current avatar.
        int skillIndex = S03_DATA_OBJECT.Instance.GetDamageSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);

        // A skill absent from the network skill info cannot be used, so the handler stops with a
        // red message before any mana check.
        bool isContainNetSkillInfo = UtilitySetting.IsContainNetSkillInfo(skillIndex);

        if (!isContainNetSkillInfo) {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 습득하지 않은 스킬은 발동 시킬수 없습니다.", Color.red);
            return;
        }


        // Mana comes from the first player in InGameManager, while the cost comes from the skill's
        // current level; a cost above current mana stops the action, and an equal cost is allowed.
        if (InGameManager.Instance.Players[0].AvatarInfo.mManaInfo[(int)E_MANA_TYPE.NOW_MANA] < S03_DATA_OBJECT.Instance.GetManaSize(skillIndex, UtilitySetting.GetCurrSkillLv(skillIndex))) {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 공력이 부족하여 무공을 사용할 수 없습니다. ", Color.red);
            return;
        }

        if (InputManager.Instance != null) {
            InputManager.Instance.ACT_CHARGINGSKILL();
        }

    }

    // -- mainmenu.
    public void OnClickShortCutCharacterMenu() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        this.setactivate(false);

        if (null != Mainmenu) {
            Mainmenu.SetShortCutCharacterMenuOpen();
        }
        else {
            // The second argument 1 marks the page as opened by shortcut when the menu is created
            // for the first time; an existing menu uses its own shortcut method instead.
            openMainMenu(1, 1);
        }
    }

    public void OnClickShortCutInvenMenu() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        this.setactivate(false);

        if (null != Mainmenu) {
            Mainmenu.SetShortCutInventoryMenuOpen();
        }
        else {
            openMainMenu(2, 1);
        }
    }

    public void OnClickShortCutSkillMenu() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        this.setactivate(false);

        if (null != Mainmenu) {
            Mainmenu.SetShortCutSkillMenuOpen();
        }
        else {
            openMainMenu(3, 1);
        }
    }


    public void OnClickShortCutShopMenu() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        this.setactivate(false);

        if (null != Mainmenu) {
            Mainmenu.SetShortCutShopMenuOpen();
        }
        else {
            openMainMenu(8, 1);
        }
    }

    public void OnClickPartyMatching() {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        this.setactivate(false);

        if (null != Mainmenu) {
            Mainmenu.OpenTradeInven();
        }
        else {
            openMainMenu(13, 1);
        }
    }

    public void SetActivateNewQuestInfoIcon(bool isActive)
    {
        if (null != questInfoIcon)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, questInfoIcon.gameObject);
        }
    }

    /// <summary>
    /// 공적 버튼 클릭 처리
    /// </summary>
    public void OnClickOutlaw() {
        // Any positive outlaw point count blocks the toggle and shows a red message; only zero
        // points reach the popup.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint > 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 포인트가 아직 남아 있어 공적 모드를 해제 할 수 없습니다.", Color.red);

            return;
        }

        // The popup receives the current outlaw state together with confirm and cancel callbacks;
        // the confirm path sends the state change to the server.
        UIController.Instance.OutLawPopupOpen(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState, onCallbackConfirm, onCallbackCancel);
    }

    public void OnClickLogOut() {
        // Loads the login scene by name; with the default single load mode the current scene, HUD
        // included, is unloaded.
        SceneManager.LoadScene("M02_LOGIN");
    }

    public void SetActivateOutLawBtn(int outlawState) {
        if (null != CowBtn) {
            // Only state 1 tints the first child sprite of CowBtn red; 0 and any other value
            // restore white.
            if (outlawState == 1) {
                CowBtn.transform.GetChild(0).GetComponent<UISprite>().color = Color.red;
            } else {
                CowBtn.transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
            }
        }
    }

    public void SetActiveTradeInfo(int tObjectServerIndex, int tObjectUniqueNumber) {
        // Stores the target avatar's server index and unique number in the global object before
        // the trade menu opens.
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex = tObjectServerIndex;
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex = tObjectUniqueNumber;

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        this.setactivate(false);

        if (null != Mainmenu) {
            Mainmenu.OpenTradeInven();
        }
        else {
            openMainMenu(13, 1);
        }
    }

    public void CloseTradeInfo() {
        // Resets both target indices to -1, clearing the trade target even when no menu exists.
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex = -1;
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex = -1;

        if (null != Mainmenu) {
            // Looks up the active UITrade object of the PLAY scene by name and resets it before
            // the menu closes.
            UITrade mTradeWindow = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade").CurrSceneUIObj.GetComponent<UITrade>();
            if (null != mTradeWindow) {
                mTradeWindow.Reset();
            }

            Mainmenu.SetMenuClose();
        }
    }

    public void IsPossibleToQuestProceed() {
    }

    //- UIObj method override

    public override void Initialize(int depth) {
        // Registers this object under the PLAY scene type before the base class runs its own
        // initialization with the given depth.
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);
        base.Initialize(depth);
    }

    public override void DeInitialize() {
        base.DeInitialize();
    }

    public override void ActivateUI() {
        base.ActivateUI();
    }

    public override void DeActivateUI() {
        base.DeActivateUI();
    }

    /* private method */
    private void initializeInGameMainUI() {

        if (null != UICharacterInfo) {
            UICharacterInfo.InitializeSetData();
        }

        if(null != UIUseItem) {
            UIUseItem.InitializeSetData();
        }

        if(null != UISkillBtns) {
            UISkillBtns.InitializeSetData();
        }

        if(null != UIExp) {
            UIExp.InitialzeSetData();
        }

        if(null != UIIngameChat) {         
            UIIngameChat.Initialize();
        }

        if(null != UIMiniMap) {         
            UIMiniMap.Initialize();
        }

        if (null != UICommonSKills) {
            UICommonSKills.Initialize();
        }

        if (null != PartyMatchingMenu) {
            PartyMatchingMenu.Initialize();
        }

        if (null != UIActorInfo) {
            UIActorInfo.Initialize();
        }

        if (null != UIpvpInfo) {
            UIpvpInfo.Initialize();
        }

        if (null != AutoCombat) {
            AutoCombat.Init();
        }

        if(null != LeftTopMenu)
        {
            LeftTopMenu.Initialize();

            // The new-quest icon is set only after LeftTopMenu has been initialized, because it
            // asks that menu's quest info whether a quest can proceed.
            SetActivateNewQuestInfoIcon(LeftTopMenu.questInfo.IsPossibleToQuestProceed());

        }
 
        if(null != CowBtn) {
            // The outlaw button color follows the avatar's stored outlaw state when the HUD is
            // built.
            SetActivateOutLawBtn(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState);
        }

        if (null != R_MOREBTNS_ROOT) {
            // The right-hand extra button group starts hidden.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, R_MOREBTNS_ROOT);
        }
    }

    private void resetInGameMainUI() {
        if (null != UIUseItem) {
            UIUseItem.Reset();
        }

        if (null != UISkillBtns) {
            UISkillBtns.Reset();
        }

        if (null != UIIngameChat) {
            UIIngameChat.Reset();
        }

        if (null != UIMiniMap) {
            UIMiniMap.Reset();

            if (null != InGameManager.Instance) {
                // After the minimap reset, its position is recomputed from the terrain size of the
                // current map object; without an InGameManager this step is skipped.
                UIMiniMap.ResetPosition(InGameManager.Instance.MapObject.GetComponent<S13_MAP_OBJECT>().GetTerrainSize());
            }
            
        }
        if (null != PartyMatchingMenu) {
            PartyMatchingMenu.Reset();
        }
        if (null != UIpvpInfo) {
            UIpvpInfo.Reset();
        }
        if (null != LeftTopMenu) {
            LeftTopMenu.Reset();
        }
    }

    private void autoBtnOpenMenu(bool isActive) {
        if (null != AutoBtn) {
            // The flag is inverted: passing true hides AutoBtn and passing false shows it.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(!isActive, AutoBtn);
        }
    }

    private void activeCowBtnEnable(bool isActive) {
        if (null != CowBtn) {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CowBtn);
        }
    }

    private void activeAttackBuffBtnEnable(bool isActive) {
        if (null != AttackBuffBtn) {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, AttackBuffBtn);
        }
    }

    private void openMainMenu(int type, int isShortcut = 0) {
        GameObject objMainMenu;
        // In asset bundle mode the prefab comes from AssetLoad; otherwise it is loaded from
        // Resources at UI_Prefab/MainMenu and instantiated.
        if(AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
        {
            objMainMenu = AssetLoad.CreateUIPrefabLoad("MainMenu");
        }
        else
        {
            objMainMenu = Instantiate(Resources.Load("UI_Prefab/MainMenu")) as GameObject;
        }
        
        // The menu is parented beside this HUD, under the same parent, and its local transform is
        // reset so it lines up with the HUD.
        objMainMenu.transform.parent = base.transform.parent;
        objMainMenu.transform.localPosition = Vector3.zero;
        objMainMenu.transform.localRotation = Quaternion.identity;
        objMainMenu.transform.localScale = Vector3.one;
        // The menu initializes with the depth of its own UIPanel, so its draw order comes from the
        // prefab.
        objMainMenu.GetComponent<UIMainMenu>().Initialize(objMainMenu.GetComponent<UIPanel>().depth);


        // Caching the component here lets later handlers reuse this menu instead of creating
        // another one.
        Mainmenu = objMainMenu.GetComponent<UIMainMenu>();

        // Opens the requested page; isShortcut is 0 for the plain menu handlers and 1 for the
        // shortcut handlers.
        Mainmenu.SetMenuPage(type, isShortcut);

        if (null != UIController.Instance) {
            // Registers the menu with the UIController so it is tracked with the current scene's
            // UI prefabs.
            UIController.Instance.AddCurrentSceneUIPrefabs(Mainmenu);
        }
    }

    private void openRootMenu(bool isOpenRootMenu, UISprite rootMenuIconBG) {
        if (null == rootMenuIconBG) {
            return;
        }

        // Mirrors the icon background horizontally: an x scale of 1 for an open menu and -1 for a
        // closed one, with y and z unchanged.
        Vector3 scale = rootMenuIconBG.transform.localScale;
        if (isOpenRootMenu) {
            scale.x = 1.0f;
        } 
        else {
            scale.x = -1.0f;
        }

        rootMenuIconBG.transform.localScale = scale;
    }

    // start setting.
    private void reset() {
        initializeInGameMainUI();
    }

    private void onCallbackConfirm() {
        // Toggles the state through the server: a current state of 0 requests 1 and any other
        // state requests 0; the local state itself is not changed here.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState == 0) {
            S02_NETWORK_OBJECT.Instance.T_OUTLAW_STATE(1);
        } else {
            S02_NETWORK_OBJECT.Instance.T_OUTLAW_STATE(0);
        }

        UIController.Instance.ClearPopup();
    }

    private void onCallbackCancel() {
        UIController.Instance.ClearPopup();
    }

    void UpdateFPS()
    {
        // An exponential moving average with factor 0.1: from 0, a 0.016 s frame gives 0.0016,
        // then 0.00304, moving toward 0.016 over time. If Time.deltaTime stays 0, float division
        // later gives infinity rather than an error.
        _deltaTime += (Time.deltaTime - _deltaTime) * 0.1f;
        float msec = _deltaTime * 1000.0f;
        float fps = 1.0f / _deltaTime;

        // Formats the time with one decimal and the FPS rounded to a whole number; a smoothed
        // 0.016 s reads "16.0 ms (63 fps)".
        _fps = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);

        if(null != fpsLabel)
        {
            fpsLabel.text = _fps;
        }

    }
}
