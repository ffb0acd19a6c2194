/*
 * Attaches its callbacks to a UIListView in Unity's Start and reports the row count from
 * m_ItemList. That list starts empty and this class adds nothing to it, so the view is initialized
 * with zero rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIInfinityScrollView :  MonoBehaviour
{
    public UIListView ListView;

    private List<ITEMDATA> m_ItemList = new List<ITEMDATA>();

    void Awake()
    {
    }



    void Start ()
    {
        // Wiring runs in Start, so unlike the other scroll views this one needs no Initialize
        // call, and the callbacks are assigned before Init(0).
        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(0);
    }

    public void OnUpdateItem(int index, GameObject go)
    {

        // Row handling depends on the list view's detail type. For friends and party, the row's
        // UIParty_Friends_Item is fetched. Every other listed type, and any unlisted one, leaves
        // the row unchanged.
        GlobalEnumList.E_UI_DETAIL_TYPE currType = ListView.E_UI_DetilType;

        switch(currType)
        {
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_USE_ITEM:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_USE_ITEM_REGISTRATION:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_TRADE:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_ENHANCE_EQUIP:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_ENHANCE_MATERIAL:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_UP_DOWN_EQUIP:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_UP_DOWN_MATERIAL:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_MARKET_SELL:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHARACTER_EQUIPMENT:
                break;

            case GlobalEnumList.E_UI_DETAIL_TYPE.E_FRIENDS:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_PARTY:
                UIParty_Friends_Item friendsItemCompnent = go.GetComponent<UIParty_Friends_Item>();
                break;

            case GlobalEnumList.E_UI_DETAIL_TYPE.E_GUILD_MANAGERMENT:
                break;

            case GlobalEnumList.E_UI_DETAIL_TYPE.E_MARKET_PURCHASE:
                break;

            case GlobalEnumList.E_UI_DETAIL_TYPE.E_MARKET_REGISTRATION:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_MARKET_REJECT:
                break;

            case GlobalEnumList.E_UI_DETAIL_TYPE.E_QUEST_DAILY:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_QUEST_REQUEST:
                break;

            case GlobalEnumList.E_UI_DETAIL_TYPE.E_ATTENDANCE_TAB:
                break;
        }
    }

    public int OnGetItemCount()
    {
        // The count is the size of m_ItemList, which is zero while the list stays empty.
        return m_ItemList.Count;
    }

}
