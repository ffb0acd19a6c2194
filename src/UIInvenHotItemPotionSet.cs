/*
 * Drives the inventory panel section for two hotkey potion slots and the HP/MP auto-use
 * thresholds. Initialize fills labels from the message table, draws the hotkeyed items and their
 * stack counts from the current avatar's inventory, and seeds both scroll bars from the avatar's
 * stored ratios. Each progress bar and its percent label then mirror their scroll bar. The
 * scroll-bar change handlers snap the ends to 0.1 and 0.9, and the send handler turns the progress
 * values into whole percentages for the network. Clicking a slot clears the inventory's
 * registration pick, shows BlockObj and records the slot index; closing, Initialize or Reset hides
 * BlockObj again.
 */
using UnityEngine;
using System.Text;


public class UIInvenHotItemPotionSet : MonoBehaviour
{
	public UILabel									AutoUseRegistrationInfoLabel;
	public UISprite[]								HotItemPotionSpr;
	public UILabel[]								HotItemPotionAmountLabel;
	public UILabel									AutoUseLabel;
	public UILabel									HP_AutoUseConditionLabel;
	public UILabel									MP_AutoUseConditionLabel;
	public UIProgressBar							HP_AutoUseConditionProgress;
	public UIProgressBar							MP_AutoUseConditionProgress;
	public UILabel									AutoUseConditionDescLabel;
	public UIScrollBar								HP_AutoUseConditionScrollBar;
	public UIScrollBar								MP_AutoUseConditionScrollBar;
	/// <summary>
	/// AutoUseActiveLabel must hold at least two entries, because setAutoUseDescLabel indexes [0]
	/// and [1] directly.
	/// </summary>
	public UILabel[]								AutoUseActiveLabel;

	public UILabel									Hp_TextLabel;
	public UILabel									MP_TextLabel;
	
	public GameObject								BlockObj;

	/// <summary>
	/// Reused buffer for the two-line description; it is created only in Initialize, so
	/// setAutoUseItemRegistrationDescLabel must not run before Initialize.
	/// </summary>
	private StringBuilder							strBuilder;

	/// <summary>
	/// Hotkey potion slot (0 or 1) chosen by the last slot click; closing and Reset leave it
	/// unchanged.
	/// </summary>
	public int										CurrSelectSlotIndex;

	/// <summary>
	/// Must run before the other handlers because it creates strBuilder. The scroll bars are seeded
	/// and clamped first, and only then does setAutoUseItemProgressBar copy their values into the
	/// progress bars and percent labels.
	/// </summary>
	public void Initialize()
	{
		if( null == strBuilder )
		{
			strBuilder = new StringBuilder();
		}

		setAutoUseRegistrationInfoLabel();

		setHotItemData();
		setAutoUseItemLabel();
		setAutoUseItemRegistrationDescLabel();
		setHPTextLabel();
		setMPTextLabel();

		if( null != HP_AutoUseConditionScrollBar )
		{
			// The stored ratio is a whole percent: 35 becomes 0.35, 5 becomes 0.05 and is raised
			// to 0.1 below, and 95 is lowered to 0.9.
			HP_AutoUseConditionScrollBar.value = ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryLifeRatio ) * 0.01f;

			if( HP_AutoUseConditionScrollBar.value <= 0.1f ) HP_AutoUseConditionScrollBar.value = 0.1f;
			if( HP_AutoUseConditionScrollBar.value >= 0.9f ) HP_AutoUseConditionScrollBar.value = 0.9f;

		}

		if( null != MP_AutoUseConditionScrollBar )
		{
			MP_AutoUseConditionScrollBar.value = ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryManaRatio ) * 0.01f;

			if( MP_AutoUseConditionScrollBar.value <= 0.1f ) MP_AutoUseConditionScrollBar.value = 0.1f;
			if( MP_AutoUseConditionScrollBar.value >= 0.9f ) MP_AutoUseConditionScrollBar.value = 0.9f;
		}
		
		setAutoUseItemProgressBar();
		setAutoUseDescLabel();
		setActiveBlockObj( false );
	}

	/// <summary>
	/// Opens registration for hotkey slot 0. Any inventory item already picked for registration is
	/// deselected first, then BlockObj is shown.
	/// </summary>
	public void OnClickRegistrationPotionSlot_0()
	{
		deActivateAlreadySelectedInvenItem();
		setActiveBlockObj( true );
		CurrSelectSlotIndex = 0;
	}

	public void OnClickRegistrationPotionSlot_1()
	{
		deActivateAlreadySelectedInvenItem();
		setActiveBlockObj( true );
		CurrSelectSlotIndex = 1;
	}

	public void OnChangeHPProgressBarValue()
	{
		if( null != HP_AutoUseConditionScrollBar )
		{
			// Scales to tenths and rounds up. 0.05 gives 1 and snaps to 0.1; 0.15 gives 2 and is
			// kept; anything above 0.8, such as 0.81 giving 9, snaps to 0.9. Values in between are
			// not quantised.
			int currValuePerOne = Mathf.CeilToInt( HP_AutoUseConditionScrollBar.value * 10 );

			if( currValuePerOne <= 1 ) HP_AutoUseConditionScrollBar.value = 0.1f;
			if( currValuePerOne >= 9 ) HP_AutoUseConditionScrollBar.value = 0.9f;
		}

		// The HP progress bar and its percent label follow the scroll-bar value, which may have
		// just snapped.
		setAutoUseItemProgressBar_HP();
	}

	public void OnChangeMPProgressBarValue()
	{
		if( null != MP_AutoUseConditionScrollBar )
		{
			// Uses the same tenths snap as the HP handler.
			int currValuePerOne = Mathf.CeilToInt( MP_AutoUseConditionScrollBar.value * 10 );

			if( currValuePerOne <= 1 ) MP_AutoUseConditionScrollBar.value = 0.1f;
			if( currValuePerOne >= 9 ) MP_AutoUseConditionScrollBar.value = 0.9f;
		}

		setAutoUseItemProgressBar_MP();
	}

	/// <summary>
	/// Turns both progress bars into whole percentages and sends them. Values at or above 0.91 are
	/// set to 0.905, which becomes 91 after scaling and rounding up; 0.5 gives 50.
	/// </summary>
	public void OnClickSendAutoRecoveryRatio()
	{		
		if( null != HP_AutoUseConditionProgress )
		{
			if( HP_AutoUseConditionProgress.value <= 0.1f ) HP_AutoUseConditionProgress.value = 0.1f;
			if( HP_AutoUseConditionProgress.value >= 0.91f ) HP_AutoUseConditionProgress.value = 0.905f;
		}

		if( null != MP_AutoUseConditionProgress )
		{
			if( MP_AutoUseConditionProgress.value <= 0.1f ) MP_AutoUseConditionProgress.value = 0.1f;
			if( MP_AutoUseConditionProgress.value >= 0.91f ) MP_AutoUseConditionProgress.value = 0.905f;
		}

		int hp_autoRecoveryLifeRatio = Mathf.CeilToInt( HP_AutoUseConditionProgress.value * 100 );
		int mp_autoRecoveryManaRatio = Mathf.CeilToInt( MP_AutoUseConditionProgress.value * 100 );

		// The HP and MP results are both clamped to the same life-ratio bounds from UtilitySetting
		// before sending.
		if( hp_autoRecoveryLifeRatio <= UtilitySetting.FIX_MIN_LIFE_AUTO_RECOVERY_RATIO ) hp_autoRecoveryLifeRatio = UtilitySetting.FIX_MIN_LIFE_AUTO_RECOVERY_RATIO;
		if( hp_autoRecoveryLifeRatio >= UtilitySetting.FIX_MAX_LIFE_AUTO_RECOVERY_RATIO ) hp_autoRecoveryLifeRatio = UtilitySetting.FIX_MAX_LIFE_AUTO_RECOVERY_RATIO;
		if( mp_autoRecoveryManaRatio <= UtilitySetting.FIX_MIN_LIFE_AUTO_RECOVERY_RATIO ) mp_autoRecoveryManaRatio = UtilitySetting.FIX_MIN_LIFE_AUTO_RECOVERY_RATIO;
		if( mp_autoRecoveryManaRatio >= UtilitySetting.FIX_MAX_LIFE_AUTO_RECOVERY_RATIO ) mp_autoRecoveryManaRatio = UtilitySetting.FIX_MAX_LIFE_AUTO_RECOVERY_RATIO;

		S02_NETWORK_OBJECT.Instance.T_AUTO_RECOVERY_RATIO( hp_autoRecoveryLifeRatio, mp_autoRecoveryManaRatio );
	}

	/// <summary>
	/// Leaves registration mode: it clears the inventory's picked item and hides BlockObj.
	/// </summary>
	public void OnClickCloseBlockObj()
	{
		deActivateAlreadySelectedInvenItem();
		setActiveBlockObj( false );
	}

	/// <summary>
	/// True from a slot click until the next close, Initialize or Reset hides BlockObj.
	/// </summary>
	public bool IsBlockObjActivate()
	{
		return BlockObj.activeSelf;
	}

	/// <summary>
	/// Reloads the avatar's stored ratios and hotkey data. Unlike Initialize, it applies no 0.1–0.9
	/// clamp to the scroll bars and does not rebuild the static labels.
	/// </summary>
	public void Reset()
	{
		if( null != HP_AutoUseConditionScrollBar )
		{
			HP_AutoUseConditionScrollBar.value = ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryLifeRatio ) * 0.01f;
		}

		if( null != MP_AutoUseConditionScrollBar )
		{
			MP_AutoUseConditionScrollBar.value = ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryManaRatio ) * 0.01f;
		}

		setHotItemData();
		setAutoUseItemProgressBar();
		setActiveBlockObj( false );
	}

	#region PRIVATE_METHOD
	private void setAutoUseDescLabel()
	{
		// Both active labels receive the same message and colour.
		if( null != AutoUseActiveLabel[0] )
		{
			UtilitySetting.SET_LABEL( AutoUseActiveLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE( (int)UtilitySetting.E_STRING_INDEX.DESC_INDEX_372 ), new Color( 0.7176471f, 0.77254903f, 0.79607844f ) );
		}

		if( null != AutoUseActiveLabel[1] )
		{
			UtilitySetting.SET_LABEL( AutoUseActiveLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE( (int)UtilitySetting.E_STRING_INDEX.DESC_INDEX_372 ), new Color( 0.7176471f, 0.77254903f, 0.79607844f ) );
		}
	}

	private void setActiveBlockObj( bool isActive )
	{
		if( null != BlockObj )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, BlockObj );
		}
	}

	private void setHPTextLabel()
	{
		if( null != Hp_TextLabel )
		{
			UtilitySetting.SET_LABEL( Hp_TextLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE( (int)UtilitySetting.E_STRING_INDEX.DESC_INDEX_102 ), Color.yellow );
		}
	}

	private void setMPTextLabel()
	{
		if( null != MP_TextLabel )
		{
			UtilitySetting.SET_LABEL( MP_TextLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE( (int)UtilitySetting.E_STRING_INDEX.DESC_INDEX_103 ), Color.yellow );
		}
	}

	private void setAutoUsePotionBgSprColor( UISprite spr, Color currColor )
	{
		if( null != spr )
		{
			spr.color = currColor;
		}
	}

	private void setAutoUseItemProgressBar()
	{
		setAutoUseItemProgressBar_HP();
		setAutoUseItemProgressBar_MP();		
	}

	private void setAutoUseItemProgressBar_HP()
	{
		if( null != HP_AutoUseConditionProgress )
		{
			// The bar takes the scroll-bar value. The label then shows the bar's value as a
			// rounded-up percent, so 0.5 shows 50%.
			HP_AutoUseConditionProgress.Set( HP_AutoUseConditionScrollBar.value, true );

			if( null != HP_AutoUseConditionLabel )
			{
				UtilitySetting.SET_LABEL( HP_AutoUseConditionLabel, string.Format( "{0}%", Mathf.CeilToInt( HP_AutoUseConditionProgress.value * 100 ) ), Color.white );
			}
		}
	}

	private void setAutoUseItemProgressBar_MP()
	{
		if( null != MP_AutoUseConditionProgress )
		{
			// Does for mana what the HP version does for life.
			MP_AutoUseConditionProgress.Set( MP_AutoUseConditionScrollBar.value, true );

			if( null != MP_AutoUseConditionLabel )
			{
				UtilitySetting.SET_LABEL( MP_AutoUseConditionLabel, string.Format( "{0}%", Mathf.CeilToInt( MP_AutoUseConditionProgress.value * 100 ) ), Color.white );
			}
		}
	}

	private void setAutoUseItemRegistrationDescLabel()
	{
		// Setting Length to zero empties the buffer for reuse. The label gets message 308 and
		// message 309 on separate lines.
		strBuilder.Length = 0;
		strBuilder.Append( S03_DATA_OBJECT.Instance.GET_MESSAGE( (int)UtilitySetting.E_STRING_INDEX.DESC_INDEX_308 ) );
		strBuilder.Append( "\n" );
		strBuilder.Append( S03_DATA_OBJECT.Instance.GET_MESSAGE( (int)UtilitySetting.E_STRING_INDEX.DESC_INDEX_309 ) );

		if( null != AutoUseConditionDescLabel )
		{
			UtilitySetting.SET_LABEL( AutoUseConditionDescLabel, strBuilder.ToString(), Color.white );
		}
	}

	private void setAutoUseItemLabel()
	{
		if( null != AutoUseLabel )
		{
			UtilitySetting.SET_LABEL( AutoUseLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE( (int)UtilitySetting.E_STRING_INDEX.DESC_INDEX_307 ), Color.yellow );
		}
	}
		
	private void setActiveCurrSelectPotionSlotSpr( int index )
	{
		CurrSelectSlotIndex = index;
	}

	/// <summary>
	/// Collects stack counts for the hotkeyed items, then draws each hotkey slot. tempCountArr has
	/// two entries, so mItemHotkeyInfo must not be longer than two. A hotkey whose item is not in
	/// the inventory keeps -1.
	/// </summary>
	private void setHotItemData()
	{
		int[] tempCountArr	= new int[] { -1, -1 };

		for( int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++ )
		{
			// Entries past mInventoryInfoSize and empty entries (index 0 or less) are skipped,
			// even though the loop walks the whole array.
			if( i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize ) continue;
			if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mIndex <= 0 ) continue;

			for( int j = 0; j < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo.Length; j++ )
			{
				// If the same item sits in several inventory entries, the count from the last
				// matching entry wins. For example, hotkeys {501, 0} with item 501 holding 7 give
				// counts {7, -1}; a 0 hotkey never matches because empty entries were skipped.
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mIndex != S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[ j ] ) continue;

				tempCountArr[j] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mDuplication;
			}
		}

		for( int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo.Length; i++ )
		{
			setHotInvenItemSpr( i, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[i] );
			setHotInvenItemAmount( i, tempCountArr[i] );
		}
	}

	private void setHotInvenItemSpr( int index, int itemIndex )
	{
		if( HotItemPotionSpr == null ) return;
		if( index >= HotItemPotionSpr.Length ) return;

		if( null != HotItemPotionSpr[index] )
		{
			// A hotkey value of 0 or less clears the icon.
			if( itemIndex <= 0 )
			{
				HotItemPotionSpr[index].spriteName = string.Empty;
			}
			else
			{
				HotItemPotionSpr[index].spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME( S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA( itemIndex ) );
			}
		}
	}

	private void setHotInvenItemAmount( int index, int amount )
	{
		if( HotItemPotionAmountLabel == null ) return;
		if( index >= HotItemPotionAmountLabel.Length ) return;

		if( null != HotItemPotionAmountLabel[index] )
		{
			// A count of zero, or -1 for an item that is missing, hides the count label, though
			// its text is still written.
			if( amount <= 0 )
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, HotItemPotionAmountLabel[index].gameObject );
				UtilitySetting.SET_LABEL( HotItemPotionAmountLabel[index], amount.ToString(), Color.white );
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, HotItemPotionAmountLabel[index].gameObject );
				UtilitySetting.SET_LABEL( HotItemPotionAmountLabel[index], amount.ToString(), new Color( 1f, 0.7764706f, 0.007843138f, 1f ) );
			}
		}
	}

	private void setAutoUseRegistrationInfoLabel()
	{
		if( null != AutoUseRegistrationInfoLabel )
		{
			UtilitySetting.SET_LABEL( AutoUseRegistrationInfoLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE( (int)UtilitySetting.E_STRING_INDEX.DESC_INDEX_306 ),Color.white );
		}
	}

	private void deActivateAlreadySelectedInvenItem()
	{
		// Finds the active inventory UI in the play scene by name and clears the item picked for
		// registration there.
		UIInven uIInven = UIController.Instance.FindCurrentSceneActivatUIObjByName( UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven" ).CurrSceneUIObj.GetComponent <UIInven>();

		if( null != uIInven )
		{
			uIInven.UIRegistration.ResetSelectedInvenItem();
		}
	}
	#endregion PRIVATE_METHOD
}
