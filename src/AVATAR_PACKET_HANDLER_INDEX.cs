/// <summary>
/// BroadCastMessenger ids sent by avatar packet handlers.
/// </summary>
public static class AVATAR_PACKET_HANDLER_INDEX
{
	public const int PH_SKILL_POINT = 25;
	public const int PH_POPUP_SWITCH = 26;
}
