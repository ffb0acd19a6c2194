/// <summary>
/// BroadCastMessenger ids heard by UIEquiment_new; UIEquipmentInfo_new sends 9, 10, 11 and 16, and
/// UIChar_Melt sends 18 on exit.
/// </summary>
public static class BroadCastEvent
{
	public const int SECOND_INVENTORY_INFO_ACTION = 9;
	public const int EQUIP_SLOT_INFO_ENHANCE = 10;
	public const int EQUIP_SLOT_INFO_UP = 11;
	public const int EQUIP_SLOT_INFO_MELT = 16;
	public const int EQUIP_SLOT_INFO_REMODEL_OPTION_REFRESH = 18;
}
