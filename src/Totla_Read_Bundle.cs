/*
 * Downloads asset bundles at start-up and then hands on to the patch logic. The coroutine reads a
 * global version number from the server and clears the whole Unity cache when it differs from the
 * one saved in PlayerPrefs. It then loads the root bundle and its manifest and fetches each listed
 * bundle with that bundle's own server version, so Unity's cache can reuse unchanged copies.
 * Loaded bundles go into S01_GLOBAL_OBJECT.AssetBundles in manifest order, versions are saved to
 * PlayerPrefs, and a LOGIC_OBJECT carrying S05_PATCH_LOGIC is created last.
 */
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

public class Totla_Read_Bundle : MonoBehaviour
{
    /// <summary>
    /// Update starts one download pass when this is false, setting it true first so the coroutine
    /// is not started again on later frames.
    /// </summary>
    bool mState = false;

    public AssetBundle mAssetBundle;

    public UIProgressBar ProgressBar;
    public UILabel BundleNameLabel;

    public GameObject LogicObject;

    /// <summary>
    /// Version passed for the root bundle; Unity reuses a cached bundle only when URL and version
    /// both match.
    /// </summary>
    public int mAssetBundlVersion = 0;

    void Awake()
    {
        LogicObject.SetActive(true);
        mState = true;
    }

    void Update()
    {
        if( false == mState )
        {
            mState = true;
            StartCoroutine(LoadFromCacheOrDownload(false));
        }
    }

    string mURL_01 = string.Empty; //Server URL
    string mURL_02 = string.Empty; //AssetBundles Source Path.

    IEnumerator LoadFromCacheOrDownload(bool tCheckRemoveCache)
    {
        // Resetting the saved version to 0 makes any nonzero server version force the cache clear
        // below.
        if (true == tCheckRemoveCache)
        {
            while (!Caching.ready)
            {
                yield return null;
            }

            PlayerPrefs.SetInt("AssetBundleVersion", 0);

            yield return null;
        }

        StringBuilder sb = new StringBuilder();

        WWW tWWW = new WWW(mURL_01 + "AssetBundleVersion" + ".txt");
        yield return tWWW;

        int tAssetBundlVersion = PlayerPrefs.GetInt("AssetBundleVersion", 0);

        // If the version file fails, nothing else runs: no bundles load and no logic object is
        // created. int.Parse throws on text that is not a whole number, which ends the coroutine.
        if (null == tWWW.error)
        {
            if (int.Parse(tWWW.text) != tAssetBundlVersion)
            {
                Caching.ClearCache();
            }

            while (!Caching.ready)
            {
                yield return null;
            }

            ProgressBar.value = 0.0f;

            sb.Append(mURL_02).Append("AssetBundles");

            UnityWebRequest tUnityWebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)mAssetBundlVersion, 0);
            tUnityWebRequest.SendWebRequest();

            float elapTime = 0f;
            float prevProgress = 0f;

            BundleNameLabel.gameObject.SetActive(true);

            BundleNameLabel.text = "Down Loading";

            do
            {
                yield return null;

                ProgressBar.value = System.Math.Max(0.0f, tUnityWebRequest.downloadProgress);

                // prevProgress stays 0, so any progress above 0 resets the timer; the 15-second
                // exit happens only when progress stays at 0 that long, and it leaves the UI shown
                // and nothing loaded.
                if (ProgressBar.value > prevProgress)
                {
                    elapTime = 0f;
                }

                elapTime += Time.deltaTime;

                if (elapTime > 15f)
                {
                    yield break;
                }
            }
            while (!tUnityWebRequest.isDone);

            mAssetBundle = DownloadHandlerAssetBundle.GetContent(tUnityWebRequest);

            AssetBundleManifest assetBundleManifest = mAssetBundle.LoadAsset<AssetBundleManifest>("assetbundlemanifest");

            int tChildBundleVertion = 0;

            if ( null != assetBundleManifest )
            {
                string[] strAssetBundleNames = assetBundleManifest.GetAllAssetBundles();

                // One slot per manifest name, in the same order; a bundle whose version file fails
                // stays null.
                S01_GLOBAL_OBJECT.Instance.AssetBundles = new AssetBundle[strAssetBundleNames.Length];

                for (int i = 0; i < strAssetBundleNames.Length; i++)
                {
                    sb.Remove(0, sb.Length);

                    sb.Append(mURL_01).Append(strAssetBundleNames[i]).Append(".txt");

                    ProgressBar.value = 0.0f;

                    WWW bundleWWW = new WWW(sb.ToString());
                    yield return bundleWWW;

                    if (null == bundleWWW.error)
                    {
                        sb.Remove(0, sb.Length);

                        sb.Append(mURL_02).Append(strAssetBundleNames[i]);

                        tChildBundleVertion = PlayerPrefs.GetInt(strAssetBundleNames[i], 0);

                        int newChildBundleVersion = int.Parse(bundleWWW.text);

                        if (int.Parse(bundleWWW.text) == tChildBundleVertion)
                        {
                            newChildBundleVersion = tChildBundleVertion;
                        }

                        BundleNameLabel.text = strAssetBundleNames[i];
                            
                        // Requested with the server's version, so saved 3 and server 4 downloads
                        // again, while a cached copy at version 4 is reused.
                        UnityWebRequest bundleWebRequest = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)newChildBundleVersion, 0);
                        bundleWebRequest.SendWebRequest();

                        elapTime = 0f;
                        prevProgress = 0f;

                        // No timeout in this wait: it loops until the request finishes.
                        do
                        {
                            yield return null;

                            ProgressBar.value = System.Math.Max(0.0f, bundleWebRequest.downloadProgress);

                            if (ProgressBar.value > prevProgress)
                            {
                                elapTime = 0f;
                            }
                        }
                        while (!bundleWebRequest.isDone);

                        tChildBundleVertion = int.Parse(bundleWWW.text);

                        ProgressBar.value = 1.0f;

                        yield return new WaitForSeconds(0.05f);

                        S01_GLOBAL_OBJECT.Instance.AssetBundles[i] = DownloadHandlerAssetBundle.GetContent(bundleWebRequest);
                            
                        PlayerPrefs.SetInt(strAssetBundleNames[i], tChildBundleVertion);
                    }

                    if (bundleWWW.isDone)
                    {
                        bundleWWW.Dispose();
                    }
                }
            }

            // Saved only after every bundle has been attempted, so a run that stops earlier keeps
            // the old global version for the next comparison.
            PlayerPrefs.SetInt("AssetBundleVersion", int.Parse(tWWW.text));

            tWWW.Dispose();

            ProgressBar.value = 1.0f;

            yield return new WaitForSeconds(1f);

            BundleNameLabel.gameObject.SetActive(false);

            ProgressBar.gameObject.SetActive(false);

            // Passing the component type list adds S05_PATCH_LOGIC as the object is created.
            new GameObject("LOGIC_OBJECT", new System.Type[] { typeof(S05_PATCH_LOGIC) });
        }
    }

    /// <summary>
    /// Creates the target's directory if needed, then writes the bytes; a failed write is logged as
    /// two warnings, with slashes shown as backslashes, and not rethrown, while directory errors
    /// are not caught.
    /// </summary>
    void Save(byte[] data, string path)
    {
        if (!Directory.Exists(Path.GetDirectoryName(path)))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
        }

        try
        {
            File.WriteAllBytes(path, data);
        }
        catch (System.Exception e)
        {
            Debug.LogWarning( "Failed To Save Data to: " + path.Replace( "/", "\\" ) );
            Debug.LogWarning( "Error: " + e.Message );
        }
    }
}
