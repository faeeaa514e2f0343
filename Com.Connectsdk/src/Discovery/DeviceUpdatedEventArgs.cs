/*
 * Carries the discovery manager and the device passed to the constructor as event data, kept in
 * two private fields.
 */
using System;
using Android.Runtime;

namespace Com.Connectsdk.Discovery {

	public class DeviceUpdatedEventArgs : global::System.EventArgs {

		public DeviceUpdatedEventArgs (global::Com.Connectsdk.Discovery.DiscoveryManager p0, global::Com.Connectsdk.Device.ConnectableDevice p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
		global::Com.Connectsdk.Discovery.DiscoveryManager p0;
		global::Com.Connectsdk.Device.ConnectableDevice p1;
	}
}
