/*
 * Shows the current avatar's inventory slots in a list view, filling each row from the potion
 * items of the inventory panel found higher up the hierarchy. Initialize must run first: it finds
 * that panel and hooks the row callbacks into the list view. Reset and OnCurrSelectItem then only
 * toggle each pooled row's selection highlight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPotionScrollView : MonoBehaviour
{ 
    public UIListView ListView;
    public UIAtlas Atlas;

    UIInven uiInvenPanel;

    List<ITEMDATA> m_ItemList = new List<ITEMDATA>{
     new  ITEMDATA{Index = 0, ItemSprName = "002_02530.IMG"},
     new  ITEMDATA{Index = 1, ItemSprName = "002_02530.IMG"},
     new  ITEMDATA{Index = 2, ItemSprName = "002_02530.IMG"},
     new  ITEMDATA{Index = 3, ItemSprName = "002_02530.IMG"},
     new  ITEMDATA{Index = 4, ItemSprName = "002_02530.IMG"},
     new  ITEMDATA{Index = 5, ItemSprName = "002_02530.IMG"},
     new  ITEMDATA{Index = 6, ItemSprName = "002_02530.IMG"},
     new  ITEMDATA{Index = 7, ItemSprName = "002_02530.IMG"},
     new  ITEMDATA{Index = 8, ItemSprName = "002_02530.IMG"},
     new  ITEMDATA{Index = 9, ItemSprName = "002_02530.IMG"}
    };

    public void Initialize()
    {
        // The panel is taken from the object three levels up, so this component must sit exactly
        // three levels below the UIInven object, or OnUpdateItem fails on a null panel.
        uiInvenPanel = this.transform.parent.transform.parent.transform.parent.GetComponent<UIInven>();

        // Both callbacks are set before ListView.Init so they are in place when the list view is
        // set up.
        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;

        ListView.Init();
    }
    public void Reset()
    {
        ListView.Refresh();

        // After the refresh, every pooled row has its selection highlight switched off.
        for (int i = 0; i < ListView.m_listItem.Count; ++i)
        {
            UIInvenItem item = ListView.m_listItem[i].m_GameObject.GetComponent<UIInvenItem>();

            item.SetActiveSelectSpr(false);
        }

       
    }
    public void OnCurrSelectItem(int index)
    {
        for (int i = 0; i < ListView.m_listItem.Count; ++i)
        {
            UIInvenItem item = ListView.m_listItem[i].m_GameObject.GetComponent<UIInvenItem>();

            // This compares the row's data index, not its position i, so the highlight follows the
            // data slot whichever pooled object is showing it.
            if(ListView.m_listItem[i].m_Index == index)
            {
                item.SetActiveSelectSpr(true);
            }
            else
            {
                item.SetActiveSelectSpr(false);
            }
        }
    }
    public void OnUpdateItem(int index, GameObject go)
    {
        // Only the item-registration detail type fills rows; for any other type the row is left
        // unchanged.
        switch(ListView.E_UI_DetilType)
        {
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_USE_ITEM_REGISTRATION:
                {
                    UIInvenItem item = go.GetComponent<UIInvenItem>() as UIInvenItem;
                    if(null != item) 
                    {
                        if (index < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                        {
                            // For example, with 20 slots and 5 potions, index 3 shows potion data
                            // and index 10 is marked E_NONE.
                            if (index < uiInvenPanel.GetCurrPotionItemCnt())
                            {
                                //아이템 있음
                                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[index].mIndex <= 0)
                                {
                                    item.SetItemData(index, (int)GlobalEnumList.E_ITEM_CLASS.E_NORMAL, -1, -1, -1,null, false, false);
                                }

                                // The slot shows the item index, slot index, amount and atlas only
                                // when this lookup returns 1; any other result gives a blank
                                // normal slot.
                                if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uiInvenPanel.GetCurrPotionItemData(index).InvenItemSlotItemIndex) != 1)
                                {
                                    item.SetItemData(index, (int)GlobalEnumList.E_ITEM_CLASS.E_NORMAL, -1, -1, -1, null, false, false);
                                }
                                else
                                {
                                    item.SetItemData(index, (int)GlobalEnumList.E_ITEM_CLASS.E_NORMAL, uiInvenPanel.GetCurrPotionItemData(index).InvenItemSlotItemIndex, uiInvenPanel.GetCurrPotionItemData(index).InvenItemSlotIndex, uiInvenPanel.GetCurrPotionItemData(index).Amount, Atlas, false, false);
                                }
                            }
                            else
                            {
                                item.SetItemData(index, (int)GlobalEnumList.E_ITEM_CLASS.E_NONE, -1, -1, -1, null, false, false);
                            }
                        }
                        else
                        {
                            //미개방
                            item.SetItemData(index, (int)GlobalEnumList.E_ITEM_CLASS.E_NORMAL, -1, -1, -1, null, false, false);
                        }
                    }

                }
                break;
        }
    }
    public int OnGetItemCount()
    {
        // The row count equals the current avatar's inventory size, so there is one row per
        // inventory slot.
        return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize;
    }
}
