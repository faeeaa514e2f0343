using System;

namespace Cyrodor.Chromecast.Core.API.Model {
    /// <summary>
    /// Season and episode numbers are nullable; a value of zero is still sent.
    /// </summary>
    public interface ITvShowMediaData: IMediaData {
        /// <summary>
        /// The broadcast date of the content.
        /// </summary>
        DateTime? BroadcastDate { get; set; }

        /// <summary>
        /// Episode number of the content.
        /// </summary>
        int? EpisodeNumber { get; set; }

        /// <summary>
        /// The release date of the content.
        /// </summary>
        DateTime? ReleaseDate { get; set; }

        /// <summary>
        /// Season number of the content.
        /// </summary>
        int? SeasonNumber { get; set; }

        /// <summary>
        /// Series title in case of a television dramedy.
        /// </summary>
        string SeriesTitle { get; set; }
    }
}
