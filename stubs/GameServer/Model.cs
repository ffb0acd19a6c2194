// Stand-in of the game's servers: the state it keeps in memory (accounts, characters, items, world objects).
using System.Collections.Generic;

namespace GameServer
{
	// One stack of an item (the fields of the client's ITEM_FACTOR that the stand-in keeps).
	public class Item
	{
		public int Index;
		public int Count;
		public int Improve;
		public int Melt;
		public int Experience;

		public Item Copy(int count)
		{
			return new Item
			{
				Index = Index,
				Count = count,
				Improve = Improve,
				Melt = Melt,
				Experience = Experience,
			};
		}
	}

	// An object's action, as the client's G_ACTION_INFO holds it.
	public class Act
	{
		public int Index;
		public int Skill;
		public int TargetSort;
		public int TargetIndex;
		public int TargetUnique;
		public float Front;
		public float Speed;
		public float[] From = new float[3];
		public float[] To = new float[3];

		public Act Copy()
		{
			return new Act
			{
				Index = Index,
				Skill = Skill,
				TargetSort = TargetSort,
				TargetIndex = TargetIndex,
				TargetUnique = TargetUnique,
				Front = Front,
				Speed = Speed,
				From = (float[])From.Clone(),
				To = (float[])To.Clone(),
			};
		}

		// An action standing at one place.
		public static Act At(int index, float[] position)
		{
			return new Act
			{
				Index = index,
				From = (float[])position.Clone(),
				To = (float[])position.Clone(),
			};
		}
	}

	public class Character
	{
		public string Name;
		public int Tribe;
		public int Gender;
		public int Head;
		public int Face;
		public int Weapon;
		public int Level = 1;
		public int Experience;
		public int Silver;
		public int StatPoint;
		public int Vitality;
		public int Ki;
		public int Strength;
		public int Wisdom;
		public int SkillPoint;
		public int Zone = Ids.FirstZone;
		public int Life;
		public int Mana;
		public int Outlaw;
		public int LifeRatio;
		public int ManaRatio;
		public int TradeSilver;
		public Item[] Inventory = new Item[300];
		public Item[] Equipment = new Item[Ids.EquipSlots];
		public Item[] Trade = new Item[5];
		// Skill number and level by row.
		public int[,] Skills = new int[100, 2];
		public int[] ItemHotkeys = new int[2];
		public int[] SkillHotkeys = new int[12];
		public int[] Quest = new int[5];
		public int[] AutoHunt = new int[12];
		public string[] Friends = new string[30];
		public float[] Position = (float[])Ids.Spawn.Clone();

		public int MaxLife
		{
			get
			{
				return Ids.Life(Level);
			}
		}

		public int MaxMana
		{
			get
			{
				return Ids.Mana(Level);
			}
		}
	}

	public class Account
	{
		public string Id;
		public string Password;
		public Character[] Characters = new Character[3];
		// The chosen character's slot, 1 to 3.
		public int Slot = 1;

		public Character Current
		{
			get
			{
				return Slot >= 1 && Slot <= 3 ? Characters[Slot - 1] : null;
			}
		}
	}

	public class Monster
	{
		public int Index = Ids.MonsterObject;
		public int Unique;
		public int Life = Ids.MonsterLife;
		public Act Action = Act.At(Ids.AppearAction, Ids.MonsterAt);
		// The player it fights back at, while it does.
		internal Session Target;
	}

	// An item lying in a zone (with no owner).
	public class GroundItem
	{
		public int Index;
		public int Unique;
		public Item Item;
		public Act Action;
	}

	public class Zone
	{
		public int Number;
		public Monster Monster;
		public List<GroundItem> Items = new List<GroundItem>();
	}
}
