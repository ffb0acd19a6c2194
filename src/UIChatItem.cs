/*
 * Renders one chat line. SetChatData stores the item index and channel, then colours the bracketed
 * nickname and the message text with the same channel colour from getCurrChatTypeColor.
 */
using UnityEngine;

public class UIChatItem : MonoBehaviour
{
    public UILabel UserChatNickNameLabel;
    public UILabel UserChatContentLabel;
    public int CurrItemIndex { get; set; }
    public BoxCollider UserNickNameCollider;

    /// <summary>
    /// Starts at -1 until SetChatData stores a channel.
    /// </summary>
    private int currChatType = -1;
    private Color chatColor;

    #region Public Function

    /// <summary>
    /// itemIndex is kept in CurrItemIndex; the nickname label is set before the text label, and
    /// each recomputes the channel colour from chatType.
    /// </summary>
    public void SetChatData(int itemIndex, string userNickName, string userChat, int chatType)
    {
        CurrItemIndex = itemIndex;
        currChatType = chatType;

        setUserNickName(userNickName, chatType);
        setUserChat(userChat, chatType);
    }

    #endregion // Public Function

    #region Private Function

    void setUserNickName(string userNickName, int chatType)
    {
        chatColor = getCurrChatTypeColor(chatType);

        if(null != UserChatNickNameLabel)
        {
            // The nickname gets a leading space and square brackets, e.g. "abc" is shown as "
            // [abc]".
            UtilitySetting.SET_LABEL(UserChatNickNameLabel, " [" + userNickName + "]", chatColor);
        }
    }

    void setUserChat(string userChat, int chatType)
    {
        chatColor = getCurrChatTypeColor(chatType);

        if(null != UserChatContentLabel)
        {
            UtilitySetting.SET_LABEL(UserChatContentLabel, userChat, chatColor);
        }
    }

    /// <summary>
    /// Casts the int channel to E_CHATTING_TYPE. Any value with no matching case leaves c as the
    /// default Color with every component zero, including alpha, so that label renders fully
    /// transparent. GUILD and WISPER return the same colour.
    /// </summary>
    Color getCurrChatTypeColor(int chatType)
    {
        Color c = new Color();

        switch((UtilitySetting.E_CHATTING_TYPE)chatType)
        {
            case UtilitySetting.E_CHATTING_TYPE.NOTI:         // 공지(시스템)
                {
                    c = Color.cyan;
                }
                break;
            case UtilitySetting.E_CHATTING_TYPE.ALL:          // 전체
                {
                    c = Color.white;
                }
                break;
            case UtilitySetting.E_CHATTING_TYPE.NORMAL:        // 일반
                {
                    c = new Color(1, 0.5372549f, 0, 1);
                }
                break;
            case UtilitySetting.E_CHATTING_TYPE.PARTY:        // 파티
                {
                    c = new Color(0.023529412f, 0.59607846f, 1f, 1);
                }
                break;
            case UtilitySetting.E_CHATTING_TYPE.GUILD:        // 길드
                {
                    c = new Color(0.57254905f, 0.8156863f, 0.3137255f, 1);
                }
                break;
            case UtilitySetting.E_CHATTING_TYPE.WISPER:       // 귓속말
                {
                    c = new Color(0.57254905f, 0.8156863f, 0.3137255f, 1);
                }
                break;
            case UtilitySetting.E_CHATTING_TYPE.SHOUT:        // 외치기
                {
                    c = new Color(0, 0.56078434f, 0, 1);
                }
                break;
            case UtilitySetting.E_CHATTING_TYPE.SUPER_USER:        // 운영자 채팅
                {
                    c = Color.magenta;
                }
                break;
            default: break;
        }

        return c;
    }

    /// <summary>
    /// Does nothing when UserNickNameCollider is unassigned; otherwise enables or disables it
    /// through UtilitySetting.
    /// </summary>
    void setEnableUserNickNameCollider(bool isActive)
    {
        if(null != UserNickNameCollider)
        {
            UtilitySetting.SET_ENABLE_BOXCOLLIDER(isActive, UserNickNameCollider);
        }
    }

    #endregion // Private Function
}
