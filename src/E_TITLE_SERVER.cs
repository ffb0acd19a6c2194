/// <summary>
/// Step of TITLEPanelUI; TitleConnect asks for step 1 to change the server.
/// </summary>
public enum E_TITLE_SERVER
{
	TITLE_SERVER_CONNECT,
	TITLE_SERVER_SELECT
}
