namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Quest accept status.
    /// </summary>
    public enum QuestAcceptStatus
    {
        /// <summary>
        /// Quest accepted successfully.
        /// </summary>
        Success = 0,
        /// <summary>
        /// The parameters to the method were bad (e.g. null quest ID).
        /// </summary>
        BadInput = 1,
        /// <summary>
        /// An unexpected error occurred.
        /// </summary>
        InternalError = 2,
        /// <summary>
        /// The player is not authorized to view the quest
        /// </summary>
        NotAuthorized = 3,
        /// <summary>
        /// An RPC timed out rather than responding.
        /// </summary>
        Timeout = 4,
        /// <summary>
        /// The quest is no longer available for starting.
        /// </summary>
        QuestNoLongerAvailable = 5,
        /// <summary>
        /// The quest was not yet available for a Quest to be Accepted.
        /// </summary>
        QuestNotStarted = 6
    }
}
