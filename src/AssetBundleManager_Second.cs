/*
 * Downloads Unity asset bundles from a server and keeps track of their versions in PlayerPrefs.
 * mURL_01 prefixes plain-text version files and bundle-name lists, and mURL_02 prefixes the
 * bundles themselves. LoadFromCacheOrDownload fetches the main bundle and then each child bundle
 * named in a comma list, driving a progress bar and label; when it finishes, it creates the patch
 * logic object. LoadFromCacheOrZoneBetweenDownLoad fetches the zone, monster and NPC bundles for
 * the current zone, using the id tables that the two Load...3DNumber methods fill from Resources
 * text files. Loaded bundles and id tables are shared through S01_GLOBAL_OBJECT.Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.Linq;
using System.Text;
using System;
using UnityEngine.SceneManagement;

public class AssetBundleManager_Second : MonoBehaviour
{

    // static variable
    private static AssetBundleManager_Second mInstance = null;
    /// <summary>
    /// Start gate checked by Update; a download coroutine begins only when this is false, and the
    /// flag is set back to true right away.
    /// </summary>
    private bool mState;

    // Data
    public  AssetBundle mAssetBundle;
    public UIProgressBar ProgressBar;
    public UILabel BundleNameLabel;
    public GameObject LogicObject;
    /// <summary>
    /// Not written by LoadFromCacheOrDownload, which reads the stored version into a local variable
    /// of the same name.
    /// </summary>
    public int mAssetBundlVersion;

    // Server URL
    private string mURL_01;
    private string mURL_02;

    // Static Method
    public static AssetBundleManager_Second Instance
    {
        // Lazily creates a GameObject named "AssetBundleManager" with this component and keeps it
        // across scene loads. A component placed in a scene by hand is not returned here, because
        // only this getter assigns mInstance.
        get
        {
            if (mInstance != null)
            {
                return mInstance;
            }
            GameObject obj = new GameObject("AssetBundleManager");
            mInstance = obj.AddComponent(typeof(AssetBundleManager_Second)) as AssetBundleManager_Second;
            DontDestroyOnLoad(mInstance);

            return mInstance;
        }
    }

    // Unity Method
    private void Awake()
    {
        // The optional LogicObject is switched on as soon as the component wakes.
        if (LogicObject != null)
        {
            LogicObject.SetActive(true);
        }

        mState = true;
    }

    private void Update()
    {
        // Sets the flag before starting the coroutine, so each change to false starts exactly one
        // download.
        if (mState != true)
        {
            mState = true;

            StartCoroutine(LoadFromCacheOrDownload(false));
        }
    }

    // Asset Method
    IEnumerator LoadFromCacheOrDownload(bool tCheckRemoveCache)
    {
        // With true, the stored main version is reset to 0 once caching is ready, so any nonzero
        // server version then counts as a change and clears the cache.
        if(tCheckRemoveCache)
        { 
            // Caching ready?
            while (!Caching.ready)
            {
                yield return null;
            }
            PlayerPrefs.SetInt("AssetBundleVersion", 0);
            yield return null;
        }

        StringBuilder sb = new StringBuilder();

        // check version on server
        WWW tWWW = new WWW(mURL_01 + "AssetBundleVersion.txt");
        // If this request fails, the whole body below is skipped: nothing is downloaded, the UI is
        // not hidden and no logic object is created.
        yield return tWWW;

        // bundle vertion
        int mAssetBundlVersion = PlayerPrefs.GetInt("AssetBundleVersion", 0);

        if (null == tWWW.error)
        {
            // Example: stored 3 and server "4" means the cache is cleared and 4 is stored. A
            // server text that is not an integer makes int.Parse throw and ends the coroutine.
            if(int.Parse(tWWW.text) != mAssetBundlVersion)
            {
                Caching.ClearCache();
                PlayerPrefs.SetInt("AssetBundleVersion", int.Parse(tWWW.text));
            }

            // Caching ready?
            while (!Caching.ready)
            {
                yield return null;
            }

            // ProgressBar reset
            ProgressBar.value = 0f;
        
            // assetBundle Path
            sb.Append(mURL_02).Append("AssetBundles");

            // 첫번째 BundleDownLoad
            UnityWebRequest tUnityWebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)mAssetBundlVersion, 0);
            // The cache version given here is the value read from PlayerPrefs before this update.
            tUnityWebRequest.SendWebRequest();

            float elapTime = 0.0f;
            float prevProgress = 0.0f;
            BundleNameLabel.gameObject.SetActive(true);
            BundleNameLabel.text = "Down Loading";

            do
            {
                yield return null;

                // ProgressBar
                ProgressBar.value = Math.Max(0.0f, tUnityWebRequest.downloadProgress);

                // Any progress above prevProgress restarts the stall timer.
                if (ProgressBar.value > prevProgress)
                {
                    elapTime = 0.0f;
                }

                elapTime += Time.deltaTime;
                // After more than 15 seconds in total without a reset, the coroutine stops without
                // loading the bundle or starting the logic object.
                if (elapTime > 15.0f)
                {
                    yield break;
                }
            } while (!tUnityWebRequest.isDone);

            // Kept on this component; child bundles go into the global array instead.
            mAssetBundle = DownloadHandlerAssetBundle.GetContent(tUnityWebRequest);

            // init HpBar
            sb.Remove(0, sb.Length);
            sb.Append(mURL_01).Append("DownLoadBundleInit").Append(".txt");

            // ProgressBar reset
            ProgressBar.value = 0f;

            WWW DownLoadWWW = new WWW(sb.ToString());
            yield return DownLoadWWW;

            string[] strAssetBundleNames = null;

            if (null == DownLoadWWW.error)
            {
                // An empty list file yields one empty name, which the next check rejects.
                strAssetBundleNames = BundleDownLoadInit(DownLoadWWW.text);
            }

            int tChildBundleVertion = 0;

            if(strAssetBundleNames != null && !string.IsNullOrEmpty(strAssetBundleNames[0]))
            {
                // The global array gets one slot per listed name. A slot stays null when its
                // version file fails to download.
                S01_GLOBAL_OBJECT.Instance.AssetBundles = new AssetBundle[strAssetBundleNames.Length];

                for (int i = 0; i < strAssetBundleNames.Length; ++i)
                {
                    sb.Remove(0, sb.Length);
                    // Each child has its own version file, named after the bundle, on the version
                    // server.
                    sb.Append(mURL_01).Append(strAssetBundleNames[i]).Append(".txt");

                    // ProgressBar reset
                    ProgressBar.value = 0f;

                    WWW bundleWWW = new WWW(sb.ToString());
                    yield return bundleWWW;
                    if (null == bundleWWW.error)
                    {
                        sb.Remove(0, sb.Length);
                        sb.Append(mURL_02).Append(strAssetBundleNames[i]);

                        tChildBundleVertion =  PlayerPrefs.GetInt(strAssetBundleNames[i], 0);

                        // The server value is the one used in every case; e.g., server "7"
                        // requests cache version 7, so a cached copy of version 7 is reused and
                        // anything else is downloaded.
                        int newChildBundleVersion = int.Parse(bundleWWW.text);

                        if (int.Parse(bundleWWW.text) == tChildBundleVertion)
                        {
                            newChildBundleVersion = tChildBundleVertion;
                        }

                        BundleNameLabel.text = strAssetBundleNames[i];
                        UnityWebRequest bundleWebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)newChildBundleVersion, 0);
                        bundleWebRequest.SendWebRequest();

                        elapTime = 0.0f;
                        prevProgress = 0.0f;

                        // Unlike the main bundle, this loop has no time limit and waits until the
                        // request is done.
                        do
                        {
                            yield return null;

                            // HpBar
                            ProgressBar.value = Math.Max(0.0f, bundleWebRequest.downloadProgress);

                            if (ProgressBar.value > prevProgress)
                            {
                                elapTime = 0.0f;
                            }
                        } while (!bundleWebRequest.isDone);

                        // current version saved
                        tChildBundleVertion = int.Parse(bundleWWW.text);

                        // HpBar
                        ProgressBar.value = 1.0f;
                        // Short pause so the full bar is drawn before the next bundle resets it.
                        yield return new WaitForSeconds(0.05f);

                        S01_GLOBAL_OBJECT.Instance.AssetBundles[i] = DownloadHandlerAssetBundle.GetContent(bundleWebRequest);
                        // The child version is saved under the bundle's own name as the
                        // PlayerPrefs key.
                        PlayerPrefs.SetInt(strAssetBundleNames[i], tChildBundleVertion);
                    }

                    if (bundleWWW.isDone)
                    {
                        bundleWWW.Dispose();
                    }
                }
            }

            /////////////////// Main Bundle Version Save!!!
            PlayerPrefs.SetInt("AssetBundleVersion", int.Parse(tWWW.text));

            tWWW.Dispose();

            // HpBar
            ProgressBar.value = 1.0f;

            yield return new WaitForSeconds(1.0f);
            BundleNameLabel.gameObject.SetActive(false);
            ProgressBar.gameObject.SetActive(false);
            // Creating this object hands control to S05_PATCH_LOGIC once patching is finished.
            new GameObject("LOGIC_OBJECT", typeof(S05_PATCH_LOGIC));
        }
    }

    /// <summary>
    /// Splits on commas only, with no trimming. An empty text gives a single empty element, and
    /// null text throws.
    /// </summary>
    private string[] BundleDownLoadInit(string text)
    {
        string[] bundleList;
        bundleList = text.Split(',');

        return bundleList;
    }

    /// <summary>
    /// Creates the parent directory first, since WriteAllBytes does not. Write errors are logged as
    /// warnings, with slashes shown as backslashes, and are not rethrown.
    /// </summary>
    private void Save(byte[] data, string path)
    {
        if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(path)))
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
        try
        {
            System.IO.File.WriteAllBytes(path, data);
        }
        catch (Exception e)
        {
            Debug.LogWarning("Failed To Save Data to: " + path.Replace("/","\\"));
            Debug.LogWarning("Error: " + e.Message);
        }
    }

    /// <summary>
    /// Fetches bundles for S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER, which is 1-based, since row
    /// mZONE_NUMBER - 1 of the id tables is read. The id tables must be filled before this runs.
    /// </summary>
    public IEnumerator LoadFromCacheOrZoneBetweenDownLoad()
    {
        // loading flag ON
        mState = true;

        StringBuilder sb = new StringBuilder();

        int tChildBundleVertion = 0;
        int newChildBundleVersion = 0;

        int index = 0;

        // Zone Data
        string CheckBundleName = string.Format("z{0:D3}", S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);
        // Only zones above 3 have a separate zone bundle.
        if (3 < S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER)
        {
            // assetBundle Path
            sb.Remove(0, sb.Length);
            sb.Append(mURL_01).Append(CheckBundleName).Append(".txt");

            WWW bundleWWW = new WWW(sb.ToString());
            yield return bundleWWW;
            if (null == bundleWWW.error)
            {
                sb.Remove(0, sb.Length);
                sb.Append(mURL_02).Append(CheckBundleName);

                // The stored zone version is keyed by this component's GameObject name, not by the
                // bundle name.
                tChildBundleVertion = PlayerPrefs.GetInt(this.name, 0);

                newChildBundleVersion = int.Parse(bundleWWW.text);

                if (newChildBundleVersion != tChildBundleVertion)
                {
                    tChildBundleVertion = newChildBundleVersion;
                }

                UnityWebRequest bundleWebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)newChildBundleVersion, 0);
                bundleWebRequest.SendWebRequest();

                do
                {
                    yield return null;
                } while (!bundleWebRequest.isDone);

                // One shared slot, so each zone load replaces the previous zone bundle.
                S01_GLOBAL_OBJECT.Instance.AssetBundleZone = DownloadHandlerAssetBundle.GetContent(bundleWebRequest);
                tChildBundleVertion = int.Parse(bundleWWW.text);

                bundleWebRequest.Dispose();
                bundleWWW.Dispose();

                PlayerPrefs.SetInt(this.name, tChildBundleVertion);
            }
        }

        // Monster Data
        CheckBundleName = string.Empty;

        // Reads at most 10 monster ids for the zone and stops at the first 0, which ends the list.
        for (index = 0; index < 10; ++index)
        {
            if (0 == S01_GLOBAL_OBJECT.Instance.zoneMosterNumber[S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER - 1, index])
            {
                break;
            }

            CheckBundleName = string.Format("m{0:D3}", S01_GLOBAL_OBJECT.Instance.zoneMosterNumber[S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER - 1, index]);

            // assetBundle Path
            sb.Remove(0, sb.Length);
            sb.Append(mURL_01).Append(CheckBundleName).Append(".txt");

            WWW MonbundleWWW = new WWW(sb.ToString());
            yield return MonbundleWWW;
            if (null == MonbundleWWW.error)
            {
                sb.Remove(0, sb.Length);
                sb.Append(mURL_02).Append(CheckBundleName);

                tChildBundleVertion = PlayerPrefs.GetInt(CheckBundleName, 0);

                newChildBundleVersion = int.Parse(MonbundleWWW.text);

                if (newChildBundleVersion != tChildBundleVertion)
                {
                    tChildBundleVertion = newChildBundleVersion;
                }

                UnityWebRequest MonbundleWebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)newChildBundleVersion, 0);
                MonbundleWebRequest.SendWebRequest();

                do
                {
                    yield return null;
                } while (!MonbundleWebRequest.isDone);

                // Bundles are stored at the same index as their id in the table row.
                S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[index] = DownloadHandlerAssetBundle.GetContent(MonbundleWebRequest);
                tChildBundleVertion = int.Parse(MonbundleWWW.text);

                MonbundleWebRequest.Dispose();
                MonbundleWWW.Dispose();
            }
        }

        // NPC Data UpDate
        for (index = 0; index < 16; ++index)
        {
            // The zone check is evaluated first, so zones above 3 load no NPC bundles and never
            // index the NPC table past its three filled rows.
            if (3 < S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER || 0 == S01_GLOBAL_OBJECT.Instance.zoneNPCNumber[S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER - 1, index])
            {
                break;
            }
            CheckBundleName = string.Format("n{0:D3}", S01_GLOBAL_OBJECT.Instance.zoneNPCNumber[S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER - 1, index]);

            // assetBundle Path
            sb.Remove(0, sb.Length);
            sb.Append(mURL_01).Append(CheckBundleName).Append(".txt");

            WWW NPCbundleWWW = new WWW(sb.ToString());
            yield return NPCbundleWWW;
            if (null == NPCbundleWWW.error)
            {
                sb.Remove(0, sb.Length);
                sb.Append(mURL_02).Append(CheckBundleName);

                tChildBundleVertion = PlayerPrefs.GetInt(CheckBundleName, 0);

                newChildBundleVersion = int.Parse(NPCbundleWWW.text);

                if (newChildBundleVersion != tChildBundleVertion)
                {
                    tChildBundleVertion = newChildBundleVersion;
                }

                UnityWebRequest NPCbundleWebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)newChildBundleVersion, 0);
                NPCbundleWebRequest.SendWebRequest();

                do
                {
                    yield return null;
                } while (!NPCbundleWebRequest.isDone);

                S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[index] = DownloadHandlerAssetBundle.GetContent(NPCbundleWebRequest);
                tChildBundleVertion = int.Parse(NPCbundleWWW.text);

                NPCbundleWebRequest.Dispose();
                NPCbundleWWW.Dispose();
            }
        }
    }

    /// <summary>
    /// Returns the first empty monster bundle slot, or -1 when every slot is filled.
    /// </summary>
    private int InsertMonsterArrayIndex()
    {
        // assetBundle PushBack
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters.Length; ++i)
        {
            if (null == S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i])
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Same search as the monster version, over the NPC bundle array.
    /// </summary>
    private int InsertNPCArrayIndex()
    {
        // assetBundle PushBack
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs.Length; ++i)
        {
            if (null == S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i])
            {
                return i;
            }
        }

        return -1;
    }

    private void LoadZoneMonster3DNumber()
    {
        // Covers zones 1 to 28. Example: index 0 loads "ZONE_SPAWN_INFO/Z001_Mon" into row 0.
        for (int tLandmarkIndex = 0; tLandmarkIndex < 28; ++tLandmarkIndex)
        {
            string path = string.Format("ZONE_SPAWN_INFO/Z{0:D3}_Mon", (tLandmarkIndex + 1));
            TextAsset textAsset = Resources.Load(path) as TextAsset;

            // A missing file skips only that zone, leaving its row as it was.
            if (null == textAsset)
            {
                continue;
            }

            string[] strZoneMonsterCoordinate = BundleDownLoadInit(textAsset.text);

            for (int tLocalMeshIndex = 0; tLocalMeshIndex < strZoneMonsterCoordinate.Length; ++tLocalMeshIndex)
            {
                // Each comma-separated entry must be an integer, and the row must have room for
                // every entry, or this throws.
                S01_GLOBAL_OBJECT.Instance.zoneMosterNumber[tLandmarkIndex, tLocalMeshIndex] = int.Parse(strZoneMonsterCoordinate[tLocalMeshIndex]);
            }
        }
    }

    private void LoadZoneNPC3DNumber()
    {
        // Only zones 1 to 3 have NPC lists, which matches the NPC loop's zone limit.
        for (int tLandmarkIndex = 0; tLandmarkIndex < 3; ++tLandmarkIndex)
        {
            string path = string.Format("ZONE_SPAWN_INFO/Z{0:D3}_Npc", (tLandmarkIndex + 1));
            TextAsset textAsset = Resources.Load(path) as TextAsset;

            if (null == textAsset)
            {
                // Unlike the monster loader, a missing file stops this loader, so later zones stay
                // unfilled.
                return;
            }

            string[] strZoneNPCCoordinate = BundleDownLoadInit(textAsset.text);

            for (int tLocalMeshIndex = 0; tLocalMeshIndex < strZoneNPCCoordinate.Length; ++tLocalMeshIndex)
            {
                S01_GLOBAL_OBJECT.Instance.zoneNPCNumber[tLandmarkIndex, tLocalMeshIndex] = int.Parse(strZoneNPCCoordinate[tLocalMeshIndex]);
            }
        }
    }
}
