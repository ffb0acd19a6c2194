/*
 * Decodes server replies about combat hits and character growth from mRecvBuffer_1 and applies
 * them to the game state and the interface. Each handler reads 4-byte integers in native byte
 * order, starting at offset 8, past two leading integers, and moving 4 bytes per field. Objects
 * are found by scanning InGameManager's Players, Npcs or Enemys arrays for a valid slot whose
 * ObjectIndex and UniqueNumber both match. Players slot 0 is handled apart from the rest: its
 * changes are also written into mG_AVATAR_INFO[CURR_AVATAR_INDEX], and it gets HUD mode 0. Several
 * replies finish by clearing mWaitForItemPacket and turning off the server loading sequence.
 */
using System;
using UnityEngine;
using System.Net.Sockets;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    /// <summary>
    /// Reads nine integers at offsets 8, 12, 16, 20, 24, 28, 32, 36 and 40: attacker type, index
    /// and unique number; defender type, index and unique number; hit state; hit action index; hit
    /// amount. The attacker type picks the branch. Type 1 is looked up in Players, 2 in Npcs and 3
    /// in Enemys. Type 4 is not looked up at all; its hit state is read as a result code.
    /// </summary>
    private void R_HIT_INFO()
    {
        int iPos;
        // One 4-byte scratch buffer is reused for every field, so each Array.Copy must come before
        // the BitConverter call that reads it.
        Byte[] tempBuffer = new Byte[4]; iPos = (4 * 2);

        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iAttackerObjectType = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iAttackerObjectIndex = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iAttackerUniqueNumber = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iDefenserObjectType = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iDefenserObjectIndex = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iDefenserUniqueNumber = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iHitState = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iHitActionIndex = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iHitAmount = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;

        // i and j are declared outside the loops because their final values are the search
        // results; a value equal to the loop bound means no match was found.
        int i, j;

        if (iAttackerObjectType == 1)
        {
            if (iDefenserObjectType == 1)
            {
                // Linear search over the first 300 Players slots. Invalid slots are skipped, so a
                // stale slot that still holds matching ids cannot be picked.
                for (i = 0; i < 300; ++i)
                {
                    if (false == InGameManager.Instance.Players[i].mValidState)
                        continue;

                    if (iDefenserObjectIndex == InGameManager.Instance.Players[i].ObjectIndex &&
                        iDefenserUniqueNumber == InGameManager.Instance.Players[i].UniqueNumber)
                        break;
                }
                // The test is true only when the loop left through break. Nothing in this branch
                // runs when the defender is not present.
                if (i < 300)
                {
                    for (j = 0; j < 300; ++j)
                    {
                        if (false == InGameManager.Instance.Players[j].mValidState)
                            continue;

                        if (iAttackerObjectIndex == InGameManager.Instance.Players[j].ObjectIndex &&
                            iAttackerUniqueNumber == InGameManager.Instance.Players[j].UniqueNumber)
                            break;
                    }

                    if (j < 300)
                    {
                        // Hit state 2 layers a second sound with the fixed last argument 12 on top
                        // of the action-based sound that follows.
                        if (iHitState == 2)
                        {
                            // The sound is placed at the attacker's coordinates, but the tribe,
                            // gender and weapon come from the defender's avatar info (slot i).
                            S01_GLOBAL_OBJECT.Instance.PLAY_3D_CHARACTER_HIT_SOUND(InGameManager.Instance.Players[j].GetCoord1(),
                                                                                   InGameManager.Instance.Players[i].AvatarInfo.mTribe[0],
                                                                                   InGameManager.Instance.Players[i].AvatarInfo.mGender,
                                                                                   InGameManager.Instance.Players[i].AvatarInfo.mWeapon,
                                                                                   12);
                        }

                        // The last argument comes from getEffectSoundLastValue, so an action index
                        // it does not list plays with 0.
                        S01_GLOBAL_OBJECT.Instance.PLAY_3D_CHARACTER_HIT_SOUND(InGameManager.Instance.Players[j].GetCoord1(),
                                                                               InGameManager.Instance.Players[i].AvatarInfo.mTribe[0],
                                                                               InGameManager.Instance.Players[i].AvatarInfo.mGender,
                                                                               InGameManager.Instance.Players[i].AvatarInfo.mWeapon,
                                                                               getEffectSoundLastValue(iHitActionIndex));

                        // Matches the attacker against Players slot 0 by both ids. Only then does
                        // the attacker get a HUD entry with mode 0.
                        if (InGameManager.Instance.Players[0].ObjectIndex == InGameManager.Instance.Players[j].ObjectIndex &&
                            InGameManager.Instance.Players[0].UniqueNumber == InGameManager.Instance.Players[j].UniqueNumber)
                        {
                            InGameManager.Instance.SetBattleHudsObject(iHitAmount, InGameManager.Instance.Players[j].gameObject, 0, iHitState);
                        }
                    }

                    // UIInGame may not exist, so the target info panel is updated only when it
                    // does; its first argument is 1 here and 0 in the enemy-defender case.
                    if (null != UIInGame.Instance)
                    {
                        UIInGame.Instance.UIActorInfo.SetActive_TargetActorInfo(1, InGameManager.Instance.Players[i].gameObject, iHitAmount);
                    }
                    
                    // Runs whenever the defender was found, even if the attacker lookup failed.
                    // The defender gets HUD mode 1 with the hit amount.
                    InGameManager.Instance.SetBattleHudsObject(iHitAmount, InGameManager.Instance.Players[i].gameObject, 1, iHitState);
                }
            }
            else if (iDefenserObjectType == 3)
            {
                for (i = 0; i < 300; ++i)
                {
                    if (false == InGameManager.Instance.Enemys[i].mValidState)
                        continue;

                    if (iDefenserObjectIndex == InGameManager.Instance.Enemys[i].ObjectIndex &&
                        iDefenserUniqueNumber == InGameManager.Instance.Enemys[i].UniqueNumber)
                        break;
                }
                if (i < 300)
                {
                    for (j = 0; j < 300; ++j)
                    {
                        if (false == InGameManager.Instance.Players[j].mValidState)
                            continue;

                        if (iAttackerObjectIndex == InGameManager.Instance.Players[j].ObjectIndex &&
                            iAttackerUniqueNumber == InGameManager.Instance.Players[j].UniqueNumber)
                            break;
                    }

                    if (j < 300)
                    {

                    }
                }
            }
            else
            {

            }

            // A separate pass that looks the defender ids up in Players again, whatever
            // iDefenserObjectType was. Example: defender type 1, hit state 1, defender in slot 0.
            // The defender gets HUD mode 1 above and HUD mode 0 below, and HitEffect plays once.
            if (iHitState == 1 || iHitState == 2)
            {
                for (i = 0; i < 300; ++i)
                {
                    if (false == InGameManager.Instance.Players[i].mValidState)
                        continue;

                    if (iDefenserObjectIndex == InGameManager.Instance.Players[i].ObjectIndex &&
                        iDefenserUniqueNumber == InGameManager.Instance.Players[i].UniqueNumber)
                        break;
                }

                if (i < 300)
                {
                    // The hit effect gets the amount here; the Npcs path below calls HitEffect
                    // with no argument.
                    InGameManager.Instance.Players[i].HitEffect(iHitAmount);

                    if (InGameManager.Instance.Players[0].ObjectIndex == InGameManager.Instance.Players[i].ObjectIndex &&
                        InGameManager.Instance.Players[0].UniqueNumber == InGameManager.Instance.Players[i].UniqueNumber)
                    {
                        InGameManager.Instance.SetBattleHudsObject(iHitAmount, InGameManager.Instance.Players[i].gameObject, 0, iHitState);
                    }
                }
            }
        }
        else if (iAttackerObjectType == 2)
        {
            // An attacker of type 2 is searched only among the first 100 Npcs slots, while the
            // defender search still covers 300 Players slots.
            if (iDefenserObjectType == 1)
            {
                for (i = 0; i < 300; ++i)
                {
                    if (false == InGameManager.Instance.Players[i].mValidState)
                        continue;

                    if (iDefenserObjectIndex == InGameManager.Instance.Players[i].ObjectIndex &&
                        iDefenserUniqueNumber == InGameManager.Instance.Players[i].UniqueNumber)
                        break;
                }
                if (i < 300)
                {
                    for (j = 0; j < 100; ++j)
                    {
                        if (false == InGameManager.Instance.Npcs[j].mValidState)
                            continue;

                        if (iAttackerObjectIndex == InGameManager.Instance.Npcs[j].ObjectIndex &&
                            iAttackerUniqueNumber == InGameManager.Instance.Npcs[j].UniqueNumber)
                            break;
                    }

                    // Unlike the type 1 path, only the action-based sound plays here, and hit
                    // state 2 adds no extra sound.
                    if (j < 100)
                    {
                        S01_GLOBAL_OBJECT.Instance.PLAY_3D_CHARACTER_HIT_SOUND(InGameManager.Instance.Npcs[j].GetCoord1(), 
                                                                               InGameManager.Instance.Players[i].AvatarInfo.mTribe[0], 
                                                                               InGameManager.Instance.Players[i].AvatarInfo.mGender,
                                                                               InGameManager.Instance.Players[i].AvatarInfo.mWeapon,
                                                                               getEffectSoundLastValue(iHitActionIndex));
                    }
                }
            }
            else
            {

            }

            // Only hit state 1 reaches the Npcs search for the defender. Other states leave the
            // Npcs untouched.
            if (iHitState == 1)
            {
                for (i = 0; i < 100; ++i)
                {
                    if (false == InGameManager.Instance.Npcs[i].mValidState)
                        continue;

                    if (iDefenserObjectIndex == InGameManager.Instance.Npcs[i].ObjectIndex &&
                        iDefenserUniqueNumber == InGameManager.Instance.Npcs[i].UniqueNumber)
                        break;
                }

                if (i < 100)
                {
                    InGameManager.Instance.Npcs[i].HitEffect();
                }
            }
        }
        else if (iAttackerObjectType == 3)
        {
            // An attacker of type 3 is searched in Enemys with the same 300-slot bound and the
            // same two-id match as Players.
            if (iDefenserObjectType == 1)
            {
                for (i = 0; i < 300; ++i)
                {
                    if (false == InGameManager.Instance.Players[i].mValidState)
                        continue;

                    if (iDefenserObjectIndex == InGameManager.Instance.Players[i].ObjectIndex &&
                        iDefenserUniqueNumber == InGameManager.Instance.Players[i].UniqueNumber)
                        break;
                }
                if (i < 300)
                {
                    for (j = 0; j < 300; ++j)
                    {
                        if (false == InGameManager.Instance.Enemys[j].mValidState)
                            continue;

                        if (iAttackerObjectIndex == InGameManager.Instance.Enemys[j].ObjectIndex &&
                            iAttackerUniqueNumber == InGameManager.Instance.Enemys[j].UniqueNumber)
                            break;
                    }

                    if (j < 300)
                    {
                        if (iHitState == 2)
                        {
                            S01_GLOBAL_OBJECT.Instance.PLAY_3D_CHARACTER_HIT_SOUND(InGameManager.Instance.Enemys[j].GetCoord1(),
                                                                                   InGameManager.Instance.Players[i].AvatarInfo.mTribe[0],
                                                                                   InGameManager.Instance.Players[i].AvatarInfo.mGender,
                                                                                   InGameManager.Instance.Players[i].AvatarInfo.mWeapon,
                                                                                   12);
                        }

                        S01_GLOBAL_OBJECT.Instance.PLAY_3D_CHARACTER_HIT_SOUND(InGameManager.Instance.Enemys[j].GetCoord1(),
                                                                               InGameManager.Instance.Players[i].AvatarInfo.mTribe[0],
                                                                               InGameManager.Instance.Players[i].AvatarInfo.mGender,
                                                                               InGameManager.Instance.Players[i].AvatarInfo.mWeapon,
                                                                               getEffectSoundLastValue(iHitActionIndex));
                    }
                }
            }
            else
            {

            }

            // States 0, 1 and 2 all apply the hit to an Enemys slot found by the defender ids. Any
            // other state value skips it.
            if (iHitState == 0 || iHitState == 1 || iHitState == 2)
            {
                for (i = 0; i < 300; ++i)
                {
                    if (false == InGameManager.Instance.Enemys[i].mValidState)
                        continue;

                    if (iDefenserObjectIndex == InGameManager.Instance.Enemys[i].ObjectIndex &&
                        iDefenserUniqueNumber == InGameManager.Instance.Enemys[i].UniqueNumber)
                        break;
                }

                if (i < 300)
                {
                    // Target panel mode 0 with the enemy's object, followed by the hit effect and
                    // HUD mode 1 on the same object.
                    if (null != UIInGame.Instance)
                    {
                        UIInGame.Instance.UIActorInfo.SetActive_TargetActorInfo(0, InGameManager.Instance.Enemys[i].gameObject, iHitAmount);
                    }
                    
                    InGameManager.Instance.Enemys[i].HitEffect(iHitAmount);
                    InGameManager.Instance.SetBattleHudsObject(iHitAmount, InGameManager.Instance.Enemys[i].gameObject, 1, iHitState);
                }
            }
        }
        else if (iAttackerObjectType == 4)
        {
            // For attacker type 4 the hit state is a result code: 0 and 1 each show their own
            // fixed message through SHOW_MESSAGE_1, and 2 shows nothing.
            if (iHitState == 0)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("권한이 없습니다.");
            }
            else if (iHitState == 1)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("행낭이 가득 찼습니다.");
            }
            else if (iHitState == 2)
            {
            }
        }
        else
        {

        }
    }
    /// <summary>
    /// Maps a hit action index to the last argument of PLAY_3D_CHARACTER_HIT_SOUND. Indices 66 to
    /// 95 follow (index - 66) % 10 + 2: 66, 76 and 86 give 2, and 75, 85 and 95 give 11. Nine
    /// listed indices between 16 and 26 give 1. Any other index, such as 19 or 100, gives 0.
    /// </summary>
    private int getEffectSoundLastValue(int tHitActionIndex)
    {
        int iValue = 0;

        switch(tHitActionIndex)
        {
            // 19 and 23 are not in this list and fall through to the default value 0.
            case 16: case 17: case 18: case 20: case 21: case 22: case 24: case 25: case 26:
                iValue = 1;
                break;
            case 66: case 76: case 86:
                iValue = 2;
                break;
            case 67: case 77: case 87:
                iValue = 3;
                break;
            case 68: case 78: case 88:
                iValue = 4;
                break;
            case 69: case 79: case 89:
                iValue = 5;
                break;
            case 70: case 80: case 90:
                iValue = 6;
                break;
            case 71: case 81: case 91:
                iValue = 7;
                break;
            case 72: case 82: case 92:
                iValue = 8;
                break;
            case 73: case 83: case 93:
                iValue = 9;
                break;
            case 74: case 84: case 94:
                iValue = 10;
                break;
            case 75: case 85: case 95:
                iValue = 11;
                break;
            default:
                break;
        }

        // Each case only assigns iValue, so the result is exactly one of 0 to 11.
        return iValue;
    }

    /// <summary>
    /// Reads total experience, weapon experience and the experience penalty at offsets 8, 12 and 16
    /// for the current avatar. It reports any gain in chat and then stores all three values.
    /// </summary>
    private void R_EXPERIENCE_INFO()
    {
        int iPos;
        Byte[] tempBuffer = new Byte[4]; iPos = (4 * 2);

        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iExperience = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iWeaponExperience = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iExperiencePenalty = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;

        string tString = string.Empty;
        // The difference must be taken before mExperience is overwritten below; swapping the order
        // would always give 0.
        int iDifference = iExperience - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperience;

        // No chat line when experience stays the same or drops. Example: stored 100 and received
        // 130 gives a difference of 30, and the chat shows 300 because the text multiplies by 10.
        if (iDifference > 0)
        {
            tString = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName + string.Format("님 경험치 {0}를 획득 !!!!! ", iDifference * 10);
            T_CHAT(1, tString, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName);
        }

        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperience = iExperience;

        // Weapon experience is stored only when equipment slot 0 holds a non-zero index; otherwise
        // the received value is dropped.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[0].mIndex != 0)
        {
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[0].mExperience = iWeaponExperience;
        }

        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperiencePenalty = iExperiencePenalty;

        if (null != UIInGame.Instance)
        {
            // Refreshes the experience display from the values just stored, so it has to run after
            // the assignments above.
            UIInGame.Instance.UIExp.UpdateExpData();
        }
    }

    /// <summary>
    /// Reads object type, index, unique number and pet experience at offsets 8 to 20. Only object
    /// type 1 is handled. The pet experience is not stored here; it is only passed to
    /// IsChangeMysticModel.
    /// </summary>
    private void R_OBJECT_PET_EXPERIENCE_INFO()
    {
        int iPos;
        Byte[] tempBuffer = new Byte[4]; iPos = (4 * 2);

        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iObjectType = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iObjectIndex = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iObjectUniqueNumber = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iPetExperience = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;

        if (iObjectType == 1)
        {
            // This scan runs over the full Players.Length and not a fixed 300.
            for (int i = 0; i < InGameManager.Instance.Players.Length; ++i)
            {
                if (true == InGameManager.Instance.Players[i].mValidState)
                {
                    // A player whose equipment slot 0 index is 0 is skipped as if it did not
                    // match, so the scan goes on to later slots.
                    if (iObjectIndex == InGameManager.Instance.Players[i].ObjectIndex &&
                        iObjectUniqueNumber == InGameManager.Instance.Players[i].UniqueNumber &&
                        0 != InGameManager.Instance.Players[i].AvatarInfo.mEquipInfo[0].mIndex)
                    {
                        // When IsChangeMysticModel returns true, equipment slot 0 is rebuilt
                        // through ResetForceEquipment(0).
                        if (true == InGameManager.Instance.IsChangeMysticModel(i, iPetExperience))
                        {
                            InGameManager.Instance.Players[i].ResetForceEquipment(0);
                        }
                        // Stops at the first matching player whether or not the model changed.
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Reads stat points, vitality, ki, strength and wisdom at offsets 8 to 24, stores them on the
    /// current avatar, then refreshes the character panel and the in-game character info.
    /// </summary>
    private void R_STAT_POINT()
    {
        int iPos;
        Byte[] tempBuffer = new Byte[4]; iPos = (4 * 2);

        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iStatPoint = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iVitality = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iKi = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iStrength = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iWisdom = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;

        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStatPoint = iStatPoint;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mVitality = iVitality;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKi = iKi;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrength = iStrength;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdom = iWisdom;

        // Any exception from the lookup chain, for example when the panel's scene object is
        // missing, is caught and ignored, so the UIInGame refresh below still runs.
        try
        {
            UICharacterPanel tempUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter_new").CurrSceneUIObj.GetComponent<UICharacterPanel>();
            if (null != tempUI)
            {
                tempUI.UpdateCharacterData();
            }
        }
        catch(System.Exception e)
        {
            e.ToString();
        }

        if (null != UIInGame.Instance)
        {
            UIInGame.Instance.UICharacterInfo.UpdateCharacterInfo();
        }
    }

    /// <summary>
    /// Stores the skill point count on the current avatar, then broadcasts PH_SKILL_POINT so any
    /// listeners can react to the new value.
    /// </summary>
    private void R_SKILL_POINT()
    {
        int iPos;
        Byte[] tempBuffer = new Byte[4]; iPos = (4 * 2);

        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iSkillPoint = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;

        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint = iSkillPoint;

        BroadCastMessenger.Broadcast(AVATAR_PACKET_HANDLER_INDEX.PH_SKILL_POINT);
    }

    /// <summary>
    /// Reads object type, index, unique number and new level at offsets 8 to 20. Only type 1
    /// (Players) is handled. It chooses the level-up or level-down path by comparing the received
    /// level with the player's stored level.
    /// </summary>
    private void R_OBJECT_LEVEL_INFO()
    {
        int iPos;
        Byte[] tempBuffer = new Byte[4]; iPos = (4 * 2);

        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iObjectType = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iObjectIndex = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iObjectUniqueNumber = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iLevel = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;

        int iPlayerIndex = -1;

        if (iObjectType == 1)
        {
            for (int i = 0; i < InGameManager.Instance.Players.Length; ++i)
            {
                if (false == InGameManager.Instance.Players[i].mValidState)
                    continue;

                if (iObjectIndex == InGameManager.Instance.Players[i].ObjectIndex &&
                    iObjectUniqueNumber == InGameManager.Instance.Players[i].UniqueNumber)
                {
                    iPlayerIndex = i;
                    break;
                }
            }
            // An unknown player returns before the sound, so the sound plays only for a player
            // that was found, local or not.
            if (iPlayerIndex == -1)
                return;

            S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(28);
            // The comparison uses the old level, because mLevel is only overwritten further down.
            // An equal level takes the else branch, the same as a drop.
            if (InGameManager.Instance.Players[iPlayerIndex].AvatarInfo.mLevel < iLevel)
            {
                InGameManager.Instance.Players[iPlayerIndex].LevelUpAndDown(0);
                // On a level up, the current avatar's experience is reset to 0, only when the
                // levelled player is the local one.
                if (iPlayerIndex == 0)
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperience = 0;
            }
            else
            {
                InGameManager.Instance.Players[iPlayerIndex].LevelUpAndDown(1);
                // In this branch the global mLevel still holds the old level. Example: level 10
                // receiving 9 sets experience to the level-data value for 10, and then mLevel
                // becomes 9.
                if (iPlayerIndex == 0)
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperience = S03_DATA_OBJECT.Instance.GET_LEVEL_UP_EXPERIENCE_WITH_LEVEL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel);
            }

            // Every matched player gets the new level; only slot 0 also updates the global avatar
            // record.
            InGameManager.Instance.Players[iPlayerIndex].AvatarInfo.mLevel = iLevel;

            if (iPlayerIndex == 0)
            {
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel = iLevel;
            }

            // The portal colours and the minimap are refreshed only when the local slot changed
            // level.
            if (iPlayerIndex == 0)
            {
                if (null != InGameManager.Instance)
                {
                    InGameManager.Instance.ChangePortalColor();
                }

                if (null != UIInGame.Instance)
                {
                    UIInGame.Instance.UIMiniMap.UpdateMinimapData();
                }
            }

            if (iPlayerIndex == 0 && null != UIInGame.Instance)
            {
                UIInGame.Instance.UICharacterInfo.UpdateCharacterInfo();
                // Refreshes character info and re-checks quest progress after the local level is
                // stored, since both read the updated record.
                UIInGame.Instance.IsPossibleToQuestProceed();
            }
        }
    }

    /// <summary>
    /// Reads the revive time at offset 8 and opens the death popup with the current avatar's
    /// penalty, outlaw state and LoseItemFactors. It then turns off auto combat and clears the
    /// list.
    /// </summary>
    private void R_REVIVE_TIME()
    {
        int iPos;
        Byte[] tempBuffer = new Byte[4]; iPos = (4 * 2);

        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iReviveTime = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;

        UIController.Instance.DeadPopupOpen(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperiencePenalty, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState, LoseItemFactors, iReviveTime);

        InGameManager.Instance.mAUTO_COMBAT_STATE = false;
        // Writes 0 to the "IsAutoState" PlayerPrefs key, so the disabled auto-combat state is also
        // persisted and not only held in mAUTO_COMBAT_STATE.
        PlayerPrefs.SetInt("IsAutoState", 0);

        BroadCastMessenger.Broadcast(AVATAR_PACKET_HANDLER_INDEX.PH_POPUP_SWITCH);

        // LoseItemFactors is cleared only after being passed to the popup, which leaves it empty
        // for the next revive reply.
        if (null != LoseItemFactors)
        {
            LoseItemFactors.Clear();
        }
    }

    /// <summary>
    /// Confirms a stat point spend: clears the wait flag, shows message 383, refreshes the
    /// character panel and hides the loading sequence.
    /// </summary>
    private void R_USE_STAT_POINT_OK()
    {
        int iPos;
        Byte[] tempBuffer = new Byte[4]; iPos = (4 * 2);

        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iStatPoint = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iVitality = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iKi = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iStrength = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;

        // The flag is cleared before any UI lookup, so it is already reset if a lookup further
        // down throws.
        mWaitForItemPacket = false;

        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(383), Color.black);

        // This lookup chain is not wrapped in try; a missing scene object throws here, and the
        // loading sequence below is then not turned off.
        UICharacterPanel tempUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter").CurrSceneUIObj.GetComponent<UICharacterPanel>();
        if (null != tempUI)
        {
            tempUI.UpdateCharacterData();
        }

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
    }

    /// <summary>
    /// Reads skill points, active skill index, tribe rank and tribe level at offsets 8 to 20.
    /// </summary>
    private void R_SKILL_INFO()
    {
        int iPos;
        Byte[] tempBuffer = new Byte[4]; iPos = (4 * 2);

        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iSkillPoint = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iActiveSkillIndex = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iTribeRank = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iTribeLevel = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;

        // Skill points are stored before the range check, so they are kept even when the skill
        // index is rejected.
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint = iSkillPoint;

        // The index must fall within the first dimension of mSkillInfo; for a length of 10, -1 and
        // 10 return without change and 0 to 9 are written.
        if (iActiveSkillIndex < 0 || iActiveSkillIndex >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.GetLength(0))
        {
            return;
        }

        // Column 0 of the row holds the tribe rank and column 1 holds the tribe level.
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[iActiveSkillIndex, 0] = iTribeRank;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[iActiveSkillIndex, 1] = iTribeLevel;
    }

    /// <summary>
    /// Confirms a skill point spend: clears the wait flag, refreshes the skill list in the
    /// character panel, shows message 385, updates the top menu and hides the loading sequence.
    /// </summary>
    private void R_USE_SKILL_POINT_OK()
    {
        int iPos;
        Byte[] tempBuffer = new Byte[4]; iPos = (4 * 2);

        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iResult = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;

        mWaitForItemPacket = false;

        if (null != UIController.Instance)
        {
            UICharacterPanel tempUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter").CurrSceneUIObj.GetComponent<UICharacterPanel>();
            if (null != tempUI)
            {
                tempUI.Skill.UpdateSkillInfoList();
            }
        }

        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(385), Color.black);

        // This lookup is not guarded by the UIController null check above and is not wrapped in
        // try.
        UITopMenu tempUI2 = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "TopMenu").CurrSceneUIObj.GetComponent<UITopMenu>();
        if (null != tempUI2)
        {
            tempUI2.UpdateTopMenu();
        }

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
    }

    /// <summary>
    /// Reads index, unique number, two kill point values, outlaw state, outlaw point, ready state
    /// and ready time at offsets 12 to 40. The value at offset 8 is read but takes no part in the
    /// search.
    /// </summary>
    private void R_OBJECT_OUTLAW_INFO()
    {
        int iPos;
        Byte[] tempBuffer = new Byte[4]; iPos = (4 * 2);

        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iPlayerType = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iObjectIndex = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iObjectUniqueNumber = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iKillPlayerPoint0 = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iKillPlayerPoint1 = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iOutlawState = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iOutlawPoint = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iOutlawReadyState = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iOutlawReadyTime = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;

        int i;
        // The outlaw values go only to a player found among the first 300 valid slots. With no
        // match, nothing is written.
        for (i = 0; i < 300; ++i)
        {
            if (false == InGameManager.Instance.Players[i].mValidState)
                continue;

            if (iObjectIndex == InGameManager.Instance.Players[i].ObjectIndex &&
                iObjectUniqueNumber == InGameManager.Instance.Players[i].UniqueNumber)
                break;
        }
        if (i < 300)
        {
            // Slot 0 is mirrored into the global avatar record, so the local avatar keeps both
            // copies in step.
            if (0 == i)
            {
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKillPlayerPoint[0] = iKillPlayerPoint0;
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKillPlayerPoint[1] = iKillPlayerPoint1;
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState = iOutlawState;
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint = iOutlawPoint;
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawReadyState = iOutlawReadyState;
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawReadyTime = iOutlawReadyTime;
            }

            // Every matched player, slot 0 included, gets the values in its own AvatarInfo.
            InGameManager.Instance.Players[i].AvatarInfo.mKillPlayerPoint[0] = iKillPlayerPoint0;
            InGameManager.Instance.Players[i].AvatarInfo.mKillPlayerPoint[1] = iKillPlayerPoint1;
            InGameManager.Instance.Players[i].AvatarInfo.mOutlawState = iOutlawState;
            InGameManager.Instance.Players[i].AvatarInfo.mOutlawPoint = iOutlawPoint;
            InGameManager.Instance.Players[i].AvatarInfo.mOutlawReadyState = iOutlawReadyState;
            InGameManager.Instance.Players[i].AvatarInfo.mOutlawReadyTime = iOutlawReadyTime;
        }
    }

    /// <summary>
    /// Clears the wait flag and sets the outlaw button from the stored mOutlawState, the value
    /// R_OBJECT_OUTLAW_INFO last wrote, not from the value read here.
    /// </summary>
    private void R_OUTLAW_STATE_OK()
    {
        int iPos;
        Byte[] tempBuffer = new Byte[4]; iPos = (4 * 2);

        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iState = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;

        mWaitForItemPacket = false;

        if (null != UIInGame.Instance)
        {
            UIInGame.Instance.SetActivateOutLawBtn(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState);
        }
    }

    /// <summary>
    /// Reads the life and mana auto-recovery ratios at offsets 8 and 12, stores them on the current
    /// avatar, clears the wait flag and hides the loading sequence.
    /// </summary>
    private void R_AUTO_RECOVERY_RATIO_OK()
    {
        int iPos;
        Byte[] tempBuffer = new Byte[4]; iPos = (4 * 2);

        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iLife = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;
        Array.Copy(mRecvBuffer_1, iPos, tempBuffer, 0, 4);
        int iMana = BitConverter.ToInt32(tempBuffer, 0); iPos += 4;

        mWaitForItemPacket = false;

        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryLifeRatio = iLife;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryManaRatio = iMana;

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
    }
}
