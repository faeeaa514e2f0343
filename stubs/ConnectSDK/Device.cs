// Stand-in for the ConnectSDK Java library (com.connectsdk.device): its Java side is not here, and there is no network device.
using System.Collections.Generic;
using Android.Runtime;
using Com.Connectsdk.Service;

namespace Com.Connectsdk.Device
{
    /// <summary>
    /// A device the discovery manager reports. Its capabilities are those of the services it holds;
    /// with no network here, connecting makes it ready at once and disconnecting tells the listeners.
    /// </summary>
    public class ConnectableDevice : Java.Lang.Object
    {
        readonly List<IConnectableDeviceListener> listeners = new List<IConnectableDeviceListener>();
        readonly List<DeviceService> services;

        public ConnectableDevice(string id, string friendlyName, params DeviceService[] services)
        {
            Id = id;
            FriendlyName = friendlyName;
            this.services = new List<DeviceService>(services);
        }

        public string Id { get; }

        public string FriendlyName { get; }

        public void AddListener(IConnectableDeviceListener listener)
        {
            lock (listeners)
            {
                if (!listeners.Contains(listener)) listeners.Add(listener);
            }
        }

        public void RemoveListener(IConnectableDeviceListener listener)
        {
            lock (listeners)
            {
                listeners.Remove(listener);
            }
        }

        public void Connect()
        {
            foreach (var listener in Listeners()) listener.OnDeviceReady(this);
        }

        public void Disconnect()
        {
            foreach (var listener in Listeners()) listener.OnDeviceDisconnected(this);
        }

        /// <summary>The first service that implements the capability type, or null.</summary>
        public Java.Lang.Object GetCapability(Java.Lang.Class controllerClass)
        {
            return services.Find(s => controllerClass.Type.IsInstanceOfType(s));
        }

        IConnectableDeviceListener[] Listeners()
        {
            lock (listeners)
            {
                return listeners.ToArray();
            }
        }
    }
}
