// Stand-in of the Unity player: the program's entry. Reads commands from standard input, or from
// --script FILE, and runs frames at about 30 a second while it waits for them. --bundle-mode ticks
// ASSETBUNDLE_MODE of the patch scene's AssetBundleManager, as its inspector would.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;

public static class Program
{
	// --bundle-mode: the patch scene's AssetBundleManager with ASSETBUNDLE_MODE ticked.
	public static void BundleMode()
	{
		Engine.SceneParsed = (scene, roots) =>
		{
			foreach (GameObject root in roots)
			{
				AssetBundleManager manager = root.GetComponent<AssetBundleManager>();
				if (manager != null)
				{
					manager.ASSETBUNDLE_MODE = true;
				}
			}
		};
	}

	static int Main(string[] args)
	{
		TextReader input = Console.In;
		int script = Array.IndexOf(args, "--script");
		if (script >= 0 && script + 1 < args.Length)
		{
			input = new StreamReader(args[script + 1]);
		}
		if (Array.IndexOf(args, "--bundle-mode") >= 0)
		{
			BundleMode();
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
