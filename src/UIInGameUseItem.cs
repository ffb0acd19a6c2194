/*
 * Drives the item hotkey buttons from the current avatar's item hotkey ids. InitializeSetData
 * marks each button as set or empty, passing its item id and maximum amount, and initializes the
 * optional secondary weapon set. It then runs each button's Init. Reset resends the id and maximum
 * amount. Use looks up the stack size of the hotkey item in the inventory and passes it to the
 * button.
 */
using UnityEngine;

public class UIInGameUseItem : MonoBehaviour {

	public UIItemHotBtn[] ItemHotkeyBtns;

	public UISecondaryWeaponSet uiSecondaryWeaponSet;

	public void InitializeSetData()
	{
	    initialize();

	    for(int i = 0 ; i < ItemHotkeyBtns.Length ; ++i) {
	        ItemHotkeyBtns[i].Init();
	    }
	}

	/// <summary>
	/// slotIndex is one-based: slot 1 reads mItemHotkeyInfo[0] and button 0.
	/// </summary>
	public void Use(int slotIndex)
	{
	    // Stays -1 and is passed on as such when no counted inventory entry holds the item.
	    int itemAmount = -1;
	    for(int i=0 ; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; ++i) {
	        // Entries at or past mInventoryInfoSize are skipped, so only the filled part of the
	        // array is searched.
	        if(i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize) {// max 값 이상이면 continue
	            continue;
	        }

	        if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[slotIndex-1] == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex) {
	            itemAmount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;
	            break;
	        }
	    }

	    if(null != ItemHotkeyBtns[slotIndex-1]) {
	        ItemHotkeyBtns[slotIndex-1].UseItem(itemAmount);
	    }
	}

	public void Reset()
	{
		reset();
	}

	void reset()
	{
	    // Button i gets the maximum amount and id of hotkey entry i, so the button array and
	    // mItemHotkeyInfo share indexes.
	    for(int i = 0 ; i < ItemHotkeyBtns.Length ; ++i) {
	        ItemHotkeyBtns[i].Reset(UtilitySetting.GetMAXAmountPotionItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[i]), S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[i]);
	    }
	}

	void initialize()
	{
	    for(int i = 0 ; i < ItemHotkeyBtns.Length ; ++i) {
	        // An id of 0 or less marks the button as empty; the id and its maximum amount are
	        // passed either way.
	        if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[i] <= 0) {
	            ItemHotkeyBtns[i].SetHotKeyItem(false, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[i], UtilitySetting.GetMAXAmountPotionItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[i]));
	        }
	        else {
	            ItemHotkeyBtns[i].SetHotKeyItem(true, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[i], UtilitySetting.GetMAXAmountPotionItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[i]));
	        }
	    }

		if(null != uiSecondaryWeaponSet) {
			uiSecondaryWeaponSet.Initialize();
		}
	}

    void OnEnable() {
        // Hides every button's potion option panel whenever this object is enabled.
        for(int i = 0 ; i < ItemHotkeyBtns.Length ; ++i) {
            ItemHotkeyBtns[i].PotionOption.gameObject.SetActive(false);
        }
    }    
}
