namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Indicates the success or failure of initializing the nearby client.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// The success
        /// </summary>
        Success = 0,

        /// <summary>
        /// The version update required
        /// Required Google Play Services version is greater than what is installed.
        /// </summary>
        VersionUpdateRequired = 1,

        /// <summary>
        /// The internal error
        /// Check logs for the cause.
        /// </summary>
        InternalError = 2,
    }
}
