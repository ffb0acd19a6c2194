// Stand-in of the Unity engine: Time, set from the real clock by the frame loop (StandIn.Engine).
namespace UnityEngine
{
	public class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get { return (float)StandIn.Engine.Clock; } }
		internal static int frameCount;
	}
}
