/*
 * Decodes the guild ranking section of a world-info packet from the shared receive buffer
 * mRecvBuffer_1 into mG_WORLD_INFO_FOR_PACKET. The caller passes the offset where the section
 * starts, and gets back the offset just past it so parsing can continue from there.
 */
using System;
using UnityEngine;

using System.Net;		// dns
using System.Net.Sockets;	// tcp
using System.Text;


using System.Runtime.InteropServices; // dll

using System.Security.Cryptography;
using System.Collections.Generic;	// List

// 싱글톤-iOS, 안드로이드 버전

public partial class S02_NETWORK_OBJECT : MonoBehaviour {

    /// <summary>
    /// Reads 100 fixed 70-byte records: a 21-byte guild name, four ints, a 21-byte master name,
    /// then three ints. For example, a start of 12 returns 7012, and mRecvBuffer_1 must hold those
    /// 7000 bytes or Array.Copy throws.
    /// </summary>
    private int PACKET_TO_G_WORLD_INFO(int tRecvDataIndex) {
        int i;
        // Scratch buffers that every field of every record reuses.
        Byte[] tBuf_Byte4 = new Byte[4];
        Byte[] tBuf_Byte21 = new Byte[21];

        // The count is fixed at 100, so mGuildRankInfo needs at least 100 entries.
        for (i = 0; i < 100; i++) {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tBuf_Byte21, 0, 21);
            // All 21 bytes are decoded with Encoding.Default, and the result is passed through
            // GET_VALID_STRING.
            mG_WORLD_INFO_FOR_PACKET.mGuildRankInfo[i].mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(tBuf_Byte21, 0, tBuf_Byte21.Length)); tRecvDataIndex += 21;
            // BitConverter reads the ints in the machine's own byte order.
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tBuf_Byte4, 0, 4); mG_WORLD_INFO_FOR_PACKET.mGuildRankInfo[i].mMarkSort =  BitConverter.ToInt32(tBuf_Byte4, 0); tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tBuf_Byte4, 0, 4); mG_WORLD_INFO_FOR_PACKET.mGuildRankInfo[i].mMarkColor = BitConverter.ToInt32(tBuf_Byte4, 0); tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tBuf_Byte4, 0, 4); mG_WORLD_INFO_FOR_PACKET.mGuildRankInfo[i].mTribe = BitConverter.ToInt32(tBuf_Byte4, 0); tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tBuf_Byte4, 0, 4); mG_WORLD_INFO_FOR_PACKET.mGuildRankInfo[i].mFoundation = BitConverter.ToInt32(tBuf_Byte4, 0); tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tBuf_Byte21, 0, 21);
            mG_WORLD_INFO_FOR_PACKET.mGuildRankInfo[i].mMaster = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.Default.GetString(tBuf_Byte21, 0, tBuf_Byte21.Length)); tRecvDataIndex += 21;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tBuf_Byte4, 0, 4); mG_WORLD_INFO_FOR_PACKET.mGuildRankInfo[i].mGrade = BitConverter.ToInt32(tBuf_Byte4, 0); tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tBuf_Byte4, 0, 4); mG_WORLD_INFO_FOR_PACKET.mGuildRankInfo[i].mPerson = BitConverter.ToInt32(tBuf_Byte4, 0); tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tBuf_Byte4, 0, 4); mG_WORLD_INFO_FOR_PACKET.mGuildRankInfo[i].mScore = BitConverter.ToInt32(tBuf_Byte4, 0); tRecvDataIndex += 4;
        }
        return tRecvDataIndex;
    }

}
