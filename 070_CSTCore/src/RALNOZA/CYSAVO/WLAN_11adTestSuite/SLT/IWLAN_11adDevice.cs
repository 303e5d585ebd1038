/*
 * Declares the contract shared by 11ad test equipment: connection handling, status and identity
 * queries, ping, and iperf traffic runs, with no implementation of its own; IWLAN_11adSTA extends
 * it with station operations.
 */
using CSTCore.CommonEnums;
using CSTCore.CommonStructures;
using CSTCore.TestBedConfig;
using System.Collections.Generic;

using RALNOZA.CTE.WLAN_11adTestSuite;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT;

namespace RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT
{
    /// <summary>
    /// This interface lists the basic operations that are supported by any
    /// WLAN 11ad equipment used in the test configuration.
    /// </summary>
    public interface IWLAN_11adDevice
    {
        #region Interface
        void ConnectToDevice(string resourceID);
        List<string> GetDeviceIdList();
        void DisconnectDevice();
        bool IsConnected();
        string GetFirmwareVersion();
        /// <summary>
        /// Both temperatures come back through out parameters, so one call gives the MAC and radio
        /// readings together.
        /// </summary>
        void GetDeviceTemp(out double tempMAC, out double tempRadio);
        bool IsInterfaceUp();
        void GetMCSRate(out int txMCS, out int rxMCS);
        string GetMacAddress();
        PingResults Ping(string ipAddress, int numPackets, int byteCount);
        string GetIpAddress();
        void SetIperfConfiguration(IPerfConfig cfg);
        void KillAllIperfProcesses();
        /// <summary>
        /// The trailing buffer length defaults to 0 when a caller omits it, as it does for
        /// RunIperfClient.
        /// </summary>
        void BeginIperfServer(string ipAddress, WLANTrafficType wlanTrafficType, int intervalSec,
            int windowSizeForTcpK, int lengthOfBufferToReadOrWrite = 0);
        void EndIperfServer();
        void RunIperfClient(string ipAddress, WLANTrafficType traffic, int bwForUDP, int interval, int window, int duration,
            int lengthOfBufferToReadOrWrite = 0);
        /// <summary>
        /// Client and server results each report average, minimum and maximum throughput in Mbps
        /// through out parameters.
        /// </summary>
        void GetIperfClientResults(out double avgThroughputMbps, out double minThroughputMbps, out double maxThroughputMbps);
        void GetIperfServerResults(out double avgThroughputMbps, out double minThroughputMbps, out double maxThroughputMbps);
        #endregion
    }
}
