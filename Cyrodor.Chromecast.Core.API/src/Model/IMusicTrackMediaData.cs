using System;

namespace Cyrodor.Chromecast.Core.API.Model {
    /// <summary>
    /// Disc and track numbers are nullable, so leaving them unset keeps them out of the metadata.
    /// </summary>
    public interface IMusicTrackMediaData: IMediaData {
        /// <summary>
        /// The artist of the content.
        /// </summary>
        string AlbumArtist { get; set; }

        /// <summary>
        /// The album title of the content.
        /// </summary>
        string AlbumTitle { get; set; }

        /// <summary>
        /// The artist of the content.
        /// </summary>
        string Artist { get; set; }

        /// <summary>
        /// The composer of the content.
        /// </summary>
        string Composer { get; set; }

        /// <summary>
        /// The disc number of the content.
        /// </summary>
        int? DiscNumber { get; set; }

        /// <summary>
        /// The release date of the content.
        /// </summary>
        DateTime? ReleaseDate { get; set; }

        /// <summary>
        /// The track number of the content.
        /// </summary>
        int? TrackNumber { get; set; }
    }
}
