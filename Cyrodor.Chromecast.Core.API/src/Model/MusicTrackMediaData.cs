/*
 * Music track media item whose CreateRawMetaData copies the optional text, date and number fields
 * into a new MetadataKey dictionary. String fields are left out when they are null or empty;
 * nullable fields are left out only when they are null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Cyrodor.Chromecast.Core.API.Model {
    /// <inheritdoc cref="IMusicTrackMediaData" />
    public class MusicTrackMediaData: BaseMediaData, IMusicTrackMediaData {
        public override MediaType MediaType => MediaType.MusicTrack;

        /// <inheritdoc />
        public string AlbumArtist { get; set; }

        /// <inheritdoc />
        public string AlbumTitle { get; set; }

        /// <inheritdoc />
        public string Artist { get; set; }

        /// <inheritdoc />
        public string Composer { get; set; }

        /// <inheritdoc />
        public int? DiscNumber { get; set; }

        /// <inheritdoc />
        public DateTime? ReleaseDate { get; set; }

        /// <inheritdoc />
        public int? TrackNumber { get; set; }

        public MusicTrackMediaData(string content, string contentType, StreamType streamType) : base(content, contentType, streamType) {
        }

        /// <summary>
        /// Builds a fresh dictionary per call with each key added at most once. Example: with Title
        /// "Song", Artist null and TrackNumber 7 set, the result is Title → "Song" and TrackNumber
        /// → "7"; Artist, AlbumArtist, AlbumTitle, Composer, DiscNumber and ReleaseDate are absent.
        /// </summary>
        public override Dictionary<MetadataKey, string> CreateRawMetaData() {
            var rawData = new Dictionary<MetadataKey, string>();

            // Formatted with the current culture, so the text follows the device locale.
            if (ReleaseDate != null) {
                rawData.Add(MetadataKey.ReleaseDate, ReleaseDate.Value.ToString(CultureInfo.CurrentCulture));
            }

            if (!string.IsNullOrEmpty(Title)) {
                rawData.Add(MetadataKey.Title, Title);
            }

            if (!string.IsNullOrEmpty(Artist)) {
                rawData.Add(MetadataKey.Artist, Artist);
            }

            if (!string.IsNullOrEmpty(AlbumArtist)) {
                rawData.Add(MetadataKey.AlbumArtist, AlbumArtist);
            }

            if (!string.IsNullOrEmpty(AlbumTitle)) {
                rawData.Add(MetadataKey.AlbumTitle, AlbumTitle);
            }

            if (!string.IsNullOrEmpty(Composer)) {
                rawData.Add(MetadataKey.Composer, Composer);
            }

            // Only null is skipped, so DiscNumber 0 is still added, as "0". The int is formatted
            // with the current culture.
            if (DiscNumber != null) {
                rawData.Add(MetadataKey.DiscNumber, DiscNumber.Value.ToString());
            }

            // Same rule as DiscNumber: a value of 0 or a negative number is still written.
            if (TrackNumber != null) {
                rawData.Add(MetadataKey.TrackNumber, TrackNumber.Value.ToString());
            }

            return rawData;
        }
    }
}
