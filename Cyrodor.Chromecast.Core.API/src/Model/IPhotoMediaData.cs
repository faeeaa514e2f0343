using System;
using Cyrodor.Chromecast.Core.API.Model;

namespace Cyrodor.Chromecast.Core.API.Model {
    /// <summary>
    /// Latitude and longitude are separate nullable values, so one can be sent without the other.
    /// </summary>
    public interface IPhotoMediaData: IMediaData {
        /// <summary>
        /// The artist of the content.
        /// </summary>
        string Artist { get; set; }

        /// <summary>
        /// The creation date and time of the content.
        /// </summary>
        DateTime? CreationDate { get; set; }

        /// <summary>
        /// The height of the content.
        /// </summary>
        int? Height { get; set; }

        /// <summary>
        /// The location latitude of the content.
        /// </summary>
        double? LocationLatitude { get; set; }

        /// <summary>
        /// The location longitude of the content.
        /// </summary>
        double? LocationLongitude { get; set; }

        /// <summary>
        /// The location name of the content.
        /// </summary>
        string LocationName { get; set; }

        /// <summary>
        /// The width of the content.
        /// </summary>
        int? Width { get; set; }
    }
}
