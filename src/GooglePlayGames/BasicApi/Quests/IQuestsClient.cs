namespace GooglePlayGames.BasicApi.Quests
{
    using GooglePlayGames.BasicApi;
    using UnityEngine.SocialPlatforms;

    /// <summary>
    /// Milestone state.
    /// </summary>
    public enum MilestoneState 
    {
       //
       // Summary:
       //     The milestone has been reached, but the player
       //     hasn't encountered the quest during gameplay.
       NotStarted = 1,

       //
       // Summary:
       //     The player is aware of the quest but hasn't
       //     reached the quest milestone yet.
       NotCompleted = 2,

       //
       // Summary:
       //     The player has reached the quest milestone but
       //     hasn't claimed the associated reward yet.
       CompletedNotClaimed = 3,

       //
       // Summary:
       //     The player has reached the quest milestone and
       //     has claimed the reward.
       Claimed = 4
    }

    /// <summary>
    /// Quest state.
    /// </summary>
    public enum QuestState
    {
      //
      // Summary:
      //     Still upcoming, hasn't been started yet.
      Upcoming = 1,

      //
      // Summary:
      //     Available to be accepted, but not yet accepted.
      Open = 2,

      //
      // Summary:
      //     Accepted by the user.
      Accepted = 3,

      //
      // Summary:
      //     Completed.
      Completed = 4,

      //
      // Summary:
      //     No longer available for completion.
      Expired = 5,

      //
      // Summary:
      //     The end criteria wasn't met prior to the end time.
      Failed = 6
    }

    /// <summary>
    /// Quest accept status.
    /// </summary>
    public enum QuestAcceptStatus
    {
      //
      // Summary:
      //     Success
      Success = 0,
      //
      // Summary:
      //     Bad input, such as an invalid quest id.
      BadInput = 1,
      //
      // Summary:
      //     Internal error
      InternalError = 2,
      //
      // Summary:
      //     Not authorized.
      NotAuthorized = 3,
      //
      // Summary:
      //     Operation timed out before completion.
      Timeout = 4,
      //
      // Summary:
      //     The quest is no longer available.
      QuestNoLongerAvailable = 5,
      //
      // Summary:
      //     The quest hasn't started yet.
      QuestNotStarted = 6
    }

    /// <summary>
    /// Quest claim milestone status.
    /// </summary>
    public enum QuestClaimMilestoneStatus
    {
      //
      // Summary:
      //     Success
      Success = 0,
      //
      // Summary:
      //     Bad input, the input doesn't meet the format requirement.
      BadInput = 1,
      //
      // Summary:
      //     Internal error.
      InternalError = 2,
      //
      // Summary:
      //     Not authorized.
      NotAuthorized = 3,
      //
      // Summary:
      //     Operation timed out before completion.
      Timeout = 4,
      //
      // Summary:
      //     The quest has already been claimed.
      MilestoneAlreadyClaimed = 5,
      //
      // Summary:
      //     Quest failed to be claimed.
      MilestoneClaimFailed = 6
    }
}
