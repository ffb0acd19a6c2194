/*
 * Draws one trade slot and handles its two buttons. Initialize picks the slot state from the item
 * index. An index of 0 or less shows the register panel; any other index shows the item's icon,
 * name, level and count, read from the avatar's trade info at this slot. The register button
 * passes the slot index to the inventory's trade tab, which arms registration. The unregister
 * button asks the server to move the slot's whole stack back into an empty inventory entry.
 */
using UnityEngine;

public class UIInven_TradeItemData : MonoBehaviour
{
	public UISprite		CurrSlotSelectSpr;

	public UISprite		ItemGradeSpr;

	public Transform	RegisteredItemSlot;
	public Transform	RegisterStateSlot;

	public UILabel		TradeItemNameLabel;
	public UILabel		TradeNeedItemLvLabel;
	public UILabel		TradeItemOptionLabel;

	public UISprite		TradeItemIconSpr;

	/// <summary>
	/// Holds an E_UI_TRADE_SLOT_STATE value set by Initialize.
	/// </summary>
	private int			currSlotState;
	private int			currSlotIndex;
	private int			currSlotAmount;
	
	public void Initialize( int itemIndex, int slotIndex, UIAtlas atlas )
	{
		// Must be set before setRegisterItemData runs, because that method reads mTradeInfo at
		// this index for the count label.
		currSlotIndex = slotIndex;

		if( itemIndex <= 0 )
		{
			currSlotState = (int)UtilitySetting.E_UI_TRADE_SLOT_STATE.STATE_REGISTRATION;
		}
		else
		{
			currSlotState = (int)UtilitySetting.E_UI_TRADE_SLOT_STATE.STATE_UNREGISTRATION;
			setRegisterItemData( itemIndex, atlas );
		}

		setCurrSlotState( currSlotState );
		// Both the colour and the visibility of the grade sprite follow the item index, and an
		// empty slot hides it.
		setItemGradeColor( UtilitySetting.GetItemGradeColor( itemIndex ) );
		setActiveItemGradeSpr( itemIndex );

		setActiveSelectSpr( false );
	}

	public void OnClickRegistrationItem()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND( (int)UtilitySetting.E_UI_EFFECT_SOUND_INDEX.UI_EFFECT_SOUND_CLICK_BASIC );
		UIInven uIInven = UIController.Instance.FindCurrentSceneActivatUIObjByName( UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven" ).CurrSceneUIObj.GetComponent <UIInven>();

		if( null != uIInven )
		{
			uIInven.UITrade.SetOnRegisterItem( currSlotIndex );
		}
	}

	public void OnClickUnRegistrationItem()
	{
		// A negative state value is rejected with a red message.
		if( currSlotState < 0 )
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( " !!! 옳지 않은 요청 !!! ", Color.red );
			return;
		}

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND( (int)UtilitySetting.E_UI_EFFECT_SOUND_INDEX.UI_EFFECT_SOUND_CLICK_BASIC );

		// Looks for an inventory entry that can take the traded item. A result outside 0 to
		// mInventoryInfoSize-1 means there is no room, so the request is dropped with a message.
		int emptyInvenIndex = UtilitySetting.GetEmptyInventoryIndex( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[ currSlotIndex ].mIndex );

		if( emptyInvenIndex < 0 || emptyInvenIndex >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize )
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( S03_DATA_OBJECT.Instance.GET_MESSAGE( (int)UtilitySetting.E_STRING_INDEX.DESC_INDEX_379 ), Color.red );
			return;
		}

		// Asks for this slot's full stack count, not part of it.
		S02_NETWORK_OBJECT.Instance.T_TRADE_TO_INVENTORY( currSlotIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[ currSlotIndex ].mDuplication, emptyInvenIndex );
	}

	#region PRIVATE_METHOD
	private void setRegisterItemData( int itemIndex, UIAtlas atlas )
	{
		if( null != TradeItemIconSpr )
		{
			TradeItemIconSpr.atlas = atlas;
			TradeItemIconSpr.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME( S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA( itemIndex ) );
		}

		if( null != TradeItemNameLabel )
		{
			UtilitySetting.SET_LABEL( TradeItemNameLabel, S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA( itemIndex ), UtilitySetting.GetItemGradeColor( itemIndex ) );
		}
		
		if( null != TradeNeedItemLvLabel )
		{
			// {0:n0} adds group separators, so 1200 becomes 1,200 under an English culture. The
			// label is message 196, a space, the level, then the text from GetAvatarLevelDesc.
			string needLvString				= string.Format( "{0:n0}", S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA( itemIndex ) );
			UtilitySetting.SET_LABEL( TradeNeedItemLvLabel,S03_DATA_OBJECT.Instance.GET_MESSAGE( (int)UtilitySetting.E_STRING_INDEX.DESC_INDEX_196 ) + " " + needLvString + UtilitySetting.GetAvatarLevelDesc(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA( itemIndex )), Color.white );
		}

		if( null != TradeItemOptionLabel )
		{
			// The count comes from the trade info at currSlotIndex and is followed by message 403.
			string itemDuplication	= string.Format( "{0:n0}", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[ currSlotIndex ].mDuplication );
			UtilitySetting.SET_LABEL( TradeItemOptionLabel,	  itemDuplication + S03_DATA_OBJECT.Instance.GET_MESSAGE( (int)UtilitySetting.E_STRING_INDEX.DESC_INDEX_403 ),	Color.white );
		}
	}

	private void setActiveSelectSpr( bool isActive )
	{
		if( null != CurrSlotSelectSpr )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, CurrSlotSelectSpr.gameObject );
		}
	}

	//--------------------------------------------------------------------------
	// - currSlotState = (int).E_UI_TRADE_SLOT_STATE
	//--------------------------------------------------------------------------
	private void setCurrSlotState( int currSlotState )
	{
		// The parameter hides the field of the same name. The registration state shows
		// RegisterStateSlot; any other value shows RegisteredItemSlot instead.
		if( currSlotState == (int)UtilitySetting.E_UI_TRADE_SLOT_STATE.STATE_REGISTRATION )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, RegisterStateSlot.gameObject );
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, RegisteredItemSlot.gameObject );
		}
		else
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, RegisterStateSlot.gameObject );
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, RegisteredItemSlot.gameObject );
		}
	}

	private void setItemGradeColor( Color col )
	{
		if( null != ItemGradeSpr )
		{
			ItemGradeSpr.color = col;
		}
	}

	private void setActiveItemGradeSpr( int itemIndex )
	{
		if( null != ItemGradeSpr )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( ( itemIndex <= 0 ) ? false : true, ItemGradeSpr.gameObject );
		}
	}
	#endregion PRIVATE_METHOD
}
