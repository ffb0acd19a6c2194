/*
 * Advances the locally controlled player's run state by one frame's elapsed time. When the run has
 * to end or turn into an action, it first sends that action through
 * S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1, then updates the shared AvatarInfo.mG_ACTION_INFO
 * and calls PLAY_MOTION. Movement is integrated in fixed 1/30-second steps plus one partial step.
 * Each candidate position goes to S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES, whose
 * mIS_MOVABLE and mY_COORD decide whether the player moves and at what height. Three modes are
 * handled in order: automatic travel to a destination, free running along the facing angle when no
 * target is set, and chasing a target player, NPC, enemy or item until it is in reach. Every
 * outgoing action is written into local state only after the send returns true; a false result
 * leaves local state as it was.
 */
using UnityEngine;

/// <summary>
/// This is the player to manage.
/// 
/// </summary>
public partial class PlayerActor : MonoBehaviour
{
    //----------------------------------------------------------------------------//
    private void PROCESS_FOR_RUN( float tTime )
    { 
        // Shared loop index for the target searches below. After a search it holds either the slot
        // of the matching record, which later code reads through the same variable, or the record
        // count when nothing matched, which is how each not-found case is detected.
        int i;

        // Fixed integration step of 1/30 second. A frame's time is consumed in whole steps of this
        // size plus one final partial step, so each piece is checked by SET_MOVEMENT_VARIABLES
        // separately rather than the whole frame being moved in one jump.
        float tDeltaTime = ( 1.0f / 30.0f );

        // Time still to be consumed. The step loops subtract tDeltaTime until no more than one
        // step remains, and the leftover drives the final partial move. Example: tTime 0.08 runs
        // two full steps (0.08 to about 0.047 to about 0.013) and then moves for the remaining
        // 0.013 seconds.
        float tRemainTime = tTime;

		// Only the actor whose ClientIndex is 0 is driven here; every other instance returns
		// before any movement, network send or motion change.
		if ( ClientIndex != 0 )
		{
			return;
		}

		// 자동이동이라면,
		if ( S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE == true )
		{
			// 스킬 사용을 없앤다.
			AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

            // 캐릭터공격을 없앤다.
            AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
            AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
            AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

			// 남은 시간이 존재하는 동안,
			while ( tRemainTime > tDeltaTime )
			{
				// 방향벡터 획득
				Vector3 tScriptVector = new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_2[0]-AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_2[2]-AvatarInfo.mG_ACTION_INFO.mCoord_1[2] );

				// 현재 위치 획득
				Vector3 tOriginalPosition = new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2] );

				// 다음 위치 획득
				Vector3 tNextPosition;

                // Clamp to the destination: when the horizontal gap still to cover exceeds one
                // step's travel (mSpeed times 1/30), the player advances by exactly that much
                // toward mCoord_2; otherwise it lands on mCoord_2. Example: mSpeed 6 gives 0.2
                // units per step, so a remaining gap of 0.15 snaps straight to the destination
                // instead of overshooting it.
                if ( tScriptVector.magnitude > ( AvatarInfo.mG_ACTION_INFO.mSpeed * tDeltaTime ) )
				{
					// The direction vector has a zero y, so only x and z advance here; the height
					// stored afterwards comes from mY_COORD, not from this vector.
					tNextPosition = tOriginalPosition + ( tScriptVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tDeltaTime );
				}
				else
				{
					// Snapping copies the mCoord_2 values exactly, which is what later lets the
					// arrival checks compare x and z with plain float equality.
					tNextPosition = new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2] );
				}


                // 이동 배치를 계산한다.
                S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES( tOriginalPosition, tNextPosition );

                // 이동 가능 유무에 따라 다르게,
                if ( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true )
                {
					// 위치 재갱신
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tNextPosition.x;
                    // Height is taken from mY_COORD, which SET_MOVEMENT_VARIABLES computed for
                    // this step, so that call must come before these reads. When mIS_MOVABLE is
                    // false the position stays unchanged but the step's time is still consumed,
                    // and no stop message is sent in this branch.
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tNextPosition.z;
                }

				// 남은 시간 계산
				tRemainTime -= tDeltaTime;
			}

			// 방향벡터 획득
			Vector3 tLeftVector = new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_2[0]-AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_2[2]-AvatarInfo.mG_ACTION_INFO.mCoord_1[2] );

			// 현재 위치 획득
			Vector3 tOginalVector = new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2] );

			// 다음 위치 획득
			Vector3 tResultVector;

            // Final partial step using the leftover tRemainTime, with the same clamp to mCoord_2
            // as the loop. A leftover of zero moves the player nowhere, because the offset is
            // scaled by zero and a zero gap snaps onto the same point.
            if ( tLeftVector.magnitude > ( AvatarInfo.mG_ACTION_INFO.mSpeed * tRemainTime ) )
			{
				tResultVector = tOginalVector + ( tLeftVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tRemainTime );
			}
			else
			{
				tResultVector = new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2] );
			}


            // 이동 배치를 계산한다.
            S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES( tOginalVector, tResultVector );

                    
            // 이동 가능 유무에 따라 다르게,
            if ( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true )
            {
				// 위치 재갱신
				AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tResultVector.x;
                // The same height and movability rules as in the stepped loop apply to this last
                // move.
                AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
				AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tResultVector.z;
            }



			// 목적지 종류가 NPC라면,
			if ( S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_SORT == 1 )
			{
                // 해당 몬스터가 존재하는지 찾는다.
                for ( i = 0; i < UtilitySetting.MONSTER_RECORD_COUNT; i++ )
                {
                    // Empty NPC slots are skipped. The match is made on NpcInfo.mIndex against
                    // mAUTO_MOVE_DEST_NPC_INDEX rather than on server index and unique number, so
                    // the first valid slot carrying that index is the one used.
                    if ( InGameManager.Instance.Npcs[i].mValidState == false )
                        continue;

                    if ( InGameManager.Instance.Npcs[i].NpcInfo.mIndex != S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_NPC_INDEX  )
                        continue;

                    // Leaves the loop with i at the matching slot; without a match i ends equal to
                    // MONSTER_RECORD_COUNT.
                    break;
                }

				// 몬스터가 존재하지 않는다면,
				if ( i == UtilitySetting.MONSTER_RECORD_COUNT )
				{
					// No valid NPC carries the destination index, so travel ends at the current
					// position with a zero-speed message instead of continuing toward mCoord_2.
					int tMotionKey;
					float tFrontAngle, tMovingSpeed;


					// 달리기 모션을 설정한다.
					if ( AvatarInfo.mG_ACTION_INFO.mIndex != UtilitySetting.MOTION_COMBAT_SLOT_RUN )
					{
						// Motion choice for the stop message. If the current motion is not
						// MOTION_COMBAT_SLOT_RUN, the key depends on mLevel, with 112 and 145 as
						// inclusive upper bounds. Example: level 112 selects RUN_ORG, 113 through
						// 145 select RUN_CHI, and 146 or more select RUN_KAR. A current RUN motion
						// selects RUN_RI_DING regardless of level.
						if ( AvatarInfo.mLevel <= 112 )
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_ORG;
						}
						else if ( AvatarInfo.mLevel <= 145 )
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_CHI;
						}
						else
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_KAR;
						}
					}
					else
					{
						tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_RI_DING;
					}


					// Facing is sent unchanged and speed as zero. The skill and target fields sent
					// with it are the zeros written at the start of this branch.
					tFrontAngle = AvatarInfo.mG_ACTION_INFO.mFront;
					tMovingSpeed = 0.0f;


					// 네트워크에 의사를 표현한다.
					if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tMotionKey, tFrontAngle, 
						                                 AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
                                                         AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
                                                         AvatarInfo.mG_ACTION_INFO.mCoord_1[2], 
														 AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
                                                         AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
                                                         AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
														 tMovingSpeed,
														 AvatarInfo.mG_ACTION_INFO.mSkillIndex, 
														 AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, 
														 AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, 
														 AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber ) == false )
					{
						// A failed send leaves mIndex, mFront and mSpeed untouched, so the stop is
						// attempted again on a later call if the same condition still holds; the
						// position has already been advanced by then.
						return;
					}

					// 멤버변수에 반영한다.
					AvatarInfo.mG_ACTION_INFO.mIndex = tMotionKey;
					// Local state changes only after the send succeeded. With mSpeed now zero,
					// later steps in this branch cover no distance because every offset is scaled
					// by mSpeed.
					AvatarInfo.mG_ACTION_INFO.mFront = tFrontAngle;
					AvatarInfo.mG_ACTION_INFO.mSpeed = tMovingSpeed;

					// 모션을 출력한다.
					PLAY_MOTION( true, false, false, false );

					// PLAY_MOTION applies the mIndex just stored, and returning here skips the
					// remaining arrival checks of this branch.
					return;
                }

				// 목적지에 도달하여 멈추는 처리 진행한다.
				if ( Vector3.Distance( InGameManager.Instance.Npcs[i].GetCoord1(), GetCoord1() ) < 1.5f )
				{
					// Reached when the player is within 1.5 units of the found NPC. Both positions
					// are full Vector3 values, so height differences count too. This stop is
					// tested before exact arrival, so travel can end short of mCoord_2.
					int tMotionKey;
					float tFrontAngle, tMovingSpeed;


					// 달리기 모션을 설정한다.
					if ( AvatarInfo.mG_ACTION_INFO.mIndex != UtilitySetting.MOTION_COMBAT_SLOT_RUN )
					{
						if ( AvatarInfo.mLevel <= 112 )
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_ORG;
						}
						else if ( AvatarInfo.mLevel <= 145 )
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_CHI;
						}
						else
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_KAR;
						}
					}
					else
					{
						tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_RI_DING;
					}


					tFrontAngle = AvatarInfo.mG_ACTION_INFO.mFront;
					tMovingSpeed = 0.0f;


					// 네트워크에 의사를 표현한다.
					if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tMotionKey, tFrontAngle,
																	    AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
																	    AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
																		tMovingSpeed, 
																		AvatarInfo.mG_ACTION_INFO.mSkillIndex, 
																		AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
																		AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
																		AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber ) == false )
					{
						return;
					}

					// 멤버변수에 반영한다.
					AvatarInfo.mG_ACTION_INFO.mIndex = tMotionKey;
					AvatarInfo.mG_ACTION_INFO.mFront = tFrontAngle;
					AvatarInfo.mG_ACTION_INFO.mSpeed = tMovingSpeed;

					// 모션을 출력한다.
					PLAY_MOTION( true, false, false, false );

					return;
				}


				// 목적지에 도달하여 정지상태라면,
				if ( AvatarInfo.mG_ACTION_INFO.mCoord_1[0] == AvatarInfo.mG_ACTION_INFO.mCoord_2[0] && AvatarInfo.mG_ACTION_INFO.mCoord_1[2] == AvatarInfo.mG_ACTION_INFO.mCoord_2[2] )
				{
					// The player stands exactly on the destination's x and z, which happens after
					// a step snapped to mCoord_2; the height is not compared.
					int tMotionKey;
					float tFrontAngle, tMovingSpeed;


					// 달리기 모션을 설정한다.
					if ( AvatarInfo.mG_ACTION_INFO.mIndex != UtilitySetting.MOTION_COMBAT_SLOT_RUN )
					{
						if ( AvatarInfo.mLevel <= 112 )
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_ORG;
						}
						else if ( AvatarInfo.mLevel <= 145 )
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_CHI;
						}
						else
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_KAR;
						}
					}
					else
					{
						tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_RI_DING;
					}


					tFrontAngle = AvatarInfo.mG_ACTION_INFO.mFront;
					tMovingSpeed = 0.0f;


					// 네트워크에 의사를 표현한다.
					if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tMotionKey, tFrontAngle,
																		AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
																		AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
																		tMovingSpeed, 
																		AvatarInfo.mG_ACTION_INFO.mSkillIndex, 
																		AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
																		AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
																		AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber ) == false )
					{
						return;
					}

					// 멤버변수에 반영한다.
					AvatarInfo.mG_ACTION_INFO.mIndex = tMotionKey;
					AvatarInfo.mG_ACTION_INFO.mFront = tFrontAngle;
					AvatarInfo.mG_ACTION_INFO.mSpeed = tMovingSpeed;

					// 모션을 출력한다.
					PLAY_MOTION( true, false, false, false );

					return;
				}
			}
			else
			{
				// 바삭에 상점NPC 출근시킬 위치에 도착했다면.
				if ( ( S01_GLOBAL_OBJECT.Instance.IsCurrQuestPurpose == true ) &&
					( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[2] == UtilitySetting.QUEST_PURPOSE_STEP_SHOP_NPC_MOVE ) &&
					( Vector3.Distance( GetCoord1(), new Vector3( S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_COORD_INFO[0], S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_COORD_INFO[1], S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_COORD_INFO[2] ) ) < 3.0f ) )
				{
					// Reached when a quest purpose is active, the current avatar's mQuestInfo[2]
					// equals QUEST_PURPOSE_STEP_SHOP_NPC_MOVE, and the player is under 3.0 units
					// from mAUTO_MOVE_DEST_COORD_INFO. The run stops there without waiting for
					// exact arrival, using the same stop message as the NPC cases.
					int tMotionKey;
					float tFrontAngle, tMovingSpeed;


					// 달리기 모션을 설정한다.
					if ( AvatarInfo.mG_ACTION_INFO.mIndex != UtilitySetting.MOTION_COMBAT_SLOT_RUN )
					{
						if ( AvatarInfo.mLevel <= 112 )
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_ORG;
						}
						else if ( AvatarInfo.mLevel <= 145 )
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_CHI;
						}
						else
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_KAR;
						}
					}
					else
					{
						tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_RI_DING;
					}


					tFrontAngle = AvatarInfo.mG_ACTION_INFO.mFront;
					tMovingSpeed = 0.0f;


					// 네트워크에 의사를 표현한다.
					if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tMotionKey, tFrontAngle,
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
						                                                tMovingSpeed,
																		AvatarInfo.mG_ACTION_INFO.mSkillIndex,
																		AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
																		AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, 
																		AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber ) == false )
					{
						return;
					}

					// 멤버변수에 반영한다.
					AvatarInfo.mG_ACTION_INFO.mIndex = tMotionKey;
					AvatarInfo.mG_ACTION_INFO.mFront = tFrontAngle;
					AvatarInfo.mG_ACTION_INFO.mSpeed = tMovingSpeed;

					// 모션을 출력한다.
					PLAY_MOTION( true, false, false, false );

					return;
                }



				// 목적지에 도달하여 정지상태라면,
				if ( AvatarInfo.mG_ACTION_INFO.mCoord_1[0] == AvatarInfo.mG_ACTION_INFO.mCoord_2[0] && AvatarInfo.mG_ACTION_INFO.mCoord_1[2] == AvatarInfo.mG_ACTION_INFO.mCoord_2[2] )
				{
					// If the quest condition does not apply, travel ends only once x and z equal
					// the destination exactly, as in the NPC case.
					int tMotionKey;
					float tFrontAngle, tMovingSpeed;

					// 달리기 모션을 설정한다.
					if ( AvatarInfo.mG_ACTION_INFO.mIndex != UtilitySetting.MOTION_COMBAT_SLOT_RUN )
					{
						if ( AvatarInfo.mLevel <= 112 )
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_ORG;
						}
						else if ( AvatarInfo.mLevel <= 145 )
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_CHI;
						}
						else
						{
							tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_KAR;
						}
					}
					else
					{
						tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_RI_DING;
					}


					tFrontAngle = AvatarInfo.mG_ACTION_INFO.mFront;
					tMovingSpeed = 0.0f;


					// 네트워크에 의사를 표현한다.
					if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tMotionKey, tFrontAngle,
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
						                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
						                                                tMovingSpeed,
																		AvatarInfo.mG_ACTION_INFO.mSkillIndex,
																		AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, 
																		AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
																		AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber ) == false )
					{
						return;
					}

					// 멤버변수에 반영한다.
					AvatarInfo.mG_ACTION_INFO.mIndex = tMotionKey;
					AvatarInfo.mG_ACTION_INFO.mFront = tFrontAngle;
					AvatarInfo.mG_ACTION_INFO.mSpeed = tMovingSpeed;

					// 모션을 출력한다.
					PLAY_MOTION( true, false, false, false );

					return;
				}
			}

			// Automatic travel that is still under way ends the call here, so none of the manual
			// or target handling below runs while mAUTO_MOVE_STATE is true.
			return;
		}



		// 자동이동이 아니라면,
		//-------------------------------------------------------------//
		// 지정된 타겟이 없을때,
		if ( AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 0 )
		{
			// 남은 시간이 존재하는 동안,
			while ( tRemainTime > tDeltaTime )
			{
				// 방향벡터 획득
                Vector3 tScriptVector = new Vector3( Mathf.Sin( AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532925f ), 0.0f, Mathf.Cos( AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532925f ) );

				// 현재 위치 획득
				Vector3 tOriginalPosition = new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2] );

				// 다음 위치 획득
                Vector3 tNextPosition = tOriginalPosition + ( tScriptVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tDeltaTime );

                // 이동 배치를 계산한다.
                S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES( tOriginalPosition, tNextPosition );

                // 이동 가능 유무에 따라 다르게,
                if ( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true )
                {
                    // 위치 재갱신
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tNextPosition.x;
                    // A blocked step leaves the position where it is. Unlike the chase branch
                    // below, no stop message is sent and the remaining time keeps being consumed.
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tNextPosition.z;
                }

				// 남은 시간 계산
				tRemainTime -= tDeltaTime;
			}

			// 방향벡터 획득
			Vector3 tLeftVector = new Vector3( Mathf.Sin( AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532925f ), 0.0f, Mathf.Cos( AvatarInfo.mG_ACTION_INFO.mFront * 0.0174532925f ) );

			// 현재 위치 획득
			Vector3 tOginalVector = new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2] );

			// 다음 위치 획득
			Vector3 tResultVector = tOginalVector + ( tLeftVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tRemainTime );

			// 이동 배치를 계산한다.
			S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES( tOginalVector, tResultVector );

			// 이동 가능 유무에 따라 다르게,
			if ( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true )
			{
				// 위치 재갱신
				AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tResultVector.x;
				// The leftover time moves the player along the same (sin, 0, cos) facing vector,
				// where 0.0174532925 turns mFront from degrees into radians: mFront 0 runs along
				// +z and 90 along +x. Unlike the target branches there is no clamp to mCoord_2, so
				// the player keeps going as long as mSpeed is non-zero.
				AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
				AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tResultVector.z;
			}

			// Free running sends no network message; the call only advances the position.
			return;
		}


		// 달리기 모션일때,
		if ( AvatarInfo.mG_ACTION_INFO.mIndex == UtilitySetting.MOTION_COMBAT_SLOT_RUN )
		{
			// A target is set but the current motion is MOTION_COMBAT_SLOT_RUN. Instead of
			// stepping, a zero-speed RUN_RI_DING message is sent with the current skill and target
			// kept, and the call ends.
			int tMotionKey;
			float tFrontAngle, tMovingSpeed;


			// 달리기 모션을 설정한다.
			tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_RI_DING;


			tFrontAngle = AvatarInfo.mG_ACTION_INFO.mFront;
			tMovingSpeed = 0.0f;


			// 네트워크에 의사를 표현한다.
			if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tMotionKey, tFrontAngle,
															    AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
		                                                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
		                                                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
														        AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
		                                                        AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
		                                                        AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
														        tMovingSpeed, 
																AvatarInfo.mG_ACTION_INFO.mSkillIndex, 
																AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, 
																AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, 
																AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber ) == false )
			{
				// On failure nothing is changed, so the next call reaches this same check again
				// while mIndex is still MOTION_COMBAT_SLOT_RUN.
				return;
			}


			// 멤버변수에 반영한다.
			AvatarInfo.mG_ACTION_INFO.mIndex = tMotionKey;
			AvatarInfo.mG_ACTION_INFO.mFront = tFrontAngle;
			AvatarInfo.mG_ACTION_INFO.mSpeed = tMovingSpeed;

			PLAY_MOTION( true, false, false, false );

			// No movement happens in this call; the position stays where the previous call left
			// it.
			return;
		}


		// 남은 시간이 존재하는 동안,
		while ( tRemainTime > tDeltaTime )
		{
			// 방향벡터 획득
			Vector3 tScriptVector = new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_2[0]-AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_2[2]-AvatarInfo.mG_ACTION_INFO.mCoord_1[2] );

			// 현재 위치 획득
			Vector3 tOriginalPosition = new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2] );

			// 다음 위치 획득
			Vector3 tNextPosition;

            // Chase step toward mCoord_2 with the same per-step clamp as automatic travel. A
            // target is always set here, because the no-target case returned earlier.
            if ( tScriptVector.magnitude > ( AvatarInfo.mG_ACTION_INFO.mSpeed * tDeltaTime ) )
			{
				tNextPosition = tOriginalPosition + ( tScriptVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tDeltaTime );
			}
			else
			{
                tNextPosition = new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2] );
			}

                    
            // 이동 배치를 계산한다.
            S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES( tOriginalPosition, tNextPosition );
                    

            // 이동 가능 유무에 따라 다르게,
            if ( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true )
            {
				// 위치 재갱신
				AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tNextPosition.x;
                AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
				AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tNextPosition.z;
            }
            else
            {
				// A blocked chase step ends the pursuit. The weapon's wait motion is sent, which
				// is MOTION_COMBAT_SLOT_RUN_WAIT offset by mWeapon - 1, so mWeapon 1 gives the
				// base slot and 2 the next one. It goes out with zero skill and target, and the
				// call returns without consuming the remaining time.
				int tMotionKey;
				float tFrontAngle, tMovingSpeed;


				// 달리기 모션을 설정한다.
				tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_WAIT + ( AvatarInfo.mWeapon - 1 );


				tFrontAngle = AvatarInfo.mG_ACTION_INFO.mFront;
				tMovingSpeed = 0.0f;


				// 네트워크에 의사를 표현한다.
				if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tMotionKey, tFrontAngle,
					                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
					                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
					                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
					                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
					                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
					                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
					                                                tMovingSpeed, 
					                                                0, 
					                                                0, 
					                                                0, 
					                                                0 ) == false )
				{
					// If the send fails, the target and motion remain as they were, so the chase
					// resumes from the same state on the next call.
					return;
				}

				// 멤버변수에 반영한다.
				AvatarInfo.mG_ACTION_INFO.mIndex = tMotionKey;
				AvatarInfo.mG_ACTION_INFO.mFront = tFrontAngle;
				AvatarInfo.mG_ACTION_INFO.mSpeed = tMovingSpeed;

				// After a successful send the skill and target are also cleared locally, matching
				// the zeros that were sent; the next call therefore takes the no-target branch.
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

				// 모션을 출력한다.
				PLAY_MOTION( true, false, false, false );

				return;
			}

			// 남은 시간 계산
			tRemainTime -= tDeltaTime;
		}

		// 방향벡터 획득
		Vector3 tLeftVector1 = new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_2[0]-AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_2[2]-AvatarInfo.mG_ACTION_INFO.mCoord_1[2] );

		// 현재 위치 획득
		Vector3 tOginalVector1 = new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2] );

		// 다음 위치 획득
		Vector3 tResultVector1;

        // Leftover-time step for the chase, clamped to mCoord_2 like the loop above.
        if ( tLeftVector1.magnitude > ( AvatarInfo.mG_ACTION_INFO.mSpeed * tRemainTime ) )
		{
			tResultVector1 = tOginalVector1 + ( tLeftVector1.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tRemainTime );
		}
		else
		{
			tResultVector1 = new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2] );
		}

                
        // 이동 배치를 계산한다.
        S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES( tOginalVector1, tResultVector1 );
                


        // 이동 가능 유무에 따라 다르게,
        if ( S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true )
        {
			// 위치 재갱신
			AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tResultVector1.x;
            AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
			AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tResultVector1.z;
        }
		else
		{
			// Blocked on the final partial step: the same stop as inside the loop is used,
			// including clearing the target locally.
			int tMotionKey;
			float tFrontAngle, tMovingSpeed;


			// 달리기 모션을 설정한다.
			tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_WAIT + ( AvatarInfo.mWeapon - 1 );


			tFrontAngle = AvatarInfo.mG_ACTION_INFO.mFront;
			tMovingSpeed = 0.0f;


			// 네트워크에 의사를 표현한다.
			if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tMotionKey, tFrontAngle,
				                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
				                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
				                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
				                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
				                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
				                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
				                                                tMovingSpeed, 
				                                                0, 
				                                                0, 
				                                                0, 
				                                                0 ) == false )
			{
				// As in the loop, a failed send keeps the target set for another attempt.
				return;
			}

			// 멤버변수에 반영한다.
			AvatarInfo.mG_ACTION_INFO.mIndex = tMotionKey;
			AvatarInfo.mG_ACTION_INFO.mFront = tFrontAngle;
			AvatarInfo.mG_ACTION_INFO.mSpeed = tMovingSpeed;

			AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

			// 모션을 출력한다.
			PLAY_MOTION( true, false, false, false );

			return;
		}


		// 목적지에 도달하여 정지상태라면,
		if ( AvatarInfo.mG_ACTION_INFO.mCoord_1[0] == AvatarInfo.mG_ACTION_INFO.mCoord_2[0] && AvatarInfo.mG_ACTION_INFO.mCoord_1[2] == AvatarInfo.mG_ACTION_INFO.mCoord_2[2] )
		{
			// Arrived exactly on mCoord_2's x and z: the wait motion is sent, but unlike the
			// blocked case the current skill and target are sent as they are and left in place
			// locally. While the player stays on that point, this check returns before the target
			// handling below.
			int tMotionKey;
			float tFrontAngle, tMovingSpeed;


			// 달리기 모션을 설정한다.
			tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_WAIT + ( AvatarInfo.mWeapon - 1 );


			tFrontAngle = AvatarInfo.mG_ACTION_INFO.mFront;
			tMovingSpeed = 0.0f;


			// 네트워크에 의사를 표현한다.
			if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tMotionKey, tFrontAngle,
				                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
				                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
				                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
				                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
				                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
				                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
				                                                tMovingSpeed,
																AvatarInfo.mG_ACTION_INFO.mSkillIndex,
																AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, 
																AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
																AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber ) == false )
			{
				// A failed send leaves mIndex, mFront and mSpeed as they were.
				return;
			}

			// 멤버변수에 반영한다.
			AvatarInfo.mG_ACTION_INFO.mIndex = tMotionKey;
			AvatarInfo.mG_ACTION_INFO.mFront = tFrontAngle;
			AvatarInfo.mG_ACTION_INFO.mSpeed = tMovingSpeed;

			// 모션을 출력한다.
			PLAY_MOTION( true, false, false, false );

			return;
		}



		//-------------------------------------------------------------//
		// 전송대기중이라면 인정될때까지 대기하지 않는다.
		if ( ( S02_NETWORK_OBJECT.Instance.mWaitForPacketResult == true ) ||
			 ( S02_NETWORK_OBJECT.Instance.mWaitForActionPacket == true ) )
		{
			// While either network wait flag is set, the target checks below are skipped for this
			// call; the movement above has already been applied.
			return;
		}


		// 지정된 타겟이 있을때,
		switch ( AvatarInfo.mG_ACTION_INFO.mTargetObjectSort )
		{
				// 대상이 유저라면,
			case UtilitySetting.PLAYER_INFO_INDEX : 
				{
					// 해당 유저가 존재하는지 찾는다.
					for ( i = 0; i < UtilitySetting.PLAYER_RECORD_COUNT; i++ )
					{
                        // The player search skips empty slots, hidden players (mHideState
                        // non-zero) and players whose mLifeInfo[1] is zero or below, then matches
                        // on both server index and unique number. A missing player, or active auto
                        // combat, leaves the switch for the fallback wait at the end.
                        if ( InGameManager.Instance.Players[i].mValidState == false )
                            continue;

                        if ( InGameManager.Instance.Players[i].AvatarInfo.mHideState != 0 )
                            continue;

                        if ( InGameManager.Instance.Players[i].AvatarInfo.mLifeInfo[1] <= 0 )
                            continue;

                        if ( ( AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Players[i].ObjectIndex ) && ( AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Players[i].UniqueNumber ) )
							break;
					}


					// 해당 캐릭터가 존재하지 않다면,
					if ( i == UtilitySetting.PLAYER_RECORD_COUNT )
						break;


					// 자동사냥이라면,
					if ( InGameManager.Instance.mAUTO_COMBAT_STATE == true )
						break;


					// 현재 사용 스킬이 잠금스킬,전투스킬,공격스킬이 아니면,
					if ( ( AvatarInfo.mG_ACTION_INFO.mSkillIndex != 0 ) &&
						 ( CheckLockSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) == false ) &&
						 ( CheckFreeSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) == false ) &&
						 ( CheckAttackSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) == false ) )
					{
						// Any skill that is neither a lock, free nor attack skill is dropped, so
						// the checks that follow see skill index 0.
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
					}


					// 전투스킬이라면,
					if ( ( CheckFreeSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) == true ) && 
						 ( InGameManager.Instance.Players[i].AvatarInfo.mG_ACTION_INFO.mIndex != UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_CRITICAL ) &&
						 ( InGameManager.Instance.Players[i].AvatarInfo.mG_ACTION_INFO.mIndex != UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_CRITICAL_MENTAL ) )
					{
						// A free skill aimed at a player is refused and goes to the fallback wait,
						// unless that player's current motion is ATTACK_CRITICAL or
						// ATTACK_CRITICAL_MENTAL.
						break;
					}


					// 목표물 사거리 계산.
					Vector3 tDestPosition = InGameManager.Instance.Players[i].GetCoord1();

					// 대상과 나의 거리차
					bool tGreaterResult;

					// 제일 크리티컬 스킬이면
					if ( ( AvatarInfo.mG_ACTION_INFO.mSkillIndex == S03_DATA_OBJECT.Instance.GetAttack03SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) ) || 
						 ( AvatarInfo.mG_ACTION_INFO.mSkillIndex == S03_DATA_OBJECT.Instance.GetAttack08SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) ) )
					{
						// Range test: for the two skill indexes returned by GetAttack03SkillIndex
						// and GetAttack08SkillIndex, the attack radius is halved; the target's
						// object radius is then added and compared with the distance. Example:
						// attack radius 4 and target radius 1 give a reach of 5 normally but 3 for
						// those two skills, so at distance 4 only the halved case counts as out of
						// range.
						if ( ( S03_DATA_OBJECT.Instance.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex ) * 0.5f ) + InGameManager.Instance.Players[i].GetObjectRadius() < Vector3.Distance( GetCoord1(), tDestPosition ) )
						{
							tGreaterResult = true;
						}
						else
						{
							tGreaterResult = false;
						}
					}
					// 다른스킬이면,
					else
					{
						if ( S03_DATA_OBJECT.Instance.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex ) + InGameManager.Instance.Players[i].GetObjectRadius() < Vector3.Distance( GetCoord1(), tDestPosition ) )
						{
							tGreaterResult = true;
						}
						else
						{
							tGreaterResult = false;
						}
					}


					// 초과라면, 이동서비스만 수행한다.
					if ( tGreaterResult == true )
					{
						// Out of reach: the method returns without sending anything, so the chase
						// movement continues on later calls until the target comes into range.
						return;
					}


					// 클라이언트 충돌체에 장애물이 존재하지 않다면키만 반환
					if ( S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), tDestPosition ) == false )
						break;


					// 잠금 스킬이라면,
					if ( CheckLockSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) || CheckFreeSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) || CheckAttackSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) )
					{
						// Reached only when CHECK_PATH_TEST returned true; a false result already
						// left the switch for the fallback wait. In this case a free skill gets
						// here only when the target player is in one of the two critical motions
						// checked above.
						G_ACTION_INFO tResultActionInfo = new G_ACTION_INFO();

						// 타격 모션을 설정한다.
						tResultActionInfo.mIndex = GetSkillMotionIndex( AvatarInfo.mG_ACTION_INFO.mSkillIndex );
						// GET_FRONT_ANGLE receives the current facing and the target's identity,
						// and its result becomes the facing sent with the skill motion.
						tResultActionInfo.mFront = GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber );
						tResultActionInfo.mCoord_1 = new float[3];
						tResultActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
						tResultActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
						tResultActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
						// mCoord_2 is filled from mCoord_1, not from the chase destination, so the
						// sent action has no travel; speed is zero as well.
						tResultActionInfo.mCoord_2 = new float[3];
						tResultActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
						tResultActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
						tResultActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
						tResultActionInfo.mSpeed = 0.0f;
						tResultActionInfo.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
						tResultActionInfo.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
						tResultActionInfo.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
						tResultActionInfo.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

						// 네트워크에 의사를 표현한다.
						if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tResultActionInfo.mIndex, tResultActionInfo.mFront,
																			tResultActionInfo.mCoord_1[0],
																			tResultActionInfo.mCoord_1[1],
																			tResultActionInfo.mCoord_1[2],
																			tResultActionInfo.mCoord_2[0],
																			tResultActionInfo.mCoord_2[1],
																			tResultActionInfo.mCoord_2[2],
																			tResultActionInfo.mSpeed, 
																			tResultActionInfo.mSkillIndex, 
																			tResultActionInfo.mTargetObjectSort, 
																			tResultActionInfo.mTargetObjectServerIndex, 
																			tResultActionInfo.mTargetObjectUniqueNumber ) == false )
						{
							return;
						}


						// 목표모션을 대입한다.
						AvatarInfo.mG_ACTION_INFO.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_RUN_WAIT + ( AvatarInfo.mWeapon - 1 );

						// PLAY_MOTION plays the weapon's wait slot just stored in mIndex, not the
						// skill motion that was sent. mFront, mSpeed, the skill and the target
						// keep their previous local values.
						PLAY_MOTION( true, false, false, false );


					}
					else
					{
						G_ACTION_INFO tResultActionInfo = new G_ACTION_INFO();

						// 셋트 모션을 설정한다.
						int tRandValue = Random.Range( 1, 4 );

						// Random.Range with integer bounds excludes the upper bound, so tRandValue
						// is 1, 2 or 3 and picks one of three motions per weapon group: sword,
						// shield, or any other weapon value, which falls to the hammer set.
						if ( AvatarInfo.mWeapon == UtilitySetting.WEAPON_TYPE_SWORD )
						{
							if ( tRandValue == 1 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK;
							}
							else if ( tRandValue == 2 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_FIRST;
							}
							else
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_SECOND;
							}
						}
						else if ( AvatarInfo.mWeapon == UtilitySetting.WEAPON_TYPE_SHIELD )
						{
							if ( tRandValue == 1 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_GUARD;
							}
							else if ( tRandValue == 2 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_GUARD_FIRST;
							}
							else
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_GUARD_SECOND;
							}
						}
						else
						{
							if ( tRandValue == 1 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_HAMMER;
							}
							else if ( tRandValue == 2 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_HAMMER_FIRST;
							}
							else
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_HAMMER_SECOND;
							}
						}



						tResultActionInfo.mFront = GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber );
						tResultActionInfo.mCoord_1 = new float[3];
						tResultActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
						tResultActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
						tResultActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
						tResultActionInfo.mCoord_2 = new float[3];
						tResultActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
						tResultActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
						tResultActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
						tResultActionInfo.mSpeed = 0.0f;
						// The basic attack is sent with skill index 0, while the target fields are
						// kept so the server receives the target's identity.
						tResultActionInfo.mSkillIndex = 0;
						tResultActionInfo.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
						tResultActionInfo.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
						tResultActionInfo.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

						// 네트워크에 의사를 표현한다.
						if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tResultActionInfo.mIndex, tResultActionInfo.mFront, 
																			tResultActionInfo.mCoord_1[0],
																			tResultActionInfo.mCoord_1[1],
																			tResultActionInfo.mCoord_1[2],
																			tResultActionInfo.mCoord_2[0],
																			tResultActionInfo.mCoord_2[1],
																			tResultActionInfo.mCoord_2[2],
																			tResultActionInfo.mSpeed, 
																			tResultActionInfo.mSkillIndex, 
																			tResultActionInfo.mTargetObjectSort, 
																			tResultActionInfo.mTargetObjectServerIndex,
																			tResultActionInfo.mTargetObjectUniqueNumber ) == false )
						{
							return;
						}


						// 목표모션을 대입한다.
						AvatarInfo.mG_ACTION_INFO.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_RUN_WAIT + ( AvatarInfo.mWeapon - 1 );

						// As in the skill branch, the local motion becomes the wait slot, and the
						// method then returns without reaching the fallback.
						PLAY_MOTION( true, false, false, false );
					}

					// 종료한다.
					return;
				}


			// 대상이 몬스터라면,
			case UtilitySetting.MONSTER_INFO_INDEX :
				{
					// 해당 몬스터가 존재하는지 찾는다.
					for ( i = 0; i < UtilitySetting.MONSTER_RECORD_COUNT; i++ )
					{
                        // The NPC search skips empty slots and matches on both server index and
                        // unique number. Unlike the player case it makes no hidden or life check,
                        // and auto combat again leads to the fallback wait.
                        if ( InGameManager.Instance.Npcs[i].mValidState == false )
                            continue;

                        if ( ( AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Npcs[i].ObjectIndex ) && ( AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Npcs[i].UniqueNumber ) )
							break;
					}


					// 해당 몬스터가 존재하지 않다면,
					if ( i == UtilitySetting.MONSTER_RECORD_COUNT )
						break;


					// 자동사냥이라면,
					if ( InGameManager.Instance.mAUTO_COMBAT_STATE == true )
						break;


					// 현재 사용 스킬이 잠금스킬,전투스킬,공격스킬이 아니면,
					if ( ( AvatarInfo.mG_ACTION_INFO.mSkillIndex != 0 ) &&
						 ( CheckLockSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) == false ) &&
						 ( CheckFreeSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) == false ) &&
						 ( CheckAttackSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) == false ) )
					{
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
					}


					// 전투스킬이라면,
					if ( CheckFreeSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) == true )
					{
						// Any free skill against an NPC goes to the fallback wait; there is no
						// motion exception as there is for players and enemies.
						break;
					}


					// 목표물 사거리 계산.
					Vector3 tDestPosition = InGameManager.Instance.Npcs[i].GetCoord1();

					// tResize carries the same meaning as tGreaterResult in the player case: true
					// means the distance exceeds the reach.
					bool tResize;

					if ( ( AvatarInfo.mG_ACTION_INFO.mSkillIndex == S03_DATA_OBJECT.Instance.GetAttack03SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) ) || 
						 ( AvatarInfo.mG_ACTION_INFO.mSkillIndex == S03_DATA_OBJECT.Instance.GetAttack08SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) ) )
					{
						if ( ( S03_DATA_OBJECT.Instance.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex ) * 0.5f ) + InGameManager.Instance.Npcs[i].GetObjectRadius() < Vector3.Distance( GetCoord1(), tDestPosition ) )
						{
							tResize = true;
						}
						else
						{
							tResize = false;
						}
					}
					else
					{
						if ( S03_DATA_OBJECT.Instance.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex ) + InGameManager.Instance.Npcs[i].GetObjectRadius() < Vector3.Distance( GetCoord1(), tDestPosition ) )
						{
							tResize = true;
						}
						else
						{
							tResize = false;
						}
					}


					// 초과라면, 이동서비스만 수행한다.
					if ( tResize == true )
					{
						// An NPC out of reach keeps the chase going on later calls without any
						// message.
						return;
					}


					// 클라이언트 충돌체에 장애물이 존재하지 않다면키만 반환
					if ( S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), tDestPosition ) == false )
						break;


					// 잠금 스킬이라면,
					if ( CheckLockSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) || CheckFreeSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) || CheckAttackSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) )
					{
						// Same in-place skill action as for players, with the NPC's identity used
						// for the facing and the target fields.
						G_ACTION_INFO tResultActionInfo = new G_ACTION_INFO();

						// 타격 모션을 설정한다.
						tResultActionInfo.mIndex = GetSkillMotionIndex( AvatarInfo.mG_ACTION_INFO.mSkillIndex );
						tResultActionInfo.mFront = GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber );
						tResultActionInfo.mCoord_1 = new float[3];
						tResultActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
						tResultActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
						tResultActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
						tResultActionInfo.mCoord_2 = new float[3];
						tResultActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
						tResultActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
						tResultActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
						tResultActionInfo.mSpeed = 0.0f;
						tResultActionInfo.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
						tResultActionInfo.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
						tResultActionInfo.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
						tResultActionInfo.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

						// 네트워크에 의사를 표현한다.
						if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tResultActionInfo.mIndex, tResultActionInfo.mFront,
																			tResultActionInfo.mCoord_1[0],
																			tResultActionInfo.mCoord_1[1],
																			tResultActionInfo.mCoord_1[2],
																			tResultActionInfo.mCoord_2[0],
																			tResultActionInfo.mCoord_2[1],
																			tResultActionInfo.mCoord_2[2],
																			tResultActionInfo.mSpeed, 
																			tResultActionInfo.mSkillIndex,
																			tResultActionInfo.mTargetObjectSort,
																			tResultActionInfo.mTargetObjectServerIndex, 
																			tResultActionInfo.mTargetObjectUniqueNumber ) == false )
						{
							return;
						}


						// 목표모션을 대입한다.
						AvatarInfo.mG_ACTION_INFO.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_RUN_WAIT + ( AvatarInfo.mWeapon - 1 );

						// Locally only mIndex changes to the wait slot; the skill and target stay
						// set.
						PLAY_MOTION( true, false, false, false );


					}
					else
					{
						// Basic attack on an NPC, with the motion chosen by weapon group and
						// random value exactly as in the player case.
						G_ACTION_INFO tResultActionInfo = new G_ACTION_INFO();

						// 셋트 모션을 설정한다.
						int tRandValue = Random.Range( 1, 4 );

						if ( AvatarInfo.mWeapon == UtilitySetting.WEAPON_TYPE_SWORD )
						{
							if ( tRandValue == 1 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK;
							}
							else if ( tRandValue == 2 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_FIRST;
							}
							else
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_SECOND;
							}
						}
						else if ( AvatarInfo.mWeapon == UtilitySetting.WEAPON_TYPE_SHIELD )
						{
							if ( tRandValue == 1 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_GUARD;
							}
							else if ( tRandValue == 2 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_GUARD_FIRST;
							}
							else
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_GUARD_SECOND;
							}
						}
						else
						{
							if ( tRandValue == 1 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_HAMMER;
							}
							else if ( tRandValue == 2 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_HAMMER_FIRST;
							}
							else
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_HAMMER_SECOND;
							}
						}


						tResultActionInfo.mFront = GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber );
						tResultActionInfo.mCoord_1 = new float[3];
						tResultActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
						tResultActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
						tResultActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
						tResultActionInfo.mCoord_2 = new float[3];
						tResultActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
						tResultActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
						tResultActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
						tResultActionInfo.mSpeed = 0.0f;
						tResultActionInfo.mSkillIndex = 0;
						tResultActionInfo.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
						tResultActionInfo.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
						tResultActionInfo.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

						// 네트워크에 의사를 표현한다.
						if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tResultActionInfo.mIndex, tResultActionInfo.mFront, 
																			tResultActionInfo.mCoord_1[0],
																			tResultActionInfo.mCoord_1[1],
																			tResultActionInfo.mCoord_1[2],
																			tResultActionInfo.mCoord_2[0],
																			tResultActionInfo.mCoord_2[1],
																			tResultActionInfo.mCoord_2[2],
																			tResultActionInfo.mSpeed, 
																			tResultActionInfo.mSkillIndex, 
																			tResultActionInfo.mTargetObjectSort, 
																			tResultActionInfo.mTargetObjectServerIndex,
																			tResultActionInfo.mTargetObjectUniqueNumber ) == false )
						{
							return;
						}


						// 목표모션을 대입한다.
						AvatarInfo.mG_ACTION_INFO.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_RUN_WAIT + ( AvatarInfo.mWeapon - 1 );

						PLAY_MOTION( true, false, false, false );
					}

					// 종료한다.
					return;
				}


			// 대상이 에너미라면,
			case UtilitySetting.ENEMY_INFO_INDEX :
				{
					// 해당 에너미가 존재하는지 찾는다.
					for ( i = 0; i < UtilitySetting.ENEMY_RECORD_COUNT; i++ )
					{
                        // The enemy search skips empty slots and enemies whose
                        // MonsterInfo.mLifeInfo[1] is zero or below, then matches on both server
                        // index and unique number.
                        if ( InGameManager.Instance.Enemys[i].mValidState == false )
                            continue;

                        if ( InGameManager.Instance.Enemys[i].MonsterInfo.mLifeInfo[1] <= 0 )
                            continue;

                        if ( ( AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Enemys[i].ObjectIndex ) && ( AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Enemys[i].UniqueNumber ) )
							break;
					}


					// 해당 에너미가 존재하지 않다면,
					if ( i == UtilitySetting.ENEMY_RECORD_COUNT )
						break;


					// 자동사냥이라면,
					if ( InGameManager.Instance.mAUTO_COMBAT_STATE == true )
					{
						// Auto combat does not abort the enemy case. This while loop is a
						// breakable block that runs at most once, because every path ends in break
						// or return; it tries the configured auto-hunt skill before normal
						// handling continues.
						while ( true )
						{
							// 현재 클라이언트에 선언이 되어있는 타격스킬을 검색한다.
							int tSkillIndex;

							// The auto-hunt skill is read from mAutoHuntInfo by weapon: the
							// AUTO_HUNTING_SD_SKILL_INDEX entry for sword, the
							// AUTO_HUNTING_GD_SKILL_INDEX entry for shield, and the
							// AUTO_HUNTING_HM_SKILL_INDEX entry for any other weapon.
							if ( AvatarInfo.mWeapon == UtilitySetting.WEAPON_TYPE_SWORD )
							{
								tSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[UtilitySetting.AUTO_HUNTING_SD_SKILL_INDEX];
							}
							else if ( AvatarInfo.mWeapon == UtilitySetting.WEAPON_TYPE_SHIELD )
							{
								tSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[UtilitySetting.AUTO_HUNTING_GD_SKILL_INDEX];
							}
							else
							{
								tSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[UtilitySetting.AUTO_HUNTING_HM_SKILL_INDEX];
							}


							// 리턴된입력스킬번호가 치명타스킬이 아니면, 
							if ( ( tSkillIndex != S03_DATA_OBJECT.Instance.GetAttack03SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) ) && 
								 ( tSkillIndex != S03_DATA_OBJECT.Instance.GetAttack08SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) ) )
							{
								// Only the two skills from GetAttack03SkillIndex and
								// GetAttack08SkillIndex are fired from here; any other configured
								// skill leaves the block, and the normal checks run with the
								// current skill.
								break;
							}


							// 치명타스킬 사용에 성공했다면,
							if ( DO_SKILL( tSkillIndex, false, true, UtilitySetting.ATTACK_SKILL_TAB, UtilitySetting.ATTACK_SKILL_RUNE_LEVEL_RANGE, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[UtilitySetting.AUTO_HUNTING_CO_SKILL_INDEX] ) == true )
							{
								// DO_SKILL returning true ends the call. A false result falls
								// through to the normal target handling below, with the
								// AUTO_HUNTING_CO_SKILL_INDEX entry having been passed along as
								// its last argument.
								return;
							}

							// Leaves the single-pass block so that normal enemy handling
							// continues.
							break;
						}
					}


					// 현재 사용 스킬이 잠금스킬,전투스킬,공격스킬이 아니면,
					if ( ( AvatarInfo.mG_ACTION_INFO.mSkillIndex != 0 ) &&
						 ( CheckLockSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) == false ) &&
						 ( CheckFreeSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) == false ) &&
						 ( CheckAttackSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) == false ) )
					{
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
					}


					// 전투스킬이라면,
					if ( ( CheckFreeSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) == true ) &&
						 ( InGameManager.Instance.Enemys[i].MonsterInfo.mG_ACTION_INFO.mIndex != UtilitySetting.MOTION_COMBAT_SLOT_DEAD2 ) )
					{
						// A free skill against an enemy goes to the fallback wait unless the
						// enemy's motion is MOTION_COMBAT_SLOT_DEAD2.
						break;
					}


					// 목표물 사거리 계산.
					Vector3 tDestPosition = InGameManager.Instance.Enemys[i].GetCoord1();

					bool tResize;

					if ( ( AvatarInfo.mG_ACTION_INFO.mSkillIndex == S03_DATA_OBJECT.Instance.GetAttack03SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) ) || 
						 ( AvatarInfo.mG_ACTION_INFO.mSkillIndex == S03_DATA_OBJECT.Instance.GetAttack08SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) ) )
					{
						if ( ( S03_DATA_OBJECT.Instance.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex ) * 0.5f ) + InGameManager.Instance.Enemys[i].GetObjectRadius() < Vector3.Distance( GetCoord1(), tDestPosition ) )
						{
							tResize = true;
						}
						else
						{
							tResize = false;
						}
					}
					else
					{
						if ( S03_DATA_OBJECT.Instance.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex ) + InGameManager.Instance.Enemys[i].GetObjectRadius() < Vector3.Distance( GetCoord1(), tDestPosition ) )
						{
							tResize = true;
						}
						else
						{
							tResize = false;
						}
					}


					// 초과라면, 이동서비스만 수행한다.
					if ( tResize == true )
					{
						// An enemy out of reach keeps the chase going on later calls without any
						// message.
						return;
					}


					// 클라이언트 충돌체에 장애물이 존재하지 않다면키만 반환
					if ( S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), tDestPosition ) == false )
						break;


					// 잠금 스킬이라면,
					if ( CheckLockSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) || CheckFreeSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) || CheckAttackSkill( AvatarInfo.mG_ACTION_INFO.mSkillIndex ) )
					{
						G_ACTION_INFO tResultActionInfo = new G_ACTION_INFO();

						// 타격 모션을 설정한다.
						tResultActionInfo.mIndex = GetSkillMotionIndex( AvatarInfo.mG_ACTION_INFO.mSkillIndex );
						tResultActionInfo.mFront = GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber );
						tResultActionInfo.mCoord_1 = new float[3];
						tResultActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
						tResultActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
						tResultActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
						tResultActionInfo.mCoord_2 = new float[3];
						tResultActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
						tResultActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
						tResultActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
						tResultActionInfo.mSpeed = 0.0f;
						tResultActionInfo.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
						tResultActionInfo.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
						tResultActionInfo.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
						tResultActionInfo.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

						// 네트워크에 의사를 표현한다.
						if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tResultActionInfo.mIndex, tResultActionInfo.mFront,
																			tResultActionInfo.mCoord_1[0],
																			tResultActionInfo.mCoord_1[1],
																			tResultActionInfo.mCoord_1[2],
																			tResultActionInfo.mCoord_2[0],
																			tResultActionInfo.mCoord_2[1],
																			tResultActionInfo.mCoord_2[2],
																			tResultActionInfo.mSpeed, 
																			tResultActionInfo.mSkillIndex, 
																			tResultActionInfo.mTargetObjectSort,
																			tResultActionInfo.mTargetObjectServerIndex, 
																			tResultActionInfo.mTargetObjectUniqueNumber ) == false )
						{
							return;
						}


						// 목표모션을 대입한다.
						AvatarInfo.mG_ACTION_INFO.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_RUN_WAIT + ( AvatarInfo.mWeapon - 1 );

						// As for players and NPCs, only mIndex changes locally after a successful
						// skill send.
						PLAY_MOTION( true, false, false, false );


					}
					else
					{
						G_ACTION_INFO tResultActionInfo = new G_ACTION_INFO();

						// 셋트 모션을 설정한다.
						int tRandValue = Random.Range( 1, 4 );

						if ( AvatarInfo.mWeapon == UtilitySetting.WEAPON_TYPE_SWORD )
						{
							if ( tRandValue == 1 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK;
							}
							else if ( tRandValue == 2 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_FIRST;
							}
							else
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_SECOND;
							}
						}
						else if ( AvatarInfo.mWeapon == UtilitySetting.WEAPON_TYPE_SHIELD )
						{
							if ( tRandValue == 1 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_GUARD;
							}
							else if ( tRandValue == 2 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_GUARD_FIRST;
							}
							else
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_GUARD_SECOND;
							}
						}
						else
						{
							if ( tRandValue == 1 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_HAMMER;
							}
							else if ( tRandValue == 2 )
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_HAMMER_FIRST;
							}
							else
							{
								tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_ATTACK_HAMMER_SECOND;
							}
						}



						tResultActionInfo.mFront = GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber );
						tResultActionInfo.mCoord_1 = new float[3];
						tResultActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
						tResultActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
						tResultActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
						tResultActionInfo.mCoord_2 = new float[3];
						tResultActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
						tResultActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
						tResultActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
						tResultActionInfo.mSpeed = 0.0f;
						tResultActionInfo.mSkillIndex = 0;
						tResultActionInfo.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
						tResultActionInfo.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
						tResultActionInfo.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

						// 네트워크에 의사를 표현한다.
						if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tResultActionInfo.mIndex, tResultActionInfo.mFront, 
																			tResultActionInfo.mCoord_1[0],
																			tResultActionInfo.mCoord_1[1],
																			tResultActionInfo.mCoord_1[2],
																			tResultActionInfo.mCoord_2[0],
																			tResultActionInfo.mCoord_2[1],
																			tResultActionInfo.mCoord_2[2],
																			tResultActionInfo.mSpeed, 
																			tResultActionInfo.mSkillIndex, 
																			tResultActionInfo.mTargetObjectSort, 
																			tResultActionInfo.mTargetObjectServerIndex,
																			tResultActionInfo.mTargetObjectUniqueNumber ) == false )
						{
							return;
						}


						// 목표모션을 대입한다.
						AvatarInfo.mG_ACTION_INFO.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_RUN_WAIT + ( AvatarInfo.mWeapon - 1 );

						// After the basic attack on an enemy, the local motion becomes the
						// weapon's wait slot and the target stays set.
						PLAY_MOTION( true, false, false, false );
					}

					// 종료한다.
					return;
				}


			// 대상이 아이템이라면,
			case UtilitySetting.ITEM_INFO_INDEX :
				{
					// 해당 아이템이 존재하는지 찾는다.
					for ( i = 0; i < UtilitySetting.ITEM_RECORD_COUNT; i++ )
					{
                        // The item search filters before matching: empty slots are skipped first,
                        // then ownership is checked, then inventory space, and only then the
                        // server index and unique number.
                        if ( InGameManager.Instance.Items[i].mValidState == false )
                            continue;

                        // 소유권이 없다면,				
                        if ( InGameManager.Instance.Items[i].ItemInfo.mOwnerType == UtilitySetting.ITEM_OWNER_TYPE_NONE )
                        {
                        }
                        // 개인이 배타적 소유권을 가진다면,
                        else if ( InGameManager.Instance.Items[i].ItemInfo.mOwnerType == UtilitySetting.ITEM_OWNER_TYPE_PERSON )
                        {
                            // string.Compare returns 0 only for equal names, so an item owned by a
                            // person qualifies only when its owner name equals this avatar's
                            // mAvatarName.
                            if ( string.Compare( InGameManager.Instance.Items[i].ItemInfo.mOwnerName, AvatarInfo.mAvatarName ) != 0 )
                                continue;
                        }
                        // 파티가 배타적 소유권을 가진다면,
                        else if ( InGameManager.Instance.Items[i].ItemInfo.mOwnerType == UtilitySetting.ITEM_OWNER_TYPE_PARTY )
                        {
                            // A party-owned item qualifies only when its owner name equals
                            // mPartyName.
                            if ( string.Compare( InGameManager.Instance.Items[i].ItemInfo.mOwnerName, AvatarInfo.mPartyName ) != 0 )
                                continue;
                        }
                        // 그 밖의 소유권이라면,
                        else
                        {
                            // Any other owner type is skipped, so such an item can never be
                            // matched as the target.
                            continue;
                        }


						// 인벤토리에 장소가 없다면,
						if ( CHECK_INVENTORY_SPACE( InGameManager.Instance.Items[i].ItemInfo.mITEM_FACTOR ) == false )
							continue;


						// An item that failed the ownership or space check is never matched, so
						// the target counts as missing and the fallback wait clears it.
						if ( ( AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Items[i].ObjectIndex ) && ( AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Items[i].UniqueNumber ) )
							break;
					}


					// 해당 아이템이 존재하지 않다면,
					if ( i == UtilitySetting.ITEM_RECORD_COUNT )
						break;


					// 목표물 사거리 계산.
					Vector3 tDestPosition = InGameManager.Instance.Items[i].GetCoord1();

					// 사거리가 이내가 아니라면,
					if ( Vector3.Distance( GetCoord1(), tDestPosition ) > UtilitySetting.INGAME_ITEM_HIT_DISTANCE )
						return;


					// 클라이언트 충돌체에 장애물이 존재하지 않다면키만 반환
					if ( S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), tDestPosition ) == false )
						break;


					// 아이템 모션에 따라 다르게,
					if ( InGameManager.Instance.Items[i].ItemInfo.mG_ACTION_INFO.mIndex == 1 )
					{
						// Reached when the item lies within INGAME_ITEM_HIT_DISTANCE (a farther
						// item returns and the chase continues) and CHECK_PATH_TEST returned true.
						// An item whose motion index is 1 only gets the wait motion, keeping skill
						// and target, instead of MOTION_COMBAT_SLOT_NEXT.
						int tMotionKey;
						float tFrontAngle, tMovingSpeed;


						// 달리기 모션을 설정한다.
						tMotionKey = UtilitySetting.MOTION_COMBAT_SLOT_RUN_WAIT + ( AvatarInfo.mWeapon - 1 );


						tFrontAngle = AvatarInfo.mG_ACTION_INFO.mFront;
						tMovingSpeed = 0.0f;


						// 네트워크에 의사를 표현한다.
						if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tMotionKey, tFrontAngle,
							                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
							                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
							                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
							                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
							                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
							                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
							                                                tMovingSpeed, 
																			AvatarInfo.mG_ACTION_INFO.mSkillIndex, 
																			AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, 
																			AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, 
																			AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber ) == false )
						{
							// A failed send leaves mIndex, mFront and mSpeed unchanged.
							return;
						}

						// 멤버변수에 반영한다.
						AvatarInfo.mG_ACTION_INFO.mIndex = tMotionKey;
						AvatarInfo.mG_ACTION_INFO.mFront = tFrontAngle;
						AvatarInfo.mG_ACTION_INFO.mSpeed = tMovingSpeed;

						// 모션을 출력한다.
						PLAY_MOTION( true, false, false, false );
					}
					else
					{
						// Otherwise MOTION_COMBAT_SLOT_NEXT is sent in place with skill 0 and the
						// item's identity as the target; locally the avatar then switches to the
						// weapon's wait slot.
						G_ACTION_INFO tResultActionInfo = new G_ACTION_INFO();

						// 모션을 설정한다.
						tResultActionInfo.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_NEXT;
						tResultActionInfo.mFront = GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber );
						tResultActionInfo.mCoord_1 = new float[3];
						tResultActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
						tResultActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
						tResultActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
						tResultActionInfo.mCoord_2 = new float[3];
						tResultActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
						tResultActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
						tResultActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
						tResultActionInfo.mSpeed = 0.0f;
						tResultActionInfo.mSkillIndex = 0;
						tResultActionInfo.mTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
						tResultActionInfo.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
						tResultActionInfo.mTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

						// 네트워크에 의사를 표현한다.
						if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tResultActionInfo.mIndex, tResultActionInfo.mFront, 
																			tResultActionInfo.mCoord_1[0],
																			tResultActionInfo.mCoord_1[1],
																			tResultActionInfo.mCoord_1[2],
																			tResultActionInfo.mCoord_2[0],
																			tResultActionInfo.mCoord_2[1],
																			tResultActionInfo.mCoord_2[2],
																			tResultActionInfo.mSpeed, 
																			tResultActionInfo.mSkillIndex,
																			tResultActionInfo.mTargetObjectSort,
																			tResultActionInfo.mTargetObjectServerIndex, 
																			tResultActionInfo.mTargetObjectUniqueNumber ) == false )
						{
							return;
						}


						// 목표모션을 대입한다.
						AvatarInfo.mG_ACTION_INFO.mIndex = UtilitySetting.MOTION_COMBAT_SLOT_RUN_WAIT + ( AvatarInfo.mWeapon - 1 );

						// The method returns after this item action and does not reach the
						// fallback.
						PLAY_MOTION( true, false, false, false );
					}

					// 종료한다.
					return;
				}


			// Unknown target sorts reach the fallback below, as does every break inside the cases.
			default :
				break;
		}



		//-------------------------------------------------------------//
		int tMotionKey1;
		// Fallback for every case that left the switch with break: a missing or filtered target,
		// auto combat on players or NPCs, a refused free skill, or a false CHECK_PATH_TEST. The
		// weapon's wait motion is sent with zero skill and target.
		float tFrontAngle1, tMovingSpeed1;


		// 달리기 모션을 설정한다.
		tMotionKey1 = UtilitySetting.MOTION_COMBAT_SLOT_RUN_WAIT + ( AvatarInfo.mWeapon - 1 );


		// Facing is kept and speed is zero, so the avatar stops where it stands.
		tFrontAngle1 = AvatarInfo.mG_ACTION_INFO.mFront;
		tMovingSpeed1 = 0.0f;


		// 네트워크에 의사를 표현한다.
		if ( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tMotionKey1, tFrontAngle1,
			                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
			                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
			                                                AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
			                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
			                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
			                                                AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
			                                                tMovingSpeed1, 
			                                                0, 
			                                                0, 
			                                                0, 
			                                                0 ) == false )
		{
			// On a failed send nothing local changes and the target stays set, so the same checks
			// run again on the next call.
			return;
		}

		// 멤버변수에 반영한다.
		AvatarInfo.mG_ACTION_INFO.mIndex = tMotionKey1;
		AvatarInfo.mG_ACTION_INFO.mFront = tFrontAngle1;
		AvatarInfo.mG_ACTION_INFO.mSpeed = tMovingSpeed1;

		// After a successful send the skill and target are cleared locally. The next call
		// therefore takes the no-target branch, which with mSpeed now zero leaves the player in
		// place.
		AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
		AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
		AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
		AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

		// 모션을 출력한다.
		PLAY_MOTION( true, false, false, false );

		return;
    }
}
