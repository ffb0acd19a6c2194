/*
 * Holds two static arrays of bundle name strings and a singleton component that is created lazily.
 * The first read of Instance builds a GameObject that carries the component and keeps it across
 * scene loads.
 */
using UnityEngine;

public class NeedBuildBundleNames : MonoBehaviour
{
	private static NeedBuildBundleNames mInstance = null;
	
	public static NeedBuildBundleNames Instance
	{
		get
		{
			// Later reads return the cached component, so only the first read creates a
			// GameObject.
			if (mInstance != null) return mInstance;
			
			GameObject go = new GameObject("NeedBuildBundleNames");

			mInstance = go.AddComponent(typeof(NeedBuildBundleNames)) as NeedBuildBundleNames; 
			
			DontDestroyOnLoad(mInstance);
			
			return mInstance;
		}
	}

	public static string[] aabbcc = {"c_001_001_effect", "c_001_001_motion", "c_001_001_skin", "c_001_001_sound", "c_001_002_effect", "c_001_002_motion", "c_001_002_skin", "c_001_002_sound", "c_002_001_effect", "c_002_001_motion", "c_002_001_skin", "c_002_001_sound", "c_002_002_effect", "c_002_002_motion", "c_002_002_skin", "c_002_002_sound", "c_003_001_effect", "c_003_001_motion", "c_003_001_skin", "c_003_001_sound", "c_003_002_effect", "c_003_002_motion", "c_003_002_skin", "c_003_002_sound", "common_effect", "data_csv", "dropitems", "extrasound", "hitsound", "m001", "m002", "m004", "m006", "m007", "m008", "m010", "m011", "m011", "m013", "m014", "m015", "m016", "m017", "m018", "m019", "m020", "m021", "m022", "m023", "m024", "m025", "m026", "m027", "m028", "m029", "m030"};

	/// <summary>
	/// Starts as an empty array rather than null, so Length reads 0 until something assigns it.
	/// </summary>
	public static string[] NeedBundleNames = new string[0];
}
