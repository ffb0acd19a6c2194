// Stand-in of the Unity engine: Random.
namespace UnityEngine
{
	public class Random
	{
		static System.Random s_random = new System.Random();

		public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }
		public static int RandomRange(int min, int max) { return Range(min, max); }
	}
}
