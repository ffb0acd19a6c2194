/*
 * Runs an item upgrade panel. The player picks an equipped item, an inventory item, or the
 * avatar's weapon through a separate path, and then picks a material stack; the panel shows the
 * icons, the needed stone count and the silver cost, and sends an upgrade request to the server.
 * Private fields hold the selection (tempEquipInfo, the equip and material indices, currIsEquip,
 * isSubWeapon), and the click handlers and the result coroutine read them later. Server results
 * arrive through a broadcast listener added in OnEnable; they play an animation, apply the result,
 * then recompute the material need and refresh the panel.
 */
using UnityEngine;
using System.Collections;

public class UIChar_Upward : UIObjContents {

    public UICharacterEnhanceScrollView ScrollView_Material;
    public UIEquipmentInfo_new			CurrSelectItemInfo;


    public UISprite						BodyIcon;
    public UISprite                     BodyGeadeEdge;
    public UILabel						EquipmentLabel;
    public UILabel						ImproveLabel;
    public UILabel                      NeedLevel;
    public UISprite						MaterialIcon;
    public UISprite						MaterialGeadeEdge;

    public GameObject					EnhanceButton;

    public UILabel						EnhanceCostLabel;
    public UIInven_EffectEnhance        EnhanceResult;
    public UILabel						NeedMaterialCount;
    public UISprite						ResultItemIcon;
    public UISprite						WhiteBg;

    /// <summary>
    /// True when the item comes from mEquipInfo and false for mInventoryInfo. It decides which list
    /// AvatarInfo_Inven_Equip_Index points into, which SetActivate mode is used, and which
    /// parameter of T_ITEM_LEVEL_UP gets the index.
    /// </summary>
    bool						        currIsEquip = false;
    /// <summary>
    /// Data of the chosen item. Its mIndex feeds every upgrade level, cost and material lookup, so
    /// one of the OnSelectInvenItem methods must run before a material is chosen or upgrade is
    /// pressed.
    /// </summary>
    ITEM_FACTOR                         tempEquipInfo;
    UIAtlas						        equipIconAtlas;
    UIAtlas                             materialIconAtlas;
    /// <summary>
    /// -1 means no material is chosen. CheckActiveEnhanceBtn shows the upgrade button only when
    /// this is 0 or more, and OnDisable restores the scroll view count only in that case.
    /// </summary>
    int                                 currMaterialIndex = -1;
    /// <summary>
    /// Scroll view slot of the chosen material. OnSelectInvenItem_Material compares against it so
    /// the displayed amount is lowered only when a different slot is picked.
    /// </summary>
    int                                 currMaterialSlotIndex = -1;

    int									currCost = 0;
    /// <summary>
    /// Stones one upgrade needs. The same amount is taken off the scroll view's displayed count
    /// while a material is selected, and OnDisable adds it back.
    /// </summary>
    int							        needMaterialCount = 0;
    bool                                isSubWeapon = false;

    /// <summary>
    /// Index into mEquipInfo or mInventoryInfo, depending on currIsEquip. The weapon path stores
    /// the fixed value 12.
    /// </summary>
    int                                 AvatarInfo_Inven_Equip_Index = -1;
    /// <summary>
    /// Index into mInventoryInfo of the material stack. Direction_Result reads it to see how many
    /// stones remain after an upgrade.
    /// </summary>
    int                                 AvatarInfo_Inven_Material_Index = -1;


    /// <summary>
    /// Sets up the scroll view and info panel before the base class initializes.
    /// </summary>
    public override void			InitializeContents() {
        initialize();
        base.InitializeContents();
    }

    /// <summary>
    /// Type 0 clears the whole selection. Any other value only resets the scroll view and the base
    /// class and keeps the chosen item and material, which is why UpdateUpDownItem and the material
    /// and result paths pass 1.
    /// </summary>
    public override void			Reset( int type = 0 ) {

        if ( null != ScrollView_Material ) {
            ScrollView_Material.Reset(0);
        }

        if (type == 0) {
            if (null != CurrSelectItemInfo) {
                CurrSelectItemInfo.Reset();
            }
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BodyIcon.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EquipmentLabel.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ImproveLabel.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MaterialIcon.gameObject);

            currMaterialIndex = -1;
            currMaterialSlotIndex = -1;
            currIsEquip = false;
            AvatarInfo_Inven_Equip_Index = -1;
            AvatarInfo_Inven_Material_Index = -1;
            isSubWeapon = false;
            // With currMaterialIndex back at -1, this call hides the upgrade button.
            CheckActiveEnhanceBtn();
        }

        base.Reset(0);

    }

    public void                     UpdateUpDownItem() {
        Reset(1);
    }
    /// <summary>
    /// Stores the picked item and shows it in the info panel and the body icon. It does not touch
    /// the material fields, so a material chosen for an earlier item stays selected.
    /// </summary>
    public void                     OnSelectInvenItem( int currSelectItemIndex, int curritemInventoryInfoIndex,	UIAtlas atlas, bool isEquip) {
        if (null == CurrSelectItemInfo) {
            return;
        }

        // Worn items come from mEquipInfo and bag items from mInventoryInfo, both indexed by the
        // same argument.
        if (isEquip == true) {
            tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex];
        } else {
            tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex];
        }

        AvatarInfo_Inven_Equip_Index = curritemInventoryInfoIndex;
        isSubWeapon = false;

        // Mode 0 passes the index as the equip slot and mode 1 as the inventory slot, the same
        // split OnClickEquipIcon uses later.
        if (isEquip == true) {
            CurrSelectItemInfo.SetActivate( true, 0, curritemInventoryInfoIndex, -1, atlas, false);
        } else {
            CurrSelectItemInfo.SetActivate( true, 1, -1, curritemInventoryInfoIndex, atlas, false);
        }

		currIsEquip = isEquip;
        equipIconAtlas = atlas;
		SetBodyIcon(atlas, currSelectItemIndex, isEquip, curritemInventoryInfoIndex);



        CheckActiveEnhanceBtn();
    }
    /// <summary>
    /// Selects the avatar's mWeaponInfo instead of a list entry. It stores 12 as the equip index,
    /// treats the item as equipped, and passes true as SetActivate's last flag.
    /// </summary>
    public void                     OnSelectInvenItem_Sub(UIAtlas atlas) {
        if (null == CurrSelectItemInfo) {
            return;
        }

        tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;


        AvatarInfo_Inven_Equip_Index = 12;

        CurrSelectItemInfo.SetActivate(true, 0, 12, -1, atlas, true);

        currIsEquip = true;
        equipIconAtlas = atlas;
        SetBodyIcon_Sub(atlas, tempEquipInfo.mIndex);



        CheckActiveEnhanceBtn();

        // Direction_Result reads this flag to choose between SetBodyIcon_Sub and SetBodyIcon when
        // it refreshes.
        isSubWeapon = true;
    }
    /// <summary>
    /// Checks that the material stack holds enough stones for the item's upgrade level. If it does
    /// not, the method shows a red message and returns before any selection field changes;
    /// otherwise it shows the material and records it.
    /// </summary>
    public void                     OnSelectInvenItem_Material( int currSelectItemIndex, int currSelectItemSlotIndex, int currSelectItemInveninfoSlotIndex, UIAtlas atlas ) {

        if ( null != ScrollView_Material ) {
            ScrollView_Material.OnCurrSelectItem( currSelectItemSlotIndex );
        }

        // 승급 재료 수량
        int mItemUpindex = S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(tempEquipInfo.mIndex);
        // mDuplication is the stack size of the chosen inventory slot.
        int itemCount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInveninfoSlotIndex].mDuplication;

        // Upgrade levels 122 to 133 need 2 stones, 134 to 144 need 3, 145 and up need 4, and
        // anything lower needs 1. For example, level 136 with a stack of 2 fails the check for 3
        // and returns.
        if (mItemUpindex >= 122 && mItemUpindex < 134) {
            if (itemCount < 2) {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("적명옥석이 부족합니다. 2개 필요", Color.red);
                return;
            }
            needMaterialCount = 2;
        } else if (mItemUpindex >= 134 && mItemUpindex < 145) {
            if (itemCount < 3) {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("적명옥석이 부족합니다. 3개 필요", Color.red);
                return;
            }
            needMaterialCount = 3;
        } else if (mItemUpindex >= 145) {
            if (itemCount < 4) {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("적명옥석이 부족합니다. 4개 필요", Color.red);
                return;
            }
            needMaterialCount = 4;
        } else {
            needMaterialCount = 1;
        }

        
        if ( null != CurrSelectItemInfo ) {
            CurrSelectItemInfo.SetActivate(true, 1, currSelectItemSlotIndex, currSelectItemInveninfoSlotIndex, atlas, false);
            SetMaterialIcon(atlas, currSelectItemIndex);
        }


        // The displayed count is lowered only on a slot change. Picking the same slot twice does
        // not subtract again, so OnDisable's single add-back stays balanced.
        if ( currMaterialSlotIndex != currSelectItemSlotIndex ) {
            ScrollView_Material.TempChange_UpDown_Material_Amount( currSelectItemIndex, currSelectItemSlotIndex, -needMaterialCount);
            // Reset(1) resets the scroll view, so the slot is selected again right after it.
            Reset(1);
            ScrollView_Material.OnCurrSelectItem( currSelectItemSlotIndex );
        }

        currMaterialIndex = currSelectItemIndex;
        currMaterialSlotIndex = currSelectItemSlotIndex;

        AvatarInfo_Inven_Material_Index = currSelectItemInveninfoSlotIndex;
        materialIconAtlas = atlas;


        CheckActiveEnhanceBtn();
    }

    public void                     OnClickEquipIcon() {
        if ( currIsEquip == true ) {
            CurrSelectItemInfo.SetActivate( true, 0, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas, false);
        } else {
            CurrSelectItemInfo.SetActivate( true, 1, -1, AvatarInfo_Inven_Equip_Index, equipIconAtlas, false);
        }
    }

    public void                     OnClickMaterialIcon() {
        CurrSelectItemInfo.SetActivate( true, 1, currMaterialIndex, AvatarInfo_Inven_Material_Index, materialIconAtlas, false);
        SetMaterialIcon(materialIconAtlas, currMaterialIndex);
    }

    /// <summary>
    /// Sends the upgrade request after three checks. Both the current and the next upgrade level
    /// must be at most the avatar's mLevel, and currCost must not exceed mInventorySilverMoney. The
    /// reply comes back later through SERVER_ENHANCE_RESULT.
    /// </summary>
    public void                     OnClickUpGrade() {
        if( S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(tempEquipInfo.mIndex) > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel ||
			S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(tempEquipInfo.mIndex)) > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel) { 
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 승급 될 아이템이 캐릭터 레벨보다 높다!! ", Color.red);
            return;
           
        }

        // currCost is whatever the last CheckActiveEnhanceBtn call computed from the next upgrade
        // level.
        if ( currCost > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney ) {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("승급 비용이 부족합니다.", Color.red);
            return;
        }
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND( UIEffectSoundType.UI_EFF_UPGRADE_CONFIRM );


        // The first parameter carries an equipped slot index and the second an inventory index;
        // the unused one is -1.
        if (currIsEquip == true) {
            S02_NETWORK_OBJECT.Instance.T_ITEM_LEVEL_UP(AvatarInfo_Inven_Equip_Index, -1,
                                                        AvatarInfo_Inven_Material_Index, -1);
        } else {
            S02_NETWORK_OBJECT.Instance.T_ITEM_LEVEL_UP(-1, AvatarInfo_Inven_Equip_Index,
                                                        AvatarInfo_Inven_Material_Index, -1);
        }

    }

    public void                     OnClickDownGrade() {

    }

    /// <summary>
    /// Reset(0) clears the selection before the exit broadcast and before deactivating.
    /// Deactivating also triggers OnDisable, which unhooks the listeners.
    /// </summary>
    public void						OnClickExit() {
        Reset(0);
        BroadCastMessenger.Broadcast(BroadCastMessenger.TOP_INFO_UPWARD_EXIT);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Listeners live only while the panel is active, so server results that arrive while it is
    /// hidden are not handled here.
    /// </summary>
    void                            OnEnable() {
        BroadCastMessenger<int>.AddListener(BroadCastMessenger.SERVER_ENHANCE_RESULT, OnServer_EnhanceResult);

        BroadCastMessenger.AddListener(BroadCastMessenger.UIENHANCE_CLOSERESET, CloseReseut);
    }
    void                            OnDisable() {
        BroadCastMessenger<int>.RemoveListener(BroadCastMessenger.SERVER_ENHANCE_RESULT, OnServer_EnhanceResult);

        BroadCastMessenger.RemoveListener(BroadCastMessenger.UIENHANCE_CLOSERESET, CloseReseut);

        // Adds back the stones taken off the scroll view display when a material was chosen.
        if (currMaterialIndex > -1) {
            ScrollView_Material.TempChange_UpDown_Material_Amount(currMaterialIndex, currMaterialSlotIndex, needMaterialCount);
        }
    }

    /// <summary>
    /// Fills the body icon, result icon, grade frame, improve label and level label for a list
    /// item. itemIndex is the item data id used for the sprite and grade lookups, while
    /// curritemInventoryInfoIndex picks the slot read for mImprove and the level.
    /// </summary>
    void                            SetBodyIcon( UIAtlas atlas, int itemIndex, bool isEquip, int curritemInventoryInfoIndex) {
        if ( null != BodyIcon ) {
            if ( null == atlas ) {
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, BodyIcon.gameObject );
            } else {
                BodyIcon.atlas = atlas;
                ResultItemIcon.atlas = atlas;
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, BodyIcon.gameObject );
            }
			// The sprite is set even when atlas is null, and the icon is then switched on again
			// below.
			BodyIcon.GetComponent<UIButton>().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
			ResultItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, BodyIcon.gameObject );
        }

		if( null != BodyGeadeEdge) {
			// The grade frame sprite name is built from the item's type info; for example, type 3
			// gives "UI_SLOT_ITEM03".
			BodyGeadeEdge.spriteName = string.Format(  "UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA( itemIndex ) );
		}


		if( null != EquipmentLabel ) {
			UtilitySetting.SET_LABEL_FIXCOLOR( EquipmentLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE( 175 ) );
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isEquip, EquipmentLabel.gameObject );
		}

		if( null != ImproveLabel ) {
            int improveInt = 0;
            int needLevel = 0;
            if (isEquip == true)
            {
                needLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex].mIndex);
                // The shown improve value is mImprove scaled by EHANCE_MULTIPLE_VALUE.
                improveInt = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;
            }
            else
            {
                needLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex].mIndex);
                improveInt = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;
            }

            // A scaled value of 0 hides the label, exactly 120 shows MAX in red, and any other
            // value shows the number in white.
            if (improveInt != 0) {
                if (improveInt == 120)
                {
                    UtilitySetting.SET_LABEL(ImproveLabel, string.Format("{0}", "MAX"), Color.red);
                }
                else
                {
                    UtilitySetting.SET_LABEL(ImproveLabel, string.Format("{0}", improveInt), Color.white);
                }
                    
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, ImproveLabel.gameObject );
			} else {
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, ImproveLabel.gameObject );
            }
            // The required level comes from the item data of the slot's current mIndex.
            if (NeedLevel != null) {
                UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevel, string.Format("Lv {0}", needLevel));
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, NeedLevel.gameObject);
            }


		}



    }

    /// <summary>
    /// Same display steps as SetBodyIcon, but it reads mWeaponInfo and always shows the equipment
    /// label.
    /// </summary>
    void                            SetBodyIcon_Sub(UIAtlas atlas, int itemIndex)
    {
        if (null != BodyIcon)
        {
            if (null == atlas)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BodyIcon.gameObject);
            }
            else
            {
                BodyIcon.atlas = atlas;
                ResultItemIcon.atlas = atlas;
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BodyIcon.gameObject);
            }
            BodyIcon.GetComponent<UIButton>().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            ResultItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BodyIcon.gameObject);
        }

        if (null != BodyGeadeEdge)
        {
            BodyGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
        }


        if (null != EquipmentLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(EquipmentLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(175));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, EquipmentLabel.gameObject);
        }

        if (null != ImproveLabel)
        {
            int improveInt = 0;
            int needLevel = 0;
            needLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
            improveInt = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;

            if (improveInt != 0)
            {
                if (improveInt == 120)
                {
                    UtilitySetting.SET_LABEL(ImproveLabel, string.Format("{0}", "MAX"), Color.red);
                }
                else
                {
                    UtilitySetting.SET_LABEL(ImproveLabel, string.Format("{0}", improveInt), Color.white);
                }

                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ImproveLabel.gameObject);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ImproveLabel.gameObject);
            }
            if (NeedLevel != null)
            {
                UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevel, string.Format("Lv {0}", needLevel));
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, NeedLevel.gameObject);
            }


        }

    }

	/// <summary>
	/// The material icon gets only a sprite and a grade frame, with no count or level labels.
	/// </summary>
	void							SetMaterialIcon( UIAtlas atlas, int itemIndex ) {
		if( null != MaterialIcon ) {
			if( null == atlas ) {
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, MaterialIcon.gameObject );
			} else {
				MaterialIcon.atlas = atlas;
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, MaterialIcon.gameObject );
			}
			MaterialIcon.GetComponent<UIButton>().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, MaterialIcon.gameObject );
		}

		if( null != MaterialGeadeEdge ) {
			MaterialGeadeEdge.spriteName = string.Format(  "UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA( itemIndex ) );
		}
	}

    /// <summary>
    /// Shows the upgrade button only when a material is chosen. In that case it sets currCost from
    /// the next upgrade level and writes the cost and stone count labels; otherwise it hides the
    /// button and leaves currCost unchanged.
    /// </summary>
    void                            CheckActiveEnhanceBtn() {
        

        if ( currMaterialIndex >= 0 ) {
			int classType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA( tempEquipInfo.mIndex );
            EnhanceCostLabel.text				= string.Empty;

            // The cost depends on the level the item will reach, not on its current level.
            int next_index	= S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA( tempEquipInfo.mIndex );
            int n_level = S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(next_index);
            

            int costValue = 0;

            // Only the listed next levels have a price, for example 122 gives 400000. Any other
            // level leaves costValue, and so currCost, at 0.
            if (n_level == 113)
            {
                costValue = 100000;
            }
            else if (n_level == 116)
            {
                costValue = 200000;
            }
            else if (n_level == 119)
            {
                costValue = 300000;
            }
            else if (n_level == 122)
            {
                costValue = 400000;
            }
            else if (n_level == 125)
            {
                costValue = 500000;
            }
            else if (n_level == 128)
            {
                costValue = 600000;
            }
            else if (n_level == 131)
            {
                costValue = 700000;
            }
            else if (n_level == 134)
            {
                costValue = 800000;
            }
            else if (n_level == 137)
            {
                costValue = 900000;
            } 
            else if (n_level == 140)
            {
                costValue = 1000000;
            }
            else if (n_level == 143)
            {
                costValue = 1200000;
            }

            currCost			= costValue;		// 승급 비용
            // The "n0" format adds group separators and no decimals, for example 1200000 becomes
            // 1,200,000.
            EnhanceCostLabel.text				= currCost.ToString( "n0" );
            NeedMaterialCount.text				= string.Format( "x{0}", needMaterialCount);
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, EnhanceButton );

        } else {
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, EnhanceButton );
        }
    }

    /// <summary>
    /// A result of 0 shows a red message and plays nothing. Any other value starts the result
    /// animation, after stopping any coroutine already running so results do not overlap.
    /// </summary>
    void							OnServer_EnhanceResult(int result) {
        if (result == 0) {
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 더 이상 상향할 수 없는 장비 ", Color.red);
            return;
        }

        base.StopAllCoroutines();
        base.StartCoroutine(Direction_Result(result));
    }

	/// <summary>
	/// Waits for the enhance animation, applies the result, refreshes the icons, then works out
	/// again whether the remaining stones still cover the next upgrade.
	/// </summary>
	IEnumerator						Direction_Result(int result) {
        Animation anim = GetComponent<Animation>();
        anim.Stop();
        anim.Play("UIEnhanceAnim");
        // Waits exactly the clip length, so the result panel appears when the animation ends.
        yield return new WaitForSeconds(anim.GetClip("UIEnhanceAnim").length);
        
        // Results 1 and below pass true and 2 or more pass false. SetInfo_Upward returns the item
        // data that replaces tempEquipInfo, so the later lookups use the upgraded item.
        tempEquipInfo = EnhanceResult.SetInfo_Upward(result < 2 ? true : false, tempEquipInfo, currIsEquip, AvatarInfo_Inven_Equip_Index, isSubWeapon);
        yield return null;
		// Color32 alpha 1 out of 255 leaves the white background almost transparent.
		WhiteBg.color = new Color32( 248, 249, 231, 1);
		UtilitySetting.SET_ACTIVE_GAMEOBJECT( true,EnhanceResult.gameObject );

        if (isSubWeapon)
        {
            SetBodyIcon_Sub(equipIconAtlas, tempEquipInfo.mIndex);
        }
        else
        {
            SetBodyIcon(equipIconAtlas, tempEquipInfo.mIndex, currIsEquip, AvatarInfo_Inven_Equip_Index);
        }



        // The stack size is read from the global inventory at this point, after the server result
        // has been applied.
        int itemCount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[AvatarInfo_Inven_Material_Index].mDuplication;
        if (itemCount == 0) {
            currMaterialIndex = -1;
            // The stone count drops to 0 once the last stones are spent, so the material slot is
            // cleared and CheckActiveEnhanceBtn, called after Reset(1), hides the upgrade button
            // until a new material is picked.
            MaterialIcon.gameObject.SetActive(false);
        } else {
            // 승급 재료 수량
            int mItemUpindex = S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(tempEquipInfo.mIndex);

            // Same level bands as OnSelectInvenItem_Material. Too few stones for the new level
            // clears the material so the button is hidden; enough stones only updates
            // needMaterialCount.
            if (mItemUpindex >= 122 && mItemUpindex < 134) {
                if (itemCount < 2) {
                    currMaterialIndex = -1;
                    MaterialIcon.gameObject.SetActive(false);
                } else {
                    needMaterialCount = 2;
                }
            } else if (mItemUpindex >= 134 && mItemUpindex < 145) {
                if (itemCount < 3) {
                    currMaterialIndex = -1;
                    MaterialIcon.gameObject.SetActive(false);
                } else {
                    needMaterialCount = 3;
                }
            } else if (mItemUpindex >= 145) {
                if (itemCount < 4) {
                    currMaterialIndex = -1;
                    MaterialIcon.gameObject.SetActive(false);
                } else {
                    needMaterialCount = 4;
                }
            } else {
                // Only the single-stone band takes the amount off the displayed count again and
                // re-selects the slot here.
                needMaterialCount = 1;
                ScrollView_Material.TempChange_UpDown_Material_Amount(currMaterialIndex, currMaterialSlotIndex, -needMaterialCount);
                ScrollView_Material.OnCurrSelectItem(currMaterialSlotIndex);
            }
        }

        // Reset(1) keeps the selection. The following CheckActiveEnhanceBtn then recomputes the
        // cost for the new next level, or hides the button when the material was cleared above.
        Reset(1);
        CheckActiveEnhanceBtn();

        // Reopens the info panel with the same mode and index the original selection used, with
        // the weapon flag only on the weapon path.
        if (currIsEquip == true) {
            if (isSubWeapon)
            {
                CurrSelectItemInfo.SetActivate(true, 0, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas, true);
            }
            else {
                CurrSelectItemInfo.SetActivate(true, 0, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas, false);
            }
            
        } else {
            CurrSelectItemInfo.SetActivate( true, 1, -1, AvatarInfo_Inven_Equip_Index, equipIconAtlas, false);
        }
		
        
    }

    /// <summary>
    /// Each child is initialized only if it is assigned.
    /// </summary>
    public void                     initialize(){
        if (null != ScrollView_Material) {
            ScrollView_Material.Initialize();
        }
        if (null != CurrSelectItemInfo) {
            CurrSelectItemInfo.Initialize();
        }
    }


    /// <summary>
    /// Plays the reset animation and recomputes the button state and cost from the current
    /// selection.
    /// </summary>
    void                            CloseReseut() {
        Animation anim = GetComponent<Animation>();
        anim.Play("UIEnhanceResetAnim");

        CheckActiveEnhanceBtn();
    }
}
