/*
 * Drives one client-side monster. Initialize puts it in an empty state and creates the UI holder.
 * Set spawns the skin model and a hidden HP bar from the server record. Logic runs once per tick
 * with the elapsed seconds: it updates the HP bar, then runs the motion handler chosen by the
 * action index. Every handler reads and mutates the action record in MonsterInfo. Motion changes
 * go through PLAY_MOTION, which resets the shared motion timer and hit latch, and finished timed
 * motions fall back to motion 2. Off destroys what Set created, and Initialize must run before Set
 * or Off because both dereference uiInfo.
 */
using System;
using UnityEngine;

public class EnemyActor : MonoBehaviour
{
	/// <summary>
	/// True from Set until Off; update_UIInfo_ActiveState does nothing while this is false.
	/// </summary>
	public bool mValidState;

	/// <summary>
	/// Initialize and Off set this to -1. ObjectIndex and UniqueNumber together identify the
	/// monster in target lookups and T_HIT calls, and ObjectIndex also names the HP bar object.
	/// </summary>
	public int ClientIndex;

	public int ObjectIndex;

	public int UniqueNumber;

	/// <summary>
	/// mIndex keys every S03_DATA_OBJECT lookup. mLifeInfo[1] divided by mLifeInfo[0] gives the HP
	/// bar ratio. mG_ACTION_INFO holds the current action index, coordinates and speed, which the
	/// handlers change in place.
	/// </summary>
	public G_OBJECT_FOR_MONSTER MonsterInfo;

	/// <summary>
	/// Skin model parented under this transform. It stays null if loading threw and is null again
	/// after Off, so every animation path checks it first.
	/// </summary>
	private GameObject mObject;

	/// <summary>
	/// Seconds since the last PLAY_MOTION. It is compared with the clip length and, multiplied by
	/// 30, with hit frame numbers.
	/// </summary>
	public float TimeForMotion;

	/// <summary>
	/// Latch set when a hit window fires so that window sends only one hit. It clears once
	/// TimeForMotion is outside every window, or on PLAY_MOTION.
	/// </summary>
	private bool mHIT_STATE;

	private MonsterUIInfo uiInfo;

	/// <summary>
	/// Seconds the HP bar has stayed visible while near; the bar hides when this reaches 3.
	/// </summary>
	private float disableUIInfoMaxT;

	/// <summary>
	/// Seeded from the shadow option in Initialize and replaced by ResetShadowCastState; applied to
	/// the skin by setShadowState.
	/// </summary>
	public bool shadowState;

	/// <summary>
	/// Layer 0 camera found in Set, used with uiCam to project the monster onto the HP bar's UI
	/// plane.
	/// </summary>
	private Camera worldCam;

	private Camera uiCam;

	/// <summary>
	/// Resets to the unspawned state and allocates uiInfo, which Set, Off and
	/// update_UIInfo_ActiveState all dereference. Returns false only when that allocation yields
	/// null.
	/// </summary>
	public bool Initialize()
	{
		this.mValidState = false;
		this.shadowState = OptionData.Instance.OptionSetting.GetEnableShadow();
		this.ClientIndex = -1;
		this.ObjectIndex = -1;
		this.UniqueNumber = -1;
		this.MonsterInfo = default(G_OBJECT_FOR_MONSTER);
		this.MonsterInfo.Initialize();
		this.mObject = null;
		this.uiInfo = new MonsterUIInfo();
		if (this.uiInfo == null)
		{
			return false;
		}
		this.uiInfo.UIObj = null;
		this.disableUIInfoMaxT = 0f;
		this.worldCam = null;
		this.uiCam = null;
		return true;
	}

	/// <summary>
	/// MonsterInfo is assigned before any loading because the skin and motion paths both read
	/// mIndex. Resource mode formats the 3D data number to three digits, so number 7 loads
	/// "08_MONSTER/M_007/SKIN/M_007_000_OBJECT".
	/// </summary>
	public void Set(int tClientIndex, int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_MONSTER tG_OBJECT_FOR_MONSTER)
	{
		this.mValidState = true;
		this.ClientIndex = tClientIndex;
		this.ObjectIndex = tObjectIndex;
		this.UniqueNumber = tUniqueNumber;
		this.MonsterInfo.Assign(tG_OBJECT_FOR_MONSTER);
		// Exceptions while loading the skin are swallowed and mObject can stay null. Logic then
		// skips the motion handlers and PLAY_MOTION skips animation, though its effect and sound
		// steps still run.
		try
		{
			if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
			{
				this.mObject = AssetLoad.CreateMonsterSkinLoad(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(this.MonsterInfo.mIndex));
			}
			else
			{
				string original_path = string.Format("08_MONSTER/M_{0:D3}/SKIN/M_{0:D3}_000_OBJECT", S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(this.MonsterInfo.mIndex));
				this.mObject = (UnityEngine.Object.Instantiate(Resources.Load<GameObject>(original_path)) as GameObject);
			}
			if (this.mObject != null)
			{
				this.mObject.transform.parent = base.transform;
				this.mObject.transform.localPosition = Vector3.zero;
				this.mObject.transform.localRotation = Quaternion.identity;
				this.setShadowState();
			}
		}
		catch (Exception)
		{
		}
		// Starts the action received from the server with a hard Play rather than a cross-fade.
		this.PLAY_MOTION(false);
		try
		{
			GameObject gameObject;
			if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
			{
				gameObject = AssetLoad.CreateUIPrefabLoad("MonsterHP");
			}
			else
			{
				gameObject = (UnityEngine.Object.Instantiate(Resources.Load("UI_Prefab/MonsterHP") as GameObject) as GameObject);
			}
			// The prefab must keep the UILabel as child 0 and the UISlider as child 1. The bar is
			// named "Mon" plus ObjectIndex (e.g. "Mon15") and starts hidden until
			// update_UIInfo_ActiveState shows it.
			if (null != gameObject)
			{
				gameObject.transform.parent = UIController.Instance.MonsterUIInfo;
				gameObject.gameObject.name = string.Format("Mon{0}", this.ObjectIndex);
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.localRotation = Quaternion.identity;
				gameObject.transform.localScale = Vector3.one;
				gameObject.SetActive(true);
				this.uiInfo.Actor = this;
				this.uiInfo.UIObj = gameObject;
				this.uiInfo.NameLabel = gameObject.transform.GetChild(0).GetComponent<UILabel>();
				this.uiInfo.NameLabel.text = string.Empty;
				this.uiInfo.HpRoot = gameObject.transform.GetChild(1).GetComponent<UISlider>();
				this.disableUIInfoMaxT = 0f;
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.uiInfo.UIObj);
			}
			// Layer 0 gives the world camera and layer 8 the UI camera. If the bar load throws
			// first, both stay null, but update_UIInfo_ActiveState returns before using them
			// because UIObj is also null.
			this.worldCam = NGUITools.FindCameraForLayer(0);
			this.uiCam = NGUITools.FindCameraForLayer(8);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Returns the actor to its pooled state without clearing MonsterInfo. The cameras are cleared
	/// only when a bar existed, and a repeat call only resets the indices and the timer.
	/// </summary>
	public void Off()
	{
		this.mValidState = false;
		this.ClientIndex = -1;
		this.ObjectIndex = -1;
		this.UniqueNumber = -1;
		if (this.mObject != null)
		{
			UnityEngine.Object.Destroy(this.mObject);
			this.mObject = null;
		}
		if (this.uiInfo.UIObj != null)
		{
			UnityEngine.Object.Destroy(this.uiInfo.UIObj);
			this.uiInfo.UIObj = null;
			this.worldCam = null;
			this.uiCam = null;
		}
		this.disableUIInfoMaxT = 0f;
	}

	/// <summary>
	/// Replaces the whole action record, coordinates included, and restarts the motion named by the
	/// new index with Play.
	/// </summary>
	public void R_G_ACTION_INFO_OK(G_ACTION_INFO tG_ACTION_INFO)
	{
		this.MonsterInfo.mG_ACTION_INFO.Assign(tG_ACTION_INFO);
		this.PLAY_MOTION(false);
	}

	/// <summary>
	/// Runs once per tick with elapsed seconds. Action indexes 1 to 9 have handlers; any other
	/// index only advances the timer. HAVE_ANIM_OBJECT runs even without a model, where it returns
	/// at once.
	/// </summary>
	public void Logic(float tTime)
	{
		this.update_UIInfo_ActiveState();
		// The timer is advanced before dispatch, so clip-length and hit-frame checks include this
		// tick.
		this.TimeForMotion += tTime;
		if (this.mObject != null)
		{
			switch (this.MonsterInfo.mG_ACTION_INFO.mIndex)
			{
			case 1:
				this.A_001();
				break;
			case 2:
				this.A_002();
				break;
			case 3:
				this.A_003(tTime);
				break;
			case 4:
				this.A_004(tTime);
				break;
			case 5:
				this.A_005();
				break;
			case 6:
				this.A_006(tTime);
				break;
			case 7:
				this.A_007(tTime);
				break;
			case 8:
				this.A_008(tTime);
				break;
			case 9:
				this.A_009();
				break;
			}
		}
		this.HAVE_ANIM_OBJECT();
	}

	/// <summary>
	/// mCoord_1 is the position the movement handlers advance, not the transform's position.
	/// </summary>
	public Vector3 GetCoord1()
	{
		return new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
	}

	/// <summary>
	/// Used by update_UIInfo_ActiveState, which hides the bar beyond three times this radius.
	/// </summary>
	public float GetObjectRadius()
	{
		return S03_DATA_OBJECT.Instance.GetMonsterObjectRadius(this.MonsterInfo.mIndex);
	}

	/// <summary>
	/// Half of this height is the point projected to place the HP bar.
	/// </summary>
	public float GetObjectHeight()
	{
		return S03_DATA_OBJECT.Instance.GetMonsterObjectHeight(this.MonsterInfo.mIndex);
	}

	/// <summary>
	/// True for monster main types 6 through 9.
	/// </summary>
	public bool CheckGuardMonster()
	{
		return S03_DATA_OBJECT.Instance.GetMonsterMainType(this.MonsterInfo.mIndex) == 6 || S03_DATA_OBJECT.Instance.GetMonsterMainType(this.MonsterInfo.mIndex) == 7 || S03_DATA_OBJECT.Instance.GetMonsterMainType(this.MonsterInfo.mIndex) == 8 || S03_DATA_OBJECT.Instance.GetMonsterMainType(this.MonsterInfo.mIndex) == 9;
	}

	/// <summary>
	/// True for special types 40 through 46.
	/// </summary>
	public bool CheckBossMonster()
	{
		int monsterSpecialType = S03_DATA_OBJECT.Instance.GetMonsterSpecialType(this.MonsterInfo.mIndex);
		switch (monsterSpecialType)
		{
		case 40:
		case 41:
		case 42:
		case 43:
		case 44:
		case 45:
		case 46:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Clip names are "A_" plus the three-digit action index, e.g. 5 gives "A_005". A missing clip
	/// is loaded and added under that name; in resource mode 3D number 12 reads
	/// "08_MONSTER/M_012/MOTION/A_005". Passing true cross-fades, which handlers use when falling
	/// back to motion 2.
	/// </summary>
	private void PLAY_MOTION(bool tCheckCrossFadeAnimation)
	{
		if (this.mObject != null)
		{
			if (this.mObject.GetComponent<Animation>().GetClip(this.MotionToString(this.MonsterInfo.mG_ACTION_INFO.mIndex)) == null)
			{
				// Load failures are swallowed; the GetClip check below then finds no clip and
				// nothing plays.
				try
				{
					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
					{
						this.mObject.GetComponent<Animation>().AddClip(S03_DATA_OBJECT.Instance.GET_MONSTER_MOTION_OBJECT(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(this.MonsterInfo.mIndex), this.MonsterInfo.mG_ACTION_INFO.mIndex) as AnimationClip, this.MotionToString(this.MonsterInfo.mG_ACTION_INFO.mIndex));
					}
					else
					{
						string path = string.Format("08_MONSTER/M_{0:D3}/MOTION/A_{1:D3}", S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(this.MonsterInfo.mIndex), this.MonsterInfo.mG_ACTION_INFO.mIndex);
						this.mObject.GetComponent<Animation>().AddClip(Resources.Load(path) as AnimationClip, this.MotionToString(this.MonsterInfo.mG_ACTION_INFO.mIndex));
					}
				}
				catch (Exception)
				{
				}
			}
			if (this.mObject.GetComponent<Animation>().GetClip(this.MotionToString(this.MonsterInfo.mG_ACTION_INFO.mIndex)) != null)
			{
				if (!tCheckCrossFadeAnimation)
				{
					this.mObject.GetComponent<Animation>().Play(this.MotionToString(this.MonsterInfo.mG_ACTION_INFO.mIndex));
				}
				else
				{
					this.mObject.GetComponent<Animation>().CrossFade(this.MotionToString(this.MonsterInfo.mG_ACTION_INFO.mIndex));
				}
			}
		}
		// Effect and sound are created only while mCoord_1 is within 30 units of Players[0]'s
		// coordinate.
		if (Vector3.Distance(this.GetCoord1(), InGameManager.Instance.Players[0].GetCoord1()) < 30f)
		{
			InGameManager.Instance.CREATE_EFFECT_OBJECT(3, 0, this.ClientIndex, 3, this.ObjectIndex, this.UniqueNumber, this.MonsterInfo.mG_ACTION_INFO);
		}
		if (Vector3.Distance(this.GetCoord1(), InGameManager.Instance.Players[0].GetCoord1()) < 30f)
		{
			S01_GLOBAL_OBJECT.Instance.PLAY_3D_MONSTER_MOTION_SOUND(this.GetCoord1(), S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(this.MonsterInfo.mIndex), this.MonsterInfo.mG_ACTION_INFO.mIndex);
		}
		// Handlers measure clip length and hit frames from this reset, and clearing the latch
		// rearms hits for the new motion.
		this.TimeForMotion = 0f;
		this.mHIT_STATE = false;
	}

	/// <summary>
	/// Damage below 1 is ignored. The percent of mLifeInfo[0] is truncated to an int: 50 of 1000
	/// gives 5, so level 1; 300 of 1000 gives 30, so level 3. The effect is shown only within 30
	/// units of Players[0].
	/// </summary>
	public void HitEffect(int tDamage)
	{
		if (tDamage < 1)
		{
			return;
		}
		int effectLevel;
		if ((int)((float)tDamage / (float)this.MonsterInfo.mLifeInfo[0] * 100f) <= 10f)
		{
			effectLevel = 1;
		}
		else if ((int)((float)tDamage / (float)this.MonsterInfo.mLifeInfo[0] * 100f) <= 20f)
		{
			effectLevel = 1;
		}
		else
		{
			effectLevel = 3;
		}
		if (Vector3.Distance(this.GetCoord1(), InGameManager.Instance.Players[0].GetCoord1()) < 30f)
		{
			InGameManager.Instance.CREATE_EFFECT_OBJECT(11, effectLevel, this.ClientIndex, 3, this.ObjectIndex, this.UniqueNumber, this.MonsterInfo.mG_ACTION_INFO);
		}
	}

	/// <summary>
	/// Sort 1 searches 300 player slots, 2 searches 100 NPC slots, 3 searches 300 enemy slots and 4
	/// searches 100 item slots. A slot matches only when it is valid and both ObjectIndex and
	/// UniqueNumber agree. An unknown sort or no match returns tPostFront unchanged.
	/// </summary>
	public float GET_FRONT_ANGLE(float tPostFront, int tObjectSort, int tObjectServerIndex, int tObjectUniqueNumber)
	{
		int index = 0;
		Vector3 targetPos;
		Transform selfTransform = base.gameObject.transform;
		if (tObjectSort == 1)
		{
			index = 0;
			while (index < 300)
			{
				if (InGameManager.Instance.Players[index].mValidState)
				{
					if (tObjectServerIndex == InGameManager.Instance.Players[index].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Players[index].UniqueNumber)
					{
						break;
					}
				}
				index++;
			}
			if (index == 300)
			{
				return tPostFront;
			}
			targetPos = InGameManager.Instance.Players[index].GetCoord1();
		}
		else if (tObjectSort == 2)
		{
			index = 0;
			while (index < 100)
			{
				if (InGameManager.Instance.Npcs[index].mValidState)
				{
					if (tObjectServerIndex == InGameManager.Instance.Npcs[index].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Npcs[index].UniqueNumber)
					{
						break;
					}
				}
				index++;
			}
			if (index == 100)
			{
				return tPostFront;
			}
			targetPos = InGameManager.Instance.Npcs[index].GetCoord1();
		}
		else if (tObjectSort == 3)
		{
			index = 0;
			while (index < 300)
			{
				if (InGameManager.Instance.Enemys[index].mValidState)
				{
					if (tObjectServerIndex == InGameManager.Instance.Enemys[index].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Enemys[index].UniqueNumber)
					{
						break;
					}
				}
				index++;
			}
			if (index == 300)
			{
				return tPostFront;
			}
			targetPos = InGameManager.Instance.Enemys[index].GetCoord1();
		}
		else
		{
			if (tObjectSort != 4)
			{
				return tPostFront;
			}
			index = 0;
			while (index < 100)
			{
				if (InGameManager.Instance.Items[index].mValidState)
				{
					if (tObjectServerIndex == InGameManager.Instance.Items[index].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Items[index].UniqueNumber)
					{
						break;
					}
				}
				index++;
			}
			if (index == 100)
			{
				return tPostFront;
			}
			targetPos = InGameManager.Instance.Items[index].GetCoord1();
		}
		// Side effect: this GameObject's transform is moved to mCoord_1 and turned toward the
		// target, and the yaw is read back from it. A target directly along +x gives forward
		// (1,0,0), so the method returns 90.
		selfTransform.position = this.GetCoord1();
		// Equal x and z would give a zero direction, so the turn is skipped and the transform
		// keeps its previous yaw.
		if (targetPos.x != this.GetCoord1().x || targetPos.z != this.GetCoord1().z)
		{
			selfTransform.forward = (targetPos - this.GetCoord1()).normalized;
		}
		return selfTransform.eulerAngles.y;
	}

	/// <summary>
	/// Holds until the clip length has elapsed, then cross-fades to motion 2.
	/// </summary>
	private void A_001()
	{
		float length = this.mObject.GetComponent<Animation>().GetClip(this.MotionToString(this.MonsterInfo.mG_ACTION_INFO.mIndex)).length;
		if (this.TimeForMotion < length)
		{
			return;
		}
		this.MonsterInfo.mG_ACTION_INFO.mIndex = 2;
		this.PLAY_MOTION(true);
	}

	/// <summary>
	/// No per-tick work; motion 2 lasts until R_G_ACTION_INFO_OK brings a new action.
	/// </summary>
	private void A_002()
	{
	}

	/// <summary>
	/// Moves mCoord_1 toward mCoord_2 on x and z at mSpeed units per second, in steps of at most
	/// 1/30 s, and sets y from GET_Y_COORD after each step. With tTime 0.05 and speed 6, one full
	/// step moves 0.2 and the remaining ~0.0167 s moves ~0.1.
	/// </summary>
	private void A_003(float tTime)
	{
		float stepTime = 1f / 30f;
		float remainTime = tTime;
		for (;;)
		{
			if (remainTime <= stepTime)
			{
				// The direction is recomputed from the current position each step, so every step
				// heads straight at the target.
				Vector3 direction = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
				// Arriving snaps x and z to mCoord_2 and leaves the loop, which switches to motion
				// 2. If not yet arrived, the partial step moves and the method returns.
				if (direction.magnitude <= this.MonsterInfo.mG_ACTION_INFO.mSpeed * remainTime)
				{
					Vector3 arrivePos = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_2[0], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1], this.MonsterInfo.mG_ACTION_INFO.mCoord_2[2]);
					arrivePos.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(arrivePos.x, arrivePos.y, arrivePos.z);
					this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = arrivePos.x;
					this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = arrivePos.y;
					this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = arrivePos.z;
					break;
				}
				Vector3 currentPos = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
				Vector3 nextPos = currentPos + direction.normalized * this.MonsterInfo.mG_ACTION_INFO.mSpeed * remainTime;
				nextPos.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(nextPos.x, nextPos.y, nextPos.z);
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = nextPos.x;
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = nextPos.y;
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = nextPos.z;
				return;
			}
			Vector3 stepDirection = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
			if (stepDirection.magnitude <= this.MonsterInfo.mG_ACTION_INFO.mSpeed * stepTime)
			{
				Vector3 stepArrivePos = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_2[0], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1], this.MonsterInfo.mG_ACTION_INFO.mCoord_2[2]);
				stepArrivePos.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(stepArrivePos.x, stepArrivePos.y, stepArrivePos.z);
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = stepArrivePos.x;
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = stepArrivePos.y;
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = stepArrivePos.z;
				break;
			}
			Vector3 stepCurrentPos = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
			Vector3 stepNextPos = stepCurrentPos + stepDirection.normalized * this.MonsterInfo.mG_ACTION_INFO.mSpeed * stepTime;
			stepNextPos.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(stepNextPos.x, stepNextPos.y, stepNextPos.z);
			this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = stepNextPos.x;
			this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = stepNextPos.y;
			this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = stepNextPos.z;
			remainTime -= stepTime;
		}
		this.MonsterInfo.mG_ACTION_INFO.mIndex = 2;
		this.PLAY_MOTION(true);
	}

	/// <summary>
	/// Same stepped approach to mCoord_2 as A_003, including the switch to motion 2 on arrival.
	/// </summary>
	private void A_004(float tTime)
	{
		float stepTime = 1f / 30f;
		float remainTime = tTime;
		for (;;)
		{
			if (remainTime <= stepTime)
			{
				Vector3 direction = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
				if (direction.magnitude <= this.MonsterInfo.mG_ACTION_INFO.mSpeed * remainTime)
				{
					Vector3 arrivePos = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_2[0], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1], this.MonsterInfo.mG_ACTION_INFO.mCoord_2[2]);
					arrivePos.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(arrivePos.x, arrivePos.y, arrivePos.z);
					this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = arrivePos.x;
					this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = arrivePos.y;
					this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = arrivePos.z;
					break;
				}
				Vector3 currentPos = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
				Vector3 nextPos = currentPos + direction.normalized * this.MonsterInfo.mG_ACTION_INFO.mSpeed * remainTime;
				nextPos.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(nextPos.x, nextPos.y, nextPos.z);
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = nextPos.x;
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = nextPos.y;
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = nextPos.z;
				return;
			}
			Vector3 stepDirection = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
			if (stepDirection.magnitude <= this.MonsterInfo.mG_ACTION_INFO.mSpeed * stepTime)
			{
				Vector3 stepArrivePos = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_2[0], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1], this.MonsterInfo.mG_ACTION_INFO.mCoord_2[2]);
				stepArrivePos.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(stepArrivePos.x, stepArrivePos.y, stepArrivePos.z);
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = stepArrivePos.x;
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = stepArrivePos.y;
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = stepArrivePos.z;
				break;
			}
			Vector3 stepCurrentPos = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
			Vector3 stepNextPos = stepCurrentPos + stepDirection.normalized * this.MonsterInfo.mG_ACTION_INFO.mSpeed * stepTime;
			stepNextPos.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(stepNextPos.x, stepNextPos.y, stepNextPos.z);
			this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = stepNextPos.x;
			this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = stepNextPos.y;
			this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = stepNextPos.z;
			remainTime -= stepTime;
		}
		this.MonsterInfo.mG_ACTION_INFO.mIndex = 2;
		this.PLAY_MOTION(true);
	}

	/// <summary>
	/// While the clip plays, this faces the target each tick and tests hit frames. Frame f, counted
	/// at 30 per second, fires when TimeForMotion*30 is within f-1 to f+1. For example, f=15 fires
	/// between about 0.467 and 0.533 s, and frames below 1 are skipped.
	/// </summary>
	private void A_005()
	{
		float length = this.mObject.GetComponent<Animation>().GetClip(this.MotionToString(this.MonsterInfo.mG_ACTION_INFO.mIndex)).length;
		if (this.TimeForMotion < length)
		{
			this.MonsterInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.MonsterInfo.mG_ACTION_INFO.mFront, this.MonsterInfo.mG_ACTION_INFO.mTargetObjectSort, this.MonsterInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.MonsterInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (!this.mHIT_STATE)
			{
				int i;
				for (i = 0; i < S03_DATA_OBJECT.Instance.GetMonsterTotalHitNum(this.MonsterInfo.mIndex); i++)
				{
					if (S03_DATA_OBJECT.Instance.GetMonsterHitFrame(this.MonsterInfo.mIndex, i) >= 1f)
					{
						if (this.TimeForMotion * 30f >= S03_DATA_OBJECT.Instance.GetMonsterHitFrame(this.MonsterInfo.mIndex, i) - 1f)
						{
							if (this.TimeForMotion * 30f <= S03_DATA_OBJECT.Instance.GetMonsterHitFrame(this.MonsterInfo.mIndex, i) + 1f)
							{
								break;
							}
						}
					}
				}
				// Attack types 1 and 2 send T_HIT only when the target is Players[0]. Types 3 and
				// 4 spawn a bullet. Any other type sends T_HIT when Players[0] has mHideState 0
				// and is within the attack radius.
				if (i < S03_DATA_OBJECT.Instance.GetMonsterTotalHitNum(this.MonsterInfo.mIndex))
				{
					this.mHIT_STATE = true;
					if (S03_DATA_OBJECT.Instance.GetMonsterAttackType(this.MonsterInfo.mIndex) == 1 || S03_DATA_OBJECT.Instance.GetMonsterAttackType(this.MonsterInfo.mIndex) == 2)
					{
						if (this.MonsterInfo.mG_ACTION_INFO.mTargetObjectSort == 1 && this.MonsterInfo.mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Players[0].ObjectIndex && this.MonsterInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Players[0].UniqueNumber)
						{
							S02_NETWORK_OBJECT.Instance.T_HIT(2, InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[1], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2], 3, this.ObjectIndex, this.UniqueNumber, this.MonsterInfo.mG_ACTION_INFO.mIndex, this.MonsterInfo.mG_ACTION_INFO.mSkillIndex);
						}
					}
					else if (S03_DATA_OBJECT.Instance.GetMonsterAttackType(this.MonsterInfo.mIndex) == 3 || S03_DATA_OBJECT.Instance.GetMonsterAttackType(this.MonsterInfo.mIndex) == 4)
					{
						InGameManager.Instance.CREATE_BULLET_OBJECT(this.ClientIndex, 3, this.ObjectIndex, this.UniqueNumber, this.MonsterInfo.mG_ACTION_INFO);
					}
					else if (InGameManager.Instance.Players[0].AvatarInfo.mHideState == 0 && Vector3.Distance(InGameManager.Instance.Players[0].GetCoord1(), this.GetCoord1()) < S03_DATA_OBJECT.Instance.GetMonsterAttackRadius(this.MonsterInfo.mIndex))
					{
						S02_NETWORK_OBJECT.Instance.T_HIT(2, InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[1], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2], 3, this.ObjectIndex, this.UniqueNumber, this.MonsterInfo.mG_ACTION_INFO.mIndex, this.MonsterInfo.mG_ACTION_INFO.mSkillIndex);
					}
				}
			}
			else
			{
				// The latch clears only once the timer is outside every window, so a window
				// spanning several ticks still sends one hit.
				int i = 0;
				while (i < S03_DATA_OBJECT.Instance.GetMonsterTotalHitNum(this.MonsterInfo.mIndex))
				{
					if (S03_DATA_OBJECT.Instance.GetMonsterHitFrame(this.MonsterInfo.mIndex, i) >= 1f)
					{
						if (this.TimeForMotion * 30f >= S03_DATA_OBJECT.Instance.GetMonsterHitFrame(this.MonsterInfo.mIndex, i) - 1f)
						{
							if (this.TimeForMotion * 30f <= S03_DATA_OBJECT.Instance.GetMonsterHitFrame(this.MonsterInfo.mIndex, i) + 1f)
							{
								break;
							}
						}
					}
					i++;
				}
				if (i == S03_DATA_OBJECT.Instance.GetMonsterTotalHitNum(this.MonsterInfo.mIndex))
				{
					this.mHIT_STATE = false;
				}
			}
			return;
		}
		// Reached once the clip length has elapsed.
		this.MonsterInfo.mG_ACTION_INFO.mIndex = 2;
		this.PLAY_MOTION(true);
	}

	/// <summary>
	/// A decelerating slide toward mCoord_2. mSpeed drops by mSkillIndex per second before each
	/// step's move: speed 10 with mSkillIndex 20 over 1/30 s becomes ~9.33 and moves ~0.31. When
	/// speed reaches 0 it is clamped there and the method returns.
	/// </summary>
	private void A_006(float tTime)
	{
		float stepTime = 1f / 30f;
		float remainTime = tTime;
		// While speed is positive, every path through the loop returns. The clip-length check
		// below runs only on ticks that start with speed at or below 0.
		if (this.MonsterInfo.mG_ACTION_INFO.mSpeed > 0f)
		{
			for (;;)
			{
				if (remainTime <= stepTime)
				{
					this.MonsterInfo.mG_ACTION_INFO.mSpeed -= this.MonsterInfo.mG_ACTION_INFO.mSkillIndex * remainTime;
					if (this.MonsterInfo.mG_ACTION_INFO.mSpeed <= 0f)
					{
						this.MonsterInfo.mG_ACTION_INFO.mSpeed = 0f;
						return;
					}
					Vector3 direction = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 currentPos = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 nextPos = currentPos + direction.normalized * this.MonsterInfo.mG_ACTION_INFO.mSpeed * remainTime;
					nextPos.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(nextPos.x, nextPos.y, nextPos.z);
					this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = nextPos.x;
					this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = nextPos.y;
					this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = nextPos.z;
					return;
				}
				this.MonsterInfo.mG_ACTION_INFO.mSpeed -= this.MonsterInfo.mG_ACTION_INFO.mSkillIndex * stepTime;
				if (this.MonsterInfo.mG_ACTION_INFO.mSpeed <= 0f)
				{
					this.MonsterInfo.mG_ACTION_INFO.mSpeed = 0f;
					return;
				}
				Vector3 stepDirection = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
				Vector3 stepCurrentPos = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
				Vector3 stepNextPos = stepCurrentPos + stepDirection.normalized * this.MonsterInfo.mG_ACTION_INFO.mSpeed * stepTime;
				stepNextPos.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(stepNextPos.x, stepNextPos.y, stepNextPos.z);
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = stepNextPos.x;
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = stepNextPos.y;
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = stepNextPos.z;
				remainTime -= stepTime;
			}
		}
		float length = this.mObject.GetComponent<Animation>().GetClip(this.MotionToString(this.MonsterInfo.mG_ACTION_INFO.mIndex)).length;
		if (this.TimeForMotion < length)
		{
			return;
		}
		this.MonsterInfo.mG_ACTION_INFO.mIndex = 2;
		this.PLAY_MOTION(true);
	}

	/// <summary>
	/// Same deceleration as A_006, but this has no clip-length transition. The action stays 7 until
	/// a new action record arrives.
	/// </summary>
	private void A_007(float tTime)
	{
		float stepTime = 1f / 30f;
		float remainTime = tTime;
		if (this.MonsterInfo.mG_ACTION_INFO.mSpeed > 0f)
		{
			for (;;)
			{
				if (remainTime <= stepTime)
				{
					this.MonsterInfo.mG_ACTION_INFO.mSpeed -= this.MonsterInfo.mG_ACTION_INFO.mSkillIndex * remainTime;
					if (this.MonsterInfo.mG_ACTION_INFO.mSpeed <= 0f)
					{
						this.MonsterInfo.mG_ACTION_INFO.mSpeed = 0f;
						return;
					}
					Vector3 direction = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 currentPos = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 nextPos = currentPos + direction.normalized * this.MonsterInfo.mG_ACTION_INFO.mSpeed * remainTime;
					nextPos.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(nextPos.x, nextPos.y, nextPos.z);
					this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = nextPos.x;
					this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = nextPos.y;
					this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = nextPos.z;
					return;
				}
				this.MonsterInfo.mG_ACTION_INFO.mSpeed -= this.MonsterInfo.mG_ACTION_INFO.mSkillIndex * stepTime;
				if (this.MonsterInfo.mG_ACTION_INFO.mSpeed <= 0f)
				{
					this.MonsterInfo.mG_ACTION_INFO.mSpeed = 0f;
					return;
				}
				Vector3 stepDirection = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
				Vector3 stepCurrentPos = new Vector3(this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1], this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
				Vector3 stepNextPos = stepCurrentPos + stepDirection.normalized * this.MonsterInfo.mG_ACTION_INFO.mSpeed * stepTime;
				stepNextPos.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(stepNextPos.x, stepNextPos.y, stepNextPos.z);
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = stepNextPos.x;
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = stepNextPos.y;
				this.MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = stepNextPos.z;
				remainTime -= stepTime;
			}
		}
	}

	/// <summary>
	/// Skill counterpart of A_005. It uses the single skill hit frame, and the loop runs
	/// GetMonsterHaveSkillState times, so a count of 0 never fires. The hit needs only mHideState 0
	/// on Players[0] and distance within the attack radius.
	/// </summary>
	private void A_008(float tTime)
	{
		float length = this.mObject.GetComponent<Animation>().GetClip(this.MotionToString(this.MonsterInfo.mG_ACTION_INFO.mIndex)).length;
		if (this.TimeForMotion < length)
		{
			this.MonsterInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.MonsterInfo.mG_ACTION_INFO.mFront, this.MonsterInfo.mG_ACTION_INFO.mTargetObjectSort, this.MonsterInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.MonsterInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (!this.mHIT_STATE)
			{
				int i;
				for (i = 0; i < S03_DATA_OBJECT.Instance.GetMonsterHaveSkillState(this.MonsterInfo.mIndex); i++)
				{
					if (S03_DATA_OBJECT.Instance.GetMonsterSkillHitFrame(this.MonsterInfo.mIndex) >= 1f)
					{
						if (this.TimeForMotion * 30f >= S03_DATA_OBJECT.Instance.GetMonsterSkillHitFrame(this.MonsterInfo.mIndex) - 1f)
						{
							if (this.TimeForMotion * 30f <= S03_DATA_OBJECT.Instance.GetMonsterSkillHitFrame(this.MonsterInfo.mIndex) + 1f)
							{
								break;
							}
						}
					}
				}
				if (i < S03_DATA_OBJECT.Instance.GetMonsterHaveSkillState(this.MonsterInfo.mIndex))
				{
					this.mHIT_STATE = true;
					if (InGameManager.Instance.Players[0].AvatarInfo.mHideState == 0 && Vector3.Distance(InGameManager.Instance.Players[0].GetCoord1(), this.GetCoord1()) < S03_DATA_OBJECT.Instance.GetMonsterAttackRadius(this.MonsterInfo.mIndex))
					{
						S02_NETWORK_OBJECT.Instance.T_HIT(2, InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[1], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2], 3, this.ObjectIndex, this.UniqueNumber, this.MonsterInfo.mG_ACTION_INFO.mIndex, this.MonsterInfo.mG_ACTION_INFO.mSkillIndex);
					}
				}
			}
			else
			{
				// Clears the latch once the timer is outside the skill window, as in A_005.
				int i = 0;
				while (i < S03_DATA_OBJECT.Instance.GetMonsterHaveSkillState(this.MonsterInfo.mIndex))
				{
					if (S03_DATA_OBJECT.Instance.GetMonsterSkillHitFrame(this.MonsterInfo.mIndex) >= 1f)
					{
						if (this.TimeForMotion * 30f >= S03_DATA_OBJECT.Instance.GetMonsterSkillHitFrame(this.MonsterInfo.mIndex) - 1f)
						{
							if (this.TimeForMotion * 30f <= S03_DATA_OBJECT.Instance.GetMonsterSkillHitFrame(this.MonsterInfo.mIndex) + 1f)
							{
								break;
							}
						}
					}
					i++;
				}
				if (i == S03_DATA_OBJECT.Instance.GetMonsterHaveSkillState(this.MonsterInfo.mIndex))
				{
					this.mHIT_STATE = false;
				}
			}
			return;
		}
		// Reached once the clip length has elapsed.
		this.MonsterInfo.mG_ACTION_INFO.mIndex = 2;
		this.PLAY_MOTION(true);
	}

	/// <summary>
	/// No per-tick work for this action.
	/// </summary>
	private void A_009()
	{
	}

	/// <summary>
	/// Stores the flag for later Set calls and applies it at once when a model exists.
	/// </summary>
	public void ResetShadowCastState(bool shadowCastState)
	{
		this.shadowState = shadowCastState;
		if (null != this.mObject)
		{
			this.setShadowState();
		}
	}

	/// <summary>
	/// Every SkinnedMeshRenderer under the model casts shadows according to shadowState and never
	/// receives them.
	/// </summary>
	private void setShadowState()
	{
		SkinnedMeshRenderer[] componentsInChildren = this.mObject.transform.GetComponentsInChildren<SkinnedMeshRenderer>();
		if (componentsInChildren == null)
		{
			return;
		}
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (this.shadowState)
			{
				componentsInChildren[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
			}
			else
			{
				componentsInChildren[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			}
			componentsInChildren[i].receiveShadows = false;
		}
	}

	/// <summary>
	/// Checks run in order: no bar or not valid returns, dead hides, a visible bar updates its
	/// ratio and may hide by distance or timer, then targeting Players[0] places and shows it.
	/// </summary>
	private void update_UIInfo_ActiveState()
	{
		if (!this.mValidState)
		{
			return;
		}
		if (this.uiInfo == null || null == this.uiInfo.UIObj)
		{
			return;
		}
		if (this.MonsterInfo.mLifeInfo[1] <= 0f)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.uiInfo.UIObj);
			return;
		}
		if (this.uiInfo.UIObj.activeSelf)
		{
			// E.g. mLifeInfo 250 of 1000 sets the slider to 0.25.
			this.uiInfo.HpRoot.value = this.MonsterInfo.mLifeInfo[1] * 1f / (this.MonsterInfo.mLifeInfo[0] * 1f);
			float distance = Vector3.Distance(InGameManager.Instance.Players[0].transform.localPosition, base.transform.localPosition);
			// Distance compares the localPosition of Players[0] and this transform; with radius 2
			// the bar hides beyond 6 units.
			if (distance > this.GetObjectRadius() * 3f)
			{
				this.disableUIInfoMaxT = 0f;
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.uiInfo.UIObj);
			}
			else
			{
				// Uses Time.deltaTime scaled by GLOBAL_DELTA_T, not the tTime passed to Logic.
				this.disableUIInfoMaxT += Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
				if (this.disableUIInfoMaxT >= 3f)
				{
					this.disableUIInfoMaxT = 0f;
					UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.uiInfo.UIObj);
				}
			}
		}
		// This block runs after the hide checks above. While the monster targets Players[0], a bar
		// hidden earlier in the same tick is shown again with its timer reset.
		if (this.MonsterInfo.mG_ACTION_INFO.mTargetObjectSort == 1 && this.MonsterInfo.mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Players[0].ObjectIndex && this.MonsterInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Players[0].UniqueNumber)
		{
			// Projects a point at half the object height through the world camera to viewport
			// space, then into the UI camera's world space.
			Vector3 viewportPos = this.worldCam.WorldToViewportPoint(new Vector3(base.transform.localPosition.x, base.transform.localPosition.y + this.GetObjectHeight() / 2f, base.transform.localPosition.z));
			Vector3 uiPos = this.uiCam.ViewportToWorldPoint(viewportPos);
			uiPos.z = 0f;
			if (uiPos.z >= 0f)
			{
				// z is forced to 0 before the test, and the bar is offset by -0.15 on x and -0.1
				// on y from the projected point.
				this.uiInfo.UIObj.transform.position = new Vector3(uiPos.x - 0.15f, uiPos.y - 0.1f, uiPos.z);
				if (!this.uiInfo.UIObj.activeSelf)
				{
					this.disableUIInfoMaxT = 0f;
					UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.uiInfo.UIObj);
				}
			}
			else
			{
				this.disableUIInfoMaxT = 0f;
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.uiInfo.UIObj);
			}
		}
	}

	/// <summary>
	/// E.g. 3 gives "A_003"; this name is the clip key used by GetClip, AddClip, Play and
	/// CrossFade.
	/// </summary>
	private string MotionToString(int MotionIndex)
	{
		return string.Format("A_{0:D3}", MotionIndex);
	}

	/// <summary>
	/// Checks clips A_001 to A_009. For each one present, it reports the 3D number with the current
	/// action index, not the loop index, so that pair is reported once per loaded clip every tick.
	/// </summary>
	private void HAVE_ANIM_OBJECT()
	{
		if (this.mObject == null)
		{
			return;
		}
		for (int i = 0; i < 9; i++)
		{
			if (this.mObject.GetComponent<Animation>().GetClip(this.MotionToString(i + 1)) != null)
			{
				S03_DATA_OBJECT.Instance.USE_MONSTER_MOTION_OBJECT(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(this.MonsterInfo.mIndex), this.MonsterInfo.mG_ACTION_INFO.mIndex);
			}
		}
	}
}
