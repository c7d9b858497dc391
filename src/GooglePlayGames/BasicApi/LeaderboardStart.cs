namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Describes the start point of leaderboard scores when doing updates.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Use TOP_SCORES to get a list of the scores for the leaderboard that
        /// rank best.
        /// </summary>
        TopScores = 1,
        /// <summary>
        /// Use PLAYER_CENTERED to get a list of scores similar to the current
        /// users score.
        /// </summary>
        PlayerCentered = 2
    }
}
