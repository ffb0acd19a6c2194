/*
 * Singleton camera component that sets its own Camera's draw order by scene type: PATCH gives
 * depth -1, TITLE and PLAY give depth 1, and any other scene type leaves the depth unchanged.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public static CameraController Instance = null;
    void Awake()
    {
        // Each Awake overwrites Instance, so the most recently awakened controller is the one
        // reached.
        Instance = this;
        
        reset();
    }

    public void ChangeCamera(UtilitySetting.E_SCENE_TYPE type)
    {
        changeCamera(type);
    }

    void changeCamera(UtilitySetting.E_SCENE_TYPE currActiveSceneType)
    {
        switch (currActiveSceneType)
        {
            case UtilitySetting.E_SCENE_TYPE.PATCH: setMainCamDepth(-1); break;
            case UtilitySetting.E_SCENE_TYPE.TITLE: setMainCamDepth(1); break;
            case UtilitySetting.E_SCENE_TYPE.PLAY: setMainCamDepth(1); break;
        }
    }
    void setMainCamDepth(int camDepth)
    {
        GetComponent<Camera>().depth = camDepth;
    }
    void reset()
    {

    }
}
