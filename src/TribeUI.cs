/*
 * Holds one tribe button's visuals: a background sprite, a color effect sprite and a selection
 * marker object. Initialize and Reset both hide all three, and OnTribeSelect later toggles only
 * the marker.
 */
using UnityEngine;


public class TribeUI : MonoBehaviour
{
    [SerializeField]
    public UISprite bgTribeSpr;
    [SerializeField]
    public UISprite bgColorEffectSpr;
    [SerializeField]
    public UIButton TribeIconSpr;
    [SerializeField]
    public GameObject Obj_SelectTribe;

    public void Initialize()
    {
        reset();
    }

    public void Reset()
    {
        reset();
    }

    /// <summary>
    /// TribeSelect calls this with true for the chosen button and false for all the others.
    /// </summary>
    public void OnTribeSelect(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, Obj_SelectTribe);
    }

    private void setBGTribeSpr(bool isActive)
    {
        if (null != bgTribeSpr)
        {
            setActive(isActive, bgTribeSpr.gameObject);
        }
    }

    private void setBgColorEffectSpr(bool isActive)
    {
        if (null != bgColorEffectSpr)
        {
            setActive(isActive, bgColorEffectSpr.gameObject);
        }
    }

    private void setActive(bool isActive, GameObject go)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, go);
    }

    private void reset()
    {
        // Each sprite setter skips a missing sprite.
        setBGTribeSpr(false);
        setBgColorEffectSpr(false);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Obj_SelectTribe);
    }
}
