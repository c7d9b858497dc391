namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// State of the milestone.
    /// </summary>
    public enum MilestoneState
    {
        /// <summary>
        /// Values start at 1, so an unset state of 0 matches no member.
        /// </summary>
        NotStarted = 1,
        NotCompleted = 2,
        CompletedNotClaimed = 3,
        Claimed = 4
    }
}
