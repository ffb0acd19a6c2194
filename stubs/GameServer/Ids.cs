// Stand-in of the game's servers: the ids and numbers it uses, kept in one place so they match
// src/Resources/04_CSV (ITEM_INFO, NPC_INFO, MONSTER_INFO, SKILL_INFO, LEVEL_INFO) and the client's enums.
namespace GameServer
{
	public static class Ids
	{
		public const int Version = 65, ActiveState = 2, PlayerLimit = 1000, Channel = 1, FirstZone = 1;
		public const int LoadWrongPassword = 1;
		public const int CreateOk = 0, CreateExist = 1, CreateDupName = 3;	// UtilitySetting.E_CREATE_OR_DEL_AVATAR_TYPE order
		public const int InventorySize = 40, StartSilver = 10000, StartStatPoint = 5, StartSkillPoint = 5;
		public const int Npc = 1, Monster = 1, MonsterLife = 120, MonsterExp = 30, MonsterDamage = 10;	// NPC_INFO 1, MONSTER_INFO 1 (life, exp)
		public const int NpcObject = 1, NpcUnique = 2001, MonsterObject = 1, MonsterUnique = 3001, ItemUnique = 4001, AvatarUnique = 1000;
		public const int BaseDamage = 10, ReviveSeconds = 10, PickUpAction = 39, GroundItemAction = 2, AppearAction = 1, PerfectReviveItem = 1107;
		public const int LifePotion = 7, ManaPotion = 8, PotionAmount = 100, WeaponSlot = 5, EquipSlots = 13;
		public const int QuestTaken = 0, QuestSuccess = 1, QuestInfo = 2;	// src/IQI_ENUM.cs QUEST_NET_EVENT_TYPE (T_QUEST sort)
		public const int QuestAcceptFail = 5, QuestAcceptOk = 6, QuestInfoOk = 7, QuestNpcStateOk = 8;	// src/IQI_ENUM.cs QUEST_UPDATE_SUCESS_CODE (R_QUEST_INFO first int)
		public const int QuestState = 0, QuestDataIndex = 1, QuestMaxRecept = 2, QuestCondition = 3, QuestReady = 0;	// src/AVATAR_QUEST_STATE.cs
		public const int QuestMonster = 1, QuestKills = 3;	// QUEST_INFO SOLUTION of every stand-in quest: the monster to hunt and how many
		public const int QuestTakenState = 1, QuestType = 1;	// any state but ready means taken; QUEST_INFO TYPE of every stand-in quest (the client reads QUEST_DATA_INDEX as the type)
		public const float Speed = 7f;
		public static readonly float[] Spawn = { 0f, 0f, 0f }, NpcAt = { 3f, 0f, 3f }, MonsterAt = { 10f, 0f, 10f };
		public static readonly int[] ShopItems = { 1, 2, 3, 4, 5, 6, 7, 8 };
		// ITEM_INFO BUY_COST / SELL_COST by item number.
		public static readonly int[] BuyCost = { 0, 100, 80, 110, 85, 120, 90, 10, 12 }, SellCost = { 0, 25, 20, 27, 21, 30, 22, 2, 3 };
		public static int Buy(int item) => item > 0 && item < BuyCost.Length ? BuyCost[item] : 100;
		public static readonly int[] UpgradeIndex = new int[9];	// ITEM_INFO UPGRADE_INDEX (all 0 so far: level-up fails)
		public static int Upgrade(int item) => item > 0 && item < UpgradeIndex.Length ? UpgradeIndex[item] : 0;
		public static int Sell(int item) => item > 0 && item < SellCost.Length ? SellCost[item] : 10;
		// Starting gear per tribe 1..3 (weapon, armour) and the three basic skills of the tribe.
		public static int StartWeapon(int tribe) => 2 * Clamp(tribe) - 1;
		public static int StartArmour(int tribe) => 2 * Clamp(tribe);
		public static readonly int[][] StartSkills = { new[] { 1, 2, 3 }, new[] { 20, 21, 22 }, new[] { 39, 40, 41 } };
		public static int[] Skills(int tribe) => StartSkills[Clamp(tribe) - 1];
		static int Clamp(int t) => t < 1 ? 1 : t > 3 ? 3 : t;
		// LEVEL_INFO: life, mana and the experience a level needs.
		public static int Life(int level) => 100 + 20 * (level - 1);
		public static int Mana(int level) => 50 + 10 * (level - 1);
		public static int LevelUpExp(int level) => 100 * level;
	}
}
