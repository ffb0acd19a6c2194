/*
 * Per-frame handlers for a player's motion states. Each handler reads the length of the clip named
 * by the current motion index from the Animation on mHEAD, compares TimeForMotion against it, and
 * acts only while the clip plays or once it has ended. When the actor is the local one
 * (ClientIndex 0), the next state is reported through S02_NETWORK_OBJECT before it is applied. A
 * failed report returns without changing anything, so the same handler retries on its next call.
 * Remote actors skip the reports and switch motions directly. A_031 and A_033 also slide the actor
 * along the ground in fixed substeps, checking each one with S04_UTILITY_OBJECT.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour 
{
  /// <summary>
  /// Attack motion that passes 1 to PROCESS_FOR_NORMAL_ATTACK_HIT. A_024 has the same body.
  /// </summary>
  private void A_020()
  {
    // The clip length is looked up again on every call from the current mIndex, so this threshold
    // follows whichever motion is playing.
    float ATTACK_1_MOTION_TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

    // While the clip is still running, the actor keeps turning toward its target and hits are
    // processed. After it ends, the actor moves to the weapon's base motion.
    if(TimeForMotion < ATTACK_1_MOTION_TIME)
    {
      // The facing angle is recomputed on every call from the stored target, so it keeps tracking
      // a target that moves during the swing.
      AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, 
        AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

      // Only the local actor polls input and processes hits. Remote actors only turn to face the
      // target.
      if(ClientIndex == 0)
      {
        // Cancelling is allowed only in the second half of the clip. For example, with a 1.2 s
        // clip, INPUT_FOR_STOP is checked only once TimeForMotion passes 0.6 s.
        if(TimeForMotion > (ATTACK_1_MOTION_TIME * 0.5f))
        {
          // When the stop input is taken, this return skips PROCESS_FOR_NORMAL_ATTACK_HIT for this
          // call.
          if(INPUT_FOR_STOP() == true)
          {
            return;
          }
        }

        PROCESS_FOR_NORMAL_ATTACK_HIT(1);
      }

      return;
    }
    else
    {
      if(ClientIndex == 0)
      {
        // The next motion is reported as 3 + (mWeapon - 1) together with the current position. On
        // failure, nothing changes, and because the clip time stays past its end, the report is
        // tried again on the next call.
        if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, 
          AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
        {
          return;
        }
        else
        {
          // After a successful report, a target whose sort is 2 is cleared, so the next motion
          // starts without it. Remote actors keep their target fields.
          if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
          {
            AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
            AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
            AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
          }
        }
      }

      // The follow-up motion index depends on the weapon. For example, mWeapon 1 gives index 3 and
      // mWeapon 2 gives index 4.
      AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
      PLAY_MOTION(true, false, false, false);
    }
  }

  /// <summary>
  /// Same flow as A_020, passing 2 to PROCESS_FOR_NORMAL_ATTACK_HIT. A_025 has the same body.
  /// </summary>
  private void A_021()
  {
    float ATTACK_2_MOTION_TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

    if(TimeForMotion < ATTACK_2_MOTION_TIME)
    {
      AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, 
        AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

      if(ClientIndex == 0)
      {
        // Cancelling is allowed only after half of this clip has played, as in A_020.
        if(TimeForMotion > (ATTACK_2_MOTION_TIME * 0.5f))
        {
          if(INPUT_FOR_STOP() == true)
          {
            return;
          }
        }

        PROCESS_FOR_NORMAL_ATTACK_HIT(2);
      }

      return;
    }
    else
    {
      if(ClientIndex == 0)
      {
        // If the report fails, the handler returns and retries on the next call. On success, a
        // sort-2 target is cleared before the switch.
        if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, 
          AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
        {
          return;
        }
        else
        {
          if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
          {
            AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
            AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
            AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
          }
        }
      }

      AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
      PLAY_MOTION(true, false, false, false);
    }
  }

  /// <summary>
  /// Same flow as A_020, passing 3 to PROCESS_FOR_NORMAL_ATTACK_HIT. A_026 has the same body.
  /// </summary>
  private void A_022()
  {
    float ATTACK_3_MOTION_TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

    if(TimeForMotion < ATTACK_3_MOTION_TIME)
    {
      AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, 
        AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

      if(ClientIndex == 0)
      {
        if(TimeForMotion > (ATTACK_3_MOTION_TIME * 0.5f))
        {
          if(INPUT_FOR_STOP() == true)
          {
            return;
          }
        }

        // Hit processing runs on each call before the clip ends, unless the stop input returned
        // early.
        PROCESS_FOR_NORMAL_ATTACK_HIT(3);
      }

      return;
    }
    else
    {
      if(ClientIndex == 0)
      {
        if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, 
          AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
        {
          return;
        }
        else
        {
          if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
          {
            AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
            AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
            AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
          }
        }
      }

      AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
      PLAY_MOTION(true, false, false, false);
    }
  }

  /// <summary>
  /// Same body as A_020, passing 1 as the hit argument.
  /// </summary>
  private void A_024()
  {
    float ATTACK_1_MOTION_TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

    if(TimeForMotion < ATTACK_1_MOTION_TIME)
    {
      AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, 
        AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

      if(ClientIndex == 0)
      {
        if(TimeForMotion > (ATTACK_1_MOTION_TIME * 0.5f))
        {
          if(INPUT_FOR_STOP() == true)
          {
            return;
          }
        }

        PROCESS_FOR_NORMAL_ATTACK_HIT(1);
      }

      return;
    }
    else
    {
      if(ClientIndex == 0)
      {
        if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, 
          AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
        {
          return;
        }
        else
        {
          if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
          {
            AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
            AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
            AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
          }
        }
      }

      AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
      PLAY_MOTION(true, false, false, false);
    }
  }

  /// <summary>
  /// Same body as A_021, passing 2 as the hit argument.
  /// </summary>
  private void A_025()
  {
    float ATTACK_2_MOTION_TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

    if(TimeForMotion < ATTACK_2_MOTION_TIME)
    {
      AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, 
        AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

      if(ClientIndex == 0)
      {
        if(TimeForMotion > (ATTACK_2_MOTION_TIME * 0.5f))
        {
          if(INPUT_FOR_STOP() == true)
          {
            return;
          }
        }

        PROCESS_FOR_NORMAL_ATTACK_HIT(2);
      }

      return;
    }
    else
    {
      if(ClientIndex == 0)
      {
        if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, 
          AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
        {
          return;
        }
        else
        {
          if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
          {
            AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
            AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
            AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
          }
        }
      }

      AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
      PLAY_MOTION(true, false, false, false);
    }
  }

  /// <summary>
  /// Same body as A_022, passing 3 as the hit argument.
  /// </summary>
  private void A_026()
  {
    float ATTACK_3_MOTION_TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

    if(TimeForMotion < ATTACK_3_MOTION_TIME)
    {
      AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, 
        AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

      if(ClientIndex == 0)
      {
        if(TimeForMotion > (ATTACK_3_MOTION_TIME * 0.5f))
        {
          if(INPUT_FOR_STOP() == true)
          {
            return;
          }
        }

        PROCESS_FOR_NORMAL_ATTACK_HIT(3);
      }

      return;
    }
    else
    {
      if(ClientIndex == 0)
      {
        if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, 
          AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
        {
          return;
        }
        else
        {
          if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 2)
          {
            AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
            AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
            AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
          }
        }
      }

      AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
      PLAY_MOTION(true, false, false, false);
    }
  }

  /// <summary>
  /// Does nothing until the clip has fully played, then switches to the weapon's base motion.
  /// Unlike the attacks, it never touches the target fields.
  /// </summary>
  private void A_028()
  {
    float SPIN_MOTION_TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

    if(TimeForMotion < SPIN_MOTION_TIME)
    {
      return;
    }

    // Only the local actor reports the switch. If the report fails, the call returns and the
    // switch is retried next time.
    if(ClientIndex == 0)
    {
      if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, 
        AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
      {
        return;
      }
    }

    AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
    PLAY_MOTION(true, false, false, false);
  }

  /// <summary>
  /// Same wait-then-switch flow as A_028, with no input or hit handling while the clip plays.
  /// </summary>
  private void A_029()
  {
    float PORTAL_MOTION_TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

    if(TimeForMotion < PORTAL_MOTION_TIME)
    {
      return;
    }

    if(ClientIndex == 0)
    {
      if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, 
        AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
      {
        return;
      }
    }

    AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
    PLAY_MOTION(true, false, false, false);
  }

  /// <summary>
  /// Same wait-then-switch flow as A_028.
  /// </summary>
  private void A_030()
  {
    float RIDING_DISMOUNT_MOTION_TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

    if(TimeForMotion < RIDING_DISMOUNT_MOTION_TIME)
    {
      return;
    }

    if(ClientIndex == 0)
    {
      if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, 
        AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
      {
        return;
      }
    }

    AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
    PLAY_MOTION(true, false, false, false);
  }

  /// <summary>
  /// Has two phases. While mSpeed is positive, the actor slides and slows down over tTime seconds.
  /// Once mSpeed is zero, it waits for the clip to end and then switches to the weapon's base
  /// motion.
  /// </summary>
  private void A_031(float tTime)
  {
    // tTime is consumed in fixed 1/30 s substeps plus one shorter remainder step. For example,
    // tTime 0.05 gives one full 0.0333 s step and then a 0.0167 s remainder.
    float TIME_STEP = 1.0f / 30.0f;

    float LEFT_TIME = tTime;

    // Reaching zero speed returns without switching motion. The switch happens on a later call,
    // which takes the else branch.
    if(AvatarInfo.mG_ACTION_INFO.mSpeed > 0.0f)
    {
      for(;;)
      {
        // When LEFT_TIME equals TIME_STEP exactly, the remainder branch takes the whole step and
        // the loop ends.
        if(LEFT_TIME > TIME_STEP)
        {
          // mSkillIndex acts here as the deceleration per second. Speed drops before the move, so
          // each step travels at the reduced speed.
          AvatarInfo.mG_ACTION_INFO.mSpeed -= (AvatarInfo.mG_ACTION_INFO.mSkillIndex * TIME_STEP); //Acceleration

          // When the actor stops, mSkillIndex is reset with the speed, so a later call does not
          // keep decelerating from a stale value.
          if(AvatarInfo.mG_ACTION_INFO.mSpeed <= 0.0f)
          {
            AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
            return;
          }

          // The direction runs from mCoord_1 toward mCoord_2 on the horizontal plane only. Height
          // is ignored here and taken from the ground check instead.
          Vector3 VECTOR = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 0, AvatarInfo.mG_ACTION_INFO.mCoord_2[2]) - 
            new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0, AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

          Vector3 P1 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);  
          // The step length is speed times step time. For example, speed 6 over 1/30 s moves 0.2
          // units. If the two points share x and z, normalized gives a zero vector and P2 equals
          // P1.
          Vector3 P2 = P1 + (VECTOR.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * TIME_STEP);

          // The utility object tests the segment from P1 to P2. It reports through mIS_MOVABLE and
          // supplies the ground height in mY_COORD.
          S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(P1, P2); 

          // Only x and z come from P2. The height comes from the utility object's mY_COORD.
          if(S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true)
          {
            AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = P2.x;
            AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
            AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = P2.z;
          }
          else
          {
            // A blocked step ends the slide at once. The position stays at the last allowed point.
            AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

            return;
          }

          // After a full substep, the loop continues with the time that is left.
          LEFT_TIME -= TIME_STEP;
        }
        else
        {
          // The remainder step uses the leftover time both for deceleration and for distance, then
          // the loop breaks.
          AvatarInfo.mG_ACTION_INFO.mSpeed -= (AvatarInfo.mG_ACTION_INFO.mSkillIndex * LEFT_TIME); //Acceleration

          if(AvatarInfo.mG_ACTION_INFO.mSpeed <= 0.0f)
          {
            AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
            return;
          }

          Vector3 VECTOR = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 0, AvatarInfo.mG_ACTION_INFO.mCoord_2[2]) - 
            new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0, AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

          Vector3 P1 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]); 
          Vector3 P2 = P1 + (VECTOR.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * LEFT_TIME);

          S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(P1, P2); 

          if(S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true)
          {
            AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = P2.x;
            AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
            AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = P2.z;
          }
          else
          {
            AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

            return;
          }

          // This break is the only normal exit from the loop. Every other path returns.
          break;
        }
      }

      return;
    }
    else
    {
      // This is reached only once mSpeed is no longer positive, and waits for the current clip to
      // end.
      float TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

      if(TimeForMotion < TIME)
      {
        return;
      }

      if(ClientIndex == 0)
      {
        if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, 
          AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
        {
          return;
        }
      }

      AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
      // The first argument here is false, where the attack handlers pass true.
      PLAY_MOTION(false, false, false, false);
    }
  }

  /// <summary>
  /// Empty handler. Calling it has no effect.
  /// </summary>
  private void A_032()
  {

  }

  /// <summary>
  /// Same substepped slide as A_031, but stopping is reported to the network, and there is no phase
  /// after the slide. Once mSpeed is zero, calls do nothing.
  /// </summary>
  private void A_033(float tTime)
  {
    float TIME_STEP = 1.0f / 30.0f;

    float LEFT_TIME = tTime;

    if(AvatarInfo.mG_ACTION_INFO.mSpeed > 0.0f)
    {
      for(;;)
      {
        if(LEFT_TIME > TIME_STEP)
        {
          AvatarInfo.mG_ACTION_INFO.mSpeed -= (AvatarInfo.mG_ACTION_INFO.mSkillIndex * TIME_STEP); //Acceleration

          if(AvatarInfo.mG_ACTION_INFO.mSpeed <= 0.0f)
          {
            // The local actor reports the stop using the current motion index and the position it
            // has reached.
            if(ClientIndex == 0)
            {
              if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(AvatarInfo.mG_ACTION_INFO.mIndex, AvatarInfo.mG_ACTION_INFO.mFront, 
                AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
              {
                // If the report fails, speed is set to a small positive value so the next call
                // re-enters the slide and tries the stop again. mSkillIndex is kept.
                AvatarInfo.mG_ACTION_INFO.mSpeed = 0.01f;

                return;
              }
            }

            AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

            return;
          }

          Vector3 VECTOR = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 0, AvatarInfo.mG_ACTION_INFO.mCoord_2[2]) - 
            new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0, AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

          Vector3 P1 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);  
          Vector3 P2 = P1 + (VECTOR.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * TIME_STEP);

          S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(P1, P2); 

          if(S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true)
          {
            AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = P2.x;
            AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
            AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = P2.z;
          }
          else
          {
            // A blocked step is reported the same way as running out of speed, at the last allowed
            // position.
            if(ClientIndex == 0)
            {
              if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(AvatarInfo.mG_ACTION_INFO.mIndex, AvatarInfo.mG_ACTION_INFO.mFront, 
                AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
              {
                AvatarInfo.mG_ACTION_INFO.mSpeed = 0.01f;

                return;
              }
            }

            AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

            return;
          }

          LEFT_TIME -= TIME_STEP;
        }
        else
        {
          // The remainder step repeats the same deceleration, move and stop reporting using the
          // leftover time.
          AvatarInfo.mG_ACTION_INFO.mSpeed -= (AvatarInfo.mG_ACTION_INFO.mSkillIndex * LEFT_TIME); //Acceleration

          if(AvatarInfo.mG_ACTION_INFO.mSpeed <= 0.0f)
          {
            if(ClientIndex == 0)
            {
              if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(AvatarInfo.mG_ACTION_INFO.mIndex, AvatarInfo.mG_ACTION_INFO.mFront, 
                AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
              {
                AvatarInfo.mG_ACTION_INFO.mSpeed = 0.01f;

                return;
              }
            }

            AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

            return;
          }

          Vector3 VECTOR = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 0, AvatarInfo.mG_ACTION_INFO.mCoord_2[2]) - 
            new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0, AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

          Vector3 P1 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]); 
          Vector3 P2 = P1 + (VECTOR.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * LEFT_TIME);

          S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(P1, P2); 

          if(S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true)
          {
            AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = P2.x;
            AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
            AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = P2.z;
          }
          else
          {
            // On a failed report in the remainder step, speed again becomes 0.01 so the stop is
            // retried on the next call.
            if(ClientIndex == 0)
            {
              if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(AvatarInfo.mG_ACTION_INFO.mIndex, AvatarInfo.mG_ACTION_INFO.mFront, 
                AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
              {
                AvatarInfo.mG_ACTION_INFO.mSpeed = 0.01f;

                return;
              }
            }

            AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
            AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

            return;
          }

          break;
        }
      }

      return;
    }
  }

  /// <summary>
  /// After the clip ends, the local actor reports motion 35, and then 35 is played with the third
  /// and fourth PLAY_MOTION flags set.
  /// </summary>
  private void A_034()
  {
    float MOTION_TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

    if(TimeForMotion < MOTION_TIME)
    {
      return;
    }

    if(ClientIndex == 0)
    {
      if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(35, AvatarInfo.mG_ACTION_INFO.mFront, 
        AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
      {
        return;
      }
    }

    AvatarInfo.mG_ACTION_INFO.mIndex = 35;
    // A_035 is the handler that runs while mIndex is 35.
    PLAY_MOTION(true, false, true, true);
  }

  /// <summary>
  /// Only the local actor does anything here: it polls the stop input. Both returns end the call
  /// the same way.
  /// </summary>
  private void A_035()
  {
    if(ClientIndex != 0)
    {
      return;
    }

    if(INPUT_FOR_STOP() == true)
    {
      return;
    }
  }

  /// <summary>
  /// After the clip ends, the local actor reports motion 36 once and sets mHIT_STATE. It does not
  /// change mIndex, so the motion is not switched here.
  /// </summary>
  private void A_036()
  {
    float MOTION_TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

    if(TimeForMotion < MOTION_TIME)
    {
      return;
    }

    if(ClientIndex == 0)
    {
      // mHIT_STATE makes the report one-shot. While it is true, later calls send nothing. A failed
      // report leaves it false, so the next call tries again.
      if(mHIT_STATE == false)
      {
        if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(36, AvatarInfo.mG_ACTION_INFO.mFront, 
          AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
        {
          return;
        }

        mHIT_STATE = true;
      }
    }
  }

  /// <summary>
  /// After the clip ends, the local actor reports action 34 with both coordinate sets. The next
  /// motion is then chosen by level.
  /// </summary>
  private void A_037()
  {
    float MOTION_TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

    if(TimeForMotion < MOTION_TIME)
    {
      return;
    }

    if(ClientIndex == 0)
    {
      // Unlike the other handlers, this uses T_G_ACTION_INFO_1 with mCoord_2 and five trailing
      // zeros. A false result returns, and the report is retried next call.
      if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(34, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], 
        AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], 0, 0, 0, 0, 0) == false)
      {
        return;
      }
    }

    // The thresholds are inclusive. For example, level 112 gives index 2, level 120 gives 100, and
    // level 146 gives 101.
    if(AvatarInfo.mLevel <= 112)
    {
      AvatarInfo.mG_ACTION_INFO.mIndex = 2;
    }
    else
    if(AvatarInfo.mLevel <= 145)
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
  /// Same body as A_037: it reports action 34 and then picks index 2, 100 or 101 by level.
  /// </summary>
  private void A_038()
  {
    float MOTION_TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

    if(TimeForMotion < MOTION_TIME)
    {
      return;
    }

    if(ClientIndex == 0)
    {
      if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(34, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], 
        AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], 0, 0, 0, 0, 0) == false)
      {
        return;
      }
    }

    // Inclusive level thresholds: 112 or below gives 2, 113 to 145 gives 100, and anything above
    // gives 101.
    if(AvatarInfo.mLevel <= 112)
    {
      AvatarInfo.mG_ACTION_INFO.mIndex = 2;
    }
    else
    if(AvatarInfo.mLevel <= 145)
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
  /// Attack that sends one hit report halfway through the clip. It moves on to the weapon's base
  /// motion only after that report has succeeded.
  /// </summary>
  private void A_039()
  {
    float ATTACK_1_MOTION_TIME = mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)).length;

    if(ClientIndex == 0)
    {
      // mHIT_STATE gates the hit so it is sent once. While the flag is false and half the clip has
      // passed, each call sends it again, even after the clip has ended.
      if(mHIT_STATE == false)
      {
        if(TimeForMotion > (ATTACK_1_MOTION_TIME * 0.5f))
        {
          // The hit report carries the current position, the target fields and the current motion
          // index. On failure, the call returns before the end-of-clip check.
          if(S02_NETWORK_OBJECT.Instance.T_HIT(1, 
            AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], 
            AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, 
            AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber, AvatarInfo.mG_ACTION_INFO.mIndex, 0) == false)
          {
            return;
          }

          // Once set, the flag stops further hit reports and allows the transition below.
          mHIT_STATE = true;
        }
      }
    }

    // The hit check runs before this end check, so a late successful hit and the motion switch can
    // both happen in the same call.
    if(TimeForMotion < ATTACK_1_MOTION_TIME)
    {
      return;
    }
    else
    {
      if(ClientIndex == 0)
      {
        // The local actor does not leave the motion until the hit has been reported.
        if(mHIT_STATE == false)
        {
          return;
        }
        else
        {
          // The base-motion report follows the same retry rule: a false result leaves everything
          // unchanged until the next call.
          if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, 
            AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)
          {
            return;
          }
        }
      }

      AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
      // As in A_031, the switch passes false as the first PLAY_MOTION argument, where A_020 to
      // A_026 pass true.
      PLAY_MOTION(false, false, false, false);
    }
  }
}
