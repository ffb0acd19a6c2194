// Stand-in of the game's servers: community requests (duel, trade, friends) between two players of a zone.
using System;

namespace GameServer
{
	partial class Session
	{
		// The player asked or asking (duel, trade, friend) and the trade's state.
		Session Partner;
		bool Trading;
		bool TradeAccepted;

		// R_COMMUNITY_OK: result, mode and the other object's server index and unique number.
		static Packet CommunityOk(int result, int mode, int index, int unique)
		{
			return new Packet(65).Int(result, mode, index, unique);
		}

		// The same about this player.
		Packet CommunityOk(int result, int mode)
		{
			return CommunityOk(result, mode, ObjectIndex, Unique);
		}

		// Client sorts: 1/4/10 request, 2/5/11 the requester cancels, 3/6/12 the answer (1 yes, 2 no) in the index field,
		// 7 trade cancel, 8 trade items registered, 9 trade accepted, 13 friend delete (row), 14 report.
		// Reply modes (R_COMMUNITY_OK): 1/4/10 request, 2/5/11 to the one answering, 3/6/12 to the requester.
		void Community(int sort, int index, int unique)
		{
			Session partner = Partner;
			switch (sort)
			{
				case 1:
				case 4:
				case 10:
					Session target = Player(index, unique);
					if (target == null || target == this || target.Partner != null)
					{
						Send(CommunityOk(target == null ? 3 : 2, sort, index, unique));
						return;
					}
					Partner = target;
					target.Partner = this;
					Send(CommunityOk(0, sort, index, unique));
					target.Send(CommunityOk(4, sort));
					return;
				case 2:
				case 5:
				case 11:
					int mode = sort == 11 ? 12 : sort + 1;
					Send(partner == null ? CommunityOk(1, mode, index, unique) : partner.CommunityOk(1, mode));
					partner?.Send(CommunityOk(4, mode));
					Unpair();
					return;
				case 3:
				case 6:
				case 12:
					int answer = sort == 12 ? 11 : sort - 1;
					if (partner == null)
					{
						Send(CommunityOk(2, answer, 0, 0));
						return;
					}
					bool yes = index == 1;
					Send(partner.CommunityOk(yes ? 0 : 2, answer));
					partner.Send(CommunityOk(yes ? 0 : 1, sort));
					if (yes && sort == 6)
					{
						// A trade begins: both tables open.
						Trading = true;
						partner.Trading = true;
						Send(partner.CommunityOk(5, 6));
						partner.Send(CommunityOk(5, 6));
						return;
					}
					if (yes && sort == 12)
					{
						Befriend(partner);
						partner.Befriend(this);
					}
					Unpair();
					return;
				case 7:
					Send(partner == null ? CommunityOk(0, 7, 0, 0) : partner.CommunityOk(0, 7));
					CancelTrade();
					return;
				case 8:
					Send(CommunityOk(0, 8));
					partner?.Send(CommunityOk(0, 8));
					return;
				case 9:
					// Once both have accepted, each table goes to the other player.
					TradeAccepted = true;
					Send(CommunityOk(0, 9));
					partner?.Send(CommunityOk(0, 9));
					if (partner == null || !partner.TradeAccepted)
					{
						return;
					}
					EmptyTrade(partner);
					partner.EmptyTrade(this);
					Send(partner.CommunityOk(3, 9));
					partner.Send(CommunityOk(3, 9));
					Unpair();
					return;
				case 13:
					bool ok = index >= 0 && index < 30 && Character.Friends[index] != null;
					if (ok)
					{
						Character.Friends[index] = null;
						Send(FriendInfo(3, index, null));
					}
					Send(CommunityOk(ok ? 0 : 1, 13, index, 0));
					return;
				default:
					Send(CommunityOk(0, sort, index, unique));
					return;
			}
		}

		// The friend goes to the row already holding the name, else the first free row.
		void Befriend(Session friend)
		{
			int row = Array.IndexOf(Character.Friends, friend.Character.Name);
			if (row < 0)
			{
				row = Array.IndexOf(Character.Friends, null);
			}
			if (row < 0)
			{
				return;
			}
			Character.Friends[row] = friend.Character.Name;
			Send(FriendInfo(5, row, friend.Character));
		}

		// R_FRIEND_INFO: operation, row, name, zone, tribe, level.
		static Packet FriendInfo(int operation, int row, Character friend)
		{
			return new Packet(66).Int(operation, row).String(friend?.Name, 21).Int(friend?.Zone ?? 0, friend?.Tribe ?? 0, 0, friend?.Level ?? 0).Zeros(21).Int(0, 0);
		}

		// Unfinished trade: what is on the table goes back to its owner.
		void CancelTrade()
		{
			Session partner = Partner;
			if (partner != null && Trading)
			{
				partner.Send(CommunityOk(0, 7));
			}
			if (Trading)
			{
				EmptyTrade(this);
			}
			if (partner != null && partner.Trading)
			{
				partner.EmptyTrade(partner);
			}
			Unpair();
		}

		void Unpair()
		{
			if (Partner != null)
			{
				Partner.Partner = null;
				Partner.Trading = false;
				Partner.TradeAccepted = false;
			}
			Partner = null;
			Trading = false;
			TradeAccepted = false;
		}
	}
}
