/*
 * Copies Amount into the attached UISprite's fillAmount every frame, so animating Amount drives
 * the fill.
 */
using UnityEngine;

/// <summary>
/// UI_Sprite_Fill_Anim Script
/// </summary>
public class UI_Sprite_Fill_Anim : MonoBehaviour
{
    private UISprite sp;
    public float Amount;

    #region Unity Lifecycle
    private void Awake()
    {
        this.sp = this.GetComponent<UISprite>();
    }

    private void Update()
    {
        if (null != this.sp)
        {
            this.sp.fillAmount = this.Amount;
        }
    }
    #endregion
}
