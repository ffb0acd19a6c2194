/*
 * Panel listing the attack skills the current avatar can put in an auto-hunting skill slot.
 * Initialize builds an unfiltered list of skills whose first type info is 2 and sizes the scroll
 * view from it. Choosing a slot rebuilds the list filtered for that slot and reinitializes the
 * view with the new count. The view asks GetSkillDataIndex for each row, so the list must be
 * rebuilt first. Registering rejects a skill already in the slot with message 339 and otherwise
 * forwards slot and skill to the auto-hunting option page.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIOptionSkillList : MonoBehaviour
{
	public UIOptionSkillScrollView ScrollView;
	public UILabel skillChangeListLabel;

	private List<int> attackSkillList;
	/// <summary>
	/// -1 means no slot is selected. SetRegistrationCurrSkill uses this as an array index, so a
	/// slot must be chosen before registering.
	/// </summary>
	private int currSelectAutoHuntingSkillSlotIndex;

	/// <summary>
	/// Awake 시 UI ScrollView 초기화 합니다.
	/// </summary>
	public void Initialize()
	{
		this.initialize();

		this.setActivate(false);
	}

	/// <summary>
	/// 자동사냥 스킬 예약 - 스킬 목록
	/// </summary>
	public void SetChangeOptionAutoHungingReservationSlill(int _skillSlot, bool _isActivate)
	{
		this.currSelectAutoHuntingSkillSlotIndex = _skillSlot;

		resortAttackSkillLists(this.currSelectAutoHuntingSkillSlotIndex);

		if (null != this.ScrollView)
		{
			this.ScrollView.Initialize(this.currSelectAutoHuntingSkillSlotIndex, this.attackSkillList.Count);
			this.ScrollView.Reset();
		}
		this.setActivate(_isActivate);
	}

	/// <summary>
	/// 스킬 정보 확인 - 스킬 목록
	/// </summary>
	public void SetSkillInfo(int _currSelectSkillIndex, int _currSelectItemIndex) 
	{
		// Skill indexes of 0 or below leave the highlight unchanged.
		if (_currSelectSkillIndex <= 0)	
		{
			return;
		}

		// 스크롤 뷰 선택한 아이템 표시 변경
		if (null != this.ScrollView)
		{
			this.ScrollView.OnCurrSelectItem(_currSelectItemIndex);
		}
	}

	public void SetActivate(bool _isActivate)
	{
		this.setActivate(_isActivate);
	}

	public int GetSkillDataIndex(int _currSkillIndex)
	{
		// Out-of-range rows return -1 instead of throwing. With 3 listed skills, rows 0 to 2 map
		// to skills and row 3 gives -1.
		if (_currSkillIndex < 0)	return -1;
		if (_currSkillIndex >= this.attackSkillList.Count)	return -1;

		return this.attackSkillList[_currSkillIndex];
	}

	public void SetRegistrationCurrSkill(int _skillIndex)
	{
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[this.currSelectAutoHuntingSkillSlotIndex] == _skillIndex)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(339), Color.red);
			return;
		}

		var currAutoHontingScript = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption").CurrSceneUIObj.GetComponent<UIOption>();

		if (null != currAutoHontingScript)
		{
			// The option panel's third content object holds AutoHuntingOptionSetting, which
			// performs the network send.
			currAutoHontingScript.uiObjContents[2].GetComponent<AutoHuntingOptionSetting>().SendNetworkOptionChangeData
			(
				this.currSelectAutoHuntingSkillSlotIndex,
				_skillIndex
			);
		}
	}

	public void OnClickClose()
	{
		this.currSelectAutoHuntingSkillSlotIndex = -1;

		var currAutoHontingScript = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption").CurrSceneUIObj.GetComponent<UIOption>();

		if (null != currAutoHontingScript)
		{
			currAutoHontingScript.uiObjContents[2].GetComponent<AutoHuntingOptionSetting>().Reset(0);
		}

		if (null != this.ScrollView)
		{
			this.ScrollView.Reset();
		}

		this.setActivate(false);
	}

	/// <summary>
	/// 초기화를 진행합니다.
	/// </summary>
	public void Reset()
	{
		this.currSelectAutoHuntingSkillSlotIndex = -1;

		if (null != this.ScrollView)
		{
			this.ScrollView.Reset();
		}

		this.setActivate(false);
	}

	private void initialize()
	{
		this.currSelectAutoHuntingSkillSlotIndex = -1;

		// Created once and cleared in place afterwards; resortAttackSkillLists adds without
		// creating it, so Initialize must run before a slot is chosen.
		if(this.attackSkillList == null)
		{
			this.attackSkillList = new List<int>();
		}

		this.setSkillChangeListLabel();

		this.sortAttackSkillList();

		if (null != this.ScrollView)
		{
			this.ScrollView.Initialize(0, this.attackSkillList.Count);
		}
	}

	/// <summary>
	/// 스킬 목록 가지로 해서 스크롤뷰로 보여줍니다.
	/// 주스킬일떈 공격,어둠만 출력 보조스킬은 보조스킬만 출력
	/// </summary>
	private void resortAttackSkillLists(int _selectAutoHuntingSkillSlotIndex)
	{
		if (this.attackSkillList != null)
		{
			this.attackSkillList.Clear();
		}

		var avatarInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];

		// mSkillInfo has two columns, so Length / 2 is its row count; a 10 by 2 array gives 10
		// rows, with the skill index in column 0.
		for (int i = 0; i < avatarInfo.mSkillInfo.Length / 2; i++)
		{
			int skillIndex = avatarInfo.mSkillInfo[i, 0];

			if (skillIndex <= 0)
			{
				continue;
			}

			if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(skillIndex) != 2)
			{
				continue;
			}

			int tribeType = S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(skillIndex);

			// Tribe type 1 passes for any character; any other tribe must equal the character's
			// tribe condition for row i.
			if (tribeType != 1 && UtilitySetting.FindCurrCharacterSkillTribeCondition(1, i) != tribeType)
			{
				continue;
			}

			int skillType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_SKILL_DATA(skillIndex);

			// Slot 0 accepts skill types 2 and 3; every other slot accepts types 4 and 5.
			// Duplicates are dropped below.
			bool isMatch = (_selectAutoHuntingSkillSlotIndex == 0)
				? (skillType == 2 || skillType == 3)
				: (skillType == 4 || skillType == 5);

			if (isMatch && !this.attackSkillList.Contains(skillIndex))
			{
				this.attackSkillList.Add(skillIndex);
			}
		}
	}

	/// <summary>
	/// 스킬 목록에 추가
	/// </summary>
	private void sortAttackSkillList()
	{
		if (this.attackSkillList != null)
		{
			this.attackSkillList.Clear();
		}

		var avatarInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];

		for (int i = 0; i < avatarInfo.mSkillInfo.Length / 2; i++)
		{
			int skillIndex = avatarInfo.mSkillInfo[i, 0];

			if (skillIndex <= 0)
			{
				continue;
			}

			if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(skillIndex) == 2 && !this.attackSkillList.Contains(skillIndex))
			{
				this.attackSkillList.Add(skillIndex);
			}
		}
	}

	private void setSkillChangeListLabel()
	{
		if (null != this.skillChangeListLabel)
		{
			UtilitySetting.SET_LABEL(this.skillChangeListLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(340), Color.white);
		}
	}

	private void setActivate(bool _isActivate)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(_isActivate, this.gameObject);
	}

};
