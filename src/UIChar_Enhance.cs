/*
 * Drives an item-enhancement panel: the player picks a target item and then a material, the panel
 * shows both and the cost, and the enhance button sends an improve request to the server.
 * Selection state lives in private index fields, with -1 meaning nothing is chosen, and
 * currMaterialIndex alone decides whether the enhance button is visible. The server's reply
 * arrives as an MT_MENU_RESULT_IMPROVE broadcast, which starts a coroutine that plays the
 * animation, applies the result, redraws the icons and reselects the material if enough remain.
 * While a material is selected, its count is lowered in the scroll view only as a display, and
 * OnDisable restores it.
 */
using System.Collections;
using UnityEngine;

public class UIChar_Enhance : MonoBehaviour
{
    public UICharacterEnhanceScrollView ScrollView_Material;

    public UIEquipmentInfo_new CurrSelectItemInfo;

    public UISprite BodyIcon;

    public UISprite BodyGeadeEdge;

    public UILabel EquipmentLabel;

    public UILabel ImproveLabel;

    public UILabel NeedLevel;

    public UISprite MaterialIcon;

    public UISprite MaterialGeadeEdge;

    public GameObject EnhanceButton;

    public UILabel EnhanceCostLabel;

    public UIInven_EffectEnhance EnhanceResult;

    public UILabel NeedMaterialCount;

    public UISprite ResultItemIcon;

    public UISprite WhiteBg;

    /// <summary>
    /// True when the target came from mEquipInfo (worn) and false when it came from mInventoryInfo;
    /// this picks the SetActivate mode and which argument slot of T_ITEM_IMPROVE receives the
    /// target index.
    /// </summary>
    private bool currIsEquip = false;

    private int currEquipIconIndex = -1;

    /// <summary>
    /// Item-data index of the selected material, -1 when none. CheckActiveEnhanceBtn and OnDisable
    /// test it against -1, and the result coroutine clears it when too few of the material remain.
    /// </summary>
    private int currMaterialIndex = -1;

    /// <summary>
    /// Scroll-view slot of the selected material. OnSelectInvenItem_Material compares against it so
    /// that only a change of slot applies a new temporary count reduction.
    /// </summary>
    private int currMaterialSlotIndex = -1;

    private int currCost = 0;

    /// <summary>
    /// Index into mEquipInfo or mInventoryInfo, depending on currIsEquip, or 12 when the sub weapon
    /// is selected; it is sent to the server and reused to reopen the info panel.
    /// </summary>
    private int AvatarInfo_Inven_Equip_Index = -1;

    private int AvatarInfo_Inven_Material_Index = -1;

    /// <summary>
    /// Number of material units one enhancement consumes: 1 below improve level 38, and 7 or 3 for
    /// the three special materials at 38 and above. It is shown as "xN" and used as the temporary
    /// count change in the scroll view.
    /// </summary>
    private int needMaterialCount = 0;

    /// <summary>
    /// Data of the item being enhanced. Its mImprove decides the material rule, and it is replaced
    /// by the value EnhanceResult.SetInfo returns after each result.
    /// </summary>
    private ITEM_FACTOR tempEquipInfo;

    private UIAtlas equipIconAtlas;

    private UIAtlas materialIconAtlas;

    private bool isSubWeapon = false;

    /// <summary>
    /// Prepares the child views once; Reset clears them later without re-initialising.
    /// </summary>
    public void initialize()
    {
        if (null != this.ScrollView_Material)
        {
            this.ScrollView_Material.Initialize();
        }

        if (null != this.CurrSelectItemInfo)
        {
            this.CurrSelectItemInfo.Initialize();
        }
    }

    /// <summary>
    /// With type 0 this clears every selection and hides the icons and result panel. Any other
    /// value only resets the material scroll view and keeps the current selection, which is what
    /// UpdateEnhanceItem and the result coroutine rely on.
    /// </summary>
    public void Reset(int type = 0)
    {
        if (null != this.ScrollView_Material)
        {
            this.ScrollView_Material.Reset(0);
        }

        if (type == 0)
        {
            if (null != this.CurrSelectItemInfo)
            {
                this.CurrSelectItemInfo.Reset();
            }

            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.BodyIcon.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.EquipmentLabel.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.ImproveLabel.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.MaterialIcon.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.EnhanceResult.gameObject);

            this.currEquipIconIndex = -1;
            this.currMaterialIndex = -1;
            this.currMaterialSlotIndex = -1;
            this.currIsEquip = false;
            this.AvatarInfo_Inven_Equip_Index = -1;
            this.AvatarInfo_Inven_Material_Index = -1;
            this.isSubWeapon = false;

            // With currMaterialIndex now -1, this hides the enhance button.
            this.CheckActiveEnhanceBtn();
        }
    }
    public void UpdateEnhanceItem()
    {
        Reset(1);
    }
    /// <summary>
    /// Selects the item to enhance. isEquip chooses whether curritemInventoryInfoIndex indexes the
    /// worn equipment or the inventory, and the same choice is kept in currIsEquip for the later
    /// clicks and the server request.
    /// </summary>
    public void OnSelectInvenItem(int currSelectItemIndex, int curritemInventoryInfoIndex, UIAtlas atlas, bool isEquip)
    {
        if (null == this.CurrSelectItemInfo)
        {
            return;
        }

        if (isEquip)
        {
            this.tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex];
        }
        else
        {
            this.tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex];
        }

        this.AvatarInfo_Inven_Equip_Index = curritemInventoryInfoIndex;
        // Choosing a regular item clears the sub-weapon flag so the result sequence redraws
        // through SetBodyIcon and not SetBodyIcon_Sub.
        this.isSubWeapon = false;
        // 선택한 아이템 info 오픈
        if (isEquip)
        {
            this.CurrSelectItemInfo.SetActivate(true, 0, curritemInventoryInfoIndex, -1, atlas);
        }
        else
        {
            this.CurrSelectItemInfo.SetActivate(true, 1, -1, curritemInventoryInfoIndex, atlas);
        }
        // 강화아이템 세팅
        this.currIsEquip = isEquip;
        this.equipIconAtlas = atlas;
        this.SetBodyIcon(atlas, currSelectItemIndex, isEquip, curritemInventoryInfoIndex);
        this.CheckActiveEnhanceBtn();
    }

    /// <summary>
    /// Selects the avatar's mWeaponInfo as the target. Index 12 stands in for an equipment slot in
    /// SetActivate, and the extra true argument marks the sub-weapon view.
    /// </summary>
    public void OnSelectInvenItem_Sub(UIAtlas atlas)
    {
        if (null == this.CurrSelectItemInfo)
        {
            return;
        }

        this.tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;

        this.AvatarInfo_Inven_Equip_Index = 12;

        
        this.CurrSelectItemInfo.SetActivate(true, 0, 12, -1, atlas,true);
        
        
        this.currIsEquip = true;
        this.equipIconAtlas = atlas;

        this.SetBodyIcon_Sub(atlas, this.tempEquipInfo.mIndex);
        this.CheckActiveEnhanceBtn();

        // isSubWeapon decides whether the result sequence redraws with SetBodyIcon_Sub. A full
        // Reset() or selecting a regular item clears it.
        this.isSubWeapon = true;
    }

    /// <summary>
    /// Selects the material and sets how many it costs. When the target's mImprove is 38 or higher,
    /// only materials 1019 (7 needed) and 1020 or 1021 (3 needed) are checked against the stack's
    /// mDuplication, and a short stack shows a message and returns before anything changes; below
    /// 38 one unit is needed.
    /// </summary>
    public void OnSelectInvenItem_Material(int currSelectItemIndex, int currSelectItemSlotIndex, int currSelectItemInveninfoSlotIndex, UIAtlas atlas)
    {
        // For example, a target at improve 38 with material 1020 and a stack of 2 fails the check
        // below 3 and leaves the previous selection as it was.
        if (this.tempEquipInfo.mImprove >= 38)
        {
            int materialCount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInveninfoSlotIndex].mDuplication;
            if (currSelectItemIndex == 1019) // 공격력 획기석
            {
                if (materialCount < 7)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("강화석이 부족합니다. 7개 필요", Color.red);
                    return;
                }
                this.needMaterialCount = 7;
            }
            else if (currSelectItemIndex == 1020) // 생명력 획기석
            {
                if (materialCount < 3)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("강화석이 부족합니다. 3개 필요", Color.red);
                    return;
                }
                this.needMaterialCount = 3;
            }
            else if (currSelectItemIndex == 1021) // 방어값 획기석
            {
                if (materialCount < 3)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("강화석이 부족합니다. 3개 필요", Color.red);
                    return;
                }
                this.needMaterialCount = 3;
            }

        }
        else
        {
            this.needMaterialCount = 1;
        }


        // 선택한 슬롯 보이기
        if (null != this.ScrollView_Material)
        {
            this.ScrollView_Material.OnCurrSelectItem(currSelectItemSlotIndex);
        }

        //선택한 아이템 info 오픈
        if (null != this.CurrSelectItemInfo)
        {
            this.CurrSelectItemInfo.SetActivate(true, 1, currSelectItemSlotIndex, currSelectItemInveninfoSlotIndex, atlas);
            this.SetMaterialIcon(atlas, currSelectItemIndex);
        }

        // Only a new slot gets the temporary reduction, so clicking the same material twice does
        // not subtract its count twice.
        if (this.currMaterialSlotIndex != currSelectItemSlotIndex)
        {
            this.ScrollView_Material.TempChange_Enhance_Material_Amount(currSelectItemIndex, currSelectItemSlotIndex, -this.needMaterialCount);
            // Reset(1) resets the scroll view, which is why the slot is highlighted again on the
            // next line.
            this.Reset(1);
            this.ScrollView_Material.OnCurrSelectItem(currSelectItemSlotIndex);
        }

        // The selection is stored only after the checks pass, so a rejected material leaves
        // currMaterialIndex untouched and the button state unchanged.
        this.currMaterialIndex = currSelectItemIndex;
        this.currMaterialSlotIndex = currSelectItemSlotIndex;
        this.AvatarInfo_Inven_Material_Index = currSelectItemInveninfoSlotIndex;
        this.materialIconAtlas = atlas;

        this.CheckActiveEnhanceBtn();

    }

    /// <summary>
    /// Reopens the target's info panel with the stored index and atlas, using the same
    /// equip/inventory mode as the original selection.
    /// </summary>
    public void OnClickEquipIcon()
    {
        if(this.currIsEquip)
        {
            this.CurrSelectItemInfo.SetActivate(true, 0, this.AvatarInfo_Inven_Equip_Index, -1, this.equipIconAtlas);
        }
        else
        {
            this.CurrSelectItemInfo.SetActivate(true, 1, -1, this.AvatarInfo_Inven_Equip_Index, this.equipIconAtlas);
        }
    }

    public void OnClickMaterialIcon()
    {
        this.CurrSelectItemInfo.SetActivate(true, 1, this.currMaterialIndex, this.AvatarInfo_Inven_Material_Index, this.materialIconAtlas);
        this.SetMaterialIcon(this.materialIconAtlas, this.currMaterialIndex);
    }

    /// <summary>
    /// Checks the fixed cost set by CheckActiveEnhanceBtn against the avatar's silver and, if
    /// affordable, sends the request. The outcome is not handled here; it comes back through the
    /// MT_MENU_RESULT_IMPROVE listener registered in OnEnable.
    /// </summary>
    public void OnClickEnchanceBtn()
    {
        if(this.currCost > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("강화 비용이 부족합니다.", Color.red);
            return;
        }

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if(this.currIsEquip)
        {
            // A worn target goes in the first argument and an inventory target in the second, with
            // -1 in the unused one.
            S02_NETWORK_OBJECT.Instance.T_ITEM_IMPROVE(this.AvatarInfo_Inven_Equip_Index, -1, this.AvatarInfo_Inven_Material_Index, -1);
        }
        else
        {
            S02_NETWORK_OBJECT.Instance.T_ITEM_IMPROVE(-1, this.AvatarInfo_Inven_Equip_Index, this.AvatarInfo_Inven_Material_Index, -1);            
        }
    }

    public void OnClickExit()
    {
        this.Reset();
        BroadCastMessenger.Broadcast(MESSAGE_TYPE.MT_MENU_CLOSE_REFRESH);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Listeners are added on enable and removed on disable, so each activation of the panel
    /// registers its handlers exactly once.
    /// </summary>
    private void OnEnable()
    {
        BroadCastMessenger< int>.AddListener(MESSAGE_TYPE.MT_MENU_RESULT_IMPROVE, this.OnServer_EnhanceResult);
        BroadCastMessenger.AddListener(MESSAGE_TYPE.MT_MENU_CANCLE_IMPROVE, this.CloseReseut);
    }

    private void OnDisable()
    {
        BroadCastMessenger<int>.RemoveListener(MESSAGE_TYPE.MT_MENU_RESULT_IMPROVE, this.OnServer_EnhanceResult);
        BroadCastMessenger.RemoveListener(MESSAGE_TYPE.MT_MENU_CANCLE_IMPROVE, this.CloseReseut);

        // Adds back the needMaterialCount that was subtracted from the scroll view's display when
        // the material was selected, so the list shows true counts after the panel closes.
        if (this.currMaterialIndex > -1)
        {
            this.ScrollView_Material.TempChange_Enhance_Material_Amount(this.currMaterialIndex, this.currMaterialSlotIndex, this.needMaterialCount);
        }
    }

    /// <summary>
    /// Draws the target's icon, grade frame, worn label, improve value and required level. The same
    /// sprite name also goes to ResultItemIcon, so the result panel shows the same item.
    /// </summary>
    private void SetBodyIcon(UIAtlas atlas ,int itemIndex, bool isEquip, int curritemInventoryInfoIndex)
    {
        if(null != this.BodyIcon)
        {
            if(null == atlas)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.BodyIcon.gameObject);
            }
            else
            {
                this.BodyIcon.atlas = atlas;
                this.ResultItemIcon.atlas = atlas;
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.BodyIcon.gameObject);
            }

            this.BodyIcon.GetComponent<UIButton>().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            this.ResultItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.BodyIcon.gameObject);
        }

        if(null != this.BodyGeadeEdge)
        {
            // The frame sprite name is built from the item's type info; for example, type info 3
            // gives "UI_SLOT_ITEM03".
            this.BodyGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
        }

        if(null != this.EquipmentLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(this.EquipmentLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(175));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isEquip, this.EquipmentLabel.gameObject);
        }

        if(null != this.ImproveLabel)
        {
            int improve = 0;
            int level = 0;
            
            if(isEquip)
            {
                level = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex].mIndex);
                // The displayed value is mImprove times EHANCE_MULTIPLE_VALUE. A product of 0
                // hides the label, exactly 120 shows a red "MAX", and any other value is shown in
                // white.
                improve = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;
            }
            else
            {
                level = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex].mIndex);
                improve = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;
            }

            if(improve != 0)
            {
                if(improve == 120)
                {
                    UtilitySetting.SET_LABEL(this.ImproveLabel, string.Format("{0}", "MAX"), Color.red);
                }
                else
                {
                    UtilitySetting.SET_LABEL(this.ImproveLabel, string.Format("{0}", improve),Color.white);
                }
                
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.ImproveLabel.gameObject);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.ImproveLabel.gameObject);
            }

            if(null != this.NeedLevel)
            {
                UtilitySetting.SET_LABEL_FIXCOLOR(this.NeedLevel, string.Format("Lv {0}", level));
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.NeedLevel.gameObject);
            }
        }
    }

    /// <summary>
    /// Same drawing as SetBodyIcon, but level and improve come from mWeaponInfo instead of an
    /// indexed array, and the worn label is always shown.
    /// </summary>
    private void SetBodyIcon_Sub(UIAtlas atlas , int itemIndex)
    {
        if (null != this.BodyIcon)
        {
            if (null == atlas)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.BodyIcon.gameObject);
            }
            else
            {
                this.BodyIcon.atlas = atlas;
                this.ResultItemIcon.atlas = atlas;


                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.BodyIcon.gameObject);
            }

            this.BodyIcon.GetComponent<UIButton>().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            this.ResultItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.BodyIcon.gameObject);
        }

        if (null != this.BodyGeadeEdge)
        {
            this.BodyGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
        }

        if (null != this.EquipmentLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(this.EquipmentLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(175));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.EquipmentLabel.gameObject);
        }

        if (null != this.ImproveLabel)
        {
            int improve = 0;
            int level = 0;

           

            level = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
            improve = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;


            if (improve != 0)
            {
                if (improve == 120)
                {
                    UtilitySetting.SET_LABEL(this.ImproveLabel, string.Format("{0}", "MAX"), Color.red);
                }
                else
                {
                    UtilitySetting.SET_LABEL(this.ImproveLabel, string.Format("{0}", improve), Color.white);
                }

                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.ImproveLabel.gameObject);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.ImproveLabel.gameObject);
            }

            if (null != this.NeedLevel)
            {
                UtilitySetting.SET_LABEL_FIXCOLOR(this.NeedLevel, string.Format("Lv {0}", level));
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.NeedLevel.gameObject);
            }
        }
    }

    /// <summary>
    /// Draws the material icon and its grade frame from the item-data index, with the frame name
    /// built the same way as the target's.
    /// </summary>
    private void SetMaterialIcon(UIAtlas atlas, int itemIndex)
    {
        if(null != this.MaterialIcon)
        {
            if(null == atlas)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.MaterialIcon.gameObject);
            }
            else
            {
                this.MaterialIcon.atlas = atlas;
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.MaterialIcon.gameObject);
            }

            this.MaterialIcon.GetComponent<UIButton>().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.MaterialIcon.gameObject);
        }

        if(null != this.MaterialGeadeEdge)
        {
            this.MaterialGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
        }
    }
    /// <summary>
    /// The button is shown only while a material is selected. The cost is a constant 10000,
    /// formatted with "n0" so it shows group separators such as 10,000 under the current culture.
    /// </summary>
    private void CheckActiveEnhanceBtn()
    {
        if(this.currMaterialIndex >= 0)
        {
            this.currCost = 10000;

            this.EnhanceCostLabel.text = string.Format("{0:n0}", this.currCost);
            this.NeedMaterialCount.text = string.Format("x{0}", this.needMaterialCount);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.EnhanceButton);
        }
        else
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.EnhanceButton);
        }
    }

    /// <summary>
    /// Stopping all coroutines first means a newer result cancels a result sequence that is still
    /// playing.
    /// </summary>
    private void OnServer_EnhanceResult(int result)
    {
        StopAllCoroutines();
        StartCoroutine(Direction_Result(result));
    }

    /// <summary>
    /// Plays the enhance animation and waits for the clip's full length before applying the result,
    /// so the panel content changes only after the animation finishes.
    /// </summary>
    private IEnumerator Direction_Result(int result)
    {
        Animation anim = this.GetComponent<Animation>();
        anim.Stop();
        anim.Play("UIEnhanceAnim");
        yield return new WaitForSeconds(anim.GetClip("UIEnhanceAnim").length);

        // Results below 2 are passed to SetInfo as true and others as false; the returned item
        // data replaces tempEquipInfo so the redraw and the material rule below use the new
        // improve level.
        this.tempEquipInfo = this.EnhanceResult.SetInfo((result < 2) ? true : false, this.tempEquipInfo, this.currIsEquip, this.AvatarInfo_Inven_Equip_Index,this.isSubWeapon);        
        yield return null;
        WhiteBg.color = new Color32((byte)248, (byte)249, (byte)231, 1);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.EnhanceResult.gameObject);

        if (this.isSubWeapon)
        {
            this.SetBodyIcon_Sub(this.equipIconAtlas, this.tempEquipInfo.mIndex);
        }
        else
        {
            this.SetBodyIcon(this.equipIconAtlas, this.tempEquipInfo.mIndex, this.currIsEquip, this.AvatarInfo_Inven_Equip_Index);
        }
    
        // Reads the material stack left after the server's change, by the inventory index stored
        // at selection time.
        int itemCount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.AvatarInfo_Inven_Material_Index].mDuplication;

        if(itemCount == 0)
        {
            this.currMaterialIndex = -1;
            
            this.MaterialIcon.gameObject.SetActive(false);
        }
        else
        {
             // The new improve level decides the rule again: once the target reaches 38, a stack
             // of 1019 below 7, or of 1020/1021 below 3, deselects the material and hides its
             // icon.
             if (this.tempEquipInfo.mImprove >= 38)
            {
                if (this.currMaterialIndex == 1019) // 공격력 획기석
                {
                    if (itemCount < 7)
                    {
                        this.currMaterialIndex = -1;
                        this.MaterialIcon.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.needMaterialCount = 7;
                    }

                }
                else if (this.currMaterialIndex == 1020 || this.currMaterialIndex == 1021)
                {
                    if (itemCount < 3)
                    {
                        this.currMaterialIndex = -1;
                        this.MaterialIcon.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.needMaterialCount = 3;
                    }

                }
            }
            else
            {
                // Below 38 one unit is needed, and the temporary display reduction is applied
                // again to the remaining stack with the slot reselected.
                this.needMaterialCount = 1;
                this.ScrollView_Material.TempChange_Enhance_Material_Amount(this.currMaterialIndex, this.currMaterialSlotIndex, -this.needMaterialCount);
                this.ScrollView_Material.OnCurrSelectItem(this.currMaterialSlotIndex);
            }                        
        }

        // Reset(1) keeps the selection and resets only the scroll view, and the button check then
        // reflects whether a material is still selected.
        this.Reset(1);
        this.CheckActiveEnhanceBtn();

        // Reopens the info panel in the same mode as the selection, passing the sub-weapon flag so
        // index 12 is read as the weapon.
        if(this.currIsEquip)
        {
            if(this.isSubWeapon)
            {
                this.CurrSelectItemInfo.SetActivate(true, 0, this.AvatarInfo_Inven_Equip_Index, -1, this.equipIconAtlas,true);
            }
            else
            {
                this.CurrSelectItemInfo.SetActivate(true, 0, this.AvatarInfo_Inven_Equip_Index, -1, this.equipIconAtlas);

            }
            
        }
        else
        {
            this.CurrSelectItemInfo.SetActivate(true, 1, -1, this.AvatarInfo_Inven_Equip_Index, this.equipIconAtlas);
        }
    }

    /// <summary>
    /// Handles the cancel broadcast by playing the reset animation and refreshing the button; the
    /// selection is left as it is.
    /// </summary>
    private void CloseReseut()
    {
        Animation anim = this.GetComponent<Animation>();
        anim.Play("UIEnhanceResetAnim");
        this.CheckActiveEnhanceBtn();
    }
}
