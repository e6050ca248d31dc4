namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;

    /// Whether or not this event should be visible on the client; Visibility.Hidden events are
    /// visible to the currently logged in player to whom the events belongs, but are hidden from
    /// the view of other players.
    public enum EventVisibility
    {
        /// <summary>
        /// Starts at 1, so the default value 0 is neither Hidden nor Revealed. Hidden events are
        /// still visible to their owner.
        /// </summary>
        Hidden = 1,
        Revealed = 2,
    }

    /// Contains functions for retrieving and manipulating events of the currently logged in user.
    /// Any successful GET responses are cached on the device. You can optionally ignore the cache
    /// and retrieve the data from the network instead.
    public interface IEventsClient
    {
        /// <summary>
        /// Retrieves all of the player's events.
        /// </summary>
        ///
        /// <param name="source">Used to specify where to fetch the data from, either
        /// the cache or the network; data from the network will be cached before returning.</param>
        /// <param name="callback">Callback to invoke when events are loaded.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Retrieves a specific event for the player.
        /// </summary>
        ///
        /// <param name="source">Used to specify where to fetch the data from, either
        /// the cache or the network; data from the network will be cached before returning.</param>
        /// <param name="eventId">Identifier for a player's event.</param>
        /// <param name="callback">Callback to invoke when event is loaded.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the progression of a specified event by a specific number of steps.
        /// </summary>
        ///
        /// <param name="eventId">Identifier for a player's event.</param>
        /// <param name="stepsToIncrement">The number of steps by which to increment the event
        /// </param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
