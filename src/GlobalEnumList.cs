/// <summary>
/// Enums shared by the list views and panels.
/// </summary>
public static class GlobalEnumList
{
	// Content of a UIListView, set on the list in its prefab.
	public enum E_UI_DETAIL_TYPE
	{
		E_CHARACTER_EQUIPMENT,
		E_INVEN_USE_ITEM,
		E_INVEN_USE_ITEM_REGISTRATION,
		E_INVEN_TRADE,
		E_INVEN_ENHANCE_EQUIP,
		E_INVEN_ENHANCE_MATERIAL,
		E_INVEN_UP_DOWN_EQUIP,
		E_INVEN_UP_DOWN_MATERIAL,
		E_INVEN_MELT_MATERIAL,
		E_SKILL_COMMON,
		E_SKILL_ATK,
		E_SKILL_BUFF,
		E_SKILL_PASSIVE,
		E_CHAT_SYSTEM,
		E_CHAT_GENERAL,
		E_CHAT_GUILD,
		E_CHAT_PARTY,
		E_CHAT_WHISPER,
		E_CHAT_SHOUT,
		E_FRIENDS,
		E_PARTY,
		E_GUILD_MANAGERMENT,
		E_SHOP,
		E_MARKET_PURCHASE,
		E_MARKET_REGISTRATION,
		E_MARKET_REJECT,
		E_MARKET_SELL,
		E_QUEST_DAILY,
		E_QUEST_REQUEST,
		E_ATTENDANCE_TAB
	}

	// ITEM_INFO equip info 2 (the atlas switch of UITrade.Get_EquipIcon_Atals uses the same numbers).
	public enum E_ITEM_EQUIP_TYPE
	{
		E_ADDITIONAL = 1,
		E_NECKCLACE = 2,
		E_ARMOR = 3,
		E_BELT = 4,
		E_CLOAK = 5,
		E_RING = 6,
		E_GLOVE = 7,
		E_DRAGON_BALL = 8,
		E_WEAPON = 9,
		E_TICKET_ADDITIONAL = 10,
		E_TICKET_BASE = 11,
		E_TICKET_DROP = 12,
		E_TICKET_ADVANCED = 13,
		E_TICKET_ENHANCE = 14
	}

	// ITEM_INFO type info 2 of support and active items, after the types 1 to 22 the client knows.
	public enum E_ITEM_TYPE
	{
		E_NONE = 0,
		E_SUPPORT_BARRIER_TYPE = 23,
		E_SUPPORT_SPEED_TYPE,
		E_SUPPORT_POWER_TYPE,
		E_SUPPORT_ATTACK_TYPE,
		E_SUPPORT_HP_TYPE,
		E_ACTIVE_GRENADE_TYPE,
		E_ACTIVE_MINE_TYPE,
		E_ACTIVE_BOX_TYPE,
		E_ACTIVE_BOMB_TYPE
	}

	// Slot type given to UIInvenItem.SetItemData; E_NORMAL is UtilitySetting.UI_INVEN_TYPE.UI_INVEN_TYPE_INVEN_REGISTRATION.
	public enum E_ITEM_CLASS
	{
		E_NONE = 0,
		E_NORMAL = 2
	}

	// UIPartyDefault: main type root 0, option change 1, join 2; sub type create 0, option change 1.
	public enum PARTY_TYPE
	{
		ROOT = 0,
		CREATE = 0,
		PARTY_OPTION_CHANGE = 1,
		PARTY_JOIN = 2,
		INVITE = 3
	}

	public enum UI_TYPE
	{
		E_BUNDLE_PATCH,
		E_CHANNEL,
		E_CHARACTER_DETAIL_INFO
	}

	public enum E_SALE_TYPE
	{
	}
}
