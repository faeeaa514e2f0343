/*
 * Photo media item that copies its optional creation date, title, artist, dimensions and location
 * into a new MetadataKey dictionary. String fields are skipped when they are null or empty, and
 * nullable fields only when they are null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Cyrodor.Chromecast.Core.API.Model {
    /// <inheritdoc cref="IPhotoMediaData" />
    public class PhotoMediaData: BaseMediaData, IPhotoMediaData {
        public override MediaType MediaType => MediaType.Photo;

        /// <inheritdoc />
        public string Artist { get; set; }

        /// <inheritdoc />
        public DateTime? CreationDate { get; set; }

        /// <inheritdoc />
        public int? Height { get; set; }

        /// <inheritdoc />
        public double? LocationLatitude { get; set; }

        /// <inheritdoc />
        public double? LocationLongitude { get; set; }

        /// <inheritdoc />
        public string LocationName { get; set; }

        /// <inheritdoc />
        public int? Width { get; set; }

        public PhotoMediaData(string content, string contentType, StreamType streamType) : base(content, contentType, streamType) {
        }

        /// <summary>
        /// Builds a new dictionary on each call, with each key added at most once. Example: Width
        /// 1920, Height 1080 and LocationName "" give Width → "1920" and Height → "1080", with no
        /// LocationName entry because the string is empty.
        /// </summary>
        public override Dictionary<MetadataKey, string> CreateRawMetaData() {
            var rawData = new Dictionary<MetadataKey, string>();

            // Formatted with the current culture, so the date text depends on the device locale.
            if (CreationDate != null) {
                rawData.Add(MetadataKey.CreationDate, CreationDate.Value.ToString(CultureInfo.CurrentCulture));
            }

            if (!string.IsNullOrEmpty(Title)) {
                rawData.Add(MetadataKey.Title, Title);
            }

            if (!string.IsNullOrEmpty(Artist)) {
                rawData.Add(MetadataKey.Artist, Artist);
            }

            // Only null is skipped, so a width or height of 0 is still added as "0".
            if (Width != null) {
                rawData.Add(MetadataKey.Width, Width.Value.ToString());
            }

            if (Height != null) {
                rawData.Add(MetadataKey.Height, Height.Value.ToString());
            }

            if (!string.IsNullOrEmpty(LocationName)) {
                rawData.Add(MetadataKey.LocationName, LocationName);
            }

            // Formatted with the current culture, so the decimal separator follows the locale:
            // 48.5 becomes "48,5" under a culture that uses a comma. A latitude of 0 is still
            // added because only null is skipped.
            if (LocationLatitude != null) {
                rawData.Add(MetadataKey.LocationLatitude, LocationLatitude.Value.ToString(CultureInfo.CurrentCulture));
            }

            if (LocationLongitude != null) {
                rawData.Add(MetadataKey.LocationLongitude, LocationLongitude.Value.ToString(CultureInfo.CurrentCulture));
            }

            return rawData;
        }
    }
}
