// Stand-in of the Unity engine: Instantiate's deep copy of a GameObject tree. The game's components
// get their serialized fields copied (public or [SerializeField]); the stand-ins' own components
// (assemblies UnityEngine and NGUI) all their fields, as the engine keeps their state natively.
// Delegates are never copied. Arrays, lists and [Serializable] classes are copied; references into
// the copied tree point at the copies, other references are kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
	static class Cloner
	{
		const BindingFlags Fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static Object Clone(Object original)
		{
			if ((object)original == null || original.m_destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject g = original as GameObject ?? (original as Component)?.m_gameObject;
			if (g == null)
			{
				Object o = original.CloneShallow();
				o.name = original.name + "(Clone)";
				return o;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(g, map);
			copy.name = g.name + "(Clone)";
			FixFields(map);
			MakeLive(new List<GameObject> { copy });
			return original is GameObject ? copy : (Object)map[original];
		}

		// A scene: copies of the file's top-level objects, under their own names, all live before any wakes.
		public static void CloneScene(List<GameObject> roots)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<GameObject> copies = roots.ConvertAll(r => CopyTree(r, map));
			FixFields(map);
			MakeLive(copies);
		}

		static void MakeLive(List<GameObject> roots)
		{
			foreach (GameObject r in roots)
				foreach (GameObject g in Engine.Tree(r)) Engine.AddLive(g);
			foreach (GameObject r in roots) Engine.RefreshTree(r);
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject d = new GameObject(src.name, false);
			d.m_activeSelf = src.m_activeSelf;
			d.layer = src.layer;
			d.tag = src.tag;
			map[src] = d;
			Transform st = src.m_transform, dt = d.m_transform;
			map[st] = dt;
			dt.m_localPosition = st.m_localPosition;
			dt.m_localRotation = st.m_localRotation;
			dt.m_localScale = st.m_localScale;
			foreach (Component c in src.m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_gameObject = d;
				if (c is Behaviour b) ((Behaviour)n).m_enabled = b.m_enabled;
				d.m_components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in st.m_children)
			{
				GameObject cc = CopyTree(child.m_gameObject, map);
				cc.m_transform.m_parent = dt;
				dt.m_children.Add(cc.m_transform);
			}
			return d;
		}

		static void FixFields(Dictionary<object, object> map)
		{
			foreach (KeyValuePair<object, object> p in new List<KeyValuePair<object, object>>(map))
				if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map, 0);
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			return !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType);
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
		{
			for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				bool builtin = Builtin(t);
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsInitOnly || f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType) || !builtin && !IsSerialized(f)) continue;
					f.SetValue(dst, Copy(f.GetValue(src), map, builtin, depth));
				}
			}
		}

		static bool Builtin(Type t)
		{
			string a = t.Assembly.GetName().Name;
			return a == "UnityEngine" || a == "NGUI";
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;
		}

		static object Copy(object v, Dictionary<object, object> map, bool builtin, int depth)
		{
			// A null field of a [Serializable] class type stays null in the copy here, unlike
			// Unity, whose serializer gives such a field a new default instance when it
			// instantiates.
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out object c) ? c : o;
			Type t = v.GetType();
			if (v is Array a)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Copy(a.GetValue(i), map, builtin, depth), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) n.Add(Copy(e, map, builtin, depth));
				return n;
			}
			if (builtin && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>)) return Activator.CreateInstance(t, v);
			// Past ten levels of nesting the copy keeps a reference to the original's own object,
			// unlike Unity, whose copy does not share plain serialized class instances with the
			// original.
			if (depth < 10 && (Serializable(t) || builtin && t.IsClass && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly)
				&& t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				object n = Activator.CreateInstance(t, true);
				CopyFields(v, n, map, depth + 1);
				return n;
			}
			return v;
		}
	}
}
