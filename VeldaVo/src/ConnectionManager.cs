/*
 * Keeps at most one Connect SDK device connection at a time and turns the SDK's listener callbacks
 * into a Task that yields a Player. Connect stores the device, registers this object as the
 * device's listener and returns the task of the TaskCompletionSource held in connectTCS.
 * OnDeviceReady completes that task with a new Player, OnConnectionFailed faults it, and
 * Disconnect cancels it. Each callback acts only when the reported device id matches the stored
 * device, so events from an earlier device are ignored.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.Runtime;

using Com.Connectsdk.Device;
using Com.Connectsdk.Service;
using Com.Connectsdk.Service.Command;

using Java.Lang;

using VeldaVo.Control;
using Exception = System.Exception;

namespace VeldaVo
{
    public class ConnectionManager : Java.Lang.Object, IConnectableDeviceListener
    {
        /// <summary>
        /// Raised after an explicit Disconnect and when the SDK reports the current device gone. It
        /// starts with an empty handler, so it can be invoked without a null check.
        /// </summary>
        public event Action<Device> OnDeviceDisconnected = (e) => { };

        private Device connectedDevice;
        private TaskCompletionSource<Player> connectTCS;

        public bool IsConnected => connectedDevice != null;

        public Device ConnectedDevice => connectedDevice;

        public Task<Player> Connect(Device device)
        {
            // Switching to a different device id disconnects the old device first, which also
            // cancels its pending connect task. Reconnecting the same id skips this step.
            if (connectedDevice != null)
            {
                if (connectedDevice.DeviceId != device?.DeviceId)
                {
                    Disconnect(connectedDevice);
                }
            }

            connectedDevice = device;
            return PlatformConnect(device);
        }

        public void Disconnect(Device device)
        {
            if (device.DeviceId == connectedDevice.DeviceId)
            {
                connectedDevice = null;
                PlatformDisconnect(device);
                connectTCS?.TrySetCanceled();
                OnDeviceDisconnected(device);
            }
        }

        private void PlatformInit()
        {
        }

        private Task<Player> PlatformConnect(Device device)
        {
            // A connect that is still waiting is cancelled before it is replaced, so its awaiter
            // does not hang.
            connectTCS?.TrySetCanceled();
            connectTCS = new TaskCompletionSource<Player>();
            device.ConnectableDevice.AddListener(this);
            device.ConnectableDevice.Connect();
            return connectTCS.Task;
        }

        private void PlatformDisconnect(Device device)
        {
            device.ConnectableDevice.RemoveListener(this);
            device.ConnectableDevice.Disconnect();
        }

        #region Connect SDK callback
        void IConnectableDeviceListener.OnCapabilityUpdated(ConnectableDevice device, IList<string> added, IList<string> removed)
        {
        }

        void IConnectableDeviceListener.OnConnectionFailed(ConnectableDevice device, ServiceCommandError error)
        {
            if (connectedDevice?.DeviceId == device.Id)
            {
                // The device is cleared before the task is faulted, so code that resumes on the
                // failure already sees IsConnected as false.
                connectedDevice = null;
                device.RemoveListener(this);
                connectTCS?.TrySetException(Error.DLNAException.FromServiceCommandError(error));
            }
        }

        void IConnectableDeviceListener.OnDeviceDisconnected(ConnectableDevice device)
        {
            if (connectedDevice?.DeviceId == device.Id)
            {
                Disconnect(connectedDevice);
            }
        }

        void IConnectableDeviceListener.OnDeviceReady(ConnectableDevice device)
        {
            if (connectedDevice?.DeviceId == device.Id)
            {
                var player = new Player(device);
                connectTCS?.TrySetResult(player);
            }
        }

        void IConnectableDeviceListener.OnPairingRequired(ConnectableDevice device, DeviceService service, DeviceService.PairingType pairingType)
        {
        }
        #endregion
    }
}
