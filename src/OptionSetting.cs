/// <summary>
/// The player's options. The display and sound options are the player's own and are kept in
/// PlayerPrefs by OptionData; the community and auto-hunt options are copies of what the server
/// holds for the character, filled in on each zone entry.
/// </summary>
public class OptionSetting
{
	/// <summary>
	/// The display and sound defaults equal the fallback values OptionData.loadOptionSettingData
	/// passes to PlayerPrefs, so keys never saved leave these values unchanged.
	/// </summary>
	private bool enableShadow = true;
	private bool enableEffect = true;
	private int enableEnviromentEffect = 2;
	private bool enableEffectSound = true;
	private bool enableBgmSound = true;
	private bool enablePush = true;

	/// <summary>
	/// Community fields start at 0 or false until GameOptionSetting.UpdataOptionData or zone entry
	/// fills them. Only the whisper option keeps the server's raw int; each of the others becomes
	/// true only for a server value of exactly 1.
	/// </summary>
	private int enableWisperRequest;
	private bool enablePvpRequest;
	private bool enableTradeRequest;
	private bool enableJoinFriendRequest;
	private bool enableJoinPartyRequest;
	private bool enableJoinGuildRequest;
	private bool enableGuildFlagVisible;

	private int oneTargetSkillIndex;
	private int multiTargetSkillIndex;
	private int attackPlaneIdx;
	private int multiTargetSkillActiveConditionIndex;
	/// <summary>
	/// Holds looting conditions 0 to 3, taken from auto-hunt entries 8 to 11 (entry number minus
	/// 8).
	/// </summary>
	private int[] itemLootingConditionIndex = new int[4];

	public bool GetEnableShadow() { return enableShadow; }
	public bool GetEnableEffect() { return enableEffect; }
	/// <summary>
	/// 0 none, 1 low, 2 high.
	/// </summary>
	public int GetEnableEnviromentEffect() { return enableEnviromentEffect; }
	public bool GetEnableEffectSound() { return enableEffectSound; }
	public bool GetEnableBgmSound() { return enableBgmSound; }
	public bool GetEnablePush() { return enablePush; }
	/// <summary>
	/// The server's whisper option value; 2 blocks whispers.
	/// </summary>
	public int GetEnableWisperRequest() { return enableWisperRequest; }

	public void SetEnableShadow(bool isEnable) { enableShadow = isEnable; }
	public void SetEnableEffect(bool isEnable) { enableEffect = isEnable; }
	/// <summary>
	/// The quality is stored without a range check, and SaveOptionSettingData writes it to
	/// PlayerPrefs as given.
	/// </summary>
	public void SetEnableEnviromentEffect(int quality) { enableEnviromentEffect = quality; }
	public void SetEnableEffectSound(bool isEnable) { enableEffectSound = isEnable; }
	public void SetEnableBgmSound(bool isEnable) { enableBgmSound = isEnable; }
	public void SetEnablePush(bool isEnable) { enablePush = isEnable; }

	public void SetEnableWisperRequest(int value) { enableWisperRequest = value; }
	public void SetEnablePvpRequest(bool isEnable) { enablePvpRequest = isEnable; }
	public void SetEnableTradeRequest(bool isEnable) { enableTradeRequest = isEnable; }
	public void SetEnableJoinFriendRequest(bool isEnable) { enableJoinFriendRequest = isEnable; }
	public void SetEnableJoinPartyRequest(bool isEnable) { enableJoinPartyRequest = isEnable; }
	public void SetEnableJoinGuildRequest(bool isEnable) { enableJoinGuildRequest = isEnable; }
	public void SetEnableGuildFlagVisible(bool isEnable) { enableGuildFlagVisible = isEnable; }

	/// <summary>
	/// Filled from the one-target entry of the current weapon's pair (0, 2 or 4), as
	/// AutoHuntingOptionSetting chooses it; the multi-target setter takes the next entry.
	/// </summary>
	public void SetOneTargetSkillIndex(int skillIndex) { oneTargetSkillIndex = skillIndex; }
	public void SetMultiTargetSkillIndex(int skillIndex) { multiTargetSkillIndex = skillIndex; }
	public void SetAttackPlaneIdx(int index) { attackPlaneIdx = index; }
	public void SetMultiTargetSkillActiveConditionIndex(int index) { multiTargetSkillActiveConditionIndex = index; }
	/// <summary>
	/// A slot outside 0 to 3 throws IndexOutOfRangeException; AutoHuntingOptionSetting calls this
	/// only for entries 8 to 11, which give slots 0 to 3.
	/// </summary>
	public void SetItemLootingConditionIndex(int slot, int index) { itemLootingConditionIndex[slot] = index; }
}
