// Stand-in of the Unity engine: Input, answering from the keys and touches the host sets
// (UnityEngine.StandIn.Engine.SetKey / SetTouches); no mouse buttons.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Input
	{
		static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_next = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_up = new HashSet<KeyCode>();
		internal static Touch[] s_touches = new Touch[0];

		internal static void SetKey(KeyCode key, bool down)
		{
			if (down) s_next.Add(key);
			else s_next.Remove(key);
		}

		internal static void BeginFrame()
		{
			s_down.Clear();
			s_up.Clear();
			foreach (KeyCode k in s_next) if (!s_held.Contains(k)) s_down.Add(k);
			foreach (KeyCode k in s_held) if (!s_next.Contains(k)) s_up.Add(k);
			s_held.Clear();
			s_held.UnionWith(s_next);
		}

		internal static void Clear()
		{
			s_held.Clear();
			s_next.Clear();
			s_down.Clear();
			s_up.Clear();
			s_touches = new Touch[0];
		}

		public static bool GetKey(KeyCode key) { return s_held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_up.Contains(key); }
		public static int touchCount { get { return s_touches.Length; } }
		public static Touch[] touches { get { return (Touch[])s_touches.Clone(); } }
		public static Touch GetTouch(int index) { return s_touches[index]; }
		/// <summary>
		/// The mouse position and every axis always read zero here, unlike Unity, which reports the
		/// pointer and the configured input axes.
		/// </summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static float GetAxis(string axisName) { return 0f; }
	}
}
