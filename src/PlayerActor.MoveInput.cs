/*
 * Turns the local player's touch-stick state into ground action requests, and provides lookups
 * over the game manager's object tables. INPUT_FOR_MOVE picks a new action index, facing and speed
 * from four inputs: the current action index, whether the stick is held, the fast-run flag, and
 * mana. It sends them through S02_NETWORK_OBJECT.T_G_ACTION_INFO_1, and only when that returns
 * true copies them into AvatarInfo.mG_ACTION_INFO and plays the motion. Two check methods test the
 * current action index against fixed sets. The lookup methods find a Players, Npcs, Enemys or
 * Items slot by sort, server index and unique number, then return the slot, a facing angle toward
 * it, or a path test result.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	/// <summary>
	/// Returns true only when a new ground action was sent and applied locally, and false when
	/// there was nothing to change or the send failed. Branches are tried in order: stick held with
	/// action 110, stick held with 50 or 108, stick held with fast run available, stick held
	/// otherwise, stick released with 110, then stick released with auto move off and no target.
	/// </summary>
	bool INPUT_FOR_MOVE()
	{
		// Only the actor at ClientIndex 0 with mLifeInfo[1] above zero takes input; every other
		// actor gets false with no state touched.
		if (ClientIndex != 0) return false;
		if (AvatarInfo.mLifeInfo[1] <= 0) return false;
		
		// Move Type-1
		if(UIInGame.Instance.MoveControl.mMOVE_TOUCH_STATE)
		{
			// While action 110 is active and the stick is held, the index is kept and only the
			// facing is refreshed, at a fixed speed of 3.5.
			if (AvatarInfo.mG_ACTION_INFO.mIndex == 110)
			{
				// The ground facing is the camera's _angle.x minus the stick angle offset by 90.
				// For example, camera 30 and stick 90 give 30, while camera 30 and stick 180 give
				// -60.
				float tGndAngle = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90);
				// Exact float comparison: if the stick still gives the stored facing, nothing is
				// sent and the method returns false, so a steady stick does not resend every call.
				if (tGndAngle != AvatarInfo.mG_ACTION_INFO.mFront)
				{
					int tActionIndex = AvatarInfo.mG_ACTION_INFO.mIndex;
					float tGndFront = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90);
					float tGndSpeed = 3.5f;
					// The request is sent before any local field is written, so a failed send
					// returns false and leaves mG_ACTION_INFO unchanged.
					if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tActionIndex, tGndFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tGndSpeed, 0, 0, 0, 0)) return false;
					AvatarInfo.mG_ACTION_INFO.mIndex = tActionIndex;
					AvatarInfo.mG_ACTION_INFO.mFront = tGndFront;
					AvatarInfo.mG_ACTION_INFO.mSpeed = tGndSpeed;
					AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
					PLAY_MOTION(false, false, false, false);
					// The guard at the top means ClientIndex is 0 here; any accepted stick input
					// clears the global auto-move flag.
					if (ClientIndex == 0) S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
					return true;
				}
				return false;
			}
			
			// Stick held while in action 50 or 108: with fast run still affordable only the facing
			// is updated, otherwise the index drops to a non-fast action.
			if (AvatarInfo.mG_ACTION_INFO.mIndex == 50 || AvatarInfo.mG_ACTION_INFO.mIndex == 108)
			{
				// Fast run needs both InGameManager.mFAST_RUN_STATE and mManaInfo[1] at least the
				// GetManaSize cost for the tribe's run skill index at that skill's current grade.
				if (InGameManager.Instance.mFAST_RUN_STATE && AvatarInfo.mManaInfo[1] >= S03_DATA_OBJECT.Instance.GetManaSize(S03_DATA_OBJECT.Instance.GetRunSkillIndex(AvatarInfo.mTribe[0]), GetSkillGrade(S03_DATA_OBJECT.Instance.GetRunSkillIndex(AvatarInfo.mTribe[0]))))
				{
					float tGndAngle = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90);
					if (tGndAngle != AvatarInfo.mG_ACTION_INFO.mFront)
					{
						int tActionIndex = AvatarInfo.mG_ACTION_INFO.mIndex;
						float tGndFront = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90);
						// Speed is GetRunSpeed for that skill and grade, scaled by
						// mSkillBuffInfo[8, 0] as a percent. For example, run speed 10 with buff
						// 20 gives 10 * 1.2 = 12.
						float tGndSpeed = S03_DATA_OBJECT.Instance.GetRunSpeed(S03_DATA_OBJECT.Instance.GetRunSkillIndex(AvatarInfo.mTribe[0]), GetSkillGrade(S03_DATA_OBJECT.Instance.GetRunSkillIndex(AvatarInfo.mTribe[0]))) * (1 + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));
						// The run skill index goes out as the tenth argument and is also stored as
						// mSkillIndex, unlike the non-fast branches, which send and store 0.
						if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tActionIndex, tGndFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tGndSpeed, S03_DATA_OBJECT.Instance.GetRunSkillIndex(AvatarInfo.mTribe[0]), 0, 0, 0)) return false;
						AvatarInfo.mG_ACTION_INFO.mIndex = tActionIndex;
						AvatarInfo.mG_ACTION_INFO.mFront = tGndFront;
						AvatarInfo.mG_ACTION_INFO.mSpeed = tGndSpeed;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = S03_DATA_OBJECT.Instance.GetRunSkillIndex(AvatarInfo.mTribe[0]);
						AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
						AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
						AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
						PLAY_MOTION(false, false, false, false);
						if (ClientIndex == 0) S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
						return true;
					}
					return false;
				}
				else
				{
					// Fast run unavailable: 108 maps to looping index 104, and 50 maps to 7 +
					// (mWeapon - 1). mWeapon 1 gives 7, and mWeapon 3 gives 9.
					bool tLoopMotion;
					int tActionIndex;
					if (AvatarInfo.mG_ACTION_INFO.mIndex == 50)
					{
						tLoopMotion = false;
						tActionIndex = 7 + (AvatarInfo.mWeapon - 1);
					}
					else if(AvatarInfo.mG_ACTION_INFO.mIndex == 108)
					{
						tLoopMotion = true;
						tActionIndex = 104;
					}
					else
					{
						tLoopMotion = false;
						tActionIndex = 7 + (AvatarInfo.mWeapon - 1);
					}
					float tGndAngle = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90);
					
					// Base speed 7 scaled by the same percent buff: buff 20 gives 7 * 1.2 = 8.4,
					// and buff 0 leaves 7.
					float tGndSpeed = 7 * (1 + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));
					// No facing comparison here, because the index itself changes, so the request
					// is always sent.
					if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tActionIndex, tGndAngle, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tGndSpeed, 0, 0, 0, 0)) return false;
					AvatarInfo.mG_ACTION_INFO.mIndex = tActionIndex;
					AvatarInfo.mG_ACTION_INFO.mFront = tGndAngle;
					AvatarInfo.mG_ACTION_INFO.mSpeed = tGndSpeed;
					AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
					// The third PLAY_MOTION flag is true for index-changing sends from a held
					// stick and false for facing-only updates.
					PLAY_MOTION(tLoopMotion, false, true, false);
					if (ClientIndex == 0) S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
					return true;
				}
			}
			
			// Any other current index with fast run affordable switches to a fast action: 104
			// becomes looping 108, and everything else becomes non-looping 50.
			if (InGameManager.Instance.mFAST_RUN_STATE && AvatarInfo.mManaInfo[1] >= S03_DATA_OBJECT.Instance.GetManaSize(S03_DATA_OBJECT.Instance.GetRunSkillIndex(AvatarInfo.mTribe[0]), GetSkillGrade(S03_DATA_OBJECT.Instance.GetRunSkillIndex(AvatarInfo.mTribe[0]))))
			{
				bool tLoopMotion;
				int tActionIndex;
				if (AvatarInfo.mG_ACTION_INFO.mIndex == 104)
				{
					tLoopMotion = true;
					tActionIndex = 108;
				}
				else
				{
					tLoopMotion = false;
					tActionIndex = 50;
				}
				float tGndAngle = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90);
				float tGndSpeed = S03_DATA_OBJECT.Instance.GetRunSpeed(S03_DATA_OBJECT.Instance.GetRunSkillIndex(AvatarInfo.mTribe[0]), GetSkillGrade(S03_DATA_OBJECT.Instance.GetRunSkillIndex(AvatarInfo.mTribe[0]))) * (1 + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tActionIndex, tGndAngle, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tGndSpeed, S03_DATA_OBJECT.Instance.GetRunSkillIndex(AvatarInfo.mTribe[0]), 0, 0, 0)) return false;
				AvatarInfo.mG_ACTION_INFO.mIndex = tActionIndex;
				AvatarInfo.mG_ACTION_INFO.mFront = tGndAngle;
				AvatarInfo.mG_ACTION_INFO.mSpeed = tGndSpeed;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = S03_DATA_OBJECT.Instance.GetRunSkillIndex(AvatarInfo.mTribe[0]);
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				// This is the only call that passes true as the fourth PLAY_MOTION flag.
				PLAY_MOTION(tLoopMotion, false, true, true);
				if (ClientIndex == 0) S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
				return true;
			}
			
			// Stick held, no special index and no fast run: the current index is kept unchanged
			// and only the facing and the 7-based speed are sent, and only when the facing differs
			// from the stored one.
			float tGndAngle_3 = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90);
			if (tGndAngle_3 != AvatarInfo.mG_ACTION_INFO.mFront)
			{
				int tActionIndex = AvatarInfo.mG_ACTION_INFO.mIndex;
				float tGndFront = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90);
				float tGndSpeed = 7 * (1 + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tActionIndex, tGndFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tGndSpeed, 0, 0, 0, 0)) return false;
				AvatarInfo.mG_ACTION_INFO.mIndex = tActionIndex;
				AvatarInfo.mG_ACTION_INFO.mFront = tGndFront;
				AvatarInfo.mG_ACTION_INFO.mSpeed = tGndSpeed;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				PLAY_MOTION(false, false, false, false);
				if (ClientIndex == 0) S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
				return true;
			}
			return false;
		}
		
		// Stick released during 110: switches to looping 109 at speed 0, keeping the stored
		// facing. The current mCoord_1 is recorded as mAUTO_HUNT_POST_COORD.
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 110)
		{
			bool tLoopMotion = true;
			int tActionIndex = 109;
			float tGndFront = AvatarInfo.mG_ACTION_INFO.mFront;
			float tGndSpeed = 0;
			if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tActionIndex, tGndFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tGndSpeed, 0, 0, 0, 0)) return false;
			AvatarInfo.mG_ACTION_INFO.mIndex = tActionIndex;
			AvatarInfo.mG_ACTION_INFO.mFront = tGndFront;
			AvatarInfo.mG_ACTION_INFO.mSpeed = tGndSpeed;
			AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
			PLAY_MOTION(tLoopMotion, false, false, false);
			if (ClientIndex == 0) S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
			mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
			return true;
		}
		
		// Move Type-2
		if (!S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE && AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 0)
		{
			bool tLoopMotion;
			int tActionIndex;
			// The 6 mapping depends on mLevel: up to 112 gives 2, 113 to 145 gives 100, and above
			// 145 gives 101. All three loop.
			if (AvatarInfo.mG_ACTION_INFO.mIndex == 6)
			{
				if (AvatarInfo.mLevel <= 112)
				{
					tLoopMotion = true;
					tActionIndex = 2;
				}
				else if (AvatarInfo.mLevel <= 145)
				{
					tLoopMotion = true;
					tActionIndex = 100;
				}
				else
				{
					tLoopMotion = true;
					tActionIndex = 101;
				}
			}
			else if (AvatarInfo.mG_ACTION_INFO.mIndex == 7)
			{
				tLoopMotion = true;
				tActionIndex = 3;
			}
			else if (AvatarInfo.mG_ACTION_INFO.mIndex == 8)
			{
				tLoopMotion = true;
				tActionIndex = 4;
			}
			else if (AvatarInfo.mG_ACTION_INFO.mIndex == 9)
			{
				tLoopMotion = true;
				tActionIndex = 5;
			}
			else if (AvatarInfo.mG_ACTION_INFO.mIndex == 50)
			{
				tLoopMotion = false;
				// 50 and any unlisted index map to 3 + (mWeapon - 1), non-looping, so mWeapon 1
				// gives 3 and mWeapon 2 gives 4. Both 104 and 108 map to 103.
				tActionIndex = 3 + (AvatarInfo.mWeapon - 1);
			}
			else if (AvatarInfo.mG_ACTION_INFO.mIndex == 104)
			{
				tLoopMotion = true;
				tActionIndex = 103;
			}
			else if (AvatarInfo.mG_ACTION_INFO.mIndex == 108)
			{
				tLoopMotion = true;
				tActionIndex = 103;
			}
			else
			{
				tLoopMotion = false;
				tActionIndex = 3 + (AvatarInfo.mWeapon - 1);
			}
			float tGndFront = AvatarInfo.mG_ACTION_INFO.mFront;
			float tGndSpeed = 0;
			if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tActionIndex, tGndFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tGndSpeed, 0, 0, 0, 0)) return false;
			AvatarInfo.mG_ACTION_INFO.mIndex = tActionIndex;
			AvatarInfo.mG_ACTION_INFO.mFront = tGndFront;
			AvatarInfo.mG_ACTION_INFO.mSpeed = tGndSpeed;
			AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
			PLAY_MOTION(tLoopMotion, false, false, false);
			if (ClientIndex == 0) S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
			// The position where the character stopped becomes mAUTO_HUNT_POST_COORD, as in the
			// 110 release branch.
			mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
			return true;
		}
		// Reached when the stick is released and either auto move is on or a target sort is set;
		// nothing is sent.
		return false;
	}
	
	/// <summary>
	/// True for the local, living actor when the current action index is 2 to 9, 28, 29, 30, 35,
	/// 43, 49, 50, 55, 59, 99, 100 or 101. When tCheckDoSkill is true, 16, 17, 18, 20, 21, 22, 24,
	/// 25 and 26 also pass. Any other index, including 104, 108 and 110, gives false.
	/// </summary>
	public bool CHECK_ACTION_COMMAND_POSSIBLE(bool tCheckDoSkill)
	{
		if (ClientIndex != 0) return false;
		if (AvatarInfo.mLifeInfo[1] <= 0) return false;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 2) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 3) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 4) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 5) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 6) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 7) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 8) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 9) return true;
		if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 16) return true;
		if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 17) return true;
		if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 18) return true;
		if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 20) return true;
		if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 21) return true;
		if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 22) return true;
		if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 24) return true;
		if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 25) return true;
		if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 26) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 28) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 29) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 30) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 35) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 43) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 49) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 50) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 55) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 59) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 99) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 100) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 101) return true;
		return false;
	}
	
	/// <summary>
	/// True for the local, living actor only when the action index is 6, 7, 8, 9, 50, 104, 108 or
	/// 110. These are the indices INPUT_FOR_MOVE names explicitly when deciding what to switch
	/// from.
	/// </summary>
	public bool CHECK_MOVE_ACTION_STATE()
	{
		if (ClientIndex != 0) return false;
		if (AvatarInfo.mLifeInfo[1] <= 0) return false;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 6) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 7) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 8) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 9) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 50) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 104) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 108) return true;
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 110) return true;
		return false;
	}
	
	/// <summary>
	/// Sort 1 searches 300 Players slots, 2 searches 100 Npcs, 3 searches 300 Enemys, and 4
	/// searches 100 Items. Invalid slots are skipped and the first slot matching both server index
	/// and unique number is used. Returns the yaw toward that object, or tPostFront when the sort
	/// is unknown or no slot matches.
	/// </summary>
	public float GET_FRONT_ANGLE(float tPostFront, int tObjectSort, int tObjectServerIndex, int tObjectUniqueNumber)
	{
		int k;
		Vector3 tObjCoord;
		Transform tAniTr = this.gameObject.transform;
		if (tObjectSort == 1)
		{
			for (k = 0; k < 300; k++)
			{
				if (!InGameManager.Instance.Players[k].mValidState) continue;
				if (tObjectServerIndex == InGameManager.Instance.Players[k].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Players[k].UniqueNumber) break;
			}
			// k equals the table size only when the loop ran to the end without a break, meaning
			// no match.
			if (k == 300) return tPostFront;
			tObjCoord = InGameManager.Instance.Players[k].GetCoord1();
		}
		else if (tObjectSort == 2)
		{
			for (k = 0; k < 100; k++)
			{
				if (!InGameManager.Instance.Npcs[k].mValidState) continue;
				if (tObjectServerIndex == InGameManager.Instance.Npcs[k].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Npcs[k].UniqueNumber) break;
			}
			if (k == 100) return tPostFront;
			tObjCoord = InGameManager.Instance.Npcs[k].GetCoord1();
		}
		else if (tObjectSort == 3)
		{
			for (k = 0; k < 300; k++)
			{
				if (!InGameManager.Instance.Enemys[k].mValidState) continue;
				if (tObjectServerIndex == InGameManager.Instance.Enemys[k].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Enemys[k].UniqueNumber) break;
			}
			if (k == 300) return tPostFront;
			tObjCoord = InGameManager.Instance.Enemys[k].GetCoord1();
		}
		else if (tObjectSort == 4)
		{
			for (k = 0; k < 100; k++)
			{
				if (!InGameManager.Instance.Items[k].mValidState) continue;
				if (tObjectServerIndex == InGameManager.Instance.Items[k].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Items[k].UniqueNumber) break;
			}
			if (k == 100) return tPostFront;
			tObjCoord = InGameManager.Instance.Items[k].GetCoord1();
		}
		else return tPostFront;
		// This moves this object's own transform to GetCoord1 and, below, turns it toward the
		// target; the transform stays moved and rotated after the call.
		tAniTr.position = GetCoord1();
		// 유효한 포워드 검사한 다음 delta 값 계산
		if (tObjCoord.x != tAniTr.position.x || tObjCoord.z != tAniTr.position.z)
		{
			// The direction is the full 3D difference. The yaw read afterward follows x and z: a
			// target one unit further along +x gives 90, and one along +z gives 0.
			tAniTr.forward = (tObjCoord - tAniTr.position).normalized;
		}
		// 유효하지 않은 포워드 처리
		else return tPostFront;
		// orientation
		return tAniTr.eulerAngles.y;
	}
	
	/// <summary>
	/// Same facing computation as the object overload, but toward a given coordinate, with the same
	/// side effect on this object's transform and the same fallback to tPostFront when x and z both
	/// coincide.
	/// </summary>
	public float GET_FRONT_ANGLE(float tPostFront, Vector3 tDestCoord)
	{
		Transform tAniTr = this.gameObject.transform;
		tAniTr.position = GetCoord1();
		// 유효한 포워드 검사한 다음 delta 값 계산
		if (tDestCoord.x != tAniTr.position.x || tDestCoord.z != tAniTr.position.z)
		{
			tAniTr.forward = (tDestCoord - tAniTr.position).normalized;
		}
		// 유효하지 않은 포워드 처리
		else return tPostFront;
		// orientation
		return tAniTr.eulerAngles.y;
	}
	
    /// <summary>
    /// Uses the same sort-to-table mapping and matching rule as GET_FRONT_ANGLE, but returns the
    /// matching slot index, or -1 for an unknown sort or when no valid slot matches.
    /// </summary>
    public int GET_OBJECT_CLIENT_INDEX(int tObjectSort, int tObjectServerIndex, int tObjectUniqueNumber)
    {
        int k;
        if (tObjectSort == 1)
        {
            for (k = 0; k < 300; k++)
            {
                if (!InGameManager.Instance.Players[k].mValidState)
                    continue;
                if (tObjectServerIndex == InGameManager.Instance.Players[k].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Players[k].UniqueNumber)
                    break;
            }
            if (k == 300)
                return -1;
            return k;
        }
        else if (tObjectSort == 2)
        {
            for (k = 0; k < 100; k++)
            {
                if (!InGameManager.Instance.Npcs[k].mValidState)
                    continue;
                if (tObjectServerIndex == InGameManager.Instance.Npcs[k].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Npcs[k].UniqueNumber)
                    break;
            }
            if (k == 100)
                return -1;
            return k;
        }
        else if (tObjectSort == 3)
        {
            for (k = 0; k < 300; k++)
            {
                if (!InGameManager.Instance.Enemys[k].mValidState)
                    continue;
                if (tObjectServerIndex == InGameManager.Instance.Enemys[k].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Enemys[k].UniqueNumber)
                    break;
            }
            if (k == 300)
                return -1;
            return k;
        }
        else if (tObjectSort == 4)
        {
            for (k = 0; k < 100; k++)
            {
                if (!InGameManager.Instance.Items[k].mValidState)
                    continue;
                if (tObjectServerIndex == InGameManager.Instance.Items[k].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Items[k].UniqueNumber)
                    break;
            }
            if (k == 100)
                return -1;
            return k;
        }
        else
            return -1;
    }

    /// <summary>
    /// Finds the target with the same lookup rule and returns false when it is not found or the
    /// sort is unknown. Otherwise the result comes from the path test between the two positions.
    /// </summary>
    public bool CHECK_PATH_TEST(int tObjectSort, int tObjectServerIndex, int tObjectUniqueNumber)
	{
        int k;
        Vector3 tObjCoord;
        Transform tAniTr = this.gameObject.transform;
        if (tObjectSort == 1)
        {
            for (k = 0; k < 300; k++)
            {
                if (!InGameManager.Instance.Players[k].mValidState)
                    continue;
                if (tObjectServerIndex == InGameManager.Instance.Players[k].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Players[k].UniqueNumber)
                    break;
            }
            if (k == 300)
                return false;
            tObjCoord = InGameManager.Instance.Players[k].GetCoord1();
        }
        else if (tObjectSort == 2)
        {
            for (k = 0; k < 100; k++)
            {
                if (!InGameManager.Instance.Npcs[k].mValidState)
                    continue;
                if (tObjectServerIndex == InGameManager.Instance.Npcs[k].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Npcs[k].UniqueNumber)
                    break;
            }
            if (k == 100)
                return false;
            tObjCoord = InGameManager.Instance.Npcs[k].GetCoord1();
        }
        else if (tObjectSort == 3)
        {
            for (k = 0; k < 300; k++)
            {
                if (!InGameManager.Instance.Enemys[k].mValidState)
                    continue;
                if (tObjectServerIndex == InGameManager.Instance.Enemys[k].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Enemys[k].UniqueNumber)
                    break;
            }
            if (k == 300)
                return false;
            tObjCoord = InGameManager.Instance.Enemys[k].GetCoord1();
        }
        else if (tObjectSort == 4)
        {
            for (k = 0; k < 100; k++)
            {
                if (!InGameManager.Instance.Items[k].mValidState)
                    continue;
                if (tObjectServerIndex == InGameManager.Instance.Items[k].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Items[k].UniqueNumber)
                    break;
            }
            if (k == 100)
                return false;
            tObjCoord = InGameManager.Instance.Items[k].GetCoord1();
        }
        else
            return false;
        // The path is tested from this actor's GetCoord1 to the target's GetCoord1; the result is
        // returned directly.
        if (!S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), tObjCoord))
            return false;
        return true;
	}
}
