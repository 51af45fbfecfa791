#if (UNITY_ANDROID || UNITY_IPHONE)

namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Possilbe values that indicate the status of the nearby connections
    /// initialization.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Initialization was successful. No actions required.
        /// </summary>
        Success,

        /// <summary>
        /// The user needs to update the application, as the current build includes an
        /// upgraded nearby connections api out of sync with the device.
        /// </summary>
        VersionUpdateRequired,

        /// <summary>
        /// Initialization failed with an internal error.
        /// </summary>
        InternalError
    }
}

#endif
