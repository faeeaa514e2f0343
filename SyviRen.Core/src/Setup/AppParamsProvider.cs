/*
 * Holds device and app parameters as settable properties. Assigning IsTablet or PlatformType also
 * pushes the value into DeviceUtils, so DeviceUtils only learns of them through these setters;
 * every other property is plain storage.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Utils;
using System;

namespace SyviRen.Core.Setup
{
    public class AppParamsProvider : IAppParamsProvider
    {
        private bool isTablet;
        public AppBrand AppBrand { get; set; }
        public string ApplicationVersion { get; set; }
        public string ClientApp { get; set; }
        public string DeviceLocaleCountry { get; set; }
        public string DeviceLocaleLanguage { get; set; }
        public string DeviceManufacturer { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceModelLong { get; set; }
        /// <summary>
        /// Every assignment forwards the flag to DeviceUtils.InitIsTablet, even when the value is
        /// unchanged.
        /// </summary>
        public bool IsTablet
        {
            get { return isTablet; }
            set
            {
                isTablet = value;
                DeviceUtils.InitIsTablet(isTablet);
            }
        }
        public string LanguageCode { get; set; }
        public string OsName { get; set; }
        public string OsType { get; set; }
        public string OsVersion { get; set; }
        private PlatformType platform;
        /// <summary>
        /// The field is stored before the mapping runs, so an unmapped platform keeps its new value
        /// here but throws before DeviceUtils is told.
        /// </summary>
        public PlatformType PlatformType
        {
            get { return platform; }
            set
            {
                platform = value;
                DeviceUtils.InitPlatform(ToDevicePlatform(platform));
            }
        }
        public string Product { get; set; }
        public long Timeout { get; set; }

        /// <summary>
        /// Collapses the four device kinds into two platforms, e.g. AndroidTablet gives Android and
        /// Ipad gives IOS; any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private static Platform ToDevicePlatform(PlatformType platform)
        {
            switch (platform)
            {
                case PlatformType.Android:
                case PlatformType.AndroidTablet:
                    return Platform.Android;
                case PlatformType.Iphone:
                case PlatformType.Ipad:
                    return Platform.IOS;
                default:
                    throw new ArgumentOutOfRangeException("platform", platform, null);
            }
        }
    }
}
