/*
 * Drives an auto-combat button that tells a short tap from a long hold. OnPressAutoCombat records
 * the press time, and Update turns a hold longer than ChangeCaoModeTime seconds into
 * InputManager's IsPressAuto state and shows Obj_Cao. OnReleaseAutoCombat toggles auto combat only
 * for a short tap. SetMode runs from Init and on each E_PVPMODE broadcast while the object is
 * enabled, and it sets the icons from InGameManager's auto-combat flag and pvpMode. The press flag
 * and PressStartTime are shared by the press, release, hover-out and Update handlers.
 */
using UnityEngine;

public class UIAutoCombat : MonoBehaviour
{
    bool isPressButton = false;
    bool isChangeValue = false;
    public bool IsPressModeOpen = false;

    public TweenPosition TPModeList;
    public TweenRotation TRAutoCombat;
    public float PressStartTime = 0;
    public float ChangeCaoModeTime = 1f;

    public UISprite Sp_Mode;
    public UISprite Sp_AutoArrow;
    public GameObject Obj_Cao;
    void OnEnable()
    {
        BroadCastMessenger.AddListener(BroadCastType.BROADCAST_TYPE.E_PVPMODE, SetMode);
    }


    // Update is called once per frame
    void Update()
    {
        // The comparison is strict. With a press at 10.0 and the default threshold of 1, a frame
        // at 11.05 sees 1.05 and switches, but a frame at exactly 11.0 does not. Clearing
        // isPressButton makes the switch happen once per press.
        if (isPressButton && (Time.time - PressStartTime) > ChangeCaoModeTime)
        {
            isPressButton = false;

            InputManager.Instance.IsPressAuto = true;

            Obj_Cao.SetActive(true);
        
            PressStartTime = 0f;
        }

    }



    private void OnDisable()
    {
        BroadCastMessenger.RemoveListener(BroadCastType.BROADCAST_TYPE.E_PVPMODE, SetMode);
    }

    public void Init()
    {
        SetMode();
    }

    public void OnPressAutoCombat()
    {
        Debug.Log("OnPressAutoCombat");
        PressStartTime = Time.time;
        isPressButton = true;


    }

    public void OnReleaseAutoCombat()
    {
        // IsPressAuto is set to true only by Update after the hold threshold, so a long hold is
        // released without toggling auto combat.
        if (InputManager.Instance.IsPressAuto ==true)
        {
        }
        else
        {
            UIInGame.Instance.OnClickAutoCombat();
        }

        InputManager.Instance.IsPressAuto = false;

        isChangeValue = false;
        isPressButton = false;
        PressStartTime = 0f;
    }

    public void OnClickCao()
    {
        InGameManager.Instance.IsCao = true;
        UIInGame.Instance.OnClickAutoCombat();
    }

    /// <summary>
    /// Dragging off the button cancels a pending hold without toggling anything.
    /// </summary>
    public void OnHoverOutAutoCombat()
    {
        Debug.Log("OnHoverOutAutoCombat");
        isPressButton = false;

        if (InputManager.Instance!= null)
        {
            InputManager.Instance.IsPressAuto = false;
            PressStartTime = 0f;
        }

    }

    void SetMode()
    {
        if (InGameManager.Instance == null) return;

        TRAutoCombat.enabled = InGameManager.Instance.mAUTO_COMBAT_STATE;

        if (InGameManager.Instance.mAUTO_COMBAT_STATE)
        {
            Sp_AutoArrow.spriteName = "UI_ICON_AUTO_ARROW";
            Sp_Mode.spriteName = "UI_ICON_AUTO";

            Sp_AutoArrow.transform.localScale = Vector3.one;
            
        }
        else
        {
            // A pvpMode other than PEACE or CAO leaves both sprites and the arrow scale as they
            // were.
            switch (InGameManager.Instance.pvpMode)
            {
                case InGameManager.PVPMODE.PEACE:
                    Sp_AutoArrow.transform.localScale = Vector3.one;
                    Sp_Mode.spriteName = "UI_ICON_AUTO";
                    Sp_AutoArrow.spriteName = "UI_ICON_AUTO_ARROW"; break;
                    
                case InGameManager.PVPMODE.CAO:
                    Sp_AutoArrow.transform.localScale = Vector3.one*0.8f;
                    Sp_Mode.spriteName = "UI_ICON_A_CAO";
                    Sp_AutoArrow.spriteName = "UI_IMG_SKILL_GAUGE2"; break;
            }

            // Obj_Cao is hidden whenever auto combat is off and is left untouched while it is on.
            Obj_Cao.SetActive(false);
        }
    }
  

 
}
