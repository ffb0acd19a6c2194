namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Struct to represent a Player.
    /// </summary>
    public class Player : PlayGamesUserProfile
    {
        /// <summary>
        /// Internal, so only this assembly creates players. All three values go to the base
        /// profile.
        /// </summary>
        internal Player(string displayName, string playerId, string avatarUrl)
            : base(displayName, playerId, avatarUrl)
        {
        }
    }
}
