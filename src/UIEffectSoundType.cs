/// <summary>
/// UI sound E_nnn; 3 is the button click, as on the enhance and melt confirms.
/// </summary>
public static class UIEffectSoundType
{
	public const int UI_EFF_UPGRADE_CONFIRM = 3;
}
