/// <summary>
/// ITEM_INFO equip info 2 of a stackable potion.
/// </summary>
public enum E_SHOP_ITEM_INFO_TYPE
{
	E_ITEM_INFO_TYPE_POTION = 1
}
