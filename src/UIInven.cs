/*
 * Inventory window that keeps two local views of the current avatar's inventory and shows one of
 * six tabs. Both views are built from the global avatar inventory info: invenItemList holds every
 * filled slot, and potionItemList holds the slots whose item type value is 2. Initialize must run
 * first, because reset() creates both lists and the accessors and sort use them without a null
 * check. ActivateUI rebuilds the lists, resets the three sub-panels and opens tab 0. After that,
 * UpdateInventory applies single-slot changes, UpdateItem does a full rebuild, and
 * ReSortItemListType reorders invenItemList in place for the pack-up panel.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs an inventory slot number with the item factor stored in it; the slot number is kept
/// because the list's order can differ from slot order after a sort.
/// </summary>
public class tempInvenItemFactor
{
    public int invenItemSlotIndex;
    public ITEM_FACTOR invenItemFactor;
}

/// <summary>
/// Potion view of one slot; the -1 defaults mean no slot or item has been set, and Amount is copied
/// from the slot's mDuplication.
/// </summary>
public class tempPotionItemData
{
    public int InvenItemSlotIndex = -1;
    public int InvenItemSlotItemIndex = -1;
    public int Amount;
}

public class UIInven : UIObj {
    public UISprite[] SelectMenuTabSpr = null;      //0: 정리, 1: 등록, 2: 교체, 3: 강화, 4: 상향, 5: 하향

    /// <summary>
    /// Position in this list is what GetCurrInvenItemData indexes; the real inventory slot is read
    /// from each entry's invenItemSlotIndex.
    /// </summary>
    private List<tempInvenItemFactor> invenItemList = null;
    private List<tempPotionItemData> potionItemList = null;

    private UIInven_PackUp packUpContents = null;
    private UIInven_Registration registrationContents = null;
    private UIInven_Trade tradeContents = null;

    /// <summary>
    /// -1 means no tab is open yet, so the first changeStep call always runs doActive.
    /// </summary>
    private int currActiveStep = -1;
    //현재 아이템 리스트 정열타입
    private int itemSortType = -1;  //0: 정렬하지 않음. 1: 무기, 2: 소모품, 3: 방어구, 4: 설치물, 5: 유틸, 6: 퀘스트

    /// <summary>
    /// These panels are looked up once in Initialize and may be null, which is why every caller
    /// checks them first.
    /// </summary>
    public UIInven_PackUp UIPackUp { get { return this.packUpContents; } }
    public UIInven_Registration UIRegistration { get { return this.registrationContents; } }
    public UIInven_Trade UITrade { get { return this.tradeContents; } }

    /// <summary>
    /// Each tab handler passes its tab index to changeStep; the indexes match the order of
    /// SelectMenuTabSpr.
    /// </summary>
    public void OnClickPackUP()
    {
        this.changeStep(0);
    }

    public void OnClickRegistration()
    {
        this.changeStep(1);
    }

    public void OnClickTrande()
    {
        this.changeStep(2);
    }

    public void OnClickEnhance()
    {
        this.changeStep(3);
    }

    public void OnClickUpWard()
    {
        this.changeStep(4);
    }

    public void OnClickDownWard()
    {
        this.changeStep(5);
    }

    /// <summary>
    /// Full refresh: the lists are rebuilt from the global inventory info in slot order, then the
    /// pack-up and trade panels redraw; the registration panel is not refreshed here.
    /// </summary>
    public void UpdateItem()
    {
        this.resetInvenItemLists();

        if (null != this.packUpContents)
        {
            this.packUpContents.UpdatePackUpItem();
        }

        if (null != this.tradeContents)
        {
            this.tradeContents.UpdateTradeItem();
        }
    }

    /// <summary>
    /// When the window is open, only the changed slot is patched so the current sorted order is
    /// kept, and the pack-up panel reorganizes. When it is hidden, the whole list is rebuilt and
    /// the pack-up panel does a plain update. Unlike UpdateItem, the trade panel is not refreshed
    /// here in either case.
    /// </summary>
    public void UpdateInventory(int invenInfoSlotIndex, ITEM_FACTOR itemFactor)
    {
        if (gameObject.activeSelf == true)
        {
            this.updateInvenItemLists(invenInfoSlotIndex, itemFactor);
        }
        else
        {
            this.resetInvenItemLists();
        }

        if (gameObject.activeSelf == true)
        {
            if (null != this.packUpContents)
            {
                this.packUpContents.ReOrganizeUpdatePackUpItem();
            }
        }
        else
        {
            if (null != this.packUpContents)
            {
                this.packUpContents.UpdatePackUpItem();
            }
        }
    }

    /// <summary>
    /// Index is a position in invenItemList, not an inventory slot; any index below 0 or at or past
    /// Count gives null, so callers can loop from 0 to GetCurrInvenItemCnt.
    /// </summary>
    public tempInvenItemFactor GetCurrInvenItemData(int index)
    {
        if (0 > index)
        {
            return null;
        }

        if (index >= this.invenItemList.Count)
        {
            return null;
        }

        return this.invenItemList[index];
    }

    /// <summary>
    /// Throws if called before Initialize, because the list is only created in reset().
    /// </summary>
    public int GetCurrInvenItemCnt()
    {
        return this.invenItemList.Count;
    }

    /// <summary>
    /// Same bounds rule as GetCurrInvenItemData: an index outside 0 to Count-1 gives null.
    /// </summary>
    public tempPotionItemData GetCurrPotionItemData(int index)
    {
        if (0 > index)
        {
            return null;
        }

        if (index >= this.potionItemList.Count)
        {
            return null;
        }

        return this.potionItemList[index];
    }

    public int GetCurrPotionItemCnt()
    {
        return this.potionItemList.Count;
    }

    /// <summary>
    /// Sorts invenItemList in place under the loading overlay, then resets the pack-up panel so it
    /// redraws in the new order. List.Sort is not stable, so items that compare equal (0) may come
    /// out in any order. A later full rebuild by ActivateUI, UpdateItem or a hidden-window
    /// UpdateInventory puts the list back in slot order.
    /// </summary>
    public void ReSortItemListType(int type)
    {
        UIController.Instance.SetActiveServerLoadingSequence(true);

        // Must be set before Sort, because comparer reads it for every pair it compares.
        this.itemSortType = type;

        this.invenItemList.Sort(comparer);

        if (null != this.packUpContents)
        {
            this.packUpContents.Reset();
        }

        UIController.Instance.SetActiveServerLoadingSequence(false);
    }

    /// <summary>
    /// Order matters: reset() creates and fills the lists and hides the window, then the three
    /// panels are fetched by contents index 0, 1 and 2, and only then does the base class
    /// initialize.
    /// </summary>
    public override void Initialize(int depth)
    {
        base.setData(UtilitySetting.E_SCENE_TYPE.PLAY, base.gameObject);

        this.reset();

        this.packUpContents = this.FindCurrentActiveUIContents(0).GetComponent<UIInven_PackUp>();
        this.registrationContents = this.FindCurrentActiveUIContents(1).GetComponent<UIInven_Registration>();
        this.tradeContents = this.FindCurrentActiveUIContents(2).GetComponent<UIInven_Trade>();

        base.Initialize(depth);
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    /// <summary>
    /// Rebuilds the lists, resets every panel and then opens tab 0. If tab 0 was already the
    /// current step from an earlier opening, changeStep returns early, so the tab sprites and click
    /// sound are not replayed.
    /// </summary>
    public override void ActivateUI()
    {
        this.setactivate(true);

        this.resetInvenItemLists();

        if (null != this.packUpContents)
        {
            this.packUpContents.Reset();
        }

        if (null != this.registrationContents)
        {
            this.registrationContents.Reset();
        }

        if (null != this.tradeContents)
        {
            this.tradeContents.Reset();
        }

        this.changeStep(0);

        base.ActivateUI();
    }

    /// <summary>
    /// Only hides the window; the lists and currActiveStep are kept until the next ActivateUI.
    /// </summary>
    public override void DeActivateUI()
    {
        this.setactivate(false);

        base.DeActivateUI();
    }

    /// <summary>
    /// Comparison for List.Sort: items whose type falls in the group picked by itemSortType go
    /// first, the rest keep no set order. A pair that is both in the group is ordered by slot index.
    /// </summary>
    private int comparer(tempInvenItemFactor a, tempInvenItemFactor b)
    {
        // The item type values of a and b. They are read from the data object only inside the sort
        // case that needs them.
        int ii = -1;
        int jj = -1;

        switch(this.itemSortType)
        {
            case 1:     //무기
                {
                    // Only the first tribe entry of the current character picks the weapon group;
                    // any other value falls through to the shared slot-order comparison below.
                    int curAvatarJobType = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];

                    switch (curAvatarJobType)
                    {
                        case 1: //마법사
                            {   //13 지팡이, 14 마법봉, 15 완드
                                // The type value comes from the item's mIndex. Example: a is type
                                // 13 in slot 5 and b is type 19 in slot 2; a is in the group and b
                                // is not, so the result is -1 and a sorts first.
                                ii = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
                                jj = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);

                                // Inside the group, two items order by slot: slots 3 and 8 give
                                // 3.CompareTo(8) = -1.
                                if (true == ((13 == ii) || (14 == ii) || (15 == ii)))
                                {
                                    if (true == ((13 == jj) || (14 == jj) || (15 == jj)))
                                    {
                                        return a.invenItemSlotIndex.CompareTo(b.invenItemSlotIndex);
                                    }
                                    else
                                    {
                                        return -1;
                                    }
                                }
                                else
                                {
                                    // Here a is already known to be outside the group, so an
                                    // in-group b always gives 1 and b moves ahead.
                                    if (true == ((13 == jj) || (14 == jj) || (15 == jj)))
                                    {
                                        if (true == ((13 == ii) || (14 == ii) || (15 == ii)))
                                        {
                                            return -1;
                                        }
                                        else
                                        {
                                            return 1;
                                        }
                                    }
                                    else
                                    {
                                        // Neither item is in the group, so 0 leaves their relative
                                        // order to List.Sort.
                                        return 0;
                                    }
                                }
                            }
                        // Same three-way rule as the case above, with type values 16, 17 and 18 as
                        // the group.
                        case 2: //사제(성직자)
                            {   //16 성배 17 성화 18 P북
                                ii = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
                                jj = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);

                                if (true == ((16 == ii) || (17 == ii) || (18 == ii)))
                                {
                                    if (true == ((16 == jj) || (17 == jj) || (18 == jj)))
                                    {
                                        return a.invenItemSlotIndex.CompareTo(b.invenItemSlotIndex);
                                    }
                                    else
                                    {
                                        return -1;
                                    }
                                }
                                else
                                {
                                    if (true == ((16 == jj) || (17 == jj) || (18 == jj)))
                                    {
                                        if (true == ((16 == ii) || (17 == ii) || (18 == ii)))
                                        {
                                            return -1;
                                        }
                                        else
                                        {
                                            return 1;
                                        }
                                    }
                                    else
                                    {
                                        return 0;
                                    }
                                }
                            }
                        // Same rule again, with type values 19, 20 and 21 as the group.
                        case 3: //기사
                            {   //19 한손검 20 양손검 21 방패
                                ii = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
                                jj = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);

                                if (true == ((19 == ii) || (20 == ii) || (21 == ii)))
                                {
                                    if (true == ((19 == jj) || (20 == jj) || (21 == jj)))
                                    {
                                        return a.invenItemSlotIndex.CompareTo(b.invenItemSlotIndex);
                                    }
                                    else
                                    {
                                        return -1;
                                    }
                                }
                                else
                                {
                                    if (true == ((19 == jj) || (20 == jj) || (21 == jj)))
                                    {
                                        if (true == ((19 == ii) || (20 == ii) || (21 == ii)))
                                        {
                                            return -1;
                                        }
                                        else
                                        {
                                            return 1;
                                        }
                                    }
                                    else
                                    {
                                        return 0;
                                    }
                                }
                            }
                    }
                }
                break;

            // Every branch of this case returns, so it never falls through to the next case. The
            // group here is type values 9, 10 and 12.
            case 2:     //아이템
                {
                    ii = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
                    jj = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);

                    if (true == ((9 == ii) || (10 == ii) || (12 == ii)))
                    {
                        if(true == ((9 == jj) || (10 == jj) || (12 == jj)))
                        {
                            return a.invenItemSlotIndex.CompareTo(b.invenItemSlotIndex);
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        if(true == ((9 == jj) || (10 == jj) || (12 == jj)))
                        {
                            if(true == ((9 == ii) || (10 == ii) || (12 == ii)))
                            {
                                return -1;
                            }
                            else
                            {
                                return 1;
                            }
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }

            // The group is type values 7 and 11; the result follows the same in-group,
            // out-of-group and tie rule as the cases above.
            case 3:     //방어구
                {
                    ii = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
                    jj = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);

                    if (true == ((7 == ii) || (11 == ii)))
                    {
                        if (true == ((7 == jj) || (11 == jj)))
                        {
                            return a.invenItemSlotIndex.CompareTo(b.invenItemSlotIndex);
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        if (true == ((7 == jj) || (11 == jj)))
                        {
                            if (true == ((7 == ii) || (11 == ii)))
                            {
                                return -1;
                            }
                            else
                            {
                                return 1;
                            }
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }

            // Single-value group: type 6. Two type-6 items order by slot; a type-6 item goes ahead
            // of any other item.
            case 4:     //설치물
                {
                    ii = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
                    jj = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);

                    if (true == (6 == ii))
                    {
                        if (true == (6 == jj))
                        {
                            return a.invenItemSlotIndex.CompareTo(b.invenItemSlotIndex);
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        if (true == (6 == jj))
                        {
                            if (true == (6 == ii))
                            {
                                return -1;
                            }
                            else
                            {
                                return 1;
                            }
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }

            // Single-value group: type 8, with the same ordering rule.
            case 5:     //유틸
                {
                    ii = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
                    jj = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);

                    if (true == (8 == ii))
                    {
                        if (true == (8 == jj))
                        {
                            return a.invenItemSlotIndex.CompareTo(b.invenItemSlotIndex);
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        if (true == (8 == jj))
                        {
                            if (true == (8 == ii))
                            {
                                return -1;
                            }
                            else
                            {
                                return 1;
                            }
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }

            // Single-value group: type 22, with the same ordering rule.
            case 6:     //퀘스트
                {
                    ii = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
                    jj = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);

                    if (true == (22 == ii))
                    {
                        if (true == (22 == jj))
                        {
                            return a.invenItemSlotIndex.CompareTo(b.invenItemSlotIndex);
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        if (true == (22 == jj))
                        {
                            if (true == (22 == ii))
                            {
                                return -1;
                            }
                            else
                            {
                                return 1;
                            }
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }

            // Sort types -1 and 0 land here and use the slot comparison after the switch.
            default:
                {

                }
                break;
        }

        // Reached for sort type -1 or 0, or for a weapon sort whose tribe value is not 1, 2 or 3.
        // Items are then kept in slot order.
        return a.invenItemSlotIndex.CompareTo(b.invenItemSlotIndex);
    }

    /// <summary>
    /// Reselecting the current tab does nothing, so it does not replay the click sound.
    /// </summary>
    private void changeStep(int nextStep)
    {
        if (this.currActiveStep == nextStep)
        {
            return;
        }

        // Only the stored sort type is cleared; the list keeps whatever order the last sort left
        // it in.
        this.itemSortType = -1;

        this.currActiveStep = nextStep;

        this.doActive(this.currActiveStep);
    }

    /// <summary>
    /// The sprite whose index equals the step is shown and every other one is hidden. Then the
    /// click sound plays and the step is passed to ActiveUIObjContentsOnlyOne.
    /// </summary>
    private void doActive(int activeStep)
    {
        // SelectMenuTabSpr is read here before setSelectMenuTabSpr checks it for null.
        for (int ii = 0; ii < this.SelectMenuTabSpr.Length; ++ii)
        {
            if (ii == activeStep)
            {
                this.setSelectMenuTabSpr(ii, true);
            }
            else
            {
                this.setSelectMenuTabSpr(ii, false);
            }
        }

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UtilitySetting.E_UI_EFFECT_TYPE.CLICK_3);

        this.ActiveUIObjContentsOnlyOne(activeStep);
    }

    private void setSelectMenuTabSpr(int index, bool isActive)
    {
        if (null != this.SelectMenuTabSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.SelectMenuTabSpr[index].gameObject);
        }
    }

    /// <summary>
    /// An mDuplication of 0 removes the entry for that slot. Any other value updates or adds an
    /// entry. Example: slot 4 arriving with mDuplication 0 drops the entry whose invenItemSlotIndex
    /// is 4; if none exists, the list is unchanged. Either way, the potion list is then fully
    /// rebuilt from the global info rather than patched.
    /// </summary>
    private void updateInvenItemLists(int invenItemInfoSlotIndex, ITEM_FACTOR itemFactor)
    {
        if (null != this.invenItemList)
        {
            if (0 == itemFactor.mDuplication)
            {
                for (int ii = 0; ii < this.invenItemList.Count; ++ii)
                {
                    tempInvenItemFactor curTempInvenItemFactor = this.invenItemList[ii];
                    if (invenItemInfoSlotIndex == curTempInvenItemFactor.invenItemSlotIndex)
                    {
                        // The loop breaks right after RemoveAt, so the index shift caused by the
                        // removal never affects the loop.
                        this.invenItemList.RemoveAt(ii);
                        break;
                    }
                }
            }
            else
            {
                // For an item already in the inventory info, the entry with the same slot has its
                // factor replaced. If no entry has that slot, a new entry is added.
                if(true == UtilitySetting.IsContainInventoryInfo(itemFactor.mIndex))
                {
                    //업데이트
                    bool isFound = false;
                    for (int ii = 0; ii < this.invenItemList.Count; ++ii)
                    {
                        tempInvenItemFactor curTempInvenItemFactor = this.invenItemList[ii];
                        if (invenItemInfoSlotIndex == curTempInvenItemFactor.invenItemSlotIndex)
                        {
                            curTempInvenItemFactor.invenItemFactor = itemFactor;
                            isFound = true;
                            break;
                        }
                    }

                    if (false == isFound)
                    {
                        // A slot with no entry yet is appended at the end, not placed in slot
                        // order, so a sorted view keeps its order and the new item shows last.
                        this.invenItemList.Add(new tempInvenItemFactor { invenItemSlotIndex = invenItemInfoSlotIndex, invenItemFactor = itemFactor });
                    }
                }
                else
                {
                    //추가
                    tempInvenItemFactor curTempInvenItemFactor = new tempInvenItemFactor();
                    curTempInvenItemFactor.invenItemSlotIndex = invenItemInfoSlotIndex;
                    curTempInvenItemFactor.invenItemFactor = itemFactor;

                    if (false == this.invenItemList.Contains(curTempInvenItemFactor))
                    {
                        this.invenItemList.Add(curTempInvenItemFactor);
                    }
                }
            }
        }

        this.resetInvenItemDatas();
    }

    /// <summary>
    /// Clears the list and refills it in slot order, then rebuilds the potion list. Only slots
    /// below both the array length and mInventoryInfoSize, and with mIndex above 0, are included.
    /// Example: with an array of 40 and a size of 30, slots 30 to 39 are skipped, and an empty slot
    /// (mIndex 0) is skipped.
    /// </summary>
    private void resetInvenItemLists()
    {
        //초기화 이후 각각의 리스트 복사
        if (null != this.invenItemList)
        {
            this.invenItemList.Clear();

            for(int ii = 0; ii < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; ++ii)
            {
                if(ii >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                {
                    continue;
                }

                if(0 >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ii].mIndex)
                {
                    continue;
                }

                tempInvenItemFactor curTempInvenItemFactor = new tempInvenItemFactor();
                // The entry stores the array index as its slot number; UpdateInventory's slot
                // lookups match against this number.
                curTempInvenItemFactor.invenItemSlotIndex = ii;
                curTempInvenItemFactor.invenItemFactor = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ii];

                if (false == this.invenItemList.Contains(curTempInvenItemFactor))
                {
                    this.invenItemList.Add(curTempInvenItemFactor);
                }
            }
        }

        this.resetInvenItemDatas();
    }

    /// <summary>
    /// Called at the end of both list updates, so potions are always rebuilt in full and never
    /// patched.
    /// </summary>
    private void resetInvenItemDatas()
    {
        //초기화 이후 각각의 리스트 복사 (포션류)
        if (null != this.potionItemList)
        {
            this.potionItemList.Clear();

            for (int ii = 0; ii < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; ++ii)
            {
                if (ii >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                {
                    continue;
                }

                if (0 >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ii].mIndex)
                {
                    continue;
                }

                // Only items whose type value is 2 enter the potion list.
                if (2 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ii].mIndex))
                {
                    tempPotionItemData curTempPotionItemData = new tempPotionItemData();
                    curTempPotionItemData.InvenItemSlotIndex = ii;
                    curTempPotionItemData.InvenItemSlotItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ii].mIndex;
                    // The stack count of the slot becomes the potion amount.
                    curTempPotionItemData.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ii].mDuplication;

                    if (false == this.potionItemList.Contains(curTempPotionItemData))
                    {
                        this.potionItemList.Add(curTempPotionItemData);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets both state fields back to -1. Each list is created only when it is null, so an existing
    /// list keeps its reference. Both lists are then filled with the same slot filters that
    /// resetInvenItemLists and resetInvenItemDatas use.
    /// </summary>
    private void reset()
    {
        this.currActiveStep = -1;

        this.itemSortType = -1;

        // The lists are created here rather than where the fields are declared, so any accessor
        // used before Initialize meets a null list.
        if(null == this.invenItemList)
        {
            this.invenItemList = new List<tempInvenItemFactor>();
        }

        if(null == this.potionItemList)
        {
            this.potionItemList = new List<tempPotionItemData>();
        }

        for (int ii = 0; ii < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; ++ii)
        {
            if (ii >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
            {
                continue;
            }

            if (0 >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ii].mIndex)
            {
                continue;
            }

            tempInvenItemFactor curTempInvenItemFactor = new tempInvenItemFactor();
            curTempInvenItemFactor.invenItemSlotIndex = ii;
            curTempInvenItemFactor.invenItemFactor = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ii];

            if (false == this.invenItemList.Contains(curTempInvenItemFactor))
            {
                this.invenItemList.Add(curTempInvenItemFactor);
            }
        }

        for (int ii = 0; ii < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; ++ii)
        {
            if (ii >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
            {
                continue;
            }

            if (0 >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ii].mIndex)
            {
                continue;
            }

            if (2 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ii].mIndex))
            {
                tempPotionItemData curTempPotionItemData = new tempPotionItemData();
                curTempPotionItemData.InvenItemSlotIndex = ii;
                curTempPotionItemData.InvenItemSlotItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ii].mIndex;
                curTempPotionItemData.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ii].mDuplication;

                if (false == this.potionItemList.Contains(curTempPotionItemData))
                {
                    this.potionItemList.Add(curTempPotionItemData);
                }
            }
        }

        // The window starts hidden; ActivateUI is what shows it again with setactivate(true).
        this.setactivate(false);
    }
}
