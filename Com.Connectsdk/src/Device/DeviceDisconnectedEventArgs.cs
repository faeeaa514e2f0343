/*
 * Carries the device from a disconnect callback to EventHandler subscribers; it is created once
 * for each callback.
 */
using Com.Connectsdk.Device;

namespace Com.Connectsdk.Device {
    public class DeviceDisconnectedEventArgs : global::System.EventArgs {
        global::Com.Connectsdk.Device.ConnectableDevice p0;

        public DeviceDisconnectedEventArgs (global::Com.Connectsdk.Device.ConnectableDevice p0)
        {
            this.p0 = p0;
        }
    }
}
