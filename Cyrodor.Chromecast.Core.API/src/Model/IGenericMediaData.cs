using System;

namespace Cyrodor.Chromecast.Core.API.Model {
    /// <summary>
    /// Adds artist, release date and subtitle for content that fits no more specific type.
    /// </summary>
    public interface IGenericMediaData: IMediaData {
        /// <summary>
        /// The artist of the content.
        /// </summary>
        string Artist { get; set; }

        /// <summary>
        /// The release date of the content.
        /// </summary>
        DateTime? ReleaseDate { get; set; }

        /// <summary>
        /// The sub-title of the content.
        /// </summary>
        string Subtitle { get; set; }
    }
}
