/*
 * Stands in for an 11ad access point when the test bed has none, so test code written against the
 * AP and device interfaces can still run. Setup and status calls succeed with fixed answers:
 * IsConnected and IsInterfaceUp report true, and the device id list and firmware version come back
 * empty. Configure keeps the requested IP address so that GetIpAddress can return it later. The
 * methods that would need real measurements or traffic log a line and then throw
 * NotImplementedException: temperature, MCS rate, MAC address, ping, running the iperf client and
 * reading iperf results.
 */
using System;
using System.Collections.Generic;



using CSTCore.Logging;
using CSTCore.CommonEnums;
using CSTCore.CommonStructures;
using CSTCore.TestBedConfig;



using RALNOZA.CYSAVO.WLAN_11adTestSuite;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT.Devices;

namespace RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices
{
    /// <summary>
    /// AP class used when no 11ad access point device is present
    /// </summary>
    public class NoDevice_AP : IWLAN_11adAP, IWLAN_11adDevice
    {
        #region IDevice Members
        /// <summary>
        /// Set only by Configure and read back by GetIpAddress; it stays null until Configure has
        /// run.
        /// </summary>
        private string ipAddress11ad;
        public void ConnectToDevice(string resourceID)
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
        }

        public List<string> GetDeviceIdList()
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
            return new List<string>(); ;
        }

        /// <summary>
        /// Unlike the other members, disconnecting neither logs nor does anything.
        /// </summary>
        public void DisconnectDevice()
        {
        }

        public bool IsConnected()
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
            // Reports a live connection so connection checks before a test pass without hardware.
            return true;
        }

        public string GetFirmwareVersion()
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
            return "";
        }

        public void GetDeviceTemp(out double tempMAC, out double tempRadio)
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
            throw new NotImplementedException();
        }

        public void GetMCSRate(out int txMCS, out int rxMCS)
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
            throw new NotImplementedException();
        }
        public bool IsInterfaceUp()
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
            return true;
        }
        public string GetMacAddress()
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
            throw new NotImplementedException();
        }

        public PingResults Ping(string ipAddress, int numPackets, int byteCount)
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
            throw new NotImplementedException();
        }

        public string GetIpAddress()
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
            // Returns the address last passed to Configure, or null if Configure was never called.
            return ipAddress11ad;
        }

        public void SetIperfConfiguration(IPerfConfig cfg)
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
        }

        public void KillAllIperfProcesses()
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
        }

        /// <summary>
        /// Starting and ending the iperf server succeed silently, while running the client or
        /// reading results throws, so a throughput test stops at the client step.
        /// </summary>
        public void BeginIperfServer(string ipAddress, WLANTrafficType wlanTrafficType, int intervalSec, int windowSizeForTcpK, int lengthOfBufferToReadOrWrite=0)
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
        }

        public void EndIperfServer()
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
        }

        public void RunIperfClient(string ipAddress, WLANTrafficType traffic, int bwForUDP, int interval, int window, int duration, int lengthOfBufferToReadOrWrite = 0)
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
            throw new NotImplementedException();
        }

        public void GetIperfClientResults(out double avgThroughputMbps, out double minThroughputMbps, out double maxThroughputMbps)
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
            throw new NotImplementedException();
        }

        public void GetIperfServerResults(out double avgThroughputMbps, out double minThroughputMbps, out double maxThroughputMbps)
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
            throw new NotImplementedException();
        }

        #region IWLAN_11adAP Members

        /// <summary>
        /// Performs no radio setup; it records ipAddress_11ad for GetIpAddress and returns the SSID
        /// as if it had been applied.
        /// </summary>
        public string Configure(WLAN_11AD_Channel wlanChannel, string ssid, bool hiddenSsid, string ipAddress_11ad)
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
            ipAddress11ad = ipAddress_11ad;
            return ssid;
        }

        public void SetRadioState(bool state)
        {
            Logger.EnqueueVerboseText("No implementation since NoDevice");
        }

        #endregion

        #endregion
    }
}
