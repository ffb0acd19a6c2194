// Stand-in of the game's servers: packet reading and writing, and the structure layouts the client decodes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GameServer
{
	// A server packet: [int32 total length][int32 type][body], little-endian, fixed-width NUL-padded strings.
	public class Pkt
	{
		// Total size of each server packet type, as the client's handlers read it (protocol notes §4.1).
		public static readonly Dictionary<int, int> Sizes = new Dictionary<int, int>
		{
			{0,109},{1,16},{2,53448},{3,15950},{4,16},{5,36},{6,25605},{7,896},{8,72},{9,88},{10,137},{11,16},{12,16},{13,16},{14,16},
			{15,8},{16,72},{17,28},{18,28},{19,28},{20,32},{21,44},{22,20},{23,24},{24,28},{25,12},{26,24},{27,12},{28,24},{29,24},
			{30,12},{31,44},{32,12},{33,16},{34,60},{35,60},{36,60},{37,16},{38,16},{39,16},{40,16},{41,16},{43,16},{44,16},{45,16},
			{46,16},{47,20},{48,68},{49,20},{50,20},{51,24},{52,24},{53,20},{54,24},{55,4808},{56,3608},{57,7008},{58,28},{59,28},
			{60,28},{61,32},{62,134},{63,32},{64,65},{65,24},{66,82},{67,33},{68,33},{69,16},{70,158},{71,78},
			{72,12},{73,12},{74,12},{75,12},{76,12},{77,12},{78,12},{79,12},{80,12},{81,12},
		};
		readonly MemoryStream m = new MemoryStream();
		public readonly int Type;
		readonly bool check;

		public Pkt(int type, bool check = true) { Type = type; this.check = check; I(0).I(type); }
		public Pkt I(params int[] v) { foreach (int x in v) m.Write(BitConverter.GetBytes(x), 0, 4); return this; }
		public Pkt F(params float[] v) { foreach (float x in v) m.Write(BitConverter.GetBytes(x), 0, 4); return this; }
		public Pkt Z(int n) { m.Write(new byte[n], 0, n); return this; }
		public Pkt S(string s, int width) => B(Encoding.UTF8.GetBytes(s ?? ""), width);
		public Pkt B(byte[] b, int width)
		{
			byte[] f = new byte[width];
			Array.Copy(b, f, Math.Min(b.Length, width));
			m.Write(f, 0, width);
			return this;
		}
		public Pkt Item(Item it) => it == null ? Z(44) : I(it.Index, it.Count, it.Improve, it.Melt, 0, 0, 0, 0, 0, 0, it.Experience);
		public Pkt Act(Act a) => I(a.Index).F(a.Front).F(a.From).F(a.To).F(a.Speed).I(a.Skill, a.TargetSort, a.TargetIndex, a.TargetUnique);
		public byte[] Bytes()
		{
			byte[] b = m.ToArray();
			if (check && Sizes.TryGetValue(Type, out int want) && want != b.Length) throw new InvalidOperationException($"packet {Type}: {b.Length} bytes, the client reads {want}");
			BitConverter.GetBytes(b.Length).CopyTo(b, 0);
			return b;
		}

		// G_AVATAR_INFO, 15934 bytes (notes §5.3).
		public Pkt Avatar(Account a, Character c)
		{
			if (c == null) return Z(15934);
			S(a.Id, 101).S(c.Name, 21).I(0, 0).Z(28).Z(24).I(0, c.Outlaw, 0, 0, 0);
			I(c.Tribe, 0, c.Gender, c.Head, c.Face, c.Weapon, c.Level, c.Experience, 0, c.StatPoint, c.Vitality, c.Ki, c.Strength, c.Wisdom, 0, 0, 0, 0, c.SkillPoint);
			for (int i = 0; i < 100; i++) I(c.Skills[i, 0], c.Skills[i, 1]);
			for (int i = 0; i < 13; i++) Item(c.Equipment[i]);
			I(c.Silver, Ids.InventorySize);
			for (int i = 0; i < 300; i++) Item(c.Inventory[i]);
			I(c.TradeSilver);
			for (int i = 0; i < 5; i++) Item(c.Trade[i]);
			I(c.ItemHotkeys).I(c.LifeRatio, c.ManaRatio).I(c.SkillHotkeys).I(c.Quest).I(c.CommunityOptions).I(c.AutoHunt).I(0, 0);
			foreach (string f in c.Friends) S(f, 21);
			return Z(42).I(0, 0, 0);
		}

		// G_MEMBER_INFO, 5521 bytes (notes §5.4): only the ID is filled.
		public Pkt Member(Account a) => I(0).S(a.Id, 101).I(0, 0, 0, 0).Z(5400);

		// G_OBJECT_FOR_AVATAR, 880 bytes (notes §5.7).
		public Pkt ObjectAvatar(Character c, Act act)
		{
			S(c.Name, 21).I(0, 0, 0, c.Outlaw, 0, 0, 0, c.Tribe, 0, c.Gender, c.Head, c.Face, c.Weapon, c.Level);
			for (int i = 0; i < 12; i++) Item(c.Equipment[i]);
			return Z(42).I(0, 0, 0, 0, 0, 0, 0).Z(88).Z(16).Z(21).Z(12).Act(act).I(c.MaxLife, c.Life, c.MaxMana, c.Mana);
		}

		public Pkt Npc(Act act) => I(Ids.Npc).Act(act);
		public Pkt MonsterRecord(Monster mo) => I(Ids.Monster, 0, 0).Act(mo.Action).I(Ids.MonsterLife, mo.Life);
		public Pkt Ground(GroundItem g) => Item(g.Item).I(g.Owner == null ? 0 : 1).S(g.Owner, 21).Act(g.Action);
	}

	// Reads a client packet at fixed offsets (offsets count from the type int at 0).
	public class Req
	{
		public readonly byte[] B;
		public Req(byte[] b) { B = b; }
		public int Type => I(0);
		public int I(int off) => BitConverter.ToInt32(B, off);
		public float F(int off) => BitConverter.ToSingle(B, off);
		public byte[] Raw(int off, int width) { byte[] r = new byte[width]; Array.Copy(B, off, r, 0, width); return r; }
		public string S(int off, int width)
		{
			int n = 0;
			while (n < width && B[off + n] != 0) n++;
			return Encoding.UTF8.GetString(B, off, n);
		}
		public Act Act(int off) => new Act
		{
			Index = I(off), Front = F(off + 4), From = new[] { F(off + 8), F(off + 12), F(off + 16) }, To = new[] { F(off + 20), F(off + 24), F(off + 28) },
			Speed = F(off + 32), Skill = I(off + 36), TargetSort = I(off + 40), TargetIndex = I(off + 44), TargetUnique = I(off + 48),
		};

		// Size of each client packet type including the type int (client packets carry no length; notes §3.1).
		public static readonly int[] Sizes = { 0, 214, 4, 49, 8, 12, 105, 56, 24, 16, 40, 8, 20, 12, 8, 12, 8, 12, 12, 12, 12, 8, 12, 12, 12,
			16, 16, 12, 16, 4, 4, 4, 20, 20, 20, 24, 130, 8, 16, 16, 16, 4, 4, 25, 4, 4, 25, 25, 8 };
	}
}
