/*
 * TV show media item that copies its optional dates, title, season and episode numbers, and series
 * title into a new MetadataKey dictionary. Strings are skipped when they are null or empty, and
 * nullable values only when they are null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Cyrodor.Chromecast.Core.API.Model {
    /// <inheritdoc cref="ITvShowMediaData" />
    public class TvShowMediaData: BaseMediaData, ITvShowMediaData {
        /// <summary>
        /// This class lists ITvShowMediaData, so it can be used through that interface
        /// as well as through IMediaData.
        /// </summary>
        public override MediaType MediaType => MediaType.TvShow;

        /// <inheritdoc />
        public DateTime? BroadcastDate { get; set; }

        /// <inheritdoc />
        public int? EpisodeNumber { get; set; }

        /// <inheritdoc />
        public DateTime? ReleaseDate { get; set; }

        /// <inheritdoc />
        public int? SeasonNumber { get; set; }

        /// <inheritdoc />
        public string SeriesTitle { get; set; }

        public TvShowMediaData(string content, string contentType, StreamType streamType) : base(content, contentType, streamType) {
        }

        /// <summary>
        /// Builds a fresh dictionary per call, with each key added at most once. Example:
        /// SeasonNumber 2, EpisodeNumber 5 and SeriesTitle null give SeasonNumber → "2" and
        /// EpisodeNumber → "5" and no SeriesTitle entry.
        /// </summary>
        public override Dictionary<MetadataKey, string> CreateRawMetaData() {
            var rawData = new Dictionary<MetadataKey, string>();

            // Both dates are formatted with the current culture, so their text follows the device
            // locale.
            if (ReleaseDate != null) {
                rawData.Add(MetadataKey.ReleaseDate, ReleaseDate.Value.ToString(CultureInfo.CurrentCulture));
            }

            if (BroadcastDate != null) {
                rawData.Add(MetadataKey.BroadcastDate, BroadcastDate.Value.ToString(CultureInfo.CurrentCulture));
            }

            if (!string.IsNullOrEmpty(Title)) {
                rawData.Add(MetadataKey.Title, Title);
            }

            // Only null is skipped, so a season or episode number of 0 is still added as "0".
            if (SeasonNumber != null) {
                rawData.Add(MetadataKey.SeasonNumber, SeasonNumber.Value.ToString());
            }

            if (EpisodeNumber != null) {
                rawData.Add(MetadataKey.EpisodeNumber, EpisodeNumber.Value.ToString());
            }

            if (!string.IsNullOrEmpty(SeriesTitle)) {
                rawData.Add(MetadataKey.SeriesTitle, SeriesTitle);
            }

            return rawData;
        }
    }
}
