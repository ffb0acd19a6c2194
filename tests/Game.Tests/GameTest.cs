using System;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// The engine is one per process, as Unity's is: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A job's test: the server stand-in on free loopback ports, the game started from its first scene in
// the host, with the locator setting pointing at the server, and the host's commands to drive it.
public abstract class GameTest : IDisposable
{
	protected readonly Server server = new Server();
	protected readonly Host host = new Host();

	protected GameTest()
	{
		server.Start();
		Engine.Reset();
		Engine.PlayerPrefsPath = Path.GetTempFileName();
		PlayerPrefs.SetString("LOCATE_IP", "127.0.0.1");
		PlayerPrefs.SetInt("LOCATE_PORT", server.LocatorPort);
		// No content server runs unless a test starts one: the version check's fetch is refused here.
		PlayerPrefs.SetString("BUNDLE_VERSION_URL", "http://127.0.0.1:1/");
	}

	public void Dispose()
	{
		Engine.Reset();
		server.Stop();
		File.Delete(Engine.PlayerPrefsPath);
	}

	// Starts the program and runs its splash until the title scene is up.
	protected void StartToTitle()
	{
		host.Start();
		Until(() => Find("UIController/LOGINPanel(Clone)") != null, 8f);
	}

	protected void Do(string command)
	{
		host.Execute(command);
	}

	// Runs frames until the condition holds; fails after the given seconds.
	protected static void Until(Func<bool> condition, float seconds = 5f)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!condition())
		{
			Assert.True(DateTime.Now < end, "timed out waiting");
			Engine.Run(0.05f);
		}
	}

	protected static GameObject Find(string path)
	{
		return Engine.FindPath(path);
	}

	protected static string Text(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	protected static bool Shown(string path)
	{
		GameObject go = Find(path);
		return go != null && go.activeInHierarchy;
	}

	protected static string Message(int number)
	{
		return S03_DATA_OBJECT.Instance.GET_MESSAGE(number);
	}

	// Platform login, then account login with this ID: the title step with the server list.
	protected void LogIn(string id)
	{
		StartToTitle();
		Do("call UIController/LOGINPanel(Clone)/PlatformRoot PlatformLogin.OnClickPlatformLogin");
		Do("type UIController/LOGINPanel(Clone)/AccountRoot/IdInput " + id);
		Do("call UIController/LOGINPanel(Clone)/AccountRoot AccountLogin.OnClickAccountLogin");
		Until(() => Shown("UIController/TITLEPanel(Clone)"));
	}

	// Connects to the chosen server and waits for the step R_LOAD_OK leads to.
	protected void Connect()
	{
		Do("call UIController/TITLEPanel(Clone)/TitleConnect TitleConnect.OnClickConnect");
		Until(() => Shown("UIController/CHARSELECTPanel(Clone)") || Shown("UIController/CHARCREATEPanel(Clone)"));
	}

	// A new account's first character, created through the creation panel, then the character list.
	protected void CreateCharacter(string id, string name)
	{
		LogIn(id);
		Connect();
		Do("call UIController/CHARCREATEPanel(Clone) CHARCREATEPanelUI.OnClickConfirm");
		Until(() => Shown("UIController/CHARCREATEPanel(Clone)/CharCustomizing"));
		Do("type UIController/CHARCREATEPanel(Clone)/CharCustomizing/InputUserNickName " + name);
		Do("call UIController/CHARCREATEPanel(Clone) CHARCREATEPanelUI.OnClickConfirm");
		Until(() => Shown("UIController/CHARSELECTPanel(Clone)"));
	}

	protected const string Hud = "UIController/InGameMainUIFourth(Clone)";
	// The top menu's silver.
	protected const string Money = "UIController/TopMenu(Clone)/GameMoneyRoot/LBGameMoney";

	// Play with the selected character: through the loading scene into the zone, up to the HUD.
	protected void EnterWorld(string id, string name)
	{
		CreateCharacter(id, name);
		Do("call UIController/CHARSELECTPanel(Clone) CHARSELECTPanelUI.OnClickPLAYGAME");
		Until(() => Shown(Hud) && Find("MONSTER_OBJECT_001") != null, 15f);
	}

	protected int[] Received(string id)
	{
		return server.ReceivedBy(id).ToArray();
	}
}
