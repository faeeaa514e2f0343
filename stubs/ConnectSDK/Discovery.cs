// Stand-in for the ConnectSDK Java library (com.connectsdk.discovery): its Java side is not here, and there is no network to scan.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Com.Connectsdk.Device;
using Com.Connectsdk.Service.Command;
using Com.Connectsdk.Service.Config;

namespace Com.Connectsdk.Discovery
{
    public interface IDiscoveryManagerListener : IJavaObject
    {
        void OnDeviceAdded(DiscoveryManager manager, ConnectableDevice device);
        void OnDeviceRemoved(DiscoveryManager manager, ConnectableDevice device);
        void OnDeviceUpdated(DiscoveryManager manager, ConnectableDevice device);
        void OnDiscoveryFailed(DiscoveryManager manager, ServiceCommandError error);
    }

    public interface IDiscoveryProvider : IJavaObject { }

    public interface IDiscoveryProviderListener : IJavaObject
    {
        void OnServiceAdded(IDiscoveryProvider provider, ServiceDescription serviceDescription);
        void OnServiceDiscoveryFailed(IDiscoveryProvider provider, ServiceCommandError error);
        void OnServiceRemoved(IDiscoveryProvider provider, ServiceDescription serviceDescription);
    }

    /// <summary>
    /// Holds the devices present and tells its listeners of each one added or removed while
    /// discovery runs. With no network here, devices come from <see cref="AddDevice"/> and
    /// <see cref="RemoveDevice"/>, called by a host or a test.
    /// </summary>
    public class DiscoveryManager : Java.Lang.Object
    {
        readonly List<IDiscoveryManagerListener> listeners = new List<IDiscoveryManagerListener>();
        readonly List<ConnectableDevice> devices = new List<ConnectableDevice>();
        bool running;

        DiscoveryManager() { }

        public static DiscoveryManager Instance { get; private set; }

        public static void Init(Context context)
        {
            Instance = new DiscoveryManager();
        }

        /// <summary>No device asks for pairing here.</summary>
        public void SetPairingLevel(PairingLevel pairingLevel) { }

        /// <summary>No network is scanned here, so a registered service finds nothing of its own.</summary>
        public void RegisterDeviceService(Java.Lang.Class deviceClass, Java.Lang.Class discoveryClass) { }

        public void AddListener(IDiscoveryManagerListener listener)
        {
            lock (listeners)
            {
                if (!listeners.Contains(listener)) listeners.Add(listener);
            }
        }

        public void RemoveListener(IDiscoveryManagerListener listener)
        {
            lock (listeners)
            {
                listeners.Remove(listener);
            }
        }

        /// <summary>Starts discovery; the devices already present are reported as found.</summary>
        public void Start()
        {
            ConnectableDevice[] present;
            lock (devices)
            {
                if (running) return;
                running = true;
                present = devices.ToArray();
            }
            foreach (var device in present) Notify(l => l.OnDeviceAdded(this, device));
        }

        public void Stop()
        {
            lock (devices)
            {
                running = false;
            }
        }

        /// <summary>A device appears; a known id is reported as updated.</summary>
        public void AddDevice(ConnectableDevice device)
        {
            bool known, notify;
            lock (devices)
            {
                int index = devices.FindIndex(d => d.Id == device.Id);
                known = index >= 0;
                if (known) devices[index] = device; else devices.Add(device);
                notify = running;
            }
            if (!notify) return;
            if (known) Notify(l => l.OnDeviceUpdated(this, device));
            else Notify(l => l.OnDeviceAdded(this, device));
        }

        /// <summary>A device goes away; reported only for a device that was present.</summary>
        public void RemoveDevice(ConnectableDevice device)
        {
            ConnectableDevice removed;
            bool notify;
            lock (devices)
            {
                removed = devices.Find(d => d.Id == device.Id);
                if (removed == null) return;
                devices.Remove(removed);
                notify = running;
            }
            if (notify) Notify(l => l.OnDeviceRemoved(this, removed));
        }

        void Notify(System.Action<IDiscoveryManagerListener> call)
        {
            IDiscoveryManagerListener[] current;
            lock (listeners)
            {
                current = listeners.ToArray();
            }
            foreach (var listener in current) call(listener);
        }

        public sealed class PairingLevel : Java.Lang.Object
        {
            public static PairingLevel On { get; } = new PairingLevel();
        }
    }
}

namespace Com.Connectsdk.Discovery.Provider
{
    public class SSDPDiscoveryProvider : Java.Lang.Object, IDiscoveryProvider { }
}
