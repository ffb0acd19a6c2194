using UnityEngine;

/// <summary>
/// The options window. Its uiObjContents are the option pages, in the order of UIOptionContentsType.
/// It opens on the first page.
/// </summary>
public class UIOption : UIObj
{
	public enum UIOptionContentsType
	{
		UI_OPTION_DEFAULT_SETTING,
		UI_OPTION_GAME_SETTING,
		UI_OPTION_AUTO_HUNTING_SETTING,
		UI_OPTION_ACCOUNT_SETTING,
	}

	/// <summary>
	/// Refreshes the open pages from the current data, e.g. after a weapon change, which picks the
	/// auto-hunt skills.
	/// </summary>
	public void UpdateData()
	{
		if (null == uiObjContents)
			return;

		for (int i = 0; i < uiObjContents.Count; i++)
		{
			if (null != uiObjContents[i] && uiObjContents[i].IsActiveContents())
			{
				uiObjContents[i].Reset(0);
			}
		}
	}

	public override void Initialize(int depth)
	{
		// Must run before base.Initialize, which sets the depth only once CurrSceneUIObj is set.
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

		ActiveUIObjContentsOnlyOne((int)UIOptionContentsType.UI_OPTION_DEFAULT_SETTING);

		base.ActivateUI();
	}

	public override void DeActivateUI()
	{
		setactivate(false);

		base.DeActivateUI();
	}
}
