/*
 * Turns shadows off on the option page inside the test's engine, then checks that a new player
 * process, started with a copy of the settings file, shows them off too. The second run is driven
 * by a script of the host's commands written into a temporary folder. Its standard output is read
 * to the end and searched for the label's dumped text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine.StandIn;
using Xunit;

// The option page: a switch the player turns is saved in the settings, and the next run of the
// program reads it back.
public class OptionJobsTests : GameTest
{
	const string Page = "UIController/UIOption(Clone)/DefaultOptionSetting";

	/// <summary>
	/// The two commands that open the option page from the HUD. The in-process run and the second
	/// process's script both use them, so both reach the page the same way.
	/// </summary>
	static readonly string[] OpenOptions =
	{
		"call " + Hud + " UIInGame.OpenMainMenu",
		"call UIController/MainMenu(Clone) UIMainMenu.OpenSystemOptionPage",
	};

	[Fact]
	public void ShadowsTurnedOffStayOffAfterARestart()
	{
		EnterWorld("tuner", "Hong");
		Array.ForEach(OpenOptions, Do);
		Assert.Equal(Message((int)E_MESSAGE.MESSAGE_ACTIVE), Text(Page + "/ShadowBtnLabel"));
		string off = Message((int)E_MESSAGE.MESSAGE_CLOSE);
		Do("call " + Page + " DefaultOptionSetting.OnClickShadowEnable");
		Assert.Equal(off, Text(Page + "/ShadowBtnLabel"));
		// The engine is reset before the settings file is copied, so the copy is taken after this
		// run has ended.
		Engine.Reset();

		// The next run: a new player process, in a folder holding this run's settings file.
		string folder = Directory.CreateTempSubdirectory().FullName;
		File.Copy(Engine.PlayerPrefsPath, Path.Combine(folder, "PlayerPrefs.txt"));
		File.WriteAllLines(Path.Combine(folder, "script.txt"), new[]
		{
			"wait 3.5",
			"call UIController/LOGINPanel(Clone)/PlatformRoot PlatformLogin.OnClickPlatformLogin",
			"type UIController/LOGINPanel(Clone)/AccountRoot/IdInput tuner",
			"call UIController/LOGINPanel(Clone)/AccountRoot AccountLogin.OnClickAccountLogin",
			"call UIController/TITLEPanel(Clone)/TitleConnect TitleConnect.OnClickConnect",
			"wait 1",
			"call UIController/CHARSELECTPanel(Clone) CHARSELECTPanelUI.OnClickPLAYGAME",
			"wait 6",
		}.Concat(OpenOptions).Concat(new[] { "wait 0.5", "tree " + Page + "/ShadowBtnLabel", "quit" }));
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\" --script script.txt");
		start.WorkingDirectory = folder;
		start.RedirectStandardOutput = true;
		start.RedirectStandardError = true;
		using (Process player = Process.Start(start))
		{
			// Standard error is drained by a handler that drops each line, so the child can't
			// stall on a full error pipe while standard output is read to its end.
			player.ErrorDataReceived += (sender, line) => { };
			player.BeginErrorReadLine();
			string output = player.StandardOutput.ReadToEnd();
			player.WaitForExit();
			Assert.Contains("ShadowBtnLabel UILabel \"" + off + "\"", output);
		}
		Directory.Delete(folder, true);
	}
}
