/*
 * Keeps game-wide state and shared audio playback in one MonoBehaviour that persists across scene
 * loads. Reading Instance lazily creates a GameObject carrying this component. Awake then fills
 * defaults for account, zone, waypoint and auto-move data, changes frame-rate and sleep settings,
 * and builds child AudioSources: one for background music, three for UI sounds and
 * MAX_3D_SOUND_NUM for positional sounds. Each PLAY_* method takes the first idle source in its
 * pool and loads a clip through AssetLoad or Resources.Load, depending on AssetBundleManager's
 * mode. It then checks OptionData's sound switches and plays the clip, and the 3D variants also
 * scale volume by distance from the first player.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public struct SERVER_INFO
{
    public int mServerNumber;
    public string mServerIP;
    public int mServerPort;
    public int mServerState;    // 0 : 정상, 1 : 불안정, 2 : 접속불가
    public string mServerName;  //  서버 이름
	public int mServerRecomand;

    /// <summary>
    /// Resets only the number, IP and name; mServerPort, mServerState and mServerRecomand keep
    /// whatever values they already had.
    /// </summary>
    public void Initialize()
    {
        mServerNumber = 0;
        mServerIP = string.Empty;
        mServerName = string.Empty;
    }
}

public class S01_GLOBAL_OBJECT : MonoBehaviour 
{
    public const float POST_3D_EFFECT_LENGTH = 30.0f;

    /// <summary>
    /// Size of the positional AudioSource pool; because a busy source is skipped, at most this many
    /// positional sounds can play at once and further requests are dropped.
    /// </summary>
    public const int MAX_3D_SOUND_NUM = 10;
    /// <summary>
    /// Radius for positional sounds: the 3D PLAY_* methods play only when the source lies within
    /// this distance of the first player, and volume falls linearly to 0 at this edge.
    /// </summary>
    public const float POST_3D_SOUND_LENGTH = 30.0f;

    /// <summary>
    /// Size of the waypoint tables allocated in Awake; mWAY_WEIGHT_INFO is this value squared, so
    /// 500 gives 250,000 floats allocated up front.
    /// </summary>
    public const int MAX_WAY_POINT_INFO_NUM = 500;

    public const int MAX_ID_LENGTH = 100;
    public const int MAX_PASSWORD_LENGTH = 100;
    public const int MAX_INTEGER_NUMBER = 2000000000;

    public const int MAX_AVATAR_NAME_LENGTH = 20;
    public const int MAX_PARTY_NAME_LENGTH = 20;
    public const int MAX_GUILD_NAME_LENGTH = 20;
    public const int MAX_OWNER_NAME_LENGTH = 20;

    public const int MAX_AVATAR_OBJECT_NUM = 300;
    public const int MAX_NPC_OBJECT_NUM = 100;
    public const int MAX_MONSTER_OBJECT_NUM = 300;
    public const int MAX_ITEM_OBJECT_NUM = 100;
    public const int MAX_EFFECT_OBJECT_NUM = 100;
    public const int MAX_BULLET_OBJECT_NUM = 100;

    public const int MAX_MONSTER_BUNDLE_NUM = 10;
    public const int MAX_NPC_BUNDLE_NUM = 22;

    public const int TRIBE = 3;

    /// <summary>
    /// First dimension of zoneMosterNumber and zoneNPCNumber; the two constants that follow give
    /// their second dimensions.
    /// </summary>
    public const int MAX_ZONE_LENGTH = 28;
    public const int MAX_ZONE_MONSTER_TYPE_LENGTH = 20;
    public const int MAX_ZONE_NPC_TYPE_LENGTH = 20;

	private static S01_GLOBAL_OBJECT mInstance = null;
	/// <summary>
	/// The first read builds a GameObject named GLOBAL_OBJECT, adds this component and keeps it
	/// across scene loads; Unity runs Awake inside AddComponent, so all fields are initialized
	/// before the getter returns. mInstance is assigned only here, not in Awake.
	/// </summary>
	public static S01_GLOBAL_OBJECT Instance
     {
         get
         {
			if(mInstance != null)
				return mInstance;
			
			GameObject go = new GameObject("GLOBAL_OBJECT");
			mInstance = go.AddComponent(typeof(S01_GLOBAL_OBJECT)) as S01_GLOBAL_OBJECT;
			DontDestroyOnLoad(mInstance);
			
			return mInstance;
         }
     }

    public int mBUILD_MODE;                     //  게임모드 : 0이면 저탕, 1 이면 통합에디터 Mode       /
    /// <summary>
    /// Set in Awake: 1 on Android, 2 on any other platform.
    /// </summary>
    public int mPRESENT_DEVICE_STATE;
    public int mPRESENT_SCENE_NUMBER;

    public bool mUI_MESSAGE_1_STATE;
    public float mUI_MESSAGE_1_TIME;
    public GameObject mUI_MESSAGE_1_OBJECT;

    /// <summary>
    /// Awake sets the limit to 100 and the present count to 0.
    /// </summary>
    public int mPLAYER_LIMIT_NUM;
    public int mPLAYER_PRESENT_NUM;
    public int mCHANNEL_NUMBER;

    public string mG_ID;
    /// <summary>
    /// Awake creates a three-element array and calls Initialize on each of the three entries.
    /// </summary>
    public G_AVATAR_INFO[] mG_AVATAR_INFO;

    public G_PARTY_INFO mG_PARTY_INFO;

    public G_GUILD_INFO mG_GUILD_INFO;

    public int mZONE_NUMBER;

    public string mZONE_IP;
    public int mZONE_PORT;

    public int mMY_OBJECT_INDEX;
    public int mMY_UNIQUE_NUMEBR;

    public G_OBJECT_FOR_AVATAR mG_OBJECT_FOR_AVATAR;

    /// <summary>
    /// Created in Awake with a single AudioSource that every BGM call reuses, so starting a new
    /// track always replaces the old one.
    /// </summary>
    public GameObject mBGM_SOUND;

    /// <summary>
    /// Pools filled in Awake: three UI sources and MAX_3D_SOUND_NUM positional ones, each a child
    /// GameObject with one AudioSource.
    /// </summary>
    public GameObject[] mUI_SOUND;
    public GameObject[] m3D_SOUND;

    public AssetBundle[] AssetBundles;
    public AssetBundle[] AssetBundleMonsters;             // 몬스터 Bundle
    public AssetBundle AssetBundleZone;
    public AssetBundle[] AssetBundleNpcs;

    /// <summary>
    /// Indexed [zone, type]; Awake sizes it MAX_ZONE_LENGTH by MAX_ZONE_MONSTER_TYPE_LENGTH, and
    /// zoneNPCNumber matching with the NPC length.
    /// </summary>
    public int[,] zoneMosterNumber;
    public int[,] zoneNPCNumber;

    public int mWAY_POINT_INFO_NUM;
    /// <summary>
    /// Indexed [point, axis], with three floats per waypoint; mWAY_WEIGHT_INFO holds one float for
    /// each pair of points.
    /// </summary>
    public float[,] mWAY_POINT_INFO;
    public float[,] mWAY_WEIGHT_INFO;

    /// <summary>
    /// Each array has one int per possible waypoint, allocated in Awake at MAX_WAY_POINT_INFO_NUM.
    /// </summary>
    public int[] mWAY_WEIGHT_Q;
    public int[] mWAY_WEIGHT_D;
    public int[] mWAY_WEIGHT_P;

    public bool mAUTO_MOVE_STATE;
	public bool IsCurrQuestPurpose;
    public int mAUTO_MOVE_DEST_SORT;
    public int mAUTO_MOVE_DEST_ZONE_NUMBER;
    public int mAUTO_MOVE_DEST_NPC_INDEX;
    /// <summary>
    /// Three floats written as X, Y, Z by SET_AUTO_MOVE_INFO; Awake allocates the array.
    /// </summary>
    public float[] mAUTO_MOVE_DEST_COORD_INFO;
    /// <summary>
    /// Awake sets it to (180, 30).
    /// </summary>
    public Vector2 preservedCamData;
    public Texture loadingTexture;

    /// <summary>
    /// Awake sets both target indices to -1.
    /// </summary>
    public int tTargetAvatarObjectIndex;
    public int tTargetAvatarObjectUniqIndex;
    public bool IsPlayerOccupiedByNetwork;

    /// <summary>
    /// Runs when the component is added, including inside Instance. Besides setting field defaults,
    /// it changes engine-wide settings: frame rate, background running and screen sleep.
    /// </summary>
    void Awake()
    {
        mBUILD_MODE = 0;

        // vSync is turned off so that the targetFrameRate of 30 set next takes effect;
        // runInBackground keeps the game updating when the app loses focus.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;

        Application.runInBackground = true;

        if (Application.platform == RuntimePlatform.Android)
        {
            mPRESENT_DEVICE_STATE = 1;
        }
        else
        {
            mPRESENT_DEVICE_STATE = 2;
        }

        mPRESENT_SCENE_NUMBER = 0;

        mUI_MESSAGE_1_STATE = false;
        mUI_MESSAGE_1_TIME = 0.0f;
        mUI_MESSAGE_1_OBJECT = null;

        mPLAYER_LIMIT_NUM = 100;
        mPLAYER_PRESENT_NUM = 0;
        mCHANNEL_NUMBER = 0;

        mG_ID = string.Empty;
        // Creating the array only gives default elements, so Initialize is called on each of the
        // three afterwards.
        mG_AVATAR_INFO = new G_AVATAR_INFO[3];
        mG_AVATAR_INFO[0].Initialize(); mG_AVATAR_INFO[1].Initialize(); mG_AVATAR_INFO[2].Initialize();

        mG_PARTY_INFO = new G_PARTY_INFO();
        mG_PARTY_INFO.Initialize();

        mG_GUILD_INFO = new G_GUILD_INFO();
        mG_GUILD_INFO.Initialize();

        mZONE_NUMBER = 0;
        mZONE_IP = string.Empty;
        mZONE_PORT = 0;

        mMY_OBJECT_INDEX = 0;
        mMY_UNIQUE_NUMEBR = 0;

        mG_OBJECT_FOR_AVATAR = new G_OBJECT_FOR_AVATAR();
        mG_OBJECT_FOR_AVATAR.Initialize();

        // The BGM source is a child placed at the local origin, so it moves with this object and
        // is kept across scene loads whenever this object is.
        mBGM_SOUND = new GameObject();

        if (mBGM_SOUND != null)
        {
            mBGM_SOUND.name = "BGM_SOUND";
            mBGM_SOUND.transform.parent = transform;
            mBGM_SOUND.transform.localPosition = Vector3.zero;
            mBGM_SOUND.transform.localRotation = Quaternion.identity;
            mBGM_SOUND.AddComponent<AudioSource>();
        }

        // Builds three UI sources named UI_SOUND_001 to UI_SOUND_003; {0:D3} pads i+1 to three
        // digits, so i = 0 gives 001.
        mUI_SOUND = new GameObject[3];

        if (mUI_SOUND != null)
        {
            for (int i = 0; i < 3; i++)
            {
                mUI_SOUND[i] = new GameObject();

                if (mUI_SOUND[i] != null)
                {
                    mUI_SOUND[i].name = string.Format("UI_SOUND_{0:D3}", (i + 1));
                    mUI_SOUND[i].transform.parent = transform;
                    mUI_SOUND[i].transform.localPosition = Vector3.zero;
                    mUI_SOUND[i].transform.localRotation = Quaternion.identity;
                    mUI_SOUND[i].AddComponent<AudioSource>();
                }
            }
        }

        // Builds MAX_3D_SOUND_NUM positional sources, named 3D_SOUND_001 to 3D_SOUND_010 with the
        // same padding.
        m3D_SOUND = new GameObject[MAX_3D_SOUND_NUM];

        if (m3D_SOUND != null)
        {
            for (int i = 0; i < MAX_3D_SOUND_NUM; i++)
            {
                m3D_SOUND[i] = new GameObject();

                if (m3D_SOUND[i] != null)
                {
                    m3D_SOUND[i].name = string.Format("3D_SOUND_{0:D3}", (i + 1));
                    m3D_SOUND[i].transform.parent = transform;
                    m3D_SOUND[i].transform.localPosition = Vector3.zero;
                    m3D_SOUND[i].transform.localRotation = Quaternion.identity;
                    m3D_SOUND[i].AddComponent<AudioSource>();
                }
            }
        }

        mWAY_POINT_INFO_NUM = 0;
        // The waypoint tables are allocated at full size immediately: 500×3 coordinates and a
        // 500×500 weight table, while the used count starts at 0.
        mWAY_POINT_INFO = new float[MAX_WAY_POINT_INFO_NUM, 3];
        mWAY_WEIGHT_INFO = new float[MAX_WAY_POINT_INFO_NUM, MAX_WAY_POINT_INFO_NUM];
        mWAY_WEIGHT_Q = new int[MAX_WAY_POINT_INFO_NUM];
        mWAY_WEIGHT_D = new int[MAX_WAY_POINT_INFO_NUM];
        mWAY_WEIGHT_P = new int[MAX_WAY_POINT_INFO_NUM];

        mAUTO_MOVE_STATE = false;
        mAUTO_MOVE_DEST_SORT = 0;
        mAUTO_MOVE_DEST_ZONE_NUMBER = 0;
        mAUTO_MOVE_DEST_NPC_INDEX = 0;
        mAUTO_MOVE_DEST_COORD_INFO = new float[3];

        // The monster and NPC bundle arrays are allocated with empty slots; AssetBundles and
        // AssetBundleZone are not assigned here.
        AssetBundleMonsters = new AssetBundle[MAX_MONSTER_BUNDLE_NUM];
        AssetBundleNpcs = new AssetBundle[MAX_NPC_BUNDLE_NUM];

        zoneMosterNumber = new int[MAX_ZONE_LENGTH, MAX_ZONE_MONSTER_TYPE_LENGTH];
        zoneNPCNumber = new int[MAX_ZONE_LENGTH, MAX_ZONE_NPC_TYPE_LENGTH];
        // Keeps the screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        preservedCamData = new Vector2(180.0f, 30.0f);

        tTargetAvatarObjectIndex = -1;
        tTargetAvatarObjectUniqIndex = -1;
    }

    /// <summary>
    /// Does nothing when UIController.Instance or its PopUpCommonMsg is null, so messages sent
    /// before the UI exists are dropped.
    /// </summary>
    public void SHOW_MESSAGE_1(string tMessage)
    {
        if (null != UIController.Instance && null != UIController.Instance.PopUpCommonMsg)
        {
            UIController.Instance.PopUpCommonMsg.SetMessage(tMessage);
        }
    }

    public void SHOW_MESSAGE_2(string tMessage, Color colr)
    {
        if (null != UIController.Instance && null != UIController.Instance.PopUpCommonMsg)
        {
            UIController.Instance.PopUpCommonMsg.SetMessage(tMessage, colr);
        }
    }

    /// <summary>
    /// A tZoneNumber of -1 selects the title track, and any other value builds a padded path, e.g.
    /// zone 7 gives 12_SOUND/06_BGM/Z_007. The path is used only in Resources mode; bundle mode
    /// passes the zone number to AssetLoad.
    /// </summary>
    public void PLAY_BGM_SOUND(int tZoneNumber, bool tCheckLoop)
    {
        string tFileName = string.Empty;

        if (tZoneNumber == -1)
        {
            tFileName = string.Format("12_SOUND/06_BGM/TITLE");
        }
        else
        {
            tFileName = string.Format("12_SOUND/06_BGM/Z_{0:D3}", tZoneNumber);
        }

        if (mBGM_SOUND != null)
        {
            if (mBGM_SOUND.GetComponent<AudioSource>() != null)
            {
                // The current track is stopped first, so the source ends up silent if the new clip
                // fails to load or the BGM option is off.
                mBGM_SOUND.GetComponent<AudioSource>().Stop();

                // Exceptions from loading or from the option lookup are caught and dropped,
                // leaving the source stopped.
                try
                {
                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
                    {
                        mBGM_SOUND.GetComponent<AudioSource>().clip = AssetLoad.BGMSoundLoad(tZoneNumber);
                    }
                    else
                    {
                        mBGM_SOUND.GetComponent<AudioSource>().clip = Resources.Load(tFileName) as AudioClip;
                    }

                    // When the BGM option is off, the method returns after the new clip is
                    // assigned, so the source holds the new clip but does not play it.
                    if (mBGM_SOUND.GetComponent<AudioSource>().clip != null)
                    {
                        // OptionData에 세팅된 옵션을 보고 배경음악을 끈다 
                        if (OptionData.Instance.OptionSetting.GetEnableBgmSound() != true)
                            return;

                        // Loop follows tCheckLoop and volume is reset to 1 on every call.
                        mBGM_SOUND.GetComponent<AudioSource>().loop = tCheckLoop;
                        mBGM_SOUND.GetComponent<AudioSource>().volume = 1.0f;
                        mBGM_SOUND.GetComponent<AudioSource>().Play();
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }
    }

    public void STOP_BGM_SOUND()
    {
        if (mBGM_SOUND != null)
        {
            if (mBGM_SOUND.GetComponent<AudioSource>() != null)
            {
                mBGM_SOUND.GetComponent<AudioSource>().Stop();
            }
        }
    }

    /// <summary>
    /// Plays on the first of the three UI sources that exists and is idle; the break after the try
    /// limits each call to one source, and if all three are busy the sound is dropped.
    /// </summary>
    public void PLAY_UI_CHARACTER_MOTION_SOUND(int tTribe, int tGender, int tMotionIndex)
    {
        int iCountLength;
        string tFileName = string.Empty;

        if (mUI_SOUND == null)
        {
            return;
        }

        for (iCountLength = 0; iCountLength < 3; iCountLength++)
        {
            if (mUI_SOUND[iCountLength] == null)
            {
                continue;
            }

            if (mUI_SOUND[iCountLength].GetComponent<AudioSource>() == null)
            {
                continue;
            }

            if (mUI_SOUND[iCountLength].GetComponent<AudioSource>().isPlaying == true)
            {
                continue;
            }

            // For example, tribe 1, gender 2 and motion 5 give
            // 12_SOUND/01_CHARACTER/C_001_002_005.
            tFileName = string.Format("12_SOUND/01_CHARACTER/C_{0:D3}_{1:D3}_{2:D3}", tTribe, tGender, tMotionIndex);

            try
            {
                if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
                {
                    mUI_SOUND[iCountLength].GetComponent<AudioSource>().clip = AssetLoad.CharacterSoundLoad(tTribe, tGender, tMotionIndex);
                }
                else
                {
                    mUI_SOUND[iCountLength].GetComponent<AudioSource>().clip = Resources.Load(tFileName) as AudioClip;
                }

                // When effect sounds are disabled, the method returns after the clip is assigned,
                // without playing it.
                if (mUI_SOUND[iCountLength].GetComponent<AudioSource>().clip != null)
                {
                    // OptionData에 세팅된 옵션을 보고 효과음을 끈다 
                    if (OptionData.Instance.OptionSetting.GetEnableEffectSound() != true)
                        return;

                    mUI_SOUND[iCountLength].GetComponent<AudioSource>().loop = false;
                    mUI_SOUND[iCountLength].GetComponent<AudioSource>().volume = 1.0f;
                    mUI_SOUND[iCountLength].GetComponent<AudioSource>().Play();
                }
            }
            catch (Exception ex)
            {

            }

            // Reached after the attempt on the first idle source whether or not the clip loaded,
            // so a failed load does not fall through to the next source.
            break;
        }
    }

    /// <summary>
    /// Uses the same pooling as the UI character sound, with the clip chosen by a single index
    /// under 04_EXTRA, e.g. 3 gives E_003.
    /// </summary>
    public void PLAY_UI_EFFECT_SOUND(int tExtraSoundIndex)
    {
        int iCountLength;
        string tFileName = string.Empty;

        if (mUI_SOUND == null)
        {
            return;
        }

        for (iCountLength = 0; iCountLength < 3; iCountLength++)
        {
            if (mUI_SOUND[iCountLength] == null)
            {
                continue;
            }

            if (mUI_SOUND[iCountLength].GetComponent<AudioSource>() == null)
            {
                continue;
            }

            if (mUI_SOUND[iCountLength].GetComponent<AudioSource>().isPlaying == true)
            {
                continue;
            }

            tFileName = string.Format("12_SOUND/04_EXTRA/E_{0:D3}", tExtraSoundIndex);

            try
            {
                if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
                {
                    mUI_SOUND[iCountLength].GetComponent<AudioSource>().clip = AssetLoad.ExtraSound(tExtraSoundIndex);
                }
                else
                {
                    mUI_SOUND[iCountLength].GetComponent<AudioSource>().clip = Resources.Load(tFileName) as AudioClip;
                }

                if (mUI_SOUND[iCountLength].GetComponent<AudioSource>().clip != null)
                {
                    // OptionData에 세팅된 옵션을 보고 효과음을 끈다 
                    if (OptionData.Instance.OptionSetting.GetEnableEffectSound() != true)
                        return;

                    mUI_SOUND[iCountLength].GetComponent<AudioSource>().loop = false;
                    mUI_SOUND[iCountLength].GetComponent<AudioSource>().volume = 1.0f;
                    mUI_SOUND[iCountLength].GetComponent<AudioSource>().Play();
                }
            }
            catch (Exception ex)
            {

            }

            break;
        }
    }

    /// <summary>
    /// Uses the positional pool with the same first-idle-source rule. After loading, it checks
    /// distance to the first player to decide whether to play and how loud.
    /// </summary>
    public void PLAY_3D_CHARACTER_MOTION_SOUND(Vector3 tPostCoord, int tTribe, int tGender, int tMotionIndex)
    {
        int iCountLength;
        string tFileName = string.Empty;

        if (m3D_SOUND == null)
        {
            return;
        }

        for (iCountLength = 0; iCountLength < MAX_3D_SOUND_NUM; iCountLength++)
        {
            if (m3D_SOUND[iCountLength] == null)
            {
                continue;
            }

            if (m3D_SOUND[iCountLength].GetComponent<AudioSource>() == null)
            {
                continue;
            }

            if (m3D_SOUND[iCountLength].GetComponent<AudioSource>().isPlaying == true)
            {
                continue;
            }

            // Motion indices 66 to 95 choose between two variant files with suffix _1 or _2,
            // because Random.RandomRange(int, int) excludes the upper bound 3; bundle mode ignores
            // the variant and passes only the motion index.
            if (66 <= tMotionIndex && tMotionIndex < 96)
            {
                tFileName = string.Format("12_SOUND/01_CHARACTER/C_{0:D3}_{1:D3}_{2:D3}_{3}", tTribe, tGender, tMotionIndex, UnityEngine.Random.RandomRange(1, 3));
            }
            else
            {
                tFileName = string.Format("12_SOUND/01_CHARACTER/C_{0:D3}_{1:D3}_{2:D3}", tTribe, tGender, tMotionIndex);
            }

            try
            {
                if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
                {
                    m3D_SOUND[iCountLength].GetComponent<AudioSource>().clip = AssetLoad.CharacterSoundLoad(tTribe, tGender, tMotionIndex);
                }
                else
                {
                    m3D_SOUND[iCountLength].GetComponent<AudioSource>().clip = Resources.Load(tFileName) as AudioClip;
                }

                if (m3D_SOUND[iCountLength].GetComponent<AudioSource>().clip != null)
                {
                    // OptionData에 세팅된 옵션을 보고 효과음을 끈다 
                    if (OptionData.Instance.OptionSetting.GetEnableEffectSound() != true)
                        return;

                    m3D_SOUND[iCountLength].GetComponent<AudioSource>().loop = false;

                    float fDistance = 0.0f;

                    // Distance is measured to InGameManager.Instance.Players[0]; if that lookup
                    // throws, the catch below swallows it and nothing plays.
                    fDistance = Vector3.Distance(tPostCoord, InGameManager.Instance.Players[0].GetCoord1());

                    // Volume falls linearly with distance: at 0 it is 1, and at 12 it is (30 - 12)
                    // / 30 = 0.6. Beyond 30 nothing plays, though the clip stays assigned to the
                    // source.
                    if (0.0f <= fDistance && fDistance <= POST_3D_SOUND_LENGTH)
                    {
                        m3D_SOUND[iCountLength].GetComponent<AudioSource>().volume = (POST_3D_SOUND_LENGTH - fDistance) / POST_3D_SOUND_LENGTH;
                        m3D_SOUND[iCountLength].GetComponent<AudioSource>().Play();
                    }
                }
            }
            catch (Exception ex)
            {

            }

            // The first idle source is used even when distance stops it from playing; later
            // sources are not tried.
            break;
        }
    }

    /// <summary>
    /// Same flow as the positional character sound, with the clip keyed by 3D data number and
    /// motion index, e.g. 4 and 12 give 12_SOUND/02_NPC/N_004_012.
    /// </summary>
    public void PLAY_3D_NPC_MOTION_SOUND(Vector3 tPostCoord, int t3DDataNumber, int tMotionIndex)
    {
        int iCountLength;
        string tFileName = string.Empty;

        if (m3D_SOUND == null)
        {
            return;
        }

        for (iCountLength = 0; iCountLength < MAX_3D_SOUND_NUM; iCountLength++)
        {
            if (m3D_SOUND[iCountLength] == null)
            {
                continue;
            }

            if (m3D_SOUND[iCountLength].GetComponent<AudioSource>() == null)
            {
                continue;
            }

            if (m3D_SOUND[iCountLength].GetComponent<AudioSource>().isPlaying == true)
            {
                continue;
            }

            tFileName = string.Format("12_SOUND/02_NPC/N_{0:D3}_{1:D3}", t3DDataNumber, tMotionIndex);

            try
            {
                if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
                {
                    m3D_SOUND[iCountLength].GetComponent<AudioSource>().clip = AssetLoad.NPCSoundLoad(t3DDataNumber, tMotionIndex);
                }
                else
                {
                    m3D_SOUND[iCountLength].GetComponent<AudioSource>().clip = Resources.Load(tFileName) as AudioClip;
                }

                if (m3D_SOUND[iCountLength].GetComponent<AudioSource>().clip != null)
                {
                    // OptionData에 세팅된 옵션을 보고 효과음을 끈다 
                    if (OptionData.Instance.OptionSetting.GetEnableEffectSound() != true)
                        return;

                    m3D_SOUND[iCountLength].GetComponent<AudioSource>().loop = false;

                    float fDistance = 0.0f;

                    fDistance = Vector3.Distance(tPostCoord, InGameManager.Instance.Players[0].GetCoord1());

                    if (0.0f <= fDistance && fDistance <= POST_3D_SOUND_LENGTH)
                    {
                        m3D_SOUND[iCountLength].GetComponent<AudioSource>().volume = (POST_3D_SOUND_LENGTH - fDistance) / POST_3D_SOUND_LENGTH;
                        m3D_SOUND[iCountLength].GetComponent<AudioSource>().Play();
                    }
                }
            }
            catch (Exception ex)
            {

            }

            break;
        }
    }

    /// <summary>
    /// Same flow again, with files under 03_MONSTER named M_ plus two three-digit padded numbers,
    /// e.g. 2 and 1 give M_002_001.
    /// </summary>
    public void PLAY_3D_MONSTER_MOTION_SOUND(Vector3 tPostCoord, int t3DDataNumber, int tMotionIndex)
    {
        int iCountLength;
        string tFileName = string.Empty;

        if (m3D_SOUND == null)
        {
            return;
        }

        for (iCountLength = 0; iCountLength < MAX_3D_SOUND_NUM; iCountLength++)
        {
            if (m3D_SOUND[iCountLength] == null)
            {
                continue;
            }

            if (m3D_SOUND[iCountLength].GetComponent<AudioSource>() == null)
            {
                continue;
            }

            if (m3D_SOUND[iCountLength].GetComponent<AudioSource>().isPlaying == true)
            {
                continue;
            }

            tFileName = string.Format("12_SOUND/03_MONSTER/M_{0:D3}_{1:D3}", t3DDataNumber, tMotionIndex);

            try
            {
                if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
                {
                    m3D_SOUND[iCountLength].GetComponent<AudioSource>().clip = AssetLoad.MonsterSoundLoad(t3DDataNumber, tMotionIndex);
                }
                else
                {
                    m3D_SOUND[iCountLength].GetComponent<AudioSource>().clip = Resources.Load(tFileName) as AudioClip;
                }

                if (m3D_SOUND[iCountLength].GetComponent<AudioSource>().clip != null)
                {
                    // OptionData에 세팅된 옵션을 보고 효과음을 끈다 
                    if (OptionData.Instance.OptionSetting.GetEnableEffectSound() != true)
                        return;

                    m3D_SOUND[iCountLength].GetComponent<AudioSource>().loop = false;

                    float fDistance = 0.0f;

                    fDistance = Vector3.Distance(tPostCoord, InGameManager.Instance.Players[0].GetCoord1());

                    if (0.0f <= fDistance && fDistance <= POST_3D_SOUND_LENGTH)
                    {
                        m3D_SOUND[iCountLength].GetComponent<AudioSource>().volume = (POST_3D_SOUND_LENGTH - fDistance) / POST_3D_SOUND_LENGTH;
                        m3D_SOUND[iCountLength].GetComponent<AudioSource>().Play();
                    }
                }
            }
            catch (Exception ex)
            {

            }

            break;
        }
    }

    public void PLAY_3D_ITEM_MOTION_SOUND(Vector3 tPostCoord)
    {

    }

    public void PLAY_3D_BULLET_SOUND(Vector3 tPostCoord)
    {

    }

    public void PLAY_3D_EFFECT_SOUND(Vector3 tPostCoord)
    {
    }
 
    /// <summary>
    /// Same flow, with the clip keyed by four padded values, e.g. 1, 0, 3, 2 give
    /// 12_SOUND/05_HIT/H_001_000_003_002.
    /// </summary>
    public void PLAY_3D_CHARACTER_HIT_SOUND(Vector3 tPostCoord, int tTribe, int tGender, int tWeapon, int tHitSoundIndex)
    {
        int iCountLength;
        string tFileName = string.Empty;

        if (m3D_SOUND == null)
        {
            return;
        }

        for (iCountLength = 0; iCountLength < MAX_3D_SOUND_NUM; iCountLength++)
        {
            if (m3D_SOUND[iCountLength] == null)
            {
                continue;
            }

            if (m3D_SOUND[iCountLength].GetComponent<AudioSource>() == null)
            {
                continue;
            }

            if (m3D_SOUND[iCountLength].GetComponent<AudioSource>().isPlaying == true)
            {
                continue;
            }

            tFileName = string.Format("12_SOUND/05_HIT/H_{0:D3}_{1:D3}_{2:D3}_{3:D3}", tTribe, tGender, tWeapon, tHitSoundIndex);

            try
            {
                if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
                {
                    m3D_SOUND[iCountLength].GetComponent<AudioSource>().clip = AssetLoad.HitSoundLoad(tTribe, tGender, tWeapon, tHitSoundIndex);
                }
                else
                {
                    m3D_SOUND[iCountLength].GetComponent<AudioSource>().clip = Resources.Load(tFileName) as AudioClip;
                }

                if (m3D_SOUND[iCountLength].GetComponent<AudioSource>().clip != null)
                {
                    // OptionData에 세팅된 옵션을 보고 효과음을 끈다 
                    if (OptionData.Instance.OptionSetting.GetEnableEffectSound() != true)
                        return;

                    m3D_SOUND[iCountLength].GetComponent<AudioSource>().loop = false;

                    float fDistance = 0.0f;

                    fDistance = Vector3.Distance(tPostCoord, InGameManager.Instance.Players[0].GetCoord1());

                    if (0.0f <= fDistance && fDistance <= POST_3D_SOUND_LENGTH)
                    {
                        m3D_SOUND[iCountLength].GetComponent<AudioSource>().volume = (POST_3D_SOUND_LENGTH - fDistance) / POST_3D_SOUND_LENGTH;
                        m3D_SOUND[iCountLength].GetComponent<AudioSource>().Play();
                    }
                }
            }
            catch (Exception ex)
            {

            }

            break;
        }
    }

    public void PLAY_3D_MONSTER_HIT_SOUND(GameObject tGameObject)
    {
    }

    /// <summary>
    /// Overwrites every auto-move field in one call; the coordinates go into the three-element
    /// array created in Awake, so this depends on Awake having run.
    /// </summary>
    public void SET_AUTO_MOVE_INFO(bool tAUTO_MOVE_STATE, int tAUTO_MOVE_DEST_SORT, int tAUTO_MOVE_DEST_ZONE_NUMBER, int tAUTO_MOVE_DEST_NPC_INDEX, float tAUTO_MOVE_DEST_COORD_X, float tAUTO_MOVE_DEST_COORD_Y, float tAUTO_MOVE_DEST_COORD_Z)
    {
        mAUTO_MOVE_STATE = tAUTO_MOVE_STATE;
        mAUTO_MOVE_DEST_SORT = tAUTO_MOVE_DEST_SORT;
        mAUTO_MOVE_DEST_ZONE_NUMBER = tAUTO_MOVE_DEST_ZONE_NUMBER;
        mAUTO_MOVE_DEST_NPC_INDEX = tAUTO_MOVE_DEST_NPC_INDEX;

        mAUTO_MOVE_DEST_COORD_INFO[0] = tAUTO_MOVE_DEST_COORD_X;
        mAUTO_MOVE_DEST_COORD_INFO[1] = tAUTO_MOVE_DEST_COORD_Y;
        mAUTO_MOVE_DEST_COORD_INFO[2] = tAUTO_MOVE_DEST_COORD_Z;
    }

    /// <summary>
    /// Application.Quit has no effect while running in the Unity editor.
    /// </summary>
    public void QUIT()
    {
        Application.Quit();
    }
}
