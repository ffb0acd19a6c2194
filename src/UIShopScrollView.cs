/*
 * Feeds a shop UIListView. Initialize hooks the list's row-update and row-count callbacks. The row
 * count is the length of sortingOrderShopItemList, which callers fill with item indices and then
 * redraw through SortOrderRefresh. Each row gets its item index and an atlas from itemAtlas chosen
 * by the item's equip info. When the sprite is not in that atlas, atlas 0 is used instead.
 * Selection highlighting is set on every row by comparing its list index.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIShopScrollView : MonoBehaviour
{
    public UIListView ListView = null;
    List<SHOPITEMDATA> m_ItemList = new List<SHOPITEMDATA>()
    {
        new SHOPITEMDATA() { Index = 0 },
        new SHOPITEMDATA() { Index = 1 },
        new SHOPITEMDATA() { Index = 2 },
        new SHOPITEMDATA() { Index = 3 },
        new SHOPITEMDATA() { Index = 4 },
        new SHOPITEMDATA() { Index = 5 },
        new SHOPITEMDATA() { Index = 6 },
        new SHOPITEMDATA() { Index = 7 },
        new SHOPITEMDATA() { Index = 8 },
        new SHOPITEMDATA() { Index = 9 },
    };

    /// <summary>
    /// Atlases indexed by equip info minus one; atlas 0 also serves as the fallback. This must be
    /// set in the inspector before any row is drawn.
    /// </summary>
    public UIAtlas[] itemAtlas = null;

    /// <summary>
    /// Item indices in display order: row i shows the item stored at position i.
    /// </summary>
    List<int> sortingOrderShopItemList = new List<int>(); 

    public void Initialize()
    {
        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(1);
        ListView.Reset();
    }

    public void AddSortOrderShopItemList(int itemIndex)
    {
        if (null != sortingOrderShopItemList)
        {
            sortingOrderShopItemList.Add(itemIndex);
        }
            
    }

    public void SortOrderRefresh()
    {
        if(ListView != null)
        {
            // Adding to or clearing the sort list does not redraw anything, so the rows only
            // change once this refreshes the list view.
            ListView.Refresh();
        }
    }

    public void ClearSortOrderShopItemList()
    {
        if(null != sortingOrderShopItemList)
        {
            sortingOrderShopItemList.Clear();
        }
    }

    public void Reset()
    {
        // Clears the selection sprite on every created row; each row must carry a
        // UIShopSilverItem.
        foreach (ListViewItem go in ListView.m_listItem)
        {
            UIShopSilverItem uiItem = go.m_GameObject.GetComponent<UIShopSilverItem>();
            uiItem.SetActiveSelectSpr(false);
        }
    }

    public void OnCurrSelectItem(int index)
    {
        // Rows whose m_Index equals index are highlighted and all others cleared, so an index no
        // row has clears every highlight.
        foreach (ListViewItem go in ListView.m_listItem)
        {
            UIShopSilverItem uiItem = go.m_GameObject.GetComponent<UIShopSilverItem>();

            if (go.m_Index == index)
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
            // Only the E_SHOP detail type fills rows; any other type leaves the row untouched.
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SHOP:
                {
                    UIShopSilverItem uiItem = go.GetComponent<UIShopSilverItem>();

                    if (null != uiItem)
                    {
                        // Rows past the end of the sort list get item -1 and a null atlas instead
                        // of item data.
                        if (index < sortingOrderShopItemList.Count)
                        {
                            // The item index is looked up twice in the data object, once for its
                            // 2D sprite name and once for its equip info. The atlas is picked from
                            // both.
                            uiItem.SetData(index,
                                        sortingOrderShopItemList[index],
                                        getAtlasDataItemEquipType(UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(sortingOrderShopItemList[index])), 
                                        S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(sortingOrderShopItemList[index])));
                        }
                        else
                        {
                            uiItem.SetData(index, -1, null);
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
        return sortingOrderShopItemList.Count;
    }

    UIAtlas getAtlasDataItemEquipType(string sprName, int equipInfo)
    {
        // Equip info of 1 or less maps to atlas 0, and any n above 1 maps to atlas n-1; for
        // example, 3 picks itemAtlas[2].
        if ((equipInfo - 1) <= 0)
        {
            equipInfo = 0;
        }
        else
        {
            equipInfo--;
        }

        bool autoOrderItemGradeCheck = false;
        // The sprite name is searched one entry at a time in the chosen atlas. If it is missing,
        // atlas 0 is returned instead: equip info 3 with a sprite found only in atlas 0 still
        // resolves to itemAtlas[0].
        for (int i = 0; i < itemAtlas[equipInfo].spriteList.Count; i++)
        {
            if (itemAtlas[equipInfo].spriteList[i].name == sprName)
            {
                autoOrderItemGradeCheck = true;
                break;
            }
        }

        if (false == autoOrderItemGradeCheck)
        {
            return itemAtlas[0];
        }

        return itemAtlas[equipInfo];
    }
}
