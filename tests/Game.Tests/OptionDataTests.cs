using System.IO;
using System.Reflection;
using UnityEngine.StandIn;
using Xunit;

// The options a player saves are read back by the next run of the program.
public class OptionDataTests
{
	[Fact]
	public void SavedOptionsSurviveARestart()
	{
		Engine.Reset();
		string prefs = Path.GetTempFileName();
		Engine.PlayerPrefsPath = prefs;
		FieldInfo instance = typeof(OptionData).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
		instance.SetValue(null, null);
		OptionData.Instance.OptionSetting.SetEnableShadow(false);
		OptionData.Instance.OptionSetting.SetEnableBgmSound(false);
		OptionData.Instance.SaveOptionSettingData();

		// A new run: the prefs are read from their file again and the singleton is made anew.
		Engine.PlayerPrefsPath = prefs;
		instance.SetValue(null, null);
		Assert.False(OptionData.Instance.OptionSetting.GetEnableShadow());
		Assert.False(OptionData.Instance.OptionSetting.GetEnableBgmSound());
		Assert.True(OptionData.Instance.OptionSetting.GetEnableEffect());
		instance.SetValue(null, null);
		File.Delete(prefs);
	}
}
