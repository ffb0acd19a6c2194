/// <summary>
/// Values compared with BulletObject fields.
/// </summary>
public static class C06_GAME_ENUM
{
	// Object sort: 1 player, 2 NPC, 3 monster, 4 item.
	public static class E_OBJECT_SORT
	{
		public const int PLAYER = 1;
	}

	// BulletObject.mState: 1 a player's bullet in flight.
	public static class E_CLIENT_BULLET_STATE
	{
		public const int BULLET_ACTION = 1;
	}
}
