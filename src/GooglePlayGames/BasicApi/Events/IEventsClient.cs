namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.SocialPlatforms;

    /// <summary>
    /// Type of event visibility.  This is controlled by the Play Games Developer
    /// Console, but is made available for reference.  Typically, the UI will not
    /// display events marked as "Hidden" to the user, except as a list
    /// of undiscovered events.  Events marked as "Revealed" will typically
    /// be shown along with the recorded number of completions, even if
    /// the player has never encountered them before.
    /// </summary>
    public enum EventVisibility {
       /// <summary>
       /// Values start at 1, not 0, so a default or uninitialized EventVisibility holds 0 and
       /// matches neither member. Check for a named value before branching on it, since a switch
       /// with only these two cases would skip it.
       /// </summary>
       Hidden = 1,
       /// <summary>
       /// Revealed sits one above Hidden. Because the numbers are explicit, reordering the members
       /// leaves stored or compared values unchanged. Any new member needs its own distinct number
       /// so it does not alias an existing one.
       /// </summary>
       Revealed = 2,
    }

    /// <summary>
    /// Interface for accessing information about a game's in-game events.
    /// </summary>
    public interface IEventsClient {
        /// <summary>
        /// Retrieves information about all events defined for the current game
        /// (i.e. event definitions).  Event definitions provide information about
        /// the kind of event, its textual name, a description,
        /// and a URL to an image.
        /// </summary>
        /// <param name="source">Source where to load events from.</param>
        /// <param name="callback">The callback to invoke when the events are
        /// loaded</param>
        void FetchAllEvents(DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);

       /// <summary>
       /// Asynchronously retrieves information about the specified event,
       /// if it exists. Callers will receive a callback which gets invoked
       /// when the asynchronous call completes. The callback will receive the
       /// fetched event data if the call was successful, or null if the call
       /// failed.
       ///
       /// See the documentation on Event for a definition of what information
       /// is in an Event.
       /// </summary>
       /// <param name="source">Source where to load events from.</param>
       /// <param name="eventId">Identifier of the event to retrieve</param>
       /// <param name="callback">Callback to receive the fetched data</param>
       void FetchEvent(DataSource source,
           string eventId,
           Action<ResponseStatus, IEvent> callback);

       /// <summary>
       /// Increments the specified event by a number of steps.
       /// 
       /// <para>The incremental amount is cumulative, so if an event is
       /// incremented multiple times before it synchronizes with the server,
       /// all the pending steps will be added up, so no steps are lost. The
       /// Incremental operation is idempotent, meaning that it is safe to
       /// schedule multiple pending operations for the same event.</para>
       /// </summary>
       /// <param name="eventId">Identifier of the event to increment.</param>
       /// <param name="stepsToIncrement">The number of steps to increment the event
       /// by. This must be a positive number.</param>
       void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
