using System.Collections.Generic;

namespace Cyrodor.Chromecast.Core.API.Model {
    /// <summary>
    /// Holds the fields every media kind shares; subclasses supply MediaType and turn their own
    /// fields into a metadata dictionary.
    /// </summary>
    public abstract class BaseMediaData: IMediaData {
        public abstract MediaType MediaType { get; }

        /// <summary>
        /// Each call builds a new dictionary, so callers may change the result freely.
        /// </summary>
        public abstract Dictionary<MetadataKey, string> CreateRawMetaData();

        /// <summary>
        /// Url for where the content is located. This value is required.
        /// </summary>
        public string Content { get; }

        /// <summary>
        /// The MIME content of the content. This value is required.
        /// </summary>
        public string ContentType { get; }

        /// <summary>
        /// Specifies the stream type. Use <see cref="StreamType.Buffered"/> 
        /// </summary>
        public StreamType StreamType { get; }

        /// <summary>
        /// The title of the content.
        /// </summary>
        public string Title { get; set; }
        
        /// <summary>
        /// Optional custom data.
        /// </summary>
        public string CustomData { get; set; }

        /// <summary>
        /// No checks are made here: null or empty content or content type is stored as given,
        /// although the docs call both required.
        /// </summary>
        protected BaseMediaData(string content, string contentType, StreamType streamType) {
            Content = content;
            ContentType = contentType;
            StreamType = streamType;
        }
    }
}
