/*
 * Movie media item that copies its release date, title, subtitle and studio into a new MetadataKey
 * dictionary on each call, leaving out values that are null or empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Cyrodor.Chromecast.Core.API.Model {
    public class MovieMediaData: BaseMediaData, IMovieMediaData {
        public override MediaType MediaType => MediaType.Movie;
        /// <inheritdoc />
        public DateTime? ReleaseDate { get; set; }

        /// <inheritdoc />
        public string Studio { get; set; }

        /// <inheritdoc />
        public string Subtitle { get; set; }

        public MovieMediaData(string content, string contentType, StreamType streamType) : base(content, contentType, streamType) {
        }

        /// <summary>
        /// Each key is added at most once, so Add never meets a duplicate. Title is set on the base
        /// class but read here like the movie's own fields.
        /// </summary>
        public override Dictionary<MetadataKey, string> CreateRawMetaData() {
            var rawData = new Dictionary<MetadataKey, string>();

            // The date text depends on the current culture, so it can differ from one device
            // locale to another.
            if (ReleaseDate != null) {
                rawData.Add(MetadataKey.ReleaseDate, ReleaseDate.Value.ToString(CultureInfo.CurrentCulture));
            }

            if (!string.IsNullOrEmpty(Title)) {
                rawData.Add(MetadataKey.Title, Title);
            }

            if (!string.IsNullOrEmpty(Subtitle)) {
                rawData.Add(MetadataKey.Subtitle, Subtitle);
            }

            if (!string.IsNullOrEmpty(Studio)) {
                rawData.Add(MetadataKey.Studio, Studio);
            }

            return rawData;
        }
    }
}
