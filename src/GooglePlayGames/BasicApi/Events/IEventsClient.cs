using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Interface to events manipulation APIs and data structures presented to games.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Retrieves the progress of all events list.
        /// </summary>
        /// <param name="source">The data source to fetch the event data from.</param>
        /// <param name="callback">Callback to invoke with results.  Return a list of events available for the player,
        /// including the number of times the player has achieved that event (e.g. number of times a level has been completed).</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);
        /// <summary>
        /// Fetches a single event.
        /// </summary>
        /// <param name="source">The data source to fetch the event data from.</param>
        /// <param name="eventId">The identifier of the event.</param>
        /// <param name="callback">Callback to invoke with results.  Return an event available for the player,
        /// including the number of times the player has achieved that event (e.g. number of times a level has been completed).</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);
        /// <summary>
        /// Increment an event.
        /// </summary>
        /// <param name="eventId">(Required) event identifier.</param>
        /// <param name="stepsToIncrement">(Required) number of steps to increment this event by. This should be greater than zero.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
