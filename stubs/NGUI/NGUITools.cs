// Stand-in of NGUI's NGUITools helpers the scripts call.
using UnityEngine;
using UnityEngine.StandIn;

public static class NGUITools
{
	// The first enabled, active camera whose object is on the given layer, or null. The engine
	// stand-in's cameras have no culling mask, so the camera's own layer stands for what it draws.
	public static Camera FindCameraForLayer(int layer)
	{
		foreach (GameObject root in Engine.Roots())
		{
			foreach (Camera cam in root.GetComponentsInChildren<Camera>())
			{
				if (cam.enabled && cam.gameObject.layer == layer)
				{
					return cam;
				}
			}
		}
		return null;
	}

	public static void DestroyChildren(this Transform t)
	{
		while (t.childCount > 0)
		{
			Transform child = t.GetChild(0);
			child.parent = null;
			Object.Destroy(child.gameObject);
		}
	}
}
