// Stand-in of the game's servers: items moved between inventory, equipment, world, trade and shop.
using System;
using System.Linq;

namespace GameServer
{
	partial class Session
	{
		Item[] Inv => Char.Inventory;
		static bool In(int i, int n) => i >= 0 && i < n;

		int Slot(int item)
		{
			for (int i = 0; i < Ids.InventorySize; i++) if (Inv[i]?.Index == item) return i;
			return -1;
		}

		// A slot for the item: the wanted one if free or of the same item, else a stack of it, else the first free one.
		int FreeSlot(int item, int want = -1)
		{
			if (In(want, Ids.InventorySize) && (Inv[want] == null || Inv[want].Index == item)) return want;
			int s = Slot(item);
			if (s >= 0) return s;
			for (int i = 0; i < Ids.InventorySize; i++) if (Inv[i] == null) return i;
			return -1;
		}

		// Puts the item in the inventory and tells the client (kind 3 shows "acquired"); returns the slot or -1.
		int Put(Item it, int kind, int want = -1)
		{
			int s = FreeSlot(it.Index, want);
			if (s < 0) return -1;
			if (Inv[s] == null) Inv[s] = it; else Inv[s].Count += it.Count;
			InvInfo(kind, s);
			return s;
		}

		// Takes up to n of the stack in the slot and tells the client; returns what was taken.
		Item Take(int slot, int n)
		{
			if (!In(slot, Ids.InventorySize) || Inv[slot] == null || n < 1) return null;
			Item it = Inv[slot];
			n = Math.Min(n, it.Count);
			if ((it.Count -= n) == 0) Inv[slot] = null;
			InvInfo(0, slot);
			return it.Copy(n);
		}

		void InvInfo(int kind, int slot) => Send(new Pkt(34).I(kind, slot).Item(Inv[slot]));
		void SilverInfo(int kind) => Send(new Pkt(34).I(kind, -1).Item(new Item { Count = Char.Silver }));
		void EquipInfo(int slot)
		{
			Send(new Pkt(35).I(0, slot).Item(Char.Equipment[slot]));
			if (slot < 12) ToZone(new Pkt(48).I(1, ObjectIndex, Unique, slot).Item(Char.Equipment[slot]));
		}

		void Restore(Item used)
		{
			if (used?.Index == Ids.LifePotion) { Char.Life = Math.Min(Char.MaxLife, Char.Life + Ids.PotionAmount); ToZone(new Pkt(18).I(1, ObjectIndex, Unique, Char.MaxLife, Char.Life)); }
			if (used?.Index == Ids.ManaPotion) { Char.Mana = Math.Min(Char.MaxMana, Char.Mana + Ids.PotionAmount); ToZone(new Pkt(19).I(1, ObjectIndex, Unique, Char.MaxMana, Char.Mana)); }
		}

		void UseItemHotkey(int n)
		{
			Item used = In(n - 1, 2) ? Take(Slot(Char.ItemHotkeys[n - 1]), 1) : null;
			Restore(used);
			Send(new Pkt(38).I(used == null ? 1 : 0, n));
		}

		void UseInventoryItem(int slot)
		{
			Item used = Take(slot, 1);
			Restore(used);
			Send(new Pkt(46).I(used == null ? 1 : 0, used?.Index ?? 0));
		}

		// slot -1 drops silver (it leaves the game); an item becomes a ground object of the zone.
		void ToWorld(int slot, int n)
		{
			if (slot == -1)
			{
				bool ok = n > 0 && n <= Char.Silver;
				if (ok) { Char.Silver -= n; SilverInfo(0); }
				Send(new Pkt(47).I(ok ? 0 : 1, -1, -1));
				return;
			}
			Item it = Take(slot, n);
			if (it != null)
			{
				GroundItem g = new GroundItem { Index = srv.NextUnique - Ids.ItemUnique + 1, Unique = srv.NextUnique++, Item = it, Action = Act.At(Ids.GroundItemAction, Char.Position) };
				srv.ZoneOf(Char.Zone).Items.Add(g);
				ToZone(new Pkt(10).I(g.Index, g.Unique).Ground(g));
			}
			Send(new Pkt(47).I(it == null ? 1 : 0, it?.Index ?? 0, slot));
		}

		void PickUp(int index, int unique)
		{
			Zone z = srv.ZoneOf(Char.Zone);
			GroundItem g = z.Items.FirstOrDefault(x => x.Index == index && x.Unique == unique);
			if (g == null) return;
			if (Put(g.Item, 3) < 0) { Send(new Pkt(21).I(4, 0, 0, 1, ObjectIndex, Unique, 1, 0, 0)); return; }
			z.Items.Remove(g);
			ToZone(new Pkt(14).I(index, unique));
		}

		void ToEquip(int slot, int eq)
		{
			bool ok = In(slot, Ids.InventorySize) && Inv[slot] != null && In(eq, Ids.EquipSlots);
			if (ok)
			{
				Item old = Char.Equipment[eq];
				Char.Equipment[eq] = Inv[slot];
				Inv[slot] = old;
				InvInfo(0, slot);
				EquipInfo(eq);
			}
			Send(new Pkt(49).I(ok ? 0 : 1, slot, ok ? Char.Equipment[eq].Index : 0));
		}

		void ToInventory(int eq, int slot)
		{
			Item it = In(eq, Ids.EquipSlots) ? Char.Equipment[eq] : null;
			if (it != null && !(In(slot, Ids.InventorySize) && Inv[slot] == null)) slot = FreeSlot(0);
			bool ok = it != null && slot >= 0;
			if (ok)
			{
				Char.Equipment[eq] = null;
				Inv[slot] = it;
				EquipInfo(eq);
				InvInfo(0, slot);
			}
			Send(new Pkt(50).I(ok ? 0 : 1, slot, it?.Index ?? 0));
		}

		// Trade: kind 2/4 own silver/item, 6/8 the partner's (R_TRADE_INFO).
		void TradeInfo(int t)
		{
			Item it = t < 0 ? new Item { Count = Char.TradeSilver } : Char.Trade[t];
			Send(new Pkt(36).I(t < 0 ? 2 : 4, Math.Max(t, 0)).Item(it));
			Partner?.Send(new Pkt(36).I(t < 0 ? 6 : 8, t < 0 ? Char.TradeSilver : t).Item(it));
		}

		void ToTrade(int slot, int n, int t)
		{
			bool ok;
			if (slot == -1)
			{
				ok = n > 0 && n <= Char.Silver;
				if (ok) { Char.Silver -= n; Char.TradeSilver += n; SilverInfo(0); TradeInfo(-1); }
			}
			else
			{
				if (!In(t, 5) || Char.Trade[t] != null) t = Array.IndexOf(Char.Trade, null);
				Item it = t >= 0 ? Take(slot, n) : null;
				ok = it != null;
				if (ok) { Char.Trade[t] = it; TradeInfo(t); }
			}
			Send(new Pkt(51).I(ok ? 0 : 1, slot, slot >= 0 && ok ? Char.Trade[t].Index : 0, t));
		}

		void FromTrade(int t, int n, int slot)
		{
			bool ok;
			int index = 0;
			if (t == -1)
			{
				ok = n > 0 && n <= Char.TradeSilver;
				if (ok) { Char.TradeSilver -= n; Char.Silver += n; SilverInfo(0); TradeInfo(-1); }
			}
			else
			{
				Item it = In(t, 5) ? Char.Trade[t] : null;
				ok = it != null && (slot = Put(it, 0, slot)) >= 0;
				if (ok) { index = it.Index; Char.Trade[t] = null; TradeInfo(t); }
			}
			Send(new Pkt(52).I(ok ? 0 : 1, t, index, slot));
		}

		// Moves what lies on the trade table into the inventory of `to` (this player on a cancel, the partner on a deal).
		void EmptyTrade(Session to)
		{
			for (int t = 0; t < 5; t++)
				if (Char.Trade[t] != null) { to.Put(Char.Trade[t], 0); Char.Trade[t] = null; TradeInfo(t); }
			if (Char.TradeSilver > 0) { to.Char.Silver += Char.TradeSilver; Char.TradeSilver = 0; to.SilverInfo(0); TradeInfo(-1); }
		}

		void Sell(int slot, int n)
		{
			Item it = Take(slot, n);
			if (it != null) { Char.Silver += Ids.Sell(it.Index) * it.Count; SilverInfo(1); }
			Send(new Pkt(53).I(it == null ? 1 : 0, it?.Index ?? 0, 0));
		}

		void Buy(int item, int n, int want)
		{
			int cost = Ids.Buy(item) * n;
			bool ok = item > 0 && n > 0 && cost <= Char.Silver && FreeSlot(item, want) >= 0;
			if (ok)
			{
				Put(new Item { Index = item, Count = n }, 3, want);
				Char.Silver -= cost;
				SilverInfo(0);
			}
			Send(new Pkt(54).I(ok ? 0 : 1, item, Char.Silver, 0));
		}

		Pkt ShopList(int type, bool gold)
		{
			Pkt p = new Pkt(type);
			for (int i = 0; i < 300; i++)
			{
				int item = i < Ids.ShopItems.Length ? Ids.ShopItems[i] : 0;
				p.I(item == 0 ? 0 : i + 1, item == 0 ? 0 : 1, item);
				if (gold) p.I(item == 0 ? 0 : Ids.Buy(item));
			}
			return p;
		}

		// 32 enhance (+1 improve), 33 level-up (ITEM_INFO upgrade index), 34 melt (+1 melt); one material is used up.
		void Work(int type, int eq, int slot, int material)
		{
			Item target = In(eq, Ids.EquipSlots) ? Char.Equipment[eq] : In(slot, Ids.InventorySize) ? Inv[slot] : null;
			int next = target == null ? 0 : type == 33 ? Ids.Upgrade(target.Index) : target.Index;
			Item used = next != 0 && material != slot ? Take(material, 1) : null;
			bool ok = used != null;
			if (ok)
			{
				if (type == 32) target.Improve++;
				if (type == 33) target.Index = next;
				if (type == 34) target.Melt++;
				if (In(eq, Ids.EquipSlots)) EquipInfo(eq); else InvInfo(0, slot);
			}
			Send(new Pkt(type + 26).I(ok ? 0 : 1, In(eq, Ids.EquipSlots) ? eq : slot, target?.Index ?? 0, material, used?.Index ?? 0));
		}
	}
}
