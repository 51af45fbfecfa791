namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Interface implemented in order to provide callbacks that can be used to resolve
    /// a conflict.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Choose the metadata provided to be the saved game metadata
        /// to be committed.  Note that you will need to write the appropriate data
        /// using that metadata by calling CommitUpdate.  If you do not do so, the
        /// metadata will be updated, but the savedData will not, potentially leading
        /// to inconsistent state.
        /// </summary>
        /// <param name="chosenMetadata">Chosen metadata.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    } // IConflictResolver
}
