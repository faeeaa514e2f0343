namespace Cyrodor.Chromecast.Context
{
    /// <summary>
    /// Library view of the cast state; a missing cast context is also reported as
    /// NoDevicesAvailable.
    /// </summary>
    public enum CastState
    {
        NoDevicesAvailable,
        NotConnected,
        Connecting,
        Connected,
        /// <summary>
        /// The names the app's cast device manager sets for NotConnected and Connected.
        /// </summary>
        DevicesAvailable = NotConnected,
        SessionEstablished = Connected
    }
}
