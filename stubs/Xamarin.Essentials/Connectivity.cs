// Stand-in for Xamarin.Essentials (Connectivity): the served package's portable build throws for it, so the network state is read from the machine this runs on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess { Unknown = 0, None = 1, Local = 2, ConstrainedInternet = 3, Internet = 4 }

    public enum ConnectionProfile { Unknown = 0, Bluetooth = 1, Cellular = 2, Ethernet = 3, WiFi = 4 }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access, IEnumerable<ConnectionProfile> connectionProfiles)
        {
            NetworkAccess = access;
            ConnectionProfiles = connectionProfiles;
        }

        public NetworkAccess NetworkAccess { get; }
        public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }

    public static class Connectivity
    {
        static EventHandler<ConnectivityChangedEventArgs> changed;

        /// <summary>Internet when an interface other than loopback is up; the backend stand-in runs on this machine.</summary>
        public static NetworkAccess NetworkAccess =>
            UpInterfaces().Any(i => i.NetworkInterfaceType != NetworkInterfaceType.Loopback) ? NetworkAccess.Internet : NetworkAccess.Local;

        public static IEnumerable<ConnectionProfile> ConnectionProfiles =>
            UpInterfaces().Select(Profile).Where(p => p != ConnectionProfile.Unknown).Distinct().ToList();

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add
            {
                // This follows only the machine's availability changes, so a switch between
                // interfaces that keeps the network available raises nothing, unlike
                // Xamarin.Essentials, which also reports changed profiles.
                if (changed == null) NetworkChange.NetworkAvailabilityChanged += OnAvailabilityChanged;
                changed += value;
            }
            remove
            {
                changed -= value;
                if (changed == null) NetworkChange.NetworkAvailabilityChanged -= OnAvailabilityChanged;
            }
        }

        static void OnAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e) =>
            changed?.Invoke(null, new ConnectivityChangedEventArgs(NetworkAccess, ConnectionProfiles));

        static IEnumerable<NetworkInterface> UpInterfaces()
        {
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces().Where(i => i.OperationalStatus == OperationalStatus.Up).ToList();
            }
            catch (NetworkInformationException)
            {
                return Enumerable.Empty<NetworkInterface>();
            }
        }

        static ConnectionProfile Profile(NetworkInterface networkInterface)
        {
            switch (networkInterface.NetworkInterfaceType)
            {
                case NetworkInterfaceType.Wireless80211: return ConnectionProfile.WiFi;
                case NetworkInterfaceType.Ethernet:
                case NetworkInterfaceType.GigabitEthernet:
                case NetworkInterfaceType.FastEthernetT:
                case NetworkInterfaceType.FastEthernetFx: return ConnectionProfile.Ethernet;
                case NetworkInterfaceType.Ppp:
                case NetworkInterfaceType.Wwanpp:
                case NetworkInterfaceType.Wwanpp2: return ConnectionProfile.Cellular;
                default: return ConnectionProfile.Unknown;
            }
        }
    }
}
