/*
 * Drives one player actor each frame and plays its motions. Logic keeps the floating UI label and
 * pet above the head and advances motion time. It then dispatches on
 * AvatarInfo.mG_ACTION_INFO.mIndex to a per-action A_ handler. When ClientIndex is 0 it also
 * reports coordinates every half second during certain actions, keeps a buff effect alive, and
 * drops attack and pick targets that no longer exist. PLAY_MOTION loads and starts the current
 * action's clip on every part and resets the timers Logic advances, so TimeForMotion and
 * mT_COORD_TIME count from the last motion start.
 */
using System;
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	/// <summary>
	/// Per-frame update. tTime is the elapsed time, added to the motion timer and subtracted from
	/// mPostTimeForLifeCoolTime. Steps run in a fixed order: UI placement, action handler,
	/// coordinate report, buff effect, zone and potion checks, target validation, then motion
	/// bookkeeping.
	/// </summary>
	public void Logic(float tTime)
	{
		// Label and pet placement is skipped entirely when there is no UI object.
		if (null != uiInfo.UIObj)
		{
			if (mHEAD != null)
			{
				// hairPos takes the world position of the head's first child here and its local
				// position further down; when mHEAD is null it keeps whatever value was last
				// stored.
				hairPos = mHEAD.transform.GetChild(0).transform.position;
			}
			// The anchor is the action coordinate raised by half the object height plus the
			// child's y; with mDivineAnimalState[0] of 0 and hairPos.y of 0.2 that is 0.9 + 0.2 =
			// 1.1.
			Vector3 tCoord = new Vector3(GetCoord1().x, GetObjectHeight() / 2f + hairPos.y, GetCoord1().z);
			// Projects the anchor through the world camera into viewport space, then back out
			// through the UI camera, so the label lands at the matching screen spot in UI space.
			Vector3 vector = uiCam.ViewportToWorldPoint(worldCam.WorldToViewportPoint(tCoord));
			// WorldToViewportPoint carries the depth from the world camera in z, and that depth
			// goes into the UI camera conversion; a negative result hides the label instead of
			// placing it.
			if (vector.z >= 0f)
			{
				// Fixed offsets move the label left and down from the projected point, and z is
				// forced to 0.
				uiInfo.UIObj.transform.position = new Vector3(vector.x - 0.15f, vector.y - 0.35f, 0f);
				if (null != mPET && mHEAD != null)
				{
					hairPos = mHEAD.transform.GetChild(0).transform.localPosition;
					// The pet sits beside the head child in local space: x is shifted by radius
					// 0.3 × 1.5 = 0.45, and y is lifted by the full object height, for example 1.8
					// + hairPos.y, or 2.5 + hairPos.y when mDivineAnimalState[0] is non-zero.
					mPET.transform.localPosition = new Vector3(hairPos.x + GetObjectRadius() * 1.5f, GetObjectHeight() + hairPos.y, hairPos.z);
				}
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, uiInfo.UIObj);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, uiInfo.UIObj);
			}
		}
		// TimeForMotion grows every frame and is reset only by PLAY_MOTION, so it measures time
		// since the current motion started.
		TimeForMotion += tTime;
		mPostTimeForLifeCoolTime -= tTime;
		if (mHEAD != null)
		{
			// Handlers run only while the head model exists. Indexes with no case, such as 19, 23,
			// 27 and 62, run nothing. Some handlers take tTime and the rest rely on the shared
			// timers.
			switch (AvatarInfo.mG_ACTION_INFO.mIndex)
			{
			case 1:
				A_001();
				break;
			case 2:
				A_002();
				break;
			case 3:
				A_003();
				break;
			case 4:
				A_004();
				break;
			case 5:
				A_005();
				break;
			case 6:
				A_006(tTime);
				break;
			case 7:
				A_007(tTime);
				break;
			case 8:
				A_008(tTime);
				break;
			case 9:
				A_009(tTime);
				break;
			case 10:
				A_010();
				break;
			case 11:
				A_011();
				break;
			case 12:
				A_012();
				break;
			case 13:
				A_013();
				break;
			case 14:
				A_014();
				break;
			case 15:
				A_015();
				break;
			case 16:
				A_016();
				break;
			case 17:
				A_017();
				break;
			case 18:
				A_018();
				break;
			case 20:
				A_020();
				break;
			case 21:
				A_021();
				break;
			case 22:
				A_022();
				break;
			case 24:
				A_024();
				break;
			case 25:
				A_025();
				break;
			case 26:
				A_026();
				break;
			case 28:
				A_028();
				break;
			case 29:
				A_029();
				break;
			case 30:
				A_030();
				break;
			case 31:
				A_031(tTime);
				break;
			case 32:
				A_032();
				break;
			case 33:
				A_033(tTime);
				break;
			case 34:
				A_034();
				break;
			case 35:
				A_035();
				break;
			case 36:
				A_036();
				break;
			case 37:
				A_037();
				break;
			case 38:
				A_038();
				break;
			case 39:
				A_039();
				break;
			case 40:
				A_040();
				break;
			case 41:
				A_041();
				break;
			case 42:
				A_042();
				break;
			case 43:
				A_043();
				break;
			case 44:
				A_044();
				break;
			case 45:
				A_045();
				break;
			case 46:
				A_046();
				break;
			case 47:
				A_047();
				break;
			case 48:
				A_048();
				break;
			case 49:
				A_049();
				break;
			case 50:
				A_050(tTime);
				break;
			case 51:
				A_051();
				break;
			case 52:
				A_052(tTime);
				break;
			case 53:
				A_053();
				break;
			case 54:
				A_054(tTime);
				break;
			case 55:
				A_055();
				break;
			case 56:
				A_056();
				break;
			case 57:
				A_057();
				break;
			case 58:
				A_058();
				break;
			case 59:
				A_059();
				break;
			case 60:
				A_060();
				break;
			case 61:
				A_061();
				break;
			case 63:
				A_063();
				break;
			case 64:
				A_064();
				break;
			case 65:
				A_065();
				break;
			case 66:
				A_066();
				break;
			case 67:
				A_067();
				break;
			case 68:
				A_068();
				break;
			case 69:
				A_069();
				break;
			case 70:
				A_070();
				break;
			case 71:
				A_071();
				break;
			case 72:
				A_072();
				break;
			case 73:
				A_073();
				break;
			case 74:
				A_074();
				break;
			case 75:
				A_075();
				break;
			case 76:
				A_076();
				break;
			case 77:
				A_077();
				break;
			case 78:
				A_078();
				break;
			case 79:
				A_079();
				break;
			case 80:
				A_080();
				break;
			case 81:
				A_081();
				break;
			case 82:
				A_082();
				break;
			case 83:
				A_083();
				break;
			case 84:
				A_084();
				break;
			case 85:
				A_085();
				break;
			case 86:
				A_086();
				break;
			case 87:
				A_087();
				break;
			case 88:
				A_088();
				break;
			case 89:
				A_089();
				break;
			case 90:
				A_090();
				break;
			case 91:
				A_091();
				break;
			case 92:
				A_092();
				break;
			case 93:
				A_093();
				break;
			case 94:
				A_094();
				break;
			case 95:
				A_095();
				break;
			case 96:
				A_096();
				break;
			case 97:
				A_097(tTime);
				break;
			case 98:
				A_098(tTime);
				break;
			case 99:
				A_099();
				break;
			// Indexes 100 and 101 reuse the handler for index 2.
			case 100:
				A_002();
				break;
			case 101:
				A_002();
				break;
			case 102:
				A_102();
				break;
			case 103:
				A_103();
				break;
			case 104:
				A_104(tTime);
				break;
			case 105:
				A_105(tTime);
				break;
			case 106:
				A_106();
				break;
			case 107:
				A_107(tTime);
				break;
			case 108:
				A_108(tTime);
				break;
			case 109:
				A_109();
				break;
			case 110:
				A_110(tTime);
				break;
			case 111:
				A_111();
				break;
			case 112:
				A_112();
				break;
			}
		}
		// This while(true) block and the ones below run once. Each break leaves the block early,
		// acting as a guard return without leaving Logic.
		while (true)
		{
			if (ClientIndex != 0)
			{
				break;
			}
			// Coordinates are reported only for action indexes 6, 7, 8, 9, 50, 104, 108 and 110.
			// Any other action skips the report and leaves mT_COORD_TIME untouched.
			if (AvatarInfo.mG_ACTION_INFO.mIndex != 6 && AvatarInfo.mG_ACTION_INFO.mIndex != 7 && AvatarInfo.mG_ACTION_INFO.mIndex != 8 && AvatarInfo.mG_ACTION_INFO.mIndex != 9 && AvatarInfo.mG_ACTION_INFO.mIndex != 50 && AvatarInfo.mG_ACTION_INFO.mIndex != 104 && AvatarInfo.mG_ACTION_INFO.mIndex != 108 && AvatarInfo.mG_ACTION_INFO.mIndex != 110)
			{
				break;
			}
			// With tTime 0.2 the timer reads 0.2, then 0.4, then 0.6. At 0.6 a report is sent and
			// 0.1 carries into the next interval.
			mT_COORD_TIME += tTime;
			if (mT_COORD_TIME < 0.5f)
			{
				break;
			}
			// If T_COORD returns false the timer is not reduced, so the report is tried again on
			// the next frame.
			if (!S02_NETWORK_OBJECT.Instance.T_COORD(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
			{
				break;
			}
			mT_COORD_TIME -= 0.5f;
			break;
		}
		int i;
		// Finds the first of the 11 buff rows whose column 0 is non-zero; i reaches 11 only when
		// all of them are zero.
		for (i = 0; i < 11 && AvatarInfo.mSkillBuffInfo[i, 0] == 0; i++)
		{
		}
		if (i < 11)
		{
			int j;
			// Scans the 100 effect slots for a valid effect with sort 8, sub-sort 0 and master
			// sort 1 whose master index and unique number match this actor.
			for (j = 0; j < 100 && (!InGameManager.Instance.Effects[j].mValidState || InGameManager.Instance.Effects[j].mSortValue_1 != 8 || InGameManager.Instance.Effects[j].mSortValue_2 != 0 || InGameManager.Instance.Effects[j].mMasterObjectSort != 1 || InGameManager.Instance.Effects[j].mMasterObjectServerIndex != ObjectIndex || InGameManager.Instance.Effects[j].mMasterObjectUniqueNumber != UniqueNumber); j++)
			{
			}
			if (j == 100)
			{
				// When any buff row is set and no matching effect was found, one is created. The
				// effect is therefore recreated on the frame after it disappears, for as long as a
				// buff remains.
				InGameManager.Instance.CREATE_EFFECT_OBJECT(8, 0, ClientIndex, 1, ObjectIndex, UniqueNumber, AvatarInfo.mG_ACTION_INFO);
			}
		}
		CheckZoneMove();
		CheckLifeAutoDrinkPotion();
		// Keeps the attack target only while ClientIndex is 0, this actor's mLifeInfo[1] is above
		// zero, and the target is still found. Every other path zeroes all three target fields
		// together.
		while (true)
		{
			if (ClientIndex != 0)
			{
				mAttackObjectSort = 0;
				mAttackObjectServerIndex = 0;
				mAttackObjectUniqueNumber = 0;
				break;
			}
			if (AvatarInfo.mLifeInfo[1] <= 0)
			{
				mAttackObjectSort = 0;
				mAttackObjectServerIndex = 0;
				mAttackObjectUniqueNumber = 0;
				break;
			}
			// Sort 1 looks in Players and sort 3 in Enemys, each requiring a valid slot with a
			// matching index and unique number and life above zero. Sort 2 looks in Npcs with no
			// life check, and any other sort clears the target.
			if (mAttackObjectSort == 1)
			{
				int j;
				// Both ObjectIndex and UniqueNumber must match, so a slot reused by another object
				// with the same index does not keep the target.
				for (j = 0; j < 300 && (!InGameManager.Instance.Players[j].mValidState || mAttackObjectServerIndex != InGameManager.Instance.Players[j].ObjectIndex || mAttackObjectUniqueNumber != InGameManager.Instance.Players[j].UniqueNumber || InGameManager.Instance.Players[j].AvatarInfo.mLifeInfo[1] <= 0); j++)
				{
				}
				if (j == 300)
				{
					mAttackObjectSort = 0;
					mAttackObjectServerIndex = 0;
					mAttackObjectUniqueNumber = 0;
					break;
				}
			}
			else if (mAttackObjectSort == 2)
			{
				int j;
				for (j = 0; j < 100 && (!InGameManager.Instance.Npcs[j].mValidState || mAttackObjectServerIndex != InGameManager.Instance.Npcs[j].ObjectIndex || mAttackObjectUniqueNumber != InGameManager.Instance.Npcs[j].UniqueNumber); j++)
				{
				}
				if (j == 100)
				{
					mAttackObjectSort = 0;
					mAttackObjectServerIndex = 0;
					mAttackObjectUniqueNumber = 0;
					break;
				}
			}
			else if (mAttackObjectSort == 3)
			{
				int j;
				for (j = 0; j < 300 && (!InGameManager.Instance.Enemys[j].mValidState || mAttackObjectServerIndex != InGameManager.Instance.Enemys[j].ObjectIndex || mAttackObjectUniqueNumber != InGameManager.Instance.Enemys[j].UniqueNumber || InGameManager.Instance.Enemys[j].MonsterInfo.mLifeInfo[1] <= 0); j++)
				{
				}
				if (j == 300)
				{
					mAttackObjectSort = 0;
					mAttackObjectServerIndex = 0;
					mAttackObjectUniqueNumber = 0;
					break;
				}
			}
			else
			{
				mAttackObjectSort = 0;
				mAttackObjectServerIndex = 0;
				mAttackObjectUniqueNumber = 0;
			}
			break;
		}
		// Same one-pass validation for the pick target, with identical clearing on a non-zero
		// ClientIndex or no remaining life.
		while (true)
		{
			if (ClientIndex != 0)
			{
				mPickObjectSort = 0;
				mPickObjectServerIndex = 0;
				mPickObjectUniqueNumber = 0;
				break;
			}
			if (AvatarInfo.mLifeInfo[1] <= 0)
			{
				mPickObjectSort = 0;
				mPickObjectServerIndex = 0;
				mPickObjectUniqueNumber = 0;
				break;
			}
			// The pick target is kept only for sort 4 when a valid Items slot among the first 100
			// matches its index and unique number.
			if (mPickObjectSort == 4)
			{
				int j;
				for (j = 0; j < 100 && (!InGameManager.Instance.Items[j].mValidState || mPickObjectServerIndex != InGameManager.Instance.Items[j].ObjectIndex || mPickObjectUniqueNumber != InGameManager.Instance.Items[j].UniqueNumber); j++)
				{
				}
				if (j == 100)
				{
					mPickObjectSort = 0;
					mPickObjectServerIndex = 0;
					mPickObjectUniqueNumber = 0;
					break;
				}
			}
			else
			{
				mPickObjectSort = 0;
				mPickObjectServerIndex = 0;
				mPickObjectUniqueNumber = 0;
			}
			break;
		}
		// Runs every frame, after the action handler may have added clips through PLAY_MOTION.
		HAVE_ANIM_OBJECT();
	}

	/// <summary>
	/// For motion numbers 1 to 111, reports each clip already attached to the head animation to the
	/// data object for this actor's tribe and gender. Without a head model nothing happens.
	/// </summary>
	private void HAVE_ANIM_OBJECT()
	{
		if (mHEAD == null)
		{
			return;
		}
		for (int i = 0; i < 111; i++)
		{
			if (mHEAD.GetComponent<Animation>().GetClip(MotionToString(i + 1)) != null)
			{
				S03_DATA_OBJECT.Instance.USE_CHARACTER_MOTION_OBJECT(AvatarInfo.mTribe[0], AvatarInfo.mGender, i + 1);
			}
		}
	}

	public Vector3 GetCoord1()
	{
		return new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
	}

	public float GetObjectRadius()
	{
		return 0.3f;
	}

	/// <summary>
	/// Height is 1.8 when mDivineAnimalState[0] is 0 and 2.5 otherwise; it feeds both the label
	/// anchor and the pet height.
	/// </summary>
	public float GetObjectHeight()
	{
		if (AvatarInfo.mDivineAnimalState[0] == 0)
		{
			return 1.8f;
		}
		return 2.5f;
	}

	/// <summary>
	/// Applies the current action's motion to each present part (head, face, body, foot, weapon and
	/// cape), with the same steps for each. tCheckCrossFadeAnimation picks CrossFade over Play,
	/// tCheckStopAnimation stops running clips first, and the last two flags allow the effect and
	/// the sound.
	/// </summary>
	private void PLAY_MOTION(bool tCheckCrossFadeAnimation, bool tCheckStopAnimation, bool tCheckMotionEffect, bool tCheckMotionSound)
	{
		if (mHEAD != null)
		{
			// A missing clip is fetched from the data object by tribe, gender and action index and
			// added under the motion name. Any exception is swallowed, and the following check
			// then skips a part that still has no clip.
			if (mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)) == null)
			{
				try
				{
					mHEAD.GetComponent<Animation>().AddClip(S03_DATA_OBJECT.Instance.GET_CHARACTER_MOTION_OBJECT(AvatarInfo.mTribe[0], AvatarInfo.mGender, AvatarInfo.mG_ACTION_INFO.mIndex) as AnimationClip, MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
				catch (Exception)
				{
				}
			}
			if (mHEAD.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)) != null)
			{
				if (!tCheckCrossFadeAnimation)
				{
					if (tCheckStopAnimation)
					{
						mHEAD.GetComponent<Animation>().Stop();
					}
					// Only indexes 50 and 108 take their clip speed from GetMotionSpeed; other
					// clips keep whatever speed their state already has.
					if (AvatarInfo.mG_ACTION_INFO.mIndex == 50 || AvatarInfo.mG_ACTION_INFO.mIndex == 108)
					{
						mHEAD.GetComponent<Animation>()[MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)].speed = GetMotionSpeed();
					}
					mHEAD.GetComponent<Animation>().Play(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
				else
				{
					if (tCheckStopAnimation)
					{
						mHEAD.GetComponent<Animation>().Stop();
					}
					if (AvatarInfo.mG_ACTION_INFO.mIndex == 50 || AvatarInfo.mG_ACTION_INFO.mIndex == 108)
					{
						mHEAD.GetComponent<Animation>()[MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)].speed = GetMotionSpeed();
					}
					mHEAD.GetComponent<Animation>().CrossFade(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
			}
		}
		if (mFACE != null)
		{
			if (mFACE.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)) == null)
			{
				try
				{
					mFACE.GetComponent<Animation>().AddClip(S03_DATA_OBJECT.Instance.GET_CHARACTER_MOTION_OBJECT(AvatarInfo.mTribe[0], AvatarInfo.mGender, AvatarInfo.mG_ACTION_INFO.mIndex) as AnimationClip, MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
				catch (Exception)
				{
				}
			}
			if (mFACE.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)) != null)
			{
				if (!tCheckCrossFadeAnimation)
				{
					if (tCheckStopAnimation)
					{
						mFACE.GetComponent<Animation>().Stop();
					}
					if (AvatarInfo.mG_ACTION_INFO.mIndex == 50 || AvatarInfo.mG_ACTION_INFO.mIndex == 108)
					{
						mFACE.GetComponent<Animation>()[MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)].speed = GetMotionSpeed();
					}
					mFACE.GetComponent<Animation>().Play(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
				else
				{
					if (tCheckStopAnimation)
					{
						mFACE.GetComponent<Animation>().Stop();
					}
					if (AvatarInfo.mG_ACTION_INFO.mIndex == 50 || AvatarInfo.mG_ACTION_INFO.mIndex == 108)
					{
						mFACE.GetComponent<Animation>()[MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)].speed = GetMotionSpeed();
					}
					mFACE.GetComponent<Animation>().CrossFade(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
			}
		}
		if (mBODY != null)
		{
			if (mBODY.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)) == null)
			{
				try
				{
					mBODY.GetComponent<Animation>().AddClip(S03_DATA_OBJECT.Instance.GET_CHARACTER_MOTION_OBJECT(AvatarInfo.mTribe[0], AvatarInfo.mGender, AvatarInfo.mG_ACTION_INFO.mIndex) as AnimationClip, MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
				catch (Exception)
				{
				}
			}
			if (mBODY.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)) != null)
			{
				if (!tCheckCrossFadeAnimation)
				{
					if (tCheckStopAnimation)
					{
						mBODY.GetComponent<Animation>().Stop();
					}
					if (AvatarInfo.mG_ACTION_INFO.mIndex == 50 || AvatarInfo.mG_ACTION_INFO.mIndex == 108)
					{
						mBODY.GetComponent<Animation>()[MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)].speed = GetMotionSpeed();
					}
					mBODY.GetComponent<Animation>().Play(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
				else
				{
					if (tCheckStopAnimation)
					{
						mBODY.GetComponent<Animation>().Stop();
					}
					if (AvatarInfo.mG_ACTION_INFO.mIndex == 50 || AvatarInfo.mG_ACTION_INFO.mIndex == 108)
					{
						mBODY.GetComponent<Animation>()[MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)].speed = GetMotionSpeed();
					}
					mBODY.GetComponent<Animation>().CrossFade(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
			}
		}
		if (mFOOT != null)
		{
			if (mFOOT.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)) == null)
			{
				try
				{
					mFOOT.GetComponent<Animation>().AddClip(S03_DATA_OBJECT.Instance.GET_CHARACTER_MOTION_OBJECT(AvatarInfo.mTribe[0], AvatarInfo.mGender, AvatarInfo.mG_ACTION_INFO.mIndex) as AnimationClip, MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
				catch (Exception)
				{
				}
			}
			if (mFOOT.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)) != null)
			{
				if (!tCheckCrossFadeAnimation)
				{
					if (tCheckStopAnimation)
					{
						mFOOT.GetComponent<Animation>().Stop();
					}
					if (AvatarInfo.mG_ACTION_INFO.mIndex == 50 || AvatarInfo.mG_ACTION_INFO.mIndex == 108)
					{
						mFOOT.GetComponent<Animation>()[MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)].speed = GetMotionSpeed();
					}
					mFOOT.GetComponent<Animation>().Play(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
				else
				{
					if (tCheckStopAnimation)
					{
						mFOOT.GetComponent<Animation>().Stop();
					}
					if (AvatarInfo.mG_ACTION_INFO.mIndex == 50 || AvatarInfo.mG_ACTION_INFO.mIndex == 108)
					{
						mFOOT.GetComponent<Animation>()[MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)].speed = GetMotionSpeed();
					}
					mFOOT.GetComponent<Animation>().CrossFade(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
			}
		}
		if (mWEAPON != null)
		{
			if (mWEAPON.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)) == null)
			{
				try
				{
					mWEAPON.GetComponent<Animation>().AddClip(S03_DATA_OBJECT.Instance.GET_CHARACTER_MOTION_OBJECT(AvatarInfo.mTribe[0], AvatarInfo.mGender, AvatarInfo.mG_ACTION_INFO.mIndex) as AnimationClip, MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
				catch (Exception)
				{
				}
			}
			if (mWEAPON.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)) != null)
			{
				if (!tCheckCrossFadeAnimation)
				{
					if (tCheckStopAnimation)
					{
						mWEAPON.GetComponent<Animation>().Stop();
					}
					if (AvatarInfo.mG_ACTION_INFO.mIndex == 50 || AvatarInfo.mG_ACTION_INFO.mIndex == 108)
					{
						mWEAPON.GetComponent<Animation>()[MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)].speed = GetMotionSpeed();
					}
					mWEAPON.GetComponent<Animation>().Play(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
				else
				{
					if (tCheckStopAnimation)
					{
						mWEAPON.GetComponent<Animation>().Stop();
					}
					if (AvatarInfo.mG_ACTION_INFO.mIndex == 50 || AvatarInfo.mG_ACTION_INFO.mIndex == 108)
					{
						mWEAPON.GetComponent<Animation>()[MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)].speed = GetMotionSpeed();
					}
					mWEAPON.GetComponent<Animation>().CrossFade(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
			}
		}
		if (null != mCAPE)
		{
			if (mCAPE.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)) == null)
			{
				try
				{
					mCAPE.GetComponent<Animation>().AddClip(S03_DATA_OBJECT.Instance.GET_CHARACTER_MOTION_OBJECT(AvatarInfo.mTribe[0], AvatarInfo.mGender, AvatarInfo.mG_ACTION_INFO.mIndex) as AnimationClip, MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
				catch (Exception)
				{
				}
			}
			if (mCAPE.GetComponent<Animation>().GetClip(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)) != null)
			{
				if (!tCheckCrossFadeAnimation)
				{
					if (tCheckStopAnimation)
					{
						mCAPE.GetComponent<Animation>().Stop();
					}
					if (AvatarInfo.mG_ACTION_INFO.mIndex == 50 || AvatarInfo.mG_ACTION_INFO.mIndex == 108)
					{
						mCAPE.GetComponent<Animation>()[MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)].speed = GetMotionSpeed();
					}
					mCAPE.GetComponent<Animation>().Play(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
				else
				{
					if (tCheckStopAnimation)
					{
						mCAPE.GetComponent<Animation>().Stop();
					}
					if (AvatarInfo.mG_ACTION_INFO.mIndex == 50 || AvatarInfo.mG_ACTION_INFO.mIndex == 108)
					{
						mCAPE.GetComponent<Animation>()[MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex)].speed = GetMotionSpeed();
					}
					mCAPE.GetComponent<Animation>().CrossFade(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
				}
			}
		}
		// The effect and the sound fire only when this actor's action coordinate is within 30
		// units of Players[0]'s.
		if (tCheckMotionEffect && Vector3.Distance(GetCoord1(), InGameManager.Instance.Players[0].GetCoord1()) < 30f)
		{
			InGameManager.Instance.CREATE_EFFECT_OBJECT(1, 0, ClientIndex, 1, ObjectIndex, UniqueNumber, AvatarInfo.mG_ACTION_INFO);
		}
		if (tCheckMotionSound && Vector3.Distance(GetCoord1(), InGameManager.Instance.Players[0].GetCoord1()) < 30f)
		{
			S01_GLOBAL_OBJECT.Instance.PLAY_3D_CHARACTER_MOTION_SOUND(GetCoord1(), AvatarInfo.mTribe[0], AvatarInfo.mGender, AvatarInfo.mG_ACTION_INFO.mIndex);
		}
		// Resetting here restarts the motion timer, clears mHIT_STATE and restarts the coordinate
		// interval, so a new motion waits a full 0.5 seconds before its first report.
		TimeForMotion = 0f;
		mHIT_STATE = false;
		mT_COORD_TIME = 0f;
	}

	/// <summary>
	/// Shows a hit effect chosen by the damage as a share of mLifeInfo[0]; damage below 1 does
	/// nothing.
	/// </summary>
	public void HitEffect(int tDamage)
	{
		if (tDamage < 1)
		{
			return;
		}
		// The share is truncated to a whole percent: 150 damage against 1000 gives 15, and 250
		// gives 25.
		int num = (int)((float)tDamage / (float)AvatarInfo.mLifeInfo[0] * 100f);
		int tNo;
		// Up to 20 percent selects effect number 1 and anything higher selects 3, so 15 gives 1
		// and 25 gives 3.
		if ((float)num <= 10f)
		{
			tNo = 1;
		}
		else if ((float)num <= 20f)
		{
			tNo = 1;
		}
		else
		{
			tNo = 3;
		}
		// Like the motion effect, the hit effect is created only within 30 units of Players[0].
		if (Vector3.Distance(GetCoord1(), InGameManager.Instance.Players[0].GetCoord1()) < 30f)
		{
			InGameManager.Instance.CREATE_EFFECT_OBJECT(9, tNo, ClientIndex, 1, ObjectIndex, UniqueNumber, AvatarInfo.mG_ACTION_INFO);
		}
	}

	/// <summary>
	/// Searches the first 100 rows of the skill table by column 0 and returns true when a row holds
	/// tSkillIndex.
	/// </summary>
	public bool CheckSkillExist(int tSkillIndex)
	{
		// The table comes from the global avatar at UtilitySetting.CURR_AVATAR_INDEX, not from
		// this actor's AvatarInfo, so the answer is the same whichever actor is asked.
		int[,] mSkillInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo;
		int i;
		for (i = 0; i < 100 && mSkillInfo[i, 0] != tSkillIndex; i++)
		{
		}
		if (i == 100)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns column 1 of the first row whose column 0 equals tSkillIndex, or 0 when none of the
	/// 100 rows matches. A missing skill and a stored 0 therefore look alike.
	/// </summary>
	public int GetSkillGrade(int tSkillIndex)
	{
		for (int i = 0; i < 100; i++)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] == tSkillIndex)
			{
				return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 1];
			}
		}
		return 0;
	}

	/// <summary>
	/// True only if the skill is in the global avatar's table and equals the lock skill index the
	/// data object gives for this actor's mTribe[0].
	/// </summary>
	public bool CheckLockSkill(int tSkillIndex)
	{
		int[,] mSkillInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo;
		int i;
		for (i = 0; i < 100 && mSkillInfo[i, 0] != tSkillIndex; i++)
		{
		}
		if (i == 100)
		{
			return false;
		}
		if (tSkillIndex == S03_DATA_OBJECT.Instance.GetLockSkillIndex(AvatarInfo.mTribe[0]))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same test as CheckLockSkill, but against the free skill index for this actor's mTribe[0].
	/// </summary>
	public bool CheckFreeSkill(int tSkillIndex)
	{
		int[,] mSkillInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo;
		int i;
		for (i = 0; i < 100 && mSkillInfo[i, 0] != tSkillIndex; i++)
		{
		}
		if (i == 100)
		{
			return false;
		}
		if (tSkillIndex == S03_DATA_OBJECT.Instance.GetFreeSkillIndex(AvatarInfo.mTribe[0]))
		{
			return true;
		}
		return false;
	}
}
