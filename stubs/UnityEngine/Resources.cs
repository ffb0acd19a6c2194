// Stand-in of the Unity engine: Resources.Load from the folder Engine.ResourcesPath.
// <path>.txt/.csv/.bytes is a TextAsset; <path>.prefab a GameObject template (see PrefabLoader),
// or the nearest _placeholder.prefab in the same or a parent folder when the file is missing; any
// other Object type asked for is a blank placeholder of that type named after the path. An
// untyped Load also takes art files (.anim, .wav/.ogg/.mp3, .png/.jpg/.tga, .mat, .shader) and
// their _placeholder.<ext> for a blank object of the matching engine type.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public sealed class Resources
	{
		static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
		static readonly string[] s_textExts = { ".txt", ".csv", ".bytes" };
		static readonly string[][] s_art =
		{
			new[] { ".anim", "AnimationClip" }, new[] { ".wav", "AudioClip" }, new[] { ".ogg", "AudioClip" }, new[] { ".mp3", "AudioClip" },
			new[] { ".png", "Texture2D" }, new[] { ".jpg", "Texture2D" }, new[] { ".tga", "Texture2D" }, new[] { ".mat", "Material" }, new[] { ".shader", "Shader" },
		};

		internal static void ClearCache() { s_cache.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			path = (path ?? "").Replace('\\', '/').Trim('/');
			string key = type.FullName + "|" + path;
			if (s_cache.TryGetValue(key, out Object hit) && hit) return hit;
			Object r = null;
			bool prefab = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
			if (type == typeof(TextAsset)) r = LoadText(path);
			else if (prefab)
			{
				GameObject g = LoadPrefab(path, true);
				r = type == typeof(GameObject) ? g : g?.GetComponent(type);
			}
			else if (type == typeof(Object)) r = LoadPrefab(path, false) ?? LoadText(path) ?? LoadArt(path, false) ?? LoadPrefab(path, true) ?? LoadArt(path, true);
			else if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type)) r = null;
			else r = Blank(type, path);
			// When nothing is found, Unity's Resources.Load just returns null, but this stub also
			// writes a warning to the log.
			if (r == null) Debug.LogWarning("Resources.Load: no " + type.Name + " at '" + path + "'");
			else s_cache[key] = r;
			return r;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// The operation comes back already complete and nothing is freed, whereas Unity
			// unloads assets no longer referenced before it reports done.
			AsyncOperation op = new AsyncOperation();
			op.Complete();
			return op;
		}

		static string LastPart(string path) { int i = path.LastIndexOf('/'); return i < 0 ? path : path.Substring(i + 1); }

		static Object Blank(Type type, string path)
		{
			Object o = (Object)Activator.CreateInstance(type, true);
			o.name = LastPart(path);
			return o;
		}

		static TextAsset LoadText(string path)
		{
			foreach (string ext in s_textExts)
			{
				string f = Find(path + ext);
				if (f != null) return new TextAsset(File.ReadAllBytes(f)) { name = LastPart(path) };
			}
			return null;
		}

		static GameObject LoadPrefab(string path, bool placeholder)
		{
			string key = typeof(GameObject).FullName + "|" + path;
			if (s_cache.TryGetValue(key, out Object hit) && hit) return (GameObject)hit;
			string f = Find(path + ".prefab") ?? (placeholder ? Placeholder(path, ".prefab") : null);
			if (f == null) return null;
			List<GameObject> roots = PrefabLoader.Parse(f, l =>
			{
				if (l.Count == 0) return;
				l[0].name = LastPart(path);
				s_cache[key] = l[0];
			});
			return roots.Count > 0 ? roots[0] : null;
		}

		static Object LoadArt(string path, bool placeholder)
		{
			foreach (string[] a in s_art)
			{
				Type t = typeof(Object).Assembly.GetType("UnityEngine." + a[1]);
				if (t != null && (placeholder ? Placeholder(path, a[0]) : Find(path + a[0])) != null) return Blank(t, path);
			}
			return null;
		}

		static string Placeholder(string path, string ext)
		{
			string dir = path;
			while (true)
			{
				int i = dir.LastIndexOf('/');
				dir = i < 0 ? "" : dir.Substring(0, i);
				string f = Find(dir.Length == 0 ? "_placeholder" + ext : dir + "/_placeholder" + ext);
				if (f != null || dir.Length == 0) return f;
			}
		}

		internal static string Find(string relative)
		{
			string root = Engine.ResourcesPath;
			string full = Path.Combine(root, relative);
			if (File.Exists(full)) return full;
			string cur = root;
			string[] parts = relative.Split('/');
			for (int i = 0; i < parts.Length; i++)
			{
				if (!Directory.Exists(cur)) return null;
				string next = null;
				bool last = i == parts.Length - 1;
				foreach (string e in last ? Directory.GetFiles(cur) : Directory.GetDirectories(cur))
					if (string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase)) { next = e; break; }
				if (next == null) return null;
				cur = next;
			}
			return cur;
		}
	}
}
