// Stand-in of the Unity engine: Application, RuntimePlatform, Screen, SleepTimeout, QualitySettings.
// dataPath is the folder that holds the Resources folder; persistentDataPath is the
// folder PersistentData under the working folder, made on first use. Quit only sets isQuitting,
// which the host reads.
using System;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		WindowsPlayer = 2,
		Android = 11,
		LinuxPlayer = 13
	}

	public static class Application
	{
		static string s_persistent;

		public static bool isQuitting { get; private set; }
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;

		public static string dataPath
		{
			get { return Path.GetDirectoryName(Engine.ResourcesPath.TrimEnd('/', '\\')); }
		}

		public static string persistentDataPath
		{
			get
			{
				if (s_persistent == null)
				{
					s_persistent = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
					Directory.CreateDirectory(s_persistent);
				}
				return s_persistent;
			}
		}

		public static RuntimePlatform platform
		{
			get
			{
				if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
				if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
		}

		public static void Quit() { isQuitting = true; }

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}
}
