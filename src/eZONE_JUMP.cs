/// <summary>
/// Move kind, the first int of an in-game T_ZONE_1 (2 portal, 4 auto-move).
/// </summary>
public enum eZONE_JUMP
{
	E_MOVE = 3
}
