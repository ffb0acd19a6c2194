/*
 * Runs per-call handlers for a player actor's movement motions, motion-end transitions and three
 * attack steps. All of them read and write the shared AvatarInfo.mG_ACTION_INFO record: facing in
 * mFront, position in mCoord_1 and current motion in mIndex. When ClientIndex is not 0, the
 * movement handlers replay motion by stepping the stored position along the facing, checking each
 * step through S04_UTILITY_OBJECT. When ClientIndex is 0, they hand off to the swim, run and input
 * routines instead. The timed handlers wait until TimeForMotion reaches the length of the
 * Animation clip named by MotionToString(mIndex); with ClientIndex 0 a switch needs a true result
 * from S02_NETWORK_OBJECT.T_G_ACTION_INFO_2 first, otherwise it is retried on the next call with
 * unchanged state.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
    /// <summary>
    /// Advances the actor by tTime seconds. With a non-zero ClientIndex it moves in fixed
    /// 0.033333335 (1/30 s) steps plus one remainder step, so a long tTime never skips the
    /// movability check in one stride. For example, tTime 0.08 steps 0.0333 twice, leaving 0.0133
    /// in the buffer, then takes a 0.0133 step and breaks, giving three checks in all.
    /// </summary>
    void A_006(float tTime)
    {
        float tDeltaTime = 0.033333335f;
        float tTimeBuffer = tTime;

        // A non-zero ClientIndex replays the stored speed and facing. ClientIndex 0 takes the else
        // branch, which is driven by swim state, running and input.
        if (ClientIndex != 0)
        {
            while (true)
            {
                // The test is strictly greater, so a buffer of exactly 1/30 goes to the remainder
                // branch and ends the loop. A tTime of zero still makes one zero-length step and
                // one SET_MOVEMENT_VARIABLES call.
                if (tTimeBuffer > tDeltaTime)
                {
                    // mFront is in degrees, and 0.0174532924 is pi/180. The direction (sin, 0,
                    // cos) points along +z for mFront 0 and along +x for 90. It already has unit
                    // length, so normalized only guards float drift.
                    Vector3 VECTOR3 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f));

                    // The start point is re-read from mCoord_1 on every step. After a rejected
                    // step, the next step starts again from the unchanged position, not from the
                    // rejected candidate.
                    Vector3 VECTOR3_12 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

                    // The candidate is start + direction * mSpeed * 1/30. For example, mSpeed 6
                    // advances 0.2 units per full step.
                    Vector3 VECTOR3_123 = VECTOR3_12 + VECTOR3.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tDeltaTime;

                    // The utility object judges this start/candidate pair and exposes the verdict
                    // through mIS_MOVABLE and mY_COORD. Those are read right after, so nothing
                    // else may use the singleton in between.
                    S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(VECTOR3_12, VECTOR3_123);

                    // Only x and z are taken from the candidate; the height comes from mY_COORD.
                    // When the step is not movable, the position stays as it was for this step.
                    if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                    {
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = VECTOR3_123.x;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = VECTOR3_123.z;
                    }

                    // Consumes one full step. The loop continues until no more than 1/30 s is
                    // left.
                    tTimeBuffer = tTimeBuffer - tDeltaTime;
                }
                else
                {
                    // The remainder branch repeats the full-step logic once, with the leftover
                    // time as its length.
                    Vector3 VECTOR3 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f));

                    Vector3 VECTOR3_12 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

                    // This uses the leftover tTimeBuffer, which lies between 0 and 1/30 for
                    // positive input, instead of the fixed step.
                    Vector3 VECTOR3_123 = VECTOR3_12 + VECTOR3.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tTimeBuffer;

                    S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(VECTOR3_12, VECTOR3_123);

                    if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                    {
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = VECTOR3_123.x;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = VECTOR3_123.z;
                    }

                    // The remainder step is always the last one, so the loop ends here.
                    break;
                }
            }
        }
        else
        {
            // When ChangeSwimMOVEState reports true, run processing and move input are skipped for
            // this call.
            if (ChangeSwimMOVEState() == true)
            {
                return;
            }

            // PROCESS_FOR_RUN gets the whole tTime in one call, not the 1/30 s substeps used by
            // the other branch.
            PROCESS_FOR_RUN(tTime);

            // The result only decides an early return. Nothing follows either way, so both
            // outcomes end the call.
            if (INPUT_FOR_MOVE() == true)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Same body as A_006, line for line, as are A_008 and A_009. Editing one of them leaves the
    /// others on the old behaviour.
    /// </summary>
    void A_007(float tTime)
    {
        float tDeltaTime = 0.033333335f;
        float tTimeBuffer = tTime;

        if (ClientIndex != 0)
        {
            while (true)
            {
                // As in A_006, full 1/30 s steps run while more than one step's time remains.
                if (tTimeBuffer > tDeltaTime)
                {
                    Vector3 VECTOR3 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f));

                    Vector3 VECTOR3_12 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

                    Vector3 VECTOR3_123 = VECTOR3_12 + VECTOR3.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tDeltaTime;

                    S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(VECTOR3_12, VECTOR3_123);

                    if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                    {
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = VECTOR3_123.x;
                        // The height is taken from the utility object, not from the candidate
                        // vector, whose y equals the start's because the direction has zero y.
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = VECTOR3_123.z;
                    }

                    tTimeBuffer = tTimeBuffer - tDeltaTime;
                }
                else
                {
                    Vector3 VECTOR3 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f));

                    Vector3 VECTOR3_12 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

                    // This is the leftover-time step. It is followed by a break, so it runs
                    // exactly once per call.
                    Vector3 VECTOR3_123 = VECTOR3_12 + VECTOR3.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tTimeBuffer;

                    S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(VECTOR3_12, VECTOR3_123);

                    if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                    {
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = VECTOR3_123.x;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = VECTOR3_123.z;
                    }

                    break;
                }
            }
        }
        else
        {
            // ClientIndex 0 path: a swim-state change takes priority over running and input.
            if (ChangeSwimMOVEState() == true)
            {
                return;
            }

            PROCESS_FOR_RUN(tTime);

            if (INPUT_FOR_MOVE() == true)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Same stepping and ClientIndex split as A_006.
    /// </summary>
    void A_008(float tTime)
    {
        float tDeltaTime = 0.033333335f;
        float tTimeBuffer = tTime;

        if (ClientIndex != 0)
        {
            while (true)
            {
                if (tTimeBuffer > tDeltaTime)
                {
                    Vector3 VECTOR3 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f));

                    Vector3 VECTOR3_12 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

                    Vector3 VECTOR3_123 = VECTOR3_12 + VECTOR3.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tDeltaTime;

                    S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(VECTOR3_12, VECTOR3_123);

                    // If movement is refused, mCoord_1 keeps its old value, and the next full step
                    // retries from that same point.
                    if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                    {
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = VECTOR3_123.x;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = VECTOR3_123.z;
                    }

                    tTimeBuffer = tTimeBuffer - tDeltaTime;
                }
                else
                {
                    Vector3 VECTOR3 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f));

                    Vector3 VECTOR3_12 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

                    Vector3 VECTOR3_123 = VECTOR3_12 + VECTOR3.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tTimeBuffer;

                    S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(VECTOR3_12, VECTOR3_123);

                    if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                    {
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = VECTOR3_123.x;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = VECTOR3_123.z;
                    }

                    break;
                }
            }
        }
        else
        {
            // The swim check runs before PROCESS_FOR_RUN, so a state change this call prevents any
            // run processing.
            if (ChangeSwimMOVEState() == true)
            {
                return;
            }

            PROCESS_FOR_RUN(tTime);

            if (INPUT_FOR_MOVE() == true)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Same stepping and ClientIndex split as A_006.
    /// </summary>
    void A_009(float tTime)
    {
        float tDeltaTime = 0.033333335f;
        float tTimeBuffer = tTime;

        if (ClientIndex != 0)
        {
            while (true)
            {
                if (tTimeBuffer > tDeltaTime)
                {
                    Vector3 VECTOR3 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f));

                    Vector3 VECTOR3_12 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

                    Vector3 VECTOR3_123 = VECTOR3_12 + VECTOR3.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tDeltaTime;

                    S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(VECTOR3_12, VECTOR3_123);

                    if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                    {
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = VECTOR3_123.x;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = VECTOR3_123.z;
                    }

                    // The buffer only shrinks in full steps here; the remainder is handled once in
                    // the else branch.
                    tTimeBuffer = tTimeBuffer - tDeltaTime;
                }
                else
                {
                    Vector3 VECTOR3 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532924f));

                    Vector3 VECTOR3_12 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

                    Vector3 VECTOR3_123 = VECTOR3_12 + VECTOR3.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tTimeBuffer;

                    S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(VECTOR3_12, VECTOR3_123);

                    if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                    {
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = VECTOR3_123.x;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = VECTOR3_123.z;
                    }

                    break;
                }
            }
        }
        else
        {
            // Order matters: swim state, then run processing with the full tTime, then move input.
            if (ChangeSwimMOVEState() == true)
            {
                return;
            }

            PROCESS_FOR_RUN(tTime);

            if (INPUT_FOR_MOVE() == true)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Waits for the current motion's clip to end, then switches to motion 3 + (mWeapon - 1):
    /// mWeapon 1 gives 3 and mWeapon 2 gives 4.
    /// </summary>
    void A_010()
    {
        // This is the length, in seconds, of the clip named after the current mIndex. It is looked
        // up on every call.
        float tAnimationTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        // While the clip is still running, this call changes nothing.
        if (TimeForMotion < tAnimationTime)
        {
            return;
        }

        if (ClientIndex == 0)
        {
            // With ClientIndex 0, the request carries the new index, the facing and the position
            // before any local change. On false the handler returns with mIndex untouched, so the
            // next call, with the clip still over, sends again.
            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
            {
                return;
            }
        }

        // Uses the same expression as the request, so the sent index and the played index match.
        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);

        // PLAY_MOTION starts the chosen motion. Every handler here passes the flags true, false,
        // false, false.
        PLAY_MOTION(true, false, false, false);
    }

    /// <summary>
    /// Same clip-end switch as A_010, to motion 3 + (mWeapon - 1).
    /// </summary>
    void A_011()
    {
        float tAnimationTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tAnimationTime)
        {
            return;
        }

        if (ClientIndex == 0)
        {
            // A false result leaves all state unchanged, so the switch is retried on the next
            // call.
            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
            {
                return;
            }
        }

        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);

        PLAY_MOTION(true, false, false, false);
    }

    /// <summary>
    /// Same clip-end switch as A_010.
    /// </summary>
    void A_012()
    {
        float tAnimationTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tAnimationTime)
        {
            return;
        }

        if (ClientIndex == 0)
        {
            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
            {
                return;
            }
        }

        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);

        PLAY_MOTION(true, false, false, false);
    }

    /// <summary>
    /// Waits for the clip to end, then picks the next motion from a level band instead of from the
    /// weapon.
    /// </summary>
    void A_013()
    {
        float tAnimationTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tAnimationTime)
        {
            return;
        }

        if (ClientIndex == 0)
        {
            // Bands: mLevel up to 112 gives 2, 113 to 145 gives 100, and above 145 gives 101. For
            // example, mLevel 120 gives 100.
            if (AvatarInfo.mLevel <= 112)
            {
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
                {
                    return;
                }
            }
            else if (AvatarInfo.mLevel <= 145)
            {
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
                {
                    return;
                }
            }
            else
            {
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
                {
                    return;
                }
            }
        }

        // Repeats the band choice for the local index. Both ladders must keep the same bounds, or
        // the index sent and the index played would differ.
        if (AvatarInfo.mLevel <= 112)
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 2;
        }
        else if (AvatarInfo.mLevel <= 145)
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 100;
        }
        else
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 101;
        }

        PLAY_MOTION(true, false, false, false);
    }

    /// <summary>
    /// Same level-banded clip-end switch as A_013.
    /// </summary>
    void A_014()
    {
        float tAnimationTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tAnimationTime)
        {
            return;
        }

        if (ClientIndex == 0)
        {
            if (AvatarInfo.mLevel <= 112)
            {
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
                {
                    return;
                }
            }
            else if (AvatarInfo.mLevel <= 145)
            {
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
                {
                    return;
                }
            }
            else
            {
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
                {
                    return;
                }
            }
        }

        // Reached for every ClientIndex. For ClientIndex 0, it is reached only after the request
        // succeeded.
        if (AvatarInfo.mLevel <= 112)
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 2;
        }
        else if (AvatarInfo.mLevel <= 145)
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 100;
        }
        else
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 101;
        }

        PLAY_MOTION(true, false, false, false);
    }

    /// <summary>
    /// Same level-banded clip-end switch as A_013.
    /// </summary>
    void A_015()
    {
        float tAnimationTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tAnimationTime)
        {
            return;
        }

        if (ClientIndex == 0)
        {
            if (AvatarInfo.mLevel <= 112)
            {
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
                {
                    return;
                }
            }
            else if (AvatarInfo.mLevel <= 145)
            {
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
                {
                    return;
                }
            }
            else
            {
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
                {
                    return;
                }
            }
        }

        if (AvatarInfo.mLevel <= 112)
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 2;
        }
        else if (AvatarInfo.mLevel <= 145)
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 100;
        }
        else
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 101;
        }

        PLAY_MOTION(true, false, false, false);
    }

    /// <summary>
    /// Sends one T_HIT per hit window. mHIT_STATE latches when the current time enters a window and
    /// clears when it leaves, so a window spanning several calls yields a single message. A later
    /// window in the same motion can then send again.
    /// </summary>
    void PROCESS_FOR_NORMAL_ATTACK_HIT(int tNormalAttackSort)
    {
        // Only ClientIndex 0 checks and reports hits.
        if (ClientIndex != 0)
        {
            return;
        }

        if (mHIT_STATE == false)
        {
            if (CHECK_NORMAL_ATTACK_HIT_FRAME(tNormalAttackSort) == true)
            {
                mHIT_STATE = true;

                // T_HIT carries the position, the three target fields and the current mIndex, with
                // a fixed leading 1 and trailing 0.
                S02_NETWORK_OBJECT.Instance.T_HIT(1, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber, AvatarInfo.mG_ACTION_INFO.mIndex, 0);
            }
        }
        else
        {
            // The latch clears only once the time is outside every window of the row.
            if (CHECK_NORMAL_ATTACK_HIT_FRAME(tNormalAttackSort) == false)
            {
                mHIT_STATE = false;
            }
        }
    }

    /// <summary>
    /// Builds a 3x3 table of frame numbers chosen by mTribe[0] (1, 2, or anything else) and mWeapon
    /// (1, 2, or anything else). It then tests the current time against row tNormalAttackSort - 1,
    /// where row r holds r + 1 non-zero frames padded with zeros. tNormalAttackSort must be 1 to 3;
    /// any other value indexes outside the array and throws IndexOutOfRangeException.
    /// </summary>
    bool CHECK_NORMAL_ATTACK_HIT_FRAME(int tNormalAttackSort)
    {
        int tI;

        // The table is rebuilt on every call, so no state is kept between calls.
        float[,] tNormalAttackHitFrame = new float[3,3];

        // mTribe[0] 1 selects this set of three tables, one per weapon choice.
        if (AvatarInfo.mTribe[0] == 1)
        {
            if (AvatarInfo.mWeapon == 1)
            {
                tNormalAttackHitFrame[0, 0] = 11.0f; tNormalAttackHitFrame[0, 1] = 0.0f; tNormalAttackHitFrame[0, 2] = 0.0f; tNormalAttackHitFrame[1, 0] = 14.0f; tNormalAttackHitFrame[1, 1] = 29.0f; tNormalAttackHitFrame[1, 2] = 0.0f; tNormalAttackHitFrame[2, 0] = 13.0f; tNormalAttackHitFrame[2, 1] = 38.0f; tNormalAttackHitFrame[2, 2] = 53.0f;
            }
            else if (AvatarInfo.mWeapon == 2)
            {
                tNormalAttackHitFrame[0, 0] = 9.0f; tNormalAttackHitFrame[0, 1] = 0.0f; tNormalAttackHitFrame[0, 2] = 0.0f; tNormalAttackHitFrame[1, 0] = 12.0f; tNormalAttackHitFrame[1, 1] = 30.0f; tNormalAttackHitFrame[1, 2] = 0.0f; tNormalAttackHitFrame[2, 0] = 24.0f; tNormalAttackHitFrame[2, 1] = 37.0f; tNormalAttackHitFrame[2, 2] = 56.0f;
            }
            else
            {
                tNormalAttackHitFrame[0, 0] = 13.0f; tNormalAttackHitFrame[0, 1] = 0.0f; tNormalAttackHitFrame[0, 2] = 0.0f; tNormalAttackHitFrame[1, 0] = 13.0f; tNormalAttackHitFrame[1, 1] = 37.0f; tNormalAttackHitFrame[1, 2] = 0.0f; tNormalAttackHitFrame[2, 0] = 13.0f; tNormalAttackHitFrame[2, 1] = 37.0f; tNormalAttackHitFrame[2, 2] = 52.0f;
            }
        }
        else if (AvatarInfo.mTribe[0] == 2)
        {
            if (AvatarInfo.mWeapon == 1)
            {
                tNormalAttackHitFrame[0, 0] = 12.0f; tNormalAttackHitFrame[0, 1] = 0.0f; tNormalAttackHitFrame[0, 2] = 0.0f; tNormalAttackHitFrame[1, 0] = 17.0f; tNormalAttackHitFrame[1, 1] = 28.0f; tNormalAttackHitFrame[1, 2] = 0.0f; tNormalAttackHitFrame[2, 0] = 14.0f; tNormalAttackHitFrame[2, 1] = 27.0f; tNormalAttackHitFrame[2, 2] = 39.0f;
            }
            else if (AvatarInfo.mWeapon == 2)
            {
                tNormalAttackHitFrame[0, 0] = 17.0f; tNormalAttackHitFrame[0, 1] = 0.0f; tNormalAttackHitFrame[0, 2] = 0.0f; tNormalAttackHitFrame[1, 0] = 23.0f; tNormalAttackHitFrame[1, 1] = 38.0f; tNormalAttackHitFrame[1, 2] = 0.0f; tNormalAttackHitFrame[2, 0] = 21.0f; tNormalAttackHitFrame[2, 1] = 29.0f; tNormalAttackHitFrame[2, 2] = 40.0f;
            }
            else
            {
                tNormalAttackHitFrame[0, 0] = 10.0f; tNormalAttackHitFrame[0, 1] = 0.0f; tNormalAttackHitFrame[0, 2] = 0.0f; tNormalAttackHitFrame[1, 0] = 16.0f; tNormalAttackHitFrame[1, 1] = 26.0f; tNormalAttackHitFrame[1, 2] = 0.0f; tNormalAttackHitFrame[2, 0] = 15.0f; tNormalAttackHitFrame[2, 1] = 24.0f; tNormalAttackHitFrame[2, 2] = 47.0f;
            }
        }
        else
        {
            if (AvatarInfo.mWeapon == 1)
            {
                tNormalAttackHitFrame[0, 0] = 17.0f; tNormalAttackHitFrame[0, 1] = 0.0f; tNormalAttackHitFrame[0, 2] = 0.0f; tNormalAttackHitFrame[1, 0] = 13.0f; tNormalAttackHitFrame[1, 1] = 24.0f; tNormalAttackHitFrame[1, 2] = 0.0f; tNormalAttackHitFrame[2, 0] = 24.0f; tNormalAttackHitFrame[2, 1] = 38.0f; tNormalAttackHitFrame[2, 2] = 49.0f;
            }
            else if (AvatarInfo.mWeapon == 2)
            {
                tNormalAttackHitFrame[0, 0] = 14.0f; tNormalAttackHitFrame[0, 1] = 0.0f; tNormalAttackHitFrame[0, 2] = 0.0f; tNormalAttackHitFrame[1, 0] = 13.0f; tNormalAttackHitFrame[1, 1] = 33.0f; tNormalAttackHitFrame[1, 2] = 0.0f; tNormalAttackHitFrame[2, 0] = 20.0f; tNormalAttackHitFrame[2, 1] = 37.0f; tNormalAttackHitFrame[2, 2] = 58.0f;
            }
            else
            {
                tNormalAttackHitFrame[0, 0] = 13.0f; tNormalAttackHitFrame[0, 1] = 0.0f; tNormalAttackHitFrame[0, 2] = 0.0f; tNormalAttackHitFrame[1, 0] = 13.0f; tNormalAttackHitFrame[1, 1] = 30.0f; tNormalAttackHitFrame[1, 2] = 0.0f; tNormalAttackHitFrame[2, 0] = 13.0f; tNormalAttackHitFrame[2, 1] = 31.0f; tNormalAttackHitFrame[2, 2] = 49.0f;
            }
        }

        // Scans all three columns; the first matching frame returns true.
        for (tI = 0;tI < 3;tI++)
        {
            // Entries below 1 are padding and are skipped, so a zero never turns frame 0 into a
            // hit.
            if (tNormalAttackHitFrame[tNormalAttackSort - 1, tI] < 1.0f)
            {
                continue;
            }

            // TimeForMotion * 30 converts seconds to a frame count at 30 per second, and a hit is
            // within one frame either side, inclusive. For an entry of 14: 0.45 s gives 13.5
            // (true), 0.5 s gives 15 (true), and 0.51 s gives 15.3 (false).
            if (TimeForMotion * 30.0f >= tNormalAttackHitFrame[tNormalAttackSort - 1, tI] - 1.0f && TimeForMotion * 30.0f <= tNormalAttackHitFrame[tNormalAttackSort - 1, tI] + 1.0f)
            {
                return true;
            }
        }

        // No entry of the row matched the current time.
        return false;
    }

    /// <summary>
    /// Attack handler using hit row 1. While the clip runs, it turns toward the target on every
    /// call and, for ClientIndex 0, checks stop input and hits. After the clip ends it switches to
    /// motion 3 + (mWeapon - 1), as A_010 does.
    /// </summary>
    void A_016()
    {
        float tAnimationTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tAnimationTime)
        {
            // GET_FRONT_ANGLE takes the current facing and the target fields and returns the new
            // facing. It runs for every ClientIndex.
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

            if (ClientIndex == 0)
            {
                // Stop input is considered only after half the clip; a 1.2 s clip allows it after
                // 0.6 s. The && means INPUT_FOR_STOP is not called in the first half, and a true
                // result skips the hit check for this call.
                if (TimeForMotion > tAnimationTime * 0.5f && INPUT_FOR_STOP() == true)
                {
                    return;
                }

                // Argument 1 selects row 0 of the hit table.
                PROCESS_FOR_NORMAL_ATTACK_HIT(1);
            }

            // The motion is still running, so no transition is attempted.
            return;
        }

        if (ClientIndex == 0)
        {
            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
            {
                return;
            }

            // After a successful request, a target with sort 2 has all three target fields reset
            // to 0, while other sorts are kept. This runs only for ClientIndex 0.
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
        }

        // The index is set after the target reset, matching the value that was sent.
        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);

        PLAY_MOTION(true, false, false, false);
    }

    /// <summary>
    /// Same as A_016 but checks hit row 2, which has two hit frames.
    /// </summary>
    void A_017()
    {
        float tAnimationTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tAnimationTime)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

            if (ClientIndex == 0)
            {
                // Half-clip gate for stop input, as in A_016.
                if (TimeForMotion > tAnimationTime * 0.5f && INPUT_FOR_STOP() == true)
                {
                    return;
                }

                // Argument 2 selects row 1 of the hit table.
                PROCESS_FOR_NORMAL_ATTACK_HIT(2);
            }

            return;
        }

        if (ClientIndex == 0)
        {
            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
            {
                return;
            }

            // Clears only a sort-2 target, and only after the request succeeded.
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
        }

        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);

        PLAY_MOTION(true, false, false, false);
    }

    /// <summary>
    /// Same as A_016 but checks hit row 3, which has three hit frames.
    /// </summary>
    void A_018()
    {
        float tAnimationTime = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

        if (TimeForMotion < tAnimationTime)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

            if (ClientIndex == 0)
            {
                // INPUT_FOR_STOP is reached only in the second half of the clip.
                if (TimeForMotion > tAnimationTime * 0.5f && INPUT_FOR_STOP() == true)
                {
                    return;
                }

                // Argument 3 selects row 2 of the hit table.
                PROCESS_FOR_NORMAL_ATTACK_HIT(3);
            }

            return;
        }

        if (ClientIndex == 0)
        {
            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
            {
                return;
            }

            // A failed request returns before this point, so the target survives until a request
            // succeeds.
            if (AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
            {
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
        }

        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);

        // Starts the motion chosen above with the same flags as the other handlers.
        PLAY_MOTION(true, false, false, false);
    }
}
