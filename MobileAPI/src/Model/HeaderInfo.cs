/*
 * Twelve settable string fields, each null until assigned, describe the app, the device, its
 * network connection and its traits; the name prefixes App, Device, Connection and Traits group
 * them. BatchLogData carries one instance alongside its events.
 */
namespace MobileAPI.Model
{
    /// <summary>
    /// The app and device a batch of logs comes from.
    /// </summary>
    public class HeaderInfo
    {
        public string AppBuild { get; set; }

        public string AppClientApp { get; set; }

        public string AppLanguageCode { get; set; }

        public string AppProductName { get; set; }

        public string DeviceDeviceId { get; set; }

        public string DeviceManufacturer { get; set; }

        public string DeviceModel { get; set; }

        public string DeviceOsName { get; set; }

        public string DeviceOsVersion { get; set; }

        public string DevicePlatform { get; set; }

        public string ConnectionCarrier { get; set; }

        public string TraitsLocale { get; set; }
    }
}
