// Stand-in of the Play Games SDK's PlayGamesPlatform. The service is not rebuilt: sign-in goes
// through Social.localUser, and signing out has nothing to end.
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public void SignOut()
		{
		}
	}
}
