namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enumeration that specifies what data is available to snapshot read queries.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Allow either a local cache read or a network read (i.e. CACHE_OR_NETWORK).  This has
        /// the advantage of minimizing unnecessary round-trips to the server, but the data might
        /// be stale if the cache is not yet refreshed with the latest values from the server.
        /// </summary>
        ReadCacheOrNetwork = 0,
        /// <summary>
        /// Force a network round-trip to the server to request the data;  useful if the local cache has
        /// been invalidated or if it is explicitly desired to get the latest "fresh" data.
        /// </summary>
        ReadNetworkOnly = 1
    }
}
