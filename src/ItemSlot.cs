/*
 * Shows one equipment slot of the current avatar. reset reads the item index for the slot from the
 * global avatar info, taking slot 12 from the weapon record instead of the equipment array. It
 * passes that index to helpers that set the icon, the grade backdrop, the enhancement and level
 * labels and, for slot 0, an experience bar. currSlotIndex is stored first because those helpers
 * read it rather than a parameter. Clicking forwards the same index to the character panel.
 * Selection is only a highlight sprite, toggled on request and cleared on each reset.
 */
using UnityEngine;

public class ItemSlot : MonoBehaviour
{
    // Slot index of the old equipment panel (UIEquiment); its title is GET_MESSAGE(129 + value).
    public enum ITEM_SLOT_TYPE
    {
        NONE = -1,
        FACE,
        HEAD,
        HEADBAND,
        RIGHTHAND,
        LEFTHAND,
        BODY,
        BOOTS,
        RING,
        NECKLACE,
        BRACELET,
        WING,
        BOW
    }

    public UISprite             emptyItemSpr;
    public UISprite             SelectSpr;
    public UISprite             ItemSpr;
    public UISprite             ItemGradeSpr;       // 裝備格子底色

    public UIProgressBar        ExpProgressBar;
    public UILabel              ItemLevelLabel;
    public UILabel              ItemEnhanceLabel;

    /// <summary>
    /// Slot shown by this object; for slot 12 the helpers read mWeaponInfo instead of indexing
    /// mEquipInfo with it.
    /// </summary>
    int currSlotIndex;

    /// <summary>
    /// Both public entry points only redraw through reset, so either one refreshes every sprite and
    /// label from current global data.
    /// </summary>
    public void Reset( int slotIndex )
    {
        reset( slotIndex );
    }

    public void UpdateEquipmentSet( int slotIndex )
    {
        reset( slotIndex );
    }


    public void OnClickSlotItem()
    {
		// Looks up the active UICharacter object in the PLAY scene on each click and passes it the
		// chosen slot; nothing happens if that object has no UICharacterPanel.
		UICharacterPanel characterPanel = UIController.Instance.FindCurrentSceneActivatUIObjByName(
			UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter").CurrSceneUIObj.GetComponent<UICharacterPanel>();
		if (null != characterPanel)
		{
			characterPanel.SetSelectEquipSlot(currSlotIndex);
		}
    }

    public void SetSelectSlot( bool isActive )
    {
        setSelectSpr( isActive );
    }

    /// <summary>
    /// Gives the atlas of the item icon sprite, or null when no icon sprite is assigned.
    /// </summary>
    public UIAtlas GetSlectSlotAtlas()
    {
        if( null == ItemSpr )
            return null;

        return ItemSpr.atlas;
    }

    /// <summary>
    /// Draws the icon part of the slot. An itemIndex of 0 means no item: only the empty placeholder
    /// is shown and both number labels are hidden. itemSprName is a numeric sprite id turned into a
    /// name, and isSubWeapon makes the label helpers read the weapon record.
    /// </summary>
    void setItemSprData( int itemIndex, int itemSprName, bool isSubWeapon = false )
    {
        // Both sprites are hidden first, so only the one matching the item state is shown again
        // below.
        if (null != ItemSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemSpr.gameObject);
        }

        if (null != emptyItemSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, emptyItemSpr.gameObject);
        }

        bool isActive = true;
        if (0 == itemIndex) //There is not the item.
        {
            isActive = false;
            if (null != emptyItemSpr)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, emptyItemSpr.gameObject);
            }
            if (null != ItemLevelLabel)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemLevelLabel.gameObject);
            }
            if (null != ItemEnhanceLabel)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemEnhanceLabel.gameObject);
            }
        }
        else
        {
            // isActive is still true on this path, so the icon is always shown when an item
            // exists.
            string sprName = UtilitySetting.GET_ITEM_2DSPR_NAME(itemSprName);

            if (null != ItemSpr)
            {
                ItemSpr.spriteName = sprName;
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ItemSpr.gameObject);
            }

            setEnhanceLabel(isSubWeapon);
            //2018-06-13  裝備等級數字
            setItemLevel(isSubWeapon);
        }
    }

    void setSelectSpr( bool isActive )
    {
        if (null != SelectSpr)
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SelectSpr.gameObject);
    }

    // 裝備格子底色
    void setItemGradeSprColor(int itemIndex)
    {
        if (null != ItemGradeSpr)
        {
            int colorIndex = UtilitySetting.GetItemGrade(itemIndex);
            // The grade comes from the item index; for example, grade 3 selects the sprite
            // UI_SLOT_ITEM03.
            ItemGradeSpr.spriteName = string.Format("UI_SLOT_ITEM0{0}", colorIndex);
        }
    }

    // 當格子有裝備時才是 Active
    void setActivateItemGradeSpr(int itemIndex)
    {
        if (null != ItemGradeSpr)
        {
            // Negative indices hide the backdrop as well as 0.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(0 < itemIndex, ItemGradeSpr.gameObject);
        }
    }

    //2018-06-05  裝備強化等級
    void setEnhanceLabel(bool isSubWeapon)
    {
        if (null == ItemEnhanceLabel)
        {
            return;
        }
        // The stored improve count is scaled by EHANCE_MULTIPLE_VALUE. A scaled 120 shows a red
        // MAX, any other nonzero value shows a white number, and zero hides the label.
        int enhanceValue = 0;
        if (isSubWeapon)
        {
            enhanceValue = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mImprove;
            enhanceValue *= UtilitySetting.EHANCE_MULTIPLE_VALUE;
        }
        else
        {
            enhanceValue = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mImprove;
            enhanceValue *= UtilitySetting.EHANCE_MULTIPLE_VALUE;
        }

        if (0 != enhanceValue)
        {
            if (120 == enhanceValue)
            {
                UtilitySetting.SET_LABEL(ItemEnhanceLabel,
                string.Format("{0}", "MAX"), Color.red);
            }
            else
            {                
                UtilitySetting.SET_LABEL(ItemEnhanceLabel,
                                         string.Format("{0}", enhanceValue), Color.white);
            }

            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ItemEnhanceLabel.gameObject);
        }
        else
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemEnhanceLabel.gameObject);
        }
    }

    /// <summary>
    /// Only slot 0 has an experience bar, and other slots leave it untouched. The bar is hidden
    /// when slot 0 is empty; otherwise it shows the pet growth for that item and its experience.
    /// </summary>
    void setPetExperienceBar(int slotIndex)
    {
        if (0 == slotIndex)
        {
            if (null != ExpProgressBar)
            {
                if (0 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ExpProgressBar.gameObject);
                }
                else
                {
                    // Growth is rounded up and read as a percentage, so a growth of 37.2 becomes
                    // 38 and a bar value of 0.38.
                    int growIndex =
                        Mathf.CeilToInt(
                            S03_DATA_OBJECT.Instance.GetPetGrowth(
                                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex,
                                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mExperience));

                    ExpProgressBar.value = (float)(growIndex * 0.01f);

                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ExpProgressBar.gameObject);
                }
            }
        }
    }

    // 裝備 LEVEL
    void setItemLevel(bool isSubWeapon)
    {
        if (null == ItemLevelLabel)
            return;

        // The level comes from the item data table for the item index, and the label is shown even
        // when that level is 0.
        int itemLevel = 0;        
        if (isSubWeapon)
        {
            itemLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
        }
        else
        {
            itemLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex);
        }

        UtilitySetting.SET_LABEL_FIXCOLOR(ItemLevelLabel, string.Format("Lv {0}", itemLevel));
        
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ItemLevelLabel.gameObject);
    }

    void reset( int slotIndex )
    {
        // This is set before any drawing because setEnhanceLabel and setItemLevel read the field
        // rather than the argument.
        currSlotIndex = slotIndex;
        // Every redraw clears the highlight, so a caller must call SetSelectSlot again to restore
        // it.
        setSelectSpr( false );

        // Slot 12 is drawn from the weapon record with isSubWeapon set, and it gets no experience
        // bar.
        if (12 == slotIndex)
        {
            setItemSprData(
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex,
            S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex), true);

            //2018-06-05
            setItemGradeSprColor(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
            setActivateItemGradeSpr(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
        }
        else
        {
            // Every other slot indexes mEquipInfo directly, so slotIndex must be a valid index
            // into that array.
            setItemSprData(
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex,
            S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex), false);

            //2018-06-05
            setItemGradeSprColor(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex);
            setActivateItemGradeSpr(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex);
            setPetExperienceBar(slotIndex);
        }
    }
}
