// Stand-in for NetworkListMgr.dll, the managed wrapper over Windows' Network List Manager (COM):
// the connection state of a network adapter, answered from this machine's interfaces.
using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace NetworkListMgr
{
    public enum ConnectionState
    {
        DISCONNECTED,
        CONNECTING,
        CONNECTED
    }

    public class NetworkListMgr
    {
        /// <summary>
        /// The state of the adapter whose id is adapterId (a GUID, with or without braces);
        /// an unknown adapter is disconnected.
        /// </summary>
        public ConnectionState getNetworkConnectionState(string adapterId)
        {
            string id = adapterId.Trim('{', '}');
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => string.Equals(n.Id.Trim('{', '}'), id, StringComparison.OrdinalIgnoreCase));
            if (nic == null)
                return ConnectionState.DISCONNECTED;
            switch (nic.OperationalStatus)
            {
                case OperationalStatus.Up: return ConnectionState.CONNECTED;
                case OperationalStatus.Dormant: return ConnectionState.CONNECTING;
                default: return ConnectionState.DISCONNECTED;
            }
        }
    }
}
