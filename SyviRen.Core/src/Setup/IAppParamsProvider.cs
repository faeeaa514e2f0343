/*
 * Exposes read-only application, device, locale and operating system details, plus a platform type
 * and a timeout.
 */
using Communication.Galaxie;

namespace SyviRen.Core.Setup
{
    public interface IAppParamsProvider
    {
        string ApplicationVersion { get; }

        string ClientApp { get; }

        string DeviceLocaleCountry { get; }

        string DeviceLocaleLanguage { get; }

        string DeviceManufacturer { get; }

        string DeviceModel { get; }
        
        string LanguageCode { get; }

        string OsName { get; }

        string OsType { get; }

        string OsVersion { get; }

        PlatformType PlatformType { get; }

        string Product { get; }

        /// <summary>
        /// Timeout is a long, and this interface fixes no unit for it.
        /// </summary>
        long Timeout { get; }
    }
}
