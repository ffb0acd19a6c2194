/*
 * Manages the trade tab of the inventory: trade slots filled from the current avatar's trade info,
 * an inventory scroll view, item info, a quantity calculator and the avatar's trade silver. Two
 * fields carry state between clicks. SetOnRegisterItem records the target trade slot and arms
 * registration; after that, OnSelectInvenItem opens the calculator for the chosen inventory item
 * instead of showing its info. Silver goes in through the calculator and SetTradeSilverInfoData,
 * and comes out through OnClickGetSilverMoney. UpdateTradeItem rebuilds the slots and disarms
 * registration, while Reset and the block's close button only disarm it and hide BlockObj.
 */
using UnityEngine;

public class UIInven_Trade : UIObjContents
{
	public UITradeScrollView		ScrollView;
	public UIInven_TradeItemData[]	TradeDatas;

	public UILabel					BottomSilverMoneyLabel;
	public UILabel					BottomSilverMoneyValueLabel;
	public GameObject				GetSilverMoneyBtn;

	public UIEquipmentInfo			EquipInfo;

	public GameObject				BlockObj;

	public UIInven_Calculater		Calculater;

	/// <summary>
	/// Trade slot waiting for an item; -1 when registration is not armed.
	/// </summary>
	private int						currSelectedTradeItemSlotIndex;
	/// <summary>
	/// True from SetOnRegisterItem until the next reset. It decides whether OnSelectInvenItem shows
	/// item info or opens the calculator.
	/// </summary>
	private bool					isReadyTradeItemRegisterd;

	/// <summary>
	/// Highlights the chosen scroll-view entry first. When not armed, it shows item info in mode 3
	/// for the inventory slot. When armed, it opens calculator mode 0 with the item, the inventory
	/// slot and the target trade slot, unless the calculator is already open.
	/// </summary>
	public void OnSelectInvenItem( int currSelectItemIndex, int currSelectItemSlotIndex, int currSelectItemInvenSlotIndex, UIAtlas atlas )
	{
		if( null != ScrollView )
		{
			ScrollView.OnCurrSelectItem( currSelectItemSlotIndex );
		}

		if( false == isReadyTradeItemRegisterd )
		{
			if( null != EquipInfo )
			{
				EquipInfo.SetActivate( true, 3, -1, currSelectItemInvenSlotIndex, atlas );
			}
		}
		else
		{
			bool isActivate = Calculater.IsActivateCalculater();
			if( true == isActivate ) return;

			if( null != Calculater )
			{
				Calculater.SetActivate( 0, true, currSelectItemIndex, currSelectItemInvenSlotIndex, currSelectedTradeItemSlotIndex );
			}
		}
	}

	/// <summary>
	/// Called by a trade slot's register button. It arms registration, resets the scroll view and
	/// shows BlockObj.
	/// </summary>
	public void SetOnRegisterItem( int currSelectTradeSlotIndex )
	{
		currSelectedTradeItemSlotIndex = currSelectTradeSlotIndex;
		isReadyTradeItemRegisterd = true;

		if( null != ScrollView )
		{
			ScrollView.Reset();
		}

		setActivateBlockObj( true );
	}

	/// <summary>
	/// Rebuilds every trade slot from the avatar's trade info, refreshes the silver total and the
	/// collect button, then disarms registration. Child widgets are reset here rather than
	/// initialised again.
	/// </summary>
	public void UpdateTradeItem()
	{
		if( null != EquipInfo )
		{
			EquipInfo.Reset();
		}

		if( null != ScrollView )
		{
			ScrollView.Initialize();
		}

		if( null != Calculater )
		{
			Calculater.Reset();
		}

		// TradeDatas must not be longer than mTradeInfo, because each slot i reads mTradeInfo[i].
		for( int i = 0; i < TradeDatas.Length; i++ )
		{
			TradeDatas[i].Initialize(	S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[ i ].mIndex,
										i,
										ScrollView.GetAtlasDataItemEquipType( S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[ i ].mIndex ) ) );
		}

		setBottomSilverMoneyValueLabel();
		// The collect button shows only when trade silver is above zero.
		setActiveGetSilverMoneyBtn( ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeSilverMoney <= 0 ) ? false : true );
		reset();
		setActivateBlockObj( false );
	}

	public void OnClickCloseBlockObj()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND( (int)UtilitySetting.E_UI_EFFECT_SOUND_INDEX.UI_EFFECT_SOUND_CLICK_BASIC );
		Reset( (int)UtilitySetting.E_UI_RESET_TYPE.UI_RESET );
	}

	public void OnClickTradeSilver()
	{
		bool isActivate = Calculater.IsActivateCalculater();
		if( true == isActivate ) return;

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND( (int)UtilitySetting.E_UI_EFFECT_SOUND_INDEX.UI_EFFECT_SOUND_CLICK_BASIC );
	
		if( null != Calculater )
		{
			Calculater.SetActivate( 3, true, -1, -1, 0 );
		}
	}

	/// <summary>
	/// Sends the amount with both slot arguments set to -1, the same form OnClickGetSilverMoney
	/// uses for the other direction.
	/// </summary>
	public void SetTradeSilverInfoData( int silverAmount )
	{
		S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_TRADE( -1, silverAmount, -1 );
	}

	#region OVERRIDE_METHOD
	public override void InitializeContents()
	{
		initialize();
		base.InitializeContents();
	}

	/// <summary>
	/// The type argument is not used: base.Reset always gets UI_RESET. This also disarms
	/// registration and hides BlockObj.
	/// </summary>
	public override void Reset( int type = 0 )
	{
		if( null != EquipInfo )
		{
			EquipInfo.Reset();
		}

		if( null != ScrollView )
		{
			ScrollView.Reset();
		}

		reset();
		setActivateBlockObj( false );

		base.Reset( (int)UtilitySetting.E_UI_RESET_TYPE.UI_RESET );
	}
	#endregion OVERRIDE_METHOD

	#region UNITY_UGUI_WIDGET_EVENT
	public void OnClickGetSilverMoney()
	{
		// With no trade silver it shows a red message and sends nothing. Otherwise it asks for the
		// whole trade silver balance back in one transfer.
		if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeSilverMoney <= 0 )
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( "거래창에서 찾을 수 있는 은화가 없습니다.", Color.red );
			return;
		}

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND( (int)UtilitySetting.E_UI_EFFECT_SOUND_INDEX.UI_EFFECT_SOUND_CLICK_BASIC );
		S02_NETWORK_OBJECT.Instance.T_TRADE_TO_INVENTORY( -1, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeSilverMoney, -1 );
	}
	#endregion UNITY_UGUI_WIDGET_EVENT
	
	#region PRIVATE_METHOD
	/// <summary>
	/// Each argument must be zero or more. An amount of 0 still passes, while -1 anywhere sends
	/// nothing.
	/// </summary>
	private void sendNetWorkTradeRegistrationItem( int inventorySlotIndex, int amount, int tradeInfoSlotIndex )
	{
		if( inventorySlotIndex <= -1 ) return;	
		if( amount <= -1 ) return;
		if( tradeInfoSlotIndex <= -1 ) return;

		S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_TRADE( inventorySlotIndex, amount, tradeInfoSlotIndex );
	}

	private void setBottomSilverMoneyLabel()
	{
		if( null != BottomSilverMoneyLabel )
		{
			UtilitySetting.SET_LABEL( BottomSilverMoneyLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE( (int)UtilitySetting.E_STRING_INDEX.DESC_INDEX_313 ), Color.white );
		}
	}

	private void setBottomSilverMoneyValueLabel()
	{
		if( null != BottomSilverMoneyValueLabel )
		{
			UtilitySetting.SET_LABEL( BottomSilverMoneyValueLabel, string.Format( "{0:n0}", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeSilverMoney ), new Color( 1f, 0.7764706f, 0.007843138f ) );
		}
	}

	private void setActivateBlockObj( bool isActive )
	{
		if( null != BlockObj )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, BlockObj );
		}
	}

	/// <summary>
	/// Unlike UpdateTradeItem, this initialises the calculator, item info and scroll view, and also
	/// sets the static silver caption.
	/// </summary>
	private void initialize()
	{
		reset();

		if( null != Calculater )
		{
			Calculater.Initialize();
		}

		if( null != EquipInfo )
		{
			EquipInfo.Initialize();
		}

		if( null != ScrollView )
		{
			ScrollView.Initialize();
		}

		for( int i = 0; i < TradeDatas.Length; i++ )
		{
			TradeDatas[i].Initialize(	S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[ i ].mIndex,
										i,
										ScrollView.GetAtlasDataItemEquipType( S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[ i ].mIndex ) ) );
		}

		setActivateBlockObj( false );
		setBottomSilverMoneyLabel();
		setBottomSilverMoneyValueLabel();
		setActiveGetSilverMoneyBtn( ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeSilverMoney <= 0 ) ? false : true );
	}

	private void setActiveGetSilverMoneyBtn( bool isActive )
	{
		if( null != GetSilverMoneyBtn )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, GetSilverMoneyBtn );
		}
	}

	private void reset()
	{
		// -1 and false mean that no trade slot is armed.
		currSelectedTradeItemSlotIndex = -1;
		isReadyTradeItemRegisterd = false;
	}
	#endregion PRIVATE_METHOD
}
