/*
 * Decodes server replies about world objects from the shared receive buffer mRecvBuffer_1 and
 * applies them to game state. Each handler reads fixed 4-byte fields with BitConverter from offset
 * 8 onward, moving a cursor i_point forward by 4 per field. The insert, delete and action handlers
 * forward what they decode to InGameManager only when S01_GLOBAL_OBJECT reports present scene
 * number 7. The invincibility, life, mana and buff handlers instead search InGameManager's Players
 * or Enemys arrays for the entry whose ObjectIndex and UniqueNumber match, and write the values
 * into it. The action handlers share the mWaitForActionPacket flag, and several handlers replace
 * the y coordinate using S04_UTILITY_OBJECT.GET_Y_COORD before passing positions on.
 */
using UnityEngine;

using System;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    /// <summary>
    /// Handles an NPC insert reply: object index at offset 8, unique number at offset 12, then the
    /// NPC body from offset 16. PACKET_TO_G_OBJECT_FOR_NPC parses that body starting at the cursor
    /// and returns the advanced cursor. The object handed to InGameManager is the shared field
    /// mG_OBJECT_FOR_NPC_FOR_PACKET, which is read after that call, so the call must come first.
    /// Unlike the monster and item inserts, no y correction is applied here.
    /// </summary>
    private void R_INSERT_NPC_OBJECT()
    {
        int i_point;
        byte[] tByte = new byte[4];

        // Reading starts at offset 8. No handler in this file reads the first 8 bytes of
        // mRecvBuffer_1.
        i_point = 8;
        // tByte is a 4-byte scratch array reused for every field. Each field is copied into it and
        // then converted, so BitConverter reads the bytes in the machine's byte order.
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // ObjectIndex
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_uniqueNumber = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // UniqueNumber
        i_point = PACKET_TO_G_OBJECT_FOR_NPC(i_point); // G_OBJECT_FOR_NPC

        // Outside scene 7 the packet is still decoded, but nothing is forwarded, so the insert has
        // no effect.
        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.Instance.R_INSERT_NPC_OBJECT(i_objectIndex, i_uniqueNumber, mG_OBJECT_FOR_NPC_FOR_PACKET);
        }
    }

    /// <summary>
    /// Uses the same layout as the NPC insert. The monster body is parsed from offset 16 by
    /// PACKET_TO_G_OBJECT_FOR_MONSTER, and the result is read from
    /// mG_OBJECT_FOR_MONSTER_FOR_PACKET.
    /// </summary>
    private void R_INSERT_MONSTER_OBJECT()
    {
        int i_point;
        byte[] tByte = new byte[4];

        i_point = 8;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // ObjectIndex
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_uniqueNumber = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // UniqueNumber
        i_point = PACKET_TO_G_OBJECT_FOR_MONSTER(i_point); // G_OBJECT_FOR_MONSTER

        // Only the y component of mCoord_1 is replaced, with the value GET_Y_COORD returns for the
        // received x, y and z; x and z pass through unchanged. This runs before the scene check,
        // so the shared field holds the corrected y even when nothing is forwarded.
        mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_1[0], mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1], mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_1[2]);

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.Instance.R_INSERT_MONSTER_OBJECT(i_objectIndex, i_uniqueNumber, mG_OBJECT_FOR_MONSTER_FOR_PACKET);
        }
    }

    /// <summary>
    /// Uses the same layout as the other inserts, with the item body parsed from offset 16 by
    /// PACKET_TO_G_OBJECT_FOR_ITEM into mG_OBJECT_FOR_ITEM_FOR_PACKET.
    /// </summary>
    private void R_INSERT_ITEM_OBJECT()
    {
        int i_point;
        byte[] tByte = new byte[4];

        i_point = 8;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // ObjectIndex
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_uniqueNumber = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // UniqueNumber
        i_point = PACKET_TO_G_OBJECT_FOR_ITEM(i_point); // G_OBJECT_FOR_ITEM

        // Applies the same y replacement as the monster insert, to the item's mCoord_1 only.
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_1[0], mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1], mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_1[2]);

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.Instance.R_INSERT_ITEM_OBJECT(i_objectIndex, i_uniqueNumber, mG_OBJECT_FOR_ITEM_FOR_PACKET);
        }
    }

    /// <summary>
    /// The four delete handlers share one layout: object index at offset 8 and unique number at
    /// offset 12, so 16 bytes are read in total. InGameManager removes the object identified by
    /// that pair, and only in scene 7.
    /// </summary>
    private void R_DELETE_AVATAR_OBJECT()
    {
        int i_point;
        byte[] tByte = new byte[4];

        i_point = 8;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // ObjectIndex
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_uniqueNumber = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // UniqueNumber

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.Instance.R_DELETE_AVATAR_OBJECT(i_objectIndex, i_uniqueNumber);
        }
    }

    /// <summary>
    /// Same two-field layout as the avatar delete, forwarded to the NPC delete.
    /// </summary>
    private void R_DELETE_NPC_OBJECT()
    {
        int i_point;
        byte[] tByte = new byte[4];

        i_point = 8;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // ObjectIndex
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_uniqueNumber = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // UniqueNumber

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.Instance.R_DELETE_NPC_OBJECT(i_objectIndex, i_uniqueNumber);
        }
    }

    /// <summary>
    /// Same two-field layout, forwarded to the monster delete.
    /// </summary>
    private void R_DELETE_MONSTER_OBJECT()
    {
        int i_point;
        byte[] tByte = new byte[4];

        i_point = 8;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // ObjectIndex
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_uniqueNumber = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // UniqueNumber

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.Instance.R_DELETE_MONSTER_OBJECT(i_objectIndex, i_uniqueNumber);
        }
    }

    /// <summary>
    /// Same two-field layout, forwarded to the item delete.
    /// </summary>
    private void R_DELETE_ITEM_OBJECT()
    {
        int i_point;
        byte[] tByte = new byte[4];

        i_point = 8;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // ObjectIndex
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_uniqueNumber = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // UniqueNumber

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.Instance.R_DELETE_ITEM_OBJECT(i_objectIndex, i_uniqueNumber);
        }
    }

    /// <summary>
    /// Clears mWaitForActionPacket without reading the buffer. R_G_ACTION_INFO_OK clears the same
    /// flag when the local player's own action comes back, so either reply ends the wait.
    /// </summary>
    private void R_INVALID_T_G_ACTION_INFO_1()
    {
        mWaitForActionPacket = false;
    }

    /// <summary>
    /// Decodes an action reply for any object kind, corrects its start height, and drops some
    /// echoes of the local player's own actions. Whatever is left is forwarded to InGameManager in
    /// scene 7.
    /// </summary>
    private void R_G_ACTION_INFO_OK()
    {
        int i_point;
        byte[] tByte = new byte[4];

        // Field layout: sort at 8, object index at 12, unique number at 16, then the action body
        // from 20: mIndex 20, mFront 24, mCoord_1 28/32/36, mCoord_2 40/44/48, mSpeed 52,
        // mSkillIndex 56, target sort 60, target index 64, target unique 68. The cursor ends at
        // 72.
        i_point = 8;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectSort = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // ObjectSort
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectServerIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // ObjectIndex
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectUnique = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4; // UniqueNumber
        // A new G_ACTION_INFO and new coordinate arrays are allocated for each packet, so the
        // object passed on shares no arrays with earlier packets.
        G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        tG_ACTION_INFO.mIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        tG_ACTION_INFO.mFront = System.BitConverter.ToSingle(tByte, 0); i_point = i_point + 4;
        tG_ACTION_INFO.mCoord_1 = new float[3];
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        tG_ACTION_INFO.mCoord_1[0] = System.BitConverter.ToSingle(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        tG_ACTION_INFO.mCoord_1[1] = System.BitConverter.ToSingle(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        tG_ACTION_INFO.mCoord_1[2] = System.BitConverter.ToSingle(tByte, 0); i_point = i_point + 4;
        tG_ACTION_INFO.mCoord_2 = new float[3];
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        tG_ACTION_INFO.mCoord_2[0] = System.BitConverter.ToSingle(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        tG_ACTION_INFO.mCoord_2[1] = System.BitConverter.ToSingle(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        tG_ACTION_INFO.mCoord_2[2] = System.BitConverter.ToSingle(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        tG_ACTION_INFO.mSpeed = System.BitConverter.ToSingle(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        tG_ACTION_INFO.mSkillIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        tG_ACTION_INFO.mTargetObjectSort = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        tG_ACTION_INFO.mTargetObjectServerIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        tG_ACTION_INFO.mTargetObjectUniqueNumber = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;

        // Only mCoord_1 gets its y replaced; mCoord_2 is never adjusted. For sort 1 this happens
        // only when mIndex is 1 or 102. Sorts 3 and 4 are always adjusted, and any other sort is
        // left as received.
        switch (i_objectSort)
        {
            case 1:
                {
                    if (1 == tG_ACTION_INFO.mIndex)
                    {
                        tG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2]);
                    }
                    else if (102 == tG_ACTION_INFO.mIndex)
                    {
                        tG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2]);
                    }
                }
                break;
            case 3:
                {
                    tG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2]);
                }
                break;
            case 4:
                {
                    tG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2]);
                }
                break;
        }

        // Filters replies that echo the local player, meaning sort 1 with index and unique number
        // equal to S01_GLOBAL_OBJECT's mMY_OBJECT_INDEX and mMY_UNIQUE_NUMEBR. Replies for other
        // objects skip this block.
        if (1 == i_objectSort)
        {
            if (S01_GLOBAL_OBJECT.Instance.mMY_OBJECT_INDEX == i_objectServerIndex && S01_GLOBAL_OBJECT.Instance.mMY_UNIQUE_NUMEBR == i_objectUnique)
            {
                // The flag is cleared before the filter below, so it is cleared even when the
                // action is then dropped.
                mWaitForActionPacket = false;

                // Action indices 2, 3, 4, 5, 100, 101, 103 and 109 are dropped only when
                // Players[0]'s current mIndex already equals the incoming one. For example, an
                // incoming 3 is dropped while Players[0] is in 3, but is forwarded while
                // Players[0] is in 1. Indices not listed, such as 1 and 102, always fall through
                // to the forward.
                switch (tG_ACTION_INFO.mIndex)
                {
                    case 2:
                        {
                            if (tG_ACTION_INFO.mIndex == InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                            {
                                return;
                            }
                        }
                        break;
                    case 3:
                        {
                            if (tG_ACTION_INFO.mIndex == InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                            {
                                return;
                            }
                        }
                        break;
                    case 4:
                        {
                            if (tG_ACTION_INFO.mIndex == InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                            {
                                return;
                            }
                        }
                        break;
                    case 5:
                        {
                            if (tG_ACTION_INFO.mIndex == InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                            {
                                return;
                            }
                        }
                        break;
                    case 6:
                        {
                            // Indices 6, 7, 8, 9, 50, 54, 104, 108 and 110 are always dropped for
                            // the local player, whatever Players[0] holds.
                            return;
                        }
                    case 7:
                        {
                            return;
                        }
                    case 8:
                        {
                            return;
                        }
                    case 9:
                        {
                            return;
                        }
                    case 50:
                        {
                            return;
                        }
                    case 54:
                        {
                            return;
                        }
                    case 100:
                        {
                            if (tG_ACTION_INFO.mIndex == InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                            {
                                return;
                            }
                        }
                        break;
                    case 101:
                        {
                            if (tG_ACTION_INFO.mIndex == InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                            {
                                return;
                            }
                        }
                        break;
                    case 103:
                        {
                            if (tG_ACTION_INFO.mIndex == InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                            {
                                return;
                            }
                        }
                        break;
                    case 104:
                        {
                            return;
                        }
                    case 108:
                        {
                            return;
                        }
                    case 109:
                        {
                            if (tG_ACTION_INFO.mIndex == InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                            {
                                return;
                            }
                        }
                        break;
                    case 110:
                        {
                            return;
                        }
                }
            }
        }

        // The scene check comes after the filter, so outside scene 7 even a surviving action is
        // discarded.
        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.Instance.R_G_ACTION_INFO_OK(i_objectSort, i_objectServerIndex, i_objectUnique, tG_ACTION_INFO);
        }
    }

    /// <summary>
    /// Reads sort, object index, unique number, then i_flag and i_zeroTime at offsets 20 and 24. It
    /// stores them as elements 0 and 1 of the matching object's mInvincibilityState. Unlike the
    /// insert and delete handlers, it has no scene check and calls nothing on InGameManager; it
    /// writes to InGameManager's arrays directly.
    /// </summary>
    private void R_OBJECT_INVINCIBILITY_INFO()
    {
        int i_point;
        byte[] tByte = new byte[4];

        i_point = 8;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectSort = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_uniqueNumber = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_flag = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_zeroTime = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;

        // Sort 1 searches Players and sort 3 searches Enemys; any other sort changes nothing.
        switch (i_objectSort)
        {
            case 1:
                {
                    // There is no early exit, so every valid Players entry whose ObjectIndex and
                    // UniqueNumber both match receives the values. Entries whose mValidState is
                    // false are skipped even if their ids match.
                    for (int i_index_1 = 0; i_index_1 < InGameManager.Instance.Players.Length; ++i_index_1)
                    {
                        if (InGameManager.Instance.Players[i_index_1].mValidState)
                        {
                            if (i_objectIndex == InGameManager.Instance.Players[i_index_1].ObjectIndex)
                            {
                                if (i_uniqueNumber == InGameManager.Instance.Players[i_index_1].UniqueNumber)
                                {
                                    InGameManager.Instance.Players[i_index_1].AvatarInfo.mInvincibilityState[0] = i_flag;
                                    InGameManager.Instance.Players[i_index_1].AvatarInfo.mInvincibilityState[1] = i_zeroTime;
                                }
                            }
                        }
                    }
                }
                break;
            case 3:
                {
                    // Enemys are matched the same way, and the values go into MonsterInfo rather
                    // than AvatarInfo.
                    for (int i_index_1 = 0; i_index_1 < InGameManager.Instance.Enemys.Length; ++i_index_1)
                    {
                        if (InGameManager.Instance.Enemys[i_index_1].mValidState)
                        {
                            if (i_objectIndex == InGameManager.Instance.Enemys[i_index_1].ObjectIndex)
                            {
                                if (i_uniqueNumber == InGameManager.Instance.Enemys[i_index_1].UniqueNumber)
                                {
                                    InGameManager.Instance.Enemys[i_index_1].MonsterInfo.mInvincibilityState[0] = i_flag;
                                    InGameManager.Instance.Enemys[i_index_1].MonsterInfo.mInvincibilityState[1] = i_zeroTime;
                                }
                            }
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Uses the same five-field layout as the invincibility reply, stored into mLifeInfo[0] and
    /// mLifeInfo[1]. It differs in that it stops at the first match and updates the HP display for
    /// the local player.
    /// </summary>
    private void R_OBJECT_LIFE_INFO()
    {
        int i_point;
        byte[] tByte = new byte[4];

        i_point = 8;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectSort = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_uniqueNumber = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_flag = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_zeroTime = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;

        switch (i_objectSort)
        {
            case 1:
                {
                    for (int i_index_1 = 0; i_index_1 < InGameManager.Instance.Players.Length; ++i_index_1)
                    {
                        if (InGameManager.Instance.Players[i_index_1].mValidState)
                        {
                            if (i_objectIndex == InGameManager.Instance.Players[i_index_1].ObjectIndex)
                            {
                                if (i_uniqueNumber == InGameManager.Instance.Players[i_index_1].UniqueNumber)
                                {
                                    // The UI is updated only if UIInGame.Instance exists and the
                                    // matched player is the local one. The store below happens
                                    // either way.
                                    if (null != UIInGame.Instance)
                                    {
                                        if (InGameManager.Instance.Players[i_index_1].ObjectIndex == S01_GLOBAL_OBJECT.Instance.mMY_OBJECT_INDEX && InGameManager.Instance.Players[i_index_1].UniqueNumber == S01_GLOBAL_OBJECT.Instance.mMY_UNIQUE_NUMEBR)
                                        {
                                            // SetHP runs before the overwrite, so it receives the
                                            // previous mLifeInfo[1] and mLifeInfo[0] together with
                                            // the new i_zeroTime. Moving the assignments above
                                            // this call would change what SetHP receives.
                                            UIInGame.Instance.UICharacterInfo.SetHP(InGameManager.Instance.Players[i_index_1].AvatarInfo.mLifeInfo[1], InGameManager.Instance.Players[i_index_1].AvatarInfo.mLifeInfo[0], i_zeroTime);
                                        }
                                    }

                                    InGameManager.Instance.Players[i_index_1].AvatarInfo.mLifeInfo[0] = i_flag;
                                    InGameManager.Instance.Players[i_index_1].AvatarInfo.mLifeInfo[1] = i_zeroTime;
                                    // Returns after the first matching player, so later entries
                                    // with the same ids are not touched.
                                    return;
                                }
                            }
                        }
                    }
                }
                break;
            case 3:
                {
                    for (int i_index_1 = 0; i_index_1 < InGameManager.Instance.Enemys.Length; ++i_index_1)
                    {
                        if (InGameManager.Instance.Enemys[i_index_1].mValidState)
                        {
                            if (i_objectIndex == InGameManager.Instance.Enemys[i_index_1].ObjectIndex)
                            {
                                if (i_uniqueNumber == InGameManager.Instance.Enemys[i_index_1].UniqueNumber)
                                {
                                    InGameManager.Instance.Enemys[i_index_1].MonsterInfo.mLifeInfo[0] = i_flag;
                                    // Monster life is stored without any UI call, then logged and
                                    // the search ends.
                                    InGameManager.Instance.Enemys[i_index_1].MonsterInfo.mLifeInfo[1] = i_zeroTime;

                                    Debug.LogFormat("Test monster HP : {0} , UniqNumber {1} ", i_zeroTime, i_uniqueNumber);
                                    return;
                                }
                            }
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Uses the same layout again, for mManaInfo. Only sort 1 is handled, so mana replies for any
    /// other sort change nothing.
    /// </summary>
    private void R_OBJECT_MANA_INFO()
    {
        int i_point;
        byte[] tByte = new byte[4];

        i_point = 8;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectSort = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_uniqueNumber = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_flag = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_zeroTime = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;

        switch (i_objectSort)
        {
            case 1:
                {
                    for (int i_index_1 = 0; i_index_1 < InGameManager.Instance.Players.Length; ++i_index_1)
                    {
                        if (InGameManager.Instance.Players[i_index_1].mValidState)
                        {
                            if (i_objectIndex == InGameManager.Instance.Players[i_index_1].ObjectIndex)
                            {
                                if (i_uniqueNumber == InGameManager.Instance.Players[i_index_1].UniqueNumber)
                                {
                                    // The stores below sit inside this null check, so when
                                    // UIInGame.Instance is null the player's mManaInfo keeps its
                                    // old values. The method still returns at the first match.
                                    if (null != UIInGame.Instance )
                                    {
                                        if (InGameManager.Instance.Players[i_index_1].ObjectIndex == S01_GLOBAL_OBJECT.Instance.mMY_OBJECT_INDEX && InGameManager.Instance.Players[i_index_1].UniqueNumber == S01_GLOBAL_OBJECT.Instance.mMY_UNIQUE_NUMEBR)
                                        {
                                            // As with HP, SetMP receives the previous mManaInfo[1]
                                            // and mManaInfo[0] plus the new i_zeroTime, because
                                            // the overwrite follows.
                                            UIInGame.Instance.UICharacterInfo.SetMP(InGameManager.Instance.Players[i_index_1].AvatarInfo.mManaInfo[1], InGameManager.Instance.Players[i_index_1].AvatarInfo.mManaInfo[0], i_zeroTime);
                                        }

                                        InGameManager.Instance.Players[i_index_1].AvatarInfo.mManaInfo[0] = i_flag;
                                        InGameManager.Instance.Players[i_index_1].AvatarInfo.mManaInfo[1] = i_zeroTime;
                                    }
                                    return;
                                }
                            }
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Reads six ints: sort, object index, unique number at 8 to 16, then i_num at 20, i_index at
    /// 24 and i_point_1 at 28. i_index selects the row of mSkillBuffInfo that receives i_num and
    /// i_point_1.
    /// </summary>
    private void R_OBJECT_SKILL_BUFF_INFO()
    {
        int i_point;
        byte[] tByte = new byte[4];

        i_point = 8;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectSort = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_objectIndex = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_uniqueNumber = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_num = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        // The received i_index is used directly as the row of mSkillBuffInfo, with no range check.
        // A value outside the array's bounds throws IndexOutOfRangeException at the store.
        int i_index = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;
        Array.Copy(mRecvBuffer_1, i_point, tByte, 0, 4);
        int i_point_1 = System.BitConverter.ToInt32(tByte, 0); i_point = i_point + 4;

        switch (i_objectSort)
        {
            case 1:
                {

                    for (int i_index_1 = 0; i_index_1 < InGameManager.Instance.Players.Length; ++i_index_1)
                    {
                        if (InGameManager.Instance.Players[i_index_1].mValidState)
                        {
                            if (i_objectIndex == InGameManager.Instance.Players[i_index_1].ObjectIndex)
                            {
                                if (i_uniqueNumber == InGameManager.Instance.Players[i_index_1].UniqueNumber)
                                {
                                    // Column 0 takes i_num and column 1 takes i_point_1; other
                                    // rows are left unchanged.
                                    InGameManager.Instance.Players[i_index_1].AvatarInfo.mSkillBuffInfo[i_index, 0] = i_num;
                                    InGameManager.Instance.Players[i_index_1].AvatarInfo.mSkillBuffInfo[i_index, 1] = i_point_1;

                                    // The buff display is refreshed only when the updated object
                                    // is the one in Players[0]. This test compares with
                                    // Players[0], not with S01_GLOBAL_OBJECT's ids as the life and
                                    // mana handlers do.
                                    if (InGameManager.Instance.Players[0].ObjectIndex == i_objectIndex && InGameManager.Instance.Players[0].UniqueNumber == i_uniqueNumber)
                                    {
                                        if (null != UIInGame.Instance)
                                        {
                                            UIInGame.Instance.UICharacterInfo.UpdateCharacterBuffInfo();
                                        }
                                    }
                                    // This break leaves the for loop after the first match; the
                                    // break after the loop then leaves the switch.
                                    break;
                                }
                            }
                        }
                    }
                }
                break;
        }
    }
}
