// Stand-in of the Unity engine: a helper of the peripheral stand-ins that lists the components
// of one type on the live objects, in scene order (inactive ones included).
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	internal static class LiveObjects
	{
		public static List<T> Of<T>()
		{
			List<T> l = new List<T>();
			foreach (GameObject g in Engine.Roots()) l.AddRange(g.GetComponentsInChildren<T>(true));
			return l;
		}
	}
}
