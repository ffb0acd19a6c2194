/// <summary>
/// Holds message numbers as constants, nested by category, with in-game notices under
/// MESSAGE_NOTI_INGAME.
/// </summary>
public static class data_table_message
{
	// GET_MESSAGE numbers.
	public static class MESSAGE_NOTI_INGAME
	{
		public const int FAILED_NOT_TRIBE_MY_SKILL = 551;
		public const int CANNOT_NEXT_PROC = 552;
	}
}
