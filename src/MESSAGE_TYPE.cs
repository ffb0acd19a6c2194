/// <summary>
/// BroadCastMessenger ids of UIChar_Enhance; the close and reset ids are those of UIChar_Melt (18, 20).
/// </summary>
public static class MESSAGE_TYPE
{
	public const int MT_MENU_RESULT_IMPROVE = 12;
	public const int MT_MENU_CLOSE_REFRESH = 18;
	public const int MT_MENU_CANCLE_IMPROVE = 20;
}
