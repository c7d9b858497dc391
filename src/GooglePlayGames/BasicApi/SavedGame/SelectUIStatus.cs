namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Response codes for the UI for selecting saved games.
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary>
        /// Success - selected saved game.
        /// </summary>
        SavedGameSelected = 1,
        /// <summary>
        /// Success - user canceled UI.
        /// </summary>
        UserClosedUI = 2,
        /// <summary>
        /// The UI could not be displayed - internal error.
        /// </summary>
        InternalError = -1,
        /// <summary>
        /// Timed out.
        /// </summary>
        TimeoutError = -2,
        /// <summary>
        /// Could not authenticate the player.
        /// </summary>
        AuthenticationError = -3,
        /// <summary>
        /// One of the paramters was incorrectly specified - check logs.
        /// </summary>
        BadInputError = -4
    }
}
