/*
 * Runs a numeric amount popup: SetActivate records an item, an inventory slot, a trade slot and a
 * mode number, works out the allowed maximum and shows the popup. The digit, backspace, clear and
 * max buttons edit a shared StringBuilder, and its parsed value becomes currSelectedItemAmount.
 * The slider handlers instead set the amount directly from the maximum. OnClickConfirm accepts an
 * amount from 1 up to the maximum. It then either sends a trade-slot request (mode below 1) or
 * passes the amount to the panel that matches the mode and closes. Closing sets every index and
 * the mode back to -1 and hides the object.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// Initialize must run before any other call, because it creates the buffer that SetActivate and
/// the digit buttons append to.
/// </summary>
public class UIInven_Calculater : MonoBehaviour { //장비와 인벤 에서 사용

    // Modes of SetActivate for the character panel: 5 discards silver, 6 discards an item.
    public enum INVEN_THROW_AWAY_TYPE
    {
        VN = 5,
        NORMAL = 6
    }

    //-----------------------------------
    public UILabel CalculaterDescLabel;
    public UILabel CurrAmountLabel;
    public UILabel MaxBtnLabel;
    public UILabel ConfirmBtnLabel;
    public UISlider Progress_Value;
    //-----------------------------------

    //-----------------------------------
    int currSelectItemIndex;
    int currSelectItemInvenSlotIndex;
    int currSelectedTradeSlotIndex;
    /// <summary>
    /// These are the upper bound that Confirm allows and the amount being confirmed. The bound
    /// depends on the mode, as set in SetActivate.
    /// </summary>
    int currSelectedItemMaxAmount;
    int currSelectedItemAmount;

    /// <summary>
    /// Holds the digits typed so far. It is created once in initialize and only cleared afterwards.
    /// </summary>
    StringBuilder strBuilder;

    /// <summary>
    /// Mode from SetActivate: below 1 puts the amount into a trade slot, 1 to 7 each pick a case in
    /// sendTargetOnjInfo, and 4 is shop sell. reset sets it to -1.
    /// </summary>
    int currActivatedType;
    /// <summary>
    /// Set by SetCloseInfo. When it is above -1, closing without confirming unchecks that entry in
    /// the character panel's item scroll view.
    /// </summary>
    int currSelectInvenIndex = -1;
    /// <summary>
    /// Set once Confirm passes validation, so the close that follows leaves the checked item as it
    /// is.
    /// </summary>
    bool isClickConfirm = false;
    //-----------------------------------

    public void Initialize() {
        initialize();
    }

    public void Reset() {
        reset();
    }

    /// <summary>
    /// Stores the selection and mode, derives currSelectedItemMaxAmount and shows the popup only
    /// when validation passes. A rejected request prints the indices in red and does not change the
    /// popup's visibility.
    /// </summary>
    public void SetActivate(int type, bool isActive, int itemIndex, int inventoryInfoIndex, int tradeSlotIndex) {
        this.currSelectItemIndex = itemIndex;
        this.currSelectItemInvenSlotIndex = inventoryInfoIndex;
        this.currSelectedTradeSlotIndex = tradeSlotIndex;

        currActivatedType = type;

        //판매
        if(currActivatedType == 4) {

            // Sell mode starts at 1 and passes type -1, so the label shows 1 without writing to
            // the digit buffer.
            this.currSelectedItemAmount = 1;
            setCurrAmountLabelStr(currSelectedItemAmount.ToString(), -1);

            //장비 이면
            if(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex) == 1) {

                // The max is how many units the silver pays for at the item's buy cost, capped at
                // LIMIT_ITEM_MAX_DUPLICATION_AMOUNT. For example, 1000 silver at cost 30 gives 33
                // by integer division, which is used when the cap is higher.
                int tempItemCountByGoldCount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney/S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(itemIndex);
                currSelectedItemMaxAmount = (tempItemCountByGoldCount >= UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT) ? UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT : tempItemCountByGoldCount;
            }
            else {
                // Items that fail the equipment check can be sold up to
                // LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT.
                currSelectedItemMaxAmount = UtilitySetting.LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT;
            }

            //슬라이더
            Progress_Value.value = (float)currSelectedItemAmount/(float)currSelectedItemMaxAmount;

            //판매탭의 수량 + 판매가격 설정
            UIShop currUIShop = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop")
            .CurrSceneUIObj.GetComponent<UIShop>();

            // The shop's sell info shows the price for the starting amount of 1.
            if(null != currUIShop)
                currUIShop.uiShopSellInfo.SetPriceLabel(currSelectedItemAmount);
        }
        else {

            //인벤토리 슬롯인지 검사
            if(currSelectItemInvenSlotIndex >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize) {
                // Slot indices at or beyond the avatar's inventory size are refused before
                // anything indexes mInventoryInfo.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 옳지 않은 요청 !!!!! " + itemIndex + " , " + inventoryInfoIndex + " , " + tradeSlotIndex, Color.red);
                return;
            }

            // Trade modes (below 1) need a trade slot index of 0 or more.
            if((currActivatedType < 1) && (currSelectedTradeSlotIndex < 0)) { //거래슬롯 내의 아이템 제어

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 옳지 않은 요청 !!!!! " + itemIndex + " , " + inventoryInfoIndex + " , " + tradeSlotIndex, Color.red);
                return;
            }

            // Modes 2, 3, 5 and 7 move silver, so their max is the avatar's silver capped at
            // LIMIT_SILVER_AMOUNT. Every other mode uses the slot's stack count.
            if((currActivatedType == 2)
               || (currActivatedType == 3)
               || (currActivatedType == 5)
               || (currActivatedType == 7)) {

                if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney >= UtilitySetting.LIMIT_SILVER_AMOUNT) {
                    currSelectedItemMaxAmount = UtilitySetting.LIMIT_SILVER_AMOUNT;
                }
                else {
                    currSelectedItemMaxAmount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney;
                }
            }
            else {
                currSelectedItemMaxAmount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mDuplication;
            }

            // Type 0 appends to the digit buffer, so the popup opens showing the max. For example,
            // a stack of 12 shows 12; pressing 3 then makes 123, which Confirm refuses as above
            // the max.
            setCurrAmountLabelStr(currSelectedItemMaxAmount.ToString());
        }

        setActivate(isActive);
    }

    /// <summary>
    /// Only records the index. It takes effect in OnClickClose, and reset sets it back to -1.
    /// </summary>
    public void SetCloseInfo(int selectInvenIndex) {
        currSelectInvenIndex = selectInvenIndex;
    }

    public void OnClickClose() { //계산기 닫기

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이

        //판매로 계산기 하나 봤으면 닫아주기
        if(currActivatedType == 4) {

            UIShop currUIShop = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop")
            .CurrSceneUIObj.GetComponent<UIShop>();

            if(null != currUIShop)
                currUIShop.uiShopSellInfo.Reset();
        }

        // The entry is unchecked only on a cancel. After Confirm, the flag keeps the selection.
        if(currSelectInvenIndex > -1 && !isClickConfirm) {

            UICharacterPanel characterPanel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter")
            .CurrSceneUIObj.GetComponent<UICharacterPanel>();

            if(null != characterPanel) {

                characterPanel.Equipment.ItemScrollView.OnCurrCheckerItem(currSelectInvenIndex, false, currSelectItemInvenSlotIndex);
            }
        }

        // reset runs after the checks above because it clears the mode, the indices and the
        // confirm flag that those checks read.
        reset();
        setActivate(false);
    }

    /// <summary>
    /// Refuses an amount of 0 or less (for example after Clear) or one above the max. On success, a
    /// trade-slot mode only sends the request and stays open, while other modes dispatch and close
    /// through sendTargetOnjInfo.
    /// </summary>
    public void OnClickConfirm() {

        if(currSelectedItemAmount <= 0) { //선택된 아이템 개수가 0 이면

            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(347), Color.red); //개수를 선택해주세요!
            return;
        }
        else if(currSelectedItemMaxAmount < currSelectedItemAmount) { //선택된 개수가 최대 개수보다 많으면

            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(370), Color.red); //선택된 개수가 너무 많습니다!
            return;
        }

        // Set before dispatch because sendTargetOnjInfo ends in OnClickClose, which reads this
        // flag.
        isClickConfirm = true;
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이
        
        if(currActivatedType < 1) { //현재 거래 슬롯에 올릴때
            sendNetWorkTradeItem(currSelectedItemAmount, currSelectItemIndex, currSelectItemInvenSlotIndex, currSelectedTradeSlotIndex);
        }
        else {
            sendTargetOnjInfo(currActivatedType, currSelectedItemAmount, currSelectItemIndex, currSelectItemInvenSlotIndex);
        }
    }

    public void OnClickConfirm_New() {

        OnClickConfirm();
    }

    public void OnClickBackSpace() { //백스페이스 지우기

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이

        // Drops the last digit, and a lone remaining digit becomes 0. For example, 125 becomes 12
        // and 7 becomes 0.
        if(strBuilder.Length > 1) {
            strBuilder = strBuilder.Remove(strBuilder.Length - 1, 1);
        }
        else {
            strBuilder.Length = 0;
            strBuilder.Append("0"); //초반 초기화
        }

        // Type 1 parses the string as given without appending it a second time.
        setCurrAmountLabelStr(strBuilder.ToString(), 1);
    }

    /// <summary>
    /// Each digit handler appends its digit to the buffer and reparses the whole buffer. For
    /// example, a buffer of 0 followed by 5 reads as 5.
    /// </summary>
    public void OnClick_No1() {

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이
        setCurrAmountLabelStr("1");
    }

    public void OnClick_No2() {

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이
        setCurrAmountLabelStr("2");
    }

    public void OnClick_No3() {

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이
        setCurrAmountLabelStr("3");
    }

    public void OnClick_No4() {

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이
        setCurrAmountLabelStr("4");
    }

    public void OnClick_No5() {

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이
        setCurrAmountLabelStr("5");
    }

    public void OnClick_No6() {

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이
        setCurrAmountLabelStr("6");
    }

    public void OnClick_No7() {

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이
        setCurrAmountLabelStr("7");
    }

    public void OnClick_No8() {

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이
        setCurrAmountLabelStr("8");
    }

    public void OnClick_No9() {

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이
        setCurrAmountLabelStr("9");
    }

    public void OnClick_No0() {

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이
        setCurrAmountLabelStr("0");
    }

    public void OnClickClear() {

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이
        // Empties the buffer and sets the amount to 0, which Confirm refuses until a digit is
        // entered.
        strBuilder.Length = 0;
        setCurrAmountLabel(0);
    }

    public void OnClickMax() { //최대 금액 클릭

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3); //사운드 플레이
        // The buffer is replaced rather than appended to, so digits typed afterwards extend the
        // max value.
        strBuilder.Length = 0;

        //은전 스택템이면
        if(currActivatedType == 2 || currActivatedType == 3 || currActivatedType == 5 || currActivatedType == 7) {

            // Silver modes take the whole silver balance, and item modes take the slot's stack
            // count.
            strBuilder.Append(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney.ToString());
            setCurrAmountLabelStr(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney.ToString(), 1);
        }
        else {
            strBuilder.Append(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mDuplication.ToString());
            setCurrAmountLabelStr(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex].mDuplication.ToString(), 1);
        }
    }

    public bool IsActivateCalculater() {
        return this.gameObject.activeSelf;
    }

    //----------------------------------- 예쁜 계산기  


    public void OnValueChange_Slider() {

        // The amount is the max scaled by the slider and rounded up, with a floor of 1. For
        // example, max 33 at 0.5 gives ceil(16.5) = 17, and a slider at 0 gives 1.
        int tempItemCountBySlide = Mathf.CeilToInt(currSelectedItemMaxAmount*Progress_Value.value);

        if(tempItemCountBySlide == 0)
            tempItemCountBySlide = 1;

        currSelectedItemAmount = tempItemCountBySlide;
        // Writes the label text directly, bypassing the digit buffer and the yellow, grouped
        // format that setCurrAmountLabel applies.
        CurrAmountLabel.text = tempItemCountBySlide.ToString();

        //판매탭의 수량 + 판매가격 설정
        UIShop currUIShop = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop")
        .CurrSceneUIObj.GetComponent<UIShop>();

        if(null != currUIShop)
            currUIShop.uiShopSellInfo.SetPriceLabel(currSelectedItemAmount);
    }

    public void OnClickMax_New() {

        // Moves the slider to its end and sets the amount to the max, then refreshes the shop
        // price as the slider handler does.
        currSelectedItemAmount = currSelectedItemMaxAmount;
        Progress_Value.value = 1.0f;
        CurrAmountLabel.text = currSelectedItemAmount.ToString();

        //판매탭의 수량 + 판매가격 설정
        UIShop currUIShop = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop")
        .CurrSceneUIObj.GetComponent<UIShop>();

        if(null != currUIShop)
            currUIShop.uiShopSellInfo.SetPriceLabel(currSelectedItemAmount);
    }

    private void sendNetWorkTradeItem(int currSelectedItemAmount, int currSelectedItemIndex, int currSelectedItemInvenSlotIndex, int currSelectedTradeSlotIndex) {

        // Sends the inventory slot, amount and trade slot index. The popup stays open after this
        // call.
        S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_TRADE(currSelectedItemInvenSlotIndex,
                                                         currSelectedItemAmount,
                                                         currSelectedTradeSlotIndex);
    }

    /// <summary>
    /// Routes the confirmed amount to the panel for the mode. Modes 1 and 6 pass the item and slot,
    /// modes 2, 3, 5 and 7 pass only the amount, mode 4 adds a total price, and a value with no
    /// case only closes.
    /// </summary>
    private void sendTargetOnjInfo(int currActivateType, int currItemAmount, int currItemIndex, int currItemInvenslotIndex) {

        switch(currActivatedType) {

            //소환진 아이템 버리기
            case 1:
                UIInven currUIInven = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven")
             .CurrSceneUIObj.GetComponent<UIInven>();

                if(null != currUIInven) {

                    currUIInven.UIPackUp.SetItemThrowAwayInfoData(currItemAmount, currItemIndex, currItemInvenslotIndex);
                }

                break;

            //소환진 은전 버리기
            case 2:

                UIInven currUIInvenMonyThrow = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven")
             .CurrSceneUIObj.GetComponent<UIInven>();

                if(null != currUIInvenMonyThrow) {

                    currUIInvenMonyThrow.UIPackUp.SetThrowAwaySilverInfoData(currItemAmount);
                }

                break;

            //소환진 은전 거래
            case 3:

                UIInven currUIInvenMonyTrade = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven")
                .CurrSceneUIObj.GetComponent<UIInven>();

                if(null != currUIInvenMonyTrade) {

                    currUIInvenMonyTrade.UITrade.SetTradeSilverInfoData(currItemAmount);
                }

                break;

            //상점 판매
            case 4:

                UIShop currUIShop = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop")
                .CurrSceneUIObj.GetComponent<UIShop>();

                if(null != currUIShop) {

                    // The total price is the amount times the item's buy cost. For example, 3
                    // units at cost 30 give 90.
                    currUIShop.uiShopSellInfo.SetCurrSelectedItemAmounPrice(currItemIndex,
                                                                            currItemAmount,
                                                                            currItemInvenslotIndex,
                                                                            (currItemAmount*S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currItemIndex)));
                }
                break;

            //캐릭터 은전 버리기
            case 5:

                UICharacterPanel currUICharPanelMoneyThrow = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter")
                .CurrSceneUIObj.GetComponent<UICharacterPanel>();

                if(null != currUICharPanelMoneyThrow) {

                    currUICharPanelMoneyThrow.Equipment.SetThrowAwaySilverInfoData(currItemAmount);
                }

                break;

            //캐릭터 아이템 버리기
            case 6:

                UICharacterPanel currUICharPanelItemThrow = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter")
                .CurrSceneUIObj.GetComponent<UICharacterPanel>();

                if(null != currUICharPanelItemThrow) {

                    currUICharPanelItemThrow.Equipment.SetItemThrowAwayInfoData(currItemAmount, currItemIndex, currItemInvenslotIndex);
                }

                break;

            //거래 슬롯 은전 봉인
            case 7:

                UITrade currUITrade = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade")
                .CurrSceneUIObj.GetComponent<UITrade>();

                if(null != currUITrade) {

                    currUITrade.SetRegisterSilverItem(currItemAmount);
                }

                break;
        }

        // Every path closes the popup. isClickConfirm is already true here, so no item is
        // unchecked.
        OnClickClose();
    }

    //-----------------------------------

    //-----------------------------------
    private void setActivate(bool isActive) {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    /// <summary>
    /// Stores the amount and shows it with group separators for the current culture, for example
    /// 12345 as 12,345.
    /// </summary>
    private void setCurrAmountLabel(int amount) {
        currSelectedItemAmount = amount;

        if(null != CurrAmountLabel) {
            UtilitySetting.SET_LABEL(CurrAmountLabel, string.Format("{0:n0}", currSelectedItemAmount), Color.yellow);
        }
    }

    /// <summary>
    /// Type 0 appends the message to the buffer and parses the whole buffer. Any other type parses
    /// only the message and leaves the buffer untouched.
    /// </summary>
    private void setCurrAmountLabelStr(string message, int type = 0) {

        if(type == 0)
            strBuilder.Append(message);

        int tempValue = -1;

        try {
            if(type == 0)
                tempValue = int.Parse(strBuilder.ToString());
            else
                tempValue = int.Parse(message);
        }
        catch(Exception exception) {
            // A failed parse, such as overflow from typing past 2147483647, sets the amount to
            // int.MaxValue and rewrites the buffer to match. Confirm then refuses it whenever the
            // max is smaller.
            tempValue = int.MaxValue;
            strBuilder.Length = 0;
            strBuilder.Append(tempValue.ToString());
        }

        setCurrAmountLabel(tempValue);
    }

    private void setMaxBtnLabel() {

        if(null != MaxBtnLabel) {
            UtilitySetting.SET_LABEL(MaxBtnLabel, "MAX", Color.white);
        }
    }

    private void setConfirmBtnLabel() {

        if(null != ConfirmBtnLabel) {
            UtilitySetting.SET_LABEL(ConfirmBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(86), Color.white);
        }
    }

    private void setCalculaterDescLabel() {

        if(null != CalculaterDescLabel) {
            UtilitySetting.SET_LABEL(CalculaterDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(346), Color.white);
        }
    }

    private void initialize() {

        // The buffer is created only once and is kept across resets.
        if(strBuilder == null) {
            strBuilder = new StringBuilder();
            strBuilder.Length = 0;
        }

        setMaxBtnLabel();
        setConfirmBtnLabel();
        setCalculaterDescLabel();

        // Ends with reset, so the popup starts hidden with every index at -1.
        reset();
    }

    private void reset() {
        currSelectItemIndex = -1;
        currSelectItemInvenSlotIndex = -1;
        currSelectedTradeSlotIndex = -1;
        // currSelectedItemAmount is zeroed by setCurrAmountLabel below rather than here.
        currSelectedItemMaxAmount = -1;
        currActivatedType = -1;
        currSelectInvenIndex = -1;
        isClickConfirm = false;

        if(strBuilder != null) {
            strBuilder.Length = 0;
        }

        setCurrAmountLabel(0);
        setActivate(false);
    }

    //-----------------------------------
}
