/*
 * Carries the device from a ready callback to EventHandler subscribers; it is created once for
 * each callback.
 */
using Com.Connectsdk.Device;

namespace Com.Connectsdk.Device {
    public class DeviceReadyEventArgs : global::System.EventArgs {
        global::Com.Connectsdk.Device.ConnectableDevice p0;

        public DeviceReadyEventArgs (global::Com.Connectsdk.Device.ConnectableDevice p0)
        {
            this.p0 = p0;
        }
    }
}
