// Stand-in of the game's servers: the state it keeps in memory (accounts, characters, items, world objects).
using System.Collections.Generic;

namespace GameServer
{
	public class Item
	{
		public int Index, Count, Improve, Melt, Experience;
		public Item Copy(int count) => new Item { Index = Index, Count = count, Improve = Improve, Melt = Melt, Experience = Experience };
	}

	public class Act
	{
		public int Index, Skill, TargetSort, TargetIndex, TargetUnique;
		public float Front, Speed;
		public float[] From = new float[3], To = new float[3];
		public Act Copy() => new Act { Index = Index, Skill = Skill, TargetSort = TargetSort, TargetIndex = TargetIndex, TargetUnique = TargetUnique, Front = Front, Speed = Speed, From = (float[])From.Clone(), To = (float[])To.Clone() };
		public static Act At(int index, float[] p) => new Act { Index = index, From = (float[])p.Clone(), To = (float[])p.Clone() };
	}

	public class Character
	{
		public string Name;
		public int Tribe, Gender, Head, Face, Weapon, Level = 1, Experience, Silver, StatPoint, Vitality, Ki, Strength, Wisdom, SkillPoint;
		public int Zone = Ids.FirstZone, Life, Mana, Outlaw, LifeRatio, ManaRatio, TradeSilver;
		public Item[] Inventory = new Item[300], Equipment = new Item[Ids.EquipSlots], Trade = new Item[5];
		public int[,] Skills = new int[100, 2];
		public int[] ItemHotkeys = new int[2], SkillHotkeys = new int[12], Quest = new int[5], CommunityOptions = new int[7], AutoHunt = new int[12];
		public string[] Friends = new string[30];
		public float[] Position = (float[])Ids.Spawn.Clone();

		public int MaxLife => Ids.Life(Level);
		public int MaxMana => Ids.Mana(Level);
	}

	public class Account
	{
		public string Id, Password;
		public Character[] Characters = new Character[3];
		public int Slot = 1;
		public Character Current => Slot >= 1 && Slot <= 3 ? Characters[Slot - 1] : null;
	}

	public class Monster
	{
		public int Index = Ids.MonsterObject, Unique, Life = Ids.MonsterLife;
		public Act Action = Act.At(Ids.AppearAction, Ids.MonsterAt);
	}

	public class GroundItem
	{
		public int Index, Unique;
		public Item Item;
		public string Owner;
		public Act Action;
	}

	public class Zone
	{
		public int Number;
		public Monster Monster;
		public List<GroundItem> Items = new List<GroundItem>();
	}
}
