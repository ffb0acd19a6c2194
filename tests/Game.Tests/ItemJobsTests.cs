using System;
using GameServer;
using Xunit;

// Item jobs: enhance, level-up and melt on the character page, unequipping, the HUD's second weapon and
// potion hotkeys, the silver shop's tabs, dropping silver, the pet.
public class ItemJobsTests : GameTest
{
	const string Shop = "UIController/UIShop(Clone)";
	const string ShopList = Shop + "/Obj_SilverShop/SelectItemSubData";
	const string Page = "UIController/UICharacter_new(Clone)";
	const string Equipment = Page + "/UIEquiment_new";
	const string Inventory = "UIController/UIInven(Clone)";
	/// <summary>
	/// A suffix joined to either the enhance or the melt panel's path; both panels share this
	/// result label.
	/// </summary>
	const string Result = "/EnhanceResult/LBLarge_Value_2";

	/// <summary>
	/// Asserts check what the server holds, not what the client shows, so a passing test means the
	/// request really went through.
	/// </summary>
	Character Server(string id)
	{
		return server.GetAccount(id).Current;
	}

	// The silver shop from the HUD, once its list has come.
	void OpenShop()
	{
		Do("call " + Hud + " UIInGame.OnClickShortCutShopMenu");
		Until(() => Find(ShopList + "/ScrollView/ListView/0") != null);
		Do("call " + Shop + " UIShop.OnClickSilverShop");
	}

	// Buys one of the row on a silver shop tab (and sub tab), as the player does from the HUD, then
	// closes the menu.
	void Buy(string id, string tab, int row, string subTab = null)
	{
		// Read before buying: the server's silver dropping below this is how the purchase is known
		// to be done. An item that cost nothing would never lower it and would time the wait out.
		int silver = Server(id).Silver;
		OpenShop();
		Do("call " + Shop + " UIShop." + tab);
		if (subTab != null)
		{
			Do("call " + ShopList + "/" + subTab + " UIShopSubTab.OnClickSubMenuTab");
		}
		// The short wait lets the chosen tab fill its list before a row is picked; without it the
		// row path may not exist yet.
		Do("wait 0.3");
		Do("call " + ShopList + "/ScrollView/ListView/" + row + " UIShopSilverItem.OnClickShopItem");
		Do("call " + Shop + "/Obj_SilverShop/uiShopSellInfo UIShop_SellInfo.OnClickBuyItem");
		Do("call " + Shop + "/CalculaterInfo UIInven_Calculater.OnClickConfirm");
		Until(() => Server(id).Silver < silver);
		Do("wait 0.3");
		// Closing through the top menu and waiting for the HUD leaves the next helper's HUD calls
		// something to act on.
		Do("call UIController/TopMenu(Clone) UITopMenu.OnClickExitBtn");
		Until(() => Shown(Hud));
	}

	// The character page on one of its item tabs (1 weapons, 2 armour), with a row selected.
	void SelectOnCharacterPage(int tab, int row)
	{
		Do("call " + Hud + " UIInGame.OnClickShortCutCharacterMenu");
		Until(() => Shown(Equipment));
		// The tab button's path is passed as the handler's argument, so the tab number picks the
		// button by name.
		Do("call " + Equipment + " UIEquiment_new.OnClickInvenTypeButton " + Equipment + "/InvenTypeButton" + tab);
		Do("wait 0.3");
		Do("call " + Equipment + "/ItemScrollView/ListView/" + row + " UIInvenItem.OnSelectItem");
	}

	[Fact]
	public void EnhancingWithAWhetstoneRaisesTheImproveAndUsingItUpHidesTheButton()
	{
		EnterWorld("smith", "Hong");
		// Row 8 of this tab is the whetstone; the icon and item 1019 checked below are the same
		// item.
		Buy("smith", "OnClickShopEtc", 8);
		// Read after the purchase, so the difference below is the enhance cost alone.
		int silver = Server("smith").Silver;
		// Weapons tab, row 0: the item checked later in server inventory slot 0.
		SelectOnCharacterPage(1, 0);
		Do("call " + Equipment + "/equipmentItemInfo UIEquipmentInfo_new.OnClickBtn_Ehance");
		Do("call " + Equipment + "/EnhanceInfo/ScrollView_Material/ListView/0 UIInvenItem.OnSelectItem");
		Assert.Equal("002_01019.IMG", Find(Equipment + "/EnhanceInfo/MaterialIcon").GetComponent<UISprite>().spriteName);
		Do("call " + Equipment + "/EnhanceInfo UIChar_Enhance.OnClickEnchanceBtn");
		Until(() => Server("smith").Silver == silver - Ids.EnhanceCost);
		Until(() => Shown(Equipment + "/EnhanceInfo" + Result));
		// The label wraps the multiplier in its own markup; the value between must equal
		// UtilitySetting.EHANCE_MULTIPLE_VALUE.
		Assert.Equal("[FFF392FF]" + UtilitySetting.EHANCE_MULTIPLE_VALUE + "[-]", Text(Equipment + "/EnhanceInfo" + Result));
		Assert.Equal(1, Server("smith").Inventory[0].Improve);
		// The material is consumed on the server, not only removed from the panel.
		Assert.DoesNotContain(Server("smith").Inventory, item => item?.Index == 1019);
		// The whetstone is used up, so the button hides until another material is picked.
		Until(() => !Shown(Equipment + "/EnhanceInfo/EnhanceButton"));
	}

	[Fact]
	public void LevelingUpWithRedJadeTurnsTheSwordIntoItsNextGrade()
	{
		EnterWorld("leveler", "Hong");
		// Row 11 of the same tab is the red jade (Ids.LevelUpStone).
		Buy("leveler", "OnClickShopEtc", 11);
		SelectOnCharacterPage(1, 0);
		Do("call " + Equipment + "/equipmentItemInfo UIEquipmentInfo_new.OnClickBtn_Upward");
		Do("call " + Equipment + "/UpwardInfo/ScrollView_Material/ListView/0 UIInvenItem.OnSelectItem");
		Do("call " + Equipment + "/UpwardInfo UIChar_Upward.OnClickUpGrade");
		// Slot 0 must now hold the index the item data gives as the next grade of item 1; the
		// label must then show item 9's name.
		Until(() => Server("leveler").Inventory[0].Index == S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(1));
		Until(() => Text(Equipment + "/UpwardInfo/EnhanceResult/LBText_Large_Text") == S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(9));
		Assert.DoesNotContain(Server("leveler").Inventory, item => item?.Index == Ids.LevelUpStone);
		Until(() => !Shown(Equipment + "/UpwardInfo/EnhanceButton"));
	}

	[Fact]
	public void MeltingTheHoodIntoTheRobeRaisesItsMeltAndChargesSilver()
	{
		EnterWorld("melter", "Hong");
		// Equipment tab, sub tab 1, row 0: the hood, item 10 in the checks below.
		Buy("melter", "OnClickShopEquipment", 0, "SubMenuItem1");
		int silver = Server("melter").Silver;
		// Armour tab row 1 is the robe that is melted into; the hood then shows as row 0 of the
		// material list.
		SelectOnCharacterPage(2, 1);
		Do("call " + Equipment + "/equipmentItemInfo UIEquipmentInfo_new.OnCLickBtn_Smelt");
		Do("call " + Equipment + "/MeltInfo/ScrollView_Material/ListView/0 UIInvenItem.OnSelectItem");
		Do("call " + Equipment + "/MeltInfo UIChar_Melt.OnClickEnchanceBtn");
		Until(() => Server("melter").Silver == silver - Ids.MeltCost);
		// A first melt takes the level from 0 to 1, shown in the same markup as the enhance
		// result.
		Until(() => Text(Equipment + "/MeltInfo" + Result) == "[FFF392FF]1[-]");
		Assert.Equal(1, Server("melter").Inventory[1].Melt);
		Assert.DoesNotContain(Server("melter").Inventory, item => item?.Index == 10);
		Until(() => !Shown(Equipment + "/MeltInfo/EnhanceButton"));
		// The top menu's silver catches up only after the server's, hence its own wait.
		Until(() => Text(Money) == (silver - Ids.MeltCost).ToString("N0"));
	}

	[Fact]
	public void UnequippingTheHoodPutsItBackInTheInventory()
	{
		EnterWorld("bareheaded", "Hong");
		Buy("bareheaded", "OnClickShopEquipment", 0, "SubMenuItem1");
		// On the armour tab the hood is row 0, since nothing else there sits before it.
		SelectOnCharacterPage(2, 0);
		Assert.True(Shown(Equipment + "/NormalEquipButton"));
		// The same equip handler serves armour as weapons; the slot comes from the item.
		Do("call " + Equipment + " UIEquiment_new.OnClickEquipMainWeapon");
		// The null-conditional keeps the poll from throwing while the slot is still empty.
		Until(() => Server("bareheaded").Equipment[UtilitySetting.GetItemEquipmentSlotIndex(10)]?.Index == 10);
		Do("wait 0.3");
		// Selecting the equipped slot by index is what fills the info panel the unequip button
		// belongs to.
		Do("call " + Page + " UICharacterPanel.SetSelectEquipSlot " + UtilitySetting.GetItemEquipmentSlotIndex(10));
		Assert.Equal(S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(10), Text(Equipment + "/equipmentItemInfo/ItemNameLabel"));
		Do("call " + Equipment + "/equipmentItemInfo UIEquipmentInfo_new.OnClickUnEquip");
		Until(() => Server("bareheaded").Equipment[UtilitySetting.GetItemEquipmentSlotIndex(10)] == null);
		Assert.Contains(Server("bareheaded").Inventory, item => item?.Index == 10);
		Until(() => Text("UIController/PopUpCommonMsg/LBMsg") == Message(392));
		// The server must also have logged a request of type 24 from this account.
		Assert.Contains(24, Received("bareheaded"));
	}

	[Fact]
	public void TheHudSwapsTheWeaponWithTheSecondWeapon()
	{
		EnterWorld("swapper", "Hong");
		// Weapon tab row 1: a second weapon to pair with the starting one.
		Buy("swapper", "OnClickShopWeapon", 1);
		SelectOnCharacterPage(1, 0);
		Do("call " + Equipment + " UIEquiment_new.OnClickEquipMainWeapon");
		Until(() => Server("swapper").Equipment[Ids.WeaponSlot] != null);
		Do("wait 0.3");
		// Row 0 of the refreshed list is selected again; that item must then offer the sub-weapon
		// button.
		Do("call " + Equipment + "/ItemScrollView/ListView/0 UIInvenItem.OnSelectItem");
		Assert.True(Shown(Equipment + "/SubEquipButton"));
		Do("call " + Equipment + " UIEquiment_new.OnClickEquipSubWeapon");
		Until(() => Server("swapper").Equipment[Ids.SecondWeaponSlot] != null);
		Do("call UIController/TopMenu(Clone) UITopMenu.OnClickExitBtn");
		Until(() => Shown(Hud));
		string icon = Hud + "/UIUseItem/uiSecondaryWeaponSet/itemIconSpr";
		// Both indices are read before the swap, so the asserts below prove they traded places.
		int main = Server("swapper").Equipment[Ids.WeaponSlot].Index;
		int second = Server("swapper").Equipment[Ids.SecondWeaponSlot].Index;
		// The HUD icon shows the second weapon's sprite before the swap and the former main
		// weapon's after it.
		Until(() => Find(icon).GetComponent<UISprite>().spriteName == UtilitySetting.GET_ITEM_2DSPR_NAME(second));
		Do("call " + Hud + "/UIUseItem/uiSecondaryWeaponSet UISecondaryWeaponSet.OnClickSecondaryWeaponSet");
		Until(() => Server("swapper").Equipment[Ids.WeaponSlot].Index == second);
		Assert.Equal(main, Server("swapper").Equipment[Ids.SecondWeaponSlot].Index);
		Until(() => Find(icon).GetComponent<UISprite>().spriteName == UtilitySetting.GET_ITEM_2DSPR_NAME(main));
	}

	[Fact]
	public void APotionHotkeyIsSetFromTheHudsPotionPanel()
	{
		EnterWorld("drinker", "Hong");
		// Potion tab row 1: one of item 23, the potion the hotkey and its sprite are checked
		// against.
		Buy("drinker", "OnClickShopPotion", 1);
		string button = Hud + "/UIUseItem/ItemHotkeyBtns";
		Do("call " + button + " UIItemHotBtn.OnPressedButton");
		Until(() => Shown(button + "/PotionOption"));
		Assert.Equal("1", Text(button + "/PotionOption/ArrPotion/Label_PotionAmount"));
		Do("call " + button + "/PotionOption UIIngamePotionOption.OnClickPotion_Small");
		// Slot 0 of the server's hotkeys now holds that potion's index.
		Until(() => Server("drinker").ItemHotkeys[0] == 23);
		Until(() => Shown(button + "/PotionOption/ArrPotion/Sp_PotionSelect"));
		Until(() => Find(button + "/ItemSpr").GetComponent<UISprite>().spriteName == "002_00023.IMG");
		Assert.Equal("1", Text(button + "/ItemCntLabel"));
	}

	[Fact]
	public void TheShopsTabsListTheirOwnKinds()
	{
		EnterWorld("browser", "Hong");
		OpenShop();
		// With no tab picked yet, the heading shows the shop's default message.
		Assert.Equal(Message(UtilitySetting.TEXT_MAX_MESSAGE_121), Text(Shop + "/SelectMenuTabLabel"));
		Do("call " + Shop + " UIShop.OnClickShopEquipment");
		Do("wait 0.3");
		Assert.Equal(Message(131), Text(ShopList + "/SubMenuItem0/SubTabNameLabel"));
		// Each equipment row's name is the item's name followed by message 176 in parentheses; the
		// weapon tab below lists item 1 the same way.
		Assert.Equal(S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(2) + "(" + Message(176) + ")", Text(ShopList + "/ScrollView/ListView/0/LBName"));
		Do("call " + Shop + " UIShop.OnClickShopWeapon");
		Do("wait 0.3");
		Assert.Equal(Message(181), Text(ShopList + "/SubMenuItem0/SubTabNameLabel"));
		Assert.Equal(S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(1) + "(" + Message(176) + ")", Text(ShopList + "/ScrollView/ListView/0/LBName"));
		// The other tab lists the materials the server sends as its type, and its sub tab lights up.
		Do("call " + Shop + " UIShop.OnClickShopEtc");
		Do("call " + ShopList + "/SubMenuItem0 UIShopSubTab.OnClickSubMenuTab");
		Do("wait 0.3");
		Assert.True(Shown(ShopList + "/SelectSubMenuTabSpr"));
		// Row 8 of the materials tab shows the whetstone, the row Buy takes for enhancing.
		Assert.Equal("002_01019.IMG", Find(ShopList + "/ScrollView/ListView/8/USIcon").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void DroppingSilverFromTheCharacterPageTakesItFromTheCharacter()
	{
		EnterWorld("spender", "Hong");
		int silver = Server("spender").Silver;
		SelectOnCharacterPage(1, 0);
		Do("call " + Equipment + " UIEquiment_new.OnClickSellButton");
		Do("call " + Equipment + "/ItemThrowAwayInfo UIInven_ItemThrowAway.OnClickThrowAwaySilver");
		Assert.True(Shown(Equipment + "/CalculaterInfo"));
		// Clear empties the calculator, then the digits build 5, 50, 500 before Confirm sends it.
		Do("call " + Equipment + "/CalculaterInfo UIInven_Calculater.OnClickClear");
		Do("call " + Equipment + "/CalculaterInfo UIInven_Calculater.OnClick_No5");
		Do("call " + Equipment + "/CalculaterInfo UIInven_Calculater.OnClick_No0");
		Do("call " + Equipment + "/CalculaterInfo UIInven_Calculater.OnClick_No0");
		Do("call " + Equipment + "/CalculaterInfo UIInven_Calculater.OnClickConfirm");
		Until(() => Server("spender").Silver == silver - 500);
		Until(() => Text("UIController/PopUpCommonMsg/LBMsg") == Message(397));
		Until(() => Text(Money) == (silver - 500).ToString("N0"));
	}

	[Fact]
	public void AnEquippedPetFollowsThePlayerAndGainsTheOwnersExperience()
	{
		EnterWorld("tamer", "Hong");
		// Row 12 buys the pet, item 1002.
		Buy("tamer", "OnClickShopEtc", 12);
		Do("call " + Hud + " UIInGame.OnClickShortCutInvenMenu");
		Until(() => Shown(Inventory));
		Do("wait 0.3");
		// The pet's server inventory slot is used as its list row.
		int slot = Array.FindIndex(Server("tamer").Inventory, item => item?.Index == 1002);
		Do("call " + Inventory + "/PackUp/ScrollView/ListView/" + slot + " UIInvenItem.OnSelectItem");
		Do("call " + Inventory + "/PackUp/CurrSelectItemInfo UIEquipmentInfo.OnClickBtn_3");
		Until(() => Server("tamer").Equipment[Ids.PetSlot]?.Index == 1002);
		PlayerActor player = InGameManager.Instance.Players[0];
		// The pet actor is created under the player's object, and its owner must be that player.
		Until(() => player.GetComponentInChildren<PetActor>() != null);
		Assert.Same(player, player.GetComponentInChildren<PetActor>().mOwner);
		Do("call UIController/TopMenu(Clone) UITopMenu.OnClickExitBtn");
		// Attacks are repeated until a kill gives the character experience; 20 s allows for
		// reaching a monster.
		Until(() =>
		{
			Do("call " + Hud + " UIInGame.OnClickNormalATTACK");
			return Server("tamer").Experience > 0;
		}, 20f);
		// The pet receives the same experience the kill gave, recorded on its equipment slot.
		Assert.Equal(Ids.MonsterExp, Server("tamer").Equipment[Ids.PetSlot].Experience);
		// The client's copy of the pet slot updates separately from the server, so it gets its own
		// wait.
		Until(() => player.AvatarInfo.mEquipInfo[Ids.PetSlot].mExperience == Ids.MonsterExp);
		// The pet slot's info shows its growth: 30 of item 1002's 40,000,000 rounds up to 0.01%.
		Do("call " + Hud + " UIInGame.OnClickShortCutCharacterMenu");
		Until(() => Shown(Equipment));
		Do("call " + Page + " UICharacterPanel.SetSelectEquipSlot " + Ids.PetSlot);
		Assert.Equal("0.01%", Text(Equipment + "/equipmentItemInfo/ItemExpLabel"));
	}

	[Fact]
	public void TheInventorysLevelUpTabListsTheRedJade()
	{
		EnterWorld("keeper", "Hong");
		Buy("keeper", "OnClickShopEtc", 11);
		Do("call " + Hud + " UIInGame.OnClickShortCutInvenMenu");
		Until(() => Shown(Inventory));
		Do("wait 0.3");
		// The inventory's tabs are exclusive: opening one hides the panel of the one before, as
		// the next asserts check pairwise.
		Do("call " + Inventory + " UIInven.OnClickEnhance");
		Assert.True(Shown(Inventory + "/Enhance"));
		Do("call " + Inventory + " UIInven.OnClickUpWard");
		Assert.False(Shown(Inventory + "/Enhance"));
		// The level-up tab's first material is the red jade bought from row 11.
		Assert.Equal("002_01025.IMG", Find(Inventory + "/Upward/ScrollView_Material/ListView/0/Icon").GetComponent<UISprite>().spriteName);
		Do("call " + Inventory + " UIInven.OnClickDownWard");
		Assert.True(Shown(Inventory + "/Downward"));
		Assert.False(Shown(Inventory + "/Upward"));
	}
}
