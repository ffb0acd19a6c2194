/*
 * Drives the game's character panels through text commands: "call" invokes a component method on
 * the object at a hierarchy path, "type" fills an input, and Until runs frames until a condition
 * holds. Each test then checks the panel labels against the server's account records and the list
 * Received gives for the account, so a refusal by the client can be told from one the server sent
 * back. Confirm, ToCustomizing and CreateInSlot2 chain the creation panel's steps and need that
 * panel already open.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// The character list's jobs: creation's rules and errors, selecting, deleting, logging out to the title.
public class CharacterJobsTests : GameTest
{
	/// <summary>
	/// Hierarchy paths of the creation panel, the character list and the shared error label that
	/// refusals write to.
	/// </summary>
	const string Create = "UIController/CHARCREATEPanel(Clone)";
	const string Select = "UIController/CHARSELECTPanel(Clone)";
	const string Common = "UIController/COMMONPanel(Clone)/ExceptionLabel";

	// Customizing step of the creation panel: the name typed, then confirm.
	void Confirm(string name)
	{
		Do("type " + Create + "/CharCustomizing/InputUserNickName " + name);
		Do("call " + Create + " CHARCREATEPanelUI.OnClickConfirm");
	}

	void ToCustomizing()
	{
		Do("call " + Create + " CHARCREATEPanelUI.OnClickConfirm");
		// The first confirm leaves the tribe step, so the name input exists only once
		// CharCustomizing shows.
		Until(() => Shown(Create + "/CharCustomizing"));
	}

	// A second character from the list's empty slot 2; the list comes back on it.
	void CreateInSlot2(string name)
	{
		Do("call " + Select + "/Slot2 CharacterBtnUiInfo.OnClickCharacterCreate");
		ToCustomizing();
		Confirm(name);
		// Waiting on the name label as well as the panel keeps the test from going on while the
		// list still shows the earlier character.
		Until(() => Shown(Select) && Text(Select + "/CharNameLabel") == name);
	}

	[Fact]
	public void CreationSendsTheChosenTribeAndRefusesBadNames()
	{
		CreateCharacter("first", "Hero");
		// Another player's game, with the same server.
		Engine.Reset();
		// Points the fresh game at the running server's locator, so the second account reaches the
		// same server, where "Hero" is already taken.
		PlayerPrefs.SetString("LOCATE_IP", "127.0.0.1");
		PlayerPrefs.SetInt("LOCATE_PORT", server.LocatorPort);
		LogIn("second");
		Connect();
		Do("call " + Create + "/SelectTribe TribeSelect.OnClickMAGYOBtn");
		ToCustomizing();
		Confirm("");
		Assert.Equal(Message(84), Text(Common));
		// The first bad-language entry with a leading "a" still fails, so names are refused when
		// they contain a bad word, not only on an exact match.
		Confirm("a" + S03_DATA_OBJECT.Instance.mBADLANGUAGE[0].mBadWords);
		Assert.Equal(Message(91), Text(Common));
		Confirm("Hero");
		Until(() => Text(Common) == Message(93));
		Confirm("Heroine");
		Until(() => Shown(Select));
		// The MAGYO button leads to tribe 3 on the server.
		Assert.Equal(3, server.GetAccount("second").Current.Tribe);
		// Four confirms but only two type-3 entries: the empty and bad-word names were refused at
		// once, while "Hero" and "Heroine" needed an answer from the server.
		Assert.Equal(new[] { 1, 3, 3 }, Received("second"));
	}

	[Fact]
	public void SelectingAnotherCharacterShowsItAndKeepsItsSlot()
	{
		CreateCharacter("chooser", "Alpha");
		// The level is raised on the server only; going back and connecting again reloads the list
		// so slot 1 can show 7.
		server.GetAccount("chooser").Current.Level = 7;
		Do("call " + Select + " CHARSELECTPanelUI.OnClickBackBtn");
		Connect();
		CreateInSlot2("Beta");
		// The new character is the one selected, at level 1.
		Assert.StartsWith("1 ", Text(Select + "/CharLvLabel"));
		Do("call " + Select + "/Slot1 CharacterBtnUiInfo.OnClickCharacterSelect");
		Assert.Equal("Alpha", Text(Select + "/CharNameLabel"));
		Assert.StartsWith("7 ", Text(Select + "/CharLvLabel"));
		// Slot1 is stored as 1 in mAVATAR_SLOT.
		Assert.Equal(1, PlayerPrefs.GetInt("mAVATAR_SLOT"));
		Assert.True(Shown(Select + "/Slot1/CharacterSelectSpr"));
		Assert.False(Shown(Select + "/Slot2/CharacterSelectSpr"));
	}

	[Fact]
	public void DeletingEmptiesTheSlotAndTheLastGoesToCreation()
	{
		CreateCharacter("remover", "Alpha");
		CreateInSlot2("Beta");
		// Deletes the selected character, which is Beta just after its creation.
		Do("call " + Select + " CHARSELECTPanelUI.OnClickDeleteCharacter");
		Until(() => Text(Select + "/Slot2/CharacterNameLabel") == "");
		Assert.Equal(Message(106), Text(Common));
		Assert.Equal("Alpha", Text(Select + "/CharNameLabel"));
		// Slot 2 is index 1 of the account's Characters.
		Assert.Null(server.GetAccount("remover").Characters[1]);
		Do("call " + Select + " CHARSELECTPanelUI.OnClickDeleteCharacter");
		// With no character left, the list gives way to the creation panel.
		Until(() => Shown(Create));
		Assert.Null(server.GetAccount("remover").Characters[0]);
		Assert.Equal(2, Received("remover").Count(t => t == 4));
	}

	[Fact]
	public void LoggingOutReturnsToTheTitleAndLogsInAgain()
	{
		EnterWorld("leaver", "Hong");
		Do("call " + Hud + " UIInGame.OnClickLogOut");
		Until(() => Shown("UIController/LOGINPanel(Clone)/PlatformRoot"));
		Assert.Null(Find(Hud));
		Do("call UIController/LOGINPanel(Clone)/PlatformRoot PlatformLogin.OnClickPlatformLogin");
		Do("type UIController/LOGINPanel(Clone)/AccountRoot/IdInput leaver");
		Do("call UIController/LOGINPanel(Clone)/AccountRoot AccountLogin.OnClickAccountLogin");
		Until(() => Shown("UIController/TITLEPanel(Clone)"));
		Connect();
		Assert.Equal("Hong", Text(Select + "/Slot1/CharacterNameLabel"));
		// One type-1 request for the first login and one for the login after logging out.
		Assert.Equal(2, Received("leaver").Count(t => t == 1));
	}
}
