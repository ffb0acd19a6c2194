/*
 * Controls a side menu that slides between an open and a closed position and holds tabs switching
 * between quest info and party contents. Initialize and Reset both select tab 0, and SetActiveTab
 * highlights one tab and shows its content.
 */
using UnityEngine;

public class UI_LEFT_MENU : MonoBehaviour
{
    public UIQuestInfo questInfo;
    public Transform partyContentsRoot;
    public UIMenuTab[] shortCutMenuTabs;
    public BoxCollider bgCollider;

    private int defaultActiveTabMenuIndex;

    public bool IsActiveMenu { get; private set; }

    #region Unity LifeCycle
    public void Initialize()
    {
        this.initialize();
    }

    /// <summary>
    /// OnOpenMenu and OnCloseMenu both invert IsActiveMenu, so either one toggles the menu.
    /// </summary>
    public void OnOpenMenu()
    {
        this.IsActiveMenu = !this.IsActiveMenu;
        this.setActiveMenu(this.IsActiveMenu);
    }

    public void OnCloseMenu()
    {
        this.IsActiveMenu = !this.IsActiveMenu;
        this.setActiveMenu(this.IsActiveMenu);
    }

    public void SetActiveTab(int activeTabIndex)
    {
        if (null != this.shortCutMenuTabs)
        {
            for (int i = 0; i < this.shortCutMenuTabs.Length; i++)
            {
                // Each tab receives whether it is the chosen one, plus its own index. An index
                // outside the array highlights no tab but still shows the party contents.
                this.shortCutMenuTabs[i].Initialze(((i == activeTabIndex) ? true : false), i);
            }
        }

        this.setActiveTabContents(activeTabIndex);
    }

    public void Reset()
    {
        this.reset();
    }
    #endregion


    #region Private Method
    private void initialize()
    {
        this.reset();
    }

    /// <summary>
    /// Open places the menu at x 135 and closed at x -105, both at y -112; the background collider
    /// is enabled only while open.
    /// </summary>
    private void setActiveMenu(bool isActive)
    {
        Vector3 tSTART_POS = this.transform.localPosition;
        if (isActive)
        {
            tSTART_POS = new Vector3(135f, -112f, 0f);
        }
        else
        {
            tSTART_POS = new Vector3(-105f, -112f, 0f);
        }

        if (null != this.bgCollider)
        {
            UtilitySetting.SET_ENABLE_BOXCOLLIDER(isActive, this.bgCollider);
        }

        this.IsActiveMenu = isActive;
        this.transform.localPosition = tSTART_POS;
    }

    /// <summary>
    /// Shows quest info only for the QUEST_INFO index; every other index shows the party contents
    /// instead.
    /// </summary>
    private void setActiveTabContents(int activeContentsIndex)
    {
        // QUEST INFO
        if (activeContentsIndex == (int)E_QUICK_MENU_TAB_CONTENTS.QUEST_INFO)
        {
            this.setActiveQuestInfoRoot(true);
            this.setActivePartyInfoRoot(false);
        }
        // PARTY INFO
        else
        {
            this.setActiveQuestInfoRoot(false);
            this.setActivePartyInfoRoot(true);
        }
    }

    private void setActiveQuestInfoRoot(bool isActive)
    {
        if (null != this.questInfo)
        {
            this.questInfo.SetActivate(isActive);
        }
    }

    private void setActivePartyInfoRoot(bool isActive)
    {
        if (null != this.partyContentsRoot)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.partyContentsRoot.gameObject);
        }
    }

    /// <summary>
    /// Resets tabs and contents to index 0 but leaves IsActiveMenu and the menu position as they
    /// are.
    /// </summary>
    private void reset()
    {
        this.defaultActiveTabMenuIndex = UtilitySetting.MIN_ZERO;

        if (null != this.shortCutMenuTabs)
        {
            for (int i = 0; i < this.shortCutMenuTabs.Length; i++)
            {
                this.shortCutMenuTabs[i].Initialze(((i == this.defaultActiveTabMenuIndex) ? true : false), i);
            }
        }

        if (null != this.questInfo)
        {
            this.questInfo.Initialize();
        }

        this.setActiveTabContents(this.defaultActiveTabMenuIndex);
    }
    #endregion
}
