/*
 * Shows a detail panel for one item, filled either from the current avatar's equip or inventory
 * slot (SetActivate) or from a bare item index (SetShopItemData). Both entry points record the
 * source in currType, look up the item index and type, and fill the name, grade, type, tribe,
 * level, enchant and jaeryun labels and the icon. They then choose the buttons and lay out the
 * seven ability rows before showing or hiding the panel. Initialize must run first, because it
 * creates the rows that reOrganizeItemPreset repositions. The third button sends a use or equip
 * request through S02_NETWORK_OBJECT after local checks.
 */
using UnityEngine;

public class UIEquipmentInfo : MonoBehaviour {
	public UILabel EquipMentingLabel;
	public UILabel ItemNameLabel;
	public UILabel ItemGradeInfo;
	public UILabel ItemTypeInfo;
	public UISprite ItemIconSpr;
	public UISprite ItemUpgradeIconSpr;
	public UISprite ItemJaeryunIconSpr;
	public UILabel ItemNeedTribeLabel;
	public UILabel ItemNeedTribeValueLabel;
	public UILabel ItemNeedLvLabel;
	public UILabel ItemEnchantLvValueLabel;
	public UILabel ItemJaeryunLvValueLabel;
	public UILabel ItemNeedLvValueLabel;

	public UILabel ItemDescMoreInfoLabel;
	public Transform ItemDataListRoot;
	public GameObject ItemDataPreset;

	public UILabel[] BtnsLabel;
	public Transform BtnRoot;

	/// <summary>
	/// Source of the shown item: 0 reads the avatar's equip slot, -1 is a shop item index with no
	/// slot, and any other value reads the inventory slot. Only 0 toggles the character camera and
	/// shows EquipMentingLabel; only 0, 1 or 4 allow the button row.
	/// </summary>
	private int currType;
	private int currItemType;
	private int currItemIndex;
	private int currEquipInfoSlotIndex;
	private int currItemInvenSlotIndex;
	/// <summary>
	/// Equip-info-2 value stored by setTypeBtnAct. A value of 1 routes the third button to the use
	/// action; any other value goes to the equip action, including the -1 that SetActivate resets
	/// it to.
	/// </summary>
	private int currSelectBtnActionType;

	/// <summary>
	/// The seven ability rows built by loadItemDatas. Index i holds the row that was given id i
	/// through ItemInfoSlot.SetData.
	/// </summary>
	private GameObject[] activeAbilities;
	/// <summary>
	/// Enchant level of the slot item, passed to every ItemInfoSlot.ResetData call. It stays 0 for
	/// shop items and for empty slots.
	/// </summary>
	private int currImprove;

	/// <summary>
	/// Hides the panel first, with currType set to -1 so the camera is left alone. It then
	/// allocates the row array once and builds the rows and default labels. This must run before
	/// any call that shows the panel, since reOrganizeItemPreset dereferences activeAbilities.
	/// </summary>
	public void Initialize() {
		SetActivate(false, -1, -1, -1, null);
		if(null == activeAbilities) {
			activeAbilities = new GameObject[7];
		}

		initialize();
	}

	/// <summary>
	/// type 0 reads slotIndex against the equip array; any other type reads itemInvenSlotIndex
	/// against the inventory. Both indices are stored because the equip request later needs the
	/// source inventory slot and the target equip slot. The slot setters run before
	/// reOrganizeItemPreset so that currImprove is already filled when the rows reset.
	/// </summary>
	public void SetActivate(bool isActive, int type, int slotIndex, int itemInvenSlotIndex, UIAtlas currSelectAtlas) {
		currType = type;
		currEquipInfoSlotIndex = slotIndex;
		currItemInvenSlotIndex = itemInvenSlotIndex;
		currSelectBtnActionType = -1;
		currImprove = 0;
		
		// When hiding, only the fields above are reset; the labels keep their last text.
		if(isActive) {		
			if(0 == currType) {
				// getCurrItemIndex returns -1 for a slot outside the array, and that -1 then flows
				// into every data lookup below.
				currItemIndex = getCurrItemIndex(currEquipInfoSlotIndex);
			}
			else {
				currItemIndex = getCurrItemIndex(currItemInvenSlotIndex);
			}
			currItemType		= getCurrItemType();

			if(0 == currType) setSelectItemNameLabel(currEquipInfoSlotIndex);
			else 			  setSelectItemNameLabel(currItemInvenSlotIndex);
			if(0 == currType) setSelectItemGradeLabel(currEquipInfoSlotIndex);
			else 			  setSelectItemGradeLabel(currItemInvenSlotIndex);
			if(0 == currType) setSelectItemNeedTribeLabel(currEquipInfoSlotIndex);
			else 			  setSelectItemNeedTribeLabel(currItemInvenSlotIndex);
			if (0 == currType) setSelectNeedLvLabel(currEquipInfoSlotIndex);
			else 			  setSelectNeedLvLabel(currItemInvenSlotIndex);
			if (0 == currType) setSelectItemEnchantLabel(currEquipInfoSlotIndex);
			else 			  setSelectItemEnchantLabel(currItemInvenSlotIndex);
			if (0 == currType) setSelectJaeryunLabel(currEquipInfoSlotIndex);
			else 			  setSelectJaeryunLabel(currItemInvenSlotIndex);
			if (0 == currType) setSelectItemSpr(currEquipInfoSlotIndex, currSelectAtlas);
			else 			  setSelectItemSpr(currItemInvenSlotIndex, currSelectAtlas);

			if(0 == currType) UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, EquipMentingLabel.gameObject);
			else 			  UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EquipMentingLabel.gameObject);

			// The description and the visibility of every label below depend on currItemType, so
			// it must be assigned before these calls.
			setMoreInfoMationLabel(currItemIndex);

			setBtnEnable(currItemIndex);

			reOrganizeItemPreset();
		}

		setActivate(isActive);
	}
	/// <summary>
	/// Fills the panel from a catalogue item index with no slot behind it. With currType -1,
	/// isVisibleAbility builds a temporary ITEM_FACTOR, the camera is left alone, and setBtnEnable
	/// hides the button row. Enchant and jaeryun have no source here, so their labels are blanked
	/// and currImprove stays 0, while their icons still follow isCheckEquipmentItem.
	/// </summary>
	public void SetShopItemData(bool isActive, int itemIndex, UIAtlas atlas) {
		currType = -1;
		currImprove = 0;
		if(isActive) {		
			currItemIndex		= itemIndex;
			currItemType		= getCurrItemType();
			setShopSelectItemNameLabel(currItemIndex);
			setShopSelectItemGradeLabel(currItemIndex);
			setShopSelectItemNeedTribeLabel(currItemIndex);
			setShopSelectNeedLvLabel(currItemIndex);
			setShopSelectItemSpr(currItemIndex, atlas);
			setMoreInfoMationLabel(currItemIndex);
			if(null != ItemUpgradeIconSpr) {
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemUpgradeIconSpr.gameObject);
			}
			if(null != ItemJaeryunIconSpr) {
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemJaeryunIconSpr.gameObject);
			}
			setItemEnchantLabel(string.Empty);
			setJaeryunLabel(string.Empty);

			setBtnEnable(itemIndex);

			reOrganizeItemPreset();
		}			
		setActivate(isActive);
	}
	/// <summary>
	/// Plays UI sound 3 and shows a fixed red notice; OnClickBtn_2 does the same.
	/// </summary>
	public void OnClickBtn_1() {
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND (3);
		S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 준비중~ 임돠.", Color.red);
	}
	public void OnClickBtn_2() {
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND (3);
		S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 준비중~ 임돠.", Color.red);
	}
	/// <summary>
	/// Ignored while an equipped item is shown (currType 0). Otherwise an action type of 1 takes
	/// the use path and every other value takes the equip path.
	/// </summary>
	public void OnClickBtn_3() {
		if(0 == currType) {
			return;
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND (3);
		if(1 == currSelectBtnActionType) {
			possibleToUseItemAction();
		}
		else {
			possibleToEquipItemAction();
		}	
	}
	/// <summary>
	/// currType is left unchanged here, so closing an equip-slot view turns the character camera
	/// back on.
	/// </summary>
	public void OnClickExit() {
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND (3);
		setActivate(false);
	}

	/// <summary>
	/// SetActivate stores type -1 before hiding, so this path leaves the character camera as it is.
	/// </summary>
	public void Reset()	{
		SetActivate(false, -1, -1, -1, null);
	}

	/// <summary>
	/// Client-side gates run before a use request. A skill book must match the tribe (message 418)
	/// and pass IsPossibleToUseSkillBook (message 335). A stat potion must pass
	/// IsPossibleToUseStatPotion (message 417). The first failed check shows its message and stops.
	/// Other items go straight to the request, which is sent only for a non-negative inventory
	/// slot.
	/// </summary>
	private void possibleToUseItemAction() {
		if(UtilitySetting.IsCurrSelectItemSkillBook(currItemIndex)) {
			if(false == UtilitySetting.IsSkillBookTribeMatch(currItemIndex)) {
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(418), Color.red);
				return;
			}
			if(false == UtilitySetting.IsPossibleToUseSkillBook(currItemIndex)) {
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(335), Color.red);
				return;
			}
		}
		if (UtilitySetting.IsCurrSelectItemIsStatPotion(currItemIndex)) {
			if (!UtilitySetting.IsPossibleToUseStatPotion(currItemIndex)) {
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(417), Color.red);
				return;
			}
		}
		if(0 <= currItemInvenSlotIndex) {
			S02_NETWORK_OBJECT.Instance.T_USE_INVENTORY_ITEM(currItemInvenSlotIndex);		
		}
	}
	private void possibleToEquipItemAction() {
		// The avatar must be idle; otherwise message 391 is shown and no tribe or level check
		// runs.
		if(UtilitySetting.isCheckAnimationIdle()) {
			// The required tribe is equip info 1 minus one, floored at 0, and 0 means any tribe.
			// Equip info 1 or 0 gives 0, which passes for everyone. Equip info 3 gives 2, which
			// passes only when mTribe[0] is 2. A mismatch shows message 390.
			int validation = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(currItemIndex) - 1;			
			if(validation <= 0) {
				validation = 0;
			}
			if(0 == validation || S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == validation) {
				// The avatar level must be at least the item's data level; otherwise message 389
				// is shown and nothing is sent.
				if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(currItemIndex)) {
					// Moves the item from the stored inventory slot into the stored equip slot.
					// Both indices come from the last SetActivate call.
					S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_EQUIP(currItemInvenSlotIndex, currEquipInfoSlotIndex);
				}
				else { //레벨부족.
					S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(389), Color.red);
				}
			}
			else {
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(390), Color.red);
			}			
		}
		else {
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(391), Color.red);
		}
	}

	/// <summary>
	/// Stacks only the visible rows downward, each one DeltaOffset below the last, and sums their
	/// heights in offset. Example: if rows 0, 3 and 6 are visible with DeltaOffset 40, they land at
	/// y 0, -40 and -80, and offset is 120. The loops index activeAbilities by child position, so
	/// the root must hold only the seven rows from loadItemDatas.
	/// </summary>
	private void reOrganizeItemPreset() {
		float offset = 0f;
		float deltaOffset = 0f;
		for (int idx = 0; idx < ItemDataListRoot.childCount; idx++) {
			
			if(isVisibleAbility(idx)) {
				activeAbilities[idx].transform.localPosition = new Vector3(0f, deltaOffset, 0f);
				// ResetData runs before DeltaOffset is read, so the spacing reflects the row's
				// content for this item and enchant level.
				activeAbilities[idx].GetComponent<ItemInfoSlot>().ResetData(idx, currItemIndex, currImprove);
				deltaOffset -= activeAbilities[idx].GetComponent<ItemInfoSlot>().DeltaOffset;
				offset		+= activeAbilities[idx].GetComponent<ItemInfoSlot>().DeltaOffset;	
				
				activeAbilities[idx].SetActive(true);
			}
			else {				
				activeAbilities[idx].SetActive(false);				
			}				
		}		

		// Compares the total height with the w of the parent UIPanel's finalClipRegion, which NGUI
		// uses for the clip height. Colliders on every row turn on only when the content fills or
		// overflows the panel. In the example, 120 against a clip of 100 enables them; against a
		// clip of 150 it disables them.
		if(offset >= ItemDataListRoot.transform.parent.GetComponent<UIPanel>().finalClipRegion.w) {
			for (int idx = 0; idx < ItemDataListRoot.childCount; idx++) {
				activeAbilities[idx].GetComponent<BoxCollider>().enabled = true;
			}
		}
		else {
			for (int idx = 0; idx < ItemDataListRoot.childCount; idx++) {
				activeAbilities[idx].GetComponent<BoxCollider>().enabled = false;
			}
		}
	}
	/// <summary>
	/// Decides which ability rows apply to the current item. Rows 1, 2 and 4 are never shown, row 3
	/// needs mMelt above 0, and row 5 needs type info 2 equal to 2. Rows 0 and 6 test the same
	/// equip-info-2 set with opposite results, so exactly one of them is visible on every call.
	/// </summary>
	private bool isVisibleAbility(int idx, int itemIndex = 0) {
		bool andbool = false;

		ITEM_FACTOR currItem;

		// Shop mode has no slot, so a fresh ITEM_FACTOR carries only the item index; every other
		// field keeps its constructed value.
		if(-1 == currType) {
			currItem = new ITEM_FACTOR();
			currItem.mIndex = currItemIndex;
		}
		else if(0 == currType) {
			currItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex];
		}
		else {
			currItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex];
		}

		switch (idx) {
			case 0:
				int eqtype = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItem.mIndex);
				
				// Row 0 is shown for equip info 2 values 2 to 7 and 9; row 6 below is its
				// complement.
				if(2 == eqtype || 3 == eqtype || 4 == eqtype || 5 == eqtype || 6 == eqtype || 7 == eqtype || 9 == eqtype) { 							
					andbool = true;
				}
				else {
					andbool = false;					
				}				
				break;
			case 1: 
				andbool = false;			
				break;
			case 2: 
				andbool = false;		
				break;
			case 3:
				if(0 >= currItem.mMelt) {
					andbool = false;	
				}
				else {
					andbool = true;	
				}
				break;
			case 4:
				andbool = false;		
				break;
			case 5:
				int typetype = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItem.mIndex);
				
				if(2 == typetype) {					
					andbool = true;					
				}
				else {
					andbool = false;
				}
				break;
			case 6:
				int eqtype2 = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItem.mIndex);
				if(2 == eqtype2 || 3 == eqtype2 || 4 == eqtype2 || 5 == eqtype2 || 6 == eqtype2 || 7 == eqtype2 || 9 == eqtype2) { 			
					andbool = false;
				}
				else {
					andbool = true;
				}
				break;
			default:
				break;				
		}
		return andbool;
	}

	/// <summary>
	/// Creates seven rows from ItemDataPreset under ItemDataListRoot, giving each its row id. The
	/// rows are stacked downward at identity rotation and unit scale, and each is stored in
	/// activeAbilities at the same index. If the preset is missing, nothing is created and the
	/// array stays full of nulls.
	/// </summary>
	private void loadItemDatas() {
		if(null == ItemDataPreset) {
			return;
		}

		float offset = 0f;
		for(int i = 0; i < 7; i++) {
			GameObject go = Instantiate(ItemDataPreset) as GameObject;

			if(null != go) {
				go.GetComponent<ItemInfoSlot>().SetData(i);
				go.transform.parent = ItemDataListRoot;
				go.transform.localPosition = new Vector3(0f, offset, 0f);
				go.transform.localRotation = Quaternion.identity;
				go.transform.localScale = Vector3.one;
				// These starting positions are provisional; reOrganizeItemPreset repositions the
				// rows whenever an item is shown.
				offset -= go.GetComponent<ItemInfoSlot>().DeltaOffset;
				activeAbilities[i] = go;
				go.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Always removes child 0 with DestroyImmediate, which detaches it at once so childCount drops.
	/// A deferred Destroy would leave the count unchanged and the loop would never end.
	/// </summary>
	private void clearItemDatas() {
		if(null == ItemDataListRoot) {
			return;
		}
		while(ItemDataListRoot.childCount > 0) {
			DestroyImmediate(ItemDataListRoot.GetChild(0).gameObject);
		}
	}	

	/// <summary>
	/// Only types 0, 1 and 4 get buttons. They are chosen by the item's equip info 2; every other
	/// type, shop included, hides the whole button root.
	/// </summary>
	private void setBtnEnable(int itemIndex) {
		if(null != BtnRoot) {
			if(0 == currType || 1 == currType || 4 == currType) {
				setTypeBtnAct(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex));	
			}
			else {		
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BtnRoot.gameObject);
			}	
		}
	}
	/// <summary>
	/// Equip info 2 of 1 makes the third button a use button labelled with message 416, unless type
	/// info 2 is 2, in which case no buttons are shown. Any other value shows only the last one or
	/// two children of BtnRoot and restores message 125 on the third label.
	/// </summary>
	private void setTypeBtnAct(int itemEquiTypeInfo) {
		currSelectBtnActionType = itemEquiTypeInfo;
		if(1 == currSelectBtnActionType) {
			if(2 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex)) {
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BtnRoot.gameObject); // elite 스킬관련 
			}
			else {
				if(null != BtnsLabel[2]) UtilitySetting.SET_LABEL(BtnsLabel[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(416), Color.white);
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BtnRoot.gameObject);
			}
		}
		else {
			for(int i = 0; i < BtnRoot.transform.childCount; i++) {
				BtnRoot.transform.GetChild (i).gameObject.SetActive (false);
			}
						
			// viewType is the number of trailing children left visible. For example, with three
			// children and type 1, viewType is 2, and since i must be at least 1, children 1 and 2
			// show.
			int viewType = -1;
			if(0 == currType || 4 == currType) {
				viewType = 1; // 팔기.
			}
			else {
				viewType = 2; // 해제
			}
			for(int i = 0; i < BtnRoot.transform.childCount; i++) {
				if(i >= BtnRoot.transform.childCount - viewType) {
					BtnRoot.transform.GetChild (i).gameObject.SetActive (true);
				}
				else {
					BtnRoot.transform.GetChild (i).gameObject.SetActive (false);
				}
			}

			if(null != BtnsLabel[2]) UtilitySetting.SET_LABEL(BtnsLabel[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(125), Color.white);
				
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BtnRoot.gameObject);
		}		
	}

	/// <summary>
	/// Fills the label from description field 10 of the item data and shows it only for items
	/// isCheckEquipmentItem treats as non-equipment.
	/// </summary>
	private void setMoreInfoMationLabel(int itemIndex) {
		if(null != ItemDescMoreInfoLabel) {			
			UtilitySetting.SET_LABEL(ItemDescMoreInfoLabel, S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_ITEM_DATA(itemIndex, 10), Color.white);
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(!isCheckEquipmentItem(), ItemDescMoreInfoLabel.gameObject);
		}
	}

	/// <summary>
	/// The atlas is assigned before the slot checks. A negative, out-of-range or empty slot (mIndex
	/// 0 or less) therefore swaps the atlas but keeps the previous sprite name.
	/// </summary>
	private void setSelectItemSpr(int slotIndex, UIAtlas currSelectAtlas) {
		if(null == ItemIconSpr) {
			return;
		}
		if(null == currSelectAtlas) {
			return;
		}
		if(slotIndex < 0) {
			return;
		}

		ItemIconSpr.atlas = currSelectAtlas;
		if(0 == currType) {
			// Equip slots are bounded by the array length, while inventory slots are bounded by
			// mInventoryInfoSize; the other slot setters use the same pair.
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex) {
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0) {
				return;
			}
			ItemIconSpr.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex));
		}
		else {
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex) {
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0) {
				return;
			}
			ItemIconSpr.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex));
		}
	}
	/// <summary>
	/// Has no index checks: the item index goes straight to the 2D data lookup.
	/// </summary>
	private void setShopSelectItemSpr(int itemIndex, UIAtlas atlas) {
		if(null == ItemIconSpr) {
			return;
		}
		if(null == atlas) {
			return;
		}

		ItemIconSpr.atlas = atlas;

		ItemIconSpr.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
	}

	/// <summary>
	/// The icon visibility is updated even when the slot is invalid, because it depends only on
	/// currItemType.
	/// </summary>
	private void setSelectJaeryunLabel(int slotIndex) {
		if(null != ItemJaeryunIconSpr) {
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemJaeryunIconSpr.gameObject);
		}

		if(slotIndex < 0) {
			return;
		}
		if(0 == currType) {
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex) {
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0) {
				return;
			}
			// Shows mMelt out of a fixed 25 with group separators; mMelt 7 renders as "7/25".
			setJaeryunLabel(string.Format("{0:n0}/25", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mMelt));
		}
		else {
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex) {
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0) {
				return;
			}
			setJaeryunLabel(string.Format("{0:n0}/25", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mMelt));
		}
	}
	/// <summary>
	/// Draws in dark grey and hides the value for non-equipment items, so currItemType must be set
	/// first.
	/// </summary>
	private void setJaeryunLabel(string message) {
		if(null != ItemJaeryunLvValueLabel) {			
			UtilitySetting.SET_LABEL(ItemJaeryunLvValueLabel, message, new Color(75f/255f, 75f/255f, 75f/255f));
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemJaeryunLvValueLabel.gameObject);
		}
	}

	/// <summary>
	/// Besides the label, this records the slot's mImprove in currImprove for the ability rows. An
	/// invalid or empty slot leaves it at the 0 set by SetActivate.
	/// </summary>
	private void setSelectItemEnchantLabel(int slotIndex) {
		if(null != ItemUpgradeIconSpr) {
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemUpgradeIconSpr.gameObject);
		}

		if(slotIndex < 0) {
			return;
		}
		if(0 == currType) {
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex) {
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0) {
				return;
			}
			// The shown percentage is mImprove times EHANCE_MULTIPLE_VALUE, formatted with n0. A
			// product of 1500 renders as "1,500%" under cultures that use a comma separator.
			setItemEnchantLabel(string.Format("{0:n0}%", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mImprove  * UtilitySetting.EHANCE_MULTIPLE_VALUE));
			currImprove = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mImprove;
		}
		else {
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex) {
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0) {
				return;
			}
			setItemEnchantLabel(string.Format("{0:n0}%", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE));
			currImprove = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mImprove;
		}
	}
	private void setItemEnchantLabel(string message) {
		if(null != ItemEnchantLvValueLabel) {			
			UtilitySetting.SET_LABEL(ItemEnchantLvValueLabel, message, Color.white);
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemEnchantLvValueLabel.gameObject);
		}
	}

	/// <summary>
	/// The caption is always set to message 196. The value is GetObjectLv of the item's data level
	/// followed by GetAvatarLevelDesc of the same level.
	/// </summary>
	private void setSelectNeedLvLabel(int slotIndex) {
		if(null != ItemNeedLvLabel) {
			UtilitySetting.SET_LABEL(ItemNeedLvLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(196), Color.white);
		}

		if(slotIndex < 0) {
			return;
		}
		if(0 == currType) {
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex) {
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0) {
				return;
			}
			setNeedLvLabel(UtilitySetting.GetObjectLv(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex)) + UtilitySetting.GetAvatarLevelDesc(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex)));
		}	
		else {
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex) {
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0) {
				return;
			}
			setNeedLvLabel(UtilitySetting.GetObjectLv(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex)) + UtilitySetting.GetAvatarLevelDesc(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex)));
		}
	}
	private void setShopSelectNeedLvLabel(int itemIndex) {
		if(null != ItemNeedLvLabel) {
			UtilitySetting.SET_LABEL(ItemNeedLvLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(196), Color.white);
		}
		// The shop version concatenates the raw level number instead of GetObjectLv before the
		// level description.
		setNeedLvLabel(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(itemIndex) + UtilitySetting.GetAvatarLevelDesc(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(itemIndex)));
	}

	private void setNeedLvLabel(string message) {
		if(null != ItemNeedLvValueLabel) {
			UtilitySetting.SET_LABEL(ItemNeedLvValueLabel, message, new Color(0, 228f/255f, 253f/255f));
		}
	}

	/// <summary>
	/// The caption is always message 305. The value is looked up only after the same bounds and
	/// empty-slot checks as the other setters.
	/// </summary>
	private void setSelectItemNeedTribeLabel(int slotIndex) {
		if(null != ItemNeedTribeLabel) {
			UtilitySetting.SET_LABEL(ItemNeedTribeLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(305), Color.white);
		}
		
		if(slotIndex < 0) {
			return;
		}
		if(0 == currType) {
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex) {
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0) {
				return;
			}
			setItemTribeInfoLabel(getItemNeedTribeInfo(slotIndex));
		}	
		else {
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex) {
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0) {
				return;
			}
			setItemTribeInfoLabel(getItemNeedTribeInfo(slotIndex));
		}
	}
	private void setShopSelectItemNeedTribeLabel(int itemIndex) {
		if(null != ItemNeedTribeLabel) {
			UtilitySetting.SET_LABEL(ItemNeedTribeLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(305), Color.white);
		}

		// Same mapping as getItemNeedTribeInfo: values 2, 3 and 4 give messages 53, 55 and 57,
		// while 1 and every other value give message 165. Keep both switches and the minus-one
		// rule in possibleToEquipItemAction in step.
		int eqt1 = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(itemIndex);
		string temp = string.Empty;
		switch(eqt1) {
			case 1: 
				temp = S03_DATA_OBJECT.Instance.GET_MESSAGE(165);
				break;
			case 2: 
				temp = S03_DATA_OBJECT.Instance.GET_MESSAGE(53); //  붐파스 스타크
				break;
			case 3: 
				temp = S03_DATA_OBJECT.Instance.GET_MESSAGE(55); // 글루빈
				break;
			case 4: 
				temp = S03_DATA_OBJECT.Instance.GET_MESSAGE(57); // 맥시안
				break;
			default:
				temp = S03_DATA_OBJECT.Instance.GET_MESSAGE(165); // 올어빌리티
				break;
		}
		setItemTribeInfoLabel(temp);
	}
	/// <summary>
	/// Does no bounds check on slotIndex; it relies on setSelectItemNeedTribeLabel having validated
	/// the slot against currType.
	/// </summary>
	private string getItemNeedTribeInfo(int slotIndex) {
		int equitInfo1 = -1;
		if(0 == currType) {
			equitInfo1 = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex);
		}
		else {
			equitInfo1 = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex);
		}
		string temp = string.Empty;
		switch(equitInfo1) {
			case 1: 
				temp = S03_DATA_OBJECT.Instance.GET_MESSAGE(165);
				break;
			case 2: 
				temp = S03_DATA_OBJECT.Instance.GET_MESSAGE(53); //  붐파스 스타크
				break;	
			case 3: 
				temp = S03_DATA_OBJECT.Instance.GET_MESSAGE(55); // 글루빈
				break;
			case 4: 
				temp = S03_DATA_OBJECT.Instance.GET_MESSAGE(57); // 맥시안
				break;
			default:
				temp = S03_DATA_OBJECT.Instance.GET_MESSAGE(165); // 올어빌리티
				break;
		}
		return temp;
	}
	private void setItemTribeInfoLabel(string tribeInfo) {
		if(null != ItemNeedTribeValueLabel) {			
			UtilitySetting.SET_LABEL(ItemNeedTribeValueLabel, tribeInfo, new Color(146f/255f, 208f/255f, 80f/255f));
		}
	}


	/// <summary>
	/// Writes both the grade label and the type label from the slot's item index. A negative,
	/// out-of-range or empty slot leaves both unchanged.
	/// </summary>
	private void setSelectItemGradeLabel(int slotIndex) {
		if(slotIndex < 0) {
			return;
		}
		if(0 == currType) {
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex) {
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0) {
				return;
			}
			setItemGradeTypeLabel(UtilitySetting.GetItemGradeLocalMessage	(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex)
		    							 , UtilitySetting.GetItemGradeColor			(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex));		
			setItemTypeInfoLabel(UtilitySetting.GetItemTypeLocalMessage				(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex));
		}
		else {
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex) {
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0) {
				return;
			}
			setItemGradeTypeLabel(UtilitySetting.GetItemGradeLocalMessage	(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex)
								, UtilitySetting.GetItemGradeColor			(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex));		
			setItemTypeInfoLabel(UtilitySetting.GetItemTypeLocalMessage		(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex));
		}
	}
	private void setShopSelectItemGradeLabel(int itemIndex) {
		setItemGradeTypeLabel(UtilitySetting.GetItemGradeLocalMessage(itemIndex)
			, UtilitySetting.GetItemGradeColor(itemIndex));		
		setItemTypeInfoLabel(UtilitySetting.GetItemTypeLocalMessage(itemIndex));
	}
	/// <summary>
	/// Appends message 304 after the grade text and colours the whole label with the grade colour.
	/// </summary>
	private void setItemGradeTypeLabel(string message, Color col) {
		if(null != ItemGradeInfo) {
			UtilitySetting.SET_LABEL(ItemGradeInfo, message + S03_DATA_OBJECT.Instance.GET_MESSAGE(304) /* 등급 */, col);
		}
	}
	private void setItemTypeInfoLabel(string text) {
		if(null != ItemGradeInfo) {
			UtilitySetting.SET_LABEL(ItemTypeInfo, text, Color.white);
		}
	}

	/// <summary>
	/// Colours the name by GetItemGradeColor of GetItemGrade for the slot item; the shop version
	/// passes the item index directly to GetItemGradeColor.
	/// </summary>
	private void setSelectItemNameLabel(int slotIndex) {
		if(slotIndex < 0) {
			return;
		}
		if(0 == currType) {
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex) {
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0) {
				return;
			}
			setItemNameLabel(S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex), UtilitySetting.GetItemGradeColor(UtilitySetting.GetItemGrade(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex)));
		}
		else {
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex) {
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0) {
				return;
			}
			setItemNameLabel(S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex), UtilitySetting.GetItemGradeColor(UtilitySetting.GetItemGrade(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex)));
		}
	}
	private void setShopSelectItemNameLabel(int itemIndex) {
		if(null != ItemNameLabel) {
			UtilitySetting.SET_LABEL(ItemNameLabel, S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(itemIndex), UtilitySetting.GetItemGradeColor(itemIndex));
		}
	}
	private void setItemNameLabel(string message, Color color) {
		if(null != ItemNameLabel) {
			UtilitySetting.SET_LABEL(ItemNameLabel, message, color);
		}
	}

	private void setEquipMentingLabel() {
		if(null != EquipMentingLabel) {
			UtilitySetting.SET_LABEL(EquipMentingLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(175), Color.red);
		}
	}

	/// <summary>
	/// Resets the action type, builds the rows, then applies fixed captions. The captions may later
	/// be overwritten by setTypeBtnAct.
	/// </summary>
	private void initialize() {
		currSelectBtnActionType = -1;

		loadItemDatas();

		setEquipMentingLabel();

		setDefaultBtnSet();
	}

	/// <summary>
	/// Sets the default captions: button 0 uses message 194, button 1 joins messages 200 and 201
	/// with a slash, and button 2 uses message 125. Each label is skipped if unassigned.
	/// </summary>
	private void setDefaultBtnSet() {
		if (null == BtnsLabel) {
			return;
		}

		if (null != BtnsLabel [0]) {
			UtilitySetting.SET_LABEL (BtnsLabel [0], S03_DATA_OBJECT.Instance.GET_MESSAGE (194), Color.white);
		}
		
		if (null != BtnsLabel [1]) {
			UtilitySetting.SET_LABEL (BtnsLabel [1], string.Format ("{0}/{1}", S03_DATA_OBJECT.Instance.GET_MESSAGE (200), S03_DATA_OBJECT.Instance.GET_MESSAGE (201)), Color.white);
		}
		if (null != BtnsLabel [2]) {
			UtilitySetting.SET_LABEL (BtnsLabel [2], S03_DATA_OBJECT.Instance.GET_MESSAGE (125), Color.white);
		}

	}

	/// <summary>
	/// Returns type info 2 of currItemIndex, so currItemIndex must be assigned first.
	/// </summary>
	private int getCurrItemType() {	
		return S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex);
	}	
	/// <summary>
	/// Returns mIndex at the given slot of the array chosen by currType. Any index outside that
	/// array, including a negative one, yields -1.
	/// </summary>
	private int getCurrItemIndex(int slotIndex) {
		if(0 == currType) {
			for(int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length; i++) {				
				if(i == slotIndex) {				
					return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[i].mIndex;
				}
			}
		}
		else {
			for(int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++) {
				if(i == slotIndex) {				
					return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
				}
			}
		}
		return -1;
	}


	/// <summary>
	/// The character camera is toggled opposite to the panel only when currType is 0. The camera is
	/// left alone if InGameManager has no instance.
	/// </summary>
	private void setActivate(bool isActive) {
		if(0 == currType) {
			if(null != InGameManager.Instance) {
				InGameManager.Instance.CharacterCam.SetActiveCharacterCamera(!isActive);
			}			
		}
		if(null != this.gameObject) {
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);	
		}
	}

	/// <summary>
	/// Type info 2 values 2, 3, 4, 5 and 22 count as non-equipment. These hide the enchant and
	/// jaeryun icons and values and show the long description instead.
	/// </summary>
	private bool isCheckEquipmentItem() {
		if (currItemType == 2 || currItemType == 3 || currItemType == 4 || currItemType == 5 || currItemType == 22) {
			return false;
		} else {
			return true;
		}
	}

	/// <summary>
	/// Does nothing; the public Reset is the method that hides the panel.
	/// </summary>
	private void reset() {
	
	}
}
