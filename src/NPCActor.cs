/*
 * Holds one NPC in the world. Set loads its skinned model, applies the shadow option and plays its
 * current motion. R_G_ACTION_INFO_OK cross-fades to a new motion. Logic, fed with elapsed time,
 * sends action 2 back to action 1 once its clip has played through. Clips are named A_ plus a
 * three-digit action index and are added to the model's Animation component the first time they
 * are needed. Motion changes within 30 units of the first player entry also create an effect and a
 * 3D sound. Initialize must run before Set.
 */
using System;
using UnityEngine;
public class NPCActor : MonoBehaviour
{
#region OBJECT INFORMATION
	public bool mValidState;
	public int ClientIndex;
	public int ObjectIndex;
	public int UniqueNumber;
	public G_OBJECT_FOR_NPC NpcInfo;

	private GameObject mObject;
	/// <summary>
	/// Seconds since the last PLAY_MOTION; A_002 compares this value with the clip length.
	/// </summary>
	public float TimeForMotion;
	/// <summary>
	/// Read from the options at Initialize; ResetShadowCastState can change it later.
	/// </summary>
	private bool shadowState;
#endregion
	
	public bool Initialize()
	{
		mValidState = false;
		shadowState = OptionData.Instance.OptionSetting.GetEnableShadow();
		ClientIndex = -1;
		ObjectIndex = -1;
		UniqueNumber = -1;
		NpcInfo = new G_OBJECT_FOR_NPC ();
		NpcInfo.Initialize ();
		mObject = null;
		return true;
	}
	
	public void Set(int tClientIndex, int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_NPC tG_OBJECT_FOR_NPC)
	{
		mValidState = true;
		ClientIndex = tClientIndex;
		ObjectIndex = tObjectIndex;
		UniqueNumber = tUniqueNumber;
		NpcInfo.Assign (tG_OBJECT_FOR_NPC);
		//
		try
		{
			if(AssetBundleManager.Instance.ASSETBUNDLE_MODE)
			{
				mObject = AssetLoad.CreateNPCSkinLoad(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_NPC_DATA(NpcInfo.mIndex));
			}
			else
			{
				// For example, data number 7 gives "07_NPC/N_007/SKIN/N_007_000_OBJECT"; both
				// placeholders take the same number.
				string ResourceName = string.Format("07_NPC/N_{0:D3}/SKIN/N_{0:D3}_000_OBJECT", S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_NPC_DATA(NpcInfo.mIndex));
				mObject = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(ResourceName));
			}
			if(mObject != null)
			{
				mObject.transform.parent = transform;
				mObject.transform.localPosition = Vector3.zero;
				mObject.transform.localRotation = Quaternion.identity;
				setShadowState();
			}			
		}
		catch(Exception)
		{
			
		}
		//
		PLAY_MOTION (false);
	}
	
	public void Off()
	{
		mValidState = false;
		ClientIndex = -1;
		ObjectIndex = -1;
		UniqueNumber = -1;
		if(mObject != null)
		{
			GameObject.Destroy(mObject);
			mObject = null;
		}
	}
	
	public void R_G_ACTION_INFO_OK (G_ACTION_INFO tG_ACTION_INFO)
	{
		NpcInfo.mG_ACTION_INFO.Assign (tG_ACTION_INFO);
		// CrossFade is requested so a change of action blends in, unlike the instant Play used by
		// Set.
		PLAY_MOTION (true);
	}
	
	public void Logic(float tTime)
	{
		// Time accumulates even without a model, but actions run only when one is loaded.
		TimeForMotion += tTime;
		if(mObject != null)
		{
			switch(NpcInfo.mG_ACTION_INFO.mIndex)
			{
				case 1:
					A_001();
					break;
				case 2:
					A_002();
					break;
			}
		}
	}

	public Vector3 GetCoord1()
	{
		return new Vector3 (NpcInfo.mG_ACTION_INFO.mCoord_1[0], NpcInfo.mG_ACTION_INFO.mCoord_1[1], NpcInfo.mG_ACTION_INFO.mCoord_1[2]);
	}
	
	public float GetObjectRadius()
	{
		// Table sizes are in tenths and this value is halved, so a size of 20 gives a radius of
		// 1.0.
		return S03_DATA_OBJECT.Instance.GET_SIZE_1_WITH_NPC_DATA(NpcInfo.mIndex) * 0.1f * 0.5f;
	}
	
	public float GetObjectHeight()
	{
		// A size of 35 gives a height of 3.5.
		return S03_DATA_OBJECT.Instance.GET_SIZE_2_WITH_NPC_DATA(NpcInfo.mIndex) * 0.1f;
	}
	
	private void PLAY_MOTION(bool tCheckCrossFadeAnimation)
	{
		if(mObject != null)
		{
			// Clips are added on demand from the asset bundle or from "07_NPC/N_xxx/MOTION/A_yyy".
			// Load errors are swallowed, and the play step below is then skipped because the clip
			// is still absent.
			if(mObject.GetComponent<Animation>().GetClip(MotionToString(NpcInfo.mG_ACTION_INFO.mIndex)) == null)
			{
				try
				{
					if(AssetBundleManager.Instance.ASSETBUNDLE_MODE)
					{
						mObject.GetComponent<Animation>().AddClip(S03_DATA_OBJECT.Instance.GET_NPC_MOTION_OBJECT(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_NPC_DATA(NpcInfo.mIndex), NpcInfo.mG_ACTION_INFO.mIndex) as AnimationClip, MotionToString(NpcInfo.mG_ACTION_INFO.mIndex));
					}
					else
					{
						string ResourceName = string.Format("07_NPC/N_{0:D3}/MOTION/A_{1:D3}", S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_NPC_DATA(NpcInfo.mIndex), NpcInfo.mG_ACTION_INFO.mIndex);
						mObject.GetComponent<Animation>().AddClip(Resources.Load(ResourceName) as AnimationClip, MotionToString(NpcInfo.mG_ACTION_INFO.mIndex));
					}					
				}
				catch(Exception)
				{
					
				}
			}
			if(mObject.GetComponent<Animation>().GetClip(MotionToString(NpcInfo.mG_ACTION_INFO.mIndex)) != null)
			{
				if(tCheckCrossFadeAnimation == false)
				{
					mObject.GetComponent<Animation>().Play(MotionToString(NpcInfo.mG_ACTION_INFO.mIndex));
				}
				else
				{
					mObject.GetComponent<Animation>().CrossFade(MotionToString(NpcInfo.mG_ACTION_INFO.mIndex));
				}
			}
		}
		// The effect and the sound share the same 30-unit test against Players[0].
		float tD1 = Vector3.Distance (GetCoord1(), InGameManager.Instance.Players [0].GetCoord1 ());
		if(tD1 < 30.0f)
		{
			InGameManager.Instance.CREATE_EFFECT_OBJECT(2, 0, ClientIndex, 2, ObjectIndex, UniqueNumber, NpcInfo.mG_ACTION_INFO);
		}
		if(tD1 < 30.0f)
		{
			S01_GLOBAL_OBJECT.Instance.PLAY_3D_NPC_MOTION_SOUND(GetCoord1(), S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_NPC_DATA(NpcInfo.mIndex), NpcInfo.mG_ACTION_INFO.mIndex);
		}
		// Reset even when no model is loaded, so A_002 measures from this call.
		TimeForMotion = 0.0f;
	}
	
	public void HitEffect()
	{
		float tD1 = Vector3.Distance (GetCoord1(), InGameManager.Instance.Players [0].GetCoord1 ());
		if(tD1 < 30.0f)
		{
			InGameManager.Instance.CREATE_EFFECT_OBJECT(10, 3, ClientIndex, 2, ObjectIndex, UniqueNumber, NpcInfo.mG_ACTION_INFO);
		}
	}
	
	private void A_001()
	{
		// DO NOTHING
	}
	
	private void A_002()
	{
		AnimationClip tClip = mObject.GetComponent<Animation>().GetClip (MotionToString(NpcInfo.mG_ACTION_INFO.mIndex));
		// A missing clip counts as length 0, so the first Logic call switches back to action 1.
		float tAnimTime = (tClip != null) ? tClip.length : 0.0f;
		if(TimeForMotion < tAnimTime)
		{
			return;
		}
		// 강제 IDLE.
		NpcInfo.mG_ACTION_INFO.mIndex = 1;
		PLAY_MOTION (true);
		HAVE_ANIM_OBJECT ();
	}
	
	// Caster Check.
	private void setShadowState()
	{
		// GetComponentsInChildren without includeInactive skips inactive children. Casting follows
		// shadowState, and receiving shadows is always turned off.
		SkinnedMeshRenderer[] r = (SkinnedMeshRenderer[])mObject.transform.GetComponentsInChildren<SkinnedMeshRenderer>();
		if(r == null)
			return;
		
		for(int i=0; i < r.Length; i++)
		{
			if(shadowState)
				r[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
			else			
				r[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;			
			
			r[i].receiveShadows = false;
		}
	}
	
	public void ResetShadowCastState(bool shadowCastState)
	{
		// Stored even without a model; Set applies it when the next model loads.
		shadowState = shadowCastState;
		if(null != mObject)
		{
			setShadowState();
		}
	}
	
	private string MotionToString(int MotionIndex)
	{
		// Pads to three digits, so action 2 becomes "A_002".
		return string.Format("A_{0:D3}", MotionIndex);
	}
	
	private void HAVE_ANIM_OBJECT()
	{
		// 최대 애니메이션 갯수만큼 Search.
		for(int i=0; i<3; i++)
		{
			// Checks A_001 through A_003. For each clip present, it calls USE_NPC_MOTION_OBJECT
			// with the current action index (1 after A_002), so the same arguments can be passed
			// up to three times.
			if(mObject.GetComponent<Animation>().GetClip(MotionToString(i+1)) != null)
			{
				S03_DATA_OBJECT.Instance.USE_NPC_MOTION_OBJECT(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_NPC_DATA(NpcInfo.mIndex), NpcInfo.mG_ACTION_INFO.mIndex);
			}
		}
	}
}
