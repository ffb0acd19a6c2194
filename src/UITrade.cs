/*
 * Drives the trade window. It relays item and silver registrations to the network object, shows
 * both carts through two UITradeInfo views, and switches the complete button between messages 487
 * and 488 from both sides' community state. The counterpart's object index and unique number live
 * in S01_GLOBAL_OBJECT: SetRegisterItemsComplete and SetAcceptingTrade write them, and ActivateUI,
 * the click handlers and the cancel request read them. Initialize and DeActivateUI both run reset,
 * which reinitializes every child view.
 */
using UnityEngine;
using System.Collections;

public class UITrade : UIObj
{
	public UITradeInven tradeInven;
	public UIEquipmentInfo_new uiEquipmentInfo;
	public UIInvenScrollView scrollView;
	public UIInven_Calculater calculater;
	public UITradeInfo myTradeCartInfo;
	public UITradeInfo targetTradeCartInfo;
	public UISprite RegisterCompleteBtnSpr;
	public BoxCollider RegisterCompleteBtnBoxCollider;
	public BoxCollider RegisterCancelBtnBoxCollider;
	public UILabel TradeBtnLabel;
	public UILabel CancelBtnLabel;
	/// <summary>
	/// Get_EquipIcon_Atals reads indexes 0 to 6, so this array needs at least seven entries.
	/// </summary>
	public UIAtlas[] itemAtlas;

	/// <summary>
	/// Goes through the inherited setactivate, not the private setActive that toggles the
	/// GameObject directly.
	/// </summary>
	public void SetActive(bool isActive)
	{
		setactivate(isActive);
	}

	/// <summary>
	/// Clears only the selection-level views. The carts keep their registered items, unlike with
	/// the private reset.
	/// </summary>
	public void Reset()
	{
		if(null != tradeInven)
		{
			tradeInven.Reset();
		}

		if(null != uiEquipmentInfo)
		{
			uiEquipmentInfo.Reset();
		}

		if(null != scrollView)
		{
			scrollView.Reset();
		}

		if(null != calculater)
		{
			calculater.Reset();
		}
	}

	public void UpdateTradeState(int targetCommunityState)
	{
		// The local state comes from player 0's mCommunityObjectInfo[1]; any value other than 0 or
		// 1 leaves the window unchanged.
		int myState = InGameManager.Instance.Players[0].AvatarInfo.mCommunityObjectInfo[1];

		if(myState == 0)
		{
			if(null != RegisterCompleteBtnSpr)
			{
				RegisterCompleteBtnSpr.color = Color.white;
			}

			setTradeCompleteBtnlabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(487));
		}
		else if(myState == 1)
		{
			if(null != RegisterCompleteBtnSpr)
			{
				RegisterCompleteBtnSpr.color = Color.gray;
			}

			if(null != tradeInven)
			{
				tradeInven.SetLockTradeInven(true);
			}

			// Everything is greyed, locked and disabled first; each target branch below re-enables
			// the button and decides whether the lock stays.
			setActivateTradeBtnBoxCollider(false);

			// When the target is still at 0, the inventory unlocks and the label returns to 487,
			// but the sprite stays grey from above.
			if(targetCommunityState == 0)
			{
				if(null != tradeInven)
				{
					tradeInven.SetLockTradeInven(false);
				}

				setActivateTradeBtnBoxCollider(true);

				setTradeCompleteBtnlabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(487));
			}
			else
			{
				// When the target has moved past 0, the sprite turns white and 488 shows, with the
				// inventory still locked.
				if(null != RegisterCompleteBtnSpr)
				{
					RegisterCompleteBtnSpr.color = Color.white;
				}

				setActivateTradeBtnBoxCollider(true);

				setTradeCompleteBtnlabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(488));
			}
		}

	}

	public void UpdateTargetTradeCartItem(int tTradeInfoIndex, ITEM_FACTOR itemFactor)
	{
		if(null != targetTradeCartInfo)
		{
			targetTradeCartInfo.SetOnCompleteRegisterTradeItem(tTradeInfoIndex, itemFactor);
		}
	}

	public void UpdateTargetSilverMoney(int tTradeInfoIndex, int amount)
	{
		if(null != targetTradeCartInfo)
		{
			targetTradeCartInfo.SetTargetRegisteredSilverAmount (tTradeInfoIndex, amount);
		}
	}

	/// <summary>
	/// Reads the registered trade silver from the current avatar's global info.
	/// SetRegisterSilverAmount also rewrites the top menu's money.
	/// </summary>
	public void UpdataSilverMoney()
	{
		if(null != myTradeCartInfo)
		{
			myTradeCartInfo.SetRegisterSilverAmount (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeSilverMoney);
		}
	}

	/// <summary>
	/// Copies each occupied global trade slot into the same slot index of the own cart, skipping
	/// slots with mIndex &lt;= 0, then refreshes the inventory list.
	/// </summary>
	public void UpdataTradeCartItem()
	{
		for(int i=0; i< (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo).Length; i++)
		{
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[i].mIndex <= 0)
			{
				continue;
			}

			if(null != myTradeCartInfo)
			{
				myTradeCartInfo.SetOnCompleteRegisterTradeItem(i, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[i]);
			}
		}

		UpdateTradeInventory();
	}

	/// <summary>
	/// The cart view checks for a free, unduplicated slot and sends the network request; Reset then
	/// clears the selection views.
	/// </summary>
	public void SetRegisterItem(int currentItemIndex, int currentItemInventorySlotIndex, UIAtlas atlas)
	{
		if(null != myTradeCartInfo)
		{
			myTradeCartInfo.SetRegisteredItem(currentItemIndex, currentItemInventorySlotIndex, atlas);
		}

		Reset();
	}

	public void SetRegisterSilverItem(int silverAmount)
	{
		// A zero or negative amount shows red message 483 and sends nothing. Both branches then
		// run Reset.
		if(silverAmount <= 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(483), Color.red);
		}
		else
		{
			S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_TRADE(-1, silverAmount, -1);
		}

		Reset();
	}

	/// <summary>
	/// Stores the counterpart's identity for the later click handlers, then locks the inventory and
	/// the complete button.
	/// </summary>
	public void SetRegisterItemsComplete(int targetObjectIndex, int targetObjectUniqNumber)
	{
		S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex = targetObjectIndex;
		S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex = targetObjectUniqNumber;


		if(null != tradeInven)
		{
			tradeInven.SetLockTradeInven(true);
		}

		setActivateTradeBtnBoxCollider(false);
	}

	/// <summary>
	/// Unlike SetRegisterItemsComplete, this also disables the cancel collider and leaves the
	/// inventory lock as it is.
	/// </summary>
	public void SetAcceptingTrade(int targetObjectIndex, int targetObjectUniqNumber)
	{
		S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex = targetObjectIndex;
		S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex = targetObjectUniqNumber;

		setActivateTradeCancelBtnBoxCollicer(false);
		setActivateTradeBtnBoxCollider(false);
	}

	/// <summary>
	/// Selects the item in the scroll list and the trade inventory, then opens the equipment info
	/// with the atlas from Get_EquipIcon_Atals.
	/// </summary>
	public void SetActiveEquipInfo(int currentItemIndex, int currentIndex, int currentItemInvenSlotIndex)
	{
		if(null != scrollView)
		{
			scrollView.OnCurrSelectItem(currentIndex);
		}

		if(null != tradeInven)
		{
			tradeInven.SetCurrSelectItem(currentItemIndex, currentItemInvenSlotIndex);
		}

		if(null != uiEquipmentInfo)
		{
			uiEquipmentInfo.SetActivate(true, 8, -1, currentItemInvenSlotIndex, Get_EquipIcon_Atals(currentItemIndex), false);
		}
	}

	public void SetActiveCalculater()
	{
		if(null != calculater)
		{
			calculater.SetActivate(7, true, -1, -1, 0);
		}
	}

	/// <summary>
	/// community stays -1 when InGameManager or player 0 is missing, and -1 matches neither branch,
	/// so the click then does nothing.
	/// </summary>
	public void OnClickTradeRegisterdItemComplete()
	{
		int community = -1;

		if (null != InGameManager.Instance && null != InGameManager.Instance.Players[0])
		{
			community = InGameManager.Instance.Players[0].AvatarInfo.mCommunityObjectInfo[1];
		}

		if(community == 0)
		{
			Debug.Log("!!!!! 거래 하기 버튼 ACT !!!!!!! " + community + " , " + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex + " , " + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);

			S02_NETWORK_OBJECT.Instance.T_COMMUNITY(8, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
		}
		else if(community == 1)
		{
			Debug.Log("!!!!! 승인 하기 버튼 ACT !!!!!!! " + community + " , " + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex + " , " + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);

			// Found by matching both ObjectIndex and UniqueNumber among valid players; with no
			// match the value stays -1.
			int targetState = -1;

			if(InGameManager.Instance.Players != null)
			{
				for(int i=0; i<InGameManager.Instance.Players.Length; i++)
				{
					if(false == InGameManager.Instance.Players[i].mValidState)
					{
						continue;
					}

					if(S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex == InGameManager.Instance.Players[i].ObjectIndex)
					{
						if(S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex == InGameManager.Instance.Players[i].UniqueNumber)
						{
							targetState = InGameManager.Instance.Players[i].AvatarInfo.mCommunityObjectInfo[1];
							break;
						}
					}
				}
			}

			Debug.Log("!!!!!" + targetState);

			// Any value except 0, including the -1 for no match, sends request 9. Only a
			// counterpart still at 0 gets the red wait notice.
			if(targetState != 0)
			{
				Debug.Log("!!!!! 승인 !!!!!!! " + community + " , " + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex + " , " + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);

				S02_NETWORK_OBJECT.Instance.T_COMMUNITY(9, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
			}
			else
			{
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 상대가 거래 준비중이 아닙니다. 기다려 주세요.", Color.red);
			}
		}
	}

	/// <summary>
	/// Closes the window through DeActivateUI whichever counterpart is passed.
	/// </summary>
	public void CancelTrade(int targetObjectIndex, int targetObjectUniqNumber)
	{
		DeActivateUI();
	}

	/// <summary>
	/// Sends request 7 to the counterpart stored earlier in S01_GLOBAL_OBJECT.
	/// </summary>
	public void OnClickCancelTrade()
	{
		S02_NETWORK_OBJECT.Instance.T_COMMUNITY(7, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
	}



	/// <summary>
	/// Maps the equip type of itemIndex to an atlas. Types 1 and 10 to 14 use itemAtlas[6], types 2
	/// and 6 use itemAtlas[4], and type 9 uses itemAtlas[0]. Types below 1, type 8 and types above
	/// 14 give null, and UITradeSlotItem hides the icon for a null atlas.
	/// </summary>
	public UIAtlas Get_EquipIcon_Atals(int itemIndex)
	{
		int type = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex);

		if(type < 1)
		{
			return null;
		}

		switch(type)
		{
		case 1:
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
			return itemAtlas[6];
		case 2:
		case 6:
			return itemAtlas[4];
		case 3:
			return itemAtlas[5];
		case 4:
			return itemAtlas[1];
		case 5:
			return itemAtlas[2];
		case 7:
			return itemAtlas[3];
		case 9:
			return itemAtlas[0];
		}

		return null;
	}
	
	public void UpdateTradeInventory()
	{
		if(null != tradeInven)
		{
			tradeInven.Reset();
		}
		
		if(null != scrollView)
		{
			scrollView.ReFreshScrollView();
		}
	}

	public override void Initialize(int depth)
	{
		setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);
		initialize();

		base.Initialize(depth);
	}

	public override void DeInitialize()
	{
		base.DeInitialize();
	}

	/// <summary>
	/// base.ActivateUI runs first. If InGameManager has no Players array, the method returns once
	/// the own cart is shown; the target cart, button colour, label and the final setActive are
	/// then left untouched.
	/// </summary>
	public override void ActivateUI()
	{
		base.ActivateUI();

		setActivateTradeBtnBoxCollider(true);
		setActivateTradeCancelBtnBoxCollicer(true);

		if(null != tradeInven)
		{
			tradeInven.SetActivate(true);
		}

		if(null != scrollView)
		{
			scrollView.Reset();
		}

		if(null != myTradeCartInfo)
		{
			myTradeCartInfo.SetActive(true, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName);
		}

		string targetName = string.Empty;

		if(null == InGameManager.Instance.Players)
		{
			return;
		}

		// The counterpart's name is looked up by the stored object index and unique number; with
		// no match the target cart shows an empty name.
		for(int i=0; i<InGameManager.Instance.Players.Length; i++)
		{
			if(false == InGameManager.Instance.Players[i].mValidState)
			{
				continue;
			}

			if(S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex == InGameManager.Instance.Players[i].ObjectIndex)
			{
				if(S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex == InGameManager.Instance.Players[i].UniqueNumber)
				{
					targetName = InGameManager.Instance.Players[i].AvatarInfo.mAvatarName;
					break;
				}
			}
		}

		if(null != targetTradeCartInfo)
		{
			targetTradeCartInfo.SetActive(true, targetName);
		}

		if(null != RegisterCompleteBtnSpr)
		{
			RegisterCompleteBtnSpr.color = Color.white;
		}

		setTradeCompleteBtnlabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(487));

		setActive(true);
	}

	/// <summary>
	/// reset runs before the base call, so every child view is reinitialized and the label cleared
	/// as the window closes.
	/// </summary>
	public override void DeActivateUI()
	{
		reset();
		setactivate(false);

		base.DeActivateUI();
	}

	#region Private

	private void initialize()
	{
		reset();

		// Trade and cancel colliders start enabled. Only the trade collider is re-enabled by state
		// updates. The cancel collider, once disabled by SetAcceptingTrade, is turned on again
		// here and whenever ActivateUI opens the screen.
		setActivateTradeBtnBoxCollider(true);
		setActivateTradeCancelBtnBoxCollicer(true);
	}

	private void setTradeCompleteBtnlabel(string message)
	{
		if(null != TradeBtnLabel)
		{
			UtilitySetting.SET_LABEL(TradeBtnLabel, message, Color.white);
		}
	}
	
	private void setCancelBtnLabel()
	{
		if(null != CancelBtnLabel)
		{
			UtilitySetting.SET_LABEL(CancelBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(85), Color.white);
		}
	}

	private void setActivateTradeBtnBoxCollider(bool isActive)
	{
		if(null != RegisterCompleteBtnBoxCollider)
		{
			UtilitySetting.SET_ENABLE_BOXCOLLIDER(isActive, RegisterCompleteBtnBoxCollider);
		}
	}

	private void setActivateTradeCancelBtnBoxCollicer(bool isActive)
	{
		if(null != RegisterCancelBtnBoxCollider)
		{
			UtilitySetting.SET_ENABLE_BOXCOLLIDER(isActive, RegisterCancelBtnBoxCollider);
		}
	}

	/// <summary>
	/// Runs to the end on its first step. It shows the server loading sequence, locks the inventory
	/// and disables the complete button, then stops.
	/// </summary>
	IEnumerator steadyDelay(float t)
	{
		if(null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(true);
		}

		if(null != tradeInven)
		{
			tradeInven.SetLockTradeInven(true);
		}	

		setActivateTradeBtnBoxCollider(false);

		yield break;
	}

	private void setActive(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
	}

	/// <summary>
	/// tradeInven is initialized before scrollView, which receives it in its own Initialize.
	/// </summary>
	private void reset()
	{
		if(null != RegisterCompleteBtnSpr)
		{
			RegisterCompleteBtnSpr.color = Color.white;
		}

		if(null != myTradeCartInfo)
		{
			myTradeCartInfo.Initialize();
		}

		if(null != targetTradeCartInfo)
		{
			targetTradeCartInfo.Initialize();
		}

		if(null != tradeInven)
		{
			tradeInven.Initialize();
		}

		if(null != scrollView)
		{
			scrollView.Initialize(tradeInven);
		}
		
		if(null != uiEquipmentInfo)
		{
            uiEquipmentInfo.Initialize();
		}

		if(null != calculater)
		{
			calculater.Initialize();
		}

		setTradeCompleteBtnlabel(string.Empty);

		// Ends hidden through setactivate(false); ActivateUI shows the GameObject again with
		// setActive(true).
		setactivate(false);
	}

	#endregion
}
