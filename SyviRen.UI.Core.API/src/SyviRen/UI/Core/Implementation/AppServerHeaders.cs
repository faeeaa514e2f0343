/*
 * Builds, once in the constructor, a fixed set of app, device and locale values that callers read
 * through HeaderInfo. It also maps the app's PlatformType to the GPlatform enum for the device
 * platform field. Provider values are read only at construction, so later changes in the provider
 * do not reach HeaderInfo.
 */
using Communication.AppServer;
using Communication.Galaxie;
using com.cyrodor.galaxie.api.proto;
using MobileAPI.Model;
using SyviRen.UI.Core.API;
using Cyrodor.UI.Core.API.Utils;
using System;
using SyviRen.UI.Core.Resources;

namespace SyviRen.UI.Core.Implementation
{
    internal class AppServerHeaders : IAppServerHeaders
    {
        private readonly IAppParamsProvider appParamsProvider;
        private readonly HeaderInfo headerInfo;

        public AppServerHeaders(IAppParamsProvider appParamsProvider, IDeviceId deviceId)
        {
            this.appParamsProvider = appParamsProvider ?? throw new ArgumentNullException(nameof(appParamsProvider));
            // DevicePlatform is evaluated here, so a PlatformType without a mapping makes the
            // constructor throw ArgumentException. TraitsLocale joins language and country with a
            // dash, so "en" and "US" give "en-US".
            headerInfo = new HeaderInfo {
				AppBuild = appParamsProvider.ApplicationVersion,
				AppClientApp = appParamsProvider.ClientApp,
				AppLanguageCode = Strings.LanguageCode,
				AppProductName = appParamsProvider.Product,

				DeviceDeviceId = deviceId?.GetId() ?? throw new ArgumentNullException(nameof(deviceId)),
				DeviceManufacturer = appParamsProvider.DeviceManufacturer,
				DeviceModel = appParamsProvider.DeviceModel,
				DeviceOsName = appParamsProvider.OsName,
				DeviceOsVersion = appParamsProvider.OsVersion,
				DevicePlatform = DevicePlatform,

				ConnectionCarrier = "",
				TraitsLocale = appParamsProvider.DeviceLocaleLanguage + "-" + appParamsProvider.DeviceLocaleCountry
			};
        }

        public HeaderInfo HeaderInfo => headerInfo;

		/// <summary>
		/// Uses the enum member's name as text, so PlatformType.AppleTv gives "TVOS".
		/// </summary>
		private string DevicePlatform => ToGPlatform(appParamsProvider.PlatformType).ToString();

		/// <summary>
		/// Only these five PlatformType values have a mapping, and any other value throws with the
		/// value in the message. Android maps to the phone variant, not the TV one.
		/// </summary>
		internal static GPlatform.Enum ToGPlatform(PlatformType platformType)
        {
            switch (platformType) {
                case PlatformType.Ios:
                    return GPlatform.Enum.IOS;
                case PlatformType.Android:
                    return GPlatform.Enum.ANDROID_PHONE;
                case PlatformType.AndroidTv:
                    return GPlatform.Enum.ANDROID_TV;
                case PlatformType.AppleTv:
                    return GPlatform.Enum.TVOS;
                case PlatformType.Web:
                    return GPlatform.Enum.WEB;
                default:
                    throw new ArgumentException("Unexpected platformType=" + platformType);
            }
        }
    }
}
