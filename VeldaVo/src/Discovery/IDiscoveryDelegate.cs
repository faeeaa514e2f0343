/*
 * Callbacks that DiscoveryService raises on each listener, passing itself and the Device or error
 * involved.
 */
using VeldaVo.Error;

namespace VeldaVo.Discovery
{
    public interface IDiscoveryDelegate
    {
        void OnDeviceAdded(DiscoveryService service, Device device);

        void OnDeviceRemoved(DiscoveryService service, Device device);

        void OnDeviceUpdated(DiscoveryService service, Device device);

        void OnDiscoveryFailed(DiscoveryService service, DLNAError error);
    }
}
