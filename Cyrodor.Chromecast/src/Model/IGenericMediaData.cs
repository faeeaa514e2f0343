using System;

namespace Cyrodor.Chromecast.Model
{
    /// <summary>
    /// For information about supported types of data see the <see href="https://developers.google.com/cast/docs/reference/web_receiver/cast.framework.messages#.GenericMediaMetadata">Google Documentation</see>.
    /// </summary>
    public interface IGenericMediaData : IMediaData
    {
        /// <summary>
        /// Metadata property of Generic MediaData.
        /// </summary>
        string Artist { get; set; }

        /// <summary>
        /// Metadata property of Generic MediaData.
        /// </summary>
        DateTime? ReleaseDate { get; set; }

        /// <summary>
        /// Metadata property of Generic MediaData.
        /// </summary>
        string Subtitle { get; set; }
    }
}
