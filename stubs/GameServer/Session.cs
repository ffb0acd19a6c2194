// Stand-in of the game's servers: one game-port connection (lobby or zone) and its packet handlers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

namespace GameServer
{
	partial class Session
	{
		readonly Server srv;
		readonly Socket sock;
		public readonly int Id;
		public Account Account;
		public Character Char;
		public bool InZone;
		public Act Action;
		public int ObjectIndex => Id;
		public int Unique => Ids.AvatarUnique + Id;

		public Session(Server srv, Socket sock, int id) { this.srv = srv; this.sock = sock; Id = id; }

		public void Run()
		{
			try
			{
				byte[] head = new byte[4];
				while (Read(head, 0, 4))
				{
					int type = BitConverter.ToInt32(head, 0);
					if (type < 1 || type >= Req.Sizes.Length) break;
					byte[] b = new byte[Req.Sizes[type]];
					head.CopyTo(b, 0);
					if (!Read(b, 4, b.Length - 4)) break;
					lock (srv.Sync) { Handle(new Req(b)); srv.Log(this, type); }
				}
			}
			catch (Exception e) { if (!(e is SocketException || e is ObjectDisposedException)) Console.Error.WriteLine(e); }
			finally { lock (srv.Sync) { Leave(); srv.Sessions.Remove(this); } Close(); }
		}

		bool Read(byte[] b, int off, int n)
		{
			while (n > 0) { int k = sock.Receive(b, off, n, SocketFlags.None); if (k < 1) return false; off += k; n -= k; }
			return true;
		}

		public void Close() { try { sock.Close(); } catch (Exception) { } }

		public void Send(Pkt p) => Send(p.Bytes());
		void Send(byte[] b) { try { sock.Send(b); } catch (Exception) { } }

		IEnumerable<Session> Here => srv.Sessions.Where(s => s.InZone && s.Char.Zone == Char.Zone);
		IEnumerable<Session> Others => Here.Where(s => s != this);
		void ToZone(Pkt p) { byte[] b = p.Bytes(); foreach (Session s in Here.ToList()) s.Send(b); }
		void ToOthers(Pkt p) { byte[] b = p.Bytes(); foreach (Session s in Others.ToList()) s.Send(b); }
		Session Player(int index, int unique) => Here.FirstOrDefault(s => s.ObjectIndex == index && s.Unique == unique);
		int Present => srv.Sessions.Count(s => s.Account != null);

		void Handle(Req r)
		{
			if (r.Type > 6 && !InZone) return;
			switch (r.Type)
			{
				case 1: Load(r.S(12, 101), r.S(113, 101)); break;
				case 3: Create(r.I(4), r.S(8, 21), r.I(29), r.I(33), r.I(37), r.I(41), r.I(45)); break;
				case 4: Delete(r.I(4)); break;
				case 5: Zone1(r.I(4), r.I(8)); break;
				case 6: Zone2(r.S(4, 101)); break;
				case 7: Action1(r.Act(4)); break;
				case 8: Action2(r); break;
				case 9: Char.Position = new[] { r.F(4), r.F(8), r.F(12) }; Action.From = (float[])Char.Position.Clone(); break;
				case 10: Hit(r.I(4), r.I(20), r.I(24), r.I(28), r.I(32)); break;
				case 11: Revive(r.I(4)); break;
				case 12: UseStatPoint(r.I(4), r.I(8), r.I(12), r.I(16)); break;
				case 13: UseSkillPoint(r.I(4), r.I(8)); break;
				case 14: Char.Outlaw = r.I(4); ToZone(new Pkt(31).I(1, ObjectIndex, Unique, 0, 0, Char.Outlaw, 0, 0, 0)); Send(new Pkt(32).I(Char.Outlaw)); break;
				case 15: Char.LifeRatio = r.I(4); Char.ManaRatio = r.I(8); Send(new Pkt(33).I(Char.LifeRatio, Char.ManaRatio)); break;
				case 16: UseItemHotkey(r.I(4)); break;
				case 17: SetHotkey(Char.ItemHotkeys, r.I(4) - 1, r.I(8), 37, 39); break;
				case 18: SetHotkey(Char.SkillHotkeys, r.I(4) - 1, r.I(8), 40, 41); break;
				case 19: SetHotkey(Char.CommunityOptions, r.I(4), r.I(8), 0, 43); break;
				case 20: SetHotkey(Char.AutoHunt, r.I(4), r.I(8), 0, 44); break;
				case 21: UseInventoryItem(r.I(4)); break;
				case 22: ToWorld(r.I(4), r.I(8)); break;
				case 23: ToEquip(r.I(4), r.I(8)); break;
				case 24: ToInventory(r.I(4), r.I(8)); break;
				case 25: ToTrade(r.I(4), r.I(8), r.I(12)); break;
				case 26: FromTrade(r.I(4), r.I(8), r.I(12)); break;
				case 27: Sell(r.I(4), r.I(8)); break;
				case 28: Buy(r.I(4), r.I(8), r.I(12)); break;
				case 29: Send(ShopList(55, true)); break;
				case 30: Send(ShopList(56, false)); break;
				case 31: Send(new Pkt(57).Z(7000)); break;
				case 32: case 33: case 34: Work(r.Type, r.I(4), r.I(8), r.I(12)); break;
				case 35: Send(new Pkt(61).I(1, r.I(8) >= 0 ? r.I(8) : r.I(12), 0, r.I(16), 0, 0)); break;
				case 36: ToZone(new Pkt(62).I(r.I(4)).B(r.Raw(109, 21), 21).B(r.Raw(8, 101), 101)); break;
				case 37: Quest(r.I(4)); break;
				case 38: Community(r.I(4), r.I(8), r.I(12)); break;
				case 48: Send(new Pkt(80).I(0)); break;
				default: if (r.Type >= 39 && r.Type <= 47) Send(new Pkt(72 + r.Type - 39).I(0)); break;
			}
		}

		// Lobby ------------------------------------------------------------------------------------

		void Load(string id, string password)
		{
			if (!srv.Accounts.TryGetValue(id, out Account a)) srv.Accounts[id] = a = new Account { Id = id, Password = password };
			int fail = a.Password == password ? 0 : Ids.LoadWrongPassword;
			if (fail == 0) Account = a;
			Pkt p = new Pkt(2).I(fail, Ids.PlayerLimit, Present, Ids.Channel).Member(a).S(fail == 0 ? a.Id : "", 101);
			foreach (Character c in a.Characters) p.Avatar(a, fail == 0 ? c : null);
			Send(p);
		}

		void Create(int slot, string name, int tribe, int gender, int head, int face, int weapon)
		{
			int result = Ids.CreateOk;
			if (Account == null || slot < 1 || slot > 3 || Account.Characters[slot - 1] != null) result = Ids.CreateExist;
			else if (name.Length == 0 || srv.Accounts.Values.Any(a => a.Characters.Any(c => c?.Name == name))) result = Ids.CreateDupName;
			Character ch = null;
			if (result == Ids.CreateOk)
			{
				ch = new Character { Name = name, Tribe = tribe, Gender = gender, Head = head, Face = face, Weapon = weapon,
					Silver = Ids.StartSilver, StatPoint = Ids.StartStatPoint, SkillPoint = Ids.StartSkillPoint };
				ch.Life = ch.MaxLife;
				ch.Mana = ch.MaxMana;
				ch.Inventory[0] = new Item { Index = Ids.StartWeapon(tribe), Count = 1 };
				ch.Inventory[1] = new Item { Index = Ids.StartArmour(tribe), Count = 1 };
				ch.Inventory[2] = new Item { Index = Ids.LifePotion, Count = 10 };
				ch.Inventory[3] = new Item { Index = Ids.ManaPotion, Count = 10 };
				ch.ItemHotkeys = new[] { Ids.LifePotion, Ids.ManaPotion };
				int[] skills = Ids.Skills(tribe);
				for (int i = 0; i < skills.Length; i++) { ch.Skills[i, 0] = skills[i]; ch.Skills[i, 1] = 1; }
				Account.Characters[slot - 1] = ch;
				Account.Slot = slot;
			}
			Send(new Pkt(3).I(result, result == Ids.CreateOk ? slot : 0).Avatar(Account, ch));
		}

		void Delete(int slot)
		{
			bool ok = Account != null && slot >= 1 && slot <= 3 && Account.Characters[slot - 1] != null;
			if (ok) Account.Characters[slot - 1] = null;
			Send(new Pkt(4).I(ok ? 0 : 2, slot));
		}

		// In the lobby the first value is the slot; in a zone it is the kind of move and zone the target (0 = stay).
		void Zone1(int a, int zone)
		{
			if (!InZone)
			{
				if (Account == null || a < 1 || a > 3 || Account.Characters[a - 1] == null) { Send(new Pkt(5).I(1, 0).Z(16).I(0)); return; }
				Account.Slot = a;
				Char = Account.Current;
			}
			else
			{
				Leave();
				if (zone > 0 && zone != Char.Zone) { Char.Zone = zone; Char.Position = (float[])Ids.Spawn.Clone(); }
			}
			Send(new Pkt(5).I(0, Char.Zone).S("127.0.0.1", 16).I(srv.GamePort));
		}

		void Zone2(string gid)
		{
			if (!srv.Accounts.TryGetValue(gid, out Account a) || a.Current == null) { Close(); return; }
			foreach (Session old in srv.Sessions.Where(x => x != this && x.Account == a && x.InZone).ToList()) old.Leave();
			Account = a;
			Char = a.Current;
			if (Char.Life <= 0) Char.Life = Char.MaxLife;
			Action = Act.At(Ids.AppearAction, Char.Position);
			Action.Speed = Ids.Speed;
			InZone = true;
			Send(new Pkt(6).I(Ids.PlayerLimit, Present).Z(7000).I(Ids.Channel).Avatar(a, Char).Z(138).Z(1625).I(ObjectIndex, Unique).ObjectAvatar(Char, Action));
			Zone z = srv.ZoneOf(Char.Zone);
			Send(new Pkt(8).I(Ids.NpcObject, Ids.NpcUnique).Npc(Act.At(Ids.AppearAction, Ids.NpcAt)));
			Send(new Pkt(9).I(z.Monster.Index, z.Monster.Unique).MonsterRecord(z.Monster));
			foreach (GroundItem g in z.Items) Send(new Pkt(10).I(g.Index, g.Unique).Ground(g));
			foreach (Session s in Others) Send(new Pkt(7).I(s.ObjectIndex, s.Unique).ObjectAvatar(s.Char, s.Action));
			ToOthers(new Pkt(7).I(ObjectIndex, Unique).ObjectAvatar(Char, Action));
		}

		void Leave()
		{
			if (!InZone) return;
			ToOthers(new Pkt(11).I(ObjectIndex, Unique));
			CancelTrade();
			InZone = false;
		}

		// Zone -------------------------------------------------------------------------------------

		Pkt ActionOk(int sort, int index, int unique, Act a) => new Pkt(16).I(sort, index, unique).Act(a);

		void Action1(Act a)
		{
			Action = a;
			Char.Position = (float[])a.From.Clone();
			ToZone(ActionOk(1, ObjectIndex, Unique, a));
			if (a.Index == Ids.PickUpAction && a.TargetSort == 4) PickUp(a.TargetIndex, a.TargetUnique);
		}

		void Action2(Req r)
		{
			Action = Action.Copy();
			Action.Index = r.I(4);
			Action.Front = r.F(8);
			Action.From = new[] { r.F(12), r.F(16), r.F(20) };
			Action.To = (float[])Action.From.Clone();
			Char.Position = (float[])Action.From.Clone();
			ToOthers(ActionOk(1, ObjectIndex, Unique, Action));
		}

		// hitState 1: this player hit the other object; 2: the other object hit this player.
		void Hit(int state, int sort, int index, int unique, int action)
		{
			Zone z = srv.ZoneOf(Char.Zone);
			if (state == 1 && sort == 3 && z.Monster.Index == index && z.Monster.Unique == unique)
			{
				Monster mo = z.Monster;
				int damage = Ids.BaseDamage + Char.Strength;
				mo.Life = Math.Max(0, mo.Life - damage);
				ToZone(new Pkt(21).I(1, ObjectIndex, Unique, 3, index, unique, state, action, damage));
				ToZone(new Pkt(18).I(3, index, unique, Ids.MonsterLife, mo.Life));
				if (mo.Life > 0) return;
				ToZone(new Pkt(13).I(index, unique));
				GainExperience(Ids.MonsterExp);
				CountKill();
				z.Monster = new Monster { Unique = unique + 1 };
				ToZone(new Pkt(9).I(z.Monster.Index, z.Monster.Unique).MonsterRecord(z.Monster));
			}
			else if (state == 1 && sort == 1 && Player(index, unique) is Session t && t != this && t.Char.Life > 0)
			{
				int damage = Ids.BaseDamage + Char.Strength;
				ToZone(new Pkt(21).I(1, ObjectIndex, Unique, 1, index, unique, state, action, damage));
				t.Hurt(damage);
			}
			else if (state == 2 && Char.Life > 0 && (sort == 3 || Player(index, unique) != null))
			{
				ToZone(new Pkt(21).I(sort, index, unique, 1, ObjectIndex, Unique, state, action, Ids.MonsterDamage));
				Hurt(Ids.MonsterDamage);
			}
		}

		void Hurt(int damage)
		{
			Char.Life = Math.Max(0, Char.Life - damage);
			ToZone(new Pkt(18).I(1, ObjectIndex, Unique, Char.MaxLife, Char.Life));
			if (Char.Life == 0) Send(new Pkt(27).I(Ids.ReviveSeconds));
		}

		void GainExperience(int gain)
		{
			Char.Experience += gain;
			Send(new Pkt(22).I(Char.Experience, 0, 0));
			if (Char.Experience < Ids.LevelUpExp(Char.Level)) return;
			Char.Level++;
			Char.Experience = 0;
			Char.StatPoint += Ids.StartStatPoint;
			Char.SkillPoint++;
			Char.Life = Char.MaxLife;
			Char.Mana = Char.MaxMana;
			ToZone(new Pkt(26).I(1, ObjectIndex, Unique, Char.Level));
			ToZone(new Pkt(18).I(1, ObjectIndex, Unique, Char.MaxLife, Char.Life));
			ToZone(new Pkt(19).I(1, ObjectIndex, Unique, Char.MaxMana, Char.Mana));
			Send(new Pkt(24).I(Char.StatPoint, Char.Vitality, Char.Ki, Char.Strength, Char.Wisdom));
			Send(new Pkt(25).I(Char.SkillPoint));
		}

		// 0 = where the player died, 2 = "perfect" revive with its item.
		void Revive(int sort)
		{
			if (sort == 2) Take(Slot(Ids.PerfectReviveItem), 1);
			Char.Life = Char.MaxLife;
			Char.Mana = Char.MaxMana;
			Action = Act.At(Ids.AppearAction, Char.Position);
			Action.Speed = Ids.Speed;
			ToZone(new Pkt(18).I(1, ObjectIndex, Unique, Char.MaxLife, Char.Life));
			ToZone(new Pkt(19).I(1, ObjectIndex, Unique, Char.MaxMana, Char.Mana));
			ToZone(ActionOk(1, ObjectIndex, Unique, Action));
		}

		void UseStatPoint(int v, int k, int s, int w)
		{
			if (v >= 0 && k >= 0 && s >= 0 && w >= 0 && v + k + s + w <= Char.StatPoint)
			{
				Char.StatPoint -= v + k + s + w;
				Char.Vitality += v; Char.Ki += k; Char.Strength += s; Char.Wisdom += w;
			}
			Send(new Pkt(24).I(Char.StatPoint, Char.Vitality, Char.Ki, Char.Strength, Char.Wisdom));
			Send(new Pkt(28).I(Char.StatPoint, Char.Vitality, Char.Ki, Char.Strength));
		}

		void UseSkillPoint(int points, int skill)
		{
			int row = -1;
			for (int i = 0; i < 100 && row < 0; i++) if (Char.Skills[i, 0] == skill) row = i;
			for (int i = 0; i < 100 && row < 0; i++) if (Char.Skills[i, 0] == 0) row = i;
			bool ok = row >= 0 && skill > 0 && points > 0 && points <= Char.SkillPoint;
			if (ok)
			{
				Char.SkillPoint -= points;
				Char.Skills[row, 0] = skill;
				Char.Skills[row, 1]++;
				Send(new Pkt(29).I(Char.SkillPoint, row, skill, Char.Skills[row, 1]));
			}
			Send(new Pkt(30).I(ok ? 0 : 1));
		}

		// Item/skill hotkeys (1-based slot in, 0-based position out), community options, auto hunt.
		void SetHotkey(int[] store, int pos, int value, int info, int ok)
		{
			if (pos >= 0 && pos < store.Length) store[pos] = value;
			if (info != 0) Send(new Pkt(info).I(pos, value));
			Send(new Pkt(ok).I(pos, value));
		}

		// A kill of the taken quest's target counts towards its condition, reported as an info reply (R_QUEST_INFO).
		void CountKill()
		{
			int[] q = Char.Quest;
			if (q[Ids.QuestState] == Ids.QuestReady || Ids.QuestMonster != Ids.Monster || q[Ids.QuestCondition] >= Ids.QuestKills) return;
			q[Ids.QuestCondition]++;
			Send(new Pkt(63).I(Ids.QuestInfoOk).I(q));
		}

		// Accepting takes the next quest (MAX_RECEPT becomes its step, as UIQuestInfo looks it up), handing in makes the state
		// ready again, info only reports. The reply's first int is the UIQuestInfo.UpdateData code of the request.
		void Quest(int sort)
		{
			int[] q = Char.Quest;
			bool ready = q[Ids.QuestState] == Ids.QuestReady;
			int code = sort == Ids.QuestTaken ? (ready ? Ids.QuestAcceptOk : Ids.QuestAcceptFail) : sort == Ids.QuestSuccess ? Ids.QuestNpcStateOk : Ids.QuestInfoOk;
			if (code == Ids.QuestAcceptOk) { q[Ids.QuestState] = Ids.QuestTakenState; q[Ids.QuestDataIndex] = Ids.QuestType; q[Ids.QuestMaxRecept]++; q[Ids.QuestCondition] = 0; }
			else if (sort == Ids.QuestSuccess) q[Ids.QuestState] = Ids.QuestReady;
			Send(new Pkt(63).I(code).I(q));
		}
	}
}
