/*
 * Friend list screen: on Initialize it fills a list of tempFriendItemData from the current
 * avatar's friend names, hands itself to the scroll view and sets its labels from the message
 * table. Activation sends community request 14, while UpdateFriendList merges fresh details into
 * entries with the same name and refreshes the scroll view. Removals send request 13 with an
 * index.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// Per-friend row data; only Name is set when built from the avatar's friend names, and the other
/// fields keep their defaults until UpdateFriendList copies them in.
/// </summary>
public class tempFriendItemData
{
    public string Name;
    public bool IsLogin;
    public int Lv;
    public int ZoneNumber;
    public string GuildName;
    /// <summary>
    /// Two slots, copied element by element in UpdateFriendList.
    /// </summary>
    public int[] Tribe = new int[2];
}

public class UIFriends : UIObj
{
    #region Unity Property
    public UILabel MenuLabel;

    public UILabel BtnFriendDeleteLabel;

    public UILabel BtnFriendWisperLabel;

    public UILabel CurrFriendCntLabel;

    public UILabel FriendsNickNameLabel;

    public UILabel FriendsCurrZoneLabel;

    public UILabel FriendsGuildNameLabel;

    public UIFriendScrollView scrollView;

    
    #endregion

    #region local Variable
    private List<tempFriendItemData> tfidList;
    /// <summary>
    /// Selected row; 0 until reset sets it to -1, and any negative value means nothing is selected.
    /// </summary>
    private int selectedFriensItemIndex;
    #endregion

    #region  private Method
    #endregion

    #region UI Method
    /// <summary>
    /// Sends community request 13 with the selected row index; ignored while nothing is selected.
    /// </summary>
    public void OnClickRemoveFriends()
    {
        if (0 > selectedFriensItemIndex)
        {
            return;
        }

        S02_NETWORK_OBJECT.Instance.T_COMMUNITY(13, selectedFriensItemIndex, 0);
    }

    public void OnClickWispterFriends()
    {
        if (0 > selectedFriensItemIndex)
        {
            return;
        }
    }
    #endregion

    #region public Method

    /// <summary>
    /// Updates every entry whose Name equals tfid.Name, not just the first, copying all fields
    /// except Name; tfid.Tribe needs at least two elements. Entries change in place, then the
    /// scroll view is reset and the screen activated.
    /// </summary>
    public void UpdateFriendList(tempFriendItemData tfid)
    {
        if(null == tfidList)
        {
            return;
        }

        for(int i = 0; i < tfidList.Count; ++i)
        {
            if(!tfidList[i].Name.Equals(tfid.Name))
            {
                continue;
            }

            tfidList[i].IsLogin = tfid.IsLogin;
            tfidList[i].Lv = tfid.Lv;
            tfidList[i].GuildName = tfid.GuildName;
            tfidList[i].ZoneNumber = tfid.ZoneNumber;
            tfidList[i].Tribe[0] = tfid.Tribe[0];
            tfidList[i].Tribe[1] = tfid.Tribe[1];
        }

        if (null != scrollView)
        {
            scrollView.Reset();
        }
        setactivate(true);
    }

    /// <summary>
    /// Contains compares references, as tempFriendItemData defines no Equals, so only the same
    /// object is kept out; another object with the same name is added.
    /// </summary>
    public void AddFriendData(tempFriendItemData tfid)
    {
        if(null == tfidList)
        {
            return;
        }

        if (!tfidList.Contains(tfid))
        {
            tfidList.Add(tfid);
        }
    }

    public void RemoveFriendData(tempFriendItemData tfid)
    {
        if(null == tfidList)
        {
            return;
        }

        if(tfidList.Contains(tfid))
        {
            tfidList.Remove(tfid);
        }
    }

    /// <summary>
    /// Accepts only 0 to Count - 1; any other index is ignored.
    /// </summary>
    public void RemoveFriendData(int index)
    {
        if (null == tfidList)
        {
            return;
        }

        if (0 > index)
        {
            return;
        }

        if(index >= tfidList.Count)
        {
            return;
        }

        tfidList.RemoveAt(index);
    }

    /// <summary>
    /// Null for any index outside 0 to Count - 1, or before the list exists.
    /// </summary>
    public tempFriendItemData GetFriendData(int index)
    {
        if (null == tfidList)
        {
            return null;
        }

        if (0 > index)
        {
            return null;
        }

        if (index >= tfidList.Count)
        {
            return null;
        }

        return tfidList[index];
    }

    public int GetFriendDataMaxCnt()
    {
        if(null == tfidList)
        {
            return 0;
        }

        return tfidList.Count;
    }

    /// <summary>
    /// Stores the index and forwards it to the scroll view without a range check.
    /// </summary>
    public void SetSelectFriendItem(int index)
    {
        selectedFriensItemIndex = index;

        if(null != scrollView)
        {
            scrollView.OnCurrSelectItem(index);
        }
    }

    /// <summary>
    /// Send Server GiveUp Friend Request
    /// </summary>
    public void RemoveFriend(int index)
    {
        if(0 > index)
        {
            return;
        }

        // Bounds are checked against the current avatar's friend-name array rather than tfidList.
        if(index >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo.Length)
        {
            return;
        }

        S02_NETWORK_OBJECT.Instance.T_COMMUNITY(13, index, 0);
    }

    public void Reset()
    {
        selectedFriensItemIndex = -1;
        if (null != scrollView)
        {
            scrollView.Reset();
        }
    }
    #endregion

    #region UIObj Overrider Method
    /// <summary>
    /// setData runs first, then the list and labels are built, and the base initialization comes
    /// last.
    /// </summary>
    public override void Initialize(int depth)
    {
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);
        initialize();
        base.Initialize(depth);
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    public override void ActivateUI()
    {
        // The request goes out before the base activation.
        S02_NETWORK_OBJECT.Instance.T_COMMUNITY(14, 0, 0);
        base.ActivateUI();
    }

    public override void DeActivateUI()
    {
        // Deactivates through setactivate before the base deactivation.
        setactivate(false);
        base.DeActivateUI();
    }
    #endregion

    #region Initialize Method
    private void initialize()
    {
        // An existing list is kept, so names from the avatar are appended to whatever it already
        // holds.
        if(null == tfidList)
        {
            tfidList = new List<tempFriendItemData>();
        }

        for(int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo.Length; ++i)
        {
            addFriendList(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo[i]);
        }

        if (null != scrollView)
        {
            scrollView.Initialize(this);
        }

        // Runs after scrollView.Initialize because the count label reads
        // scrollView.OnGetItemCount.
        reset();       
    }

    private void addFriendList(string friendName)
    {
        if(string.IsNullOrEmpty(friendName))
        {
            return;
        }

        tempFriendItemData data = new tempFriendItemData();
        data.Name = friendName;

        // Always true for a newly built item, since Contains compares references; only null or
        // empty names are skipped.
        if(!tfidList.Contains(data))
        {
            tfidList.Add(data);
        }
    }

    private void friendsNickNameLabel()
    {
        if (null != FriendsNickNameLabel)
        {
            UtilitySetting.SET_LABEL(FriendsNickNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(158), Color.white);
        }
    }

    private void friendsCurrZoneLabel()
    {
        if (null != FriendsCurrZoneLabel)
        {
            UtilitySetting.SET_LABEL(FriendsCurrZoneLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(159), Color.white);
        }
    }

    private void friendGuildNameLabel()
    {
        if (null != FriendsGuildNameLabel)
        {
            UtilitySetting.SET_LABEL(FriendsGuildNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(160), Color.white);
        }
    }

    private void setCurrFriendCntLabel()
    {
        // Builds a format of message 115 followed by {0}/{1}, filled with the scroll view's item
        // count and LIMIT_FRIENDS_LIST, e.g. 3 items give the message text, then 3, a slash and
        // the limit.
        StringBuilder sb = new StringBuilder();
        sb.Append(S03_DATA_OBJECT.Instance.GET_MESSAGE(115));
        sb.Append(" {0}/{1}");

        if (null != CurrFriendCntLabel)
        {
            UtilitySetting.SET_LABEL(CurrFriendCntLabel, string.Format(sb.ToString(), scrollView.OnGetItemCount(), UtilitySetting.LIMIT_FRIENDS_LIST), Color.white);
        }
    }

    private void setBtnFriendWisperLabel()
    {
        if (null != BtnFriendWisperLabel)
        {
            UtilitySetting.SET_LABEL(BtnFriendWisperLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(157), Color.white);
        }
    }

    private void setBtnFriendDeleteLabel()
    {
        if (null != BtnFriendDeleteLabel)
        {
            UtilitySetting.SET_LABEL(BtnFriendDeleteLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(156), Color.white);
        }
    }

    private void setMenuLabel()
    {
        if(null != MenuLabel)
        {
            UtilitySetting.SET_LABEL(MenuLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(115), Color.white);
        }
    }

    private void reset()
    {
        setMenuLabel();
        setBtnFriendDeleteLabel();
        setBtnFriendWisperLabel();
        setCurrFriendCntLabel();
        friendsNickNameLabel();
        friendsCurrZoneLabel();        
        friendGuildNameLabel();        
    }
    #endregion
}
