/*
 * Drives an NGUI item-detail panel for one item. The item comes from the current avatar's equipped
 * slots, from its separate weapon record when the sub-weapon flag is set, from its inventory, or
 * from a shop listing given by item index. SetActivate handles owned items and SetShopItemData
 * handles shop items: each records the selection in the curr* fields, derives the item index and
 * type, fills the labels and icon, chooses which action buttons show, and lays out the seven
 * ability rows. Most setters re-read currType, currIsSubWeapon and the slot fields rather than
 * taking them as arguments, and currImprove must be written by the enchant step before
 * setBtnEnable and reOrganizeItemPreset read it. Initialize must run once before any display call,
 * because it allocates and instantiates the ability rows that reOrganizeItemPreset only moves and
 * toggles. Button handlers check locally, then send use, equip and unequip requests to the network
 * object or broadcast numeric events.
 */
using UnityEngine;


/// <summary>
/// Attach to the panel root: SetActivate and setActivate show and hide this component's own
/// GameObject.
/// </summary>
public class UIEquipmentInfo_new : MonoBehaviour
{
    #region // variables
    public UILabel      EquipMentingLabel;                  // 장비중 text label
    public UILabel      ItemNameLabel;                      // 아이템 이름 label
    public UILabel      ItemGradeInfo;                      // 등급정보(등급, 일반/재련)
    public UILabel      ItemTypeInfo;                       // 아이템 종류
    public UISprite     ItemIconSpr;                        // 아이템 아이콘 이미지
    public UISprite     ItemGradeBgSpr;                     // 아이템 등급 bg 이미지
    public UISprite     ItemUpgradeIconSpr;                 // 강화 재련 스프라이트
    public UISprite     ItemJaeryunIconSpr;                 // 승급 스프라이트
    public UILabel      ItemNeedTribeLabel;                 // 사용종족 label
    public UILabel      ItemNeedTribeValueLabel;            // 사용종족 value label
    public UILabel      ItemNeedLvLabel;                    // 착용 레벨 label
    public UILabel      ItemEnchantLvValueLabel;            // 강화 레벨 value label
    public UILabel      ItemJaeryunLvValueLabel;            // 재련 레벨 value label
    public UILabel      ItemNeedLvValueLabel;               // 착용 레벨 value label
    public UILabel      ItemDescMoreInfoLabel;              // 더보기 설명 label
    public UILabel      ItemExpLabel;                       // 경험치 퍼센트 label
    public UIProgressBar ItemExpProgressBar;                // 경험치 프로그래스바
    public Transform    ItemDataListRoot;                   // 아이템 정보 프리셋 리스트 생성할 위치
    public GameObject   ItemDataPreset;                     // 아이템 정보 프리셋
    /// <summary>
    /// Indexed by position: 0 is enhance, 1 upgrade and 2 smelt, as captioned in setDefaultBtnSet.
    /// Each button is shown or hidden through the label's parent object, so every label must sit
    /// directly under its button object.
    /// </summary>
    public UILabel[]    BtnsLabel;                          // 버튼 text 레이블들
    public Transform    BtnRoot;                            // 버튼 부모
    /// <summary>
    /// Lock overlays that match BtnsLabel indices 0 to 2; setTypeBtnAct reads exactly these three
    /// entries.
    /// </summary>
    public GameObject[] BtnLock;                            // 버튼 락 걸려있을때
    
    /// <summary>
    /// Beyond the listed values, setBtnEnable also gives buttons to type 4, and type 8 leaves the
    /// character camera untouched. Any value other than 0 and -1 reads its data from the inventory
    /// slot.
    /// </summary>
    private int         currType;                           // [0:장비, 1:인벤, -1:상점]
    /// <summary>
    /// GET_TYPE_INFO_2 of currItemIndex; it drives isCheckEquipmentItem, and the value 22 switches
    /// SetActivate to the experience display.
    /// </summary>
    private int         currItemType;                       // 아이템 종류
    /// <summary>
    /// An item data index, not a slot; getCurrItemIndex yields -1 for an out-of-range slot, and
    /// that value is then passed on to data lookups as it is.
    /// </summary>
    private int         currItemIndex;                      // 현재 선택한 아이템 인덱스
    /// <summary>
    /// Set only from SetActivate's slotIndex; indexes mEquipInfo and is the target slot of equip
    /// and unequip requests.
    /// </summary>
    private int         currEquipInfoSlotIndex;             // 현재 선택한 장비 슬롯 인덱스
    /// <summary>
    /// Set from SetActivate's itemInvenSlotIndex; it is the source slot for use and equip requests
    /// and the payload of the smelt event.
    /// </summary>
    private int         currItemInvenSlotIndex;             // 현재 선택한 인벤 아이템 슬롯 인덱스

    /// <summary>
    /// Holds the raw GET_EQUIP_INFO_2 value written by setTypeBtnAct. OnClickBtn_Use treats 1 as a
    /// use request and every other value, including the -1 reset, as an equip request.
    /// </summary>
    private int         currSelectBtnActionType;            // 현재 선택한 버튼 액션 타입 [0:착용, 1:사용]
    /// <summary>
    /// When true, equipped-mode readers take mWeaponInfo instead of
    /// mEquipInfo[currEquipInfoSlotIndex].
    /// </summary>
    private bool        currIsSubWeapon;                    // 현재 보조무기인지 체크
    /// <summary>
    /// Seven ability rows, one per isVisibleAbility case index, created once by loadItemDatas and
    /// afterwards only repositioned, refreshed and toggled.
    /// </summary>
    private GameObject[] activeAbilities;                   // 활성화 되있는 능력치
    /// <summary>
    /// Written by setSelectItemEnchantLabel from the selected record's raw mImprove. setTypeBtnAct
    /// reads it for the enhance lock, and each row's ResetData receives it. Both display calls
    /// reset it to 0, so shop items and type-22 items keep 0.
    /// </summary>
    private int         currImprove;                        // 현재 인첸트 강화 수치
    #endregion
    // Use this for initialization
    public void Initialize()
    {
        // 초기화
        SetActivate(false, -1, -1, -1, null);
        // The SetActivate(false) call above runs before this array exists; that is fine because
        // the inactive path never touches activeAbilities.
        if( activeAbilities == null )
        {
            // Seven entries match the fixed row count in loadItemDatas and the case indices 0 to 6
            // in isVisibleAbility.
            activeAbilities = new GameObject[7];
        }

        // Must come after the allocation, because loadItemDatas stores each instantiated row into
        // activeAbilities.
        initialize();
    }

    // UI 가상인벤창 on/off
    public void SetActivate(bool isActive, int type, int slotIndex, int itemInvenSlotIndex, UIAtlas currSelectAtlas, bool isSubWeapon = false)
    {
        // Every call, active or not, first overwrites the selection fields, so Reset and
        // Initialize, which pass -1 slots, also clear the selection. The button action type
        // returns to -1 and currImprove to 0 before any setter can write them.
        currType = type;

        currEquipInfoSlotIndex = slotIndex;
        currItemInvenSlotIndex = itemInvenSlotIndex;

        currSelectBtnActionType = -1;
        currImprove = 0;
        currIsSubWeapon = isSubWeapon;

        if( isActive )
        {
            // 현재 선택한 아이템 인덱스 및 종류 구하기
            if( currType == 0 )
            {
                if( currIsSubWeapon )
                {
                    // The separate weapon record ignores slotIndex; the setters below repeat this
                    // choice by checking currIsSubWeapon themselves.
                    currItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex;
                }
                else
                {
                    currItemIndex = getCurrItemIndex( currEquipInfoSlotIndex );
                }                
            }
            else
            {
                // Inventory mode and every other non-zero type read the inventory slot; an
                // out-of-range slot gives -1.
                currItemIndex = getCurrItemIndex( currItemInvenSlotIndex );
            }
            
            // Must follow the index lookup, since isCheckEquipmentItem and the type-22 branch
            // below read currItemType.
            currItemType = getCurrItemType();
            
            // 아이템 이름 표시
            if ( currType == 0 )
            {
                setSelectItemNameLabel( currEquipInfoSlotIndex );
            }
            else
            {
                setSelectItemNameLabel( currItemInvenSlotIndex );
            }
            
            // 아이템 등급 표시
            if ( currType == 0 )
            {
                setSelectItemGradeLabel( currEquipInfoSlotIndex );
            }
            else
            {
                setSelectItemGradeLabel( currItemInvenSlotIndex );
            }

            // 아이템 사용종족 표시
            if ( currType == 0 )
            {
                setSelectItemNeedTribeLabel( currEquipInfoSlotIndex );
            }
            else
            {
                setSelectItemNeedTribeLabel( currItemInvenSlotIndex );
            }
            
            // 아이템 사용 레벨 표시
            if ( currType == 0 )
            {
                setSelectNeedLvLabel( currEquipInfoSlotIndex );
            }
            else
            {
                setSelectNeedLvLabel( currItemInvenSlotIndex );
            }
            
            // 강화레벨과 재련수치 표시
            if ( currItemType == 22 )
            {
                // Type 22 items show an experience bar instead of the enchant and melt readouts.
                // currImprove stays 0 on this path, so the enhance lock in setTypeBtnAct is not
                // triggered by it.
                setSelectItemExp();
            }
            else
            {
                // 강화레벨표시
                if ( currType == 0 )
                {
                    // Also writes currImprove, which setBtnEnable and reOrganizeItemPreset read
                    // further down, so this call must stay ahead of them.
                    setSelectItemEnchantLabel( currEquipInfoSlotIndex );
                }
                else
                {
                    setSelectItemEnchantLabel( currItemInvenSlotIndex );
                }
                
                // 재련수치 표시
                if ( currType == 0 )
                {
                    setSelectJaeryunLabel( currEquipInfoSlotIndex );
                }
                else
                {
                    setSelectJaeryunLabel( currItemInvenSlotIndex );
                }
                
                // 경험치바 비활성화
                if ( null != ItemExpProgressBar )
                {
                    // Only the type-22 path turns the bar on, so it is hidden here in case an
                    // earlier selection left it visible.
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, ItemExpProgressBar.gameObject );
                }
            }
            
            // 아이템 스프라이트 표시
            if ( currType == 0 )
            {
                setSelectItemSpr( currEquipInfoSlotIndex, currSelectAtlas );
            }
            else
            {
                setSelectItemSpr( currItemInvenSlotIndex, currSelectAtlas );
            }
            
            // 아이템 등급 bg 이미지 표시
            if ( currType == 0 )
            {
                setSelectItemGradeBg( currEquipInfoSlotIndex );
            }
            else
            {
                setSelectItemGradeBg( currItemInvenSlotIndex );
            }
            
            // 장비중 텍스트 표시
            if ( currType == 0 ) UtilitySetting.SET_ACTIVE_GAMEOBJECT( true , EquipMentingLabel.gameObject );
            else UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, EquipMentingLabel.gameObject );
            
            // UI 다른 아이템보기
            setMoreInfoMationLabel( currItemIndex );
            
            // 아이템 버튼 활성화 세팅
            setBtnEnable( currItemIndex );
            
            // 아이템 정보 능력치 속성 리스트 
            reOrganizeItemPreset();
        }
            
        // UI 전체 활성 및 비활성화
        UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, gameObject );

        // Showing hides the character camera unless currType is 8. Hiding through this method does
        // not turn the camera back on; setActivate, called from OnClickExit, does that.
        if (isActive && currType != 8)
        {
            InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(false);
        }
    }
    
    // 상점 아이템정보
    public void SetShopItemData(bool isActive, int itemIndex, UIAtlas atlas)
    {
        // Shop mode: the slot fields and the sub-weapon flag keep their last values. Every shop
        // setter works from itemIndex, and isVisibleAbility builds its own factor when the type is
        // -1.
        currType = -1; // [0:장비, 1:인벤, -1:상점]
        currImprove = 0;

        if (isActive)
        {
            currItemIndex = itemIndex;
            
            // Set before the icon and label toggles below, which all consult isCheckEquipmentItem.
            currItemType = getCurrItemType();
            
            // 아이템 이름 표시
            setShopSelectItemNameLabel( currItemIndex );

            // 아이템 등급 표시
            setShopSelectItemGradeLabel( currItemIndex );
            
            // 아이템 사용종족 표시
            setShopSelectItemNeedTribeLabel( currItemIndex );
            
            // 아이템 사용 레벨 표시
            setShopSelectNeedLvLabel( currItemIndex );
            
            // 아이템 스프라이트 표시
            setShopSelectItemSpr( currItemIndex, atlas );

            // UI 다른 아이템보기
            setMoreInfoMationLabel( currItemIndex );

            // 강화수치표시
            if ( null != ItemUpgradeIconSpr )
            {
                // The enchant and melt icons appear only for items that isCheckEquipmentItem
                // counts as equipment.
                UtilitySetting.SET_ACTIVE_GAMEOBJECT( isCheckEquipmentItem(), ItemUpgradeIconSpr.gameObject );
            }

            // 재련수치표시
            if ( null != ItemJaeryunIconSpr )
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT( isCheckEquipmentItem(), ItemJaeryunIconSpr.gameObject );
            }

            // ~강화 표시
            setItemEnchantLabel( string.Empty );

            // ~승급표시
            setJaeryunLabel();

            // 아이템 버튼 활성화 세팅
            setBtnEnable( itemIndex );

            // 아이템 정보 능력치 속성 리스트 
            reOrganizeItemPreset();
        }

        // UI 전체 활성 및 비활성화
        setActivate( isActive );
    }

    // 강화버튼 눌렀을때
    public void OnClickBtn_Ehance()
    {
        // 강화창
        BroadCastMessenger.Broadcast(10);
    }

    // 재련버튼(승급)
    public void OnClickBtn_Upward()
    {
        // 승급창
        BroadCastMessenger.Broadcast(11);
    }

    // 제련창 여는 버튼
    public void OnCLickBtn_Smelt ()
    {
        // The payload is the inventory slot recorded by SetActivate, not the item index.
        BroadCastMessenger<int>.Broadcast( 16, currItemInvenSlotIndex );
    }
    
    // 아이템 사용 또는 아이템 착용 버튼
    public void OnClickBtn_Use()
    {
        // Equipped items have no use or equip action here; removing them goes through
        // OnClickUnEquip.
        if (currType == 0)
        {
            return;
        }

        // Routing depends on currSelectBtnActionType from setTypeBtnAct: 1 means use, any other
        // value means equip.
        if (currSelectBtnActionType == 1) // 아이템 사용
        {
            possibleToUseItemAction();
        }
        else // 아이템 착용
        {
            possibleToEquipItemAction();
        }
    }

    // Exit button 누르면 UI 비활성화
    public void OnClickExit()
    {
        // Hides the panel first, which also restores the character camera unless currType is 8. It
        // then broadcasts event 9 with currType as payload.
        setActivate(false);
        BroadCastMessenger<int>.Broadcast( 9, currType );
    }
    
    // 장비해제
    public void OnClickUnEquip()
    {
        // Only selections opened in equipped mode can be removed.
        if (currType != 0)
        {
            return;
        }

        // 해제할 수 없는 슬롯일 경우 return
        if (   currEquipInfoSlotIndex == 2
            || currEquipInfoSlotIndex == 4
            || currEquipInfoSlotIndex == 5
            || currEquipInfoSlotIndex == 6)
        {
            // Slots 2, 4, 5 and 6 are rejected before any request is sent.
            return;
        }

        // An empty slot, with item index 0, sends nothing.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mIndex != 0)
        {
            // The empty inventory slot is looked up by the item index of the equipped record, and
            // the result is sent together with the equip slot.
            int emptySlotIndex = UtilitySetting.GetEmptyInventoryIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mIndex);

            // 착용하고 있을때 해제를 누르면 해당 아이템 인덱스에 빈자리에 아이템을 넣어준다
            // [0:장비아이템슬롯, 1:드랍할 아이템 인벤슬롯]
            S02_NETWORK_OBJECT.Instance.T_EQUIP_TO_INVENTORY(currEquipInfoSlotIndex, emptySlotIndex);
        }
    }

    /// <summary>
    /// Unity also calls a method with this name when the component is reset in the editor. Here it
    /// only hides the panel and clears the selection through SetActivate.
    /// </summary>
    public void Reset ()
    {
        SetActivate( false, -1, -1, -1, null );
    }

    #region // control
    // 사용할 수 있는지 체크하기
    void possibleToUseItemAction()
    {
        // 스킬북 구별해서 종족체크
        if (UtilitySetting.IsCurrSelectItemSkillBook(currItemIndex))
        {
            // Skill books pass two checks in order, tribe match first and then whether the book
            // can still be used. The first failure shows its message in red and stops.
            if (!UtilitySetting.IsSkillBookTribeMatch(currItemIndex))
            {
                // 사용할 수 없는 스킬 아이템 입니다.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(418), Color.red);
                return;
            }
        }
        
        if (UtilitySetting.IsCurrSelectItemSkillBook(currItemIndex))
        {
            if (!UtilitySetting.IsPossibleToUseSkillBook(currItemIndex))
            {
                // 해당 스킬을 이미 배웠습니다
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(335), Color.red);
                return;
            }
        }
            
        // 스탯포션
        if (UtilitySetting.IsCurrSelectItemIsStatPotion(currItemIndex))
        {
            // Stat potions use their own check and message; other item kinds skip it.
            if (!UtilitySetting.IsPossibleToUseStatPotion(currItemIndex))
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(417), Color.red);
                return;
            }
        }

        // 대련상태에서 아나운서 마신음료 사용못합니다.
        if( currItemIndex == 1029 )
        {
            // Item 1029 is blocked only while mOutlawReadyState equals 1.
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawReadyState == 1)
            {
                // 대련중일때는 사용할 수 없습니다.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(420), Color.red);
                return;
            }
        }

        // The request is sent only for a non-negative inventory slot; a negative slot ends
        // silently.
        if (currItemInvenSlotIndex >= 0)
        {
            S02_NETWORK_OBJECT.Instance.T_USE_INVENTORY_ITEM(currItemInvenSlotIndex);
        }
    }

    // 착용할 수 있는지 체크하기
    void possibleToEquipItemAction()
    {
        // 애니메이션 체크 (대기중인지 애니메이션체크)
        if (UtilitySetting.isCheckAnimationIdle())
        {
            // GET_EQUIP_INFO_1 is shifted down by one and clamped at 0, and 0 means no tribe
            // restriction. For example, 1 or 0 both give 0 and pass for any avatar, while 3 gives
            // 2 and must equal mTribe[0].
            int equipTribe = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(currItemIndex) - 1;
            if (equipTribe <= 0)
            {
                equipTribe = 0;
            }

            // The level check follows: mLevel must be at least the item's data level, so level 30
            // may equip a level-30 item but not a level-31 one. On success, the inventory slot and
            // the equip slot recorded by SetActivate go to T_INVENTORY_TO_EQUIP.
            if (equipTribe == 0 || (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == equipTribe))
            {
                // 착용레벨검사
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(currItemIndex))
                {
                    // 종족,레벨 체크 완료  여기서 ~ 명령을 직접 쏴준다.
                    S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_EQUIP(currItemInvenSlotIndex, currEquipInfoSlotIndex);
                }
                else
                {
                    // 현재 나의 레벨에서는 착용 불가능
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(389), Color.red);
                }
            }
            else
            {
                // 같은 종족끼리만 착용 가능
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(390), Color.red);
            }
        }
        else
        {
            // 대기상태에서만 착용/해제 가능
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(391), Color.red);
        }
    }
    #endregion

    #region // slot control
    /// <summary>
    /// Stacks the visible ability rows top-down with no gaps and refreshes each with the current
    /// item and currImprove. The rows' colliders are enabled only when the stack is at least as
    /// tall as the clip region of the UIPanel on ItemDataListRoot's parent.
    /// </summary>
    void reOrganizeItemPreset()
    {
        // presetHeight totals the heights of the visible rows, and delta is the y of the next row,
        // moving down by each row's DeltaOffset. With rows 0 and 3 visible and offsets 30 and 40,
        // row 0 sits at y 0, row 3 at y -30, and presetHeight ends at 70.
        float presetHeight = 0;
        float delta = 0;
        
        // 활성화된 능력치방 위치 재정렬
        for( int i=0; i<ItemDataListRoot.childCount; ++i )
        {
            // The loop runs over the children of ItemDataListRoot, so activeAbilities needs an
            // entry for each child; loadItemDatas puts seven there. The row index i is also the
            // case index given to isVisibleAbility and ResetData.
            if( isVisibleAbility( i ) )
            {
                activeAbilities[i].transform.localPosition = new Vector3( 0, delta, 0 );
                activeAbilities[i].GetComponent<ItemInfoSlot>().ResetData( i, currItemIndex, currImprove );
    
                delta -= activeAbilities[i].GetComponent<ItemInfoSlot>().DeltaOffset;
                presetHeight += activeAbilities[i].GetComponent<ItemInfoSlot>().DeltaOffset;
                activeAbilities[i].SetActive( true );
            }
            else
            {
                activeAbilities[i].SetActive( false );
            }
        }
            
        // 에러 방지
        if( presetHeight >= ItemDataListRoot.transform.parent.GetComponent<UIPanel>().finalClipRegion.w )
        {
            // In NGUI, finalClipRegion.w is the panel's clip height. With a 200-high clip and 70
            // of rows, every collider is disabled; at 200 or more, all of them are enabled, hidden
            // rows included.
            for( int i=0; i<ItemDataListRoot.childCount; ++i )
            {
                activeAbilities[i].GetComponent<BoxCollider>().enabled = true;
            }
        }
        else
        {
            for( int i=0; i<ItemDataListRoot.childCount; ++i )
            {
                activeAbilities[i].GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    // 아이템 정보 슬롯
    bool isVisibleAbility( int idx/*슬롯 인덱스*/, int itemIndex = 0/*아이템 인덱스*/)
    {
        // Decides which of the seven rows apply. Rows 0 and 6 split on GET_EQUIP_INFO_2: values 2
        // to 7 and 9 show row 0, anything else shows row 6. Rows 1, 2 and 4 are always hidden, row
        // 3 needs mMelt above 0, row 5 needs GET_TYPE_INFO_2 equal to 2, and any other idx returns
        // false.
        bool isVisible = false;

        ITEM_FACTOR itemInfo = new ITEM_FACTOR();

        // Shop mode has no owned record, so a new ITEM_FACTOR with only mIndex set is used for the
        // checks below.
        if (currType == -1)
        {
            itemInfo = new ITEM_FACTOR();
            itemInfo.mIndex = currItemIndex;
        }
        else if (currType == 0) // 착용중인 아이템
        {
            if (currIsSubWeapon)
            {
                itemInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;
            }
            else
            {
                itemInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex];
            }
        }
        else // 인벤 아이템
        {
            // Every mode other than -1 and 0 reads the inventory slot, which must be a valid index
            // into mInventoryInfo.
            itemInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex];
        }

        switch( idx )
        {
            // 0 : 강화수치
            case 0:
                {
                    int equipInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA( itemInfo.mIndex );
                    if( equipInfo == 2/*투구*/ || equipInfo == 3/*갑옷*/ || equipInfo == 4/*어깨*/
                        || equipInfo == 5/*장갑*/ || equipInfo == 6/*무기*/ || equipInfo == 7/*신발*/ || equipInfo == 9/*보조무기*/)
                    {
                        isVisible = true;
                    }
                    else
                    {
                        isVisible = false;
                    }
                }
                break;

            // 1 : 재련수치
            case 1:
                {
                    isVisible = false;
                }
                break;

            // 2 : 강화성공율
            case 2:
                {
                    isVisible = false;
                }
                break;

            // 3 : 재련수치
            case 3:
                {
                    // Owned items show the melt row only after at least one melt step.
                    if (itemInfo.mMelt <= 0)
                    {
                        isVisible = false;
                    }
                    else
                    {
                        isVisible = true;
                    }
                }
                break;

            // 4 : 재련성공율
            case 4:
                {
                    isVisible = false;
                }
                break;

            // 5 : 장착레벨
            case 5:
                {
                    int itemType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA( itemInfo.mIndex );
                    if( itemType == 2 ) // 펫 승급
                    {
                        isVisible = true;
                    }
                    else
                    {
                        isVisible = false;
                    }
                }
                break;

            // 6 : 갱신(승급, 강화 표시해줌)
            case 6:
                {
                    // The exact inverse of case 0, so rows 0 and 6 are never visible together.
                    int equipInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA( itemInfo.mIndex );
                    if (equipInfo == 2/*투구*/ || equipInfo == 3/*갑옷*/ || equipInfo == 4/*어깨*/
                        || equipInfo == 5/*장갑*/ || equipInfo == 6/*무기*/ || equipInfo == 7/*신발*/ || equipInfo == 9/*보조무기*/)
                    {
                        isVisible = false;
                    }
                    else
                    {
                        isVisible = true;
                    }
                }
                break;
        }
        
        return isVisible;
    }
    #endregion

    #region // control
    void loadItemDatas()
    {
        // Without a preset nothing is created, and activeAbilities keeps its null entries.
        if( null == ItemDataPreset ) return;
        
        // Rows are placed top-down the same way reOrganizeItemPreset places them: from y 0, each
        // row moves the next one down by its DeltaOffset after SetData(i) has prepared row i.
        float presetHeight = 0;
        // 능력치 7가지까지만 보여줌
        for( int i=0; i<7; ++i )
        {
            GameObject current = ( GameObject )Instantiate( ItemDataPreset );
            if( null != current )
            {
                current.GetComponent<ItemInfoSlot>().SetData( i );
                // The parent is assigned before the local position, rotation and scale, so those
                // values are relative to ItemDataListRoot.
                current.transform.parent = ItemDataListRoot;
                current.transform.localPosition = new Vector3( 0, presetHeight, 0 );
                current.transform.localRotation = Quaternion.identity;
                current.transform.localScale = Vector3.one;
                presetHeight -= current.GetComponent<ItemInfoSlot>().DeltaOffset;

                // Index i ties this row to isVisibleAbility case i for the life of the panel.
                activeAbilities[i] = current;
                current.SetActive( true );
            }
        }
    }
    
    void setBtnEnable( int itemIndex )
    {
        if( null != BtnRoot )
        {
            // Equipped (0), inventory (1) and type 4 get buttons chosen from GET_EQUIP_INFO_2; the
            // shop and every other type hide the whole row.
            if( currType == 0 || currType == 1 || currType == 4 )
            {
                setTypeBtnAct( S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA( itemIndex ), itemIndex );//착용가능 장비인지 체크
            }
            else // shop일 경우는 비활성화 해준다
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, BtnRoot.gameObject );
            }
        }
    }
        
    /// <summary>
    /// Two layouts. For equip info 1 or 10 there is one equip/use button, unless GET_TYPE_INFO_2 is
    /// one of the listed pet or riding types, which hide everything. For any other value, the
    /// enhance, upgrade and smelt buttons are shown or locked one by one from item data.
    /// </summary>
    void setTypeBtnAct( int itemEquiTypeInfo, int itemIndex )
    {
        //착용가능 장비 문구         없음[0] <==> 착용 장비[1][3][4][5][6][7][22,23], 착용 펫[10]
        currSelectBtnActionType = itemEquiTypeInfo;
        if( currSelectBtnActionType == 1 || currSelectBtnActionType == 10 ) // 착용가능 장비,펫
        {
            if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex) == 2/*펫아바타*/ ||
                S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex) == 3/*펫스킬*/ ||
                S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex) == 5/*펫메달*/||
                S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex) == 22/*라이딩 탈것*/)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, BtnRoot.gameObject );
            }
            else
            {
                // Entry 3 gets message 416 as its caption; setDefaultBtnSet captions only entries
                // 0 to 2.
                if( null != BtnsLabel[3] ) UtilitySetting.SET_LABEL_FIXCOLOR( BtnsLabel[3], S03_DATA_OBJECT.Instance.GET_MESSAGE( 416 ) );
                
                // Only the last BtnsLabel entry's button stays visible; with four labels, that is
                // the one just captioned.
                for( int i=0; i<BtnsLabel.Length; ++i )
                {
                    if( i == BtnsLabel.Length-1 )
                    {
                        BtnsLabel[i].transform.parent.gameObject.SetActive( true );
                    }
                    else
                    {
                        BtnsLabel[i].transform.parent.gameObject.SetActive( false );
                    }
                }
                
                UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, BtnRoot.gameObject );
            }
        }
        else // 착용불가능 : 
        {
            // Starts with every child hidden; each block below re-enables only its own button.
            for( int i=0; i<BtnRoot.transform.childCount; ++i )
            {
                BtnRoot.transform.GetChild( i ).gameObject.SetActive( false );
            }
            
            // 강화버튼
            if (S03_DATA_OBJECT.Instance.GET_CHECK_IMPROVE_WITH_ITEM_DATA(itemIndex) == 0)
            {
                // 강화버튼 : 강화수치 40이상부터 잠금
                if (currImprove >= 40)
                {
                    // The lock shows at currImprove 40 or more, so 39 leaves the button usable and
                    // 40 locks it. currImprove comes from setSelectItemEnchantLabel, which
                    // SetActivate calls before setBtnEnable.
                    BtnLock[0].SetActive(true);
                }
                else
                {
                    BtnLock[0].SetActive(false);
                }

                BtnsLabel[0].transform.parent.gameObject.SetActive(true);
            }
            else
            {
                BtnsLabel[0].transform.parent.gameObject.SetActive(false);
            }
            
            // A positive next index shows the upgrade button. It is locked when this item's or the
            // next item's upgrade level exceeds the avatar's level: at avatar level 30, levels 25
            // and 35 lock it. A next index of -1 shows it locked, and 0 or any other negative
            // hides it.
            if (0 < S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(itemIndex))
            {               
                if (S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(itemIndex) >
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel ||
                    S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(itemIndex)) >
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
                    
                {
                    BtnLock[1].SetActive ( true );
                }
                else
                {
                    BtnLock[1].SetActive ( false );
                }

                BtnsLabel[1].transform.parent.gameObject.SetActive( true );
            }
            else if ( -1 == S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA ( itemIndex ) )
            {
                BtnLock [1].SetActive ( true );
                BtnsLabel [1].transform.parent.gameObject.SetActive ( true );
            }
            else
            {
                BtnsLabel[1].transform.parent.gameObject.SetActive( false );
            }
            
            // 제련버튼
            if( S03_DATA_OBJECT.Instance.GET_CHECK_MELT_WITH_ITEM_DATA( itemIndex ) == 0 )
            {
                // Smelt check value 0 shows the button unlocked, 2 shows it locked, and any other
                // value hides it.
                BtnLock[2].SetActive( false );
                BtnsLabel[2].transform.parent.gameObject.SetActive( true );
            }
            else if( S03_DATA_OBJECT.Instance.GET_CHECK_MELT_WITH_ITEM_DATA( itemIndex ) == 2 )
            {
                BtnLock[2].SetActive( true );
                BtnsLabel[2].transform.parent.gameObject.SetActive( true );
            }
            else
            {
                BtnsLabel[2].transform.parent.gameObject.SetActive( false );
            }
                
            // The root is reactivated last, after every child has been set.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, BtnRoot.gameObject );
        }
    }
    
    void setMoreInfoMationLabel( int itemIndex )
    {
        if( null != ItemDescMoreInfoLabel )
        {
            // The text is description field 10 of the item data. The label is visible only for
            // items that isCheckEquipmentItem rejects, so currItemType must already be set.
            UtilitySetting.SET_LABEL_FIXCOLOR( ItemDescMoreInfoLabel, S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_ITEM_DATA( itemIndex, 10 ) );
            UtilitySetting.SET_ACTIVE_GAMEOBJECT( !isCheckEquipmentItem(), ItemDescMoreInfoLabel.gameObject );
        }
    }
    
    void setSelectItemSpr( int slotIndex, UIAtlas currSelectAtlas )
    {
        // Bails out on a missing sprite or atlas, a negative or out-of-range slot, or an empty
        // record with index 0 or below.
        if( null == ItemIconSpr ) return;
        if( null == currSelectAtlas ) return;
        if( slotIndex < 0 ) return;
        
        ItemIconSpr.atlas       = currSelectAtlas;
        if (currType == 0)
        {
            if (currIsSubWeapon)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0) return;
                // The sprite name is resolved in two steps: item index to 2D data number, then
                // number to sprite name.
                ItemIconSpr.spriteName  = UtilitySetting.GET_ITEM_2DSPR_NAME( S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex ) );
            }
            else
            {
                // Equipped slots are bounded by mEquipInfo.Length; inventory slots below are
                // bounded by mInventoryInfoSize.
                if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex ) return;
                if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0 ) return;
                ItemIconSpr.spriteName  = UtilitySetting.GET_ITEM_2DSPR_NAME( S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex ) );
            }
        }
        else
        {
            if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex ) return;
            if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0 ) return;
            ItemIconSpr.spriteName  = UtilitySetting.GET_ITEM_2DSPR_NAME( S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex ) );
        }
    }
    
    void setShopSelectItemSpr( int itemIndex, UIAtlas atlas )
    {
        if( null == ItemIconSpr ) return;
        if( null == atlas ) return;
        
        ItemIconSpr.atlas       = atlas;
        // The shop version skips the slot checks and resolves the sprite straight from the given
        // item index.
        ItemIconSpr.spriteName  = UtilitySetting.GET_ITEM_2DSPR_NAME( S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA( itemIndex ) );
    }
    
    // 펫 아이템 - 경험치 설정하기
    void setSelectItemExp()
    {
        // Experience mode hides both icons and both value labels that the enchant and melt path
        // would otherwise show.
        if( null != ItemUpgradeIconSpr )
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, ItemUpgradeIconSpr.gameObject );
        }

        if( null != ItemJaeryunIconSpr )
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, ItemJaeryunIconSpr.gameObject );
        }
        
        if( null != ItemEnchantLvValueLabel )
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, ItemEnchantLvValueLabel.gameObject );
        }

        if( null != ItemJaeryunLvValueLabel )
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, ItemJaeryunLvValueLabel.gameObject );
        }
        
        // growhExp is GetPetGrowth rounded up by CeilToInt, then scaled by 0.01 for display. For
        // example, 4550.2 becomes 4551, the label shows about 45.51%, and the same 45.51 goes to
        // the bar value.
        int index = 0;
        int growhExp = 0;
        if ( currType == 0 )
        {
            // Reads the slot recorded by SetActivate, which must be a valid index into mEquipInfo
            // or mInventoryInfo.
            index = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mIndex;
            growhExp = Mathf.CeilToInt( S03_DATA_OBJECT.Instance.GetPetGrowth ( index, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mExperience ) );
        }
        else
        {
            index = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mIndex;
            growhExp = Mathf.CeilToInt( S03_DATA_OBJECT.Instance.GetPetGrowth ( index, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mExperience ) );
        }
        
        if( null != ItemExpLabel )
        {
            ItemExpLabel.text = string.Format( "{0}%", growhExp * 0.01f );
        }
        
        if( null != ItemExpProgressBar )
        {
            ItemExpProgressBar.value = growhExp * 0.01f;
            UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, ItemExpProgressBar.gameObject );
        }
    }

    void setSelectJaeryunLabel( int slotIndex )
    {
        // Icon visibility is set before the slot guards, so it follows the equipment check even
        // for a negative or empty slot.
        if( null != ItemJaeryunIconSpr )
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT( isCheckEquipmentItem(), ItemJaeryunIconSpr.gameObject );
        }

        if( slotIndex < 0 ) return;
        
        if( currType == 0 )
        {
            if (currIsSubWeapon)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0) return;
                // The value shows mMelt over a fixed 25, formatted with n0, so a melt of 7 reads
                // 7/25.
                ItemJaeryunLvValueLabel.text = string.Format("{0:n0}/25", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mMelt);
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex) return;
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0) return;
                ItemJaeryunLvValueLabel.text = string.Format("{0:n0}/25", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mMelt);
            }
            
            // Runs only when the guards above pass, and applies the equipment check to the value
            // label and icon again.
            setJaeryunLabel();
        }
        else
        {
            if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex ) return;
            if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0 ) return;
            ItemJaeryunLvValueLabel.text = string.Format("{0:n0}/25", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mMelt);
            
            setJaeryunLabel();
        }
    }
    
    void setJaeryunLabel()
    {
        // Both the value label and the icon follow isCheckEquipmentItem; SetShopItemData calls
        // this directly because a shop item has no melt value.
        if( null != ItemJaeryunLvValueLabel )
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT( isCheckEquipmentItem(), ItemJaeryunLvValueLabel.gameObject );
            UtilitySetting.SET_ACTIVE_GAMEOBJECT( isCheckEquipmentItem(), ItemJaeryunIconSpr.gameObject );
        }
    }
    
    void setSelectItemEnchantLabel( int slotIndex )
    {
        if( null != ItemUpgradeIconSpr )
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT( isCheckEquipmentItem(), ItemUpgradeIconSpr.gameObject );
        }

        // Any guard below returns before currImprove is written, so it keeps the 0 set by
        // SetActivate.
        if( slotIndex < 0 ) return;
        
        if( currType == 0 )
        {
            if (currIsSubWeapon)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0) return;
                // The label text is mImprove times UtilitySetting.EHANCE_MULTIPLE_VALUE, formatted
                // with n0 group separators. currImprove keeps the raw mImprove, and that raw value
                // is what the enhance lock compares against 40.
                setItemEnchantLabel(string.Format("{0:n0}", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE));
                currImprove = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mImprove;
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex) return;
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0) return;
                setItemEnchantLabel(string.Format("{0:n0}", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE));
                currImprove = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mImprove;
            }
        }
        else
        {
            if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex ) return;
            if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0 ) return;
            setItemEnchantLabel(string.Format("{0:n0}", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE));
            currImprove = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mImprove;
        }
    }

    void setItemEnchantLabel( string message )
    {
        if( null != ItemEnchantLvValueLabel )
        {
            // Text and visibility are set together; an empty message still leaves the label
            // visible for equipment items.
            UtilitySetting.SET_LABEL_FIXCOLOR( ItemEnchantLvValueLabel, message );
            UtilitySetting.SET_ACTIVE_GAMEOBJECT( isCheckEquipmentItem(), ItemEnchantLvValueLabel.gameObject );
        }
    }

    // 아이템 사용 레벨 설정하기
    void setSelectNeedLvLabel( int slotIndex )
    {
        if ( null != ItemNeedLvLabel )
        {
            // The caption (message 196) is set even when the slot guards below return early.
            UtilitySetting.SET_LABEL_FIXCOLOR( ItemNeedLvLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE( 196 ) );
        }
        
        if( slotIndex < 0 ) return;
        
        if( currType == 0 )
        {
            if (currIsSubWeapon)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0) return;
                // The value text is GetObjectLv of the item's data level, followed by
                // GetAvatarLevelDesc of the same level.
                setNeedLvLabel(UtilitySetting.GetObjectLv(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex)) + UtilitySetting.GetAvatarLevelDesc(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex)));
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex) return;
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0) return;
                setNeedLvLabel(UtilitySetting.GetObjectLv(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex)) + UtilitySetting.GetAvatarLevelDesc(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex)));
            }
        }
        else
        {
            if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex ) return;
            if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0 ) return;
            setNeedLvLabel(UtilitySetting.GetObjectLv(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex)) + UtilitySetting.GetAvatarLevelDesc(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex)));
        }
    }
    
    void setShopSelectNeedLvLabel ( int itemIndex )
    {
        if ( null != ItemNeedLvLabel )
        {
            UtilitySetting.SET_LABEL_FIXCOLOR( ItemNeedLvLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE( 196 ) );
        }
        
        // The shop version concatenates the raw integer level with GetAvatarLevelDesc without
        // passing it through GetObjectLv; level 30 yields 30 followed by the description.
        setNeedLvLabel( S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA( itemIndex ) + UtilitySetting.GetAvatarLevelDesc( S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA( itemIndex ) ) );
    }
    
    void setNeedLvLabel( string message )
    {
        if( null != ItemNeedLvValueLabel )
        {
            UtilitySetting.SET_LABEL_FIXCOLOR( ItemNeedLvValueLabel, message );
        }
    }

    // 아이템 사용종족 설정하기
    void setSelectItemNeedTribeLabel( int slotIndex )
    {
        if ( null != ItemNeedTribeLabel )
        {
            // The caption (message 305) is set regardless of the guards below.
            UtilitySetting.SET_LABEL_FIXCOLOR( ItemNeedTribeLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE( 305 ) );
        }
        
        if( slotIndex < 0 ) return;
        
        if( currType == 0 )
        {
            if (currIsSubWeapon)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0) return;
                // Passes 0 because getItemNeedTribeInfo reads mWeaponInfo and does not index by
                // slot when the sub-weapon flag is set.
                setItemTribeInfoLabel(getItemNeedTribeInfo(0));
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex) return;
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0) return;
                setItemTribeInfoLabel(getItemNeedTribeInfo(slotIndex));
            }
        }
        else
        {
            if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex ) return;
            if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0 ) return;
            setItemTribeInfoLabel(getItemNeedTribeInfo(slotIndex));
        }
    }
    
    void setShopSelectItemNeedTribeLabel( int itemIndex )
    {
        if ( null != ItemNeedTribeLabel )
        {
            UtilitySetting.SET_LABEL_FIXCOLOR( ItemNeedTribeLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE( 305 ) );
        }
        
        // Uses the same GET_EQUIP_INFO_1 value that possibleToEquipItemAction checks. 1 and any
        // unlisted value share message 165, while 2, 3 and 4 pick 53, 55 and 57.
        int equipInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA( itemIndex );
        string tribe = string.Empty;
        switch( equipInfo )
        {
            case 1: {
                tribe = S03_DATA_OBJECT.Instance.GET_MESSAGE( 165 );
                break;
            }
            case 2: {
                tribe = S03_DATA_OBJECT.Instance.GET_MESSAGE( 53 );
                break;
            }
            case 3: {
                tribe = S03_DATA_OBJECT.Instance.GET_MESSAGE( 55 );
                break;
            }
            case 4: {
                tribe = S03_DATA_OBJECT.Instance.GET_MESSAGE( 57 );
                break;
            }
            default: {
                tribe = S03_DATA_OBJECT.Instance.GET_MESSAGE( 165 );
                break;
            }
        }
        
        setItemTribeInfoLabel( tribe );
    }
    
    string getItemNeedTribeInfo( int slotIndex )
    {
        // Same mapping as the shop version, but the item index comes from the selected owned
        // record. The slot needs to be valid here, so callers run their guards first.
        int     equipInfo   = -1;
        if( currType == 0 )
        {
            if (currIsSubWeapon)
            {
                equipInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
            }
            else
            {
                equipInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex); 
            }
        }
        else
        {
            equipInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex );
        }
        
        string  tribe       = string.Empty;
        switch( equipInfo )
        {
            case 1: {
                tribe = S03_DATA_OBJECT.Instance.GET_MESSAGE( 165 );
                break;
            }
            case 2: {
                tribe = S03_DATA_OBJECT.Instance.GET_MESSAGE( 53 );
                break;
            }
            case 3: {
                tribe = S03_DATA_OBJECT.Instance.GET_MESSAGE( 55 );
                break;
            }
            case 4: {
                tribe = S03_DATA_OBJECT.Instance.GET_MESSAGE( 57 );
                break;
            }
            default: {
                tribe = S03_DATA_OBJECT.Instance.GET_MESSAGE( 165 );
                break;
            }
        }
        
        return tribe;
    }
    
    void setItemTribeInfoLabel( string tribeInfo )
    {
        if( null != ItemNeedTribeValueLabel )
        {
            UtilitySetting.SET_LABEL_FIXCOLOR( ItemNeedTribeValueLabel, tribeInfo );
        }
    }
    
    // 아이템 등급 및 일반/재련 설정하기
    void setSelectItemGradeLabel( int slotIndex )
    {
        // The grade and type labels stay unchanged on a negative, out-of-range or empty slot.
        if( slotIndex < 0 ) return;
        
        if( currType == 0 )
        {
            if (currIsSubWeapon)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0) return;
                // The grade label gets the grade message, and the type label gets the type message
                // for the same item index.
                setItemGradeTypeLabel(UtilitySetting.GetItemGradeLocalMessage(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex), UtilitySetting.GetItemGradeColor(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex));
                setItemTypeInfoLabel(UtilitySetting.GetItemTypeLocalMessage(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex));
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex) return;
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0) return;
                setItemGradeTypeLabel(UtilitySetting.GetItemGradeLocalMessage(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex), UtilitySetting.GetItemGradeColor(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex));
                setItemTypeInfoLabel(UtilitySetting.GetItemTypeLocalMessage(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex));
            }
        }
        else
        {
            if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex ) return;
            if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0 ) return;
            setItemGradeTypeLabel( UtilitySetting.GetItemGradeLocalMessage( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex ), UtilitySetting.GetItemGradeColor( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex ) );
            setItemTypeInfoLabel(UtilitySetting.GetItemTypeLocalMessage(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex));
        }
    }
    
    void setSelectItemGradeBg( int slotIndex )
    {
        int     itemIndex       = 0;
        if( currType == 0 ) 
        {
            if (currIsSubWeapon)
            {
                itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex;
            }
            else
            {
                itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mIndex;
            }
        }
        else itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mIndex;
        
        // The sprite name is UI_SLOT_ITEM0 followed by GET_TYPE_INFO_1, so a value of 3 gives
        // UI_SLOT_ITEM03.
        ItemGradeBgSpr.spriteName = string.Format( "UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA( itemIndex ) );
    }
    
    void setShopSelectItemGradeLabel( int itemIndex )
    {
        setItemGradeTypeLabel( UtilitySetting.GetItemGradeLocalMessage( itemIndex ), UtilitySetting.GetItemGradeColor( itemIndex ) );
        setItemTypeInfoLabel(UtilitySetting.GetItemTypeLocalMessage(itemIndex));
    }
    
    void setItemGradeTypeLabel( string message, Color col )
    {
        if( null != ItemGradeInfo )
        {
            // Message 304 is appended after the grade text in every mode.
            UtilitySetting.SET_LABEL_FIXCOLOR( ItemGradeInfo, message + S03_DATA_OBJECT.Instance.GET_MESSAGE( 304 ) );
        }
    }
    
    void setItemTypeInfoLabel(string text)
    {
        if( null != ItemTypeInfo )
        {
            UtilitySetting.SET_LABEL_FIXCOLOR( ItemTypeInfo, text );
        }
    }

    // 아이템 이름 설정하기
    void setSelectItemNameLabel( int slotIndex )
    {
        if( slotIndex < 0 ) return;
        
        if( currType == 0 )
        {
            if (currIsSubWeapon)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0) return;
                // The name text comes from GET_NAME_WITH_ITEM_DATA, and a grade colour is computed
                // through GetItemGrade and GetItemGradeColor for setItemNameLabel.
                setItemNameLabel(S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex), UtilitySetting.GetItemGradeColor(UtilitySetting.GetItemGrade(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex)));
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex) return;
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0) return;
                setItemNameLabel(S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex), UtilitySetting.GetItemGradeColor(UtilitySetting.GetItemGrade(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex)));
            }
        }
        else
        {
            if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex ) return;
            if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0 ) return;
            setItemNameLabel( S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex ), UtilitySetting.GetItemGradeColor( UtilitySetting.GetItemGrade( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex ) ) );
        }
    }
    
    void setShopSelectItemNameLabel( int itemIndex )
    {
        if( null != ItemNameLabel )
        {
            UtilitySetting.SET_LABEL_FIXCOLOR( ItemNameLabel, S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA( itemIndex ) );
        }
    }
    
    void setItemNameLabel( string message, Color color )
    {
        if( null != ItemNameLabel )
        {
            UtilitySetting.SET_LABEL_FIXCOLOR( ItemNameLabel, message );
        }
    }

    void setEquipMentingLabel()
    {
        if( null != EquipMentingLabel )
        {
            // The text is set once during initialize; SetActivate later only toggles visibility.
            UtilitySetting.SET_LABEL_FIXCOLOR( EquipMentingLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE( 175 ) );
        }
    }

    void initialize()
    {
        // One-time setup that needs activeAbilities already allocated. It builds the rows and
        // fills texts that SetActivate never rewrites.
        currSelectBtnActionType = -1;
        
        loadItemDatas();
        setEquipMentingLabel();
        setDefaultBtnSet();
    }
    
    void setDefaultBtnSet()
    {
        // Entries 0 to 2 receive the enhance, upgrade and smelt captions, and setTypeBtnAct
        // captions entry 3 later.
        if( null == BtnsLabel ) return;
        
        // 강화하기 text
        if( null != BtnsLabel[0] ) UtilitySetting.SET_LABEL_FIXCOLOR( BtnsLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE( 194 ) );
        // 재련하기 text
        if( null != BtnsLabel[1] ) UtilitySetting.SET_LABEL_FIXCOLOR( BtnsLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE( 200 ) );
        // 제련하기 text
        if( null != BtnsLabel[2] ) UtilitySetting.SET_LABEL_FIXCOLOR( BtnsLabel[2], "제련" );
    }
    
    // 현재 선택한 아이템 타입 구하기
    int getCurrItemType()
    {
        // Reads currItemIndex, so the index must be assigned first; the value 22 selects the
        // experience display in SetActivate.
        return S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA( currItemIndex );
    }
    
    // 현재 선택한 아이템 인덱스 구하기
    int getCurrItemIndex( int slotIndex )
    {
        // 착용중인 아이템 표시
        if( currType == 0 )
        {
            // The scan works like a bounds-checked lookup: slot 3 in a 10-entry array returns
            // entry 3's mIndex, while -1 or 10 fall through to -1.
            for( int i=0; i<S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length; ++i )
            {
                if( i == slotIndex )
                {
                    return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[i].mIndex;
                }
            }
        }
        else// 인벤 아이템 표시
        {
            for( int i=0; i<S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; ++i )
            {
                if( i == slotIndex )
                {
                    return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                }
            }
        }
        
        return -1;
    }
    
    void setActivate( bool isActive )
    {
        // The camera state is the inverse of the panel: showing hides the character camera and
        // hiding restores it. This is skipped when currType is 8 or no InGameManager instance
        // exists.
        if ( currType != 8 && null != InGameManager.Instance )
        {
            InGameManager.Instance.CharacterCam.SetActiveCharacterCamera( !isActive );
        }
        
        if ( null != gameObject )
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, gameObject );
        }
    }
    
    bool isCheckEquipmentItem()
    {
        // Only types 2, 4 and 5 count as non-equipment; every other value, including 22, counts as
        // equipment.
        if ( currItemType == 2 || currItemType == 4 || currItemType == 5 )
        {
            return false;
        }
        
        return true;
    }
    #endregion
}
