/*
 * Reports the current network connection type and whether a connection exists, raises an event
 * when connectivity changes, and can re-check when the app becomes active.
 */
using System;

namespace Cyrodor.UI.Core.API.Service
{
    public enum NetworkConnectionType
    {
        Wifi,
        Cellular,
        Other
    }

    public interface IConnectivityService
    {
        NetworkConnectionType CurrentConnectionType { get; }

        bool IsConnected { get; }

        void RefreshOnActive();

        event EventHandler<ConnectivityEventArgs> OnConnectivityChanged;
    }
}
