/*
 * Runs one zone of the game scene. Awake loads the zone map and its waypoint CSV, builds a
 * symmetric travel-cost table between waypoints, creates fixed pools of player, NPC, enemy, item,
 * effect, bullet and HUD objects, and then opens the zone connection. The R_ network callbacks
 * fill, refresh and free pool slots, finding each object by the pair of its object index and
 * unique number, and R_ZONE_2_OK finishes setup with the local avatar in slot 0, the camera, UI,
 * portals and input. Each frame, Update runs every valid object's Logic with the real elapsed time
 * and copies its server coordinates into its transform. Input callbacks act on Players[0], and
 * shared state lives in the S01_GLOBAL_OBJECT singleton and this class's static Instance.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public class InGameManager : MonoBehaviour
{
    /// <summary>
    /// Only PEACE and CAO are defined, with explicit numeric values; On_ACTIVE_AUTOCOMBAT is the
    /// code shown that switches between them.
    /// </summary>
    public enum PVPMODE
    {
        PEACE = 0,
        CAO = 4,
    }

    //
    // 멤버 정보
    //
    string mCSV_STRING_TOTAL_DATA;

    /// <summary>
    /// Read position in mCSV_STRING_TOTAL_DATA, which holds the whole CSV text.
    /// GET_ONE_VALUE_FORM_CSV moves it past each field and its separator, so a load must reset it
    /// to 0 before the first read.
    /// </summary>
    int mCSV_STRING_TOTAL_DATA_INDEX;

    /// <summary>
    /// Text of the field most recently read by GET_ONE_VALUE_FORM_CSV. Callers use it right after a
    /// 0 result, before the next call overwrites it.
    /// </summary>
    string mCSV_STRING_ONE_DATA;

    int mCSV_STRING_ONE_DATA_INDEX;
    
    /// <summary>
    /// Root of the instantiated zone map. Awake adds S13_MAP_OBJECT to it, and Update and
    /// R_ZONE_2_OK fetch that component back with GetComponent each time.
    /// </summary>
    public GameObject MapObject;

    /// <summary>
    /// Pool of 300 avatar objects made in Awake. Slot 0 is set up for the local player there and in
    /// R_ZONE_2_OK. A slot is in use while its mValidState is true, and free slots are filled by
    /// R_INSERT_AVATAR_OBJECT.
    /// </summary>
    public PlayerActor[] Players;

    /// <summary>
    /// Pool of 100 NPC objects, filled and freed by R_INSERT_NPC_OBJECT and R_DELETE_NPC_OBJECT. A
    /// slot is free while its mValidState is false.
    /// </summary>
    public NPCActor[] Npcs;

    /// <summary>
    /// Pool of 300 monster objects. The slot index is also the key Update uses for minimap enemy
    /// points.
    /// </summary>
    public EnemyActor[] Enemys;

    /// <summary>
    /// Pool of 100 item objects, managed the same way as the NPC pool.
    /// </summary>
    public ItemActor[] Items;

    /// <summary>
    /// Pool of 100 bullets. CREATE_BULLET_OBJECT hands out free slots, and Update turns a bullet
    /// Off once its Logic clears mValidState.
    /// </summary>
    public BulletObject[] Bullets;

    /// <summary>
    /// Pool of 100 effects, handed out by CREATE_EFFECT_OBJECT and recycled by Update in the same
    /// way as bullets.
    /// </summary>
    public EffectObject[] Effects;

    /// <summary>
    /// HUD pool sized by UtilitySetting.MAX_BATTLE_HUD_CNT. A slot stays null if its prefab failed
    /// to load, and SetBattleHudsObject skips such slots.
    /// </summary>
    public HudObject[] BattleHuds;

    /// <summary>
    /// Assigned from Camera.main in R_ZONE_2_OK. Update and isCameraCollision read it, so they
    /// depend on that call having run.
    /// </summary>
    public Camera MainCamera;

    /// <summary>
    /// Optional; R_ZONE_2_OK initializes it only when it is assigned.
    /// </summary>
    public CharacterCam CharacterCam;

    /// <summary>
    /// Copy of the current zone's portal list, made by loadPortal. ChangePortalColor reuses it, so
    /// it must be filled before that method is called.
    /// </summary>
    public PORTAL_DATA[] PORTAL;

    /// <summary>
    /// Auto-combat flag. On_ACTIVE_AUTOCOMBAT toggles it and mirrors it to the IsAutoState
    /// PlayerPref.
    /// </summary>
    public bool mAUTO_COMBAT_STATE;

    /// <summary>
    /// Fast-run flag. On_ACTIVE_SKILL toggles it and mirrors it to the IsRunState PlayerPref.
    /// </summary>
    public bool mFAST_RUN_STATE;

    /// <summary>
    /// Set to this object in Awake. The Instance property returns it as is, so callers get null
    /// until an InGameManager has woken.
    /// </summary>
    private static InGameManager mInstance = null;
    /// <summary>
    /// Created in R_ZONE_2_OK and registered with the input callbacks. On_ACTIVE_AUTOCOMBAT does
    /// nothing while it is null.
    /// </summary>
    private InputManager inputManager;

    /// <summary>
    /// Loading overlay. It is shown with the global loading texture in Awake and hidden at the end
    /// of R_ZONE_2_OK. It may be left unassigned, and every use checks for null.
    /// </summary>
    public UITexture DelayForTexture;
    
    /// <summary>
    /// Read from the map component in R_ZONE_2_OK and passed to the minimap there.
    /// </summary>
    public Vector3 CurrZoneTerrainSize;

    /// <summary>
    /// Value of Time.realtimeSinceStartup at the previous Update, or at R_ZONE_2_OK. The difference
    /// from it is the frame time passed to every Logic call.
    /// </summary>
    private float deltaT;

    /// <summary>
    /// Current PvP mode, starting at PEACE; only On_ACTIVE_AUTOCOMBAT changes it in the code shown.
    /// </summary>
    public PVPMODE pvpMode = PVPMODE.PEACE;

    /// <summary>
    /// One-shot request: the next auto-combat press switches to CAO mode and clears this flag.
    /// </summary>
    public bool IsCao;

    public static InGameManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    // <summary>
    // 초반 수치 로딩 처리
    // </summary>
    private int GET_ONE_VALUE_FORM_CSV()
    {
        // Reads one comma-separated field, starting at the cursor, into mCSV_STRING_ONE_DATA. It
        // returns 0 on success, 1 when a '\r' is not followed by '\n', and 2 when nothing is left
        // (cursor at the end, or a '\0' reached). For "4.5,7\r\n" read from index 0, the first
        // call yields "4.5" with the cursor at 4, the second yields "7" with the cursor at 7, and
        // the third returns 2.
        StringBuilder tSTRING_VALUE = new StringBuilder();

        // Checked before the loop so that a cursor already at the end reports 2 rather than an
        // empty field with 0. A field that runs into the end partway through still returns 0.
        if (mCSV_STRING_TOTAL_DATA_INDEX >= mCSV_STRING_TOTAL_DATA.Length) return 2;

        tSTRING_VALUE.Length = 0;

        while (true)
        {
            // Data that ends inside a field closes that field, as a comma would.
            if (mCSV_STRING_TOTAL_DATA_INDEX >= mCSV_STRING_TOTAL_DATA.Length)
            {
                mCSV_STRING_ONE_DATA = tSTRING_VALUE.ToString();

                mCSV_STRING_ONE_DATA_INDEX = 0;

                break;
            }

            // A NUL character stops reading with 2 and no field, even if characters were already
            // collected for the current field.
            if (mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] == '\0')
            {
                return 2;
            }
            else if (mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] == ',')
            {
                mCSV_STRING_ONE_DATA = tSTRING_VALUE.ToString();

                mCSV_STRING_ONE_DATA_INDEX = 0;

                // Skips the comma so the next call starts on the next field.
                mCSV_STRING_TOTAL_DATA_INDEX++;

                break;
            }
            else if (mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] == '\r')
            {
                // A line break ends the field the same way a comma does. Only the two-character
                // sequence \r\n is accepted.
                mCSV_STRING_ONE_DATA = tSTRING_VALUE.ToString();

                mCSV_STRING_ONE_DATA_INDEX = 0;

                mCSV_STRING_TOTAL_DATA_INDEX++;

                // A lone \r, or a \r at the very end, returns 1 after the field text has been
                // stored and the cursor has moved past the \r. LOAD_WAY_POINT_INFO_FROM_CSV treats
                // 1 as a failed load.
                if (mCSV_STRING_TOTAL_DATA_INDEX >= mCSV_STRING_TOTAL_DATA.Length || mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] != '\n')
                {
                    return 1;
                }

                mCSV_STRING_TOTAL_DATA_INDEX++;

                break;
            }
            else
            {
                // Any other character, including spaces and quotes, is copied as is. There is no
                // quoting, so a field cannot contain a comma.
                tSTRING_VALUE.Append(mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX]);

                mCSV_STRING_TOTAL_DATA_INDEX++;
            }
        }

        return 0;
    }

    // <summary>
    // 웨이 포인트 초기화 처리
    // </summary>
    public bool LOAD_WAY_POINT_INFO_FROM_CSV()
    {
        // Fills S01_GLOBAL_OBJECT.mWAY_POINT_INFO with one x, y, z row per CSV line of the zone's
        // guide file and sets mWAY_POINT_INFO_NUM to the row count. It returns false only for a
        // malformed file. A missing file, an exception while loading, a clean end of data or
        // reaching 498 rows all return true, and Awake then goes on with whatever rows were
        // stored.
        int tLOOP;
        int tRESULT;
        StringBuilder tSTRING_VALUE = new StringBuilder();
        TextAsset tTEXT_ASSET_DATA = null;

        // The count is cleared first, so any early return leaves zero waypoints rather than those
        // of the previous zone.
        S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM = 0;

        try
        {
            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
			{
				tSTRING_VALUE.Length = 0;
				
				// Asset-bundle name: zone 7 gives "Z007_GUIDE". D3 pads to three digits; larger
				// numbers simply print more digits.
				tSTRING_VALUE.AppendFormat("Z{0:D3}_GUIDE", S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);
				
				tTEXT_ASSET_DATA = AssetLoad.CSVLoad(tSTRING_VALUE.ToString());
			}
			else
			{
		        tSTRING_VALUE.Length = 0;

		        // Resources path under 04_CSV/GUIDE, for example "04_CSV/GUIDE/Z007_GUIDE" for
		        // zone 7.
		        tSTRING_VALUE.AppendFormat("04_CSV/GUIDE/Z{0:D3}_GUIDE", S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);

		        tTEXT_ASSET_DATA = Resources.Load(tSTRING_VALUE.ToString(), typeof(TextAsset)) as TextAsset;
			}

            // No guide file means the zone has no waypoints, and this counts as success.
            if (null == tTEXT_ASSET_DATA)
            {
                return (true);
            }
        }
        catch (Exception tException)
        {
            // A load exception is handled like a missing file: the method returns true with zero
            // waypoints.
            return (true);
        }

        // The asset's text becomes the source for GET_ONE_VALUE_FORM_CSV, and both cursors are
        // reset before the first read.
        mCSV_STRING_TOTAL_DATA = tTEXT_ASSET_DATA.ToString();

        mCSV_STRING_TOTAL_DATA_INDEX = 0;

        mCSV_STRING_ONE_DATA = string.Empty;

        mCSV_STRING_ONE_DATA_INDEX = 0;

        // Skips the header. Four fields must each come back with 0; an early end or a bad line
        // break leaves tLOOP below 4.
        for (tLOOP = 0; tLOOP < 4; tLOOP++)
        {
            tRESULT = GET_ONE_VALUE_FORM_CSV();

            if (0 != tRESULT) break;
        }

        // 첫째줄에 개행 문자가 2개 이상 있으므로 이 부분 체크한다
        if (tLOOP < 4)
        {
            return (false);
        }

        // Each pass reads one row of four fields. Only the first field may end the loop with 2; a
        // 1 or 2 from any later field in the row fails the load.
        while (true)
        {
            tRESULT = GET_ONE_VALUE_FORM_CSV();

            // Clean end of data; the rows read so far are kept. A file ending in "1,2,3,0\r\n"
            // stops here on the call after that row.
            if (2 == tRESULT) break;

            if (1 == tRESULT)
            {
                return (false);
            }

            // Row cap: once 498 rows are stored, the rest of the file is ignored and the load
            // still reports success. The check comes before the write, so indices 0 to 497 are the
            // ones used.
            if (S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM >= 498)
            {
                return (true);
            }

            // Convert.ToSingle parses with the current culture and throws on text it cannot parse.
            // This call is outside the try above, so such an exception leaves this method and
            // Awake.
            S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM, 0] = Convert.ToSingle(mCSV_STRING_ONE_DATA);

            tRESULT = GET_ONE_VALUE_FORM_CSV();

            if (0 != tRESULT)
            {
                return (false);
            }

            S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM, 1] = Convert.ToSingle(mCSV_STRING_ONE_DATA);

            tRESULT = GET_ONE_VALUE_FORM_CSV();

            if (0 != tRESULT)
            {
                return (false);
            }

            S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM, 2] = Convert.ToSingle(mCSV_STRING_ONE_DATA);

            // The fourth field is read only to check the row's format; its value is not stored.
            // For the row "12.5,0,-3,9" the stored point is (12.5, 0, -3).
            tRESULT = GET_ONE_VALUE_FORM_CSV();

            if (0 != tRESULT)
            {
                return (false);
            }

            // The count rises only after all four fields are read, so a row that fails partway is
            // not counted.
            S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM + 1;
        }

        return (true);
    }

    /// <summary>
    /// Builds the zone before any server data arrives: map, waypoint cost table, object pools and
    /// HUDs, then the zone connection. Each stage returns from Awake on failure. In that case every
    /// later stage, including the connection, is skipped and the pools after the failed one are not
    /// built.
    /// </summary>
    void Awake()
    {
        // The overlay is shown first so that it covers the zone while the rest of Awake runs.
        if (null != DelayForTexture)
        {
            DelayForTexture.mainTexture = S01_GLOBAL_OBJECT.Instance.loadingTexture;

            setActiveDelayForTexture(true);
        }
        
        int tLOOP;
        int tLOOP_1;
        GameObject tOBJ = null;
        StringBuilder tSTRING_VALUE = new StringBuilder();

        // Instance is published before the setup that follows.
        mInstance = this;

        // Option values come only from the current avatar's stored info, so they are applied
        // before the map is loaded.
        setOptionData();

        try
        {
	        // Asset-bundle builds create the zone through AssetLoad. Otherwise the Resources
	        // prefab is instantiated, for example "05_WORLD/Z007/Z007" for zone 7.
	        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
                MapObject = AssetLoad.CreateZoneLoad(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);
			else
			{
		        tSTRING_VALUE.Length = 0;

		        tSTRING_VALUE.AppendFormat("05_WORLD/Z{0:D3}/Z{0:D3}", S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);

		        MapObject = Instantiate(Resources.Load(tSTRING_VALUE.ToString(), typeof(GameObject))) as GameObject;
			}
            
	        // Without a map the rest of setup is skipped, including the network connection.
	        if (null == MapObject)
	        {
	            return;
	        }

	        tSTRING_VALUE.Length = 0;

	        tSTRING_VALUE.AppendFormat("Z{0:D3}", S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);

	        // The instance is renamed in the "Z007" form, replacing the name Unity gives a clone
	        // on Instantiate.
	        MapObject.name = tSTRING_VALUE.ToString();

	        // The map component is added here rather than read from the prefab. Update and
	        // R_ZONE_2_OK get it back later with GetComponent.
	        S13_MAP_OBJECT map = MapObject.AddComponent<S13_MAP_OBJECT>();
	        if (map == null)
	        {
	            return;
	        }

	        map.Init(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);
        }
        catch (Exception tException)
        {
            return;
        }

        // Only a malformed guide file stops Awake here; a missing one returns true with zero
        // waypoints.
        if (false == LOAD_WAY_POINT_INFO_FROM_CSV())
        {
            return;
        }

        // Builds the symmetric n-by-n cost table mWAY_WEIGHT_INFO for the n loaded waypoints. A
        // pair closer than 75 units that passes CHECK_PATH_TEST gets its straight-line distance;
        // every other pair gets 1000000. For (0,0,0) and (30,0,40) the distance is 50, so the
        // weight is 50 if the path test passes. For (0,0,0) and (60,0,80) it is 100, so the weight
        // is 1000000.
        for (tLOOP = 0; tLOOP < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; tLOOP++)
        {
            for (tLOOP_1 = 0; tLOOP_1 < S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO_NUM; tLOOP_1++)
            {
                if (tLOOP_1 == tLOOP)
                {
                    S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[tLOOP, tLOOP_1] = 0.0f;
                }
                else if (tLOOP_1 < tLOOP)
                {
                    // The lower triangle is copied from the upper one. Row tLOOP_1 was finished on
                    // an earlier pass of the outer loop, so [tLOOP_1, tLOOP] already holds the
                    // value, and each pair is tested only once.
                    S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[tLOOP, tLOOP_1] = S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[tLOOP_1, tLOOP];
                }
                else
                {
                    Vector3 tVEC_1 = new Vector3();
                    Vector3 tVEC_2 = new Vector3();
                    tVEC_1.x = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[tLOOP, 0];
                    tVEC_1.y = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[tLOOP, 1];
                    tVEC_1.z = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[tLOOP, 2];

                    tVEC_2.x = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[tLOOP_1, 0];
                    tVEC_2.y = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[tLOOP_1, 1];
                    tVEC_2.z = S01_GLOBAL_OBJECT.Instance.mWAY_POINT_INFO[tLOOP_1, 2];

                    float tWEIGHT = Vector3.Distance(tVEC_1, tVEC_2);

                    // Distance is checked first, so the path test runs only for pairs under 75
                    // units.
                    if (tWEIGHT < 75.0f)
                    {
                        if (false == S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(tVEC_1, tVEC_2))
                        {
                            S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[tLOOP, tLOOP_1] = 1000000.0f;
                        }
                        else
                        {
                            S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[tLOOP, tLOOP_1] = tWEIGHT;
                        }
                    }
                    else
                    {
                        S01_GLOBAL_OBJECT.Instance.mWAY_WEIGHT_INFO[tLOOP, tLOOP_1] = 1000000.0f;
                    }
                }
            }
        }

        try
        {
            // Player pool of 300 prefab instances, named AVATAR_OBJECT_001 to AVATAR_OBJECT_300.
            // The name is one-based while the array index is zero-based.
            Players = new PlayerActor[300];

            if (null == Players)
            {
                return;
            }

            for (tLOOP = 0; tLOOP < 300; tLOOP++)
            {
                Players[tLOOP] = null;
            }

            for (tLOOP = 0; tLOOP < 300; tLOOP++)
            {
                tOBJ = Instantiate(Resources.Load("Actors/PlayerActor")) as GameObject;

                if (null == tOBJ)
                {
                    return;
                }

                Players[tLOOP] = tOBJ.GetComponent<PlayerActor>();
                tSTRING_VALUE.Length = 0;

                tSTRING_VALUE.AppendFormat("AVATAR_OBJECT_{0:D3}", (tLOOP + 1));

                Players[tLOOP].name = tSTRING_VALUE.ToString();

                // Slot 0 is the local player and is the only slot that gets layer 12 and the
                // AudioListener. R_ZONE_2_OK sets layer 12 again when it fills the slot.
                if (0 == tLOOP)
                {
                    Players[tLOOP].gameObject.layer = 12;
                }
                else
                {
                    Players[tLOOP].gameObject.layer = 0;
                }

                if (0 == tLOOP)
                {
                    if (null == Players[tLOOP].gameObject.AddComponent<AudioListener>())
                    {
                        return;
                    }

                    // The main camera's AudioListener is removed so the avatar's listener is the
                    // one left; Unity expects a single active AudioListener in a scene.
                    if (null != Camera.main.GetComponent<AudioListener>())
                    {
                        Destroy(Camera.main.GetComponent<AudioListener>());
                    }
                }

                // An actor whose Initialize fails aborts Awake. The slots after it are never
                // created and the connection is not opened.
                if (false == Players[tLOOP].Initialize())
                {
                    return;
                }
            }
        }
        catch (Exception tException)
        {
            return;
        }

        try
        {
            // NPC pool of 100, named NPC_OBJECT_001 to NPC_OBJECT_100 and built the same way as
            // the player pool.
            Npcs = new NPCActor[100];

            if (null == Npcs)
            {
                return;
            }

            for (tLOOP = 0; tLOOP < 100; tLOOP++)
            {
                Npcs[tLOOP] = null;
            }

            for (tLOOP = 0; tLOOP < 100; tLOOP++)
            {
                tOBJ = Instantiate(Resources.Load("Actors/NPCActor")) as GameObject;

                if (null == tOBJ)
                {
                    return;
                }

                Npcs[tLOOP] = tOBJ.GetComponent<NPCActor>();

                tSTRING_VALUE.Length = 0;

                tSTRING_VALUE.AppendFormat("NPC_OBJECT_{0:D3}", (tLOOP + 1));

                Npcs[tLOOP].name = tSTRING_VALUE.ToString();

                if (false == Npcs[tLOOP].Initialize())
                {
                    return;
                }
            }
        }
        catch (Exception tException)
        {
            return;
        }

        try
        {
            // Enemy pool of 300, named MONSTER_OBJECT_001 to MONSTER_OBJECT_300.
            Enemys = new EnemyActor[300];

            if (null == Enemys)
            {
                return;
            }

            for (tLOOP = 0; tLOOP < 300; tLOOP++)
            {
                Enemys[tLOOP] = null;
            }

            for (tLOOP = 0; tLOOP < 300; tLOOP++)
            {
                tOBJ = Instantiate(Resources.Load("Actors/EnemyActor")) as GameObject;

                if (null == tOBJ)
                {
                    return;
                }

                Enemys[tLOOP] = tOBJ.GetComponent<EnemyActor>();

                tSTRING_VALUE.Length = 0;

                tSTRING_VALUE.AppendFormat("MONSTER_OBJECT_{0:D3}", (tLOOP + 1));

                Enemys[tLOOP].name = tSTRING_VALUE.ToString();

                if (false == Enemys[tLOOP].Initialize())
                {
                    return;
                }
            }
        }
        catch (Exception tException)
        {
            return;
        }

        try
        {
            // Item pool of 100, named ITEM_OBJECT_001 to ITEM_OBJECT_100.
            Items = new ItemActor[100];

            if (null == Items)
            {
                return;
            }

            for (tLOOP = 0; tLOOP < 100; tLOOP++)
            {
                Items[tLOOP] = null;
            }

            for (tLOOP = 0; tLOOP < 100; tLOOP++)
            {
                tOBJ = Instantiate(Resources.Load("Actors/ItemActor")) as GameObject;

                if (null == tOBJ)
                {
                    return;
                }

                Items[tLOOP] = tOBJ.GetComponent<ItemActor>();

                tSTRING_VALUE.Length = 0;

                tSTRING_VALUE.AppendFormat("ITEM_OBJECT_{0:D3}", (tLOOP + 1));

                Items[tLOOP].name = tSTRING_VALUE.ToString();

                if (false == Items[tLOOP].Initialize())
                {
                    return;
                }
            }
        }
        catch (Exception tException)
        {
            return;
        }

        try
        {
            // Effect pool of 100, named EFFECT_OBJECT_001 to EFFECT_OBJECT_100.
            Effects = new EffectObject[100];

            if (null == Effects)
            {
                return;
            }

            for (tLOOP = 0; tLOOP < 100; tLOOP++)
            {
                Effects[tLOOP] = null;
            }

            for (tLOOP = 0; tLOOP < 100; tLOOP++)
            {
                tOBJ = Instantiate(Resources.Load("Actors/EffectObject")) as GameObject;

                if (null == tOBJ)
                {
                    return;
                }

                Effects[tLOOP] = tOBJ.GetComponent<EffectObject>();

                tSTRING_VALUE.Length = 0;

                tSTRING_VALUE.AppendFormat("EFFECT_OBJECT_{0:D3}", (tLOOP + 1));

                Effects[tLOOP].name = tSTRING_VALUE.ToString();

                if (false == Effects[tLOOP].Initialize())
                {
                    return;
                }
            }
        }
        catch (Exception tException)
        {
            return;
        }

        try
        {
            // Bullet pool of 100, named BULLET_OBJECT_001 to BULLET_OBJECT_100.
            Bullets = new BulletObject[100];

            if (null == Bullets)
            {
                return;
            }

            for (tLOOP = 0; tLOOP < 100; tLOOP++)
            {
                Bullets[tLOOP] = null;
            }

            for (tLOOP = 0; tLOOP < 100; tLOOP++)
            {
                tOBJ = Instantiate(Resources.Load("Actors/BulletObject")) as GameObject;

                if (null == tOBJ)
                {
                    return;
                }

                Bullets[tLOOP] = tOBJ.GetComponent<BulletObject>();

                tSTRING_VALUE.Length = 0;

                tSTRING_VALUE.AppendFormat("BULLET_OBJECT_{0:D3}", (tLOOP + 1));

                Bullets[tLOOP].name = tSTRING_VALUE.ToString();

                if (false == Bullets[tLOOP].Initialize())
                {
                    return;
                }
            }
        }
        catch (Exception tException)
        {
            return;
        }

        // The HUDs are parented under UIController.Instance.ActorHudRoot, so UIController must
        // already exist at this point.
        loadBattleHuds();
        
        S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER = 7;

        // Connect returns 0 on success. Any other value leaves the zone without a connection, and
        // T_ZONE_2 is not sent.
        if (0 != S02_NETWORK_OBJECT.Instance.Connect(S01_GLOBAL_OBJECT.Instance.mZONE_IP, S01_GLOBAL_OBJECT.Instance.mZONE_PORT))
        {
            return;
        }

        // Sends the zone entry request with mG_ID. The local avatar, camera and UI are set up
        // later in R_ZONE_2_OK, which takes its avatar data from
        // S01_GLOBAL_OBJECT.mG_OBJECT_FOR_AVATAR.
        if (false == S02_NETWORK_OBJECT.Instance.T_ZONE_2(S01_GLOBAL_OBJECT.Instance.mG_ID))
        {
            return;
        }
    }

    /// <summary>
    /// Copies the current avatar's stored community and auto-hunt settings into OptionData. If the
    /// avatar has no community option array, the method returns at once and the auto-hunt settings
    /// are not applied either.
    /// </summary>
    private void setOptionData()
    {
        if (null == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo) return;

        // Entry 0 is passed on as the stored number. Entries 1 to 6 become true only when they
        // equal 1, so 0, 2 or any other value gives false.
        OptionData.Instance.OptionSetting.SetEnableWisperRequest(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo[0]);
        OptionData.Instance.OptionSetting.SetEnablePvpRequest(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo[1] == 1 ? true : false);
        OptionData.Instance.OptionSetting.SetEnableTradeRequest(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo[2] == 1 ? true : false);
        OptionData.Instance.OptionSetting.SetEnableJoinFriendRequest(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo[3] == 1 ? true : false);
        OptionData.Instance.OptionSetting.SetEnableJoinPartyRequest(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo[4] == 1 ? true : false);
        OptionData.Instance.OptionSetting.SetEnableJoinGuildRequest(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo[5] == 1 ? true : false);
        OptionData.Instance.OptionSetting.SetEnableGuildFlagVisible(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo[6] == 1 ? true : false);

        // The auto-hunt array keeps one pair of skill indices per weapon: entries 0 and 1 for
        // weapon 1, entries 2 and 3 for weapon 2, and entries 4 and 5 for every other weapon
        // value. Only the pair for the current weapon is applied.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon == 1)
        {
            OptionData.Instance.OptionSetting.SetOneTargetSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[0]);
            OptionData.Instance.OptionSetting.SetMultiTargetSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[1]);

        }
        else if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon == 2)
        {
            OptionData.Instance.OptionSetting.SetOneTargetSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[2]);
            OptionData.Instance.OptionSetting.SetMultiTargetSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[3]);
        }
        else
        {
            OptionData.Instance.OptionSetting.SetOneTargetSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[4]);
            OptionData.Instance.OptionSetting.SetMultiTargetSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[5]);
        }

        // Entries 6 to 11 apply to every weapon: the attack plane, the multi-target trigger
        // condition and four loot conditions for slots 0 to 3. mAutoHuntInfo therefore needs at
        // least 12 entries.
        OptionData.Instance.OptionSetting.SetAttackPlaneIdx(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[6]);
        OptionData.Instance.OptionSetting.SetMultiTargetSkillActiveConditionIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[7]);
        OptionData.Instance.OptionSetting.SetItemLootingConditionIndex(0, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[8]);
        OptionData.Instance.OptionSetting.SetItemLootingConditionIndex(1, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[9]);
        OptionData.Instance.OptionSetting.SetItemLootingConditionIndex(2, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[10]);
        OptionData.Instance.OptionSetting.SetItemLootingConditionIndex(3, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[11]);
    }

    /// <summary>
    /// Does nothing until the local player in slot 0 is valid. Each frame it advances the map and
    /// every valid pooled object by the same real elapsed time and copies each object's server
    /// position and facing into its transform. It then updates, in order, the camera, the target
    /// panel and the hiding of meshes the camera is inside.
    /// </summary>
    void Update()
    {
        if (Players == null || Players[0] == null || !Players[0].mValidState)
        {
            return;
        }

        int tLOOP;

        // Real time since the previous frame, not scaled by Time.timeScale. deltaT is first set in
        // R_ZONE_2_OK, so the first interval starts there rather than at scene load.
        float tELAPSED_TIME = Time.realtimeSinceStartup - deltaT;

        deltaT = Time.realtimeSinceStartup;

        MapObject.GetComponent<S13_MAP_OBJECT>().Logic(tELAPSED_TIME);

        for (tLOOP = 0; tLOOP < 300; tLOOP++)
        {
            if (false == Players[tLOOP].mValidState)
            {
                continue;
            }

            Players[tLOOP].Logic(tELAPSED_TIME);

            // mCoord_1 holds x, y and z, and mFront is a yaw in degrees. The transform is
            // overwritten every frame, so an actor is moved by changing its action info, not its
            // transform.
            Players[tLOOP].transform.localPosition = new Vector3(Players[tLOOP].AvatarInfo.mG_ACTION_INFO.mCoord_1[0], Players[tLOOP].AvatarInfo.mG_ACTION_INFO.mCoord_1[1], Players[tLOOP].AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
            Players[tLOOP].transform.localRotation = Quaternion.Euler(new Vector3(0, Players[tLOOP].AvatarInfo.mG_ACTION_INFO.mFront, 0));
        }

        for (tLOOP = 0; tLOOP < 100; tLOOP++)
        {
            if (false == Npcs[tLOOP].mValidState)
            {
                continue;
            }

            Npcs[tLOOP].Logic(tELAPSED_TIME);

            Npcs[tLOOP].transform.localPosition = new Vector3(Npcs[tLOOP].NpcInfo.mG_ACTION_INFO.mCoord_1[0], Npcs[tLOOP].NpcInfo.mG_ACTION_INFO.mCoord_1[1], Npcs[tLOOP].NpcInfo.mG_ACTION_INFO.mCoord_1[2]);
            Npcs[tLOOP].transform.localRotation = Quaternion.Euler(new Vector3(0, Npcs[tLOOP].NpcInfo.mG_ACTION_INFO.mFront, 0));

            // Shadows are cast only by NPCs closer to the local player than
            // MAX_DISTANCE_SHOW_ENABLE_REACH.
            float tDISTANCE = Vector3.Distance(Players[0].GetCoord1(), Npcs[tLOOP].GetCoord1());

            if (tDISTANCE < UtilitySetting.MAX_DISTANCE_SHOW_ENABLE_REACH)
            {
                Npcs[tLOOP].ResetShadowCastState(true);
            }
            else
            {
                Npcs[tLOOP].ResetShadowCastState(false);
            }
            
            // Skinned meshes of NPCs within 30 units are enabled and all others disabled.
            // isCameraCollision, at the end of Update, sets the same renderers again for every
            // valid NPC.
            tDISTANCE = Vector3.Distance(Players[0].GetCoord1(), Npcs[tLOOP].GetCoord1());
            if (tDISTANCE < 30f)
            {
                setActiveRenders(2, tLOOP, true);
            }
            else
            {
                setActiveRenders(2, tLOOP, false);
            }
        }

        for (tLOOP = 0; tLOOP < 300; tLOOP++)
        {
            // A free enemy slot also clears its minimap point, because the minimap keys its points
            // by the same slot index.
            if (false == Enemys[tLOOP].mValidState)
            {
                if (null != UIInGame.Instance)
                {
                    UIInGame.Instance.UIMiniMap.ResetEnemyPoint(tLOOP);
                }

                continue;
            }

            Enemys[tLOOP].Logic(tELAPSED_TIME);

            Enemys[tLOOP].transform.localPosition = new Vector3(Enemys[tLOOP].MonsterInfo.mG_ACTION_INFO.mCoord_1[0], Enemys[tLOOP].MonsterInfo.mG_ACTION_INFO.mCoord_1[1], Enemys[tLOOP].MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
            Enemys[tLOOP].transform.localRotation = Quaternion.Euler(new Vector3(0, Enemys[tLOOP].MonsterInfo.mG_ACTION_INFO.mFront, 0));

            if (null != UIInGame.Instance)
            {
                // Monsters with index 653, 654 or 655 still run Logic and are moved, but get no
                // shadow update and no minimap point.
                if (Enemys[tLOOP].MonsterInfo.mIndex == 653 || Enemys[tLOOP].MonsterInfo.mIndex == 654 || Enemys[tLOOP].MonsterInfo.mIndex == 655)
                {
                    continue;
                }

                float tDISTANCE = Vector3.Distance(Players[0].GetCoord1(), Enemys[tLOOP].GetCoord1());

                if (tDISTANCE < UtilitySetting.MAX_DISTANCE_SHOW_ENABLE_REACH)
                {
                    Enemys[tLOOP].ResetShadowCastState(true);    
                }
                else
                {
                    Enemys[tLOOP].ResetShadowCastState(false);
                }
                
                // For an enemy within 300 units: if GetEmptyEnemyPoint returns false for its slot,
                // SetActiveEnemyPoint is called; otherwise the point's position is updated.
                if (tDISTANCE < 300.0f)
                {
                    if(false == UIInGame.Instance.UIMiniMap.GetEmptyEnemyPoint(tLOOP))
                    {
                        UIInGame.Instance.UIMiniMap.SetActiveEnemyPoint(tLOOP);
                    }
                    else
                    {
                        UIInGame.Instance.UIMiniMap.UpdateEnemyPoint(tLOOP, Enemys[tLOOP].GetCoord1());
                    }
                }
            }
        }

        for (tLOOP = 0; tLOOP < 100; tLOOP++)
        {
            if (false == Items[tLOOP].mValidState)
            {
                continue;
            }

            Items[tLOOP].Logic(tELAPSED_TIME);

            Items[tLOOP].transform.localPosition = new Vector3(Items[tLOOP].ItemInfo.mG_ACTION_INFO.mCoord_1[0], Items[tLOOP].ItemInfo.mG_ACTION_INFO.mCoord_1[1], Items[tLOOP].ItemInfo.mG_ACTION_INFO.mCoord_1[2]);
            Items[tLOOP].transform.localRotation = Quaternion.Euler(new Vector3(0, Items[tLOOP].ItemInfo.mG_ACTION_INFO.mFront, 0));
        }

        for (tLOOP = 0; tLOOP < 100; tLOOP++)
        {
            if (false == Bullets[tLOOP].mValidState)
            {
                continue;
            }

            // Logic may end a bullet's life. In that case Off is called in the same frame and the
            // transform is not moved.
            Bullets[tLOOP].Logic(tELAPSED_TIME);

            if (false == Bullets[tLOOP].mValidState)
            {
                Bullets[tLOOP].Off();
            }
            else
            {
                Bullets[tLOOP].transform.localPosition = new Vector3(Bullets[tLOOP].mG_ACTION_INFO.mCoord_1[0], Bullets[tLOOP].mG_ACTION_INFO.mCoord_1[1], Bullets[tLOOP].mG_ACTION_INFO.mCoord_1[2]);
                Bullets[tLOOP].transform.localRotation = Quaternion.Euler(new Vector3(0, Bullets[tLOOP].mG_ACTION_INFO.mFront, 0));
            }
        }

        for (tLOOP = 0; tLOOP < 100; tLOOP++)
        {
            if (false == Effects[tLOOP].mValidState)
            {
                continue;
            }

            Effects[tLOOP].Logic(tELAPSED_TIME);

            if (false == Effects[tLOOP].mValidState)
            {
                Effects[tLOOP].Off();
            }
            else if (OptionData.Instance.OptionSetting.GetEnableEffect())
            {
                Effects[tLOOP].transform.localPosition = new Vector3(Effects[tLOOP].mG_ACTION_INFO.mCoord_1[0], Effects[tLOOP].mG_ACTION_INFO.mCoord_1[1], Effects[tLOOP].mG_ACTION_INFO.mCoord_1[2]);
                Effects[tLOOP].transform.localRotation = Quaternion.Euler(new Vector3(0, Effects[tLOOP].mG_ACTION_INFO.mFront, 0));
            }
        }
        
        // The camera is updated after all actors have moved, so it follows this frame's positions.
        if (MainCamera.gameObject.activeInHierarchy)
        {
            MainCamera.GetComponent<S12_CAMERA_OBJECT>().UPDATE_FOR_LOGIC();
        }

        // Target info and camera-overlap checks run last, on the final positions.
        currSetTargetInfo();

        isCameraCollision();
    }

    /// <summary>
    /// Copies the zone's portal list from S03_DATA_OBJECT into PORTAL and spawns an effect for each
    /// entry whose mIndex is above 0. Entries with 0 or less stay in the array but get no effect.
    /// </summary>
    private void loadPortal()
    {
        PORTAL_DATA[] tPORTAL = S03_DATA_OBJECT.Instance.GET_PORTAL_FOR_ZONE(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);
        
        PORTAL = new PORTAL_DATA[tPORTAL.Length];
        
        for (int tLOOP = 0; tLOOP < tPORTAL.Length; tLOOP++)
        {
            PORTAL[tLOOP] = tPORTAL[tLOOP];
            
            if (PORTAL[tLOOP].mIndex <= 0)
            {
                continue;
            }
            
            portalLoad(tLOOP);
        }
    }

    /// <summary>
    /// Rebuilds the portal effects so that each one matches the avatar's current level. Every child
    /// of this object is destroyed, so anything else parented to the manager would be lost as well.
    /// DestroyImmediate is needed here because Destroy only acts at the end of the frame, so
    /// childCount would never drop inside the loop.
    /// </summary>
    public void ChangePortalColor()
    {
        // With no children the method returns before respawning anything, so it depends on
        // loadPortal having run.
        if (transform.childCount <= 0) return;
        while (transform.childCount > 0)
        {
            DestroyImmediate(transform.GetChild(0).gameObject);
        }
        
        for (int tLOOP = 0; tLOOP < PORTAL.Length; tLOOP++)
        {
            if (PORTAL[tLOOP].mIndex <= 0)
            {
                continue;
            }
            
            portalLoad(tLOOP);
        }
    }
    
    /// <summary>
    /// Picks potal_fx_002 when the portal's mLimitLevel is at most the current avatar's level, and
    /// potal_fx_001 otherwise; a limit of 30 at level 30 gives potal_fx_002. The effect is parented
    /// to this object at the portal's position and scaled by 2.
    /// </summary>
    private void portalLoad(int index)
    {
        string tEffectStr = string.Empty;
        if ((PORTAL[index].mLimitLevel <= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel))
        {
            tEffectStr = "potal_fx_002";
        }
        else
        {
            tEffectStr = "potal_fx_001";
        }
        
        GameObject tPORTAL_EFFECT;
        if ( AssetBundleManager.Instance.ASSETBUNDLE_MODE )
        {
            tPORTAL_EFFECT = AssetLoad.CreateCommonEffect( tEffectStr );
        }
        else
        {
            tPORTAL_EFFECT = Instantiate( Resources.Load<GameObject>( string.Format("11_EFFECT/COMMON_EFFECT/{0}", tEffectStr) ) );
        }

        // A failed load is skipped and that portal is left without an effect.
        if (null != tPORTAL_EFFECT)
        {
            tPORTAL_EFFECT.transform.parent = transform;

            tPORTAL_EFFECT.transform.localPosition = new Vector3(PORTAL[index].mPos_X, PORTAL[index].mPos_Y, PORTAL[index].mPos_Z);

            tPORTAL_EFFECT.transform.localRotation = Quaternion.identity;

            tPORTAL_EFFECT.transform.localScale = Vector3.one * 2.0f;
        }
    }

    /// <summary>
    /// Handles the answer to a zone change request. Result 0 stores the new zone's number, IP and
    /// port, closes the current connection and loads the loading scene. Result 1 shows message 15,
    /// and any other value shows message 12, both in red.
    /// </summary>
    public void R_ZONE_1_OK(int tResult, int tZoneNumber, string tZoneIP, int tZonePort)
    {
        if (0 == tResult)
        {
            S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER = tZoneNumber;

            S01_GLOBAL_OBJECT.Instance.mZONE_IP = tZoneIP;

            S01_GLOBAL_OBJECT.Instance.mZONE_PORT = tZonePort;
            
            S02_NETWORK_OBJECT.Instance.mNetworkErrorState = false;

            S02_NETWORK_OBJECT.Instance.Close();

            // SceneManager.LoadScene takes effect on the next frame, so the line after it still
            // runs in this scene.
            SceneManager.LoadScene("M06_LOADING");

            // mAUTO_MOVE_DEST_ZONE_NUMBER rises by 100 on each successful zone change; for
            // example, 5 becomes 105.
            S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_ZONE_NUMBER = S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_ZONE_NUMBER + 100;
        }
        else if (1 == tResult)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(15), Color.red);
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(12), Color.red);
        }
    }

    /// <summary>
    /// Finishes entering the zone. It puts the local avatar into slot 0, aims the camera, spawns
    /// portals, creates or reuses the in-game UI, registers the input callbacks and restores the
    /// run and auto-combat toggles. It uses MapObject and the pools made in Awake, so Awake must
    /// have completed.
    /// </summary>
    public void R_ZONE_2_OK()
    {
        // Restarts the frame timer so the first Update after entering does not count the loading
        // time.
        deltaT = Time.realtimeSinceStartup;

        Players[0].gameObject.layer = 12;

        // Slot 0 is filled with the global object index, unique number and avatar data of the
        // local player.
        Players[0].Set(0, S01_GLOBAL_OBJECT.Instance.mMY_OBJECT_INDEX, S01_GLOBAL_OBJECT.Instance.mMY_UNIQUE_NUMEBR, S01_GLOBAL_OBJECT.Instance.mG_OBJECT_FOR_AVATAR, true);

        Players[0].transform.localPosition = new Vector3(Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0], Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[1], Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

        Players[0].transform.localRotation = Quaternion.Euler(new Vector3(0, Players[0].AvatarInfo.mG_ACTION_INFO.mFront, 0));

        MainCamera = Camera.main;

        // The camera target is set with distance 5 and the two angles kept in preservedCamData in
        // the global state.
        MainCamera.GetComponent<S12_CAMERA_OBJECT>().SetTarget(Players[0].transform, 5.0f, S01_GLOBAL_OBJECT.Instance.preservedCamData.x, S01_GLOBAL_OBJECT.Instance.preservedCamData.y);

        MainCamera.GetComponent<S12_CAMERA_OBJECT>().UPDATE_FOR_LOGIC();

        loadPortal();
        
        CurrZoneTerrainSize = MapObject.GetComponent<S13_MAP_OBJECT>().GetTerrainSize();
        
        GameObject tOBJ;
        // In asset-bundle mode a new UI prefab is always created. Otherwise an existing UIInGame
        // is reused and only re-parented.
        if ( AssetBundleManager.Instance.ASSETBUNDLE_MODE )
        {
            tOBJ = AssetLoad.CreateUIPrefabLoad("InGameMainUIFourth");
        }
        else
        {
            if (null == UIInGame.Instance)
            {
                tOBJ = Instantiate(Resources.Load("UI_Prefab/InGameMainUIFourth")) as GameObject;
            }
            else
            {
                tOBJ = UIInGame.Instance.gameObject;
            }
        }
        
        tOBJ.transform.parent = UIController.Instance.transform;

        tOBJ.transform.localPosition = Vector3.zero;

        tOBJ.transform.localScale = Vector3.one;

        // The static UIInGame.Instance is set to the component on the chosen object before its
        // controls are used.
        UIInGame.Instance = tOBJ.GetComponent<UIInGame>();

        UIInGame.Instance.MoveControl.SetUICamera();

        UIInGame.Instance.Initialize();

        // A new InputManager is built on each call, with one callback per action; every callback
        // acts on Players[0].
        inputManager = new InputManager();

        inputManager.RESERVE_NORMAL_ATK(On_ACTIVE_NORMAL_ATK);
        inputManager.RESERVE_SKILL_SLOT(On_ACTIVE_SKILL);
        inputManager.RESERVE_LJUMP(On_ACTIVE_LJUMP);
        inputManager.RESERVE_SJUMP(On_ACTIVE_SJUMP);
        inputManager.RESERVE_PICKUP(On_ACTIVE_ITEM_PICKUP);
        inputManager.RESERVE_GREET(On_ACTIVE_GREET);
        inputManager.RESERVE_CHARGESIGN(On_ACTIVE_CHARGESIGN);
        inputManager.RESERVE_CHEER(On_ACTIVE_CHEER);
        inputManager.RESERVE_SITDOWN(On_ACTIVE_SITDOWN);
        inputManager.RESERVE_DRINK(On_ACTIVE_DRINK);
        inputManager.RESERVE_AUTOCOMBAT(On_ACTIVE_AUTOCOMBAT);
        inputManager.RESERVE_BUFFSKILL(On_ACTIVE_BUFFSKILL);
        inputManager.RESERVE_CHARGINGSKILL(On_ACTIVE_CHARGINGSKILL);

        BroadCastMessenger.Broadcast(BroadCastMessenger.PlayerState.GOTO_NORMAL);

        if(null != UIInGame.Instance)
        	UIInGame.Instance.UIMiniMap.ResetPosition(CurrZoneTerrainSize);

        if (null != CharacterCam)
        {
            CharacterCam.Initialize();
        }

        // The run and auto-combat states saved in PlayerPrefs are restored by pressing the
        // matching UI buttons in code. A missing key reads as 0, so nothing is restored the first
        // time.
        if (1 == PlayerPrefs.GetInt("IsRunState"))
        {
            UIInGame.Instance.UICommonSKills.OnClick_COMMONSKILL_1();
        }

        if (1 == PlayerPrefs.GetInt("IsAutoState"))
        {
            UIInGame.Instance.OnClickAutoCombat();
        }
        
        // The loading overlay is hidden only after everything above has run.
        setActiveDelayForTexture(false);
    }

    /// <summary>
    /// Adds or refreshes a remote avatar, keyed by object index and unique number. A match among
    /// valid slots gets its info and action replaced; otherwise the first free slot is filled with
    /// Set. With all 300 slots in use, the avatar is dropped without notice. The transform is
    /// placed at once instead of waiting for the next Update.
    /// </summary>
    public void R_INSERT_AVATAR_OBJECT(int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    {
        int tLOOP;

        int tSLOT = -1;

        for (tLOOP = 0; tLOOP < 300; tLOOP++)
        {
            if (false == Players[tLOOP].mValidState)
            {
                continue;
            }

            if (tObjectIndex == Players[tLOOP].ObjectIndex && tUniqueNumber == Players[tLOOP].UniqueNumber)
            {
                tSLOT = tLOOP;

                break;
            }
        }

        if (-1 != tSLOT)
        {
            // Refresh path: the slot keeps its index and only its data changes.
            Players[tSLOT].AvatarInfo.Assign(tG_OBJECT_FOR_AVATAR);

            Players[tSLOT].R_G_ACTION_INFO_OK(tG_OBJECT_FOR_AVATAR.mG_ACTION_INFO);

            Players[tSLOT].transform.localPosition = new Vector3(Players[tSLOT].AvatarInfo.mG_ACTION_INFO.mCoord_1[0], Players[tSLOT].AvatarInfo.mG_ACTION_INFO.mCoord_1[1], Players[tSLOT].AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

            Players[tSLOT].transform.localRotation = Quaternion.Euler(new Vector3(0, Players[tSLOT].AvatarInfo.mG_ACTION_INFO.mFront, 0));
        }
        else
        {
            tSLOT = -1;

            for (tLOOP = 0; tLOOP < 300; tLOOP++)
            {
                if (false == Players[tLOOP].mValidState)
                {
                    tSLOT = tLOOP;

                    break;
                }
            }

            if (-1 == tSLOT)
            {
                return;
            }

            Players[tSLOT].Set(tSLOT, tObjectIndex, tUniqueNumber, tG_OBJECT_FOR_AVATAR, true);

            Players[tSLOT].transform.localPosition = new Vector3(Players[tSLOT].AvatarInfo.mG_ACTION_INFO.mCoord_1[0], Players[tSLOT].AvatarInfo.mG_ACTION_INFO.mCoord_1[1], Players[tSLOT].AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);

            Players[tSLOT].transform.localRotation = Quaternion.Euler(new Vector3(0, Players[tSLOT].AvatarInfo.mG_ACTION_INFO.mFront, 0));
        }
    }

    /// <summary>
    /// Same add-or-refresh rule as R_INSERT_AVATAR_OBJECT, for the 100 NPC slots. Set here takes no
    /// trailing flag.
    /// </summary>
    public void R_INSERT_NPC_OBJECT(int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_NPC tG_OBJECT_FOR_NPC)
    {
        int tLOOP;

        int tSLOT = -1;

        for (tLOOP = 0; tLOOP < 100; tLOOP++)
        {
            if (false == Npcs[tLOOP].mValidState)
            {
                continue;
            }

            if (tObjectIndex == Npcs[tLOOP].ObjectIndex && tUniqueNumber == Npcs[tLOOP].UniqueNumber)
            {
                tSLOT = tLOOP;

                break;
            }
        }

        if (-1 != tSLOT)
        {
            Npcs[tSLOT].NpcInfo.Assign(tG_OBJECT_FOR_NPC);

            Npcs[tSLOT].R_G_ACTION_INFO_OK(tG_OBJECT_FOR_NPC.mG_ACTION_INFO);

            Npcs[tSLOT].transform.localPosition = new Vector3(Npcs[tSLOT].NpcInfo.mG_ACTION_INFO.mCoord_1[0], Npcs[tSLOT].NpcInfo.mG_ACTION_INFO.mCoord_1[1], Npcs[tSLOT].NpcInfo.mG_ACTION_INFO.mCoord_1[2]);

            Npcs[tSLOT].transform.localRotation = Quaternion.Euler(new Vector3(0, Npcs[tSLOT].NpcInfo.mG_ACTION_INFO.mFront, 0));
        }
        else
        {
            tSLOT = -1;

            for (tLOOP = 0; tLOOP < 100; tLOOP++)
            {
                if (false == Npcs[tLOOP].mValidState)
                {
                    tSLOT = tLOOP;

                    break;
                }
            }

            if (-1 == tSLOT)
            {
                return;
            }

            Npcs[tSLOT].Set(tSLOT, tObjectIndex, tUniqueNumber, tG_OBJECT_FOR_NPC);

            Npcs[tSLOT].transform.localPosition = new Vector3(Npcs[tSLOT].NpcInfo.mG_ACTION_INFO.mCoord_1[0], Npcs[tSLOT].NpcInfo.mG_ACTION_INFO.mCoord_1[1], Npcs[tSLOT].NpcInfo.mG_ACTION_INFO.mCoord_1[2]);

            Npcs[tSLOT].transform.localRotation = Quaternion.Euler(new Vector3(0, Npcs[tSLOT].NpcInfo.mG_ACTION_INFO.mFront, 0));
        }
    }

    /// <summary>
    /// Same add-or-refresh rule, for the 300 enemy slots. The slot chosen here is also the enemy's
    /// minimap key in Update.
    /// </summary>
    public void R_INSERT_MONSTER_OBJECT(int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_MONSTER tG_OBJECT_FOR_MONSTER)
    {
        int tLOOP;

        int tSLOT = -1;

        for (tLOOP = 0; tLOOP < 300; tLOOP++)
        {
            if (false == Enemys[tLOOP].mValidState)
            {
                continue;
            }

            if (tObjectIndex == Enemys[tLOOP].ObjectIndex && tUniqueNumber == Enemys[tLOOP].UniqueNumber)
            {
                tSLOT = tLOOP;

                break;
            }
        }

        if (-1 != tSLOT)
        {
            Enemys[tSLOT].MonsterInfo.Assign(tG_OBJECT_FOR_MONSTER);

            Enemys[tSLOT].R_G_ACTION_INFO_OK(tG_OBJECT_FOR_MONSTER.mG_ACTION_INFO);

            Enemys[tSLOT].transform.localPosition = new Vector3(Enemys[tSLOT].MonsterInfo.mG_ACTION_INFO.mCoord_1[0], Enemys[tSLOT].MonsterInfo.mG_ACTION_INFO.mCoord_1[1], Enemys[tSLOT].MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);

            Enemys[tSLOT].transform.localRotation = Quaternion.Euler(new Vector3(0, Enemys[tSLOT].MonsterInfo.mG_ACTION_INFO.mFront, 0));
        }
        else
        {
            tSLOT = -1;

            for (tLOOP = 0; tLOOP < 300; tLOOP++)
            {
                if (false == Enemys[tLOOP].mValidState)
                {
                    tSLOT = tLOOP;

                    break;
                }
            }

            if (-1 == tSLOT)
            {
                return;
            }

            Enemys[tSLOT].Set(tSLOT, tObjectIndex, tUniqueNumber, tG_OBJECT_FOR_MONSTER);
            Enemys[tSLOT].transform.localPosition = new Vector3(Enemys[tSLOT].MonsterInfo.mG_ACTION_INFO.mCoord_1[0], Enemys[tSLOT].MonsterInfo.mG_ACTION_INFO.mCoord_1[1], Enemys[tSLOT].MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);

            Enemys[tSLOT].transform.localRotation = Quaternion.Euler(new Vector3(0, Enemys[tSLOT].MonsterInfo.mG_ACTION_INFO.mFront, 0));
        }
    }

    /// <summary>
    /// Same add-or-refresh rule, for the 100 item slots. Both paths place the item 0.1 units above
    /// its stored y, while Update later writes the stored y without this offset.
    /// </summary>
    public void R_INSERT_ITEM_OBJECT(int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_ITEM tG_OBJECT_FOR_ITEM)
    {
        int tLOOP;

        int tSLOT = -1;

        for (tLOOP = 0; tLOOP < 100; tLOOP++)
        {
            if (false == Items[tLOOP].mValidState)
            {
                continue;
            }
            
            if (tObjectIndex == Items[tLOOP].ObjectIndex && tUniqueNumber == Items[tLOOP].UniqueNumber)
            {
                tSLOT = tLOOP;

                break;
            }
        }

        if (-1 != tSLOT)
        {
            Items[tSLOT].ItemInfo.Assign(tG_OBJECT_FOR_ITEM);

            Items[tSLOT].R_G_ACTION_INFO_OK(tG_OBJECT_FOR_ITEM.mG_ACTION_INFO);

            Items[tSLOT].transform.localPosition = new Vector3(Items[tSLOT].ItemInfo.mG_ACTION_INFO.mCoord_1[0], Items[tSLOT].ItemInfo.mG_ACTION_INFO.mCoord_1[1] + 0.1f, Items[tSLOT].ItemInfo.mG_ACTION_INFO.mCoord_1[2]);

            Items[tSLOT].transform.localRotation = Quaternion.Euler(new Vector3(0, Items[tSLOT].ItemInfo.mG_ACTION_INFO.mFront, 0));
        }
        else
        {
            tSLOT = -1;

            for (tLOOP = 0; tLOOP < 100; tLOOP++)
            {
                if (false == Items[tLOOP].mValidState)
                {
                    tSLOT = tLOOP;

                    break;
                }
            }

            if (-1 == tSLOT)
            {
                return;
            }

            Items[tSLOT].Set(tSLOT, tObjectIndex, tUniqueNumber, tG_OBJECT_FOR_ITEM);

            Items[tSLOT].transform.localPosition = new Vector3(Items[tSLOT].ItemInfo.mG_ACTION_INFO.mCoord_1[0], Items[tSLOT].ItemInfo.mG_ACTION_INFO.mCoord_1[1] + 0.1f, Items[tSLOT].ItemInfo.mG_ACTION_INFO.mCoord_1[2]);

            Items[tSLOT].transform.localRotation = Quaternion.Euler(new Vector3(0, Items[tSLOT].ItemInfo.mG_ACTION_INFO.mFront, 0));
        }
    }

    /// <summary>
    /// Routes a server action update to one pooled object: sort 1 players, 2 NPCs, 3 monsters, 4
    /// items. An unknown sort, or an object not found in a valid slot, is ignored. Only the action
    /// info changes here; the transform follows on the next Update.
    /// </summary>
    public void R_G_ACTION_INFO_OK(int tObjectSort, int tObjectIndex, int tUniqueNumber, G_ACTION_INFO tG_ACTION_INFO)
    {
        int tLOOP;
        
        int tSLOT;

        if (1 == tObjectSort)
        {
            tSLOT = -1;

            for (tLOOP = 0; tLOOP < 300; tLOOP++)
            {
                if (false == Players[tLOOP].mValidState)
                {
                    continue;
                }

                if (tObjectIndex == Players[tLOOP].ObjectIndex && tUniqueNumber == Players[tLOOP].UniqueNumber)
                {
                    tSLOT = tLOOP;

                    break;
                }
            }

            if (-1 == tSLOT)
            {
                return;
            }

            Players[tSLOT].R_G_ACTION_INFO_OK(tG_ACTION_INFO);
        }
        else if (2 == tObjectSort)
        {
            tSLOT = -1;

            for (tLOOP = 0; tLOOP < 100; tLOOP++)
            {
                if (false == Npcs[tLOOP].mValidState)
                {
                    continue;
                }

                if (tObjectIndex == Npcs[tLOOP].ObjectIndex && tUniqueNumber == Npcs[tLOOP].UniqueNumber)
                {
                    tSLOT = tLOOP;

                    break;
                }
            }

            if (-1 == tSLOT)
            {
                return;
            }

            Npcs[tSLOT].R_G_ACTION_INFO_OK(tG_ACTION_INFO);
        }
        else if (3 == tObjectSort)
        {
            tSLOT = -1;

            for (tLOOP = 0; tLOOP < 300; tLOOP++)
            {
                if (false == Enemys[tLOOP].mValidState)
                {
                    continue;
                }

                if (tObjectIndex == Enemys[tLOOP].ObjectIndex && tUniqueNumber == Enemys[tLOOP].UniqueNumber)
                {
                    tSLOT = tLOOP;

                    break;
                }
            }

            if (-1 == tSLOT)
            {
                return;
            }

            Enemys[tSLOT].R_G_ACTION_INFO_OK(tG_ACTION_INFO);
        }
        else if (4 == tObjectSort)
        {
            tSLOT = -1;

            for (tLOOP = 0; tLOOP < 100; tLOOP++)
            {
                if (false == Items[tLOOP].mValidState)
                {
                    continue;
                }

                if (tObjectIndex == Items[tLOOP].ObjectIndex && tUniqueNumber == Items[tLOOP].UniqueNumber)
                {
                    tSLOT = tLOOP;

                    break;
                }
            }

            if (-1 == tSLOT)
            {
                return;
            }

            Items[tSLOT].R_G_ACTION_INFO_OK(tG_ACTION_INFO);
        }
    }

    /// <summary>
    /// Frees the matching avatar slot by calling Off; unknown objects are ignored. The freed slot
    /// can be taken by the next insert.
    /// </summary>
    public void R_DELETE_AVATAR_OBJECT(int tObjectIndex, int tUniqueNumber)
    {
        int tLOOP;

        int tSLOT = -1;
        for (tLOOP = 0; tLOOP < 300; tLOOP++)
        {
            if (false == Players[tLOOP].mValidState)
            {
                continue;
            }

            if (tObjectIndex == Players[tLOOP].ObjectIndex && tUniqueNumber == Players[tLOOP].UniqueNumber)
            {
                tSLOT = tLOOP;

                break;
            }
        }

        if (-1 == tSLOT)
        {
            return;
        }
        
        Players[tSLOT].Off();
    }

    /// <summary>
    /// Frees the matching NPC slot with Off; unknown objects are ignored.
    /// </summary>
    public void R_DELETE_NPC_OBJECT(int tObjectIndex, int tUniqueNumber)
    {
        int tLOOP;

        int tSLOT = -1;

        for (tLOOP = 0; tLOOP < 100; tLOOP++)
        {
            if (false == Npcs[tLOOP].mValidState)
            {
                continue;
            }

            if (tObjectIndex == Npcs[tLOOP].ObjectIndex && tUniqueNumber == Npcs[tLOOP].UniqueNumber)
            {
                tSLOT = tLOOP;

                break;
            }
        }

        if (-1 == tSLOT)
        {
            return;
        }

        Npcs[tSLOT].Off();
    }

    /// <summary>
    /// Also removes the monster's UI entry before freeing the slot. That entry is the child of
    /// MonsterUIInfo named Mon plus the object index, for example Mon42.
    /// </summary>
    public void R_DELETE_MONSTER_OBJECT(int tObjectIndex, int tUniqueNumber)
    {
        int tLOOP;

        int tSLOT = -1;

        for (tLOOP = 0; tLOOP < 300; tLOOP++)
        {
            if (false == Enemys[tLOOP].mValidState)
            {
                continue;
            }

            if (tObjectIndex == Enemys[tLOOP].ObjectIndex && tUniqueNumber == Enemys[tLOOP].UniqueNumber)
            {
                tSLOT = tLOOP;

                break;
            }
        }

        if (-1 == tSLOT)
        {
            return;
        }

        if (null != UIController.Instance.MonsterUIInfo.Find(string.Format("Mon{0}", tObjectIndex)))
        {
            Destroy(UIController.Instance.MonsterUIInfo.Find(string.Format("Mon{0}", tObjectIndex)).gameObject);
        }

        Enemys[tSLOT].Off();
    }

    /// <summary>
    /// Frees the matching item slot with Off; unknown objects are ignored.
    /// </summary>
    public void R_DELETE_ITEM_OBJECT(int tObjectIndex, int tUniqueNumber)
    {
        int tLOOP;

        int tSLOT = -1;

        for (tLOOP = 0; tLOOP < 100; tLOOP++)
        {
            if (false == Items[tLOOP].mValidState)
            {
                continue;
            }

            if (tObjectIndex == Items[tLOOP].ObjectIndex && tUniqueNumber == Items[tLOOP].UniqueNumber)
            {
                tSLOT = tLOOP;

                break;
            }
        }

        if (-1 == tSLOT)
        {
            return; 
        }

        Items[tSLOT].Off();
    }

    /// <summary>
    /// Starts a bullet in the first free slot of the 100. With none free, the bullet is not
    /// created. There is no lookup for an existing bullet, so each call makes a new one.
    /// </summary>
    public void CREATE_BULLET_OBJECT(int tMasterClientIndex, int tMasterObjectSort, int tMasterObjectServerIndex, int tMasterObjectUniqueNumber, G_ACTION_INFO tG_ACTION_INFO)
    {
        int tLOOP;

        int tSLOT = -1;

        for (tLOOP = 0; tLOOP < 100; tLOOP++)
        {
            if (false == Bullets[tLOOP].mValidState)
            {
                tSLOT = tLOOP;

                break;
            }
        }

        if (-1 == tSLOT)
        {
            return;
        }

        Bullets[tSLOT].Set(tMasterClientIndex, tMasterObjectSort, tMasterObjectServerIndex, tMasterObjectUniqueNumber, tG_ACTION_INFO);
    }

    /// <summary>
    /// Starts an effect in the first free slot. For sort 12, a live effect with the same two sort
    /// values and the same master sort, server index and unique number blocks a second copy; the
    /// master client index is not part of that match. Other sorts get a new slot whenever one is
    /// free.
    /// </summary>
    public void CREATE_EFFECT_OBJECT(int tSortValue_1, int tSortValue_2, int tMasterClientIndex, int tMasterObjectSort, int tMasterObjectServerIndex, int tMasterObjectUniqueNumber, G_ACTION_INFO tG_ACTION_INFO)
    {
        int tLOOP;

        int tSLOT = -1;

        if (12 == tSortValue_1)
        {
            for (tLOOP = 0; tLOOP < 100; tLOOP++)
            {
                if (false == Effects[tLOOP].mValidState)
                {
                    continue;
                }

                if (Effects[tLOOP].mSortValue_1 != tSortValue_1)
                {
                    continue;
                }

                if (Effects[tLOOP].mSortValue_2 != tSortValue_2)
                {
                    continue;
                }

                if (Effects[tLOOP].mMasterObjectSort != tMasterObjectSort)
                {
                    continue;
                }

                if (Effects[tLOOP].mMasterObjectServerIndex != tMasterObjectServerIndex)
                {
                    continue;
                }

                if (Effects[tLOOP].mMasterObjectUniqueNumber != tMasterObjectUniqueNumber)
                {
                    continue;
                }

                tSLOT = tLOOP;

                break;
            }

            if (-1 != tSLOT)
            {
                return;
            }
        }

        tSLOT = -1;

        for (tLOOP = 0; tLOOP < 100; tLOOP++)
        {
            if (false == Effects[tLOOP].mValidState)
            {
                tSLOT = tLOOP;

                break;
            }
        }

        if (-1 == tSLOT)
        {
            return;
        }

        Effects[tSLOT].Set(tSortValue_1, tSortValue_2, tMasterClientIndex, tMasterObjectSort, tMasterObjectServerIndex, tMasterObjectUniqueNumber, tG_ACTION_INFO);
    }

    /// <summary>
    /// This and the input callbacks below all return early until the local player in slot 0 is
    /// valid.
    /// </summary>
    private void On_ACTIVE_NORMAL_ATK()
    {
        if (Players == null || Players[0] == null || !Players[0].mValidState)
        {
            return;
        }
        Players[0].DO_NORMAL_ATTACK(true, true, 1, 2);
    }

    private void On_ACTIVE_SJUMP()
    {
        if (Players == null || Players[0] == null || !Players[0].mValidState)
        {
            return;
        }
        Players[0].DO_S_JUMP();
    }

    private void On_ACTIVE_LJUMP()
    {
        if (Players == null || Players[0] == null || !Players[0].mValidState)
        {
            return;
        }
        // A long jump is cast as the jump skill for the avatar's first tribe value.
        Players[0].DO_SKILL(S03_DATA_OBJECT.Instance.GetJumpSkillIndex(Players[0].AvatarInfo.mTribe[0]), true, false, 1, 2, 1);
    }

    private void On_ACTIVE_SKILL(int currSkillIndex)
    {
        if (Players == null || Players[0] == null || !Players[0].mValidState)
        {
            return;
        }

        // The run skill is a toggle, not a cast. Each press flips mFAST_RUN_STATE, saves it as
        // IsRunState and broadcasts CHANGE_RUN_STATE, and no skill is sent to the avatar.
        if (currSkillIndex == S03_DATA_OBJECT.Instance.GetRunSkillIndex(Players[0].AvatarInfo.mTribe[0]))
        {
            if (mFAST_RUN_STATE)
            {
                mFAST_RUN_STATE = false;
                
                PlayerPrefs.SetInt("IsRunState", 0);
                
                BroadCastMessenger.Broadcast(BroadCastMessenger.PlayerState.CHANGE_RUN_STATE);
            }
            else
            {
                mFAST_RUN_STATE = true;
                
                PlayerPrefs.SetInt("IsRunState", 1);
                
                BroadCastMessenger.Broadcast(BroadCastMessenger.PlayerState.CHANGE_RUN_STATE);
            }

            return;
        }

        Players[0].DO_SKILL(currSkillIndex, true, true, 1, 2, 1);
    }

    private void On_ACTIVE_ITEM_PICKUP()
    {
        if (Players == null || Players[0] == null || !Players[0].mValidState)
        {
            return;
        }
    }

    private void On_ACTIVE_GREET()
    {
        if (Players == null || Players[0] == null || !Players[0].mValidState)
        {
            return;
        }

        Players[0].DO_GREET();
    }

    private void On_ACTIVE_CHARGESIGN()
    {
        if (Players == null || Players[0] == null || !Players[0].mValidState)
        {
            return;
        }

        Players[0].DO_CHARGESIGN();
    }

    private void On_ACTIVE_CHEER()
    {
        if (Players == null || Players[0] == null || !Players[0].mValidState)
        {
            return;
        }

        Players[0].DO_CHEER();
    }

    private void On_ACTIVE_SITDOWN()
    {
        if (Players == null || Players[0] == null || !Players[0].mValidState)
        {
            return;
        }
        Players[0].DO_SITDOWN_AND_STAND();
    }

    private void On_ACTIVE_DRINK()
    {
        if (Players == null || Players[0] == null || !Players[0].mValidState)
        {
            return;
        }
    }

    /// <summary>
    /// Cycles the combat mode. A pending IsCao request switches to CAO with auto-combat off. From
    /// CAO, the next press returns to PEACE. From auto-combat, a press turns auto off. Otherwise
    /// auto is turned on and the current position is recorded in mAUTO_HUNT_POST_COORD. Every exit
    /// except the blocked one broadcasts GOTO_NORMAL and clears IsPressAuto.
    /// </summary>
    private void On_ACTIVE_AUTOCOMBAT()
    {
        if (Players == null || Players[0] == null || !Players[0].mValidState)
        {
            return;
        }

        if(inputManager == null)
        {
            return;
        }
        
        if (IsCao)
        {
            pvpMode  = PVPMODE.CAO;
            mAUTO_COMBAT_STATE = false;
            PlayerPrefs.SetInt("IsAutoState", 0);
            IsCao = false;
        }
        else if (pvpMode == PVPMODE.CAO)
        {
            pvpMode  = PVPMODE.PEACE;
            mAUTO_COMBAT_STATE = false;
            PlayerPrefs.SetInt("IsAutoState", 0);

        }
        else if (mAUTO_COMBAT_STATE)
        {
            pvpMode  = PVPMODE.PEACE;
            mAUTO_COMBAT_STATE = false;
            PlayerPrefs.SetInt("IsAutoState", 0);

        }
        else
        {
            // Auto-combat cannot start while the avatar's first community value is 3. This return
            // skips the broadcast and leaves IsPressAuto unchanged.
            if(Players[0].AvatarInfo.mCommunityObjectInfo[0] == 3)
                return;
            
            mAUTO_COMBAT_STATE = true;
            PlayerPrefs.SetInt("IsAutoState", 1);

            Players[0].mAUTO_HUNT_POST_COORD = new Vector3(Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0], Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[1], Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
            pvpMode = PVPMODE.PEACE;
        }

        BroadCastMessenger.Broadcast(BroadCastMessenger.PlayerState.GOTO_NORMAL);
        inputManager.IsPressAuto = false;
    }

    private void On_ACTIVE_BUFFSKILL()
    {
        if (Players == null || Players[0] == null || !Players[0].mValidState)
        {
            return;
        }
        // The buff skill depends on both the avatar's first tribe value and its current weapon.
        Players[0].DO_SKILL(S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(Players[0].AvatarInfo.mTribe[0], Players[0].AvatarInfo.mWeapon), true, false, 1, 2, 1);
    }

    private void On_ACTIVE_CHARGINGSKILL()
    {
        if (Players == null || Players[0] == null || !Players[0].mValidState)
        {
            return;
        }
        // The charging skill is the damage skill for the avatar's first tribe value.
        Players[0].DO_SKILL(S03_DATA_OBJECT.Instance.GetDamageSkillIndex(Players[0].AvatarInfo.mTribe[0]), true, false, 1, 2, 1);
    }

    /// <summary>
    /// 펫성장 수치가 변경되어 모습이 바뀔 시점에 체크하는 함수
    /// </summary>
    public bool IsChangeMysticModel(int clientIndex ,int experience)
    {
        //펫성장치에 따른 모습 5단계로 성장(25 ~ 50 ~ 75 ~ 100)
        //각경계를 넘어가는 순간 성장단계 변경 -> 변경시 펫 모습 바뀌어야함

        float beforeExp = S03_DATA_OBJECT.Instance.GetPetGrowth(Players[clientIndex].AvatarInfo.mEquipInfo[0].mIndex, Players[clientIndex].AvatarInfo.mEquipInfo[0].mExperience);
        // Growth is looked up for the pet in equip slot 0, once at the stored experience and once
        // at the new value.
        float afterExp  = S03_DATA_OBJECT.Instance.GetPetGrowth(Players[clientIndex].AvatarInfo.mEquipInfo[0].mIndex, experience);

        // Growth maps to ranks 1 to 5 in steps of 25, and any value below 0, or at 100 and above,
        // falls to rank 5. Growth 48 gives rank 2 and 52 gives rank 3, so a change from 48 to 52
        // returns true.
        int beforeRank;

        if (0 <= beforeExp && beforeExp < 25)
            beforeRank = 1;
        else if (25 <= beforeExp && beforeExp < 50)
            beforeRank = 2;
        else if (50 <= beforeExp && beforeExp < 75)
            beforeRank = 3;
        else if (75 <= beforeExp && beforeExp < 100)
            beforeRank = 4;
        else
            beforeRank = 5;

        int afterRank;

        if (0 <= afterExp && afterExp < 25)
            afterRank = 1;
        else if (25 <= afterExp && afterExp < 50)
            afterRank = 2;
        else if (50 <= afterExp && afterExp < 75)
            afterRank = 3;
        else if (75 <= afterExp && afterExp < 100)
            afterRank = 4;
        else
            afterRank = 5;

        // The new experience is stored whether or not the rank changed, so the next call compares
        // against it. The slot is reached through the static Instance.
        Instance.Players[clientIndex].AvatarInfo.mEquipInfo[0].mExperience = experience;

        if (beforeRank != afterRank) return true;

        return false;
    }
    
    /// <summary>
    /// Applies one shadow setting to every valid player and enemy; NPCs are not included. Update
    /// also sets enemy and NPC shadows by distance each frame.
    /// </summary>
    public void SetShadowState(bool shadowCastState)
    {
        for(int i = 0; i < Players.Length; i++)
        {
            if (!Players[i].mValidState) continue;
            
            Players[i].ReSetShadowCastState(shadowCastState);
        }
        
        for(int i = 0; i < Enemys.Length; i++)
        {
            if (!Enemys[i].mValidState) continue;
            
            Enemys[i].ResetShadowCastState(shadowCastState);
        }
    }

    /// <summary>
    /// Asks the map to refresh its terrain detail; does nothing when no map was loaded.
    /// </summary>
    public void SetEnviromentState(int quality)
    {
        if(null != MapObject)
            MapObject.GetComponent<S13_MAP_OBJECT>().SetTerrainDetaileInfo();
    }

    /// <summary>
    /// Opens the pick panel for a tapped object: type 0 player, 1 enemy, 2 NPC. A null object does
    /// nothing.
    /// </summary>
    public void SetPickingTarget(int type, GameObject pickingObj)
    {
        if (null == pickingObj)
            return;
		
        switch (type)
        {
            case 0: //player 픽킹
                PlayerActor pc = pickingObj.GetComponent<PlayerActor>();
                // The local player cannot pick themselves, matched either by object index and
                // unique number or by avatar name.
                if (S01_GLOBAL_OBJECT.Instance.mMY_OBJECT_INDEX == pc.ObjectIndex && S01_GLOBAL_OBJECT.Instance.mMY_UNIQUE_NUMEBR == pc.UniqueNumber)
                    return;

                if (pc.AvatarInfo.mAvatarName == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName)
                    return;

                // A player whose first community value is not 0 cannot be picked; message 494 is
                // shown in red instead.
                if (pc.AvatarInfo.mCommunityObjectInfo[0] != 0)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(494), Color.red);
                    return;
                }

                if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo)
                    UIInGame.Instance.UIActorInfo.SetActive_PICK_PlayerACtor(pc);
                else
                    return;
                break;
            case 1: //enemy 픽킹
                EnemyActor ec = pickingObj.GetComponent<EnemyActor>();
                if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo)
                    UIInGame.Instance.UIActorInfo.SetActive_PICK_EnemyActor(ec);
                else
                    return;
                break;
            case 2: //npc 픽킹
                NPCActor nc = pickingObj.GetComponent<NPCActor>();

                // NPC picking needs the local player within MAX_PICKING_MENU_LIMIT_DISTANCE,
                // measured between local positions.
                float tDISTANCE = Vector3.Distance(Instance.Players[0].transform.localPosition, nc.transform.localPosition);

                if (tDISTANCE > UtilitySetting.MAX_PICKING_MENU_LIMIT_DISTANCE)
                {
                    return;
                }

                if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo)
                    UIInGame.Instance.UIActorInfo.SetActive_PICK_NPCActor(nc);
                else
                    return;
                break;
            case 3: //item 픽킹
                ItemActor ic = pickingObj.GetComponent<ItemActor>();
                break;
        }
    }

    /// <summary>
    /// Shows a damage number on the first inactive HUD; if every HUD is active, the number is
    /// dropped. Nothing is shown while effects are disabled in the options.
    /// </summary>
    public void SetBattleHudsObject(int dmg, GameObject TartObject, int type, int isCritical)
    {
        if (null == TartObject)
            return;

        if (!OptionData.Instance.OptionSetting.GetEnableEffect()) return;

        for (int i = 0; i < BattleHuds.Length; i++)
        {
            if (null == BattleHuds[i])
                continue;

            if (false == BattleHuds[i].isActive)
            {
                BattleHuds[i].SetActiveHudAction(dmg, TartObject.transform, type, isCritical);
                break;
            }
        }
    }

    /// <summary>
    /// Creates MAX_BATTLE_HUD_CNT HUD instances under UIController.Instance.ActorHudRoot, each
    /// reset to zero position, no rotation and unit scale. A failed load leaves that slot null.
    /// </summary>
    void loadBattleHuds()
    {
        BattleHuds = new HudObject[UtilitySetting.MAX_BATTLE_HUD_CNT];
        GameObject tOBJ;
        for(int i = 0; i < BattleHuds.Length; i++)
        {
            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
            {
                tOBJ = AssetLoad.CreateUIPrefabLoad("BattleHUD");
            }
            else
            {
                tOBJ = Instantiate(Resources.Load<GameObject>("UI_Prefab/BattleHUD"));
            }
            if (null != tOBJ)
            {
                tOBJ.transform.parent = UIController.Instance.ActorHudRoot;
                tOBJ.transform.localPosition = Vector3.zero;
                tOBJ.transform.localRotation = Quaternion.identity;
                tOBJ.transform.localScale = Vector3.one;
                BattleHuds[i] = tOBJ.GetComponent<HudObject>();
                BattleHuds[i].Initialize();
            }
        }
    }

    /// <summary>
    /// Hides the skinned meshes of any valid actor whose box contains the camera's local position,
    /// so an actor the camera is inside is not drawn, and shows them again once the camera leaves.
    /// Each box is axis-aligned around the actor's local position.
    /// </summary>
    void isCameraCollision()
    {
        Vector3 tC;
        tC = MainCamera.transform.localPosition;

        if (Players != null)
            for (int i = 0; i < Players.Length; i++ )
            {
                if (false == Players[i].mValidState)
                    continue;

                // The local player's box reaches 1 unit below its position and uses a fixed
                // half-width of 0.5 on x and z. Other players use their own radius, and their box
                // starts at their position's y. With the local player at (10, 0, 10) and height 2,
                // a camera at (10.2, 1, 9.8) is inside, so the player's meshes are hidden.
                if(i <= 0)
                {
                    if ((Players[i].transform.localPosition.y - 1f < tC.y) && (tC.y < Players[i].transform.localPosition.y + Players[i].GetObjectHeight())
                        && (Players[i].transform.localPosition.x - 0.5f < tC.x) && (tC.x < Players[i].transform.localPosition.x + 0.5f)
                        && (Players[i].transform.localPosition.z - 0.5f < tC.z) && (tC.z <= Players[i].transform.localPosition.z + 0.5f))
                    {
                        setActiveRenders(0, i, false);
                    }
                    else
                    {
                        setActiveRenders(0, i, true);
                    }
                    continue;
                }
                
                if ((Players[i].transform.localPosition.y < tC.y) && (tC.y < Players[i].transform.localPosition.y + Players[i].GetObjectHeight())
                    && (Players[i].transform.localPosition.x - Players[i].GetObjectRadius() < tC.x) && (tC.x < Players[i].transform.localPosition.x + Players[i].GetObjectRadius())
                    && (Players[i].transform.localPosition.z - Players[i].GetObjectRadius() < tC.z) && (tC.z <= Players[i].transform.localPosition.z + Players[i].GetObjectRadius()))
                {
                    setActiveRenders(0, i, false);
                }
                else
                {
                    setActiveRenders(0, i, true);
                }
            }

        if (Enemys != null)
            for (int i = 0; i < Enemys.Length; i++)
            {
                if (false == Enemys[i].mValidState)
                    continue;

                if ((Enemys[i].transform.localPosition.y < tC.y) && (tC.y < Enemys[i].transform.localPosition.y + Enemys[i].GetObjectHeight())
                    && (Enemys[i].transform.localPosition.x - Enemys[i].GetObjectRadius() < tC.x) && (tC.x < Enemys[i].transform.localPosition.x + Enemys[i].GetObjectRadius())
                    && (Enemys[i].transform.localPosition.z - Enemys[i].GetObjectRadius() < tC.z) && (tC.z < Enemys[i].transform.localPosition.z + Enemys[i].GetObjectRadius()))
                {
                    setActiveRenders(1, i, false);
                }
                else
                {
                    setActiveRenders(1, i, true);
                }
            }

        if (Npcs != null)
            for (int i = 0; i < Npcs.Length; i++)
            {
                if (false == Npcs[i].mValidState)
                    continue;

                if ((Npcs[i].transform.localPosition.y < tC.y) && (tC.y < Npcs[i].transform.localPosition.y + Npcs[i].GetObjectHeight())
                    && (Npcs[i].transform.localPosition.x - Npcs[i].GetObjectRadius() < tC.x) && (tC.x < Npcs[i].transform.localPosition.x + Npcs[i].GetObjectRadius())
                    && (Npcs[i].transform.localPosition.z - Npcs[i].GetObjectRadius() < tC.z) && (tC.z < Npcs[i].transform.localPosition.z + Npcs[i].GetObjectRadius()))
                {
                    setActiveRenders(2, i, false);
                }
                else
                {
                    setActiveRenders(2, i, true);
                }
            }

        if (Items != null)
            for (int i = 0; i < Items.Length; i++)
            {
                if (false == Items[i].mValidState)
                    continue;

                // Items use their radius for the height of the box as well as for its width.
                if ((Items[i].transform.localPosition.y < tC.y) && (tC.y < Items[i].transform.localPosition.y + Items[i].GetObjectRadius())
                    && (Items[i].transform.localPosition.x - Items[i].GetObjectRadius() < tC.x) && (tC.x < Items[i].transform.localPosition.x + Items[i].GetObjectRadius())
                    && (Items[i].transform.localPosition.z - Items[i].GetObjectRadius() < tC.z) && (tC.z < Items[i].transform.localPosition.z + Items[i].GetObjectRadius()))
                {
                    setActiveRenders(3, i, false);
                }
                else
                {
                    setActiveRenders(3, i, true);
                }
            }
    }

    /// <summary>
    /// Enables or disables all skinned mesh renderers under one pooled actor: type 0 Players, 1
    /// Enemys, 2 Npcs, 3 Items. Other types do nothing.
    /// </summary>
    void setActiveRenders(int type, int sortIndex, bool isActive)
    {
        SkinnedMeshRenderer[] tSkinner = null;
        switch (type)
        {
            case 0: tSkinner = Players[sortIndex].GetComponentsInChildren<SkinnedMeshRenderer>(); break;
            case 1: tSkinner = Enemys[sortIndex].GetComponentsInChildren<SkinnedMeshRenderer>(); break;
            case 2: tSkinner = Npcs[sortIndex].GetComponentsInChildren<SkinnedMeshRenderer>(); break;
            case 3: tSkinner = Items[sortIndex].GetComponentsInChildren<SkinnedMeshRenderer>(); break;         
            default: break;
        }
        if (tSkinner != null)
        {
            for (int i = 0; i < tSkinner.Length; i++)
            {
                // The loop stops at the first renderer already in the requested state, so an
                // actor's renderers are expected to be switched together. One renderer set apart
                // from the rest would leave those after it unchanged.
                if (tSkinner[i].enabled == isActive) break;

                tSkinner[i].enabled = isActive;
            }
        }
    }

    /// <summary>
    /// Shows or hides the loading overlay through UtilitySetting; skipped when no overlay is
    /// assigned.
    /// </summary>
    private void setActiveDelayForTexture(bool isActive)
    {
        if (null != DelayForTexture)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, DelayForTexture.gameObject);
        }
    }
    
    /// <summary>
    /// Keeps the target panel in step with the local player's current target sort. Sort 0 closes a
    /// panel whose active type is 2. Sorts 1, 2 and 3 look up the target by server index and unique
    /// number among valid players, NPCs and monsters and show it with panel types 1, 2 and 0. Sort
    /// 4 and other values change nothing, and a target that is not found leaves the panel as it
    /// was.
    /// </summary>
    private void currSetTargetInfo()
    {
        switch (Players[0].AvatarInfo.mG_ACTION_INFO.mTargetObjectSort)
            {
                case 0:

                    if (null != UIInGame.Instance && UIInGame.Instance.UIActorInfo.GetIsActive() && UIInGame.Instance.UIActorInfo.GetActiveType() == 2)
                        UIInGame.Instance.UIActorInfo.Reset();

                    break;

                case 1:

                    for (int i = 0; i < Players.Length; i++)
                    {
                        if (false == Players[i].mValidState)
                            continue;

                        if (Players[0].AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == Players[i].ObjectIndex && Players[0].AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == Players[i].UniqueNumber)
                        {
                            UIInGame.Instance.UIActorInfo.SetActive_TargetActorInfo(1, Players[i].gameObject, 0);
                            break;
                        }
                    }
                    break;

                case 2:

                    for (int i = 0; i < Npcs.Length; i++)
                    {
                        if (false == Npcs[i].mValidState)
                            continue;

                        if (Players[0].AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == Npcs[i].ObjectIndex && Players[0].AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == Npcs[i].UniqueNumber)
                        {
                            UIInGame.Instance.UIActorInfo.SetActive_TargetActorInfo(2, Npcs[i].gameObject, 0);
                            break;
                        }
                    }
                    break;

                case 3:

                    for (int i = 0; i < Enemys.Length; i++)
                    {
                        if (false == Enemys[i].mValidState)
                            continue;

                        if (Players[0].AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == Enemys[i].ObjectIndex && Players[0].AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == Enemys[i].UniqueNumber)
                        {
                            UIInGame.Instance.UIActorInfo.SetActive_TargetActorInfo(0, Enemys[i].gameObject, 0);
                            break;
                        }
                    }
                    break;

                case 4:
                    break;

                default:
                    break;
            }
    }
}
