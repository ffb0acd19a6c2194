// Stand-in of the Unity engine: reads prefab files (Resources/**/*.prefab, scenes in Resources/Scenes).
// One object a line, children indented two spaces under their parent:  Name Component ... field=value ...
// Blank lines and lines starting with # are skipped. Tokens are separated by spaces; a name or value
// holding spaces is written in double quotes, "like this", where \" \\ \n and \t are escapes.
// Pseudo fields: active=false, tag=T, layer=N. field=value goes to the first component on the line with
// that field (public or [SerializeField]) or settable property, the Transform last (localPosition=...).
// Values: numbers, true/false, enum names or numbers, x,y[,z[,w]] vectors (x,y,z for a Quaternion is
// Euler angles), r,g,b[,a] colours, a,b,c for arrays/lists of scalars. Object fields: a path from the
// line's top-level object (Child/Grandchild; "." is that object), else from the file's top-level
// objects (Other/Child); @Some/Resource for what Resources.Load gives; null. Arrays/lists of them are
// comma-separated. Unset GameObject/Component fields (and arrays/lists of them) bind to the nearest
// descendant named like the field (breadth-first; exact, else ignoring case; lists: all, in file order).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine.StandIn
{
	static class PrefabLoader
	{
		sealed class Line
		{
			public GameObject go;
			public GameObject top;
			public List<GameObject> roots;
			public List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
			public HashSet<string> set = new HashSet<string>();
		}

		static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
		static List<Assembly> s_assemblies;
		const BindingFlags Fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static List<GameObject> LoadFile(string relative)
		{
			string f = Resources.Find(relative + ".prefab");
			return f == null ? null : Parse(f, null);
		}

		public static List<GameObject> Parse(string file, Action<List<GameObject>> beforeBind)
		{
			List<GameObject> roots = new List<GameObject>();
			List<Line> lines = new List<Line>();
			List<KeyValuePair<int, GameObject>> stack = new List<KeyValuePair<int, GameObject>>();
			int number = 0;
			foreach (string raw in File.ReadAllLines(file))
			{
				number++;
				string text = raw.Replace("\t", "  ");
				string trimmed = text.TrimStart(' ');
				if (trimmed.Length == 0 || trimmed[0] == '#') continue;
				int indent = (text.Length - trimmed.Length) / 2;
				List<KeyValuePair<string, string>> tokens = Tokenize(trimmed.TrimEnd());
				while (stack.Count > 0 && stack[stack.Count - 1].Key >= indent) stack.RemoveAt(stack.Count - 1);
				GameObject go = new GameObject(tokens[0].Value ?? tokens[0].Key, false);
				Line line = new Line { go = go, roots = roots };
				if (stack.Count == 0)
				{
					roots.Add(go);
					line.top = go;
				}
				else
				{
					Transform p = stack[stack.Count - 1].Value.m_transform;
					go.m_transform.m_parent = p;
					p.m_children.Add(go.m_transform);
					line.top = go.m_transform.root.m_gameObject;
				}
				stack.Add(new KeyValuePair<int, GameObject>(indent, go));
				for (int i = 1; i < tokens.Count; i++)
				{
					if (tokens[i].Value != null)
					{
						line.values.Add(tokens[i]);
						continue;
					}
					Type t = ResolveType(tokens[i].Key);
					if (t == null) Debug.LogWarning(file + ":" + number + ": no component type " + tokens[i].Key);
					else if (t != typeof(Transform) && go.GetComponent(t)?.GetType() != t) go.AddComponent(t);
				}
				lines.Add(line);
			}
			beforeBind?.Invoke(roots);
			foreach (Line l in lines)
				foreach (KeyValuePair<string, string> kv in l.values)
					Assign(l, kv.Key, kv.Value, file);
			foreach (Line l in lines) Bind(l);
			return roots;
		}

		// (key, value) pairs; value is null for a bare token.
		static List<KeyValuePair<string, string>> Tokenize(string s)
		{
			List<KeyValuePair<string, string>> l = new List<KeyValuePair<string, string>>();
			int i = 0;
			while (i < s.Length)
			{
				while (i < s.Length && s[i] == ' ') i++;
				if (i >= s.Length) break;
				StringBuilder sb = new StringBuilder();
				string key = null;
				bool quoted = false;
				while (i < s.Length && (quoted || s[i] != ' '))
				{
					char c = s[i++];
					if (c == '"') quoted = !quoted;
					else if (quoted && c == '\\' && i < s.Length)
					{
						char e = s[i++];
						sb.Append(e == 'n' ? '\n' : e == 't' ? '\t' : e);
					}
					else if (!quoted && c == '=' && key == null)
					{
						key = sb.ToString();
						sb.Clear();
					}
					else sb.Append(c);
				}
				l.Add(key == null ? new KeyValuePair<string, string>(sb.ToString(), null) : new KeyValuePair<string, string>(key, sb.ToString()));
			}
			return l;
		}

		static void Assign(Line l, string key, string value, string file)
		{
			GameObject go = l.go;
			if (key == "active") { go.m_activeSelf = !string.Equals(value, "false", StringComparison.OrdinalIgnoreCase) && value != "0"; return; }
			if (key == "tag") { go.tag = value; return; }
			if (key == "layer") { go.layer = int.Parse(value, CultureInfo.InvariantCulture); return; }
			List<Component> targets = new List<Component>();
			foreach (Component c in go.m_components) if (!(c is Transform)) targets.Add(c);
			targets.Add(go.m_transform);
			foreach (Component c in targets)
			{
				MemberInfo m = FindMember(c.GetType(), key);
				if (m == null) continue;
				Type t = m is FieldInfo fi ? fi.FieldType : ((PropertyInfo)m).PropertyType;
				try
				{
					object v = Convert(value, t, l);
					if (m is FieldInfo f) f.SetValue(c, v);
					else ((PropertyInfo)m).SetValue(c, v);
				}
				catch (Exception e)
				{
					Debug.LogWarning(file + ": " + go.name + " " + key + "=" + value + ": " + (e.InnerException ?? e).Message);
				}
				l.set.Add(c.m_id + ":" + key);
				return;
			}
			Debug.LogWarning(file + ": " + go.name + " has no field " + key);
		}

		static MemberInfo FindMember(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Fields);
				if (f != null && !f.IsInitOnly && !f.IsLiteral && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))) return f;
				PropertyInfo p = t.GetProperty(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
				if (p != null && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0) return p;
			}
			return null;
		}

		static object Convert(string v, Type t, Line l)
		{
			Type elem = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
			if (elem != null)
			{
				if (v == "null") return null;
				List<object> items = new List<object>();
				if (v.Length > 0)
					foreach (string part in v.Split(',')) items.Add(Convert(part.Trim(), elem, l));
				IList list = t.IsArray ? Array.CreateInstance(elem, items.Count) : (IList)Activator.CreateInstance(t);
				for (int i = 0; i < items.Count; i++)
					if (t.IsArray) list[i] = items[i];
					else list.Add(items[i]);
				return list;
			}
			if (typeof(Object).IsAssignableFrom(t))
			{
				if (v == "null" || v.Length == 0) return null;
				Object o;
				if (v[0] == '@')
				{
					bool scene = t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
					o = Resources.Load(v.Substring(1), scene ? typeof(GameObject) : t);
				}
				else
				{
					Transform tr = v == "." ? l.top.m_transform : l.top.m_transform.Find(v);
					if (tr == null)
					{
						string[] p = v.Split(new[] { '/' }, 2);
						GameObject r = l.roots.Find(x => x.name == p[0]);
						tr = r == null ? null : p.Length == 1 ? r.m_transform : r.m_transform.Find(p[1]);
					}
					if (tr == null) throw new Exception("no object at path " + v);
					o = tr.m_gameObject;
				}
				if (o is GameObject g && typeof(Component).IsAssignableFrom(t)) o = g.GetComponent(t);
				return o;
			}
			if (t == typeof(string)) return v;
			if (t.IsEnum) return Enum.Parse(t, v, true);
			if (t == typeof(bool)) return v == "1" || bool.Parse(v);
			if (t.IsPrimitive || t == typeof(decimal)) return System.Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
			float[] n = Array.ConvertAll(v.Split(','), s => float.Parse(s.Trim(), CultureInfo.InvariantCulture));
			float a(int i) => i < n.Length ? n[i] : 0f;
			if (t == typeof(Vector2)) return new Vector2(a(0), a(1));
			if (t == typeof(Vector3)) return new Vector3(a(0), a(1), a(2));
			if (t == typeof(Vector4)) return new Vector4(a(0), a(1), a(2), a(3));
			if (t == typeof(Quaternion)) return n.Length == 4 ? new Quaternion(a(0), a(1), a(2), a(3)) : Quaternion.Euler(a(0), a(1), a(2));
			if (t == typeof(Color)) return new Color(a(0), a(1), a(2), n.Length > 3 ? a(3) : 1f);
			if (t == typeof(Color32)) return new Color32((byte)a(0), (byte)a(1), (byte)a(2), n.Length > 3 ? (byte)a(3) : (byte)255);
			if (t == typeof(Rect)) return new Rect(a(0), a(1), a(2), a(3));
			throw new Exception("can't read a " + t.Name);
		}

		/// <summary>
		/// Unity leaves a reference field that the prefab does not set as null, or a list field
		/// empty; here such fields are filled from descendants whose names match the field.
		/// </summary>
		static void Bind(Line l)
		{
			foreach (Component c in l.go.m_components)
			{
				if (c is Transform || c.GetType().Assembly == typeof(Object).Assembly) continue;
				for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(Fields))
					{
						if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) || l.set.Contains(c.m_id + ":" + f.Name)) continue;
						Type ft = f.FieldType;
						Type elem = ft.IsArray ? ft.GetElementType() : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
						Type want = elem ?? ft;
						if (want != typeof(GameObject) && !typeof(Component).IsAssignableFrom(want)) continue;
						object cur = f.GetValue(c);
						if (elem == null ? (Object)cur != null : cur != null && ((IList)cur).Count > 0) continue;
						List<Object> found = Match(l.go, f.Name, want, elem != null);
						if (elem == null)
						{
							if (found.Count > 0) f.SetValue(c, found[0]);
							continue;
						}
						if (found.Count == 0) continue;
						IList list = ft.IsArray ? Array.CreateInstance(elem, found.Count) : (IList)Activator.CreateInstance(ft);
						for (int i = 0; i < found.Count; i++)
							if (ft.IsArray) list[i] = found[i];
							else list.Add(found[i]);
						f.SetValue(c, list);
					}
			}
		}

		static List<Object> Match(GameObject go, string name, Type want, bool all)
		{
			List<GameObject> order = new List<GameObject>();
			if (all) foreach (GameObject g in Engine.Tree(go)) { if (g != go) order.Add(g); }
			else
			{
				Queue<Transform> q = new Queue<Transform>(go.m_transform.m_children);
				while (q.Count > 0)
				{
					Transform t = q.Dequeue();
					order.Add(t.m_gameObject);
					foreach (Transform c in t.m_children) q.Enqueue(c);
				}
			}
			List<Object> r = new List<Object>();
			foreach (StringComparison cmp in new[] { StringComparison.Ordinal, StringComparison.OrdinalIgnoreCase })
			{
				foreach (GameObject g in order)
				{
					if (!string.Equals(g.name, name, cmp)) continue;
					Object o = want == typeof(GameObject) ? g : (Object)g.GetComponent(want);
					if ((object)o == null) continue;
					r.Add(o);
					if (!all) return r;
				}
				if (r.Count > 0) return r;
			}
			return r;
		}

		static Type ResolveType(string name)
		{
			if (s_types.TryGetValue(name, out Type hit)) return hit;
			if (s_assemblies == null) s_assemblies = LoadAssemblies();
			Type found = null;
			foreach (bool full in new[] { true, false })
			{
				foreach (Assembly a in s_assemblies)
				{
					Type[] types;
					try { types = a.GetTypes(); }
					catch (ReflectionTypeLoadException e) { types = e.Types; }
					foreach (Type t in types)
						if (t != null && (full ? t.FullName == name : t.Name == name) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) { found = t; break; }
					if (found != null) break;
				}
				if (found != null) break;
			}
			if (found != null) s_types[name] = found;
			return found;
		}

		static List<Assembly> LoadAssemblies()
		{
			foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
			{
				string n = Path.GetFileNameWithoutExtension(dll);
				if (n.StartsWith("System.") || n.StartsWith("Microsoft.") || n.StartsWith("xunit") || n.StartsWith("testhost") || n.StartsWith("NuGet")) continue;
				try { Assembly.Load(new AssemblyName(n)); }
				catch (Exception) { }
			}
			List<Assembly> l = new List<Assembly>();
			Assembly self = typeof(Object).Assembly;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				if (a != self && Array.Exists(a.GetReferencedAssemblies(), r => r.Name == self.GetName().Name)) l.Add(a);
			l.Add(self);
			return l;
		}
	}
}
