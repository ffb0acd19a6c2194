/*
 * Builds and sends the client's chat, quest, community and party request packets over mSocket, and
 * on each Unity frame reads, frames and dispatches incoming server packets to their R_ handlers.
 * Each sender writes a 4-byte command code followed by fixed-size fields. It refuses to run while
 * mSocket is null or a reply is pending, and loops on Socket.Send until every byte is out; a send
 * exception sets mNetworkErrorState and calls Close. The community and party senders then set
 * mWaitForPacketResult, and T_QUEST sets mWaitForItemPacket; either flag blocks later requests
 * that check it. Update collects bytes in mRecvBuffer_1 and splits off each complete
 * length-prefixed packet, and the PACKET_TO_ helpers decode fixed-layout records from that same
 * buffer at an offset the caller gives.
 */
using System;
using System.Net.Sockets;
using UnityEngine;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    /// <summary>
    /// Sends a chat packet: code 36, the chat type, then the message and an avatar name in fixed
    /// 101- and 21-byte text slots. It leaves mWaitForPacketResult unchanged, so chats can follow
    /// one another without waiting for a reply.
    /// </summary>
    public bool T_CHAT(int tChatType, string tChatInfo, string tAvatarName)
    {
        byte[] buffer_1;
        byte[] buffer_2;
        byte[] buffer_3;
        byte[] buffer_4;
        int pts_1;
        int pts_2;
        int pts_3;
        // With no connection nothing is built, and the caller gets false, the same result as a
        // failed send.
        if (mSocket == null)
        {
            return false;
        }
        // A chat is refused while another request awaits its reply, even though T_CHAT itself
        // never sets that flag.
        if (mWaitForPacketResult)
        {
            return false;
        }
        // 130 bytes in all: code at offset 0, type at 4, message at 8 through 108, name at 109
        // through 129. The new array is zero-filled, so any part of a slot the text does not cover
        // goes out as zero bytes.
        buffer_1 = new byte[4 + 4 + 101 + 21];
        buffer_2 = new byte[4];
        buffer_3 = new byte[101];
        buffer_4 = new byte[21];
        pts_2 = 0;
        // BitConverter writes the int in the host's byte order, so the server must read the code
        // in that same order.
        buffer_2 = BitConverter.GetBytes(36);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_2 = BitConverter.GetBytes(tChatType);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        // The message is encoded with Encoding.Default and copied at its encoded length, but the
        // write position then always moves a full 101 bytes. For example, a 3-byte message fills
        // offsets 8 to 10 and leaves 98 zero bytes before the name.
        buffer_3 = System.Text.Encoding.Default.GetBytes(tChatInfo);
        Array.Copy(buffer_3, 0, buffer_1, pts_2, buffer_3.Length);
        pts_2 += 101;
        buffer_4 = System.Text.Encoding.Default.GetBytes(tAvatarName);
        Array.Copy(buffer_4, 0, buffer_1, pts_2, buffer_4.Length);
        pts_2 += 21;
        // pts_1 becomes the number of bytes still to send, and pts_2 is reused as the send offset.
        pts_1 = pts_2;
        pts_2 = 0;
        // Socket.Send may accept fewer bytes than asked, so the loop sends the rest. If the first
        // call takes 100 of 130 bytes, the next call sends 30 bytes starting at offset 100.
        while (pts_1 > 0)
        {
            try
            {
                pts_3 = mSocket.Send(buffer_1, pts_2, pts_1, 0);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                // A send failure is handled as a lost connection; Update reads this flag on frames
                // where mSocket is null.
                mNetworkErrorState = true;
                Close();
                return false;
            }
            pts_1 -= pts_3;
            pts_2 += pts_3;
        }
        return true;
    }
    /// <summary>
    /// Sends an 8-byte quest request: code 37, then tSort. It is also refused while
    /// mWaitForItemPacket is set, and on success it sets that flag instead of mWaitForPacketResult.
    /// A second quest request is then blocked, but the other senders here, which never check
    /// mWaitForItemPacket, are not.
    /// </summary>
    public bool T_QUEST(int tSort)
    {
        byte[] buffer_1;
        byte[] buffer_2;
        int pts_1;
        int pts_2;
        int pts_3;
        if (mSocket == null)
        {
            return false;
        }
        if (mWaitForPacketResult)
        {
            return false;
        }
        // The quest request has its own pending flag, checked after the shared one.
        if (mWaitForItemPacket)
        {
            return false;
        }
        buffer_1 = new byte[2 * 4];
        buffer_2 = new byte[4];
        pts_2 = 0;
        buffer_2 = BitConverter.GetBytes(37);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_2 = BitConverter.GetBytes(tSort);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        pts_1 = pts_2;
        pts_2 = 0;
        while (pts_1 > 0)
        {
            try
            {
                pts_3 = mSocket.Send(buffer_1, pts_2, pts_1, 0);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            pts_1 -= pts_3;
            pts_2 += pts_3;
        }
        // Set only after every byte went out; a failed send returns before this and leaves the
        // flag as it was.
        mWaitForItemPacket = true;
        return true;
    }
    /// <summary>
    /// Sends a 16-byte community request: code 38, tSort, then the target's server index and unique
    /// number. It turns on the UI's server loading sequence before building the packet, so that
    /// sequence is on even when the send fails.
    /// </summary>
    public bool T_COMMUNITY(int tSort, int tObjectServerIndex, int tObjectUniqueNumber)
    {
        byte[] buffer_1;
        byte[] buffer_2;
        int pts_1;
        int pts_2;
        int pts_3;
        if (mSocket == null)
        {
            return false;
        }
        if (mWaitForPacketResult)
        {
            return false;
        }
        // The request is still sent when UIController.Instance is null; only the loading display
        // is skipped.
        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(true);
        }
        // Four ints: code 38 at offset 0, then tSort, server index and unique number at 4, 8 and
        // 12.
        buffer_1 = new byte[4 * 4];
        buffer_2 = new byte[4];
        pts_2 = 0;
        buffer_2 = BitConverter.GetBytes(38);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_2 = BitConverter.GetBytes(tSort);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_2 = BitConverter.GetBytes(tObjectServerIndex);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_2 = BitConverter.GetBytes(tObjectUniqueNumber);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        pts_1 = pts_2;
        pts_2 = 0;
        while (pts_1 > 0)
        {
            try
            {
                pts_3 = mSocket.Send(buffer_1, pts_2, pts_1, 0);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            pts_1 -= pts_3;
            pts_2 += pts_3;
        }
        // Until mWaitForPacketResult is cleared, every sender in this file returns false at its
        // pending-reply check.
        mWaitForPacketResult = true;
        return true;
    }
    /// <summary>
    /// Sends code 39 with the member count, item rule and search rule as three ints, 16 bytes in
    /// all, then marks a reply as pending.
    /// </summary>
    public bool T_PARTY_CREATE(int tMemberNum, int tItemRule, int tSerachRule)
    {
        byte[] buffer_1;
        byte[] buffer_2;
        int pts_1;
        int pts_2;
        int pts_3;
        if (mSocket == null)
        {
            return false;
        }
        if (mWaitForPacketResult)
        {
            return false;
        }
        buffer_1 = new byte[4 * 4];
        buffer_2 = new byte[4];
        pts_2 = 0;
        buffer_2 = BitConverter.GetBytes(39);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_2 = BitConverter.GetBytes(tMemberNum);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_2 = BitConverter.GetBytes(tItemRule);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_2 = BitConverter.GetBytes(tSerachRule);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        pts_1 = pts_2;
        pts_2 = 0;
        while (pts_1 > 0)
        {
            try
            {
                pts_3 = mSocket.Send(buffer_1, pts_2, pts_1, 0);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            pts_1 -= pts_3;
            pts_2 += pts_3;
        }
        mWaitForPacketResult = true;
        return true;
    }
    /// <summary>
    /// Same 16-byte layout and flag handling as T_PARTY_CREATE but with code 40, so on the wire the
    /// two differ only in the code.
    /// </summary>
    public bool T_PARTY_OPTION(int tMemberNum, int tItemRule, int tSerachRule)
    {
        byte[] buffer_1;
        byte[] buffer_2;
        int pts_1;
        int pts_2;
        int pts_3;
        if (mSocket == null)
        {
            return false;
        }
        if (mWaitForPacketResult)
        {
            return false;
        }
        buffer_1 = new byte[4 * 4];
        buffer_2 = new byte[4];
        pts_2 = 0;
        buffer_2 = BitConverter.GetBytes(40);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_2 = BitConverter.GetBytes(tMemberNum);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_2 = BitConverter.GetBytes(tItemRule);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_2 = BitConverter.GetBytes(tSerachRule);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        pts_1 = pts_2;
        pts_2 = 0;
        while (pts_1 > 0)
        {
            try
            {
                pts_3 = mSocket.Send(buffer_1, pts_2, pts_1, 0);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            pts_1 -= pts_3;
            pts_2 += pts_3;
        }
        mWaitForPacketResult = true;
        return true;
    }
    /// <summary>
    /// Sends a bare 4-byte packet holding only code 41, then marks a reply as pending.
    /// </summary>
    public bool T_PARTY_GATHER()
    {
        byte[] buffer_1;
        byte[] buffer_2;
        int pts_1;
        int pts_2;
        int pts_3;
        if (mSocket == null)
        {
            return false;
        }
        if (mWaitForPacketResult)
        {
            return false;
        }
        // Only the command code; this request carries no payload.
        buffer_1 = new byte[1 * 4];
        buffer_2 = new byte[4];
        pts_2 = 0;
        buffer_2 = BitConverter.GetBytes(41);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        pts_1 = pts_2;
        pts_2 = 0;
        while (pts_1 > 0)
        {
            try
            {
                pts_3 = mSocket.Send(buffer_1, pts_2, pts_1, 0);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            pts_1 -= pts_3;
            pts_2 += pts_3;
        }
        mWaitForPacketResult = true;
        return true;
    }
    /// <summary>
    /// Sends the bare 4-byte code 42 and then blocks further requests until the pending-reply flag
    /// is cleared.
    /// </summary>
    public bool T_PARTY_SEARCH()
    {
        byte[] buffer_1;
        byte[] buffer_2;
        int pts_1;
        int pts_2;
        int pts_3;
        if (mSocket == null)
        {
            return false;
        }
        if (mWaitForPacketResult)
        {
            return false;
        }
        buffer_1 = new byte[1 * 4];
        buffer_2 = new byte[4];
        pts_2 = 0;
        buffer_2 = BitConverter.GetBytes(42);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        pts_1 = pts_2;
        pts_2 = 0;
        while (pts_1 > 0)
        {
            try
            {
                pts_3 = mSocket.Send(buffer_1, pts_2, pts_1, 0);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            pts_1 -= pts_3;
            pts_2 += pts_3;
        }
        mWaitForPacketResult = true;
        return true;
    }
    /// <summary>
    /// Sends code 43 followed by the party name in a fixed 21-byte slot, 25 bytes in all. A name
    /// shorter than 21 encoded bytes is padded with zeros by the fresh array.
    /// </summary>
    public bool T_PARTY_ENTER(string tPartyName)
    {
        byte[] buffer_1;
        byte[] buffer_2;
        byte[] buffer_3;
        int pts_1;
        int pts_2;
        int pts_3;
        if (mSocket == null)
        {
            return false;
        }
        if (mWaitForPacketResult)
        {
            return false;
        }
        buffer_1 = new byte[4 + 21];
        buffer_2 = new byte[4];
        buffer_3 = new byte[21];
        pts_2 = 0;
        buffer_2 = BitConverter.GetBytes(43);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_3 = System.Text.Encoding.Default.GetBytes(tPartyName);
        Array.Copy(buffer_3, 0, buffer_1, pts_2, buffer_3.Length);
        // The position moves the whole slot width whatever the encoded length, so the packet stays
        // at exactly 25 bytes.
        pts_2 += 21;
        pts_1 = pts_2;
        pts_2 = 0;
        while (pts_1 > 0)
        {
            try
            {
                pts_3 = mSocket.Send(buffer_1, pts_2, pts_1, 0);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            pts_1 -= pts_3;
            pts_2 += pts_3;
        }
        mWaitForPacketResult = true;
        return true;
    }
    /// <summary>
    /// Bare 4-byte request with code 44, followed by the pending-reply flag.
    /// </summary>
    public bool T_PARTY_MEMBER()
    {
        byte[] buffer_1;
        byte[] buffer_2;
        int pts_1;
        int pts_2;
        int pts_3;
        if (mSocket == null)
        {
            return false;
        }
        if (mWaitForPacketResult)
        {
            return false;
        }
        buffer_1 = new byte[1 * 4];
        buffer_2 = new byte[4];
        pts_2 = 0;
        buffer_2 = BitConverter.GetBytes(44);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        pts_1 = pts_2;
        pts_2 = 0;
        while (pts_1 > 0)
        {
            try
            {
                pts_3 = mSocket.Send(buffer_1, pts_2, pts_1, 0);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            pts_1 -= pts_3;
            pts_2 += pts_3;
        }
        mWaitForPacketResult = true;
        return true;
    }
    /// <summary>
    /// Bare 4-byte request with code 45, followed by the pending-reply flag.
    /// </summary>
    public bool T_PARTY_LEAVE()
    {
        byte[] buffer_1;
        byte[] buffer_2;
        int pts_1;
        int pts_2;
        int pts_3;
        if (mSocket == null)
        {
            return false;
        }
        if (mWaitForPacketResult)
        {
            return false;
        }
        buffer_1 = new byte[1 * 4];
        buffer_2 = new byte[4];
        pts_2 = 0;
        buffer_2 = BitConverter.GetBytes(45);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        pts_1 = pts_2;
        pts_2 = 0;
        while (pts_1 > 0)
        {
            try
            {
                pts_3 = mSocket.Send(buffer_1, pts_2, pts_1, 0);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            pts_1 -= pts_3;
            pts_2 += pts_3;
        }
        mWaitForPacketResult = true;
        return true;
    }
    /// <summary>
    /// Sends code 46 and an avatar name in a 21-byte slot, the same 25-byte layout as
    /// T_PARTY_ENTER.
    /// </summary>
    public bool T_PARTY_BANISH(string tAvatarName)
    {
        byte[] buffer_1;
        byte[] buffer_2;
        byte[] buffer_3;
        int pts_1;
        int pts_2;
        int pts_3;
        if (mSocket == null)
        {
            return false;
        }
        if (mWaitForPacketResult)
        {
            return false;
        }
        buffer_1 = new byte[4 + 21];
        buffer_2 = new byte[4];
        buffer_3 = new byte[21];
        pts_2 = 0;
        buffer_2 = BitConverter.GetBytes(46);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_3 = System.Text.Encoding.Default.GetBytes(tAvatarName);
        Array.Copy(buffer_3, 0, buffer_1, pts_2, buffer_3.Length);
        pts_2 += 21;
        pts_1 = pts_2;
        pts_2 = 0;
        while (pts_1 > 0)
        {
            try
            {
                pts_3 = mSocket.Send(buffer_1, pts_2, pts_1, 0);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            pts_1 -= pts_3;
            pts_2 += pts_3;
        }
        mWaitForPacketResult = true;
        return true;
    }
    /// <summary>
    /// Sends code 47 with an avatar name in the same 25-byte layout; only the code tells it apart
    /// from T_PARTY_BANISH on the wire.
    /// </summary>
    public bool T_PARTY_SUMMON(string tAvatarName)
    {
        byte[] buffer_1;
        byte[] buffer_2;
        byte[] buffer_3;
        int pts_1;
        int pts_2;
        int pts_3;
        if (mSocket == null)
        {
            return false;
        }
        if (mWaitForPacketResult)
        {
            return false;
        }
        buffer_1 = new byte[4 + 21];
        buffer_2 = new byte[4];
        buffer_3 = new byte[21];
        pts_2 = 0;
        buffer_2 = BitConverter.GetBytes(47);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_3 = System.Text.Encoding.Default.GetBytes(tAvatarName);
        Array.Copy(buffer_3, 0, buffer_1, pts_2, buffer_3.Length);
        pts_2 += 21;
        pts_1 = pts_2;
        pts_2 = 0;
        while (pts_1 > 0)
        {
            try
            {
                pts_3 = mSocket.Send(buffer_1, pts_2, pts_1, 0);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            pts_1 -= pts_3;
            pts_2 += pts_3;
        }
        mWaitForPacketResult = true;
        return true;
    }
    /// <summary>
    /// Sends code 48 and tZoneNumber as two ints, 8 bytes, then waits on mWaitForPacketResult like
    /// the other party senders.
    /// </summary>
    public bool T_PARTY_SUMMON_ANSWER(int tZoneNumber)
    {
        byte[] buffer_1;
        byte[] buffer_2;
        int pts_1;
        int pts_2;
        int pts_3;
        if (mSocket == null)
        {
            return false;
        }
        if (mWaitForPacketResult)
        {
            return false;
        }
        buffer_1 = new byte[2 * 4];
        buffer_2 = new byte[4];
        pts_2 = 0;
        buffer_2 = BitConverter.GetBytes(48);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        buffer_2 = BitConverter.GetBytes(tZoneNumber);
        Array.Copy(buffer_2, 0, buffer_1, pts_2, 4);
        pts_2 += 4;
        pts_1 = pts_2;
        pts_2 = 0;
        while (pts_1 > 0)
        {
            try
            {
                pts_3 = mSocket.Send(buffer_1, pts_2, pts_1, 0);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            pts_1 -= pts_3;
            pts_2 += pts_3;
        }
        mWaitForPacketResult = true;
        return true;
    }
    /// <summary>
    /// Runs once per Unity frame to keep the connection alive and drain incoming data. With no
    /// socket it only reports a network error in scene 7. Otherwise it sends T_CHECK every 60
    /// seconds and polls without blocking. It then appends whatever arrived to mRecvBuffer_1 and
    /// hands each complete packet to its R_ handler before shifting the leftover bytes to the
    /// front.
    /// </summary>
    void Update()
    {
        int pts_1;
        byte[] buffer_1;
        if (mSocket == null)
        {
            // While mSocket stays null and the error flag stays set in scene 7, the flag and the
            // red message are set again on every frame. In other scenes a missing socket is
            // silently ignored.
            if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
            {
                if (mNetworkErrorState)
                {
                    UtilitySetting.IsNetWorkSocketNull = true;
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("네트워크 통신 중 에러가 발생하여 게임을 다시 시작 합니다.", Color.red);
                }
            }
            return;
        }
        // Scratch space for reading the length and type ints out of the receive buffer.
        buffer_1 = new byte[4];
        // The countdown is in seconds, because Time.deltaTime is the frame's elapsed time. At 60
        // frames per second it falls by about 0.0167 per frame and passes zero after about a
        // minute.
        mPostTimeForCheckPacket -= Time.deltaTime;
        if (mPostTimeForCheckPacket < 0)
        {
            // Reset before T_CHECK, so the next check comes 60 seconds later whether or not this
            // one succeeds.
            mPostTimeForCheckPacket = 60 * 1;
            T_CHECK();
            // mSocket is read again because it can be null after T_CHECK returns, and the polling
            // below needs a socket.
            if (mSocket == null)
            {
                return;
            }
        }
        try
        {
            // A zero timeout makes Poll return at once. It reports readable both when data is
            // waiting and when the peer has closed, and the Receive below tells these apart.
            if (mSocket.Poll(0, SelectMode.SelectRead))
            {
                try
                {
                    // New bytes go after those already held, limited to the space left in a
                    // 100000-byte window. The framing below rejects packets over 100000 bytes and
                    // stops only when less than one packet is buffered. So fewer than 100000 bytes
                    // remain afterwards, and the count asked for here is never zero.
                    pts_1 = mSocket.Receive(mRecvBuffer_1, mRecvSize, 100000 - mRecvSize, 0);
                    // Zero bytes after a readable poll means the server closed the connection, so
                    // it is handled as a network error.
                    if (pts_1 < 1)
                    {
                        mNetworkErrorState = true;
                        Close();
                        return;
                    }
                    // mRecvSize counts the valid bytes at the front of mRecvBuffer_1 and carries a
                    // partial packet over between frames.
                    mRecvSize += pts_1;
                    // Each pass handles one packet, and four bytes are needed before its length
                    // can be read. Several packets that arrived together are all handled in this
                    // same frame.
                    while (mRecvSize >= 4)
                    {
                        int pts_2;
                        int pts_3;
                        Array.Copy(mRecvBuffer_1, 0, buffer_1, 0, 4);
                        // The first int is the packet's total length, including the 8 bytes of
                        // length and type. Anything below 8 or above 100000 cannot be framed and
                        // ends the connection.
                        pts_2 = BitConverter.ToInt32(buffer_1, 0);
                        if ((pts_2 < 8) || (pts_2 > 100000))
                        {
                            mNetworkErrorState = true;
                            Close();
                            return;
                        }
                        // For a partial packet, stop and keep the bytes until a later frame brings
                        // the rest; for example, a length of 120 with 50 bytes buffered waits.
                        if (mRecvSize < pts_2)
                        {
                            break;
                        }
                        Array.Copy(mRecvBuffer_1, 4, buffer_1, 0, 4);
                        // The second int picks the handler. The packet is still at the front of
                        // mRecvBuffer_1 while its handler runs, and is removed only after the
                        // handler returns.
                        pts_3 = BitConverter.ToInt32(buffer_1, 0);
                        if (0 == pts_3)
                        {
                            R_ERROR_MESSAGE();
                        }
                        else if (1 == pts_3)
                        {
                            R_PLAYER_NUM_INFO();
                        }
                        else if (2 == pts_3)
                        {
                            R_LOAD_OK();
                        }
                        else if (3 == pts_3)
                        {
                            R_CREATE_AVATAR_OK();
                        }
                        else if (4 == pts_3)
                        {
                            R_DELETE_AVATAR_OK();
                        }
                        else if (5 == pts_3)
                        {
                            R_ZONE_1_OK();
                        }
                        else if (6 == pts_3)
                        {
                            R_ZONE_2_OK();
                        }
                        else if (7 == pts_3)
                        {
                            R_INSERT_AVATAR_OBJECT();
                        }
                        else if (8 == pts_3)
                        {
                            R_INSERT_NPC_OBJECT();
                        }
                        else if (9 == pts_3)
                        {
                            R_INSERT_MONSTER_OBJECT();
                        }
                        else if (10 == pts_3)
                        {
                            R_INSERT_ITEM_OBJECT();
                        }
                        else if (11 == pts_3)
                        {
                            R_DELETE_AVATAR_OBJECT();
                        }
                        else if (12 == pts_3)
                        {
                            R_DELETE_NPC_OBJECT();
                        }
                        else if (13 == pts_3)
                        {
                            R_DELETE_MONSTER_OBJECT();
                        }
                        else if (14 == pts_3)
                        {
                            R_DELETE_ITEM_OBJECT();
                        }
                        else if (15 == pts_3)
                        {
                            R_INVALID_T_G_ACTION_INFO_1();
                        }
                        else if (16 == pts_3)
                        {
                            R_G_ACTION_INFO_OK();
                        }
                        else if (17 == pts_3)
                        {
                            R_OBJECT_INVINCIBILITY_INFO();
                        }
                        else if (18 == pts_3)
                        {
                            R_OBJECT_LIFE_INFO();
                        }
                        else if (19 == pts_3)
                        {
                            R_OBJECT_MANA_INFO();
                        }
                        else if (20 == pts_3)
                        {
                            R_OBJECT_SKILL_BUFF_INFO();
                        }
                        else if (21 == pts_3)
                        {
                            R_HIT_INFO();
                        }
                        else if (22 == pts_3)
                        {
                            R_EXPERIENCE_INFO();
                        }
                        else if (23 == pts_3)
                        {
                            R_OBJECT_PET_EXPERIENCE_INFO();
                        }
                        else if (24 == pts_3)
                        {
                            R_STAT_POINT();
                        }
                        else if (25 == pts_3)
                        {
                            R_SKILL_POINT();
                        }
                        else if (26 == pts_3)
                        {
                            R_OBJECT_LEVEL_INFO();
                        }
                        else if (27 == pts_3)
                        {
                            R_REVIVE_TIME();
                        }
                        else if (28 == pts_3)
                        {
                            R_USE_STAT_POINT_OK();
                        }
                        else if (29 == pts_3)
                        {
                            R_SKILL_INFO();
                        }
                        else if (30 == pts_3)
                        {
                            R_USE_SKILL_POINT_OK();
                        }
                        else if (31 == pts_3)
                        {
                            R_OBJECT_OUTLAW_INFO();
                        }
                        else if (32 == pts_3)
                        {
                            R_OUTLAW_STATE_OK();
                        }
                        else if (33 == pts_3)
                        {
                            R_AUTO_RECOVERY_RATIO_OK();
                        }
                        else if (34 == pts_3)
                        {
                            R_INVENTORY_INFO();
                        }
                        else if (35 == pts_3)
                        {
                            R_EQUIP_INFO();
                        }
                        else if (36 == pts_3)
                        {
                            R_TRADE_INFO();
                        }
                        else if (37 == pts_3)
                        {
                            R_ITEM_HOTKEY_INFO();
                        }
                        else if (38 == pts_3)
                        {
                            R_USE_ITEM_HOTKEY_OK();
                        }
                        else if (39 == pts_3)
                        {
                            R_SET_ITEM_HOTKEY_OK();
                        }
                        else if (40 == pts_3)
                        {
                            R_SKILL_HOTKEY_INFO();
                        }
                        else if (41 == pts_3)
                        {
                            R_SET_SKILL_HOTKEY_OK();
                        }
                        else if (43 == pts_3)
                        {
                            R_SET_COMMUNITY_OPTION_INFO_OK();
                        }
                        else if (44 == pts_3)
                        {
                            R_SET_AUTO_HUNT_INFO_OK();
                        }
                        else if (45 == pts_3)
                        {
                            R_POTION_STAT_INFO();
                        }
                        else if (46 == pts_3)
                        {
                            R_USE_INVENTORY_ITEM_OK();
                        }
                        else if (47 == pts_3)
                        {
                            R_INVENTORY_TO_WORLD_OK();
                        }
                        else if (48 == pts_3)
                        {
                            R_OBJECT_EQUIP_INFO();
                        }
                        else if (49 == pts_3)
                        {
                            R_INVENTORY_TO_EQUIP_OK();
                        }
                        else if (50 == pts_3)
                        {
                            R_EQUIP_TO_INVENTORY_OK();
                        }
                        else if (51 == pts_3)
                        {
                            R_INVENTORY_TO_TRADE_OK();
                        }
                        else if (52 == pts_3)
                        {
                            R_TRADE_TO_INVENTORY_OK();
                        }
                        else if (53 == pts_3)
                        {
                            R_INVENTORY_TO_SHOP_OK();
                        }
                        else if (54 == pts_3)
                        {
                            R_SHOP_TO_INVENTORY_OK();
                        }
                        else if (55 == pts_3)
                        {
                            R_SHOP_GOLD_INFO_OK();
                        }
                        else if (56 == pts_3)
                        {
                            R_SHOP_SILVER_INFO_OK();
                        }
                        else if (57 == pts_3)
                        {
                            R_WORLD_INFO_OK();
                        }
                        else if (58 == pts_3)
                        {
                            R_ITEM_IMPROVE_OK();
                        }
                        else if (59 == pts_3)
                        {
                            R_ITEM_LEVEL_UP_OK();
                        }
                        else if (60 == pts_3)
                        {
                            R_ITEM_MELT_OK();
                        }
                        else if (61 == pts_3)
                        {
                            R_ITEM_SOCKET_OK();
                        }
                        else if (62 == pts_3)
                        {
                            R_CHAT_INFO();
                        }
                        else if (63 == pts_3)
                        {
                            R_QUEST_INFO();
                        }
                        else if (64 == pts_3)
                        {
                            R_OBJECT_COMMUNITY_INFO();
                        }
                        else if (65 == pts_3)
                        {
                            R_COMMUNITY_OK();
                        }
                        else if (66 == pts_3)
                        {
                            R_FRIEND_INFO();
                        }
                        else if (67 == pts_3)
                        {
                            R_LOGIN_INFO();
                        }
                        else if (68 == pts_3)
                        {
                            R_LOGOUT_INFO();
                        }
                        else if (69 == pts_3)
                        {
                            R_GATHER_TIME_INFO();
                        }
                        else if (70 == pts_3)
                        {
                            R_OBJECT_PARTY_INFO();
                        }
                        else if (71 == pts_3)
                        {
                            R_PARTY_MEMBER_INFO();
                        }
                        else if (72 == pts_3)
                        {
                            R_PARTY_CREATE_OK();
                        }
                        else if (73 == pts_3)
                        {
                            R_PARTY_OPTION_OK();
                        }
                        else if (74 == pts_3)
                        {
                            R_PARTY_GATHER_OK();
                        }
                        else if (75 == pts_3)
                        {
                            R_PARTY_SEARCH_OK();
                        }
                        else if (76 == pts_3)
                        {
                            R_PARTY_ENTER_OK();
                        }
                        else if (77 == pts_3)
                        {
                            R_PARTY_MEMBER_OK();
                        }
                        else if (78 == pts_3)
                        {
                            R_PARTY_LEAVE_OK();
                        }
                        else if (79 == pts_3)
                        {
                            R_PARTY_BANISH_OK();
                        }
                        else if (80 == pts_3)
                        {
                            R_PARTY_SUMMON_OK();
                        }
                        else if (81 == pts_3)
                        {
                            R_PARTY_SUMMON_ASK();
                        }
                        else
                        {
                            // Any type with no branch, including 42 and anything above 81, is
                            // handled as a protocol error. It closes the connection and stops
                            // processing the rest of the buffer.
                            mNetworkErrorState = true;
                            Close();
                            return;
                        }
                        // Moves the leftover bytes to the front through mRecvBuffer_2. For
                        // example, with 150 bytes held and a 120-byte packet, the 30 bytes at
                        // offset 120 end up at offset 0.
                        if ((mRecvSize - pts_2) > 0)
                        {
                            Array.Copy(mRecvBuffer_1, pts_2, mRecvBuffer_2, 0, mRecvSize - pts_2);
                            Array.Copy(mRecvBuffer_2, 0, mRecvBuffer_1, 0, mRecvSize - pts_2);
                        }
                        // mRecvSize drops by the packet length in either case, reaching 0 when the
                        // buffer held exactly one packet.
                        mRecvSize -= pts_2;
                    }
                }
                catch (System.Exception ex1)
                {
                    // An exception from Receive or from any handler is handled like a dropped
                    // connection.
                    ex1.ToString();
                    mNetworkErrorState = true;
                    Close();
                    return;
                }
            }
        }
        catch (System.Exception ex)
        {
            // Catches exceptions thrown by Poll itself, with the same error flag and Close.
            ex.ToString();
            mNetworkErrorState = true;
            Close();
        }
    }
    /// <summary>
    /// Decodes a member record from mRecvBuffer_1, starting at tRecvDataIndex, into
    /// mG_MEMBER_INFO_FOR_PACKET and returns the offset just past it. The layout is an int ID type,
    /// a 101-byte ID, then four ints: block type, block info, admin state and gold. Then come 50
    /// mailbox entries of 108 bytes each: int time, 31-byte title, 61-byte content and three ints.
    /// The record is 121 + 50 × 108 = 5521 bytes, so a start of 8 returns 5529.
    /// </summary>
    private int PACKET_TO_G_MEMBER_INFO(int tRecvDataIndex)
    {
        byte[] buffer_1;
        byte[] buffer_2;
        byte[] buffer_3;
        byte[] buffer_4;
        int pts_1;
        buffer_1 = new byte[4];
        // Scratch buffers sized to the fixed text fields: 31-byte title, 61-byte content (2 × 25 +
        // 11) and 101-byte ID.
        buffer_2 = new byte[1 * 31];
        buffer_3 = new byte[2 * 25 + 1 * 11];
        buffer_4 = new byte[1 * 101];
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
        mG_MEMBER_INFO_FOR_PACKET.mIDType = BitConverter.ToInt32(buffer_1, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_4, 0, 1 * 101);
        // Text fields are decoded over their full width with Encoding.Default, the same encoding
        // the senders use, and then passed through GET_VALID_STRING.
        mG_MEMBER_INFO_FOR_PACKET.mID = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(buffer_4, 0, buffer_4.Length));
        tRecvDataIndex += 1 * 101;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
        mG_MEMBER_INFO_FOR_PACKET.mBlockType = BitConverter.ToInt32(buffer_1, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
        mG_MEMBER_INFO_FOR_PACKET.mBlockInfo = BitConverter.ToInt32(buffer_1, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
        mG_MEMBER_INFO_FOR_PACKET.mAdminState = BitConverter.ToInt32(buffer_1, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
        mG_MEMBER_INFO_FOR_PACKET.mGoldMoney = BitConverter.ToInt32(buffer_1, 0);
        tRecvDataIndex += 4;
        // Exactly 50 entries are read whatever the data. So mMailboxInfo must hold at least 50
        // elements, and the caller must make sure the buffer holds the whole record.
        for (pts_1 = 0; pts_1 < 50; pts_1++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
            mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[pts_1].mTime = BitConverter.ToInt32(buffer_1, 0);
            tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_2, 0, 1 * 31);
            mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[pts_1].mTitle = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(buffer_2, 0, buffer_2.Length));
            tRecvDataIndex += 1 * 31;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_3, 0, 2 * 25 + 1 * 11);
            mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[pts_1].mContent = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(buffer_3, 0, buffer_3.Length));
            tRecvDataIndex += 2 * 25 + 1 * 11;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
            mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[pts_1].mIndex = BitConverter.ToInt32(buffer_1, 0);
            tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
            mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[pts_1].mQuantity = BitConverter.ToInt32(buffer_1, 0);
            tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
            mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[pts_1].mPeriod = BitConverter.ToInt32(buffer_1, 0);
            tRecvDataIndex += 4;
        }
        return tRecvDataIndex;
    }
    /// <summary>
    /// Reads 300 entries of four ints (shop index, shop type, item index, gold money) into
    /// mG_SHOP_GOLD_INFO_FOR_PACKET and returns the offset past them. Each entry is 16 bytes, 4800
    /// in all, and mShopGoldInfo needs at least 300 elements.
    /// </summary>
    private int PACKET_TO_G_SHOP_GOLD_INFO(int tRecvDataIndex)
    {
        byte[] buffer_1;
        int pts_1;
        buffer_1 = new byte[4];
        for (pts_1 = 0; pts_1 < 300; pts_1++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
            mG_SHOP_GOLD_INFO_FOR_PACKET.mShopGoldInfo[pts_1].mShopIndex = BitConverter.ToInt32(buffer_1, 0);
            tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
            mG_SHOP_GOLD_INFO_FOR_PACKET.mShopGoldInfo[pts_1].mShopType = BitConverter.ToInt32(buffer_1, 0);
            tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
            mG_SHOP_GOLD_INFO_FOR_PACKET.mShopGoldInfo[pts_1].mItemIndex = BitConverter.ToInt32(buffer_1, 0);
            tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
            mG_SHOP_GOLD_INFO_FOR_PACKET.mShopGoldInfo[pts_1].mGoldMoney = BitConverter.ToInt32(buffer_1, 0);
            tRecvDataIndex += 4;
        }
        return tRecvDataIndex;
    }
    /// <summary>
    /// Same walk as the gold table but with three ints per entry and no money field: 300 × 12 =
    /// 3600 bytes, so an index of 8 comes back as 3608. mShopSilverInfo needs at least 300
    /// elements.
    /// </summary>
    private int PACKET_TO_G_SHOP_SILVER_INFO(int tRecvDataIndex)
    {
        byte[] buffer_1;
        int pts_1;
        buffer_1 = new byte[4];
        for (pts_1 = 0; pts_1 < 300; pts_1++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
            mG_SHOP_SILVER_INFO_FOR_PACKET.mShopSilverInfo[pts_1].mShopIndex = BitConverter.ToInt32(buffer_1, 0);
            tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
            mG_SHOP_SILVER_INFO_FOR_PACKET.mShopSilverInfo[pts_1].mShopType = BitConverter.ToInt32(buffer_1, 0);
            tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, buffer_1, 0, 4);
            mG_SHOP_SILVER_INFO_FOR_PACKET.mShopSilverInfo[pts_1].mItemIndex = BitConverter.ToInt32(buffer_1, 0);
            tRecvDataIndex += 4;
        }
        return tRecvDataIndex;
    }
}
