/*
 * Holds the device and the ServiceCommandError from a failed connection for EventHandler
 * subscribers; the constructor stores both values as given.
 */
using Com.Connectsdk.Device;
using Com.Connectsdk.Service;
using Com.Connectsdk.Service.Command;
using Java.Lang;

namespace Com.Connectsdk.Device {
    public class ConnectionFailedEventArgs : global::System.EventArgs {
        global::Com.Connectsdk.Device.ConnectableDevice p0;
        global::Com.Connectsdk.Service.Command.ServiceCommandError p1;

        public ConnectionFailedEventArgs (global::Com.Connectsdk.Device.ConnectableDevice p0, global::Com.Connectsdk.Service.Command.ServiceCommandError p1)
        {
            this.p0 = p0;
            this.p1 = p1;
        }
    }
}
