/*
 * Connection states; Unknown comes first, so it is the default value.
 */
namespace SyviRen.Communication.API.PhoenixLogs
{
    public enum NetworkStatus
    {
        Unknown,
        Wifi,
        Cellular,
        NoConnection
    }
}
