using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Runtime;
using Com.Connectsdk.Device;
using Com.Connectsdk.Discovery;
using Com.Connectsdk.Service;
using Com.Connectsdk.Service.Capability;
using Com.Connectsdk.Service.Capability.Listeners;
using Com.Connectsdk.Service.Command;
using VeldaVo;
using VeldaVo.Control;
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

        /// <summary>A device's media control that reports its media as paused.</summary>
        private sealed class PausedMediaControl : DeviceService, IMediaControl
        {
            public PausedMediaControl() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
            public IMediaControl MediaControl => this;
            public CapabilityMethodsCapabilityPriorityLevel MediaControlCapabilityLevel => null;
            public void GetPlayState(IMediaControlPlayStateListener listener) => listener.OnSuccess(MediaControlPlayStateStatus.Paused);
            public void GetMediaData(IMediaControlMediaDataListener listener) { }
            public void FastForward(IResponseListener listener) { }
            public void Next(IResponseListener listener) { }
            public void Pause(IResponseListener listener) { }
            public void Play(IResponseListener listener) { }
            public void Previous(IResponseListener listener) { }
            public void Rewind(IResponseListener listener) { }
            public void Seek(long position, IResponseListener listener) { }
            public void Stop(IResponseListener listener) { }
            public IServiceSubscription SubscribePlayState(IMediaControlPlayStateListener listener) => null;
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

        [Fact]
        public async Task APlayStateTheConnectedDeviceReportsBecomesThePlayerState()
        {
            var (service, list) = StartDiscovery();
            using (service)
            {
                DiscoveryManager.Instance.AddDevice(new ConnectableDevice("uuid:3", "Kitchen", new PausedMediaControl()));
                var player = await new ConnectionManager().Connect(Assert.Single(list.Devices));
                var state = new TaskCompletionSource<PlayerState>();
                player.OnPlayerStateChanged += s => state.TrySetResult(s);

                Assert.Same(state.Task, await Task.WhenAny(state.Task, Task.Delay(5000)));
                Assert.Equal(PlayerState.Paused, await state.Task);
                Assert.False(player.IsPlaying);
                player.Close(false);
            }
        }
    }
}
