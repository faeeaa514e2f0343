using System.Collections.Generic;

namespace Cyrodor.Chromecast.Model
{
    /// <summary>
    /// Interface for media data holders with media information and week or strongly typed metadata.
    /// </summary>
    public interface IMediaData
    {
        /// <summary>
        /// The content url where the video will be played. The supported media format support
        /// depends on the implementation of the Chromecast receiver application.
        /// </summary>
        string Content { get; }

        /// <summary>
        /// The content type media (mime) type of the video that will be played.
        /// The Chromecast needs this information in order to determine the type of video,
        /// if not supported it will throw a exception when trying to load a media.
        /// </summary>
        string ContentType { get; }

        /// <summary>
        /// The media type, unfortunately the Chromecast SDK doesn't tell stream or movie.
        /// Use this field to keep track of the media type.
        /// </summary>
        MediaType MediaType { get; }

        /// <summary>
        /// The type of stream that will be played: live or buffered.
        /// </summary>
        StreamType StreamType { get; }

        /// <summary>
        /// Metadata property of Generic MediaData.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Send a custom json message with the load method.
        /// When used, the custom data will only be sent once per instance and not kept, meaning
        /// that progression of the media loaded won't send this information again.
        /// </summary>
        string CustomData { get; set; }

        /// <summary>
        /// Creates raw metadata dictionary. Supports Strings and dates formatted as UTC.
        /// </summary>
        /// <returns>Dictionary containing the metadata with their respective <see cref="MetadataKey"/></returns>
        Dictionary<MetadataKey, string> CreateRawMetaData();
    }
}
