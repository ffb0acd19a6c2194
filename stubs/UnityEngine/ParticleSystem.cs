// Stand-in of the Unity engine: ParticleSystem. Nothing is simulated; main.duration is 1 second
// unless set.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public MainModule main = new MainModule { duration = 1f };

		public struct MainModule
		{
			public float duration;
		}
	}
}
