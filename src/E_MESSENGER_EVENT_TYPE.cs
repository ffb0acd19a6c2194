/// <summary>
/// BroadCastMessenger ids; the same events as BroadCastEventList.EVENT_ITEM_EQUIP and
/// BroadCastEvent.SECOND_INVENTORY_INFO_ACTION.
/// </summary>
public enum E_MESSENGER_EVENT_TYPE
{
	EQUIP_ITEM_BACK = 9,
	EQUIP_ITEM = 21
}
