// Stand-in of the game's servers: packet reading and writing, and the structure layouts the client decodes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GameServer
{
	// A server packet: [int32 total length][int32 type][body], little-endian, fixed-width NUL-padded strings.
	public class Packet
	{
		// Total size of each server packet type the stand-in sends, as the client's R_* handler of that
		// type reads it.
		public static readonly Dictionary<int, int> Sizes = new Dictionary<int, int>
		{
			{1,16},{2,53448},{3,15950},{4,16},{5,36},{6,25605},{7,896},{8,72},{9,88},{10,137},{11,16},{13,16},{14,16},
			{15,8},{16,72},{18,28},{19,28},{21,44},{22,20},{23,24},{24,28},{25,12},{26,24},{27,12},{28,24},{29,24},
			{30,12},{31,44},{32,12},{33,16},{34,60},{35,60},{36,60},{37,16},{38,16},{39,16},{40,16},{41,16},{44,16},
			{46,16},{47,20},{48,68},{49,20},{50,20},{51,24},{52,24},{53,20},{54,24},{56,3608},{58,28},{59,28},
			{60,28},{62,134},{63,32},{64,65},{65,24},{66,82},
		};

		readonly MemoryStream stream = new MemoryStream();
		public readonly int Type;
		// The locator's frames are no game packets: their sizes are not checked.
		readonly bool checkSize;

		public Packet(int type, bool checkSize = true)
		{
			Type = type;
			this.checkSize = checkSize;
			// The total length, filled in by ToArray.
			Int(0);
			Int(type);
		}

		public Packet Int(params int[] values)
		{
			foreach (int value in values)
			{
				stream.Write(BitConverter.GetBytes(value), 0, 4);
			}
			return this;
		}

		public Packet Float(params float[] values)
		{
			foreach (float value in values)
			{
				stream.Write(BitConverter.GetBytes(value), 0, 4);
			}
			return this;
		}

		public Packet Zeros(int count)
		{
			stream.Write(new byte[count], 0, count);
			return this;
		}

		public Packet String(string text, int width)
		{
			return Bytes(Encoding.UTF8.GetBytes(text ?? ""), width);
		}

		// The bytes cut or padded with zeros to the field's width.
		public Packet Bytes(byte[] bytes, int width)
		{
			byte[] field = new byte[width];
			Array.Copy(bytes, field, Math.Min(bytes.Length, width));
			stream.Write(field, 0, width);
			return this;
		}

		// ITEM_FACTOR, 44 bytes: index, count, improve, melt, socket number, five sockets, experience.
		public Packet Item(Item item)
		{
			if (item == null)
			{
				return Zeros(44);
			}
			return Int(item.Index, item.Count, item.Improve, item.Melt, 0, 0, 0, 0, 0, 0, item.Experience);
		}

		// G_ACTION_INFO, 52 bytes.
		public Packet Action(Act action)
		{
			return Int(action.Index).Float(action.Front).Float(action.From).Float(action.To).Float(action.Speed)
				.Int(action.Skill, action.TargetSort, action.TargetIndex, action.TargetUnique);
		}

		public byte[] ToArray()
		{
			byte[] bytes = stream.ToArray();
			if (checkSize && Sizes.TryGetValue(Type, out int expected) && expected != bytes.Length)
			{
				throw new InvalidOperationException($"packet {Type}: {bytes.Length} bytes, the client reads {expected}");
			}
			BitConverter.GetBytes(bytes.Length).CopyTo(bytes, 0);
			return bytes;
		}

		// G_AVATAR_INFO, 15934 bytes, as the client's PACKET_TO_G_AVATAR_INFO reads it; an empty slot is all zeros.
		public Packet Avatar(Account account, Character character)
		{
			if (character == null)
			{
				return Zeros(15934);
			}
			// ID, name, admin state, gold, logout info, play time and kill points, hide state, outlaw state and points.
			String(account.Id, 101).String(character.Name, 21).Int(0, 0).Zeros(28).Zeros(24).Int(0, character.Outlaw, 0, 0, 0);
			// Tribe (2 ints) to skill point.
			Int(character.Tribe, 0, character.Gender, character.Head, character.Face, character.Weapon, character.Level, character.Experience, 0);
			Int(character.StatPoint, character.Vitality, character.Ki, character.Strength, character.Wisdom, 0, 0, 0, 0, character.SkillPoint);
			for (int i = 0; i < 100; i++)
			{
				Int(character.Skills[i, 0], character.Skills[i, 1]);
			}
			// Twelve equipment slots and the weapon.
			for (int i = 0; i < 13; i++)
			{
				Item(character.Equipment[i]);
			}
			Int(character.Silver, Ids.InventorySize);
			for (int i = 0; i < 300; i++)
			{
				Item(character.Inventory[i]);
			}
			Int(character.TradeSilver);
			for (int i = 0; i < 5; i++)
			{
				Item(character.Trade[i]);
			}
			Int(character.ItemHotkeys).Int(character.LifeRatio, character.ManaRatio).Int(character.SkillHotkeys).Int(character.Quest);
			// Seven community options (none set), the auto hunt options, party and guild gather times.
			Zeros(28).Int(character.AutoHunt).Int(0, 0);
			foreach (string friend in character.Friends)
			{
				String(friend, 21);
			}
			// Party and guild name, guild mark and role.
			return Zeros(42).Int(0, 0, 0);
		}

		// G_MEMBER_INFO, 5521 bytes, as PACKET_TO_G_MEMBER_INFO reads it: only the ID is filled.
		public Packet Member(Account account)
		{
			return Int(0).String(account.Id, 101).Int(0, 0, 0, 0).Zeros(5400);
		}

		// G_OBJECT_FOR_AVATAR, 880 bytes, as PACKET_TO_G_OBJECT_FOR_AVATAR reads it.
		public Packet ObjectAvatar(Character character, Act action)
		{
			String(character.Name, 21).Int(0, 0, 0, character.Outlaw, 0, 0, 0);
			Int(character.Tribe, 0, character.Gender, character.Head, character.Face, character.Weapon, character.Level);
			for (int i = 0; i < 12; i++)
			{
				Item(character.Equipment[i]);
			}
			// Party, guild, states, buffs and community fields, all empty; then the action, life and mana (maximum, current).
			Zeros(42).Int(0, 0, 0, 0, 0, 0, 0).Zeros(88).Zeros(16).Zeros(21).Zeros(12);
			return Action(action).Int(character.MaxLife, character.Life, character.MaxMana, character.Mana);
		}

		// The NPC, monster and ground item records of the zone.
		public Packet Npc(Act action)
		{
			return Int(Ids.Npc).Action(action);
		}

		public Packet MonsterRecord(Monster monster)
		{
			return Int(Ids.Monster, 0, 0).Action(monster.Action).Int(Ids.MonsterLife, monster.Life);
		}

		public Packet Ground(GroundItem groundItem)
		{
			return Item(groundItem.Item).Int(0).Zeros(21).Action(groundItem.Action);
		}
	}

	// Reads a client packet at fixed offsets (offsets count from the type int at 0).
	public class Request
	{
		// Size of each client packet type including the type int, as the client's T_* senders build them
		// (client packets carry no length).
		public static readonly int[] Sizes = { 0, 214, 4, 49, 8, 12, 105, 56, 24, 16, 40, 8, 20, 12, 8, 12, 8, 12, 12, 12, 12, 8, 12, 12, 12,
			16, 16, 12, 16, 4, 4, 4, 20, 20, 20, 24, 130, 8, 16, 16, 16, 4, 4, 25, 4, 4, 25, 25, 8 };

		public readonly byte[] Data;

		public Request(byte[] data)
		{
			Data = data;
		}

		public int Type
		{
			get
			{
				return Int(0);
			}
		}

		public int Int(int offset)
		{
			return BitConverter.ToInt32(Data, offset);
		}

		public float Float(int offset)
		{
			return BitConverter.ToSingle(Data, offset);
		}

		public byte[] Bytes(int offset, int width)
		{
			byte[] field = new byte[width];
			Array.Copy(Data, offset, field, 0, width);
			return field;
		}

		// A NUL-padded string field.
		public string String(int offset, int width)
		{
			int length = 0;
			while (length < width && Data[offset + length] != 0)
			{
				length++;
			}
			return Encoding.UTF8.GetString(Data, offset, length);
		}

		// G_ACTION_INFO, 52 bytes.
		public Act Action(int offset)
		{
			return new Act
			{
				Index = Int(offset),
				Front = Float(offset + 4),
				From = new[] { Float(offset + 8), Float(offset + 12), Float(offset + 16) },
				To = new[] { Float(offset + 20), Float(offset + 24), Float(offset + 28) },
				Speed = Float(offset + 32),
				Skill = Int(offset + 36),
				TargetSort = Int(offset + 40),
				TargetIndex = Int(offset + 44),
				TargetUnique = Int(offset + 48),
			};
		}
	}
}
