/*
 * Drives a run of per-call motion handlers for the player actor: a grouped party action that moves
 * members from action 59 to action 60, several timed attack motions, and one skill attack. Only
 * the actor with ClientIndex 0 sends action and hit packets through S02_NETWORK_OBJECT; other
 * actors just replay the local transition. The attack motions compare TimeForMotion against the
 * current clip length from the Animation on mHEAD. They use the shared mHIT_STATE flag as a
 * one-shot latch. PROCESS_FOR_SKILL_ATTACK_HIT relies on CHECK_SKILL_ATTACK_HIT_FRAME to decide
 * when a skill's hit lands and then sends T_HIT packets. When a motion finishes, each of A_060 to
 * A_066 sets the action index to 3 + (mWeapon - 1) and calls PLAY_MOTION.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
    /// <summary>
    /// Handles action 59, the gathering step of a party skill. A member with a nonzero mSkillIndex
    /// acts as the caller and waits until four party members stand on the skill's four positions
    /// before sending action 60. A member with mSkillIndex 0 waits until some party member is
    /// already in action 60 with a skill set, then sends its own action 60. Nothing local changes
    /// here, so a failed or skipped send is simply evaluated again on the next call.
    /// </summary>
    void A_059()
    {
        // Shown to every client in the same party as Players[0], the slot the ClientIndex == 0
        // checks treat as the sending client. Four effect objects are requested on each call while
        // the caller is in this action, one for each of the sub-indices 1 to 4.
        if (AvatarInfo.mG_ACTION_INFO.mSkillIndex != 0 &&
            AvatarInfo.mPartyName == InGameManager.Instance.Players[0].AvatarInfo.mPartyName)
        {
            InGameManager.Instance.CREATE_EFFECT_OBJECT(12, 1, ClientIndex, 1, ObjectIndex, UniqueNumber, AvatarInfo.mG_ACTION_INFO);
            InGameManager.Instance.CREATE_EFFECT_OBJECT(12, 2, ClientIndex, 1, ObjectIndex, UniqueNumber, AvatarInfo.mG_ACTION_INFO);
            InGameManager.Instance.CREATE_EFFECT_OBJECT(12, 3, ClientIndex, 1, ObjectIndex, UniqueNumber, AvatarInfo.mG_ACTION_INFO);
            InGameManager.Instance.CREATE_EFFECT_OBJECT(12, 4, ClientIndex, 1, ObjectIndex, UniqueNumber, AvatarInfo.mG_ACTION_INFO);
        }

        // Everything below sends packets, so only the ClientIndex 0 actor goes on.
        if (ClientIndex != 0)
        {
            return;
        }

        // When INPUT_FOR_STOP returns true, this call does no party check at all.
        if (INPUT_FOR_STOP())
        {
            return;
        }

        // A nonzero skill index marks this actor as the caller; the else branch is the member who
        // joins.
        if (AvatarInfo.mG_ACTION_INFO.mSkillIndex != 0)
        {
            // No new action is sent while a packet result or an action packet is still pending,
            // which avoids stacking requests.
            if (S02_NETWORK_OBJECT.Instance.mWaitForPacketResult ||
                S02_NETWORK_OBJECT.Instance.mWaitForActionPacket)
            {
                return;
            }

            // i walks the four member slots; GET_PARTY_SKILL_MEMBER_LOCATION is asked for slots 1
            // to 4 (i + 1). The outer loop ends early as soon as one slot has nobody on it.
            int i;
            for (i = 0; i < 4; i++)
            {
                int j;
                // Scans all 300 player slots for someone standing on slot i; j stays 300 only when
                // no one qualifies.
                for (j = 0; j < 300; j++)
                {
                    if (j == ClientIndex)
                    {
                        continue;
                    }

                    // Empty or inactive player slots are skipped.
                    if (!InGameManager.Instance.Players[j].mValidState)
                    {
                        continue;
                    }

                    // Only members of the caller's own party can fill a slot.
                    if (InGameManager.Instance.Players[j].AvatarInfo.mPartyName !=
                        AvatarInfo.mPartyName)
                    {
                        continue;
                    }

                    // A candidate must itself be in action 59 with mSkillIndex 0, so joining
                    // members count and another caller does not.
                    if (InGameManager.Instance.Players[j].AvatarInfo.mG_ACTION_INFO.mIndex != 59 ||
                        InGameManager.Instance.Players[j].AvatarInfo.mG_ACTION_INFO.mSkillIndex != 0)
                    {
                        continue;
                    }

                    // A candidate fills the slot when closer than 0.5 to it. For example, a member
                    // at distance 0.3 ends the search, while one at 0.6 does not.
                    if (Vector3.Distance(
                        InGameManager.Instance.Players[j].GetCoord1(),
                        S04_UTILITY_OBJECT.Instance.GET_PARTY_SKILL_MEMBER_LOCATION(
                        i + 1,
                        AvatarInfo.mG_ACTION_INFO)) < 0.5f)
                    {
                        break;
                    }
                }

                // j == 300 means slot i stayed empty. Breaking leaves i below 4, so no action 60
                // is sent this call.
                if (j == 300)
                {
                    break;
                }
            }

            // i reaches 4 only when all four slots found a member, and only then does the caller
            // move on.
            if (i == 4)
            {
                // Builds the action 60 request from the caller's current action: same facing and
                // position, zero speed, and no target object.
                G_ACTION_INFO mG_ACTION_INFO = new G_ACTION_INFO();

                mG_ACTION_INFO.mIndex = 60;
                mG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
                mG_ACTION_INFO.mCoord_1 = new float[3];
                mG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                mG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                mG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                // mCoord_2 is filled from mCoord_1 as well, so the request carries the current
                // position as both coordinates.
                mG_ACTION_INFO.mCoord_2 = new float[3];
                mG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                mG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                mG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                mG_ACTION_INFO.mSpeed = 0;
                // The caller's nonzero skill index goes with action 60. Joining members scan for
                // it in the else branch.
                mG_ACTION_INFO.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
                mG_ACTION_INFO.mTargetObjectSort = 0;
                mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

                // All thirteen fields go out through T_G_ACTION_INFO_1. On failure the method
                // returns with the actor still in action 59, so the check repeats next call.
                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(
                    mG_ACTION_INFO.mIndex,
                    mG_ACTION_INFO.mFront,
                    mG_ACTION_INFO.mCoord_1[0],
                    mG_ACTION_INFO.mCoord_1[1],
                    mG_ACTION_INFO.mCoord_1[2],
                    mG_ACTION_INFO.mCoord_2[0],
                    mG_ACTION_INFO.mCoord_2[1],
                    mG_ACTION_INFO.mCoord_2[2],
                    mG_ACTION_INFO.mSpeed,
                    mG_ACTION_INFO.mSkillIndex,
                    mG_ACTION_INFO.mTargetObjectSort,
                    mG_ACTION_INFO.mTargetObjectServerIndex,
                    mG_ACTION_INFO.mTargetObjectUniqueNumber))
                {
                    return;
                }
            }
        }
        else
        {
            // A joining member also holds off while a packet result or an action packet is
            // pending.
            if (S02_NETWORK_OBJECT.Instance.mWaitForPacketResult ||
                S02_NETWORK_OBJECT.Instance.mWaitForActionPacket)
            {
                return;
            }

            int i;
            // Looks for any other valid member of the same party who has already entered action 60
            // with a nonzero skill index, meaning the caller has launched the skill.
            for (i = 0; i < 300; i++)
            {
                if (i == ClientIndex)
                {
                    continue;
                }

                if (!InGameManager.Instance.Players[i].mValidState)
                {
                    continue;
                }

                if (InGameManager.Instance.Players[i].AvatarInfo.mPartyName !=
                    AvatarInfo.mPartyName)
                {
                    continue;
                }

                // The first match ends the scan and leaves i below 300.
                if (InGameManager.Instance.Players[i].AvatarInfo.mG_ACTION_INFO.mIndex == 60 &&
                    InGameManager.Instance.Players[i].AvatarInfo.mG_ACTION_INFO.mSkillIndex != 0)
                {
                    break;
                }
            }

            // i < 300 means the caller was found, so this member follows into action 60.
            if (i < 300)
            {
                G_ACTION_INFO mG_ACTION_INFO = new G_ACTION_INFO();

                mG_ACTION_INFO.mIndex = 60;
                mG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
                mG_ACTION_INFO.mCoord_1 = new float[3];
                mG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                mG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                mG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                mG_ACTION_INFO.mCoord_2 = new float[3];
                mG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                mG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                mG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                mG_ACTION_INFO.mSpeed = 0;
                // In this branch the copied mSkillIndex is always 0, so a joining member enters
                // action 60 without a skill index of its own.
                mG_ACTION_INFO.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
                mG_ACTION_INFO.mTargetObjectSort = 0;
                mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

                // On a failed send nothing changes locally, and the member stays in action 59 to
                // retry.
                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(
                    mG_ACTION_INFO.mIndex,
                    mG_ACTION_INFO.mFront,
                    mG_ACTION_INFO.mCoord_1[0],
                    mG_ACTION_INFO.mCoord_1[1],
                    mG_ACTION_INFO.mCoord_1[2],
                    mG_ACTION_INFO.mCoord_2[0],
                    mG_ACTION_INFO.mCoord_2[1],
                    mG_ACTION_INFO.mCoord_2[2],
                    mG_ACTION_INFO.mSpeed,
                    mG_ACTION_INFO.mSkillIndex,
                    mG_ACTION_INFO.mTargetObjectSort,
                    mG_ACTION_INFO.mTargetObjectServerIndex,
                    mG_ACTION_INFO.mTargetObjectUniqueNumber))
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// A two-stage timed motion. Once TimeForMotion passes half the clip length, the local actor
    /// reports the current action once and sets mHIT_STATE. Once TimeForMotion reaches the full
    /// clip length, it reports and switches to the weapon's base action 3 + (mWeapon - 1). Remote
    /// actors skip the packets and only make the switch at the end.
    /// </summary>
    void A_060()
    {
        // The current action index is mapped to a clip name; its length is the clip duration that
        // TimeForMotion is measured against.
        float TimeForMctions = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        // Only the local actor sends packets. mHIT_STATE makes sure the mid-motion report goes out
        // only once per motion.
        if (ClientIndex == 0)
        {
            if (!mHIT_STATE)
            {
                // With a 1.2 s clip, the report fires on the first call where TimeForMotion
                // exceeds 0.6.
                if (TimeForMotion > (TimeForMctions * 0.5f))
                {
                    // If the send fails, mHIT_STATE stays false and the report is tried again on
                    // the next call.
                    if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(
                        AvatarInfo.mG_ACTION_INFO.mIndex,
                        AvatarInfo.mG_ACTION_INFO.mFront,
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
                    {
                        return;
                    }

                    // Setting the latch only after a successful send is what keeps later calls
                    // from sending again.
                    mHIT_STATE = true;
                }
            }
        }

        // Until the clip has fully played, nothing else happens.
        if (TimeForMotion < TimeForMctions)
        {
            return;
        }

        if (ClientIndex == 0)
        {
            // The local actor cannot finish until the mid-motion report has gone out. This keeps
            // the two packets in order.
            if (!mHIT_STATE)
            {
                return;
            }

            // Reports the weapon base action. With mWeapon 1 this is action 3, and with mWeapon 2
            // it is action 4.
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(
                3 + (AvatarInfo.mWeapon - 1),
                AvatarInfo.mG_ACTION_INFO.mFront,
                AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
            {
                return;
            }
        }

        // The local index is changed only after the send succeeds, so a failed send leaves the
        // actor in this motion to retry.
        AvatarInfo.mG_ACTION_INFO.mIndex =
            3 + (AvatarInfo.mWeapon - 1);
        // Starts the newly set base motion with all four flags false.
        PLAY_MOTION(false, false, false, false);
    }

    /// <summary>
    /// Same two-stage flow as A_060 for action 61: a one-time report past half of the clip, then a
    /// switch to action 3 + (mWeapon - 1) once the clip ends. The switch on the local actor depends
    /// on both reports succeeding.
    /// </summary>
    void A_061()
    {
        float TimeForMctions = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        // The mid-clip report and the mHIT_STATE latch apply only to the local actor.
        if (ClientIndex == 0)
        {
            if (!mHIT_STATE)
            {
                if (TimeForMotion > (TimeForMctions * 0.5f))
                {
                    if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(
                        AvatarInfo.mG_ACTION_INFO.mIndex,
                        AvatarInfo.mG_ACTION_INFO.mFront,
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
                    {
                        return;
                    }

                    mHIT_STATE = true;
                }
            }
        }

        // The end stage runs only once TimeForMotion reaches the full clip length.
        if (TimeForMotion < TimeForMctions)
        {
            return;
        }

        if (ClientIndex == 0)
        {
            if (!mHIT_STATE)
            {
                return;
            }

            // A failed send keeps the actor in action 61 for another try.
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(
                3 + (AvatarInfo.mWeapon - 1),
                AvatarInfo.mG_ACTION_INFO.mFront,
                AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
            {
                return;
            }
        }

        AvatarInfo.mG_ACTION_INFO.mIndex =
            3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(false, false, false, false);
    }

    /// <summary>
    /// Uses the A_060 flow for action 63. The half-clip report is latched by mHIT_STATE, and at
    /// clip end the motion moves to the weapon base action on every client, after the local send
    /// succeeds.
    /// </summary>
    void A_063()
    {
        float TimeForMctions = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length; 

        if (ClientIndex == 0)
        {
            if (!mHIT_STATE)
            {
                // With a 0.8 s clip, the midpoint report needs TimeForMotion above 0.4.
                if (TimeForMotion > (TimeForMctions * 0.5f))
                {
                    if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(
                        AvatarInfo.mG_ACTION_INFO.mIndex,
                        AvatarInfo.mG_ACTION_INFO.mFront,
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
                    {
                        return;
                    }

                    mHIT_STATE = true;
                }
            }
        }

        if (TimeForMotion < TimeForMctions)
        {
            return;
        }

        if (ClientIndex == 0)
        {
            // While the midpoint report is still unsent, the switch is held back even after the
            // clip has ended.
            if (!mHIT_STATE)
            {
                return;
            }

            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(
                3 + (AvatarInfo.mWeapon - 1),
                AvatarInfo.mG_ACTION_INFO.mFront,
                AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
            {
                return;
            }
        }

        AvatarInfo.mG_ACTION_INFO.mIndex =
            3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(false, false, false, false);
    }

    /// <summary>
    /// Uses the A_060 flow for action 64: a latched report once past half the clip, then a switch
    /// to action 3 + (mWeapon - 1) once the clip ends.
    /// </summary>
    void A_064()
    {
        float TimeForMctions = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (ClientIndex == 0)
        {
            if (!mHIT_STATE)
            {
                if (TimeForMotion > (TimeForMctions * 0.5f))
                {
                    if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(
                        AvatarInfo.mG_ACTION_INFO.mIndex,
                        AvatarInfo.mG_ACTION_INFO.mFront,
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
                    {
                        return;
                    }

                    mHIT_STATE = true;
                }
            }
        }

        // Before the clip finishes, only the midpoint logic above can run.
        if (TimeForMotion < TimeForMctions)
        {
            return;
        }

        if (ClientIndex == 0)
        {
            if (!mHIT_STATE)
            {
                return;
            }

            // The end-of-motion report must succeed before the index changes locally.
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(
                3 + (AvatarInfo.mWeapon - 1),
                AvatarInfo.mG_ACTION_INFO.mFront,
                AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
            {
                return;
            }
        }

        AvatarInfo.mG_ACTION_INFO.mIndex =
            3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(false, false, false, false);
    }

    /// <summary>
    /// Uses the A_060 flow for action 65: a latched half-clip report from the local actor, then a
    /// switch to the weapon base motion when TimeForMotion reaches the clip length.
    /// </summary>
    void A_065()
    {
        float TimeForMctions = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (ClientIndex == 0)
        {
            if (!mHIT_STATE)
            {
                if (TimeForMotion > (TimeForMctions * 0.5f))
                {
                    if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(
                        AvatarInfo.mG_ACTION_INFO.mIndex,
                        AvatarInfo.mG_ACTION_INFO.mFront,
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
                    {
                        return;
                    }

                    mHIT_STATE = true;
                }
            }
        }

        // The remaining steps wait for the full clip length.
        if (TimeForMotion < TimeForMctions)
        {
            return;
        }

        if (ClientIndex == 0)
        {
            if (!mHIT_STATE)
            {
                return;
            }

            // A failed send returns early, and the actor stays in action 65.
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(
                3 + (AvatarInfo.mWeapon - 1),
                AvatarInfo.mG_ACTION_INFO.mFront,
                AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
            {
                return;
            }
        }

        AvatarInfo.mG_ACTION_INFO.mIndex =
            3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(false, false, false, false);
    }

    /// <summary>
    /// Runs a skill's hit timing for the local actor, on every call during the attack. mHIT_STATE
    /// turns true on the first call inside a hit window from CHECK_SKILL_ATTACK_HIT_FRAME and back
    /// to false on the first call outside it. As a result, each window triggers one hit. A hit is a
    /// bullet object, a single T_HIT on the action's target, or a region hit. A region hit adds up
    /// to four more nearby players, enemies and NPCs.
    /// </summary>
    void PROCESS_FOR_SKILL_ATTACK_HIT(int tSkillIndex, bool tCheckBulletExist, bool tCheckRegionAttack)
    {
        // Remote actors never produce hits here.
        if (ClientIndex != 0)
        {
            return;
        }

        if (!mHIT_STATE)
        {
            // Entering a hit window: the latch is set first, so later calls inside the same window
            // do nothing.
            if (CHECK_SKILL_ATTACK_HIT_FRAME(tSkillIndex))
            {
                mHIT_STATE = true;

                // Bullet skills hand the hit off to a bullet object built from the current action
                // info instead of sending T_HIT here.
                if (tCheckBulletExist)
                {
                    InGameManager.Instance.CREATE_BULLET_OBJECT(
                        ClientIndex,
                        1,
                        ObjectIndex,
                        UniqueNumber,
                        AvatarInfo.mG_ACTION_INFO);
                }
                else
                {
                    if (tCheckRegionAttack)
                    {
                        // The region hit first sends T_HIT for the action's own target, then adds
                        // extra targets around the actor.
                        S02_NETWORK_OBJECT.Instance.T_HIT(
                            1,
                            AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                            AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                            AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
                            AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
                            AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
                            AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber,
                            AvatarInfo.mG_ACTION_INFO.mIndex,
                            tSkillIndex);

                        // When the first mCommunityObjectInfo entry equals 3, only the primary hit
                        // above is sent.
                        if (AvatarInfo.mCommunityObjectInfo[0] == 3)
                        {
                            return;
                        }

                        int i;
                        // k counts T_HIT packets already sent, starting at 1 for the primary hit.
                        // Scanning stops when k reaches 5, so at most four extra targets are hit
                        // across players, enemies and NPCs combined.
                        int k = 1;

                        if (k < 5)
                        {
                            // Players come first, then enemies, then NPCs. Each list is searched
                            // only while the shared count allows more.
                            for (i = 0; i < 300; i++)
                            {
                                if (i == ClientIndex)
                                {
                                    continue;
                                }

                                if (!InGameManager.Instance.Players[i].mValidState)
                                {
                                    continue;
                                }

                                // Players with a nonzero mHideState are never added.
                                if (InGameManager.Instance.Players[i].AvatarInfo.mHideState != 0)
                                {
                                    continue;
                                }

                                // Players whose mLifeInfo[1] is zero or less are skipped.
                                if (InGameManager.Instance.Players[i].AvatarInfo.mLifeInfo[1] <= 0)
                                {
                                    continue;
                                }

                                // A target counts as in range when its distance is at most the
                                // skill's attack radius plus its own object radius. With radius 3
                                // and object radius 0.5, a player at 3.2 is hit and one at 4.0 is
                                // skipped.
                                if ((S03_DATA_OBJECT.Instance.GetAttackRadius(
                                    AvatarInfo.mTribe[0],
                                    AvatarInfo.mWeapon,
                                    tSkillIndex) +
                                    InGameManager.Instance.Players[i].GetObjectRadius()) <
                                    Vector3.Distance(GetCoord1(), InGameManager.Instance.Players[i].GetCoord1()))
                                {
                                    continue;
                                }
                                
                                // The primary target already received a hit above. Matching sort
                                // 1, server index and unique number keeps it from being hit twice.
                                if ((AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 1) &&
                                    (AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Players[i].ObjectIndex) &&
                                    (AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Players[i].UniqueNumber))
                                {
                                    continue;
                                }

                                // Extra player hits go out with target sort 1 and the player's
                                // index and unique number.
                                S02_NETWORK_OBJECT.Instance.T_HIT(
                                    1,
                                    AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                                    AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
                                    AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
                                    1,
                                    InGameManager.Instance.Players[i].ObjectIndex,
                                    InGameManager.Instance.Players[i].UniqueNumber,
                                    AvatarInfo.mG_ACTION_INFO.mIndex,
                                    tSkillIndex);

                                // At the fifth packet, the player scan stops and the later lists
                                // are skipped by their k < 5 guards.
                                k++;
                                if (k == 5)
                                {
                                    break;
                                }
                            }
                        }

                        if (k < 5)
                        {
                            for (i = 0; i < 300; i++)
                            {
                                if (!InGameManager.Instance.Enemys[i].mValidState)
                                {
                                    continue;
                                }

                                // Enemies with a nonzero first mInvincibilityState entry, no life
                                // left, or a true CheckGuardMonster result are passed over.
                                if (InGameManager.Instance.Enemys[i].MonsterInfo.mInvincibilityState[0] != 0)
                                {
                                    continue;
                                }

                                if (InGameManager.Instance.Enemys[i].MonsterInfo.mLifeInfo[1] <= 0)
                                {
                                    continue;
                                }

                                if (InGameManager.Instance.Enemys[i].CheckGuardMonster())
                                {
                                    continue;
                                }

                                // The same range rule as for players, using the enemy's object
                                // radius.
                                if ((S03_DATA_OBJECT.Instance.GetAttackRadius(
                                    AvatarInfo.mTribe[0],
                                    AvatarInfo.mWeapon,
                                    tSkillIndex) +
                                    InGameManager.Instance.Enemys[i].GetObjectRadius()) <
                                    Vector3.Distance(GetCoord1(), InGameManager.Instance.Enemys[i].GetCoord1()))
                                {
                                    continue;
                                }

                                // For enemies, the primary target is recognized by target sort 3.
                                if ((AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 3) &&
                                    (AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Enemys[i].ObjectIndex) &&
                                    (AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Enemys[i].UniqueNumber))
                                {
                                    continue;
                                }

                                S02_NETWORK_OBJECT.Instance.T_HIT(
                                    1,
                                    AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                                    AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                                    AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
                                    3,
                                    InGameManager.Instance.Enemys[i].ObjectIndex,
                                    InGameManager.Instance.Enemys[i].UniqueNumber,
                                    AvatarInfo.mG_ACTION_INFO.mIndex,
                                    tSkillIndex);

                                k++;
                                if (k == 5)
                                {
                                    break;
                                }
                            }
                        }

                        if (k < 5)
                        {
                            // The NPC list has 100 slots, and only validity and range are checked.
                            for (i = 0; i < 100; i++)
                            {
                                if (!InGameManager.Instance.Npcs[i].mValidState)
                                {
                                    continue;
                                }

                                if ((S03_DATA_OBJECT.Instance.GetAttackRadius(
                                    AvatarInfo.mTribe[0],
                                    AvatarInfo.mWeapon,
                                    tSkillIndex) +
                                    InGameManager.Instance.Npcs[i].GetObjectRadius()) <
                                    Vector3.Distance(GetCoord1(), InGameManager.Instance.Npcs[i].GetCoord1()))
                                {
                                    continue;
                                }

                                // For NPCs, the primary target is recognized by target sort 2.
                                if ((AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2) &&
                                    (AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Npcs[i].ObjectIndex) &&
                                    (AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Npcs[i].UniqueNumber))
                                {
                                    continue;
                                }

                                S02_NETWORK_OBJECT.Instance.T_HIT(
                                    1,
                                    AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                                    AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                                    AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
                                    2,
                                    InGameManager.Instance.Npcs[i].ObjectIndex,
                                    InGameManager.Instance.Npcs[i].UniqueNumber,
                                    AvatarInfo.mG_ACTION_INFO.mIndex,
                                    tSkillIndex);

                                k++;
                                if (k == 5)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A single-target skill sends one T_HIT on the action's target and nothing
                        // more.
                        if (!tCheckRegionAttack)
                        {
                            S02_NETWORK_OBJECT.Instance.T_HIT(
                                1,
                                AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                                AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
                                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
                                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
                                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber,
                                AvatarInfo.mG_ACTION_INFO.mIndex,
                                tSkillIndex);
                        }
                    }
                }
            }
        }
        else
        {
            // Leaving the window clears the latch so the skill's next hit frame can fire.
            // Multi-hit skills list three frames.
            if (!CHECK_SKILL_ATTACK_HIT_FRAME(tSkillIndex))
            {
                mHIT_STATE = false;
            }
        }
    }

    /// <summary>
    /// Reports whether the current motion time falls within one frame of a hit frame for the given
    /// skill. Times are converted to frames at a fixed 30 per second. The switch fills i with the
    /// number of hit frames (1 or 3) and mFrame with their frame numbers. Skill indexes not listed
    /// leave i at 0, so the method returns false and no hit ever fires.
    /// </summary>
    bool CHECK_SKILL_ATTACK_HIT_FRAME(int tSkillIndex)
    {
        float tTime = 0;
        // Hit frames are counted at a fixed 30 frames per second, not the game's frame rate.
        float tFPS = 30;

        // i is the count of frames in mFrame to test. Entries past i stay 0 and are never read.
        int i = 0;
        int[] mFrame = new int[3];

        switch (tSkillIndex)
        {
            case 8:
                i = 1;
                mFrame[0] = 9;
                break;
            case 9:
                i = 3;
                mFrame[0] = 14;
                mFrame[1] = 21;
                mFrame[2] = 31;
                break;
            case 10:
                i = 1;
                mFrame[0] = 21;
                break;
            case 58:
                i = 1;
                mFrame[0] = 8;
                break;
            case 59:
                i = 3;
                mFrame[0] = 10;
                mFrame[1] = 22;
                mFrame[2] = 30;
                break;
            case 85:
                i = 1;
                mFrame[0] = 14;
                break;
            case 86:
                i = 3;
                mFrame[0] = 7;
                mFrame[1] = 23;
                mFrame[2] = 47;
                break;
            case 112:
                i = 1;
                mFrame[0] = 28;
                break;
            case 121:
                i = 1;
                mFrame[0] = 14;
                break;
            case 122:
                i = 3;
                mFrame[0] = 5;
                mFrame[1] = 24;
                mFrame[2] = 37;
                break;
            case 12:
                i = 1;
                mFrame[0] = 10;
                break;
            case 13:
                i = 3;
                mFrame[0] = 12;
                mFrame[1] = 20;
                mFrame[2] = 34;
                break;
            case 14:
                i = 1;
                mFrame[0] = 21;
                break;
            case 60:
                i = 1;
                mFrame[0] = 10;
                break;
            case 61:
                i = 3;
                mFrame[0] = 13;
                mFrame[1] = 23;
                mFrame[2] = 30;
                break;
            case 87:
                i = 1;
                mFrame[0] = 17;
                break;
            case 88:
                i = 3;
                mFrame[0] = 23;
                mFrame[1] = 30;
                mFrame[2] = 46;
                break;
            case 113:
                i = 1;
                mFrame[0] = 29;
                break;
            case 123:
                i = 1;
                mFrame[0] = 15;
                break;
            case 124:
                i = 3;
                mFrame[0] = 20;
                mFrame[1] = 27;
                mFrame[2] = 38;
                break;
            case 16:
                i = 1;
                mFrame[0] = 10;
                break;
            case 17:
                i = 3;
                mFrame[0] = 13;
                mFrame[1] = 17;
                mFrame[2] = 29;
                break;
            case 18:
                i = 1;
                mFrame[0] = 17;
                break;
            case 62:
                i = 1;
                mFrame[0] = 12;
                break;
            case 63:
                i = 3;
                mFrame[0] = 9;
                mFrame[1] = 18;
                mFrame[2] = 27;
                break;
            case 89:
                i = 1;
                mFrame[0] = 17;
                break;
            case 90:
                i = 3;
                mFrame[0] = 12;
                mFrame[1] = 23;
                mFrame[2] = 41;
                break;
            case 114:
                i = 1;
                mFrame[0] = 24;
                break;
            case 125:
                i = 1;
                mFrame[0] = 12;
                break;
            case 126:
                i = 3;
                mFrame[0] = 15;
                mFrame[1] = 23;
                mFrame[2] = 31;
                break;
            case 31:
                i = 1;
                mFrame[0] = 9;
                break;
            case 32:
                i = 3;
                mFrame[0] = 6;
                mFrame[1] = 13;
                mFrame[2] = 26;
                break;
            case 33:
                i = 1;
                mFrame[0] = 21;
                break;
            case 66:
                i = 1;
                mFrame[0] = 8;
                break;
            case 67:
                i = 3;
                mFrame[0] = 9;
                mFrame[1] = 17;
                mFrame[2] = 32;
                break;
            case 93:
                i = 1;
                mFrame[0] = 14;
                break;
            case 94:
                i = 3;
                mFrame[0] = 10;
                mFrame[1] = 31;
                mFrame[2] = 42;
                break;
            case 116:
                i = 1;
                mFrame[0] = 28;
                break;
            case 129:
                i = 1;
                mFrame[0] = 14;
                break;
            case 130:
                i = 3;
                mFrame[0] = 8;
                mFrame[1] = 17;
                mFrame[2] = 35;
                break;
            case 27:
                i = 1;
                mFrame[0] = 10;
                break;
            case 28:
                i = 3;
                mFrame[0] = 14;
                mFrame[1] = 24;
                mFrame[2] = 30;
                break;
            case 29:
                i = 1;
                mFrame[0] = 21;
                break;
            case 64:
                i = 1;
                mFrame[0] = 10;
                break;
            case 65:
                i = 3;
                mFrame[0] = 17;
                mFrame[1] = 25;
                mFrame[2] = 31;
                break;
            case 91:
                i = 1;
                mFrame[0] = 17;
                break;
            case 92:
                i = 3;
                mFrame[0] = 9;
                mFrame[1] = 23;
                mFrame[2] = 44;
                break;
            case 115:
                i = 1;
                mFrame[0] = 29;
                break;
            case 127:
                i = 1;
                mFrame[0] = 15;
                break;
            case 128:
                i = 3;
                mFrame[0] = 8;
                mFrame[1] = 16;
                mFrame[2] = 39;
                break;
            case 35:
                i = 1;
                mFrame[0] = 10;
                break;
            case 36:
                i = 3;
                mFrame[0] = 8;
                mFrame[1] = 18;
                mFrame[2] = 24;
                break;
            case 37:
                i = 1;
                mFrame[0] = 17;
                break;
            case 68:
                i = 1;
                mFrame[0] = 12;
                break;
            case 69:
                i = 3;
                mFrame[0] = 3;
                mFrame[1] = 7;
                mFrame[2] = 29;
                break;
            case 95:
                i = 1;
                mFrame[0] = 17;
                break;
            case 96:
                i = 3;
                mFrame[0] = 13;
                mFrame[1] = 27;
                mFrame[2] = 40;
                break;
            case 117:
                i = 1;
                mFrame[0] = 24;
                break;
            case 131:
                i = 1;
                mFrame[0] = 12;
                break;
            case 132:
                i = 3;
                mFrame[0] = 17;
                mFrame[1] = 24;
                mFrame[2] = 30;
                break;
            case 46:
                i = 1;
                mFrame[0] = 9;
                break;
            case 47:
                i = 3;
                mFrame[0] = 13;
                mFrame[1] = 19;
                mFrame[2] = 33;
                break;
            case 48:
                i = 1;
                mFrame[0] = 21;
                break;
            case 70:
                i = 1;
                mFrame[0] = 8;
                break;
            case 71:
                i = 3;
                mFrame[0] = 13;
                mFrame[1] = 22;
                mFrame[2] = 32;
                break;
            case 97:
                i = 1;
                mFrame[0] = 14;
                break;
            case 98:
                i = 3;
                mFrame[0] = 13;
                mFrame[1] = 30;
                mFrame[2] = 42;
                break;
            case 118:
                i = 1;
                mFrame[0] = 28;
                break;
            case 133:
                i = 1;
                mFrame[0] = 14;
                break;
            case 134:
                i = 3;
                mFrame[0] = 5;
                mFrame[1] = 19;
                mFrame[2] = 36;
                break;
            case 50:
                i = 1;
                mFrame[0] = 10;
                break;
            case 51:
                i = 3;
                mFrame[0] = 12;
                mFrame[1] = 22;
                mFrame[2] = 34;
                break;
            case 52:
                i = 1;
                mFrame[0] = 21;
                break;
            case 72:
                i = 1;
                mFrame[0] = 10;
                break;
            case 73:
                i = 3;
                mFrame[0] = 15;
                mFrame[1] = 21;
                mFrame[2] = 36;
                break;
            case 99:
                i = 1;
                mFrame[0] = 17;
                break;
            case 100:
                i = 3;
                mFrame[0] = 11;
                mFrame[1] = 22;
                mFrame[2] = 50;
                break;
            case 119:
                i = 1;
                mFrame[0] = 29;
                break;
            case 135:
                i = 1;
                mFrame[0] = 15;
                break;
            case 136:
                i = 3;
                mFrame[0] = 6;
                mFrame[1] = 24;
                mFrame[2] = 41;
                break;
            case 54:
                i = 1;
                mFrame[0] = 10;
                break;
            case 55:
                i = 3;
                mFrame[0] = 12;
                mFrame[1] = 19;
                mFrame[2] = 25;
                break;
            case 56:
                i = 1;
                mFrame[0] = 17;
                break;
            case 74:
                i = 1;
                mFrame[0] = 12;
                break;
            case 75:
                i = 3;
                mFrame[0] = 7;
                mFrame[1] = 17;
                mFrame[2] = 26;
                break;
            case 101:
                i = 1;
                mFrame[0] = 17;
                break;
            case 102:
                i = 3;
                mFrame[0] = 14;
                mFrame[1] = 30;
                mFrame[2] = 42;
                break;
            case 120:
                i = 1;
                mFrame[0] = 24;
                break;
            case 137:
                i = 1;
                mFrame[0] = 12;
                break;
            case 138:
                i = 3;
                mFrame[0] = 12;
                mFrame[1] = 19;
                mFrame[2] = 30;
                break;
        }

        // TimeForMotion in seconds becomes a frame position. For example, 0.45 s gives 13.5.
        tTime = TimeForMotion * tFPS;

        // Only the first i entries are checked; any one match is enough.
        for (int j = 0; j < i; j++)
        {
            // The window is two frames wide on each side of the hit frame, edges included. For
            // skill 9 at 13.5, frame 14's window 13 to 15 matches and the result is true. At 0.55
            // s (16.5) none of 14, 21 or 31 matches.
            if (tTime >= (mFrame[j] - 1) &&
                tTime <= (mFrame[j] + 1))
            {
                return true;
            }
        }

        // Outside every window, or for an unlisted skill, the answer is false.
        return false;
    }

    /// <summary>
    /// Plays a skill attack to its end. While the clip runs, the actor keeps turning toward its
    /// target through GET_FRONT_ANGLE, and the local actor runs single-target hit timing for
    /// mSkillIndex. Once TimeForMotion reaches the clip length, the local actor reports the weapon
    /// base action and clears mSkillIndex. It also clears the target when that target is of sort 2.
    /// Then every client switches motion.
    /// </summary>
    void A_066()
    {
        // The clip for the current action index gives the length that ends this skill.
        float TimeForMctions = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length; 

        if (TimeForMotion < TimeForMctions)
        {
            // mFront is recomputed from the target on every call during the clip, so the facing
            // follows a moving target.
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(
                AvatarInfo.mG_ACTION_INFO.mFront,
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

            if (ClientIndex == 0)
            {
                // Both flags false selects the single T_HIT on the action's own target at each hit
                // frame.
                PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
            }

            return;
        }

        if (ClientIndex == 0)
        {
            // On a failed send the method returns with the action unchanged, so the end step is
            // tried again next call.
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(
                3 + (AvatarInfo.mWeapon - 1),
                AvatarInfo.mG_ACTION_INFO.mFront,
                AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
                AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
            {
                return;
            }

            // A target of sort 2, the sort sent for NPCs in the region hit, is dropped on
            // completion. Other target sorts are kept.
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort ==
                2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort =
                    0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex =
                    0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber =
                    0;
            }

            // Clearing mSkillIndex marks that the skill is finished for the local actor.
            AvatarInfo.mG_ACTION_INFO.mSkillIndex =
                0;
        }

        // For example, mWeapon 3 gives action 5.
        AvatarInfo.mG_ACTION_INFO.mIndex =
            3 + (AvatarInfo.mWeapon - 1);
        // Unlike A_060 to A_065, the first PLAY_MOTION argument is true here.
        PLAY_MOTION(true, false, false, false);
    }
}
