// Stand-in of the game's servers: community requests (duel, trade, friends) between two players of a zone.
using System;

namespace GameServer
{
	partial class Session
	{
		Session Partner;
		bool Trading, TradeAccepted;

		static Pkt Com(int result, int mode, int index, int unique) => new Pkt(65).I(result, mode, index, unique);
		Pkt Com(int result, int mode) => Com(result, mode, ObjectIndex, Unique);

		// Client sorts: 1/4/10 request, 2/5/11 the requester cancels, 3/6/12 the answer (1 yes, 2 no) in the index field,
		// 7 trade cancel, 8 trade items registered, 9 trade accepted, 13 friend delete (row), 14 report.
		// Reply modes (R_COMMUNITY_OK): 1/4/10 request, 2/5/11 to the one answering, 3/6/12 to the requester.
		void Community(int sort, int index, int unique)
		{
			Session p = Partner;
			switch (sort)
			{
				case 1: case 4: case 10:
					Session t = Player(index, unique);
					if (t == null || t == this || t.Partner != null) { Send(Com(t == null ? 3 : 2, sort, index, unique)); return; }
					Partner = t; t.Partner = this;
					Send(Com(0, sort, index, unique));
					t.Send(Com(4, sort));
					return;
				case 2: case 5: case 11:
					int mode = sort == 11 ? 12 : sort + 1;
					Send(p == null ? Com(1, mode, index, unique) : p.Com(1, mode));
					p?.Send(Com(4, mode));
					Unpair();
					return;
				case 3: case 6: case 12:
					int answer = sort == 12 ? 11 : sort - 1;
					if (p == null) { Send(Com(2, answer, 0, 0)); return; }
					bool yes = index == 1;
					Send(p.Com(yes ? 0 : 2, answer));
					p.Send(Com(yes ? 0 : 1, sort));
					if (yes && sort == 6) { Trading = p.Trading = true; Send(p.Com(5, 6)); p.Send(Com(5, 6)); return; }
					if (yes && sort == 12) { Befriend(p); p.Befriend(this); }
					Unpair();
					return;
				case 7:
					Send(p == null ? Com(0, 7, 0, 0) : p.Com(0, 7));
					CancelTrade();
					return;
				case 8:
					Send(Com(0, 8));
					p?.Send(Com(0, 8));
					return;
				case 9:
					TradeAccepted = true;
					Send(Com(0, 9));
					p?.Send(Com(0, 9));
					if (p == null || !p.TradeAccepted) return;
					EmptyTrade(p);
					p.EmptyTrade(this);
					Send(p.Com(3, 9));
					p.Send(Com(3, 9));
					Unpair();
					return;
				case 13:
					bool ok = index >= 0 && index < 30 && Char.Friends[index] != null;
					if (ok) { Char.Friends[index] = null; Send(FriendInfo(3, index, null)); }
					Send(Com(ok ? 0 : 1, 13, index, 0));
					return;
				default:
					Send(Com(0, sort, index, unique));
					return;
			}
		}

		void Befriend(Session f)
		{
			int row = Array.IndexOf(Char.Friends, f.Char.Name);
			if (row < 0) row = Array.IndexOf(Char.Friends, null);
			if (row < 0) return;
			Char.Friends[row] = f.Char.Name;
			Send(FriendInfo(5, row, f.Char));
		}

		static Pkt FriendInfo(int op, int row, Character c) =>
			new Pkt(66).I(op, row).S(c?.Name, 21).I(c?.Zone ?? 0, c?.Tribe ?? 0, 0, c?.Level ?? 0).Z(21).I(0, 0);

		// Unfinished trade: what is on the table goes back to its owner.
		void CancelTrade()
		{
			Session p = Partner;
			if (p != null && Trading) p.Send(Com(0, 7));
			if (Trading) EmptyTrade(this);
			if (p != null && p.Trading) p.EmptyTrade(p);
			Unpair();
		}

		void Unpair()
		{
			if (Partner != null) { Partner.Partner = null; Partner.Trading = Partner.TradeAccepted = false; }
			Partner = null;
			Trading = TradeAccepted = false;
		}
	}
}
