namespace GooglePlayGames.BasicApi.SavedGame
{
    using System;
    using UnityEngine;
    using UnityEngine.SocialPlatforms;

    /// <summary>
    /// Interface consisting of metadata about a particular saved game.
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// Gets a value indicating whether this file has already been opened.
        /// This is true if the file has been open, but the data has not been
        /// updated by a commit nor has the current content been read.
        /// </summary>
        bool IsOpen { get;}

        /// <summary>
        /// The filename of this entry in the saved game system.  This must
        /// be unique within the current player's saved game.
        /// </summary>
        /// <value>The device-unique identifier.</value>
        string Filename { get;}


        /// <summary>
        /// A human readable description of this saved game.
        /// </summary>
        /// <value>The description.</value>
        string Description { get;}

        /// <summary>
        /// A URL to an image that can visually identify this saved game (i.e. a
        /// screenshot).  This may be null, but if it is specified this must be
        /// a valid URL according to RFC 1804.
        /// </summary>
        /// <value>The cover image URL.</value>
        string CoverImageURL { get;}

        /// <summary>
        /// An estimate of the total amount of time a player has spent playing
        /// this saved game.  This is stored as a timespan as sub-second
        /// resolution is not something we have accurate data on.
        /// </summary>
        TimeSpan TotalTimePlayed { get;}

        /// <summary>
        /// An estimate of when this saved game was last modified. For all
        /// intents and purposes, this is the last mod timestamp for the file.
        /// </summary>
        DateTime LastModifiedTimestamp { get;}
    } // ISavedGameMetadata    
}
