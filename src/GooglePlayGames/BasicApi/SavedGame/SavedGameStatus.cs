namespace GooglePlayGames.BasicApi.SavedGame
{
    using UnityEngine;
    using UnityEngine.SocialPlatforms;
    using UnityEngine.UI;

    /// <summary>
    /// Result of the saved game select operation.
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary>
        /// The select was successful. Use the saved game data presented.
        /// </summary>
        SavedGameSelected = 1,
    
        /// <summary>
        /// User closed UI to cancel out.
        /// </summary>
        UserClosedUI = 2,

        /// <summary>
        /// General error.
        /// </summary>
        InternalError = -1,

        /// <summary>
        /// Call timed out.
        /// </summary>
        TimeoutError = -2,
    
        /// <summary>
        /// Authentication call failed.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// Bad input error. Bad did you use unusual characters for the fileName, etc..
        /// </summary>
        BadInputError = -4
    }

    /// <summary>
    /// Possible values describing a saved game request result.
    /// </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>
        /// The request was successful. All desired data is present.
        /// </summary>
        Success = 1,
    
        /// <summary>
        /// The request timed out.
        /// </summary>
        TimeoutError = -1,

        /// <summary>
        /// General error.
        /// </summary>
        InternalError = -2,
    
        /// <summary>
        /// The user isn't signed in.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// The input was invalid in some way.
        /// </summary>
        BadInputError = -4
    }

    /// <summary>
    /// Possilbe values indicating which resolution strategy was used to resolve a conflict.
    /// This is entirely for informative purposes.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// The entry chosen has the longest recorded playtime.
        /// </summary>
        UseLongestPlaytime,

        /// <summary>
        /// The arbitrarily chosen "local" or original state of the file.
        /// </summary>
        UseOriginal,

        /// <summary>
        /// The arbitrarily chosen "server" or remote state the file.
        /// </summary>
        UseUnmerged
    }
}
