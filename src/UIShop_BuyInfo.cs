/*
 * Fills the buy popup for one shop item. The owning UIShop calls Init once and then OpenBuyInfo
 * for each clicked item. SetBuyInfo looks up the price, the grade colours and the item type to
 * fill the amount and total labels: potions show an amount row and use the stored amount, while
 * other items are fixed at one. Choosing a different item runs reset, which sets the selection
 * indices to -1 and zeroes the amount label but keeps the stored amount.
 */
using UnityEngine;

public class UIShop_BuyInfo : MonoBehaviour {

	/// <summary>
	/// Set on the first Init and never replaced afterwards.
	/// </summary>
	UIShop ownerShop;
	
	int currSelectItemIndex;
	int currSelectItemInvenSlotIndex;
	int currSelectedTradeSlotIndex;
	int currSelectedItemAmount;
	int currActivatedType;
	
	int currSelectShopItemIndex;
	int itemPrice;
	int itemType;

	public GameObject Obj_Amount;

	public UILabel Lb_ItemAmount;
	public UILabel Lb_ItemTotalPrice;

	public UISprite Sp_ItemGradeBg;
	public UISprite Sp_ItemGradeSmoke;

	public void Init( UIShop shop )
	{
		if ( ownerShop == null ) {
			ownerShop = shop;
		}
	}

	public void OpenBuyInfo( int _itemIndex )
	{
		// Stored before SetBuyInfo runs. When the item changes, reset inside SetBuyInfo sets this
		// back to -1, so after OpenBuyInfo(7) following item 3, currSelectItemIndex is -1 and
		// currSelectShopItemIndex is 7.
		this.currSelectItemIndex = _itemIndex;
		this.SetBuyInfo(_itemIndex);
	}

	/// <summary>
	/// 구입 정보
	/// </summary>
	/// <param name="itemIndex">Item index.</param>
	public void SetBuyInfo(int itemIndex) {		
		// Only a change of item resets state, so opening the same item again keeps the current
		// amount.
		if ( currSelectShopItemIndex != itemIndex ) {
			reset();
			this.currSelectShopItemIndex = itemIndex;
		}

		this.itemPrice = S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA( itemIndex );

		// This local variable hides the itemType field, so the field is not changed here.
		int itemType = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA( itemIndex );
		// Both sprites get the same colour, each time computed with the smoke sprite as the
		// argument.
		Sp_ItemGradeBg.color = UtilitySetting.GetShopItemGradeColor_New ( itemIndex, this.Sp_ItemGradeSmoke);
		Sp_ItemGradeSmoke.color = UtilitySetting.GetShopItemGradeColor_New ( itemIndex, this.Sp_ItemGradeSmoke);

		// For a potion the shown amount is the stored one, which starts at 0 before anything sets
		// it; any other item forces the amount to 1.
		if( itemType == (int)E_SHOP_ITEM_INFO_TYPE.E_ITEM_INFO_TYPE_POTION){
			UtilitySetting.SET_LABEL_FIXCOLOR( Lb_ItemAmount , this.currSelectedItemAmount.ToString());
			Obj_Amount.SetActive(true);
		}else{
			currSelectedItemAmount = 1;
			Obj_Amount.SetActive(false);
		}

		// Total is price times amount; with a price of 300, a non-potion shows 300, and a potion
		// with an amount of 3 shows 900.
		int temp = itemPrice * currSelectedItemAmount;
		UtilitySetting.SET_LABEL_FIXCOLOR( Lb_ItemTotalPrice , temp.ToString() );
	}

	/// <summary>
	/// 상점 구입할 항목들의 정보 설정
	/// </summary>
	/// <param name="itemIndex">Item index.</param>
	/// <param name="atlas">Atlas.</param>
	public void SetShopItemData(int itemIndex, UIAtlas atlas) {
		this.itemType = -1;

		// The type comes from currSelectItemIndex, not from the itemIndex argument.
		this.itemType = getCurrItemType();
	}

	/// <summary>
	/// 상점에서 선택한 항목에 맞는 종족정보 얻기
	/// </summary>
	/// <returns>The need tribe label.</returns>
	/// <param name="itemIndex">Item index.</param>
	private string setShopSelectItemNeedTribeLabel(int itemIndex) {
		int equipSlotFlag = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA( itemIndex );
		string needTribeLabel = string.Empty;

		// ALL, and any value outside the listed tribes, both give the same catch-all message.
		switch ( equipSlotFlag ) {
		case (int)UtilitySetting.E_NEED_TRIBE_TYPE.E_NEED_TRIBE_ALL:
			return S03_DATA_OBJECT.Instance.GET_MESSAGE(UtilitySetting.TEXT_MAX_MESSAGE_165);
		case (int)UtilitySetting.E_NEED_TRIBE_TYPE.E_NEED_TRIBE_SWORDSMAN:
			return S03_DATA_OBJECT.Instance.GET_MESSAGE(UtilitySetting.TEXT_MAX_MESSAGE_053);
		case (int)UtilitySetting.E_NEED_TRIBE_TYPE.E_NEED_TRIBE_ARCHER:
			return S03_DATA_OBJECT.Instance.GET_MESSAGE(UtilitySetting.TEXT_MAX_MESSAGE_055);
		case (int)UtilitySetting.E_NEED_TRIBE_TYPE.E_NEED_TRIBE_MAGICIAN:
			return S03_DATA_OBJECT.Instance.GET_MESSAGE(UtilitySetting.TEXT_MAX_MESSAGE_057);
		}
		
		return S03_DATA_OBJECT.Instance.GET_MESSAGE(UtilitySetting.TEXT_MAX_MESSAGE_165);	
	}

	/// <summary>
	/// 상점에서 선택된 항목의 타입 정보
	/// </summary>
	/// <returns>The curr item type.</returns>
	private int getCurrItemType() {
		return S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA( this.currSelectItemIndex );
	}

	/// <summary>
	/// 상점 항목 아이템이름 얻기
	/// </summary>
	/// <returns>The item name.</returns>
	/// <param name="itemIndex">Item index.</param>
	private string getItemName(int itemIndex) {
		return S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA( itemIndex );
	}

	/// <summary>
	/// 상점 창 닫기
	/// </summary>
	public void OnclickClose()
	{
		// Only hides the popup; the selection and amount stay for the next time it opens.
		this.gameObject.SetActive(false);
	}

	public void SetActivate( int type, bool isActive, int itemIndex, int inventoryInfoIndex, int tradeSlotIndex ) {
		this.currSelectItemIndex = itemIndex;
		this.currSelectItemInvenSlotIndex = inventoryInfoIndex;
		this.currSelectedTradeSlotIndex = tradeSlotIndex;
		// The activated type is always set to sell-OK, and the popup is shown whatever type and
		// isActive were passed.
		this.currActivatedType = (int)UtilitySetting.E_SMITHY_SELL_TYPE.E_SELL_OK;		
		
		UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, gameObject );
	}

	private void reset()
	{
		currSelectItemIndex = -1;
		currSelectItemInvenSlotIndex = -1;
		currSelectedTradeSlotIndex = -1;
		currActivatedType = -1;


		// Zeroes the label only; currSelectedItemAmount and itemPrice keep their values.
		Lb_ItemAmount.text = 0.ToString ();
	}

	/// <summary>
	/// 외부에서 갯수 설정하기
	/// </summary>
	/// <param name="amount">Amount.</param>
	private void setCurrAmountLabel(int amount) {
		currSelectedItemAmount = amount;

		if ( null != Lb_ItemAmount ) {
			// The "n0" format adds group separators with no decimals, so 1200 shows as 1,200 under
			// an English culture.
			UtilitySetting.SET_LABEL_FIXCOLOR(Lb_ItemAmount, currSelectedItemAmount.ToString("n0"));
		}
	}

	/// <summary>
	/// 타겟에게 정보 보내기
	/// </summary>
	/// <param name="currActivateType">Curr activate type.</param>
	/// <param name="currItemAmount">Curr item amount.</param>
	/// <param name="currItemIndex">Curr item index.</param>
	/// <param name="currItemInvenslotIndex">Curr item invenslot index.</param>
	private void sendTargetOnjInfo(int currActivateType, int currItemAmount, int currItemIndex, int currItemInvenslotIndex) {
		// Finds the UIShop through UIController by name and sends it the amount and the total; 3
		// items costing 150 each give 450. The popup then closes.
		UIShop uiShop = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop").CurrSceneUIObj.GetComponent<UIShop>();
		if ( null != uiShop ) {
			uiShop.uiShopSellInfo.SetCurrSelectedItemAmounPrice(currItemIndex, currItemAmount, currItemInvenslotIndex, currItemAmount * S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currItemIndex));
		}
	
		this.OnclickClose();
	}
}
