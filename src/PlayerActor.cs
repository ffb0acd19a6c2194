/*
 * Builds and tears down the in-world form of one player. Initialize prepares empty state. Set
 * fills it from an avatar record: it loads each equipment model as a child of this object, starts
 * the current motion and creates a name-label UI. Off releases the models and the label. Each
 * model loader frees its slot first, then loads by tribe, gender, part and model number, either
 * from the asset bundle or from Resources, and R_G_ACTION_INFO_OK applies later action updates to
 * the stored record and replays the motion. Initialize must run before Set, because Set writes
 * into the AvatarInfo and uiInfo objects that Initialize creates.
 */
using UnityEngine;

// 모든 Player(로컬 혹은 원격)에 적용되는 Actor=시전자
public partial class PlayerActor : MonoBehaviour {
	/// <summary>
	/// True between Set and Off; Initialize and Off both clear it.
	/// </summary>
	public bool mValidState;
	
	public int ClientIndex; // 클라이언트 인덱스
	public int ObjectIndex; // 오브젝트 인덱스
	public int UniqueNumber; // 유니크넘버
	public G_OBJECT_FOR_AVATAR AvatarInfo; // 오브젝트 아바타 정보
	
	public GameObject mHEAD; // 0.헤어
	public GameObject mFACE; // 1.얼굴
	public GameObject mBODY; // 2.상체
	public GameObject mFOOT; // 3.하체
	public GameObject mWEAPON; // 4.무기
	public GameObject mCAPE; // 5.망토
	public GameObject mDECO_1; // 6.꾸미기 한손
	public GameObject mDECO_2; // 7.꾸미기 양손
	public GameObject mCOSTUME; // 8.코스튬
	public GameObject mPET; // 9.펫
	public GameObject mANIMAL; // 10.동물

	public float TimeForMotion;

	bool mHIT_STATE; // 피격여부

	public float mT_COORD_TIME;

	public float mPostTimeForLifeCoolTime; // 리젠 대기 시간(피타임)

	public int mAttackObjectSort; // 공격하는 대상이 누구인지(GlobalObjectSort 값이다. Player, Monster, Static, Item 등이 온다.)
	public int mAttackObjectServerIndex; // 서버 인덱스
	public int mAttackObjectUniqueNumber; // 유니크 넘버

	public int mPickObjectSort; // 획득대상이 누구인지
	public int mPickObjectServerIndex; // 서버 인덱스
	public int mPickObjectUniqueNumber; // 유니크 넘버

	public float mJumpPresentSpeed;

	public Vector3 mAUTO_HUNT_POST_COORD;

	public MonsterUIInfo uiInfo; // 아바타 UI정보

	public bool shadowState;

	public bool isCoolTime; // 쿨타임 체크

	/// <summary>
	/// World position of the head model's first child, captured each time the head skin loads.
	/// </summary>
	private Vector3 hairPos;
	
	/// <summary>
	/// Both cameras are looked up by layer in Set and dropped in Off together with the label.
	/// </summary>
	private Camera worldCam;
	private Camera uiCam;

	/// <summary>
	/// Resets the three identifiers to -1, empties all eleven model slots and allocates fresh
	/// AvatarInfo and uiInfo objects; the shadow flag starts from the user option until Set decides
	/// it per client.
	/// </summary>
	public bool Initialize() {
		mValidState = false;

		ClientIndex = -1;
		ObjectIndex = -1;
		UniqueNumber = -1;
		AvatarInfo = new G_OBJECT_FOR_AVATAR();
		AvatarInfo.Initialize();

		mHEAD = null;
		mFACE = null;
		mBODY = null;
		mFOOT = null;
		mWEAPON = null;
		mCAPE = null;
		mDECO_1 = null;
		mDECO_2 = null;
		mCOSTUME = null;
		mPET = null;
		mANIMAL = null;

		uiInfo = new MonsterUIInfo();
		if (uiInfo == null) {
			return false;
		} else {
			uiInfo.UIObj = null;
		}

		shadowState = OptionData.Instance.OptionSetting.GetEnableShadow();

		return true;
	}

	/// <summary>
	/// Activates the actor for a client, object and unique-number triple. Assign has to come before
	/// LOAD_ALL_SKIN and the motion, because both read the copied AvatarInfo.
	/// </summary>
	public void Set(int tClientIndex, int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR, bool isNameLabelActive = true) {
		mValidState = true;

		// Only client index 0 follows the shadow option; any other index gets shadows off whatever
		// the option says.
		if (tClientIndex == 0) {
			shadowState = OptionData.Instance.OptionSetting.GetEnableShadow();
		} else {
			shadowState = false;
		}

		ClientIndex = tClientIndex;
		ObjectIndex = tObjectIndex;
		UniqueNumber = tUniqueNumber;

		AvatarInfo.Assign(tG_OBJECT_FOR_AVATAR);

		// Each loader frees its old model first, so calling Set again on a live actor replaces
		// models instead of stacking them.
		LOAD_ALL_SKIN();

		// Here the water check runs only when the incoming action index is 1. If the start
		// coordinate counts as water for this object's height, the index becomes 109 and a sound
		// plays, so both the motion and the effect check below see 109.
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 1) {			
			if (S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater(new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]), GetObjectHeight())) {
				AvatarInfo.mG_ACTION_INFO.mIndex = 109;
				S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)U01_SOUND_OBJECT.U01_BASE_402_SOUND_CHARACTER_BELL_GEM_01_Max30);
			}
		}

		// The same arguments R_G_ACTION_INFO_OK uses when the action index changes.
		PLAY_MOTION(false, true, true, true);
		
		// Keeps the action's first coordinate from activation time; the action updates in this
		// file do not change it.
		mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
		
		// After a water override the index is 109, so no attack-source effect is created for that
		// spawn.
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 1) {
			InGameManager.Instance.CREATE_EFFECT_OBJECT((int)G_E_OBJECT_SORT.G_OBJECT_SORT_EFFECT, 0, ClientIndex, (int)G_E_EFFECT_KIND_SORT.G_EES_ATTACK_SOURCE, ObjectIndex, UniqueNumber, AvatarInfo.mG_ACTION_INFO);
		}
		
		// Per-activation state starts at zero so attack and pick targets from an earlier Set/Off
		// cycle do not carry over.
		mPostTimeForLifeCoolTime = (float)0;
		
		mAttackObjectSort = 0;
		mAttackObjectServerIndex = 0;
		mAttackObjectUniqueNumber = 0;

		mPickObjectSort = 0;
		mPickObjectServerIndex = 0;
		mPickObjectUniqueNumber = 0;

		worldCam = NGUITools.FindCameraForLayer(0);
		uiCam = NGUITools.FindCameraForLayer(8);

		GameObject UI;
		// If neither source yields an object, the actor runs without a label and uiInfo.UIObj
		// stays null, which Off tolerates.
		if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true) {
			UI = AssetLoad.CreateUIPrefabLoad("MonsterHP");
		} else {
			UI = UnityEngine.Object.Instantiate(Resources.Load("UI_Prefab/MonsterHP") as GameObject) as GameObject;
		}

		if (null != UI) {
			UI.transform.parent = UIController.Instance.MonsterUIInfo;

			UI.gameObject.name = AvatarInfo.mAvatarName;
			UI.transform.localPosition = Vector3.zero;
			UI.transform.localRotation = Quaternion.identity;
			UI.transform.localScale = Vector3.one;
			
			uiInfo.UIObj = UI;
			// The prefab needs a UILabel on its first child for the name, and its second child is
			// hidden; a prefab with another child order breaks this setup.
			uiInfo.NameLabel = UI.transform.GetChild(0).GetComponent<UILabel>();
			uiInfo.NameLabel.text = AvatarInfo.mAvatarName;
			uiInfo.NameLabel.color = Color.white;
			UI.transform.GetChild(1).gameObject.SetActive (false);
			UI.transform.position = transform.localPosition;
			// isNameLabelActive defaults to true, so callers that omit it get a visible label.
			UI.SetActive(isNameLabelActive);
		}
	}

	/// <summary>
	/// Identifiers go back to -1 as in Initialize, and every model slot is destroyed. The
	/// AvatarInfo and uiInfo objects are kept, so a later Set can reuse them.
	/// </summary>
	public void Off() {
		mValidState = false;

		ClientIndex = -1;
		ObjectIndex = -1;
		UniqueNumber = -1;

		FREE_ALL_SKIN();

		// Nulling the reference after Destroy keeps a second Off call from destroying the label
		// again.
		if(uiInfo.UIObj != null)
		{
			Destroy(uiInfo.UIObj);
			uiInfo.UIObj = null;

			worldCam = null;
			uiCam = null;

		}
	}

	#region 아바타 스킨 관리
	/// <summary>
	/// Each loader frees its own slot before loading, so this can run on an actor that already has
	/// models.
	/// </summary>
	public void LOAD_ALL_SKIN() {
		LOAD_HEAD_SKIN();
		LOAD_FACE_SKIN();
		LOAD_BODY_SKIN();
		LOAD_FOOT_SKIN();
		LOAD_WEAPON_SKIN();
		LOAD_CAPE_SKIN();
		LOAD_DECO_1_SKIN();
		LOAD_DECO_2_SKIN();
		LOAD_COSTUME_SKIN();
		LOAD_PET_SKIN();
		LOAD_ANIMAL_SKIN();
	}

	public void FREE_ALL_SKIN() {
		FREE_HEAD_SKIN();
		FREE_FACE_SKIN();
		FREE_BODY_SKIN();
		FREE_FOOT_SKIN();
		FREE_WEAPON_SKIN();
		FREE_CAPE_SKIN();
		FREE_DECO_1_SKIN();
		FREE_DECO_2_SKIN();
		FREE_COSTUME_SKIN();
		FREE_PET_SKIN();
		FREE_ANIMAL_SKIN();
	}

	/// <summary>
	/// Head and face load unconditionally from AvatarInfo.mHead and mFace. Body, boots, weapon and
	/// cape instead turn their equipped item index into a 3D data number and skip the load when
	/// that number is 0.
	/// </summary>
	public void LOAD_HEAD_SKIN() {
		FREE_HEAD_SKIN();
		
		try {
			// Exceptions inside this try are caught and ignored; if instantiation throws, the slot
			// stays null because it was freed first.
			if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true) {
				mHEAD = AssetLoad.CreateCharacterSkinLoad (AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_HEAD, AvatarInfo.mHead);
			} else {
				// With tribe 1, gender 2, part 3 and model 15 the path is
				// 06_CHARACTER/C_001_002/SKIN/P_003/C_001_002_003_015; D3 pads to three digits but
				// does not shorten longer numbers.
				string tPath = string.Format("06_CHARACTER/C_{0:D3}_{1:D3}/SKIN/P_{2:D3}/C_{0:D3}_{1:D3}_{2:D3}_{3:D3}", AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_HEAD, AvatarInfo.mHead);
				mHEAD = Instantiate(Resources.Load<GameObject>(tPath)) as GameObject;
			}
			
			// Parenting and zeroing local position and rotation snaps the part onto this actor's
			// origin so it moves with the actor.
			if (mHEAD != null) {
				mHEAD.transform.parent = transform;
				mHEAD.transform.localPosition = Vector3.zero;
				mHEAD.transform.localRotation = Quaternion.identity;
				// Requires the head model to have a child. With none, the exception comes after
				// mHEAD is already set and parented, so the head remains but hairPos and its
				// shadow setting are not updated.
				hairPos = mHEAD.transform.GetChild(0).transform.position;
				setShadowState(mHEAD);
			}
		}catch(System.Exception e) { }
	}
	
	/// <summary>
	/// Unity defers Object.Destroy to the end of the frame, but nulling the field at once lets a
	/// load in the same call fill the slot again.
	/// </summary>
	public void FREE_HEAD_SKIN() {
		if (mHEAD != null) {
			Object.Destroy(mHEAD);
			mHEAD = null;
		}
	}
	
	public void LOAD_FACE_SKIN() {
		FREE_FACE_SKIN();
		
		try { 
			if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true) {
				mFACE = AssetLoad.CreateCharacterSkinLoad (AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_FACE, AvatarInfo.mFace);
			} else {
				string tPath = string.Format("06_CHARACTER/C_{0:D3}_{1:D3}/SKIN/P_{2:D3}/C_{0:D3}_{1:D3}_{2:D3}_{3:D3}", AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_FACE, AvatarInfo.mFace);
				mFACE = Instantiate(Resources.Load<GameObject>(tPath)) as GameObject;
			}
			
			if (mFACE != null) {
				mFACE.transform.parent = transform;
				mFACE.transform.localPosition = Vector3.zero;
				mFACE.transform.localRotation = Quaternion.identity;
				setShadowState(mFACE);
			}
		}catch(System.Exception e) { }
	}
	
	public void FREE_FACE_SKIN() {
		if (mFACE != null) {
			Object.Destroy(mFACE);
			mFACE = null;
		}
	}
	
	public void LOAD_BODY_SKIN() {
		FREE_BODY_SKIN();
		
		// A 3D data number of 0 means the clothes item has no model, so the slot is left empty
		// after the free.
		if(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_CLOTHES].mIndex) == 0) {
			return;
		}
		
		try {
			if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true) {
				mBODY = AssetLoad.CreateCharacterSkinLoad (AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_BODY, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_CLOTHES].mIndex));
			} else {
				string tPath = string.Format("06_CHARACTER/C_{0:D3}_{1:D3}/SKIN/P_{2:D3}/C_{0:D3}_{1:D3}_{2:D3}_{3:D3}", AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_BODY, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_CLOTHES].mIndex));
				mBODY = Instantiate(Resources.Load<GameObject>(tPath)) as GameObject;
			}
			
			if (mBODY != null) {
				mBODY.transform.parent = transform;
				mBODY.transform.localPosition = Vector3.zero;
				mBODY.transform.localRotation = Quaternion.identity;
				setShadowState(mBODY);
			}
		}catch(System.Exception e) { }
	}
	
	public void FREE_BODY_SKIN() {
		if (mBODY != null) {
			Object.Destroy(mBODY);
			mBODY = null;
		}
	}
	
	/// <summary>
	/// Same pattern as the body, driven by the boots item and loaded into the foot part.
	/// </summary>
	public void LOAD_FOOT_SKIN() {
		FREE_FOOT_SKIN();
		
		if(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_BOOTS].mIndex) == 0) {
			return;
		}
		
		try {
			if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true) {
				mFOOT = AssetLoad.CreateCharacterSkinLoad (AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_FOOT, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_BOOTS].mIndex));
			} else {
				string tPath = string.Format("06_CHARACTER/C_{0:D3}_{1:D3}/SKIN/P_{2:D3}/C_{0:D3}_{1:D3}_{2:D3}_{3:D3}", AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_FOOT, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_BOOTS].mIndex));
				mFOOT = Instantiate(Resources.Load<GameObject>(tPath)) as GameObject;
			}
			
			if (mFOOT != null) {
				mFOOT.transform.parent = transform;
				mFOOT.transform.localPosition = Vector3.zero;
				mFOOT.transform.localRotation = Quaternion.identity;
				setShadowState(mFOOT);
			}
		}catch(System.Exception e) { }
	}
	
	public void FREE_FOOT_SKIN() {
		if (mFOOT != null) {
			Object.Destroy(mFOOT);
			mFOOT = null;
		}
	}
	
	public void LOAD_WEAPON_SKIN() {
		FREE_WEAPON_SKIN();
		
		if(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_WEAPON].mIndex) == 0) {
			return;
		}
		
		try {
			// mWeapon only picks the part: one-hand, two-hand, or the none part for any other
			// value. The model number always comes from the weapon item, so even the none part is
			// reached only when that number is non-zero.
			if (AvatarInfo.mWeapon == 1) { //한손 무기
				if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true) {
					mWEAPON = AssetLoad.CreateCharacterSkinLoad (AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_WEAPON_ONE, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_WEAPON].mIndex));
				} else {
					string tPath = string.Format("06_CHARACTER/C_{0:D3}_{1:D3}/SKIN/P_{2:D3}/C_{0:D3}_{1:D3}_{2:D3}_{3:D3}", AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_WEAPON_ONE, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_WEAPON].mIndex));
					mWEAPON = Instantiate(Resources.Load<GameObject>(tPath)) as GameObject;
				}
			}else if (AvatarInfo.mWeapon == 2) { //양손 무기
				if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true) {
					mWEAPON = AssetLoad.CreateCharacterSkinLoad (AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_WEAPON_TWO, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_WEAPON].mIndex));
				} else {
					string tPath = string.Format("06_CHARACTER/C_{0:D3}_{1:D3}/SKIN/P_{2:D3}/C_{0:D3}_{1:D3}_{2:D3}_{3:D3}", AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_WEAPON_TWO, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_WEAPON].mIndex));
					mWEAPON = Instantiate(Resources.Load<GameObject>(tPath)) as GameObject;
				}
			}else { //무기 없음
				if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true) {
					mWEAPON = AssetLoad.CreateCharacterSkinLoad (AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_WEAPON_NONE, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_WEAPON].mIndex));
				} else {
					string tPath = string.Format("06_CHARACTER/C_{0:D3}_{1:D3}/SKIN/P_{2:D3}/C_{0:D3}_{1:D3}_{2:D3}_{3:D3}", AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_WEAPON_NONE, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_WEAPON].mIndex));
					mWEAPON = Instantiate(Resources.Load<GameObject>(tPath)) as GameObject;
				}
			}
			
			if (mWEAPON != null) {
				mWEAPON.transform.parent = transform;
				mWEAPON.transform.localPosition = Vector3.zero;
				mWEAPON.transform.localRotation = Quaternion.identity;
				setShadowState(mWEAPON);
			}
		}catch(System.Exception e) { }
	}
	
	public void FREE_WEAPON_SKIN() {
		if (mWEAPON != null) {
			Object.Destroy(mWEAPON);
			mWEAPON = null;
		}
	}
	
	/// <summary>
	/// Same pattern as the body, driven by the cape item.
	/// </summary>
	public void LOAD_CAPE_SKIN() {
		FREE_CAPE_SKIN();
	
		if (S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_CAPE].mIndex) == 0) {
			return;
		}
		
		try {
			if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true) {
				mCAPE = AssetLoad.CreateCharacterSkinLoad (AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_CAPE, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_CAPE].mIndex));
			} else {
				string tPath = string.Format("06_CHARACTER/C_{0:D3}_{1:D3}/SKIN/P_{2:D3}/C_{0:D3}_{1:D3}_{2:D3}_{3:D3}", AvatarInfo.mTribe[0], AvatarInfo.mGender, (int)G_E_AVATAR_PART.G_CAPE, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_CAPE].mIndex));
				mCAPE = Instantiate(Resources.Load<GameObject>(tPath)) as GameObject;
			}

			if (mCAPE != null) {
				mCAPE.transform.parent = transform;
				mCAPE.transform.localPosition = Vector3.zero;
				mCAPE.transform.localRotation = Quaternion.identity;
				setShadowState(mCAPE);
			}
		}catch(System.Exception e) { }
	}
	
	public void FREE_CAPE_SKIN() {
		if (mCAPE != null) {
			Object.Destroy(mCAPE);
			mCAPE = null;
		}
	}
	
	/// <summary>
	/// Only empties the slot; no model is loaded for it here, so after LOAD_ALL_SKIN mDECO_1 is
	/// null, as are the deco 2, costume and animal slots whose loaders work the same way.
	/// </summary>
	public void LOAD_DECO_1_SKIN() {
		FREE_DECO_1_SKIN();
	}
	
	public void FREE_DECO_1_SKIN() {
		if (mDECO_1 != null) {
			Object.Destroy(mDECO_1);
			mDECO_1 = null;
		}
	}
	
	public void LOAD_DECO_2_SKIN() {
		FREE_DECO_2_SKIN();
	}
	
	public void FREE_DECO_2_SKIN() {
		if (mDECO_2 != null) {
			Object.Destroy(mDECO_2);
			mDECO_2 = null;
		}
	}
	
	public void LOAD_COSTUME_SKIN() {
		FREE_COSTUME_SKIN();
	}
	
	public void FREE_COSTUME_SKIN() {
		if (mCOSTUME != null) {
			Object.Destroy(mCOSTUME);
			mCOSTUME = null;
		}
	}
	
	/// <summary>
	/// Unlike the other parts, the skip test uses the raw pet item index rather than its 3D number,
	/// and the model name depends on a growth value computed from the item and its experience.
	/// </summary>
	public void LOAD_PET_SKIN() {
		FREE_PET_SKIN();
		
		try {
			if (AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_PET].mIndex == 0) {
				return;
			}
			
			int tG3ddataNumber = (int)S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_PET].mIndex);
			float tPetGrowth = S03_DATA_OBJECT.Instance.GetPetGrowth(AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_PET].mIndex, AvatarInfo.mEquipInfo[(int)G_E_AVATAR_FOR_INVENTORY_EQUIP.G_PET].mExperience);
			
			if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true) {
				// Growth is rounded up before choosing the model name: 2.3 and 3.0 both give 3,
				// and 0.2 gives 1.
				mPET = AssetLoad.CreatePetSkinLoad(tG3ddataNumber, UtilitySetting.GetMysticModelName(Mathf.CeilToInt(tPetGrowth)));
			} else {
				string tPath = UtilitySetting.GetMystic3dDataPath(tG3ddataNumber, UtilitySetting.GetMysticModelName(Mathf.CeilToInt(tPetGrowth)));
				mPET = Instantiate(Resources.Load<GameObject>(tPath)) as GameObject;
			}
			
			if (mPET != null) {
				// The pet prefab's root must carry a PetActor, which receives this actor as its
				// owner before the model is parented.
				mPET.GetComponent<PetActor>().GetOwnerInfo(this);
				mPET.transform.parent = transform;
				// The pet is placed at the GetCoord1 offset instead of the origin that the other
				// parts use.
				mPET.transform.localPosition = GetCoord1();
				mPET.transform.localRotation = Quaternion.identity;
				setShadowState(mPET);
			}
		}catch(System.Exception e) { }
	}
	
	public void FREE_PET_SKIN() {
		if (mPET != null) {
			Object.Destroy(mPET);
			mPET = null;
		}
	}
	
	public void LOAD_ANIMAL_SKIN() {
		FREE_ANIMAL_SKIN();
	}
	
	public void FREE_ANIMAL_SKIN() {
		if (mANIMAL != null) {
			Object.Destroy(mANIMAL);
			mANIMAL = null;
		}
	}
	#endregion


	/// <summary>
	/// Copies an incoming action into the stored record, applies the water override, then restarts
	/// or continues the motion.
	/// </summary>
	public void R_G_ACTION_INFO_OK(G_ACTION_INFO tG_ACTION_INFO) {
		// Read before Assign overwrites it, so a repeated action can be told from a new one.
		int tBeforeActionIndex = AvatarInfo.mG_ACTION_INFO.mIndex;

		AvatarInfo.mG_ACTION_INFO.Assign(tG_ACTION_INFO);

		// Unlike Set, the water test here runs for any incoming index, not only 1, and a match
		// replaces it with 109.
		if (S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater(new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]), GetObjectHeight())) {
			AvatarInfo.mG_ACTION_INFO.mIndex = 109;
			S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)U01_SOUND_OBJECT.U01_BASE_402_SOUND_CHARACTER_BELL_GEM_01_Max30);
		}

		// Compares the previous stored index with the incoming one, not the possibly overridden
		// value. For example, previous 109 and incoming 1 over water stores 109, yet still takes
		// the restart branch because 109 differs from 1.
		if(tBeforeActionIndex == tG_ACTION_INFO.mIndex){
			PLAY_MOTION(false, false, false, false);
		}else{
			PLAY_MOTION(false, true, true, true);
		}
		
		// As in Set, an attack-source effect is created only when the final index is 1.
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 1) {
			InGameManager.Instance.CREATE_EFFECT_OBJECT((int)G_E_OBJECT_SORT.G_OBJECT_SORT_EFFECT, 0, ClientIndex, (int)G_E_EFFECT_KIND_SORT.G_EES_ATTACK_SOURCE, ObjectIndex, UniqueNumber, AvatarInfo.mG_ACTION_INFO);
		}

		// 5.5 이동시 Jump관련 버그 때문에 추가 
		if (AvatarInfo.mG_ACTION_INFO.mIndex == 54) {
			// Only index 54 writes this speed; any other index leaves the previous value in place.
			mJumpPresentSpeed = 50.0f;
		}

		// Only updates for client index 0 switch off the global auto-move flag.
		if (ClientIndex == 0) {
			S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
		}
	}
}
