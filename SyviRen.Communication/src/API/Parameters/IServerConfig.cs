using System.Collections.Generic;
using System.Linq;

namespace SyviRen.Communication.API.Parameters
{
    /// <summary>
    /// The server config interface defines the parameters required for communication by Service clients.
    /// </summary>
    /// <remarks>
    /// These prositions are added to the common query parameters for all service APIs.
    /// They are also distributed in the HTTP headers of the requests.
    /// </remarks>
    public interface IServerConfig
    {
        /// <summary>
        /// Client version the identifier string used as a platform version by the server
        /// </summary>
        string ClientVersion { get; }

        /// <summary>
        /// Product defined unique identifier for the device instance in operation.
        /// </summary>
        string DeviceId { get; }

        /// <summary>
        /// Device model number or name.
        /// </summary>
        string DeviceModel { get; }

        /// <summary>
        /// Device operating system.
        /// </summary>
        string OsType { get; }

        /// <summary>
        /// Device operating system version.
        /// </summary>
        string OsVersion { get; }

        /// <summary>
        /// Api Base which is retrieved from configuration in Constants.ApiBase or Test.Constants.ApiBase - for testing diffrentiation
        /// </summary>
        string ApiBase { get; }

        /// <summary>
        /// Client application.
        /// </summary>
        string ClientApp { get; }

        /// <summary>
        /// Language.
        /// </summary>
        string Language { get; }

        /// <summary>
        /// The platform of the device or client destination.
        /// </summary>
        PlatformType Platform { get; }

        /// <summary>
        /// Product identifier string
        /// </summary>
        string Product { get; }

        /// <summary>
        /// Gets the supported client features.
        /// </summary>
        /// <value>The supported client features.</value>
        IEnumerable<Feature> SupportedFeatures { get;  }

        /// <summary>
        /// The request timeout value in milliseconds.
        /// </summary>
        long Timeout { get; }
    }
}
