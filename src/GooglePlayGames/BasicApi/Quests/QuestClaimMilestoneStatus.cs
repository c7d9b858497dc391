namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Use this enumeration describe the result of claiming a particular
    /// milestone status result.
    /// </summary>
    public enum QuestClaimMilestoneStatus
    {
        /// <summary>
        /// The Milestone was a success.
        /// </summary>
        Success = 0,
        /// <summary>
        /// The milestone call failed because the inputs to the call
        /// were incorrect (e.g. bad milestone or quest id).
        /// </summary>
        BadInput = 1,
        /// <summary>
        /// An internal error occured in the service.
        /// </summary>
        InternalError = 2,
        /// <summary>
        /// The user is not authorized to interact with this quest.
        /// </summary>
        NotAuthorized = 3,
        /// <summary>
        /// The request timed out.
        /// </summary>
        Timeout = 4,
        /// <summary>
        /// The milestone was already claimed so it can only be awarded once per user.
        /// </summary>
        MilestoneAlreadyClaimed = 5,
        /// <summary>
        /// The milestone could not be claimed due to an error on the service.
        /// </summary>
        MilestoneClaimFailed = 6
    }
}
