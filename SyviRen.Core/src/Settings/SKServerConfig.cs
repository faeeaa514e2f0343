/*
 * Supplies server request configuration by reading live values from the app parameter provider,
 * the device id source, AppSettings and the localized strings each time a property is read. A
 * change to AppSettings.ApiBaseUrl therefore shows up on the next read. The constructor rejects
 * null dependencies with ArgumentNullException. AppBrand is the only value stored here, and
 * callers must set it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Communication.Galaxie;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.Setup;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.Core.Resources;

namespace SyviRen.Core.Settings
{
    public class SKServerConfig : IServerConfig
    {
        private readonly IAppParamsProvider appParamsProvider;
        private readonly AppSettings appSettings;
        private readonly IDeviceId deviceId;

        public SKServerConfig(
            IDeviceId deviceId,
            IAppParamsProvider appParamsProvider,
            AppSettings appSettings)
        {
            this.deviceId = deviceId ?? throw new ArgumentNullException( "deviceId" );
            this.appParamsProvider = appParamsProvider ?? throw new ArgumentNullException( "appParamsProvider" );
            this.appSettings = appSettings ?? throw new ArgumentNullException( "appSettings" );
        }

        public string ApiBase
        {
            get { return appSettings.ApiBaseUrl; }
        }

        /// <summary>
        /// A plain stored value, not derived from AppType.Brand; it stays at the enum's default
        /// until assigned.
        /// </summary>
        public AppBrand AppBrand { get; set; }

        public string ClientApp
        {
            get { return appParamsProvider.ClientApp; }
        }

        public string ClientVersion
        {
            get { return appParamsProvider.ApplicationVersion; }
        }

        public string DeviceId
        {
            // Calls GetId on every read rather than caching the value.
            get { return deviceId.GetId(); }
        }

        public string DeviceModel
        {
            get { return appParamsProvider.DeviceModel; }
        }

        public string Language
        {
            get { return Strings.LanguageCode; }
        }

        public string OsType
        {
            get { return appParamsProvider.OsType; }
        }

        public string OsVersion
        {
            get { return appParamsProvider.OsVersion; }
        }

        public PlatformType Platform
        {
            get { return appParamsProvider.PlatformType; }
        }

        public string Product
        {
            get { return appParamsProvider.Product; }
        }

        /// <summary>
        /// Every feature flag this build knows is declared to the server, except the honeymoon and
        /// pre-roll periods, which have no name on the wire (a request cannot carry them).
        /// </summary>
        public IEnumerable<Feature> SupportedFeatures
        {
            // Enum.GetValues runs and is filtered lazily, so each enumeration of the result
            // rebuilds the sequence. A value added to Feature is declared automatically unless it
            // is excluded here.
            get { return ((Feature[])Enum.GetValues(typeof(Feature))).Where(feature => feature != Feature.None && feature != Feature.HoneymoonPeriod && feature != Feature.AdsPrerollPeriod); }
        }

        public long Timeout
        {
            get { return appParamsProvider.Timeout; }
        }
    }
}
