/*
 * Holds the three values of a pairing request, namely the device, the service that needs pairing
 * and its PairingType, for EventHandler subscribers; the constructor stores each one unchanged.
 */
using Com.Connectsdk.Device;
using Com.Connectsdk.Service;

namespace Com.Connectsdk.Device {
    public class PairingRequiredEventArgs : global::System.EventArgs {
        global::Com.Connectsdk.Device.ConnectableDevice p0;
        global::Com.Connectsdk.Service.DeviceService p1;
        global::Com.Connectsdk.Service.DeviceService.PairingType p2;

        public PairingRequiredEventArgs (global::Com.Connectsdk.Device.ConnectableDevice p0, global::Com.Connectsdk.Service.DeviceService p1, global::Com.Connectsdk.Service.DeviceService.PairingType p2)
        {
            this.p0 = p0;
            this.p1 = p1;
            this.p2 = p2;
        }
    }
}
