// Stand-in of the Unity engine: the life cycle methods of a MonoBehaviour type, found by reflection once per type.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
	sealed class Life
	{
		static readonly Dictionary<Type, Life> s_cache = new Dictionary<Type, Life>();

		public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy;

		public static Life Of(MonoBehaviour b)
		{
			Type t = b.GetType();
			if (!s_cache.TryGetValue(t, out Life l))
			{
				l = new Life
				{
					Awake = Engine.FindMethod(t, "Awake", 0),
					OnEnable = Engine.FindMethod(t, "OnEnable", 0),
					Start = Engine.FindMethod(t, "Start", 0),
					Update = Engine.FindMethod(t, "Update", 0),
					LateUpdate = Engine.FindMethod(t, "LateUpdate", 0),
					OnDisable = Engine.FindMethod(t, "OnDisable", 0),
					OnDestroy = Engine.FindMethod(t, "OnDestroy", 0),
				};
				s_cache[t] = l;
			}
			return l;
		}
	}
}
