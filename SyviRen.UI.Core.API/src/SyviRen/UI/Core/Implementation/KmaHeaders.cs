/*
 * Supplies request header values. Most are read from the app parameters provider on every property
 * access, but the device id is read once in the constructor.
 */
using SyviRen.Communication.API;
using SyviRen.Communication.API.Parameters;
using SyviRen.Core.API;
using SyviRen.UI.Core.API;
using Cyrodor.UI.Core.API.Utils;
using System;

namespace SyviRen.UI.Core.Implementation
{
  internal class KmaHeaders : IKmaHeaders
  {
    private readonly IAppParamsProvider appParamsProvider;

    public KmaHeaders(IAppParamsProvider appParamsProvider, IDeviceId deviceId)
    {
      this.appParamsProvider = appParamsProvider ?? throw new ArgumentNullException(nameof(appParamsProvider));
      // Throws ArgumentNullException when deviceId is null and also when GetId returns null.
      this.DeviceDeviceId = deviceId?.GetId() ?? throw new ArgumentNullException(nameof(deviceId));
    }

    public string AppBuild => this.appParamsProvider.ApplicationVersion;

    public string AppClientApp => this.appParamsProvider.ClientApp;

    /// <summary>
    /// Taken from the UI resource strings rather than from the provider.
    /// </summary>
    public string AppLanguageCode => SyviRen.UI.Core.Resources.Strings.LanguageCode;

    public string AppProductName => this.appParamsProvider.Product;

    /// <summary>
    /// No carrier is reported; this value is always empty.
    /// </summary>
    public string ConnectionCarrier => string.Empty;

    public string DeviceDeviceId { get; }

    public string DeviceManufacturer => this.appParamsProvider.DeviceManufacturer;

    public string DeviceModel => this.appParamsProvider.DeviceModel;

    public string DeviceOsName => this.appParamsProvider.OsName;

    public string DeviceOsVersion => this.appParamsProvider.OsVersion;

    /// <summary>
    /// Sends the name of the proto enum value, so AMAZON_FIRE_OS becomes "FIRE_OS" and UNKNOWN
    /// becomes "UNDEFINED".
    /// </summary>
    public string DevicePlatform => ToProtoPlatform(this.appParamsProvider.Platform).ToString();

    /// <summary>
    /// Joins language and country with a hyphen, so "en" and "US" give "en-US"; the hyphen is still
    /// there when either part is empty.
    /// </summary>
    public string TraitsLocale => this.appParamsProvider.DeviceLocaleLanguage + "-" + this.appParamsProvider.DeviceLocaleCountry;

    private static com.cyrodor.galaxie.api.proto.GPlatform.Enum ToProtoPlatform(PlatformType platformType)
    {
      switch (platformType)
      {
        case PlatformType.UNKNOWN: return com.cyrodor.galaxie.api.proto.GPlatform.Enum.UNDEFINED;
        case PlatformType.ANDROID: return com.cyrodor.galaxie.api.proto.GPlatform.Enum.ANDROID;
        case PlatformType.IOS: return com.cyrodor.galaxie.api.proto.GPlatform.Enum.IOS;
        case PlatformType.CHROMECAST: return com.cyrodor.galaxie.api.proto.GPlatform.Enum.CHROMECAST;
        case PlatformType.AMAZON_FIRE_OS: return com.cyrodor.galaxie.api.proto.GPlatform.Enum.FIRE_OS;
      };
      // Any platform value not listed above throws here, and the exception surfaces when
      // DevicePlatform is read.
      throw new ArgumentException("Unexpected platformType=" + platformType.ToString());
    }
  }
}
