/*
 * Sets up the party panel's fixed text and member rows. Initialize registers the object for the
 * play scene and runs reset. Reset fixes the member count at 3 and turns the owner flag on, then
 * writes every label from message table entries. After that, Initialize passes depth to the base
 * class. Activation and deactivation toggle the object before the base hooks run. loadFriendsList
 * creates one Party_FriendsItem per counted member under PartyListRootTransform, loading it from
 * an asset bundle or from Resources depending on the manager's mode, and fills it with values
 * derived from the loop index.
 */
using UnityEngine;

// 파티 - 파티 이름짓기..or 본인소유 파티 만들기.. or 본인 소유 파티에 다른 사람 초대 하기 
// 파티 - 파티원 보이기..
// 파티 - 파티원들의 위치
public class UIParty : UIObj
{
    public UILabel MenuLabel;
    public UILabel BtnPartyDeleteLabel;
    public UILabel BtnPartyTalkLabel;
    public UILabel CurrPartyCntLabel;

    public UILabel PartyNickNameLabel;
    public UILabel PartyCurrZoneLabel;
    public UILabel PartyGuildNameLabel;
    
    public Transform PartyListRootTransform;

    /// <summary>
    /// The owner flag selects the delete button text and the kick-button argument passed to each
    /// row; reset sets it to true.
    /// </summary>
    bool isPartyOwner = false;
    /// <summary>
    /// The member count sets both the number of rows loadFriendsList builds and the first number in
    /// the count label; reset sets it to 3.
    /// </summary>
    int tempPartyCnt;

    #region 파티 인터페이스 함수
    public override void Initialize(int depth)      // 각자 초기화 해주어야할 정적 데이타 초기화..
    {
        // setData runs before the label setup and before base.Initialize, so the object is
        // registered for the play scene first.
        base.setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject); // UI 변수에 값 셋팅
        initialize();                               // 초기화.
        base.Initialize(depth);                     // 파티 정적데이타.. 계산
    }

    public override void DeInitialize()     // 해당 UI 를 Destroy 될때 들어온다.
    {
        base.DeInitialize();                // 파티 정적데이타 파기
    }

    public override void ActivateUI()       // 해당 UI 가 SetActive(true) 가 될때 들어온다.
    {
        setactivate(true);
        base.ActivateUI();
    }

    public override void DeActivateUI()     // 해당 UI의 SetActivE(false) 될때 들어온다. 
    {
        setactivate(false);
        base.DeActivateUI();
    }
    #endregion

    private void initialize()               // 기본 초기화.. UI 각각에 관련있는 함수는 외부에 따로 다 작성해놓아야함..
    {
        reset();
    }
    
    private void loadFriendsList()
    {
        string friendListItemPath = "UI_Prefab/PartyFriendsItem/Party_FriendsItem";
        GameObject go = null;
        for (int i = 0;i < tempPartyCnt; i++)
        {
            // The mode flag chooses the source: an asset bundle prefab by short name, or a
            // Resources prefab by full path that is then instantiated.
            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
            {
                go = AssetLoad.CreateUIPrefabLoad("Party_FriendsItem");
            }
            else
            {
                go = GameObject.Instantiate(Resources.Load<GameObject>(friendListItemPath));
            }

            // If loading yields null, that slot is skipped and the loop goes on, so fewer rows
            // than the count can appear.
            if (null != go)
            {
                // Setting parent keeps the world pose, so the local position, rotation and scale
                // are reset afterwards to place the row at the root's origin at unit scale.
                go.transform.parent = PartyListRootTransform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;

                // With the count at 3, i = 0, 1, 2 gives tribe 1, 2, 3, level 1, 2, 3, names "1",
                // "2", "3" and guild characters '@', 'A', 'B'. The last argument is 1 when the
                // user owns the party and 0 otherwise.
                go.GetComponent<UIParty_Friends_Item>().SetPartyData(i % 3 + 1,  // tribeIndex
                                                                          i + 1,       // lv
                                                                          (i + 1).ToString(),       // nickName
                                                                          string.Empty,       // zoneName
                                                                          ((char)(64 + i)).ToString(),       // guildName
                                                                          isPartyOwner == true ? 1 : 0);     // 퇴출 시키기 버튼 활성화 
            }
        }
    }
    #region 파티 텍스트 초기화
    private void friendsNickNameLabel()
    {
       if(null != PartyNickNameLabel)
        {
            UtilitySetting.SET_LABEL(PartyNickNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(158), Color.white);
        }
    }

    private void friendsCurrZoneLabel()
    {
        if(null != PartyCurrZoneLabel)
        {
            UtilitySetting.SET_LABEL(PartyCurrZoneLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(159), Color.white);
        }
    }

    private void friendGuildNameLabel()
    {
        if(null != PartyGuildNameLabel)
        {
            UtilitySetting.SET_LABEL(PartyGuildNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(160), Color.white);
        }
    }

    private void setCurrFriendCntLabel()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(S03_DATA_OBJECT.Instance.GET_MESSAGE(116));
        // The message text becomes part of the format string, so it must not contain braces of its
        // own. For example, with a count of 3 the label reads as message 116 followed by " 3/" and
        // the party limit.
        stringBuilder.Append(" {0}/{1}");
        if(null != CurrPartyCntLabel)
        {
            UtilitySetting.SET_LABEL(CurrPartyCntLabel, string.Format(stringBuilder.ToString(), tempPartyCnt, UtilitySetting.LIMIT_PARTY_LIST), Color.white);
        }
    }

    private void setBtnFriendWisperLabel()
    {
        if(null != BtnPartyTalkLabel)
        {
            UtilitySetting.SET_LABEL(BtnPartyTalkLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(164), Color.white);
        }
    }

    private void setBtnPartyDeleteLabel()
    {
        if(null != BtnPartyDeleteLabel)
        {
            // The owner sees message 162 on the delete button and anyone else sees 163, so the
            // owner flag must be set before this runs.
            if(isPartyOwner == true)
            {
                UtilitySetting.SET_LABEL(BtnPartyDeleteLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(162), Color.white);
            }
            else
            {
                UtilitySetting.SET_LABEL(BtnPartyDeleteLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(163), Color.white);
            }
        }
    }

    private void setMenuLabel()
    {
        if(null != MenuLabel)
        {
            // The menu title uses the same message 116 that begins the member count label.
            UtilitySetting.SET_LABEL(MenuLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(116), Color.white);
        }
    }
    #endregion

    // 파티 정적 데이타 넣기.
    private void reset()
    {
        // The count and owner flag are set before any label writer runs, because the count and
        // delete button labels read them.
        tempPartyCnt = 3;
        isPartyOwner = true;
        setMenuLabel();
        setBtnPartyDeleteLabel();
        setBtnFriendWisperLabel();
        setCurrFriendCntLabel();
        friendsNickNameLabel();
        friendsCurrZoneLabel();
        friendGuildNameLabel();
    }
}
