using System.Linq;
using GameServer;
using Xunit;

// A character's progress: equipment, stat and skill points, selling, the first quest.
public class ProgressJobsTests : GameTest
{
	const string Page = "UIController/UICharacter_new(Clone)";
	const string Equipment = Page + "/UIEquiment_new";
	const string Quest = Hud + "/LeftTopMenu/questInfo";

	Character Server(string id)
	{
		return server.GetAccount(id).Current;
	}

	// The character page with its weapons tab open.
	void OpenWeapons()
	{
		Do("call " + Hud + " UIInGame.OnClickShortCutCharacterMenu");
		Do("wait 0.3");
		// The tab button's own path follows the method name as its argument, so the handler
		// receives the button for the weapons tab.
		Do("call " + Equipment + " UIEquiment_new.OnClickInvenTypeButton " + Equipment + "/InvenTypeButton1");
		Do("wait 0.3");
	}

	/// <summary>
	/// A whole "call" command for the first row of the weapon list, used after OpenWeapons.
	/// </summary>
	const string FirstWeapon = Equipment + "/ItemScrollView/ListView/0 UIInvenItem.OnSelectItem";

	[Fact]
	public void EquippingTheWeaponPutsItInTheSlotAndRaisesAttack()
	{
		EnterWorld("wielder", "Hong");
		// The character page is opened only once UtilitySetting reports the idle animation.
		Until(() => UtilitySetting.isCheckAnimationIdle());
		OpenWeapons();
		string attack = Text(Equipment + "/StatMinimum/LBAttackValue");
		Do("call " + FirstWeapon);
		Do("call " + Equipment + "/equipmentItemInfo UIEquipmentInfo_new.OnClickBtn_Use");
		// The slot comes from GetItemEquipmentSlotIndex for item 1. The ?. keeps the check false
		// while that slot is still empty.
		Until(() => Server("wielder").Equipment[UtilitySetting.GetItemEquipmentSlotIndex(1)]?.Index == 1);
		Until(() => Text(Equipment + "/StatMinimum/LBAttackValue") == "30");
		// Attack reads 10 before equipping and 30 after, and the weapon must leave inventory slot
		// 0.
		Assert.Equal("10", attack);
		Assert.Null(Server("wielder").Inventory[0]);
	}

	[Fact]
	public void SavingStatPointsRaisesStrength()
	{
		EnterWorld("strong", "Hong");
		Do("call " + Hud + " UIInGame.OpenMainMenu");
		Do("call UIController/MainMenu(Clone) UIMainMenu.OpenCharacterPage");
		Do("wait 0.3");
		Do("call " + Page + " UICharacterPanel.OnClickStatMenu");
		Do("call " + Page + "/UIStat UIStat.OnClickUP_STRENGTH_STAT_POINT");
		Do("call " + Page + "/UIStat UIStat.OnClickUP_STRENGTH_STAT_POINT");
		Do("call " + Page + "/UIStat UIStat.OnClickSaveStatPoint");
		// Two clicks add two points to strength and the save sends them. Strength reaches 2 with 3
		// stat points left, so the character started with 5.
		Until(() => Server("strong").Strength == 2);
		Assert.Equal(3, Server("strong").StatPoint);
		// The stat point label must follow the server's count once the save's reply is handled.
		Until(() => Text(Page + "/UIStat/LBStatPoint") == "3");
		Assert.Equal("2", Text(Page + "/UIStat/LBStregh"));
	}

	[Fact]
	public void LearningASkillSpendsASkillPoint()
	{
		EnterWorld("scholar", "Hong");
		Do("call " + Hud + " UIInGame.OnClickShortCutCharacterMenu");
		Do("wait 0.3");
		Do("call " + Page + " UICharacterPanel.OnClickSkillMenu");
		Do("wait 0.3");
		string item = Page + "/UISkill/ScrollView/ListView/3";
		string before = Text(item + "/SkillLevel");
		Do("call " + item + " UISkillItem_New.OnClickSelectSkillItem");
		Do("call " + item + " UISkillItem_New.OnClickLearnCurrSelectSkill");
		// The wait ends when the server's SkillPoint reads 4.
		Until(() => Server("scholar").SkillPoint == 4);
		Character c = Server("scholar");
		Assert.Equal(S03_DATA_OBJECT.Instance.GET_NAME_WITH_SKILL_DATA(8), Text(item + "/SkillName"));
		// All 100 Skills rows are scanned for skill 8 at level 1, because the learned skill may
		// land in any row.
		Assert.Contains(Enumerable.Range(0, 100), i => c.Skills[i, 0] == 8 && c.Skills[i, 1] == 1);
		// The level label wraps the level number in inline color markup.
		Until(() => Text(item + "/SkillLevel") == "Lv. [84d8fe]1[-]");
		Assert.NotEqual(before, Text(item + "/SkillLevel"));
	}

	[Fact]
	public void SellingTheWeaponPaysItsSellCost()
	{
		EnterWorld("seller", "Hong");
		int silver = Server("seller").Silver;
		OpenWeapons();
		Do("call " + FirstWeapon);
		Do("call " + Equipment + " UIEquiment_new.OnClickSellButton");
		Do("call " + Equipment + "/ItemThrowAwayInfo UIInven_ItemThrowAway.OnClickSellItem");
		int cost = S03_DATA_OBJECT.Instance.GET_SELL_COST_WITH_ITEM_DATA(1);
		// Silver rises by item 1's sell cost from the item data, and inventory slot 0 empties.
		Until(() => Server("seller").Silver == silver + cost);
		Assert.Null(Server("seller").Inventory[0]);
		Until(() => Text(Money) == (silver + cost).ToString("N0"));
	}

	// The inventory page sells too, with the character page never opened: the reply is taken (no network error).
	[Fact]
	public void SellingFromTheInventoryPagePaysAndTheGameGoesOn()
	{
		EnterWorld("pedlar", "Hong");
		int silver = Server("pedlar").Silver;
		string inventory = "UIController/UIInven(Clone)";
		Do("call " + Hud + " UIInGame.OnClickShortCutInvenMenu");
		Do("call " + inventory + "/PackUp UIInven_PackUp.OnClickThrowAway");
		Do("call " + inventory + "/PackUp/ScrollView/ListView/2 UIInvenItem.OnSelectItem");
		// The calculator is cleared, set to 4 and confirmed, so the sale covers four of the
		// potions in slot 2.
		foreach (string key in new[] { "OnClickClear", "OnClick_No4", "OnClickConfirm" })
		{
			Do("call " + inventory + "/CalculaterInfo UIInven_Calculater." + key);
		}
		Do("call " + inventory + "/PackUp/ItemThrowAwayInfo UIInven_ItemThrowAway.OnClickSellItem");
		// Four potions are sold: the label shows silver plus four times the potion's sell cost,
		// and slot 2 keeps 6, so it held 10.
		int cost = 4 * S03_DATA_OBJECT.Instance.GET_SELL_COST_WITH_ITEM_DATA(Ids.LifePotion);
		Until(() => Text(Money) == (silver + cost).ToString("N0"));
		Assert.Equal(Message(394), Text("UIController/PopUpCommonMsg/LBMsg"));
		Assert.Equal(6, Server("pedlar").Inventory[2].Count);
	}

	[Fact]
	public void AQuestHandedInEarlyIsRefusedThenHuntedAndHandedInForItsRewardAndTheNextQuest()
	{
		CreateCharacter("hunter", "Hong");
		Character hunter = Server("hunter");
		// Strong enough to fell each wolf with one blow, before it fights back.
		hunter.Strength = 110;
		Do("call UIController/CHARSELECTPanel(Clone) CHARSELECTPanelUI.OnClickPLAYGAME");
		Until(() => Shown(Hud) && Find("MONSTER_OBJECT_001") != null, 15f);
		S03_DATA_OBJECT data = S03_DATA_OBJECT.Instance;
		Assert.Equal(data.GET_SUBJECT_WITH_QUEST_DATA(1), Text(Quest + "/TitleLabel"));
		Do("call " + Quest + " UIQuestInfo.SetActiveDetaileInfo true");
		Assert.True(Shown(Quest + "/AcceptingBtnObj"));
		Do("call " + Quest + " UIQuestInfo.OnClickQuestAccepting");
		int[] q = hunter.Quest;
		// Accepting moves the quest state off READY. The description then ends with the hunt
		// count, 0 of 3.
		Until(() => q[(int)AVATAR_QUEST_STATE.QUEST_STATE] != (int)AVATAR_QUEST_STATE.QUEST_STATE_READY);
		Until(() => Text(Quest + "/DescriptionLabel").EndsWith("(0/3)"));
		int silver = hunter.Silver;
		// Handed in with no wolf hunted: refused with the item failure code, nothing given.
		Do("call " + Quest + " UIQuestInfo.OnClickCompleteQuest");
		Until(() => Text("UIController/PopUpCommonMsg/LBMsg") == Message(456));
		// The refusal leaves the quest accepted and the silver unchanged.
		Assert.NotEqual((int)AVATAR_QUEST_STATE.QUEST_STATE_READY, q[(int)AVATAR_QUEST_STATE.QUEST_STATE]);
		Assert.Equal(silver, hunter.Silver);
		// Normal attacks are sent at most 100 times, 0.2 seconds apart, stopping once the server's
		// success condition value reaches 3.
		for (int i = 0; i < 100 && q[(int)AVATAR_QUEST_STATE.QUEST_SUCCESS_CONDITION_VALUE] < 3; i++)
		{
			Do("call " + Hud + " UIInGame.OnClickNormalATTACK");
			Do("wait 0.2");
		}
		Until(() => Text(Quest + "/DescriptionLabel").EndsWith("(3/3)"));
		Do("call " + Quest + " UIQuestInfo.SetActiveDetaileInfo true");
		Assert.True(Shown(Quest + "/CompleteBtnObj"));
		Do("call " + Quest + " UIQuestInfo.OnClickCompleteQuest");
		Until(() => Text("UIController/PopUpCommonMsg/LBMsg") == Message(455));
		// A successful hand-in puts the state back to READY.
		Assert.Equal((int)AVATAR_QUEST_STATE.QUEST_STATE_READY, q[(int)AVATAR_QUEST_STATE.QUEST_STATE]);
		// QUEST_INFO 1's reward: 100 experience (with the hunt's 90, level 2 and 90 over), 50 silver, a life potion.
		Assert.Equal(1, q[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX]);
		Assert.Equal(silver + data.GET_REWARD_2_WITH_QUEST_DATA(1, 2), hunter.Silver);
		Assert.Equal(2, hunter.Level);
		Assert.Equal(90, hunter.Experience);
		// Inventory slot 2 reaching 11 is a new character's 10 potions plus the reward's one.
		Assert.Equal(11, hunter.Inventory[2].Count);
		// The panel moves on to the tribe's next quest.
		Assert.Equal(data.GET_SUBJECT_WITH_QUEST_DATA(2), Text(Quest + "/TitleLabel"));
		Assert.Equal(data.GET_CALL_SPEECH_WITH_QUEST_DATA(2, 1), Text(Quest + "/DescriptionLabel"));
	}
}
