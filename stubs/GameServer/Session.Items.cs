// Stand-in of the game's servers: items moved between inventory, equipment, world, trade and shop.
using System;
using System.Linq;

namespace GameServer
{
	partial class Session
	{
		Item[] Inventory
		{
			get
			{
				return Character.Inventory;
			}
		}

		static bool InRange(int index, int count)
		{
			return index >= 0 && index < count;
		}

		// The first inventory slot holding the item, or -1.
		int Slot(int item)
		{
			for (int i = 0; i < Ids.InventorySize; i++)
			{
				if (Inventory[i]?.Index == item)
				{
					return i;
				}
			}
			return -1;
		}

		// Whether count of the item goes into the slot: an empty one, or a stack of the same item that stays within
		// the limit; equipment does not stack (as PlayerActor.CHECK_INVENTORY_SPACE counts).
		bool Fits(int slot, int item, int count)
		{
			if (!InRange(slot, Ids.InventorySize))
			{
				return false;
			}
			if (Inventory[slot] == null)
			{
				return true;
			}
			return Inventory[slot].Index == item && !Ids.Item(item).Equipment && Inventory[slot].Count + count <= Ids.StackLimit;
		}

		// A slot for the item: the wanted one if it fits, else a stack of it, else the first free one.
		int FreeSlot(int item, int count, int wanted = -1)
		{
			if (Fits(wanted, item, count))
			{
				return wanted;
			}
			for (int i = 0; i < Ids.InventorySize; i++)
			{
				if (Inventory[i] != null && Fits(i, item, count))
				{
					return i;
				}
			}
			for (int i = 0; i < Ids.InventorySize; i++)
			{
				if (Inventory[i] == null)
				{
					return i;
				}
			}
			return -1;
		}

		// Puts the item in the inventory and tells the client (kind 3 shows "acquired"); returns the slot or -1.
		int Put(Item item, int kind, int wanted = -1)
		{
			int slot = FreeSlot(item.Index, item.Count, wanted);
			if (slot < 0)
			{
				return -1;
			}
			if (Inventory[slot] == null)
			{
				Inventory[slot] = item;
			}
			else
			{
				Inventory[slot].Count += item.Count;
			}
			InventoryInfo(kind, slot);
			return slot;
		}

		// Takes up to count of the stack in the slot and tells the client; returns what was taken.
		Item Take(int slot, int count)
		{
			if (!InRange(slot, Ids.InventorySize) || Inventory[slot] == null || count < 1)
			{
				return null;
			}
			Item item = Inventory[slot];
			count = Math.Min(count, item.Count);
			item.Count -= count;
			if (item.Count == 0)
			{
				Inventory[slot] = null;
			}
			InventoryInfo(0, slot);
			return item.Copy(count);
		}

		// Inventory info (R_INVENTORY_INFO): a slot's item, or with slot -1 the silver as the count.
		void InventoryInfo(int kind, int slot)
		{
			Send(new Packet(34).Int(kind, slot).Item(Inventory[slot]));
		}

		void SilverInfo(int kind)
		{
			Send(new Packet(34).Int(kind, -1).Item(new Item { Count = Character.Silver }));
		}

		// An equipment slot to the player; the twelve that show on the character to the zone.
		void EquipInfo(int slot)
		{
			Send(new Packet(35).Int(0, slot).Item(Character.Equipment[slot]));
			if (slot < 12)
			{
				SendToZone(new Packet(48).Int(1, ObjectIndex, Unique, slot).Item(Character.Equipment[slot]));
			}
		}

		// A used potion restores life or mana, as its ITEM_INFO POTION_TYPE says.
		void Restore(Item used)
		{
			if (used == null)
			{
				return;
			}
			ItemRow row = Ids.Item(used.Index);
			if (row.PotionKind == Ids.LifePotionKind)
			{
				Character.Life = Math.Min(Character.MaxLife, Character.Life + row.PotionAmount);
				SendToZone(new Packet(18).Int(1, ObjectIndex, Unique, Character.MaxLife, Character.Life));
			}
			if (row.PotionKind == Ids.ManaPotionKind)
			{
				Character.Mana = Math.Min(Character.MaxMana, Character.Mana + row.PotionAmount);
				SendToZone(new Packet(19).Int(1, ObjectIndex, Unique, Character.MaxMana, Character.Mana));
			}
		}

		// Item hotkeys (T_SET_ITEM_HOTKEY, 1-based): the info reply stores the 0-based position, the ok reply
		// carries the hotkey as it came (UIIngamePotionOption compares it with its potion type).
		void SetItemHotkey(int hotkey, int item)
		{
			int position = hotkey - 1;
			if (InRange(position, Character.ItemHotkeys.Length))
			{
				Character.ItemHotkeys[position] = item;
			}
			Send(new Packet(37).Int(position, item));
			Send(new Packet(39).Int(hotkey, item));
		}

		void UseItemHotkey(int hotkey)
		{
			Item used = null;
			if (InRange(hotkey - 1, 2))
			{
				used = Take(Slot(Character.ItemHotkeys[hotkey - 1]), 1);
			}
			Restore(used);
			Send(new Packet(38).Int(used == null ? 1 : 0, hotkey));
		}

		void UseInventoryItem(int slot)
		{
			Item used = Take(slot, 1);
			Restore(used);
			Send(new Packet(46).Int(used == null ? 1 : 0, used?.Index ?? 0));
		}

		// slot -1 drops silver (it leaves the game); an item becomes a ground object of the zone.
		void ToWorld(int slot, int count)
		{
			if (slot == -1)
			{
				bool ok = count > 0 && count <= Character.Silver;
				if (ok)
				{
					Character.Silver -= count;
					SilverInfo(0);
				}
				Send(new Packet(47).Int(Ids.DroppedSilver, -1, -1));
				return;
			}
			Item item = Take(slot, count);
			if (item != null)
			{
				GroundItem groundItem = new GroundItem
				{
					Index = server.NextUnique - Ids.ItemUnique + 1,
					Unique = server.NextUnique,
					Item = item,
					Action = Act.At(Ids.GroundItemAction, Character.Position),
				};
				server.NextUnique++;
				server.ZoneOf(Character.Zone).Items.Add(groundItem);
				SendToZone(new Packet(10).Int(groundItem.Index, groundItem.Unique).Ground(groundItem));
			}
			Send(new Packet(47).Int(item == null ? 1 : 0, item?.Index ?? 0, slot));
		}

		// A ground item into the inventory; with no room the client is told by a hit reply of sort 4.
		void PickUp(int index, int unique)
		{
			Zone zone = server.ZoneOf(Character.Zone);
			GroundItem groundItem = zone.Items.FirstOrDefault(lying => lying.Index == index && lying.Unique == unique);
			if (groundItem == null)
			{
				return;
			}
			if (Put(groundItem.Item, 3) < 0)
			{
				Send(new Packet(21).Int(4, 0, 0, 1, ObjectIndex, Unique, 1, 0, 0));
				return;
			}
			zone.Items.Remove(groundItem);
			SendToZone(new Packet(14).Int(index, unique));
		}

		// Equipping swaps the slot's item with what the equipment slot held. The reply carries the request's
		// two slots (the client looks for the second weapon's 12 in the last).
		void ToEquip(int slot, int equipSlot)
		{
			bool ok = InRange(slot, Ids.InventorySize) && Inventory[slot] != null && InRange(equipSlot, Ids.EquipSlots);
			if (ok)
			{
				Item old = Character.Equipment[equipSlot];
				Character.Equipment[equipSlot] = Inventory[slot];
				Inventory[slot] = old;
				InventoryInfo(0, slot);
				EquipInfo(equipSlot);
			}
			Send(new Packet(49).Int(ok ? 0 : 1, slot, equipSlot));
		}

		// Unequipping goes to the wanted slot if it is free, else to the first free one; the weapon sent to
		// slot 300 changes places with the second weapon instead. The reply carries the request's two slots
		// (the client looks for the 300 in the last).
		void ToInventory(int equipSlot, int slot)
		{
			if (equipSlot == Ids.WeaponSlot && slot == Ids.SecondWeaponSwap)
			{
				SwapWeapons();
				return;
			}
			int wanted = slot;
			Item item = InRange(equipSlot, Ids.EquipSlots) ? Character.Equipment[equipSlot] : null;
			if (item != null && !(InRange(slot, Ids.InventorySize) && Inventory[slot] == null))
			{
				slot = FreeSlot(item.Index, item.Count);
			}
			bool ok = item != null && slot >= 0;
			if (ok)
			{
				Character.Equipment[equipSlot] = null;
				Inventory[slot] = item;
				EquipInfo(equipSlot);
				InventoryInfo(0, slot);
			}
			Send(new Packet(50).Int(ok ? 0 : 1, equipSlot, wanted));
		}

		void SwapWeapons()
		{
			Item second = Character.Equipment[Ids.SecondWeaponSlot];
			bool ok = second != null;
			if (ok)
			{
				Character.Equipment[Ids.SecondWeaponSlot] = Character.Equipment[Ids.WeaponSlot];
				Character.Equipment[Ids.WeaponSlot] = second;
				EquipInfo(Ids.WeaponSlot);
				EquipInfo(Ids.SecondWeaponSlot);
			}
			Send(new Packet(50).Int(ok ? 0 : 1, Ids.WeaponSlot, Ids.SecondWeaponSwap));
		}

		// Trade: kind 2/4 own silver/item, 6/8 the partner's (R_TRADE_INFO); trade slot -1 is the silver.
		void TradeInfo(int tradeSlot)
		{
			Item item = tradeSlot < 0 ? new Item { Count = Character.TradeSilver } : Character.Trade[tradeSlot];
			Send(new Packet(36).Int(tradeSlot < 0 ? 2 : 4, Math.Max(tradeSlot, 0)).Item(item));
			Partner?.Send(new Packet(36).Int(tradeSlot < 0 ? 6 : 8, tradeSlot < 0 ? Character.TradeSilver : tradeSlot).Item(item));
		}

		// Inventory slot -1 puts silver on the table (the character's silver, as the client is told of it, changes only when
		// the trade is done); an item goes to the wanted trade slot if free, else the first free one.
		void ToTrade(int slot, int count, int tradeSlot)
		{
			bool ok;
			if (slot == -1)
			{
				ok = count > 0 && count <= Character.Silver - Character.TradeSilver;
				if (ok)
				{
					Character.TradeSilver += count;
					TradeInfo(-1);
				}
			}
			else
			{
				if (!InRange(tradeSlot, 5) || Character.Trade[tradeSlot] != null)
				{
					tradeSlot = Array.IndexOf(Character.Trade, null);
				}
				Item item = tradeSlot >= 0 ? Take(slot, count) : null;
				ok = item != null;
				if (ok)
				{
					Character.Trade[tradeSlot] = item;
					TradeInfo(tradeSlot);
				}
			}
			Send(new Packet(51).Int(ok ? 0 : 1, slot, slot >= 0 && ok ? Character.Trade[tradeSlot].Index : 0, tradeSlot));
		}

		// Trade slot -1 takes silver back from the table; an item goes back to the inventory.
		void FromTrade(int tradeSlot, int count, int slot)
		{
			bool ok;
			int index = 0;
			if (tradeSlot == -1)
			{
				ok = count > 0 && count <= Character.TradeSilver;
				if (ok)
				{
					Character.TradeSilver -= count;
					TradeInfo(-1);
				}
			}
			else
			{
				Item item = InRange(tradeSlot, 5) ? Character.Trade[tradeSlot] : null;
				if (item != null)
				{
					slot = Put(item, 0, slot);
				}
				ok = item != null && slot >= 0;
				if (ok)
				{
					index = item.Index;
					Character.Trade[tradeSlot] = null;
					TradeInfo(tradeSlot);
				}
			}
			Send(new Packet(52).Int(ok ? 0 : 1, tradeSlot, index, slot));
		}

		// Moves what lies on the trade table into the inventory of `receiver` (this player on a cancel, the partner on a deal).
		void EmptyTrade(Session receiver)
		{
			for (int i = 0; i < 5; i++)
			{
				if (Character.Trade[i] != null)
				{
					receiver.Put(Character.Trade[i], 0);
					Character.Trade[i] = null;
					TradeInfo(i);
				}
			}
			if (Character.TradeSilver > 0)
			{
				Character.Silver -= Character.TradeSilver;
				receiver.Character.Silver += Character.TradeSilver;
				Character.TradeSilver = 0;
				if (receiver != this)
				{
					SilverInfo(0);
					receiver.SilverInfo(0);
				}
				TradeInfo(-1);
			}
		}

		// Silver shop: selling pays ITEM_INFO SELL_COST a piece, buying costs BUY_COST a piece.
		void Sell(int slot, int count)
		{
			Item item = Take(slot, count);
			if (item != null)
			{
				Character.Silver += Ids.Sell(item.Index) * item.Count;
				SilverInfo(1);
			}
			Send(new Packet(53).Int(item == null ? 1 : 0, item?.Index ?? 0, 0));
		}

		void Buy(int item, int count, int wanted)
		{
			int cost = Ids.Buy(item) * count;
			bool ok = item > 0 && count > 0 && cost <= Character.Silver && FreeSlot(item, count, wanted) >= 0;
			if (ok)
			{
				Put(new Item { Index = item, Count = count }, 3, wanted);
				Character.Silver -= cost;
				SilverInfo(0);
			}
			Send(new Packet(54).Int(ok ? 0 : 1, item, Character.Silver, 0));
		}

		// The silver shop's list (R_SHOP_SILVER_INFO): 300 rows of number, shop type and item.
		Packet ShopList()
		{
			Packet packet = new Packet(56);
			for (int i = 0; i < 300; i++)
			{
				int item = i < Ids.ShopItems.Length ? Ids.ShopItems[i] : 0;
				int type = Array.IndexOf(Ids.ShopOtherItems, item) >= 0 ? Ids.ShopOtherType : Ids.ShopType;
				packet.Int(item == 0 ? 0 : i + 1, item == 0 ? 0 : type, item);
			}
			return packet;
		}

		// Enhance, level-up and melt (T_ITEM_IMPROVE, T_ITEM_LEVEL_UP, T_ITEM_MELT) work on an equipped item
		// (equipment slot, 12 the second weapon) or else an inventory one, with the material in an inventory
		// slot. A material that doesn't fit, or too little silver, is refused and nothing changes.
		Item WorkTarget(int equipSlot, int slot)
		{
			if (InRange(equipSlot, Ids.EquipSlots))
			{
				return Character.Equipment[equipSlot];
			}
			return InRange(slot, Ids.InventorySize) ? Inventory[slot] : null;
		}

		Item Material(int slot)
		{
			return InRange(slot, Ids.InventorySize) ? Inventory[slot] : null;
		}

		// The worked item to the client, then the reply (R_ITEM_IMPROVE_OK and the two after it).
		void FinishWork(int type, int equipSlot, int slot, int material, Item used, int cost)
		{
			Character.Silver -= cost;
			SilverInfo(0);
			if (InRange(equipSlot, Ids.EquipSlots))
			{
				EquipInfo(equipSlot);
			}
			else
			{
				InventoryInfo(0, slot);
			}
			WorkReply(type, Ids.WorkDone, equipSlot, slot, material, used);
		}

		void WorkReply(int type, int result, int equipSlot, int slot, int material, Item used)
		{
			Item target = WorkTarget(equipSlot, slot);
			int targetSlot = InRange(equipSlot, Ids.EquipSlots) ? equipSlot : slot;
			Send(new Packet(type + 26).Int(result, targetSlot, target?.Index ?? 0, material, used?.Index ?? 0));
		}

		// An enhance stone raises the improve by one; from improve 38 on it takes 7 attack stones or 3 of the others.
		void Enhance(int equipSlot, int slot, int material)
		{
			Item target = WorkTarget(equipSlot, slot);
			Item stones = Material(material);
			int stone = stones == null ? -1 : Array.IndexOf(Ids.EnhanceStones, stones.Index);
			int needed = 0;
			if (target != null && stone >= 0)
			{
				needed = target.Improve >= Ids.HighImprove ? Ids.EnhanceStonesFromHighImprove[stone] : 1;
			}
			if (needed == 0 || stones.Count < needed || Character.Silver < Ids.EnhanceCost)
			{
				WorkReply(32, Ids.WorkRefused, equipSlot, slot, material, null);
				return;
			}
			Item used = Take(material, needed);
			target.Improve++;
			FinishWork(32, equipSlot, slot, material, used, Ids.EnhanceCost);
		}

		// Red jade turns the item into its ITEM_INFO UPGRADE_INDEX; an item with none has no higher grade.
		void LevelUp(int equipSlot, int slot, int material)
		{
			Item target = WorkTarget(equipSlot, slot);
			Item stones = Material(material);
			if (target == null || stones?.Index != Ids.LevelUpStone)
			{
				WorkReply(33, Ids.WorkRefused, equipSlot, slot, material, null);
				return;
			}
			ItemRow row = Ids.Item(target.Index);
			if (row.UpgradeIndex <= 0)
			{
				WorkReply(33, Ids.WorkNoHigherGrade, equipSlot, slot, material, null);
				return;
			}
			int needed = Ids.LevelUpStones(row.UpgradeLevel);
			int cost = Ids.LevelUpCost(Ids.Item(row.UpgradeIndex).UpgradeLevel);
			if (stones.Count < needed || Character.Silver < cost)
			{
				WorkReply(33, Ids.WorkRefused, equipSlot, slot, material, null);
				return;
			}
			Item used = Take(material, needed);
			target.Index = row.UpgradeIndex;
			FinishWork(33, equipSlot, slot, material, used, cost);
		}

		// Another unworked piece of equipment of grade 3 or more melts into the item: its melt goes up by one.
		void Melt(int equipSlot, int slot, int material)
		{
			Item target = WorkTarget(equipSlot, slot);
			Item melted = Material(material);
			bool fits = target != null && melted != null && melted != target && melted.Improve == 0 && melted.Melt == 0;
			if (fits)
			{
				ItemRow row = Ids.Item(melted.Index);
				fits = row.Grade >= Ids.MeltMaterialGrade && Array.IndexOf(Ids.MeltMaterialKinds, row.EquipKind) >= 0;
			}
			if (!fits || Character.Silver < Ids.MeltCost)
			{
				WorkReply(34, Ids.WorkRefused, equipSlot, slot, material, null);
				return;
			}
			Item used = Take(material, 1);
			target.Melt++;
			FinishWork(34, equipSlot, slot, material, used, Ids.MeltCost);
		}

		// A pet gains what its owner gains: the owner's R_EXPERIENCE_INFO carries it and the zone hears it
		// (R_OBJECT_PET_EXPERIENCE_INFO). Returns the pet's experience, 0 with no pet.
		int GainPetExperience(int gain)
		{
			Item pet = Character.Equipment[Ids.PetSlot];
			if (pet == null)
			{
				return 0;
			}
			pet.Experience += gain;
			SendToZone(new Packet(23).Int(1, ObjectIndex, Unique, pet.Experience));
			return pet.Experience;
		}
	}
}
