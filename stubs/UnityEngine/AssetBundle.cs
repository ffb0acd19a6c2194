// Stand-in of the Unity engine: AssetBundle, AssetBundleManifest, Hash128, Caching.
// A bundle is a folder, or a zip of one, holding files in the formats of Resources: .prefab
// (GameObject), .txt/.csv/.bytes/.json (TextAsset), .manifest (AssetBundleManifest: one bundle a
// line, its name and optionally its hash) and art files, which load as blank placeholders. An
// asset is named by its path in the bundle or by its file name, with or without extension, in any
// case; a missing one is the bundle's _placeholder file of the type asked for, named after it.
// Downloaded zips are unpacked to a temporary folder. There is no cache: Caching is always ready.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		static readonly string[][] s_types =
		{
			new[] { ".prefab", "GameObject" }, new[] { ".txt", "TextAsset" }, new[] { ".csv", "TextAsset" }, new[] { ".bytes", "TextAsset" },
			new[] { ".json", "TextAsset" }, new[] { ".manifest", "AssetBundleManifest" }, new[] { ".anim", "AnimationClip" },
			new[] { ".wav", "AudioClip" }, new[] { ".ogg", "AudioClip" }, new[] { ".mp3", "AudioClip" }, new[] { ".png", "Texture2D" },
			new[] { ".jpg", "Texture2D" }, new[] { ".tga", "Texture2D" }, new[] { ".mat", "Material" }, new[] { ".shader", "Shader" },
		};

		string m_folder;
		readonly List<string> m_files = new List<string>();
		readonly Dictionary<string, Object> m_loaded = new Dictionary<string, Object>();

		public static AssetBundle LoadFromFile(string path)
		{
			if (Directory.Exists(path)) return Open(path, Path.GetFileName(path.TrimEnd('/', '\\')));
			if (File.Exists(path)) return FromBytes(File.ReadAllBytes(path), path);
			Debug.LogError("Unable to open archive file: " + path);
			return null;
		}

		internal static AssetBundle FromBytes(byte[] data, string url)
		{
			string folder = Path.Combine(Path.GetTempPath(), "unity-bundles", Guid.NewGuid().ToString("N"));
			try
			{
				using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read)) zip.ExtractToDirectory(folder);
			}
			catch (Exception e)
			{
				Debug.LogError("Failed to decompress data for the AssetBundle '" + url + "': " + e.Message);
				return null;
			}
			string name = url;
			try { name = new Uri(url).AbsolutePath; } catch (UriFormatException) { }
			return Open(folder, Path.GetFileName(name.TrimEnd('/', '\\')));
		}

		static AssetBundle Open(string folder, string name)
		{
			AssetBundle b = new AssetBundle { name = name, m_folder = folder };
			foreach (string f in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
				b.m_files.Add(Path.GetRelativePath(folder, f).Replace('\\', '/'));
			b.m_files.Sort(StringComparer.Ordinal);
			return b;
		}

		public string[] GetAllAssetNames()
		{
			string[] names = new string[m_files.Count];
			for (int i = 0; i < names.Length; i++) names[i] = m_files[i].ToLowerInvariant();
			return names;
		}

		public T LoadAsset<T>(string name) where T : Object
		{
			string n = (name ?? "").Replace('\\', '/').ToLowerInvariant();
			foreach (string f in m_files)
			{
				string l = f.ToLowerInvariant();
				string bare = Path.ChangeExtension(l, null);
				if (l == n || bare == n || Path.GetFileName(l) == n || Path.GetFileName(bare) == n)
				{
					T a = Load(f, typeof(T)) as T;
					if (a != null) return a;
				}
			}
			foreach (string f in m_files)
			{
				if (Path.GetFileNameWithoutExtension(f) == "_placeholder")
				{
					T a = Load(f, typeof(T), Path.GetFileNameWithoutExtension(name)) as T;
					if (a != null) return a;
				}
			}
			return null;
		}

		public Object[] LoadAllAssets()
		{
			List<Object> l = new List<Object>();
			foreach (string f in m_files)
			{
				Object o = Load(f, typeof(Object));
				if (o != null) l.Add(o);
			}
			return l.ToArray();
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
				foreach (Object o in m_loaded.Values) DestroyImmediate(o);
			m_loaded.Clear();
			m_files.Clear();
			// The bundle itself is gone: like a destroyed object it compares equal to null.
			m_destroyed = true;
		}

		// name: the asset a placeholder file stands for.
		Object Load(string file, Type type, string name = null)
		{
			Type own = typeof(TextAsset);
			foreach (string[] t in s_types)
				if (file.EndsWith(t[0], StringComparison.OrdinalIgnoreCase)) own = typeof(Object).Assembly.GetType("UnityEngine." + t[1]);
			if (type == typeof(Object) || type.IsAbstract && !typeof(Component).IsAssignableFrom(type)) type = own;
			if (typeof(Component).IsAssignableFrom(type) && own == typeof(GameObject))
			{
				GameObject g = Load(file, own, name) as GameObject;
				return g != null ? g.GetComponent(type) : null;
			}
			if (!type.IsAssignableFrom(own) && !(type == typeof(AssetBundleManifest) && own == typeof(TextAsset))) return null;
			string key = type.FullName + "|" + file + "|" + name;
			Object o;
			if (m_loaded.TryGetValue(key, out o)) return o;
			string full = Path.Combine(m_folder, file);
			if (type == typeof(GameObject))
			{
				List<GameObject> roots = PrefabLoader.Parse(full, null);
				o = roots.Count > 0 ? roots[0] : null;
			}
			else if (type == typeof(TextAsset)) o = new TextAsset(File.ReadAllBytes(full));
			else if (type == typeof(AssetBundleManifest)) o = new AssetBundleManifest(File.ReadAllText(full));
			else o = (Object)Activator.CreateInstance(type, true);
			if (o == null) return null;
			o.name = name ?? Path.GetFileNameWithoutExtension(file);
			m_loaded[key] = o;
			return o;
		}
	}

	public class AssetBundleManifest : Object
	{
		readonly List<string> m_names = new List<string>();
		readonly Dictionary<string, Hash128> m_hashes = new Dictionary<string, Hash128>();

		public AssetBundleManifest() { }

		internal AssetBundleManifest(string text)
		{
			foreach (string line in text.Split('\n'))
			{
				string[] parts = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 0) continue;
				m_names.Add(parts[0]);
				m_hashes[parts[0]] = new Hash128(parts.Length > 1 ? parts[1] : "");
			}
		}

		public string[] GetAllAssetBundles() { return m_names.ToArray(); }

		public Hash128 GetAssetBundleHash(string assetBundleName)
		{
			Hash128 h;
			return m_hashes.TryGetValue(assetBundleName, out h) ? h : default(Hash128);
		}
	}

	public struct Hash128
	{
		readonly string m_text;

		internal Hash128(string text) { m_text = text; }

		public override string ToString() { return m_text ?? "00000000000000000000000000000000"; }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }

		public static bool ClearCache() { return true; }
	}
}
