/// <summary>
/// UI sound E_nnn, numbered as the name shows.
/// </summary>
public enum U01_SOUND_OBJECT
{
	U01_BASE_402_SOUND_CHARACTER_BELL_GEM_01_Max30 = 402
}
