// Stand-in of the Unity player: starts the game at its first scene, runs frames and carries out
// the typed commands of the host (see the README): wait, tree, type, call, key, tap, pref, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.StandIn;

public class Host
{
	public const string FirstScene = "M01_PATCH";
	public bool Quit;

	public void Start()
	{
		Engine.Start(FirstScene);
	}

	// Carries out one command line; returns what it prints (tree), or null.
	public string Execute(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return null;
		}
		string rest = words.Length > 1 ? words[1].Trim() : "";
		string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0])
		{
			case "wait":
				Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
				return null;
			case "tree":
				return Tree(rest);
			case "type":
				Find(args[0]).GetComponent<UIInput>().value = rest.Length > args[0].Length ? rest.Substring(args[0].Length + 1) : "";
				return null;
			case "call":
				Call(Find(args[0]), args[1], args.Skip(2).ToArray());
				return null;
			case "key":
				Engine.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), args[0], true), args[1] == "down");
				return null;
			case "tap":
				Tap(Find(rest));
				return null;
			case "pref":
				SetPref(args[0], rest.Length > args[0].Length ? rest.Substring(args[0].Length + 1) : "");
				return null;
			case "quit":
				Quit = true;
				return null;
		}
		throw new ArgumentException("unknown command: " + words[0]);
	}

	static GameObject Find(string path)
	{
		GameObject go = Engine.FindPath(path);
		if (go == null)
		{
			throw new ArgumentException("no object at " + path);
		}
		return go;
	}

	// A finger on the object's screen point (its collider's centre, if it has one) as the main
	// camera sees it, for one frame; lifted on the next.
	static void Tap(GameObject go)
	{
		Collider collider = go.GetComponent<Collider>();
		Vector3 point = Camera.main.WorldToScreenPoint(collider != null ? collider.bounds.center : go.transform.position);
		Touch touch = new Touch();
		touch.position = new Vector2(point.x, point.y);
		touch.phase = TouchPhase.Began;
		Engine.SetTouches(touch);
		Engine.Frame();
		touch.phase = TouchPhase.Ended;
		Engine.SetTouches(touch);
		Engine.Frame();
		Engine.SetTouches();
	}

	static void SetPref(string key, string value)
	{
		int i;
		float f;
		if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
		{
			PlayerPrefs.SetInt(key, i);
		}
		else if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
		{
			PlayerPrefs.SetFloat(key, f);
		}
		else
		{
			PlayerPrefs.SetString(key, value);
		}
		PlayerPrefs.Save();
	}

	// What a button wired to Component.Method does when clicked.
	static void Call(GameObject go, string target, string[] args)
	{
		int dot = target.LastIndexOf('.');
		string typeName = target.Substring(0, dot);
		string methodName = target.Substring(dot + 1);
		Component component = go.GetComponents<Component>().FirstOrDefault(c => c != null && c.GetType().Name == typeName);
		if (component == null)
		{
			throw new ArgumentException("no " + typeName + " on " + go.name);
		}
		MethodInfo method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
			.First(m => m.Name == methodName && m.GetParameters().Length == args.Length);
		ParameterInfo[] parameters = method.GetParameters();
		object[] values = new object[args.Length];
		for (int i = 0; i < args.Length; i++)
		{
			Type t = parameters[i].ParameterType;
			// An object argument (a button handing over itself or a widget) is given by its path.
			values[i] = t == typeof(GameObject) ? Find(args[i]) : typeof(Component).IsAssignableFrom(t) ? Find(args[i]).GetComponent(t)
				: t.IsEnum ? Enum.Parse(t, args[i]) : Convert.ChangeType(args[i], t, CultureInfo.InvariantCulture);
		}
		method.Invoke(component, values);
	}

	public static string Tree(string path = "")
	{
		StringBuilder sb = new StringBuilder();
		IEnumerable<GameObject> roots = string.IsNullOrEmpty(path) ? Engine.Roots() : new[] { Find(path) };
		foreach (GameObject go in roots)
		{
			Print(sb, go, 0);
		}
		return sb.ToString();
	}

	static void Print(StringBuilder sb, GameObject go, int depth)
	{
		if (go == null || !go.activeSelf)
		{
			return;
		}
		sb.Append(' ', depth * 2).Append(go.name);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c == null || c is Transform)
			{
				continue;
			}
			sb.Append(' ').Append(c.GetType().Name);
			string shown = Shown(c);
			if (shown != null)
			{
				sb.Append(" \"").Append(shown.Replace("\n", "\\n")).Append('"');
			}
		}
		sb.Append('\n');
		for (int i = 0; i < go.transform.childCount; i++)
		{
			Print(sb, go.transform.GetChild(i).gameObject, depth + 1);
		}
	}

	// What a player reads on a widget.
	static string Shown(Component c)
	{
		if (c is UILabel)
		{
			return ((UILabel)c).text;
		}
		if (c is UIInput)
		{
			return ((UIInput)c).value;
		}
		if (c is UISprite)
		{
			return ((UISprite)c).spriteName;
		}
		if (c is UIToggle)
		{
			return ((UIToggle)c).value ? "on" : "off";
		}
		if (c is UIProgressBar)
		{
			return ((UIProgressBar)c).value.ToString("0.##", CultureInfo.InvariantCulture);
		}
		return null;
	}
}
