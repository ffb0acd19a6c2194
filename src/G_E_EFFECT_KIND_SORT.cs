/// <summary>
/// Master object sort of an effect (1 player, 2 NPC, 3 monster, 4 item).
/// </summary>
public enum G_E_EFFECT_KIND_SORT
{
	G_EES_ATTACK_SOURCE = 1
}
