namespace GooglePlayGames.BasicApi
{
    using System;
    using GooglePlayGames.BasicApi.Multiplayer;
    using UnityEngine.SocialPlatforms;

    /// <summary>
    /// Delegate. Indicates if the invitation should auto accept.
    /// </summary>
    public delegate void InvitationReceivedDelegate(
        Invitation invitation,
        bool shouldAutoAccept);
}
