using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// From the start to the character list: splash, platform login, account login, server list and
// selection, connect.
public class TitleJobsTests : GameTest
{
	[Fact]
	public void SplashLoadsTheTitleWithThePlatformLoginStep()
	{
		host.Start();
		// Right after start the splash's LogicObject exists, and it is gone once TitleController
		// appears.
		Assert.NotNull(Find("LogicObject"));
		Until(() => Find("TitleController") != null, 8f);
		Assert.Null(Find("LogicObject"));
		Until(() => Shown("UIController/LOGINPanel(Clone)/PlatformRoot"));
		Assert.Equal(Message(1), Text("UIController/LOGINPanel(Clone)/PlatformRoot/UpperLabel"));
		Assert.Equal(Message(3), Text("UIController/LOGINPanel(Clone)/PlatformRoot/LowerLabel"));
		// Message 1 must not be empty, so the label comparison above can't pass on two empty
		// strings.
		Assert.NotEqual("", Message(1));
		Assert.False(Shown("UIController/LOGINPanel(Clone)/AccountRoot"));
	}

	[Fact]
	public void PlatformLoginMovesToTheAccountStep()
	{
		StartToTitle();
		Do("call UIController/LOGINPanel(Clone)/PlatformRoot PlatformLogin.OnClickPlatformLogin");
		Assert.True(Shown("UIController/LOGINPanel(Clone)/AccountRoot"));
		Assert.False(Shown("UIController/LOGINPanel(Clone)/PlatformRoot"));
	}

	[Fact]
	public void AccountLoginKeepsTheIdAndShowsTheServersFromTheLocator()
	{
		LogIn("hero");
		// The typed ID is kept in PlayerPrefs under mI_ID.
		Assert.Equal("hero", PlayerPrefs.GetString("mI_ID"));
		Assert.Equal(S03_DATA_OBJECT.Instance.GET_SERVER_NAME(1), Text("UIController/TITLEPanel(Clone)/TitleConnect/CurrServerNameLabel"));
		Assert.Equal(Message(23), Text("UIController/TITLEPanel(Clone)/TitleConnect/CurrServerStateLabel"));
	}

	[Fact]
	public void AccountLoginRefusesAnEmptyIdOrPassword()
	{
		StartToTitle();
		Do("call UIController/LOGINPanel(Clone)/PlatformRoot PlatformLogin.OnClickPlatformLogin");
		// A type command with no text after the path gives an empty ID here and an empty password
		// below. Each gets its own message, and the server receives nothing.
		Do("type UIController/LOGINPanel(Clone)/AccountRoot/IdInput");
		Do("call UIController/LOGINPanel(Clone)/AccountRoot AccountLogin.OnClickAccountLogin");
		Assert.Equal(Message(5), Text("UIController/COMMONPanel(Clone)/ExceptionLabel"));
		Do("type UIController/LOGINPanel(Clone)/AccountRoot/IdInput hero");
		Do("type UIController/LOGINPanel(Clone)/AccountRoot/PwInput");
		Do("call UIController/LOGINPanel(Clone)/AccountRoot AccountLogin.OnClickAccountLogin");
		Assert.Equal(Message(6), Text("UIController/COMMONPanel(Clone)/ExceptionLabel"));
		Assert.True(Shown("UIController/LOGINPanel(Clone)/AccountRoot"));
		Assert.Empty(server.Received);
	}

	[Fact]
	public void AccountLoginShowsTheLocatorFailure()
	{
		server.Stop();
		StartToTitle();
		Do("call UIController/LOGINPanel(Clone)/PlatformRoot PlatformLogin.OnClickPlatformLogin");
		Do("type UIController/LOGINPanel(Clone)/AccountRoot/IdInput hero");
		Do("call UIController/LOGINPanel(Clone)/AccountRoot AccountLogin.OnClickAccountLogin");
		Assert.Equal(Message(12), Text("UIController/COMMONPanel(Clone)/ExceptionLabel"));
		Assert.False(Shown("UIController/TITLEPanel(Clone)"));
	}

	[Fact]
	public void AccountLoginShowsTheLocatorsRefusalOfAnotherVersion()
	{
		StartToTitle();
		// An older client: the version it sends the locator is not the server's.
		S02_NETWORK_OBJECT.Instance.mVERSION_VALUE = Ids.Version - 1;
		Do("call UIController/LOGINPanel(Clone)/PlatformRoot PlatformLogin.OnClickPlatformLogin");
		Do("type UIController/LOGINPanel(Clone)/AccountRoot/IdInput hero");
		Do("call UIController/LOGINPanel(Clone)/AccountRoot AccountLogin.OnClickAccountLogin");
		Assert.Equal(Message(13), Text("UIController/COMMONPanel(Clone)/ExceptionLabel"));
		Assert.False(Shown("UIController/TITLEPanel(Clone)"));
	}

	[Fact]
	public void ServerSelectionListsTheServersAndReturnsToConnect()
	{
		LogIn("hero");
		Do("call UIController/TITLEPanel(Clone)/TitleConnect TitleConnect.OnClickServerChange");
		Assert.True(Shown("UIController/TITLEPanel(Clone)/TitleServerSelect"));
		Assert.Equal(S03_DATA_OBJECT.Instance.GET_SERVER_NAME(1), Text("UIController/TITLEPanel(Clone)/TitleServerSelect/1/NameLabel"));
		// Row 2 exists but its collider is disabled, so it can't be clicked.
		Assert.False(Find("UIController/TITLEPanel(Clone)/TitleServerSelect/2").GetComponent<BoxCollider>().enabled);
		Do("call UIController/TITLEPanel(Clone)/TitleServerSelect/1 ServerInfoUI.OnClickServerSelect");
		Assert.True(Shown("UIController/TITLEPanel(Clone)/TitleConnect"));
		Assert.False(Shown("UIController/TITLEPanel(Clone)/TitleServerSelect"));
	}

	[Fact]
	public void ConnectLoadsTheAccountAndANewOneGoesToCreation()
	{
		LogIn("newcomer");
		Connect();
		Assert.True(Shown("UIController/CHARCREATEPanel(Clone)"));
		// The account's only received message is of type 1, from the one connect.
		Assert.Equal(new[] { 1 }, Received("newcomer"));
		Assert.Equal("newcomer", S01_GLOBAL_OBJECT.Instance.mG_ID);
	}

	[Fact]
	public void ConnectWithAnotherPasswordShowsTheWrongPasswordMessage()
	{
		LogIn("guarded");
		Connect();
		// The same ID again, in a new run of the game, with another password.
		Engine.Reset();
		PlayerPrefs.SetString("LOCATE_IP", "127.0.0.1");
		PlayerPrefs.SetInt("LOCATE_PORT", server.LocatorPort);
		StartToTitle();
		Do("call UIController/LOGINPanel(Clone)/PlatformRoot PlatformLogin.OnClickPlatformLogin");
		Do("type UIController/LOGINPanel(Clone)/AccountRoot/IdInput guarded");
		// LogIn types no password, while this run types "other". Connecting must end on message 32
		// and never reach creation.
		Do("type UIController/LOGINPanel(Clone)/AccountRoot/PwInput other");
		Do("call UIController/LOGINPanel(Clone)/AccountRoot AccountLogin.OnClickAccountLogin");
		Do("call UIController/TITLEPanel(Clone)/TitleConnect TitleConnect.OnClickConnect");
		Until(() => Text("UIController/COMMONPanel(Clone)/ExceptionLabel") == Message(32));
		Assert.False(Shown("UIController/CHARCREATEPanel(Clone)"));
	}

	[Fact]
	public void ConnectShowsTheAccountsCharactersInTheList()
	{
		CreateCharacter("veteran", "Hero");
		Do("call UIController/CHARSELECTPanel(Clone) CHARSELECTPanelUI.OnClickBackBtn");
		Assert.True(Shown("UIController/TITLEPanel(Clone)"));
		Connect();
		Assert.Equal("Hero", Text("UIController/CHARSELECTPanel(Clone)/Slot1/CharacterNameLabel"));
		// The character stands before the castle.
		Assert.True(Shown("Z002(Clone)"));
		// A connect sends type 1, as the newcomer test shows. So 1, 3, 1 is two connects with one
		// other message from the creation step between them.
		Assert.Equal(new[] { 1, 3, 1 }, Received("veteran"));
	}
}
