using UnityEngine;

/// <summary>
/// Community options page: whisper, duel, trade, friend, party and guild requests, and the guild
/// flag, in the order of the server's community option entries 0 to 6.
/// </summary>
public class GameOptionSetting : UIObjContents
{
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
	}
}
