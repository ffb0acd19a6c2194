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
		readonly int requestedLocatorPort;
		readonly int requestedGamePort;
		TcpListener locator;
		TcpListener game;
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

		// Port 0 takes a free port.
		public Server(int locatorPort = 0, int gamePort = 0)
		{
			requestedLocatorPort = locatorPort;
			requestedGamePort = gamePort;
		}

		public void Start()
		{
			locator = new TcpListener(IPAddress.Loopback, requestedLocatorPort);
			game = new TcpListener(IPAddress.Loopback, requestedGamePort);
			locator.Start();
			game.Start();
			LocatorPort = ((IPEndPoint)locator.LocalEndpoint).Port;
			GamePort = ((IPEndPoint)game.LocalEndpoint).Port;
			Accept(locator, Locate);
			Accept(game, Serve);
		}

		public void Stop()
		{
			locator?.Stop();
			game?.Stop();
			lock (Sync)
			{
				foreach (Session session in Sessions.ToList())
				{
					session.Close();
				}
			}
		}

		// The state for tests: the live account (characters, inventory, equipment, silver, level, exp).
		public Account GetAccount(string id)
		{
			lock (Sync)
			{
				return Accounts.TryGetValue(id, out Account account) ? account : null;
			}
		}

		// Types of the game-port packets received, in order; ReceivedBy keeps those of one account's connections.
		public IReadOnlyList<int> Received
		{
			get
			{
				lock (Sync)
				{
					return received.ToArray();
				}
			}
		}

		public IReadOnlyList<int> ReceivedBy(string id)
		{
			lock (Sync)
			{
				return received.Where((type, index) => receivedBy[index] == id).ToArray();
			}
		}

		// Called with each game-port packet received: its type and its bytes.
		public Action<int, byte[]> PacketReceived;

		internal void Log(Session session, int type, byte[] data)
		{
			received.Add(type);
			receivedBy.Add(session.Account?.Id);
			PacketReceived?.Invoke(type, data);
		}

		// A zone's state, made on its first use.
		internal Zone ZoneOf(int number)
		{
			if (!Zones.TryGetValue(number, out Zone zone))
			{
				zone = new Zone { Number = number, Monster = new Monster { Unique = Ids.MonsterUnique } };
				Zones[number] = zone;
			}
			return zone;
		}

		void Serve(Socket socket)
		{
			Session session;
			lock (Sync)
			{
				nextSession++;
				session = new Session(this, socket, nextSession);
				Sessions.Add(session);
			}
			session.Run();
		}

		// Each accepted connection is served on its own thread until the listener stops.
		static void Accept(TcpListener listener, Action<Socket> serve)
		{
			Thread accepting = new Thread(() =>
			{
				try
				{
					while (true)
					{
						Socket socket = listener.AcceptSocket();
						socket.NoDelay = true;
						Thread serving = new Thread(() => serve(socket));
						serving.IsBackground = true;
						serving.Start();
					}
				}
				catch (Exception)
				{
				}
			});
			accepting.IsBackground = true;
			accepting.Start();
		}

		// Locator: request [1][version] (8 bytes, no length). The client's version gets result 0, one server
		// entry and the end of the list; another version gets only the refusing result.
		void Locate(Socket socket)
		{
			try
			{
				byte[] request = new byte[8];
				int length = 0;
				while (length < 8)
				{
					int count = socket.Receive(request, length, 8 - length, SocketFlags.None);
					if (count < 1)
					{
						return;
					}
					length += count;
				}
				int version = BitConverter.ToInt32(request, 4);
				if (version != Ids.Version)
				{
					socket.Send(new Packet(1, false).Int(Ids.LocateWrongVersion).ToArray());
				}
				else
				{
					int present;
					lock (Sync)
					{
						present = Sessions.Count(session => session.Account != null);
					}
					byte[] result = new Packet(1, false).Int(0).ToArray();
					byte[] entry = new Packet(2, false).Int(Ids.ActiveState, 1).String("127.0.0.1", 16).Int(GamePort, Ids.PlayerLimit, present).ToArray();
					byte[] end = new Packet(3, false).ToArray();
					socket.Send(result.Concat(entry).Concat(end).ToArray());
				}
				// The client closes first, once it has read the list.
				socket.Shutdown(SocketShutdown.Send);
				socket.Receive(request);
			}
			catch (Exception)
			{
			}
			finally
			{
				socket.Close();
			}
		}
	}
}
