public partial class PlayerActor : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// The flag is stored before the parts are visited because setShadowState reads the field; each
	/// non-null equipment, costume and pet object is updated.
	/// </summary>
	public void ReSetShadowCastState(bool shadowCastState)
	{
		shadowState = shadowCastState;

		if (null != mHEAD)
		{
			setShadowState(mHEAD);
		}
		if (null != mFACE)
		{
			setShadowState(mFACE);
		}
		if (null != mBODY)
		{
			setShadowState(mBODY);
		}
		if (null != mFOOT)
		{
			setShadowState(mFOOT);
		}
		if (null != mWEAPON)
		{
			setShadowState(mWEAPON);
		}
		if (null != mCAPE)
		{
			setShadowState(mCAPE);
		}
		if (null != mDECO_1)
		{
			setShadowState(mDECO_1);
		}
		if (null != mDECO_2)
		{
			setShadowState(mDECO_2);
		}
		if (null != mCOSTUME)
		{
			setShadowState(mCOSTUME);
		}
		if (null != mPET)
		{
			setShadowState(mPET);
		}
	}

	/// <summary>
	/// Turns shadow casting on for every SkinnedMeshRenderer under obj, including inactive-free
	/// children it finds, and sets receiveShadows from the stored flag; the argument only chooses
	/// whether shadows are received.
	/// </summary>
	private void setShadowState(UnityEngine.GameObject obj)
	{
		if (null == obj)
		{
			return;
		}

		UnityEngine.SkinnedMeshRenderer[] sk_comps = obj.GetComponentsInChildren<UnityEngine.SkinnedMeshRenderer>();
		if (sk_comps != null && 0 < sk_comps.Length)
		{
			for (int k = 0; k < sk_comps.Length; k++)
			{
				sk_comps[k].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				sk_comps[k].receiveShadows = shadowState;
			}
		}
		else
		{
			return;
		}
	}

	/// <summary>
	/// Instantiate yields a separate clip copy; any exception, such as from a null clip from the
	/// loader, returns null, so callers must check the result.
	/// </summary>
	private UnityEngine.AnimationClip CreateCharacterAniClip(int Tribe, int Gender, int Data)
	{
		UnityEngine.AnimationClip _origin_clip = AssetLoad.CharacterAnimationLoad(Tribe, Gender, Data);

		UnityEngine.AnimationClip clip;
		try
		{
			clip = UnityEngine.Object.Instantiate(_origin_clip);
		}
		catch (System.Exception)
		{
			return null;
		}

		return clip;
	}

	/// <summary>
	/// Only the local player (ClientIndex 0) can switch, and only when its current coordinates are
	/// on water at its object height.
	/// </summary>
	private bool ChangeSwimIDLEState()
	{
		if (0 != ClientIndex)
		{
			return false;
		}

		if (S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater(new UnityEngine.Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])
			, GetObjectHeight()) == true)
		{
			// 물안에 있는지 체크

			G_ACTION_INFO sendActionInfo = new G_ACTION_INFO();
			sendActionInfo.mIndex = (int)SKILL_INDEX.SWIM_IDLE;
			sendActionInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
			// Both coordinates are the current position and speed is 0, so the idle action has no
			// travel.
			sendActionInfo.mCoord_1 = new float[3];
			sendActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
			sendActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
			sendActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
			sendActionInfo.mCoord_2 = new float[3];
			sendActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
			sendActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
			sendActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
			sendActionInfo.mSpeed = 0.0f;
			sendActionInfo.mSkillIndex = 0;
			sendActionInfo.mTargetObjectSort = 0;
			sendActionInfo.mTargetObjectServerIndex = 0;
			sendActionInfo.mTargetObjectUniqueNumber = 0;

			// The action goes to the server first; on failure the local action info and motion
			// stay unchanged.
			if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(
						sendActionInfo.mIndex
					, sendActionInfo.mFront
					, sendActionInfo.mCoord_1[0]
					, sendActionInfo.mCoord_1[1]
					, sendActionInfo.mCoord_1[2]
					, sendActionInfo.mCoord_2[0]
					, sendActionInfo.mCoord_2[1]
					, sendActionInfo.mCoord_2[2]
					, sendActionInfo.mSpeed
					, sendActionInfo.mSkillIndex
					, sendActionInfo.mTargetObjectSort
					, sendActionInfo.mTargetObjectServerIndex
					, sendActionInfo.mTargetObjectUniqueNumber))
			{
				return false;
			}

			// Local state and animation are updated only after a successful send, keeping them
			// matched to what the server was told.
			AvatarInfo.mG_ACTION_INFO.Assign(sendActionInfo);

			// Play Motion
			PLAY_MOTION(false, false, true, false);

			if (0 == ClientIndex)
			{
				// Entering the swim state stops automatic movement.
				S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
			}

			return true;
		}

		return false;
	}

	private bool ChangeSwimMOVEState()
	{
		if (0 != ClientIndex)
		{
			return false;
		}

		if (S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater(new UnityEngine.Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])
			, GetObjectHeight()) == true)
		{
			// 물안에 있는지 체크

			G_ACTION_INFO sendActionInfo = new G_ACTION_INFO();

			sendActionInfo.mIndex = (int)SKILL_INDEX.SWIM_MOVE;
			sendActionInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
			sendActionInfo.mCoord_1 = new float[3];
			sendActionInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
			sendActionInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
			sendActionInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
			sendActionInfo.mCoord_2 = new float[3];
			// Unlike idle, the destination is kept from the current action, and speed is fixed at
			// 3.5.
			sendActionInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_2[0];
			sendActionInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_2[1];
			sendActionInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_2[2];
			sendActionInfo.mSpeed = 3.5f;
			sendActionInfo.mSkillIndex = 0;
			sendActionInfo.mTargetObjectSort = 0;
			sendActionInfo.mTargetObjectServerIndex = 0;
			sendActionInfo.mTargetObjectUniqueNumber = 0;

			if (false == S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(
						sendActionInfo.mIndex
					, sendActionInfo.mFront
					, sendActionInfo.mCoord_1[0]
					, sendActionInfo.mCoord_1[1]
					, sendActionInfo.mCoord_1[2]
					, sendActionInfo.mCoord_2[0]
					, sendActionInfo.mCoord_2[1]
					, sendActionInfo.mCoord_2[2]
					, sendActionInfo.mSpeed
					, sendActionInfo.mSkillIndex
					, sendActionInfo.mTargetObjectSort
					, sendActionInfo.mTargetObjectServerIndex
					, sendActionInfo.mTargetObjectUniqueNumber))
			{
				return false;
			}

			AvatarInfo.mG_ACTION_INFO.Assign(sendActionInfo);

			// Play Motion
			PLAY_MOTION(false, false, true, false);

			if (0 == ClientIndex)
			{
				S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
			}

			return true;
		}

		return false;
	}

	private string MotionToString(int MotionIndex)
	{
		// Pads to at least three digits: 7 becomes "A_007", while 1234 stays "A_1234".
		return string.Format("A_{0:D3}", MotionIndex);
	}

	/// <summary>
	/// Maps action speed to animation playback speed linearly, 7 giving 1.0 and 10 giving 1 + 3 ×
	/// 0.4285 = 2.2855.
	/// </summary>
	private float GetMotionSpeed()
	{
		float speed;

		// Speed 15 is fixed at 2.0; the formula would give 1 + 8 × 0.4285 = 4.428.
		if (AvatarInfo.mG_ACTION_INFO.mSpeed == 15.0f)
		{
			speed = 2.0f;
		}
		else
		{
			speed = 1.0f + ((AvatarInfo.mG_ACTION_INFO.mSpeed - 7.0f) * 0.4285f);
		}

		return speed;
	}
}
