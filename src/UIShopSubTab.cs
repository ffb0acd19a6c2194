/*
 * Drives one shop sub tab: it maps a main tab number and a sub tab position to one combined index,
 * shows that tab's localized name, and refills the shop's sorted item list when the tab is chosen.
 * Initialize or DefaultSelectedSubItem must run first, because they store the combined index that
 * OnClickSubMenuTab later reuses. A refill looks up the active UIShop in the play scene and
 * filters its silver shop items by item data from S03_DATA_OBJECT and by the current avatar's
 * tribe. It then resets the scroll view and asks it to redraw.
 */
using UnityEngine;

public class UIShopSubTab : MonoBehaviour {
	/// <summary>
	/// Label that shows the tab name; it may be left unset, because every write to it is skipped
	/// when it is null.
	/// </summary>
	public UILabel SubTabNameLabel;
	/// <summary>
	/// Combined index from getSubTabIndex; for example, main tab 2 with sub tab 1 gives 7. It stays
	/// 0, the first weapon filter, until Initialize or DefaultSelectedSubItem runs.
	/// </summary>
	private int currSubTabIndex;

	/// <summary>
	/// Stores the index and sets the name without touching the item list, then shows the tab.
	/// </summary>
	public void Initialize(int mainTypeState, int index) {
		currSubTabIndex = getSubTabIndex(mainTypeState, index);
		setSubMenuNameLabel(mainTypeState, index);

		setActivate(true);
	}

	/// <summary>
	/// Same setup as Initialize plus an immediate list refill, so the list matches this tab without
	/// a click.
	/// </summary>
	public void DefaultSelectedSubItem(int mainTypeState, int index) {
		currSubTabIndex = getSubTabIndex(mainTypeState, index);

		setSubMenuNameLabel(mainTypeState, index);

		// The refill is skipped when the found object carries no UIShop component.
		UIShop shop = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop").CurrSceneUIObj.GetComponent<UIShop>();
		if(null != shop)
			sortItemLists(currSubTabIndex, shop);

		setActivate(true);
	}


	/// <summary>
	/// Highlights this tab through the shop's sub data before refilling the list; the name label
	/// keeps the text set at initialization.
	/// </summary>
	public void OnClickSubMenuTab() {
		UIShop shop = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop").CurrSceneUIObj.GetComponent<UIShop>();
		if(null != shop) {
			shop.SelectItemSubData.SetActiveSubTabSpr(currSubTabIndex);
			sortItemLists(currSubTabIndex, shop);
		}
	}

	/// <summary>
	/// Hides the tab's GameObject. Unity also calls a MonoBehaviour method with this name in the
	/// editor when the component is added or reset.
	/// </summary>
	public void Reset() {
		setActivate(false);
	}

	/// <summary>
	/// Rebuilds the shop's sort-order list for one combined sub tab index. Silver shop items are
	/// appended in shop order, and the append order is the display order, so separate loops decide
	/// which groups come first.
	/// </summary>
	private void sortItemLists(int currSubTabIdx, UIShop uishop) {
		// Clearing first makes each refill replace the previous tab's list rather than extend it.
		uishop.SelectItemSubData.ScrollView.ClearSortOrderShopItemList();

		// Tribe of the current avatar, read once per refill. In cases 0 to 5, tribes other than 1,
		// 2 and 3 use the tribe 1 filters.
		int avatarTribeType = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];

		// Cases 0 to 2 keep items whose equip info 2 is 9 and whose type info 2 matches the tribe.
		// Cases 3 to 5 use equip info 2 values of 4, 5 and 7, then require equip info 1 to be 2, 3
		// or 4 for tribes 1, 2 and 3.
		switch(currSubTabIdx) {
		case 0: // 창
			for(int i = 0; i < uishop.GetSilverShopItemCnt(); ++i) {
				// Example: with tribe 2, an item needs equip info 2 of 9 and type info 2 of 17 to
				// be listed here.
				if(9 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) continue;

				switch(avatarTribeType) {
				case 1:
					if(13 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				case 2:
					if(17 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				case 3:
					if(19 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				default:
					if(13 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				}
			}
			break;
		// Type info 2 must be 14, 16 or 20 for tribes 1, 2 and 3.
		case 1: // 도끼
			for(int i = 0; i < uishop.GetSilverShopItemCnt(); ++i) {
				if(9 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) continue;

				switch(avatarTribeType) {
				case 1:
					if(14 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				case 2:
					if(16 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				case 3:
					if(20 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				default:
					if(14 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				}
			}
			break;
		// Type info 2 must be 15, 18 or 21 for tribes 1, 2 and 3.
		case 2: // 활
			for(int i = 0; i < uishop.GetSilverShopItemCnt(); ++i) {
				if(9 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) continue;

				switch(avatarTribeType) {
				case 1:
					if(15 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				case 2:
					if(18 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				case 3:
					if(21 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				default:
					if(15 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				}
			}
			break;
		case 3: // 지팡이
			for(int i = 0; i < uishop.GetSilverShopItemCnt(); ++i) {
				// From here to case 5 the tribe check compares equip info 1, not type info 2.
				if(4 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) continue;

				switch(avatarTribeType) {
				case 1:
					if(2 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				case 2:
					if(3 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				case 3:
					if(4 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				default:
					if(2 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				}
			}
			break;
		case 4: // 홀
			for(int i = 0; i < uishop.GetSilverShopItemCnt(); ++i) {
				if(5 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) continue;

				switch(avatarTribeType) {
				case 1:
					if(2 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				case 2:
					if(3 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				case 3:
					if(4 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				default:
					if(2 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				}
			}
			break;
		case 5: // 부적
			for(int i = 0; i < uishop.GetSilverShopItemCnt(); ++i) {
				if(7 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) continue;

				switch(avatarTribeType) {
				case 1:
					if(2 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				case 2:
					if(3 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				case 3:
					if(4 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				default:
					if(2 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex))
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					break;
				}
			}
			break;
		case 6: // 회복포션
			for(int i = 0; i < uishop.GetSilverShopItemCnt(); ++i) {
				// The first pass adds potions of type 1 or 2, so they appear before the types 3
				// and 4 added by the second loop.
				if(1 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) {
					if(1 == S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex) ||
					   2 == S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) {
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					} 
				}
			}
			for(int i = 0; i < uishop.GetSilverShopItemCnt(); ++i) {
				if(1 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) {
					if(3 == S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex) ||
					   4 == S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) {
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					} 
				}
			}
			break;
		case 7: // 성장포션
			// Same filter as the second pass of case 6, so this list equals the tail of that one.
			for(int i = 0; i < uishop.GetSilverShopItemCnt(); ++i) {
				if(1 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) {
					if(3 == S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex) ||
					   4 == S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) {
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					} 
				}
			}
			break;
		case 8: // 가이드포션
			for(int i = 0; i < uishop.GetSilverShopItemCnt(); ++i) {
				if(1 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) {
					// Only potions of type 5 are listed.
					if(5 == S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) {
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					} 
				}
			}
			break;
		case 9: // 전체
			// Repeats both potion passes of case 6; a third pass then appends entries whose shop
			// type is 6.
			for(int i = 0; i < uishop.GetSilverShopItemCnt(); ++i) {
				if(1 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) {
					if(1 == S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex) ||
					   2 == S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) {
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					} 
				}
			}
			for(int i = 0; i < uishop.GetSilverShopItemCnt(); ++i) {
				if(1 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) {
					if(3 == S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex) ||
					   4 == S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(uishop.GetSilverShopItem(i).mItemIndex)) {
						uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
					} 
				}
			}
			for(int i = 0; i < uishop.GetSilverShopItemCnt(); ++i) {
				// The shop type is read from the shop entry itself, with no equip info check.
				if(6 == uishop.GetSilverShopItem(i).mShopType) {
					uishop.SelectItemSubData.ScrollView.AddSortOrderShopItemList(uishop.GetSilverShopItem(i).mItemIndex);
				}
			}
			break;
		// Case 10 and any other index leave the list empty after the clear.
		case 10: // 칭호
			break;
		default:
			break;
		}

		// Position and clip offset return to zero so the new list is not shown at the previous
		// tab's scroll offset.
		uishop.SelectItemSubData.ScrollView.transform.localPosition = new Vector3(0f, 0f, 0f);
		uishop.SelectItemSubData.ScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
		// The refresh runs last, so it sees the finished list and the reset position.
		uishop.SelectItemSubData.ScrollView.SortOrderRefresh();
	}

	// mainTypeState: 상위탭, index: 하위탭 index
	private int getSubTabIndex(int mainTypeState, int index) {
		// Gives each main tab a block of three: main tab 0 maps to 0 to 2, tab 1 to 3 to 5, tab 2
		// to 6 to 8 and tab 3 to 9 and up. For example, main tab 3 with sub tab 0 gives 9, the
		// same index as main tab 2 with sub tab 3. Unknown main tabs pass the sub tab position
		// through unchanged.
		int returnSubTabIndex = -1;

		switch(mainTypeState) {
		case 0: // 제작
			returnSubTabIndex = index;
			break;
		case 1: // 장비
			returnSubTabIndex = index + 3;
			break;
		case 2: // 소모
			returnSubTabIndex = index + 6;
			break;
		case 3: // 칭호
			returnSubTabIndex = index + 9;
			break;
		default:
			returnSubTabIndex = index;
			break;
		}

		return returnSubTabIndex;
	}

	/// <summary>
	/// Picks the name source by main tab. Main tab 3 shows message 398 for any index, and unknown
	/// main tabs use the equip names.
	/// </summary>
	private void setSubMenuNameLabel(int mainTypeState, int index) {
		switch(mainTypeState) {
		case 0: // 제작
			if(null != SubTabNameLabel) SubTabNameLabel.text = getWeaponSubTabName(index);
			break;
		case 1: // 장비
			if(null != SubTabNameLabel) SubTabNameLabel.text = getEquipSubTabName(index);
			break;
		case 2: // 소모
			if(null != SubTabNameLabel) SubTabNameLabel.text = getPotionSubTabName(index);
			break;
		case 3: // 칭호
			if(null != SubTabNameLabel) SubTabNameLabel.text = S03_DATA_OBJECT.Instance.GET_MESSAGE(398);
			break;
		default:
			if(null != SubTabNameLabel) SubTabNameLabel.text = getEquipSubTabName(index);
			break;
		}
	}

	/// <summary>
	/// Dividing by 1 leaves the index unchanged, so each case is the raw sub tab position;
	/// positions outside 0 to 4 set the label to string.Empty.
	/// </summary>
	private string getEquipSubTabName(int index) {
		string str = string.Empty;

		switch(index / 1) {
		case 0: // 이동/마법저항 강화 재료 (0)
			str = S03_DATA_OBJECT.Instance.GET_MESSAGE(131);
			break;
		case 1: // 이동/공격력 강화 재료 (1)
			str = S03_DATA_OBJECT.Instance.GET_MESSAGE(133);
			break;
		case 2: // 스킬/쿨타임 강화 재료 (2)
			str = S03_DATA_OBJECT.Instance.GET_MESSAGE(135);
			break;
		case 3: // 슬롯 추가 재료 (3)
			str = S03_DATA_OBJECT.Instance.GET_MESSAGE(130);
			break;
		case 4: // 부여용 유물석 (4)
			str = S03_DATA_OBJECT.Instance.GET_MESSAGE(174);
			break;
		default:
			break;
		}

		return str;
	}

	/// <summary>
	/// The name depends on both the position and the avatar's tribe, checked as tribe 1, then tribe
	/// 2, then any other tribe. For example, position 1 with tribe 2 gives message 185.
	/// </summary>
	private string getWeaponSubTabName(int index) {
		string str = string.Empty;

		switch(index / 1) {
		case 0: // 창 (0)
			if(1 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]) {
				str = S03_DATA_OBJECT.Instance.GET_MESSAGE(181);
			} else if(2 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]) {
				str = S03_DATA_OBJECT.Instance.GET_MESSAGE(184);
			} else {
				str = S03_DATA_OBJECT.Instance.GET_MESSAGE(187);
			}
			break;
		case 1: // 도끼 (1)
			if(1 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]) {
				str = S03_DATA_OBJECT.Instance.GET_MESSAGE(182);
			} else if(2 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]) {
				str = S03_DATA_OBJECT.Instance.GET_MESSAGE(185);
			} else {
				str = S03_DATA_OBJECT.Instance.GET_MESSAGE(188);
			}
			break;
		case 2: // 활 (2)
			if(1 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]) {
				str = S03_DATA_OBJECT.Instance.GET_MESSAGE(183);
			} else if(2 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]) {
				str = S03_DATA_OBJECT.Instance.GET_MESSAGE(186);
			} else {
				str = S03_DATA_OBJECT.Instance.GET_MESSAGE(189);
			}
			break;
		// Positions past 2 use message 176 for tribe 1 and the position 0 messages for the other
		// tribes.
		default:
			if(1 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]) {
				str = S03_DATA_OBJECT.Instance.GET_MESSAGE(176);
			} else if(2 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]) {
				str = S03_DATA_OBJECT.Instance.GET_MESSAGE(184);
			} else {
				str = S03_DATA_OBJECT.Instance.GET_MESSAGE(187);
			}
			break;
		}

		return str;
	}

	private string getPotionSubTabName(int index) {
		string str = string.Empty;

		// Unlike the equip names, positions outside 0 to 3 fall back to message 102 rather than
		// string.Empty.
		switch(index / 1) {
		case 0: // 회복포션 (0)
			str = S03_DATA_OBJECT.Instance.GET_MESSAGE(303);
			break;
		case 1: // 성장포션 (1)
			str = S03_DATA_OBJECT.Instance.GET_MESSAGE(103);
			break;
		case 2: // 가이드포션 (2)
			str = S03_DATA_OBJECT.Instance.GET_MESSAGE(314);
			break;
		case 3: // 꾸미기 (3)
			str = S03_DATA_OBJECT.Instance.GET_MESSAGE(398);
			break;
		default:
			str = S03_DATA_OBJECT.Instance.GET_MESSAGE(102);
			break;
		}

		return str;
	}


	/// <summary>
	/// Single path for showing or hiding this tab's GameObject, used by Initialize,
	/// DefaultSelectedSubItem and Reset.
	/// </summary>
	private void setActivate(bool isActive) {
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
	}
}
