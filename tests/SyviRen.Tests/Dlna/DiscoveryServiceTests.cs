/*
 * Checks the DLNA discovery wrapper against the connect SDK's discovery manager. Devices added to
 * or removed from DiscoveryManager.Instance must reach an IDiscoveryDelegate, and a repeated
 * device ID must update one entry rather than add a second. A player connected through
 * ConnectionManager must turn the device's reported play states into PlayerState events.
 * StartDiscovery initialises discovery, registers a DeviceList and starts the service; each test
 * disposes the service when done. ReportingMediaControl stands in for a device's media control and
 * answers with a scripted sequence of states.
 */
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
        /// <summary>
        /// Records adds and removes in a plain list and ignores updates and failures, so a renamed
        /// device must keep its one entry for the update test to pass.
        /// </summary>
        private sealed class DeviceList : IDiscoveryDelegate
        {
            public readonly List<Device> Devices = new List<Device>();

            public void OnDeviceAdded(DiscoveryService service, Device device) => Devices.Add(device);

            public void OnDeviceRemoved(DiscoveryService service, Device device) => Devices.Remove(device);

            public void OnDeviceUpdated(DiscoveryService service, Device device) { }

            public void OnDiscoveryFailed(DiscoveryService service, DLNAError error) { }
        }

        /// <summary>A device's media control that reports the given play states in turn, then the last one on.</summary>
        private sealed class ReportingMediaControl : DeviceService, IMediaControl
        {
            private readonly Queue<MediaControlPlayStateStatus> states;
            public ReportingMediaControl(params MediaControlPlayStateStatus[] states) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) => this.states = new Queue<MediaControlPlayStateStatus>(states);
            public IMediaControl MediaControl => this;
            public CapabilityMethodsCapabilityPriorityLevel MediaControlCapabilityLevel => null;
            /// <summary>
            /// Answers synchronously, dequeuing while more than one state remains and then
            /// repeating the last. For example, (Buffering, Playing) answers Buffering once and
            /// then Playing on every later call. An empty script makes Peek throw
            /// InvalidOperationException.
            /// </summary>
            public void GetPlayState(IMediaControlPlayStateListener listener) => listener.OnSuccess(states.Count > 1 ? states.Dequeue() : states.Peek());
            public void GetMediaData(IMediaControlMediaDataListener listener) { }
            public void FastForward(IResponseListener listener) { }
            public void Next(IResponseListener listener) { }
            public void Pause(IResponseListener listener) { }
            public void Play(IResponseListener listener) { }
            public void Previous(IResponseListener listener) { }
            public void Rewind(IResponseListener listener) { }
            public void Seek(long position, IResponseListener listener) { }
            public void Stop(IResponseListener listener) { }
            /// <summary>
            /// Returns no subscription, so states are reported only when GetPlayState is called.
            /// </summary>
            public IServiceSubscription SubscribePlayState(IMediaControlPlayStateListener listener) => null;
        }

        private static (DiscoveryService, DeviceList) StartDiscovery()
        {
            // The listener is added before Start, so devices added after this method returns reach
            // the DeviceList.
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

                // Removal is requested with a new ConnectableDevice carrying the same ID, and the
                // test expects the entry to go anyway, so removal must match by device ID rather
                // than by instance.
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
                // Both adds carry the same ID, so the test expects one entry whose name comes from
                // the later add.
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
                DiscoveryManager.Instance.AddDevice(new ConnectableDevice("uuid:3", "Kitchen", new ReportingMediaControl(MediaControlPlayStateStatus.Paused)));
                var player = await new ConnectionManager().Connect(Assert.Single(list.Devices));
                var state = new TaskCompletionSource<PlayerState>();
                player.OnPlayerStateChanged += s => state.TrySetResult(s);

                // WhenAny against a five-second delay turns a missing state event into a failed
                // assertion instead of a hung test. TrySetResult ignores later state events after
                // the first.
                Assert.Same(state.Task, await Task.WhenAny(state.Task, Task.Delay(5000)));
                Assert.Equal(PlayerState.Paused, await state.Task);
                Assert.False(player.IsPlaying);
                player.Close(false);
            }
        }

        [Fact]
        public async Task ThePlayerFollowsADeviceFromBufferingToPlaying()
        {
            var (service, list) = StartDiscovery();
            using (service)
            {
                DiscoveryManager.Instance.AddDevice(new ConnectableDevice("uuid:4", "Hall",
                    new ReportingMediaControl(MediaControlPlayStateStatus.Buffering, MediaControlPlayStateStatus.Playing)));
                var player = await new ConnectionManager().Connect(Assert.Single(list.Devices));
                var playing = new TaskCompletionSource<bool>();
                // Only Playing completes the task; the Buffering state reported first is passed
                // over.
                player.OnPlayerStateChanged += s => { if (s == PlayerState.Playing) playing.TrySetResult(true); };

                // The assertion fails if Playing does not arrive within five seconds.
                Assert.Same(playing.Task, await Task.WhenAny(playing.Task, Task.Delay(5000)));
                player.Close(false);
            }
        }
    }
}
