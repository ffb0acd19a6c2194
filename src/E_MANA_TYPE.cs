/// <summary>
/// Index into mManaInfo: 0 is the maximum, 1 the present mana.
/// </summary>
public enum E_MANA_TYPE
{
	NOW_MANA = 1
}
