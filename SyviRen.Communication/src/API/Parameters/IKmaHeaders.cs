/*
 * Read-only string values describing the app, network connection, device and locale, each grouped
 * by its property name prefix.
 */
namespace SyviRen.Communication.API.Parameters
{
    public interface IKmaHeaders
    {
        string AppBuild { get; }
        string AppClientApp { get; }
        string AppLanguageCode { get; }
        string AppProductName { get; }
        string ConnectionCarrier { get; }
        /// <summary>
        /// Every member is get-only, so the implementer alone decides where each value comes from.
        /// </summary>
        string DeviceDeviceId { get; }
        string DeviceManufacturer { get; }
        string DeviceModel { get; }
        string DeviceOsName { get; }
        string DeviceOsVersion { get; }
        string DevicePlatform { get; }
        string TraitsLocale { get; }
    }
}
