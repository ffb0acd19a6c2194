/// <summary>
/// Skin part number P_nnn of a character model (the title screen loads head 1, face 2, body 3, legs 4,
/// weapons 5 to 7 and the cape 10).
/// </summary>
public enum G_E_AVATAR_PART
{
	G_HEAD = 1,
	G_FACE = 2,
	G_BODY = 3,
	G_FOOT = 4,
	G_WEAPON_ONE = 5,
	G_WEAPON_TWO = 6,
	G_WEAPON_NONE = 7,
	G_CAPE = 10
}
