/*
 * Runs an in-game chat panel that switches between a collapsed view and an expanded view. The
 * collapsed view shows the latest nickname and content labels and a small chat bubble. The
 * expanded view shows the input root, the emotion root, the scroll view and the category buttons.
 * Category buttons set a highlight and a chat type code. Sending checks that code, then adds the
 * filtered text to the scroll view and clears the input. Initialize and Reset both end in reset(),
 * which collapses the panel and selects the first category with type 2.
 */
using UnityEngine;

public class UIInGameChat : MonoBehaviour
{
    /// <summary>
    /// 채팅 의 대상 UILabel
    /// </summary>
    public UILabel ChatNickName = null;

    /// <summary>
    /// 채팅 내용이 나를 대상으로 할때 말풍선이 나타납니다.
    /// </summary>
    public UILabel ChatContetnt = null;

    /// <summary>
    /// 채팅 의 카테고리 를 선택할 수 있는 버튼들 의 상위 Root 입니다.
    /// </summary>
    public GameObject ChatCategoryRoot = null;

    public GameObject EmotionRoot = null;
    public GameObject EmotionVisibleBtn = null;
    public GameObject ChatInputRoot = null;

    public UISprite BgSpr = null;

    public UIInput InputNickName = null;

    public UIInput InputChat = null;

    public UILabel NickNameLabel = null;

    public UISprite[] ChatTypeBtnBGs = null;
    public UIChatScrollView ScrollView = null;

    public UIChatItem smallChatItem = null;

    /// <summary>
    /// Chat type code used by OnClickSendChatting: 3 is whisper, 4 is party, 5 is guild, and any
    /// other value sends under the avatar's own name. The category buttons map button index
    /// 0,1,2,3,4 to codes 2,1,4,5,3.
    /// </summary>
    private int currChatType = 0;
		
    public void Initialize()
    {
        reset();
    }

    public void OnClickVisibleEmotion()
    {
        if (null == EmotionRoot)
        {
            return;
        }
        // EmotionRoot's current active flag serves as the panel's expanded state, so each click
        // flips between the expanded and collapsed layouts.
        activeEmotionRoot(!EmotionRoot.activeSelf);
    }

    #region 대화 카테고리 버튼 이벤트 메서드
    /// <summary>
    /// The highlight index differs from the stored code; for example, the All button highlights
    /// index 0 but stores type 2.
    /// </summary>
    public void OnClickAllChatBtn()
    {
        setChatEnableBtns(0);
        currChatType = 2;
    }
    public void OnClickNotiChatBtn()
    {
        setChatEnableBtns(1);
        currChatType = 1;
    }
    public void OnClickPartyChatBtn()
    {
        setChatEnableBtns(2);
        currChatType = 4;
    }
    public void OnClickGuildChatBtn()
    {
        setChatEnableBtns(3);
        currChatType = 5;
    }
    public void OnClickWisperChatBtn()
    {
        setChatEnableBtns(4);
        currChatType = 3;
    }
    public void OnClickOpenChatUI()
    {
    }

    #endregion 대화 카테고리 버튼 이벤트 메서드

    /// <summary>
    /// 채팅 보내기 버튼 이벤트 메서드
    /// </summary>
    public void OnClickSendChatting()
    {
        if (null == InputChat)
        {
            return;
        }

        // Empty input is ignored silently, with no message and no change to the list.
        if (string.IsNullOrEmpty(InputChat.value))
        {
            return;
        }

        // Whisper uses the typed target nickname as the name handed to sendChat; if it is empty,
        // message 407 is shown in red instead.
        if (3 == currChatType)
        {
            // 귓속말 이라면

            if (!string.IsNullOrEmpty(InputNickName.value))
            {
                sendChat(currChatType, InputNickName.value, InputChat.value);
            }
            else
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(
                    S03_DATA_OBJECT.Instance.GET_MESSAGE(407),
                    Color.red);
            }
        }
        else if (4 == currChatType)
        {
            // Party membership is judged only by a non-empty mPartyName on the avatar at
            // CURR_AVATAR_INDEX; without one, message 408 is shown.
            if (!string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName))
            {
                // 파티에 가입되어 있다면..
                sendChat(
                    currChatType,
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName,
                    InputChat.value);
            }
            else
            {
                // 파티에 가입되어 있지 않다면
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(
                    S03_DATA_OBJECT.Instance.GET_MESSAGE(408),
                    Color.red);
            }

        }
        else if (5 == currChatType)
        {
            // Guild membership is judged the same way by mGuildName; without one, message 409 is
            // shown.
            if (!string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildName))
            {
                // 길드에 가입되어 있다면..
                sendChat(
                    currChatType,
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName,
                    InputChat.value);
            }
            else
            {
                // 길드에 가입되어 있지 않다면
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(
                    S03_DATA_OBJECT.Instance.GET_MESSAGE(409),
                    Color.red);
            }

        }
        else
        {
            sendChat(
                currChatType,
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName,
                InputChat.value);
        }
    }

    /// <summary>
    /// Updates only the collapsed view (both labels and the small bubble) and leaves the scroll
    /// view list untouched.
    /// </summary>
    public void SetChat(int chatType, string nickName, string chat)
    {
        setNickNameLabel(nickName);
        setChatContentLabel(chat);

        setSmallChatItem(chatType, nickName, chat);
    }

    /// <summary>
    /// 대화 수신시
    /// </summary>
    public void ReceieveChat(int chatType, string userNickName, string message)
    {
        // Incoming messages go only to the scroll view; the collapsed labels change only through
        // SetChat.
        if (null != ScrollView)
        {
            ScrollView.ReceiveChat(chatType, userNickName, message);
        }
    }

    public void Reset()
    {
        // Clears the list first, and then reset() also re-initializes the scroll view and restores
        // the default layout and type.
        if (null != ScrollView)
        {
            ScrollView.ClearChatList();
        }
        reset();
    }

    #region Privates

    /// <summary>
    /// Text passes through SwapBadLANGUAGE before it is added to the list; the input is cleared
    /// even when ScrollView is null.
    /// </summary>
    private void sendChat(int chatType, string userNickName, string userChat)
    {
        if (null != ScrollView)
        {
            ScrollView.AddListViewItem(chatType, userNickName, S03_DATA_OBJECT.Instance.SwapBadLANGUAGE(userChat));
        }

        if (null != InputChat)
        {
            InputChat.value = string.Empty;
        }
    }

    private void activeEmotionRoot(bool isActive)
    {
        if (null != EmotionRoot)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, EmotionRoot);
        }

        if (null != EmotionVisibleBtn)
        {
            Vector3 vTempPos = EmotionVisibleBtn.transform.localPosition;
            // Scale is read from the button's tweenTarget so that only its y component changes and
            // x and z are kept.
            Vector3 vTempScale = EmotionVisibleBtn.GetComponent<UIButton>().tweenTarget.transform.localScale;

            if (isActive)
            {
                // Expanded layout puts the button at y -115, flips its tween target vertically
                // with scale y -1, and sizes the background to 396x180. The collapsed layout uses
                // y -250, scale 1 and 396x40.
                vTempPos.y = -115.0f;
                vTempScale.y = -1.0f;

                if (null != BgSpr)
                {
                    BgSpr.SetDimensions(396, 180);
                }
            }
            else
            {
                vTempPos.y = -250.0f;
                vTempScale.y = 1.0f;

                if (null != BgSpr)
                {
                    BgSpr.SetDimensions(396, 40);
                }
            }

            EmotionVisibleBtn.transform.localPosition = vTempPos;
            EmotionVisibleBtn.GetComponent<UIButton>().tweenTarget.transform.localScale = vTempScale;

        }


        // The one-line labels are visible only while collapsed, and the input root only while
        // expanded.
        setActiveOneLineChat(!isActive);
        setActiveChatRoot(isActive);

        changeScrollViewClipSize(isActive);
        activeChatCategoryRoot(isActive);
    }

    /// <summary>
    /// 최근 대화 라인 표시 비트 임시 사용
    /// </summary>
    private void setActiveOneLineChat(bool isActive)
    {
        if (null != ChatNickName)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ChatNickName.gameObject);
        }
        if (null != ChatContetnt)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ChatContetnt.gameObject);
        }
    }

    private void setActiveChatRoot(bool isActive)
    {
        if (null != ChatInputRoot)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ChatInputRoot);
        }
    }

    private void setChatEnableBtns(int chatType)
    {
        if (null == ChatTypeBtnBGs)
        {
            return;
        }

        // Switching category empties the list before the highlight changes, so messages from the
        // previous category are not kept. If ChatTypeBtnBGs is null, the method returns earlier
        // and this clear is skipped too.
        if (null != ScrollView)
        {
            ScrollView.ClearChatList();
            ScrollView.ResetFresh();
        }

        for (int i = 0; i < ChatTypeBtnBGs.Length; i++)
        {
            // Only the background at the matching index is active; an index outside the array
            // leaves all of them inactive.
            if (chatType == i)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ChatTypeBtnBGs[i].gameObject);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ChatTypeBtnBGs[i].gameObject);
            }
        }
    }
    private void activeChatCategoryRoot(bool isActive)
    {
        if (null != ChatCategoryRoot)
        {
            Vector3 vTempPosition = ChatCategoryRoot.transform.localPosition;

            if (isActive)
            {
                // The category root is only moved, never hidden: y -320 when expanded and y -460
                // when collapsed, with x fixed at -275.
                vTempPosition = new Vector3(-275.0f, -320.0f, 0.0f);
            }
            else
            {
                vTempPosition = new Vector3(-275.0f, -460.0f, 0.0f);
            }

            ChatCategoryRoot.transform.localPosition = vTempPosition;
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ChatCategoryRoot);
        }
    }

    /// <summary>
    /// 대상 라벨을 표시합니다.
    /// </summary>
    private void setNickNameLabel(string nickName)
    {
        if (null != ChatNickName)
        {
            UtilitySetting.SET_LABEL(ChatNickName, nickName, Color.white);
        }
    }

    /// <summary>
    /// 채팅 대사를 표시합니다.
    /// </summary>
    private void setChatContentLabel(string chatContent)
    {
        if (null != ChatContetnt)
        {
            UtilitySetting.SET_LABEL(ChatContetnt, chatContent, Color.white);
        }
    }

    private void changeScrollViewClipSize(bool isActive)
    {
        if (null == ScrollView)
        {
            return;
        }

        // The panel's clip region is saved before the scroll view is toggled and written back
        // afterwards, so it keeps the same value across activation.
        Vector4 vTempRegion = ScrollView.GetComponent<UIPanel>().baseClipRegion;

        if (null != smallChatItem)
        {
            // The small bubble and the scroll view are shown in opposite states, with the bubble
            // only in the collapsed view.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(!isActive, smallChatItem.gameObject);
        }

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ScrollView.gameObject);
        ScrollView.GetComponent<UIPanel>().baseClipRegion = vTempRegion;

        ScrollView.ListView.Refresh();
    }

    /// <summary>
    /// 작은 채팅 버블UI의 내용을 변경합니다.
    /// </summary>
    private void setSmallChatItem(int chatType, string userNickName, string userChat)
    {
        if (null != smallChatItem)
        {
            smallChatItem.SetChatData(chatType, userNickName, userChat, chatType);
        }
    }

    /// <summary>
    /// 초기화 시 화면에서의 배치~
    /// </summary>
    private void reset()
    {
        if (null != ScrollView)
        {
            ScrollView.Initialize();
        }
        
        // Collapses the panel before selecting a category, then sets type 2 to match what
        // OnClickAllChatBtn would set for button 0.
        activeEmotionRoot(false);
        setChatEnableBtns(0);

        currChatType = 2;
    }

    #endregion Privates
}
