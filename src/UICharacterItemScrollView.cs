/*
 * Fills a UIListView with the current avatar's inventory items whose equipment type matches that
 * of the item equipped in a chosen slot. Initialize wires OnUpdateItem and OnGetItemCount into the
 * list view, and it must run first because it creates sortItemList. SetCurrSelectItemTypeSort
 * rebuilds sortItemList and refreshes the view. The list view then asks OnGetItemCount for the row
 * count and calls OnUpdateItem for each row. The count is the whole live inventory size, while
 * sortItemList holds only the matches, so rows past the matches are filled with empty data.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class UICharacterItemScrollView : MonoBehaviour
{
    public UIListView ListView;

    private List<ITEMDATA> m_ItemList = new List<ITEMDATA>() {   new ITEMDATA(){Index = 0, ItemSprName = "002_02530.IMG"},
                                                                new ITEMDATA(){Index = 1, ItemSprName = "002_02530.IMG"}, 
                                                                new ITEMDATA(){Index = 2, ItemSprName = "002_02530.IMG"}, 
                                                                new ITEMDATA(){Index = 3, ItemSprName = "002_02530.IMG"}, 
                                                                new ITEMDATA(){Index = 4, ItemSprName = "002_02530.IMG"}, 
                                                                new ITEMDATA(){Index = 5, ItemSprName = "002_02530.IMG"}, 
                                                                new ITEMDATA(){Index = 6, ItemSprName = "002_02530.IMG"}, 
                                                                new ITEMDATA(){Index = 7, ItemSprName = "002_02530.IMG"}, 
                                                                new ITEMDATA(){Index = 8, ItemSprName = "002_02530.IMG"}, 
                                                                new ITEMDATA(){Index = 9, ItemSprName = "002_02530.IMG"}};

    /// <summary>
    /// Filtered rows: each entry pairs a position in mInventoryInfo (inventoryInfoIndex) with the
    /// item index stored there, and row n of the view shows entry n.
    /// </summary>
    private List<tempInvenItemData> sortItemList;
    /// <summary>
    /// Atlas handed to SetCurrSelectItemTypeSort and passed to every filled row, so all rows draw
    /// from the atlas of the selected slot.
    /// </summary>
    private UIAtlas currSelectItemAtlas;

    public void Initialize()
    {
        sortItemList = new List<tempInvenItemData>();

        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(0);
    }

    public void Reset()
    {
        if (null != sortItemList)
        {
            sortItemList.Clear();
        }

        // Turns off the selection sprite on every row object the list view holds, not only on rows
        // that had data.
        foreach (var item in this.ListView.m_listItem)
        {
            UIInvenItem curr_item = item.m_GameObject.GetComponent<UIInvenItem>();
            curr_item.SetActiveSelectSpr(false);
        }

        if (ListView != null)
        {
            ListView.Refresh();
        }
    }

    public void SetCurrSelectItemTypeSort(int currSlotIndex, UIAtlas currSlotAtlas)
    {
        if (null != sortItemList)
        {
            sortItemList.Clear();
        }

        currSelectItemAtlas = currSlotAtlas;

        // An mIndex of 0 in the slot leaves nothing to compare against, so the list stays empty
        // and every row gets the empty SetItemData call after the refresh.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex != 0)
        {
            for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
            {
                // Only the first mInventoryInfoSize entries are live; for example, Length 40 with
                // size 25 checks positions 0 to 24.
                if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                {
                    continue;
                }
                // Compares the equip-type value of the equipped item with that of the inventory
                // item, not the items themselves, so any item of the same equipment kind
                // qualifies.
                if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA
                    (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex) ==
                         S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA
                         (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex))
                {
                    tempInvenItemData tempItemData = new tempInvenItemData();
                    tempItemData.inventoryInfoIndex = i;
                    tempItemData.inventoryInfoItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                    sortItemList.Add(tempItemData);
                }
            }
        }

        if (ListView != null)
        {
            ListView.Refresh();
        }
    }

    public void OnCurrSelectItem(int index)
    {
        foreach (var item in ListView.m_listItem)
        {
            UIInvenItem curr_item = item.m_GameObject.GetComponent<UIInvenItem>();
            // m_Index is the data row that a row object currently shows; only the object showing
            // index gets the sprite, so a single highlight remains.
            if (item.m_Index == index)
            {
                curr_item.SetActiveSelectSpr(true);
            }
            else
            {
                curr_item.SetActiveSelectSpr(false);
            }
        }
    }

    public void OnUpdateItem(int index, GameObject go)
    {
        GlobalEnumList.E_UI_DETAIL_TYPE currType = ListView.E_UI_DetilType;

        switch (currType)
        {
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHARACTER_EQUIPMENT:

                UIInvenItem itemCompnent = go.GetComponent<UIInvenItem>();

                if (null != itemCompnent)
                {
                    // Rows beyond the filtered list, such as index 7 with 5 matches, get -1 for
                    // the indexes and duplication and a null atlas.
                    if (index < sortItemList.Count)
                    {
                        // Duplication is read from the live inventory entry at draw time rather
                        // than stored in sortItemList.
                        itemCompnent.SetItemData(index, 0, sortItemList[index].inventoryInfoItemIndex, sortItemList[index].inventoryInfoIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[sortItemList[index].inventoryInfoIndex].mDuplication, currSelectItemAtlas, false, false, false);
                    }
                    else
                    {
                        itemCompnent.SetItemData(index, 0, -1, -1, -1, null, false, false, false);
                    }
                }
                break;
        }

    }

    public int OnGetItemCount()
    {
        // The row count is the live inventory size, whatever number of items matched.
        return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize;
    }
}
