/// <summary>
/// Index into G_AVATAR_INFO.mEquipInfo.
/// </summary>
public enum G_E_AVATAR_FOR_INVENTORY_EQUIP
{
	G_PET = 0,
	G_CAPE = 1,
	G_CLOTHES = 2,
	G_WEAPON = 5,
	G_BOOTS = 6
}
