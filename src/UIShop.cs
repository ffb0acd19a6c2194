/*
 * Drives the shop screen. Initialize creates the silver item list and initializes the child
 * panels. Each ActivateUI shows the title view, resets the children, empties the list and asks the
 * network object for shop data. When that data reaches UpdateShopSilverItemResetData, new entries
 * are appended, a default tab and menu are chosen, and the base activation runs. Tab buttons
 * highlight one background sprite and pick a menu on the sub-list, a clicked item's index goes out
 * to the sell, detail and buy panels, and four view buttons keep exactly one of the title, silver,
 * gold and event roots visible.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 상점 UI스크립트
/// 
/// </summary>
public class UIShop : UIObj {
	public void OnClickShopEquipment()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(UtilitySetting.E_UI_EFFECT_SOUND_TYPE.UI_NORMAL_CLICK);
		// The highlight index follows the button order (equipment 0, weapon 1, potion 2, etc 3),
		// which is not the menu number passed to DefaultSelectedShopMenu.
		setActiveSelectBgSpr(0);
		// Menu 1 holds the equipment sub-tabs (3 to 5), menu 0 the weapon ones (0 to 2).
		if ( null != SelectItemSubData ) {
			SelectItemSubData.DefaultSelectedShopMenu(1, (int)UtilitySetting.EQUIPMENTPOSITION.EQUIPMENTPOSITION_LEFTHAND);
		}
	}
	
	public void OnClickShopWeapon()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(UtilitySetting.E_UI_EFFECT_SOUND_TYPE.UI_NORMAL_CLICK);
		setActiveSelectBgSpr(1);
		if ( null != SelectItemSubData ) {
			SelectItemSubData.DefaultSelectedShopMenu(0, 0);
		}
	}
	
	public void OnClickShopPotion()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(UtilitySetting.E_UI_EFFECT_SOUND_TYPE.UI_NORMAL_CLICK);
		setActiveSelectBgSpr(2);
		if ( null != SelectItemSubData ) {
			// The potion tab opens menu 2 and starts at the potion group's first index.
			SelectItemSubData.DefaultSelectedShopMenu(2, UtilitySetting.MAX_SHOP_RECV_FIRST_INDEX_GROUP_WITH_POTION);
		}
	}
	
	public void OnClickShopEtc()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(UtilitySetting.E_UI_EFFECT_SOUND_TYPE.UI_NORMAL_CLICK);
		setActiveSelectBgSpr(3);
		if ( null != SelectItemSubData ) {
			// The etc tab opens menu 3 and starts at the custom group's first index.
			SelectItemSubData.DefaultSelectedShopMenu(3, UtilitySetting.MAX_SHOP_RECV_FIRST_INDEX_GROUP_WITH_CUSTOM);
		}
	}

	void setActiveSelectBgSpr(int index)
	{
		// Shows only the sprite at index and hides the others; with four sprites, index 2 shows
		// only the third one, while an index past the end, such as 4, hides them all.
		for ( int i = 0; i < SelectMenuTabSpr.Length; i++ ) {
			if ( i == index ) {
				setSelectMenuTabSpr( i, true );
			}
			else {
				setSelectMenuTabSpr( i, false );
			}
		}
	}
	
	/// <summary>
	/// 상점 구입할 항목 메뉴 선택한 텝 활성/비활성
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	void setSelectMenuTabSpr( int index, bool isActive ) {
		// The array itself is null-checked, but index must still be inside SelectMenuTabSpr and
		// its element must be set.
		if( null != SelectMenuTabSpr ) {
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SelectMenuTabSpr[index].gameObject);
		}
	}
	/// <summary>
	/// 상점 구입할 항목 메뉴 선택한 라벨 셋팅(줄바꿈 지원)
	/// </summary>
	void setMenuTapLabel()
	{
		// Only the array is null-checked, so SelectMenuTabLabel needs at least four entries. Each
		// of the four tab labels gets its text from the message table.
		if( this.SelectMenuTabLabel == null ) return;
		if( null != this.SelectMenuTabLabel[0])
		{
			UtilitySetting.SET_LABEL( this.SelectMenuTabLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(UtilitySetting.TEXT_MAX_MESSAGE_121), Color.white );
		}
		
		if( null != this.SelectMenuTabLabel[1])
		{  
			UtilitySetting.SET_LABEL( this.SelectMenuTabLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(UtilitySetting.TEXT_MAX_MESSAGE_134), Color.white );
		}
		
		if( null != this.SelectMenuTabLabel[2])
		{
			UtilitySetting.SET_LABEL( this.SelectMenuTabLabel[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(UtilitySetting.TEXT_MAX_MESSAGE_303), Color.white );
		}
		
		if( null != this.SelectMenuTabLabel[3])
		{
			UtilitySetting.SET_LABEL( this.SelectMenuTabLabel[3], S03_DATA_OBJECT.Instance.GET_MESSAGE(UtilitySetting.TEXT_MAX_MESSAGE_398), Color.white );
		}
	}

	/// <summary>
	/// One background per tab, in the same order as the setActiveSelectBgSpr argument.
	/// </summary>
	public UISprite[] SelectMenuTabSpr;		/// 상점 구입할 항목 메뉴 선택한 배경이미지들
	public UISprite[] SelectMenuTabSpr_Gold;		/// 상점 구입할 항목 메뉴 선택한 배경이미지들
	public UILabel[] SelectMenuTabLabel;		/// 상점 구입할 항목 메뉴 선택한 라벨들
	public UISprite[] SelectMenuTabLabel_Gold;		/// 상점 구입할 항목 메뉴 선택한 라벨들

	public GameObject Obj_SilverShop;
	public GameObject Obj_GoldShop;
	public GameObject Obj_EventShop;
	public GameObject Obj_ShopTitle;

	public UIShopItemSubData SelectItemSubData;		/// 상점 구입할 항목 리스트들이 나오는 객체참조
	public UIShop_SellInfo uiShopSellInfo;		/// 상점 구입할 항목 아이템갯수, 구입버튼이 나오는 객체참조
	public UIShop_BuyInfo UIBuyInfo;
	
	public UIEquipmentInfo_new EquipInfo;	/// 선택된 항목 정보상세 보여주는 객체참조
	
	public UIInven_Calculater CalculaterInfo;	/// 계산기 UI입력창
	
	/// <summary>
	/// Holds what the shop info request returned in ActivateUI; reset and the arrival of silver
	/// shop data set it back to false.
	/// </summary>
	bool isNetComm;

	/// <summary>
	/// Created once in reset and emptied by every ActivateUI. UpdateShopSilverItemResetData fills
	/// it, and the item getters read it by position.
	/// </summary>
	List<SHOP_SILVER_FACTOR> silverShopItemLists;	/// 상점에 나열된 항목들
	/// <summary>
	/// 상점 항목 구입시 상점 구입할 항목리스트  업데이트 처리
	/// </summary>
	/// <param name="shopSilverInfo">Shop silver info.</param>
	public void UpdateShopSilverItemResetData(G_SHOP_SILVER_INFO shopSilverInfo){
		// Receiving the data ends the pending request.
		isNetComm = false;

		for( int i = 0; i < shopSilverInfo.mShopSilverInfo.Length; i++ ){
			// List.Contains uses the element type's default equality, so an entry that matches one
			// already listed is not added again.
			if( !(this.silverShopItemLists.Contains(shopSilverInfo.mShopSilverInfo[i])) ){
				silverShopItemLists.Add(shopSilverInfo.mShopSilverInfo[i]);
			}
		}
		
		// The custom type value is used as both the menu number and the tab highlight index, with
		// the potion group's first index as the starting entry.
		int type = (int)UtilitySetting.E_SMITHY_TEMP_TYPE.E_TEMP_TYPE_CUSTOM;
		if ( null != SelectItemSubData ) {
			SelectItemSubData.DefaultSelectedShopMenu(type, UtilitySetting.MAX_SHOP_RECV_FIRST_INDEX_GROUP_WITH_POTION);
		}
		
		this.setActiveSelectBgSpr( type );
		// Calls the base activation instead of this class's override, which would empty the list
		// just filled and send another shop info request.
		base.ActivateUI();
	}
		
	public int GetSilverShopItemCnt()
	{
		// Needs Initialize to have run, because the list is created in reset.
		return silverShopItemLists.Count;
	}
		
	/// <summary>
	/// For an index outside the list, returns a new factor with item, shop and type all 0; with 5
	/// listed items, index 5 or -1 gives that zeroed factor.
	/// </summary>
	public SHOP_SILVER_FACTOR GetSilverShopItem( int index )
	{
		SHOP_SILVER_FACTOR shopSilverFactor = new SHOP_SILVER_FACTOR();
		shopSilverFactor.mItemIndex = 0;
		shopSilverFactor.mShopIndex = 0;
		shopSilverFactor.mShopType = 0;

		if ( index < 0 ) {
			return shopSilverFactor;
		}

		if ( index >= silverShopItemLists.Count ) {
			return shopSilverFactor;
		}

		return silverShopItemLists[index];
	}
	
	/// <summary>
	/// 상점 구입할 항목 리스트중 하나를 클릭해서 선택한 정보
	/// </summary>
	/// <param name="currItemIndex">Curr item index.</param>
	/// <param name="atlas">Atlas.</param>
	public void OnCurrSelectShopItem(int currItemIndex, UIAtlas atlas) {
		// Sends the chosen index to the sell info, the detail panel and the buy panel. The buy
		// panel is activated before OpenBuyInfo fills it.
		if ( null != uiShopSellInfo ) {
			uiShopSellInfo.SetActivateItemData(currItemIndex);
		}
		if ( null != EquipInfo ) {
			EquipInfo.SetShopItemData(true, currItemIndex, atlas);
		}

		if( null != this.UIBuyInfo )
		{
			this.UIBuyInfo.gameObject.SetActive(true);
			UIBuyInfo.OpenBuyInfo( currItemIndex );
		}
	}

	/// <summary>
	/// 상점 항목 업데이트
	/// </summary>
	public void UpdataShopLists() {
		// Goes through the override ActivateUI, so the list is emptied and shop data is requested
		// again before the sell info colliders are re-enabled.
		ActivateUI();
		
		if ( null != uiShopSellInfo ) {
			uiShopSellInfo.SetAcivateBoxColliderEnable(true);
		}
	}
	public void Reset()
	{
		if ( null != uiShopSellInfo ) {
			uiShopSellInfo.SetAcivateBoxColliderEnable( true );
		}
	}
	/// <summary>
	/// setData must come first. reset then builds the list and initializes the children, and the
	/// tab labels are set before the base initialization.
	/// </summary>
	public override void Initialize(int depth) {
		this.setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject);
		reset();
		setMenuTapLabel();
		base.Initialize(depth);
	}
	
	public override void DeInitialize() {
		base.DeInitialize();
	}
	
	public override void ActivateUI() {

		// Each activation goes back to the title view with every sub-shop hidden.
		Obj_ShopTitle.SetActive(true);
		Obj_EventShop.SetActive(false);
		Obj_GoldShop.SetActive(false);
		Obj_SilverShop.SetActive(false);

		this.setactivate(true);
		if ( null != SelectItemSubData ) {
			SelectItemSubData.Reset();
		}
		
		if ( null != uiShopSellInfo ) {
			uiShopSellInfo.Reset();
		}
		
		if ( null != EquipInfo ) {
			EquipInfo.Reset();
		}

		if ( null != this.silverShopItemLists )
		{
			this.silverShopItemLists.Clear();
		}

		if( null != this.UIBuyInfo )
		{
			// Init stores this shop as the owner only on the first call.
			this.UIBuyInfo.Init(this);
		}

		// The request is sent last, after the list was cleared, so the entries that arrive later
		// are the only ones listed.
		isNetComm = S02_NETWORK_OBJECT.Instance.T_DEMAND_SHOP_SILVER_INFO();
	}
	
	public override void DeActivateUI() {
		this.setactivate(false);
		base.DeActivateUI();
	}
	
	void reset() {

		// The list is allocated only once, so initializing again keeps the same instance.
		if( null == this.silverShopItemLists )
		{
			this.silverShopItemLists = new List<SHOP_SILVER_FACTOR>();
		}

		if ( null != SelectItemSubData ) {
			SelectItemSubData.Initialize();
		}
		
		if ( null != uiShopSellInfo ) {
			uiShopSellInfo.Initialize();
		}
		
		if ( null != EquipInfo ) {
			EquipInfo.Initialize();
		}
		
		if ( null != CalculaterInfo ) {
			CalculaterInfo.Initialize();
		}
		
		// Starts with every tab background hidden and the panel marked inactive.
		for ( int i = 0; i < SelectMenuTabSpr.Length; ++i ) {
			this.setSelectMenuTabSpr( i, false );
		}
		
		isNetComm = false;
		this.setactivate( false );
	}

	/// <summary>
	/// This button and the three that follow each switch on one root and switch off the other
	/// three; the back button returns to the title root.
	/// </summary>
	public void OnClickSilverShop()
	{
		Obj_ShopTitle.SetActive(false);
		Obj_GoldShop.SetActive(false);
		Obj_SilverShop.SetActive(true);
		Obj_EventShop.SetActive(false);
	}

	public void OnClickGoldShop()
	{
		Obj_ShopTitle.SetActive(false);
		Obj_GoldShop.SetActive(true);
		Obj_SilverShop.SetActive(false);
		Obj_EventShop.SetActive(false);
	}

	public void OnClickEventShop()
	{
		Obj_ShopTitle.SetActive(false);
		Obj_GoldShop.SetActive(false);
		Obj_SilverShop.SetActive(false);
		Obj_EventShop.SetActive(true);
	}
	public void OnClickBackButton()
	{
		Obj_ShopTitle.SetActive(true);
		Obj_GoldShop.SetActive(false);
		Obj_SilverShop.SetActive(false);
		Obj_EventShop.SetActive(false);
	}
}
