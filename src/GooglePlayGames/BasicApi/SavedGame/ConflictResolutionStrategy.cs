namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Indicates what the system should do by default when it encounters a conflict.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// Resolve conflicts by taking the save that has the greatest playtime value. 
        /// </summary>
        UseLongestPlaytime = 0,
        
        /// <summary>
        /// Resolve conflicts by keeping the original save.
        /// </summary>
        UseOriginal = 1,
        
        /// <summary>
        /// Resolve conflicts by keeping the unmerged save.
        /// </summary>
        UseUnmerged = 2
    }
}
