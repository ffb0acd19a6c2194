using UnityEngine;

/// <summary>
/// Holds the option settings. They are read from PlayerPrefs when the instance is first asked for,
/// and SaveOptionSettingData writes the player's own options back, so they survive a restart.
/// </summary>
public class OptionData
{
	private static OptionData instance;

	public static OptionData Instance
	{
		get
		{
			if (null == instance)
			{
				instance = new OptionData();
				instance.loadOptionSettingData();
			}
			return instance;
		}
	}

	public OptionSetting OptionSetting { get; private set; }

	public void SaveOptionSettingData()
	{
		PlayerPrefs.SetInt("OptionShadow", OptionSetting.GetEnableShadow() ? 1 : 0);
		PlayerPrefs.SetInt("OptionEffect", OptionSetting.GetEnableEffect() ? 1 : 0);
		PlayerPrefs.SetInt("OptionEnviromentEffect", OptionSetting.GetEnableEnviromentEffect());
		PlayerPrefs.SetInt("OptionEffectSound", OptionSetting.GetEnableEffectSound() ? 1 : 0);
		PlayerPrefs.SetInt("OptionBgmSound", OptionSetting.GetEnableBgmSound() ? 1 : 0);
		PlayerPrefs.SetInt("OptionPush", OptionSetting.GetEnablePush() ? 1 : 0);
	}

	/// <summary>
	/// A key never saved keeps the default of OptionSetting: everything on, environment high.
	/// </summary>
	private void loadOptionSettingData()
	{
		OptionSetting = new OptionSetting();

		OptionSetting.SetEnableShadow(1 == PlayerPrefs.GetInt("OptionShadow", 1));
		OptionSetting.SetEnableEffect(1 == PlayerPrefs.GetInt("OptionEffect", 1));
		OptionSetting.SetEnableEnviromentEffect(PlayerPrefs.GetInt("OptionEnviromentEffect", 2));
		OptionSetting.SetEnableEffectSound(1 == PlayerPrefs.GetInt("OptionEffectSound", 1));
		OptionSetting.SetEnableBgmSound(1 == PlayerPrefs.GetInt("OptionBgmSound", 1));
		OptionSetting.SetEnablePush(1 == PlayerPrefs.GetInt("OptionPush", 1));
	}
}
