namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Specifies where to load data from.
    /// </summary>
    public enum DataSource
    {
        /// Attempts to load data from a remote source. If the remote load
        /// fails, data will be loaded from a local cache. If both sources
        /// fail, the load fails.
        ReadCacheOrNetwork,

        /// Fetches data from the network only, ignoring any cached data.
        ReadNetworkOnly,
    }
}
