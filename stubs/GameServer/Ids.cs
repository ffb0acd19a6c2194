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
		// Most of one item a slot holds (UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT).
		public const int StackLimit = 999;
		public const int StartSilver = 100000;
		public const int StartStatPoint = 5;
		public const int StartSkillPoint = 5;

		// NPC_INFO 1, MONSTER_INFO 1 (life, exp, attack).
		public const int Npc = 1;
		public const int Monster = 1;
		public const int MonsterLife = 120;
		public const int MonsterExp = 30;
		public const int MonsterAttack = 12;
		// The monster's attack action (EnemyActor.A_005 reports the hit of one aimed at the local player) and
		// how often it attacks the player who fights it; MONSTER_INFO has no attack interval.
		public const int MonsterAttackAction = 5;
		public const int MonsterAttackMilliseconds = 1500;

		// World objects: server index and unique number of the NPC and the monster, the first of the
		// ground items and the base of the players'.
		public const int NpcObject = 1;
		public const int NpcUnique = 2001;
		public const int MonsterObject = 1;
		public const int MonsterUnique = 3001;
		public const int ItemUnique = 4001;
		public const int AvatarUnique = 1000;

		// Fights, actions and revival.
		public const int ReviveSeconds = 10;
		public const int PickUpAction = 39;
		public const int GroundItemAction = 2;
		public const int AppearAction = 1;
		public const int PerfectReviveItem = 1107;
		// ACTION_OBJECT.RUN_SKILL of weapon 1 (weapons 2 and 3 follow): the run towards a skill's target.
		public const int RunSkillAction = 7;
		// T_REVIVE's kinds (UIDeadPopup): 0 normal, 1 expert (its button sends nothing), 2 perfect with item
		// 1107; the share of life, in percent, each brings back: the item kinds' as their buttons read.
		public const int PerfectRevive = 2;
		public static readonly int[] ReviveLifePercent = { 10, 30, 100 };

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
		public const int WeaponSlot = 5;
		public const int EquipSlots = 13;

		// The chat type of a whisper (U03_BASE_ORDER.CHAT_TYPE.WHISPER).
		public const int ChatWhisper = 3;

		// src/IQI_ENUM.cs QUEST_NET_EVENT_TYPE (T_QUEST sort).
		public const int QuestTaken = 0;
		public const int QuestSuccess = 1;
		// src/IQI_ENUM.cs QUEST_UPDATE_SUCESS_CODE (R_QUEST_INFO first int); a hand-in is answered with the
		// item codes: the reward refused or received.
		public const int QuestHandInFail = 3;
		public const int QuestHandInOk = 4;
		public const int QuestAcceptFail = 5;
		public const int QuestAcceptOk = 6;
		public const int QuestInfoOk = 7;
		// src/AVATAR_QUEST_STATE.cs.
		public const int QuestState = 0;
		public const int QuestDataIndex = 1;
		public const int QuestMaxRecept = 2;
		public const int QuestCondition = 3;
		public const int QuestReady = 0;
		// Any state but ready means taken.
		public const int QuestTakenState = 1;
		// QUEST_INFO REWARD's kinds: experience, silver, and one of the item the value numbers.
		public const int RewardExperience = 1;
		public const int RewardSilver = 2;
		public const int RewardItem = 3;

		// QUEST_INFO rows, the columns the stand-in uses.
		public static readonly QuestRow[] Quests =
		{
			new QuestRow { Number = 1, Step = 1, Tribe = 1, Type = 1, Monster = 1, Count = 3, Rewards = new[] { 1, 100, 2, 50, 3, 7 } },
			new QuestRow { Number = 2, Step = 2, Tribe = 1, Type = 1, Monster = 1, Count = 3, Rewards = new[] { 1, 150, 2, 80, 3, 8 } },
			new QuestRow { Number = 251, Step = 1, Tribe = 2, Type = 1, Monster = 1, Count = 3, Rewards = new[] { 1, 100, 2, 50, 3, 7 } },
			new QuestRow { Number = 252, Step = 2, Tribe = 2, Type = 1, Monster = 1, Count = 3, Rewards = new[] { 1, 150, 2, 80, 3, 8 } },
			new QuestRow { Number = 501, Step = 1, Tribe = 3, Type = 1, Monster = 1, Count = 3, Rewards = new[] { 1, 100, 2, 50, 3, 7 } },
			new QuestRow { Number = 502, Step = 2, Tribe = 3, Type = 1, Monster = 1, Count = 3, Rewards = new[] { 1, 150, 2, 80, 3, 8 } },
		};

		// The tribe's quest of a step (as UIQuestInfo finds it), or null.
		public static QuestRow Quest(int tribe, int step)
		{
			foreach (QuestRow row in Quests)
			{
				if (row.Tribe == tribe && row.Step == step)
				{
					return row;
				}
			}
			return null;
		}

		public const float Speed = 7f;
		public static readonly float[] Spawn = { 0f, 0f, 0f };
		public static readonly float[] NpcAt = { 3f, 0f, 3f };
		public static readonly float[] MonsterAt = { 10f, 0f, 10f };
		// The silver shop's list (R_SHOP_SILVER_INFO) and the shop type of its rows: the shop's other tab
		// (UIShopSubTab sub tab 9) lists the rows of type 6 beside the potions.
		public static readonly int[] ShopItems = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 23, 24, 25, 29, 30, 31, 1019, 1020, 1021, 1025, 1002 };
		public static readonly int[] ShopOtherItems = { 1019, 1020, 1021, 1025, 1002 };
		public const int ShopType = 1;
		public const int ShopOtherType = 6;

		// ITEM_INFO rows, the columns the stand-in uses.
		public static readonly ItemRow[] Items =
		{
			new ItemRow { Number = 1, Type = 13, UpgradeIndex = 9, EquipKind = 9, BuyCost = 100, SellCost = 25, Attack = 15 },
			new ItemRow { Number = 2, Type = 9, EquipKind = 4, BuyCost = 80, SellCost = 20 },
			new ItemRow { Number = 3, Type = 17, EquipKind = 9, BuyCost = 110, SellCost = 27, Attack = 17 },
			new ItemRow { Number = 4, Type = 9, EquipKind = 4, BuyCost = 85, SellCost = 21 },
			new ItemRow { Number = 5, Type = 19, EquipKind = 9, BuyCost = 120, SellCost = 30, Attack = 19 },
			new ItemRow { Number = 6, Type = 9, EquipKind = 4, BuyCost = 90, SellCost = 22 },
			new ItemRow { Number = 7, Type = 2, EquipKind = 1, BuyCost = 10, SellCost = 2, PotionKind = 2, PotionAmount = 100 },
			new ItemRow { Number = 8, Type = 2, EquipKind = 1, BuyCost = 12, SellCost = 3, PotionKind = 4, PotionAmount = 100 },
			new ItemRow { Number = 9, Type = 13, UpgradeLevel = 1, UpgradeIndex = -1, EquipKind = 9, BuyCost = 200, SellCost = 50, Attack = 22 },
			new ItemRow { Number = 10, Type = 8, Grade = 3, EquipKind = 5, BuyCost = 300, SellCost = 75 },
			new ItemRow { Number = 23, Type = 2, EquipKind = 1, BuyCost = 5, SellCost = 1, PotionKind = 2, PotionAmount = 50 },
			new ItemRow { Number = 24, Type = 2, EquipKind = 1, BuyCost = 15, SellCost = 3, PotionKind = 2, PotionAmount = 150 },
			new ItemRow { Number = 25, Type = 2, EquipKind = 1, BuyCost = 30, SellCost = 7, PotionKind = 2, PotionAmount = 300 },
			new ItemRow { Number = 29, Type = 2, EquipKind = 1, BuyCost = 6, SellCost = 1, PotionKind = 4, PotionAmount = 50 },
			new ItemRow { Number = 30, Type = 2, EquipKind = 1, BuyCost = 18, SellCost = 4, PotionKind = 4, PotionAmount = 150 },
			new ItemRow { Number = 31, Type = 2, EquipKind = 1, BuyCost = 36, SellCost = 9, PotionKind = 4, PotionAmount = 300 },
			new ItemRow { Number = 1002, Type = 22, EquipKind = 10, BuyCost = 5000, SellCost = 1250 },
			new ItemRow { Number = 1019, Type = 3, EquipKind = 1, BuyCost = 1000, SellCost = 250 },
			new ItemRow { Number = 1020, Type = 3, EquipKind = 1, BuyCost = 1000, SellCost = 250 },
			new ItemRow { Number = 1021, Type = 3, EquipKind = 1, BuyCost = 1000, SellCost = 250 },
			new ItemRow { Number = 1025, Type = 3, EquipKind = 1, BuyCost = 1000, SellCost = 250 },
		};

		// The row of an item number; a number the table lacks gets an empty row (buying costs 100, selling pays 10).
		public static ItemRow Item(int number)
		{
			foreach (ItemRow row in Items)
			{
				if (row.Number == number)
				{
					return row;
				}
			}
			return new ItemRow { Number = number, BuyCost = 100, SellCost = 10 };
		}

		public static int Buy(int item)
		{
			return Item(item).BuyCost;
		}

		public static int Sell(int item)
		{
			return Item(item).SellCost;
		}

		// POTION_TYPE's first value of a life and of a mana potion.
		public const int LifePotionKind = 2;
		public const int ManaPotionKind = 4;

		// Enhance, level-up and melt (UIChar_Enhance, UIChar_Upward, UIChar_Melt): the materials their lists
		// offer, the silver their panels show, and the result codes they read (below 2 a success; level-up
		// reads 0 as "no higher grade").
		public static readonly int[] EnhanceStones = { 1019, 1020, 1021 };
		public static readonly int[] EnhanceStonesFromHighImprove = { 7, 3, 3 };
		public const int HighImprove = 38;
		public const int EnhanceCost = 10000;
		public const int LevelUpStone = 1025;
		public const int MeltCost = 10000;
		public const int MeltMaterialGrade = 3;
		public static readonly int[] MeltMaterialKinds = { 2, 4, 5, 6, 7, 9 };
		public const int WorkNoHigherGrade = 0;
		public const int WorkDone = 1;
		public const int WorkRefused = 2;

		// The red jade a level-up takes, by the item's upgrade level.
		public static int LevelUpStones(int upgradeLevel)
		{
			if (upgradeLevel >= 145)
			{
				return 4;
			}
			if (upgradeLevel >= 134)
			{
				return 3;
			}
			if (upgradeLevel >= 122)
			{
				return 2;
			}
			return 1;
		}

		// A level-up's silver, by the next grade's upgrade level: 100,000 at 113 and 100,000 more every
		// 3 levels up to 140, 1,200,000 at 143, else none.
		public static int LevelUpCost(int nextUpgradeLevel)
		{
			if (nextUpgradeLevel == 143)
			{
				return 1200000;
			}
			if (nextUpgradeLevel >= 113 && nextUpgradeLevel <= 140 && (nextUpgradeLevel - 113) % 3 == 0)
			{
				return 100000 * ((nextUpgradeLevel - 110) / 3);
			}
			return 0;
		}

		// The second weapon (the client's mWeaponInfo) is equipment slot 12; unequipping the weapon to
		// inventory slot 300 swaps the two (UISecondaryWeaponSet). The pet is equipment slot 0.
		public const int SecondWeaponSlot = 12;
		public const int SecondWeaponSwap = 300;
		public const int PetSlot = 0;

		// R_INVENTORY_TO_WORLD_OK's kind for silver: any but 0 (item dropped, message 396) shows "silver dropped" (397).
		public const int DroppedSilver = 1;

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

		// SKILL_INFO rows of the attack skills, the columns the stand-in uses (the weapon buffs' actions carry
		// no skill number, the others cost no mana).
		public static readonly SkillRow[] SkillRows =
		{
			new SkillRow { Number = 8, FirstMana = 10, LastMana = 30, FirstAttack = 20, LastAttack = 60 },
			new SkillRow { Number = 9, FirstMana = 15, LastMana = 35, FirstAttack = 30, LastAttack = 70 },
			new SkillRow { Number = 10, FirstMana = 20, LastMana = 40, FirstAttack = 40, LastAttack = 80 },
			new SkillRow { Number = 31, FirstMana = 10, LastMana = 30, FirstAttack = 20, LastAttack = 60 },
			new SkillRow { Number = 32, FirstMana = 15, LastMana = 35, FirstAttack = 30, LastAttack = 70 },
			new SkillRow { Number = 33, FirstMana = 20, LastMana = 40, FirstAttack = 40, LastAttack = 80 },
			new SkillRow { Number = 46, FirstMana = 10, LastMana = 30, FirstAttack = 20, LastAttack = 60 },
			new SkillRow { Number = 47, FirstMana = 15, LastMana = 35, FirstAttack = 30, LastAttack = 70 },
			new SkillRow { Number = 48, FirstMana = 20, LastMana = 40, FirstAttack = 40, LastAttack = 80 },
		};

		// The row of a skill number; a skill the list lacks costs and adds nothing.
		public static SkillRow Skill(int number)
		{
			foreach (SkillRow row in SkillRows)
			{
				if (row.Number == number)
				{
					return row;
				}
			}
			return new SkillRow { Number = number };
		}

		// LEVEL_INFO: life, mana, attack and the experience a level needs.
		public static int Life(int level)
		{
			return 100 + 20 * (level - 1);
		}

		public static int Mana(int level)
		{
			return 50 + 10 * (level - 1);
		}

		public static int Attack(int level)
		{
			return 10 + 2 * (level - 1);
		}

		public static int LevelUpExp(int level)
		{
			return 100 * level;
		}
	}

	// One ITEM_INFO row: the columns the stand-in uses.
	public class ItemRow
	{
		public int Number;
		// TYPE_INFO's first value, the grade.
		public int Grade = 1;
		// TYPE_INFO's second value; types 6 to 22 and 27 to 29 are equipment (S03_DATA_OBJECT.CHECK_EQUIP_ITEM_INDEX).
		public int Type;
		public int UpgradeLevel;
		// The next grade's item; -1 at the highest grade, 0 for none.
		public int UpgradeIndex;
		// EQUIP_INFO's second value (GlobalEnumList.E_ITEM_EQUIP_TYPE).
		public int EquipKind;
		public int BuyCost;
		public int SellCost;
		// POTION_TYPE: what the potion restores and how much.
		public int PotionKind;
		public int PotionAmount;
		public int Attack;

		public bool Equipment
		{
			get
			{
				return (Type >= 6 && Type <= 22) || (Type >= 27 && Type <= 29);
			}
		}
	}

	// One SKILL_INFO row: MANA and ATTACK_INFO's attack at the first grade (NEED_LEARN_POINT 1) and the
	// last (MAX_UPGRADE_POINT 11).
	public class SkillRow
	{
		public const int LearnGrade = 1;
		public const int LastGrade = 11;
		public int Number;
		public int FirstMana;
		public int LastMana;
		public int FirstAttack;
		public int LastAttack;

		public int Mana(int grade)
		{
			return AtGrade(FirstMana, LastMana, grade);
		}

		public int Attack(int grade)
		{
			return AtGrade(FirstAttack, LastAttack, grade);
		}

		// Up to the learn grade the first value; above it a straight line to the last value at the last
		// grade, cut to a whole number (S03_DATA_OBJECT.GetManaSize).
		static int AtGrade(int first, int last, int grade)
		{
			if (grade <= LearnGrade)
			{
				return first;
			}
			return first + (int)((grade - LearnGrade) * ((float)(last - first) / (LastGrade - LearnGrade)));
		}
	}

	// One QUEST_INFO row: SOLUTION's monster and number, REWARD's three (kind, value) pairs.
	public class QuestRow
	{
		public int Number;
		public int Step;
		public int Tribe;
		public int Type;
		public int Monster;
		public int Count;
		public int[] Rewards;
	}
}
