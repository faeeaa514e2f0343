using System.Collections.Generic;
using Com.Connectsdk.Device;
using Com.Connectsdk.Discovery;
using VeldaVo;
using VeldaVo.Discovery;
using VeldaVo.Error;
using Xunit;

namespace SyviRen.Tests.Dlna
{
    public class DiscoveryServiceTests
    {
        private sealed class DeviceList : IDiscoveryDelegate
        {
            public readonly List<Device> Devices = new List<Device>();

            public void OnDeviceAdded(DiscoveryService service, Device device) => Devices.Add(device);

            public void OnDeviceRemoved(DiscoveryService service, Device device) => Devices.Remove(device);

            public void OnDeviceUpdated(DiscoveryService service, Device device) { }

            public void OnDiscoveryFailed(DiscoveryService service, DLNAError error) { }
        }

        private static (DiscoveryService, DeviceList) StartDiscovery()
        {
            DiscoveryService.InitDiscovery(null);
            var service = new DiscoveryService();
            var list = new DeviceList();
            service.AddDiscoveryListener(list);
            service.Start();
            return (service, list);
        }

        [Fact]
        public void ADiscoveredDeviceShowsInTheListAndGoesWhenRemoved()
        {
            var (service, list) = StartDiscovery();
            using (service)
            {
                var tv = new ConnectableDevice("uuid:1", "Living room singcast");
                DiscoveryManager.Instance.AddDevice(tv);

                var device = Assert.Single(list.Devices);
                Assert.Equal("uuid:1", device.DeviceId);
                Assert.Equal("Living room singcast", device.Name);

                DiscoveryManager.Instance.RemoveDevice(new ConnectableDevice("uuid:1", "Living room singcast"));
                Assert.Empty(list.Devices);
            }
        }

        [Fact]
        public void AnUpdatedDeviceKeepsItsWrapperAndShowsTheNewName()
        {
            var (service, list) = StartDiscovery();
            using (service)
            {
                DiscoveryManager.Instance.AddDevice(new ConnectableDevice("uuid:2", "Old name"));
                DiscoveryManager.Instance.AddDevice(new ConnectableDevice("uuid:2", "New name"));

                var device = Assert.Single(list.Devices);
                Assert.Equal("New name", device.Name);
            }
        }
    }
}
