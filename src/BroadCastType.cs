public static class BroadCastType
{
	// BroadCastMessenger id; the same event as BroadCastMessenger.PlayerState.GOTO_NORMAL.
	public static class BROADCAST_TYPE
	{
		public const int E_PVPMODE = 27;
	}
}
