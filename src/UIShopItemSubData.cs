/*
 * Drives the sub-category strip of a shop screen: it keeps the current main shop type, brings up a
 * set number of UIShopSubTab entries for that type, moves the highlight sprite among the sub tabs,
 * and rebuilds the UIShopScrollView that lists the items. DefaultSelectedShopMenu and
 * SetSubMenuTabDataActive store the main type before doing anything else, because
 * setSubItemCategoryDataSet and SetActiveSubTabSpr read currMainTypeState instead of taking it as
 * an argument. Item clicks are passed to the scroll view. Initialize and Reset clear this state
 * and hide the whole object.
 */
using UnityEngine;

public class UIShopItemSubData : MonoBehaviour
{
    /// <summary>
    /// One highlight sprite per sub tab position; SetActiveSubTabSpr shows at most one of them and
    /// hides the rest.
    /// </summary>
    public UISprite[] SelectSubMenuTabSpr;
    /// <summary>
    /// Sub tab widgets; setSubItemCategoryDataSet initializes only the first few for each main
    /// type, and every entry must be assigned because resetSubMenu calls Reset on each one without
    /// a null check.
    /// </summary>
    public UIShopSubTab[] SubMenuItem = null;
    public UIShopScrollView ScrollView = null;

    /// <summary>
    /// Main shop type last chosen: 0 to 3 have their own cases and any other value uses the default
    /// ones. Set only by DefaultSelectedShopMenu and SetSubMenuTabDataActive, and passed to each
    /// sub tab's Initialize.
    /// </summary>
    private int currMainTypeState;

    #region public
    /// <summary>
    /// Clears every highlight, prepares the scroll view and starts hidden; nothing is shown until
    /// one of the two menu selection methods runs.
    /// </summary>
    public void Initialize()
    {
        resetSelectMenuTabSpr();

        if (null != ScrollView)
        {
            ScrollView.Initialize();
        }

        setActivate(false);
    }

    public void DefaultSelectedShopMenu(int menuIdx, int subMenuIdx)
    {
        // Stored first, since setSubItemCategoryDataSet and SetActiveSubTabSpr read this field.
        currMainTypeState = menuIdx;

        resetSelectMenuTabSpr();
        
        setSubItemCategoryDataSet(currMainTypeState);

        if (null != ScrollView)
        {
            // The scroll view is cleared, re-initialized and re-sorted, in that order, so the list
            // is rebuilt for the new main type.
            ScrollView.ClearSortOrderShopItemList();
            ScrollView.Initialize();
            ScrollView.SortOrderRefresh();
        }

        // subMenuIdx uses the global sub tab numbering; SetActiveSubTabSpr subtracts the main
        // type's first index to find the sprite.
        SetActiveSubTabSpr(subMenuIdx);

        // Indexes SubMenuItem directly, so the array must hold at least one entry. The first sub
        // tab becomes the default selection whatever subMenuIdx is.
        if (null != SubMenuItem[0])
        {
            SubMenuItem[0].DefaultSelectedSubItem(currMainTypeState, 0);
        }

        setActivate(true);
    }

    /// <summary>
    /// Same rebuild as DefaultSelectedShopMenu, but it makes no default sub item selection and
    /// always asks for highlight index 0.
    /// </summary>
    public void SetSubMenuTabDataActive(int index)
    {
        currMainTypeState = index;

        resetSelectMenuTabSpr();

        setSubItemCategoryDataSet(currMainTypeState);

        if (null != ScrollView)
        {
            ScrollView.ClearSortOrderShopItemList();
            ScrollView.Initialize();
            ScrollView.SortOrderRefresh();
        }

        // For main types 1 to 3 this 0 is offset by that type's first sub tab value, so a sprite
        // lights only when that offset is 0. Type 0 and the default case light sprite 0.
        SetActiveSubTabSpr(0);
        setActivate(true);
    }

    /// <summary>
    /// Plays the click sound and hands the item position to the scroll view; nothing else changes
    /// here.
    /// </summary>
    public void OnCurrSelectShopItem(int currSelectShopItem)
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UtilitySetting.CLIP_UI.UI2_BASIC_BUTTON_CLICK);

        if (null != ScrollView)
        {
            ScrollView.OnCurrSelectItem(currSelectShopItem);
        }
    }

    /// <summary>
    /// SelectSubMenuTabSpr must be assigned, as its Length is read without the null guard used by
    /// resetSelectMenuTabSpr.
    /// </summary>
    public void SetActiveSubTabSpr(int currSubTabIndex)
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UtilitySetting.CLIP_UI.UI2_BASIC_BUTTON_CLICK);

        // All highlights are hidden first; the switch below then shows at most one.
        for (int i = 0; i < SelectSubMenuTabSpr.Length; i++)
        {
            setSelectMenuTabSpr(i, false);
        }

        switch (currMainTypeState)
        {
            case 0: //강화상점
                for (int i = 0; i < SelectSubMenuTabSpr.Length; ++i)
                {
                    if (i == currSubTabIndex)
                    {
                        setSelectMenuTabSpr(i, true);
                    }
                    else
                    {
                        setSelectMenuTabSpr(i, false);
                    }
                }
                break;
            case 1: //녹템상점
                for (int i = 0; i < SelectSubMenuTabSpr.Length; ++i)
                {
                    // Converts the global sub tab value to a sprite position. With currSubTabIndex
                    // equal to EQUIPMENT_HEAD + 2, sprite 2 is shown; a value below EQUIPMENT_HEAD
                    // or past the array shows none.
                    if (i == (currSubTabIndex - (int)UtilitySetting.SUB_TAB_SHOP_INDEX.EQUIPMENT_HEAD))
                    {
                        setSelectMenuTabSpr(i, true);
                    }
                    else
                    {
                        setSelectMenuTabSpr(i, false);
                    }
                }
                break;
            case 2: //소모품상점
                for (int i = 0; i < SelectSubMenuTabSpr.Length; ++i)
                {
                    // Same offset rule, with USE_1 as the first value of this category.
                    if (i == (currSubTabIndex - 
                        (int)UtilitySetting.SUB_TAB_SHOP_INDEX.USE_1))
                    {
                        setSelectMenuTabSpr(i, true);
                    }
                    else
                    {
                        setSelectMenuTabSpr(i, false);
                    }
                }
                break;
            case 3: //기타
                for (int i = 0; i < SelectSubMenuTabSpr.Length; ++i)
                {
                    // Same offset rule, with ETC_1 as the first value.
                    if (i == (currSubTabIndex - (int)UtilitySetting.SUB_TAB_SHOP_INDEX.ETC_1))
                    {
                        setSelectMenuTabSpr(i, true);
                    }
                    else
                    {
                        setSelectMenuTabSpr(i, false);
                    }
                }
                break;
            default:
                for (int i = 0; i < SelectSubMenuTabSpr.Length; ++i)
                {
                    if (i == currSubTabIndex)
                    {
                        setSelectMenuTabSpr(i, true);
                    }
                    else
                    {
                        setSelectMenuTabSpr(i, false);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Clears and re-sorts the scroll view before resetting it, then resets every sub tab and hides
    /// the panel.
    /// </summary>
    public void Reset()
    {
        if (null != ScrollView)
        {
            ScrollView.ClearSortOrderShopItemList();
            ScrollView.SortOrderRefresh();
            ScrollView.Reset();
        }

        resetSubMenu();

        setActivate(false);
    }

    public void SetActivate(bool isActive)
    {
        setActivate(isActive);
    }
    #endregion

    #region private
    /// <summary>
    /// Every sub tab goes through Reset before any is initialized again. Then the count chosen per
    /// type is brought up: 3 for types 0 and 1, 1 for types 2 and 3, and 5 for any other value.
    /// </summary>
    private void setSubItemCategoryDataSet(int mainTypeState)
    {
        resetSubMenu();

        switch (mainTypeState)
        {
            case 0:
                setWeaponSubMenu(3);
                break;
            case 1:
                setEquipmentSubMenu(3);
                break;
            case 2:
                setPotionSubMenu(1);
                break;
            case 3:
                setEtcSubMenu(1);
                break;
            default:
                setEquipmentSubMenu(5);
                break;
        }
    }

    private void resetSubMenu()
    {
        if (null == SubMenuItem) { return; }

        for (int i = 0; i < SubMenuItem.Length; ++i)
        {
            SubMenuItem[i].Reset();
        }
    }

    /// <summary>
    /// Initializes sub tabs 0 to activeMenuCnt - 1 with the current main type and their position,
    /// so a count of 1 initializes only entry 0. A count above the array length initializes them
    /// all.
    /// </summary>
    private void setEtcSubMenu(int activeMenuCnt)
    {
        if (null == SubMenuItem) { return; }

        for (int i = 0; i < SubMenuItem.Length; ++i)
        {
            if (i >= activeMenuCnt) { continue; }

            SubMenuItem[i].Initialize(currMainTypeState, i);
        }
    }

    /// <summary>
    /// Same loop as setEtcSubMenu.
    /// </summary>
    private void setPotionSubMenu(int activeMenuCnt)
    {
        if (null == SubMenuItem) { return; }

        for (int i = 0; i < SubMenuItem.Length; ++i)
        {
            if (i >= activeMenuCnt) { continue; }

            SubMenuItem[i].Initialize(currMainTypeState, i);
        }
    }

    //강화 상점
    private void setWeaponSubMenu(int activeMenuCnt)
    {
        // Same loop as setEtcSubMenu.
        if (null == SubMenuItem) { return; }

        for (int i = 0; i < SubMenuItem.Length; ++i)
        {
            if (i >= activeMenuCnt) { continue; }

            SubMenuItem[i].Initialize(currMainTypeState, i);
        }
    }

    //장비 상점
    private void setEquipmentSubMenu(int activeMenuCnt)
    {
        // Same loop as setEtcSubMenu; the default case calls it with 5.
        if (null == SubMenuItem) { return; }

        for (int i = 0; i < SubMenuItem.Length; ++i)
        {
            if (i >= activeMenuCnt) { continue; }

            SubMenuItem[i].Initialize(currMainTypeState, i);
        }
    }

    private void resetSelectMenuTabSpr()
    {
        if (null == SelectSubMenuTabSpr) { return; }

        for (int i = 0; i < SelectSubMenuTabSpr.Length; ++i)
        {
            setSelectMenuTabSpr(i, false);
        }
    }

    /// <summary>
    /// index is not range-checked; the callers pass positions from loops over this array.
    /// </summary>
    private void setSelectMenuTabSpr(int index, bool isActive)
    {
        if(null != SelectSubMenuTabSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, 
                SelectSubMenuTabSpr[index].gameObject);
        }
    }

    /// <summary>
    /// Toggles this component's GameObject; SetActivate exposes it publicly.
    /// </summary>
    private void setActivate(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }
    #endregion
}
