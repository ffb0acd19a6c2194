/*
 * Shows one stat-change line with an up, down or equal marker. After a delay it either floats the
 * line upward, fades it out, destroys it and broadcasts message 2 so the next line is spawned, or
 * just plays its position tween.
 */
using UnityEngine;

public class UIEnhanceMsg : MonoBehaviour
{
    public UILabel LbText;
    public UISprite USBG;
    public TweenPosition TweenP;
    public TweenAlpha[] TweenA = new TweenAlpha[2];

    public void SetMsg(int value, int prevalue, int afftervalue)
    {
        // The marker follows the sign of prevalue - afftervalue, and the shown amount is its
        // absolute value, e.g. 200 and 300 give ▲ with 100.
        if (prevalue > afftervalue)
            LbText.text = string.Format("체력 {0} ([FF0000FF]▼[-]{1}) ", value, Mathf.Abs(prevalue - afftervalue));
        else if (prevalue < afftervalue)
            LbText.text = string.Format("체력 {0} ([48FF00FF]▲[-]{1}) ", value, Mathf.Abs(prevalue - afftervalue));
        else
            LbText.text = string.Format("체력 {0} (={1}) ", value, Mathf.Abs(prevalue - afftervalue));

        // For example, a 0.3 s position tween makes MovePosition run 1.0 s after this call.
        Invoke("MovePosition", 0.7f + TweenP.duration);
    }

    void MovePosition()
    {
        // Only a message at or above its local origin floats away; the broadcast asks the listener
        // to spawn the next message.
        if (transform.localPosition.y >= 0)
        {
            TweenP.from = new Vector3(0f, 0f, 0f);
            TweenP.to = new Vector3(0f, 85f, 0f);
            BroadCastMessenger.Broadcast(2);
            TweenP.ResetToBeginning();
            TweenP.PlayForward();

            TweenA[0].PlayForward();
            TweenA[1].PlayForward();

            // Destroy here is this class's own method, invoked by name once the first fade's
            // duration has passed.
            Invoke("Destroy", TweenA[0].duration);
        }
        else
        {
            TweenP.PlayForward();
        }
    }

    void Destroy()
    {
        GameObject.Destroy(gameObject);
    }
}

public class StatMsg
{
    public int Stat { get; set; }
    public int ChangeStat { get; set; }
}
