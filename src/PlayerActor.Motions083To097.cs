/*
 * Timed attack-motion handlers for a player, plus a two-stage jump, each run as the current step
 * of the motion stored in AvatarInfo.mG_ACTION_INFO.mIndex. The attack handlers A_083 to A_095
 * keep turning the player and calling the skill hit check while the current clip is still playing.
 * Eight of them also wait until no bullet owned by this player is still in flight. Once done, and
 * only when ClientIndex is 0, they send the follow-up motion to the network and clear the skill,
 * then every client switches to motion 3 + (mWeapon - 1). A_096 waits for its clip to end and
 * starts motion 97, whose per-frame handler A_097 moves the player along a decaying vertical speed
 * and hands over to motion 98.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
    /// <summary>
    /// Attack step that calls the skill hit check with (false, true). When the clip ends it moves
    /// straight to the follow-up motion without waiting for bullets.
    /// </summary>
    void A_083()
    {
        // The clip is found by the motion stored in mIndex, so mIndex must still name the motion
        // being played when this runs; a missing clip or Animation component would throw here.
        float tMotionLength = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        // Until TimeForMotion reaches the clip length, the handler only updates the heading and
        // the hit check and then returns. The code after this runs only once the clip has been
        // played through.
        if (TimeForMotion < tMotionLength)
        {
            // The heading is recomputed from its previous value and the stored target's sort,
            // server index and unique number, then written back, so later steps and the network
            // message use the updated angle.
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            // Only when ClientIndex is 0 is the hit check run; other clients only turn and wait.
            if (ClientIndex == 0)PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, true);
            return;
        }

        // Network send and skill reset happen only when ClientIndex is 0. Other clients skip this
        // block and switch motion locally.
        if (ClientIndex == 0)
        {
            // The follow-up motion index and the current heading and position are sent. If the
            // send returns false, the handler returns before mIndex changes, so this motion stays
            // current and the whole end step repeats on a later call.
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) return;
            // Only a target whose sort is 2 is cleared to all zeros after a successful send; any
            // other target is kept for the next motion.
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
            // Setting the skill index to 0 after the send means the follow-up motion no longer
            // carries this skill.
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
        }

        // Follow-up motion depends on the weapon: mWeapon 1 gives motion 3, mWeapon 2 gives 4,
        // mWeapon 3 gives 5. Every client sets it, not only ClientIndex 0.
        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false);
        return;
    }
    /// <summary>
    /// Same flow as A_083, but the hit check is called with (false, false).
    /// </summary>
    void A_084()
    {
        float tMotionLength = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tMotionLength)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            // Hit check flags here are (false, false), the only difference from A_083.
            if (ClientIndex == 0)PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
            return;
        }

        if (ClientIndex == 0)
        {
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) return;
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
        }

        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false);
        return;
    }
    /// <summary>
    /// Same flow as A_084, with hit check flags (false, false) and no bullet wait.
    /// </summary>
    void A_085()
    {
        float tMotionLength = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tMotionLength)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            if (ClientIndex == 0)PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
            return;
        }

        if (ClientIndex == 0)
        {
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) return;
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
        }

        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false);
        return;
    }
    /// <summary>
    /// Attack step whose hit check uses (true, false). Once the clip ends it also waits for this
    /// player's bullets to finish before switching motion.
    /// </summary>
    void A_086()
    {
        float tMotionLength = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tMotionLength)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            // Hit check with (true, false); in this file every handler that uses these flags also
            // runs the bullet scan below.
            if (ClientIndex == 0)PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
            return;
        }

        // The loop index is declared outside the loop so its final value tells whether a match was
        // found: it stays below 100 on a match and equals 100 when none of the 100 slots matched.
        int i;
        for (i = 0; i < 100; i++)
        {
            // Each test skips a slot that cannot belong to this attack: invalid slots, bullets not
            // owned by a PLAYER, owners whose server index or unique number differ from this
            // actor, and bullets not in BULLET_ACTION. The scan reads fixed slots 0 to 99, so the
            // Bullets array must hold at least 100 entries.
            if (InGameManager.Instance.Bullets[i].mValidState == false) continue;
            if (InGameManager.Instance.Bullets[i].mMasterObjectSort != C06_GAME_ENUM.E_OBJECT_SORT.PLAYER) continue;
            if (ObjectIndex != InGameManager.Instance.Bullets[i].mMasterObjectServerIndex) continue;
            // Both ObjectIndex and UniqueNumber must match, so a bullet that shares a server index
            // with another object is not counted as this player's.
            if (UniqueNumber != InGameManager.Instance.Bullets[i].mMasterObjectUniqueNumber) continue;
            if (InGameManager.Instance.Bullets[i].mState != C06_GAME_ENUM.E_CLIENT_BULLET_STATE.BULLET_ACTION) continue;
            break;
        }

        // While any of this player's bullets is still in BULLET_ACTION, the handler returns with
        // mIndex unchanged. The motion then ends only after the clip has finished and every such
        // bullet has left that state.
        if (i < 100) return;

        if (ClientIndex == 0)
        {
            // Reached only after the clip and the bullet wait have both passed. A failed send
            // returns here and the bullet scan runs again on the next call.
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) return;
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
        }

        // Motion 3 + (mWeapon - 1), the same follow-up used by every attack handler in this file.
        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false);
        return;
    }
    /// <summary>
    /// Same flow as A_086: hit check with (true, false), then the bullet wait before switching
    /// motion.
    /// </summary>
    void A_087()
    {
        float tMotionLength = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tMotionLength)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            if (ClientIndex == 0)PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
            return;
        }

        int i;
        // Same 100-slot scan for a bullet owned by this actor that is still in BULLET_ACTION.
        for (i = 0; i < 100; i++)
        {
            if (InGameManager.Instance.Bullets[i].mValidState == false) continue;
            if (InGameManager.Instance.Bullets[i].mMasterObjectSort != C06_GAME_ENUM.E_OBJECT_SORT.PLAYER) continue;
            if (ObjectIndex != InGameManager.Instance.Bullets[i].mMasterObjectServerIndex) continue;
            if (UniqueNumber != InGameManager.Instance.Bullets[i].mMasterObjectUniqueNumber) continue;
            if (InGameManager.Instance.Bullets[i].mState != C06_GAME_ENUM.E_CLIENT_BULLET_STATE.BULLET_ACTION) continue;
            break;
        }

        // A match keeps the motion running until a later call finds none.
        if (i < 100) return;

        if (ClientIndex == 0)
        {
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) return;
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
        }

        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false);
        return;
    }
    /// <summary>
    /// Same flow as A_083: hit check with (false, true) and no bullet wait after the clip ends.
    /// </summary>
    void A_088()
    {
        float tMotionLength = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tMotionLength)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            if (ClientIndex == 0)PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, true);
            return;
        }

        // Without a bullet scan, the send happens on the first call after the clip length is
        // reached.
        if (ClientIndex == 0)
        {
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) return;
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
        }

        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false);
        return;
    }
    /// <summary>
    /// Same flow as A_086: hit check with (true, false) and the bullet wait.
    /// </summary>
    void A_089()
    {
        float tMotionLength = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tMotionLength)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            if (ClientIndex == 0)PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
            return;
        }

        int i;
        for (i = 0; i < 100; i++)
        {
            if (InGameManager.Instance.Bullets[i].mValidState == false) continue;
            if (InGameManager.Instance.Bullets[i].mMasterObjectSort != C06_GAME_ENUM.E_OBJECT_SORT.PLAYER) continue;
            if (ObjectIndex != InGameManager.Instance.Bullets[i].mMasterObjectServerIndex) continue;
            if (UniqueNumber != InGameManager.Instance.Bullets[i].mMasterObjectUniqueNumber) continue;
            if (InGameManager.Instance.Bullets[i].mState != C06_GAME_ENUM.E_CLIENT_BULLET_STATE.BULLET_ACTION) continue;
            break;
        }

        // Returning here skips the network send, so nothing is sent while a matching bullet
        // remains.
        if (i < 100) return;

        if (ClientIndex == 0)
        {
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) return;
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
        }

        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false);
        return;
    }
    /// <summary>
    /// Same flow as A_086: hit check with (true, false), then the bullet wait.
    /// </summary>
    void A_090()
    {
        float tMotionLength = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tMotionLength)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            if (ClientIndex == 0)PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
            return;
        }

        int i;
        for (i = 0; i < 100; i++)
        {
            if (InGameManager.Instance.Bullets[i].mValidState == false) continue;
            if (InGameManager.Instance.Bullets[i].mMasterObjectSort != C06_GAME_ENUM.E_OBJECT_SORT.PLAYER) continue;
            if (ObjectIndex != InGameManager.Instance.Bullets[i].mMasterObjectServerIndex) continue;
            if (UniqueNumber != InGameManager.Instance.Bullets[i].mMasterObjectUniqueNumber) continue;
            if (InGameManager.Instance.Bullets[i].mState != C06_GAME_ENUM.E_CLIENT_BULLET_STATE.BULLET_ACTION) continue;
            break;
        }

        // A match stops the handler before the send and the motion change.
        if (i < 100) return;

        if (ClientIndex == 0)
        {
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) return;
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
        }

        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false);
        return;
    }
    /// <summary>
    /// Same flow as A_086, with the same flags and bullet wait.
    /// </summary>
    void A_091()
    {
        float tMotionLength = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tMotionLength)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            if (ClientIndex == 0)PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
            return;
        }

        int i;
        for (i = 0; i < 100; i++)
        {
            if (InGameManager.Instance.Bullets[i].mValidState == false) continue;
            if (InGameManager.Instance.Bullets[i].mMasterObjectSort != C06_GAME_ENUM.E_OBJECT_SORT.PLAYER) continue;
            if (ObjectIndex != InGameManager.Instance.Bullets[i].mMasterObjectServerIndex) continue;
            if (UniqueNumber != InGameManager.Instance.Bullets[i].mMasterObjectUniqueNumber) continue;
            if (InGameManager.Instance.Bullets[i].mState != C06_GAME_ENUM.E_CLIENT_BULLET_STATE.BULLET_ACTION) continue;
            break;
        }

        if (i < 100) return;

        // Reached only with no matching bullet left; a failed send still keeps this motion
        // current.
        if (ClientIndex == 0)
        {
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) return;
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
        }

        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false);
        return;
    }
    /// <summary>
    /// Same flow as A_086, with the same flags and bullet wait.
    /// </summary>
    void A_092()
    {
        float tMotionLength = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tMotionLength)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            if (ClientIndex == 0)PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
            return;
        }

        int i;
        for (i = 0; i < 100; i++)
        {
            if (InGameManager.Instance.Bullets[i].mValidState == false) continue;
            if (InGameManager.Instance.Bullets[i].mMasterObjectSort != C06_GAME_ENUM.E_OBJECT_SORT.PLAYER) continue;
            if (ObjectIndex != InGameManager.Instance.Bullets[i].mMasterObjectServerIndex) continue;
            if (UniqueNumber != InGameManager.Instance.Bullets[i].mMasterObjectUniqueNumber) continue;
            if (InGameManager.Instance.Bullets[i].mState != C06_GAME_ENUM.E_CLIENT_BULLET_STATE.BULLET_ACTION) continue;
            break;
        }

        if (i < 100) return;

        if (ClientIndex == 0)
        {
            // Send of the follow-up motion; on failure the clip and bullet checks run again next
            // call.
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) return;
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
        }

        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false);
        return;
    }
    /// <summary>
    /// Same flow as A_083: hit check with (false, true), and the follow-up motion starts on the
    /// first call after the clip ends.
    /// </summary>
    void A_093()
    {
        float tMotionLength = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tMotionLength)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            if (ClientIndex == 0)PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, true);
            return;
        }

        if (ClientIndex == 0)
        {
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) return;
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
        }

        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false);
        return;
    }
    /// <summary>
    /// Same flow as A_086: hit check with (true, false) and the bullet wait.
    /// </summary>
    void A_094()
    {
        float tMotionLength = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tMotionLength)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            if (ClientIndex == 0)PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
            return;
        }

        int i;
        for (i = 0; i < 100; i++)
        {
            if (InGameManager.Instance.Bullets[i].mValidState == false) continue;
            if (InGameManager.Instance.Bullets[i].mMasterObjectSort != C06_GAME_ENUM.E_OBJECT_SORT.PLAYER) continue;
            if (ObjectIndex != InGameManager.Instance.Bullets[i].mMasterObjectServerIndex) continue;
            if (UniqueNumber != InGameManager.Instance.Bullets[i].mMasterObjectUniqueNumber) continue;
            if (InGameManager.Instance.Bullets[i].mState != C06_GAME_ENUM.E_CLIENT_BULLET_STATE.BULLET_ACTION) continue;
            break;
        }

        // Waiting on bullets leaves mIndex unchanged until none match.
        if (i < 100) return;

        if (ClientIndex == 0)
        {
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) return;
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
        }

        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false);
        return;
    }
    /// <summary>
    /// Same flow as A_086, with the same flags and bullet wait.
    /// </summary>
    void A_095()
    {
        float tMotionLength = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tMotionLength)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            if (ClientIndex == 0)PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
            return;
        }

        int i;
        for (i = 0; i < 100; i++)
        {
            if (InGameManager.Instance.Bullets[i].mValidState == false) continue;
            if (InGameManager.Instance.Bullets[i].mMasterObjectSort != C06_GAME_ENUM.E_OBJECT_SORT.PLAYER) continue;
            if (ObjectIndex != InGameManager.Instance.Bullets[i].mMasterObjectServerIndex) continue;
            if (UniqueNumber != InGameManager.Instance.Bullets[i].mMasterObjectUniqueNumber) continue;
            if (InGameManager.Instance.Bullets[i].mState != C06_GAME_ENUM.E_CLIENT_BULLET_STATE.BULLET_ACTION) continue;
            break;
        }

        if (i < 100) return;

        if (ClientIndex == 0)
        {
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) return;
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
        }

        // Motion 3 + (mWeapon - 1) is set after the send succeeds, or directly on clients other
        // than ClientIndex 0.
        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false);
        return;
    }
    /// <summary>
    /// First jump stage: it does nothing until its clip has played through, then starts the
    /// airborne motion 97. It makes no hit check, heading update or network send.
    /// </summary>
    void A_096()
    {
        float tMotionLength = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tMotionLength)
        {
            return;
        }

        // 25 is the starting upward speed that A_097 reduces each frame; at 50 per second it
        // reaches zero after 0.5 seconds.
        mJumpPresentSpeed = 25.0f;

        // Motion 97 is the airborne stage handled by A_097, so mJumpPresentSpeed must be set
        // before it starts.
        AvatarInfo.mG_ACTION_INFO.mIndex = 97;
        PLAY_MOTION(true, false, true, true);
        return;
    }
    /// <summary>
    /// Airborne jump step, called with the frame time tTime. It moves the player forward along the
    /// heading at mSpeed and upward by the remaining jump speed, then switches to motion 98. The
    /// switch happens when the upward speed runs out or when a move is refused.
    /// </summary>
    void A_097(float tTime)
    {
        // Upward speed falls by 50 per second of frame time. Example: 25 with tTime 0.1 becomes
        // 20, so this frame rises 20 * 0.1 = 2.0.
        mJumpPresentSpeed -= (50.0f * tTime);
        // Clamping at zero means the rise never turns into a drop here; this handler only goes up
        // or stays level.
        if (mJumpPresentSpeed < 0.0f) mJumpPresentSpeed = 0.0f;

        // mFront is in degrees and is converted to radians before Sin and Cos. Heading 0 points
        // along +z, 90 along +x and 180 along -z; y is 0, so this is a flat unit direction.
        Vector3 tDir = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));

        Vector3 tC = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
        // Horizontal step is direction times mSpeed times tTime. Example: mSpeed 10 and tTime 0.1
        // move 1.0 unit along the heading.
        Vector3 tD = tC + tDir.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tTime;
        // The height is set from the stored y plus the reduced jump speed times tTime. This
        // replaces any y from the horizontal step, so the vertical motion depends only on
        // mJumpPresentSpeed.
        tD.y = AvatarInfo.mG_ACTION_INFO.mCoord_1[1] + (mJumpPresentSpeed * tTime);
        // The move is checked from the current position to the proposed one, and the stored
        // coordinates change only if it is allowed.
        if(S04_UTILITY_OBJECT.Instance.CHECK_MOVE_POSSIBLE_FOR_JUMP(tC, tD))
        {
            AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tD.x;
            AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = tD.y;
            AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tD.z;
            // While upward speed remains, the handler stays in motion 97. On the frame where the
            // speed reaches zero, the last move is still applied and the code then falls through
            // to motion 98.
            if (mJumpPresentSpeed > 0.0f) return;
        }
        else
        {
            // A refused move leaves the position as it was and zeroes both the upward and the
            // forward speed, so motion 98 starts with no leftover speed. After a normal end of the
            // rise, mSpeed is kept.
            mJumpPresentSpeed = 0.0f;
            AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
        }

        // Both ways out, the end of the rise and a refused move, lead to motion 98 with the same
        // PLAY_MOTION flags that were used to start motion 97.
        AvatarInfo.mG_ACTION_INFO.mIndex = 98;
        PLAY_MOTION(true, false, true, true);
        return;        
    }

}
