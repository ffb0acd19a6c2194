/*
 * Market screen on UIObj: registers its own GameObject as PLAY scene UI before base.Initialize,
 * and shows or hides itself on activation.
 */
using UnityEngine;

public class UIMarket : UIObj
{
	public override void Initialize(int depth)
	{

		this.setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);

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
