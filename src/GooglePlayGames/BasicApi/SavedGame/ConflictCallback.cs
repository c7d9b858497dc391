namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// A callback used to handle a set of conflicting saved game snapshot versions.
    /// </summary>
    /// <param name="resolver">The resolver.</param>
    /// <param name="original">Original metadata.</param>
    /// <param name="originalData">Original data.</param>
    /// <param name="unmerged">Unmerged metadata.</param>
    /// <param name="unmergedData">Unmerged data.</param>
    public delegate void ConflictCallback(IConflictResolver resolver,
        ISavedGameMetadata original, byte[] originalData,
        ISavedGameMetadata unmerged, byte[] unmergedData);

}
