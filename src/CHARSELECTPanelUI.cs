/*
 * Runs the character select screen: it fills labels and slot buttons from
 * `S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO`, builds a six-part model of the chosen character and
 * shows a preloaded castle scene behind it. `Initialize` must run before `ActivateUI`, because
 * `reset` allocates `charModelObjs` and instantiates the castle that later calls only show or
 * hide. Button handlers send delete and zone-enter requests through `S02_NETWORK_OBJECT` and
 * disable the matching collider. The replies arrive in `T_ZONE_LOAD_OK` and `R_DELETE_AVATAR_OK`,
 * which re-enable colliders and post messages to the COMMON panel. `charAvatarSlotIndex` is
 * zero-based, and the server and PlayerPrefs get it plus one.
 */
using UnityEngine;

/*
*classname : CHARSELECTPanelUI
*desc : CharSelect Panel UI객체
* 캐릭터 선택 UI객체
*/

public class CHARSELECTPanelUI : UIObj {

    public UILabel CurrStepNameLabel;
    public UILabel CharDeleteLabel;
    public UILabel ConnectLabel;

    public UILabel HpLabel;
    public UILabel AtkLabel;
    public UILabel GuildLabel;
    public UISprite GuildSymbol;

    public UILabel CharLvLabel;
    public UILabel CharNameLabel;
    public UILabel CharHpLabel;
    public UILabel CharAtkLabel;
    public UILabel CharGuildLabel;
    public UISprite CharTribeSpr;

    /// <summary>
    /// Each collider is disabled while its request is pending, so a second click sends nothing. The
    /// reply handlers turn it back on.
    /// </summary>
    public UnityEngine.BoxCollider ConnectBoxCollider;
    public UnityEngine.BoxCollider DeleteBoxCollider;

    /// <summary>
    /// One entry per slot button. `setCharListUI` reads `mG_AVATAR_INFO` at the same index, so this
    /// array may not be longer than the avatar array.
    /// </summary>
    public CharacterBtnUiInfo[] CharacterBtnUiInfo;

    /// <summary>
    /// Six slots in a fixed order: 0 hair, 1 face, 2 body, 3 leg, 4 weapon, 5 cape. Slot 0 is the
    /// camera target. The array is allocated once in `reset` and its entries are destroyed and
    /// refilled on each character change.
    /// </summary>
    private GameObject[] charModelObjs; // 전체 캐릭터 모델 파츠 오브젝트
    /// <summary>
    /// A negative value means no character is selected; `OnClickDeleteCharacter`,
    /// `loadCharacter3DModel` and `setCharacterData` then return early.
    /// </summary>
    private int charAvatarSlotIndex; // 종족 차일드 인덱스

    /// <summary>
    /// Instantiated once in `preLoadMainCastleOnjs`; afterwards it is only activated and
    /// deactivated, never destroyed here.
    /// </summary>
    private GameObject mainCastleObjs;

    private void Update() {
    }

    #region 스크립트 버튼 함수

    /// <summary>
    /// Closes the network connection first, then removes the model parts and hides the castle, and
    /// only then switches the title step back to TITLE.
    /// </summary>
    public void OnClickBackBtn() {

        // UI Sound
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (null != S02_NETWORK_OBJECT.Instance) {

            S02_NETWORK_OBJECT.Instance.Close();
        }

        clearCharacter3DModel();

        clearMainCastle();

        if (null != TitleController.Instance) {

            TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.TITLE);
        }

    } // OnClickBackBtn

    public void OnClickDeleteCharacter() {

        // UI Sound
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        // With no slot selected nothing is sent, and the delete collider stays enabled.
        if (0 > charAvatarSlotIndex) {

            return;
        }

        setDeleteBoxCollider(false);
        // The server takes a one-based slot, so index 0 goes out as slot 1. The delete collider
        // stays off until `R_DELETE_AVATAR_OK` arrives.
        S02_NETWORK_OBJECT.Instance.T_DELETE_AVATAR(charAvatarSlotIndex + 1); // 해제
    } // OnClickDeleteCharacter 

    public void OnClickPLAYGAME() {
        // UI Sound
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        setConnectBoxCollider(false);
        // Sends the one-based slot, for example index 2 as 3, with a second argument of 0. The
        // connect collider is re-enabled only by a result of 1 in `T_ZONE_LOAD_OK` or by a delete
        // reply.
        S02_NETWORK_OBJECT.Instance.T_ZONE_1(charAvatarSlotIndex + 1, 0);
    } // OnClickPLAYGAME 

    /// <summary>
    /// Reply to the zone request. Result 0 stores the zone number, IP and port in the global object
    /// and leaves for the loading scene. Result 1 turns the connect button back on and shows
    /// message 15 in red. Any other result changes nothing.
    /// </summary>
    public void T_ZONE_LOAD_OK(int result, int zoneNumber, string zoneIP, int zonePort) {

        switch (result) {
            case 0:
                // The model parts are destroyed before the title UI root is destroyed and the
                // scene switches.
                clearCharacter3DModel();

                // 존번호 설정
                S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER = zoneNumber;
                S01_GLOBAL_OBJECT.Instance.mZONE_IP = zoneIP;
                S01_GLOBAL_OBJECT.Instance.mZONE_PORT = zonePort;

                // 타이틀의 UI 오브젝트를 제거한다.
                DestroyImmediate(UIController.Instance.gameObject);

                // 인게임 로딩으로 전환
                UnityEngine.SceneManagement.SceneManager.LoadScene("M06_LOADING");
                break;
            case 1: // 이미 로그인  정상적으로 게임을 종료하지 않았거나 다른 PC에서 로그인 되어 있을 수 있습니다. 관리자에게 문의해 주세요.
                setConnectBoxCollider(true);
                // The message goes to the COMMON panel's label, which that panel clears after its
                // display time.
                COMMONPanelUI tmpCommonPanelUI__CheckDuplicationAvater = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
                if (null != tmpCommonPanelUI__CheckDuplicationAvater) {

                    tmpCommonPanelUI__CheckDuplicationAvater.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(15), Color.red);
                }
                break;
            default:
                break;
        }

    } // T_ZONE_LOAD_OK 

    /// <summary>
    /// `slotNumber` is one-based, as sent by `OnClickDeleteCharacter`. Both colliders come back on
    /// before the result is checked, so every outcome re-enables the buttons.
    /// </summary>
    public void R_DELETE_AVATAR_OK(int result, int slotNumber) {
        setConnectBoxCollider(true);
        setDeleteBoxCollider(true);

        COMMONPanelUI tmpCommonPanelUI__DeleteAvatar = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();

        switch (result)
        {
            case 0: // OK
                clearCharacter3DModel();
                // Blanks the deleted slot's name before counting, so the count excludes it.
                // Example: names A, B, C with slot 2 deleted leaves A, "", C and a count of 2.
                resetGlobalAvatarData(slotNumber);

                int tmpSeeToZoneObjCount = 0;
                for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO.Length; i++)
                {
                    if (0 < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName.Length)
                    {
                        tmpSeeToZoneObjCount++;
                    }
                }

                if (0 < tmpSeeToZoneObjCount)
                {
                    // The character shown next comes from `UtilitySetting.CURR_AVATAR_INDEX`, not
                    // from the deleted slot or from the PlayerPrefs value `resetGlobalAvatarData`
                    // just wrote.
                    charAvatarSlotIndex = UtilitySetting.CURR_AVATAR_INDEX;
                    
                    setCharacterData();
                    loadCharacter3DModel();
                    
                    clearMainCastle();
                    
                    loadMainCastle(charAvatarSlotIndex);
                }
                else
                {
                    // With no characters left, `reset` restores labels and colliders and hides
                    // this panel before the step changes to character creation.
                    reset();

                    if (null != TitleController.Instance)
                    {
                        TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_CREATE);
                    }
                }


                if (null != tmpCommonPanelUI__DeleteAvatar)
                {

                    // Success message 106 is shown in both branches, after the reload or after the
                    // switch to creation.
                    tmpCommonPanelUI__DeleteAvatar.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(106), Color.white);
                }

                break;
            
            // Result 1 keeps the character and shows message 21 in red; any other non-zero result
            // shows message 11 in red.
            case 1: // 혈맹장은 해체 불가
                if (null != tmpCommonPanelUI__DeleteAvatar)
                {

                    tmpCommonPanelUI__DeleteAvatar.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(21), Color.red);
                }
                break;
                
            default: // 실패
                if (null != tmpCommonPanelUI__DeleteAvatar)
                {

                    tmpCommonPanelUI__DeleteAvatar.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(11), Color.red);
                }
                break;
        }

    } // R_DELETE_AVATAR_OK

    /// <summary>
    /// Removes the model parts and hides the castle before switching to the creation step, so
    /// neither stays visible over that screen.
    /// </summary>
    public void OnClickCharacterCreate() {

        // UI Sound
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
        clearCharacter3DModel();

        clearMainCastle();

        if (null != TitleController.Instance) {

            TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_CREATE);
        }
    } // OnClickCharacterCreate 

    /// <summary>
    /// `selectedSlotIndex` is zero-based and is stored one-based, so button index 2 writes 3 to
    /// "mAVATAR_SLOT". The old parts are destroyed before the labels and new parts load. The castle
    /// is hidden and shown again at its fixed position.
    /// </summary>
    public void OnClickCharacterChange(int selectedSlotIndex) {

        // UI Sound
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
        clearCharacter3DModel();

        charAvatarSlotIndex = selectedSlotIndex;
        PlayerPrefs.SetInt("mAVATAR_SLOT", charAvatarSlotIndex + 1);

        setCharacterData();
        loadCharacter3DModel();

        clearMainCastle();

        loadMainCastle(charAvatarSlotIndex);

        // If the hair part failed to load, the camera keeps its previous target and is not reset.
        if (null != charModelObjs[0]) {
            Camera.main.GetComponent<S12_CAMERA_OBJECT>().SetTarget(charModelObjs[0].transform);
            Camera.main.GetComponent<S12_CAMERA_OBJECT>().Reset();
        }

    } // OnClickCharacterChange 

    /// <summary>
    /// Only the sign of `activeCastleIndex` is checked; for any index of zero or more the same
    /// castle object is activated.
    /// </summary>
    public void SetActiveMainCastle(int activeCastleIndex) {

        if (null == mainCastleObjs) {

            return;
        }
        if (0 > activeCastleIndex) {

            return;
        }

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, mainCastleObjs);
    }

    public void SetDeActiveMainCastle() {

        clearMainCastle();
    }
    #endregion // 스크립트 버튼 함수

    #region 오버라이드 함수

    /// <summary>
    /// `reset` runs before the base initialisation. It allocates the part array, preloads the
    /// castle, sets the static labels and hides the panel.
    /// </summary>
    public override void Initialize(int depth) {

        setData(UtilitySetting.E_SCENE_TYPE.TITLE, this.gameObject);
        reset();

        base.Initialize(depth);
    } // Initialize

    public override void DeInitialize() {

        base.DeInitialize();
    } // DeInitialize

    /// <summary>
    /// Reads the current slot, fills labels, loads the parts and shows the castle before the panel
    /// becomes active. Unlike `OnClickCharacterChange`, it sets the camera target without calling
    /// `Reset` on the camera.
    /// </summary>
    public override void ActivateUI() {

        charAvatarSlotIndex = UtilitySetting.CURR_AVATAR_INDEX;

        setCharacterData();
        loadCharacter3DModel();

        loadMainCastle(charAvatarSlotIndex);

        if (null != charModelObjs[0]) {
            Camera.main.GetComponent<S12_CAMERA_OBJECT>().SetTarget(charModelObjs[0].transform);
        }

        setactivate(true);

        base.ActivateUI();
    } // ActivateUI

    /// <summary>
    /// Only hides the panel; the model parts and castle are left as they are.
    /// </summary>
    public override void DeActivateUI() {
        base.DeActivateUI();

        setactivate(false);
    } // DeActivateUI

    #endregion // 오버라이드 함수

    #region private 멤버 함수

    /// <summary>
    /// `slotNumber` is one-based. After blanking that name, "mAVATAR_SLOT" is written once for each
    /// slot that still has a name, so the highest such slot wins. Example: with A, "", C the key is
    /// written 1 and then 3, and ends as 3. When no names remain, the key is not written and keeps
    /// its old value.
    /// </summary>
    private void resetGlobalAvatarData(int slotNumber)
    {
      
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[slotNumber - 1].mAvatarName = string.Empty;

        // cs에서만 사용하는 playerPrefs입니다.
        for(int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO.Length; i++)
        {
            if(0 < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName.Length)
            {
                PlayerPrefs.SetInt("mAVATAR_SLOT", i + 1);
            }
        }
    }

    #region 주인공 캐릭터 모델 정보 세팅 함수

    private void clearCharacter3DModel() {

        if (null != charModelObjs) {

            for (int i = 0; i < charModelObjs.Length; ++i) {
                // Each entry is set to null after destruction, so later null checks on the slots
                // see them as empty.
                DestroyImmediate(charModelObjs[i]);
                charModelObjs[i] = null;
            }
        }
    }

    private void loadCharacter3DModel() {

        if (0 > charAvatarSlotIndex) {
            return;
        }

        // Each loader returns null on failure, so a missing part leaves a null slot instead of
        // stopping the other loads.
        charModelObjs[0] = loadHair(charAvatarSlotIndex);

        charModelObjs[1] = loadFace(charAvatarSlotIndex);

        charModelObjs[2] = loadBody(charAvatarSlotIndex);

        charModelObjs[3] = loadLeg(charAvatarSlotIndex);

        charModelObjs[4] = loadWeapon(charAvatarSlotIndex);

        // Equipment slot 1 holds the cape; an index of 0 means none is worn, and then part slot 5
        // is set to null without loading.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mEquipInfo[1].mIndex != 0) { // 망토
            charModelObjs[5] = loadCape(charAvatarSlotIndex);
        } else {
            charModelObjs[5] = null;
        }

        // The empty cape of a character wearing none is not a failed load. Only one message is
        // shown per load.
        for (int i = 0; i < charModelObjs.Length; i++) {

            if (charModelObjs[i] == null && (i != 5 || S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mEquipInfo[1].mIndex != 0)) {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("모델 로딩 실패 ", Color.red);
                break;
            }
        }

        // Animation setup runs even when some parts failed; `loadCharAnim` and `playCharAnim` skip
        // null slots.
        loadCharAnim(charModelObjs, charAvatarSlotIndex);

    }

    /// <summary>
    /// Puts the castle back at the same offset used at preload (y = -4.85) and activates it. The
    /// method does nothing when the preload left the field null.
    /// </summary>
    private void loadMainCastle(int currAvatarSlotIndex)
    {
        if(null == mainCastleObjs)
        {
            return;
        }

        mainCastleObjs.transform.localPosition = new Vector3(0f, -4.85f, 0f);

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, mainCastleObjs);
    }


    /// <summary>
    /// Clips are keyed by the decimal text of the index, so index 2 plays clip "2". A part whose
    /// `Animation` has no clip under that name is skipped.
    /// </summary>
    private void playCharAnim(GameObject[] objs, int currAvatarSlotindex, int playAnimIndex)
    {
        if (null == objs)
        {
            return;
        }

        for (int i = 0; i < objs.Length; i++)
        {
            if (null == objs[i])
            {
                continue;
            }

            if (null != objs[i].GetComponent<Animation>().GetClip(playAnimIndex.ToString()))
            {
                objs[i].GetComponent<Animation>().Play(playAnimIndex.ToString());
            }
        }
    }

    /// <summary>
    /// Adds the idle clip to every loaded part under the name "2", then plays it. The clip comes
    /// from the asset bundle or from Resources, depending on the mode.
    /// </summary>
    private void loadCharAnim(GameObject[] objs, int currAvatarSlotIndex) {

        if (null == objs) {
            return;
        }

        int idleAniIndex = 2;

        for (int i = 0; i < objs.Length; ++i) {
            if (null == objs[i]) {
                continue;
            }

            // An exception is caught per part, so one part that fails to get a clip does not stop
            // the others.
            try {

                if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) {
                    objs[i].GetComponent<Animation>().AddClip(
                        CreateCharacterAniClip(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, idleAniIndex), idleAniIndex.ToString());
                } else {

                    // Example: tribe 1, gender 2 and idle index 2 give
                    // "06_CHARACTER/C_001_002/MOTION/A_002".
                    string ropPath = string.Format("06_CHARACTER/C_{0:D3}_{1:D3}/MOTION/A_{2:D3}", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, idleAniIndex);
                    objs[i].GetComponent<Animation>().AddClip(Resources.Load(ropPath) as AnimationClip, idleAniIndex.ToString());
                }

            } catch (System.Exception) {

            }

        }

        // 재생
        playCharAnim(objs, currAvatarSlotIndex, idleAniIndex);

    }

    #region 로드된 리소스 파츠 파일 생성

    /// <summary>
    /// The skin part number is 1, and the model index comes straight from the avatar's head value,
    /// with no item-table lookup.
    /// </summary>
    private GameObject loadHair(int currAvatarSlotIndex) {
        int part = 1; // int
        int index = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mHead;
        return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, part, index);
    }

    private GameObject loadFace(int currAvatarSlotIndex) {
        int part = 2; // int
        int index = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mFace;
        return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, part, index);
    }

    private GameObject loadBody(int currAvatarSlotIndex) {
        // `partIndex` is the equipment slot (2), while the 3 passed to `loadResource` is the skin
        // part folder. The item index in that slot is first turned into a model number by
        // `GET_3D_DATA_NUMBERE_WITH_ITEM_DATA`.
        int partIndex = 2; // 상의
        int index = S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mEquipInfo[partIndex].mIndex);
        return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 3, index);//상의
    }

    private GameObject loadLeg(int currAvatarSlotIndex) {
        // Equipment slot 6 is looked up the same way and loaded as skin part 4.
        int partIndex = 6; // 하의
        int index = S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mEquipInfo[partIndex].mIndex);
        return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 4, index);//하의
    }

    private GameObject loadWeapon(int currAvatarSlotIndex) {
        // `mWeapon` values 1, 2 and 3 choose skin parts 5, 6 and 7. Any other value returns null,
        // which `loadCharacter3DModel` reports as a failed load.
        int partIndex = 5; // 무기
        int index = S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mEquipInfo[partIndex].mIndex);

        switch(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mWeapon) {
            case 1:
                return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 5, index);
            case 2:
                return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 6, index);
            case 3:
                return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 7, index);
        }

        return null;
    }

    private GameObject loadCape(int currAvatarSlotIndex) {
        // Equipment slot 1 maps to skin part 10. This is called only when that slot's index is
        // non-zero.
        int partIndex = 1; //망토 
        int index = S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mEquipInfo[partIndex].mIndex);
        return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 10, index);
    }

    /// <summary>
    /// Builds the part either from the asset bundle or by instantiating a Resources prefab. Every
    /// loaded part gets the same fixed position and identity rotation. Any exception in either
    /// branch is caught, and the method returns null.
    /// </summary>
    private GameObject loadResource(int tribe, int gender, int part, int index) {

        try {

            GameObject loadObj = null;

            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) {

                loadObj = AssetLoad.CreateCharacterSkinLoad(tribe, gender, part, index);
            } else {

                // Example: tribe 1, gender 2, part 3, index 15 gives
                // "06_CHARACTER/C_001_002/SKIN/P_003/C_001_002_003_015". The tribe and gender
                // appear in both the folder and the file name.
                string strPath = string.Format("06_CHARACTER/C_{0:D3}_{1:D3}/SKIN/P_{2:D3}/C_{0:D3}_{1:D3}_{2:D3}_{3:D3}", tribe, gender, part, index);
                loadObj = MonoBehaviour.Instantiate(Resources.Load<GameObject>(strPath));
            }

            if (null != loadObj) {
                loadObj.transform.localPosition = new Vector3(-9.91f, 14.8f, 270.3f);
                loadObj.transform.localRotation = Quaternion.identity;

                return loadObj;
            }

        } catch (System.Exception) {

        }

        return null;
    }
    #endregion // 로드된 리소스 파츠 파일 생성

    #endregion // 주인공 캐릭터 모델 정보 세팅 함수

    #region 맵 Object 세팅 함수  

    /// <summary>
    /// Only deactivates the castle; it stays instantiated so `loadMainCastle` can show it again
    /// without reloading.
    /// </summary>
    private void clearMainCastle() {

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, mainCastleObjs);
    }
    #endregion // 맵 Object 세팅 함수  

    #region UI 설정 함수

    /// <summary>
    /// The background index uses the zero-based tribe, so `mTribe[0]` = 1 selects background 0. The
    /// slot list is refreshed last so the selection highlight follows the current index.
    /// </summary>
    private void setCharacterData() {

        if (0 > charAvatarSlotIndex) {
            return;
        }

        setCharLvLabel(charAvatarSlotIndex);
        setCharNameLabel(charAvatarSlotIndex);
        setCharHpLabel(charAvatarSlotIndex);
        setCharAtkLabel(charAvatarSlotIndex);
        setCharGuildLabel(charAvatarSlotIndex);
        setCharTribeSpr(charAvatarSlotIndex);

        if (null != TitleController.Instance)
        {
            TitleController.Instance.ChangeTribeBG(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mTribe[0] - 1);
        }

        setCharListUI(charAvatarSlotIndex);
    }

    /// <summary>
    /// For an empty slot, the button gets an empty name, level 0 and the fixed tribe value 3. A
    /// filled slot gets its name, level and `mTribe[0]` - 1. Exactly the button at
    /// `avatarSlotIndex` is marked selected, and every other button is cleared.
    /// </summary>
    private void setCharListUI(int avatarSlotIndex)
    {
        if (null != this.CharacterBtnUiInfo)
        {
            for (int i = 0; i < this.CharacterBtnUiInfo.Length; i++)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName.Length <= 0)
                {
                    this.CharacterBtnUiInfo[i].Initialize(string.Empty, 0, 3, i);
                }
                else
                {
                    this.CharacterBtnUiInfo[i].Initialize(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName, UtilitySetting.GetCharLv(i), S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mTribe[0] - 1, i);
                }

                if (i == avatarSlotIndex)
                {
                    this.CharacterBtnUiInfo[i].IsSelectedCharacter(true);
                }
                else
                {
                    this.CharacterBtnUiInfo[i].IsSelectedCharacter(false);
                }
            }
        }
    }

    private void setCharLvLabel(int avatarSlotIndex) {

        if (null != CharLvLabel) {

            // The text is the level from `GetCharLv`, a space, then the description of `mLevel`,
            // drawn in yellow.
            UtilitySetting.SET_LABEL(CharLvLabel, UtilitySetting.GetCharLv(avatarSlotIndex) + " " + UtilitySetting.GetAvatarLevelDesc(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[avatarSlotIndex].mLevel), Color.yellow);
        }
    }

    private void setCharNameLabel(int avatarSlotIndex) {
        if (null != CharNameLabel) {
            UtilitySetting.SET_LABEL(CharNameLabel, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[avatarSlotIndex].mAvatarName, Color.white);
        }
    }

    private void setCharHpLabel(int avatarSlotIndex) {
        if (null != CharHpLabel) {

            // The HP value is computed from this slot's avatar data together with the shared
            // `mG_OBJECT_FOR_AVATAR`.
            UtilitySetting.SET_LABEL(CharHpLabel, S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[avatarSlotIndex], S01_GLOBAL_OBJECT.Instance.mG_OBJECT_FOR_AVATAR).ToString(), Color.white);
        }
    }

    private void setCharAtkLabel(int avatarSlotIndex) {
        if (null != CharAtkLabel) {

            // `CharAtkLabel` shows the value returned by `GET_MANA_WITH_MY_CHARACTER`, computed
            // from the same inputs as the HP label.
            UtilitySetting.SET_LABEL(CharAtkLabel, S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[avatarSlotIndex], S01_GLOBAL_OBJECT.Instance.mG_OBJECT_FOR_AVATAR).ToString(), Color.white);
        }
    }

    private void setCharGuildLabel(int avatarSlotIndex) {
        // Nothing happens if `CharGuildLabel` is unassigned. A null or empty guild name hides the
        // guild header and symbol without writing any guild text.
        if (null != CharGuildLabel) {

            if (string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[avatarSlotIndex].mGuildName)) {
                if (null != GuildLabel) {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, GuildLabel.gameObject);
                }
                if (null != GuildSymbol) {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, GuildSymbol.gameObject);
                }
            } else {
                if (null != GuildLabel) {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, GuildLabel.gameObject);
                }
                if (null != GuildSymbol) {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, GuildSymbol.gameObject);
                }
                UtilitySetting.SET_LABEL(CharGuildLabel, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[avatarSlotIndex].mGuildName, Color.white);
            }
        }
    }

    private void setCharTribeSpr(int avatarSlotIndex)
    {
        // `mTribe[0]` is one-based, so 1, 2 and 3 become cases 0 to 2. Example: `mTribe[0]` = 2
        // gives case 1 and "UI_MARK_SAPA_204X242". Any other value leaves the sprite name empty.
        int tribe = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[avatarSlotIndex].mTribe[0] - 1;

        string spriteName = string.Empty;
        switch (tribe)
        {
            case 0:
                spriteName = "UI_MARK_JUNGPA_204X242";
                break;
            case 1:
                spriteName = "UI_MARK_SAPA_204X242";
                break;
            case 2:
                spriteName = "UI_MARK_MAGYO_204X242";
                break;
        }

        if(null != CharTribeSpr)
        {
            CharTribeSpr.spriteName = spriteName;
        }
    }

    /// <summary>
    /// Like the label setters below it, this sets a fixed message-table text and is called only
    /// from `reset`.
    /// </summary>
    private void setHpLabel() {
        if (null != HpLabel) {

            UtilitySetting.SET_LABEL(HpLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(102), Color.white);
        }
    }

    private void setAtkLabel() {
        if (null != AtkLabel) {

            UtilitySetting.SET_LABEL(AtkLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(103), Color.white);
        }
    }


    private void setGuildLabel() {
        if (null != GuildLabel) {

            UtilitySetting.SET_LABEL(GuildLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(104), Color.white);
        }
    }

    private void setCurrStepNameLabel() {
        if (null != CurrStepNameLabel) {

            UtilitySetting.SET_LABEL(CurrStepNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(296), Color.white);
        }
    }

    private void setCharDeleteBtnLabel() {
        if (null != CharDeleteLabel) {

            UtilitySetting.SET_LABEL(CharDeleteLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(101), Color.white);
        }
    }

    private void setConnectBtnLabel() {
        if (null != ConnectLabel) {

            UtilitySetting.SET_LABEL(ConnectLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(105), Color.white);
        }
    }

    /// <summary>
    /// An unassigned collider is ignored, so the buttons still work without one.
    /// </summary>
    private void setConnectBoxCollider(bool isActive) {
        if (null != ConnectBoxCollider) {

            UtilitySetting.SET_ENABLE_BOXCOLLIDER(isActive, ConnectBoxCollider);
        }
    }

    private void setDeleteBoxCollider(bool isActive) {
        if (null != DeleteBoxCollider) {

            UtilitySetting.SET_ENABLE_BOXCOLLIDER(isActive, DeleteBoxCollider);
        }
    }

    #endregion // UI 설정 함수

    /// <summary>
    /// Loads zone 2 from the asset bundle, or the prefab "05_WORLD/Z002/Z002" in Resources mode. It
    /// then sets the offset, rotation and scale and starts the object hidden. `reset` calls this
    /// only while `mainCastleObjs` is null, so repeated resets do not create a second castle.
    /// </summary>
    private void preLoadMainCastleOnjs()
    {
        string path = string.Empty;

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            mainCastleObjs = AssetLoad.CreateZoneLoad(2);
        }
        else
        {
            mainCastleObjs = MonoBehaviour.Instantiate(Resources.Load((path = string.Format("05_WORLD/Z002/Z002"))) as GameObject);
        }

        mainCastleObjs.transform.localPosition = new Vector3(0f, -4.85f, 0f);
        mainCastleObjs.transform.localRotation = Quaternion.identity;
        mainCastleObjs.transform.localScale = Vector3.one;

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, mainCastleObjs);
    }

    /// <summary>
    /// Called from `Initialize` and again when the last character is deleted; the allocation and
    /// preload steps run only the first time.
    /// </summary>
    private void reset() {

        #region 캐릭터 모델 정보 준비
        if (null == charModelObjs) {
            charModelObjs = new GameObject[6];
        }

        if (null == mainCastleObjs) {
            preLoadMainCastleOnjs();
        }

        // Sets the global scene number to 1 and zeroes the "IsRunState" and "IsAutoState"
        // preferences on every reset.
        S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER = 1;

        PlayerPrefs.SetInt("IsRunState", 0);
        PlayerPrefs.SetInt("IsAutoState", 0);
        #endregion // 캐릭터 모델 정보 준비 

        #region UI 스텝별 정보 초기화
        setCurrStepNameLabel();
        setCharDeleteBtnLabel();
        setConnectBtnLabel();
        setHpLabel();
        setAtkLabel();
        setGuildLabel();
        setConnectBoxCollider(true);
        setDeleteBoxCollider(true);
        #endregion // UI 스텝별 정보 초기화

        // The panel starts hidden; `ActivateUI` turns it on after the character is loaded.
        setactivate(false);
    }

    #region 애니메이션 정보 설정 함수
    /// <summary>
    /// Copies the clip returned by `AssetLoad.CharacterAnimationLoad` with `Instantiate`, so the
    /// clip added to a part is not the loaded asset itself. If the copy throws, the method returns
    /// null.
    /// </summary>
    private AnimationClip CreateCharacterAniClip(int Tribe, int Gender, int Data) {
        AnimationClip resultClip = AssetLoad.CharacterAnimationLoad(Tribe, Gender, Data);

        try {

            resultClip = MonoBehaviour.Instantiate(resultClip);

        } catch (System.Exception) {
            return null;
        }

        return resultClip;
    }
    #endregion // 애니메이션 정보 설정 함수

    #endregion // private 멤버 함수

} // CHARSELECTPanelUI
