/*
 * Drives a chat panel with seven channel tabs, a nickname field, a message field and a scrolling
 * message list. Initialize writes the tab captions, clears every tab highlight, sets the selected
 * channel to -1 and hides the panel. Nothing can be sent until a tab click calls
 * setMenuSelectBgActive. Sending reads the message text and takes the typed nickname, or else the
 * current avatar's name. It passes them to SetChat, which filters the text, appends it to the
 * scroll view under the given channel and empties the input.
 */
using UnityEngine;

public class UIChat : UIObj
{
    public UILabel[] ChatMenu;
    public UISprite[] ChatMenuSelectBgSpr;
    public UIInput InputNickName;
    public UIInput InputChat;
    public Color[] ChatColor;
    public UILabel ChatTitleLabel;
    public UILabel ChatNickNameLabel;
    public UILabel ChatBtnLabel;
    public UIChatScrollView ChatScrollView;

    /// <summary>
    /// -1 after reset means no tab has been chosen yet; sending is skipped until a tab is chosen.
    /// </summary>
    private int currChattingType = 0;

    #region Public Function

    public void OnClickNotiChatting()
    {
        setMenuSelectBgActive(0);
    }

    public void OnClickAllChatting()
    {
        setMenuSelectBgActive(1);
    }

    public void OnClickNormalChatting()
    {
        setMenuSelectBgActive(2);
    }

    public void OnClickPartyChatting()
    {
        setMenuSelectBgActive(3);
    }

    public void OnClickGuildChatting()
    {
        setMenuSelectBgActive(4);
    }

    public void OnClickWisperChatting()
    {
        setMenuSelectBgActive(5);
    }

    public void OnClickShoutChatting()
    {
        setMenuSelectBgActive(6);
    }

    /// <summary>
    /// Any of three guards stops the send: no input field, empty text, or no channel picked since
    /// reset. Example: after Initialize alone currChattingType is -1, so a send does nothing until
    /// a tab button is pressed.
    /// </summary>
    public void OnClickSendChatting()
    {
        if(null == InputChat)
            return;

        if(string.IsNullOrEmpty(InputChat.value))
            return;

        if(currChattingType < 0)
            return;

        // A non-empty nickname field overrides the avatar name; otherwise the name comes from the
        // avatar at UtilitySetting.CURR_AVATAR_INDEX in the global avatar list.
        if(!string.IsNullOrEmpty(InputNickName.value))
            SetChat(currChattingType, InputNickName.value, InputChat.value);
        else
            SetChat(currChattingType, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName, InputChat.value);
    }

    public void OnClickBtnExit()
    {
        DeActivateUI();
    }
    /// <summary>
    /// Also records chatType as the current channel, so a caller that adds a message of another
    /// type changes which channel later sends use. When ChatScrollView is missing, neither the
    /// channel nor the list changes, but the input is still cleared.
    /// </summary>
    public void SetChat(int chatType, string userNickName, string userChat)
    {
        if(null != ChatScrollView)
        {
            currChattingType = chatType;
            ChatScrollView.AddListViewItem(currChattingType, userNickName, S03_DATA_OBJECT.Instance.SwapBadLANGUAGE(userChat));
        }

        #region HISTORY

        if(null != InputChat)
        {
            InputChat.value = string.Empty;
        }

        #endregion
    }
    #endregion // Public Function

    #region Private Function

    /// <summary>
    /// reset runs before base.Initialize, so the captions, highlights and scroll view are prepared
    /// and the panel is hidden before the base step runs.
    /// </summary>
    public override void Initialize(int depth)
    {
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);
        reset();
        base.Initialize(depth);
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    public override void ActivateUI()
    {
        setactivate(true);
        base.ActivateUI();
    }

    public override void DeActivateUI()
    {
        setactivate(false);
        base.DeActivateUI();
    }

    /// <summary>
    /// Indexes ChatMenu and ChatColor directly at 0 to 6, so both arrays need at least seven
    /// entries; only null label elements are skipped, not short arrays.
    /// </summary>
    void setMenuUILabel()
    {
        if(null != ChatTitleLabel)
        {
            UtilitySetting.SET_LABEL(ChatTitleLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(262), Color.white);
        }

        if(null != ChatMenu[0])
        {
            UtilitySetting.SET_LABEL(ChatMenu[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(219), ChatColor[0]);
        }

        if(null != ChatMenu[1])
        {
            UtilitySetting.SET_LABEL(ChatMenu[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(128), ChatColor[1]);
        }

        if(null != ChatMenu[2])
        {
            UtilitySetting.SET_LABEL(ChatMenu[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(259), ChatColor[2]);
        }

        if(null != ChatMenu[3])
        {
            UtilitySetting.SET_LABEL(ChatMenu[3], S03_DATA_OBJECT.Instance.GET_MESSAGE(116), ChatColor[3]);
        }

        if(null != ChatMenu[4])
        {
            UtilitySetting.SET_LABEL(ChatMenu[4], S03_DATA_OBJECT.Instance.GET_MESSAGE(104), ChatColor[4]);
        }

        if(null != ChatMenu[5])
        {
            UtilitySetting.SET_LABEL(ChatMenu[5], S03_DATA_OBJECT.Instance.GET_MESSAGE(260), ChatColor[5]);
        }

        if(null != ChatMenu[6])
        {
            UtilitySetting.SET_LABEL(ChatMenu[6], S03_DATA_OBJECT.Instance.GET_MESSAGE(261), ChatColor[6]);
        }

        if(null != ChatNickNameLabel)
        {
            UtilitySetting.SET_LABEL(ChatNickNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(263), Color.white);
        }

        if(null != ChatBtnLabel)
        {
            UtilitySetting.SET_LABEL(ChatBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(264), Color.white);
        }
    }

    /// <summary>
    /// Stores index as the channel even when it lies beyond the sprite array, and shows only the
    /// sprite whose position equals index. Example: index 3 lights sprite 3 and hides all the
    /// others; index 9 on a seven-sprite array hides every sprite but still selects channel 9.
    /// </summary>
    void setMenuSelectBgActive(int index)
    {
        if(null == ChatMenuSelectBgSpr)
            return;

        currChattingType = index;

        for(int i = 0; i < ChatMenuSelectBgSpr.Length; ++i)
        {
            if(i == index)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ChatMenuSelectBgSpr[i].gameObject);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ChatMenuSelectBgSpr[i].gameObject);
            }
        }
    }

    void reset()
    {
        currChattingType = -1;
        setMenuUILabel();

        #region SetMenuBgSpr Visibilty false Initialize

        if(null != ChatMenuSelectBgSpr)
        {
            for(int i = 0; i < ChatMenuSelectBgSpr.Length; ++i)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ChatMenuSelectBgSpr[i].gameObject);
            }
        }

        #endregion

        #region UIChatScrollView Initialize

        if(null != ChatScrollView)
        {
            ChatScrollView.Initialize();
        }

        #endregion

        setactivate(false);
    }
    #endregion // Private Function
}
