/*
 * Renders one inventory slot from an item index and an atlas, then routes taps on it to the panel
 * the slot was built for. SetItemData has to run first. It stores the slot position, item index,
 * inventory-info index and panel type in private fields, hides the labels, and then either blanks
 * the slot (null atlas) or fills the icon, the grade frame, and either an amount or an
 * enhance/level pair. OnSelectItem switches on the stored type to a private handler. Each handler
 * looks up an active PLAY-scene UI object by name and forwards the stored indices to it. A slot
 * built with a null atlas ignores taps.
 */
using UnityEngine;

public class UIInvenItem : MonoBehaviour
{
    /// <summary>
    /// Most click handlers pass this sprite's atlas on to the target panel, so it carries the atlas
    /// last given to SetItemData.
    /// </summary>
    public UISprite Icon;   
    public UISprite SelectIcon;
    public UISprite GradeSpr;
    public UISprite CheckerIcon;

    public UILabel AmountLabel;
    public UILabel EquipMentingLabel;
    public UILabel EnhanceLabel;
    public UILabel NeedLevelLabel;
 
    public BoxCollider Col;

    /// <summary>
    /// Position of this slot in the list that built it; handlers pass it to the target panels.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// Item data index; it is used for the type, icon, grade and equipment-slot lookups.
    /// </summary>
    private int currItemIndex;
    /// <summary>
    /// Index into the current avatar's mEquipInfo list when the slot was built as equipped,
    /// otherwise into mInventoryInfo, as setImproveLabel and setNeedLevelLabel read it.
    /// </summary>
    private int currItemInvenInfoIndex;

    private bool currIsEquip;
    
    /// <summary>
    /// True only after SetItemData received a non-null atlas; OnSelectItem returns early while it
    /// is false.
    /// </summary>
    private bool isActivate;

    /// <summary>
    /// An UtilitySetting.UI_INVEN_TYPE value cast to int, which picks the click handler in
    /// OnSelectItem.
    /// </summary>
    private int currType;

    public void SetItemData(int index, int type, int itemIndex, int itemInventoryInfoIndex, int itemAmount, UIAtlas atlas,
        bool isequip = false, bool isSelectCheck = false, bool isSellCheck = false)
    {
        currentIndex = index;
        currItemIndex = itemIndex;

        currType = type;
      
        currItemInvenInfoIndex = itemInventoryInfoIndex;
        currIsEquip = isequip;

        // The equip label text is refreshed on every call, and the next line sets its visibility
        // from isequip alone.
        setEquipMentingLabel();
        SetEquipMentSpr(isequip);
        SetActiveSelectSpr(isSelectCheck);
        SetActiveCheckerSpr(isSellCheck);

        // All three labels start hidden so each branch below only turns on what it fills; for
        // example, an item outside the 7–21 range ends with only AmountLabel visible.
        AmountLabel.gameObject.SetActive(false);
        EnhanceLabel.gameObject.SetActive(false);
        NeedLevelLabel.gameObject.SetActive(false);
        
        // Empty slot: the icon is hidden and its sprite name cleared, AmountLabel is turned back
        // on with empty text, and taps are disabled.
        if (null == atlas)
        {
            isActivate = false;

            setIconAtlas(null);
            setIconSpr(string.Empty);
            setAmountLabel(-1, string.Empty);
            setGradeSprColor((int)UtilitySetting.ITEM_GRADE.TYPE_00);
            setActiveGradeSpr(-1); 
        }
        else
        {
            isActivate = true;

            setIconAtlas(atlas);
            // The type lookup runs twice; values 7 and 21 both take this branch, while 6 or 22
            // fall through to the amount label.
            if (  // 강화 또는 상위작 재료 과 아이템 강화도 
                (7 <= S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex))
                && (21 >= S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex)))
            {
                setImproveLabel(isequip, itemInventoryInfoIndex);
 
                setNeedLevelLabel(isequip, itemInventoryInfoIndex);
            }
            else
            {
                // All other items show itemAmount as white text on AmountLabel.
                setAmountLabel(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex), itemAmount.ToString());
            }
                 
            // The icon sprite name is built from the item's 2D data number.
            setIconSpr(UtilitySetting.GET_ITEM_2DSPR_NAME( S03_DATA_OBJECT.Instance.
                                GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex)));

            // Grade sprite name and grade visibility are both derived from itemIndex here.
            setGradeSprColor(itemIndex);

            setActiveGradeSpr(itemIndex);
        }
    }

    /// <summary>
    /// Unknown type values fall to default and do nothing.
    /// </summary>
    public void OnSelectItem()
    {        
        if (false == isActivate)
            return;

        switch (currType)
        {
            case (int)UtilitySetting.UI_INVEN_TYPE.UI_INVEN_TYPE_CHARACTER:
                setOnClickTartgetEventCharacter();
                break;
            case (int)UtilitySetting.UI_INVEN_TYPE.UI_INVEN_TYPE_INVEN_PACKUP:
                setOnClickTargetEventInven_PACKUP();
                break;
            case (int)UtilitySetting.UI_INVEN_TYPE.UI_INVEN_TYPE_INVEN_REGISTRATION:
                setOnClickTargetEventINVEN_REGISTRATION();
                break;
            case (int)UtilitySetting.UI_INVEN_TYPE.UI_INVEN_TYPE_INVEN_TRADE:
                setOnClickTargetEventINVEN_TRADE();
                break;   
            case (int)UtilitySetting.UI_INVEN_TYPE.INVEN_ENHANCE_MATERIAL_ITEM:
                setOnClickTargetEventINVEN_ENHANCE_MATERIAL();
                break;
            case (int)UtilitySetting.UI_INVEN_TYPE.INVEN_UPWARD_MATERIAL_ITEM:
                setOnClickTargetEventINVEN_UPWARD_MATERIAL();
                break;
            case (int)UtilitySetting.UI_INVEN_TYPE.UI_INVEN_TYPE_TRADE_INVEN_PACKUP:
                setOnClickTargetEvent_TRADEINVEN();
                break;
            case (int)UtilitySetting.UI_INVEN_TYPE.INVEN_MELT_MATERIAL_ITEM:
                setOnClickTargetEventINVEN_Melt_MATERIAL();
                break;
             default:
                break;
        }
    }

    public void SetActiveCheckerSpr(bool isActive)
    {
        if (null != CheckerIcon)
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CheckerIcon.gameObject);
    }

    public void SetActiveSelectSpr(bool isActive)
    {
        if (null != SelectIcon)        
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SelectIcon.gameObject);        
    }

    public void SetEquipMentSpr(bool isActive)
    {
        if (null != EquipMentingLabel)        
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, EquipMentingLabel.gameObject);       
    }

    /// <summary>
    /// If the UICharacterPanel component is missing, nothing is selected and no EVENT_ITEM_EQUIP
    /// broadcast is sent.
    /// </summary>
    private void setOnClickTartgetEventCharacter()
    {
        UICharacterPanel ui = UIController.Instance.FindCurrentSceneActivatUIObjByName
                (UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter").CurrSceneUIObj.GetComponent<UICharacterPanel>();

        if (null != ui)
        {
            // The item's own equipment slot, as the pack-up branch passes; the panel stores it for the broadcast.
            ui.Equipment.OnSelectInvenItem(currentIndex, UtilitySetting.GetItemEquipmentSlotIndex(currItemIndex), currItemInvenInfoIndex);

            // This has to follow the select call because it reads back the slot index that the
            // call just stored on the panel.
            BroadCastMessenger<int, int, int>.Broadcast((int)BroadCastEventList.EVENT_ITEM_EQUIP, currentIndex, ui.Equipment.GetCurrSelectItemEquipInfoSlotIndex(), currItemInvenInfoIndex);
        }
    }

    /// <summary>
    /// Routes to the pack-up view of UIInven and derives the equipment slot from the item index, as
    /// the character handler does.
    /// </summary>
    private void setOnClickTargetEventInven_PACKUP()
    {
        UIInven InvenUI = UIController.Instance.FindCurrentSceneActivatUIObjByName
                (UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven").CurrSceneUIObj.GetComponent<UIInven>();

        if (null != InvenUI)
        {
            InvenUI.UIPackUp.OnSelectInvenItem(currentIndex, UtilitySetting.GetItemEquipmentSlotIndex(currItemIndex), currItemInvenInfoIndex, Icon.atlas);
        }
    }

    /// <summary>
    /// The target slot comes from the registration panel's currently selected hot slot, not from
    /// this item; note that the item index is passed before the slot position here.
    /// </summary>
    private void setOnClickTargetEventINVEN_REGISTRATION()
    {
        UIInven InvenUI = UIController.Instance.FindCurrentSceneActivatUIObjByName
                (UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven").CurrSceneUIObj.GetComponent<UIInven>();

        if (null != InvenUI)
        {
            InvenUI.UIRegistration.OnSelectInvenItem(currItemIndex, currentIndex, currItemInvenInfoIndex, 
                InvenUI.UIRegistration.HotInvenItemSet.CurrSelectSlotIndex, Icon.atlas);
        }
    }

    /// <summary>
    /// Routes to UIInven's trade view with the same argument order as registration, minus the hot
    /// slot.
    /// </summary>
    private void setOnClickTargetEventINVEN_TRADE()
    {
        UIInven InvenUI = UIController.Instance.FindCurrentSceneActivatUIObjByName
                (UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven").CurrSceneUIObj.GetComponent<UIInven>();

        if (null != InvenUI)
        {
            InvenUI.UITrade.OnSelectInvenItem(currItemIndex, currentIndex, currItemInvenInfoIndex, Icon.atlas);
        }
    }
    /// <summary>
    /// The enhance, upward and melt handlers differ only in which sub-panel of the character
    /// panel's Equipment receives the material.
    /// </summary>
    private void setOnClickTargetEventINVEN_ENHANCE_MATERIAL()
    {
        UICharacterPanel ui = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter").CurrSceneUIObj.GetComponent<UICharacterPanel>();

        if (null != ui)
        {
            ui.Equipment.EnhanceInfo.OnSelectInvenItem_Material(currItemIndex, currentIndex, currItemInvenInfoIndex, Icon.atlas);
        }
    }

    private void setOnClickTargetEventINVEN_UPWARD_MATERIAL()
    {
        UICharacterPanel ui = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter").CurrSceneUIObj.GetComponent<UICharacterPanel>();

        if (null != ui)
        {
            ui.Equipment.UpwardInfo.OnSelectInvenItem_Material(currItemIndex, currentIndex, currItemInvenInfoIndex, Icon.atlas);
        }
    }

    /// <summary>
    /// Unlike the other trade handler, this one looks up the "UITrade" object directly and opens
    /// its equip info for the stored indices.
    /// </summary>
    private void setOnClickTargetEvent_TRADEINVEN()
    {
        UITrade ui = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade").CurrSceneUIObj.GetComponent<UITrade>();

        if (null != ui)
        {
            Debug.Log(" !!!! " + currItemIndex +" , " + currentIndex + " , " + currItemInvenInfoIndex);
            ui.SetActiveEquipInfo(currItemIndex, currentIndex, currItemInvenInfoIndex);
        }
    }

    private void setOnClickTargetEventINVEN_Melt_MATERIAL()
    {
        UICharacterPanel ui = UIController.Instance.FindCurrentSceneActivatUIObjByName
                (UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter").CurrSceneUIObj.GetComponent<UICharacterPanel>();

        if (null != ui)
        {
            ui.Equipment.MeltInfo.OnSelectInvenItem_Material(currItemIndex, currentIndex, currItemInvenInfoIndex, Icon.atlas);
        }
    }
    
    /// <summary>
    /// Does nothing when Icon is not assigned.
    /// </summary>
    private void setIconSpr(string iconSprName)
    {
        if (null != Icon)
        {
            Icon.spriteName = iconSprName;            
        }
    }

    /// <summary>
    /// Shows amount in white and turns the label on; with an empty string the label is active but
    /// blank.
    /// </summary>
    private void setAmountLabel(int itemType, string amount)
    {
        if (null != AmountLabel)
        {
            UtilitySetting.SET_LABEL(AmountLabel, amount , Color.white);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, AmountLabel.gameObject);
        }
    }

    /// <summary>
    /// Reads mImprove from the equip list or the inventory list of the current avatar, chosen by
    /// isEquip, and multiplies it by EHANCE_MULTIPLE_VALUE.
    /// </summary>
    private void setImproveLabel(bool isEquip, int itemInventoryInfoIndex)
    {
        int improveValue = 0;

        if (isEquip)
            improveValue = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO
                [UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[itemInventoryInfoIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;

        else
            improveValue = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO
                [UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInventoryInfoIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;
        
        // A product of 0 hides the enhance label, 120 shows red "MAX", and any other value shows
        // the product itself in white; AmountLabel is hidden in every case.
        if (0 != improveValue)
        {
            if (120 == improveValue)
            {
                UtilitySetting.SET_LABEL(EnhanceLabel, string.Format("{0}", "MAX"), Color.red);
            }
            else
            {
                UtilitySetting.SET_LABEL(EnhanceLabel, string.Format("{0}", improveValue), Color.white);
            }
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, EnhanceLabel.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, AmountLabel.gameObject);
        }
        else
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EnhanceLabel.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, AmountLabel.gameObject);
        }
    }

    /// <summary>
    /// The item data index is taken from the stored entry's mIndex, so the shown level follows that
    /// entry rather than currItemIndex.
    /// </summary>
    private void setNeedLevelLabel(bool isEquip, int itemInventoryInfoIndex)
    {
        int needLevel = 0;

        if (isEquip)
            needLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[itemInventoryInfoIndex].mIndex);
        else
            needLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInventoryInfoIndex].mIndex);

        // The label is always shown, including "Lv 0".
        UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevelLabel, string.Format("Lv {0}",needLevel));
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, NeedLevelLabel.gameObject);
    }

    /// <summary>
    /// A null atlas hides Icon but leaves its previous atlas assigned.
    /// </summary>
    private void setIconAtlas(UIAtlas atlas)
    {
        if (null != Icon)
        {
            if (null == atlas)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Icon.gameObject);
                return;
            }

            Icon.atlas = atlas;
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Icon.gameObject);
        }
    }

    private void setGradeSprColor(int itemIndex)
    {
        if (null != GradeSpr)
        {
            // Grade 3, for example, gives "UI_SLOT_ITEM03".
            GradeSpr.spriteName = string.Format("UI_SLOT_ITEM0{0}", UtilitySetting.GetItemGrade(itemIndex));
        }
    }
    private void setActiveGradeSpr(int itemIndex)
    {
        if (null != GradeSpr)
        {
            // The frame is visible only when the argument is greater than TYPE_00's integer value.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(((int)UtilitySetting.ITEM_GRADE.TYPE_00 < itemIndex) ? true : false 
                , GradeSpr.gameObject);
        }
    }

    private void setEquipMentingLabel()
    {
        if (null != EquipMentingLabel)
        {           
            // Text is message 175, drawn in opaque yellow (RGB 251, 255, 0).
            UtilitySetting.SET_LABEL(EquipMentingLabel, 
                S03_DATA_OBJECT.Instance.GET_MESSAGE(175),new Color32((byte)251, 
                (byte)255, (byte)0 , (byte)255));
        }
    }
}
