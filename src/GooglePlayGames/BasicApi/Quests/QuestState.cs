namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// The state of the quest.
    /// </summary>
    public enum QuestState
    {
        /// <summary>
        /// Not currently available to be started, but will be.
        /// </summary>
        Upcoming = 1,
        /// <summary>
        /// This quest can be started.
        /// </summary>
        Open = 2,
        /// <summary>
        /// This player has started this quest.
        /// </summary>
        Accepted = 3,
        /// <summary>
        /// This quest is completed.
        /// </summary>
        Completed = 4,
        /// <summary>
        /// This quest is no longer available, can no longer be started,
        /// and its progress will no longer be updated on the server.
        /// </summary>
        Expired = 5,
        /// <summary>
        /// This quest has failed.
        /// </summary>
        Failed = 6
    }
}
