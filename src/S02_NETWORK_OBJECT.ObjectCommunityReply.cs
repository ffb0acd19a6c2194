/*
 * Reads a community-info reply from the receive buffer and copies it into the matching player's
 * avatar info. Fields are read in fixed order from offset 8: two ints identifying the player, four
 * community ids, a 21-byte name and three float coordinates. The player is found by scanning 300
 * slots for a valid entry matching both ids. On a match, the avatar info is overwritten and an
 * active trade UI is given the second community id. A reply with no matching player changes
 * nothing.
 */
using System;
using System.Net.Sockets;
using System.Text;
using UnityEngine;

public partial class S02_NETWORK_OBJECT : MonoBehaviour 
{
    private void R_OBJECT_COMMUNITY_INFO()
    {
        int parsingIndex;
        // One 4-byte scratch array is reused for every int and float field. BitConverter reads it
        // in the machine's byte order.
        byte[] tmpGlobalIndex = new byte[4];
        // The name field always takes exactly 21 bytes of the packet.
        byte[] messageLength = new byte[21];

        parsingIndex = 8;                                           // dymyHeader(4) + somaxsizet(4)
        Array.Copy(mRecvBuffer_1, parsingIndex, tmpGlobalIndex, 0, 4);
        // gid and id together form the lookup key for the player scan below.
        int gid = BitConverter.ToInt32(tmpGlobalIndex, 0);
        parsingIndex += 4;                                          // int(4)
        Array.Copy(mRecvBuffer_1, parsingIndex, tmpGlobalIndex, 0, 4);
        int id = BitConverter.ToInt32(tmpGlobalIndex, 0);
        parsingIndex += 4;                                          // int(4)


        Array.Copy(mRecvBuffer_1, parsingIndex, tmpGlobalIndex, 0, 4);
        int wID = BitConverter.ToInt32(tmpGlobalIndex, 0);
        parsingIndex += 4;                                          // int(4)
        Array.Copy(mRecvBuffer_1, parsingIndex, tmpGlobalIndex, 0, 4);
        int aID = BitConverter.ToInt32(tmpGlobalIndex, 0);
        parsingIndex += 4;                                          // int(4)
        Array.Copy(mRecvBuffer_1, parsingIndex, tmpGlobalIndex, 0, 4);
        int tID = BitConverter.ToInt32(tmpGlobalIndex, 0);
        parsingIndex += 4;                                          // int(4)
        Array.Copy(mRecvBuffer_1, parsingIndex, tmpGlobalIndex, 0, 4);
        int bID = BitConverter.ToInt32(tmpGlobalIndex, 0);
        parsingIndex += 4;                                          // int(4)


        string vName = string.Empty;
        Array.Copy(mRecvBuffer_1, parsingIndex, messageLength, 0, 21);
        // All 21 bytes, padding included, are decoded and passed to GET_VALID_STRING.
        vName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.Default.GetString(messageLength, 0, messageLength.Length));
        parsingIndex += 21;



        // The coordinates start at offset 53 (8 + 2*4 + 4*4 + 21). They occupy bytes 53 to 64.
        Array.Copy(mRecvBuffer_1, parsingIndex, tmpGlobalIndex, 0, 4);
        float xPos = BitConverter.ToSingle(tmpGlobalIndex, 0);
        parsingIndex += 4;                                          // float(4)
        Array.Copy(mRecvBuffer_1, parsingIndex, tmpGlobalIndex, 0, 4);
        float yPos = BitConverter.ToSingle(tmpGlobalIndex, 0);
        parsingIndex += 4;                                          // float(4)
        Array.Copy(mRecvBuffer_1, parsingIndex, tmpGlobalIndex, 0, 4);
        float zPos = BitConverter.ToSingle(tmpGlobalIndex, 0);
        parsingIndex += 4;                                          // float(4)

        // copy player info
        int cnt;
        // Invalid slots are skipped. If nothing matches, the loop ends with cnt equal to 300.
        for (cnt = 0; cnt < 300; cnt++)
        {
            if (true != InGameManager.Instance.Players[cnt].mValidState)
                continue;

            // 글로벌 인덱싱.. 준비. 
            if (InGameManager.Instance.Players[cnt].ObjectIndex == gid &&
                InGameManager.Instance.Players[cnt].UniqueNumber == id)
            {
                break;
            }
        }

        // A cnt below 300 means a match was found; otherwise the parsed values are discarded.
        if (300 > cnt)
        {
            // update
            InGameManager.Instance.Players[cnt].AvatarInfo.mCommunityObjectInfo[0] = wID;
            InGameManager.Instance.Players[cnt].AvatarInfo.mCommunityObjectInfo[1] = aID;
            InGameManager.Instance.Players[cnt].AvatarInfo.mCommunityObjectInfo[2] = tID;
            InGameManager.Instance.Players[cnt].AvatarInfo.mCommunityObjectInfo[3] = bID;

            InGameManager.Instance.Players[cnt].AvatarInfo.mCommunityObjectName = vName;

            InGameManager.Instance.Players[cnt].AvatarInfo.mCommunityCoordInfo[0] = xPos;
            InGameManager.Instance.Players[cnt].AvatarInfo.mCommunityCoordInfo[1] = yPos;
            InGameManager.Instance.Players[cnt].AvatarInfo.mCommunityCoordInfo[2] = zPos;

            // Any exception from the UI lookup is caught and ignored, so a missing trade UI does
            // not interrupt the avatar update already written.
            try
            {
                UITrade obj = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade").CurrSceneUIObj.GetComponent<UITrade>();

                if (null != obj)
                {
                    // 상태 변경. 
                    obj.UpdateTradeState(InGameManager.Instance.Players[cnt].AvatarInfo.mCommunityObjectInfo[1]);
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }
    }
}
