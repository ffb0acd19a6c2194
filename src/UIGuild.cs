/*
 * A UIObj screen that registers itself for the PLAY scene type and shows or hides its own object
 * before handing each call to the base class.
 */
using UnityEngine;

public class UIGuild : UIObj
{
    public override void Initialize(int depth)
    {
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);

        base.Initialize(depth);
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    public override void ActivateUI()
    {
        setactivate(true);

        base.ActivateUI();
    }

    public override void DeActivateUI()
    {
        setactivate(false);

        base.DeActivateUI();
    }
}
