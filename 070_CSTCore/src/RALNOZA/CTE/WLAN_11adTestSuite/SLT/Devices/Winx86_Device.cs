/*
 * Drives a Windows wireless adapter as a test device. The base class runs shell commands, ping and
 * iperf through helper wrappers, resets adapters, and maps the adapter's reported link speed to
 * the nearest row of a fixed rate table. The station subclass finds the requested SSID among the
 * adapters' available networks, retrying with delays and adapter resets. It then sets a static IP,
 * picks or creates a profile and connects, polling until the state reads connected. The fields ww,
 * InterfaceInfo, ApSsid and profileName are set during Configure and read later by connect, scan,
 * IP, rate and disconnect calls, so ConnectToDevice and Configure must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSTCore.CommonEnums;
using CSTCore.CommonStructures;
using CSTCore.Logging;
using CSTCore.TestBedConfig;
using CSTCore.Utils;
using WlanApi;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT.Devices;

namespace RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices
{
    /// <summary>
    /// Fields marked with DutSpecific carry a DefaultValue equal to their initializer here, so the
    /// code works with or without external settings.
    /// </summary>
    public class Winx86_Device : Device_Common, IDutOptionalConfig
    {
        [DutSpecific(Description = "Iperf location", FriendlyName = "IperfPath", DefaultValue = @"C:\WiGig\tools\iperf\")]
        protected string iPerfPath = @"C:\WiGig\tools\iperf\";

        [DutSpecific(Description = "Wireless Interface Name", FriendlyName = "WirelessnetworkInterface", DefaultValue = "Wireless Network Connection")]
        protected string interfaceName = "Wireless Network Connection";

        [DutSpecific(Description = "11ad Profile Name", FriendlyName = "ProfileName", DefaultValue = "wigig-sample")]
        protected string profileName = "wigig-sample";

        [DutSpecific(Description = "Delay after disabling and enabling the wireless adapter (ms)", FriendlyName = "DelayScanShort", DefaultValue = "1000")]
        protected int delayScanShort = 1000;

        [DutSpecific(Description = "Delay after retry disabling and enabling the wireless adapter (ms)", FriendlyName = "DelayScanLong", DefaultValue = "5000")]
        protected int delayScanLong = 5000;

        /// <summary>
        /// Created in ConnectToDevice; every method that runs a command, ping or iperf needs that
        /// call first.
        /// </summary>
        protected ProcessRunner procWrapper;
        protected PingWrapperWindows pingWrapper;
        protected IPerfWrapperWindows iperfWrapper;
        /// <summary>
        /// Set while searching for the SSID to the adapter where it was found; a null value means
        /// no adapter is selected.
        /// </summary>
        protected WlanWrapper.WlanIfInfo InterfaceInfo;
        protected WlanWrapper.Ssid ApSsid;
        /// <summary>
        /// Assigned from WlanWrapper.GetInstance() on each scan attempt in GetApList.
        /// </summary>
        protected WlanWrapper ww;
        protected WlanWrapper.WlanAvailableNetworkInfo netInfo;

        /// <summary>
        /// Does nothing until a scan has selected an adapter. The profile deleted is profileName,
        /// which Configure may have replaced with the name of a profile already stored for the
        /// network. The adapters are reset after the profile is deleted, and the wrapper is closed
        /// last.
        /// </summary>
        public void Disconnect()
        {
            if (InterfaceInfo != null)
            {
                ww.Disconnect(InterfaceInfo.guid);
                ww.DeleteProfile(InterfaceInfo.guid, profileName);
                ResetAdapters(delayScanShort);
                ww.Close();
            }
        }

        /// <summary>
        /// One row of the rate table: an index paired with the rate compared against the adapter's
        /// reported speed.
        /// </summary>
        private struct MCSDataRate
        {
            public int mcs;
            public long ratekHz;
            public MCSDataRate(int mscIndex, long dataRatekHz)
            {
                mcs = mscIndex;
                ratekHz = dataRatekHz;
            }
        }

        /// <summary>
        /// The lookup returns the array position, not the mcs field, so rows must stay in ascending
        /// index order with position equal to mcs. Indexes 0 and 1 share a rate, so a match on that
        /// rate always reports 0.
        /// </summary>
        MCSDataRate[] mcsDataRates = {
                    new MCSDataRate(0, 385000000),
                    new MCSDataRate(1, 385000000),
                    new MCSDataRate(2, 770000000),
                    new MCSDataRate(3, 962500000),
                    new MCSDataRate(4, 1155000000),
                    new MCSDataRate(5, 1251250000),
                    new MCSDataRate(6, 1540000000),
                    new MCSDataRate(7, 1925000000),
                    new MCSDataRate(8, 2310000000),
                    new MCSDataRate(9, 2502500000),
                    new MCSDataRate(10, 3080000000),
                    new MCSDataRate(11, 3850000000),
                    new MCSDataRate(12, 4620000000)
                };

        /// <summary>
        /// The argument appears only in the failure message; connectivity is judged by running a
        /// shell echo.
        /// </summary>
        public void ConnectToDevice(string resourceID)
        {
            procWrapper = new ProcessRunner();
            pingWrapper = new PingWrapperWindows();
            iperfWrapper = new IPerfWrapperWindows();

            if (!IsConnected())
            {
                throw new Exception(string.Format("Device not connected! Check settings: {0}", resourceID));
            }
        }

        public List<string> GetDeviceIdList()
        {
            throw new NotImplementedException("GetDeviceIdList is not implemented for Windows processes");
        }

        /// <summary>
        /// Needs ConnectToDevice to have created procWrapper. The wireless side is torn down first,
        /// then the process runner's observers and interactive process.
        /// </summary>
        public void DisconnectDevice()
        {
            Disconnect();
            procWrapper.UnregisterAllStandardErrorObservers();
            procWrapper.UnregisterAllStandardOutputObservers();
            procWrapper.EndInteractiveProcess();
        }

        /// <summary>
        /// Cycles every enumerated adapter, not only the selected one. Each adapter costs two
        /// sleeps, so two adapters at the default 1000 ms take about 4 seconds.
        /// </summary>
        protected void ResetAdapters(int delayMs = 1000)
        {
            List<WlanWrapper.WlanIfInfo> info = ww.GetWlanEnumIfInfo();
            foreach (WlanWrapper.WlanIfInfo wlanifinfo in info)
            {
                Logger.EnqueueVerboseText("Resetting adapter: \"" + wlanifinfo.name + "\"");
                ww.EnableAdapter(wlanifinfo.guid, false);
                System.Threading.Thread.Sleep(delayMs);
                ww.EnableAdapter(wlanifinfo.guid, true);
                System.Threading.Thread.Sleep(delayMs);
            }
        }

        /// <summary>
        /// Passes when the echoed word appears anywhere in standard output; the command may take up
        /// to 60 seconds before timing out.
        /// </summary>
        public bool IsConnected()
        {
            string ret = ExecuteCommand("echo hello", 60000);
            return ret.Contains("hello");
        }

        public string GetFirmwareVersion()
        {
            //Unable to obtain FW from OS driver
            throw new NotImplementedException("Not supported in Win x86 targets");
        }

        public void GetDeviceTemp(out double tempMAC, out double tempRadio)
        {
            //Unable to obtain Temperature from OS driver
            throw new NotImplementedException("Not supported in Win x86 targets");
        }

        /// <summary>
        /// Transmit and receive get the same index because only one link speed is read. This needs
        /// InterfaceInfo to be set by Configure.
        /// </summary>
        public void GetMCSRate(out int txMCS, out int rxMCS)
        {
            long dataRatekbps = ww.getNicSpeed(InterfaceInfo.guid);
            rxMCS = txMCS = getMscFromDataRate(dataRatekbps);
        }

        public bool IsInterfaceUp()
        {
            if (InterfaceInfo != null)
                return true;
            return false;
        }

        public string GetMacAddress()
        {
            throw new NotImplementedException();
        }

        public PingResults Ping(string ipAddress, int numPackets, int byteCount)
        {
            return pingWrapper.Ping(ipAddress, numPackets, byteCount, IPAddressVersion.IPv4, null);
        }

        public string GetIpAddress()
        {
            System.Net.IPAddress IPAddress = System.Net.IPAddress.Parse("0.0.0.0");
            if (InterfaceInfo != null)
            {
                IPAddress = ww.GetInterfaceIpAddress(InterfaceInfo.guid);
            }
            return IPAddress.ToString();
        }

        public void SetIperfConfiguration(IPerfConfig iperfConfig)
        {
            iperfWrapper.SetStreamIdentifierToPortMap(iperfConfig.GetStreamIdentifierToPortMap());
            iperfWrapper.SetIperfTypeOfServiceNameMap(iperfConfig.GetTypeOfServiceNameMap());
        }

        public void KillAllIperfProcesses()
        {
            iperfWrapper.KillAllIperfProcesses();
        }

        /// <summary>
        /// Every iperf call here uses stream 1, the WIN32 variant and IPv4, so only one server and
        /// one client run at a time through this device.
        /// </summary>
        public void BeginIperfServer(string ipAddress, WLANTrafficType wlanTrafficType, int intervalSec, int windowSizeForTcpK, int lengthOfBufferToReadOrWrite = 0)
        {
            iperfWrapper.BeginIperfServer(ipAddress, wlanTrafficType, intervalSec, windowSizeForTcpK, IPerfStreamIdentifier.IPERF_STREAM_1, lengthOfBufferToReadOrWrite, false, IPerfVariant.WIN32, IPVersion.IPv4);
        }

        public void EndIperfServer()
        {
            iperfWrapper.EndIperfServer(IPerfStreamIdentifier.IPERF_STREAM_1);
        }

        public void RunIperfClient(string ipAddress, WLANTrafficType traffic, int bwForUDP, int interval, int window, int duration, int lengthOfBufferToReadOrWrite = 0)
        {
            iperfWrapper.RunIperfClient(ipAddress, traffic, bwForUDP, interval, window, IPerfStreamIdentifier.IPERF_STREAM_1, duration, 1, lengthOfBufferToReadOrWrite, 0, IPerfVariant.WIN32, IPerfTypeOfService.DEFAULT, IPVersion.IPv4);
        }

        /// <summary>
        /// Reads results stored for stream 1, so it follows RunIperfClient.
        /// </summary>
        public void GetIperfClientResults(out double avgThroughputMbps, out double minThroughputMbps, out double maxThroughputMbps)
        {
            IPerfResults results = iperfWrapper.GetIperfClientResults(IPerfStreamIdentifier.IPERF_STREAM_1);
            avgThroughputMbps = results.ThroughputAvgMbps;
            minThroughputMbps = results.ThroughputMinMbps;
            maxThroughputMbps = results.ThroughputMaxMbps;
        }

        public void GetIperfServerResults(out double avgThroughputMbps, out double minThroughputMbps, out double maxThroughputMbps)
        {
            IPerfResults results = iperfWrapper.GetIperfServerResults(IPerfStreamIdentifier.IPERF_STREAM_1);
            avgThroughputMbps = results.ThroughputAvgMbps;
            minThroughputMbps = results.ThroughputMinMbps;
            maxThroughputMbps = results.ThroughputMaxMbps;
        }

        /// <summary>
        /// The command runs through cmd.exe /c, so shell syntax is allowed; only standard output is
        /// returned and standard error is dropped.
        /// </summary>
        protected string ExecuteCommand(string cmd, int timeout = 60000)
        {
            ProcessOutput procOutput = procWrapper.RunProcessToCompletion("cmd.exe", "/c " + cmd, timeout, "");
            return procOutput.StandardOutput;
        }

        /// <summary>
        /// Linear nearest match on absolute difference; ties keep the earlier row because the test
        /// is strictly less-than. For input 1000000000, row 3 differs by 37500000 and row 4 by
        /// 155000000, so the result is 3. The error starts at 999999999, so an input farther than
        /// that from every row returns 0. For example, 6000000000 is 1380000000 from row 12.
        /// </summary>
        private int getMscFromDataRate(long drate)
        {
            long err = 999999999;
            int bestMcsIndex = 0;
            for (int i = 0; i < mcsDataRates.Length; i++)
            {
                long k = Math.Abs(mcsDataRates[i].ratekHz - drate);
                if (k < err)
                {
                    err = k;
                    bestMcsIndex = i;
                }
            }
            return bestMcsIndex;
        }
    }

    /// <summary>
    /// Station role: Configure must succeed before ConnectToAccessPoint, Scan or
    /// GetConnectionStatus are useful.
    /// </summary>
    public class Winx86_DeviceSTA : Winx86_Device, IWLAN_11adSTA, IWLAN_11adDevice
    {
        [DutSpecific(Description = "Wireless Profile File Path", FriendlyName = "WirelessProfileFilePath", DefaultValue = @"C:\WiGig\Profiles\11adSampleProfile.xml")]
        protected string profileFilePath = @"C:\Talvavan\WCN\ProdTests\ConfigFiles\11ad_Profiles\11adSampleProfile.xml";

        [DutSpecific(Description = "11ad Netmask IP address", FriendlyName = "NetmaskIPaddress", DefaultValue = "255.255.255.0")]
        protected string netmaskDefault = "255.255.255.0";

        [DutSpecific(Description = "11ad gateway IP address", FriendlyName = "GatewayIPaddress", DefaultValue = "192.168.0.1")]
        protected string gatewayDefault = "192.168.0.1";

        [DutSpecific(Description = "Delay during configuration (ms)", FriendlyName = "DelayConfig", DefaultValue = "500")]
        protected int delayConfig = 500;

        [DutSpecific(Description = "Delay during connect (ms)", FriendlyName = "DelayConnect", DefaultValue = "1000")]
        protected int delayConnect = 1000;

        /// <summary>
        /// Makes up to four scan attempts: immediately, after a 2 second pause, after resetting
        /// adapters with the short delay, and after resetting them with the long delay. Each
        /// attempt throws at once if no wireless adapter exists.
        /// </summary>
        public void Configure(string ssid, string ipAddress_11ad)
        {
            List<WlanWrapper.WlanAvailableNetworkInfo> apLst;
            bool needToCreateProfile;
            List<WlanWrapper.WlanIfInfo> ifInfo;
            GetApList(ssid, out apLst, out needToCreateProfile, out ifInfo);

            // Try again
            if (apLst.Count == 0)
            {
                System.Threading.Thread.Sleep(2000); // For some reason this is necessary
                GetApList(ssid, out apLst, out needToCreateProfile, out ifInfo);
            }

            if (apLst.Count == 0)
            {
                ResetAdapters(delayScanShort);
                GetApList(ssid, out apLst, out needToCreateProfile, out ifInfo);

                if (apLst.Count == 0)
                {
                    ResetAdapters(delayScanLong);
                    GetApList(ssid, out apLst, out needToCreateProfile, out ifInfo);
                }
            }
            
            // ApSsid was set by the last attempt, so the message names the requested SSID.
            if (apLst.Count == 0)
            {
                netInfo = null;
                Logger.EnqueueVerboseText("No Network with SSID: \"" + ApSsid.ToString() + "\" Found");
                throw new Exception("No Network with SSID: " + ApSsid.ToString() + " Found");
            }
            // InterfaceInfo is now the first adapter whose network list held the SSID.
            Logger.EnqueueVerboseText("Found Wireless Adapter: \"" + InterfaceInfo.name + "\"");
            string ifaceName = GetIpAddress();
            Logger.EnqueueVerboseText("Adapter: \"" + InterfaceInfo.name + "\" static IP address is: " + ifaceName);

            // The static address is written only when the current address differs. A failed write
            // or a reread that still differs stops configuration before any profile is handled.
            if (ifaceName != ipAddress_11ad)
            {
                Logger.EnqueueVerboseText("Setting adapter: \"" + InterfaceInfo.name + "\" static IP address to: " + ipAddress_11ad);

                // Only the address and netmask are applied here.
                bool retSetIp = ww.SetIPAddress(InterfaceInfo, System.Net.IPAddress.Parse(ipAddress_11ad), System.Net.IPAddress.Parse(netmaskDefault));
                System.Threading.Thread.Sleep(delayConfig);

                ifaceName = GetIpAddress();
                if (!retSetIp || ifaceName != ipAddress_11ad)
                {
                    throw new Exception("Error: could not set interface \"" + InterfaceInfo.name + "\" to " + ipAddress_11ad + ". Please set the IP Address manually and try again, or run QSPR as administrator.");
                }
            }

            // Try to find an 11ad profile, starting with the one specified by profileName
            if (apLst.Count == 1)
            {
                // With one match, an empty profile name means Windows has none stored, so one is
                // created under the configured profileName.
                if (apLst[0].profileName == "")
                    needToCreateProfile = true;
                else
                    profileName = apLst[0].profileName;
                netInfo = apLst[0];
            }
            else
            {
                // With several matches, the first entry carrying a stored profile wins and its
                // name becomes profileName. If none carries one, the first entry is used and a
                // profile is created.
                netInfo = null;
                foreach (WlanWrapper.WlanAvailableNetworkInfo netInfoLst in apLst)
                {
                    if (netInfoLst.profileName != "")
                    {
                        netInfo = netInfoLst;
                        profileName = netInfoLst.profileName;
                        break;
                    }
                }
                if (netInfo == null)
                {
                    netInfo = apLst[0];
                    needToCreateProfile = true;
                }
            }

            // The profile is created under profileName, the same name later used to connect and
            // deleted in Disconnect.
            if (needToCreateProfile)
            {
                ww.AddProfile(InterfaceInfo.guid, netInfo.ssid, profileName);
                System.Threading.Thread.Sleep(delayConfig);
            }
        }

        /// <summary>
        /// Resets needToCreateProfile to false and rebuilds ww and ApSsid on every call, so each
        /// retry in Configure starts fresh. InterfaceInfo is cleared before the no-adapter
        /// exception.
        /// </summary>
        private void GetApList(string ssid, out List<WlanWrapper.WlanAvailableNetworkInfo> apLst, out bool needToCreateProfile, out List<WlanWrapper.WlanIfInfo> ifInfo)
        {
            needToCreateProfile = false;

            ww = WlanWrapper.GetInstance();
            ApSsid = new WlanWrapper.Ssid(ssid);
            apLst = new List<WlanWrapper.WlanAvailableNetworkInfo>();

            ifInfo = ww.GetWlanEnumIfInfo();

            if (ifInfo.Count == 0)
            {
                InterfaceInfo = null;
                throw new Exception("Error no wireless adapters were found.");
            }

            apLst = FindApInAvailableNetworks(ifInfo, ApSsid);
        }

        /// <summary>
        /// SSIDs are compared as strings. InterfaceInfo is set to each adapter as it is visited, so
        /// with no match it is left on the last adapter. The result holds every matching entry from
        /// the first adapter that has any, which can be more than one.
        /// </summary>
        private List<WlanWrapper.WlanAvailableNetworkInfo> FindApInAvailableNetworks(List<WlanWrapper.WlanIfInfo> ifInfo, WlanWrapper.Ssid apSsid)
        {
            List<WlanWrapper.WlanAvailableNetworkInfo> availNames = new List<WlanWrapper.WlanAvailableNetworkInfo>();

            // Check the network names for each adapter (if multiple adapters are present)
            foreach (WlanWrapper.WlanIfInfo currIfInfo in ifInfo)
            {
                InterfaceInfo = currIfInfo;

                foreach (WlanWrapper.WlanAvailableNetworkInfo name in currIfInfo.availableNetworks)
                {
                    if (name.ssid.ToString() == apSsid.ToString())
                    {
                        availNames.Add(name);
                    }
                }

                //Ssids that are found in other adapters, fail. Breaking loop on first found item
                if (availNames.Count > 0)
                {
                    break;
                }
            }
            return availNames;
        }

        /// <summary>
        /// Returns quietly when no adapter is selected. It connects with the profileName settled in
        /// Configure, while the log lines show ApSsid from Configure rather than the argument.
        /// </summary>
        public void ConnectToAccessPoint(string ssid)
        {
            if (InterfaceInfo == null)
                return;

            Logger.EnqueueVerboseText("Attempting to connect to Network SSID: \"" + ApSsid.ToString() + "\"...");
            WlanWrapper.Ssid apSsid = new WlanWrapper.Ssid(ssid);
            bool connect = ww.Connect(InterfaceInfo.guid, apSsid, profileName);

            if (!connect)
            {
                throw new Exception("Error connecting to SSID " + ssid);
            }

            // 3000 passes with at least a 10 ms sleep each give roughly 30 seconds or more.
            int count = 3000; // Loop timeout after 30 seconds
            bool status = false;

            while (!status)
            {
                System.Threading.Thread.Sleep(10); // Without sleep, GetConnectionStatus causes a crash
                try
                {
                    status = GetConnectionStatus();
                }
                catch (Exception)
                {
                    Logger.EnqueueVerboseText("Oops - error getting connection status - ignoring it");
                }
                // The counter also drops when a status check throws, so repeated errors still end
                // in the timeout exception.
                count--;
                if (count <= 0)
                {
                    throw new Exception("Error connecting to SSID " + ssid + ". Timed out!");
                }
            }
            Logger.EnqueueVerboseText("Connected to Network SSID: \"" + ApSsid.ToString() + "\"");
        }

        /// <summary>
        /// The result is built from the selected adapter's network list and needs Configure to have
        /// set InterfaceInfo and ApSsid.
        /// </summary>
        public AvailableNetwork Scan(int scanTimeout)
        {
            Logger.EnqueueVerboseText("Scanning for network");

            return returnallavailablenetworks();
        }

        /// <summary>
        /// True only for the Connected state.
        /// </summary>
        public bool GetConnectionStatus()
        {
            if (ww.GetNetworkConnectionState(InterfaceInfo.guid) == WlanWrapper.NetworkConnectionState.Connected)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The local netInfo hides the field of the same name. Capabilities, frequencies and MAC
        /// ids get placeholder entries so every list stays aligned by index with networkNames.
        /// bestNetwork stays empty unless a listed SSID equals ApSsid.
        /// </summary>
        private AvailableNetwork returnallavailablenetworks()
        {
            AvailableNetwork netInfo = new AvailableNetwork();
            netInfo.totalNetwork = InterfaceInfo.availableNetworks.Count;
            netInfo.bestNetwork = "";

            foreach (WlanWrapper.WlanAvailableNetworkInfo netName in InterfaceInfo.availableNetworks)
            {
                netInfo.networkNames.Add(netName.ssid.ToString());
                if (netName.ssid.ToString() == ApSsid.ToString())
                {
                    netInfo.bestNetwork = ApSsid.ToString();
                }
                netInfo.rssi.Add((int)netName.rssi);
                netInfo.capabilities.Add("");
                netInfo.frequencies.Add(0);
                netInfo.macIds.Add("");
            }
            return netInfo;
        }
    }
}
