// Stand-in of the game's servers: the locator and the game server on 127.0.0.1, one thread per connection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	public class Server
	{
		readonly int wantLocator, wantGame;
		TcpListener locator, game;
		int nextSession;
		readonly List<int> received = new List<int>();
		readonly List<string> receivedBy = new List<string>();
		internal readonly object Sync = new object();
		internal readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
		internal readonly List<Session> Sessions = new List<Session>();
		internal readonly Dictionary<int, Zone> Zones = new Dictionary<int, Zone>();
		internal int NextUnique = Ids.ItemUnique;

		public int LocatorPort { get; private set; }
		public int GamePort { get; private set; }

		public Server(int locatorPort = 0, int gamePort = 0) { wantLocator = locatorPort; wantGame = gamePort; }

		public void Start()
		{
			locator = new TcpListener(IPAddress.Loopback, wantLocator);
			game = new TcpListener(IPAddress.Loopback, wantGame);
			locator.Start();
			game.Start();
			LocatorPort = ((IPEndPoint)locator.LocalEndpoint).Port;
			GamePort = ((IPEndPoint)game.LocalEndpoint).Port;
			Accept(locator, Locate);
			Accept(game, s =>
			{
				Session se;
				lock (Sync) { se = new Session(this, s, ++nextSession); Sessions.Add(se); }
				se.Run();
			});
		}

		public void Stop()
		{
			locator?.Stop();
			game?.Stop();
			lock (Sync) foreach (Session s in Sessions.ToList()) s.Close();
		}

		// The state for tests: the live account (characters, inventory, equipment, silver, level, exp).
		public Account GetAccount(string id) { lock (Sync) return Accounts.TryGetValue(id, out Account a) ? a : null; }

		// Types of the game-port packets received, in order; ReceivedBy keeps those of one account's connections.
		public IReadOnlyList<int> Received { get { lock (Sync) return received.ToArray(); } }
		public IReadOnlyList<int> ReceivedBy(string id) { lock (Sync) return received.Where((t, i) => receivedBy[i] == id).ToArray(); }

		public Action<int> PacketReceived;
		internal void Log(Session s, int type) { received.Add(type); receivedBy.Add(s.Account?.Id); PacketReceived?.Invoke(type); }

		internal Zone ZoneOf(int number)
		{
			if (!Zones.TryGetValue(number, out Zone z)) Zones[number] = z = new Zone { Number = number, Monster = new Monster { Unique = Ids.MonsterUnique } };
			return z;
		}

		static void Accept(TcpListener l, Action<Socket> serve)
		{
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						Socket s = l.AcceptSocket();
						s.NoDelay = true;
						new Thread(() => serve(s)) { IsBackground = true }.Start();
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
		}

		// Locator: request [1][version] (8 bytes, no length); answer result 0, one server entry, end of list.
		void Locate(Socket s)
		{
			try
			{
				byte[] req = new byte[8];
				for (int n = 0; n < 8;) { int k = s.Receive(req, n, 8 - n, SocketFlags.None); if (k < 1) return; n += k; }
				int present;
				lock (Sync) present = Sessions.Count(x => x.Account != null);
				byte[] ok = new Pkt(1, false).I(0).Bytes();
				byte[] entry = new Pkt(2, false).I(Ids.ActiveState, 1).S("127.0.0.1", 16).I(GamePort, Ids.PlayerLimit, present).Bytes();
				byte[] end = new Pkt(3, false).Bytes();
				s.Send(ok.Concat(entry).Concat(end).ToArray());
				s.Shutdown(SocketShutdown.Send);
				s.Receive(req);
			}
			catch (Exception) { }
			finally { s.Close(); }
		}
	}
}
