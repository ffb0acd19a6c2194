// Stand-in of the game's servers: community requests (duel, trade, friends) between two players of a zone.
using System;
using System.Collections.Generic;
using System.Threading;

namespace GameServer
{
	partial class Session
	{
		// The player this one asked or was asked by, what was asked (1 duel, 4 trade, 10 friend) and by whom.
		Session Partner;
		int Asked;
		bool Asking;
		// mCommunityObjectInfo as the zone's clients hold it (R_OBJECT_COMMUNITY_INFO): the kind of community
		// (Ids.DuelCommunity, Ids.TradeCommunity, 0 none), its state (duel: 1 counting down, 0 fighting; trade:
		// 1 items registered), the partner's server index and unique number.
		readonly int[] CommunityInfo = new int[4];
		bool TradeAccepted;
		// The friends page as the client lists it: null until the page first asks (sort 14), then the names in
		// its rows' order; the friend rows made before that, which the client has not got.
		List<string> ListedFriends;
		readonly List<int> UnlistedFriendRows = new List<int>();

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

		// T_COMMUNITY: 1/4/10 ask the player (duel, trade, friend), 2/5/11 the asker takes it back, 3/6/12 the
		// answer (1 yes, 2 no) in the index field; 7 trade cancel, 8 items registered, 9 trade accepted;
		// 13 friend removal (row of the friends page), 14 the friends page. The replies are R_COMMUNITY_OK
		// with the mode of the sort, whose results S02_NETWORK_OBJECT.R_COMMUNITY_OK reads.
		void Community(int sort, int index, int unique)
		{
			switch (sort)
			{
				case 1:
				case 4:
				case 10:
					Ask(sort, index, unique);
					return;
				case 2:
				case 5:
				case 11:
					TakeBack(sort);
					return;
				case 3:
				case 6:
				case 12:
					Answer(sort, index == 1);
					return;
				case 7:
					CancelTrade();
					return;
				case 8:
					RegisterTrade();
					return;
				case 9:
					AcceptTrade();
					return;
				case 13:
					RemoveFriend(index);
					return;
				case 14:
					ListFriends();
					return;
			}
		}

		// Result 3: no such player in the zone; 2: busy (or oneself); 0 to the asker, 4 (the asker's ids) to the
		// player asked, whose client opens its answer popup.
		void Ask(int sort, int index, int unique)
		{
			Session target = Player(index, unique);
			if (target == null)
			{
				Send(CommunityOk(3, sort, index, unique));
				return;
			}
			if (target == this || target.Partner != null || Partner != null)
			{
				Send(CommunityOk(2, sort, index, unique));
				return;
			}
			Partner = target;
			Asked = sort;
			Asking = true;
			target.Partner = this;
			target.Asked = sort;
			target.Asking = false;
			Send(CommunityOk(0, sort, index, unique));
			target.Send(CommunityOk(4, sort));
		}

		// The asker takes the request back: result 0 closes its request popup, and the player asked gets
		// result 2 (duel, trade: "the asker cancelled") or, for a friend, mode 12's result 2, which closes
		// the answer popup.
		void TakeBack(int sort)
		{
			Session partner = Partner;
			if (partner == null || !Asking || Asked != sort - 1)
			{
				Send(CommunityOk(0, sort, 0, 0));
				return;
			}
			Send(partner.CommunityOk(0, sort));
			partner.Send(sort == 11 ? CommunityOk(2, 12) : CommunityOk(2, sort));
			Unpair();
		}

		// No: the asker gets result 1 (refused) and the answering player 4 (cancelled), both popups close.
		// Yes: a duel or a trade begins (the asker gets result 0, then 5 and the other 6, which close the
		// popups; a trade's clients open their trade pages); friends are made (both get mode 11's result 0).
		void Answer(int sort, bool yes)
		{
			Session asker = Partner;
			if (asker == null || Asking || Asked != sort - 2)
			{
				Send(CommunityOk(4, sort, 0, 0));
				return;
			}
			if (!yes)
			{
				asker.Send(CommunityOk(1, sort));
				Send(asker.CommunityOk(4, sort));
				Unpair();
				return;
			}
			if (sort == 12)
			{
				asker.Befriend(this);
				Befriend(asker);
				asker.Send(CommunityOk(0, 11));
				Send(asker.CommunityOk(0, 11));
				Unpair();
				return;
			}
			asker.Send(CommunityOk(0, sort));
			int kind = sort == 3 ? Ids.DuelCommunity : Ids.TradeCommunity;
			asker.Begin(kind, sort == 3 ? 1 : 0);
			Begin(kind, sort == 3 ? 1 : 0);
			asker.SendCommunityInfo();
			SendCommunityInfo();
			asker.Send(CommunityOk(5, sort));
			Send(asker.CommunityOk(6, sort));
			if (sort == 3)
			{
				CountDown(asker);
			}
		}

		void Begin(int kind, int state)
		{
			CommunityInfo[0] = kind;
			CommunityInfo[1] = state;
			CommunityInfo[2] = Partner.ObjectIndex;
			CommunityInfo[3] = Partner.Unique;
			TradeAccepted = false;
		}

		// R_OBJECT_COMMUNITY_INFO of this player to the zone: its community, the partner's name, its place.
		void SendCommunityInfo()
		{
			string name = CommunityInfo[0] != 0 ? Partner?.Character.Name : null;
			SendToZone(new Packet(64).Int(ObjectIndex, Unique).Int(CommunityInfo).String(name, 21).Float(Character.Position));
		}

		// Both players' community ends.
		void EndCommunity()
		{
			Session partner = Partner;
			Array.Clear(CommunityInfo, 0, 4);
			SendCommunityInfo();
			if (partner != null)
			{
				Array.Clear(partner.CommunityInfo, 0, 4);
				partner.SendCommunityInfo();
			}
			Unpair();
		}

		void Unpair()
		{
			if (Partner != null)
			{
				Partner.Partner = null;
				Partner.Asked = 0;
				Partner.TradeAccepted = false;
			}
			Partner = null;
			Asked = 0;
			TradeAccepted = false;
		}

		// Duel ----------------------------------------------------------------------------------------

		// Mode 3's results 7 to 11 show the count 5 to 1, a second apart, and 12 ends it: the duel's fight.
		void CountDown(Session asker)
		{
			Thread thread = new Thread(() =>
			{
				for (int result = Ids.DuelCountFirst; result <= Ids.DuelCountLast; result++)
				{
					lock (server.Sync)
					{
						if (Partner != asker || CommunityInfo[0] != Ids.DuelCommunity)
						{
							return;
						}
						asker.Send(CommunityOk(result, 3));
						Send(asker.CommunityOk(result, 3));
						if (result == Ids.DuelCountLast)
						{
							CommunityInfo[1] = 0;
							asker.CommunityInfo[1] = 0;
							SendCommunityInfo();
							asker.SendCommunityInfo();
						}
					}
					Thread.Sleep(Ids.DuelCountMilliseconds);
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}

		// After a hit: a duel ends when one of the two has no life left; mode 3's result 13 carries the
		// winner's ids to both (the client shows victory on its own ids, defeat otherwise).
		void EndDuelOnDeath()
		{
			Session partner = Partner;
			if (partner == null || CommunityInfo[0] != Ids.DuelCommunity || (Character.Life > 0 && partner.Character.Life > 0))
			{
				return;
			}
			Session winner = Character.Life > 0 ? this : partner;
			Send(winner.CommunityOk(Ids.DuelEnd, 3));
			partner.Send(winner.CommunityOk(Ids.DuelEnd, 3));
			EndCommunity();
		}

		// Trade ---------------------------------------------------------------------------------------

		// Mode 7's result 0 to both closes the trade pages; what lies on each table goes back to its owner.
		// Leaving the zone (Leave) ends the same way whatever is pending with the partner: a duel is the
		// partner's win, a request is taken back or refused.
		void CancelTrade()
		{
			Session partner = Partner;
			if (partner == null)
			{
				Send(CommunityOk(0, 7, 0, 0));
				return;
			}
			if (CommunityInfo[0] == Ids.TradeCommunity)
			{
				Send(partner.CommunityOk(0, 7));
				partner.Send(CommunityOk(0, 7));
				EmptyTrade(this);
				partner.EmptyTrade(partner);
			}
			else if (CommunityInfo[0] == Ids.DuelCommunity)
			{
				partner.Send(partner.CommunityOk(Ids.DuelEnd, 3));
			}
			else if (Asking)
			{
				partner.Send(Asked == 10 ? CommunityOk(2, 12) : CommunityOk(2, Asked + 1));
			}
			else if (Asked != 0)
			{
				partner.Send(CommunityOk(1, Asked + 2));
			}
			EndCommunity();
		}

		// The player's items are registered (state 1); both players' states go to the zone, the registering
		// one's first, as UITrade.UpdateTradeState reads the last one against its own. Mode 8's result 0
		// carries the partner's ids.
		void RegisterTrade()
		{
			Session partner = Partner;
			if (partner == null || CommunityInfo[0] != Ids.TradeCommunity)
			{
				Send(CommunityOk(2, 8, 0, 0));
				return;
			}
			CommunityInfo[1] = 1;
			SendCommunityInfo();
			partner.SendCommunityInfo();
			Send(partner.CommunityOk(0, 8));
		}

		// Mode 9's result 0 (the partner's ids) to the accepting player; once both have accepted, each table
		// goes to the other player and result 3 closes both trade pages.
		void AcceptTrade()
		{
			Session partner = Partner;
			if (partner == null || CommunityInfo[0] != Ids.TradeCommunity || CommunityInfo[1] == 0 || partner.CommunityInfo[1] == 0)
			{
				Send(CommunityOk(2, 9, 0, 0));
				return;
			}
			TradeAccepted = true;
			Send(partner.CommunityOk(0, 9));
			if (!partner.TradeAccepted)
			{
				return;
			}
			EmptyTrade(partner);
			partner.EmptyTrade(this);
			Send(partner.CommunityOk(3, 9));
			partner.Send(CommunityOk(3, 9));
			EndCommunity();
		}

		// Friends -------------------------------------------------------------------------------------

		// The friend goes to the row already holding the name, else the first free row. A client whose
		// friends page is up gets the row at once (R_FRIEND_INFO 5 stores the name, 1 adds the row).
		void Befriend(Session friend)
		{
			int row = Array.IndexOf(Character.Friends, friend.Character.Name);
			if (row >= 0)
			{
				return;
			}
			row = Array.IndexOf(Character.Friends, null);
			if (row < 0)
			{
				return;
			}
			Character.Friends[row] = friend.Character.Name;
			if (ListedFriends == null)
			{
				UnlistedFriendRows.Add(row);
				return;
			}
			ListFriend(row);
		}

		void ListFriend(int row)
		{
			Send(FriendInfo(5, row, Friend(row)));
			Send(FriendInfo(1, row, Friend(row)));
			ListedFriends.Add(Character.Friends[row]);
		}

		// The friend's character if it is in a zone now, else only the name.
		Character Friend(int row)
		{
			string name = Character.Friends[row];
			foreach (Session session in server.Sessions)
			{
				if (session.InZone && session.Character.Name == name)
				{
					return session.Character;
				}
			}
			return new Character { Name = name, Level = 0, Zone = 0 };
		}

		// The friends page: the client's rows were made from the friends it got at zone entry; each friend's
		// row is refreshed (R_FRIEND_INFO 5), those made since are added (1), then mode 14's result 0.
		void ListFriends()
		{
			if (ListedFriends == null)
			{
				ListedFriends = new List<string>();
				for (int row = 0; row < Character.Friends.Length; row++)
				{
					if (Character.Friends[row] != null && !UnlistedFriendRows.Contains(row))
					{
						ListedFriends.Add(Character.Friends[row]);
					}
				}
				foreach (int row in UnlistedFriendRows)
				{
					ListFriend(row);
				}
				UnlistedFriendRows.Clear();
			}
			for (int row = 0; row < Character.Friends.Length; row++)
			{
				if (Character.Friends[row] != null)
				{
					Send(FriendInfo(5, row, Friend(row)));
				}
			}
			Send(CommunityOk(0, 14));
		}

		// The page's row number: that friend leaves the list (R_FRIEND_INFO 3 removes the row), mode 13's
		// result 0; result 2 when there is no such row.
		void RemoveFriend(int listRow)
		{
			if (ListedFriends == null || listRow < 0 || listRow >= ListedFriends.Count)
			{
				Send(CommunityOk(2, 13, listRow, 0));
				return;
			}
			int row = Array.IndexOf(Character.Friends, ListedFriends[listRow]);
			if (row >= 0)
			{
				Character.Friends[row] = null;
			}
			ListedFriends.RemoveAt(listRow);
			Send(FriendInfo(3, listRow, null));
			Send(CommunityOk(0, 13, listRow, 0));
		}

		// R_FRIEND_INFO: operation, row, name, zone, tribe (two), level, guild name.
		static Packet FriendInfo(int operation, int row, Character friend)
		{
			return new Packet(66).Int(operation, row).String(friend?.Name, 21).Int(friend?.Zone ?? 0, friend?.Tribe ?? 0, 0, friend?.Level ?? 0).Zeros(21).Int(0, 0);
		}
	}
}
