namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Enumeration of possible results from saved game requests.
    /// </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>
        /// Success.
        /// </summary>
        Success = 1,
        /// <summary>
        /// A timeout occurred.
        /// </summary>
        TimeoutError = -1,
        /// <summary>
        /// An internal error occured. Check logs.
        /// </summary>
        InternalError = -2,
        /// <summary>
        /// The current user could not be authenticated.
        /// </summary>
        AuthenticationError = -3,
        /// <summary>
        /// The parameters passed were invalid. Check logs.
        /// </summary>
        BadInputError = -4
    }
}
