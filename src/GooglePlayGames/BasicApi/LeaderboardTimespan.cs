namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Indicates the timespans supported by leaderboards.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Indicates daily leaderboards.
        /// </summary>
        Daily = 1,
        /// <summary>
        /// Indicates weekly leaderboards.
        /// </summary>
        Weekly = 2,
        /// <summary>
        /// Indicates all-time leaderboards.
        /// </summary>
        AllTime = 3
    }
}
