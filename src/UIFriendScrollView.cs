/*
 * Fills a UIListView with friend rows taken from a UIFriends panel. Initialize stores the panel
 * and registers two callbacks: the list asks OnGetItemCount how many rows it needs, and
 * OnUpdateItem fills each row's UIParty_Friends_Item. OnCurrSelectItem highlights the built row
 * with the matching index and clears every other row. Reset asks the list to refresh.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIFriendScrollView : MonoBehaviour {
    public UIListView ListView;             // 함수 모음.. 스크롤 뷰

    UIFriends friendPanel;
    private List<ITEMDATA> m_ItemList = new List<ITEMDATA>( ) {
     new ITEMDATA() { Index = 0,  ItemSprName  = "002_02530.IMG" },
     new ITEMDATA() { Index = 1, ItemSprName = "002_02530.IMG" },
     new ITEMDATA() { Index = 2, ItemSprName = "002_02530.IMG" },
     new ITEMDATA() { Index = 3, ItemSprName = "002_02530.IMG" },
     new ITEMDATA() { Index = 4 , ItemSprName = "002_02530.IMG" },
     new ITEMDATA() { Index = 5 , ItemSprName = "002_02530.IMG" },
     new ITEMDATA() { Index = 6, ItemSprName = "002_02530.IMG" },
     new ITEMDATA() { Index = 7, ItemSprName = "002_02530.IMG" },
     new ITEMDATA() { Index = 8 , ItemSprName = "002_02530.IMG" },
     new ITEMDATA() {  Index = 9, ItemSprName = "002_02530.IMG" }
  };      // 보여질 해당 아이템들 데이터

    /// <summary>
    /// The panel is stored before the callbacks are wired, so the count callback can read it as
    /// soon as the list starts asking.
    /// </summary>
    public void Initialize(UIFriends friend)   // 초기화..
    {
        friendPanel = friend;
        // Both callbacks are assigned before Init(0), so the list already has its row count and
        // row filler when it is initialised.
        ListView.OnUpdateItem = OnUpdateItem;           // 각각의 아이템이 갱신요청이 왔을때 콜백에 들어온다고 보면됨
        ListView.OnGetItemCount = OnGetItemCount;           // 총 아이템 갯수 받아올 콜백

        ListView.Init(0);          // 초기화..
    }

    public void Reset()
    {
        if(null != ListView)
        {
            ListView.Refresh();
        }
    }

    /// <summary>
    /// Selection is matched on each built row's m_Index rather than its position in m_listItem, and
    /// all non-matching rows are switched off.
    /// </summary>
    public void OnCurrSelectItem(int index)
    {
        foreach(var item in ListView.m_listItem)
        {
            UIParty_Friends_Item friendsItems = item.m_GameObject.GetComponent<UIParty_Friends_Item>();
            if(item.m_Index == index)
            {
                friendsItems.SetActiveSelectSpr(true);
            }
            else
            {
                friendsItems.SetActiveSelectSpr(false);
            }
        }
    }
    // index : 해당 리스트 
    public void OnUpdateItem(int index, GameObject go)
    {
        // Rows are filled only when the list is of the E_FRIENDS detail type; for any other type
        // the row object is left as it was.
        GlobalEnumList.E_UI_DETAIL_TYPE type = ListView.E_UI_DetilType;
        if(type == GlobalEnumList.E_UI_DETAIL_TYPE.E_FRIENDS)
        {
            UIParty_Friends_Item partyItem = go.GetComponent<UIParty_Friends_Item>();

            if (null != friendPanel)
            {
                // Each field comes from a separate GetFriendData(index) call, and the tribe comes
                // from the first element of Tribe.
                partyItem.SetFriendsData(index, friendPanel.GetFriendData(index).Tribe[0], friendPanel.GetFriendData(index).Lv, friendPanel.GetFriendData(index).Name, friendPanel.GetFriendData(index).ZoneNumber, friendPanel.GetFriendData(index).GuildName);
            }
        }
    }

    public int OnGetItemCount()
    {
        // This returns 0 until Initialize has supplied a panel, so an uninitialised list shows no
        // rows.
        if(null != friendPanel)
        {
            return friendPanel.GetFriendDataMaxCnt();
        }
        return 0;
    }
}
