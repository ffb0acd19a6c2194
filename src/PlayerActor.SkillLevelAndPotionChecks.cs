/*
 * Works out, for a player avatar, which skill indices count as attack skills and which motion
 * number each skill plays, and reloads equipment skins. It also runs local-avatar checks for
 * portal zone changes, automatic potion use and the motion chosen while movement touch input is
 * held. Skill comparisons resolve indices through S03_DATA_OBJECT keyed by AvatarInfo.mTribe[0]
 * and, for weapon skills, AvatarInfo.mWeapon, so results follow the current tribe and weapon.
 * CheckZoneMove, the potion checks and INPUT_FOR_STOP return early unless ClientIndex is 0.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	/// <summary>
	/// Returns true only if the skill is both listed in the current avatar's skill table and equal
	/// to one of the ten attack skills for the current tribe and weapon.
	/// </summary>
	public bool CheckAttackSkill( int tSkillIndex )
	{
		int a;
		int[,] TeamSkillInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo;

		// Linear scan of the first 100 rows, matching column 0 against the skill index; if the
		// loop runs out, a ends at 100 and the skill is treated as not owned.
		a = 0;
		while( a < 100 )
		{
			if( TeamSkillInfo[a, 0] == tSkillIndex )
			{
				break;
			}
			a += 1;
		}
		if( a == 100 )
		{
			return false;
		}

		// The owned skill must also be one of Attack01 to Attack10 for this tribe and weapon; any
		// other owned skill, such as a buff, falls through to false.
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack01SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return true;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack02SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return true;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack03SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return true;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack04SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return true;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack05SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return true;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack06SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return true;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack07SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return true;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack08SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return true;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack09SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return true;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack10SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Checks run in order and the first match wins, so a skill index matching several getters gets
	/// the earliest motion; 0 is returned when nothing matches.
	/// </summary>
	public int GetSkillMotionIndex( int tSkillIndex )
	{
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetRecoverySkillIndex( AvatarInfo.mTribe[0] ) )
		{
			return 48;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetRunSkillIndex( AvatarInfo.mTribe[0] ) )
		{
			return 50;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetJumpSkillIndex( AvatarInfo.mTribe[0] ) )
		{
			return 51;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetLockSkillIndex( AvatarInfo.mTribe[0] ) )
		{
			return 56;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetFreeSkillIndex( AvatarInfo.mTribe[0] ) )
		{
			return 57;
		}
		if( S03_DATA_OBJECT.Instance.CheckPartySkillIndex( tSkillIndex ) == 1 )
		{
			return 58;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetDamageSkillIndex( AvatarInfo.mTribe[0] ) )
		{
			return 61;
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex( AvatarInfo.mTribe[0] ) )
		{
			// Buff motions shift by one per weapon: weapon 3 gives 63 + 2 = 65. All three buff
			// kinds share this number.
			return 63 + ( AvatarInfo.mWeapon - 1 );
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return 63 + ( AvatarInfo.mWeapon - 1 );
		}
		if( S03_DATA_OBJECT.Instance.CheckCommonBuffSkillIndex( tSkillIndex ) == 1 )
		{
			return 63 + ( AvatarInfo.mWeapon - 1 );
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack01SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			// Attack motions use blocks of ten per weapon, AttackNN taking slot NN within the
			// block: Attack03 with weapon 2 gives 68 + 10 = 78.
			return 66 + ( ( AvatarInfo.mWeapon - 1 ) * 10 );
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack02SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return 67 + ( ( AvatarInfo.mWeapon - 1 ) * 10 );
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack03SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return 68 + ( ( AvatarInfo.mWeapon - 1 ) * 10 );
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack04SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return 69 + ( ( AvatarInfo.mWeapon - 1 ) * 10 );
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack05SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return 70 + ( ( AvatarInfo.mWeapon - 1 ) * 10 );
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack06SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return 71 + ( ( AvatarInfo.mWeapon - 1 ) * 10 );
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack07SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return 72 + ( ( AvatarInfo.mWeapon - 1 ) * 10 );
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack08SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return 73 + ( ( AvatarInfo.mWeapon - 1 ) * 10 );
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack09SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return 74 + ( ( AvatarInfo.mWeapon - 1 ) * 10 );
		}
		if( tSkillIndex == S03_DATA_OBJECT.Instance.GetAttack10SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) )
		{
			return 75 + ( ( AvatarInfo.mWeapon - 1 ) * 10 );
		}
		return 0;
	}

	/// <summary>
	/// Type 0 spawns effect object 6 and any other value spawns effect object 7, both tied to this
	/// avatar's client, object index and unique number.
	/// </summary>
	public void LevelUpAndDown( int type )
	{
		if( type == 0 )
		{
			InGameManager.Instance.CREATE_EFFECT_OBJECT( 6, 0, ClientIndex, 1, ObjectIndex, UniqueNumber, AvatarInfo.mG_ACTION_INFO );
		}
		else
		{
			InGameManager.Instance.CREATE_EFFECT_OBJECT( 7, 0, ClientIndex, 1, ObjectIndex, UniqueNumber, AvatarInfo.mG_ACTION_INFO );
		}
	}

	/// <summary>
	/// Rebuilds one equipment part by freeing and reloading its skin; indices 3 and 4, and any
	/// value outside 0 to 6, do nothing.
	/// </summary>
	public void ResetForceEquipment( int tEquipInfoIndex )
	{
		switch( tEquipInfoIndex )
		{
		case 0:
			{
				// The pet skin reload does not replay the motion, unlike the other parts.
				FREE_PET_SKIN();
				LOAD_PET_SKIN();
			}
			break;
		case 1:
			{
				FREE_CAPE_SKIN();
				LOAD_CAPE_SKIN();
				PLAY_MOTION( false, true, false, false );
			}
			break;
		case 2:
			{
				FREE_BODY_SKIN();
				LOAD_BODY_SKIN();
				PLAY_MOTION( false, true, false, false );
			}
			break;
		case 3:
			{}
			break;
		case 4:
			{}
			break;
		case 5:
			{
				int a;
				// The action index is saved before the weapon skin is reloaded so the branch below
				// can decide from the value it had beforehand.
				a = AvatarInfo.mG_ACTION_INFO.mIndex;
				FREE_WEAPON_SKIN();
				LOAD_WEAPON_SKIN();
				if( ( a == 3 ) ||
					( a == 4 ) ||
					( a == 5 ) )
				{
					// Actions 3, 4 and 5 are re-aimed at the new weapon's variant: weapon 1 gives
					// 3, weapon 2 gives 4, weapon 3 gives 5.
					AvatarInfo.mG_ACTION_INFO.mIndex = AvatarInfo.mWeapon + 2;
				}
				else
				{
					// Any other action index is written back as saved, replacing whatever the
					// reload left in mIndex.
					AvatarInfo.mG_ACTION_INFO.mIndex = a;
				}
				// The motion is replayed so the newly loaded skin shows in the current action.
				PLAY_MOTION( false, true, false, false );
			}
			break;
		case 6:
			{
				FREE_FOOT_SKIN();
				LOAD_FOOT_SKIN();
				PLAY_MOTION( false, true, false, false );
			}
			break;
		}
	}

	/// <summary>
	/// Sends a zone change request when the living local avatar, with mCommunityObjectInfo[0] at 0,
	/// stands within 7.5 units of an active portal.
	/// </summary>
	void CheckZoneMove()
	{
		int a;
		Vector3 mDestPos;
		float mDist;

		if( ClientIndex != 0 )
		{
			return;
		}
		if( AvatarInfo.mLifeInfo[1] <= 0 )
		{
			return;
		}
		if( AvatarInfo.mCommunityObjectInfo[0] != 0 )
		{
			return;
		}
		if( InGameManager.Instance.PORTAL == null )
		{
			return;
		}

		for( a = 0 ; a < InGameManager.Instance.PORTAL.Length ; a++ )
		{
			// Portal entries with mIndex below 1 are skipped.
			if( InGameManager.Instance.PORTAL[a].mIndex < 1 )
			{
				continue;
			}
			mDestPos = new Vector3( InGameManager.Instance.PORTAL[a].mPos_X, InGameManager.Instance.PORTAL[a].mPos_Y, InGameManager.Instance.PORTAL[a].mPos_Z );
			mDist = Vector3.Distance( mDestPos, GetCoord1() );
			if( mDist <= 7.5f )
			{
				// A level below the portal's limit ends the whole check, so no later portal in the
				// array is tried on this call.
				if( AvatarInfo.mLevel < InGameManager.Instance.PORTAL[a].mLimitLevel )
				{
					return;
				}
				if( null != InGameManager.Instance )
				{
					// The camera rotation is stored globally before the zone request goes out.
					S01_GLOBAL_OBJECT.Instance.preservedCamData = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().CurrentRotation;
				}
				S02_NETWORK_OBJECT.Instance.T_ZONE_1( 2, InGameManager.Instance.PORTAL[a].mToZoneIndex );
				// Only the first portal in range triggers a request.
				break;
			}
		}
	}

	/// <summary>
	/// Uses a life potion hotkey when life falls below the avatar's auto-recovery life ratio, then
	/// a mana potion hotkey when mana falls below its ratio.
	/// </summary>
	void CheckLifeAutoDrinkPotion()
	{
		int a;

		if( ClientIndex != 0 )
		{
			return;
		}

		if( AvatarInfo.mLifeInfo[1] <= 0 )
		{
			return;
		}

		// The life check runs only once mPostTimeForLifeCoolTime has reached 0 or below; the mana
		// check further down has no such gate.
		if( mPostTimeForLifeCoolTime <= 0 )
		{
			// Current over maximum life as a truncated percentage: 349 of 1000 gives 34.9, stored
			// as 34.
			a = (int)( ( (float)AvatarInfo.mLifeInfo[1] / (float)AvatarInfo.mLifeInfo[0] ) * 100 );
			if( ( a < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryLifeRatio ) &&
				( GetUseLifePotionSlotIndex() != -1 ) )
			{
				// Hotkeys are sent 1-based, hence slot + 1; sound 88 plays only when the request
				// returns true.
				if( ( AvatarInfo.mLifeInfo[1] > 0 ) &&
					( S02_NETWORK_OBJECT.Instance.T_USE_ITEM_HOTKEY( GetUseLifePotionSlotIndex() + 1 ) ) )
				{
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND( 88 );
				}
			}
		}


		// Same truncated percentage for mana; a successful mana hotkey plays sound 89.
		a = (int)( ( (float)AvatarInfo.mManaInfo[1] / (float)AvatarInfo.mManaInfo[0] ) * 100 );
		if( ( a < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryManaRatio ) &&
			( GetUseManaPotionSlotIndex() != -1 ) )
		{
			if( ( AvatarInfo.mLifeInfo[1] > 0 ) &&
				( S02_NETWORK_OBJECT.Instance.T_USE_ITEM_HOTKEY( GetUseManaPotionSlotIndex() + 1 ) ) )
			{
				S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND( 89 );
			}
		}
	}

	/// <summary>
	/// Picks which of the two hotkey slots holds a life potion, item types 1 or 2, returning 0, 1,
	/// or -1 when neither does or the avatar is not local.
	/// </summary>
	int GetUseLifePotionSlotIndex()
	{
		int a;
		int type1;
		int type2;
		int d1;
		int d2;

		if( ClientIndex != 0 )
		{
			return -1;
		}

		a = 0;
		type1 = S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[0] );
		type2 = S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[1] );
		d1 = S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[0] );
		d2 = S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[1] );

		if( ( type1 == 1 ) ||
			( type1 == 2 ) )
		{
			if( ( type2 == 1 ) ||
				( type2 == 2 ) )
			{
				// When both slots hold a life potion the cheaper one by buy cost is used: costs 50
				// and 30 pick slot 1, and a tie keeps slot 0.
				if( d1 > d2 )
				{
					a = 1;
				}
				else
				{
					a = 0;
				}
			}
			else
			{
				a = 0;
			}
		}
		else
		{
			if( ( type2 == 1 ) ||
				( type2 == 2 ) )
			{
				a = 1;
			}
			else
			{
				a = -1;
			}
		}

		return a;
	}

	/// <summary>
	/// Mana counterpart of GetUseLifePotionSlotIndex, treating item types 3 or 4 as mana potions
	/// with the same cheaper-slot rule.
	/// </summary>
	int GetUseManaPotionSlotIndex()
	{
		int a;
		int type1;
		int type2;
		int d1;
		int d2;

		if( ClientIndex != 0 )
		{
			return -1;
		}

		a = 0;
		type1 = S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[0] );
		type2 = S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[1] );
		d1 = S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[0] );
		d2 = S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[1] );

		if( ( type1 == 3 ) ||
			( type1 == 4 ) )
		{
			if( ( type2 == 3 ) ||
				( type2 == 4 ) )
			{
				if( d1 > d2 )
				{
					a = 1;
				}
				else
				{
					a = 0;
				}
			}
			else
			{
				a = 0;
			}
		}
		else
		{
			if( ( type2 == 3 ) ||
				( type2 == 4 ) )
			{
				a = 1;
			}
			else
			{
				a = -1;
			}
		}

		return a;
	}

	/// <summary>
	/// While a movement touch is held, chooses a motion and speed, sends it to the server and, only
	/// if the send returns true, writes it into mG_ACTION_INFO and plays it. Returns false when not
	/// local, dead, not touching, or when the send fails, leaving the action unchanged.
	/// </summary>
	bool INPUT_FOR_STOP()
	{
		bool mMotionPause1;
		int mMotionIndex;
		float mMotionFront;
		float mMotionSpeed;

		if( ClientIndex != 0 )
		{
			return false;
		}

		if( AvatarInfo.mLifeInfo[1] <= 0 )
		{
			return false;
		}

		if( UIInGame.Instance.MoveControl.mMOVE_TOUCH_STATE == true )
		{
			// Action 109 is handled first and always moves to 110 at speed 3.5, ahead of the fast
			// run branch.
			if( AvatarInfo.mG_ACTION_INFO.mIndex == 109 )
			{
				mMotionPause1 = true;
				mMotionIndex = 110;
				// Facing is the camera's x angle minus the touch angle offset by 90: camera 30
				// with touch 90 gives 30, and touch 180 gives -60.
				mMotionFront = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - ( UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90.0f );
				mMotionSpeed = 3.5f;
				if( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( mMotionIndex,
					mMotionFront,
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
					AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
					AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
					AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
					mMotionSpeed,
					0,
					0,
					0,
					0 ) == false )
				{
					return false;
				}
				AvatarInfo.mG_ACTION_INFO.mIndex = mMotionIndex;
				AvatarInfo.mG_ACTION_INFO.mFront = mMotionFront;
				AvatarInfo.mG_ACTION_INFO.mSpeed = mMotionSpeed;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				PLAY_MOTION( mMotionPause1, false, true, false );
				if( ClientIndex == 0 )
				{
					S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
				}
				return true;
			}

			if( InGameManager.Instance.mFAST_RUN_STATE == true )
			{
				// Fast run needs current mana at least the run skill's mana cost at its current
				// grade; with less mana this branch is skipped and the plain table below applies.
				if( AvatarInfo.mManaInfo[1] >= S03_DATA_OBJECT.Instance.GetManaSize( S03_DATA_OBJECT.Instance.GetRunSkillIndex( AvatarInfo.mTribe[0] ), GetSkillGrade( S03_DATA_OBJECT.Instance.GetRunSkillIndex( AvatarInfo.mTribe[0] ) ) ) )
				{
					if( AvatarInfo.mG_ACTION_INFO.mIndex == 103 )
					{
						mMotionPause1 = true;
						mMotionIndex = 108;
					}
					else
					{
						mMotionPause1 = false;
						mMotionIndex = 50;
					}
					mMotionFront = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - ( UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90.0f );
					// The run skill speed is scaled by buff slot 8 as a percentage: a buff value
					// of 20 multiplies it by 1.2.
					mMotionSpeed = S03_DATA_OBJECT.Instance.GetRunSpeed( S03_DATA_OBJECT.Instance.GetRunSkillIndex( AvatarInfo.mTribe[0] ), GetSkillGrade( S03_DATA_OBJECT.Instance.GetRunSkillIndex( AvatarInfo.mTribe[0] ) ) ) * ( 1.0f + ( AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f ) );
					if( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( mMotionIndex,
						mMotionFront,
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
						AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
						AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
						AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
						mMotionSpeed,
						S03_DATA_OBJECT.Instance.GetRunSkillIndex( AvatarInfo.mTribe[0] ),
						0,
						0,
						0 ) == false )
					{
						return false;
					}
					AvatarInfo.mG_ACTION_INFO.mIndex = mMotionIndex;
					AvatarInfo.mG_ACTION_INFO.mFront = mMotionFront;
					AvatarInfo.mG_ACTION_INFO.mSpeed = mMotionSpeed;
					// Unlike the other branches, fast run records the run skill index in the
					// action and passes true as the fourth PLAY_MOTION argument.
					AvatarInfo.mG_ACTION_INFO.mSkillIndex = S03_DATA_OBJECT.Instance.GetRunSkillIndex( AvatarInfo.mTribe[0] );
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
					PLAY_MOTION( mMotionPause1, false, true, true );
					if( ClientIndex == 0 )
					{
						S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
					}
					return true;
				}
			}

			// Maps the current action to the next one; pause is set for 2 to 5, 99 to 101 and 103.
			// Weapon-based results use 7 + (weapon - 1), so weapon 2 gives 8.
			if( AvatarInfo.mG_ACTION_INFO.mIndex == 2 )
			{
				mMotionPause1 = true;
				mMotionIndex = 6;
			}
			else if( AvatarInfo.mG_ACTION_INFO.mIndex == 3 )
			{
				mMotionPause1 = true;
				mMotionIndex = 7;
			}
			else if( AvatarInfo.mG_ACTION_INFO.mIndex == 4 )
			{
				mMotionPause1 = true;
				mMotionIndex = 8;
			}
			else if( AvatarInfo.mG_ACTION_INFO.mIndex == 5 )
			{
				mMotionPause1 = true;
				mMotionIndex = 9;
			}
			else if( AvatarInfo.mG_ACTION_INFO.mIndex == 35 )
			{
				mMotionPause1 = false;
				mMotionIndex = 6;
			}
			else if( AvatarInfo.mG_ACTION_INFO.mIndex == 43 )
			{
				mMotionPause1 = false;
				mMotionIndex = 6;
			}
			else if( AvatarInfo.mG_ACTION_INFO.mIndex == 49 )
			{
				mMotionPause1 = false;
				mMotionIndex = 7 + ( AvatarInfo.mWeapon - 1 );
			}
			else if( AvatarInfo.mG_ACTION_INFO.mIndex == 55 )
			{
				mMotionPause1 = false;
				mMotionIndex = 7 + ( AvatarInfo.mWeapon - 1 );
			}
			else if( AvatarInfo.mG_ACTION_INFO.mIndex == 59 )
			{
				mMotionPause1 = false;
				mMotionIndex = 7 + ( AvatarInfo.mWeapon - 1 );
			}
			else if( AvatarInfo.mG_ACTION_INFO.mIndex == 99 )
			{
				mMotionPause1 = true;
				mMotionIndex = 6;
			}
			else if( AvatarInfo.mG_ACTION_INFO.mIndex == 100 )
			{
				mMotionPause1 = true;
				mMotionIndex = 6;
			}
			else if( AvatarInfo.mG_ACTION_INFO.mIndex == 101 )
			{
				mMotionPause1 = true;
				mMotionIndex = 6;
			}
			else if( AvatarInfo.mG_ACTION_INFO.mIndex == 103 )
			{
				mMotionPause1 = true;
				mMotionIndex = 104;
			}
			else
			{
				mMotionPause1 = false;
				mMotionIndex = 7 + ( AvatarInfo.mWeapon - 1 );
			}
			mMotionFront = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - ( UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90.0f );
			// Base speed 7 is scaled by the same buff slot 8 percentage as fast run.
			mMotionSpeed = 7.0f * ( 1.0f + ( AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f ) );
			if( S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( mMotionIndex,
					mMotionFront,
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
					AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
					AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
					AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
					mMotionSpeed,
					0,
					0,
					0,
					0 ) == false )
			{
				return false;
			}
			AvatarInfo.mG_ACTION_INFO.mIndex = mMotionIndex;
			AvatarInfo.mG_ACTION_INFO.mFront = mMotionFront;
			AvatarInfo.mG_ACTION_INFO.mSpeed = mMotionSpeed;
			AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
			PLAY_MOTION( mMotionPause1, false, true, false );
			if( ClientIndex == 0 )
			{
				S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
			}
			return true;
		}
		return false;
	}
}
