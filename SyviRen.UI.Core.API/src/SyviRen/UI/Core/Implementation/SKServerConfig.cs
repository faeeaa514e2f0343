using System;
using Communication.Galaxie;
using Communication.Galaxie.Request.Parameters;
using SyviRen.UI.Core.API;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.Implementation
{
    /// <summary>
    /// Class that implements the IServerConfig to provide the Galaxie Api Config from the UI.
    /// </summary>
    public class SKServerConfig : IServerConfig
    {
        /// <summary>
        /// The service to get app parameters.
        /// </summary>
        private readonly IAppParamsProvider appParamsProvider;

        private readonly AppSettings appSettings;

        private readonly IDeviceId deviceId;

        /// <summary>
        /// Initializes a new instance of the <see cref="SKServerConfig" /> class.
        /// </summary>
        /// <param name="deviceId">ID for the current device.</param>
        /// <param name="appParamsProvider">The service to get app parameters.</param>
        /// <param name="appSettings">The application settings.</param>
        public SKServerConfig(IDeviceId deviceId, IAppParamsProvider appParamsProvider, AppSettings appSettings)
        {
            // All three dependencies are required; a missing one fails here at construction rather
            // than later on first use.
            this.deviceId = deviceId ?? throw new ArgumentNullException(nameof(deviceId));
            this.appParamsProvider = appParamsProvider ?? throw new ArgumentNullException(nameof(appParamsProvider));
            this.appSettings = appSettings ?? throw new ArgumentNullException(nameof(appSettings));
        }

        /// <summary>
        /// Gets the API base url.
        /// </summary>
        /// <value>The API base url.</value>
        public string ApiBase => appSettings.ApiBaseUrl;

        /// <summary>
        /// Gets the client app.
        /// </summary>
        /// <value>The client app.</value>
        public string ClientApp => this.appParamsProvider.ClientApp;

        /// <summary>
        /// Gets the client version.
        /// </summary>
        /// <value>The client version.</value>
        public string ClientVersion => this.appParamsProvider.ApplicationVersion;

        /// <summary>
        /// Gets the device identifier.
        /// </summary>
        /// <value>The device identifier.</value>
        public string DeviceId => this.deviceId.GetId();

        /// <summary>
        /// Gets the device model.
        /// </summary>
        /// <value>The device model.</value>
        public string DeviceModel => this.appParamsProvider.DeviceModel;

        /// <summary>
        /// Gets the language.
        /// </summary>
        /// <value>The language.</value>
        public string Language => Strings.LanguageCode;

        /// <summary>
        /// This value is not set by the constructor, so it stays at the enum default until a caller
        /// assigns it.
        /// </summary>
        public AppBrand AppBrand { get; set; }

        /// <summary>
        /// Gets the OS type.
        /// </summary>
        /// <value>The OS type.</value>
        public string OsType => this.appParamsProvider.OsType;

        /// <summary>
        /// Gets the OS version.
        /// </summary>
        /// <value>The OS version.</value>
        public string OsVersion => this.appParamsProvider.OsVersion;

        /// <summary>
        /// Gets the platform.
        /// </summary>
        /// <value>The platform.</value>
        public PlatformType Platform => this.appParamsProvider.PlatformType;

        /// <summary>
        /// Gets the product.
        /// </summary>
        /// <value>The product.</value>
        public string Product => this.appParamsProvider.Product;

        /// <summary>
        /// Gets the timeout.
        /// </summary>
        /// <value>The timeout.</value>
        public long Timeout => this.appParamsProvider.Timeout;
    }
}
