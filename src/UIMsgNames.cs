/// <summary>
/// BroadCastMessenger ids; the same events as BroadCastEventList.EVENT_*_SKILL_OPTION.
/// </summary>
public static class UIMsgNames
{
	public const int UI_INVEN_SKILL_LIST_SELECT_BTN = 22;
	public const int UI_INVEN_SKILL_LIST_REGIST_BTN = 23;
}
