/// <summary>
/// Server state shown on the title screen; the label is GET_MESSAGE(21 + state), and TitleConnect
/// refuses 1, 4 and 5.
/// </summary>
public enum E_SERVER_STATE
{
	SERVER_CLOSING = 1,
	SERVER_GOOD,
	SERVER_NORMAL,
	SERVER_BUSY,
	SERVER_INSPECTION
}
