using System;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// The popups and menu pages: the outlaw toggle, the world map's zone travel, the friends, party,
// ranking, guild and market pages, the HUD's weapon skill list, the coupon input, the common
// message's fading, and the character list's model message.
public class PagesJobsTests : GameTest
{
	const string Popup = "UIController/PopupRoot/UIPopUpCommon(Clone)";
	const string CommonMsg = "UIController/PopUpCommonMsg";
	const string Map = "UIController/UIMap(Clone)";
	/// <summary>
	/// The world map's zone description panel, a child of the map page.
	/// </summary>
	const string Description = Map + "/WorldMapInfo/WorldMapPortalInfo";

	/// <summary>
	/// Opens the main menu from the HUD, calls the named UIMainMenu method, then waits 0.3 seconds
	/// before the page is checked.
	/// </summary>
	void OpenMenuPage(string method)
	{
		Do("call " + Hud + " UIInGame.OpenMainMenu");
		Do("call UIController/MainMenu(Clone) UIMainMenu." + method);
		Do("wait 0.3");
	}

	// A new character whose server state the test has set, then into the zone.
	void Play(string id, Action<Character> state)
	{
		CreateCharacter(id, "Hong");
		// The hook edits the character held by the server after the character list is up and
		// before play is pressed, so entering the zone finds these values.
		state(server.GetAccount(id).Current);
		Do("call UIController/CHARSELECTPanel(Clone) CHARSELECTPanelUI.OnClickPLAYGAME");
		// The same wait as EnterWorld: the HUD shown and the first monster object present, for up
		// to 15 seconds.
		Until(() => Shown(Hud) && Find("MONSTER_OBJECT_001") != null, 15f);
	}

	// From the HUD's minimap to the world map, with the zone's description shown.
	void ShowZoneOnWorldMap(string zone)
	{
		Do("call " + Hud + "/UIMiniMap UIInGameMiniMap.OnClickActiveWorldMap");
		Do("call " + Map + " UIMap.OnClickActiveWorldMap");
		// The zone is appended to the handler name, so "Z002" calls WorldMapPortal.OnClickZ002.
		Do("call " + Map + "/WorldMapInfo WorldMapPortal.OnClick" + zone);
	}

	[Fact]
	public void OutlawPopupsOkAsksTheServerForTheOtherState()
	{
		EnterWorld("rebel", "Hong");
		Do("call " + Hud + " UIInGame.OnClickOutlaw");
		Assert.True(Shown(Popup + "/BtnRoot/OKBtn"));
		Do("call " + Popup + " UIPopUpCommon.OnClickOK");
		// The new state is first seen as the HUD's cow sprite turning red. Only after that is the
		// server's Outlaw field checked, and the popup must be gone.
		Until(() => Find(Hud + "/CowBtn/CowSpr").GetComponent<UISprite>().color == Color.red);
		Assert.Equal(1, server.GetAccount("rebel").Current.Outlaw);
		Assert.Null(Find(Popup));
		Do("call " + Hud + " UIInGame.OnClickOutlaw");
		// A second click, with the state now set on the server, shows the popup with the fixed
		// text for that state.
		Assert.Equal("무림 공적 모드를 해제 합니다", Text(Popup + "/LBCenterMsg"));
	}

	[Fact]
	public void WorldMapTravelsToTheChosenZone()
	{
		EnterWorld("traveller", "Hong");
		// The move cost walks zone 1's portals toward zone 2; with no such portal it would never end.
		Assert.Contains(S03_DATA_OBJECT.Instance.GET_PORTAL_FOR_ZONE(1), p => p.mToZoneIndex == 2 && p.mMinimapIcon == 2);
		ShowZoneOnWorldMap("Z002");
		Assert.Equal(Message(266), Text(Description + "/LBDescTitle"));
		// The move cost is 1500 formatted with "n0", so it reads "1,500" where the culture groups
		// with commas.
		Assert.Equal(1500.ToString("n0"), Text(Description + "/LBMapPointMoveCost"));
		Do("call " + Description + " UIMapDescription.OnClickMoveZone");
		// Travel is complete when the Z002 object exists, the HUD is back, and the minimap name
		// equals the same message as the description's title.
		Until(() => Find("Z002") != null && Shown(Hud) && Text(Hud + "/UIMiniMap/MapName") == Message(266), 15f);
		Assert.Equal(2, server.GetAccount("traveller").Current.Zone);
		// The Z001 object must be gone after the move, not kept beside the new zone.
		Assert.Null(Find("Z001"));
	}

	[Fact]
	public void AMessageFadesAway()
	{
		EnterWorld("reader", "Hong");
		ShowZoneOnWorldMap("Z001");
		Do("call " + Description + " UIMapDescription.OnClickMoveZone");
		// Moving to the zone the player is already in puts this fixed text, leading space
		// included, in the common message popup.
		Assert.Equal(" 현재 있는 장소로는 이동할 수 없습니다.", Text(CommonMsg + "/LBMsg"));
		Assert.True(Shown(CommonMsg));
		// The popup hides itself within five seconds, with no command sent.
		Until(() => !Shown(CommonMsg), 5f);
	}

	[Fact]
	public void FriendsPageListsTheFriendsAndRemovesTheSelectedOne()
	{
		const string Friends = "UIController/UIFriends(Clone)";
		Play("pal", c =>
		{
			c.Friends[0] = "Buddy";
			c.Friends[1] = "Chum";
		});
		OpenMenuPage("OpenFriendListPage");
		// The count label is a message followed by the two filled friend slots out of 30.
		Assert.Equal(Message(115) + " 2/30", Text(Friends + "/CurrFriendCntLabel"));
		Assert.Equal("Buddy", Text(Friends + "/scrollView/ListView/0/LBName"));
		Assert.Equal("Chum", Text(Friends + "/scrollView/ListView/1/LBName"));
		Do("call " + Friends + "/scrollView/ListView/1 UIParty_Friends_Item.OnClickSelectItem");
		Do("call " + Friends + " UIFriends.OnClickRemoveFriends");
		// Removing the selected second entry clears Friends[1] on the server, while Friends[0]
		// must keep "Buddy", so only the selected friend goes.
		Until(() => server.GetAccount("pal").Current.Friends[1] == null);
		Until(() => Text(CommonMsg + "/LBMsg") == Message(502));
		Assert.Equal("Buddy", server.GetAccount("pal").Current.Friends[0]);
	}

	[Fact]
	public void PartyPageAndTheHudsPartySettingsStayOnTheClient()
	{
		const string Settings = "UIController/UIPartyDefaultPopup(Clone)";
		EnterWorld("leader", "Hong");
		// The number of messages the server has received so far. The party steps below must add
		// none.
		int sent = Received("leader").Length;
		OpenMenuPage("OpenPartyPage");
		Assert.Equal(Message(116) + " 3/5", Text("UIController/UIParty(Clone)/CurrPartyCntLabel"));
		Do("call " + Hud + "/PartyMatchingMenu UIPartyMatching.OnClickPartyCreate");
		Assert.Equal(Message(437), Text(Settings + "/TitleLabel"));
		Assert.True(Shown(Settings + "/ContentsRoot/PartyMemeberCntBtns/CheckSpr"));
		Do("call " + Settings + " UIPartyDefault.OnClickPartyMember4");
		GameObject[] counts = Find(Settings).GetComponent<UIPartyDefault>().PartyMemeberCntBtns;
		// Each count button's second child is its check mark. After OnClickPartyMember4, only the
		// third of the four buttons shows its mark.
		Assert.Equal(new[] { false, false, true, false }, counts.Select(b => b.transform.GetChild(1).gameObject.activeSelf));
		Do("call " + Settings + " UIPartyDefault.OnClickPartyCreate");
		Assert.False(Shown(Settings));
		Do("wait 0.3");
		// After 0.3 seconds the received count is unchanged, so creating the party sent nothing to
		// the server.
		Assert.Equal(sent, Received("leader").Length);
	}

	[Fact]
	public void MainMenuOpensTheRankingGuildAndMarketPages()
	{
		EnterWorld("browser", "Hong");
		foreach (string page in new[] { "Ranking", "Guild", "Market" })
		{
			OpenMenuPage("Open" + page + "Page");
			Assert.True(Shown("UIController/UI" + page + "(Clone)"));
			// Each page hides the HUD while open. SetMenuClose must hide the page again before the
			// next one is opened.
			Assert.False(Shown(Hud));
			Do("call UIController/MainMenu(Clone) UIMainMenu.SetMenuClose");
			Assert.False(Shown("UIController/UI" + page + "(Clone)"));
		}
	}

	[Fact]
	public void HoldingAHudSkillButtonListsTheWeaponSkillsToPutThere()
	{
		const string Button = Hud + "/UISkillBtns/SkillHotBtn";
		const string List = Hud + "/UISkillBtns/WeaponSkillLists/ScrollView";
		Play("holder", c =>
		{
			// Each Skills row holds a skill number and a level: rows 3 and 4 give skills 8 and 9
			// at level 1, and hotkey 0 starts on skill 8.
			c.Skills[3, 0] = 8;
			c.Skills[3, 1] = 1;
			c.Skills[4, 0] = 9;
			c.Skills[4, 1] = 1;
			c.SkillHotkeys[0] = 8;
		});
		Do("call " + Button + " UISkillHotBtn.OnPressed");
		Until(() => Shown(List));
		Do("call " + Button + " UISkillHotBtn.OnReleased");
		// Row 1 is listed and row 2 is not. Selecting row 1 must set hotkey 0 to skill 9 on the
		// server.
		Assert.True(Shown(List + "/1"));
		Assert.False(Shown(List + "/2"));
		Do("call " + List + "/1 UIWeaponSkillItem.OnSelectCurrSkill");
		Until(() => server.GetAccount("holder").Current.SkillHotkeys[0] == 9);
		// The expected icon is derived through the data tables: skill 9 to its 2D data number,
		// then to an icon index, then to a sprite name.
		string icon = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(9)));
		Until(() => Find(Button + "/SkillSpr").GetComponent<UISprite>().spriteName == icon);
	}

	[Fact]
	public void CouponConfirmReadsTheTypedCodeAndSendsNothing()
	{
		const string Account = "UIController/UIOption(Clone)/AccountOptionSetting";
		EnterWorld("collector", "Hong");
		int sent = Received("collector").Length;
		OpenMenuPage("OpenSystemOptionPage");
		// The argument 3 selects which contents ActiveUIObjContentsOnlyOne shows, after which the
		// coupon input under AccountOptionSetting is typed into.
		Do("call UIController/UIOption(Clone) UIOption.ActiveUIObjContentsOnlyOne 3");
		Do("type " + Account + "/CupponInput GIFT-2024");
		TextWriter error = Console.Error;
		StringWriter log = new StringWriter();
		// Standard error is swapped for a StringWriter and restored in finally, so a failing call
		// can't leave the console redirected for later tests.
		Console.SetError(log);
		try
		{
			Do("call " + Account + " AccountOptionSetting.OnClickCupponInputConfirm");
			Do("wait 0.3");
		}
		finally
		{
			Console.SetError(error);
		}
		// The typed code must appear in the error log after a fixed prefix, and the server's
		// received count must be unchanged.
		Assert.Contains("!!!!!GIFT-2024", log.ToString());
		Assert.Equal(sent, Received("collector").Length);
	}

	[Fact]
	public void CharacterListShowsNoModelMessageForACharacterWithoutACape()
	{
		CreateCharacter("plain", "Hong");
		// The common message label must not hold the model failure text once the character list
		// has opened.
		Assert.NotEqual("모델 로딩 실패 ", Text(CommonMsg + "/LBMsg"));
		// The login scene's empty message fades out on its own as well.
		Until(() => !Shown(CommonMsg), 5f);
	}
}
