namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Interface for resolving conflicts that occur when using the <see cref="ISavedGameClient.OpenWithManualConflictResolution"/> method.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Chooses the metadata to keep.
        /// </summary>
        /// <param name="chosenMetadata">The metadata to keep.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
