/*
 * Keeps a capped list of received chat messages and shows them in a UIListView. Initialize creates
 * the list on its first call and wires the view's callbacks. ReceiveChat appends a message and
 * keeps at most maxChatItemIndex entries. It also passes the newest message to the in-game chat
 * overlay when one exists and moves the view's focus to the last entry. AddListViewItem only sends
 * a message through the network object, and the local list grows only through ReceiveChat.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CHATDATA
{
    public int Index { get; set; }
}

/// <summary>
/// Message record whose values are set only by the constructor.
/// </summary>
public class chat
{
    public chat(int type, string nick, string message)
    {
        Type = type;
        Nick = nick;
        Message = message;
    }

    public int Type{ get; private set; }
    public string Nick{ get; private set; }
    public string Message{ get; private set; }
}

public class UIChatScrollView :  MonoBehaviour
{
    public UIListView ListView;


    private List<CHATDATA> m_ItemList = new List<CHATDATA>() { 
        new CHATDATA(){Index = 0},
        new CHATDATA(){Index = 1}, 
        new CHATDATA(){Index = 2}, 
        new CHATDATA(){Index = 3}, 
        new CHATDATA(){Index = 4}, 
        new CHATDATA(){Index = 5}, 
        new CHATDATA(){Index = 6}, 
        new CHATDATA(){Index = 7}, 
        new CHATDATA(){Index = 8}, 
        new CHATDATA(){Index = 9}};

    /// <summary>
    /// Cap on stored messages: the 101st message removes the oldest, so the list holds at most 100.
    /// </summary>
    private int maxChatItemIndex = 100;
    /// <summary>
    /// Row count returned to the view; ReceiveChat sets it to the list size.
    /// </summary>
    private int currChatItemMaxIndex = 0;
    private int currItemListIndex = 0;

    private List<chat> chatList;

    public void Initialize()
    {
        // Existing messages survive a repeated Initialize, because the list is created only when
        // it is null.
        if (null == chatList)
        {
            chatList = new List<chat>();
        }

        if (null != ListView)
        {
            ListView.Clear();
        }
        currItemListIndex = -1;

        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(0);
    }

    public void AddListViewItem(int type, string nickName, string message)
    {
        addChatList(type, nickName, message);
    }

    public void OnUpdateItem(int index, GameObject go)
    {
        GlobalEnumList.E_UI_DETAIL_TYPE currType = ListView.E_UI_DetilType;

        switch (currType)
        {
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHAT_SYSTEM:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHAT_GENERAL:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHAT_GUILD:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHAT_PARTY:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHAT_WHISPER:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHAT_SHOUT:
               UIChatItem chatItemCompnent = go.GetComponent<UIChatItem>();
                if (null != chatItemCompnent)
                {
                    // Rows at or past the list count are left as they are.
                    if (index < chatList.Count)
                    {
                        chatItemCompnent.SetChatData(index, chatList[index].Nick,
                                chatList[index].Message, chatList[index].Type);
                    }
                }
                break;
        }
    }

    public int OnGetItemCount()
    {
        return currChatItemMaxIndex;
    }

    /// <summary>
    /// Returns the list object itself, so changes a caller makes show up in the view.
    /// </summary>
    public List<chat> GetChatList()
    {
        return chatList;
    }

    /// <summary>
    /// A negative idx or a null list gives null. idx must also be below the list count, because
    /// List's indexer throws otherwise.
    /// </summary>
    public chat GetChatData(int idx)
    {
        if (idx < 0)
        {
            return null;
        }

        if (null != chatList)
        {
            return chatList[idx];
        }
        return null;
    }


    /// <summary>
    /// Clears the messages but leaves currChatItemMaxIndex and the view unchanged, so
    /// OnUpdateItem's count check skips rows until the next ReceiveChat resets the count.
    /// </summary>
    public void ClearChatList()
    {
        if (null != chatList)
        {
            chatList.Clear();
        }
    }

    public void ReceiveChat(int chatType, string userNickName, string message)
    {
        // Messages that arrive before Initialize are dropped.
        if (null == chatList) { return; }

        chat chatData = new chat(chatType, userNickName, message);

        chatList.Add(chatData);
        if (this.chatList.Count > maxChatItemIndex)
        {
            this.chatList.RemoveAt(0);
        }

        if (null != UIInGame.Instance)
        {
            UIInGame.Instance.UIIngameChat.SetChat(chatList[chatList.Count-1].Type,
                                                   chatList[chatList.Count - 1].Nick,
                                                   chatList[chatList.Count - 1].Message);
        }

        currChatItemMaxIndex = this.chatList.Count;

        if (ListView != null)
        {
            int idx = -1;

            // Focus goes to the last entry in either branch; for example, 100 stored messages give
            // index 99.
            if (chatList.Count > maxChatItemIndex)
            {
                idx = chatList.Count - 1;
            }else
            {
                idx = chatList.Count - 1;
            }

            ListView.SetFocus(idx);

            ListView.Refresh();
        }
    }

    public void ResetFresh()
    {
        if (ListView != null)
        {
            ListView.Refresh();
        }
    }

    private void addChatList(int chatType, string chatNick, string chatMessage)
    {
        bool result = S02_NETWORK_OBJECT.Instance.T_CHAT(chatType, chatMessage, chatNick);
    }
}
