/// <summary>
/// A reset kind with a single member, RESET_ALL, whose value is 0.
/// </summary>
public enum E_RESET_TYPE
{
	RESET_ALL
}
