/*
 * Shows one side of a trade: the owner name, the item slots in registerSlotItems and a silver
 * amount. For the own side, SetRegisteredItem checks the current avatar's global trade slots and
 * sends the registration request. The methods that fill slots look up the active UITrade by name
 * to get each item's icon atlas. reset clears the slots, the silver label and the name.
 */
using UnityEngine;

public class UITradeInfo : MonoBehaviour
{
	public UILabel ownerAvatarName;
	public UITradeSlotItem[] registerSlotItems;
	public UILabel silverAmountLabel;

	private int registerdSilverAmount;

	public void Initialize()
	{
		initialize();
	}

	public void SetActive(bool isActive, string ownerAvatarName)
	{
		setCartOwnerAvatarName(ownerAvatarName);

		setActive(isActive);
	}

	/// <summary>
	/// Writes only the silver label; unlike SetRegisterSilverAmount, it leaves the top menu money
	/// alone.
	/// </summary>
	public void SetTargetRegisteredSilverAmount(int tTradeInfoslot, int amount)
	{
		setRegisterSilverAmount(amount);
	}

	/// <summary>
	/// Only the slot whose index equals tTradeInfoslot gets the item; an index outside the array,
	/// or a null slot there, changes nothing.
	/// </summary>
	public void SetTargetRegisteredItem(int tTradeInfoslot, ITEM_FACTOR itemFactor)
	{
		UITrade uiTrade = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade").CurrSceneUIObj.GetComponent<UITrade>();
		
		if(null == uiTrade)
		{
			return;
		}

		for(int i=0; i<registerSlotItems.Length; i++)
		{
			if(null == registerSlotItems[i])
			{
				continue;
			}

			if(tTradeInfoslot == i)
			{
				Debug.Log(" !!!!! " + itemFactor.mIndex + " , " + itemFactor.mDuplication);
				registerSlotItems[i].SetRegisterItem(itemFactor.mIndex, uiTrade.Get_EquipIcon_Atals(itemFactor.mIndex));
				break;
			}
		}
	}

	/// <summary>
	/// The top menu shows inventory silver minus the registered amount: 10,000 in inventory with
	/// 2,500 registered shows 7,500.
	/// </summary>
	public void SetRegisterSilverAmount(int amount)
	{
		UITopMenu topMenu = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "TopMenu").CurrSceneUIObj.GetComponent<UITopMenu>();

		if(null != topMenu)
		{
			int remainSilver = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney - amount;
			topMenu.SetGameMoneyLabel(remainSilver);
		}

		setRegisterSilverAmount(amount);
	}

	/// <summary>
	/// Uses the same slot search as SetTargetRegisteredItem. UITrade calls it for the own cart from
	/// UpdataTradeCartItem and for the target cart from UpdateTargetTradeCartItem.
	/// </summary>
	public void SetOnCompleteRegisterTradeItem(int tradeSlotIndex, ITEM_FACTOR factor)
	{
		UITrade uiTrade = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade").CurrSceneUIObj.GetComponent<UITrade>();

		for(int i=0; i<registerSlotItems.Length; i++)
		{
			if(null == registerSlotItems[i])
			{
				continue;
			}

			if(i == tradeSlotIndex)
			{	
				Debug.Log(" !!!!! " + factor.mIndex + " , " + factor.mDuplication);
				registerSlotItems[i].SetRegisterItem(factor.mIndex, uiTrade.Get_EquipIcon_Atals(factor.mIndex));
				break;
			}
		}
	}

	public void SetRegisteredItem(int itemIndex, int itemInventorySlotIndex, UIAtlas altas)
	{
		// existEmptySlot starts true and turns false once a free slot (mIndex <= 0) is found, so
		// true means the cart is full.
		bool existEmptySlot = true;

		bool existSameItem = false;

		int existEmptySlotIndex = -1;

		for(int i=0; i<S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo.Length; i++)
		{
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[i].mIndex <= 0)
			{
				existEmptySlot = false;

				existEmptySlotIndex = i;

				break;
			}
		}

		// Example: with trade slots {12, 0, 0}, free slot 1 is found. An itemIndex of 12 is then
		// rejected as already registered, while 30 is sent with slot 1.
		for(int i=0; i<S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo.Length; i++)
		{
			if(itemIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[i].mIndex)
			{
				existSameItem = true;
			
				break;
			}
		}

		if(false == existEmptySlot)
		{
			if(true == existSameItem)
			{
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 이미 거래창에 등록된 아이템 입니다. ", Color.red);

				return;
			}
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 거래창에 빈공간이 없습니다. ", Color.red);

			return;
		}

		if(existEmptySlotIndex < 0)
		{
			return;
		}

		Debug.Log("!!!!! ITEM TRADE REGISTERD !!!!! : " + itemInventorySlotIndex + " , " + S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInventorySlotIndex].mDuplication + " , " + existEmptySlotIndex);

		// The inventory slot's whole mDuplication count is sent together with the free trade slot
		// index.
		S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_TRADE(itemInventorySlotIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInventorySlotIndex].mDuplication, existEmptySlotIndex);
	}

	public void Reset()
	{
		reset();
	}

	#region Private

	private void initialize()
	{
		reset();
	}

	private void setRegisterSilverAmount(int amount)
	{
		if(null != silverAmountLabel)
		{
			// n0 adds group separators and no decimals, so 2500 shows as 2,500 under a culture
			// that uses commas.
			UtilitySetting.SET_LABEL(silverAmountLabel, string.Format("{0:n0}", amount), Color.yellow);
		}
	}

	private void setCartOwnerAvatarName(string avatarName)
	{
		if(null != ownerAvatarName)
		{
			UtilitySetting.SET_LABEL(ownerAvatarName, avatarName, Color.white);
		}
	}

	private void setActive(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
	}

	private void reset()
	{
		// -1 marks that no silver is registered, while the label still shows 0.
		registerdSilverAmount = -1;

		if(null != registerSlotItems)
		{
			for(int i=0; i<registerSlotItems.Length; i++)
			{
				registerSlotItems[i].Initialize();
			}
		}
		
		setRegisterSilverAmount(0);

		setCartOwnerAvatarName(string.Empty);
	}

	#endregion
}
