/*
 * Downloads and caches Unity asset bundles at startup, then stores them in the global
 * S01_GLOBAL_OBJECT arrays. It compares version numbers, fetched as small text files from the
 * mURL_01 base, with versions kept in PlayerPrefs. Awake reads the two server bases and fills the
 * per-zone monster and NPC id tables from Resources. Update starts the startup coroutine when
 * mState is false; a failed version fetch clears mState again, so the next frame retries. Later,
 * the public coroutines fetch single bundles by name, or the set a zone needs. Each bundle request
 * passes a version number, so Unity's cache serves a bundle already stored under that version
 * instead of downloading it again.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System.Text;
using System;

public class AssetBundleManager : MonoBehaviour
{
    //싱글톤 선언
    private static AssetBundleManager mInstance = null;
    /// <summary>
    /// Returns the instance that Awake recorded, or builds a new GameObject carrying this
    /// component. AddComponent runs Awake at once with ASSETBUNDLE_MODE at its default of false, so
    /// Awake sets mState to true and an instance built here never starts the startup download from
    /// Update.
    /// </summary>
    public static AssetBundleManager Instance
    {
        get
        {
            if (null != mInstance)
            {
                return mInstance;
            }

            GameObject _Instance = new GameObject("AssetBundleManager");
            mInstance = _Instance.AddComponent(typeof(AssetBundleManager)) as AssetBundleManager;
            DontDestroyOnLoad(mInstance);

            return mInstance;
        }
    }

    //에셋번들 검수
    private bool mState;
    /// <summary>
    /// Holds the bundle from the first request of the startup coroutine, the one named
    /// "AssetBundles" under mURL_02.
    /// </summary>
    public AssetBundle mAssetBundle;
    public UIProgressBar ProgressBar;
    public UILabel BundleNameLabel;
    public GameObject DownLoadingPoints;
    public GameObject LogicObject;
    /// <summary>
    /// Read only in Awake, so the value set on the scene object decides whether any startup
    /// downloading happens.
    /// </summary>
    public bool ASSETBUNDLE_MODE = false;
    /// <summary>
    /// Awake sets this field to 1; the startup coroutine declares a local of the same name, so the
    /// download never updates this field.
    /// </summary>
    public int mAssetBundlVersion;
    bool CheckAssetBundleVersion = false;

    /// <summary>
    /// mURL_01 is the base for the version text files and mURL_02 the base for the bundle files.
    /// Both are assigned only in Awake's bundle-mode branch and stay null otherwise.
    /// </summary>
    private string mURL_01;
    private string mURL_02;

    void Awake()
    {
        // Keeps the object, and the coroutines it runs, alive across scene loads.
        DontDestroyOnLoad(this.gameObject);
        if (ASSETBUNDLE_MODE == true)
        {
            // The id tables must be filled before LoadFromCacheOrZoneNeedBundleDownLoad reads them
            // by zone number.
            LoadZoneMonster3DNumber();
            LoadZoneNPC3DNumber();

            // Only bundle mode registers this scene object as the singleton; otherwise the
            // Instance getter builds a separate one.
            mInstance = this;
            // False makes the first Update call start the startup coroutine.
            mState = false;
            mAssetBundle = null;
            mAssetBundlVersion = 1;
            // The content server's addresses are settings; the literals are their defaults.
            mURL_01 = PlayerPrefs.GetString("BUNDLE_VERSION_URL", "http://assets.example/AssetBundle/Version/");
            mURL_02 = PlayerPrefs.GetString("BUNDLE_URL", "http://assets.example/AssetBundle/AssetBundles/");
        }
        else
        {
            // With bundle mode off, a true flag keeps Update idle, and the logic object is
            // switched on without any download.
            mState = true;
            if (null != LogicObject)
            {
                LogicObject.SetActive(true);
            }
        }
    }

    void Update()
    {
        // The flag flips before the coroutine starts, so only one startup run is active at a time.
        // Only the coroutine's failure branch sets it back to false.
        if (mState == false)
        {
            mState = true;
            StartCoroutine(LoadFromCacheOrDownload(false));
        }
    }

    /// <summary>
    /// Startup run. It fetches AssetBundleVersion.txt and loads the "AssetBundles" bundle at that
    /// version. It then reads the comma list in DownLoadBundleInit.txt and the shared child
    /// version, and loads each listed bundle into S01_GLOBAL_OBJECT.AssetBundles. On success it
    /// spawns the patch-logic object. If the main version fetch fails, it lets Update retry.
    /// </summary>
    IEnumerator LoadFromCacheOrDownload(bool tCheckRemoveCache)
    {
        //수동 캐쉬 삭제는 개발자 모드에서만 이루어 집니다.
        if (tCheckRemoveCache == true)
        {
            //캐쉬가 정리 될 때 까지 대기 합니다.
            while (!Caching.ready)
                yield return null;

            //수동 캐쉬 삭제로써 버전 초기화
            PlayerPrefs.SetInt("AssetBundleVersion", 0);
            // Resetting the stored version to 0 means the comparison below rewrites it from the
            // server, for example from 0 to a server value of 4.
            yield return null;
        }

        StringBuilder sb = new StringBuilder();
        WWW tWWW = new WWW(mURL_01 + "AssetBundleVersion.txt");
        yield return tWWW;
        // Defaults to 0 when nothing is stored. int.Parse below throws FormatException on a
        // non-numeric body, and the exception ends this coroutine.
        int mAssetBundlVersion = PlayerPrefs.GetInt("AssetBundleVersion", 0);

        if (tWWW.error == null)
        {
            // Example: the server says "7" and 6 is stored, so PlayerPrefs becomes 7 and 7 is used
            // as the cache version of the main bundle request.
            if (int.Parse(tWWW.text) != mAssetBundlVersion)
            {
                //최초 구버전 유무 확인 시 업데이트가 필요할 경우 신버전 에셋번들이 있는 버전으로 갱신
                PlayerPrefs.SetInt("AssetBundleVersion", int.Parse(tWWW.text));
                mAssetBundlVersion = int.Parse(tWWW.text);
            }

            // Cache-backed requests are sent only after the cache reports ready.
            while (!Caching.ready)
                yield return null;

            ProgressBar.value = 0.0f;

            sb.Append(mURL_02).Append("AssetBundles");
            // The version is cast to uint because GetAssetBundle takes an unsigned cache version.
            // The 0 is the CRC argument, so no CRC is passed.
            UnityWebRequest tUnityWebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)mAssetBundlVersion, 0);
            tUnityWebRequest.SendWebRequest();
            float elapTime = 0;
            float prevProgress = 0;

            BundleNameLabel.gameObject.SetActive(true);
            DownLoadingPoints.gameObject.SetActive(true);

            BundleNameLabel.text = "버전 체크 중 입니다";

            // Polls once per frame until the request finishes, so the main thread is never
            // blocked.
            do
            {
                yield return null;
            } while (!tUnityWebRequest.isDone);

            mAssetBundle = DownloadHandlerAssetBundle.GetContent(tUnityWebRequest);

            sb.Remove(0, sb.Length);
            sb.Append(mURL_01).Append("DownLoadBundleInit").Append(".txt");

            ProgressBar.value = 0.0f;

            WWW DownLoadWWW = new WWW(sb.ToString());

            yield return DownLoadWWW;

            string[] strAssetBundleNames = null;

            if (DownLoadWWW.error == null)
            {
                // Example: "a,b,c" gives three names. An empty body gives a single empty element,
                // which the check further down treats as no list.
                strAssetBundleNames = BundleDownLoadInit(DownLoadWWW.text);
                BundleNameLabel.text = "업데이트 파일이 있는지 확인 중 입니다";
            }

            if (DownLoadWWW.isDone == true)
                DownLoadWWW.Dispose();

            int tChildBundleVertion = 0;

            // string.Split always returns at least one element, so indexing [0] cannot go out of
            // range; only the first entry is tested for emptiness.
            if (strAssetBundleNames != null && string.IsNullOrEmpty(strAssetBundleNames[0]) == false)
            {
                int AssetbundleChildVersion = 0;

                sb.Remove(0, sb.Length);
                sb.Append(mURL_01).Append("AssetBundleChildVersion").Append(".txt");

                ProgressBar.value = 0.0f;

                WWW bundleChildVersionWWW = new WWW(sb.ToString());

                yield return bundleChildVersionWWW;

                if (bundleChildVersionWWW.error == null)
                {
                    // If this fetch fails the child version stays 0. Every listed bundle is then
                    // rechecked whenever the stored child version is not 0.
                    AssetbundleChildVersion = int.Parse(bundleChildVersionWWW.text);
                }

                if (bundleChildVersionWWW.isDone == true)
                    bundleChildVersionWWW.Dispose();

                // Sized to the whole list, but only names that pass CheckBundleNames are stored,
                // packed from index 0. The remaining slots stay null, and
                // LoadFromCacheOrAssetBundle fills them later.
                S01_GLOBAL_OBJECT.Instance.AssetBundles = new AssetBundle[strAssetBundleNames.Length];

                int index01 = 0;
                for (int i = 0; i < strAssetBundleNames.Length; i++)
                {
                    int newChildBundleVersion = -1;

                    // If the shared child version matches the stored one, the per-bundle version
                    // files are skipped and each filtered name loads at its stored version in the
                    // else branch. Otherwise every name has its own version file checked.
                    if (AssetbundleChildVersion != PlayerPrefs.GetInt("AssetBundleChildVersion", 0))
                    {
                        CheckAssetBundleVersion = true;

                        sb.Remove(0, sb.Length);
                        sb.Append(mURL_01).Append(strAssetBundleNames[i]).Append(".txt");

                        ProgressBar.value = 0.0f;

                        WWW bundleWWW = new WWW(sb.ToString());

                        yield return bundleWWW;

                        if (bundleWWW.error == null)
                        {
                            newChildBundleVersion = int.Parse(bundleWWW.text);
                        }

                        if (bundleWWW.isDone == true)
                            bundleWWW.Dispose();

                        tChildBundleVertion = PlayerPrefs.GetInt(strAssetBundleNames[i], 0);

                        // A negative value means the fetch failed; an equal value means no change.
                        // In both cases, names that fail the filter are skipped, and names that
                        // pass are loaded at the stored version.
                        if (newChildBundleVersion < 0 || newChildBundleVersion == tChildBundleVertion)
                        {
                            BundleNameLabel.text = "업데이트 파일이 있는지 확인 중 입니다";
                            if (!CheckBundleNames(strAssetBundleNames[i]))
                                continue;
                        }
                        else
                        {
                            BundleNameLabel.text = "새로운 파일을 받는 중 입니다";

                            // The new version is written to PlayerPrefs before the download
                            // finishes.
                            tChildBundleVertion = newChildBundleVersion;

                            PlayerPrefs.SetInt(strAssetBundleNames[i], newChildBundleVersion);

                            if (null != ProgressBar)
                                ProgressBar.gameObject.SetActive(true);
                        }

                        sb.Remove(0, sb.Length);
                        sb.Append(mURL_02).Append(strAssetBundleNames[i]);

                        // Changed bundles that fail the filter are still downloaded into the
                        // cache, but the check after the loop keeps them out of the array.
                        UnityWebRequest bundleWebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)tChildBundleVertion, 0);
                        bundleWebRequest.SendWebRequest();
                        elapTime = 0;
                        prevProgress = 0;

                        do
                        {
                            yield return null;

                            // downloadProgress runs from 0 to 1; Max clamps any negative value to
                            // 0 before it reaches the bar.
                            ProgressBar.value = Math.Max(0, bundleWebRequest.downloadProgress);

                            if (ProgressBar.value > prevProgress)
                                elapTime = 0;
                        } while (!bundleWebRequest.isDone);

                        if (CheckBundleNames(strAssetBundleNames[i]))
                        {
                            S01_GLOBAL_OBJECT.Instance.AssetBundles[index01] = DownloadHandlerAssetBundle.GetContent(bundleWebRequest);
                            index01++;
                        }

                        ProgressBar.value = 1.0f;

                        // A short pause lets the full bar show before it is hidden.
                        yield return new WaitForSeconds(0.05f);

                        if (null != ProgressBar)
                            ProgressBar.gameObject.SetActive(false);
                    }
                    else
                    {
                        if (CheckBundleNames(strAssetBundleNames[i]))
                        {
                            // Example: a bundle with no stored entry loads at version 0.
                            tChildBundleVertion = PlayerPrefs.GetInt(strAssetBundleNames[i], 0);

                            sb.Remove(0, sb.Length);
                            sb.Append(mURL_02).Append(strAssetBundleNames[i]);

                            UnityWebRequest bundleWebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)tChildBundleVertion, 0);
                            bundleWebRequest.SendWebRequest();
                            elapTime = 0;
                            prevProgress = 0;

                            do
                            {
                                yield return null;

                                ProgressBar.value = Mathf.Max(0, bundleWebRequest.downloadProgress);

                                if (ProgressBar.value > prevProgress)
                                    elapTime = 0;
                            } while (!bundleWebRequest.isDone);

                            ProgressBar.value = 1.0f;

                            yield return new WaitForSeconds(0.05f);

                            // Unlike the branch above, this one pauses before taking the content
                            // rather than after.
                            S01_GLOBAL_OBJECT.Instance.AssetBundles[index01] = DownloadHandlerAssetBundle.GetContent(bundleWebRequest);
                            index01++;
                        }
                    }
                }

                // Written only after the loop ends. If the run aborts partway, the next run
                // compares the child versions again.
                PlayerPrefs.SetInt("AssetBundleChildVersion", AssetbundleChildVersion);
            }

            // The main version is stored again on every successful run, whether it changed or not.
            PlayerPrefs.SetInt("AssetBundleVersion", int.Parse(tWWW.text));

            tWWW.Dispose();

            ProgressBar.value = 1.0f;

            yield return new WaitForSeconds(1f);

            BundleNameLabel.text = "서버 접속 중 입니다";

            ProgressBar.gameObject.SetActive(false);

            // Creating this object hands control to S05_PATCH_LOGIC; only the success path reaches
            // it.
            new GameObject("LOGIC_OBJECT", typeof(S05_PATCH_LOGIC));
        }
        else
        {
            // Clearing the flag makes Update start a new attempt on the next frame, with no delay
            // between attempts.
            tWWW.Dispose();
            mState = false;
        }
    }

    private string[] BundleDownLoadInit(string text)
    {
        // Split keeps whitespace and empty entries, so "1,2," yields "1", "2" and a final "".
        string[] _BundleNames = text.Split(',');

        return _BundleNames;
    }

    /// <summary>
    /// The directory is created before the try block, so only errors from the write itself are
    /// caught and logged. Slashes are turned into backslashes for the log text only.
    /// </summary>
    private void Save(byte[] data, string path)
    {
        if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(path)))
        {
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
        }

        try
        {
            System.IO.File.WriteAllBytes(path, data);
            Debug.Log("Saved Data to: " + path.Replace("/", "\\"));
        }
        catch (Exception exception)
        {
            Debug.LogWarning("Failed To Save Data to: " + path.Replace("/", "\\"));
            Debug.LogWarning("Error: " + exception.Message);
        }
    }

    /// <summary>
    /// Loads a bundle at its stored PlayerPrefs version, or 0, and puts it in the first null slot
    /// of AssetBundles. The array must already exist, which the startup run takes care of; if every
    /// slot is filled, nothing is stored.
    /// </summary>
    public IEnumerator LoadFromCacheOrAssetBundle(string BundleName)
    {
        StringBuilder sb = new StringBuilder();
        sb.Remove(0, sb.Length);
        sb.Append(mURL_02).Append(BundleName);

        int tChildBundleVertion = PlayerPrefs.GetInt(BundleName, 0);

        UnityWebRequest WebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)tChildBundleVertion, 0);
        WebRequest.SendWebRequest();

        do
        {
            yield return null;
        } while (!WebRequest.isDone);

        for (int k = 0; k < S01_GLOBAL_OBJECT.Instance.AssetBundles.Length; k++)
        {
            if (null == S01_GLOBAL_OBJECT.Instance.AssetBundles[k])
            {
                S01_GLOBAL_OBJECT.Instance.AssetBundles[k] = DownloadHandlerAssetBundle.GetContent(WebRequest);
                WebRequest.Dispose();
                break;
            }
        }
    }

    /// <summary>
    /// Loads a zone bundle at its stored version and makes it the current zone bundle.
    /// </summary>
    public IEnumerator LoadFromCacheOrZone(string BundleName)
    {
        StringBuilder sb = new StringBuilder();
        sb.Remove(0, sb.Length);
        sb.Append(mURL_02).Append(BundleName);

        int tChildBundleVertion = PlayerPrefs.GetInt(BundleName, 0);

        UnityWebRequest ZoneBundleWebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)tChildBundleVertion, 0);
        ZoneBundleWebRequest.SendWebRequest();

        do
        {
            yield return null;
        } while (!ZoneBundleWebRequest.isDone);

        if (null != S01_GLOBAL_OBJECT.Instance.AssetBundleZone)
        {
            // Unload(false) frees the previous bundle but keeps assets already loaded from it, so
            // objects built from the old zone survive the swap.
            S01_GLOBAL_OBJECT.Instance.AssetBundleZone.Unload(false);
        }

        S01_GLOBAL_OBJECT.Instance.AssetBundleZone = DownloadHandlerAssetBundle.GetContent(ZoneBundleWebRequest);
        ZoneBundleWebRequest.Dispose();
    }

    /// <summary>
    /// Same pattern as LoadFromCacheOrAssetBundle, filling the first null slot of the monster
    /// bundle array.
    /// </summary>
    public IEnumerator LoadFromCacheOrMonster(string BundleName)
    {
        StringBuilder sb = new StringBuilder();
        sb.Remove(0, sb.Length);
        sb.Append(mURL_02).Append(BundleName);

        int tChildBundleVertion = PlayerPrefs.GetInt(BundleName, 0);

        UnityWebRequest MonsterBundleWebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)tChildBundleVertion, 0);
        MonsterBundleWebRequest.SendWebRequest();

        do
        {
            yield return null;
        } while (!MonsterBundleWebRequest.isDone);

        for (int k = 0; k < S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters.Length; k++)
        {
            if (null == S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[k])
            {
                S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[k] = DownloadHandlerAssetBundle.GetContent(MonsterBundleWebRequest);
                MonsterBundleWebRequest.Dispose();
                break;
            }
        }
    }

    /// <summary>
    /// Same pattern again, for the first null slot of the NPC bundle array.
    /// </summary>
    public IEnumerator LoadFromCacheOrNPC(string BundleName)
    {
        StringBuilder sb = new StringBuilder();
        sb.Remove(0, sb.Length);
        sb.Append(mURL_02).Append(BundleName);

        int tChildBundleVertion = PlayerPrefs.GetInt(BundleName, 0);

        UnityWebRequest NPCBundleWebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)tChildBundleVertion, 0);
        NPCBundleWebRequest.SendWebRequest();

        do
        {
            yield return null;
        } while (!NPCBundleWebRequest.isDone);

        for (int k = 0; k < S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs.Length; k++)
        {
            if (null == S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[k])
            {
                S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[k] = DownloadHandlerAssetBundle.GetContent(NPCBundleWebRequest);
                NPCBundleWebRequest.Dispose();
                break;
            }
        }
    }

    /// <summary>
    /// Loads every bundle the current zone needs, with versions read straight from the server. It
    /// sets mState to true first, so Update will not start the startup run. mZONE_NUMBER must be at
    /// least 1, since row mZONE_NUMBER-1 of the id tables is read.
    /// </summary>
    public IEnumerator LoadFromCacheOrZoneNeedBundleDownLoad()
    {
        mState = true;

        StringBuilder sb = new StringBuilder();
        int tChildBundleVertion = 0;
        int newChildBundleVersion = 0;

        // Example: zone 5 gives the name "z005".
        string CheckBundleName = string.Format("z{0:D3}", S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);

        // Only zones above 3 fetch a zone bundle here.
        if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER > 3)
        {
            sb.Remove(0, sb.Length);
            sb.Append(mURL_01).Append(CheckBundleName).Append(".txt");
            WWW bundleWWW = new WWW(sb.ToString());

            yield return bundleWWW;

            if (bundleWWW.error == null)
            {
                sb.Remove(0, sb.Length);
                sb.Append(mURL_02).Append(CheckBundleName);

                tChildBundleVertion = PlayerPrefs.GetInt(this.name, 0);
                newChildBundleVersion = int.Parse(bundleWWW.text);

                if (newChildBundleVersion != tChildBundleVertion)
                {
                    tChildBundleVertion = newChildBundleVersion;
                }

                // The request uses the server version, not the stored one.
                UnityWebRequest bundleWebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)newChildBundleVersion, 0);
                bundleWebRequest.SendWebRequest();

                do
                {
                    yield return null;
                } while (!bundleWebRequest.isDone);

                if (null != S01_GLOBAL_OBJECT.Instance.AssetBundleZone)
                {
                    S01_GLOBAL_OBJECT.Instance.AssetBundleZone.Unload(false);
                }

                S01_GLOBAL_OBJECT.Instance.AssetBundleZone = DownloadHandlerAssetBundle.GetContent(bundleWebRequest);
                tChildBundleVertion = int.Parse(bundleWWW.text);
                bundleWebRequest.Dispose();
                bundleWWW.Dispose();

                PlayerPrefs.SetInt(this.name, tChildBundleVertion);
            }
        }

        string BundleNames = string.Empty;

        for (int i = 0; i < 20; i++)
        {
            // Reads up to 20 ids and stops at the first 0. Example: id 12 gives the name "m012".
            if (S01_GLOBAL_OBJECT.Instance.zoneMosterNumber[S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER - 1, i] != 0)
            {
                BundleNames = string.Format("m{0:D3}", S01_GLOBAL_OBJECT.Instance.zoneMosterNumber[S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER - 1, i]);

                sb.Remove(0, sb.Length);
                sb.Append(mURL_01).Append(BundleNames).Append(".txt");
                WWW MonbundleWWW = new WWW(sb.ToString());

                yield return MonbundleWWW;

                if (MonbundleWWW.error == null)
                {
                    sb.Remove(0, sb.Length);
                    sb.Append(mURL_02).Append(BundleNames);

                    // Monster versions read from the server are not written back to PlayerPrefs
                    // here.
                    tChildBundleVertion = PlayerPrefs.GetInt(BundleNames, 0);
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

                    // Fills slot i directly and does not unload a bundle already in that slot.
                    S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i] = DownloadHandlerAssetBundle.GetContent(MonbundleWebRequest);
                    tChildBundleVertion = int.Parse(MonbundleWWW.text);
                    MonbundleWebRequest.Dispose();
                    MonbundleWWW.Dispose();
                }
            }
            else
                break;
        }

        for (int i = 0; i < 20; i++)
        {
            // For zones above 3 the condition fails on the first pass and the loop breaks, so
            // those zones load no NPC bundles.
            if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 3 && S01_GLOBAL_OBJECT.Instance.zoneNPCNumber[S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER - 1, i] != 0)
            {
                BundleNames = string.Format("n{0:D3}", S01_GLOBAL_OBJECT.Instance.zoneNPCNumber[S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER - 1, i]);

                sb.Remove(0, sb.Length);
                sb.Append(mURL_01).Append(BundleNames).Append(".txt");
                WWW NPCbundleWWW = new WWW(sb.ToString());

                yield return NPCbundleWWW;

                if (NPCbundleWWW.error == null)
                {
                    sb.Remove(0, sb.Length);
                    sb.Append(mURL_02).Append(BundleNames);

                    tChildBundleVertion = PlayerPrefs.GetInt(BundleNames, 0);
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

                    S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i] = DownloadHandlerAssetBundle.GetContent(NPCbundleWebRequest);
                    tChildBundleVertion = int.Parse(NPCbundleWWW.text);
                    NPCbundleWebRequest.Dispose();
                    NPCbundleWWW.Dispose();
                }
            }
            else
                break;
        }
    }

    /// <summary>
    /// Returns the first empty monster slot, or -1 when every slot is filled.
    /// </summary>
    private int InsertMonsterArrayIndex()
    {
        for (int k = 0; k < S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters.Length; k++)
        {
            if (null == S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[k])
            {
                return k;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the first empty NPC slot, or -1 when every slot is filled.
    /// </summary>
    private int InsertNPCArrayIndex()
    {
        for (int k = 0; k < S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs.Length; k++)
        {
            if (null == S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[k])
            {
                return k;
            }
        }
        return -1;
    }

    /// <summary>
    /// Reads Z001_Mon through Z028_Mon and skips any zone whose file is missing. Example: the text
    /// "3,12,40" for zone 1 fills row 0 with 3, 12 and 40, and the rest of the row keeps its
    /// existing values. A list longer than the table's columns throws IndexOutOfRangeException, and
    /// a non-numeric entry throws FormatException.
    /// </summary>
    private void LoadZoneMonster3DNumber()
    {
        for (int i = 0; i < 28; i++)
        {
            string NUMBER_PATH = string.Format("ZONE_SPAWN_INFO/Z{0:D3}_Mon", i + 1);
            TextAsset tResources = Resources.Load(NUMBER_PATH) as TextAsset;

            if (null == tResources)
            {
                continue;
            }

            string[] strNumber = BundleDownLoadInit(tResources.text);

            for (int j = 0; j < strNumber.Length; j++)
            {
                S01_GLOBAL_OBJECT.Instance.zoneMosterNumber[i, j] = int.Parse(strNumber[j]);
            }
        }
    }

    /// <summary>
    /// Unlike the monster loader, a missing file ends the whole load, so every zone after the first
    /// missing NPC file keeps its existing values.
    /// </summary>
    private void LoadZoneNPC3DNumber()
    {
        for (int i = 0; i < 28; i++)
        {
            string NUMBER_PATH = string.Format("ZONE_SPAWN_INFO/Z{0:D3}_Npc", i + 1);
            TextAsset tResources = Resources.Load(NUMBER_PATH) as TextAsset;

            if (null == tResources)
            {
                return;
            }

            string[] strNumber = BundleDownLoadInit(tResources.text);

            for (int j = 0; j < strNumber.Length; j++)
            {
                S01_GLOBAL_OBJECT.Instance.zoneNPCNumber[i, j] = int.Parse(strNumber[j]);
            }
        }
    }

    /// <summary>
    /// Substring match against 24 names: three c_00N groups, each with _001 and _002, each with
    /// four suffixes. Any name that contains one of them passes, so "c_001_001_skin_hd" is accepted
    /// too.
    /// </summary>
    private bool CheckBundleNames(string bundleName)
    {
        if (bundleName.Contains("c_001_001_effect") ||
           bundleName.Contains("c_001_001_motion") ||
           bundleName.Contains("c_001_001_skin") ||
           bundleName.Contains("c_001_001_sound") ||
           bundleName.Contains("c_001_002_effect") ||
           bundleName.Contains("c_001_002_motion") ||
           bundleName.Contains("c_001_002_skin") ||
           bundleName.Contains("c_001_002_sound") ||
           bundleName.Contains("c_002_001_effect") ||
           bundleName.Contains("c_002_001_motion") ||
           bundleName.Contains("c_002_001_skin") ||
           bundleName.Contains("c_002_001_sound") ||
           bundleName.Contains("c_002_002_effect") ||
           bundleName.Contains("c_002_002_motion") ||
           bundleName.Contains("c_002_002_skin") ||
           bundleName.Contains("c_002_002_sound") ||
           bundleName.Contains("c_003_001_effect") ||
           bundleName.Contains("c_003_001_motion") ||
           bundleName.Contains("c_003_001_skin") ||
           bundleName.Contains("c_003_001_sound") ||
           bundleName.Contains("c_003_002_effect") ||
           bundleName.Contains("c_003_002_motion") ||
           bundleName.Contains("c_003_002_skin") ||
           bundleName.Contains("c_003_002_sound"))
        {
            return true;
        }
        return false;
    }

}
