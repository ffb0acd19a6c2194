// Stand-in of the Play Games SDK's PlayGamesUserProfile: a player's name, id and picture address.
namespace GooglePlayGames
{
	public class PlayGamesUserProfile
	{
		public string userName { get; private set; }
		public string id { get; private set; }
		public string avatarUrl { get; private set; }

		protected PlayGamesUserProfile(string displayName, string playerId, string avatarUrl)
		{
			userName = displayName;
			id = playerId;
			this.avatarUrl = avatarUrl;
		}
	}
}
