// Stand-in of the game's servers: the ids and numbers it uses, kept in one place so they match
// src/Resources/04_CSV (ITEM_INFO, NPC_INFO, MONSTER_INFO, SKILL_INFO, LEVEL_INFO) and the client's enums.
namespace GameServer
{
	public static class Ids
	{
		// The client version the locator takes (S02_NETWORK_OBJECT mVERSION_VALUE); another one gets the
		// locator's result 1, which GetLocateInfo returns as 3 and the account login shows as message 13.
		public const int Version = 65;
		public const int LocateWrongVersion = 1;

		// The locator's server entry and the lobby's counts.
		public const int ActiveState = 2;
		public const int PlayerLimit = 1000;
		public const int Channel = 1;
		public const int FirstZone = 1;

		// R_LOAD_OK result of a wrong password (TITLEPanelUI shows message 32 for it).
		public const int LoadWrongPassword = 2;

		// UtilitySetting.E_CREATE_OR_DEL_AVATAR_TYPE order.
		public const int CreateOk = 0;
		public const int CreateExist = 1;
		public const int CreateDupName = 3;

		// A new character.
		public const int InventorySize = 40;
		public const int StartSilver = 10000;
		public const int StartStatPoint = 5;
		public const int StartSkillPoint = 5;

		// NPC_INFO 1, MONSTER_INFO 1 (life, exp).
		public const int Npc = 1;
		public const int Monster = 1;
		public const int MonsterLife = 120;
		public const int MonsterExp = 30;
		public const int MonsterDamage = 10;

		// World objects: server index and unique number of the NPC and the monster, the first of the
		// ground items and the base of the players'.
		public const int NpcObject = 1;
		public const int NpcUnique = 2001;
		public const int MonsterObject = 1;
		public const int MonsterUnique = 3001;
		public const int ItemUnique = 4001;
		public const int AvatarUnique = 1000;

		// Fights, actions and revival.
		public const int BaseDamage = 10;
		public const int ReviveSeconds = 10;
		public const int PickUpAction = 39;
		public const int GroundItemAction = 2;
		public const int AppearAction = 1;
		public const int PerfectReviveItem = 1107;

		// Community: mCommunityObjectInfo[0] in a duel (PlayerActor.VALID_ATTACK_TARGET reads 3) and in a
		// trade (any other value but 0 reads as busy); R_COMMUNITY_OK mode 3's count-down (7 shows 5 ... 11
		// shows 1, 12 ends it) a second apart, and its result 13, the duel's end.
		public const int DuelCommunity = 3;
		public const int TradeCommunity = 6;
		public const int DuelCountFirst = 7;
		public const int DuelCountLast = 12;
		public const int DuelCountMilliseconds = 1000;
		public const int DuelEnd = 13;

		// Potions (ITEM_INFO 7 and 8) and equipment slots.
		public const int LifePotion = 7;
		public const int ManaPotion = 8;
		public const int PotionAmount = 100;
		public const int WeaponSlot = 5;
		public const int EquipSlots = 13;

		// The chat type of a whisper (U03_BASE_ORDER.CHAT_TYPE.WHISPER).
		public const int ChatWhisper = 3;

		// src/IQI_ENUM.cs QUEST_NET_EVENT_TYPE (T_QUEST sort).
		public const int QuestTaken = 0;
		public const int QuestSuccess = 1;
		public const int QuestInfo = 2;
		// src/IQI_ENUM.cs QUEST_UPDATE_SUCESS_CODE (R_QUEST_INFO first int).
		public const int QuestAcceptFail = 5;
		public const int QuestAcceptOk = 6;
		public const int QuestInfoOk = 7;
		public const int QuestNpcStateOk = 8;
		// src/AVATAR_QUEST_STATE.cs.
		public const int QuestState = 0;
		public const int QuestDataIndex = 1;
		public const int QuestMaxRecept = 2;
		public const int QuestCondition = 3;
		public const int QuestReady = 0;
		// QUEST_INFO SOLUTION of every stand-in quest: the monster to hunt and how many.
		public const int QuestMonster = 1;
		public const int QuestKills = 3;
		// Any state but ready means taken; QUEST_INFO TYPE of every stand-in quest (the client reads
		// QUEST_DATA_INDEX as the type).
		public const int QuestTakenState = 1;
		public const int QuestType = 1;

		public const float Speed = 7f;
		public static readonly float[] Spawn = { 0f, 0f, 0f };
		public static readonly float[] NpcAt = { 3f, 0f, 3f };
		public static readonly float[] MonsterAt = { 10f, 0f, 10f };
		public static readonly int[] ShopItems = { 1, 2, 3, 4, 5, 6, 7, 8 };

		// ITEM_INFO BUY_COST / SELL_COST by item number.
		public static readonly int[] BuyCost = { 0, 100, 80, 110, 85, 120, 90, 10, 12 };
		public static readonly int[] SellCost = { 0, 25, 20, 27, 21, 30, 22, 2, 3 };
		// ITEM_INFO UPGRADE_INDEX (all 0 so far: level-up fails).
		public static readonly int[] UpgradeIndex = new int[9];

		public static int Buy(int item)
		{
			return item > 0 && item < BuyCost.Length ? BuyCost[item] : 100;
		}

		public static int Upgrade(int item)
		{
			return item > 0 && item < UpgradeIndex.Length ? UpgradeIndex[item] : 0;
		}

		public static int Sell(int item)
		{
			return item > 0 && item < SellCost.Length ? SellCost[item] : 10;
		}

		// Starting gear per tribe 1..3 (weapon, armour) and the three basic skills of the tribe.
		public static readonly int[][] StartSkills = { new[] { 1, 2, 3 }, new[] { 20, 21, 22 }, new[] { 39, 40, 41 } };

		public static int StartWeapon(int tribe)
		{
			return 2 * Clamp(tribe) - 1;
		}

		public static int StartArmour(int tribe)
		{
			return 2 * Clamp(tribe);
		}

		public static int[] Skills(int tribe)
		{
			return StartSkills[Clamp(tribe) - 1];
		}

		static int Clamp(int tribe)
		{
			return tribe < 1 ? 1 : tribe > 3 ? 3 : tribe;
		}

		// LEVEL_INFO: life, mana and the experience a level needs.
		public static int Life(int level)
		{
			return 100 + 20 * (level - 1);
		}

		public static int Mana(int level)
		{
			return 50 + 10 * (level - 1);
		}

		public static int LevelUpExp(int level)
		{
			return 100 * level;
		}
	}
}
