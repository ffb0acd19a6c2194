/*
 * Switches the play scene's main-menu pages. Every public entry point funnels into SetMenuPage,
 * which clears the tab toggles, opens or reuses the panel for the requested page, and records the
 * page in a back-history list. It then shows or hides the top menu bar and the in-game HUD, and
 * stores the page as current. Panels and the top bar load lazily from an asset bundle or from
 * Resources, are parented under UIController, cached in private fields and registered with
 * UIController. Initialize must run first, since it creates the history list and sets the current
 * page to _MAX.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMainMenu : UIObj {

	/// <summary>
	/// 현재 활성화된 메뉴 페이지
	/// </summary>
	public UtilitySetting.eMainMenu_TYPE CurrActiveMenuType { get; private set; }

    /// <summary>
    /// Filled by setMenuLabel from message keys; see that method for how each array index maps to a
    /// key.
    /// </summary>
    public UILabel[] MenuLabels;
	
    /// <summary>
    /// Tab toggles; SetMenuPage switches every one of them off whenever the page actually changes,
    /// before the new page opens.
    /// </summary>
    public List<UIToggle> ListToggles = new List<UIToggle>();

    /// <summary>
    /// Ui top menu.
    /// </summary>
    public UITopMenu TopMenuUI
    {
        // Null until loadTopMenu first runs, which happens when SetMenuPage opens a page other
        // than _MAX or 0; later pages only re-show the cached instance, which is why callers
        // null-check it.
        get; private set;
    }

    #region private var

	/// <summary>
	/// Each panel field stays null until addUIPanelLists first loads its prefab; after that the
	/// matching open method only re-activates the cached instance instead of loading again.
	/// </summary>
	private UICharacterPanel uiCharPanel;
	private UIInven uiInvenPanel;
	private UISkill uiSkillPanel;
	private UIFriends uiFriendPanel;
	private UIParty uiPartyPanel;
	private UIRanking uiRankingPanel;
	private UIGuild uiGuildPanel;
	private UIShop uiShopPanel;
	private UIMarket uiMarketPanel;
	private UIOption uiOptionPanel;
    private UIQuest uiQuestListPanel;
    private UIMap uiMinimapPanel;

    private UITrade uiTradePanel;



    /// <summary>
    /// The open menu index lists.
    /// </summary>
    private List<int> openMenuIndexLists;
	
    #endregion


	/// <summary>
	/// Shows the top bar before switching to the trade page; openUITradeInven then hides it again
	/// while the trade panel opens.
	/// </summary>
	public void OpenTradeInven()
	{
		if (null != TopMenuUI)   TopMenuUI.Setactivate(true);
		SetMenuPage ((int)UtilitySetting.eMainMenu_TYPE.eTradeInven);
	}

	public void SetMinimapOpen()
	{
		if (null != TopMenuUI)   TopMenuUI.Setactivate(true);
		SetMenuPage ((int)UtilitySetting.eMainMenu_TYPE.eMiniMap);
	}

    /////////////////////////////////////////// Menu PAGE CONTROLL F //////////////////////////////////////////
    public void SetMenuOpen()
    {
        // eNONE shows this menu object itself with no content panel, clears the history and
        // returns to the in-game main UI.
        SetMenuPage( (int) UtilitySetting.eMainMenu_TYPE.eNONE );
    }

	/// <summary>
	/// _MAX is the closed state, for which SetMenuPage tears down all cached panels.
	/// </summary>
	public void SetMenuClose()
	{
		SetMenuPage( (int) UtilitySetting.eMainMenu_TYPE._MAX );
	}

    /// <summary>
    /// The second argument marks a shortcut opening; SetMenuPage only forwards it to the top bar's
    /// name label.
    /// </summary>
    public void SetShortCutSkillMenuOpen()
    {
        if (null != TopMenuUI)   TopMenuUI.Setactivate(true);

        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eSkill, 1);
    }

    public void SetShortCutQuestListMenuOpen()
    {
        if (null != uiQuestListPanel)   TopMenuUI.Setactivate(true);

        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eQuestList );
    }

    public void SetShortCutCharacterMenuOpen()
    {
        if (null != TopMenuUI)   TopMenuUI.Setactivate(true);

        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eCharacter, 1);
    }

    public void SetShortCutInventoryMenuOpen()
    {
        if (null != TopMenuUI)   TopMenuUI.Setactivate(true);

        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eInven, 1);
    }

    public void SetShortCutShopMenuOpen()
    {
        if (null != TopMenuUI)   TopMenuUI.Setactivate(true);

        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eShop, 1);
    }

    /// <summary>
    /// The last history entry is the current page, so it is dropped and the new last entry is
    /// reopened. For example, history [eCharacter, eInven] becomes [eCharacter], and eCharacter
    /// opens without being added again because addOpenMenuListIndex skips duplicates. When no entry
    /// remains, the menu closes through _MAX.
    /// </summary>
    public void SetMenuBack()
    {
        if (null == openMenuIndexLists)
            return;

        openMenuIndexLists.RemoveAt(openMenuIndexLists.Count - 1);

        if (0 >= openMenuIndexLists.Count)
        {
            SetMenuPage((int)UtilitySetting.eMainMenu_TYPE._MAX);
        }
        else
        {
            SetMenuPage(openMenuIndexLists[openMenuIndexLists.Count - 1]);
        }
    }

    /// <summary>
    /// Returns without doing anything when the requested page is already current, so repeated
    /// requests for the same page cost nothing; isShortcut only reaches TopMenuUI.SetMenuNameLabel.
    /// </summary>
    public void SetMenuPage(int pageIndex, int isShortcut = 0)
    {
        if ((int)CurrActiveMenuType == pageIndex)
        {
            return;
        }

        // Toggles are cleared and this object hidden before any branch runs; only the eNONE branch
        // shows it again.
        resetToggleValue();

        Setactivate(false);

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        switch ( (UtilitySetting.eMainMenu_TYPE) pageIndex )
        {
            case UtilitySetting.eMainMenu_TYPE.eNONE:

                Setactivate(true);
			
                // Entering eNONE also clears the back history, so the next page starts a fresh
                // history.
                deActiveUIobjContents();

                if (null != UIInGame.Instance)
                    UIInGame.Instance.SetOpenInGameMainUI();                

                break;       

            case UtilitySetting.eMainMenu_TYPE.eCharacter:

                openCharacterPanel();

                break;

            case UtilitySetting.eMainMenu_TYPE.eInven:

                openInvenPanel();

                break;
                    
            case UtilitySetting.eMainMenu_TYPE.eSkill:

                openSkillPanel();

                break;
                    
            case UtilitySetting.eMainMenu_TYPE.eFriends:

                openFriendListPanel();

                break;

            case UtilitySetting.eMainMenu_TYPE.eParty:

                openPartyPanel();

                break;

            case UtilitySetting.eMainMenu_TYPE.eRanking:

                openRankingPanel();

                break;

            case UtilitySetting.eMainMenu_TYPE.eGuild:

                openGuildPanel();

                break;

            case UtilitySetting.eMainMenu_TYPE.eShop:

                openShopPanel();

                break;

            case UtilitySetting.eMainMenu_TYPE.eMarket:

                openMarketPanel();

                break;

            case UtilitySetting.eMainMenu_TYPE.eSystemOption:

                openOptionPanel();

                break;
                   
            case UtilitySetting.eMainMenu_TYPE.eQuestList:

                openUIQuestList();

                break;

            case UtilitySetting.eMainMenu_TYPE.eMiniMap:

                openUIMinimap();
                break;

		  case UtilitySetting.eMainMenu_TYPE.eTradeInven:

			    openUITradeInven();
			    break;

            // Closing path: every cached panel is deactivated and the history is cleared. Unity
            // then unloads assets it finds unreferenced, and a forced collection of all
            // generations follows, on every close.
            case UtilitySetting.eMainMenu_TYPE._MAX:
            default:

                if (null != UIInGame.Instance)
                {
                    UIInGame.Instance.SetOpenInGameMainUI();
                }
                

                if (null != TopMenuUI)
                {                    
                    TopMenuUI.Setactivate(false);
                }

                resetToggleValue();

                deActiveUIobjContents();

                Resources.UnloadUnusedAssets();

                System.GC.Collect(System.GC.MaxGeneration, System.GCCollectionMode.Forced);

                setactivate(false);
                break;            
        }
        

        // Recorded after the switch, so eNONE, whose branch clears the history, leaves only its
        // own entry; _MAX is never recorded.
        addOpenMenuListIndex(pageIndex);

        // Content pages get the top bar, loaded on first need, and hide the in-game HUD; _MAX and
        // index 0 instead restore the HUD and hide the bar, but only when a bar already exists.
        if( pageIndex != (int)UtilitySetting.eMainMenu_TYPE._MAX && pageIndex != 0)
        {
            if (null == TopMenuUI)
            {
                loadTopMenu();
            }
            else
            {
                TopMenuUI.Setactivate(true);
            }

            if (null != UIInGame.Instance)
                UIInGame.Instance.Setactivate(false);
        }
        else
        {
            if (null != TopMenuUI)
            {             
				if( null != UIInGame.Instance ) UIInGame.Instance.Setactivate(true);

				

                TopMenuUI.Setactivate(false);
            }
        }
        

        if (null != TopMenuUI)
        {
		
            // Runs after the bar may have been created above, so a freshly loaded bar also
            // receives its name label.
            TopMenuUI.SetMenuNameLabel(pageIndex, isShortcut);
        }

        // Stored last, so the early-return check at the top always compares against the previously
        // shown page.
        CurrActiveMenuType = (UtilitySetting.eMainMenu_TYPE)pageIndex;
    }

    public void OpenCharacterPage()
    {
        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eCharacter);
    }

    public void OpenInvenPage()
    {
        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eInven);
    }

    public void OpenSkillPage()
    {
        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eSkill);
    }

    public void OpenFriendListPage()
    {
        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eFriends);
    }

    public void OpenPartyPage()
    {
        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eParty);
    }

    public void OpenRankingPage()
    {
        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eRanking);
    }

    public void OpenGuildPage()
    {
        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eGuild);
    }

    public void OpenShopPage()
    {
        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eShop);
    }

    public void OpenMarketPage()
    {
        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eMarket);
    }

    public void OpenSystemOptionPage()
    {
        SetMenuPage((int)UtilitySetting.eMainMenu_TYPE.eSystemOption);
    }

    /// <summary>
    /// Tints a tab sprite from its toggle state: white (255,255,255) when on, a dimmed
    /// (137,130,122) when off, alpha 255 in both cases. The sprite must carry a UIToggle component.
    /// </summary>
    public void OnValueChange(UISprite sprite)
    {
        UIToggle temp = sprite.GetComponent<UIToggle>();

        if (true == temp.value)
        {
           sprite.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            sprite.color = new Color32(137, 130, 122, 255);
        }
    }
	/// <summary>
	/// Destroys the whole menu object directly, without going through the SetMenuPage teardown.
	/// </summary>
	public void CloseMainMenu()
	{
		Destroy(gameObject);
	}

    /////////////////////////////////////////// Menu PAGE CONTROLL L //////////////////////////////////////////


    #region Base Method

    public override void Initialize( int depth )
    {
        // reset runs before base.Initialize, so the history exists and the current page is _MAX
        // before the base class sets up.
        setData( UtilitySetting.E_SCENE_TYPE.PLAY, gameObject );

        reset();

        base.Initialize( depth );
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    public override void ActivateUI()
    {
        base.ActivateUI();
    }

    public override void DeActivateUI()
    {
        base.DeActivateUI();
    }

    #endregion

    #region private method

    /// <summary>
    /// Deactivates only panels already loaded and skips null fields. It also clears the back
    /// history, which is why both eNONE and _MAX start a fresh history.
    /// </summary>
    private void deActiveUIobjContents()
    {
		if (null != uiCharPanel)		uiCharPanel.DeActivateUI();
		if (null != uiInvenPanel)		uiInvenPanel.DeActivateUI();
		if (null != uiFriendPanel)		uiFriendPanel.DeActivateUI();
		if (null != uiPartyPanel)		uiPartyPanel.DeActivateUI();
		if (null != uiRankingPanel)		uiRankingPanel.DeActivateUI();
		if (null != uiGuildPanel)		uiGuildPanel.DeActivateUI();
		if (null != uiShopPanel)		uiShopPanel.DeActivateUI();
		if (null != uiMarketPanel)		uiMarketPanel.DeActivateUI();
		if (null != uiOptionPanel)		uiOptionPanel.DeActivateUI();
        if (null != uiQuestListPanel)   uiQuestListPanel.DeActivateUI();
        if (null != uiMinimapPanel)     uiMinimapPanel.DeActivateUI();
        if (null != uiTradePanel)       uiTradePanel.DeActivateUI();

        if (null != openMenuIndexLists) openMenuIndexLists.Clear();
    }
    /// <summary>
    /// Resets the toggle value.
    /// </summary>
    private void resetToggleValue()
    {
        for (int i = 0; i < ListToggles.Count; i++)
        {
            ListToggles[i].Set(false, true);
        }
    }

    #region Open Menu Page Func

    /// <summary>
    /// Every open method follows this pattern: re-activate the cached panel, or load the named
    /// prefab and hand it to addUIPanelLists, which caches it for next time.
    /// </summary>
    private void openCharacterPanel()
    {
		if( null != uiCharPanel ) uiCharPanel.ActivateUI();
		else
        {
            addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eCharacter, loadPanelObj("UICharacter_new"));
        }
        
    }

    private void openInvenPanel()
    {
		if( null != uiInvenPanel ) uiInvenPanel.ActivateUI();
		else addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eInven, loadPanelObj("UIInven"));
    }

    private void openSkillPanel()
    {

    }

    private void openFriendListPanel()
    {
		if( null != uiFriendPanel ) uiFriendPanel.ActivateUI();
		else		addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eFriends, loadPanelObj("UIFriends"));
    }

    private void openPartyPanel()
    {
		if( null != uiPartyPanel ) uiPartyPanel.ActivateUI();
		else		addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eParty, loadPanelObj("UIParty"));
    }

    private void openRankingPanel()
    {
		if( null != uiRankingPanel ) uiRankingPanel.ActivateUI();
		else		addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eRanking, loadPanelObj("UIRanking"));
    }

    private void openGuildPanel()
    {
		if( null != uiGuildPanel ) uiGuildPanel.ActivateUI();
		else		addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eGuild, loadPanelObj("UIGuild"));
    }

    private void openShopPanel()
    {
		if( null != uiShopPanel ) uiShopPanel.ActivateUI();
		else		addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eShop, loadPanelObj("UIShop"));
    }

    private void openMarketPanel()
    {
		if( null != uiMarketPanel ) uiMarketPanel.ActivateUI();
		else		addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eMarket, loadPanelObj("UIMarket"));
    }

    private void openOptionPanel()
    {
		if( null != uiOptionPanel ) uiOptionPanel.ActivateUI();
		else		addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eSystemOption, loadPanelObj("UIOption"));
    }

    private void openUIQuestList()
    {
		if( null != uiQuestListPanel ) uiQuestListPanel.ActivateUI();
		else		addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eQuestList, loadPanelObj("UIQuest"));
    }

    /// <summary>
    /// The minimap page shows the top bar before its panel opens.
    /// </summary>
    private void openUIMinimap()
    {
        if (null != TopMenuUI)
            TopMenuUI.Setactivate(true);

		if( null != uiMinimapPanel ) uiMinimapPanel.ActivateUI();
		else		addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eMiniMap, loadPanelObj("UIMap"));
    }

	/// <summary>
	/// The trade page hides the top bar before its panel activates.
	/// </summary>
	private void openUITradeInven()
	{
		if (null != TopMenuUI)
			TopMenuUI.Setactivate(false);

		
		if( null != uiTradePanel ) uiTradePanel.ActivateUI();
		else		addUIPanelLists(UtilitySetting.eMainMenu_TYPE.eTradeInven, loadPanelObj("UITrade"));

	}
    #endregion





    /// <summary>
    /// Takes a freshly loaded prefab and caches its component in the field for the page type. It
    /// initializes the panel at the depth of its own UIPanel, activates it and registers it with
    /// UIController. A null object returns silently; a type without a case here, such as eSkill,
    /// caches nothing and logs an error instead of registering.
    /// </summary>
    private void addUIPanelLists( UtilitySetting.eMainMenu_TYPE type, GameObject go)
    {
        if (null == go)
            return;

        UIObj temp = null;

        switch ( type)
        {
            case UtilitySetting.eMainMenu_TYPE.eCharacter:

			uiCharPanel = go.GetComponent<UICharacterPanel> ();
			uiCharPanel.Initialize (uiCharPanel.GetComponent<UIPanel> ().depth);
			uiCharPanel.ActivateUI ();

                temp = uiCharPanel;
                break;

            case UtilitySetting.eMainMenu_TYPE.eInven:
			uiInvenPanel = go.GetComponent<UIInven>();
			uiInvenPanel.Initialize( uiInvenPanel.GetComponent<UIPanel>().depth );
			uiInvenPanel.ActivateUI();

                temp = uiInvenPanel;
                break;        
                        
            case UtilitySetting.eMainMenu_TYPE.eFriends:
			uiFriendPanel = go.GetComponent<UIFriends>();
			uiFriendPanel.Initialize( uiFriendPanel.GetComponent<UIPanel>().depth );
			uiFriendPanel.ActivateUI();

                temp = uiFriendPanel;
                break;
                    
            case UtilitySetting.eMainMenu_TYPE.eParty:
			uiPartyPanel = go.GetComponent<UIParty>();
			uiPartyPanel.Initialize( uiPartyPanel.GetComponent<UIPanel>().depth );
			uiPartyPanel.ActivateUI();

                temp = uiPartyPanel;
                break;
                   
            case UtilitySetting.eMainMenu_TYPE.eRanking:
			uiRankingPanel = go.GetComponent<UIRanking>();
			uiRankingPanel.Initialize( uiRankingPanel.GetComponent<UIPanel>().depth );
			uiRankingPanel.ActivateUI();

                temp = uiRankingPanel;
                break;
                    
            case UtilitySetting.eMainMenu_TYPE.eGuild:
                uiGuildPanel = go.GetComponent<UIGuild>();
			uiGuildPanel.Initialize( uiGuildPanel.GetComponent<UIPanel>().depth );
			uiGuildPanel.ActivateUI();

                temp = uiGuildPanel;
                break;
                    
            case UtilitySetting.eMainMenu_TYPE.eShop:
			uiShopPanel = go.GetComponent<UIShop>();
			uiShopPanel.Initialize( uiShopPanel.GetComponent<UIPanel>().depth );
			uiShopPanel.ActivateUI();
                    

                temp = uiShopPanel;
                break;
                    
            case UtilitySetting.eMainMenu_TYPE.eMarket:
			uiMarketPanel = go.GetComponent<UIMarket>();
			uiMarketPanel.Initialize( uiMarketPanel.GetComponent<UIPanel>().depth );
			uiMarketPanel.ActivateUI();

                temp = uiMarketPanel;
                break;
                    
            case UtilitySetting.eMainMenu_TYPE.eSystemOption:
			uiOptionPanel = go.GetComponent<UIOption>();
			uiOptionPanel.Initialize( uiOptionPanel.GetComponent<UIPanel>().depth );
			uiOptionPanel.ActivateUI();

                temp = uiOptionPanel;
                break;
                    
            case UtilitySetting.eMainMenu_TYPE.eQuestList:
                uiQuestListPanel = go.GetComponent<UIQuest>();
                uiQuestListPanel.Initialize(uiQuestListPanel.GetComponent<UIPanel>().depth);
                uiQuestListPanel.ActivateUI();



                temp = uiQuestListPanel;
                break;

            case UtilitySetting.eMainMenu_TYPE.eMiniMap:
                uiMinimapPanel = go.GetComponent<UIMap>();
                uiMinimapPanel.Initialize(uiMinimapPanel.GetComponent<UIPanel>().depth);
                uiMinimapPanel.ActivateUI();

                temp = uiMinimapPanel;
                break;

            case UtilitySetting.eMainMenu_TYPE.eTradeInven:
			uiTradePanel = go.GetComponent<UITrade>();
			uiTradePanel.Initialize( uiTradePanel.GetComponent<UIPanel>().depth );
			uiTradePanel.ActivateUI();
			temp = uiTradePanel;
			break;
                   
            default:
                break;
        }

        if( null == temp )
        {
            Debug.LogError( " ERROR UIOBJ IS NULL" );
            return;
        }

        if( null != UIController.Instance )
            UIController.Instance.AddCurrentSceneUIPrefabs( temp );


    }

    /// <summary>
    /// Loads a UI prefab by name, from the asset bundle system when ASSETBUNDLE_MODE is on,
    /// otherwise from Resources under UI_Prefab; for example, "UIInven" becomes
    /// "UI_Prefab/UIInven". May return null, which addUIPanelLists ignores.
    /// </summary>
    private GameObject loadPanelObj(string objName)
    {
        GameObject goTemp = null;

        if( AssetBundleManager.Instance.ASSETBUNDLE_MODE )
        {

            goTemp = AssetLoad.CreateUIPrefabLoad(objName);
        }
        else
        {
            goTemp = Instantiate( Resources.Load( string.Format( "UI_Prefab/{0}" , objName ) ) as GameObject );
        }

        if (null != goTemp)
        {
            // Parenting and resetting the local transform place the panel at UIController's origin
            // with unit scale, whatever transform the prefab was saved with.
            goTemp.transform.parent = UIController.Instance.transform;

            goTemp.transform.localPosition = Vector3.zero;

            goTemp.transform.localRotation = Quaternion.identity;

            goTemp.transform.localScale = Vector3.one;
        }

        return goTemp;
    }

    /// <summary>
    /// Keeps the history free of duplicates and of _MAX; a page visited earlier keeps its old
    /// position instead of moving to the end.
    /// </summary>
    private void addOpenMenuListIndex(int pageIndex)
    {
        if( null == openMenuIndexLists )
            return;

        if( pageIndex != (int) UtilitySetting.eMainMenu_TYPE._MAX && false == openMenuIndexLists.Contains( pageIndex ) )
        {
            openMenuIndexLists.Add(pageIndex);        
        }
    }

    /// <summary>
    /// Creates the shared top bar once, with the same load and parenting steps as loadPanelObj. It
    /// then initializes the bar at its UIPanel depth and registers it with UIController.
    /// </summary>
    private void loadTopMenu()
    {
        if (null == TopMenuUI)
        {
            GameObject tempGo = null;

            if( AssetBundleManager.Instance.ASSETBUNDLE_MODE )
            {
                tempGo = AssetLoad.CreateUIPrefabLoad("TopMenu");
            }
            else
            {
                tempGo = Instantiate(Resources.Load("UI_Prefab/TopMenu") as GameObject);
            }

            if (null != tempGo)
            {
                tempGo.transform.parent = UIController.Instance.transform;

                tempGo.transform.localPosition = Vector3.zero;

                tempGo.transform.localRotation = Quaternion.identity;

                tempGo.transform.localScale = Vector3.one;

                TopMenuUI = tempGo.GetComponent<UITopMenu>();

                TopMenuUI.Initialize( TopMenuUI.GetComponent<UIPanel>().depth );

                if( null != UIController.Instance )
                    UIController.Instance.AddCurrentSceneUIPrefabs( TopMenuUI );
            }
        }
    }

    /// <summary>
    /// Labels take consecutive message keys from 112 by index, except index 6, which gets key 104
    /// and shifts later keys down by one: indices 0 to 5 read 112 to 117, index 6 reads 104, and
    /// index 7 reads 111 + 7 = 118.
    /// </summary>
    private void setMenuLabel()
    {

        int currDataKey = 112;

        for (int i = 0; i < MenuLabels.Length; i++)
        {
            if (i == 6 )
            {
                UtilitySetting.SET_LABEL(MenuLabels[i], S03_DATA_OBJECT.Instance.GET_MESSAGE(104), Color.white);
                currDataKey--;
            }
            else {
                UtilitySetting.SET_LABEL(MenuLabels[i], S03_DATA_OBJECT.Instance.GET_MESSAGE(currDataKey + i), Color.white);
            }
        }
    }
    #endregion


    /// <summary>
    /// With _MAX as the starting page, a first SetMenuPage(_MAX) returns at once; the new list
    /// replaces any earlier history.
    /// </summary>
    private void reset()
    {        
        CurrActiveMenuType = UtilitySetting.eMainMenu_TYPE._MAX;

        openMenuIndexLists = new List<int>();
    }
}    
