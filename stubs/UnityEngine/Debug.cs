// Stand-in of the Unity engine: Debug, writing to standard error.
using System;

namespace UnityEngine
{
	public class Debug
	{
		static void Write(string kind, object message)
		{
			string s = message == null ? "Null" : message.ToString();
			Console.Error.WriteLine(kind == null ? s : kind + s);
		}

		public static void Log(object message) { Write(null, message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Exception: ", exception); }
		public static void LogFormat(string format, params object[] args) { Write(null, string.Format(format, args)); }
		public static void LogWarningFormat(string format, params object[] args) { Write("Warning: ", string.Format(format, args)); }
	}
}
