/*
 * Runs the quantity and price panel for buying a shop item. SetActivateItemData loads the unit
 * price of the selected item and shows the unit price, amount and total. The increase and decrease
 * buttons move buyItemAmount within limits and recompute the total. The buy handlers check silver
 * money and, for items whose equip info is IS_NOT_EQUIP, a free inventory slot, then open UIShop's
 * calculator popup. SetCurrSelectedItemAmounPrice receives the chosen amount, sends the
 * shop-to-inventory request through onConfirm and closes the buy info panel. reset() runs after
 * most of these steps.
 */
using UnityEngine;

public class UIShop_SellInfo : MonoBehaviour
{
    //구입 수량 설정 패널(각 아이템 당 금액, 수량, 총 금액, 확인, 취소)
    public UILabel EachItemPriceLbel = null;
    public UILabel EachItemAmountLabel = null;
    public UILabel TotalItemPriceLabel = null;
    public UILabel ShopItemDescLabel = null;

    public UILabel EachItemPriceValueLabel = null;
    public UILabel EachItemAmountValueLabel = null;
    public UILabel TotalItemPriceValueLabel = null;

    public GameObject InCreaseBtnObj = null;
    public GameObject DeCreaseBtnObj = null;

    public BoxCollider BtnCollider = null;

    /// <summary>
    /// Changed by the amount buttons, SetActivateItemData and SetPriceLabel; reset() puts it back
    /// to 0.
    /// </summary>
    private int buyItemAmount = 0;
    /// <summary>
    /// Unit price of the selected item. reset() sets it to -1, so totals computed from it before
    /// SetActivateItemData runs again use -1; for example, SetPriceLabel(3) then shows -3.
    /// </summary>
    private int eachItemPrice = 0;

    /// <summary>
    /// Item data index the panel is showing, or -1 after reset(). Both buy handlers read the price,
    /// equip info and slot from it.
    /// </summary>
    private int currSelectShopItemIndex;

    #region low1
    /// <summary>
    /// These three hold the item, amount and slot handed over by SetCurrSelectedItemAmounPrice for
    /// the confirm step. reset() leaves them as they are, and setActivateBtnBoxCollider reads them.
    /// </summary>
    private int currSelectItemIndex;
    private int currSelectItemAmount;
    private int currSelectItemNewInventorySlotIndex;
    #endregion
    #region public
    public void Initialize()
    {
        initialize();
    }

    /// <summary>
    /// Choosing a different item runs reset() first, which zeroes the amount; choosing the same
    /// item again keeps the amount entered so far.
    /// </summary>
    public void SetActivateItemData(int itemIndex)
    {
        if (currSelectShopItemIndex != itemIndex)
        {
            reset();

            currSelectShopItemIndex = itemIndex;
        }

        eachItemPrice = S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(itemIndex);
        setEachItemPriceValueLabel(eachItemPrice);

        int equipInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex);
        
        // IS_NOT_EQUIP items keep the current amount and any other item is fixed at 1. For
        // example, a unit price of 250 and an amount of 4 give a total of 1,000.
        if (equipInfo == (int)UtilitySetting.ITEM_EQUIP_INFO.IS_NOT_EQUIP)
        {
            setEachItemAmountValueLabel(buyItemAmount);
        }
        else
        {
            buyItemAmount = 1;
            setEachItemAmountValueLabel(buyItemAmount);
        }

        int totalItemPrice = eachItemPrice * buyItemAmount;
        setTotalItemPriceValueLabel(totalItemPrice);

        setActivate(true);
    }

    public void OnClickBuyItem()
    {
        // The purchase stops when silver money is at or below one unit's price: with 500 money and
        // a price of 500 the message is shown and no popup opens.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney <= 
                S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(388), Color.red);
            return;
        }

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UtilitySetting.CLIP_UI.UI2_BASIC_BUTTON_CLICK);


        int currNewInventorySlotIndex = -1;
        int equipInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currSelectShopItemIndex);
        
        // Only IS_NOT_EQUIP items stop when no slot is found (negative index). For other items the
        // looked-up index goes to the popup as it is, even when negative.
        if (equipInfo == (int)UtilitySetting.ITEM_EQUIP_INFO.IS_NOT_EQUIP)
        {
            currNewInventorySlotIndex = UtilitySetting.GetEmptyInventoryIndex(currSelectShopItemIndex);

            if (currNewInventorySlotIndex < 0)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(379), Color.red);
                return;    
            }
        }
        else
        {
             currNewInventorySlotIndex = UtilitySetting.GetEmptyInventoryIndex(currSelectShopItemIndex);
        }

        setEachItemPriceValueLabel(S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex));
        // These labels show the maximum stack amount and its total, not buyItemAmount.
        setEachItemAmountValueLabel(UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT);
        setTotalItemPriceValueLabel(UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT * S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex));
      
        UIShop obj_UiShop = UIController.Instance.FindCurrentSceneActivatUIObjByName(
                            UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop").CurrSceneUIObj.GetComponent<UIShop>();

        if (null != obj_UiShop)
        {
            // Opens the calculator popup in buy mode with the item and target slot; the last
            // argument is -1 here.
            obj_UiShop.CalculaterInfo.SetActivate((int)UtilitySetting.ACTIVE_POPUP_TYPE.BUY_SHOP_ITEM,
                true, currSelectShopItemIndex, currNewInventorySlotIndex, -1);
        }
    }

    // 신규 
    public void OnClickBuyItem_New()
    {
        // Same checks and popup as OnClickBuyItem. Only the amount labels differ: they show
        // currSelectItemAmount from the last SetCurrSelectedItemAmounPrice call.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney <=
                S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(388), Color.red);
            return;
        }

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UtilitySetting.CLIP_UI.UI2_BASIC_BUTTON_CLICK);


        int currNewInventorySlotIndex = -1;
        int equipInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currSelectShopItemIndex);

        if (equipInfo == (int)UtilitySetting.ITEM_EQUIP_INFO.IS_NOT_EQUIP)
        {
            currNewInventorySlotIndex = UtilitySetting.GetEmptyInventoryIndex(currSelectShopItemIndex);

            if (currNewInventorySlotIndex < 0)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(379), Color.red);
                return;
            }
        }
        else
        {
            currNewInventorySlotIndex = UtilitySetting.GetEmptyInventoryIndex(currSelectShopItemIndex);
        }

        setEachItemPriceValueLabel(S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex));
 
        setEachItemAmountValueLabel(currSelectItemAmount);
        setTotalItemPriceValueLabel(currSelectItemAmount * S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex));
        
        UIShop obj_UiShop = UIController.Instance.FindCurrentSceneActivatUIObjByName(
                            UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop").CurrSceneUIObj.GetComponent<UIShop>();

        if (null != obj_UiShop)
        {
            obj_UiShop.CalculaterInfo.SetActivate((int)UtilitySetting.ACTIVE_POPUP_TYPE.BUY_SHOP_ITEM,
                true, currSelectShopItemIndex, currNewInventorySlotIndex, -1);
        }
    }

    //수량 증가
    public void OnClickInCreaseAmount()
    {
        // The cap depends on isEquipmentItem. Other items rise to
        // LIMIT_ITEM_MAX_DUPLICATION_AMOUNT and equipment only to
        // LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT; a value already above the cap is pulled down to
        // it.
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UtilitySetting.CLIP_UI.UI2_BASIC_BUTTON_CLICK);

        if (false == isEquipmentItem(currSelectShopItemIndex))
        {
            if (buyItemAmount >= UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT)
            {
                buyItemAmount = UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT;
            }
            else
            {
                ++buyItemAmount;
            }
        }
        else
        {
            if (buyItemAmount >= UtilitySetting.LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT)
            {
                buyItemAmount = UtilitySetting.LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT;
            }
            else
            {
                ++buyItemAmount;
            }
        }

        setEachItemAmountValueLabel(buyItemAmount);
        //TotalItemAmount VALUE LABEl를 변경해준다.
        int totalItemPrice = eachItemPrice * buyItemAmount;
        setTotalItemPriceValueLabel(totalItemPrice);
    }

    //수량 감소
    public void OnClickDeCreaseAmount()
    {
        // The amount never goes below 0; pressing at 0 keeps 0, and the total shows 0 times the
        // unit price.
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UtilitySetting.CLIP_UI.UI2_BASIC_BUTTON_CLICK);

        if (buyItemAmount <= 0)
        {
            buyItemAmount = 0;
        }
        else
        {
            --buyItemAmount;
        }

        setEachItemAmountValueLabel(buyItemAmount);
        int totalItemPrice = eachItemPrice * buyItemAmount;
        setTotalItemPriceValueLabel(totalItemPrice);
    }

    /// <summary>
    /// Stores the item, amount and slot chosen elsewhere, then confirms straight away and hides
    /// UIShop's UIBuyInfo.
    /// </summary>
    public void SetCurrSelectedItemAmounPrice(int itemIndex, int itemAmount, int currNewInventoryIndex,
                                                int totalPrice)
    {
        currSelectItemIndex = itemIndex;

        currSelectItemAmount = itemAmount;
        currSelectItemNewInventorySlotIndex = currNewInventoryIndex;

        int eType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex);
        // USE and SIDEQUEST items have their slot recomputed from the amount by
        // GetEmptyInventoryIndex_ConsumeItem, which replaces the slot passed in.
        if ((int)UtilitySetting.ITEM_TYPE_INFO.USE == eType || (int)UtilitySetting.ITEM_TYPE_INFO.SIDEQUEST == eType)
        {
            currSelectItemNewInventorySlotIndex = UtilitySetting.GetEmptyInventoryIndex_ConsumeItem(itemIndex, itemAmount);
        }

        setEachItemPriceValueLabel(S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectItemIndex));
        setEachItemAmountValueLabel(currSelectItemAmount);
        // The total uses the price of currSelectShopItemIndex, while the unit price label uses
        // currSelectItemIndex.
        setTotalItemPriceValueLabel(currSelectItemAmount * 
                S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex));   

        // onConfirm sends the request and then calls reset(), so the labels are rewritten once
        // more by setActivateBtnBoxCollider from the stored selection.
        onConfirm();

        UIShop obj_UIShop = UIController.Instance.FindCurrentSceneActivatUIObjByName(
                            UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop").
                            CurrSceneUIObj.GetComponent<UIShop>();

        if (null != obj_UIShop)
        {
            obj_UIShop.UIBuyInfo.gameObject.SetActive(false);
        }
    }

    public void SetAcivateBoxColliderEnable(bool isActivate)
    {
        setActivateBtnBoxCollider(isActivate);
    }

    /// <summary>
    /// buyItemAmount is set to the minimum stack amount, but reset() runs afterwards and sets it to
    /// 0. reset() also rewrites the three value labels from currSelectItemIndex and
    /// currSelectItemAmount.
    /// </summary>
    public void Reset()
    {
        setEachItemPriceValueLabel(0);
        setEachItemAmountValueLabel(0);
        setTotalItemPriceValueLabel(0);

        buyItemAmount = UtilitySetting.LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT;

        reset();
    }

    /// <summary>
    /// Updates only the total label and leaves the amount label as it is; it uses eachItemPrice as
    /// SetActivateItemData left it.
    /// </summary>
    public void SetPriceLabel(int amount)
    {
        buyItemAmount = amount;

        int totalItemPrice = eachItemPrice * amount;
        setTotalItemPriceValueLabel(totalItemPrice);  
    }
    #endregion

    #region private
    /// <summary>
    /// Writes the four fixed captions from message data, zeroes the values, clears the selection
    /// with reset() and hides the panel. As in Reset, reset() leaves buyItemAmount at 0.
    /// </summary>
    private void initialize()
    {
        setEachItemCostLabel();
        setEachItemAmountLabel();
        setTotalItemCostLabel();
        setShopPaenlDescLabel();

        setEachItemPriceValueLabel(0);
        setEachItemAmountValueLabel(0);
        setTotalItemPriceValueLabel(0);

        buyItemAmount = UtilitySetting.LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT;

        reset();

        setActivate(false);
    }

    private void onConfirm()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UtilitySetting.CLIP_UI.UI2_BASIC_BUTTON_CLICK);

        // The request is sent only when both the item index and the amount are above 0; reset()
        // runs either way.
        if (currSelectItemIndex > 0 && currSelectItemAmount > 0)
        {
            S02_NETWORK_OBJECT.Instance.T_SHOP_TO_INVENTORY
                (currSelectItemIndex, currSelectItemAmount, currSelectItemNewInventorySlotIndex);
        }

        reset();        
    }

    /// <summary>
    /// Clears UIController popups when an instance exists, then runs reset().
    /// </summary>
    private void onCancel()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UtilitySetting.CLIP_UI.UI2_BASIC_BUTTON_CLICK);

        if (null != UIController.Instance)
        {
            UIController.Instance.ClearPopup();
        }

        reset();
    }

    /// <summary>
    /// Besides toggling the button collider object, this refreshes the three value labels from
    /// currSelectItemIndex and currSelectItemAmount, so every reset() rewrites them.
    /// </summary>
    private void setActivateBtnBoxCollider(bool isActive)
    {
        setEachItemPriceValueLabel(
                S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectItemIndex));
        setEachItemAmountValueLabel(currSelectItemAmount);
        setTotalItemPriceValueLabel(
                currSelectItemAmount * S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex)); 

        if (null != BtnCollider)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, BtnCollider.gameObject);
        }
    }

    private void setAmountBtnActive(bool isActive)
    {
        if (null != InCreaseBtnObj)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, InCreaseBtnObj);
        }

        if (null != DeCreaseBtnObj)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, DeCreaseBtnObj);
        }
    }

    /// <summary>
    /// True only for the seven slot values listed (head, upper body, lower body, weapon, ring,
    /// bracelet, necklace); every other equip info counts as not equipment.
    /// </summary>
    private bool isEquipmentItem(int itemIndex)
    {
        bool isItemDAta = false;

        int itemEquipInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex);

        if ((int)UtilitySetting.ITEM_EQUIP_INFO.IS_EQUIP_HEAD == itemEquipInfo ||
            (int)UtilitySetting.ITEM_EQUIP_INFO.IS_EQUIP_UPPERBODY == itemEquipInfo ||
            (int)UtilitySetting.ITEM_EQUIP_INFO.IS_EQUIP_LOWERBODY == itemEquipInfo ||
            (int)UtilitySetting.ITEM_EQUIP_INFO.IS_EQUIP_WEAPONE == itemEquipInfo ||
            (int)UtilitySetting.ITEM_EQUIP_INFO.IS_EQUIP_RING == itemEquipInfo ||
            (int)UtilitySetting.ITEM_EQUIP_INFO.IS_EQUIP_BRACELET == itemEquipInfo ||
            (int)UtilitySetting.ITEM_EQUIP_INFO.IS_EQUIP_NECKLE == itemEquipInfo)
        {
            isItemDAta = true;
        }
        else
        {
            isItemDAta = false;
        }

        return isItemDAta;
    }

    #region labelSet
    /// <summary>
    /// Value labels use the n0 format, so 1250000 shows as 1,250,000 under an English culture; an
    /// unassigned label is skipped.
    /// </summary>
    private void setTotalItemPriceValueLabel(int price)
    {
        if (null != TotalItemPriceValueLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(TotalItemPriceValueLabel, string.Format("{0:n0}", price));
        }
    }

    private void setEachItemAmountValueLabel(int amount)
    {
        if (null != EachItemAmountValueLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(EachItemAmountValueLabel, string.Format("{0:n0}", amount));
        }
    }

    private void setEachItemPriceValueLabel(int price)
    {
        if (null != EachItemPriceValueLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(EachItemPriceValueLabel, string.Format("{0:n0}", price));
        }
    }

    /// <summary>
    /// These caption setters fetch fixed message entries and skip any unassigned label.
    /// </summary>
    private void setShopPaenlDescLabel()
    {
        if (null != ShopItemDescLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(
                    ShopItemDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(378));
        }
    }

    private void setTotalItemCostLabel()
    {
        if (null != TotalItemPriceLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(
                    TotalItemPriceLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(377));
        }
    }

    private void setEachItemAmountLabel()
    {
        if (null != EachItemAmountLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(
                    EachItemAmountLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(376));
        }
    }

    private void setEachItemCostLabel()
    {
        if (null != EachItemPriceLbel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(
                    EachItemPriceLbel, S03_DATA_OBJECT.Instance.GET_MESSAGE(375));
        }
    }
    #endregion

    private void setActivate(bool isActivate)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActivate, this.gameObject);
    }

    /// <summary>
    /// Sets the amount to 0, sets the unit price and selected index to -1, and re-enables the
    /// button collider; the currSelectItem fields are kept.
    /// </summary>
    private void reset()
    {
        buyItemAmount = 0;
        eachItemPrice = -1;
        currSelectShopItemIndex = -1;

        setActivateBtnBoxCollider(true);
    }
    #endregion
}
