/*
 * Shows one friend or party row. SetFriendsData stores the row index and fills the tribe icon,
 * level, name, zone and guild, then clears the selection and shows the quit button. The click
 * handlers look up the active "UIFriend" object in the play scene on every click and pass the
 * stored index to UIFriends for selection or removal. A zone number is turned into a name through
 * findMapName; an empty result falls back to message 161 in gray.
 */
using UnityEngine;

public class UIParty_Friends_Item : MonoBehaviour
{
    public UISprite USTribeIcon;                // 종족 아이콘
    public UILabel LBLevel;                     // Lv 라벨 
    public UILabel LBName;                      // 닉네임 라벨
    public UILabel LBConectionArea;             // 어느 지역 접속 중인지 지명 표시 하는 라벨
    public UILabel LBGuldName;                  // 해당 길드 이름

    public UISprite USPartyQuitBtn;             // 파티 강퇴 버튼
    public UISprite UISelectSpr;                // 선택 스프라이트

    /// <summary>
    /// This is set only by SetFriendsData; until then the click handlers pass the int default of 0.
    /// </summary>
    private int currIndex;            // 현재 인덱스
    
    // 친구 데이타 셋팅 공통 사항
    public void SetFriendsData(int index , int tribeIndex, int lv , string nickName , int zoneNumber , string guildName)
    {
        currIndex = index;
        setFriendTribeIcon(tribeIndex);
        setFriendLv(lv);
        setFriendNickName(nickName);
        setMapNameLabel(zoneNumber);
        setFriendGuildName(guildName);
        // Every fill starts unselected; OnCurrSelectItem in the scroll view switches the highlight
        // back on for the chosen index.
        SetActiveSelectSpr(false);          // 선택 아이템 해제
        setKickOffPartyMemeberBtnActive(true);
    }
    // 파티원 데이타 셋팅
    public void SetPartyData(int tribeIndex, int lv, string nickName, string zoneName, string guildName , int type = 0)
    {

    }

    public void SetActiveSelectSpr(bool isActive)
    {
        if (null != UISelectSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, UISelectSpr.gameObject);
        }
    }

    public void OnClickSelectItem()
    {
        // The friends panel is found by name at click time rather than cached, so it follows
        // whichever "UIFriend" object is currently active.
        UIFriends friends = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIFriend").CurrSceneUIObj.GetComponent<UIFriends>();
        if (null != friends)
        {
            friends.SetSelectFriendItem(currIndex);
        }
    }

    public void OnClickRemoveFriend()
    {
        UIFriends friends = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIFriend").CurrSceneUIObj.GetComponent<UIFriends>();
        if (null != friends)
        {
            friends.RemoveFriend(currIndex);
        }
    }
    // 친구 삭제 버튼 활성화 여부
    private void setKickOffPartyMemeberBtnActive(bool isActive)
    {
        if(null != USPartyQuitBtn)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive , USPartyQuitBtn.gameObject);
        }
    }

    private void setFriendGuildName(string guildName)
    {
        // A null or empty guild shows the fixed text 없음 in gray; a real name is shown in white.
        if(string.IsNullOrEmpty(guildName) == true)
        {
            if(null != LBGuldName)
            {
                UtilitySetting.SET_LABEL(LBGuldName, "없음", Color.gray);
            }
        }
        else
        {
            if (null != LBGuldName)
            {
                UtilitySetting.SET_LABEL(LBGuldName, guildName, Color.white);
            }
        }

        // 길드 활성화 
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, LBGuldName.gameObject);
    }

    /// <summary>
    /// This takes a ready zone name, unlike setMapNameLabel, but applies the same message 161 gray
    /// fallback and yellow colouring.
    /// </summary>
    private void setFriendConnectZoneName(string zoneName)
    {
        if(string.IsNullOrEmpty(zoneName) == true)
        {
            if(null != LBConectionArea)
            {
                UtilitySetting.SET_LABEL(LBConectionArea, S03_DATA_OBJECT.Instance.GET_MESSAGE(161), Color.gray);
            }
        }
        else
        {
            if(null != LBConectionArea)
            {
                UtilitySetting.SET_LABEL(LBConectionArea , zoneName , Color.yellow);
            }
        }
    }

    private void setFriendNickName(string nickName)
    {
        if(null != LBName)
        {
            UtilitySetting.SET_LABEL(LBName , nickName , Color.white);
        }
    }

    private void setFriendLv(int lv)
    {
        if(null != LBLevel)
        {
            // The text is the bare number followed by GetAvatarLevelDesc(lv); for level 12 it is
            // "12" plus that description.
            UtilitySetting.SET_LABEL(LBLevel , string.Format("{0}",lv) + UtilitySetting.GetAvatarLevelDesc(lv) , Color.yellow);
        }
    }

    private void setFriendTribeIcon(int tribeIndex)
    {
        string tribeName = string.Empty;
        // Tribes 1 to 3 each map to their own sprite; any other value, including 0 or a negative
        // number, gets the same sprite as tribe 1.
        switch(tribeIndex)
        {
            // 정적데이테 없으므로 강제로 넣어줌.
            case 1: tribeName = "UI_MARK_JUNGPA_G108X108"; break;
            case 2: tribeName = "UI_MARK_SAPA_G108X108"; break;
            case 3: tribeName = "UI_MARK_MAGYO_G108X108"; break;
            default: tribeName = "UI_MARK_JUNGPA_G108X108"; break;
        }

        if (null != USTribeIcon)
        {
            USTribeIcon.spriteName = tribeName;
        }
    }

    private void setMapNameLabel(int zoneNumber)
    {
        string findZoneName = string.Empty;
        findZoneName = findMapName(zoneNumber);
        // An empty lookup result falls back to message 161 in gray; otherwise the zone name is
        // shown in yellow.
        if (string.IsNullOrEmpty(findZoneName))
        {
            if (null != LBConectionArea)
            {
                UtilitySetting.SET_LABEL(LBConectionArea, S03_DATA_OBJECT.Instance.GET_MESSAGE(161), Color.gray);
            }
        }
        else
        {
            if (null != LBConectionArea)
            {
                UtilitySetting.SET_LABEL(LBConectionArea, findZoneName, Color.yellow);
            }
        }
    }

    private string findMapName(int zoneNumber)
    {
        string zoneName = string.Empty;
        // The zone number is shifted down by one and floored at 0, then offset by 265. Zone 5
        // gives message 269, while zones 1, 0 and any negative number all give 265.
        int temp = zoneNumber - 1;
        if (temp <= 0)
        {
            temp = 0;
        }
        const int IsMapIndex = 265;
        zoneName = S03_DATA_OBJECT.Instance.GET_MESSAGE(temp + IsMapIndex);
        return zoneName;
    }
}
