/*
 * Decodes server replies about equipment changes, item moves between inventory, equipment, trade
 * and shop, shop and world lists, item upgrades, chat and quest progress, and applies each one to
 * game state and the UI. Every handler starts reading the shared receive buffer mRecvBuffer_1 at
 * offset 8 and walks a local seek forward over consecutive 4-byte ints or fixed-width byte
 * strings. Most handlers then clear mWaitForItemPacket, and the two equip-move replies also clear
 * mWaitForActionPacket. After that they play a sound, show a message chosen by the error field,
 * refresh whichever panels the UIController finds, and switch off the server loading overlay. No
 * handler checks the packet length, so each one relies on the buffer already holding its full
 * layout.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Text;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
	/// <summary>
	/// Applies one item's data to a player in InGameManager.Instance.Players. After the 8-byte
	/// offset it reads four ints: a gate flag at 8, object index at 12, unique number at 16 and
	/// slot at 20. Eleven item-factor ints follow: mIndex at 24, mDuplication 28, mImprove 32,
	/// mMelt 36, mSocketNumber 40, socket entries 44 to 60 and mExperience at 64, so the read ends
	/// at byte 68.
	/// </summary>
	private void R_OBJECT_EQUIP_INFO()
	{
		int i_mRecvBufferSeek = 0;
		// Scratch buffer reused for every int field. Each read copies four bytes into it, and
		// BitConverter.ToInt32 decodes them in the platform's byte order.
		byte[] byte_int = new byte[U03_CONFIG.sizeOfInt];

		// The first eight bytes are skipped; every handler in this file begins its reads at offset
		// 8.
		i_mRecvBufferSeek = 8;

		// uniqueObjectIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		// This first field gates the whole update: only a value of 1 lets the handler touch any
		// player.
		int playerUniqueNumberTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// player UniqueIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int playerUniqueIndexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);
		// player UniqueNumber
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int playerUniqueNumberTemp2 = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);
		// player uniqueObject
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int itemSlotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// A fresh ITEM_FACTOR is filled field by field, then passed to Assign on the target slots,
		// so no earlier item object is shared with this reply.
		ITEM_FACTOR tempItemFactor = new ITEM_FACTOR();
		// mIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		tempItemFactor.mIndex = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mDuplication
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		tempItemFactor.mDuplication = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mImprove
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		tempItemFactor.mImprove = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mMelt
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		tempItemFactor.mMelt = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mSocketNumber
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		tempItemFactor.mSocketNumber = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// The array gets exactly five entries to match the five socket ints that follow in the
		// packet.
		tempItemFactor.mSocketInfo = new int[5];
		// mSocketInfo[0]
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		tempItemFactor.mSocketInfo[0] = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mSocketInfo[1]
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		tempItemFactor.mSocketInfo[1] = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mSocketInfo[2]
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		tempItemFactor.mSocketInfo[2] = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mSocketInfo[3]
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		tempItemFactor.mSocketInfo[3] = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mSocketInfo[4]
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		tempItemFactor.mSocketInfo[4] = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mExperience
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		tempItemFactor.mExperience = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// Any value other than 1 ends the method after parsing, with no state changed.
		if (1 == playerUniqueNumberTemp)
		{
            PlayerActor tempPlayer = null;

			// Linear search: entries with mValidState false are skipped, then ObjectIndex and
			// UniqueNumber must both match, and the first full match wins.
			for (int iLoop = 0; iLoop < InGameManager.Instance.Players.Length; iLoop++)
			{
				if (false == InGameManager.Instance.Players[iLoop].mValidState)
				{
					continue;
				}

				if (playerUniqueIndexTemp != InGameManager.Instance.Players[iLoop].ObjectIndex)
				{
					continue;
				}

				if (playerUniqueNumberTemp2 == InGameManager.Instance.Players[iLoop].UniqueNumber)
				{
					tempPlayer = InGameManager.Instance.Players[iLoop];
					break;
				}
			}

			// When no valid player matches, the reply is dropped without side effects.
			if (null == tempPlayer)
			{
				return;
			}
            
            // Slot 5 takes the weapon path, which also derives the avatar's mWeapon group from the
            // item's type. Every other slot only copies the item data.
            if (itemSlotTemp == 5)
            {
                // wType stays 0 when the item's type matches none of the nine listed weapon types.
                // For example, an item of type PALMER yields 3, the same group as VIBRA_SHOOTER
                // and ENVY, while MERCI yields 1 like FLAM_SHOOTER and MAG_SHOTGUN.
                int wType = 0;
                // The type lookup is repeated in each branch with the same item index. The checks
                // run in order, and the first matching type decides wType.
                if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tempItemFactor.mIndex) == (int)U03_BASE_ORDER.ITEM_WEAPON_1_TYPE.FLAM_SHOOTER)
                {
                    wType = 1;
                }
                else if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tempItemFactor.mIndex) == (int)U03_BASE_ORDER.ITEM_WEAPON_1_TYPE.PROGUN)
                {
                    wType = 2;
                }
                else if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tempItemFactor.mIndex) == (int)U03_BASE_ORDER.ITEM_WEAPON_1_TYPE.VIBRA_SHOOTER)
                {
                    wType = 3;
                }
                else if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tempItemFactor.mIndex) == (int)U03_BASE_ORDER.ITEM_WEAPON_1_TYPE.POWER_PISTOL)
                {
                    wType = 2;
                }
                else if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tempItemFactor.mIndex) == (int)U03_BASE_ORDER.ITEM_WEAPON_1_TYPE.MERCI)
                {
                    wType = 1;
                }
                else if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tempItemFactor.mIndex) == (int)U03_BASE_ORDER.ITEM_WEAPON_1_TYPE.PALMER)
                {
                    wType = 3;
                }
                else if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tempItemFactor.mIndex) == (int)U03_BASE_ORDER.ITEM_WEAPON_1_TYPE.MAG_SHOTGUN)
                {
                    wType = 1;
                }
                else if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tempItemFactor.mIndex) == (int)U03_BASE_ORDER.ITEM_WEAPON_1_TYPE.NIVA_SHOTGUN)
                {
                    wType = 2;
                }
                else if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tempItemFactor.mIndex) == (int)U03_BASE_ORDER.ITEM_WEAPON_1_TYPE.ENVY)
                {
                    wType = 3;
                }
                // When the matched player has the same ObjectIndex and UniqueNumber as Players[0],
                // the global avatar record at CURR_AVATAR_INDEX gets the same weapon group and
                // item, keeping the two copies equal.
                if (InGameManager.Instance.Players[0].ObjectIndex == tempPlayer.ObjectIndex && InGameManager.Instance.Players[0].UniqueNumber == tempPlayer.UniqueNumber)
                {
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon = wType;
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[itemSlotTemp].Assign(tempItemFactor);
                }
                // In this branch the player's own AvatarInfo is updated in every case.
                // ResetForceEquipment is called only after the assignment, so it works with the
                // new item.
                tempPlayer.AvatarInfo.mWeapon = wType;
                tempPlayer.AvatarInfo.mEquipInfo[itemSlotTemp].Assign(tempItemFactor);
                tempPlayer.ResetForceEquipment(itemSlotTemp);
            }
            else
            {
                if (itemSlotTemp == 5)
                {
                    S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)U03_BASE_ORDER.E_UI_EFFECT_SOUND.UI_WEAPON_EQUIP);
                }
                else
                {
                    S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)U03_BASE_ORDER.E_UI_EFFECT_SOUND.UI_EQUIP_EQUIP);
                }
                // Same Players[0] mirroring as the weapon path, but mWeapon is left unchanged for
                // non-weapon slots.
                if (InGameManager.Instance.Players[0].ObjectIndex == tempPlayer.ObjectIndex && InGameManager.Instance.Players[0].UniqueNumber == tempPlayer.UniqueNumber)
                {
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[(int)itemSlotTemp].Assign(tempItemFactor);
                }
                tempPlayer.AvatarInfo.mEquipInfo[itemSlotTemp].Assign(tempItemFactor);
                tempPlayer.ResetForceEquipment(itemSlotTemp);
            }
            
		}
	}

	/// <summary>
	/// Answers a move from inventory to equipment: error at 8, slot at 12, item index at 16. An
	/// errorTemp of 0 means success.
	/// </summary>
	private void R_INVENTORY_TO_EQUIP_OK()
	{
		int i_mRecvBufferSeek = 0;
		byte[] byte_int = new byte[U03_CONFIG.sizeOfInt];

		i_mRecvBufferSeek = 8;

		// mError
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int errorTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mSlot
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int slotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int indexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// Both wait flags are cleared before any UI work and whatever the error value, so a failed
		// move clears them just like a successful one.
		mWaitForActionPacket = false;
		mWaitForItemPacket = false;

		// An item index of 12 also resets the secondary weapon set, but only when the in-game UI
		// exists.
		if (indexTemp == 12)
		{
			if (null != UIInGame.Instance)
			{
				UIInGame.Instance.UIUseItem.uiSecondaryWeaponSet.Reset();
			}
		}

		// The move sound plays on success and failure alike; only the message id and colour depend
		// on errorTemp.
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)U03_BASE_ORDER.E_UI_EFFECT_SOUND.UI_ITEM_MOVE);

		if (0 == errorTemp)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(392), Color.black);

            // The option panel is refreshed on success only. If the lookup chain finds no panel
            // and throws, the catch keeps that from stopping the refreshes below.
            try
            {
                UIOption tempObj = null;

                tempObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption").CurrSceneUIObj.GetComponent<UIOption>();
                if (null != tempObj)
                {
                    tempObj.UpdateData();
                }

            }
            catch (Exception err)
            {
                err.ToString();
            }

            
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(393), Color.red);
		}

        // UPDATE
        try
        {
            // The character panel and the inventory are refreshed in separate try blocks, so a
            // missing character panel doesn't prevent the inventory refresh.
            UICharacterPanel tempCharacterPanel = null;
            tempCharacterPanel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter").CurrSceneUIObj.GetComponent<UICharacterPanel>();
            if (null != tempCharacterPanel)
            {
                tempCharacterPanel.UpdateEquipmentInfo();
            }

        }
        catch (Exception err)
        {
            err.ToString();
        }


        try
        {
            UIInven tempObj = null;

            tempObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY , "UIInven").CurrSceneUIObj.GetComponent<UIInven>();
            if (null != tempObj)
            {
                tempObj.UpdateItem();
            }

        }
        catch (Exception err)
        {
            err.ToString();
        }

        // The loading overlay is switched off last, after every panel refresh has been attempted,
        // and only if UIController exists.
        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
	}

	/// <summary>
	/// Uses the same layout and flag clearing as the inventory-to-equip reply (error, slot, item
	/// index from offset 8). Here the secondary weapon set is reset when the item index is 300, and
	/// the reset comes after the message instead of before the sound.
	/// </summary>
	private void R_EQUIP_TO_INVENTORY_OK()
	{
		int i_mRecvBufferSeek = 0;
		byte[] byte_int = new byte[U03_CONFIG.sizeOfInt];

		i_mRecvBufferSeek = 8;

		// mError
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int errorTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mSlot
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int slotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int indexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		mWaitForActionPacket = false;
		mWaitForItemPacket = false;

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)U03_BASE_ORDER.E_UI_EFFECT_SOUND.UI_ITEM_MOVE);

		// Shows the same two message ids as the inventory-to-equip reply, black on success and red
		// on failure.
		if (0 == errorTemp)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(392), Color.black);
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(393), Color.red);
		}
		
		if (indexTemp == 300)
		{
			if (null != UIInGame.Instance)
			{
				UIInGame.Instance.UIUseItem.uiSecondaryWeaponSet.Reset();
			}
		}

        // UPDATE
        try
        {
            // Both refreshes share one try block, so an exception while finding the character
            // panel skips the inventory refresh. The panel is updated through
            // Equipment.UpdateEquipmentItem, not UpdateEquipmentInfo.
            UICharacterPanel tempCharacterPanel = null;

            tempCharacterPanel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter").CurrSceneUIObj.GetComponent<UICharacterPanel>();
            if (null != tempCharacterPanel)
            {
                tempCharacterPanel.Equipment.UpdateEquipmentItem();
            }

            UIInven tempInven = null;

            tempInven = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven").CurrSceneUIObj.GetComponent<UIInven>();
            if (null != tempInven)
            {
                tempInven.UpdateItem();
            }
        }
        catch (Exception err)
        {
            err.ToString();
        }

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
	}

	/// <summary>
	/// Answers a move from inventory to trade: error at 8, inventory slot at 12, item index at 16,
	/// trade slot at 20. Only mWaitForItemPacket is cleared, and no panel is refreshed; the handler
	/// shows a message and turns off the overlay.
	/// </summary>
	private void R_INVENTORY_TO_TRADE_OK()
	{
		int i_mRecvBufferSeek = 0;
		byte[] byte_int = new byte[U03_CONFIG.sizeOfInt];

		i_mRecvBufferSeek = 8;

		// mError
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int errorTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mInvenSlot
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int invenSlotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int indexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mTradeSlot
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int tradeSlotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		mWaitForItemPacket = false;
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)U03_BASE_ORDER.E_UI_EFFECT_SOUND.UI_ITEM_MOVE);

		// Success shows message 399 through SHOW_MESSAGE_1, which takes no colour; failure shows
		// 400 in red through SHOW_MESSAGE_2.
		if (0 == errorTemp)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(399));
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(400), Color.red);
		}

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
	}

	/// <summary>
	/// Mirrors the inventory-to-trade reply with the slots swapped: after the error at 8 come trade
	/// slot at 12, item index at 16 and inventory slot at 20. Messages 401 and 402 take the places
	/// of 399 and 400.
	/// </summary>
	private void R_TRADE_TO_INVENTORY_OK()
	{
		int i_mRecvBufferSeek = 0;
		byte[] byte_int = new byte[U03_CONFIG.sizeOfInt];

		i_mRecvBufferSeek = 8;

		// mError
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int errorTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mTradeSlot
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int tradeSlotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int indexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mInvenSlot
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int invenSlotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		mWaitForItemPacket = false;
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)U03_BASE_ORDER.E_UI_EFFECT_SOUND.UI_ITEM_MOVE);

		if (0 == errorTemp)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(401));
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(402), Color.red);
		}

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
	}

	/// <summary>
	/// Answers a sale to the shop: error at 8, item index at 12, shop option at 16. After the
	/// message it refreshes the top menu and the character panel's sell-item view.
	/// </summary>
	private void R_INVENTORY_TO_SHOP_OK()
	{
		int i_mRecvBufferSeek = 0;
		byte[] byte_int = new byte[U03_CONFIG.sizeOfInt];

		i_mRecvBufferSeek = 8;

		// mError
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int errorTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mItemIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int itemIndexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mShopOption
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int shopOptionTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		mWaitForItemPacket = false;
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)U03_BASE_ORDER.E_UI_EFFECT_SOUND.UI_ITEM_MOVE);

		if (0 == errorTemp)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(394), Color.black);
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(395), Color.red);
		}
        
        // UPDATE
        UITopMenu tempTopMenu = null;

		// The top menu, and the character panel when that page has been opened, are refreshed on
		// success and on failure.
		tempTopMenu = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY , "TopMenu").CurrSceneUIObj.GetComponent<UITopMenu>();
		if (null != tempTopMenu)
		{
			tempTopMenu.UpdateTopMenu();
		}

		UICharacterPanel tempCharacter = null;

		// The character panel is looked up in two steps with a null check in between, so an absent
		// panel skips UpdateSellItem without throwing.
		UIObj tempCharacterObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY , "UICharacter");
		if (null != tempCharacterObj)
		{
			tempCharacter = tempCharacterObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
		}
		if (null != tempCharacter)
		{
			tempCharacter.Equipment.ItemThrowAwayInfo.UpdateSellItem();
		}

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
	}

	/// <summary>
	/// Answers a purchase from the shop: error at 8, item index at 12, then the shop silver and
	/// shop gold ints at 16 and 20.
	/// </summary>
	private void R_SHOP_TO_INVENTORY_OK()
	{
		int i_mRecvBufferSeek = 0;
		byte[] byte_int = new byte[U03_CONFIG.sizeOfInt];

		i_mRecvBufferSeek = 8;

		// mError
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int errorTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mItemIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int itemIndexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mShopSilver
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int shopSilverTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mShopGold
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int shopGoldTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		mWaitForItemPacket = false;
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)U03_BASE_ORDER.E_UI_EFFECT_SOUND.UI_ITEM_MOVE);
		
		UIShop tempShop = null;

		// The shop panel is found once, before the error check, and both outcomes reuse it.
		tempShop = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY , "UIShop").CurrSceneUIObj.GetComponent<UIShop> ();

		// Only an error value of 1 counts as failure here; any other value takes the success path.
		// For example, errorTemp 2 shows message 381 in black and resets the shop.
		if (1 == errorTemp)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(380), Color.red);

			if (null != tempShop)
			{
				// On failure the shop lists are refreshed, not reset.
				tempShop.UpdataShopLists();
			}
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(381), Color.black);

			// On success the shop is reset, then the top menu and the inventory are refreshed.
			// Only the inventory refresh is wrapped in try/catch.
			if (null != tempShop)
			{
				tempShop.Reset();
			}

			UITopMenu tempTopMenu = null;
			tempTopMenu = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY , "TopMenu").CurrSceneUIObj.GetComponent<UITopMenu>();
			if (null != tempTopMenu)
			{
				tempTopMenu.UpdateTopMenu();
			}

            try
            {
                UIInven tempObj = null;

                tempObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven").CurrSceneUIObj.GetComponent<UIInven>();
                if (null != tempObj)
                {
                    tempObj.UpdateItem();
                }

            }
            catch (Exception err)
            {
                err.ToString();
            }

		}

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
	}

	/// <summary>
	/// Hands parsing to PACKET_TO_G_SHOP_GOLD_INFO, which receives offset 8 and returns the offset
	/// past what it read. Only the item wait flag is cleared; no UI is refreshed and the overlay is
	/// left as it is.
	/// </summary>
	private void R_SHOP_GOLD_INFO_OK()
	{
		int i_mRecvBufferSeek = 0;

		i_mRecvBufferSeek = 8;

		i_mRecvBufferSeek = PACKET_TO_G_SHOP_GOLD_INFO(i_mRecvBufferSeek);

		mWaitForItemPacket = false;
	}

	/// <summary>
	/// Works like the gold reply, but after the parser call it passes
	/// mG_SHOP_SILVER_INFO_FOR_PACKET to the shop panel and then turns off the loading overlay.
	/// </summary>
	private void R_SHOP_SILVER_INFO_OK()
	{
		int i_mRecvBufferSeek = 0;

		i_mRecvBufferSeek = 8;

		i_mRecvBufferSeek = PACKET_TO_G_SHOP_SILVER_INFO(i_mRecvBufferSeek);

		mWaitForItemPacket = false;

		// UPDATE
		UIShop tempShop = null;
		tempShop = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY , "UIShop").CurrSceneUIObj.GetComponent<UIShop>();
		if (null != tempShop)
		{
			tempShop.UpdateShopSilverItemResetData(mG_SHOP_SILVER_INFO_FOR_PACKET);
		}

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
	}

	/// <summary>
	/// Hands parsing to PACKET_TO_G_WORLD_INFO from offset 8 and clears the item wait flag; nothing
	/// is shown or refreshed.
	/// </summary>
	private void R_WORLD_INFO_OK()
	{
		int i_mRecvBufferSeek = 0;

		i_mRecvBufferSeek = 8;

		i_mRecvBufferSeek = PACKET_TO_G_WORLD_INFO(i_mRecvBufferSeek);

		mWaitForItemPacket = false;
	}

	/// <summary>
	/// Reads five ints from offset 8: error, slot, item index, material slot and material index at
	/// 8, 12, 16, 20 and 24. Only errorTemp leaves the method: it is broadcast as an int under
	/// Broad_UI_UpdateItemImproveInfo, and the listeners decide how to react.
	/// </summary>
	private void R_ITEM_IMPROVE_OK()
	{
		int i_mRecvBufferSeek = 0;
		byte[] byte_int = new byte[U03_CONFIG.sizeOfInt];

		i_mRecvBufferSeek = 8;

		// mError
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int errorTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mSlot
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int slotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int indexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mMaterialSlot
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int invenSlotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mMaterialIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int materialIndexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		mWaitForItemPacket = false;


		BroadCastMessenger<int>.Broadcast((int)U03_MSG_ORDER.Broad_UI_UpdateItemImproveInfo, errorTemp);
	}

	/// <summary>
	/// Same five-int layout and flow as the improve reply, broadcast under
	/// Broad_UI_UpdateItemLevelUpInfo.
	/// </summary>
	private void R_ITEM_LEVEL_UP_OK()
	{
		int i_mRecvBufferSeek = 0;
		byte[] byte_int = new byte[U03_CONFIG.sizeOfInt];

		i_mRecvBufferSeek = 8;

		// mError
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int errorTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mSlot
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int slotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int indexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mMaterialSlot
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int invenSlotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mMaterialIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int materialIndexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		mWaitForItemPacket = false;


		BroadCastMessenger<int>.Broadcast((int)U03_MSG_ORDER.Broad_UI_UpdateItemLevelUpInfo, errorTemp);
	}

	/// <summary>
	/// Same five-int layout and flow as the improve reply, broadcast under
	/// Broad_UI_UpdateItemMeltInfo.
	/// </summary>
	private void R_ITEM_MELT_OK()
	{
		int i_mRecvBufferSeek = 0;
		byte[] byte_int = new byte[U03_CONFIG.sizeOfInt];

		i_mRecvBufferSeek = 8;

		// mError
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int errorTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mSlot
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int slotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int indexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mMaterialSlot
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int invenSlotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mMaterialIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int materialIndexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		mWaitForItemPacket = false;

		BroadCastMessenger<int>.Broadcast((int)U03_MSG_ORDER.Broad_UI_UpdateItemMeltInfo, errorTemp);
	}

	/// <summary>
	/// Reads the improve reply's five ints plus a socket index at 28, then clears the item wait
	/// flag. Unlike the improve, level-up and melt replies, it broadcasts nothing.
	/// </summary>
	private void R_ITEM_SOCKET_OK()
	{
		int i_mRecvBufferSeek = 0;
		byte[] byte_int = new byte[U03_CONFIG.sizeOfInt];

		i_mRecvBufferSeek = 8;

		// mError
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int errorTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mSlot
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int slotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int indexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mMaterialSlot
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int invenSlotTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mMaterialIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int materialIndexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mSocketIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int socketIndexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		mWaitForItemPacket = false;
	}

	/// <summary>
	/// Handles a chat line: a type int at 8, a 21-byte nickname at 12 to 32 and a 101-byte message
	/// at 33 to 133. This handler leaves both wait flags as they are.
	/// </summary>
	private void R_CHAT_INFO()
	{
		int i_mRecvBufferSeek = 0;
		byte[] byte_int = new byte[U03_CONFIG.sizeOfInt];
		// The sizes 21 and 101 set both the decode length and how far the seek moves. Changing one
		// without the other misaligns every field after it.
		byte[] byte_nick = new byte[21];
		byte[] byte_message = new byte[101];

		i_mRecvBufferSeek = 8;

		// mType
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int typeTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mChatNickname
		string chatNickNameTemp = string.Empty;
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_nick, 0, sizeof(byte) * 21);
		// The whole 21-byte field is decoded with Encoding.Default, whatever the text length, and
		// the result goes through GET_VALID_STRING before use.
		chatNickNameTemp = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.Default.GetString(byte_nick, 0, byte_nick.Length));
		i_mRecvBufferSeek = i_mRecvBufferSeek + (sizeof(byte) * 21);

		// mChatMessage
		string chatMessageTemp = string.Empty;
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_message, 0, sizeof(byte) * 101);
		chatMessageTemp = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.Default.GetString(byte_message, 0, byte_message.Length));
		i_mRecvBufferSeek = i_mRecvBufferSeek + (sizeof(byte) * 101);

		// Only whispers are filtered. When the whisper option returns 2, the method returns
		// without showing anything; every other chat type, and whispers under any other option
		// value, goes through.
		bool bBlockCheck = false;
		// Option
		switch (typeTemp)
		{
		case (int)U03_BASE_ORDER.CHAT_TYPE.WHISPER:
			if (OptionData.Instance.OptionSetting.GetEnableWisperRequest() == 2)
			{
				bBlockCheck = true;
				return;
			}
			else
			{
				bBlockCheck = false;
			}
			break;

		default:
			break;
		}

		if (true == bBlockCheck)
		{
			return;
		}

		// The chat reaches the in-game chat UI only when UIInGame exists; otherwise it is dropped.
		if (null != UIInGame.Instance)
		{
			UIInGame.Instance.UIIngameChat.ReceieveChat(typeTemp,chatNickNameTemp,chatMessageTemp);
		}
	}

	/// <summary>
	/// Reads six ints from offset 8: the quest index at 8, then five quest values at 12, 16, 20, 24
	/// and 28.
	/// </summary>
	private void R_QUEST_INFO()
	{
		int i_mRecvBufferSeek = 0;
		byte[] byte_int = new byte[U03_CONFIG.sizeOfInt];

		i_mRecvBufferSeek = 8;

		// mQuestIndex
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int questIndexTemp = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mQuestInfo[0]
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int questInfoTemp_1 = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mQuestInfo[1]
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int questInfoTemp_2 = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mQuestInfo[2]
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int questInfoTemp_3 = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mQuestInfo[3]
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int questInfoTemp_4 = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		// mQuestInfo[4]
		System.Array.Copy(mRecvBuffer_1, i_mRecvBufferSeek, byte_int, 0, sizeof(int));
		int questInfoTemp_5 = BitConverter.ToInt32(byte_int, 0);
		i_mRecvBufferSeek = i_mRecvBufferSeek + sizeof(int);

		mWaitForItemPacket = false;

        // The five values overwrite mQuestInfo[0] to [4] of the global avatar at
        // CURR_AVATAR_INDEX, in packet order. The quest index is not stored there; it goes only to
        // the quest widget.
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[0] = questInfoTemp_1;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[1] = questInfoTemp_2;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[2] = questInfoTemp_3;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[3] = questInfoTemp_4;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[4] = questInfoTemp_5;

        // The widget update runs only when both UIInGame and its LeftTopMenu exist, but the global
        // record above is written either way.
        if (null != UIInGame.Instance)
        {
            if (null != UIInGame.Instance.LeftTopMenu)
            {
                UIInGame.Instance.LeftTopMenu.questInfo.UpdateData(questIndexTemp);
            }
        }
	}
}
