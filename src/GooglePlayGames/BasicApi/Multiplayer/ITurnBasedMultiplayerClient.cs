namespace GooglePlayGames.BasicApi.Multiplayer
{
    using GooglePlayGames;
    using UnityEngine.SocialPlatforms;

    /// <summary>
    /// Turn-based multiplayer delegate. Indicates if the match should launch.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
