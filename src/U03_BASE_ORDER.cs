public static class U03_BASE_ORDER
{
	// ITEM_INFO type info 2 of the nine weapons (13 to 21 all equip to slot 5).
	public enum ITEM_WEAPON_1_TYPE
	{
		FLAM_SHOOTER = 13,
		PROGUN,
		VIBRA_SHOOTER,
		POWER_PISTOL,
		MERCI,
		PALMER,
		MAG_SHOTGUN,
		NIVA_SHOTGUN,
		ENVY
	}

	// UI sound E_nnn; 287 is the inventory-change sound of UIInven_Registration.
	public enum E_UI_EFFECT_SOUND
	{
		UI_ITEM_MOVE = 287,
		UI_EQUIP_EQUIP,
		UI_WEAPON_EQUIP
	}

	// Chat type on the wire: 1 notice, 2 all, 3 whisper, 4 party, 5 guild.
	public enum CHAT_TYPE
	{
		WHISPER = 3
	}
}
