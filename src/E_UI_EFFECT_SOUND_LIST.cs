/// <summary>
/// UI sound E_nnn; 3 is the button click.
/// </summary>
public enum E_UI_EFFECT_SOUND_LIST
{
	CLICK_TITLE_PAGE_BTN = 3
}
