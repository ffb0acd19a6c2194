// Stand-in of the Unity engine: PlayerPrefs, kept in a text file (Engine.PlayerPrefsPath, default
// PlayerPrefs.txt in the working folder), one "key<TAB>value" a line with \\, \t, \n escaped;
// read on first use, written on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class PlayerPrefs
	{
		internal static string s_path = "PlayerPrefs.txt";
		static Dictionary<string, string> s_values;

		internal static void Forget() { s_values = null; }

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_values != null) return s_values;
				s_values = new Dictionary<string, string>();
				if (File.Exists(s_path))
					foreach (string line in File.ReadAllLines(s_path))
					{
						int i = line.IndexOf('\t');
						if (i > 0) s_values[Unescape(line.Substring(0, i))] = Unescape(line.Substring(i + 1));
					}
				return s_values;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char e = s[++i];
					sb.Append(e == 't' ? '\t' : e == 'n' ? '\n' : e == 'r' ? '\r' : e);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			// Each change rewrites the whole file at once, while Unity keeps changes in memory
			// until Save is called or the application quits.
			Save();
		}

		public static void Save()
		{
			if (s_values == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> kv in s_values) sb.Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
			try { File.WriteAllText(s_path, sb.ToString()); }
			catch (Exception e) { Debug.LogWarning("PlayerPrefs: can't write " + s_path + ": " + e.Message); }
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			if (Values.TryGetValue(key, out string s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v)) return v;
			return defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			if (Values.TryGetValue(key, out string s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) return v;
			return defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string s) ? s : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key)) Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}
}
