using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// A client for storing and retrieving saved games.
    /// </summary>
    public interface ISavedGameClient
    {
        /// <summary>
        /// Opens a saved game snapshot by the given name using automatic conflict resolution.
        /// </summary>
        /// <param name="filename">The name of the saved game.</param>
        /// <param name="source">Whether you want cached data, or the latest from the server.</param>
        /// <param name="resolutionStrategy">The strategy to use should a conflict occur..</param>
        /// <param name="callback">Callback to invoke when the save is opened.</param>
        void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Opens a saved game snapshot by the given name, allowing you to specify what should happen when a conflict
        /// occurs.
        /// </summary> 
        /// <param name="filename">The name of the saved game.</param>
        /// <param name="source">Whether you want cached data, or the latest from the server.</param>
        /// <param name="prefetchDataOnConflict">If <c>true</c> the conflicting saves will be downloaded together with
        /// metadata when a conflict occurs.</param>
        /// <param name="conflictCallback">Callback to be called when a conflict occurs.</param>
        /// <param name="completedCallback">Callback to be called when there is a successful result.</param>
        void OpenWithManualConflictResolution(string filename, DataSource source, bool prefetchDataOnConflict,
                                              ConflictCallback conflictCallback,
                                              Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

        /// <summary>
        /// Reads the binary data from the saved game after a succesful call to
        /// one of the open methods.
        /// </summary>
        /// <param name="metadata">The saved game metadata.</param>
        /// <param name="completedCallback">Callback to invoke on completion.</param>
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);

        /// <summary>
        /// Shows the selected saved game UI.
        /// </summary>
        /// <param name="uiTitle">Title for the UI.</param>
        /// <param name="maxDisplayedSavedGames">Maximum number of saved games displayed.</param>
        /// <param name="showCreateSaveUI">Whether to show the UI for creating new saved games.</param>
        /// <param name="showDeleteSaveUI">Whether to show the UI for deleting saved games.</param>
        /// <param name="callback">Callback to invoke on completion of the UI.</param>
        void ShowSelectSavedGameUI(string uiTitle,
                                   uint maxDisplayedSavedGames,
                                   bool showCreateSaveUI,
                                   bool showDeleteSaveUI,
                                   Action<SelectUIStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Commits the update to the saved game data.
        /// </summary>
        /// <param name="metadata">The metadata that came from the open call.</param>
        /// <param name="updateForMetadata">The description of the update.</param>
        /// <param name="updatedBinaryData">The data to store as a save.</param>
        /// <param name="callback">The callback to call with the returned metadata.</param>
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
                          byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Gets all saved games for the current player.
        /// </summary>
        /// <param name="source">The source to fetch the data from.</param>
        /// <param name="callback">Callback to invoke on completion.</param>
        void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        /// <summary>
        /// Deletes the saved game with the provided metdata.
        /// </summary>
        /// <param name="metadata">The metdata for the game to delete.</param>
        void Delete (ISavedGameMetadata metadata);
    }
}
