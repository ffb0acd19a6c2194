/*
 * Runs a screen where the player picks a target item (equipped, in the inventory, or the avatar's
 * weapon through the sub path) and a material item, then pays silver to send a melt request
 * through T_ITEM_MELT. The selection handlers store indexes, atlases and an ITEM_FACTOR snapshot
 * in fields and draw the icons and labels. Each then calls CheckActiveEnhanceBtn, which shows the
 * button only once a material is chosen. While the component is enabled it listens for broadcast
 * id 17. A result starts a coroutine that plays an animation, hands the stored item to the result
 * panel and redraws from what that returns. It then clears the material choice, so a new material
 * must be picked before the next request.
 */
using UnityEngine;
using System.Collections;

public class UIChar_Melt : MonoBehaviour {
	public UICharacterEnhanceScrollView ScrollView_Material;
	public UIEquipmentInfo_new CurrSelectItemInfo;

	public UISprite BodyIcon;
	public UISprite BodyGeadeEdge;
	public UILabel EquipmentLabel;
	public UILabel ImproveLabel;
	public UILabel NeedLevel;

	public UISprite MaterialIcon;
	public UISprite MaterialGeadeEdge;
	public UILabel MaterialNeedLevel;

	public GameObject EnhanceButton;
	public UILabel EnhanceCostLabel;

	public UIInven_EffectEnhance EnhanceResult;
	public UISprite ResultItemIcon;
	public UISprite WhiteBg;

	int currEquipIconIndex = -1;
	bool currIsEquip;
	/// <summary>
	/// Both material indexes use -1 for "no material chosen". CheckActiveEnhanceBtn reads
	/// currMaterialIndex to decide whether the button appears.
	/// </summary>
	int currMaterialIndex = -1;
	int currMaterialSlotIndex = -1;
	/// <summary>
	/// Set only by CheckActiveEnhanceBtn while a material is selected. It is compared against the
	/// avatar's silver before each request.
	/// </summary>
	int currCost;
	/// <summary>
	/// Snapshot of the target item. Direction_Result passes it to the result panel and replaces it
	/// with the returned value, whose mIndex drives the redraw.
	/// </summary>
	ITEM_FACTOR tempEquipInfo;

	UIAtlas equipIconAtlas;
	UIAtlas materialIconAtlas;

	/// <summary>
	/// Values later sent to T_ITEM_MELT. The equip index is an equipment slot when currIsEquip is
	/// true and an inventory slot otherwise; 12 is used for the sub weapon.
	/// </summary>
	int AvatarInfo_Inven_Equip_Index = -1;
	int AvatarInfo_Inven_Material_Index = -1;

	/// <summary>
	/// Selects the sub weapon drawing and SetActivate path when a result arrives.
	/// </summary>
	bool isSubWeapon;

	public void initialize () {
		if(null != ScrollView_Material) {
			ScrollView_Material.Initialize ();
		}

		if(null != CurrSelectItemInfo) {
			CurrSelectItemInfo.Initialize ();
		}
	}

	/// <summary>
	/// With the default -1, clears every selection field and hides the icons and result panel. Any
	/// other value only forwards to the scroll view, which is how UpdateEnhanceItem and
	/// Direction_Result refresh it without losing the target.
	/// </summary>
	public void Reset(int invenIndex = -1) {
		if(null != ScrollView_Material) {
			ScrollView_Material.Reset (invenIndex);
		}

		if(invenIndex == -1) {
			if(null != CurrSelectItemInfo) {
				CurrSelectItemInfo.Reset ();
			}

			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BodyIcon.gameObject);
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EquipmentLabel.gameObject);
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ImproveLabel.gameObject);

			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MaterialIcon.gameObject);

			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EnhanceResult.gameObject);

			currEquipIconIndex = -1;
			currMaterialIndex = -1;
			currMaterialSlotIndex = -1;
			currIsEquip = false;

			AvatarInfo_Inven_Equip_Index = -1;
			AvatarInfo_Inven_Material_Index = -1;

			isSubWeapon = false;

			// Runs after currMaterialIndex is back to -1, so the button is hidden.
			CheckActiveEnhanceBtn ();
		}
	}

	public void UpdateEnhanceItem() {
		Reset (1);
	}

	public void OnSelectInvenItem(int currSelectItemIndex, int curritemInventoryInfoIndex, UIAtlas atlas, bool isEquip) {
		if(null == CurrSelectItemInfo) {
			return;
		}

		// isEquip picks the source array, mEquipInfo or mInventoryInfo. The same flag later places
		// the index in the third or fourth SetActivate argument and in the first or second
		// T_ITEM_MELT argument.
		if (isEquip) {
			tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo [curritemInventoryInfoIndex];
		} else {
			tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo [curritemInventoryInfoIndex];
		}
		AvatarInfo_Inven_Equip_Index = curritemInventoryInfoIndex;
		// Choosing a regular item leaves sub weapon mode, so results redraw through SetBodyIcon.
		isSubWeapon = false;

		if (isEquip) {
			CurrSelectItemInfo.SetActivate(true, 0, curritemInventoryInfoIndex, -1, atlas);
		} else {
			CurrSelectItemInfo.SetActivate(true, 1, -1, curritemInventoryInfoIndex, atlas);
		}

		currIsEquip = isEquip;
		equipIconAtlas = atlas;

		SetBodyIcon (atlas, currSelectItemIndex, isEquip, curritemInventoryInfoIndex);
		CheckActiveEnhanceBtn ();
	}

	/// <summary>
	/// The sub weapon uses equipment index 12 and the extra SetActivate flag; isSubWeapon stays set
	/// until a full Reset or a regular item is selected, so the result redraw uses the sub weapon path.
	/// </summary>
	public void OnSelectInvenItem_Sub(UIAtlas atlas) {
		if(null == CurrSelectItemInfo) {
			return;
		}

		// Reads the single mWeaponInfo instead of an indexed array. The fixed index 12 below is
		// what OnClickEnchanceBtn sends as the equipment number.
		tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;
		AvatarInfo_Inven_Equip_Index = 12;

		CurrSelectItemInfo.SetActivate(true, 0, 12, -1, atlas, true);

		currIsEquip = true;
		equipIconAtlas = atlas;

		SetBodyIcon_Sub (atlas, tempEquipInfo.mIndex);
		CheckActiveEnhanceBtn ();

		isSubWeapon = true;
	}

	/// <summary>
	/// The slot index highlights the scroll view entry. The inventory slot index is what the server
	/// request receives as its second inventory position.
	/// </summary>
	public void OnSelectInvenItem_Material(int currSelectItemIndex, int currSelectItemSlotIndex, int currSelectItemInveninfoSlotIndex, UIAtlas atlas) {
		if(null != ScrollView_Material) {
			ScrollView_Material.OnCurrSelectItem (currSelectItemSlotIndex);
		}

		if(null != CurrSelectItemInfo) {
			CurrSelectItemInfo.SetActivate(true, 1, currSelectItemSlotIndex, currSelectItemInveninfoSlotIndex, atlas);
			SetMaterialIcon (atlas, currSelectItemIndex);
		}

		currMaterialIndex = currSelectItemIndex;
		currMaterialSlotIndex = currSelectItemSlotIndex;
		AvatarInfo_Inven_Material_Index = currSelectItemInveninfoSlotIndex;

		materialIconAtlas = atlas;

		// A material index of 0 or more makes the button visible with its cost.
		CheckActiveEnhanceBtn ();
	}


	/// <summary>
	/// Reopens the info panel for the stored target, rebuilding the same SetActivate arguments that
	/// OnSelectInvenItem used.
	/// </summary>
	public void OnClickEquipIcon() {
		if (currIsEquip) {
			CurrSelectItemInfo.SetActivate(true, 0, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas);
		} else {
			CurrSelectItemInfo.SetActivate(true, 1, -1, AvatarInfo_Inven_Equip_Index, equipIconAtlas);
		}
	}

	public void OnClickMaterialIcon() {
		// Before any material is picked, both stored indexes are still -1 and are passed as they
		// are.
		CurrSelectItemInfo.SetActivate(true, 1, currMaterialIndex, AvatarInfo_Inven_Material_Index, materialIconAtlas);
		SetMaterialIcon (materialIconAtlas, currMaterialIndex);
	}

	public void OnClickEnchanceBtn() {
		// The request is sent only when the avatar's silver covers currCost. With a cost of 10000,
		// a balance of 9999 shows the message and returns.
		if (currCost > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney) {
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("제련 비용이 부족합니다.", Color.red);
			return;
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND (3);

		// The material always goes in the second inventory position. The target goes either in the
		// equipment-number argument or in the first inventory position, matching where it was
		// selected.
		if (currIsEquip)
		{
			S02_NETWORK_OBJECT.Instance.T_ITEM_MELT(AvatarInfo_Inven_Equip_Index, // 장비번호.
			                                        -1,                    // 인벤토리 1번위치.
			                                        AvatarInfo_Inven_Material_Index,                    // 인벤토리 2번위치.
			                                        -1);                   // 인벤토리 3번위치.
		}
		else
		{
			S02_NETWORK_OBJECT.Instance.T_ITEM_MELT(-1, // 장비번호.
			                                        AvatarInfo_Inven_Equip_Index,                    // 인벤토리 1번위치.
			                                        AvatarInfo_Inven_Material_Index,                    // 인벤토리 2번위치.
			                                        -1);                   // 인벤토리 3번위치.
		}
	}

	public void OnClickExit() {
		// Full reset before deactivating. Deactivation triggers OnDisable, which drops the
		// listeners.
		Reset();
		BroadCastMessenger.Broadcast (BroadCastMessenger.TOP_INFO_UPWARD_EXIT);
		gameObject.SetActive (false);
	}

	void OnEnable() {
		// Registered here and removed in OnDisable, so melt results are handled only while the
		// screen is active.
		BroadCastMessenger<int>.AddListener (17, OnServer_MeltResult);
		BroadCastMessenger.AddListener (BroadCastMessenger.UIENHANCE_CLOSERESET, CloseReseut);
	}

	void OnDisable() {
		BroadCastMessenger<int>.RemoveListener (17, OnServer_MeltResult);
		BroadCastMessenger.RemoveListener (BroadCastMessenger.UIENHANCE_CLOSERESET, CloseReseut);
	}

	/// <summary>
	/// Draws the target from item data. Its improve value is mImprove times EHANCE_MULTIPLE_VALUE,
	/// read from whichever array isEquip selects at curritemInventoryInfoIndex.
	/// </summary>
	void SetBodyIcon(UIAtlas atlas, int itemIndex, bool isEquip, int curritemInventoryInfoIndex) {
		if (null != BodyIcon) {
			if (null == atlas) {
				UtilitySetting.SET_ACTIVE_GAMEOBJECT (false, BodyIcon.gameObject);
			} else {
				BodyIcon.atlas = atlas;
				ResultItemIcon.atlas = atlas;
				UtilitySetting.SET_ACTIVE_GAMEOBJECT (true, BodyIcon.gameObject);
			}
			BodyIcon.GetComponent<UIButton> ().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME (S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA (itemIndex));
			ResultItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME (S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA (itemIndex));
			UtilitySetting.SET_ACTIVE_GAMEOBJECT (true, BodyIcon.gameObject);
		}

		if(null != BodyGeadeEdge) {
			// The grade frame name appends the item's type info. A type info of 3 gives
			// "UI_SLOT_ITEM03".
			BodyGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
		}
		if(null != EquipmentLabel) {
			UtilitySetting.SET_LABEL_FIXCOLOR(EquipmentLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(175));
			UtilitySetting.SET_ACTIVE_GAMEOBJECT (isEquip, EquipmentLabel.gameObject);
		}
		if(null != ImproveLabel) {
			int improve = 0;
			int needLevel = 0;
			if (isEquip) {
				needLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo [curritemInventoryInfoIndex].mIndex);
				improve = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo [curritemInventoryInfoIndex].mImprove*UtilitySetting.EHANCE_MULTIPLE_VALUE;
			} else {
				needLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo [curritemInventoryInfoIndex].mIndex);;
				improve = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo [curritemInventoryInfoIndex].mImprove*UtilitySetting.EHANCE_MULTIPLE_VALUE;
			}

			// An improve of 0 hides the label, exactly 120 shows a red "MAX", and any other value
			// shows the number in white.
			if (improve != 0) {
				if (improve == 120) {
					UtilitySetting.SET_LABEL(ImproveLabel, string.Format("{0}", "MAX"), UnityEngine.Color.red);
				} else {
					UtilitySetting.SET_LABEL(ImproveLabel, string.Format("{0}", improve), UnityEngine.Color.white);
				}
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ImproveLabel.gameObject);
			} else {
				UtilitySetting.SET_ACTIVE_GAMEOBJECT (false, ImproveLabel.gameObject);
			}

			if (null != NeedLevel) {
				UtilitySetting.SET_LABEL_FIXCOLOR (NeedLevel, string.Format ("Lv {0}", needLevel));
				UtilitySetting.SET_ACTIVE_GAMEOBJECT (true, NeedLevel.gameObject);
			}
		}
	}

	/// <summary>
	/// Same drawing as SetBodyIcon, but improve and level come from mWeaponInfo, and the equipment
	/// label is always shown.
	/// </summary>
	void SetBodyIcon_Sub(UIAtlas atlas, int itemIndex) {
		if (null != BodyIcon) {
			if (null == atlas) {
				UtilitySetting.SET_ACTIVE_GAMEOBJECT (false, BodyIcon.gameObject);
			} else {
				BodyIcon.atlas = atlas;
				ResultItemIcon.atlas = atlas;
				UtilitySetting.SET_ACTIVE_GAMEOBJECT (true, BodyIcon.gameObject);
			}
			BodyIcon.GetComponent<UIButton> ().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME (S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA (itemIndex));
			ResultItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME (S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA (itemIndex));
			UtilitySetting.SET_ACTIVE_GAMEOBJECT (true, BodyIcon.gameObject);
		}

		if(null != BodyGeadeEdge) {
			BodyGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
		}
		if(null != EquipmentLabel) {
			UtilitySetting.SET_LABEL_FIXCOLOR(EquipmentLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(175));
			UtilitySetting.SET_ACTIVE_GAMEOBJECT (true, EquipmentLabel.gameObject);
		}
		if(null != ImproveLabel) {
			int improve = 0;
			int needLevel = 0;
			needLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
			improve = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mImprove*UtilitySetting.EHANCE_MULTIPLE_VALUE;

			if (improve != 0) {
				if (improve == 120) {
					UtilitySetting.SET_LABEL(ImproveLabel, string.Format("{0}", "MAX"), UnityEngine.Color.red);
				} else {
					UtilitySetting.SET_LABEL(ImproveLabel, string.Format("{0}", improve), UnityEngine.Color.white);
				}
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ImproveLabel.gameObject);
			} else {
				UtilitySetting.SET_ACTIVE_GAMEOBJECT (false, ImproveLabel.gameObject);
			}

			if (null != NeedLevel) {
				UtilitySetting.SET_LABEL_FIXCOLOR (NeedLevel, string.Format ("Lv {0}", needLevel));
				UtilitySetting.SET_ACTIVE_GAMEOBJECT (true, NeedLevel.gameObject);
			}
		}
	}


	/// <summary>
	/// Draws the material icon, grade frame and required level from the material's item index
	/// alone.
	/// </summary>
	void SetMaterialIcon(UIAtlas atlas, int itemIndex) {
		
		if (null != MaterialIcon) {
			if (null == atlas) {
				UtilitySetting.SET_ACTIVE_GAMEOBJECT (false, MaterialIcon.gameObject);
			} else {
				MaterialIcon.atlas = atlas;
				UtilitySetting.SET_ACTIVE_GAMEOBJECT (true, MaterialIcon.gameObject);
			}
			MaterialIcon.GetComponent<UIButton> ().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME (S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA (itemIndex));
			UtilitySetting.SET_ACTIVE_GAMEOBJECT (true, MaterialIcon.gameObject);
		}

		if(null != MaterialGeadeEdge) {
			MaterialGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
			UtilitySetting.SET_ACTIVE_GAMEOBJECT (true, MaterialGeadeEdge.gameObject);
		}

		if (null != MaterialNeedLevel) {
			UtilitySetting.SET_LABEL_FIXCOLOR (MaterialNeedLevel, string.Format ("Lv {0}", S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(itemIndex)));
			UtilitySetting.SET_ACTIVE_GAMEOBJECT (true, MaterialNeedLevel.gameObject);
		}
	}

	/// <summary>
	/// The cost is a fixed 10000 whenever a material is chosen. The n0 format adds group
	/// separators, for example "10,000" under an English culture. When hidden, currCost keeps its
	/// last value.
	/// </summary>
	void CheckActiveEnhanceBtn() {
		if (currMaterialIndex >= 0) {
			currCost = 10000;
			EnhanceCostLabel.text = string.Format("{0:n0}", currCost);
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, EnhanceButton);
		} else {
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EnhanceButton);
		}
	}

	void OnServer_MeltResult(int result) {
		// Stopping running coroutines first means a second result restarts the presentation
		// instead of running two at once.
		StopAllCoroutines ();
		StartCoroutine (Direction_Result(result));
	}

	IEnumerator Direction_Result(int result) {
		Animation anim = GetComponent<Animation>();
		anim.Stop ();
		anim.Play ("UIEnhanceAnim");
		// Waits the full clip length so the result panel appears only after the animation.
		yield return new WaitForSeconds(anim.GetClip("UIEnhanceAnim").length);

		// A result below 2 is passed as true and 2 or more as false. For example, 1 gives true and
		// 2 gives false.
		tempEquipInfo = EnhanceResult.SetInfo_Melt (result < 2 ? true : false, tempEquipInfo, currIsEquip, AvatarInfo_Inven_Equip_Index, isSubWeapon);

		yield return null;

		// Color32 takes bytes, so an alpha of 1 is 1 out of 255.
		WhiteBg.color = new Color32(248, 249, 231, 1);

		UtilitySetting.SET_ACTIVE_GAMEOBJECT (true, EnhanceResult.gameObject);

		if (isSubWeapon) {
			SetBodyIcon_Sub (equipIconAtlas, tempEquipInfo.mIndex);
		} else {
			SetBodyIcon (equipIconAtlas, tempEquipInfo.mIndex, currIsEquip, AvatarInfo_Inven_Equip_Index);
		}

		// Refreshes only the scroll view while keeping the target selected. A -1 index here would
		// instead clear everything.
		Reset (AvatarInfo_Inven_Equip_Index);

		// Inventory targets do not reopen the info panel; only equipped targets and the sub weapon
		// do.
		if (currIsEquip) {
			if (isSubWeapon) {
				CurrSelectItemInfo.SetActivate(true, 0, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas, true);
			} else {
				CurrSelectItemInfo.SetActivate(true, 0, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas);
			}

		}

		// The material was used by the request, so its display and indexes are cleared. The
		// following CheckActiveEnhanceBtn then hides the button.
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MaterialIcon.gameObject);
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MaterialGeadeEdge.gameObject);
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MaterialNeedLevel.gameObject);

		currMaterialIndex = -1;
		currMaterialSlotIndex = -1;

		AvatarInfo_Inven_Material_Index = -1;
		CheckActiveEnhanceBtn ();
	}

	/// <summary>
	/// Plays the reset animation when the close-reset broadcast arrives and re-evaluates the button
	/// from the current material selection.
	/// </summary>
	void CloseReseut() {
		Animation anim = GetComponent<Animation>();
		anim.Play ("UIEnhanceResetAnim");

		CheckActiveEnhanceBtn ();
	}
}
