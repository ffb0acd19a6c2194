using UnityEngine;

/// <summary>
/// Community options page: whisper, duel, trade, friend, party and guild requests, and the guild
/// flag, in the order of the server's community option entries 0 to 6. Each row shows the value
/// held in the character's mCommunityOptionInfo.
/// </summary>
public class GameOptionSetting : UIObjContents
{
	public UILabel[] OptionBtnLabels;
	public UISprite[] OptionBtnBGSprs;

	/// <summary>
	/// Called when the server has stored value for community option index. The value is already in
	/// mCommunityOptionInfo; it is handed to OptionData the way InGameManager does on zone entry.
	/// </summary>
	public void UpdataOptionData(int index, int value)
	{
		switch (index)
		{
			case 0: OptionData.Instance.OptionSetting.SetEnableWisperRequest(value); break;
			case 1: OptionData.Instance.OptionSetting.SetEnablePvpRequest(value == 1); break;
			case 2: OptionData.Instance.OptionSetting.SetEnableTradeRequest(value == 1); break;
			case 3: OptionData.Instance.OptionSetting.SetEnableJoinFriendRequest(value == 1); break;
			case 4: OptionData.Instance.OptionSetting.SetEnableJoinPartyRequest(value == 1); break;
			case 5: OptionData.Instance.OptionSetting.SetEnableJoinGuildRequest(value == 1); break;
			case 6: OptionData.Instance.OptionSetting.SetEnableGuildFlagVisible(value == 1); break;
			default: break;
		}

		setOptionRow(index, value);
	}

	public override void InitializeContents()
	{
		setOptionRows();

		base.InitializeContents();
	}

	public override void Reset(int type = 0)
	{
		setOptionRows();

		base.Reset();
	}

	private void setOptionRows()
	{
		int[] info = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo;

		if (null == info)
			return;

		for (int i = 0; i < info.Length; i++)
		{
			setOptionRow(i, info[i]);
		}
	}

	/// <summary>
	/// The whisper option is on unless it is 2 (blocked); the others are on only at 1. On and off
	/// look like the rows of DefaultOptionSetting.
	/// </summary>
	private void setOptionRow(int index, int value)
	{
		bool isActive = (0 == index) ? (2 != value) : (1 == value);

		if (null != OptionBtnBGSprs && index >= 0 && index < OptionBtnBGSprs.Length && null != OptionBtnBGSprs[index])
		{
			OptionBtnBGSprs[index].spriteName = isActive ? "UI_BTN_BLUE_H56" : "UI_BTN_RED_H56";
		}

		if (null != OptionBtnLabels && index >= 0 && index < OptionBtnLabels.Length && null != OptionBtnLabels[index])
		{
			UtilitySetting.SET_LABEL(OptionBtnLabels[index], S03_DATA_OBJECT.Instance.GET_MESSAGE(isActive ? (int)E_MESSAGE.MESSAGE_ACTIVE : (int)E_MESSAGE.MESSAGE_CLOSE), Color.white);
		}
	}
}
