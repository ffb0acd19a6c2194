/*
 * Feeds a scrolling material picker from the current avatar's inventory, keeping three lists built
 * from the first mInventoryInfoSize slots. The enhance list takes item ids 1019 to 1021 whose type
 * info 2 is 3, and the up/down list takes item id 1025 with the same type check. The melt list
 * takes items whose type info 1 is at least 3, with no improve or melt level and an equip info 2
 * of 2, 4, 5, 6, 7 or 9. The list view's detail type chooses which list supplies the cell count
 * and cell contents, through the two callbacks hooked in Initialize. Initialize must run before
 * Reset, refreshes or the selection helpers.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UICharacterEnhanceScrollView : MonoBehaviour {
    
    public UIListView ListView;

    /// <summary>
    /// Indexed by an item's equip info 2 minus one, with values of 1 or less mapped to 0, so an
    /// equip value of 9 needs at least nine atlases or the lookup throws.
    /// </summary>
    public UIAtlas[] itemAtlas;

    /// <summary>
    /// Entries are added in inventory slot order but skipped slots leave no entry, so a list index
    /// need not match an inventory slot; each entry keeps its own slot in
    /// invenItemSlotIndex_Material.
    /// </summary>
    private List<TempInvenItemFactor_Material> invenItemList_Enhance_Material;
    private List<TempInvenItemFactor_Material> invenItemList_Upward_Material;
    private List<TempInvenItemFactor_Material> invenItemList_Melt_Material;

    /// <summary>
    /// Enhance and up/down lists are replaced with empty ones here, while initData creates the melt
    /// list only if it does not exist yet. The lists are filled before the callbacks are hooked and
    /// ListView.Init runs, so both callbacks already have data when the list view starts.
    /// </summary>
    public void Initialize()
    {

        invenItemList_Enhance_Material = new List<TempInvenItemFactor_Material>();
        invenItemList_Upward_Material = new List<TempInvenItemFactor_Material>();

        initData();

        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init();
    }
    
    public void ReFreshScrollView()
    {        
        ListView.Refresh();
    }

    /// <summary>
    /// The default invenIndex of 0 keeps inventory slot 0 out of the melt list; pass -1 to consider
    /// every slot. Select and checker marks are cleared on every built cell before the refresh
    /// redraws the cells from the rebuilt lists.
    /// </summary>
    public void Reset(int invenIndex = 0)
    {
        resetInvenItemDatas(invenIndex);

        foreach (ListViewItem item in ListView.m_listItem)
        {
            UIInvenItem invenItem = item.m_GameObject.GetComponent<UIInvenItem>();
            invenItem.SetActiveSelectSpr(false);
            invenItem.SetActiveCheckerSpr(false);
        }

        ListView.Refresh();
    }

    /// <summary>
    /// Returns 0 for any detail type other than the three material types, so such a view gets no
    /// cells from this script.
    /// </summary>
    public int OnGetItemCount()
    {
        if (ListView.E_UI_DetilType == GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_ENHANCE_MATERIAL)
        {
            return invenItemList_Enhance_Material.Count;
        }
        else if (ListView.E_UI_DetilType == GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_UP_DOWN_MATERIAL)
        {
            return invenItemList_Upward_Material.Count;
        }
        else if (ListView.E_UI_DetilType == GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_MELT_MATERIAL)
        {
            return invenItemList_Melt_Material.Count;
        }

        return 0;
    }

    /// <summary>
    /// Marks every built cell whose m_Index equals index and clears the mark on all others; an
    /// index with no matching cell clears every mark.
    /// </summary>
    public void OnCurrSelectItem(int index)
    {
        foreach (ListViewItem item in ListView.m_listItem)
        {
            UIInvenItem invenItem = item.m_GameObject.GetComponent<UIInvenItem>();
            if (item.m_Index == index)
            {
                invenItem.SetActiveSelectSpr(true);
            }
            else
            {
                invenItem.SetActiveSelectSpr(false);
            }
        }
    }

    /// <summary>
    /// Unlike selection, only the matching cell changes; every other cell keeps its current checker
    /// state.
    /// </summary>
    public void OnCurrCheckerItem(int index, bool isActive)
    {
        foreach (ListViewItem item in ListView.m_listItem)
        {
            UIInvenItem invenItem = item.m_GameObject.GetComponent<UIInvenItem>();
            if (item.m_Index == index)
            {
                invenItem.SetActiveCheckerSpr(isActive);
            }
        }
    }

    /// <summary>
    /// Reads the checker's active state from the first built cell with that index, returning false
    /// when no cell matches.
    /// </summary>
    public bool OnCurrSwitchCheckerItem(int index)
    {
        foreach (ListViewItem item in ListView.m_listItem)
        {
            UIInvenItem invenItem = item.m_GameObject.GetComponent<UIInvenItem>();
            if(item.m_Index==index)
            {
                return invenItem.CheckerIcon.gameObject.activeSelf;
            }
        }

        return false;
    }

    /// <summary>
    /// All three material types follow one pattern: a cell index below the inventory size shows
    /// list data while it is below that list's count and an empty slot after it, and any index at
    /// or past the inventory size is drawn empty too. For example, with an inventory size of 30 and
    /// two enhance materials, cells 0 and 1 show items and cells from 2 onward are empty. The
    /// second SetItemData argument is 5, 7 or 9 according to the material type.
    /// </summary>
    public void OnUpdateItem(int index, GameObject go)
    {
        switch(ListView.E_UI_DetilType)
        {
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_ENHANCE_MATERIAL:
                UIInvenItem enhanceMatrial = go.GetComponent<UIInvenItem>();
                if (null != enhanceMatrial)
                {                    
                    if (index < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                    {
                        if (index >= GetCurrInvenItemCnt_Enhance_Material())
                        {
                            enhanceMatrial.SetItemData(index, 5, -1, -1, -1, null, false, false, false);
                        }
                        else
                        {
                            // The count check above guarantees the getter returns an entry here;
                            // the atlas is chosen from the item's equip info 2.
                            enhanceMatrial.SetItemData(index, 5, GetCurrInvenItemData_Enhance_Material(index).InvenItemSlotItemIndex_Material, GetCurrInvenItemData_Enhance_Material(index).invenItemSlotIndex_Material, GetCurrInvenItemData_Enhance_Material(index).Amount, getAtlasDataItemEquipType(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(GetCurrInvenItemData_Enhance_Material(index).InvenItemSlotItemIndex_Material)),false);
                        }
                    }
                    else
                    {
                        enhanceMatrial.SetItemData(index, 5, -1, -1, -1, null,false);
                    }
                }
                break;
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_UP_DOWN_MATERIAL:
                UIInvenItem updownMatrial = go.GetComponent<UIInvenItem>();
                if (null != updownMatrial)
                {
                   
                    if (index < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                    {
                        if (index >= GetCurrInvenItemCnt_UP_Down_Material())
                        {
                            updownMatrial.SetItemData(index, 7, -1, -1, -1, null,false);
                        }
                        else
                        {
                            updownMatrial.SetItemData(index, 7, GetCurrInvenItemData_UP_Down_Material(index).InvenItemSlotItemIndex_Material, GetCurrInvenItemData_UP_Down_Material(index).invenItemSlotIndex_Material, GetCurrInvenItemData_UP_Down_Material(index).Amount, getAtlasDataItemEquipType(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(GetCurrInvenItemData_UP_Down_Material(index).InvenItemSlotItemIndex_Material)),false);
                        }
                    }
                    else
                    {
                        updownMatrial.SetItemData(index, 7, -1, -1, -1, null,false);
                    }
                }
                break;
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_MELT_MATERIAL:
                UIInvenItem meltMatrial = go.GetComponent<UIInvenItem>();
                if (null != meltMatrial)
                {
                    if (index < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                    {
                        if (index >= GetCurrInvenItemCnt_Melt_Material())
                        {
                            meltMatrial.SetItemData(index, 9, -1, -1, -1, null,false);
                        }
                        else
                        {
                            meltMatrial.SetItemData(index, 9, GetCurrInvenItemData_Melt_Material(index).InvenItemSlotItemIndex_Material, GetCurrInvenItemData_Melt_Material(index).invenItemSlotIndex_Material, GetCurrInvenItemData_Melt_Material(index).Amount, getAtlasDataItemEquipType(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(GetCurrInvenItemData_Melt_Material(index).InvenItemSlotItemIndex_Material)), false);
                        }
                    }
                    else
                    {
                        meltMatrial.SetItemData(index, 9, -1, -1, -1, null, false);
                    }
                }
                break;
        }

    }

    /// <summary>
    /// Returns null for a negative index or one at or past the list count; OnUpdateItem only calls
    /// it after checking the count.
    /// </summary>
    TempInvenItemFactor_Material GetCurrInvenItemData_Enhance_Material(int index)
    {
        if (index < 0)
        {
            return null;
        }

        if (index >= invenItemList_Enhance_Material.Count)
        {
            return null;
        }

        return invenItemList_Enhance_Material[index];
    }

    int GetCurrInvenItemCnt_Enhance_Material()
    {
        return invenItemList_Enhance_Material.Count;
    }

    /// <summary>
    /// Same bounds rule as the enhance getter, applied to the up/down list.
    /// </summary>
    TempInvenItemFactor_Material GetCurrInvenItemData_UP_Down_Material(int index)
    {
        if (index < 0)
        {
            return null;
        }

        if (index >= invenItemList_Upward_Material.Count)
        {
            return null;
        }

        return invenItemList_Upward_Material[index];
    }

    int GetCurrInvenItemCnt_UP_Down_Material()
    {
        return invenItemList_Upward_Material.Count;
    }

    /// <summary>
    /// Same bounds rule, applied to the melt list.
    /// </summary>
    TempInvenItemFactor_Material GetCurrInvenItemData_Melt_Material(int index)
    {
        if (index < 0)
        {
            return null;
        }

        if (index >= invenItemList_Melt_Material.Count)
        {
            return null;
        }

        return invenItemList_Melt_Material[index];
    }

    int GetCurrInvenItemCnt_Melt_Material()
    {
        return invenItemList_Melt_Material.Count;
    }

    /// <summary>
    /// Adds amount, which may be negative, only when listIndex is in range and that entry still
    /// holds itemIndex; otherwise nothing changes and no bound is applied to the sum. For an entry
    /// of item 1020 with Amount 5, the call (1020, 0, -2) leaves 3. Only the list entry changes,
    /// since Amount is an int copied from mDuplication, and the next Reset restores the inventory
    /// value.
    /// </summary>
    public void TempChange_Enhance_Material_Amount(int itemIndex, int listIndex, int amount)
    {
        if (listIndex >= 0 && listIndex < invenItemList_Enhance_Material.Count &&
            invenItemList_Enhance_Material[listIndex].InvenItemSlotItemIndex_Material == itemIndex)
        {
            invenItemList_Enhance_Material[listIndex].Amount += amount;
        }
    }

    /// <summary>
    /// Same guarded adjustment as the enhance version, applied to the up/down list.
    /// </summary>
    public void TempChange_UpDown_Material_Amount(int itemIndex, int listIndex, int amount)
    {
        if (listIndex >= 0 && listIndex < invenItemList_Upward_Material.Count &&
            invenItemList_Upward_Material[listIndex].InvenItemSlotItemIndex_Material == itemIndex)
        {
            invenItemList_Upward_Material[listIndex].Amount += amount;
        }
    }

    /// <summary>
    /// Clears and refills each list that exists, so lists that are still null before Initialize are
    /// left alone. The loops run over mInventoryInfo.Length but skip slots at or past
    /// mInventoryInfoSize, so only the first mInventoryInfoSize slots count. Slots with an item id
    /// of 0 or less are treated as empty.
    /// </summary>
    void resetInvenItemDatas(int invenIndex)
    {
        int itemIndex = 0;

        if (null != invenItemList_Enhance_Material)
        {
            invenItemList_Enhance_Material.Clear();
            for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
            {
                if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                {
                    continue;
                }

                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex <= 0)
                {
                    continue;
                }

                if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex) == 3)
                {

                    if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1019 ||
                        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1020 ||
                        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1021)
                    {
                        TempInvenItemFactor_Material invenItem = new TempInvenItemFactor_Material();

                        invenItem.invenItemSlotIndex_Material = i;
                        invenItem.InvenItemSlotItemIndex_Material = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                        invenItem.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;

                        if (!invenItemList_Enhance_Material.Contains(invenItem))
                        {
                            invenItemList_Enhance_Material.Add(invenItem);
                        }
                    }
                }
            }
        }

        if (null != invenItemList_Upward_Material)
        {
            invenItemList_Upward_Material.Clear();
            for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
            {
                if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                {
                    continue;
                }

                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex <= 0)
                {
                    continue;
                }

                if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex) == 3)
                {
                    if (1025 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex)
                    {
                        TempInvenItemFactor_Material invenItem = new TempInvenItemFactor_Material();

                        invenItem.invenItemSlotIndex_Material = i;
                        invenItem.InvenItemSlotItemIndex_Material = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                        invenItem.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;

                        if (!invenItemList_Upward_Material.Contains(invenItem))
                        {
                            invenItemList_Upward_Material.Add(invenItem);
                        }
                    }
                }
            }
        }

        if (null != invenItemList_Melt_Material)
        {
            invenItemList_Melt_Material.Clear();
            for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
            {
                // Only the melt pass skips the slot named by invenIndex; a negative value skips
                // none.
                if (invenIndex > -1)
                {
                    if (invenIndex == i)
                    {
                        continue;
                    }
                }

                if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                {
                    continue;
                }

                itemIndex = (int)S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                if (itemIndex <= 0)
                {
                    continue;
                }

                // Items whose type info 1 is below 3 never become melt material, and neither do
                // items with any improve or melt level above 0.
                if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex) < 3)
                {
                    continue;
                }

                if (0 < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mImprove)
                {
                    continue;
                }

                if (0 < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mMelt)
                {
                    continue;
                }

                // Equip info 2 values 2, 4, 5, 6, 7 and 9 qualify; any other value falls through
                // the switch and the item is left out.
                switch (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex))
                {
                    case 2:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 9:
                        {
                            TempInvenItemFactor_Material invenItem = new TempInvenItemFactor_Material();

                            invenItem.invenItemSlotIndex_Material = i;
                            invenItem.InvenItemSlotItemIndex_Material = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                            invenItem.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;

                            if (!invenItemList_Melt_Material.Contains(invenItem))
                            {
                                invenItemList_Melt_Material.Add(invenItem);
                            }
                        }
                        break;

                }
            }
        }
    }

    /// <summary>
    /// Creates any missing list, then appends to the lists without clearing them. It uses the same
    /// filters as resetInvenItemDatas, except that no slot is excluded from the melt pass.
    /// </summary>
    void initData()
    {
        if (null == invenItemList_Enhance_Material)
        {
            invenItemList_Enhance_Material = new List<TempInvenItemFactor_Material>();
        }

        if (null == invenItemList_Upward_Material)
        {
            invenItemList_Upward_Material = new List<TempInvenItemFactor_Material>();
        }

        if (null == invenItemList_Melt_Material)
        {
            invenItemList_Melt_Material = new List<TempInvenItemFactor_Material>();
        }

        int itemIndex = 0;

        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
        {
            if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
            {
                continue;
            }

            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex <= 0)
            {
                continue;
            }

            if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex) == 3)
            {
                // The same enhance materials as resetInvenItemDatas: 1019, 1020 and 1021.
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1019 ||
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1021 ||
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1020)
                {
                    TempInvenItemFactor_Material invenItem = new TempInvenItemFactor_Material();

                    invenItem.invenItemSlotIndex_Material = i;
                    invenItem.InvenItemSlotItemIndex_Material = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                    invenItem.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;

                    if (!invenItemList_Enhance_Material.Contains(invenItem))
                    {
                        invenItemList_Enhance_Material.Add(invenItem);
                    }
                }
            }
        }

        // Up/down pass: only item id 1025 whose type info 2 equals 3 is taken.
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
        {
            if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
            {
                continue;
            }

            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex <= 0)
            {
                continue;
            }

            if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex) == 3)
            {
                if (1025 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex)
                {
                    TempInvenItemFactor_Material invenItem = new TempInvenItemFactor_Material();

                    invenItem.invenItemSlotIndex_Material = i;
                    invenItem.InvenItemSlotItemIndex_Material = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                    invenItem.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;

                    if (!invenItemList_Upward_Material.Contains(invenItem))
                    {
                        invenItemList_Upward_Material.Add(invenItem);
                    }
                }
            }
        }

        // Melt pass with the same filters as in resetInvenItemDatas, but without the invenIndex
        // skip.
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
        {
            if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
            {
                continue;
            }

            itemIndex = (int)S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
            if (itemIndex <= 0)
            {
                continue;
            }

            if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex) < 3)
            {
                continue;
            }

            if (0 < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mImprove)
            {
                continue;
            }

            if (0 < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mMelt)
            {
                continue;
            }

            switch (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex))
            {
                case 2:
                case 4:
                case 5:
                case 6:
                case 7:
                case 9:
                    {
                        TempInvenItemFactor_Material invenItem = new TempInvenItemFactor_Material();

                        invenItem.invenItemSlotIndex_Material = i;
                        invenItem.InvenItemSlotItemIndex_Material = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                        invenItem.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;

                        if (!invenItemList_Melt_Material.Contains(invenItem))
                        {
                            invenItemList_Melt_Material.Add(invenItem);
                        }
                    }
                    break;

            }
        }
    }

    /// <summary>
    /// Maps an equip value to an atlas slot: 1 or less gives 0, and any n above 1 gives n minus 1,
    /// so 2 gives 1 and 7 gives 6.
    /// </summary>
    UIAtlas getAtlasDataItemEquipType(int equipInfo)
    {
        if( (equipInfo - 1) <= 0)
        {
            equipInfo = 0;
        }
        else
        {
            equipInfo = equipInfo - 1;
        }

        return itemAtlas[equipInfo];
    }

    /// <summary>
    /// Picks the atlas by the same rule, then scans its sprite list for sprName. When the name is
    /// not found it falls back to itemAtlas[0] without checking that atlas for the name.
    /// </summary>
    UIAtlas getAtlasDataItemEquipType(string sprName, int equipInfo)
    {
        if((equipInfo-1) <= 0)
        {
            equipInfo = 0;
        }
        else
        {
            equipInfo = equipInfo - 1;
        }

        bool has = false;
        for(int i =0; i < itemAtlas[equipInfo].spriteList.Count; i++)
        {
            if(itemAtlas[equipInfo].spriteList[i].name == sprName)
            {
                has = true;
                break;
            }
        }

        if(!has)
        {
            return itemAtlas[0];
        }

        return itemAtlas[equipInfo];
    }
    public class TempInvenItemFactor_Enhance
    {
        public int scrollItemSlotIndex;
        public int invenItemSlotIndex;
        public int equipItemSlotIndex;
        public bool isEquip;
        public ITEM_FACTOR invenItemFactor;
    }

    /// <summary>
    /// One list entry: the inventory slot, the item id found there and its stack count when the
    /// list was built. The fields are plain int copies, so changing Amount does not touch the
    /// inventory.
    /// </summary>
    public class TempInvenItemFactor_Material
    {
        public int invenItemSlotIndex_Material;
        public int InvenItemSlotItemIndex_Material;
        public int Amount;        
    }
}
