/// <summary>
/// Zone numbers; E_Z001 is zone 1.
/// </summary>
public enum eZONE_INDEX
{
	E_Z001 = 1,
	E_Z002 = 2,
	E_Z003 = 3,
	E_Z004 = 4,
	E_Z005 = 5,
	E_Z006 = 6,
	E_Z007 = 7,
	E_Z008 = 8,
	E_Z009 = 9,
	E_Z010 = 10,
	E_Z011 = 11,
	E_Z012 = 12,
	E_Z022 = 22,
	E_Z023 = 23,
	E_Z024 = 24,
	E_Z025 = 25
}
