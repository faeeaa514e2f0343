/*
 * Generic media item that turns whichever of its optional fields are set into a fresh dictionary
 * of strings keyed by MetadataKey.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Cyrodor.Chromecast.Core.API.Model {
    /// <inheritdoc cref="IGenericMediaData" />
    public class GenericMediaData: BaseMediaData, IGenericMediaData {
        public override MediaType MediaType { get; } = MediaType.Generic;

        /// <inheritdoc />
        public string Artist { get; set; }

        /// <inheritdoc />
        public DateTime? ReleaseDate { get; set; }

        /// <inheritdoc />
        public string Subtitle { get; set; }

        public GenericMediaData(string content, string contentType, StreamType streamType) : base(content, contentType, streamType) {
        }

        /// <summary>
        /// Builds a new dictionary on every call, so property changes made afterwards are only seen
        /// by another call. Each key is added at most once here, so Add cannot hit a duplicate.
        /// With only Title "Intro" set, the result holds a single entry, Title → "Intro".
        /// </summary>
        public override Dictionary<MetadataKey, string> CreateRawMetaData() {
            var rawData = new Dictionary<MetadataKey, string>();

            // Formatted with the current culture, so the same date gives different text on devices
            // with different locale settings.
            if (ReleaseDate != null) {
                rawData.Add(MetadataKey.ReleaseDate, ReleaseDate.Value.ToString(CultureInfo.CurrentCulture));
            }

            // IsNullOrEmpty leaves out empty strings as well as null, so setting Artist to "" adds
            // no Artist key.
            if (!string.IsNullOrEmpty(Artist)) {
                rawData.Add(MetadataKey.Artist, Artist);
            }

            if (!string.IsNullOrEmpty(Subtitle)) {
                rawData.Add(MetadataKey.Subtitle, Subtitle);
            }

            if (!string.IsNullOrEmpty(Title)) {
                rawData.Add(MetadataKey.Title, Title);
            }

            return rawData;
        }
    }
}
