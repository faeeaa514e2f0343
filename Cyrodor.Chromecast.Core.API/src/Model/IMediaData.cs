using System.Collections.Generic;

namespace Cyrodor.Chromecast.Core.API.Model {
    /// <summary>
    /// Content, ContentType and StreamType are read-only, fixed when the object is built; Title and
    /// CustomData can change later.
    /// </summary>
    public interface IMediaData {
        /// <summary>
        /// Url for where the content is located. This value is required.
        /// </summary>
        string Content { get; }

        /// <summary>
        /// The MIME content of the content. This value is required.
        /// </summary>
        string ContentType { get; }

        /// <summary>
        /// Media type.
        /// </summary>
        MediaType MediaType { get; }

        /// <summary>
        /// Specifies the stream type.
        /// </summary>
        StreamType StreamType { get; }

        /// <summary>
        /// The title of the content.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Only fields that have a value appear in the result; MediaType, Content and ContentType
        /// are not in it.
        /// </summary>
        Dictionary<MetadataKey, string> CreateRawMetaData();

        /// <summary>
        /// Optional custom data.
        /// </summary>
        string CustomData { get; set; }
    }
}
