/*
 * Downloads a manifest bundle from a fixed server folder, reads the AssetBundleManifest inside it,
 * then downloads each child bundle it lists and instantiates matching prefabs, looking up each
 * material's shader again by name. Start launches WWWGetAllBundleName, which clears the Unity
 * cache, waits until the cache is ready and runs the whole sequence as one coroutine, yielding
 * each frame while a download runs. WWWGeTallBundlesName repeats the instantiate-and-rebind step
 * for bundles read from files under Application.dataPath. WWWAssetBundleDownLoad fetches the
 * bundle at BundleDownLoad with UnityWebRequest and creates BundleDirectory, a path that
 * WWWGetAllBundleName sets, so that coroutine must reach that point first.
 */
using System.IO;
using System.Text;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class AAAssetBundleManager : MonoBehaviour
{
    /// <summary>
    /// Address fetched by WWWAssetBundleDownLoad through UnityWebRequest.GetAssetBundle.
    /// </summary>
    private string BundleDownLoad = "https://drive.google.com/drive/folders/YOUR_FOLDER_ID?usp=sharing";

    string BundleDirectory;
    public GameObject Parent;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            
        }
    }
    /// <summary>
    /// Runs once before the first frame and hands all loading to a coroutine, so the frame loop
    /// keeps running during downloads.
    /// </summary>
    void Start()
    {
        StartCoroutine(WWWGetAllBundleName());
    }
    IEnumerator WWWGetAllBundleName()
    {
        // Clearing the cache makes every LoadFromCacheOrDownload below fetch from the server
        // again; the log appears only when ClearCache reports success.
        if (Caching.ClearCache())
        {
            Debug.Log("Caching Clean up Success");
        }
        // LoadFromCacheOrDownload must not run before the cache system is ready, so this waits one
        // frame at a time.
        while (!Caching.ready)
        {
            yield return null;
        }

        var DownLoadBundleURL = "http://172.30.1.52/AssetBundles/AssetBundles";
        // No separator is inserted, so the suffix is joined directly onto the last segment of the
        // persistent data path.
        BundleDirectory = Application.persistentDataPath + "12SkyMMMMMMMMMMMMMM";

        StringBuilder sb = new StringBuilder();

        // The using block disposes the WWW when it ends, so the main bundle and its manifest are
        // used only inside it.
        using (var www_download = WWW.LoadFromCacheOrDownload(DownLoadBundleURL, 0))
        {
            while (!www_download.isDone)
            {
                yield return null;
            }
            // Any download error stops the whole coroutine, and no child bundle is requested.
            if (www_download.error != null)
            {
                Debug.Log(www_download.error);
                yield break;
            }

            // 10 -> Local Persistent Directory 

            if (!Directory.Exists(Application.persistentDataPath))
            {
                Debug.Log(Application.persistentDataPath);
                Directory.CreateDirectory(Application.persistentDataPath);
            }

            var bundle = www_download.assetBundle;
            if (null != bundle)
            {
                TraceModule.Instance.AddTraceLine("Main Bundle DownLoad OK");
            }

            // Unity's bundle build stores the manifest under this asset name inside the main
            // bundle that is named after the output folder.
            AssetBundleManifest assetBundleManifest = bundle.LoadAsset<AssetBundleManifest>("assetbundlemanifest");
            if (null != assetBundleManifest)
            {
                TraceModule.Instance.AddTraceLine("Main assetBundleManifest DownLoad OK");
            }


            // These probes for local copies in the persistent folder only write log lines and do
            // not change the flow.
            sb.Remove(0, sb.Length);
            sb.Append(Application.persistentDataPath).Append("/AssetBundles");
            if (File.Exists(Application.persistentDataPath + "/AssetBundles"))
            {
                Debug.Log("AssetBundles located");
            }
            
            sb.Remove(0, sb.Length);
            sb.Append(Application.persistentDataPath).Append("/").Append("AssetBundles.manifest");
            if (File.Exists(Application.persistentDataPath + "/AssetBundles.manifest"))
            {
                Debug.Log("assetbundlemanifest located");
            }

            // When no manifest was found, the asset names in the main bundle are logged to show
            // what the bundle holds.
            if (null == assetBundleManifest)
            {
                string[] strAssetBundleNamess = bundle.GetAllAssetNames();


                for (int i = 0; i < strAssetBundleNamess.Length; i++)
                {
                    Debug.Log("strAssetBundleNamess :: " + strAssetBundleNamess[i]);
                }
            }


            // Every bundle name recorded in the manifest, used in order to build one download per
            // child bundle.
            string[] strAssetBundleNames = assetBundleManifest.GetAllAssetBundles();

            // WWW를 이용한 AssetBundle 서버 연결 테스트.
            #region WWW
            for (int i = 0; i < strAssetBundleNames.Length; i++)
            {
                sb.Remove(0, sb.Length);
                // Child URL is the server folder plus "/" plus the bundle name; a bundle named
                // "props" gives ".../AssetBundles/props".
                sb.Append("http://172.30.1.52/AssetBundles").Append("/").Append(strAssetBundleNames[i]);

                // The manifest's hash for this bundle is the cache version, so a rebuilt bundle
                // with a new hash is downloaded instead of reused.
                WWW _www = WWW.LoadFromCacheOrDownload(sb.ToString(), assetBundleManifest.GetAssetBundleHash(strAssetBundleNames[i]));

                // Yielding a WWW resumes only when it finishes, so the polling loop after it
                // normally exits at once.
                yield return _www;

                while(!_www.isDone)
                {
                    yield return null;

                }

                if (_www.isDone)
                {
                    sb.Remove(0, sb.Length);
                    sb.Append(Application.persistentDataPath).Append("/").Append(strAssetBundleNames[i]);
                    if (File.Exists(Application.persistentDataPath + "/" + strAssetBundleNames[i]))
                    {
                        Debug.Log("child AssetBundles located");
                    }
                     sb.Remove(0, sb.Length);
                     // Name and suffix are joined without a dot: "props" becomes "propsmanifest".
                     sb.Append(strAssetBundleNames[i]).Append("manifest");
                    AssetBundleManifest assetBundleManifest1 = _www.assetBundle.LoadAsset<AssetBundleManifest>(sb.ToString());


                    sb.Remove(0, sb.Length);
                    sb.Append(Application.persistentDataPath).Append("/").Append(strAssetBundleNames[i]).Append(".manifest");
                    if (File.Exists(Application.persistentDataPath + "/" + strAssetBundleNames[i] + ".manifest"))
                    {
                        Debug.Log("child AssetBundles located");
                    }
                    var _a = _www.assetBundle;
                    if (null != _a)
                    {
                        TraceModule.Instance.AddTraceLine("Child :: " + strAssetBundleNames[i]);
                    }

                    // Loads every asset of the child bundle, so the name filter below sees
                    // prefabs, materials and textures alike.
                    Object[] aaa = _a.LoadAllAssets();
                    
                   GameObject go;
                    for (int j = 0; j < aaa.Length; j++)
                    {
                        // Only assets whose name contains this text are instantiated, and each
                        // match becomes its own scene object.
                        if(aaa[j].name.Contains("M_004_000_OBJECT"))
                        {
                            go = (GameObject)Instantiate(aaa[j]);

                            Renderer[] renderers = go.GetComponentsInChildren<Renderer>();

                            if (0 < renderers.Length)
                            {
                                foreach (Renderer r in renderers) //각 renderer를 이용한다.
                                {
                                    // sharedMaterials returns the material assets themselves, so a
                                    // shader change reaches every renderer that shares them.
                                    Material[] shares = r.sharedMaterials; //renderer에서 사용하는 모든 material을 가져옴

                                    if (0 < shares.Length)
                                    {
                                        string[] shaderNames = new string[shares.Length];

                                        for (int h = 0; h < shares.Length; h++)
                                        {
                                            if(null != shares[h])
                                            {
                                                shaderNames[h] = (shares[h].shader).name;
                                                // Shader.Find returns null when no shader of that
                                                // name is available in the running player.
                                                shares[h].shader = Shader.Find(shaderNames[h]); //material의 shader를 찾아서 대체
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
               
            }

            #endregion

        }
    }

    /// <summary>
    /// Loads each manifest-listed bundle from the AssetBundles folder under Application.dataPath
    /// and instantiates every GameObject asset in it, rebinding shaders as above.
    /// </summary>
    IEnumerator WWWGeTallBundlesName(AssetBundleManifest assetBundleManifest)
    {
        StringBuilder sb = new StringBuilder();

        
        string[] strAssetBundleNames = assetBundleManifest.GetAllAssetBundles();

        for (int i = 0; i < strAssetBundleNames.Length; i++)
        {
            sb.Remove(0, sb.Length);
            sb.Append(Application.dataPath).Append("/AssetBundles/").Append(strAssetBundleNames[i]);
            // LoadFromFile is synchronous, so yielding the returned bundle only waits one frame.
            AssetBundle _www = AssetBundle.LoadFromFile(sb.ToString());

            yield return _www;

            if (_www.LoadAllAssets().Length > 0)
            {
                Object[] aaa = _www.LoadAllAssets();

                // Unload(false) frees the bundle but keeps the already loaded objects, so the
                // array stays usable for instantiating.
                _www.Unload(false);

                for (int j = 0; j < aaa.Length; j++)
                {
                    // Exact type comparison keeps only assets whose type is GameObject.
                    if (aaa[j].GetType() == typeof(GameObject))
                    {
                        GameObject go = (GameObject)GameObject.Instantiate(aaa[j]);

                        Renderer[] renderers = go.GetComponentsInChildren<Renderer>();
                        if (0 < renderers.Length)
                        {
                            foreach (Renderer r in renderers) //각 renderer를 이용한다.
                            {
                                Material[] shares = r.sharedMaterials; //renderer에서 사용하는 모든 material을 가져옴

                                if (0 < shares.Length)
                                {
                                    string[] shaderNames = new string[shares.Length];

                                    for (int h = 0; h < shares.Length; h++)
                                    {
                                        if (null != shares[h])
                                        {
                                            shaderNames[h] = (shares[h].shader).name;
                                            shares[h].shader = Shader.Find(shaderNames[h]); //material의 shader를 찾아서 대체
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        

        yield break;
    }
    
    public IEnumerator WWWAssetBundleDownLoad()
    {
        // Unity3D - > 1.UnityWebRequest AssetBundle Download, 2.File System Access

        UnityWebRequest www_download = UnityWebRequest.GetAssetBundle(BundleDownLoad);
        yield return www_download.SendWebRequest();

        if (www_download.isNetworkError || www_download.isHttpError)
        {
            Debug.Log(www_download.error);
        }
        else
        {
            // GetContent turns the finished download into the AssetBundle object.
            var bundle = DownloadHandlerAssetBundle.GetContent(www_download);

            // 10 -> Local Persistent Directory 
            if (!Directory.Exists(BundleDirectory))
            {
                Directory.CreateDirectory(BundleDirectory);
            }
        }



    }

}
