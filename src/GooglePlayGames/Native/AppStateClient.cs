namespace GooglePlayGames.Native
{
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Interface for classes deemed to be an AppStateClient
    /// </summary>
    internal interface AppStateClient
    {
        /// <summary>
        /// Loads the specified slot data by invoking
        /// the provided listener.
        /// </summary>
        /// <param name="slot">Slot.</param>
        /// <param name="listener">Listener.</param>
        void LoadState(int slot, OnStateLoadedListener listener);

        /// <summary>
        /// Updates the state of the cloud save.
        /// </summary>
        /// <param name="slot">Slot.</param>
        /// <param name="data">Data.</param>
        /// <param name="listener">Listener.</param>
        void UpdateState (int slot, byte[] data, OnStateLoadedListener listener);
    }
}
