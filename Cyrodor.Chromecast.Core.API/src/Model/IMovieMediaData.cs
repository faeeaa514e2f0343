using System;

namespace Cyrodor.Chromecast.Core.API.Model {
    /// <summary>
    /// Movie fields; the release date is sent formatted with the device culture.
    /// </summary>
    public interface IMovieMediaData: IMediaData {
        /// <summary>
        /// The release date of the content.
        /// </summary>
        DateTime? ReleaseDate { get; set; }

        /// <summary>
        /// The studio of the content.
        /// </summary>
        string Studio { get; set; }

        /// <summary>
        /// The sub-title of the content.
        /// </summary>
        string Subtitle { get; set; }
    }
}
