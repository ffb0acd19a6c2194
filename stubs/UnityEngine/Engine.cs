// Stand-in of the Unity engine: the player loop and the host API (UnityEngine.StandIn.Engine).
// Keeps the live objects, runs the MonoBehaviour life cycle, coroutines, Invoke, deferred
// Destroy and scene loads; the host program and the tests drive it through the public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace UnityEngine.StandIn
{
	public static class Engine
	{
		static string s_resourcesPath;
		static readonly Stopwatch s_clock = Stopwatch.StartNew();
		static double s_lastFrame = -1;
		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
		static readonly List<Object> s_destroyQueue = new List<Object>();
		static readonly List<SceneLoad> s_loads = new List<SceneLoad>();
		static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();

		sealed class InvokeEntry { public MonoBehaviour owner; public string name; public float due; public float rate; }
		sealed class SceneLoad { public string name; public AsyncOperation op; }

		public static string ResourcesPath
		{
			get { return s_resourcesPath ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
			set { s_resourcesPath = value; Resources.ClearCache(); }
		}

		public static string PlayerPrefsPath
		{
			get { return PlayerPrefs.s_path; }
			set { PlayerPrefs.s_path = value; PlayerPrefs.Forget(); }
		}

		// A start option of the host: called with each scene's objects as its file gives them, before
		// they wake, to set their fields as an inspector does. Reset clears it.
		public static Action<string, List<GameObject>> SceneParsed;

		// Unity's default cap on Time.deltaTime.
		const float MaximumDeltaTime = 1f / 3f;

		internal static double Clock { get { return s_clock.Elapsed.TotalSeconds; } }

		public static void Start(string firstScene)
		{
			if (s_lastFrame < 0) s_lastFrame = Clock;
			LoadSceneNow(firstScene);
		}

		public static void Frame()
		{
			double now = Clock;
			float dt = s_lastFrame < 0 ? 0.02f : (float)(now - s_lastFrame);
			s_lastFrame = now;
			Time.frameCount++;
			Time.deltaTime = Math.Min(dt, MaximumDeltaTime) * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			RunSceneLoads();
			RunStarts();
			foreach (MonoBehaviour b in s_behaviours.ToArray())
				if (b.m_on && b.m_started && !b.m_destroyed) Call(b, Life.Of(b).Update);
			RunCoroutines(false);
			RunInvokes();
			foreach (MonoBehaviour b in s_behaviours.ToArray())
				if (b.m_on && b.m_started && !b.m_destroyed) Call(b, Life.Of(b).LateUpdate);
			RunCoroutines(true);
			RunDestroys();
			RunSceneLoads();
		}

		public static void Run(float seconds)
		{
			double end = Clock + seconds;
			while (true)
			{
				double start = Clock;
				Frame();
				double left = end - Clock;
				if (left <= 0) break;
				double sleep = Math.Min(1.0 / 30 - (Clock - start), left);
				if (sleep > 0) Thread.Sleep(TimeSpan.FromSeconds(sleep));
			}
		}

		public static List<GameObject> Roots()
		{
			List<GameObject> l = new List<GameObject>();
			foreach (GameObject g in s_objects)
				if (!g.m_destroyed && g.m_transform.m_parent == null) l.Add(g);
			return l;
		}

		public static GameObject FindPath(string path)
		{
			string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0) return null;
			foreach (GameObject r in Roots())
				if (r.name == parts[0])
				{
					Transform t = parts.Length == 1 ? r.m_transform : r.m_transform.Find(string.Join("/", parts, 1, parts.Length - 1));
					if (t != null) return t.m_gameObject;
				}
			return null;
		}

		public static void SetKey(KeyCode key, bool down) { Input.SetKey(key, down); }
		public static void SetTouches(params Touch[] touches) { Input.s_touches = touches ?? new Touch[0]; }

		// Ends the run as the player's exit does (OnApplicationQuit to every live behaviour), then
		// destroys every object, so a test starts clean.
		public static void Reset()
		{
			foreach (MonoBehaviour b in s_behaviours.ToArray())
			{
				MethodInfo quit = FindMethod(b.GetType(), "OnApplicationQuit", 0);
				if (quit != null) Invoke(b, quit, null);
			}
			SceneParsed = null;
			s_loads.Clear();
			s_destroyQueue.Clear();
			foreach (GameObject g in Roots()) DestroyNow(g);
			foreach (GameObject g in s_objects.ToArray()) DestroyNow(g);
			s_objects.Clear();
			s_behaviours.Clear();
			s_coroutines.Clear();
			s_invokes.Clear();
			Resources.ClearCache();
			PlayerPrefs.Forget();
			Input.Clear();
		}

		// ---- objects and life cycle ----

		internal static void AddLive(GameObject g)
		{
			g.m_live = true;
			s_objects.Add(g);
		}

		internal static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> l = new List<GameObject>();
			AddTree(root.m_transform, l);
			return l;
		}

		static void AddTree(Transform t, List<GameObject> l)
		{
			l.Add(t.m_gameObject);
			foreach (Transform c in t.m_children.ToArray()) AddTree(c, l);
		}

		internal static void RefreshTree(GameObject root)
		{
			if (!root.m_live) return;
			foreach (GameObject g in Tree(root))
				foreach (Component c in g.m_components.ToArray())
					if (c is MonoBehaviour b) Refresh(b);
		}

		internal static void Refresh(MonoBehaviour b)
		{
			GameObject g = b.m_gameObject;
			if (b.m_destroyed || g == null || !g.m_live || g.m_destroyed) return;
			bool active = g.activeInHierarchy;
			if (active && !b.m_awoken)
			{
				b.m_awoken = true;
				s_behaviours.Add(b);
				Call(b, Life.Of(b).Awake);
				if (b.m_destroyed || g.m_destroyed) return;
				active = g.activeInHierarchy;
			}
			bool on = active && b.m_enabled && b.m_awoken;
			if (on && !b.m_on)
			{
				b.m_on = true;
				Call(b, Life.Of(b).OnEnable);
			}
			else if (!on && b.m_on)
			{
				b.m_on = false;
				Call(b, Life.Of(b).OnDisable);
			}
			if (!active) StopCoroutines(b, c => true);
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour b in s_behaviours.ToArray())
				if (!b.m_started && b.m_on && !b.m_destroyed)
				{
					b.m_started = true;
					object r = Call(b, Life.Of(b).Start);
					if (r is IEnumerator e && b.m_on) StartCoroutine(b, e, null);
				}
		}

		internal static object Call(MonoBehaviour b, MethodInfo m)
		{
			if (m == null) return null;
			return Invoke(b, m, null);
		}

		static object Invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			string key = type.AssemblyQualifiedName + ":" + name + ":" + args;
			if (s_methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters().Length == args && !m.ContainsGenericParameters) { found = m; break; }
				if (found != null) break;
			}
			s_methods[key] = found;
			return found;
		}

		internal static object CallByName(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name, 0);
			if (m != null) return Invoke(b, m, null);
			Debug.LogError("Trying to call method " + b.GetType().Name + "." + name + " which does not exist");
			return null;
		}

		internal static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rooted = name[0] == '/';
			string[] parts = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (GameObject g in s_objects.ToArray())
			{
				if (g.m_destroyed || !g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
				Transform t = g.m_transform;
				int i = parts.Length - 1;
				while (i > 0 && t.m_parent != null && t.m_parent.m_gameObject.name == parts[i - 1]) { t = t.m_parent; i--; }
				if (i == 0 && (!rooted || t.m_parent == null)) return g;
			}
			return null;
		}

		internal static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in s_objects.ToArray())
				if (!g.m_destroyed && g.activeInHierarchy)
				{
					if (type.IsInstanceOfType(g)) return g;
					foreach (Component c in g.m_components)
						if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
				}
			return null;
		}

		internal static void KeepOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.m_gameObject;
			// A child marks its whole root as kept; Unity's DontDestroyOnLoad works only for root
			// objects and warns otherwise.
			if (g != null) g.m_transform.root.m_gameObject.m_keep = true;
		}

		// ---- destroy ----

		internal static void DestroyLater(Object obj)
		{
			if ((object)obj != null && !obj.m_destroyed) s_destroyQueue.Add(obj);
		}

		static void RunDestroys()
		{
			Object[] due = s_destroyQueue.ToArray();
			s_destroyQueue.Clear();
			foreach (Object o in due) DestroyNow(o);
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.m_destroyed) return;
			if (obj is GameObject g)
			{
				if (g.m_dying) return;
				List<GameObject> tree = Tree(g);
				foreach (GameObject x in tree) x.m_dying = true;
				foreach (GameObject x in tree)
					foreach (Component c in x.m_components.ToArray())
						if (c is MonoBehaviour b && b.m_on) { b.m_on = false; Call(b, Life.Of(b).OnDisable); }
				foreach (GameObject x in tree)
					foreach (Component c in x.m_components.ToArray())
						if (c is MonoBehaviour b && b.m_awoken && !b.m_destroyed) Call(b, Life.Of(b).OnDestroy);
				foreach (GameObject x in tree)
				{
					x.m_destroyed = true;
					foreach (Component c in x.m_components) c.m_destroyed = true;
				}
				Transform t = g.m_transform;
				if (t.m_parent != null) t.m_parent.m_children.Remove(t);
				Sweep();
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not allowed.");
			}
			else if (obj is Component comp)
			{
				if (comp is MonoBehaviour b)
				{
					if (b.m_on) { b.m_on = false; Call(b, Life.Of(b).OnDisable); }
					if (b.m_awoken) Call(b, Life.Of(b).OnDestroy);
				}
				comp.m_destroyed = true;
				comp.m_gameObject?.m_components.Remove(comp);
				Sweep();
			}
			else
			{
				obj.m_destroyed = true;
			}
		}

		static void Sweep()
		{
			s_objects.RemoveAll(g => g.m_destroyed);
			s_behaviours.RemoveAll(b => b.m_destroyed);
			foreach (Coroutine c in s_coroutines)
				if (c.m_owner.m_destroyed) c.m_done = true;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null)
			{
				Debug.LogError("StartCoroutine: routine is null");
				return null;
			}
			GameObject g = owner.m_gameObject;
			if (g == null || !g.m_live || g.m_destroyed || !g.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + (g != null ? g.name : "") + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { m_owner = owner, m_root = routine, m_method = method };
			c.m_stack.Add(routine);
			s_coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in s_coroutines)
				if (c.m_owner == (object)owner && match(c)) c.m_done = true;
		}

		static void Advance(Coroutine c)
		{
			while (!c.m_done)
			{
				IEnumerator top = c.m_stack[c.m_stack.Count - 1];
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					c.m_done = true;
					return;
				}
				if (c.m_done) return;
				if (!moved)
				{
					c.m_stack.RemoveAt(c.m_stack.Count - 1);
					if (c.m_stack.Count == 0) c.m_done = true;
					continue;
				}
				object y = top.Current;
				c.m_frame = Time.frameCount;
				c.m_wait = y;
				if (y is WaitForSeconds w) c.m_until = Time.time + w.m_Seconds;
				else if (y is IEnumerator e)
				{
					c.m_stack.Add(e);
					continue;
				}
				return;
			}
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			object w = c.m_wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || c.m_frame >= Time.frameCount) return false;
			if (w is WaitForSeconds) return Time.time >= c.m_until;
			if (w is Coroutine other) return other.m_done;
			if (w is AsyncOperation op) return op.isDone;
			if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			int n = s_coroutines.Count;
			for (int i = 0; i < n && i < s_coroutines.Count; i++)
			{
				Coroutine c = s_coroutines[i];
				if (c.m_done) continue;
				if (c.m_owner.m_destroyed) { c.m_done = true; continue; }
				bool ready;
				try { ready = Ready(c, endOfFrame); }
				catch (Exception e) { Debug.LogException(e); c.m_done = true; continue; }
				if (ready) Advance(c);
			}
			s_coroutines.RemoveAll(c => c.m_done);
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
		{
			s_invokes.Add(new InvokeEntry { owner = owner, name = name, due = Time.time + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string name)
		{
			s_invokes.RemoveAll(i => i.owner == (object)owner && (name == null || i.name == name));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry i in s_invokes.ToArray())
			{
				if (!s_invokes.Contains(i)) continue;
				if (i.owner.m_destroyed) { s_invokes.Remove(i); continue; }
				if (Time.time < i.due) continue;
				if (i.rate > 0f) i.due += i.rate;
				else s_invokes.Remove(i);
				CallByName(i.owner, i.name);
			}
		}

		// ---- scenes ----

		internal static AsyncOperation RequestScene(string name)
		{
			SceneLoad l = new SceneLoad { name = name, op = new AsyncOperation() };
			s_loads.Add(l);
			return l.op;
		}

		static void RunSceneLoads()
		{
			for (int n = s_loads.Count; n > 0 && s_loads.Count > 0; n--)
			{
				SceneLoad l = s_loads[0];
				if (!l.op.allowSceneActivation)
				{
					l.op.m_progress = 0.9f;
					return;
				}
				s_loads.RemoveAt(0);
				LoadSceneNow(l.name);
				l.op.Complete();
			}
		}

		static void LoadSceneNow(string name)
		{
			List<GameObject> roots = PrefabLoader.LoadFile("Scenes/" + name);
			if (roots == null)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded: no file Scenes/" + name + ".prefab under " + ResourcesPath);
				return;
			}
			SceneParsed?.Invoke(name, roots);
			foreach (GameObject g in Roots())
				if (!g.m_keep) DestroyNow(g);
			Cloner.CloneScene(roots);
		}
	}
}
