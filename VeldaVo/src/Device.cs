/*
 * Wraps a Connect SDK device and exposes its id and friendly name, read live from whichever
 * ConnectableDevice is currently stored.
 */
using Com.Connectsdk.Device;

namespace VeldaVo
{
    public class Device
    {
        internal Device(ConnectableDevice device)
        {
            ConnectableDevice = device;
        }

        public string DeviceId => PlatformId;

        public string Name => PlatformName;

        internal ConnectableDevice ConnectableDevice { get; set; }

        string PlatformId => ConnectableDevice.Id;
        string PlatformName => ConnectableDevice.FriendlyName;
    }
}
