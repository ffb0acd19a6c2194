// Stand-in of the Unity engine: Social and UnityEngine.SocialPlatforms (ISocialPlatform,
// ILocalUser). The local user's sign-in always succeeds, reported through its callback on the
// next frame by a short-lived object "Social.localUser" that removes itself.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		sealed class LocalPlatform : ISocialPlatform
		{
		}

		sealed class LocalUser : ILocalUser
		{
			public void Authenticate(Action<bool> callback)
			{
				GameObject g = new GameObject("Social.localUser");
				Object.DontDestroyOnLoad(g);
				g.AddComponent<SignIn>().m_callback = callback;
			}
		}

		sealed class SignIn : MonoBehaviour
		{
			internal Action<bool> m_callback;

			void Update()
			{
				Destroy(gameObject);
				m_callback?.Invoke(true);
			}
		}

		public static ISocialPlatform Active { get; set; } = new LocalPlatform();
		public static ILocalUser localUser { get; } = new LocalUser();
	}
}
