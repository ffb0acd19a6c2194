using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// Bundle mode: the patch from the content server (python3's http.server on the build's content/
// folder, as the README starts it), the title and the world from its bundles; the app version check.
public class BundleJobsTests : GameTest, IDisposable
{
	static readonly string ContentFolder = Path.Combine(AppContext.BaseDirectory, "content");
	readonly List<string> requests = new List<string>();
	Process content;

	void IDisposable.Dispose()
	{
		content?.Kill();
		content?.WaitForExit();
		Dispose();
	}

	// Starts the content server on a free port over the folder and points the settings at it.
	void Serve(string folder, int port = 0)
	{
		content = Process.Start(new ProcessStartInfo("python3", "-u -m http.server " + port + " --bind 127.0.0.1")
		{
			WorkingDirectory = folder,
			RedirectStandardOutput = true,
			RedirectStandardError = true
		});
		// "Serving HTTP on 127.0.0.1 port N (http://127.0.0.1:N/) ..."
		PointAt(int.Parse(content.StandardOutput.ReadLine().Split(' ')[5]));
		content.ErrorDataReceived += (sender, e) =>
		{
			lock (requests)
			{
				requests.Add(e.Data);
			}
		};
		content.BeginErrorReadLine();
	}

	static void PointAt(int port)
	{
		PlayerPrefs.SetString("BUNDLE_VERSION_URL", "http://127.0.0.1:" + port + "/Version/");
		PlayerPrefs.SetString("BUNDLE_URL", "http://127.0.0.1:" + port + "/AssetBundles/");
	}

	bool Requested(string path)
	{
		lock (requests)
		{
			return requests.Any(r => r != null && r.Contains("GET " + path + " "));
		}
	}

	static bool Held(AssetBundle[] bundles, string name)
	{
		return bundles.Any(b => b != null && b.name == name);
	}

	[Fact]
	public void FirstStartDownloadsEveryBundleWithProgressThenTheTitleReadsThem()
	{
		Serve(ContentFolder);
		Program.BundleMode();
		host.Start();
		Until(() => Shown("ProgressBar") && Text("BundleNameLabel") == "새로운 파일을 받는 중 입니다");
		Until(() => Shown("UIController/LOGINPanel(Clone)/PlatformRoot"), 30f);
		Assert.True(Requested("/Version/uiprefab.txt") && Requested("/AssetBundles/z001"));
		Assert.Equal(1, PlayerPrefs.GetInt("AssetBundleChildVersion"));
		Assert.Equal(1, PlayerPrefs.GetInt("data_csv"));
		// The character bundles kept from the patch; the tables and the UI prefabs fetched by name.
		AssetBundle[] bundles = S01_GLOBAL_OBJECT.Instance.AssetBundles;
		Assert.True(Held(bundles, "c_001_001_skin") && Held(bundles, "data_csv") && Held(bundles, "uiprefab"));
		Assert.Equal(Message(1), Text("UIController/LOGINPanel(Clone)/PlatformRoot/UpperLabel"));
		Assert.False(Shown("ProgressBar"));
	}

	[Fact]
	public void SecondStartTakesTheHeldBundlesAndEntersTheWorldFromThem()
	{
		Serve(ContentFolder);
		Program.BundleMode();
		// The versions a first start left: the same as served.
		PlayerPrefs.SetInt("AssetBundleVersion", 1);
		PlayerPrefs.SetInt("AssetBundleChildVersion", 1);
		EnterWorld("hero", "Hero");
		Assert.False(Requested("/Version/uiprefab.txt") || Requested("/Version/c_001_001_skin.txt"));
		// The loading scene fetches the zone's monster and NPC bundles (ZONE_SPAWN_INFO).
		Assert.True(Requested("/AssetBundles/c_001_001_skin") && Requested("/Version/m001.txt") && Requested("/Version/n001.txt"));
		Assert.Equal("z001", S01_GLOBAL_OBJECT.Instance.AssetBundleZone.name);
		Assert.True(Held(S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters, "m001") && Held(S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs, "n001"));
		Assert.NotNull(Find("Z001"));
		Assert.NotNull(Find("MONSTER_OBJECT_001/M_001_000_OBJECT(Clone)"));
		Assert.Equal("Hero", Text(Hud + "/UICharacterInfo/NameLabel"));
	}

	[Fact]
	public void ContentServerDownHoldsThePatchSceneWithoutVersionsUntilItIsBack()
	{
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		PointAt(port);
		Program.BundleMode();
		host.Start();
		// The patch has got as far as the version fetch; the server goes down under it, and the fetch fails.
		Until(() => free.Pending());
		free.Stop();
		Engine.Run(1f);
		Assert.NotNull(Find("AssetBundleManager"));
		Assert.Null(Find("LOGIC_OBJECT"));
		Assert.False(Shown("BundleNameLabel") || Shown("ProgressBar"));
		Assert.False(Shown("UI_Temp/GoAdvanced") || Shown("UI_Temp/GoUpdate"));
		Assert.Equal(0, PlayerPrefs.GetInt("AssetBundleVersion", 0));
		// The patch asks again, and goes on once the content server is back.
		Serve(ContentFolder, port);
		Until(() => Find("LOGIC_OBJECT") != null, 30f);
	}

	[Theory]
	[InlineData("2", "UI_Temp/GoUpdate", "UI_Temp/GoAdvanced")]
	[InlineData("3", "UI_Temp/GoAdvanced", "UI_Temp/GoUpdate")]
	public void SignInChecksTheAppVersion(string version, string shown, string hidden)
	{
		string folder = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(folder, "Version"));
		File.WriteAllText(Path.Combine(folder, "Version", "AppVersion.txt"), version);
		Serve(folder);
		host.Start();
		Until(() => Shown(shown));
		Assert.False(Shown(hidden));
		Directory.Delete(folder, true);
	}
}
