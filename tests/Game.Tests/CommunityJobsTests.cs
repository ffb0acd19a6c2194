using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GameServer;
using Xunit;

// Community jobs between two players: the game's player taps the other one in the world and picks trade,
// duel or friend in the actor panel. The other player is a second connection speaking the game's protocol,
// made here (the engine is one per process).
public class CommunityJobsTests : GameTest
{
	const string ActorInfo = Hud + "/UIActorInfo";
	const string PopupOk = "UIController/PopupRoot/UIPopUpCommon(Clone) UIPopUpCommon.OnClickOK";
	const string Trade = "UIController/UITrade(Clone)";
	const string Shout = "UIController/PopUpCommonMsg/LBMsg";

	// Hong asks Kim from the picked player's menu and confirms; Kim gets the request and answers it
	// (accept 1, refuse 2).
	void AskAndAnswer(OtherPlayer kim, string menu, int request, int answer, int accept)
	{
		Do("call " + ActorInfo + " UIInGameActorInfo." + menu);
		Do("call " + PopupOk);
		kim.WaitForCommunity(request, 4);
		kim.Send(38, answer, accept, 0);
	}

	[Fact]
	public void ATradeMovesTheRegisteredItemsAndSilverBetweenThePlayers()
	{
		using (OtherPlayer kim = Meet())
		{
			AskAndAnswer(kim, "OnClickTrade", 4, 6, 1);
			Until(() => Shown(Trade));
			Assert.Equal("Kim", Text(Trade + "/targetTradeCartInfo/ownerAvatarName"));
			Character hong = server.GetAccount("alpha").Current;
			int silver = hong.Silver;

			// The sword and the life potions on the table, then 500 silver; the sword is taken back.
			RegisterListItem(0);
			Until(() => hong.Trade[0] != null && Answered());
			RegisterListItem(1);
			Until(() => hong.Trade[1] != null && Answered());
			Do("call " + Trade + "/tradeInven UITradeInven.OnClickSilverRegister");
			Do("call " + PopupOk);
			foreach (string key in new[] { "OnClickClear", "OnClick_No5", "OnClick_No0", "OnClick_No0", "OnClickConfirm" })
			{
				Do("call " + Trade + "/calculater UIInven_Calculater." + key);
			}
			Until(() => hong.TradeSilver == 500 && Answered());
			// The top menu shows the silver less what lies on the table, taken once.
			Assert.Equal((silver - 500).ToString("N0"), Text(Money));
			Do("call UIController/MainMenu(Clone) UIMainMenu.OpenInvenPage");
			Do("call UIController/UIInven(Clone) UIInven.OnClickTrande");
			Do("call UIController/UIInven(Clone)/Trade/TradeDatas UIInven_TradeItemData.OnClickUnRegistrationItem");
			Until(() => hong.Trade[0] == null && Answered());
			Do("call UIController/MainMenu(Clone) UIMainMenu.OpenTradeInven");

			// Kim puts the mana potions and the robe on the table; both register, then both accept.
			kim.Send(25, 3, 10, 0);
			kim.Send(25, 1, 1, 1);
			Do("call " + Trade + " UITrade.OnClickTradeRegisterdItemComplete");
			kim.Send(38, 8, 0, 0);
			Until(() => Kim().AvatarInfo.mCommunityObjectInfo[1] == 1);
			Assert.Equal(Message(488), Text(Trade + "/TradeBtnLabel"));
			Do("call " + Trade + " UITrade.OnClickTradeRegisterdItemComplete");
			kim.Send(38, 9, 0, 0);
			Until(() => !Shown(Trade));

			Assert.Equal(Message(485) + " \n " + Message(493), Text(Shout));
			Character other = server.GetAccount("beta").Current;
			Assert.Equal(20, hong.Inventory.Where(item => item?.Index == Ids.ManaPotion).Sum(item => item.Count));
			Assert.DoesNotContain(hong.Inventory, item => item?.Index == Ids.LifePotion);
			Assert.Contains(hong.Inventory, item => item?.Index == Ids.StartWeapon(hong.Tribe));
			// Equipment does not stack: Kim's robe takes a slot of its own beside Hong's.
			Assert.Equal(2, hong.Inventory.Count(item => item?.Index == Ids.StartArmour(hong.Tribe) && item.Count == 1));
			Assert.Equal(silver - 500, hong.Silver);
			Until(() => Text(Money) == (silver - 500).ToString("N0"));
			Assert.Equal(20, other.Inventory.Where(item => item?.Index == Ids.LifePotion).Sum(item => item.Count));
			Assert.Equal(Ids.StartSilver + 500, other.Silver);
			Assert.Contains(26, Received("alpha"));

			// The next trade opens with its cancel button usable again.
			Do("tap " + Kim().name);
			AskAndAnswer(kim, "OnClickTrade", 4, 6, 1);
			Until(() => Shown(Trade));
			Assert.True(Find(Trade + "/RegisterCancelBtnBoxCollider").GetComponent<UnityEngine.BoxCollider>().enabled);
		}
	}

	[Fact]
	public void ACancelledTradePutsTheTableBackInItsOwnersInventory()
	{
		using (OtherPlayer kim = Meet())
		{
			AskAndAnswer(kim, "OnClickTrade", 4, 6, 1);
			Until(() => Shown(Trade));
			Character hong = server.GetAccount("alpha").Current;
			RegisterListItem(1);
			Until(() => hong.Trade[0] != null && Answered());
			Do("call " + Trade + " UITrade.OnClickCancelTrade");
			Until(() => !Shown(Trade));
			kim.WaitForCommunity(7, 0);
			Assert.Equal(Message(472), Text(Shout));
			Assert.Null(hong.Trade[0]);
			Assert.Equal(10, hong.Inventory.Where(item => item?.Index == Ids.LifePotion).Sum(item => item.Count));
			Assert.DoesNotContain(server.GetAccount("beta").Current.Inventory, item => item?.Index == Ids.LifePotion && item.Count > 10);
			Assert.Equal(0, Kim().AvatarInfo.mCommunityObjectInfo[0]);
		}
	}

	[Fact]
	public void AnAcceptedDuelCountsDownAndEndsInVictoryForTheOneLeftStanding()
	{
		using (OtherPlayer kim = Meet(life: 10))
		{
			AskAndAnswer(kim, "OnClickPVP", 1, 3, 1);
			Until(() => Shown(Hud + "/UIpvpInfo/CntLabel") && Text(Hud + "/UIpvpInfo/CntLabel") == "1", 8f);
			Until(() => Hong().AvatarInfo.mCommunityObjectInfo[1] == 0, 3f);
			Assert.Equal(Ids.DuelCommunity, Hong().AvatarInfo.mCommunityObjectInfo[0]);

			UIPvp pvp = Find(Hud + "/UIpvpInfo").GetComponent<UIPvp>();
			Until(() =>
			{
				Do("call " + Hud + " UIInGame.OnClickNormalATTACK");
				return pvp.PvpSpr[0].gameObject.activeSelf;
			}, 20f);
			Assert.False(pvp.PvpSpr[1].gameObject.activeSelf);
			byte[] end = kim.WaitForCommunity(3, Ids.DuelEnd);
			Assert.Equal(Hong().ObjectIndex, BitConverter.ToInt32(end, 16));
			Assert.Equal(Hong().UniqueNumber, BitConverter.ToInt32(end, 20));
			Assert.Equal(0, server.GetAccount("beta").Current.Life);
		}
	}

	[Fact]
	public void AnAcceptedFriendIsListedOnTheFriendsPage()
	{
		using (OtherPlayer kim = Meet())
		{
			AskAndAnswer(kim, "OnClickFriend", 10, 12, 1);
			Until(() => Text(Shout) == Message(462));
			Assert.Contains("Kim", server.GetAccount("alpha").Current.Friends);
			Assert.Contains("Hong", server.GetAccount("beta").Current.Friends);

			Do("call " + Hud + " UIInGame.OpenMainMenu");
			Do("call UIController/MainMenu(Clone) UIMainMenu.OpenFriendListPage");
			const string Row = "UIController/UIFriends(Clone)/scrollView/ListView/0";
			Until(() => Shown(Row + "/LBName") && Text(Row + "/LBName") == "Kim");
		}
	}

	[Fact]
	public void ARefusedFriendRequestClosesBothPopupsAndMakesNoFriends()
	{
		using (OtherPlayer kim = Meet())
		{
			AskAndAnswer(kim, "OnClickFriend", 10, 12, 2);
			kim.WaitForCommunity(12, 4);
			Until(() => Text(Shout) == Message(499));
			Assert.False(UIController.Instance.IsActiveCommunityRequestPopup());
			Assert.DoesNotContain("Kim", server.GetAccount("alpha").Current.Friends);
			Assert.DoesNotContain("Hong", server.GetAccount("beta").Current.Friends);
		}
	}

	// Hong enters the world through the game, Kim (looking like him; with this much life, if given) beside
	// him through the second connection; Hong taps Kim, whose name the actor panel shows.
	OtherPlayer Meet(int life = 0)
	{
		EnterWorld("alpha", "Hong");
		OtherPlayer kim = new OtherPlayer(server.GamePort);
		kim.Enter("beta", "Kim", server.GetAccount("alpha").Current, () =>
		{
			Character character = server.GetAccount("beta").Current;
			character.Position = new[] { 2f, 0f, 0f };
			if (life > 0)
			{
				character.Life = life;
			}
		});
		Until(() => Kim() != null);
		Do("wait 0.2");
		Do("tap " + Kim().name);
		Assert.Equal("Kim", Text(ActorInfo + "/LBName"));
		return kim;
	}

	// The item at this row of the trade page's inventory list goes on the table.
	void RegisterListItem(int row)
	{
		Do("call " + Trade + "/scrollView/ListView/" + row + " UIInvenItem.OnSelectItem");
		Do("call " + Trade + "/tradeInven UITradeInven.OnClickRegister");
		Do("call " + PopupOk);
	}

	// The client has the answer to its last item request.
	static bool Answered()
	{
		return !S02_NETWORK_OBJECT.Instance.mWaitForItemPacket;
	}

	static PlayerActor Hong()
	{
		return InGameManager.Instance.Players[0];
	}

	static PlayerActor Kim()
	{
		return InGameManager.Instance.Players.FirstOrDefault(player => player.mValidState && player.AvatarInfo.mAvatarName == "Kim");
	}

	// The second player: packets out as the client's T_* senders build them, the server's packets kept.
	sealed class OtherPlayer : IDisposable
	{
		readonly Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		readonly List<byte[]> packets = new List<byte[]>();

		public OtherPlayer(int port)
		{
			socket.Connect(IPAddress.Loopback, port);
			Thread reader = new Thread(Read);
			reader.IsBackground = true;
			reader.Start();
		}

		public void Dispose()
		{
			socket.Close();
		}

		void Read()
		{
			try
			{
				byte[] length = new byte[4];
				while (Receive(length, 0))
				{
					byte[] packet = new byte[BitConverter.ToInt32(length, 0)];
					length.CopyTo(packet, 0);
					if (!Receive(packet, 4))
					{
						return;
					}
					lock (packets)
					{
						packets.Add(packet);
					}
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		bool Receive(byte[] buffer, int offset)
		{
			while (offset < buffer.Length)
			{
				int received = socket.Receive(buffer, offset, buffer.Length - offset, SocketFlags.None);
				if (received < 1)
				{
					return false;
				}
				offset += received;
			}
			return true;
		}

		// A packet of this type with these ints from offset 4.
		public void Send(int type, params int[] values)
		{
			byte[] packet = new byte[Request.Sizes[type]];
			Write(packet, 0, type);
			for (int i = 0; i < values.Length; i++)
			{
				Write(packet, 4 + 4 * i, values[i]);
			}
			socket.Send(packet);
		}

		// Account login, a new character, zone entry (the change to its state runs before the entry).
		public void Enter(string id, string name, Character look, Action beforeZone)
		{
			byte[] load = new byte[Request.Sizes[1]];
			Write(load, 0, 1);
			Write(load, 4, Ids.Version);
			Encoding.UTF8.GetBytes(id).CopyTo(load, 12);
			socket.Send(load);
			WaitFor(2);
			byte[] create = new byte[Request.Sizes[3]];
			Write(create, 0, 3);
			Write(create, 4, 1);
			Encoding.UTF8.GetBytes(name).CopyTo(create, 8);
			int[] looks = { look.Tribe, look.Gender, look.Head, look.Face, look.Weapon };
			for (int i = 0; i < looks.Length; i++)
			{
				Write(create, 29 + 4 * i, looks[i]);
			}
			socket.Send(create);
			WaitFor(3);
			Send(5, 1, 0);
			WaitFor(5);
			beforeZone();
			byte[] zone = new byte[Request.Sizes[6]];
			Write(zone, 0, 6);
			Encoding.UTF8.GetBytes(id).CopyTo(zone, 4);
			socket.Send(zone);
			WaitFor(6);
		}

		// R_COMMUNITY_OK with this mode and result.
		public byte[] WaitForCommunity(int mode, int result)
		{
			return WaitFor(65, packet => BitConverter.ToInt32(packet, 12) == mode && BitConverter.ToInt32(packet, 8) == result);
		}

		// Runs the game's frames until a packet of the type (that matches) has come; the packet is taken,
		// so a later wait needs a new one.
		byte[] WaitFor(int type, Func<byte[], bool> match = null)
		{
			byte[] found = null;
			Until(() =>
			{
				lock (packets)
				{
					found = packets.FirstOrDefault(packet => BitConverter.ToInt32(packet, 4) == type && (match == null || match(packet)));
					packets.Remove(found);
				}
				return found != null;
			});
			return found;
		}

		static void Write(byte[] packet, int offset, int value)
		{
			BitConverter.GetBytes(value).CopyTo(packet, offset);
		}
	}
}
