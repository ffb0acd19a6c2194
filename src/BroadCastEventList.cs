/// <summary>
/// BroadCastMessenger ids; EVENT_ITEM_EQUIP is E_MESSENGER_EVENT_TYPE.EQUIP_ITEM, the skill ones are
/// UIMsgNames.UI_INVEN_SKILL_LIST_*.
/// </summary>
public enum BroadCastEventList
{
	EVENT_ITEM_EQUIP = 21,
	EVENT_SELECT_SKILL_OPTION = 22,
	EVENT_REGIST_SKILL_OPTION = 23
}
