// Both spellings live in this file: file names differing only in case cannot stand side by side
// (MSBuild and case-insensitive file systems keep one of them).

/// <summary>
/// BroadCastMessenger id.
/// </summary>
public static class BroadCastEventType
{
	public const int UPDATE_AVATAR_INFO = 24;
}

/// <summary>
/// BroadCastMessenger ids sent by S02_NETWORK_OBJECT: 6000 on R_SET_ITEM_HOTKEY_OK, 6001 with the item
/// of an opened box.
/// </summary>
public static class BroadcastEventType
{
	public const int UIIngamePotionOption_SetItemHotkey = 6000;
	public const int UIIngamePotionOption_UpdatePotion = 6001;
}
