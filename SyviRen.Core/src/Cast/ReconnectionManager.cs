/*
 * Stores the id of the last connected DLNA device in user preferences and runs a timed attempt to
 * reconnect to it. Start arms a 60-second timeout, marks a reconnection as in progress and raises
 * onDiscoveryChanged(true) so the owner can run discovery. UpdateReconnection compares each
 * discovered device with the saved id. A match stops the attempt and raises onDeviceFound, while
 * the timeout instead clears the saved id.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.Cast {
    public class ReconnectionManager : IDisposable {
        private const string LAST_DEVICE_KEY = "LastDLNADevice";
        /// <summary>
        /// If no match arrives within this many milliseconds, the attempt ends and the saved id is
        /// dropped.
        /// </summary>
        private const int RECONNECTION_TIMEOUT_MS = 60000;

        private readonly IUserPreference userPreference;
        private readonly InstanceHolder instanceHolder = new InstanceHolder();

        private bool tryingToReconnect;
        private bool isDiscoveryNeeded;
        private CancellationTokenSource reconnectCancelationTokenSource;

        public string LastConnectedDeviceId { get; private set; }

        /// <summary>
        /// Both callbacks default to empty lambdas, so they can be invoked without null checks.
        /// Dispose resets them the same way.
        /// </summary>
        public Action<bool> onDiscoveryChanged = (a) => { };
        public Action<CastDeviceItem> onDeviceFound = (a) => { };

        public ReconnectionManager(IUserPreference userPreference) {
            this.userPreference = instanceHolder.Hold(userPreference);

            // Loaded once here. Later changes go through SaveLastDLNAConnected, which keeps memory
            // and preferences in step.
            LastConnectedDeviceId = userPreference.GetString(LAST_DEVICE_KEY, null);
        }

        public void ResetReconnection() {
            StopReconnection();

            SaveLastDLNAConnected(null);
        }

        public bool IsDiscoveryNeeded {
            get => isDiscoveryNeeded;
            set {
                if(isDiscoveryNeeded != value) {
                    isDiscoveryNeeded = value;
                    onDiscoveryChanged(value);
                }
            }
        }

        public void SaveLastDLNAConnected(string id) {
            // Writes only when the id changes. Passing null stores null and clears the saved
            // device.
            if(id != LastConnectedDeviceId) {
                LastConnectedDeviceId = id;
                IUserPreferenceEditor editor = userPreference.Edit();
                editor.SetString(LAST_DEVICE_KEY, id);
                editor.ApplyChanges();
            }
        }

        public void Start() {
            if(!string.IsNullOrEmpty(LastConnectedDeviceId)) {
                StartDiscoveryTimeout();
                tryingToReconnect = true;
                IsDiscoveryNeeded = true;
            }
        }

        public void Dispose() {
            StopReconnection();
            onDiscoveryChanged = (a) => { };
            onDeviceFound = (a) => { };

            instanceHolder.Dispose();
        }

        private async void StartDiscoveryTimeout() {
            // Cancels any earlier timer, so only the latest one can fire.
            reconnectCancelationTokenSource?.Cancel();
            var source = new CancellationTokenSource();
            reconnectCancelationTokenSource = source;

            try {
                await Task.Delay(RECONNECTION_TIMEOUT_MS, source.Token);
                ResetReconnection();
            } catch(Exception) { }
        }

        private void StopReconnection() {
            if(tryingToReconnect) {
                tryingToReconnect = false;
                IsDiscoveryNeeded = false;
            }

            reconnectCancelationTokenSource?.Cancel();
            reconnectCancelationTokenSource = null;
        }

        public void UpdateReconnection(CastDeviceItem device) {
            // Ignored unless an attempt is running. The id check keeps other devices from ending
            // the attempt.
            if(tryingToReconnect && LastConnectedDeviceId == device.Id) {
                StopReconnection();
                onDeviceFound(device);
            }
        }
    }
}
