namespace GooglePlayGames.BasicApi.SavedGame
{
    using UnityEngine;
    using UnityEngine.SocialPlatforms;

    /// <summary>
    /// Convenience delegate for a conflict resolution mechanism used for the saved
    /// games API. This will be called if a conflict occurs when writing metadata
    /// or data to a saved game.
    ///
    /// <para> This provides the caller with data about the unmerged metadata,
    /// the original version of that metadata, and the callback object used to
    /// select the merged version and invoke the callback to continue.  This
    /// callback will be invoked on either the UI thread or a binder thread
    /// (if the UI thread has terminated).</para>
    /// </summary>
    public delegate void ConflictCallback(
        IConflictResolver resolver, ISavedGameMetadata original, byte[] originalData,
        ISavedGameMetadata unmerged, byte[] unmergedData);
}
