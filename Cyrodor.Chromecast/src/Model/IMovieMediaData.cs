using System;

namespace Cyrodor.Chromecast.Model
{
    /// <summary>
    /// For information about supported types of data see the <see href="https://developers.google.com/cast/docs/reference/web_receiver/cast.framework.messages#.MovieMediaMetadata">Google Documentation</see>.
    /// </summary>
    public interface IMovieMediaData : IMediaData
    {
        /// <summary>
        /// Metadata property of Movie MediaData.
        /// </summary>
        DateTime? ReleaseDate { get; set; }

        /// <summary>
        /// Metadata property of Movie MediaData.
        /// </summary>
        string Studio { get; set; }

        /// <summary>
        /// Metadata property of Movie MediaData.
        /// </summary>
        string Subtitle { get; set; }
    }
}
