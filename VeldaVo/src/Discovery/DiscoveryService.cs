/*
 * Runs Connect SDK device discovery and relays its callbacks to registered IDiscoveryDelegate
 * listeners as Device wrappers. InitDiscovery must be called once before any instance is
 * constructed, because it sets the static manager that each constructor registers with. Found
 * devices are kept in deviceMap by id, so removal and update callbacks reach the same Device
 * object that listeners received when it was added. Start and Stop forward to the shared manager
 * only when IsStarted changes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

using Android.Content;
using Com.Connectsdk.Discovery;
using Com.Connectsdk.Discovery.Provider;
using Com.Connectsdk.Service;
using Com.Connectsdk.Service.Command;
using Java.Lang;
using Console = System.Console;
using Exception = System.Exception;

using VeldaVo.Error;

namespace VeldaVo.Discovery
{
    public class DiscoveryService : Java.Lang.Object, IDiscoveryManagerListener
    {
        /// <summary>
        /// Shared by every instance and set only by InitDiscovery.
        /// </summary>
        private static DiscoveryManager discoveryManager;
        private readonly List<IDiscoveryDelegate> discoveryListeners = new List<IDiscoveryDelegate>();
        private readonly ConcurrentDictionary<string, Device> deviceMap = new ConcurrentDictionary<string, Device>();

        public DiscoveryService()
        {
            PlatformInit();
        }

        public bool IsStarted { get; private set; }

        public void AddDiscoveryListener(IDiscoveryDelegate listener)
        {
            lock (discoveryListeners)
            {
                discoveryListeners.Add(listener);
            }
        }

        public void RemoveDiscoveryListener(IDiscoveryDelegate listener)
        {
            lock (discoveryListeners)
            {
                discoveryListeners.Remove(listener);
            }
        }

        /// <summary>
        /// Start and Stop act only when IsStarted changes, so repeated calls do nothing. The flag
        /// is per instance, while the manager is shared.
        /// </summary>
        public void Start()
        {
            if (!IsStarted)
            {
                IsStarted = true;
                PlatformStart();
            }
        }

        public void Stop()
        {
            if (IsStarted)
            {
                IsStarted = false;
                PlatformStop();
            }
        }

        void OnDeviceAdded(Device device)
        {
            lock (discoveryListeners)
            {
                // A snapshot is iterated so that a listener adding or removing listeners during
                // its callback does not change the list being enumerated. The lock is re-entrant
                // for the same thread.
                foreach (var listener in discoveryListeners.ToArray())
                {
                    listener.OnDeviceAdded(this, device);
                }
            }
        }

        void OnDeviceRemoved(Device device)
        {
            lock (discoveryListeners)
            {
                foreach (var listener in discoveryListeners.ToArray())
                {
                    listener.OnDeviceRemoved(this, device);
                }
            }
        }

        void OnDeviceUpdated(Device device)
        {
            lock (discoveryListeners)
            {
                foreach (var listener in discoveryListeners.ToArray())
                {
                    listener.OnDeviceUpdated(this, device);
                }
            }
        }

        void OnDiscoveryFailed(DLNAError error)
        {
            lock (discoveryListeners)
            {
                foreach (var listener in discoveryListeners.ToArray())
                {
                    listener.OnDiscoveryFailed(this, error);
                }
            }
        }

        internal void PlatformInit()
        {
            discoveryManager.AddListener(this);
        }

        public static void InitDiscovery(Context applicationContext)
        {
            Com.Connectsdk.Discovery.DiscoveryManager.Init(applicationContext);
            discoveryManager = Com.Connectsdk.Discovery.DiscoveryManager.Instance;
            // Pairing is turned on before DLNA over SSDP is registered. A registration exception
            // is only written to the console, and InitDiscovery still returns normally.
            discoveryManager.SetPairingLevel(DiscoveryManager.PairingLevel.On);
            try
            {
                discoveryManager.RegisterDeviceService(Class.FromType(typeof(DLNAService)), Class.FromType(typeof(SSDPDiscoveryProvider)));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        internal void PlatformStart()
        {
            discoveryManager.Start();
        }

        internal void PlatformStop()
        {
            discoveryManager.Stop();
        }

        #region Connect SDK Callback
        void IDiscoveryManagerListener.OnDeviceAdded(DiscoveryManager discoveryManager, Com.Connectsdk.Device.ConnectableDevice device)
        {
            var internalDevice = new Device(device);
            // A device re-added with the same id replaces the stored wrapper, and listeners
            // receive the new one.
            this.deviceMap[internalDevice.DeviceId] = internalDevice;
            OnDeviceAdded(internalDevice);
        }

        void IDiscoveryManagerListener.OnDeviceRemoved(DiscoveryManager discoveryManager, Com.Connectsdk.Device.ConnectableDevice device)
        {
            // Ids that are not in the map are ignored, so listeners only hear of removals for
            // devices they saw added.
            if (deviceMap.TryGetValue(device.Id, out var internalDevice))
            {
                OnDeviceRemoved(internalDevice);
            }
        }

        void IDiscoveryManagerListener.OnDeviceUpdated(DiscoveryManager discoveryManager, Com.Connectsdk.Device.ConnectableDevice device)
        {
            if (deviceMap.TryGetValue(device.Id, out var internalDevice))
            {
                // The existing wrapper is kept and given the new SDK object, so references held by
                // listeners and ConnectionManager see the updated id and name.
                internalDevice.ConnectableDevice = device;
                OnDeviceUpdated(internalDevice);
            }
        }

        void IDiscoveryManagerListener.OnDiscoveryFailed(DiscoveryManager discoveryManager, ServiceCommandError error)
        {
            // The SDK error is copied into a DLNAError holding its code and message.
            OnDiscoveryFailed(new DLNAError(error.Code, error.Message));
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Removes this instance from the shared manager's listeners. The null check covers the
            // case where InitDiscovery never ran.
            discoveryManager?.RemoveListener(this);
            base.Dispose(disposing);
        }
    }
}
