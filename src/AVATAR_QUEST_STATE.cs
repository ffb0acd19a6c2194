/// <summary>
/// Indexes into G_AVATAR_INFO.mQuestInfo, and QUEST_STATE_READY, the value of mQuestInfo[QUEST_STATE]
/// when no quest is taken.
/// </summary>
public enum AVATAR_QUEST_STATE
{
	QUEST_STATE = 0,
	QUEST_DATA_INDEX = 1,
	QUEST_MAX_RECEPT_INDEX = 2,
	QUEST_SUCCESS_CONDITION_VALUE = 3,
	QUEST_STATE_READY = 0
}
