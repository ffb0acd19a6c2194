/*
 * Builds the equipment-slot item list for the current avatar and drives a UIListView from it,
 * tracking per-row selection and sell-check state. SetCurrSelectItemTypeSort maps a slot index to
 * an equipment type and gathers the inventory items of that type's group: armor, jewelry or
 * weapon, or support and active items for any other slot. It then sorts them and records the group
 * in currInvenType and the slot in currEquipSlotIndex. Update_ScrollView patches that list when
 * one inventory entry changes, using currInvenType to decide whether the entry belongs, and
 * Reset_ScrollView rebuilds the list from the saved slot. The list view reads the row count from
 * currSkillItemMaxCnt and each row from sortItemList through the callbacks set in Initialize,
 * which must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class UICharacterItemScrollView_new : MonoBehaviour
{
    /// <summary>
    /// Groups an item can fall into; currInvenType holds the group of the last sort and is compared
    /// with a changed item's group in Update_ScrollView.
    /// </summary>
    public enum INVEN_TYPE
    {
        WEAPON = 0,
        ARMOR,
        JEWELRY,
        ETC
    }

    /// <summary>
    /// One row of the view: inventoryInfoIndex is the position in mInventoryInfo and
    /// inventoryInfoItemIndex is the item index stored there. The two flags persist across row
    /// recycling because OnUpdateItem passes them back to the row object on every redraw.
    /// </summary>
    public class TempInvenItemData 
    {
        public int inventoryInfoIndex;
        public int inventoryInfoItemIndex;
        public int equipType;
        public bool isSelectItem;
        public bool isSelectSellItem;
        public ITEM_FACTOR itemInfo;
    }

    public UIListView ListView;
    /// <summary>
    /// Icon atlases indexed by Get_EquipIcon_Atals: 0 weapon, 1 belt, 2 cloak, 3 glove, 4 necklace
    /// and ring, 5 armor, 6 additional and ticket types. At least seven entries are needed once
    /// those last types appear.
    /// </summary>
    public UIAtlas[] Grp_Atlas;

    private List<TempInvenItemData> sortItemList;

    private INVEN_TYPE currInvenType = INVEN_TYPE.ETC;

    /// <summary>
    /// Slot of the last sort, kept so that Reset_ScrollView can repeat it; it is 0 before any sort.
    /// </summary>
    private int currEquipSlotIndex = 0;
    /// <summary>
    /// Row count reported by OnGetItemCount, set to sortItemList.Count after each sort or update so
    /// the view sees exactly the listed items.
    /// </summary>
    private int currSkillItemMaxCnt = 0;

    public void Initialize()
    {
        sortItemList = new List<TempInvenItemData>();

        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(0);
    }

    /// <summary>
    /// Clears the rows and both sprites but leaves currSkillItemMaxCnt as it was, so after the
    /// refresh the view keeps its old row count and OnUpdateItem fills those rows with the empty
    /// SetItemData call until the next sort.
    /// </summary>
    public void Reset()
    {
        if (null != sortItemList)
        {
            sortItemList.Clear();
        }

        foreach (var item in this.ListView.m_listItem)
        {
            UIInvenItem curr_item = item.m_GameObject.GetComponent<UIInvenItem>();
            curr_item.SetActiveSelectSpr(false);
            curr_item.SetActiveCheckerSpr(false);
        }

        if (ListView != null)
        {
            ListView.Refresh();
        }
    }

    /// <summary>
    /// Rebuilds the list for the slot saved by the last SetCurrSelectItemTypeSort, or for slot 0 if
    /// none has run yet.
    /// </summary>
    public void Reset_ScrollView()
    {
        SetCurrSelectItemTypeSort(currEquipSlotIndex);
    }

    /// <summary>
    /// Applies one changed inventory entry at position invenIndex to the current list without a
    /// full rebuild. An mDuplication of 0 first removes the row for that position. If the item's
    /// group equals currInvenType, the row is then updated or added, and the add path can put a
    /// removed row back. The count and the view are refreshed in every case.
    /// </summary>
    public void Update_ScrollView(ITEM_FACTOR item, int invenIndex)
    {
        if (item.mDuplication == 0)
        {
            for (int i = 0; i < sortItemList.Count; i++)
            {
                if (invenIndex == sortItemList[i].inventoryInfoIndex)
                {
                    sortItemList.RemoveAt(i);
                    break;
                }
            }
        }
        // Maps the equip type to a group as the sort does; ETC takes only support and active
        // items, other items match no group.
        int another_ = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(item.mIndex);
        INVEN_TYPE curr_inventype = INVEN_TYPE.ETC;
        switch (another_)
        {
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_ARMOR:
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_CLOAK:
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_BELT:
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_GLOVE:
                curr_inventype = INVEN_TYPE.ARMOR;
                break;

            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_RING:
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_NECKCLACE:
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_DRAGON_BALL:
                curr_inventype = INVEN_TYPE.JEWELRY;
                break;

            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_WEAPON:
                curr_inventype = INVEN_TYPE.WEAPON;
                break;
            default:
                switch (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(item.mIndex))
                {
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_SUPPORT_BARRIER_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_SUPPORT_SPEED_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_SUPPORT_POWER_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_SUPPORT_ATTACK_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_SUPPORT_HP_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_ACTIVE_GRENADE_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_ACTIVE_MINE_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_ACTIVE_BOX_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_ACTIVE_BOMB_TYPE:
                        curr_inventype = INVEN_TYPE.ETC;
                        break;
                    default:
                        // -1 lies outside INVEN_TYPE, and currInvenType only ever holds named
                        // values, so such items skip the update below.
                        curr_inventype = (INVEN_TYPE)(-1);
                        break;
                }
                break;
        }

        // An item of another group, such as a ring while armor is listed, leaves the list
        // untouched apart from the removal above.
        if (this.currInvenType == curr_inventype)
        {
            // 인벤에 있는 물품이 추가된 경우 -> Update
            if (UtilitySetting.IsContainInventoryInfo(item.mIndex))
            {
                // Replaces only the itemInfo of the row at invenIndex; if no row has that
                // position, nothing changes.
                for (int i = 0; i < sortItemList.Count; i++)
                {
                    if (invenIndex == sortItemList[i].inventoryInfoIndex)
                    {
                        sortItemList[i].itemInfo = item;
                        break;
                    }
                }
            }
            else // 인벤 창에 없는 경우 -> Add
            {
                TempInvenItemData add_data = new TempInvenItemData();
                add_data.inventoryInfoIndex = invenIndex;
                add_data.inventoryInfoItemIndex = item.mIndex;
                add_data.equipType = another_;
                // itemInfo is initialized and then filled from item via Assign, the same steps the
                // full sort uses.
                add_data.itemInfo.Initialize();
                add_data.itemInfo.Assign(item);

                // A row already at invenIndex is replaced, so a position never appears twice.
                // Otherwise the new row is appended at the end, outside the sort order until the
                // next rebuild.
                int item_index = sortItemList.FindIndex(x => x.inventoryInfoIndex == invenIndex);
                if (-1 < item_index)
                {
                    sortItemList[item_index] = add_data;
                }
                else
                {
                    sortItemList.Add(add_data);
                }
            }
        }
        
        // The count follows the list after removals and additions; for example, 8 rows with one
        // removed gives 7.
        currSkillItemMaxCnt = sortItemList.Count;

        if (ListView != null)
        {
            ListView.Refresh();
        }
    }

    /// <summary>
    /// Rebuilds sortItemList for the given equipment slot. For example, slot 1 maps to E_ARMOR, so
    /// every armor, cloak, belt or glove in the live part of the inventory is listed and the group
    /// becomes ARMOR.
    /// </summary>
    public void SetCurrSelectItemTypeSort(int currSlotIndex)
    {
        if (null != sortItemList)
        {
            sortItemList.Clear();
        }

        // The slot's mapped type picks the group, while each item's own equip type decides whether
        // it joins that group.
        int currEquipEnumValue = ConvertTo_EquipType(currSlotIndex);

        int idx_Switch = 0;
        int item_EquipType = 0;

        if (currSlotIndex == 12)
        {
            idx_Switch = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
        }
        else
        {
            idx_Switch = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex);
        }
        int inven_item_Type = 0;

        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
        {
            // Only the first mInventoryInfoSize entries are live; later array positions are
            // skipped.
            if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
            {
                continue;
            }

            // Both lookups use the item index stored at this inventory position: the equip type
            // serves the armor, jewelry and weapon groups, and the item type serves the ETC group.
            item_EquipType = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex);
            inven_item_Type = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex);

            if (
                currEquipEnumValue == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_ARMOR ||
                currEquipEnumValue == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_CLOAK ||
                currEquipEnumValue == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_BELT ||
                currEquipEnumValue == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_GLOVE)
            {
                if (item_EquipType == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_ARMOR ||
                    item_EquipType == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_CLOAK ||
                    item_EquipType == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_BELT ||
                    item_EquipType == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_GLOVE)
                {
                    TempInvenItemData tempItemData = new TempInvenItemData();
                    tempItemData.inventoryInfoIndex = i;
                    tempItemData.inventoryInfoItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                    tempItemData.equipType = item_EquipType;
                    tempItemData.itemInfo.Initialize();
                    tempItemData.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);
                    sortItemList.Add(tempItemData);
                }

                // currInvenType is set inside the loop, so an empty inventory leaves it at the
                // group of the previous sort.
                this.currInvenType = INVEN_TYPE.ARMOR;
            }
            else if (currEquipEnumValue == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_RING ||
                currEquipEnumValue == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_NECKCLACE||
                currEquipEnumValue == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_DRAGON_BALL)
            {
                if (item_EquipType == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_RING ||
                    item_EquipType == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_NECKCLACE ||
                    item_EquipType == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_DRAGON_BALL)
                {
                    TempInvenItemData tempItemData = new TempInvenItemData();
                    tempItemData.inventoryInfoIndex = i;
                    tempItemData.inventoryInfoItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                    tempItemData.equipType = item_EquipType;
                    tempItemData.itemInfo.Initialize();
                    tempItemData.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);
                    sortItemList.Add(tempItemData);
                }

                this.currInvenType = INVEN_TYPE.JEWELRY;
            }
            else if (currEquipEnumValue == (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_WEAPON)
            {
                // The weapon group lists only items whose equip type is exactly E_WEAPON; slots 5
                // and 12 both lead here.
                if (currEquipEnumValue == item_EquipType)
                {
                    TempInvenItemData tempItemData = new TempInvenItemData();
                    tempItemData.inventoryInfoIndex = i;
                    tempItemData.inventoryInfoItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                    tempItemData.equipType = item_EquipType;
                    tempItemData.itemInfo.Initialize();
                    tempItemData.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);
                    sortItemList.Add(tempItemData);
                }

                this.currInvenType = INVEN_TYPE.WEAPON;
            }
            else
            {
                // Any slot whose mapped value is none of the types above lands here and lists
                // support and active items whatever their equip type; item types outside these
                // cases add nothing.
                switch (inven_item_Type)
                {
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_SUPPORT_BARRIER_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_SUPPORT_SPEED_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_SUPPORT_POWER_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_SUPPORT_ATTACK_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_SUPPORT_HP_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_ACTIVE_GRENADE_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_ACTIVE_MINE_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_ACTIVE_BOX_TYPE:
                    case (int)GlobalEnumList.E_ITEM_TYPE.E_ACTIVE_BOMB_TYPE:
                        TempInvenItemData tempItemData = new TempInvenItemData();
                        tempItemData.inventoryInfoIndex = i;
                        tempItemData.inventoryInfoItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                        tempItemData.equipType = item_EquipType;
                        tempItemData.itemInfo.Initialize();
                        tempItemData.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);
                        sortItemList.Add(tempItemData);
                        break;
                }

                this.currInvenType = INVEN_TYPE.ETC;
            }
        }

        // OrderByDescending is a stable sort, so ties keep inventory order. For non-ETC groups,
        // rows given as (type info 1, item index) of (5,300), (2,120) and (5,410) end up ordered
        // (5,410), (5,300), (2,120).
        if (this.currInvenType == INVEN_TYPE.ETC)
        {
            // ETC rows break ties on type info 2 instead of the item index. ToList assigns a new
            // list, and all its rows were freshly built with both flags false.
            sortItemList = sortItemList.OrderByDescending(x => S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(x.inventoryInfoItemIndex))
                                        .ThenByDescending(x => S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(x.inventoryInfoItemIndex)).ToList();
        }
        else
        {
            sortItemList = sortItemList.OrderByDescending(x => S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(x.inventoryInfoItemIndex))
                            .ThenByDescending(x => x.inventoryInfoItemIndex).ToList();
        }


        // The count is updated before Refresh so that the view asks for the new row total.
        currSkillItemMaxCnt = sortItemList.Count;

        if (ListView != null)
        {
            ListView.Refresh();
        }

        // Saved after the refresh, for use by Reset_ScrollView.
        currEquipSlotIndex = currSlotIndex;
    }

    /// <summary>
    /// Maps a slot index to an equip-type value: 0 dragon ball, 1 armor, 2 belt, 3 necklace, 4
    /// cloak, 5 and 12 weapon, 6 glove, 8 ring. Every other index returns the item-type value
    /// E_NONE.
    /// </summary>
    private int ConvertTo_EquipType(int currSlotIndex)
    {
        switch(currSlotIndex)
        {
            case 0:
                return (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_DRAGON_BALL;

            case 1:
                return (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_ARMOR;

            case 2:
                return (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_BELT;

            case 3:
                return (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_NECKCLACE;

            case 4:
                return (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_CLOAK;

            case 5:
            case 12:
                return (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_WEAPON;

            case 6:
                return (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_GLOVE;

            case 8:
                return (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_RING;

            default:
                return (int)GlobalEnumList.E_ITEM_TYPE.E_NONE;
        }
    }

    /// <summary>
    /// Highlights the row object showing index and records the choice on the data row at
    /// invenIndex, so the highlight returns when OnUpdateItem redraws a recycled row. If invenIndex
    /// is not in the list, the existing flags stay as they are.
    /// </summary>
    public void OnCurrSelectItem(int index, int invenIndex)
    {
        foreach (var item in ListView.m_listItem)
        {
            UIInvenItem curr_item = item.m_GameObject.GetComponent<UIInvenItem>();
            if (item.m_Index == index)
            {
                curr_item.SetActiveSelectSpr(true);
            }
            else
            {
                curr_item.SetActiveSelectSpr(false);
            }
        }

        // Update Select.
        int item_index = sortItemList.FindIndex(x => x.inventoryInfoIndex == invenIndex);
        if (-1 < item_index)
        {
            // Clears every flag before setting one, so at most one data row is marked selected.
            sortItemList.ForEach(x => x.isSelectItem = false);
            sortItemList[item_index].isSelectItem = true;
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
                    if (index < sortItemList.Count)
                    {
                        // The selection and sell-check flags come from the data row rather than
                        // the row object, so they follow the item when the view reuses objects
                        // while scrolling. Duplication is read from the live inventory entry.
                        itemCompnent.SetItemData(index, 0, sortItemList[index].inventoryInfoItemIndex, sortItemList[index].inventoryInfoIndex, 
                            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[sortItemList[index].inventoryInfoIndex].mDuplication, 
                            Get_EquipIcon_Atals(sortItemList[index].inventoryInfoItemIndex), false,
                            sortItemList[index].isSelectItem, sortItemList[index].isSelectSellItem);
                    }
                    else
                    {
                        // Rows past the list get -1 for the indexes and duplication, a null atlas
                        // and both flags false.
                        itemCompnent.SetItemData(index, 0, -1, -1, -1, null, false, false, false);
                    }
                }
                break;
        }

    }

    public int OnGetItemCount()
    {
        return currSkillItemMaxCnt;
    }

    /// <summary>
    /// Returns the icon atlas for an item by its equip type; values below 1 and unlisted types give
    /// null, which OnUpdateItem passes on to the row.
    /// </summary>
    public UIAtlas Get_EquipIcon_Atals(int itemIndex)
    {
        int equipType_ = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex);
        if (equipType_ < 1) { return null; }

        switch (equipType_)
        {
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_ADDITIONAL:
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_TICKET_ADDITIONAL:
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_TICKET_BASE:
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_TICKET_DROP:
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_TICKET_ADVANCED:
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_TICKET_ENHANCE:
                return Grp_Atlas[6];

            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_NECKCLACE:
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_RING:
                return Grp_Atlas[4];
            
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_ARMOR:
                return Grp_Atlas[5];
			
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_BELT:
                return Grp_Atlas[1];
			
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_CLOAK:
                return Grp_Atlas[2];
			
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_GLOVE:
                return Grp_Atlas[3];
			
            case (int)GlobalEnumList.E_ITEM_EQUIP_TYPE.E_WEAPON:
                return Grp_Atlas[0];
			
            default:
                return null;
        }
    }

    /// <summary>
    /// Reports whether the check icon is showing on the row object whose m_Index equals index;
    /// returns false when no held row object shows that index.
    /// </summary>
    public bool OnCurrSwitchCheckerItem(int index)
    {
        foreach (var item in ListView.m_listItem)
        {
            UIInvenItem curr_item = item.m_GameObject.GetComponent<UIInvenItem>();
            if (item.m_Index == index)
            {
                return curr_item.CheckerIcon.gameObject.activeSelf;
            }
        }
        return false;
    }

    /// <summary>
    /// Sets the check icon on the row object showing index and copies isActive into
    /// isSelectSellItem on the data row at invenIndex, so the check survives redraws. Nothing is
    /// written when no row object shows index or when invenIndex is not listed.
    /// </summary>
    public void OnCurrCheckerItem(int index, bool isActive, int invenIndex)
    {
        foreach (var item in ListView.m_listItem)
        {
            UIInvenItem curr_item = item.m_GameObject.GetComponent<UIInvenItem>();
            if (item.m_Index == index)
            {
                curr_item.SetActiveCheckerSpr(isActive);

                int item_index = sortItemList.FindIndex(x => x.inventoryInfoIndex == invenIndex);
                if (-1 < item_index)
                {
                    sortItemList[item_index].isSelectSellItem = isActive;
                }
            }
        }
    }
}
