/// <summary>
/// Locator active state: 1 shutdown, 2 active, 3 maintenance.
/// </summary>
public enum E_TITLE_SERVER_ACTIVATE
{
	E_SERVER_ACTIVATE_DEATH = 1,
	E_SERVER_ACTIVATE_ALIVE,
	E_SERVER_ACTIVATE_INSPECT
}
