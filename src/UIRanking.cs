/*
 * Registers the ranking panel with the play scene on initialization, and sets its active flag
 * before each activation call is passed on to UIObj.
 */
using UnityEngine;

public class UIRanking : UIObj {
	public override void Initialize(int depth) {
		this.setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject);
		base.Initialize(depth);
	}
	
	public override void DeInitialize() {
		base.DeInitialize();
	}

	public override void ActivateUI() {
		this.setactivate(true);
		base.ActivateUI();
	}
	
	public override void DeActivateUI() {
		this.setactivate(false);
		base.DeActivateUI();
	}
}
