// Stand-in of the Unity engine: Random.
namespace UnityEngine
{
	public class Random
	{
		static System.Random s_random = new System.Random();

		public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
		public static int RandomRange(int min, int max) { return Range(min, max); }
		public static float RandomRange(float min, float max) { return Range(min, max); }
		public static float value { get { return (float)s_random.NextDouble(); } }
		public static void InitState(int seed) { s_random = new System.Random(seed); }
	}
}
