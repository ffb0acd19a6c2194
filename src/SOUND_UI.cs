/// <summary>
/// UI sound E_nnn; 89 is the mana potion sound of the hotkey (PlayerActor.2).
/// </summary>
public enum SOUND_UI
{
	CLICK_00 = 89
}
