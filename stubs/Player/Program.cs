// Stand-in of the Unity player: the program's entry. Reads commands from standard input, or from
// --script FILE, and runs frames at about 30 a second while it waits for them.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;

static class Program
{
	static int Main(string[] args)
	{
		TextReader input = Console.In;
		if (args.Length == 2 && args[0] == "--script")
		{
			input = new StreamReader(args[1]);
		}
		BlockingCollection<string> lines = new BlockingCollection<string>();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = input.ReadLine()) != null)
			{
				lines.Add(line);
			}
			lines.CompleteAdding();
		});
		reader.IsBackground = true;
		reader.Start();

		Host host = new Host();
		host.Start();
		while (!host.Quit && !Application.isQuitting)
		{
			string line;
			if (lines.TryTake(out line, 33))
			{
				Console.WriteLine("> " + line);
				try
				{
					string output = host.Execute(line);
					if (output != null)
					{
						Console.Write(output);
					}
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + (e.InnerException ?? e).Message);
				}
			}
			else if (lines.IsCompleted)
			{
				break;
			}
			else
			{
				Engine.Frame();
			}
		}
		return 0;
	}
}
