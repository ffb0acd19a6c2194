/*
 * Runs an equipment screen made of equipped-item slots, an inventory list filtered by four tabs, a
 * detail panel, and sub-panels for discarding, enhancing, upgrading and melting. OnSelectSlotItem
 * and OnSelectInvenItem store selection indices in fields and set isEquipItem. The enhance,
 * upgrade and melt handlers are reached through BroadCastMessenger events registered in OnEnable,
 * and they read those fields to choose the equipped item, the sub weapon or the inventory item.
 * Equip requests go to S02_NETWORK_OBJECT only after idle, tribe and level checks against the
 * current avatar in S01_GLOBAL_OBJECT.
 */
using UnityEngine;

public class UIEquiment_new : UIObjContents
{
    /// <summary>
    /// Slots are addressed by equipment slot index: the same index reads mEquipInfo and is passed
    /// to Reset(i) and UpdateEquipmentSet(i), so Slots[i] has to line up with slot i of the avatar
    /// data.
    /// </summary>
    public ItemSlot[] Slots = null;
    public UIEquipmentInfo_new equipmentItemInfo = null;
    public UICharacterItemScrollView_new ItemScrollView = null;
    public UIStatMinimum StatMinimum = null;
    public UIInven_ItemThrowAway ItemThrowAwayInfo = null;
    public UIInven_Calculater CalculaterInfo = null;
    public UIChar_Enhance EnhanceInfo = null;
    public UIChar_Upward UpwardInfo = null;
    public UIChar_Melt MeltInfo = null;

    /// <summary>
    /// The label and sprite arrays are indexed in parallel by tab index 0 to 3; InitInvenTypeButton
    /// loops over the sprite array and reads the label array at the same index, so the label array
    /// must be at least as long.
    /// </summary>
    public UILabel[] LB_InvenTypeButton = null;
    public UISprite[] Img_InvenTypeButton = null;

    public GameObject NormalEquipButton = null;
    public GameObject MainEquipButton = null;
    public GameObject SubEquipButton = null;
    public GameObject SellButton = null;

    public UIAtlas DefaultAtlas = null;

    /// <summary>
    /// Starts at 3, the tab reset(0) selects; OnClickInvenTypeButton returns early whenever the
    /// clicked tab equals this value.
    /// </summary>
    private int currInvenTypeButtonIndex = 3;
    /// <summary>
    /// Holds either the equipped slot clicked in OnSelectSlotItem or the slot an inventory item
    /// belongs in, computed in OnSelectInvenItem; possibleToEquipItemAction sends it as the target
    /// slot.
    /// </summary>
    private int currSelectItemEquipInfoSlotIndex;
    /// <summary>
    /// These three indices are stored on every inventory selection so OnClickSellButton can replay
    /// the last one.
    /// </summary>
    private int currSelectInvenIndex;
    private int currSelectItemSlotIndex;
    private int currSelectItemInvenSlotIndex;

    /// <summary>
    /// Set only on the non-discard path of OnSelectInvenItem and used by the equip buttons as the
    /// inventory slot to move; its default of 0 passes the negative check in OnClickEquipSubWeapon.
    /// </summary>
    private int currInvenSlotIndex;
    /// <summary>
    /// True after an equipped slot is chosen, false after a normal inventory selection; the
    /// enhance, upgrade and melt handlers branch on it to read mEquipInfo or mWeaponInfo versus
    /// mInventoryInfo.
    /// </summary>
    private bool isEquipItem = false;

    public void OnSelectSlotItem(int selectEquipInfoSlotIndex)
    {
        // Indices outside the Slots array leave every field and panel unchanged.
        if (0 > selectEquipInfoSlotIndex)
            return;

        if (selectEquipInfoSlotIndex >= Slots.Length)
            return;

        currSelectItemEquipInfoSlotIndex = selectEquipInfoSlotIndex;

        // Exactly one slot ends up highlighted, the chosen one.
        for (int i = 0; i < Slots.Length; i++)
        {
            if (i == currSelectItemEquipInfoSlotIndex)
                Slots[i].SetSelectSlot(true);
            else
                Slots[i].SetSelectSlot(false);
        }

        // The list is sorted by the clicked slot's type so it shows items for that slot.
        if (null != ItemScrollView)
            ItemScrollView.SetCurrSelectItemTypeSort(currSelectItemEquipInfoSlotIndex);

        if (null != equipmentItemInfo)
        {
            // Index 12 reads the avatar's mWeaponInfo instead of mEquipInfo and passes true as the
            // last SetActivate argument; in both branches an mIndex of 0 or less counts as empty
            // and hides the detail panel.
            if (selectEquipInfoSlotIndex == 12)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0)
                    equipmentItemInfo.SetActivate(false, 0, -1, -1, null, false);
                else
                {
                    equipmentItemInfo.SetActivate(true, 0, currSelectItemEquipInfoSlotIndex, -1, Slots[currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas(), true);
                    // The character camera is switched off only when the detail panel actually
                    // opens.
                    InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(false);
                }
                    
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSelectItemEquipInfoSlotIndex].mIndex <= 0)
                    equipmentItemInfo.SetActivate(false, 0, -1, -1, null, false);
                else
                {
                    equipmentItemInfo.SetActivate(true, 0, currSelectItemEquipInfoSlotIndex, -1, Slots[currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas(), false);
                    InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(false);
                }
            }
        }

        // Maps the slot to a tab: sub and main weapon to 0, head, chest, hands and legs to 1,
        // wrists and accessories to 2, any other slot to 3. Only the tab look changes here, since
        // the list was already sorted by the slot above.
        switch(selectEquipInfoSlotIndex)
        {
            case (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.SUB_WEAPON:
            case (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.MAIN_WEAPON:
                SetInvenTypeButton(0);
                break;
            case (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.HEAD:
            case (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.CHEST:
            case (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.HANDS:
            case (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.LEGS:
                SetInvenTypeButton(1);
                break;
            case (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.WRISTS:
            case (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.ACCESSORIES:
                SetInvenTypeButton(2);
                break;
            default:
                SetInvenTypeButton(3);
                break;
        }

        // The equip and sell buttons act on an inventory selection, so choosing an equipped slot
        // hides all four.
        NormalEquipButton.gameObject.SetActive(false);
        MainEquipButton.gameObject.SetActive(false);
        SubEquipButton.gameObject.SetActive(false);
        SellButton.gameObject.SetActive(false);

        StatMinimum.Reset();

        isEquipItem = true;
    }

    public void OnSelectInvenItem(int currSelectInvenIdx, int currSelectItemSlotIdx, int currSelectItemInvenInfoIdx)
    {
        // The indices are stored before the branch so a replay from OnClickSellButton sees the
        // same selection; the discard branch returns early and leaves isEquipItem and the camera
        // as they were.
        currSelectInvenIndex = currSelectInvenIdx;
        currSelectItemSlotIndex = currSelectItemSlotIdx;
        currSelectItemInvenSlotIndex = currSelectItemInvenInfoIdx;

        if (ItemThrowAwayInfo.GetIsActiveObj())
        {
            // tempCheck is the entry's new checked state, the inverse of its current one: an
            // unchecked entry gives true and is marked checked on the next line.
            bool tempCheck = !ItemScrollView.OnCurrSwitchCheckerItem(currSelectInvenIdx);
            if (null != ItemScrollView)
                ItemScrollView.OnCurrCheckerItem(currSelectInvenIdx, tempCheck, currSelectItemInvenInfoIdx);

            if (tempCheck)
            {
                // A stack whose mDuplication is above 1 opens the calculator so an amount can be
                // picked; a count of 1 or less is added to the discard list directly with that
                // count.
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mDuplication > 1)
                {
                    if (null != CalculaterInfo)
                    {
                        CalculaterInfo.SetActivate((int)UIInven_Calculater.INVEN_THROW_AWAY_TYPE.NORMAL, 
                            ItemScrollView.OnCurrSwitchCheckerItem(currSelectInvenIdx),
                            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mIndex,
                            currSelectItemInvenSlotIndex, 0);
                        CalculaterInfo.SetCloseInfo(currSelectInvenIndex);
                    }
                }
                else
                {
                    ItemThrowAwayInfo.AddData(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mDuplication,
                        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mIndex, currSelectItemInvenSlotIndex);
                }                    
            }
            else
            {
                // Unchecking removes the entry recorded for this inventory slot, using the amount
                // and item index saved in it; when no entry exists nothing is removed.
                if(null != ItemThrowAwayInfo.FindTempThrowAwayItemData(currSelectItemInvenSlotIndex))
                {
                    ItemThrowAwayInfo.RemoveData(ItemThrowAwayInfo.FindTempThrowAwayItemData(currSelectItemInvenSlotIndex).itemInventoryInfoSlotAmount,
                        ItemThrowAwayInfo.FindTempThrowAwayItemData(currSelectItemInvenSlotIndex).itemInventoryInfoSlotItemIndex, currSelectItemInvenSlotIndex);
                }
            }
            return;
        }
        else
        {

            if (null != equipmentItemInfo)
            {
                // Mode 1 shows the detail panel for an inventory item, with the icon atlas looked
                // up from the item index.
                equipmentItemInfo.SetActivate(true, 1, currSelectItemSlotIndex, currSelectItemInvenSlotIndex, 
                    ItemScrollView.Get_EquipIcon_Atals(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mIndex), false);

                // The target equipment slot is derived from the item, so the equip buttons later
                // send it without the player choosing a slot.
                currSelectItemEquipInfoSlotIndex = UtilitySetting.GetItemEquipmentSlotIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mIndex);
                currInvenSlotIndex = currSelectItemInvenSlotIndex;

                int Etype = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mIndex);

                // Etype 9 shows the main and sub equip buttons, the other seven listed values show
                // the normal equip button, and any other value only touches Sell; Sell is shown in
                // every case.
                if (Etype == 3 || Etype == 4 || Etype == 5 || Etype == 7 || Etype == 6 || Etype == 2 || Etype == 9 || Etype == 10)
                {
                    if(Etype == 9)
                    { 
                        NormalEquipButton.gameObject.SetActive(false);
                        MainEquipButton.gameObject.SetActive(true);
                        SubEquipButton.gameObject.SetActive(true);
                    }else
                    {
                        NormalEquipButton.gameObject.SetActive(true);
                        MainEquipButton.gameObject.SetActive(false);
                        SubEquipButton.gameObject.SetActive(false);
                    }
                    SellButton.gameObject.SetActive(true);
                }
                else
                {
                    SellButton.gameObject.SetActive(true);
                }
            }
        }

        // Reached only on the non-discard path: highlights the entry in the list, turns off the
        // camera and marks the selection as an inventory item.
        if (null != ItemScrollView)
            ItemScrollView.OnCurrSelectItem(currSelectInvenIdx, currSelectItemInvenInfoIdx);

        InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(false);
        isEquipItem = false;
    }

    public int GetCurrSelectItemEquipInfoSlotIndex()
    {
        return currSelectItemEquipInfoSlotIndex;
    }

    public void UpdateEquipmentData()
    {
        // Passing 1 keeps the current tab, where the public Reset default of 0 would jump back to
        // tab 3.
        reset(1);
    }

    public void OnClickInvenTypeButton(GameObject obj)
    {
        int invenIndex = 0;

        // The tab comes from the first of the digits "1" to "4" found in the object name, tested
        // in that order: "Tab3" gives 2, a name holding both "1" and "3" gives 0, and a name with
        // none of them gives 0.
        if (obj.name.Contains("1"))
            invenIndex = 0;
        else if (obj.name.Contains("2"))
            invenIndex = 1;
        else if (obj.name.Contains("3"))
            invenIndex = 2;
        else if (obj.name.Contains("4"))
            invenIndex = 3;

        // Clicking the tab that is already active does nothing, so the list and stats are not
        // reset again.
        if (currInvenTypeButtonIndex == invenIndex)
            return;

        SetInvenTypeButton(invenIndex);
        SetInvenTypeScrollList(invenIndex);
        StatMinimum.Reset();

        // Leftover discard choices are cleared only when the discard panel is open, since the list
        // they were picked from has changed.
        if (ItemThrowAwayInfo.gameObject.activeSelf)
            ItemThrowAwayInfo.Reset();
    }

    public void OnClickEquipMainWeapon()
    {
        // The main weapon uses the same idle, tribe and level checks as any equip and targets
        // currSelectItemEquipInfoSlotIndex.
        possibleToEquipItemAction();
    }

    public void OnClickEquipSubWeapon()
    {
        // A negative inventory slot is rejected; unlike possibleToEquipItemAction, this path
        // checks only the level, not idle animation or tribe, and always targets SUB_WEAPON.
        if (0 > currInvenSlotIndex)
            return;

            if ((int)S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel < S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currInvenSlotIndex].mIndex))
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(389), Color.red);
                return;
            }
            else
            {
                S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_EQUIP(currInvenSlotIndex, (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.SUB_WEAPON);
            }
    }

    public void OnClickSellButton()
    {
        // The discard panel is activated first so the replayed selection goes down the discard
        // branch when GetIsActiveObj reports it active, checking the selected item.
        ItemThrowAwayInfo.gameObject.SetActive(true);
        OnSelectInvenItem(currSelectInvenIndex, currSelectItemSlotIndex, currSelectItemInvenSlotIndex);
    }

    public void SetThrowAwaySilver()
    {
        // VN mode opens the calculator with -1 for both item index and slot, as it has no
        // inventory item behind it.
        if (null != CalculaterInfo)
            CalculaterInfo.SetActivate((int)UIInven_Calculater.INVEN_THROW_AWAY_TYPE.VN, true, -1, -1, 0);
    }

    public void SetThrowAwaySilverInfoData(int currItemAmount)
    {
        // Sends the chosen amount with inventory slot -1, the same -1 used when the VN calculator
        // was opened.
        S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_WORLD(-1, currItemAmount);
    }

    public void SetItemThrowAwayInfoData(int itemAmount, int itemIndex, int invenInfoSlotIndex)
    {
        // Amounts are recorded only while the discard panel is active; otherwise the call is
        // ignored.
        if (false == ItemThrowAwayInfo.GetIsActiveObj())
            return;

        if (null != ItemThrowAwayInfo)
            ItemThrowAwayInfo.AddData(itemAmount, itemIndex, invenInfoSlotIndex);
    }

    #region Inherited UIObjContents Method
    public override void InitializeContents()
    {
        // Child panels are set up before the base class runs its own initialization.
        initialize();

        base.InitializeContents();
    }

    public override void Reset(int type = 0)
    {
        // The type only affects tab handling in reset; the base class always receives 0.
        reset(type);

        base.Reset(0);
    }
    #endregion

    #region Unity Base Method
    void OnEnable()
    {
        // Every listener added here is removed with the same handler in OnDisable, so these
        // broadcasts reach the screen only while it is enabled and no stale handler stays
        // registered.
        BroadCastMessenger<int>.AddListener(BroadCastEvent.SECOND_INVENTORY_INFO_ACTION, OnClick_Inven_Item_ExitBtn);
        BroadCastMessenger.AddListener(BroadCastEvent.EQUIP_SLOT_INFO_ENHANCE, OnClick_Ehance_Btn);
        BroadCastMessenger.AddListener(BroadCastEvent.EQUIP_SLOT_INFO_UP, OnClick_UpDown_Btn);
        BroadCastMessenger<int>.AddListener(BroadCastEvent.EQUIP_SLOT_INFO_MELT, OnClick_Melt_Btn);
        BroadCastMessenger.AddListener(BroadCastEvent.EQUIP_SLOT_INFO_REMODEL_OPTION_REFRESH, OnEquipSlotInfoRefresh);
    }

    void OnDisable()
    {
        BroadCastMessenger<int>.RemoveListener(BroadCastEvent.SECOND_INVENTORY_INFO_ACTION, OnClick_Inven_Item_ExitBtn);
        BroadCastMessenger.RemoveListener(BroadCastEvent.EQUIP_SLOT_INFO_ENHANCE, OnClick_Ehance_Btn);
        BroadCastMessenger.RemoveListener(BroadCastEvent.EQUIP_SLOT_INFO_UP, OnClick_UpDown_Btn);
        BroadCastMessenger<int>.RemoveListener(BroadCastEvent.EQUIP_SLOT_INFO_MELT, OnClick_Melt_Btn);
        BroadCastMessenger.RemoveListener(BroadCastEvent.EQUIP_SLOT_INFO_REMODEL_OPTION_REFRESH, OnEquipSlotInfoRefresh);
    }
    #endregion

    #region Private Method
    private void initialize()
    {
        // Each sub-panel is initialized only if it is assigned; the tabs are drawn unlit and the
        // action buttons stay hidden until something is selected.
        for(int i = 0; i < Slots.Length; i++)
            Slots[i].Reset(i);

        if (null != equipmentItemInfo)
            equipmentItemInfo.Initialize();

        if (null != ItemScrollView)
            ItemScrollView.Initialize();

        if (null != StatMinimum)
            StatMinimum.Initialize();

        if (null != ItemThrowAwayInfo)
            ItemThrowAwayInfo.Initialize();

        if (null != CalculaterInfo)
            CalculaterInfo.Initialize();

        if (null != EnhanceInfo)
            EnhanceInfo.initialize();

        if (null != UpwardInfo)
            UpwardInfo.initialize();

        if (null != MeltInfo)
            MeltInfo.initialize();

        InitInvenTypeButton();

        NormalEquipButton.gameObject.SetActive(false);
        MainEquipButton.gameObject.SetActive(false);
        SubEquipButton.gameObject.SetActive(false);
        SellButton.gameObject.SetActive(false);
    }

    private void OnEquipSlotInfoRefresh()
    {
        // Only redraws the slot row; the list, tabs and panels keep their state.
        for (int i = 0; i < Slots.Length; i++)
            Slots[i].Reset(i);
    }

    private void SetInvenTypeButton(int index)
    {
        // All tabs are set to the off look first so only the given one ends up lit; index must be
        // a valid position in both tab arrays.
        InitInvenTypeButton();
        Img_InvenTypeButton[index].spriteName = "UI_IMG_TAP_BG_ON";
        LB_InvenTypeButton[index].color = Color.white;

        currInvenTypeButtonIndex = index;
    }

    /// <summary>
    /// Each tab index maps to one representative slot type for sorting the list: 0 to MAIN_WEAPON, 1
    /// to CHEST, 2 to WRISTS, 3 to SPECIAL.
    /// </summary>
    private void SetInvenTypeScrollList(int index)
    {
        if(null != ItemScrollView)
        {
            if (0 == index)
                ItemScrollView.SetCurrSelectItemTypeSort((int)UtilitySetting.EQUIPMENT_SLOT_INFOS.MAIN_WEAPON);
            else if (1 == index)
                ItemScrollView.SetCurrSelectItemTypeSort((int)UtilitySetting.EQUIPMENT_SLOT_INFOS.CHEST);
            else if (2 == index)
                ItemScrollView.SetCurrSelectItemTypeSort((int)UtilitySetting.EQUIPMENT_SLOT_INFOS.WRISTS);
            else if (3 == index)
                ItemScrollView.SetCurrSelectItemTypeSort((int)UtilitySetting.EQUIPMENT_SLOT_INFOS.SPECIAL);

            // Unless the discard panel is open, switching the sort also closes the detail panel.
            if (!ItemThrowAwayInfo.gameObject.activeSelf)
                equipmentItemInfo.OnClickExit();
        }
    }

    private void InitInvenTypeButton()
    {
        for (int i = 0; i < Img_InvenTypeButton.Length; i++)
        {
            Img_InvenTypeButton[i].spriteName = "UI_IMG_TAP_BG_OFF";
            // Unselected tab labels share this fixed grey color; SetInvenTypeButton whitens the
            // active one.
            LB_InvenTypeButton[i].color = new Color32(128, 121, 141, 255);
        }
    }

    private void OnClick_Inven_Item_ExitBtn(int currType)
    {
        // The broadcast's type argument is ignored; every exit simply hides the four action
        // buttons.
        NormalEquipButton.gameObject.SetActive(false);
        MainEquipButton.gameObject.SetActive(false);
        SubEquipButton.gameObject.SetActive(false);
        SellButton.gameObject.SetActive(false);
    }

    private void possibleToEquipItemAction()
    {
        // Checks run in order, idle animation, tribe, then level, and each failure shows a red
        // message from GET_MESSAGE and sends no request.
        if (UtilitySetting.isCheckAnimationIdle())
        {
            int itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currInvenSlotIndex].mIndex;
            // The tribe is the item's value minus 1, clamped at 0, and 0 means any tribe: a value
            // of 1 gives 0 and is allowed for every avatar, while 3 gives 2 and must equal
            // mTribe[0].
            int itemTribe = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(itemIndex) - 1;

            if (0 >= itemTribe)
                itemTribe = 0;

            if (0 == itemTribe || S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == itemTribe)
            {
                // The avatar level must be at least the item's required level; equal passes.
                if ((int)S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(itemIndex))
                {
                    S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_EQUIP(currInvenSlotIndex, currSelectItemEquipInfoSlotIndex);
                }
                else
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(389), Color.red);
                }
            }
            else
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(390), Color.red);
            }
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(391), Color.red);
        }
    }

    public void UpdateEquipmentItem()
    {
        // Calls UpdateEquipmentSet rather than Reset on each slot, passing its index.
        for (int i = 0; i < Slots.Length; i++)
            Slots[i].UpdateEquipmentSet(i);
    }

    private void reset(int type)
    {
        // Resets slots, panels and sub-panels, then the tab: type 0 returns to tab 3 and any other
        // value keeps the current tab.
        for (int i = 0; i < Slots.Length; i++)
            Slots[i].Reset(i);

        if (null != equipmentItemInfo)
            equipmentItemInfo.Reset();

        if (null != ItemScrollView)
            ItemScrollView.Reset();

        if (null != StatMinimum)
            StatMinimum.Reset();

        if (null != ItemThrowAwayInfo)
            ItemThrowAwayInfo.Reset();

        if (null != CalculaterInfo)
            CalculaterInfo.Reset();

        if (null != EnhanceInfo)
            EnhanceInfo.Reset(0);

        if (null != UpwardInfo)
            UpwardInfo.Reset(0);

        if (null != MeltInfo)
            MeltInfo.Reset(-1);

        // The tab and list are set after the discard panel's Reset, so SetInvenTypeScrollList
        // checks its state after the reset.
        if (type == 0)
        {
            SetInvenTypeButton(3);
            SetInvenTypeScrollList(3);
        }
        else
        {
            SetInvenTypeButton(currInvenTypeButtonIndex);
            SetInvenTypeScrollList(currInvenTypeButtonIndex);
        }

        // Action buttons and the enhance, upgrade and melt sub-panels are hidden so nothing stays
        // open for a cleared selection.
        NormalEquipButton.gameObject.SetActive(false);
        MainEquipButton.gameObject.SetActive(false);
        SubEquipButton.gameObject.SetActive(false);
        SellButton.gameObject.SetActive(false);

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EnhanceInfo.gameObject);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, UpwardInfo.gameObject);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MeltInfo.gameObject);
    }

    public void RefreshList()
    {
        // Rebuilds the inventory list and the three material lists without touching selection,
        // tabs or open panels; each is skipped when unassigned.
        if (null != ItemScrollView)
            ItemScrollView.Reset_ScrollView();

        if (null != EnhanceInfo && null != EnhanceInfo.ScrollView_Material)
            EnhanceInfo.ScrollView_Material.Reset(0);

        if (null != UpwardInfo && null != UpwardInfo.ScrollView_Material)
            UpwardInfo.ScrollView_Material.Reset(0);

        if (null != MeltInfo && null != MeltInfo.ScrollView_Material)
            MeltInfo.ScrollView_Material.Reset(0);
    }

    private void changeMainEquipBtnLabel(int type)
    {
    }
    #endregion

    #region Click Event Handler
    private void OnClick_Ehance_Btn()
    {
        // The improve value of the target must be below 40: for an equipped selection the sub
        // weapon reads mWeaponInfo and other slots read mEquipInfo, otherwise the inventory entry
        // is read.
        if (isEquipItem)
        {
            if(currSelectItemEquipInfoSlotIndex == (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.SUB_WEAPON)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mImprove >= 40)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 이미 강화 최대치!! ", Color.red);
                    return;
                }
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSelectItemEquipInfoSlotIndex].mImprove >= 40)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 이미 강화 최대치!! ", Color.red);
                    return;
                }
            }          
        }
        else
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mImprove >= 40)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 이미 강화 최대치!! ", Color.red);
                return;
            }
        }

        // The camera is turned off and the panel reset before the new item is loaded, and the
        // panel is shown only after it has its item.
        InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(false);
        EnhanceInfo.Reset(0);

        if (isEquipItem)
        {
            // The sub weapon passes only its slot atlas; other items pass item index, slot index,
            // atlas and a flag, true for an equipped slot and false for an inventory entry.
            if(currSelectItemEquipInfoSlotIndex == (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.SUB_WEAPON)
                EnhanceInfo.OnSelectInvenItem_Sub(Slots[currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas());
            else
                EnhanceInfo.OnSelectInvenItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSelectItemEquipInfoSlotIndex].mIndex,
            currSelectItemEquipInfoSlotIndex, Slots[currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas(), true);
        }
        else
        {
            EnhanceInfo.OnSelectInvenItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mIndex,
                currSelectItemInvenSlotIndex, ItemScrollView.Get_EquipIcon_Atals(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mIndex), false);
        }
        EnhanceInfo.gameObject.SetActive(true);

    }
    private void OnClick_UpDown_Btn()
    {
        // The item index is picked by the same equipped, sub weapon or inventory rule as the
        // enhance handler.
        int itemIndex = 0;
        if (isEquipItem)
        {
            if (currSelectItemEquipInfoSlotIndex == (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.SUB_WEAPON)
                itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex;
            else
                itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSelectItemEquipInfoSlotIndex].mIndex;

        }
        else
        {
            itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mIndex;
        }

        // A next index of -1 and of 0 give two different refusals; any other value goes on to the
        // level check.
        if (-1 == S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(itemIndex))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 이미 승급 최대치!!", Color.red);
            return;
        }
        else if (0 == S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(itemIndex))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 승급 할 수 없는 아이템", Color.red);
            return;
        }
        else
        {
            // Both the current item's and the next item's upgrade level must not exceed the avatar
            // level: at level 30, a current item needing 25 with a next needing 35 is refused.
            if (S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(itemIndex) > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel
                || S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(itemIndex)) > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 승급 될 아이템이 캐릭터 레벨보다 높다!! ", Color.red);
                return;
            }
        }

        InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(false);
        // As with enhance, the panel is reset, given the item, then activated last.
        UpwardInfo.Reset(0);
        
        if (isEquipItem)
        {
            if (currSelectItemEquipInfoSlotIndex == (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.SUB_WEAPON)
                UpwardInfo.OnSelectInvenItem_Sub(Slots[currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas());
            else
                UpwardInfo.OnSelectInvenItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSelectItemEquipInfoSlotIndex].mIndex,
            currSelectItemEquipInfoSlotIndex, Slots[currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas(), true);
        }
        else
        {
            UpwardInfo.OnSelectInvenItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mIndex,
                currSelectItemInvenSlotIndex, ItemScrollView.Get_EquipIcon_Atals(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mIndex), false);
        }
        UpwardInfo.gameObject.SetActive(true);
    }
    private void OnClick_Melt_Btn(int invenIndex)
    {
        // The item index is chosen by the same rule as the other two handlers.
        int itemIndex = 0;
        if (isEquipItem)
        {
            if (currSelectItemEquipInfoSlotIndex == (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.SUB_WEAPON)
                itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex;
            else
                itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSelectItemEquipInfoSlotIndex].mIndex;

        }
        else
        {
            itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mIndex;
        }

        // A melt check value of 2 refuses melting with a red message; any other value continues.
        if (2 == S03_DATA_OBJECT.Instance.GET_CHECK_MELT_WITH_ITEM_DATA(itemIndex))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 지금은 제련할 수 없다!!", Color.red);
            return;
        }

        InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(false);
        // The index carried by the melt broadcast is passed to MeltInfo.Reset before the item is
        // loaded.
        MeltInfo.Reset(invenIndex);

        if (isEquipItem)
        {
            if (currSelectItemEquipInfoSlotIndex == (int)UtilitySetting.EQUIPMENT_SLOT_INFOS.SUB_WEAPON)
                MeltInfo.OnSelectInvenItem_Sub(Slots[currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas());
            else
                MeltInfo.OnSelectInvenItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSelectItemEquipInfoSlotIndex].mIndex,
            currSelectItemEquipInfoSlotIndex, Slots[currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas(), true);
        }
        else
        {
            MeltInfo.OnSelectInvenItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mIndex,
                currSelectItemInvenSlotIndex, ItemScrollView.Get_EquipIcon_Atals(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mIndex), false);
        }
        MeltInfo.gameObject.SetActive(true);
    }
    #endregion
}
