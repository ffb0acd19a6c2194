/*
 * Drives one homing projectile from launch to cleanup. Initialize must run first because it
 * creates mG_ACTION_INFO, which Set then fills from the shooter's action; Set places the shot in
 * front of the shooter, picks its speed, attaches a flight effect and enters state 1 (player shot)
 * or 2 (other shooter). Each Logic call finds the target again by server index and unique number
 * and steps the stored position toward it. When the shot hits, times out, loses its target or, for
 * player shots, is blocked, Logic swaps in an end effect and moves to state 3 or 4. Three seconds
 * later it clears mValidState; Off tears down at any time.
 */
using UnityEngine;

public class BulletObject : MonoBehaviour 
{
  /// <summary>
  /// Set makes this true. Logic clears it three seconds into state 3 or 4, or at once in any other
  /// state. While false, both index lookups return -1.
  /// </summary>
  public bool mValidState;

  /// <summary>
  /// A value of 1 selects the Players branches everywhere. Set treats any other value as an Enemys
  /// slot, but GetMasterClientIndex only searches Enemys when the value is 3.
  /// </summary>
  public int mMasterObjectSort;
  public int mMasterObjectServerIndex;
  public int mMasterObjectUniqueNumber;
  /// <summary>
  /// For a player shooter this holds mTribe[0] and Info_2 holds mGender, which together choose the
  /// character effect folder. For other shooters it holds MonsterInfo.mIndex, which is used to look
  /// up monster radius, height, bullet speed and effect data.
  /// </summary>
  public int mMasterObjectInfo_1;
  public int mMasterObjectInfo_2;

  /// <summary>
  /// 0 after Initialize or Off, 1 while a player shot flies, 2 while another shooter's shot flies,
  /// and 3 or 4 while the matching end effect plays.
  /// </summary>
  public int mState;
  public G_ACTION_INFO mG_ACTION_INFO;

  /// <summary>
  /// Seconds accumulated by Logic. It restarts at zero in Set and on each entry to an end state, so
  /// both the 3-second flight timeout and the 3-second end linger count from those points.
  /// </summary>
  public float TimeForMotion;

  /// <summary>
  /// The effect instance parented under this bullet. It is destroyed and replaced on every state
  /// change and destroyed in Off.
  /// </summary>
  GameObject mObject;

  public bool Initialize()
	{
	  mValidState = false;

	  mMasterObjectSort = 0;
	  mMasterObjectServerIndex = 0;
	  mMasterObjectUniqueNumber = 0;
	  mMasterObjectInfo_1 = 0;
	  mMasterObjectInfo_2 = 0;

	  mState = 0;
	  mG_ACTION_INFO = new G_ACTION_INFO();
	  mG_ACTION_INFO.Initialize();

	  TimeForMotion = 0.0f;

	  mObject = null;
	  
		return true;
	}

	/// <summary>
	/// tMasterClientIndex is a slot index into Players or Enemys, used only here. The stored server
	/// index and unique number are what later lookups match against.
	/// </summary>
	public void Set(int tMasterClientIndex, int tMasterObjectSort, int tMasterObjectServerIndex, int tMasterObjectUniqueNumber, G_ACTION_INFO tG_ACTION_INFO)
	{
	  mValidState = true;

	  mMasterObjectSort = tMasterObjectSort;
	  mMasterObjectServerIndex = tMasterObjectServerIndex;
	  mMasterObjectUniqueNumber = tMasterObjectUniqueNumber;
	  if(tMasterObjectSort == 1)
		{
		  mMasterObjectInfo_1 = InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mTribe[0];
		  mMasterObjectInfo_2 = InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mGender;
		}
	  else
		{
		  mMasterObjectInfo_1 = InGameManager.Instance.Enemys[tMasterClientIndex].MonsterInfo.mIndex;
		  mMasterObjectInfo_2 = 0;
		}

	  if(tMasterObjectSort == 1)
		mState = 1;
	  else
		mState = 2;
	  mG_ACTION_INFO.Assign(tG_ACTION_INFO);
	  // mFront is a yaw in degrees turned into a horizontal unit vector, so 0 gives (0,0,1) and 90
	  // gives (1,0,0).
	  Vector3 jVector = new Vector3(Mathf.Sin(tG_ACTION_INFO.mFront*Mathf.Deg2Rad), 0, Mathf.Cos(tG_ACTION_INFO.mFront*Mathf.Deg2Rad));
	  Vector3 jVector2;
	  Vector3 jVector3;
	  if(tMasterObjectSort == 1)
		{
		  jVector2 = new Vector3(tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2]);
		  // The spawn point sits 0.25 beyond the shooter's radius along its facing. For example,
		  // origin (10,0,5), mFront 90, radius 0.5 and height 2 give (10.75, 1.4, 5), at 70% of
		  // the shooter's height.
		  jVector3 = jVector2 + jVector.normalized*(InGameManager.Instance.Players[tMasterClientIndex].GetObjectRadius()+0.25f);
		  mG_ACTION_INFO.mCoord_1[0] = jVector3.x;
		  mG_ACTION_INFO.mCoord_1[1] = jVector3.y + InGameManager.Instance.Players[tMasterClientIndex].GetObjectHeight()*0.70f;
		  mG_ACTION_INFO.mCoord_1[2] = jVector3.z;
		}
	  else
		{
		  jVector2 = new Vector3(tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2]);
		  jVector3 = jVector2 + jVector.normalized*(S03_DATA_OBJECT.Instance.GetMonsterObjectRadius(mMasterObjectInfo_1)+0.25f);
		  mG_ACTION_INFO.mCoord_1[0] = jVector3.x;
		  mG_ACTION_INFO.mCoord_1[1] = jVector3.y + S03_DATA_OBJECT.Instance.GetMonsterObjectHeight(mMasterObjectInfo_1)*0.70f;
		  mG_ACTION_INFO.mCoord_1[2] = jVector3.z;
		}

	  mG_ACTION_INFO.mCoord_2[0] = 0.0f;
	  mG_ACTION_INFO.mCoord_2[1] = 0.0f;
	  mG_ACTION_INFO.mCoord_2[2] = 0.0f;

	  // Speed is in units per second because Logic multiplies it by the frame time. A player shot
	  // at 22.5 moves 0.45 per 0.02 s frame.
	  if(tMasterObjectSort == 1)
		mG_ACTION_INFO.mSpeed = 22.5f;
	  else
		mG_ACTION_INFO.mSpeed = S03_DATA_OBJECT.Instance.GetMonsterBulletObjectSpeed(mMasterObjectInfo_1)*0.75f;

	  // This target identity is what GetTargetClientIndex matches each frame, so the shot keeps
	  // homing on the same object even if its slot index changes.
	  mG_ACTION_INFO.mSkillIndex = tG_ACTION_INFO.mSkillIndex;
	  mG_ACTION_INFO.mTargetObjectSort = tG_ACTION_INFO.mTargetObjectSort;
	  mG_ACTION_INFO.mTargetObjectServerIndex = tG_ACTION_INFO.mTargetObjectServerIndex;
	  mG_ACTION_INFO.mTargetObjectUniqueNumber = tG_ACTION_INFO.mTargetObjectUniqueNumber;

	  TimeForMotion = 0.0f;
	  if(tMasterObjectSort == 1)
		{
		  // Any exception while loading or spawning the effect is swallowed. The bullet then flies
		  // with mObject null and still runs its hit logic.
		  try
			{
			 if(AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
			   mObject = AssetLoad.CreateCharacterEffectLoad(mMasterObjectInfo_1, mMasterObjectInfo_2, 36);
			 else
			   mObject = Instantiate(Resources.Load(string.Format("11_EFFECT/C_{0:D3}_{1:D3}/036", mMasterObjectInfo_1, mMasterObjectInfo_2))) as GameObject;
			 if(mObject != null)
			   {
				 // Effects are parented with an identity local transform, so moving this bullet's
				 // transform in Logic carries the effect along.
				 mObject.name = "OBJECT";
				 mObject.transform.parent = transform;
				 mObject.transform.localPosition = Vector3.zero;
				 mObject.transform.localRotation = Quaternion.identity;
				 mObject.transform.localScale = Vector3.one;
			   }
			}
		  catch (System.Exception)
			{
			}
		}
	  else
		{
		  try
			{
			 if(AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
			   mObject = AssetLoad.CreateMonsterBulletEffectLoad(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(mMasterObjectInfo_1), tG_ACTION_INFO.mIndex);
			 else
			   {
				 string st = string.Format("11_EFFECT/08_MONSTER/M_{0:D3}/FX/M_{0:D3}_{1:D3}_fx", S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(mMasterObjectInfo_1), tG_ACTION_INFO.mIndex);
				 mObject = Instantiate(Resources.Load(st)) as GameObject;
				 if(null == mObject)
				   mObject = Instantiate(Resources.Load("11_EFFECT/C_001_001/036")) as GameObject;
			   }
			 if(mObject != null)
			   {
				 mObject.name = "OBJECT";
				 mObject.transform.parent = transform;
				 mObject.transform.localPosition = Vector3.zero;
				 mObject.transform.localRotation = Quaternion.identity;
				 mObject.transform.localScale = Vector3.one;
			   }
			}
		  catch (System.Exception)
			{
			}
		}
	}

  /// <summary>
  /// Returns the bullet to state 0 and destroys its effect; mG_ACTION_INFO keeps its last values. A
  /// later Logic call in state 0 falls to the default case and only clears mValidState.
  /// </summary>
  public void Off()
	{
	  mValidState = false;

	  mMasterObjectSort = 0;
	  mMasterObjectServerIndex = 0;
	  mMasterObjectUniqueNumber = 0;
	  mMasterObjectInfo_1 = 0;
	  mMasterObjectInfo_2 = 0;

	  mState = 0;

	  TimeForMotion = 0.0f;

	  if(mObject != null)
		{
		  Destroy(mObject);
		  mObject = null;
		}
	}

  /// <summary>
  /// Returns the current Players or Enemys slot of the shooter, found by linear scan, or -1 if the
  /// bullet is invalid, the shooter is gone, or the sort is neither 1 nor 3.
  /// </summary>
  public int GetMasterClientIndex()
	{
	  int i;
	  
	  if(mValidState == false)
		return -1;

	  if(mMasterObjectSort == 1)
		{
		  i = 0;
		  while(i < 300)
			{
			  if(InGameManager.Instance.Players[i].mValidState == false)
				{
				  ++i;
				  continue;
				}
			  // Both the server index and the unique number must match, so a slot whose server
			  // index now belongs to a different object is not taken for the shooter.
			  if(mMasterObjectServerIndex == InGameManager.Instance.Players[i].ObjectIndex && mMasterObjectUniqueNumber == InGameManager.Instance.Players[i].UniqueNumber)
				break;
			  ++i;
			}
		  if(i == 300)
			return -1;
		  return i;
		}
	  else if(mMasterObjectSort == 3)
		{
		  i = 0;
		  while(i < 300)
			{
			  if(InGameManager.Instance.Enemys[i].mValidState == false)
				{
				  ++i;
				  continue;
				}
			  if(mMasterObjectServerIndex == InGameManager.Instance.Enemys[i].ObjectIndex && mMasterObjectUniqueNumber == InGameManager.Instance.Enemys[i].UniqueNumber)
				break;
			  ++i;
			}
		  if(i == 300)
			return -1;
		  return i;
		}

	  return -1;
	}

  /// <summary>
  /// Same scan as GetMasterClientIndex, but for the target. It searches 300 Players, 100 Npcs or
  /// 300 Enemys slots, chosen by mTargetObjectSort, and returns -1 for any other sort.
  /// </summary>
  public int GetTargetClientIndex()
	{
	  int i;
	  
	  if(mValidState == false)
		return -1;

	  if(mG_ACTION_INFO.mTargetObjectSort == 1)
		{
		  i = 0;
		  while(i < 300)
			{
			  if(InGameManager.Instance.Players[i].mValidState == false)
				{
				  ++i;
				  continue;
				}
			  if(mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Players[i].ObjectIndex && mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Players[i].UniqueNumber)
				break;
			  ++i;
			}
		  if(i == 300)
			return -1;
		  return i;
		}
	  else if(mG_ACTION_INFO.mTargetObjectSort == 2)
		{
		  i = 0;
		  while(i < 100)
			{
			  if(InGameManager.Instance.Npcs[i].mValidState == false)
				{
				  ++i;
				  continue;
				}
			  if(mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Npcs[i].ObjectIndex && mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Npcs[i].UniqueNumber)
				break;
			  ++i;
			}
		  if(i == 100)
			return -1;
		  return i;
		}
	  else if(mG_ACTION_INFO.mTargetObjectSort == 3)
		{
		  i = 0;
		  while(i < 300)
			{
			  if(InGameManager.Instance.Enemys[i].mValidState == false)
				{
				  ++i;
				  continue;
				}
			  if(mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Enemys[i].ObjectIndex && mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Enemys[i].UniqueNumber)
				break;
			  ++i;
			}
		  if(i == 300)
			return -1;
		  return i;
		}

	  return -1;
	}

	/// <summary>
	/// tTime is the elapsed frame time in seconds. It both advances TimeForMotion and scales the
	/// step length, so the flight speed stays the same at different frame rates.
	/// </summary>
	public void Logic(float tTime)
	{
	  int i;
	  Vector3 jVector;
	  Vector3 jVector2;
	  float tRadius;

	  TimeForMotion += tTime;

	  switch(mState)
		{
		case 1:
		  // The target is looked up again on every call because it can leave or become invalid
		  // mid-flight. In that case the shot ends where it is.
		  i = GetTargetClientIndex();
		  if(i == -1)
			{
			  mState = 3;
			  TimeForMotion = 0.0f;
			  if(mObject != null)
				{
				  Destroy(mObject);
				  mObject = null;
				}
			  try
				{
				 if(AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
				   mObject = AssetLoad.CreateCharacterEffectLoad(mMasterObjectInfo_1, mMasterObjectInfo_2, 37);
				 else
				   mObject = Instantiate(Resources.Load(string.Format("11_EFFECT/C_{0:D3}_{1:D3}/037", mMasterObjectInfo_1, mMasterObjectInfo_2))) as GameObject;
				 if(mObject != null)
				   {
					 mObject.name = "OBJECT";
					 mObject.transform.parent = transform;
					 mObject.transform.localPosition = Vector3.zero;
					 mObject.transform.localRotation = Quaternion.identity;
					 mObject.transform.localScale = Vector3.one;
				   }
				}
			  catch (System.Exception)
				{
				}
			  break;
			}
		  // A shot still flying 3 s after Set ends even if it never reached its target.
		  if(TimeForMotion > 3.0f)
			{
			  mState = 3;
			  TimeForMotion = 0.0f;
			  if(mObject != null)
				{
				  Destroy(mObject);
				  mObject = null;
				}
			  try
				{
				 if(AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
				   mObject = AssetLoad.CreateCharacterEffectLoad(mMasterObjectInfo_1, mMasterObjectInfo_2, 37);
				 else
				   mObject = Instantiate(Resources.Load(string.Format("11_EFFECT/C_{0:D3}_{1:D3}/037", mMasterObjectInfo_1, mMasterObjectInfo_2))) as GameObject;
				 if(mObject != null)
				   {
					 mObject.name = "OBJECT";
					 mObject.transform.parent = transform;
					 mObject.transform.localPosition = Vector3.zero;
					 mObject.transform.localRotation = Quaternion.identity;
					 mObject.transform.localScale = Vector3.one;
				   }
				}
			  catch (System.Exception)
				{
				}
			  break;
			}
		  // mCoord_1 holds the bullet position computed by the previous call.
		  jVector = new Vector3(mG_ACTION_INFO.mCoord_1[0], mG_ACTION_INFO.mCoord_1[1], mG_ACTION_INFO.mCoord_1[2]);
		  if(mG_ACTION_INFO.mTargetObjectSort == 1)
			{
			  // The shot aims at 70% of the target's height, matching the spawn height used in
			  // Set.
			  jVector2 = InGameManager.Instance.Players[i].GetCoord1();
			  jVector2.y += InGameManager.Instance.Players[i].GetObjectHeight()*0.70f;
			  tRadius = InGameManager.Instance.Players[i].GetObjectRadius();
			}
		  else if(mG_ACTION_INFO.mTargetObjectSort == 2)
			{
			  jVector2 = InGameManager.Instance.Npcs[i].GetCoord1();
			  jVector2.y += InGameManager.Instance.Npcs[i].GetObjectHeight()*0.70f;
			  tRadius = InGameManager.Instance.Npcs[i].GetObjectRadius();
			}
		  else
			{
			  // Only sort 3 can reach this branch, because any other sort made i equal -1 above.
			  jVector2 = InGameManager.Instance.Enemys[i].GetCoord1();
			  jVector2.y += InGameManager.Instance.Enemys[i].GetObjectHeight()*0.70f;
			  tRadius = InGameManager.Instance.Enemys[i].GetObjectRadius();
			}
		  Transform jTransform = gameObject.transform;
		  // The transform is placed at the position before this frame's step, so the step computed
		  // below becomes visible on the next call.
		  jTransform.position = jVector;
		  // Facing changes only when the target is horizontally offset, so a target directly above
		  // or below keeps the previous yaw. The new yaw is written back to mFront in degrees.
		  if(jVector2.x != jVector.x || jVector2.z != jVector.z)
			{
			  jTransform.forward = (jVector2 - jVector).normalized;
			  mG_ACTION_INFO.mFront = jTransform.eulerAngles.y;
			}
		  Vector3 jVector4 = jVector2 - jVector;
		  // A hit happens when the gap to the target's surface is shorter than this frame's step.
		  // For example, distance 1.0, radius 0.6 and step 0.45 give 0.4 < 0.45, a hit.
		  if(jVector4.magnitude - tRadius < mG_ACTION_INFO.mSpeed*tTime)
			{
			  // Only the client whose Players[0] fired the shot sends T_HIT. It passes
			  // Players[0]'s own position plus the target's identity, so each hit is reported by a
			  // single client.
			  if(mMasterObjectSort == 1 && mMasterObjectServerIndex ==  InGameManager.Instance.Players[0].ObjectIndex && mMasterObjectUniqueNumber ==  InGameManager.Instance.Players[0].UniqueNumber)
				S02_NETWORK_OBJECT.Instance.T_HIT(1, InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[1], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2], mG_ACTION_INFO.mTargetObjectSort, mG_ACTION_INFO.mTargetObjectServerIndex, mG_ACTION_INFO.mTargetObjectUniqueNumber, mG_ACTION_INFO.mIndex, mG_ACTION_INFO.mSkillIndex);
			  mState = 3;
			  TimeForMotion = 0.0f;
			  if(mObject != null)
				{
				  Destroy(mObject);
				  mObject = null;
				}
			  try
				{
				 if(AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
				   mObject = AssetLoad.CreateCharacterEffectLoad(mMasterObjectInfo_1, mMasterObjectInfo_2, 37);
				 else
				   mObject = Instantiate(Resources.Load(string.Format("11_EFFECT/C_{0:D3}_{1:D3}/037", mMasterObjectInfo_1, mMasterObjectInfo_2))) as GameObject;
				 if(mObject != null)
				   {
					 mObject.name = "OBJECT";
					 mObject.transform.parent = transform;
					 mObject.transform.localPosition = Vector3.zero;
					 mObject.transform.localRotation = Quaternion.identity;
					 mObject.transform.localScale = Vector3.one;
				   }
				}
			  catch (System.Exception)
				{
				}
			  break;
			}
		  // The step has length speed times tTime along the line to the aim point.
		  jVector4 = jVector4.normalized*(mG_ACTION_INFO.mSpeed*tTime);
		  jVector2 = jVector + jVector4;
		  // Player shots also stop when the step from the current to the next point is rejected by
		  // the bullet movement check with a 0.15 width.
		  if(S04_UTILITY_OBJECT.Instance.CHECK_MOVE_POSSIBLE_FOR_BULLET(jVector, jVector2, 0.15f) == false)
			{
			  mState = 3;
			  TimeForMotion = 0.0f;
			  if(mObject != null)
				{
				  Destroy(mObject);
				  mObject = null;
				}
			  try
				{
				 if(AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
				   mObject = AssetLoad.CreateCharacterEffectLoad(mMasterObjectInfo_1, mMasterObjectInfo_2, 37);
				 else
				   mObject = Instantiate(Resources.Load(string.Format("11_EFFECT/C_{0:D3}_{1:D3}/037", mMasterObjectInfo_1, mMasterObjectInfo_2))) as GameObject;
				 if(mObject != null)
				   {
					 mObject.name = "OBJECT";
					 mObject.transform.parent = transform;
					 mObject.transform.localPosition = Vector3.zero;
					 mObject.transform.localRotation = Quaternion.identity;
					 mObject.transform.localScale = Vector3.one;
				   }
				}
			  catch (System.Exception)
				{
				}
			  break;
			}
		  // The new position is only stored here; the transform picks it up at the start of the
		  // next call.
		  mG_ACTION_INFO.mCoord_1[0] = jVector2.x;
		  mG_ACTION_INFO.mCoord_1[1] = jVector2.y;
		  mG_ACTION_INFO.mCoord_1[2] = jVector2.z;
		  break;
		// Monster shots follow the same homing steps as case 1, but they end in state 4 with
		// monster effect files and skip the movement check.
		case 2:
		  i = GetTargetClientIndex();
		  if(i == -1)
			{
			  mState = 4;
			  TimeForMotion = 0.0f;
			  if(mObject != null)
				{
				  Destroy(mObject);
				  mObject = null;
				}
			  try
				{
				 if(AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
				   mObject = AssetLoad.CreateMonsterBulletEffectLoad(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(mMasterObjectInfo_1), mG_ACTION_INFO.mIndex);
				 else
				   {
					 string st = string.Format("11_EFFECT/08_MONSTER/M_{0:D3}/FX/M_{0:D3}_{1:D3}_01_fx", S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(mMasterObjectInfo_1), mG_ACTION_INFO.mIndex);
					 mObject = Instantiate(Resources.Load(st)) as GameObject;
					 if(null == mObject)
					   mObject = Instantiate(Resources.Load("11_EFFECT/C_001_001/037")) as GameObject;
				   }
				 if(mObject != null)
				   {
					 mObject.name = "OBJECT";
					 mObject.transform.parent = transform;
					 mObject.transform.localPosition = Vector3.zero;
					 mObject.transform.localRotation = Quaternion.identity;
					 mObject.transform.localScale = Vector3.one;
				   }
				}
			  catch (System.Exception)
				{
				}
			  break;
			}
		  if(TimeForMotion > 3.0f)
			{
			  mState = 4;
			  TimeForMotion = 0.0f;
			  if(mObject != null)
				{
				  Destroy(mObject);
				  mObject = null;
				}
			  try
				{
				 if(AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
				   mObject = AssetLoad.CreateMonsterBulletEffectLoad(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(mMasterObjectInfo_1), mG_ACTION_INFO.mIndex);
				 else
				   {
					 string st = string.Format("11_EFFECT/08_MONSTER/M_{0:D3}/FX/M_{0:D3}_{1:D3}_01_fx", S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(mMasterObjectInfo_1), mG_ACTION_INFO.mIndex);
					 mObject = Instantiate(Resources.Load(st)) as GameObject;
					 if(null == mObject)
					   mObject = Instantiate(Resources.Load("11_EFFECT/C_001_001/037")) as GameObject;
				   }
				 if(mObject != null)
				   {
					 mObject.name = "OBJECT";
					 mObject.transform.parent = transform;
					 mObject.transform.localPosition = Vector3.zero;
					 mObject.transform.localRotation = Quaternion.identity;
					 mObject.transform.localScale = Vector3.one;
				   }
				}
			  catch (System.Exception)
				{
				}
			  break;
			}
		  jVector = new Vector3(mG_ACTION_INFO.mCoord_1[0], mG_ACTION_INFO.mCoord_1[1], mG_ACTION_INFO.mCoord_1[2]);
		  if(mG_ACTION_INFO.mTargetObjectSort == 1)
			{
			  jVector2 = InGameManager.Instance.Players[i].GetCoord1();
			  jVector2.y += InGameManager.Instance.Players[i].GetObjectHeight()*0.70f;
			  tRadius = InGameManager.Instance.Players[i].GetObjectRadius();
			}
		  else if(mG_ACTION_INFO.mTargetObjectSort == 2)
			{
			  jVector2 = InGameManager.Instance.Npcs[i].GetCoord1();
			  jVector2.y += InGameManager.Instance.Npcs[i].GetObjectHeight()*0.70f;
			  tRadius = InGameManager.Instance.Npcs[i].GetObjectRadius();
			}
		  else
			{
			  jVector2 = InGameManager.Instance.Enemys[i].GetCoord1();
			  jVector2.y += InGameManager.Instance.Enemys[i].GetObjectHeight()*0.70f;
			  tRadius = InGameManager.Instance.Enemys[i].GetObjectRadius();
			}
		  jTransform = gameObject.transform;
		  jTransform.position = jVector;
		  if(jVector2.x != jVector.x || jVector2.z != jVector.z)
			{
			  jTransform.forward = (jVector2 - jVector).normalized;
			  mG_ACTION_INFO.mFront = jTransform.eulerAngles.y;
			}
		  jVector4 = jVector2 - jVector;
		  if(jVector4.magnitude - tRadius < mG_ACTION_INFO.mSpeed*tTime)
			{
			  // Here the report comes from the client whose Players[0] is the target, and it
			  // passes the shooter's identity instead of the target's.
			  if(mG_ACTION_INFO.mTargetObjectSort == 1 && mG_ACTION_INFO.mTargetObjectServerIndex ==  InGameManager.Instance.Players[0].ObjectIndex && mG_ACTION_INFO.mTargetObjectUniqueNumber ==  InGameManager.Instance.Players[0].UniqueNumber)
				S02_NETWORK_OBJECT.Instance.T_HIT(2, InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[1], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2], mMasterObjectSort, mMasterObjectServerIndex, mMasterObjectUniqueNumber, mG_ACTION_INFO.mIndex, mG_ACTION_INFO.mSkillIndex);
			  mState = 4;
			  TimeForMotion = 0.0f;
			  if(mObject != null)
				{
				  Destroy(mObject);
				  mObject = null;
				}
			  try
				{
				 // A hit uses the monster's damage effect, while timeouts and lost targets use its
				 // plain end effect.
				 if(AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
				   mObject = AssetLoad.CreateMonsterBulletDamageEffectLoad(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(mMasterObjectInfo_1), mG_ACTION_INFO.mIndex);
				 else
				   {
					 string st = string.Format("11_EFFECT/08_MONSTER/M_{0:D3}/FX/M_{0:D3}_{1:D3}_02_fx", S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(mMasterObjectInfo_1), mG_ACTION_INFO.mIndex);
					 mObject = Instantiate(Resources.Load(st)) as GameObject;
					 if(null == mObject)
					   mObject = Instantiate(Resources.Load("11_EFFECT/C_001_001/037")) as GameObject;
				   }
				 if(mObject != null)
				   {
					 mObject.name = "OBJECT";
					 mObject.transform.parent = transform;
					 mObject.transform.localPosition = Vector3.zero;
					 mObject.transform.localRotation = Quaternion.identity;
				   }
				}
			  catch (System.Exception)
				{
				}
			  break;
			}
		  jVector4 = jVector4.normalized*(mG_ACTION_INFO.mSpeed*tTime);
		  jVector2 = jVector + jVector4;
		  mG_ACTION_INFO.mCoord_1[0] = jVector2.x;
		  mG_ACTION_INFO.mCoord_1[1] = jVector2.y;
		  mG_ACTION_INFO.mCoord_1[2] = jVector2.z;
		  break;
		// States 3 and 4 only let the end effect play for 3 s before the bullet is marked invalid.
		case 3:
		  if(TimeForMotion < 3.0f)
			break;
		  mValidState = false;
		  break;
		case 4:
		  if(TimeForMotion < 3.0f)
			break;
		  mValidState = false;
		  break;
		// State 0 or any unknown state invalidates the bullet on the first call.
		default:
		  mValidState = false;
		  break;
		}
	}
}
