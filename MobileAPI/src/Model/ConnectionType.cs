namespace MobileAPI.Model
{
    /// <summary>
    /// Kind of network the device was on when an event was logged.
    /// </summary>
    public enum ConnectionType
    {
        Unknown,
        Cellular,
        Wifi
    }
}
