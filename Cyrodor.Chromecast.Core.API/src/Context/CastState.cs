/*
 * Connection states a cast context reports; NoDevicesAvailable is the enum's default value.
 */
namespace Cyrodor.Chromecast.Core.API.Context {
    public enum CastState {
        NoDevicesAvailable,
        NotConnected,
        Connecting,
        Connected
    }
}
