/*
 * Wraps Xamarin.Essentials connectivity in an app-level service. The constructor subscribes to the
 * platform's static ConnectivityChanged event. Each platform change or RefreshOnActive call builds
 * a fresh ConnectivityEventArgs from the current property values and raises OnConnectivityChanged
 * with it. Handlers are de-duplicated when added, and Dispose detaches from the platform event and
 * drops all subscribers.
 */
using System;
using System.Linq;
using Cyrodor.UI.Core.API.UIElement.Container;
using Xamarin.Essentials;

using XFConnectivity = Xamarin.Essentials.Connectivity;

namespace Cyrodor.UI.Core.API.Service
{
    public class ConnectivityService : IConnectivityService
    {
        /// <summary>
        /// Starts as an empty delegate so raising it never needs a null check; Dispose resets it to
        /// this same state.
        /// </summary>
        private EventHandler<ConnectivityEventArgs> onConnectivityChanged = delegate { };

        public NetworkConnectionType CurrentConnectionType
        {
            get
            {
                var connectionProfileList = XFConnectivity.ConnectionProfiles;
                // WiFi is checked before Cellular, so a device with both profiles reports Wifi;
                // with neither profile it reports Other.
                if (connectionProfileList.Contains(ConnectionProfile.WiFi))
                    return NetworkConnectionType.Wifi;
                if (connectionProfileList.Contains(ConnectionProfile.Cellular))
                    return NetworkConnectionType.Cellular;
                return NetworkConnectionType.Other;
            }
        }

        /// <summary>
        /// True only for full internet access; any other NetworkAccess value counts as not
        /// connected.
        /// </summary>
        public bool IsConnected => XFConnectivity.NetworkAccess == NetworkAccess.Internet;

        public ConnectivityService()
        {
            XFConnectivity.ConnectivityChanged += ConnectivityChanged;
        }

        /**
		 * Call this during an activities life cycle on active. This way the event ist basically
		 * forced and the whole api will be informed.
		 */
        public void RefreshOnActive()
        {
            var connectionService = new ConnectivityEventArgs
            {
                IsConnected = IsConnected,
                CurrentConnectionType = CurrentConnectionType
            };
            // The sender is null here, while platform-driven notifications forward the platform's
            // sender.
            onConnectivityChanged(null, connectionService);
        }

        /**
         * Event handlers
         */
        public event EventHandler<ConnectivityEventArgs> OnConnectivityChanged
        {
            add
            {
                // A handler already in the invocation list is ignored, so the same delegate is
                // called once per change.
                if (onConnectivityChanged.GetInvocationList().Contains(value))
                    return;

                onConnectivityChanged += value;
            }
            remove => onConnectivityChanged -= value;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            // Detaching matters because the platform event is static and would otherwise keep this
            // instance reachable.
            XFConnectivity.ConnectivityChanged -= ConnectivityChanged;
            onConnectivityChanged = delegate { };
        }

        private void ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            var connectionService = new ConnectivityEventArgs
            {
                IsConnected = IsConnected,
                CurrentConnectionType = CurrentConnectionType
            };

            onConnectivityChanged(sender, connectionService);
        }
    }
}
