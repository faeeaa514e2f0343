/*
 * Carries one connectivity snapshot: the connection type and whether internet access is available.
 */
using System;

namespace Cyrodor.UI.Core.API.Service
{
    public class ConnectivityEventArgs : EventArgs
    {
        public NetworkConnectionType CurrentConnectionType { get; set; }

        public bool IsConnected { get; set; }
    }
}
