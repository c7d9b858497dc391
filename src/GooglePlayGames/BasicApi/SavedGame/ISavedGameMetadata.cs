using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Interface for metadata associated with a saved game.
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// Gets a value indicating whether this instance is open.
        /// </summary>
        /// <value><c>true</c> if this instance is open; otherwise, <c>false</c>.</value>
        bool IsOpen { get; }

        /// <summary>
        /// Gets the filename associated with this snapshot.
        /// </summary>
        string Filename { get; }

        /// <summary>
        /// Gets the description associated with this snapshot. May be null.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the cover image URL (if any) for this snapshot. May be null.
        /// </summary>
        string CoverImageURL { get; }

        /// <summary>
        /// Gets the total amount of time the user has played the current save, across all devices.
        /// </summary>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// Gets the timestamp of the last modification.
        /// </summary>
        DateTime LastModifiedTimestamp { get; }
    }
}
