namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Enumeration of the visibility states an event can have.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// An event is <code>Hidden</code> when the player does not need to know about it.
        /// </summary>
        Hidden = 1,
        /// <summary>
        /// An event is <code>Revealed</code> when the player can see and interact with the event.
        /// </summary>
        Revealed = 2
    }
}
