namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Describes the collections of boards that we support.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Leaderboards that are ordered by the publicly visible order.
        /// </summary>
        Public = 1,
        /// <summary>
        /// Leaderboards that are ordered by scores from people in
        /// your social circle.
        /// </summary>
        Social = 2
    }
}
