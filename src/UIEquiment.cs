/*
 * Drives the equipment tab: a row of equip slots, a panel for the equipped item, a panel for
 * comparison and an item list. Selecting a slot highlights it, filters the list by that slot and
 * shows the equipped item's info if there is one. Selecting an inventory item fills the comparison
 * panel. Both initialize and reset restore each slot to its own index and set the title to the
 * no-slot text. They differ only in whether the child panels get Initialize or Reset.
 */
using UnityEngine;

public class UIEquiment : UIObjContents
{
    public ItemSlot[] Slots;
    public UIEquipmentInfo equipmentItemInfo;
    public UIEquipmentInfo compareItemInfo;
    public UICharacterItemScrollView ItemScrollView;

    //============  Private Value  ============

    // label setting
    public UILabel LBSelectSlotTitleText;

    /// <summary>
    /// Keeps its last value through reset, even after the slot highlights are cleared.
    /// </summary>
    private int currSelectItemEquipInfoSlotIndex;      //  현재 선택한 장비 인덱스



    //__________________________________________________
    //--------------  Event Function-------------
    public void OnSelectSlotItem(int selectEquipInfoSlotIndex)
    {
        // Out-of-range indices are ignored, so the current selection stays as it was.
        if( selectEquipInfoSlotIndex < 0 )
        {
            return;
        }
        if(selectEquipInfoSlotIndex >= Slots.Length)
        {
            return;
        }

        currSelectItemEquipInfoSlotIndex = selectEquipInfoSlotIndex;
        // Exactly one slot is highlighted. For example, index 3 with twelve slots highlights
        // Slots[3] and clears the other eleven.
        for( int i = 0; i < Slots.Length; ++i)
        {
            if (i == currSelectItemEquipInfoSlotIndex)
            {
                Slots[i].SetSelectSlot(true);
            }
            else
            {
                Slots[i].SetSelectSlot(false);
            }
        }

        if (null != ItemScrollView)
        {
            ItemScrollView.SetCurrSelectItemTypeSort(currSelectItemEquipInfoSlotIndex, Slots[currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas());
        }

        if (null != equipmentItemInfo)
        {
            // The slot index is also used as the index into the current avatar's equip list. An
            // mIndex of 0 or less is treated as an empty slot, and in that case both info panels
            // are hidden.
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSelectItemEquipInfoSlotIndex].mIndex <= 0)
            {
                equipmentItemInfo.SetActivate(false, 0, -1, -1, null);
                if(null != compareItemInfo)
                {
                    compareItemInfo.SetActivate(false, 1, -1, -1, null);
                }
            }
            else
            {
                equipmentItemInfo.SetActivate(true, 0, currSelectItemEquipInfoSlotIndex, -1, Slots[currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas());
            }
        }

        // The slot index is passed as a slot type, so the slot array order must follow
        // ITEM_SLOT_TYPE.
        setSelectSlotTitle(currSelectItemEquipInfoSlotIndex);
    }

    /// <summary>
    /// currSelectItemSlotIndex is used on Slots without a range check, so callers must pass a valid
    /// slot index.
    /// </summary>
    public void OnSelectInvenItem( int currSelectInvenIdx, int currSelectItemSlotIndex, int currSelectItemInvenInfoIndex )
    {
        if (null != compareItemInfo)
        {
            compareItemInfo.SetActivate(true, 4, currSelectItemSlotIndex, currSelectItemInvenInfoIndex, Slots[currSelectItemSlotIndex].GetSlectSlotAtlas());
        }

        if (null != ItemScrollView)
        {
            ItemScrollView.OnCurrSelectItem(currSelectInvenIdx);
        }
    }

    //--------------  Get Function-------------
    public int GetCurrSelectItemEquipInfoSlotIndex()
    {
        return currSelectItemEquipInfoSlotIndex;
    }

    //--------------  Set Function-------------
    public void UpdateEquipmentData()
    {
        reset();
    }

    //__________________________________________________
    //--------------  UIObjContents Override function----------
    public override void InitializeContents()
    {
        initialize();

        base.InitializeContents();
    }

    /// <summary>
    /// The type argument is ignored, and the base class always receives 0.
    /// </summary>
    public override void Reset(int type = 0)
    {
        reset();

        base.Reset(0);
    }



    //__________________________________________________
    //--------------  Private Function-------------
    private void initialize()
    {
        for (int i = 0; i < Slots.Length; ++i)
        {
            Slots[i].Reset(i);
        }

        if (null != equipmentItemInfo)
        {
            equipmentItemInfo.Initialize();
        }
        if (null != compareItemInfo)
        {
            compareItemInfo.Initialize();
        }
        if (null != ItemScrollView)
        {
            ItemScrollView.Initialize();
        }

        // Starts with the title for no selected slot.
        setSelectSlotTitle((int)ItemSlot.ITEM_SLOT_TYPE.NONE);
    }

    /// <summary>
    /// Each slot type has its own message id. NONE and any other value fall back to the default
    /// message.
    /// </summary>
    private void setSelectSlotTitle(int slotIndex)
    {
        string localMessage = string.Empty;
        switch( slotIndex)
        {
            case (int)ItemSlot.ITEM_SLOT_TYPE.FACE:
                localMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(129);
                break;
            case (int)ItemSlot.ITEM_SLOT_TYPE.HEAD:
                localMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(130);
                break;
            case (int)ItemSlot.ITEM_SLOT_TYPE.HEADBAND:
                localMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(131);
                break;
            case (int)ItemSlot.ITEM_SLOT_TYPE.RIGHTHAND:
                localMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(132);
                break;
            case (int)ItemSlot.ITEM_SLOT_TYPE.LEFTHAND:
                localMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(133);
                break;
            case (int)ItemSlot.ITEM_SLOT_TYPE.BODY:
                localMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(134);
                break;
            case (int)ItemSlot.ITEM_SLOT_TYPE.BOOTS:
                localMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(135);
                break;
            case (int)ItemSlot.ITEM_SLOT_TYPE.RING:
                localMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(136);
                break;
            case (int)ItemSlot.ITEM_SLOT_TYPE.NECKLACE:
                localMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(137);
                break;
            case (int)ItemSlot.ITEM_SLOT_TYPE.BRACELET:
                localMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(138);
                break;
            case (int)ItemSlot.ITEM_SLOT_TYPE.WING:
                localMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(139);
                break;
            case (int)ItemSlot.ITEM_SLOT_TYPE.BOW:
                localMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(140);
                break;
            case (int)ItemSlot.ITEM_SLOT_TYPE.NONE:
            default:
                localMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(128);
                break;
        }

        if( null != LBSelectSlotTitleText)
        {
            UtilitySetting.SET_LABEL(LBSelectSlotTitleText, localMessage, Color.white);
        }
    }

    /// <summary>
    /// Uses Reset on the child panels, whereas initialize calls their Initialize.
    /// </summary>
    private void reset()
    {
        for (int i = 0; i < Slots.Length; ++i)
        {
            Slots[i].Reset(i);
        }

        if (null != equipmentItemInfo)
        {
            equipmentItemInfo.Reset();
        }
        if (null != compareItemInfo)
        {
            compareItemInfo.Reset();
        }
        if (null != ItemScrollView)
        {
            ItemScrollView.Reset();
        }

        setSelectSlotTitle((int)ItemSlot.ITEM_SLOT_TYPE.NONE);
        
    }
}
