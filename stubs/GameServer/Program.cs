// Stand-in of the game's servers: `dotnet run --project stubs/GameServer -- [--locator-port N] [--game-port N]`.
using System;
using System.Threading;

namespace GameServer
{
	static class Program
	{
		static void Main(string[] args)
		{
			int locatorPort = 50001;
			int gamePort = 50002;
			for (int i = 0; i + 1 < args.Length; i++)
			{
				if (args[i] == "--locator-port")
				{
					i++;
					locatorPort = int.Parse(args[i]);
				}
				else if (args[i] == "--game-port")
				{
					i++;
					gamePort = int.Parse(args[i]);
				}
			}
			Server server = new Server(locatorPort, gamePort);
			server.Start();
			Console.WriteLine($"GameServer: locator 127.0.0.1:{server.LocatorPort}, game 127.0.0.1:{server.GamePort}");
			// Runs until it is stopped (Ctrl+C or kill); each packet type it gets is printed.
			server.PacketReceived = (type, data) => Console.WriteLine("GameServer: received " + type);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
