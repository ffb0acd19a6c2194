/*
 * Fills an inventory-trade UIListView from the current avatar's inventory. The row count is the
 * avatar's inventory size. Rows below the count held by the parent UIInven show the item's mIndex,
 * slot index and mDuplication, plus an atlas picked by equip info. The remaining rows get -1
 * values and no atlas. Initialize expects the UIInven component two levels up the hierarchy.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITradeScrollView : MonoBehaviour
{
    public UIListView ListView = null;

    List<ITEMDATA> m_ItemList = new List<ITEMDATA>()
    {
        new ITEMDATA()
        {
            Index = 0,
            ItemSprName = "002_02530.IMG"
        },
        new ITEMDATA()
        {
            Index = 1,
            ItemSprName = "002_02530.IMG"
        },
        new ITEMDATA()
        {
            Index = 2,
            ItemSprName = "002_02530.IMG"
        },
        new ITEMDATA()
        {
            Index = 3,
            ItemSprName = "002_02530.IMG"
        },
        new ITEMDATA()
        {
            Index = 4,
            ItemSprName = "002_02530.IMG"
        },
        new ITEMDATA()
        {
            Index = 5,
            ItemSprName = "002_02530.IMG"
        },
        new ITEMDATA()
        {
            Index = 6,
            ItemSprName = "002_02530.IMG"
        },
        new ITEMDATA()
        {
            Index = 7,
            ItemSprName = "002_02530.IMG"
        },
        new ITEMDATA()
        {
            Index = 8,
            ItemSprName = "002_02530.IMG"
        },
        new ITEMDATA()
        {
            Index = 9,
            ItemSprName = "002_02530.IMG"
        },
    };

    /// <summary>
    /// Atlases indexed by equip info minus one; values of 1 or less use atlas 0.
    /// </summary>
    public UIAtlas[] itemAtlas = null;

    /// <summary>
    /// Found on the grandparent transform in Initialize; OnUpdateItem reads the item count and item
    /// data from it.
    /// </summary>
    UIInven uiInvenPanel = null;

    public void Initialize()
    {
        uiInvenPanel = transform.parent.parent.GetComponent<UIInven>();

        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(0);
    }

    public void Reset()
    {
        // Clears the selection sprite on every created row; each row must carry a UIInvenItem.
        foreach (ListViewItem go in ListView.m_listItem)
        {
            UIInvenItem uiItem = go.m_GameObject.GetComponent<UIInvenItem>();
            uiItem.SetActiveSelectSpr(false);
        }
    }

    public void OnCurrSelectItem(int index)
    {
        // Rows whose m_Index equals index are highlighted and all others cleared, so an index no
        // row has clears every highlight.
        foreach(ListViewItem go in ListView.m_listItem)
        {
            UIInvenItem uiItem = go.m_GameObject.GetComponent<UIInvenItem>();

            if ( go.m_Index == index)
            {
                uiItem.SetActiveSelectSpr(true);
            }
            else
            {
                uiItem.SetActiveSelectSpr(false);
            }
        }
    }

    public void OnUpdateItem(int index, GameObject go)
    {
        switch (ListView.E_UI_DetilType)
        {
            // Only E_INVEN_TRADE rows are filled; other detail types leave the row as it is.
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_TRADE:
                {
                    UIInvenItem uiItem = go.GetComponent<UIInvenItem>();
                    if (null != uiItem)
                    {
                        // Within the inventory size, rows below the UIInven item count show item
                        // data and the rest are empty. For example, size 20 with 5 items fills
                        // rows 0 to 4 and gives rows 5 to 19 -1 values.
                        if (index < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                        {
                            // Rows at or past the panel's item count get 1 as the second argument,
                            // while every other branch passes 3. They also get -1 for index, slot
                            // and mDuplication, and no atlas.
                            if (index >= uiInvenPanel.GetCurrInvenItemCnt())
                            {
                                uiItem.SetItemData(index, 1, -1, -1, -1, null, false, false, false);
                            }
                            else
                            {
                                /// 인벤토리 용량과 실제 데이터를 비교하여 용량보다 실제 데이터가 더 높을 때는,
                                /// 아이템 용량 표시 및 아이템 데이터 표시.
                                uiItem.SetItemData(index, 3, 
                                    uiInvenPanel.GetCurrInvenItemData(index).invenItemFactor.mIndex, 
                                    uiInvenPanel.GetCurrInvenItemData(index).invenItemSlotIndex, 
                                    uiInvenPanel.GetCurrInvenItemData(index).invenItemFactor.mDuplication,
                                    getAtlasDataItemEquipType(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uiInvenPanel.GetCurrInvenItemData(index).invenItemFactor.mIndex)),
                                    false, false, false);
                            }
                        }
                        else
                        {
                            /// 실제 아이템이 되든, 인벤 용량만 표시되든 상관없는 구간은
                            /// 빈 슬롯만 표시하도록 통일함.
                            uiItem.SetItemData(index, 3, -1, -1, -1, null, false, false, false);
                        }

                    }
                }
                break;
            default:
                break;
        }
    }

    public int OnGetItemCount()
    {        
        // The same value OnUpdateItem compares against. It is read through
        // UtilitySetting.CURR_AVATAR_INDEX on every call, so it follows whichever avatar is
        // current.
        return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize;
    }

    /// <summary>
    /// Exposes the private equip-info-to-atlas mapping to callers outside this class.
    /// </summary>
    public UIAtlas GetAtlasDataItemEquipType(int equipInfo)
    {
        return getAtlasDataItemEquipType(equipInfo);
    }

    UIAtlas getAtlasDataItemEquipType(int equipInfo)
    {
        // Equip info of 1 or less maps to atlas 0, and n above 1 maps to atlas n-1; for example, 4
        // picks itemAtlas[3]. Unlike the shop view, there is no sprite-name fallback.
        if ((equipInfo - 1) <= 0)
        {
            equipInfo = 0;
        }
        else
        {
            equipInfo--;
        }

        return itemAtlas[equipInfo];
    }
}
