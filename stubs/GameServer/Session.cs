// Stand-in of the game's servers: one game-port connection (lobby or zone) and its packet handlers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	partial class Session
	{
		readonly Server server;
		readonly Socket socket;
		public readonly int Id;
		public Account Account;
		public Character Character;
		public bool InZone;
		public Act Action;

		public Session(Server server, Socket socket, int id)
		{
			this.server = server;
			this.socket = socket;
			Id = id;
		}

		// The player's server index and unique number in the zone.
		public int ObjectIndex
		{
			get
			{
				return Id;
			}
		}

		public int Unique
		{
			get
			{
				return Ids.AvatarUnique + Id;
			}
		}

		// Reads the packets one by one (the type tells the size) and handles each under the server's lock.
		public void Run()
		{
			try
			{
				byte[] head = new byte[4];
				while (Read(head, 0, 4))
				{
					int type = BitConverter.ToInt32(head, 0);
					if (type < 1 || type >= Request.Sizes.Length)
					{
						break;
					}
					byte[] data = new byte[Request.Sizes[type]];
					head.CopyTo(data, 0);
					if (!Read(data, 4, data.Length - 4))
					{
						break;
					}
					lock (server.Sync)
					{
						Handle(new Request(data));
						server.Log(this, type, data);
					}
				}
			}
			catch (Exception exception)
			{
				if (!(exception is SocketException || exception is ObjectDisposedException))
				{
					Console.Error.WriteLine(exception);
				}
			}
			finally
			{
				lock (server.Sync)
				{
					Leave();
					server.Sessions.Remove(this);
				}
				Close();
			}
		}

		bool Read(byte[] buffer, int offset, int count)
		{
			while (count > 0)
			{
				int received = socket.Receive(buffer, offset, count, SocketFlags.None);
				if (received < 1)
				{
					return false;
				}
				offset += received;
				count -= received;
			}
			return true;
		}

		public void Close()
		{
			try
			{
				socket.Close();
			}
			catch (Exception)
			{
			}
		}

		public void Send(Packet packet)
		{
			Send(packet.ToArray());
		}

		void Send(byte[] bytes)
		{
			try
			{
				socket.Send(bytes);
			}
			catch (Exception)
			{
			}
		}

		// The players in this player's zone, this one included or not.
		IEnumerable<Session> ZoneSessions
		{
			get
			{
				return server.Sessions.Where(session => session.InZone && session.Character.Zone == Character.Zone);
			}
		}

		IEnumerable<Session> Others
		{
			get
			{
				return ZoneSessions.Where(session => session != this);
			}
		}

		void SendToZone(Packet packet)
		{
			byte[] bytes = packet.ToArray();
			foreach (Session session in ZoneSessions.ToList())
			{
				session.Send(bytes);
			}
		}

		void SendToOthers(Packet packet)
		{
			byte[] bytes = packet.ToArray();
			foreach (Session session in Others.ToList())
			{
				session.Send(bytes);
			}
		}

		Session Player(int index, int unique)
		{
			return ZoneSessions.FirstOrDefault(session => session.ObjectIndex == index && session.Unique == unique);
		}

		// The logged-in players.
		int Present
		{
			get
			{
				return server.Sessions.Count(session => session.Account != null);
			}
		}

		// Client packet types as the client's T_* senders number them (1-12 and 36-38 by their literals,
		// 13-35 by PACKET_SORT); the fields are read at the senders' offsets. Past zone entry (6) a packet
		// counts only in a zone.
		void Handle(Request request)
		{
			if (request.Type > 6 && !InZone)
			{
				return;
			}
			switch (request.Type)
			{
				// Lobby and zone entry.
				case 1:
					Load(request.String(12, 101), request.String(113, 101));
					break;
				case 3:
					Create(request.Int(4), request.String(8, 21), request.Int(29), request.Int(33), request.Int(37), request.Int(41), request.Int(45));
					break;
				case 4:
					Delete(request.Int(4));
					break;
				case 5:
					Zone1(request.Int(4), request.Int(8));
					break;
				case 6:
					Zone2(request.String(4, 101));
					break;
				// Moving, fighting, the character's points and settings.
				case 7:
					Action1(request.Action(4));
					break;
				case 8:
					Action2(request);
					break;
				case 9:
					Coordinate(request.Float(4), request.Float(8), request.Float(12));
					break;
				case 10:
					Hit(request.Int(4), request.Int(20), request.Int(24), request.Int(28), request.Int(32), request.Int(36));
					EndDuelOnDeath();
					break;
				case 11:
					Revive(request.Int(4));
					break;
				case 12:
					UseStatPoint(request.Int(4), request.Int(8), request.Int(12), request.Int(16));
					break;
				case 13:
					UseSkillPoint(request.Int(4), request.Int(8));
					break;
				case 14:
					SetOutlaw(request.Int(4));
					break;
				case 15:
					SetRecoveryRatio(request.Int(4), request.Int(8));
					break;
				case 16:
					UseItemHotkey(request.Int(4));
					break;
				case 17:
					SetItemHotkey(request.Int(4), request.Int(8));
					break;
				case 18:
					SetHotkey(Character.SkillHotkeys, request.Int(4) - 1, request.Int(8), 40, 41);
					break;
				case 20:
					SetHotkey(Character.AutoHunt, request.Int(4), request.Int(8), 0, 44);
					break;
				// Items (Session.Items.cs).
				case 21:
					UseInventoryItem(request.Int(4));
					break;
				case 22:
					ToWorld(request.Int(4), request.Int(8));
					break;
				case 23:
					ToEquip(request.Int(4), request.Int(8));
					break;
				case 24:
					ToInventory(request.Int(4), request.Int(8));
					break;
				case 25:
					ToTrade(request.Int(4), request.Int(8), request.Int(12));
					break;
				case 26:
					FromTrade(request.Int(4), request.Int(8), request.Int(12));
					break;
				case 27:
					Sell(request.Int(4), request.Int(8));
					break;
				case 28:
					Buy(request.Int(4), request.Int(8), request.Int(12));
					break;
				case 30:
					Send(ShopList());
					break;
				case 32:
					Enhance(request.Int(4), request.Int(8), request.Int(12));
					break;
				case 33:
					LevelUp(request.Int(4), request.Int(8), request.Int(12));
					break;
				case 34:
					Melt(request.Int(4), request.Int(8), request.Int(12));
					break;
				// Chat, quest and community (Session.Community.cs).
				case 36:
					Chat(request);
					break;
				case 37:
					Quest(request.Int(4));
					break;
				case 38:
					Community(request.Int(4), request.Int(8), request.Int(12));
					break;
			}
		}

		// Lobby ------------------------------------------------------------------------------------

		// A new ID makes an account with the password given; a known one needs its password.
		void Load(string id, string password)
		{
			if (!server.Accounts.TryGetValue(id, out Account account))
			{
				account = new Account { Id = id, Password = password };
				server.Accounts[id] = account;
			}
			int fail = account.Password == password ? 0 : Ids.LoadWrongPassword;
			if (fail == 0)
			{
				Account = account;
			}
			Packet packet = new Packet(2).Int(fail, Ids.PlayerLimit, Present, Ids.Channel).Member(account).String(fail == 0 ? account.Id : "", 101);
			foreach (Character character in account.Characters)
			{
				packet.Avatar(account, fail == 0 ? character : null);
			}
			Send(packet);
		}

		void Create(int slot, string name, int tribe, int gender, int head, int face, int weapon)
		{
			int result = Ids.CreateOk;
			if (Account == null || slot < 1 || slot > 3 || Account.Characters[slot - 1] != null)
			{
				result = Ids.CreateExist;
			}
			else if (name.Length == 0 || server.Accounts.Values.Any(account => account.Characters.Any(character => character?.Name == name)))
			{
				result = Ids.CreateDupName;
			}
			Character created = null;
			if (result == Ids.CreateOk)
			{
				created = new Character
				{
					Name = name,
					Tribe = tribe,
					Gender = gender,
					Head = head,
					Face = face,
					Weapon = weapon,
					Silver = Ids.StartSilver,
					StatPoint = Ids.StartStatPoint,
					SkillPoint = Ids.StartSkillPoint,
				};
				created.Life = created.MaxLife;
				created.Mana = created.MaxMana;
				created.Inventory[0] = new Item { Index = Ids.StartWeapon(tribe), Count = 1 };
				created.Inventory[1] = new Item { Index = Ids.StartArmour(tribe), Count = 1 };
				created.Inventory[2] = new Item { Index = Ids.LifePotion, Count = 10 };
				created.Inventory[3] = new Item { Index = Ids.ManaPotion, Count = 10 };
				created.ItemHotkeys = new[] { Ids.LifePotion, Ids.ManaPotion };
				int[] skills = Ids.Skills(tribe);
				for (int i = 0; i < skills.Length; i++)
				{
					created.Skills[i, 0] = skills[i];
					created.Skills[i, 1] = 1;
				}
				Account.Characters[slot - 1] = created;
				Account.Slot = slot;
			}
			Send(new Packet(3).Int(result, result == Ids.CreateOk ? slot : 0).Avatar(Account, created));
		}

		void Delete(int slot)
		{
			bool ok = Account != null && slot >= 1 && slot <= 3 && Account.Characters[slot - 1] != null;
			if (ok)
			{
				Account.Characters[slot - 1] = null;
			}
			Send(new Packet(4).Int(ok ? 0 : 2, slot));
		}

		// In the lobby the first value is the slot; in a zone it is the kind of move and zone the target (0 = stay).
		// The reply sends the client to this server's game port for the zone.
		void Zone1(int slotOrMove, int zone)
		{
			if (!InZone)
			{
				if (Account == null || slotOrMove < 1 || slotOrMove > 3 || Account.Characters[slotOrMove - 1] == null)
				{
					Send(new Packet(5).Int(1, 0).Zeros(16).Int(0));
					return;
				}
				Account.Slot = slotOrMove;
				Character = Account.Current;
			}
			else
			{
				Leave();
				if (zone > 0 && zone != Character.Zone)
				{
					Character.Zone = zone;
					Character.Position = (float[])Ids.Spawn.Clone();
				}
			}
			Send(new Packet(5).Int(0, Character.Zone).String("127.0.0.1", 16).Int(server.GamePort));
		}

		// Zone entry with the account's ID: the player's own data, then the zone's objects and players; the
		// others of the zone are told of the newcomer. An older connection of the account leaves the zone.
		void Zone2(string accountId)
		{
			if (!server.Accounts.TryGetValue(accountId, out Account account) || account.Current == null)
			{
				Close();
				return;
			}
			foreach (Session old in server.Sessions.Where(session => session != this && session.Account == account && session.InZone).ToList())
			{
				old.Leave();
			}
			Account = account;
			Character = account.Current;
			if (Character.Life <= 0)
			{
				Character.Life = Character.MaxLife;
			}
			Action = Act.At(Ids.AppearAction, Character.Position);
			Action.Speed = Ids.Speed;
			InZone = true;
			// Player counts, world info, channel, the avatar, party and guild info, then the player's own object.
			Send(new Packet(6).Int(Ids.PlayerLimit, Present).Zeros(7000).Int(Ids.Channel).Avatar(account, Character).Zeros(138).Zeros(1625)
				.Int(ObjectIndex, Unique).ObjectAvatar(Character, Action));
			Zone zoneState = server.ZoneOf(Character.Zone);
			Send(new Packet(8).Int(Ids.NpcObject, Ids.NpcUnique).Npc(Act.At(Ids.AppearAction, Ids.NpcAt)));
			Send(new Packet(9).Int(zoneState.Monster.Index, zoneState.Monster.Unique).MonsterRecord(zoneState.Monster));
			foreach (GroundItem groundItem in zoneState.Items)
			{
				Send(new Packet(10).Int(groundItem.Index, groundItem.Unique).Ground(groundItem));
			}
			foreach (Session other in Others)
			{
				Send(new Packet(7).Int(other.ObjectIndex, other.Unique).ObjectAvatar(other.Character, other.Action));
			}
			SendToOthers(new Packet(7).Int(ObjectIndex, Unique).ObjectAvatar(Character, Action));
		}

		void Leave()
		{
			if (!InZone)
			{
				return;
			}
			SendToOthers(new Packet(11).Int(ObjectIndex, Unique));
			// A trade or duel under way ends with the player leaving; with no partner there is nothing to tell.
			if (Partner != null)
			{
				CancelTrade();
			}
			InZone = false;
		}

		// Zone -------------------------------------------------------------------------------------

		Packet ActionOk(int sort, int index, int unique, Act action)
		{
			return new Packet(16).Int(sort, index, unique).Action(action);
		}

		// A full action: to every player of the zone; a pick-up action picks up its ground item.
		void Action1(Act action)
		{
			Action = action;
			Character.Position = (float[])action.From.Clone();
			SendToZone(ActionOk(1, ObjectIndex, Unique, action));
			if (action.Index == Ids.PickUpAction && action.TargetSort == 4)
			{
				PickUp(action.TargetIndex, action.TargetUnique);
			}
			SpendMana(action);
		}

		// A skill's action takes the skill's mana at the character's grade of it; the run towards the skill's
		// target carries the skill too and takes nothing.
		void SpendMana(Act action)
		{
			if (action.Skill <= 0 || (action.Index >= Ids.RunSkillAction && action.Index < Ids.RunSkillAction + 3))
			{
				return;
			}
			int cost = Ids.Skill(action.Skill).Mana(SkillGrade(action.Skill));
			if (cost <= 0)
			{
				return;
			}
			Character.Mana = Math.Max(0, Character.Mana - cost);
			SendToZone(new Packet(19).Int(1, ObjectIndex, Unique, Character.MaxMana, Character.Mana));
		}

		// The character's grade of a skill, 0 if not learned.
		int SkillGrade(int skill)
		{
			for (int i = 0; i < 100; i++)
			{
				if (Character.Skills[i, 0] == skill)
				{
					return Character.Skills[i, 1];
				}
			}
			return 0;
		}

		// A hit's damage: the attack of the attacker's level (LEVEL_INFO), its strength, its weapon's attack
		// (ITEM_INFO) and, for a skill, the skill's attack at the attacker's grade of it (SKILL_INFO).
		int Damage(int skill)
		{
			int damage = Ids.Attack(Character.Level) + Character.Strength;
			Item weapon = Character.Equipment[Ids.WeaponSlot];
			if (weapon != null)
			{
				damage += Ids.Item(weapon.Index).Attack;
			}
			if (skill > 0)
			{
				damage += Ids.Skill(skill).Attack(SkillGrade(skill));
			}
			return damage;
		}

		// A short action (index, front, place): the last full action standing there, to the others.
		void Action2(Request request)
		{
			Action = Action.Copy();
			Action.Index = request.Int(4);
			Action.Front = request.Float(8);
			Action.From = new[] { request.Float(12), request.Float(16), request.Float(20) };
			Action.To = (float[])Action.From.Clone();
			Character.Position = (float[])Action.From.Clone();
			SendToOthers(ActionOk(1, ObjectIndex, Unique, Action));
		}

		void Coordinate(float x, float y, float z)
		{
			Character.Position = new[] { x, y, z };
			Action.From = (float[])Character.Position.Clone();
		}

		// hitState 1: this player hit the other object; 2: the zone's monster hit this player (the client reports
		// no other). A player's hit does the attacker's damage with the hit's skill, the monster its MONSTER_INFO attack.
		void Hit(int state, int sort, int index, int unique, int action, int skill)
		{
			Zone zone = server.ZoneOf(Character.Zone);
			bool zoneMonster = sort == 3 && zone.Monster.Index == index && zone.Monster.Unique == unique;
			if (state == 1 && zoneMonster)
			{
				Monster monster = zone.Monster;
				int damage = Damage(skill);
				monster.Life = Math.Max(0, monster.Life - damage);
				SendToZone(new Packet(21).Int(1, ObjectIndex, Unique, 3, index, unique, state, action, damage));
				SendToZone(new Packet(18).Int(3, index, unique, Ids.MonsterLife, monster.Life));
				if (monster.Life > 0)
				{
					FightBack(zone, monster);
					return;
				}
				// The monster dies and the next one appears in its place.
				SendToZone(new Packet(13).Int(index, unique));
				GainExperience(Ids.MonsterExp);
				CountKill();
				zone.Monster = new Monster { Unique = unique + 1 };
				SendToZone(new Packet(9).Int(zone.Monster.Index, zone.Monster.Unique).MonsterRecord(zone.Monster));
			}
			else if (state == 1 && sort == 1 && Player(index, unique) is Session target && target != this && target.Character.Life > 0)
			{
				int damage = Damage(skill);
				SendToZone(new Packet(21).Int(1, ObjectIndex, Unique, 1, index, unique, state, action, damage));
				target.Hurt(damage);
			}
			else if (state == 2 && Character.Life > 0 && zoneMonster)
			{
				SendToZone(new Packet(21).Int(sort, index, unique, 1, ObjectIndex, Unique, state, action, Ids.MonsterAttack));
				Hurt(Ids.MonsterAttack);
			}
		}

		// A monster hit by a player fights back: its attack action aimed at the player (the client reports the
		// hit, T_HIT state 2), one every MonsterAttackMilliseconds, until it dies or the player dies or leaves
		// the zone.
		void FightBack(Zone zone, Monster monster)
		{
			if (monster.Target != null)
			{
				return;
			}
			monster.Target = this;
			Thread thread = new Thread(() =>
			{
				while (true)
				{
					Thread.Sleep(Ids.MonsterAttackMilliseconds);
					lock (server.Sync)
					{
						if (zone.Monster != monster || !InZone || Character.Zone != zone.Number || Character.Life <= 0)
						{
							monster.Target = null;
							return;
						}
						Act attack = Act.At(Ids.MonsterAttackAction, monster.Action.From);
						attack.TargetSort = 1;
						attack.TargetIndex = ObjectIndex;
						attack.TargetUnique = Unique;
						monster.Action = attack;
						SendToZone(ActionOk(3, monster.Index, monster.Unique, attack));
					}
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}

		// Life lost; with none left the player is dead: R_REVIVE_TIME opens the death popup with the seconds
		// before a revive, and is sent again a second apart down to 0 (the popup counts nothing down itself).
		void Hurt(int damage)
		{
			Character.Life = Math.Max(0, Character.Life - damage);
			SendToZone(new Packet(18).Int(1, ObjectIndex, Unique, Character.MaxLife, Character.Life));
			if (Character.Life > 0)
			{
				return;
			}
			Thread thread = new Thread(() =>
			{
				for (int seconds = Ids.ReviveSeconds; seconds >= 0; seconds--)
				{
					lock (server.Sync)
					{
						if (!InZone || Character.Life > 0)
						{
							return;
						}
						Send(new Packet(27).Int(seconds));
					}
					Thread.Sleep(1000);
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}

		// Experience counts within the level: reaching the level's LEVEL_UP_EXP raises the level and what is
		// over carries on. The level goes first (the client sets its experience to 0 on it), then what is left.
		void GainExperience(int gain)
		{
			Character.Experience += gain;
			int petExperience = GainPetExperience(gain);
			int level = Character.Level;
			while (Character.Experience >= Ids.LevelUpExp(Character.Level))
			{
				Character.Experience -= Ids.LevelUpExp(Character.Level);
				Character.Level++;
				Character.StatPoint += Ids.StartStatPoint;
				Character.SkillPoint++;
			}
			if (Character.Level > level)
			{
				Character.Life = Character.MaxLife;
				Character.Mana = Character.MaxMana;
				SendToZone(new Packet(26).Int(1, ObjectIndex, Unique, Character.Level));
				SendToZone(new Packet(18).Int(1, ObjectIndex, Unique, Character.MaxLife, Character.Life));
				SendToZone(new Packet(19).Int(1, ObjectIndex, Unique, Character.MaxMana, Character.Mana));
				Send(new Packet(24).Int(Character.StatPoint, Character.Vitality, Character.Ki, Character.Strength, Character.Wisdom));
				Send(new Packet(25).Int(Character.SkillPoint));
			}
			Send(new Packet(22).Int(Character.Experience, petExperience, 0));
		}

		// 0 = where the player died, 2 = "perfect" revive with its item, which is refused without it
		// (R_INVALID_T_G_ACTION_INFO_1 frees the client's action wait); each brings back its share of life.
		void Revive(int sort)
		{
			int slot = Slot(Ids.PerfectReviveItem);
			if (sort == Ids.PerfectRevive && slot < 0)
			{
				Send(new Packet(15));
				return;
			}
			if (sort == Ids.PerfectRevive)
			{
				Take(slot, 1);
			}
			Character.Life = Math.Max(1, Character.MaxLife * Ids.ReviveLifePercent[Math.Clamp(sort, 0, Ids.PerfectRevive)] / 100);
			Character.Mana = Character.MaxMana;
			Action = Act.At(Ids.AppearAction, Character.Position);
			Action.Speed = Ids.Speed;
			SendToZone(new Packet(18).Int(1, ObjectIndex, Unique, Character.MaxLife, Character.Life));
			SendToZone(new Packet(19).Int(1, ObjectIndex, Unique, Character.MaxMana, Character.Mana));
			SendToZone(ActionOk(1, ObjectIndex, Unique, Action));
		}

		void UseStatPoint(int vitality, int ki, int strength, int wisdom)
		{
			int total = vitality + ki + strength + wisdom;
			if (vitality >= 0 && ki >= 0 && strength >= 0 && wisdom >= 0 && total <= Character.StatPoint)
			{
				Character.StatPoint -= total;
				Character.Vitality += vitality;
				Character.Ki += ki;
				Character.Strength += strength;
				Character.Wisdom += wisdom;
			}
			Send(new Packet(24).Int(Character.StatPoint, Character.Vitality, Character.Ki, Character.Strength, Character.Wisdom));
			Send(new Packet(28).Int(Character.StatPoint, Character.Vitality, Character.Ki, Character.Strength));
		}

		// The skill's row, or the first empty one for a new skill.
		void UseSkillPoint(int points, int skill)
		{
			int row = -1;
			for (int i = 0; i < 100 && row < 0; i++)
			{
				if (Character.Skills[i, 0] == skill)
				{
					row = i;
				}
			}
			for (int i = 0; i < 100 && row < 0; i++)
			{
				if (Character.Skills[i, 0] == 0)
				{
					row = i;
				}
			}
			bool ok = row >= 0 && skill > 0 && points > 0 && points <= Character.SkillPoint;
			if (ok)
			{
				Character.SkillPoint -= points;
				Character.Skills[row, 0] = skill;
				Character.Skills[row, 1]++;
				Send(new Packet(29).Int(Character.SkillPoint, row, skill, Character.Skills[row, 1]));
			}
			Send(new Packet(30).Int(ok ? 0 : 1));
		}

		// The outlaw state: shown to the zone, confirmed to the player.
		void SetOutlaw(int outlaw)
		{
			Character.Outlaw = outlaw;
			SendToZone(new Packet(31).Int(1, ObjectIndex, Unique, 0, 0, Character.Outlaw, 0, 0, 0));
			Send(new Packet(32).Int(Character.Outlaw));
		}

		void SetRecoveryRatio(int lifeRatio, int manaRatio)
		{
			Character.LifeRatio = lifeRatio;
			Character.ManaRatio = manaRatio;
			Send(new Packet(33).Int(Character.LifeRatio, Character.ManaRatio));
		}

		// Skill hotkeys (1-based slot in, 0-based position out) and auto hunt: the info reply (0 = none)
		// and the ok reply.
		void SetHotkey(int[] store, int position, int value, int info, int ok)
		{
			if (position >= 0 && position < store.Length)
			{
				store[position] = value;
			}
			if (info != 0)
			{
				Send(new Packet(info).Int(position, value));
			}
			Send(new Packet(ok).Int(position, value));
		}

		// Chat: the type, the message (101 bytes at 8) and a name (21 bytes at 109), which is the speaker's for
		// every type but a whisper, whose name is the one it is for. A whisper goes to that character only,
		// with the speaker's name; the rest goes to the zone as it came.
		void Chat(Request request)
		{
			int type = request.Int(4);
			byte[] message = request.Bytes(8, 101);
			if (type != Ids.ChatWhisper)
			{
				SendToZone(new Packet(62).Int(type).Bytes(request.Bytes(109, 21), 21).Bytes(message, 101));
				return;
			}
			string name = request.String(109, 21);
			Session target = server.Sessions.FirstOrDefault(session => session.InZone && session.Character.Name == name);
			target?.Send(new Packet(62).Int(type).String(Character.Name, 21).Bytes(message, 101));
		}

		// A kill of the taken quest's monster counts towards the number its row asks for, reported as an info
		// reply (R_QUEST_INFO).
		void CountKill()
		{
			int[] quest = Character.Quest;
			QuestRow taken = Ids.Quest(Character.Tribe, quest[Ids.QuestMaxRecept]);
			if (quest[Ids.QuestState] == Ids.QuestReady || taken == null || taken.Monster != Ids.Monster || quest[Ids.QuestCondition] >= taken.Count)
			{
				return;
			}
			quest[Ids.QuestCondition]++;
			Send(new Packet(63).Int(Ids.QuestInfoOk).Int(quest));
		}

		// Accepting takes the tribe's next quest (MAX_RECEPT becomes its step, as UIQuestInfo looks it up, and
		// QUEST_DATA_INDEX its TYPE, which the client reads as the type). Handing in a taken quest whose number
		// is reached gives its reward and makes the state ready again; before, it is refused. Info only reports.
		// The reply's first int is the UIQuestInfo.UpdateData code of the request.
		void Quest(int sort)
		{
			int[] quest = Character.Quest;
			bool ready = quest[Ids.QuestState] == Ids.QuestReady;
			int code;
			if (sort == Ids.QuestTaken)
			{
				QuestRow next = Ids.Quest(Character.Tribe, quest[Ids.QuestMaxRecept] + 1);
				code = ready && next != null ? Ids.QuestAcceptOk : Ids.QuestAcceptFail;
				if (code == Ids.QuestAcceptOk)
				{
					quest[Ids.QuestState] = Ids.QuestTakenState;
					quest[Ids.QuestDataIndex] = next.Type;
					quest[Ids.QuestMaxRecept]++;
					quest[Ids.QuestCondition] = 0;
				}
			}
			else if (sort == Ids.QuestSuccess)
			{
				QuestRow taken = Ids.Quest(Character.Tribe, quest[Ids.QuestMaxRecept]);
				code = !ready && taken != null && quest[Ids.QuestCondition] >= taken.Count ? Ids.QuestHandInOk : Ids.QuestHandInFail;
				if (code == Ids.QuestHandInOk)
				{
					quest[Ids.QuestState] = Ids.QuestReady;
					Reward(taken);
				}
			}
			else
			{
				code = Ids.QuestInfoOk;
			}
			Send(new Packet(63).Int(code).Int(quest));
		}

		// A quest's reward, three (kind, value) pairs: experience, silver (kind 1 of the silver record shows
		// what was gained), one of an item (kind 3 shows it acquired).
		void Reward(QuestRow row)
		{
			for (int i = 0; i < row.Rewards.Length; i += 2)
			{
				int kind = row.Rewards[i];
				int value = row.Rewards[i + 1];
				if (kind == Ids.RewardExperience)
				{
					GainExperience(value);
				}
				else if (kind == Ids.RewardSilver)
				{
					Character.Silver += value;
					SilverInfo(1);
				}
				else if (kind == Ids.RewardItem)
				{
					Put(new Item { Index = value, Count = 1 }, 3);
				}
			}
		}
	}
}
