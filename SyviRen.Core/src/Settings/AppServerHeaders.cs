/*
 * Collects the app and device details sent as server headers into one HeaderInfo, built once in
 * the constructor from the app parameters provider, the device id and the current language code.
 * The HeaderInfo property returns that same object every time, so later changes to those sources
 * are not reflected. The platform value comes from mapping the provider's platform type to the
 * server's platform enum and taking the enum member's name.
 */
using System;
using Communication.AppServer;
using Communication.Galaxie;
using com.cyrodor.galaxie.api.proto;
using MobileAPI.Model;
using SyviRen.Core.Setup;
using SyviRen.Core.Resources;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Settings
{
    class AppServerHeaders : IAppServerHeaders
    {
        /// <summary>
        /// Kept after construction only because DevicePlatform reads it. It is assigned before the
        /// HeaderInfo initializer runs, and the DevicePlatform read inside that initializer depends
        /// on this order.
        /// </summary>
        private readonly IAppParamsProvider appParamsProvider;
        private readonly HeaderInfo headerInfo;

        public AppServerHeaders(IAppParamsProvider appParamsProvider, IDeviceId deviceId)
        {
            this.appParamsProvider = appParamsProvider ?? throw new ArgumentNullException("appParamsProvider");

            // A null deviceId, or a GetId() that returns null, throws ArgumentNullException here.
            // A platform type with no mapping makes ToPlatformEnum throw ArgumentException out of
            // the constructor. The locale joins language and country with a hyphen, so language en
            // and country US give en-US.
            headerInfo = new HeaderInfo
            {
                AppBuild = appParamsProvider.ApplicationVersion,
                AppClientApp = appParamsProvider.ClientApp,
                AppLanguageCode = Strings.LanguageCode,
                AppProductName = appParamsProvider.Product, 
                DeviceDeviceId = deviceId?.GetId() ?? throw new ArgumentNullException("deviceId"), 
                DeviceManufacturer = appParamsProvider.DeviceManufacturer,
                DeviceModel = appParamsProvider.DeviceModel,
                DeviceOsName = appParamsProvider.OsName,
                DeviceOsVersion = appParamsProvider.OsVersion,
                DevicePlatform = DevicePlatform,
                ConnectionCarrier = string.Empty,
                TraitsLocale = $"{appParamsProvider.DeviceLocaleLanguage}-{appParamsProvider.DeviceLocaleCountry}",
            };
        }

        public HeaderInfo HeaderInfo
        {
            get => headerInfo;
        }

        private string DevicePlatform
        {
            get
            {
                // The header carries the enum member's name, so PlatformType.Iphone becomes the
                // string Ios.
                return ToPlatformEnum(appParamsProvider.PlatformType).ToString();
            }
        }

        /// <summary>
        /// Web maps to Unsupported, while WebBusiness maps to Web. Any PlatformType value not
        /// listed here throws ArgumentException, which also stops AppServerHeaders from being
        /// constructed.
        /// </summary>
        internal static GPlatform.Enum ToPlatformEnum(PlatformType platformType)
        {
            switch (platformType)
            {
                case PlatformType.Android: return GPlatform.Enum.Android;
                case PlatformType.Iphone: return GPlatform.Enum.Ios;
                case PlatformType.Web: return GPlatform.Enum.Unsupported;
                case PlatformType.WebBusiness: return GPlatform.Enum.Web;
                case PlatformType.FuturePlatform1: return GPlatform.Enum.Other;
                default:
                   throw new ArgumentException("Unexpected platformType=" + platformType.ToString());
            }
        }
    }
}
