/*
 * Answers questions about the current avatar for a Unity/NGUI game and builds UI resource names.
 * CURR_AVATAR_INDEX turns a saved PlayerPrefs slot into an index into
 * S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO. Almost every avatar helper reads and writes that one
 * record's inventory, skills, hotkeys, tribe and weapon, and GetCharLv instead takes a slot index
 * from its caller. Item and skill queries go through S03_DATA_OBJECT.Instance, which turns table
 * values into message text, grade colors and equipment slot numbers. The methods keep no state of
 * their own between calls and read the singletons afresh each time; the rest of the class is
 * shared limits, constants and enums.
 */
using System.Text;
using UnityEngine;

public static class UtilitySetting
{
	/// <summary>
	/// The slot saved under "mAVATAR_SLOT" is 1-based, so one is subtracted to get an array index.
	/// A missing key reads as 0 and becomes -1, which the clamp turns into 0; a saved 3 gives index
	/// 2. Only the lower bound is clamped, so callers rely on the saved slot lying within
	/// mG_AVATAR_INFO.
	/// </summary>
	public static int CURR_AVATAR_INDEX
	{
		get
		{
			int num = PlayerPrefs.GetInt("mAVATAR_SLOT") - 1;
			if (num < 0)
			{
				num = 0;
			}
			return num;
		}
	}

	/// <summary>
	/// Joins the enum member's name and "/&lt;prefabsName&gt;Panel": (TITLE, "Login") gives
	/// "TITLE/LoginPanel". The joined text is passed to AppendFormat as a format string with no
	/// arguments, so a brace in prefabsName would throw a FormatException.
	/// </summary>
	public static string GetUIPath(UtilitySetting.E_SCENE_TYPE type, string prefabsName)
	{
		StringBuilder stringBuilder = new StringBuilder();
		// ToString on an enum gives the member name, for example "PLAY", and that name becomes the
		// first path segment.
		stringBuilder.AppendFormat(type.ToString(), new object[0]);
		stringBuilder.AppendFormat(string.Format("/{0}Panel", prefabsName), new object[0]);
		if (string.IsNullOrEmpty(stringBuilder.ToString()))
		{
			Debug.LogError("!!!!! UtilitySetting - GetSceneUIPath() - Not Find PrefabsName Error : " + prefabsName.ToString());
			return string.Empty;
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Does the same as the enum overload but takes any scene name. sceneName is also used as a
	/// format string, so it must not contain braces either.
	/// </summary>
	public static string GetUIPath(string sceneName, string prefabsName)
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.AppendFormat(sceneName, new object[0]);
		stringBuilder.AppendFormat(string.Format("/{0}Panel", prefabsName), new object[0]);
		if (string.IsNullOrEmpty(stringBuilder.ToString()))
		{
			Debug.LogError("!!!!! UtilitySetting - GetSceneUIPath() - Not Find PrefabsName Error : " + prefabsName.ToString());
			return string.Empty;
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// A null label is ignored without any log. Otherwise the text and the color are both
	/// overwritten.
	/// </summary>
	public static void SET_LABEL(UILabel label, string text, Color32 color)
	{
		if (null != label)
		{
			label.text = text;
			label.color = color;
		}
	}

	/// <summary>
	/// Changes only the text, so the label keeps whatever color its prefab or an earlier call gave
	/// it.
	/// </summary>
	public static void SET_LABEL_FIXCOLOR(UILabel label, string text)
	{
		if (null != label)
		{
			label.text = text;
		}
	}

	/// <summary>
	/// The flag comes before the component here, unlike SET_LABEL. Nothing is written when the
	/// collider is null or already in the requested state.
	/// </summary>
	public static void SET_ENABLE_BOXCOLLIDER(bool isActive, BoxCollider coll)
	{
		if (null != coll)
		{
			if (coll.enabled == isActive)
			{
				return;
			}
			coll.enabled = isActive;
		}
	}

	/// <summary>
	/// Compares activeSelf, the object's own flag, and not activeInHierarchy. A child that is set
	/// active under an inactive parent therefore counts as already active and is left alone.
	/// </summary>
	public static void SET_ACTIVE_GAMEOBJECT(bool isactive, GameObject go)
	{
		if (null != go)
		{
			if (go.activeSelf == isactive)
			{
				return;
			}
			go.SetActive(isactive);
		}
	}

	/// <summary>
	/// Pads the index to five digits: 42 gives "002_00042.IMG". Indexes above 99999 print all their
	/// digits, and -42 gives "002_-00042.IMG".
	/// </summary>
	public static string GET_ITEM_2DSPR_NAME(int sprIndex)
	{
		string result = string.Empty;
		result = string.Format("002_{0:D5}.IMG", sprIndex);
		return result;
	}

	/// <summary>
	/// Follows the same naming scheme as GET_ITEM_2DSPR_NAME but with the prefix 003; 7 gives
	/// "003_00007.IMG".
	/// </summary>
	public static string GET_SKILL_2DSPR_NAME(int sprIndex)
	{
		string result = string.Empty;
		result = string.Format("003_{0:D5}.IMG", sprIndex);
		return result;
	}

	/// <summary>
	/// The result depends only on the current avatar's first tribe entry and its weapon;
	/// skillDatasIndex does not take part.
	/// </summary>
	public static int FindCurrCharacterSkillTribeCondition(int type, int skillDatasIndex)
	{
		int result = -1;
		// When type is 0 the result depends on the tribe alone: tribe 1, 2 or 3 gives 2, 3 or 4,
		// and any other tribe gives 2, the same as tribe 1.
		if (type == 0)
		{
			switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
			{
			case 1:
				result = 2;
				break;
			case 2:
				result = 3;
				break;
			case 3:
				result = 4;
				break;
			default:
				result = 2;
				break;
			}
		}
		else
		{
			// Any nonzero type combines tribe and weapon. The value stays -1 only for tribe 2 with
			// a weapon other than 1, 2 or 3.
			int num = -1;
			switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
			{
			case 1:
				// Tribe 1 maps weapons to consecutive values: weapon 2 gives 3.
				num = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon + 1;
				break;
			case 2:
				// Tribe 2 does not follow weapon order. Weapon 1 gives 6, weapon 2 gives 5 and
				// weapon 3 gives 7.
				if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon == 1)
				{
					num = 6;
				}
				else if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon == 2)
				{
					num = 5;
				}
				else if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon == 3)
				{
					num = 7;
				}
				break;
			case 3:
				// Tribe 3 offsets by 7, so weapon 1 gives 8 and weapon 3 gives 10.
				num = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon + 7;
				break;
			default:
				// An unrecognised tribe uses the tribe 1 rule.
				num = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon + 1;
				break;
			}
			result = num;
		}
		return result;
	}

	/// <summary>
	/// Adds the mDuplication counts of every used slot that holds itemIndex, so stacks of 999 and 5
	/// give 1004. The result is 0 when the item is absent. Because empty slots hold index 0, an
	/// itemIndex of 0 or less never matches.
	/// </summary>
	public static int GetMAXAmountPotionItem(int itemIndex)
	{
		int result = 0;
		// Only slots below mInventoryInfoSize are counted. This assumes that size does not exceed
		// the mInventoryInfo array length.
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize; i++)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex > 0)
			{
				if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == itemIndex)
				{
					result += S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the item table's type info 1 value, which GetItemGradeColor and
	/// GetShopItemGradeColor_New switch on as a grade of 1 to 4.
	/// </summary>
	public static int GetItemGrade(int itemIndex)
	{
		return S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex);
	}

	/// <summary>
	/// Grades 1 to 4 select messages 176 to 179 in order. Any other grade falls back to 176, the
	/// same text as grade 1.
	/// </summary>
	public static string GetItemGradeLocalMessage(int itemIndex)
	{
		string result = string.Empty;
		switch (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex))
		{
		case 1:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(176);
			break;
		case 2:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(177);
			break;
		case 3:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(178);
			break;
		case 4:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(179);
			break;
		default:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(176);
			break;
		}
		return result;
	}

	/// <summary>
	/// Selects a message number from the item's type info 2. Types 2 and 3 share message 191. Types
	/// 1 to 5 use 190 to 193, while 6 to 22 use the irregular numbers below. An unknown type falls
	/// back to 181, the same text as type 13.
	/// </summary>
	public static string GetItemTypeLocalMessage(int itemIndex)
	{
		string result = string.Empty;
		switch (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex))
		{
		case 1:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(190);
			break;
		case 2:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(191);
			break;
		case 3:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(191);
			break;
		case 4:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(192);
			break;
		case 5:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(193);
			break;
		case 6:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(139);
			break;
		case 7:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(132);
			break;
		case 8:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(130);
			break;
		case 9:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(131);
			break;
		case 10:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(133);
			break;
		case 11:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(137);
			break;
		case 12:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(135);
			break;
		case 13:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(181);
			break;
		case 14:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(182);
			break;
		case 15:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(183);
			break;
		case 16:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(185);
			break;
		case 17:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(184);
			break;
		case 18:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(186);
			break;
		case 19:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(187);
			break;
		case 20:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(188);
			break;
		case 21:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(189);
			break;
		case 22:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(129);
			break;
		default:
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(181);
			break;
		}
		return result;
	}

	/// <summary>
	/// Returns equip info 2, the value that IsContainInventoryInfo compares with 1. It is not the
	/// type info 2 that GetItemTypeLocalMessage and GetItemEquipmentSlotIndex use.
	/// </summary>
	public static int GetItemType(int itemIndex)
	{
		return S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex);
	}

	/// <summary>
	/// A skill counts as an attack unless it matches one of the current tribe's special skills or a
	/// table check flags it. Any index that matches nothing, including an unknown one, returns
	/// true.
	/// </summary>
	public static bool IsCurrSkillTypeAttack(int skillIDX)
	{
		// The data object is asked, in turn, for the tribe's recovery, run, jump, damage and
		// tribe-wide buff skill numbers. Each is compared with skillIDX, and a match makes the
		// skill a non-attack.
		int recoverySkillIndex = S03_DATA_OBJECT.Instance.GetRecoverySkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);
		if (recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX)
		{
			return false;
		}
		recoverySkillIndex = S03_DATA_OBJECT.Instance.GetRunSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);
		if (recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX)
		{
			return false;
		}
		recoverySkillIndex = S03_DATA_OBJECT.Instance.GetJumpSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);
		if (recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX)
		{
			return false;
		}
		recoverySkillIndex = S03_DATA_OBJECT.Instance.GetDamageSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);
		if (recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX)
		{
			return false;
		}
		recoverySkillIndex = S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);
		if (recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX)
		{
			return false;
		}
		// The weapon buff lookup is the only one keyed by both tribe and the current weapon.
		recoverySkillIndex = S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon);
		if (recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX)
		{
			return false;
		}
		if (recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX)
		{
			return false;
		}
		if (recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX || recoverySkillIndex == skillIDX)
		{
			return false;
		}
		// Party skills and common buffs are recognised by the skill number alone. These checks
		// report a match as 1.
		if (S03_DATA_OBJECT.Instance.CheckPartySkillIndex(skillIDX) == 1)
		{
			return false;
		}
		if (S03_DATA_OBJECT.Instance.CheckCommonBuffSkillIndex(skillIDX) == 1)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Sets the text and color through SET_LABEL, where the Color is converted implicitly to
	/// Color32, then shows or hides the label's GameObject.
	/// </summary>
	public static void SetSkillOptionData(UILabel label, string message, bool isActive, Color col)
	{
		if (null != label)
		{
			UtilitySetting.SET_LABEL(label, message, col);
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, label.gameObject);
		}
	}

	/// <summary>
	/// Passes the label's own current color back to SET_LABEL, so only the text and visibility
	/// change.
	/// </summary>
	public static void SetSkillOptionData_FixColor(UILabel label, string message, bool isActive, Color col)
	{
		if (null != label)
		{
			UtilitySetting.SET_LABEL(label, message, label.color);
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, label.gameObject);
		}
	}

	/// <summary>
	/// A rectangular array's Length counts every element, so Length / 2 is the row count when each
	/// row holds two values. Column 0 holds the skill number and column 1 its level. The first
	/// matching row's level is returned, and -1 means the skill is not listed, so a stored level of
	/// 0 stays distinct from "absent".
	/// </summary>
	public static int GetCurrSkillLv(int skillIndex)
	{
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2; i++)
		{
			if (skillIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])
			{
				return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 1];
			}
		}
		return -1;
	}

	/// <summary>
	/// Runs the same row scan as GetCurrSkillLv but only reports whether the skill number is
	/// present.
	/// </summary>
	public static bool IsContainNetSkillInfo(int skillIndex)
	{
		bool result = false;
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2; i++)
		{
			if (skillIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// The hotkey array holds one block of four entries per weapon: weapon 1 uses entries 0 to 3,
	/// weapon 2 uses 4 to 7 and weapon 3 uses 8 to 11. With any other weapon number nothing is
	/// searched and the result is false.
	/// </summary>
	public static bool IsContainHotkeySkillInfo(int skillIndex)
	{
		bool result = false;
		int mWeapon = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon;
		if (mWeapon != 1)
		{
			if (mWeapon != 2)
			{
				if (mWeapon == 3)
				{
					for (int i = 8; i <= 11; i++)
					{
						if (skillIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[i])
						{
							result = true;
							break;
						}
					}
				}
			}
			else
			{
				for (int j = 4; j <= 7; j++)
				{
					if (skillIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[j])
					{
						result = true;
						break;
					}
				}
			}
		}
		else
		{
			for (int k = 0; k <= 3; k++)
			{
				if (skillIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[k])
				{
					result = true;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Each tribe blocks its own three skill numbers: tribe 1 blocks 1 to 3, tribe 2 blocks 20 to
	/// 22 and tribe 3 blocks 39 to 41.
	/// </summary>
	public static bool IsPossibleToReservationHotSKill(int skillIndex)
	{
		bool result = true;
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == 1)
		{
			if (skillIndex == 1 || skillIndex == 2 || skillIndex == 3)
			{
				result = false;
			}
		}
		else if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == 2)
		{
			if (skillIndex == 20 || skillIndex == 21 || skillIndex == 22)
			{
				result = false;
			}
		}
		else if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == 3 && (skillIndex == 39 || skillIndex == 40 || skillIndex == 41))
		{
			result = false;
		}
		// These checks run whatever the tribe, so skills 1 to 3 are refused for every avatar. For
		// example, tribe 2 with skill 2 gives false, while tribe 1 with skill 21 gives true.
		if (skillIndex == 1)
		{
			result = false;
		}
		if (skillIndex == 2)
		{
			result = false;
		}
		if (skillIndex == 3)
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Returns a fraction of the level, not a percent: 300 experience against a requirement of 1200
	/// gives 0.25. A requirement of 0 makes the float division give Infinity, or NaN when the
	/// experience is also 0.
	/// </summary>
	public static float GetCurrLevelUpExperiencePercent()
	{
		float num = (float)S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperience * 1f;
		float num2 = (float)S03_DATA_OBJECT.Instance.GET_LEVEL_UP_EXPERIENCE_WITH_LEVEL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel) * 1f;
		return num / num2;
	}

	/// <summary>
	/// Clears every field of one slot and zeroes each socket entry. mIndex 0 is what the empty-slot
	/// scans and GetOccupiedInventorySize treat as free. The slot index is used unchecked, so it
	/// must lie within mInventoryInfo.
	/// </summary>
	public static void ForceToEmptyItem(int itemInfoSlotIndex)
	{
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mDuplication = 0;
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mIndex = 0;
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mExperience = 0;
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mImprove = 0;
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mMelt = 0;
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mSocketNumber = 0;
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mSocketInfo.Length; i++)
		{
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mSocketInfo[i] = 0;
		}
	}

	/// <summary>
	/// Only items whose equip info 2 is 1 can match, so equipment pieces are never found here even
	/// when held. The scan stops at the first match.
	/// </summary>
	public static bool IsContainInventoryInfo(int itemIndex)
	{
		bool result = false;
		int num = -1;
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
		{
			// Limits the scan to slots below both the array length and mInventoryInfoSize.
			if (i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
			{
				if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex) == 1 && itemIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex)
				{
					num = i;
					result = true;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Uses the same match rule as IsContainInventoryInfo but returns the first matching slot
	/// number, or -1.
	/// </summary>
	public static int GetInventoryInfoSlotIndex(int itemIndex)
	{
		int result = -1;
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
		{
			if (i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
			{
				if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex) == 1 && itemIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex)
				{
					result = i;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the first slot below mInventoryInfoSize whose mIndex is 0, or -1 when every used
	/// slot is taken.
	/// </summary>
	public static int GetEmptyInventoryIndex(int itemIndex)
	{
		int result = -1;
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
		{
			if (i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
			{
				if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 0)
				{
					result = i;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Walks the slots in order and takes the first one that either already holds itemIndex with
	/// room for _amount or is empty. The order matters: an empty slot 0 wins over a matching stack
	/// in slot 1. A stack of 995 with _amount 5 reaches 1000, which exceeds
	/// LIMIT_ITEM_MAX_DUPLICATION_AMOUNT, so the search moves on.
	/// </summary>
	public static int GetEmptyInventoryIndex_ConsumeItem(int itemIndex, int _amount)
	{
		int result = -1;
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
		{
			if (i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
			{
				if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == itemIndex)
				{
					if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication + _amount <= UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT)
					{
						result = i;
						break;
					}
				}
				else if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 0)
				{
					result = i;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Tests only the first entry of InGameManager.Instance.Players. Of the listed action numbers,
	/// 2, 3, 100, 101 and 103 equal the MOTION_COMBAT_SLOT_RUN_ORG, _RUN_WAIT, _RUN_CHI, _RUN_KAR
	/// and _RUN_RI_DING constants below.
	/// </summary>
	public static bool isCheckAnimationIdle()
	{
		bool result = false;
		int[] array = new int[]
		{
			2,
			3,
			4,
			5,
			100,
			101,
			103
		};
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i] == InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mIndex)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Turns type info 2 into an equipment slot number, and any type not listed gives -1. Types 13
	/// to 21 all share slot 5, MAIN_WEAPON in EQUIPMENT_SLOT_INFOS, and type 22 gives slot 0.
	/// </summary>
	public static int GetItemEquipmentSlotIndex(int itemIndex)
	{
		int result = -1;
		switch (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex))
		{
		case 7:
			result = 3;
			break;
		case 8:
			result = 1;
			break;
		case 9:
			result = 2;
			break;
		case 10:
			result = 4;
			break;
		case 11:
			result = 8;
			break;
		case 12:
			result = 6;
			break;
		case 13:
		case 14:
		case 15:
		case 16:
		case 17:
		case 18:
		case 19:
		case 20:
		case 21:
			result = 5;
			break;
		case 22:
			result = 0;
			break;
		}
		return result;
	}

	/// <summary>
	/// Levels up to 112 get message 198 and any higher level gets 404, so 112 gives 198 and 113
	/// gives 404. The threshold of 112 matches the one in GetCharLv and GetObjectLv.
	/// </summary>
	public static string GetAvatarLevelDesc(int lv)
	{
		string result = string.Empty;
		if (lv - 112 <= 0)
		{
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(198);
		}
		else if (lv - 112 > 0)
		{
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(404);
		}
		else if (lv - 145 > 0)
		{
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(405);
		}
		else
		{
			result = S03_DATA_OBJECT.Instance.GET_MESSAGE(406);
		}
		return result;
	}

	/// <summary>
	/// Grades 1 to 3 use Unity's named colors, and unknown grades get white like grade 1.
	/// </summary>
	public static Color GetItemGradeColor(int itemIndex)
	{
		int itemGrade = UtilitySetting.GetItemGrade(itemIndex);
		Color result = default(Color);
		switch (itemGrade)
		{
		case 1:
			result = Color.white;
			break;
		case 2:
			result = Color.magenta;
			break;
		case 3:
			result = Color.yellow;
			break;
		case 4:
			// default(Color) has every channel at 0, so grade 4 sets all four channels itself,
			// including alpha 1. Without that the color would be fully transparent.
			result.r = 0.6901961f;
			result.g = 0.63529414f;
			result.b = 0.78039217f;
			result.a = 1f;
			break;
		default:
			result = Color.white;
			break;
		}
		return result;
	}

	/// <summary>
	/// Has a side effect as well as a return value. The optional smoke sprite is first shown, then
	/// hidden for grades 1 and 2 and left shown for grade 3, grade 4 and unknown grades. A null
	/// sprite only skips the visibility changes.
	/// </summary>
	public static Color32 GetShopItemGradeColor_New(int itemIndex, UISprite sp_smoke)
	{
		int itemGrade = UtilitySetting.GetItemGrade(itemIndex);
		Color white = Color.white;
		if (sp_smoke != null)
		{
			sp_smoke.gameObject.SetActive(true);
		}
		switch (itemGrade)
		{
		case 1:
			if (sp_smoke != null)
			{
				sp_smoke.gameObject.SetActive(false);
			}
			white = new Color32(116, 116, 116, 255);
			break;
		case 2:
			if (sp_smoke != null)
			{
				sp_smoke.gameObject.SetActive(false);
			}
			white = new Color32(75, 181, 0, 255);
			break;
		case 3:
			white = new Color32(181, 121, 0, 255);
			break;
		case 4:
			white = new Color32(227, 0, 197, 255);
			if (sp_smoke != null)
			{
				sp_smoke.gameObject.SetActive(true);
			}
			break;
		default:
			white = Color.white;
			break;
		}
		return white;
	}

	/// <summary>
	/// Counts every slot of the whole array with a positive index. Unlike the scans above, it is
	/// not limited by mInventoryInfoSize.
	/// </summary>
	public static int GetOccupiedInventorySize()
	{
		int num = 0;
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex > 0)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// The listed zone numbers return false and every other value returns true, including 0 and
	/// negative numbers. For example, 12 gives false, 13 gives true and 22 gives false.
	/// </summary>
	public static bool CurrentMapIsDungeon(int zoneNumber)
	{
		bool result = true;
		int[] array = new int[]
		{
			1,
			2,
			3,
			4,
			5,
			6,
			7,
			8,
			9,
			10,
			11,
			12,
			22,
			23,
			24,
			25
		};
		for (int i = 0; i < array.Length; i++)
		{
			if (zoneNumber == array[i])
			{
				result = false;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// True only for the four item indexes in the array; no table lookup is made.
	/// </summary>
	public static bool IsCurrSelectItemIsStatPotion(int itemIndex)
	{
		bool result = false;
		int[] array = new int[]
		{
			1017,
			1018,
			1092,
			1093
		};
		for (int i = 0; i < array.Length; i++)
		{
			if (itemIndex == array[i])
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Each of items 506 to 509 checks its own counter: life, mana, wisdom or strength. The counter
	/// must be strictly below LIMIT_MAX_STAT_POTIONITEM_VALUE, so 99 allows use and 100 does not.
	/// Any other item index gives false.
	/// </summary>
	public static bool IsPossibleToUseStatPotion(int itemIndex)
	{
		bool result = false;
		if (itemIndex == 506)
		{
			if (UtilitySetting.LIMIT_MAX_STAT_POTIONITEM_VALUE > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLifePotion)
			{
				result = true;
			}
		}
		else if (itemIndex == 507)
		{
			if (UtilitySetting.LIMIT_MAX_STAT_POTIONITEM_VALUE > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mManaPotion)
			{
				result = true;
			}
		}
		else if (itemIndex == 508)
		{
			if (UtilitySetting.LIMIT_MAX_STAT_POTIONITEM_VALUE > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdomPotion)
			{
				result = true;
			}
		}
		else if (itemIndex == 509 && UtilitySetting.LIMIT_MAX_STAT_POTIONITEM_VALUE > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrengthPotion)
		{
			result = true;
		}
		return result;
	}

	public static bool IsCurrSelectItemSkillBook(int itemIndex)
	{
		bool result = false;
		// A type info 2 value of 5 is the only one accepted as a skill book.
		if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) == 5)
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Equip info 1 of 1 is accepted for every tribe. Each tribe also accepts one more value: tribe
	/// 1 accepts 2, tribe 2 accepts 3 and tribe 3 accepts 4. An unknown tribe is treated like tribe
	/// 1.
	/// </summary>
	public static bool IsSkillBookTribeMatch(int itemIndex)
	{
		bool result = false;
		int num = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(itemIndex);
		switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
		{
		case 1:
			if (num == 1 || num == 2)
			{
				result = true;
			}
			break;
		case 2:
			if (num == 1 || num == 3)
			{
				result = true;
			}
			break;
		case 3:
			if (num == 1 || num == 4)
			{
				result = true;
			}
			break;
		default:
			if (num == 1 || num == 2)
			{
				result = true;
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// An item whose skill number is 0 is refused. Otherwise the avatar's skill points must reach
	/// the skill's learning cost, and equality is enough: cost 3 with 3 points gives true. Tribe
	/// matching is a separate check in IsSkillBookTribeMatch.
	/// </summary>
	public static bool IsPossibleToUseSkillBook(int itemIndex)
	{
		bool result = false;
		if (S03_DATA_OBJECT.Instance.GET_SKILLNUMBER_WITH_ITEM_DATA(itemIndex) == 0)
		{
			result = false;
		}
		else
		{
			int num = S03_DATA_OBJECT.Instance.GET_NEED_LEARN_POINT_WITH_SKILL_DATA(S03_DATA_OBJECT.Instance.GET_SKILLNUMBER_WITH_ITEM_DATA(itemIndex));
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint >= num)
			{
				result = true;
			}
		}
		return result;
	}

	public static string GetMystic3dDataPath(int pet3DIndex, int modelIndex)
	{
		// {0} appears twice, so the pet index fills both the folder and the file name: (7, 2)
		// gives "09_PET/P_007/P_007_G_002".
		return string.Format("09_PET/P_{0:D3}/P_{0:D3}_G_{1:D3}", pet3DIndex, modelIndex);
	}

	/// <summary>
	/// Splits the value into bands of 25: 0 to 24 gives 1, 25 to 49 gives 2, 50 to 74 gives 3 and
	/// 75 to 99 gives 4. Both 100 or more and negative values fall through to 5.
	/// </summary>
	public static int GetMysticModelName(int petExpreience)
	{
		int result = -1;
		if (0 <= petExpreience && petExpreience < 25)
		{
			result = 1;
		}
		else if (25 <= petExpreience && petExpreience < 50)
		{
			result = 2;
		}
		else if (50 <= petExpreience && petExpreience < 75)
		{
			result = 3;
		}
		else if (75 <= petExpreience && petExpreience < 100)
		{
			result = 4;
		}
		else
		{
			result = 5;
		}
		return result;
	}

	/// <summary>
	/// The argument is used as a world position. It is projected to the viewport by the camera that
	/// renders layer 0, then back into world space by the camera that renders layer 8, so a UI
	/// element can be placed over the 3D point. The viewport z, a distance from the first camera,
	/// is reused as the distance from the second.
	/// </summary>
	public static Vector3 Get2DUIPos(Vector3 objectLocalPos)
	{
		Camera camera = NGUITools.FindCameraForLayer(0);
		Camera camera2 = NGUITools.FindCameraForLayer(8);
		Vector3 position = camera.WorldToViewportPoint(objectLocalPos);
		Vector3 result = camera2.ViewportToWorldPoint(position);
		return result;
	}

	/// <summary>
	/// Reads the slot passed in rather than CURR_AVATAR_INDEX. Levels above 112 have 112
	/// subtracted, so 130 gives 18, while 112 itself is returned unchanged.
	/// </summary>
	public static int GetCharLv(int currSelectSlotIndex)
	{
		int num = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currSelectSlotIndex].mLevel;
		if (num > 112)
		{
			num -= 112;
		}
		return num;
	}

	/// <summary>
	/// Applies the same rule as GetCharLv to a bare level: 113 gives 1 and 50 stays 50.
	/// </summary>
	public static int GetObjectLv(int lv)
	{
		if (lv > 112)
		{
			lv -= 112;
		}
		return lv;
	}

	public static float GLOBAL_DELTA_T = 1f;

	public static int RECOMMAND_SERVER_USER_CNT = 1000;

	public static int PLUS_STAT_LIMIT_POINT = 5;

	public static int LIMIT_FRIENDS_LIST = 30;

	public static int LIMIT_PARTY_LIST = 5;

	public static int LIMIT_CHANNEL_DEVIDE_CONST = 5;

	/// <summary>
	/// 2,000,000,000 is below int.MaxValue of 2,147,483,647, so the limit itself fits in an int.
	/// </summary>
	public static int LIMIT_SILVER_AMOUNT = 2000000000;

	public static int MAX_MONSTER_UIINFO_RENDER_CNT = 10;

	public static int MAX_CHAT_LENGTH = 50;

	/// <summary>
	/// The per-slot stack cap used by GetEmptyInventoryIndex_ConsumeItem. It is a static field and
	/// not a const, so it can be changed at run time.
	/// </summary>
	public static int LIMIT_ITEM_MAX_DUPLICATION_AMOUNT = 999;

	public static int LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT = 1;

	/// <summary>
	/// The cap that each stat potion counter must stay below for IsPossibleToUseStatPotion to allow
	/// use.
	/// </summary>
	public static int LIMIT_MAX_STAT_POTIONITEM_VALUE = 100;

	public static int MAX_BATTLE_HUD_CNT = 100;

	public static float MAX_PICKING_MENU_LIMIT_DISTANCE = 10f;

	public static int EHANCE_MULTIPLE_VALUE = 3;

	public static float MAX_DISTANCE_SHOW_ENABLE_REACH = 15f;

	public static bool IsNetWorkSocketNull;

	public static bool IS_RELEASE_VER;

	public enum E_PLAYSCENE_STATE
	{
		NONE,
		PLAY,
		RESUME,
		MAX
	}

	public enum E_SCENE_TYPE
	{
		/// <summary>
		/// GetUIPath uses these member names as folder names, so renaming a member changes the
		/// built path.
		/// </summary>
		NONE,
		CI,
		PATCH,
		TITLE,
		PLAY,
		MAX
	}

	public enum E_TITLESCENE_UI_TYPE
	{
		NONE,
		BG,
		LOGIN,
		TITLE,
		CHAR_SELECT,
		CHAR_CREATE,
		COMMON,
		MAX
	}

	public enum eMainMenu_TYPE
	{
		eNONE,
		eCharacter,
		eInven,
		eSkill,
		eFriends,
		eParty,
		eRanking,
		eGuild,
		eShop,
		eMarket,
		eSystemOption,
		eQuestList,
		eMiniMap,
		eTradeInven,
		_MAX
	}

	// Action numbers (G_ACTION_INFO.mIndex) and target sorts used by PlayerActor.9, as the literals of PlayerActor.3/.8/.10.
	public const int MOTION_COMBAT_SLOT_RUN_ORG = 2;
	public const int MOTION_COMBAT_SLOT_RUN_WAIT = 3;
	public const int MOTION_COMBAT_SLOT_DEAD2 = 9;
	public const int MOTION_COMBAT_SLOT_ATTACK = 16;
	public const int MOTION_COMBAT_SLOT_ATTACK_FIRST = 17;
	public const int MOTION_COMBAT_SLOT_ATTACK_SECOND = 18;
	public const int MOTION_COMBAT_SLOT_ATTACK_GUARD = 20;
	public const int MOTION_COMBAT_SLOT_ATTACK_GUARD_FIRST = 21;
	public const int MOTION_COMBAT_SLOT_ATTACK_GUARD_SECOND = 22;
	public const int MOTION_COMBAT_SLOT_ATTACK_HAMMER = 24;
	public const int MOTION_COMBAT_SLOT_ATTACK_HAMMER_FIRST = 25;
	public const int MOTION_COMBAT_SLOT_ATTACK_HAMMER_SECOND = 26;
	public const int MOTION_COMBAT_SLOT_ATTACK_CRITICAL = 32;
	public const int MOTION_COMBAT_SLOT_NEXT = 39;
	public const int MOTION_COMBAT_SLOT_RUN_CHI = 100;
	public const int MOTION_COMBAT_SLOT_RUN_KAR = 101;
	public const int MOTION_COMBAT_SLOT_RUN_RI_DING = 103;
	public const int MOTION_COMBAT_SLOT_RUN = 104;
	public const int MOTION_COMBAT_SLOT_ATTACK_CRITICAL_MENTAL = 106;
	public const int WEAPON_TYPE_SWORD = 1;
	public const int WEAPON_TYPE_SHIELD = 2;
	public const int PLAYER_INFO_INDEX = 1;
	public const int MONSTER_INFO_INDEX = 2;
	public const int ENEMY_INFO_INDEX = 3;
	public const int ITEM_INFO_INDEX = 4;
	public const int PLAYER_RECORD_COUNT = 300;
	public const int MONSTER_RECORD_COUNT = 100;
	public const int ENEMY_RECORD_COUNT = 300;
	public const int ITEM_RECORD_COUNT = 100;
	public const int ITEM_OWNER_TYPE_NONE = 0;
	public const int ITEM_OWNER_TYPE_PERSON = 1;
	public const int ITEM_OWNER_TYPE_PARTY = 2;
	public const float INGAME_ITEM_HIT_DISTANCE = 1.0f;
	// Indexes into mAutoHuntInfo and the DO_SKILL arguments of the critical skill, as in PlayerActor.8.
	public const int AUTO_HUNTING_SD_SKILL_INDEX = 1;
	public const int AUTO_HUNTING_GD_SKILL_INDEX = 3;
	public const int AUTO_HUNTING_HM_SKILL_INDEX = 5;
	public const int AUTO_HUNTING_CO_SKILL_INDEX = 7;
	public const int ATTACK_SKILL_TAB = 2;
	public const int ATTACK_SKILL_RUNE_LEVEL_RANGE = 1;
	// Value of mQuestInfo[QUEST_MAX_RECEPT_INDEX] for the shop-NPC quest (PlayerActor.8 uses 5).
	public const int QUEST_PURPOSE_STEP_SHOP_NPC_MOVE = 5;
	// Auto recovery ratio in percent; the scrollbars stop at 0.1 and 0.9.
	public const int FIX_MIN_LIFE_AUTO_RECOVERY_RATIO = 10;
	public const int FIX_MAX_LIFE_AUTO_RECOVERY_RATIO = 90;
	// Shop sub tab selected first: the first of the potion tab's and of the other tab's (SUB_TAB_SHOP_INDEX).
	public const int MAX_SHOP_RECV_FIRST_INDEX_GROUP_WITH_POTION = 6;
	public const int MAX_SHOP_RECV_FIRST_INDEX_GROUP_WITH_CUSTOM = 9;
	public const int MIN_ZERO = 0;
	// GET_MESSAGE numbers.
	public const int TEXT_MAX_MESSAGE_053 = 53;
	public const int TEXT_MAX_MESSAGE_055 = 55;
	public const int TEXT_MAX_MESSAGE_057 = 57;
	public const int TEXT_MAX_MESSAGE_121 = 121;
	public const int TEXT_MAX_MESSAGE_134 = 134;
	public const int TEXT_MAX_MESSAGE_165 = 165;
	public const int TEXT_MAX_MESSAGE_303 = 303;
	public const int TEXT_MAX_MESSAGE_398 = 398;

	public enum E_STRING_INDEX
	{
		/// <summary>
		/// Each value equals the number in its member name.
		/// </summary>
		DESC_INDEX_102 = 102,
		DESC_INDEX_103 = 103,
		DESC_INDEX_196 = 196,
		DESC_INDEX_306 = 306,
		DESC_INDEX_307 = 307,
		DESC_INDEX_308 = 308,
		DESC_INDEX_309 = 309,
		DESC_INDEX_313 = 313,
		DESC_INDEX_372 = 372,
		DESC_INDEX_379 = 379,
		DESC_INDEX_403 = 403
	}

	// UISkillItem_New shows 337 and 338 in the same places.
	public enum MESSAGE
	{
		NEED_LEARN_SKILL = 337,
		ATTACK_TYPE_ONLY_REGIST = 338
	}

	// UI sounds E_nnn; 3 is the button click.
	public enum CLIP_UI
	{
		UI2_BASIC_BUTTON_CLICK = 3
	}

	public enum E_EFFECT_SOUNDR_CLIP_NUM
	{
		C_SELECT = 3
	}

	public enum E_UI_EFFECT_SOUND_INDEX
	{
		UI_EFFECT_SOUND_CLICK_BASIC = 3
	}

	public enum E_UI_EFFECT_TYPE
	{
		CLICK_3 = 3
	}

	public static class E_UI_EFFECT_SOUND_TYPE
	{
		public const int UI_NORMAL_CLICK = 3;
	}

	// BroadCastMessenger id.
	public static class E_BROADCAST_MESSAGE_TYPE
	{
		public const int SET_ACTIVE_UISKILL_QUICKSLOT_MANAGER_FALSE = 29;
	}

	// Mode of UIInven_Calculater.SetActivate; 4 is the shop purchase.
	public enum ACTIVE_POPUP_TYPE
	{
		BUY_SHOP_ITEM = 4
	}

	// Chat type on the wire (UIInGameChat sends 1 notice, 2 all, 3 whisper, 4 party, 5 guild).
	public enum E_CHATTING_TYPE
	{
		NORMAL = 0,
		NOTI = 1,
		ALL = 2,
		WISPER = 3,
		PARTY = 4,
		GUILD = 5,
		SHOUT = 6,
		SUPER_USER = 7
	}

	// R_CREATE_AVATAR_OK result.
	public enum E_CREATE_OR_DEL_AVATAR_TYPE
	{
		/// <summary>
		/// Members take 0 to 4 in declaration order, so inserting or reordering members changes the
		/// numbers compared with the result.
		/// </summary>
		CREATE_OK,
		CREATE_ERROR_EXIST,
		CREATE_ERROR_DATA,
		CREATE_ERROR_DUP_NAME,
		CREATE_ERROR_NOT_ID_TABLE
	}

	public enum E_CREATE_STEP
	{
		STEP0,
		STEP1,
		STEP2,
		STEP3
	}

	// 0-based gender index of the creation screen (sent plus one).
	public enum E_ChacaterGender_Type
	{
		Man
	}

	// ITEM_INFO equip info 1: 1 any tribe, tribe n is n + 1.
	public enum E_NEED_TRIBE_TYPE
	{
		E_NEED_TRIBE_ALL = 1,
		E_NEED_TRIBE_SWORDSMAN = 2,
		E_NEED_TRIBE_ARCHER = 3,
		E_NEED_TRIBE_MAGICIAN = 4
	}

	// ITEM_INFO equip info 2 (as GlobalEnumList.E_ITEM_EQUIP_TYPE); 1 is a stackable item.
	public enum ITEM_EQUIP_INFO
	{
		/// <summary>
		/// The value that IsContainInventoryInfo and GetInventoryInfoSlotIndex require. The enum
		/// has no member for 8.
		/// </summary>
		IS_NOT_EQUIP = 1,
		IS_EQUIP_NECKLE = 2,
		IS_EQUIP_UPPERBODY = 3,
		IS_EQUIP_LOWERBODY = 4,
		IS_EQUIP_HEAD = 5,
		IS_EQUIP_RING = 6,
		IS_EQUIP_BRACELET = 7,
		IS_EQUIP_WEAPONE = 9
	}

	// ITEM_INFO type info 2: 2 potion, 3 special item.
	public enum ITEM_TYPE_INFO
	{
		/// <summary>
		/// GetItemTypeLocalMessage shows the same message, 191, for both of these values.
		/// </summary>
		USE = 2,
		SIDEQUEST = 3
	}

	public enum ITEM_GRADE
	{
		TYPE_00
	}

	// Equipment slot (index into mEquipInfo; 12 is mWeaponInfo, the second weapon).
	public enum EQUIPMENT_SLOT_INFOS
	{
		HEAD = 1,
		CHEST = 2,
		ACCESSORIES = 3,
		HANDS = 4,
		/// <summary>
		/// GetItemEquipmentSlotIndex sends every item of type info 13 to 21 to this slot.
		/// </summary>
		MAIN_WEAPON = 5,
		LEGS = 6,
		SPECIAL = 7,
		WRISTS = 8,
		SUB_WEAPON = 12
	}

	// Shop sub tabs (UIShopSubTab.getSubTabIndex): weapons 0 to 2, equipment from 3, potions from 6, others 9.
	public enum SUB_TAB_SHOP_INDEX
	{
		EQUIPMENT_HEAD = 3,
		USE_1 = 6,
		ETC_1 = 9
	}

	// The equipment menu's first sub tab (SUB_TAB_SHOP_INDEX.EQUIPMENT_HEAD).
	public enum EQUIPMENTPOSITION
	{
		EQUIPMENTPOSITION_LEFTHAND = 3
	}

	// Main shop tab of the first list, the potion tab.
	public enum E_SMITHY_TEMP_TYPE
	{
		E_TEMP_TYPE_CUSTOM = 2
	}

	public enum E_SMITHY_SELL_TYPE
	{
		E_SELL_OK
	}

	public enum E_SKILL_OP
	{
		/// <summary>
		/// Members take 0, 1 and 2 in declaration order.
		/// </summary>
		ATTACK_STATUS,
		ACTION_TIME,
		SKILL_AREA_RANGE
	}

	// Index into UIOption.uiObjContents (UIOption.UIOptionContentsType).
	public enum E_UI_OPTION_MENU
	{
		AUTO_HUNTING_SETTING = 2
	}

	public enum E_UI_RESET_TYPE
	{
		UI_RESET
	}

	public enum E_UI_TRADE_SLOT_STATE
	{
		/// <summary>
		/// Registration is 0 and unregistration is 1, by declaration order.
		/// </summary>
		STATE_REGISTRATION,
		STATE_UNREGISTRATION
	}

	// Slot type of UIInvenItem.SetItemData (the material lists pass 5, 7 and 9).
	public enum UI_INVEN_TYPE
	{
		UI_INVEN_TYPE_CHARACTER = 0,
		UI_INVEN_TYPE_INVEN_PACKUP = 1,
		UI_INVEN_TYPE_INVEN_REGISTRATION = 2,
		UI_INVEN_TYPE_INVEN_TRADE = 3,
		INVEN_ENHANCE_MATERIAL_ITEM = 5,
		INVEN_UPWARD_MATERIAL_ITEM = 7,
		INVEN_MELT_MATERIAL_ITEM = 9,
		UI_INVEN_TYPE_TRADE_INVEN_PACKUP = 10
	}

	// Second index of mSkillInfo.
	public enum eSKILL_INFO
	{
		_CODE
	}
}
