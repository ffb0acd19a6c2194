/*
 * Builds action requests for the local actor (a normal attack, a jump, a sit/stand toggle, and the
 * greet, charge-sign and cheer actions) and sends each one to the server as a single G_ACTION_INFO
 * packet through S02_NETWORK_OBJECT.T_G_ACTION_INFO_1. Every public method runs the same four
 * guards first: client index 0, a positive mLifeInfo[1], CHECK_ACTION_COMMAND_POSSIBLE, and no
 * packet already awaited. It then fills a fresh G_ACTION_INFO from AvatarInfo.mG_ACTION_INFO and
 * sends it, and changes local state only after the send succeeds. The attack path also keeps its
 * chosen target in the shared mAttackObject* fields, which SET_TARGET_FOR_ATTACK fills as well.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	/// <summary>
	/// Returns true once an attack or approach packet is sent. If the target is in reach, it sends
	/// one of three random in-place attack indices for the weapon. If it is out of reach, it sends
	/// a move toward the target and applies that move locally at once. tCheckMessageState only
	/// controls whether the no-target message is shown; tAutoState and tMoveState are passed
	/// through to the target helpers.
	/// </summary>
	public bool DO_NORMAL_ATTACK( bool tCheckMessageState, bool tCheckPresentTarget, int tAutoState, int tMoveState )
	{
		// Only the actor at client index 0 may issue commands; every other instance returns false
		// before anything is sent.
		if( ClientIndex != 0 )
			return false;
		
		// A non-positive mLifeInfo[1] blocks the command, so zero or negative values both count.
		if( AvatarInfo.mLifeInfo[1] <= 0 )
			return false;
		
		// Unlike the jump and emote methods, the attack passes false to this check.
		if( !CHECK_ACTION_COMMAND_POSSIBLE(false) )
			return false;
		
		// Refuses to queue a second request while either network wait flag is set, so at most one
		// action packet is in flight from these methods.
		if( S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket )
			return false;
		
		// When asked, the target already stored in the action info is reused if it is still valid;
		// otherwise, or when not asked, a new target is searched for within the weapon's attack
		// radius.
		if( tCheckPresentTarget )
		{
			// The radius comes from GetAttackRadius with the tribe, the weapon and 0, the same
			// call used again for the reach test below.
			if( VALID_ATTACK_TARGET( AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber, tMoveState, S03_DATA_OBJECT.Instance.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, 0 ) ) )
			{
				// Copies the still-valid current target into the mAttackObject* fields, which the
				// rest of the method reads.
				mAttackObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
				mAttackObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
				mAttackObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
			}
			else
			{
				// SET_TARGET_FOR_ATTACK writes its result into mAttackObjectSort and the related
				// fields, so the sort is read right after the call.
				SET_TARGET_FOR_ATTACK( tAutoState, tMoveState, S03_DATA_OBJECT.Instance.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, 0 ), 1 );
				
				// A sort of 0 after the search means nothing was found; the method stops here and
				// sends nothing.
				if( mAttackObjectSort == 0 )
				{
					if( tCheckMessageState )
						S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1( "주변에 공격할 수 있는 대상이 없습니다." );
					
					return false;
				}
			}
		}
		else
		{
			// Same search and empty-result handling as the fallback above, used when the present
			// target is not to be checked.
			SET_TARGET_FOR_ATTACK( tAutoState, tMoveState, S03_DATA_OBJECT.Instance.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, 0 ), 1 );
			
			if( mAttackObjectSort == 0 )
			{
				if( tCheckMessageState )
					S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1( "주변에 공격할 수 있는 대상이 없습니다." );
				
				return false;
			}
		}
		
		int tClientIndex;
		Vector3 tCoord;
		bool tCheckDistance;
		
		// The sort picks the list to look in: 1 reads Players, 2 reads Npcs, and any other value
		// reads Enemys. GET_OBJECT_CLIENT_INDEX turns the server index and unique number into an
		// index into that list.
		if( mAttackObjectSort == 1 )
		{
			tClientIndex = GET_OBJECT_CLIENT_INDEX( mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber );
			tCoord = InGameManager.Instance.Players[tClientIndex].GetCoord1();

			// tCheckDistance is true when the target is out of reach, that is, when the attack
			// radius plus the target's object radius is less than the distance between the two
			// actors. For example, radius 2 and object radius 0.5 give a reach of 2.5: a distance
			// of 3 sets true, and a distance of 2 sets false.
			if( S03_DATA_OBJECT.Instance.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, 0 ) + InGameManager.Instance.Players[tClientIndex].GetObjectRadius() < Vector3.Distance( GetCoord1(), tCoord ) )
			{
				tCheckDistance = true;
			}
			else
			{
				tCheckDistance = false;
			}			
		}
		else if( mAttackObjectSort == 2 )
		{
			tClientIndex = GET_OBJECT_CLIENT_INDEX( mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber );
			tCoord = InGameManager.Instance.Npcs[tClientIndex].GetCoord1();

			if( S03_DATA_OBJECT.Instance.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, 0 ) + InGameManager.Instance.Npcs[tClientIndex].GetObjectRadius() < Vector3.Distance( GetCoord1(), tCoord ) )
			{
				tCheckDistance = true;
			}
			else
			{
				tCheckDistance = false;
			}			
		}
		else
		{
			// Sort values other than 1 and 2 fall through to the Enemys list.
			tClientIndex = GET_OBJECT_CLIENT_INDEX( mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber );
			tCoord = InGameManager.Instance.Enemys[tClientIndex].GetCoord1();

			if( S03_DATA_OBJECT.Instance.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, 0 ) + InGameManager.Instance.Enemys[tClientIndex].GetObjectRadius() < Vector3.Distance( GetCoord1(), tCoord ) )
			{
				tCheckDistance = true;
			}
			else
			{
				tCheckDistance = false;
			}			
		}
		
		int tRand;
		G_ACTION_INFO tActionInfo;
		
		// In reach: the attack is sent in place, with start and end both at the current coordinate
		// and speed 0.
		if( !tCheckDistance )
		{
			tActionInfo = new G_ACTION_INFO();
			
			// Weapon 1 picks from 16 to 18, weapon 2 from 20 to 22, and any other weapon value
			// from 24 to 26.
			if( AvatarInfo.mWeapon == 1 )
			{
				// Unity's integer Random.Range excludes its upper bound, so tRand is 1, 2 or 3
				// with equal chance. For example, weapon 2 with tRand 2 gives index 21.
				tRand = Random.Range( 1, 4 );
				
				if( tRand == 1 )
				{
					tActionInfo.mIndex = 16;
				}
				else if( tRand == 2 )
				{
					tActionInfo.mIndex = 17;
				}
				else
				{
					tActionInfo.mIndex = 18;
				}
			}
			else if( AvatarInfo.mWeapon == 2 )
			{
				tRand = Random.Range( 1, 4 );
				
				if( tRand == 1 )
				{
					tActionInfo.mIndex = 20;
				}
				else if( tRand == 2 )
				{
					tActionInfo.mIndex = 21;
				}
				else
				{
					tActionInfo.mIndex = 22;
				}
			}
			else
			{
				tRand = Random.Range( 1, 4 );
				
				if( tRand == 1 )
				{
					tActionInfo.mIndex = 24;
				}
				else if( tRand == 2 )
				{
					tActionInfo.mIndex = 25;
				}
				else
				{
					tActionInfo.mIndex = 26;
				}
			}
			
			// GET_FRONT_ANGLE works from the current facing and the chosen target, so the sent
			// facing can differ from the actor's present one.
			tActionInfo.mFront = GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber );
			
			// New arrays are built here, so the packet values do not share the mCoord_1 array held
			// in AvatarInfo.
			tActionInfo.mCoord_1 = new float[3];
			tActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
			tActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
			tActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
			
			tActionInfo.mCoord_2 = new float[3];
			tActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
			tActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
			tActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
			
			tActionInfo.mSpeed = 0f;
			tActionInfo.mSkillIndex = 0;
			
			tActionInfo.mTargetObjectSort = mAttackObjectSort;
			tActionInfo.mTargetObjectServerIndex = mAttackObjectServerIndex;
			tActionInfo.mTargetObjectUniqueNumber = mAttackObjectUniqueNumber;
			
			// If the send fails the method returns false and leaves local state unchanged.
			if( !S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tActionInfo.mIndex, 
			                                                   tActionInfo.mFront, 
			                                                   tActionInfo.mCoord_1[0], 
			                                                   tActionInfo.mCoord_1[1], 
			                                                   tActionInfo.mCoord_1[2], 
			                                                   tActionInfo.mCoord_2[0], 
			                                                   tActionInfo.mCoord_2[1], 
			                                                   tActionInfo.mCoord_2[2], 
			                                                   tActionInfo.mSpeed, 
			                                                   tActionInfo.mSkillIndex, 
			                                                   tActionInfo.mTargetObjectSort, 
			                                                   tActionInfo.mTargetObjectServerIndex, 
			                                                   tActionInfo.mTargetObjectUniqueNumber ) )
				return false;

			// After a successful send, local state is only touched when CHECK_MOVE_ACTION_STATE
			// holds. In that case the index is reset to 3 plus the weapon minus 1 (weapon 1 gives
			// 3, weapon 3 gives 5) and the motion is replayed. Otherwise the sent attack index is
			// never written locally here.
			if( CHECK_MOVE_ACTION_STATE() )
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 3 + ( AvatarInfo.mWeapon - 1 );
				PLAY_MOTION( false, false, false, false );
			}
		}
		else
		{
			// Out of reach: a move from the current coordinate to the target's coordinate is sent
			// instead of an attack.
			tActionInfo = new G_ACTION_INFO();
			// The index is 7 plus the weapon minus 1, so weapon 1 gives 7 and weapon 3 gives 9.
			tActionInfo.mIndex = 7 + ( AvatarInfo.mWeapon - 1 );
			tActionInfo.mFront = GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber );
			
			tActionInfo.mCoord_1 = new float[3];
			tActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
			tActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
			tActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
			
			tActionInfo.mCoord_2 = new float[3];
			// tCoord was read from the target's list above, so the move ends on the target's
			// centre rather than at the edge of its reach.
			tActionInfo.mCoord_2[0] = tCoord.x;
			tActionInfo.mCoord_2[1] = tCoord.y;
			tActionInfo.mCoord_2[2] = tCoord.z;
			
			// The base speed 7 is raised by mSkillBuffInfo[8,0] read as a percentage. A value of
			// 20 gives 7 × 1.2 = 8.4, and 0 leaves 7.
			tActionInfo.mSpeed = 7f * ( 1f + ( AvatarInfo.mSkillBuffInfo[8,0] * 0.01f ) );
			tActionInfo.mSkillIndex = 0;
			
			tActionInfo.mTargetObjectSort = mAttackObjectSort;
			tActionInfo.mTargetObjectServerIndex = mAttackObjectServerIndex;
			tActionInfo.mTargetObjectUniqueNumber = mAttackObjectUniqueNumber;
			
			if( !S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tActionInfo.mIndex, 
			                                                   tActionInfo.mFront, 
			                                                   tActionInfo.mCoord_1[0], 
			                                                   tActionInfo.mCoord_1[1], 
			                                                   tActionInfo.mCoord_1[2], 
			                                                   tActionInfo.mCoord_2[0], 
			                                                   tActionInfo.mCoord_2[1], 
			                                                   tActionInfo.mCoord_2[2], 
			                                                   tActionInfo.mSpeed, 
			                                                   tActionInfo.mSkillIndex, 
			                                                   tActionInfo.mTargetObjectSort, 
			                                                   tActionInfo.mTargetObjectServerIndex, 
			                                                   tActionInfo.mTargetObjectUniqueNumber ) )
				return false;
			
			// Unlike the in-place branch, the sent move is copied into the actor's own action info
			// straight away, so the local actor starts moving without waiting.
			AvatarInfo.mG_ACTION_INFO.Assign( tActionInfo );
			
			// This branch passes true as the third PLAY_MOTION flag, while the in-place branches
			// all pass false for every flag.
			PLAY_MOTION( false, false, true, false );
			
			// Clears the global auto-move flag after a successful approach.
			if( ClientIndex == 0 )
				S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
		}
		
		return true;
	}

	/// <summary>
	/// Sends index 96 at the current position and facing, with no target, and returns true when the
	/// packet is sent.
	/// </summary>
	public bool DO_S_JUMP()
	{
		if( ClientIndex != 0 )
			return false;
		
		if( AvatarInfo.mLifeInfo[1] <= 0 )
			return false;
		
		// Jump and the emote actions pass true to this check, unlike the attack.
		if( !CHECK_ACTION_COMMAND_POSSIBLE(true) )
			return false;
		
		if( S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket )
			return false;

		G_ACTION_INFO tActionInfo = new G_ACTION_INFO();
		tActionInfo.mIndex = 96;
		tActionInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
		
		tActionInfo.mCoord_1 = new float[3];
		tActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
		tActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
		tActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
		
		tActionInfo.mCoord_2 = new float[3];
		tActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
		tActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
		tActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

		// Speed is kept only when the current index is 6, 7, 8, 9 or 50; from any other index the
		// jump is sent with speed 0.
		if( AvatarInfo.mG_ACTION_INFO.mIndex != 6 && 
		    AvatarInfo.mG_ACTION_INFO.mIndex != 7 && 
		    AvatarInfo.mG_ACTION_INFO.mIndex != 8 && 
		    AvatarInfo.mG_ACTION_INFO.mIndex != 9 &&
		    AvatarInfo.mG_ACTION_INFO.mIndex != 50 )
		{
			tActionInfo.mSpeed = 0f;
		}
		else
		{
			// Uses the same buffed speed formula as the attack approach, so a current index of 7
			// with a buff value of 10 sends 7.7.
			tActionInfo.mSpeed = 7f * ( 1f + ( AvatarInfo.mSkillBuffInfo[8,0] * 0.01f ) );
		}

		tActionInfo.mSkillIndex = 0;
		// Sort 0 with zero indices marks the packet as having no target.
		tActionInfo.mTargetObjectSort = 0;
		tActionInfo.mTargetObjectServerIndex = 0;
		tActionInfo.mTargetObjectUniqueNumber = 0;
		
		// A failed send returns false before any local change.
		if( !S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tActionInfo.mIndex, 
		                                                   tActionInfo.mFront, 
		                                                   tActionInfo.mCoord_1[0], 
		                                                   tActionInfo.mCoord_1[1], 
		                                                   tActionInfo.mCoord_1[2], 
		                                                   tActionInfo.mCoord_2[0], 
		                                                   tActionInfo.mCoord_2[1], 
		                                                   tActionInfo.mCoord_2[2], 
		                                                   tActionInfo.mSpeed, 
		                                                   tActionInfo.mSkillIndex, 
		                                                   tActionInfo.mTargetObjectSort, 
		                                                   tActionInfo.mTargetObjectServerIndex, 
		                                                   tActionInfo.mTargetObjectUniqueNumber ) )
			return false;
		
		// The same post-send reset as the in-place attack: 3 plus the weapon minus 1, applied only
		// when CHECK_MOVE_ACTION_STATE holds.
		if( CHECK_MOVE_ACTION_STATE() )
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + ( AvatarInfo.mWeapon - 1 );
			PLAY_MOTION( false, false, false, false );
		}
		
		return true;
	}	
	
	/// <summary>
	/// Toggles between two indices based on the current one, then sends the choice in place with no
	/// target.
	/// </summary>
	public bool DO_SITDOWN_AND_STAND()
	{
		if( ClientIndex != 0 )
			return false;
		
		if( AvatarInfo.mLifeInfo[1] <= 0 )
			return false;
		
		if( !CHECK_ACTION_COMMAND_POSSIBLE(true) )
			return false;
		
		if( S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket )
			return false;

		G_ACTION_INFO tActionInfo = new G_ACTION_INFO();
		
		// Only a current index of exactly 43 sends 44; every other current index, including 44,
		// sends 42.
		if( AvatarInfo.mG_ACTION_INFO.mIndex == 43 )
			tActionInfo.mIndex = 44;
		else
			tActionInfo.mIndex = 42;
		
		tActionInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
		
		tActionInfo.mCoord_1 = new float[3];
		tActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
		tActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
		tActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
		
		tActionInfo.mCoord_2 = new float[3];
		tActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
		tActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
		tActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
		
		// Zero speed and identical start and end coordinates make this an in-place action.
		tActionInfo.mSpeed = 0f;
		tActionInfo.mSkillIndex = 0;
		tActionInfo.mTargetObjectSort = 0;
		tActionInfo.mTargetObjectServerIndex = 0;
		tActionInfo.mTargetObjectUniqueNumber = 0;
		
		// Sending comes before any local change, so a failed send leaves the actor as it was.
		if( !S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tActionInfo.mIndex, 
		                                                   tActionInfo.mFront, 
		                                                   tActionInfo.mCoord_1[0], 
		                                                   tActionInfo.mCoord_1[1], 
		                                                   tActionInfo.mCoord_1[2], 
		                                                   tActionInfo.mCoord_2[0], 
		                                                   tActionInfo.mCoord_2[1], 
		                                                   tActionInfo.mCoord_2[2], 
		                                                   tActionInfo.mSpeed, 
		                                                   tActionInfo.mSkillIndex, 
		                                                   tActionInfo.mTargetObjectSort, 
		                                                   tActionInfo.mTargetObjectServerIndex, 
		                                                   tActionInfo.mTargetObjectUniqueNumber ) )
			return false;
		
		// Post-send reset, the same as in the other in-place actions.
		if( CHECK_MOVE_ACTION_STATE() )
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + ( AvatarInfo.mWeapon - 1 );
			PLAY_MOTION( false, false, false, false );
		}
		
		return true;
	}

	/// <summary>
	/// Sends fixed index 45 at the current position and facing, with no target and speed 0.
	/// </summary>
	public bool DO_GREET()
	{
		if( ClientIndex != 0 )
			return false;

		if( AvatarInfo.mLifeInfo[1] <= 0 )
			return false;

		if( !CHECK_ACTION_COMMAND_POSSIBLE(true) )
			return false;
		
		if( S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket )
			return false;

		G_ACTION_INFO tActionInfo = new G_ACTION_INFO();
		tActionInfo.mIndex = 45;
		tActionInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
		
		tActionInfo.mCoord_1 = new float[3];
		tActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
		tActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
		tActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
		
		tActionInfo.mCoord_2 = new float[3];
		tActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
		tActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
		tActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
		
		tActionInfo.mSpeed = 0f;
		tActionInfo.mSkillIndex = 0;
		tActionInfo.mTargetObjectSort = 0;
		tActionInfo.mTargetObjectServerIndex = 0;
		tActionInfo.mTargetObjectUniqueNumber = 0;
		
		// On a failed send the method returns false and does not touch local state.
		if( !S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tActionInfo.mIndex, 
		                                                   tActionInfo.mFront, 
		                                                   tActionInfo.mCoord_1[0], 
		                                                   tActionInfo.mCoord_1[1], 
		                                                   tActionInfo.mCoord_1[2], 
		                                                   tActionInfo.mCoord_2[0], 
		                                                   tActionInfo.mCoord_2[1], 
		                                                   tActionInfo.mCoord_2[2], 
		                                                   tActionInfo.mSpeed, 
		                                                   tActionInfo.mSkillIndex, 
		                                                   tActionInfo.mTargetObjectSort, 
		                                                   tActionInfo.mTargetObjectServerIndex, 
		                                                   tActionInfo.mTargetObjectUniqueNumber ) )
			return false;
		
		// Only resets the local index and replays the motion when CHECK_MOVE_ACTION_STATE holds.
		if( CHECK_MOVE_ACTION_STATE() )
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + ( AvatarInfo.mWeapon - 1 );
			PLAY_MOTION( false, false, false, false );
		}
		
		return true;
	}
	
	/// <summary>
	/// Built the same way as DO_GREET, with fixed index 46.
	/// </summary>
	public bool DO_CHARGESIGN()
	{
		if( ClientIndex != 0 )
			return false;
		
		if( AvatarInfo.mLifeInfo[1] <= 0 )
			return false;
		
		if( !CHECK_ACTION_COMMAND_POSSIBLE(true) )
			return false;
		
		if( S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket )
			return false;

		G_ACTION_INFO tActionInfo = new G_ACTION_INFO();
		tActionInfo.mIndex = 46;
		tActionInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
		
		tActionInfo.mCoord_1 = new float[3];
		tActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
		tActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
		tActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
		
		tActionInfo.mCoord_2 = new float[3];
		tActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
		tActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
		tActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
		
		tActionInfo.mSpeed = 0f;
		tActionInfo.mSkillIndex = 0;
		tActionInfo.mTargetObjectSort = 0;
		tActionInfo.mTargetObjectServerIndex = 0;
		tActionInfo.mTargetObjectUniqueNumber = 0;
		
		// Returns false if T_G_ACTION_INFO_1 reports failure.
		if( !S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tActionInfo.mIndex, 
		                                                   tActionInfo.mFront, 
		                                                   tActionInfo.mCoord_1[0], 
		                                                   tActionInfo.mCoord_1[1], 
		                                                   tActionInfo.mCoord_1[2], 
		                                                   tActionInfo.mCoord_2[0], 
		                                                   tActionInfo.mCoord_2[1], 
		                                                   tActionInfo.mCoord_2[2], 
		                                                   tActionInfo.mSpeed, 
		                                                   tActionInfo.mSkillIndex, 
		                                                   tActionInfo.mTargetObjectSort, 
		                                                   tActionInfo.mTargetObjectServerIndex, 
		                                                   tActionInfo.mTargetObjectUniqueNumber ) )
			return false;
		
		// Same conditional local reset to 3 plus the weapon minus 1.
		if( CHECK_MOVE_ACTION_STATE() )
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + ( AvatarInfo.mWeapon - 1 );
			PLAY_MOTION( false, false, false, false );
		}
		
		return true;
	}
	
	/// <summary>
	/// Built the same way as DO_GREET, with fixed index 47.
	/// </summary>
	public bool DO_CHEER()
	{
		if( ClientIndex != 0 )
			return false;

		if( AvatarInfo.mLifeInfo[1] <= 0 )
			return false;
		
		if( !CHECK_ACTION_COMMAND_POSSIBLE(true) )
			return false;
		
		if( S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket )
			return false;

		G_ACTION_INFO tActionInfo = new G_ACTION_INFO();
		tActionInfo.mIndex = 47;
		tActionInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
		
		tActionInfo.mCoord_1 = new float[3];
		tActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
		tActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
		tActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
		
		tActionInfo.mCoord_2 = new float[3];
		tActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
		tActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
		tActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
		
		tActionInfo.mSpeed = 0f;
		tActionInfo.mSkillIndex = 0;
		tActionInfo.mTargetObjectSort = 0;
		tActionInfo.mTargetObjectServerIndex = 0;
		tActionInfo.mTargetObjectUniqueNumber = 0;
		
		// Returns false if the packet cannot be sent, before any local change.
		if( !S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( tActionInfo.mIndex, 
		                                                   tActionInfo.mFront, 
		                                                   tActionInfo.mCoord_1[0], 
		                                                   tActionInfo.mCoord_1[1], 
		                                                   tActionInfo.mCoord_1[2], 
		                                                   tActionInfo.mCoord_2[0], 
		                                                   tActionInfo.mCoord_2[1], 
		                                                   tActionInfo.mCoord_2[2], 
		                                                   tActionInfo.mSpeed, 
		                                                   tActionInfo.mSkillIndex, 
		                                                   tActionInfo.mTargetObjectSort, 
		                                                   tActionInfo.mTargetObjectServerIndex, 
		                                                   tActionInfo.mTargetObjectUniqueNumber ) )
			return false;
		
		// Same conditional local reset; the method returns true as long as the send succeeded,
		// whether or not the reset ran.
		if( CHECK_MOVE_ACTION_STATE() )
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + ( AvatarInfo.mWeapon - 1 );
			PLAY_MOTION( false, false, false, false );
		}
		
		return true;
	}
}
