using UnityEngine;

/// <summary>
/// Auto-hunt options page. It owns the skill picker that changes the character's mAutoHuntInfo
/// entries through the server.
/// </summary>
public class AutoHuntingOptionSetting : UIObjContents
{
	public UIOptionSkillList UiOptionSkillList;

	/// <summary>
	/// Asks the server to store value in auto-hunt entry index; the reply calls UpdataOptionData.
	/// </summary>
	public void SendNetworkOptionChangeData(int index, int value)
	{
		S02_NETWORK_OBJECT.Instance.T_SET_AUTO_HUNT_INFO(index, value);
	}

	/// <summary>
	/// Called when the server has stored value in auto-hunt entry index. The value is already in
	/// mAutoHuntInfo; it is handed to OptionData with the entry layout InGameManager uses on zone
	/// entry: each weapon has a one-target and a multi-target skill entry (weapon 1: 0 and 1,
	/// weapon 2: 2 and 3, others: 4 and 5), then 6 attack plane, 7 multi-target condition and 8 to
	/// 11 the looting conditions 0 to 3.
	/// </summary>
	public void UpdataOptionData(int index, int value)
	{
		int weapon = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon;
		int firstSkillEntry = (1 == weapon) ? 0 : ((2 == weapon) ? 2 : 4);

		if (index == firstSkillEntry)
		{
			OptionData.Instance.OptionSetting.SetOneTargetSkillIndex(value);
		}
		else if (index == firstSkillEntry + 1)
		{
			OptionData.Instance.OptionSetting.SetMultiTargetSkillIndex(value);
		}
		else if (6 == index)
		{
			OptionData.Instance.OptionSetting.SetAttackPlaneIdx(value);
		}
		else if (7 == index)
		{
			OptionData.Instance.OptionSetting.SetMultiTargetSkillActiveConditionIndex(value);
		}
		else if (8 <= index && 11 >= index)
		{
			OptionData.Instance.OptionSetting.SetItemLootingConditionIndex(index - 8, value);
		}
	}

	public override void InitializeContents()
	{
		if (null != UiOptionSkillList)
		{
			UiOptionSkillList.Initialize();
		}

		base.InitializeContents();
	}
}
