using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Skill tab of the character panel (contents 2). It lists every skill of the skill table that the
/// character's race and weapon can have, learned or not, in its child UISkillScrollView, and holds
/// the quick-slot panel that binds a skill to a hotkey.
/// </summary>
public class UISkill : UIObjContents
{
	public UISkillScrollView ScrollView;
	public UIQuickSlotManager QuickSlotManager;

	private List<int> skillDataList = new List<int>();

	/// <summary>
	/// The skill number shown in list row itemIndex, or -1 outside the list.
	/// </summary>
	public int GetSkillDataIndex(int itemIndex)
	{
		if (itemIndex < 0 || itemIndex >= skillDataList.Count)
			return -1;

		return skillDataList[itemIndex];
	}

	/// <summary>
	/// Redraws the rows after the character's skills changed (a skill learned or raised).
	/// </summary>
	public void UpdateSkillInfoList()
	{
		if (null != ScrollView)
		{
			ScrollView.Reset();
		}

		if (null != QuickSlotManager)
		{
			QuickSlotManager.Reset();
		}
	}

	public override void InitializeContents()
	{
		if (null != QuickSlotManager)
		{
			QuickSlotManager.Initialize();
			QuickSlotManager.SetActiveSkillQuickSlot(false);
		}

		base.InitializeContents();
	}

	/// <summary>
	/// Rebuilds the list for the current weapon and closes the quick-slot panel.
	/// </summary>
	public override void Reset(int type = 0)
	{
		resetSkillDataList();

		if (null != ScrollView)
		{
			ScrollView.Initialize(0, skillDataList.Count);
		}

		if (null != QuickSlotManager)
		{
			QuickSlotManager.Reset();
			QuickSlotManager.SetActiveSkillQuickSlot(false);
		}

		base.Reset();
	}

	/// <summary>
	/// Rows of UISkillItem_New broadcast their clicks; they are taken only while the tab is shown.
	/// </summary>
	private void OnEnable()
	{
		BroadCastMessenger<int, int>.AddListener((int)BroadCastEventList.EVENT_SELECT_SKILL_OPTION, onSelectSkill);
		BroadCastMessenger<int, int>.AddListener((int)BroadCastEventList.EVENT_REGIST_SKILL_OPTION, onRegistSkill);
	}

	private void OnDisable()
	{
		BroadCastMessenger<int, int>.RemoveListener((int)BroadCastEventList.EVENT_SELECT_SKILL_OPTION, onSelectSkill);
		BroadCastMessenger<int, int>.RemoveListener((int)BroadCastEventList.EVENT_REGIST_SKILL_OPTION, onRegistSkill);
	}

	private void onSelectSkill(int skillIndex, int itemIndex)
	{
		if (null != ScrollView)
		{
			ScrollView.OnCurrSelectItem(itemIndex);
		}
	}

	/// <summary>
	/// Opens the quick-slot panel with the skill waiting to be bound; a slot click sends it.
	/// </summary>
	private void onRegistSkill(int skillIndex, int itemIndex)
	{
		if (null != QuickSlotManager)
		{
			QuickSlotManager.SetRegistrationCurrSkill(skillIndex);
		}
	}

	/// <summary>
	/// Same race and weapon rule as UIWeaponSkillList: tribe info 1 is for everyone, any other value
	/// must match the character's race and weapon.
	/// </summary>
	private void resetSkillDataList()
	{
		skillDataList.Clear();

		int tribeCondition = UtilitySetting.FindCurrCharacterSkillTribeCondition(1, 0);

		for (int skillIndex = 1; skillIndex <= 0x012C; skillIndex++)
		{
			if (0 >= S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(skillIndex))
				continue;

			int tribe = S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(skillIndex);

			if (1 != tribe && tribeCondition != tribe)
				continue;

			skillDataList.Add(skillIndex);
		}
	}
}
