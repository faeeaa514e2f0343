/*
 * Merges Chromecast devices and DLNA devices filtered by name into one list, tracks the selected
 * device and the cast state, and connects or disconnects through the backend that matches each
 * device's playback type. Chromecast events and DLNA discovery callbacks both lead to
 * AddOrUpdateDevice and RemoveDevice. These edit the shared devices list under its lock and
 * publish an immutable snapshot through Devices. Each add or update goes to the
 * ReconnectionManager first, which can call back into ReconnectToDevice when the saved DLNA device
 * reappears, and can request DLNA discovery through EnableDiscoveryForReconnection. Dispose
 * removes the handlers the constructor wires up.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Cyrodor.Chromecast.Context;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Utils;
using VeldaVo;
using VeldaVo.Control;
using VeldaVo.Error;
using VeldaVo.Discovery;

namespace SyviRen.Core.Cast {
    public class CastDeviceManager : NotifyProperty, ICastDeviceManager, IDiscoveryDelegate {
        private readonly IChromecastManager chromecastManager;
        private readonly VeldaVo.ConnectionManager dlnaConnectionManager;
        private readonly DiscoveryService dlnaDiscoveryService;
        private readonly IDLNAPlayerManager dlnaPlayerManager;
        private readonly ReconnectionManager reconnectionManager;

        /// <summary>
        /// Master list that can change. Every read and write happens under lock(devices), and each
        /// change is republished as a new snapshot through Devices.
        /// </summary>
        private readonly IList<CastDeviceItem> devices = new List<CastDeviceItem>();
        private readonly InstanceHolder instanceHolder = new InstanceHolder();

        /// <summary>
        /// NoDevicesAvailable until a device is found, then DevicesAvailable. Connect sets
        /// DevicesAvailable first and only moves to SessionEstablished on success.
        /// </summary>
        private CastState currentCastState = CastState.NoDevicesAvailable;
        /// <summary>
        /// Snapshot handed to observers. It is replaced, never mutated, so readers outside the lock
        /// see a stable list.
        /// </summary>
        private IImmutableList<CastDeviceItem> immutableDevices = ImmutableList<CastDeviceItem>.Empty;
        /// <summary>
        /// Playback type of the device last chosen through Connect(string); it starts as DLNA.
        /// </summary>
        private PlaybackType lastPlaybackType = PlaybackType.DLNA;
        /// <summary>
        /// Holds the id when a Chromecast device is chosen while a DLNA selection is active.
        /// OnCastingEnded connects to it later.
        /// </summary>
        private string deviceIdWaitingForEnded;
        private CastDeviceItem selectedDevice;

        public CastDeviceManager(IChromecastManager chromecastManager, IDLNAPlayerManager dlnaPlayerManager, ReconnectionManager reconnectionManager) {
            this.chromecastManager = instanceHolder.Hold(chromecastManager);
            this.dlnaPlayerManager = instanceHolder.Hold(dlnaPlayerManager);
            this.reconnectionManager = instanceHolder.Hold(reconnectionManager);

            this.chromecastManager.OnDeviceAdded += AddOrUpdateDevice;
            this.chromecastManager.OnDeviceRemoved += RemoveDevice;
            this.chromecastManager.OnDeviceUpdated += AddOrUpdateDevice;
            this.chromecastManager.OnSessionStartedFailed += OnCastingFailed;
            this.chromecastManager.OnSessionEnded += OnCastingEnded;
            this.chromecastManager.OnSessionStarted += OnCastingStarted;

            dlnaDiscoveryService = instanceHolder.Hold(new DiscoveryService());
            dlnaDiscoveryService.AddDiscoveryListener(this);

            dlnaConnectionManager = instanceHolder.Hold(new VeldaVo.ConnectionManager());
            dlnaConnectionManager.OnDeviceDisconnected += OnDLNADeviceDisconnected;

            reconnectionManager.onDeviceFound += ReconnectToDevice;
            reconnectionManager.onDiscoveryChanged += EnableDiscoveryForReconnection;

            // Seeds the list with the Chromecast devices already known. DLNA devices arrive later
            // through the discovery callbacks.
            InitDeviceList();
        }

        public CastState CastState {
            get => currentCastState;
            // Unlike Devices, this setter notifies on every assignment, even when the value is
            // unchanged.
            set {
                currentCastState = value;
                NotifyPropertyChanged(nameof(CastState));
            }
        }

        public IImmutableList<CastDeviceItem> Devices {
            get => immutableDevices;
            private set {
                // Skips the notification when the incoming list equals the current one. Callers
                // always build the new list under the devices lock.
                if(!immutableDevices.Equals(value)) {
                    immutableDevices = value;
                    NotifyPropertyChanged(nameof(Devices));
                }
            }
        }

        /// <summary>
        /// True only for discovery started through StartDiscovery. DLNA discovery started for
        /// reconnection does not set it, and EnableDiscoveryForReconnection leaves the services
        /// alone while it is true.
        /// </summary>
        public bool IsDiscovering { get; private set; }

        public CastDeviceItem SelectedDevice {
            get => selectedDevice;
            private set {
                selectedDevice = value;
                NotifyPropertyChanged(nameof(SelectedDevice));
            }
        }

        /// <summary>
        /// Entry point for a user choice. Switching from an active DLNA selection to a Chromecast
        /// device is put off: the id is stored and the method returns without connecting. Otherwise
        /// any pending reconnection and the saved id are cleared first. Only a successful DLNA
        /// connect then writes a new saved id, so a Chromecast connect leaves it empty.
        /// </summary>
        public async void Connect(string id) {
            CastDeviceItem device;
            lock(devices) {
                device = GetDeviceFromId(id);
            }

            if(SelectedDevice != null && lastPlaybackType == PlaybackType.DLNA && device.PlaybackType == PlaybackType.Chromecast) {
                deviceIdWaitingForEnded = id;
                return;
            }

            lastPlaybackType = device.PlaybackType;
            deviceIdWaitingForEnded = null;

            reconnectionManager.ResetReconnection();
            bool success = await Connect(device);

            if(success && device.PlaybackType == PlaybackType.DLNA) {
                reconnectionManager.SaveLastDLNAConnected(device.Id);
            }
        }

        /// <summary>
        /// Clearing the saved id here stops RestoreLastDLNAConnection from reconnecting after an
        /// explicit disconnect.
        /// </summary>
        public void Disconnect() {
            reconnectionManager.ResetReconnection();
            DisconnectSelectedDevice();
        }

        /// <summary>
        /// Linear search by Id under the lock. Returns null for a null or unknown id.
        /// </summary>
        public CastDeviceItem GetDeviceFromId(string id) {
            if(id != null) {
                lock(devices) {
                    for(int i = 0; i < devices.Count; ++i) {
                        var current = devices[i];
                        if(id.Equals(current.Id)) {
                            return current;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same search, but returns the position, or -1. AddOrUpdateDevice and RemoveDevice call it
        /// while already holding the lock, which works because Monitor locks are re-entrant.
        /// </summary>
        public int GetDeviceIndex(string id) {
            if(id != null) {
                lock(devices) {
                    for(int i = 0; i < devices.Count; ++i) {
                        if(id.Equals(devices[i].Id)) {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// If the saved DLNA device is already in the list, it is connected at once. Otherwise
        /// ReconnectionManager.Start begins a timed wait for it to be discovered. With no saved id,
        /// nothing happens.
        /// </summary>
        public void RestoreLastDLNAConnection() {
            string lastDevice = reconnectionManager.LastConnectedDeviceId;
            if(!string.IsNullOrEmpty(lastDevice)) {
                CastDeviceItem castDeviceItem = GetDeviceFromId(lastDevice);
                if(castDeviceItem != null) {
                    ReconnectToDevice(castDeviceItem);
                } else {
                    reconnectionManager.Start();
                }
            }
        }

        /// <summary>
        /// Starts Chromecast and DLNA discovery together. Repeated calls do nothing until
        /// StopDiscovery runs.
        /// </summary>
        public void StartDiscovery() {
            if(!IsDiscovering) {
                IsDiscovering = true;
                chromecastManager.StartDiscovery();
                dlnaDiscoveryService.Start();
            }
        }

        public void StopDiscovery() {
            if(IsDiscovering) {
                IsDiscovering = false;
                chromecastManager.StopDiscovery();
                dlnaDiscoveryService.Stop();
            }
        }

        /// <summary>
        /// Empties the list and detaches every handler wired in the constructor before the held
        /// instances are disposed, so later callbacks from those sources no longer reach this
        /// object.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                lock(devices) {
                    devices.Clear();
                }

                chromecastManager.OnDeviceAdded -= AddOrUpdateDevice;
                chromecastManager.OnDeviceRemoved -= RemoveDevice;
                chromecastManager.OnDeviceUpdated -= AddOrUpdateDevice;
                chromecastManager.OnSessionStartedFailed -= OnCastingFailed;
                chromecastManager.OnSessionEnded -= OnCastingEnded;
                chromecastManager.OnSessionStarted -= OnCastingStarted;

                dlnaDiscoveryService.RemoveDiscoveryListener(this);

                dlnaConnectionManager.OnDeviceDisconnected -= OnDLNADeviceDisconnected;

                reconnectionManager.onDeviceFound -= ReconnectToDevice;
                reconnectionManager.onDiscoveryChanged -= EnableDiscoveryForReconnection;

                dlnaPlayerManager.CurrentPlayer = null;
                deviceIdWaitingForEnded = null;

                instanceHolder.Dispose();
            }
            base.Dispose(disposing);
        }

        private void AddOrUpdateDevice(CastDeviceItem device) {
            // The reconnection manager sees the device before it is stored, so a reconnect to the
            // saved DLNA id can start before the new snapshot is published.
            reconnectionManager.UpdateReconnection(device);

            lock(devices) {
                int index = GetDeviceIndex(device.Id);
                // Example: with the list [A, B], an update for B replaces index 1 in place, while
                // a new device C is appended at index 2. Devices keep the order in which they
                // first appeared.
                if(index >= 0) {
                    devices[index] = device;
                } else {
                    devices.Add(device);
                }
                // Only the first device moves the state out of NoDevicesAvailable. Later devices
                // leave DevicesAvailable or SessionEstablished untouched.
                if(CastState == CastState.NoDevicesAvailable) {
                    CastState = CastState.DevicesAvailable;
                }

                Devices = devices.ToImmutableList();
            }
        }

        /// <summary>
        /// Shared by user connects and reconnects, and returns whether the connection request
        /// succeeded. For Chromecast, true only means the request was sent: SessionEstablished
        /// arrives later through OnCastingStarted, and a failure arrives through OnCastingFailed.
        /// </summary>
        private async Task<bool> Connect(CastDeviceItem device) {
            CastState = CastState.DevicesAvailable;
            SelectedDevice = device;

            // A null device matches no case, so it falls through to NoDevicesAvailable and returns
            // false.
            switch(device?.PlaybackType) {
                case PlaybackType.Chromecast:
                    chromecastManager.Connect(device.Id);
                    return true;
                case PlaybackType.DLNA: {
                        try {
                            // SelectedDevice was just set to device, so this connects
                            // device.Device.
                            VeldaVo.Control.Player resultPlayer = await dlnaConnectionManager.Connect(SelectedDevice?.Device);
                            dlnaPlayerManager.CurrentPlayer = resultPlayer;

                            CastState = CastState.SessionEstablished;
                            return true;
                        } catch(Exception e) {
                            System.Console.WriteLine($"Error connecting: {e.Message}");
                            CastState = CastState.NoDevicesAvailable;

                            // Another Connect may have replaced the selection during the await, so
                            // the selection is cleared only if it still points at this device.
                            if(SelectedDevice == device) {
                                SelectedDevice = null;
                            }
                        }
                        return false;
                    }
            }
            CastState = CastState.NoDevicesAvailable;
            return false;
        }

        /// <summary>
        /// Wraps a discovered DLNA device. Its Id comes from DeviceId, which is the value
        /// RemoveDevice and the reconnection check match on.
        /// </summary>
        private CastDeviceItem ConvertToCastDeviceItem(Device device) {
            return new CastDeviceItem {
                Id = device.DeviceId,
                Name = device.Name,
                PlaybackType = PlaybackType.DLNA,
                Device = device
            };
        }

        /// <summary>
        /// Tears down the backend of the current selection. With no selection neither branch runs,
        /// but SelectedDevice is still set to null.
        /// </summary>
        private void DisconnectSelectedDevice() {
            switch(SelectedDevice?.PlaybackType) {
                case PlaybackType.Chromecast:
                    chromecastManager.Disconnect();
                    break;
                case PlaybackType.DLNA:
                    dlnaPlayerManager.CurrentPlayer = null;
                    dlnaConnectionManager.Disconnect(SelectedDevice?.Device);
                    break;
            }
            SelectedDevice = null;
        }

        /// <summary>
        /// Reacts to changes in ReconnectionManager.IsDiscoveryNeeded. It toggles only DLNA
        /// discovery, and only while no user discovery is running, so a reconnect neither starts a
        /// second run nor stops discovery the user asked for.
        /// </summary>
        private void EnableDiscoveryForReconnection(bool needDiscovery) {
            if(!IsDiscovering) {
                if(needDiscovery) {
                    dlnaDiscoveryService.Start();
                } else {
                    dlnaDiscoveryService.Stop();
                }
            }
        }

        private void InitDeviceList() {
            lock(devices) {
                foreach(CastDeviceItem device in chromecastManager.GetChromecastDevices()) {
                    devices.Add(device);
                }
                Devices = devices.ToImmutableList();
            }
        }

        /// <summary>
        /// Resumes the switch that Connect(string) put off. That call clears
        /// deviceIdWaitingForEnded once it goes ahead.
        /// </summary>
        private void OnCastingEnded() {
            SelectedDevice = null;
            CastState = CastState.NoDevicesAvailable;

            if(deviceIdWaitingForEnded != null) {
                Connect(deviceIdWaitingForEnded);
            }
        }

        private void OnCastingFailed() {
            SelectedDevice = null;
            CastState = CastState.NoDevicesAvailable;
        }

        private void OnCastingStarted() {
            CastState = CastState.SessionEstablished;
        }

        /// <summary>
        /// Only DLNA devices whose names pass ShouldUseDLNADevice reach the shared list.
        /// </summary>
        void IDiscoveryDelegate.OnDeviceAdded(DiscoveryService service, Device device) {
            if(ShouldUseDLNADevice(device)) {
                AddOrUpdateDevice(ConvertToCastDeviceItem(device));
            }
        }

        /// <summary>
        /// A new item is built only to carry the Id, because RemoveDevice matches on Id alone.
        /// </summary>
        void IDiscoveryDelegate.OnDeviceRemoved(DiscoveryService service, Device device) {
            if(ShouldUseDLNADevice(device)) {
                RemoveDevice(ConvertToCastDeviceItem(device));
            }
        }

        void IDiscoveryDelegate.OnDeviceUpdated(DiscoveryService service, Device device) {
            if(ShouldUseDLNADevice(device)) {
                AddOrUpdateDevice(ConvertToCastDeviceItem(device));
            }
        }

        void IDiscoveryDelegate.OnDiscoveryFailed(DiscoveryService service, DLNAError error) {
        }

        /// <summary>
        /// Raised by the DLNA connection manager. It clears the selection, the player and the state
        /// together.
        /// </summary>
        private void OnDLNADeviceDisconnected(Device device) {
            SelectedDevice = null;
            dlnaPlayerManager.CurrentPlayer = null;
            CastState = CastState.NoDevicesAvailable;
        }

        /// <summary>
        /// Target of ReconnectionManager.onDeviceFound. On failure the saved id is cleared, so no
        /// further automatic attempts aim at it.
        /// </summary>
        private async void ReconnectToDevice(CastDeviceItem device) {
            bool success = await Connect(device);
            if(!success) {
                reconnectionManager.ResetReconnection();
            }
        }

        /// <summary>
        /// An unknown id leaves the list unchanged, but a new snapshot is still assigned to
        /// Devices.
        /// </summary>
        private void RemoveDevice(CastDeviceItem device) {
            lock(devices) {
                int index = GetDeviceIndex(device.Id);
                if(index >= 0) {
                    devices.RemoveAt(index);
                }

                Devices = devices.ToImmutableList();
            }
        }

        /// <summary>
        /// Accepts a DLNA device when its name contains either of two fixed substrings, ignoring
        /// case. Discovery events for any other device are dropped.
        /// </summary>
        private bool ShouldUseDLNADevice(Device device) {
            string deviceName = device.Name;

            return deviceName.IndexOf("singcast", StringComparison.OrdinalIgnoreCase) >= 0
                || deviceName.IndexOf("mirafone-dlna", StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
