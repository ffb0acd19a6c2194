using Xunit;

// The menus a player opens from the HUD: inventory, shop.
public class MenuJobsTests : GameTest
{
	[Fact]
	public void InventoryListsTheItemsTheServerSent()
	{
		EnterWorld("keeper", "Hong");
		Do("call " + Hud + " UIInGame.OnClickShortCutInvenMenu");
		Do("wait 0.5");
		Assert.Equal("002_00001.IMG", Find("UIController/UIInven(Clone)/PackUp/ScrollView/ListView/0/Icon").GetComponent<UISprite>().spriteName);
		Assert.Equal("10", Text("UIController/UIInven(Clone)/PackUp/ScrollView/ListView/2/AmountLabel"));
	}

	[Fact]
	public void BuyingInTheSilverShopPaysTheItemsCost()
	{
		EnterWorld("buyer", "Hong");
		int silver = server.GetAccount("buyer").Current.Silver;
		Do("call " + Hud + " UIInGame.OnClickShortCutShopMenu");
		Do("wait 1");
		Do("call UIController/UIShop(Clone) UIShop.OnClickSilverShop");
		Do("call UIController/UIShop(Clone) UIShop.OnClickShopPotion");
		Do("wait 0.3");
		Do("call UIController/UIShop(Clone)/Obj_SilverShop/SelectItemSubData/ScrollView/ListView/0 UIShopSilverItem.OnClickShopItem");
		Do("call UIController/UIShop(Clone)/Obj_SilverShop/uiShopSellInfo UIShop_SellInfo.OnClickBuyItem");
		Do("call UIController/UIShop(Clone)/CalculaterInfo UIInven_Calculater.OnClickConfirm");
		int cost = S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(7);
		// The account and the label are both awaited because the purchase reaches them over the
		// network. The label uses the "N0" form, so silver of 12000 shows as "12,000" under a
		// comma-grouping culture.
		Until(() => server.GetAccount("buyer").Current.Silver == silver - cost);
		Until(() => Text(Money) == (silver - cost).ToString("N0"));
	}
}
