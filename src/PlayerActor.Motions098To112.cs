/*
 * Per-frame handlers for player motions 98 through 112, all reading and updating the shared action
 * record AvatarInfo.mG_ACTION_INFO (index, facing, coordinates, speed) together with
 * TimeForMotion. Movement handlers advance mCoord_1 in fixed 1/30-second substeps plus a
 * remainder, asking S04_UTILITY_OBJECT whether each step is movable and what height to use. Timed
 * handlers wait until the current clip's length has elapsed, then set mIndex to a follow-up motion
 * and call PLAY_MOTION. Sends through S02_NETWORK_OBJECT happen only when ClientIndex is 0, and a
 * refused send aborts that call's transition so it is tried again on a later call.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{	
	void A_098( float tTime )
	{
		// Fall speed grows by 50 units per second on every call, so the drop per frame keeps
		// increasing; e.g. at 10 with tTime 0.02 it becomes 11, and the y step below is 11 * 0.02
		// = 0.22.
		mJumpPresentSpeed = mJumpPresentSpeed + 50.0f * tTime;

		// 0.017453292 converts mFront from degrees to radians; sin and cos give a unit heading on
		// the XZ plane, with 0 degrees along +Z and 90 degrees along +X.
		Vector3 tDirectionVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
		Vector3 tSourceCoord = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
		Vector3 tDestCoord = tSourceCoord + tDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tTime;
		// Height is set separately from the heading step: the character sinks by the current fall
		// speed times tTime while it also moves horizontally.
		tDestCoord.y = AvatarInfo.mG_ACTION_INFO.mCoord_1[1] - mJumpPresentSpeed * tTime;
		// The whole diagonal step is committed only if the jump collision test allows it;
		// otherwise the character does not move on this call.
		if( true == S04_UTILITY_OBJECT.Instance.CHECK_MOVE_POSSIBLE_FOR_JUMP(tSourceCoord, tDestCoord) )
		{
			AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tDestCoord.x;
			AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = tDestCoord.y;
			AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tDestCoord.z;
		} else
		{	
			// A blocked step that still has horizontal speed only cancels that speed, so the next
			// call retries as a straight drop; only a blocked straight drop is treated as landing.
			if( 0.0f != AvatarInfo.mG_ACTION_INFO.mSpeed )
			{
				AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
			}  else
			{
				// Landing: start from the current position and creep down in 0.01 steps,
				// committing each step the test allows and stopping at the first refused one.
				// Every test runs from the original source point, not from the last committed one.
				tDestCoord.x = tSourceCoord.x;
				tDestCoord.y = tSourceCoord.y;
				tDestCoord.z = tSourceCoord.z;

				while( true )
				{
					tDestCoord.y = tDestCoord.y - 0.01f;

					if( true == S04_UTILITY_OBJECT.Instance.CHECK_MOVE_POSSIBLE_FOR_JUMP(tSourceCoord, tDestCoord) )
					{
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tDestCoord.x;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = tDestCoord.y;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tDestCoord.z;
					} else
					{
						break;
					}
				}
				
				// The settled position picks the follow-up: index 109 and sound 401 if the water
				// check reports water there, otherwise index 99.
				if( true == S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater( new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]), GetObjectHeight()) )
				{
					AvatarInfo.mG_ACTION_INFO.mIndex = 109;
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(401);
				} else
				{
					AvatarInfo.mG_ACTION_INFO.mIndex = 99;
				}

				PLAY_MOTION(true, false, true, true);
				
				// Records the landing point in mAUTO_HUNT_POST_COORD, as A_112 does when its clip
				// ends.
				mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
			}
		}
	}
	

	void A_099()
	{
		// The current clip's length sets how long this motion is held before TimeForMotion allows
		// a switch.
		AnimationClip tCUR_AC = mHEAD.GetComponent<Animation>().GetClip( MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex) );
		float tPLAY_SECOND = tCUR_AC.length;

		if( TimeForMotion < tPLAY_SECOND )
		{	
			// Cancel Motion
			if( 0 == ClientIndex )
			{
				// Only the local character can cut the clip short here, through INPUT_FOR_STOP.
				if( true == INPUT_FOR_STOP() ) 
				{
					return;
				}
			}
		} else
		{
			if( 0 == ClientIndex )
			{
				// The follow-up index depends on the weapon: 3 + (mWeapon - 1), so mWeapon 1 gives
				// 3 and mWeapon 2 gives 4. The local character sends it first and stays in this
				// motion if the send is refused, trying again on the next call.
				if( false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + ( AvatarInfo.mWeapon - 1 ), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) )
				{
					return;
				} 
			}

			// Remote characters skip the send and switch directly.
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + ( AvatarInfo.mWeapon - 1 );

			PLAY_MOTION(false, false, false, false);
		}
	}
	
	/// <summary>
	/// Idle handler that runs for the local character only; for remote characters it does nothing.
	/// </summary>
	void A_100()
	{
		if( 0 != ClientIndex )
		{
			return;
		}

		// The checks run in order and the first one that reports true ends the call: swim-idle
		// switch, then stop input, then the shared idle processing.
		if( true == ChangeSwimIDLEState() )
		{
			return;
		}

		if( true == INPUT_FOR_STOP() )
		{
			return;
		}

		PROCESS_FOR_IDLE();
		
		// After more than 10 seconds in this motion, index 10 + (mWeapon - 1) is sent, e.g. 11 for
		// mWeapon 2. Local mIndex is not changed here, so every call that reaches this point while
		// TimeForMotion stays above 10 sends again.
		if( 10.0f < TimeForMotion )
		{	// service command
			if( false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(10 + ( AvatarInfo.mWeapon - 1 ), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], AvatarInfo.mG_ACTION_INFO.mSpeed, 0, 0, 0, 0) )
			{
				return;
			} 
		}
	}
	
	/// <summary>
	/// Same steps and timed send as A_100.
	/// </summary>
	void A_101()
	{
		if( 0 != ClientIndex )
		{
			return;
		}

		if( true == ChangeSwimIDLEState() )
		{
			return;
		}

		if( true == INPUT_FOR_STOP() )
		{
			return;
		}

		PROCESS_FOR_IDLE();
		
		if( 10.0f < TimeForMotion )
		{	// service command
			if(	false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(10 + ( AvatarInfo.mWeapon - 1 ), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], AvatarInfo.mG_ACTION_INFO.mSpeed, 0, 0, 0, 0) )
			{
				return;
			} 
		}
	}
	
	void A_102()
	{
		AnimationClip tCUR_AC = mHEAD.GetComponent<Animation>().GetClip( MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex) );
		float tPLAY_SECOND = tCUR_AC.length;

		// Unlike A_099, there is no early cancel: the clip always plays out before the switch to
		// 103.
		if( TimeForMotion < tPLAY_SECOND )
		{	// Cancel Motion
			return;
		} else
		{
			if( 0 == ClientIndex )
			{
				// The local character must have index 103 accepted by the send; if it is refused,
				// the motion is kept and the switch is tried again on the next call.
				if( false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(103, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) )
				{
					return;
				}
			}

			AvatarInfo.mG_ACTION_INFO.mIndex = 103;

			PLAY_MOTION(true, false, true, true);
		}
	}
	
	/// <summary>
	/// Idle handler like A_100, but without the 10-second timed send.
	/// </summary>
	void A_103()
	{
		if( 0 != ClientIndex )
		{
			return;
		}

		if( true == ChangeSwimIDLEState() )
		{
			return;
		}

		if(	true == INPUT_FOR_STOP() )
		{
			return;
		}

		PROCESS_FOR_IDLE();
		
	}
	
	void A_104( float tTime )
	{
		// Movement is integrated in fixed 1/30-second substeps so that one long frame covers the
		// same path as several short ones; e.g. tTime 0.05 gives one full substep of 0.0333 and a
		// final one of about 0.0167.
		float REGULATION_VALUE = 1.0f/30.0f;

		float tPRE_TIME = tTime;

		// Remote characters are moved here from the received heading and speed; the local
		// character is moved by PROCESS_FOR_RUN instead.
		if( 0 != ClientIndex )
		{
			while( true )
			{
				if( tPRE_TIME > REGULATION_VALUE )
				{
					Vector3 tDirectionVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
					Vector3 tSourceCoord = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 tDestCoord = tSourceCoord + tDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * REGULATION_VALUE;
					// mIS_MOVABLE and mY_COORD are read straight after SET_MOVEMENT_VARIABLES for
					// the same step; the committed height is mY_COORD, not tDestCoord.y.
					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tSourceCoord, tDestCoord);
					if( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE )
					{
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tDestCoord.x;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tDestCoord.z;
					}
					
					// A blocked substep still uses up its time, so the character stays in place
					// for that slice and does not make up the distance later.
					tPRE_TIME = tPRE_TIME - REGULATION_VALUE;
				} else
				{	
					Vector3 tDirectionVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
					Vector3 tSourceCoord = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 tDestCoord = tSourceCoord + tDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tPRE_TIME;
					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tSourceCoord, tDestCoord);
					if( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE )
					{
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tDestCoord.x;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tDestCoord.z;
					}

					break;
				}
			}
			
		} else
		{
			// For the local character the order is: swim-move switch first, then PROCESS_FOR_RUN
			// moves it by tTime, then INPUT_FOR_MOVE may change the motion.
			if( true == ChangeSwimMOVEState() )
			{
				return;
			}

			PROCESS_FOR_RUN( tTime );

			if( true == INPUT_FOR_MOVE() )
			{
				return;
			}
		}
	}
	
	/// <summary>
	/// Decelerating slide: mSkillIndex is used as the speed lost per second, and the direction runs
	/// from mCoord_1 toward mCoord_2 on the XZ plane, recomputed for each substep.
	/// </summary>
	void A_105( float tTime )
	{
		float REGULATION_VALUE = 1.0f/30.0f;
		float tPRE_TIME = tTime;

		if( 0.0f < AvatarInfo.mG_ACTION_INFO.mSpeed )
		{
			while( true )
			{
				if( true == (tPRE_TIME > REGULATION_VALUE) )
				{
					// Speed is reduced before the step is taken; e.g. mSpeed 10, mSkillIndex 30,
					// tTime 0.05: the substep leaves 9 and moves 9 * 0.0333 = 0.3, then the
					// remainder 0.0167 leaves 8.5 and moves about 0.14.
					AvatarInfo.mG_ACTION_INFO.mSpeed = AvatarInfo.mG_ACTION_INFO.mSpeed - ((float) AvatarInfo.mG_ACTION_INFO.mSkillIndex) * REGULATION_VALUE;

					// Reaching zero ends the slide and clears mSkillIndex; nothing more moves on
					// this call, and later calls take the clip-wait branch.
					if( 0.0f >= AvatarInfo.mG_ACTION_INFO.mSpeed )
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
						break ;
					} else
					{
						// If mCoord_1 and mCoord_2 coincide on XZ, normalized gives a zero vector,
						// so the step moves nothing while the speed still drains.
						Vector3 tDirectionVector = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
						Vector3 tSourceCoord = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
						Vector3 tDestCoord = tSourceCoord + tDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * REGULATION_VALUE;
						S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tSourceCoord, tDestCoord);
						if( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE )
						{
							AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tDestCoord.x;
							AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
							AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tDestCoord.z;
						} else
						{	// 이동 불가능 상황, 위치를 변경할 수 없음. 밀림에서는 아래의 동작 이상함
							// A blocked step ends the slide at once, clearing speed and
							// mSkillIndex just as reaching zero speed does.
							AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
							AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
							break ;
						}
						
						tPRE_TIME = tPRE_TIME - REGULATION_VALUE;
					} 
				} else
				{	// if else( true == (tPRE_TIME > REGULATION_VALUE) )
					AvatarInfo.mG_ACTION_INFO.mSpeed = AvatarInfo.mG_ACTION_INFO.mSpeed - ((float) AvatarInfo.mG_ACTION_INFO.mSkillIndex) * tPRE_TIME;

					if( 0.0f >= AvatarInfo.mG_ACTION_INFO.mSpeed )
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
						break;
					} else
					{
						Vector3 tDirectionVector = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
						Vector3 tSourceCoord = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
						Vector3 tDestCoord = tSourceCoord + tDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tPRE_TIME;
						S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tSourceCoord, tDestCoord);
						if( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE )
						{
							AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tDestCoord.x;
							AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
							AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tDestCoord.z;
						} else
						{	// 이동 불가능 상황, 위치를 변경할 수 없음
							AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
							AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
							break ;
						}
						
						// The remainder step always ends the loop.
						break;
					}
				} // if( true == (tPRE_TIME > REGULATION_VALUE) )
			} 
		} else
		{	// if( 0.0f < AvatarInfo.mG_ACTION_INFO.mSpeed )
			// Once stopped, the handler waits for the clip to finish and then moves to index 103
			// the same way A_102 does.
			AnimationClip tCUR_AC = mHEAD.GetComponent<Animation>().GetClip( MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex) );
			float tPLAY_SECOND = tCUR_AC.length;

			if( TimeForMotion < tPLAY_SECOND )
			{	// Cancel Motion
				return ;
			}
			else
			{
				if( 0 == ClientIndex )
				{
					if( false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(103, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) )
					{
						return;
					} 
				}

				AvatarInfo.mG_ACTION_INFO.mIndex = 103;

				PLAY_MOTION(true, false, true, true);
			}
		}
	}
	
	/// <summary>
	/// No per-frame work for this motion.
	/// </summary>
	void A_106()
	{
	}
	
	/// <summary>
	/// Same decelerating slide as A_105, but the local character must have the stop accepted by a
	/// send, and there is no clip wait; if mSpeed is already at or below zero the call does
	/// nothing.
	/// </summary>
	void A_107( float tTime )
	{
		float REGULATION_VALUE = 1.0f/30.0f;

		float tPRE_TIME = tTime;

		if( 0.0f < AvatarInfo.mG_ACTION_INFO.mSpeed )
		{
			while( true )
			{
				if( tPRE_TIME > REGULATION_VALUE )
				{
					AvatarInfo.mG_ACTION_INFO.mSpeed = AvatarInfo.mG_ACTION_INFO.mSpeed - ((float) AvatarInfo.mG_ACTION_INFO.mSkillIndex) * REGULATION_VALUE;

					if( 0.0f >= AvatarInfo.mG_ACTION_INFO.mSpeed )
					{
						if( 0 == ClientIndex )
						{
							// The local character sends the current mIndex with the stop position.
							// If it is refused, speed is set to 0.01 and mSkillIndex is kept, so
							// the next call re-enters the slide; with mSkillIndex 30 and a 1/30
							// substep, 0.01 drops to zero at once and the send is tried again.
							if( false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(AvatarInfo.mG_ACTION_INFO.mIndex, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) )
							{
								AvatarInfo.mG_ACTION_INFO.mSpeed = 0.01f;
								return;
							}
						}

						// Remote characters, and a local character whose send was accepted, end
						// the slide with speed and mSkillIndex cleared.
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

						break ;
					} else
					{
						Vector3 tDirectionVector = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
						Vector3 tSourceCoord = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
						Vector3 tDestCoord = tSourceCoord + tDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * REGULATION_VALUE;
						S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tSourceCoord, tDestCoord);
						if( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE )
						{
							AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tDestCoord.x;
							AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
							AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tDestCoord.z;
						} else
						{	// 이동 불가능 상황, 위치를 변경할 수 없음
							// A blocked step stops the slide through the same send-or-retry path
							// as reaching zero speed.
							if( 0 == ClientIndex )
							{
								if( false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(AvatarInfo.mG_ACTION_INFO.mIndex, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) )
								{
									AvatarInfo.mG_ACTION_INFO.mSpeed = 0.01f;
									return;
								}
							}

							AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
							AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
							
							break;
						}
						
						tPRE_TIME = tPRE_TIME - REGULATION_VALUE;
					}
				} else
				{	// if( tPRE_TIME > REGULATION_VALUE )
					// Remainder slice, with the same stop handling as a full substep.
					AvatarInfo.mG_ACTION_INFO.mSpeed = AvatarInfo.mG_ACTION_INFO.mSpeed - ((float) AvatarInfo.mG_ACTION_INFO.mSkillIndex) * tPRE_TIME;
				
					if( 0.0f >= AvatarInfo.mG_ACTION_INFO.mSpeed )
					{
						if( 0 == ClientIndex )
						{
							if( false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(AvatarInfo.mG_ACTION_INFO.mIndex, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) )
							{
								AvatarInfo.mG_ACTION_INFO.mSpeed = 0.01f;
								return;
							}
						}

						AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

						break;
					} else
					{
						Vector3 tDirectionVector = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
						Vector3 tSourceCoord = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
						Vector3 tDestCoord = tSourceCoord + tDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tPRE_TIME;
						S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tSourceCoord, tDestCoord);
						if( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE )
						{
							AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tDestCoord.x;
							AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
							AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tDestCoord.z;
						} else
						{	// 이동 불가능 상황, 위치를 변경할 수 없음
							if( 0 == ClientIndex )
							{
								if( false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(AvatarInfo.mG_ACTION_INFO.mIndex, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) )
								{
									AvatarInfo.mG_ACTION_INFO.mSpeed = 0.01f;
									return;
								}
							}

							AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
							AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
							
							break;
						}

						break;
					}
				} // if( tPRE_TIME > REGULATION_VALUE )
			}

			return;
		}
	}
	
	/// <summary>
	/// Moves along mFront in substeps with no ClientIndex check, then lets the swim-move switch and
	/// move input run.
	/// </summary>
	void A_108( float tTime )
	{
		float REGULATION_VALUE = 1.0f/30.0f;
		float tPRE_TIME = tTime;

		while( true )
		{
			if( tPRE_TIME > REGULATION_VALUE )
			{
				Vector3 tDirectionVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
				Vector3 tSourceCoord = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
				Vector3 tDestCoord = tSourceCoord + tDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * REGULATION_VALUE;
				S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tSourceCoord, tDestCoord);
				if( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE )
				{
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tDestCoord.x;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tDestCoord.z;
				}
					
				// Blocked substeps are skipped, but their time is still consumed.
				tPRE_TIME = tPRE_TIME - REGULATION_VALUE;
			} else
			{
				Vector3 tDirectionVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
				Vector3 tSourceCoord = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
				Vector3 tDestCoord = tSourceCoord + tDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tPRE_TIME;
				S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tSourceCoord, tDestCoord);
				if( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE )
				{
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tDestCoord.x;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tDestCoord.z;
				}

				break;
			}
		}

		// Checked only after the position update, so the switch sees this frame's coordinates.
		if( true == ChangeSwimMOVEState() )
		{
			return;
		}

		if( true == INPUT_FOR_MOVE() )
		{
			return;
		}
	}
	
	/// <summary>
	/// Index 109 is the one A_098 picks when the landing point is on water; here only the local
	/// character runs the stop-input check.
	/// </summary>
	void A_109()
	{
		if( 0 != ClientIndex )
		{
			return;
		}

		if( true == INPUT_FOR_STOP() )
		{
			return;
		}
	}
	
	void A_110( float tTime )
	{
		// Moves along mFront in the same substeps as A_108, then leaves this motion once the
		// position is no longer on water.
		float REGULATION_VALUE = 1.0f/30.0f;
		float tPRE_TIME = tTime;

		while( true )
		{
			if( tPRE_TIME > REGULATION_VALUE )
			{
				Vector3 tDirectionVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
				Vector3 tSourceCoord = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
				Vector3 tDestCoord = tSourceCoord + tDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * REGULATION_VALUE;
				S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tSourceCoord, tDestCoord);
				if( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE )
				{
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tDestCoord.x;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tDestCoord.z;
				}
					
				tPRE_TIME = tPRE_TIME - REGULATION_VALUE;
			} else
			{
				Vector3 tDirectionVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
				Vector3 tSourceCoord = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
				Vector3 tDestCoord = tSourceCoord + tDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tPRE_TIME;
				S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tSourceCoord, tDestCoord);
				if( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE )
				{
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tDestCoord.x;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tDestCoord.z;
				}

				break;
			}
		}

		// Off water, a new action record with index 6 is built from the current facing and
		// coordinates. Its coordinate arrays are new, so it does not share arrays with AvatarInfo.
		if( false == S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater( new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]), GetObjectHeight()) ) 
		{
			G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();
			tG_ACTION_INFO.mIndex = 6;
			tG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
			tG_ACTION_INFO.mCoord_1 = new float[3] { AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2] };
			tG_ACTION_INFO.mCoord_2 = new float[3] { AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2] };
			// Speed is 7 raised by mSkillBuffInfo[8, 0] percent, e.g. a value of 20 gives 7 * 1.2
			// = 8.4; the skill and target fields are zeroed.
			tG_ACTION_INFO.mSpeed = 7.0f * ( 1.0f + ((float) AvatarInfo.mSkillBuffInfo[8, 0])*0.01f);
			tG_ACTION_INFO.mSkillIndex = 0;
			tG_ACTION_INFO.mTargetObjectSort = 0;
			tG_ACTION_INFO.mTargetObjectServerIndex = 0;
			tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

			// For this client's player the server must accept the change before the local state is
			// replaced. On failure the character stays swimming and the check repeats next frame.
			if( 0 == ClientIndex && false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex, tG_ACTION_INFO.mFront,tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2],
																	  tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2],
															 		  tG_ACTION_INFO.mSpeed, tG_ACTION_INFO.mSkillIndex, tG_ACTION_INFO.mTargetObjectSort, tG_ACTION_INFO.mTargetObjectServerIndex, tG_ACTION_INFO.mTargetObjectUniqueNumber))
			{
				return;
			}

			// As in the other handlers, the shared action record is updated before PLAY_MOTION is
			// called.
			AvatarInfo.mG_ACTION_INFO.Assign(tG_ACTION_INFO);

			PLAY_MOTION(true, false, true, false);

			// The automatic move flag is cleared only for the local character.
			if( 0 == ClientIndex )
			{
				S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
			}

			return;
		}

		// Still on water: move input may change the motion.
		if( true == INPUT_FOR_MOVE() )
		{
			return;
		}
	}
	
	/// <summary>
	/// No per-frame work for this motion.
	/// </summary>
	void A_111()
	{
	}
	
	void A_112()
	{
		// Holds the motion until the current clip has played out.
		AnimationClip tCUR_AC = mHEAD.GetComponent<Animation>().GetClip( MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex) );
		float tPLAY_SECOND = tCUR_AC.length;

		if( TimeForMotion < tPLAY_SECOND ) 
		{	// Cancel Motion
			return;
		} else
		{
			if( 0 == ClientIndex )
			{
				// The follow-up is chosen by mLevel: 112 or below gives 2, 113 to 145 gives 100,
				// above 145 gives 101; e.g. level 130 gives 100.
				if( 112 >= AvatarInfo.mLevel )
				{
					if( false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) )
					{
						return;
					} 
				} else if( 145 >= AvatarInfo.mLevel )
				{
					if( false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) )
					{
						return;
					} 
				} else
				{
					if( false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) )
					{
						return;
					} 
				}
			}

			// The same level thresholds are used again to set mIndex, so this chain must stay in
			// step with the send chain above.
			if( 112 >= AvatarInfo.mLevel )
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 2;
			} else if( 145 >= AvatarInfo.mLevel )
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 100;
			} else
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 101;
			}
			
			PLAY_MOTION(true, false, false, false);

			// Records the position in mAUTO_HUNT_POST_COORD, as A_098 does on landing.
			mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]); 
		}
	}
}
