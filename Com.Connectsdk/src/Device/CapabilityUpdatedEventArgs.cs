/*
 * Carries the three values of a capability update, the device and two string lists, to
 * EventHandler subscribers; the constructor stores them unchanged, and it is built once for each
 * callback that arrives.
 */
using Com.Connectsdk.Device;
using Com.Connectsdk.Service;
using Com.Connectsdk.Service.Command;
using Java.Lang;
using System.Collections.Generic;

namespace Com.Connectsdk.Device {
    public class CapabilityUpdatedEventArgs : global::System.EventArgs {
        global::Com.Connectsdk.Device.ConnectableDevice p0;
        global::System.Collections.Generic.IList<string> p1;
        global::System.Collections.Generic.IList<string> p2;

        /// <summary>
        /// A null list or device is accepted as given; nothing is checked or copied here.
        /// </summary>
        public CapabilityUpdatedEventArgs (global::Com.Connectsdk.Device.ConnectableDevice p0, global::System.Collections.Generic.IList<string> p1, global::System.Collections.Generic.IList<string> p2)
        {
            this.p0 = p0;
            this.p1 = p1;
            this.p2 = p2;
        }
    }
}
