/// <summary>
/// BroadCastMessenger id; the same event as BroadCastMessenger.PlayerState.CHANGE_RUN_STATE.
/// </summary>
public enum eMsgType
{
	MSG_DIR_SKILL = 28
}
