/*
 * Shows a toast message that fades out. Enabling the object schedules FadeOut after 3 seconds and
 * then every 0.1 seconds. Each call lowers the alpha of the label and the background by
 * Time.deltaTime × FadeoutValue, and the object deactivates itself once the label's alpha reaches
 * 0. OnDisable cancels the schedule, so each SetMessage restarts the full delay and fade.
 */
using UnityEngine;

public class UIPopUpCommonMsg : MonoBehaviour
{
    public UILabel LBMsg;
    public UISprite USBG;
    public float FadeoutValue;

    void OnEnable()
    {
        InvokeRepeating("FadeOut", 3.0f, 0.1f);
    }

    void OnDisable()
    {
        CancelInvoke("FadeOut");
    }

    void FadeOut()
    {
        if (LBMsg.color.a > 0)
        {
            LBMsg.color = new Color(LBMsg.color.r, LBMsg.color.g, LBMsg.color.b, LBMsg.color.a - Time.deltaTime * FadeoutValue);
            // The background fades by the same step, but only the label's alpha decides when the
            // object hides.
            USBG.color = new Color(USBG.color.r, USBG.color.g, USBG.color.b, USBG.color.a - Time.deltaTime * FadeoutValue);
        }
        else
        {
            if (LBMsg.color.a <= 0)
            {
                this.gameObject.SetActive(false);
            }
        }
    }

    public void SetMessage(string message)
    {
        LBMsg.text = message;
        // Alpha is reset to 1 before activation so that a toast that has already faded becomes
        // visible again.
        LBMsg.color = new Color(1.0f,1.0f,1.0f,1.0f);
        USBG.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        this.gameObject.SetActive(true);
    }

    public void SetMessage(string message,Color colr)
    {
        LBMsg.text = message;
        LBMsg.color = colr;
        USBG.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        this.gameObject.SetActive(true);
    }
}
