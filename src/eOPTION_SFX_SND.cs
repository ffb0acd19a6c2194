/// <summary>
/// UI sound E_nnn; 3 is the button click.
/// </summary>
public enum eOPTION_SFX_SND
{
	BTN_01 = 3
}
