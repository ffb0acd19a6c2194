/*
 * Plain holder for an inventory slot index, its item index and an amount.
 */
using UnityEngine;

public class tempThrowAwayItemData {

    public int itemInventoryInfoSlotIndex;
    public int itemInventoryInfoSlotItemIndex;
    public int itemInventoryInfoSlotAmount;
	
}
