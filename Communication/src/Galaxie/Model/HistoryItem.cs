/*
 * Records one history entry: when it started, its tune event detail id, and which kind of play or
 * tune event it was. StartTime and Type can be set only from inside this assembly, and the public
 * members are virtual so subclasses can override them.
 */
using System;


namespace Communication.Galaxie.Model
{
    public class HistoryItem : DataModel
    {
        public virtual DateTime StartTime
        {
            get;
            internal set;
        }

        public virtual string TuneEventDetailId
        {
            get;
            set;
        }

        internal EventType Type
        {
            get;
            set;
        }

        /// <summary>
        /// Kinds of event an entry can record; being internal, Type is hidden from outside code.
        /// </summary>
        internal enum EventType
        {
            PlayTrack,
            TuneArtist,
            TuneChannel,
            TuneVibeChannel,
            TuneTrack,
            TuneAlbum,
            PlayVideo,
            TuneVideoPlaylist,
            TuneUserVideoPlaylist,
            TuneFavoriteVideos,
            PlayConcert,
            PlayKaraoke
        }
    }
}
