/*
 * Drives a Linux device under test through shell sessions opened over Telnet or SSH.
 * ConnectToDevice must run first, because every wrapper field stays null until it does. That
 * method opens three separate sessions: the main one carries ExecuteCommand and ping, the second
 * carries iperf, and the third carries iperf kills. It then reloads the wireless driver, sets the
 * regulatory domain and applies a fixed list of kernel network settings. Most queries send a shell
 * command through ExecuteCommand and pull values out of the text with regular expressions, mainly
 * through SearchAndMatchPattern. The AP and STA subclasses build on these helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using CSTCore.CommonStructures;
using CSTCore.CommonEnums;
using System.Resources;
using CSTCore.Utils;
using CSTCore.Logging;
using CSTCore.Connections;
using System.Xml.Linq;
using System.IO;
using CSTCore.TestBedConfig;
using System.Threading;
using System.Text.RegularExpressions;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT.Devices;

namespace RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices
{
    /// <summary>
    /// This new file will contain the derived class to define a Linux X86 based DUT.
    /// </summary>
    public class Linux_x86Device : Device_Common, IDutOptionalConfig
    {
        /// <summary>
        /// Fields tagged DutSpecific are the per-device settings. Each attribute records a
        /// description, a display name and a default value next to the field's own initial value.
        /// </summary>
        [DutSpecific(Description = "Login username", FriendlyName = "Username", DefaultValue = "wigig")]
        protected string userName = "wigig";

        [DutSpecific(Description = "Login password", FriendlyName = "Password", DefaultValue = "<password>")]
        protected string password = "<password>";

        [DutSpecific(Description = "Login prompt", FriendlyName = "Prompt", DefaultValue = "#")]
        protected string prompt = "# ";

        [DutSpecific(Description = "11ad Interface Name", FriendlyName = "InterfaceName", DefaultValue = "wlan0")]
        protected string interfaceName = "wlan0";

        [DutSpecific(Description = "11ad Driver Name", FriendlyName = "DriverName", DefaultValue = "wil6210")]
        protected string driverName = "wil6210";

        [DutSpecific(Description = "11ad Debug Folder Path", FriendlyName = "DebugFolderPath", DefaultValue = "/sys/kernel/debug/ieee80211/")]
        protected string debugFolderPath = "/sys/kernel/debug/ieee80211/";

        [DutSpecific(Description = "Protocol for connection", FriendlyName = "Protocol", DefaultValue = "Telnet")]
        protected string protocol = "Telnet";

        [DutSpecific(Description = "Regulatory domain", FriendlyName = "regulatoryDomain", DefaultValue = "US")]
        protected string regulatoryDomain = "US";

        /// <summary>
        /// These are the executable names that are put into shell command strings here and in the
        /// AP and STA subclasses.
        /// </summary>
        protected string IW = "iw";
        protected string WPA_CLI = "wpa_cli";
        protected string WPA_SUPPLICANT = "wpa_supplicant";
        protected string HOSTAPD = "hostapd";
        protected string HOSTAPD_CLI = "hostapd_cli"; 

        /// <summary>
        /// Each of these sessions is separate. linuxShellKillWrapper is used only by
        /// KillAllIperfProcesses, so kill commands do not run on the session that carries iperf.
        /// </summary>
        protected CSTCore.Utils.LinuxShellWrapper linuxShellWrapper;
        protected CSTCore.Utils.LinuxShellWrapper linuxShellWrapperForIperf;
        protected CSTCore.Utils.PingWrapperLinuxShellWrapper pingWrapper;
        protected CSTCore.Utils.IperfWrapperLinuxShellWrapper iperfWrapper;
        protected CSTCore.Utils.LinuxShellWrapper linuxShellKillWrapper;

        public void ConnectToDevice(string resourceID)
        {
            // Only a protocol value that compares equal to "Telnet" selects Telnet. Any other
            // value, including a different letter case, falls through to SSH.
            if (protocol.CompareTo("Telnet") == 0)               
            {
                Logger.EnqueueVerboseText("Entered connection Telnet!");
                // All three sessions are created with the same host, credentials and prompt
                // strings. Only the underlying connection type differs between the two branches.
                linuxShellWrapper = new LinuxShellWrapper(Connection.Telnet, TelnetConnectionMode.SIMPLE_CLIENT_EMULATION, resourceID, userName, password, prompt, "Password: ", "$ ", true);
                pingWrapper = new PingWrapperLinuxShellWrapper(linuxShellWrapper);

                linuxShellWrapperForIperf = new LinuxShellWrapper(Connection.Telnet, TelnetConnectionMode.SIMPLE_CLIENT_EMULATION, resourceID, userName, password, prompt, "Password: ", "$ ", true);
                iperfWrapper = new IperfWrapperLinuxShellWrapper(linuxShellWrapperForIperf);

                linuxShellKillWrapper = new LinuxShellWrapper(Connection.Telnet, TelnetConnectionMode.SIMPLE_CLIENT_EMULATION, resourceID, userName, password, prompt, "Password: ", "$ ", true);
            }
            else
            {
                linuxShellWrapper = new LinuxShellWrapper(Connection.SSH, resourceID, userName, password, prompt, "Password: ", "$ ", true);
                pingWrapper = new PingWrapperLinuxShellWrapper(linuxShellWrapper);

                linuxShellWrapperForIperf = new LinuxShellWrapper(Connection.SSH, resourceID, userName, password, prompt, "Password: ", "$ ", true);
                iperfWrapper = new IperfWrapperLinuxShellWrapper(linuxShellWrapperForIperf);

                linuxShellKillWrapper = new LinuxShellWrapper(Connection.SSH, resourceID, userName, password, prompt, "Password: ", "$ ", true);
            }

            // The driver is reloaded on every connect, and this runs on the main session after all
            // three sessions exist.
            BringUpDriver();
        }

        public List<string> GetDeviceIdList()
        {
            throw new NotImplementedException("GetDeviceIdList is not implemented for Telnet connection");
        }

        /// <summary>
        /// Closes all three sessions. If ConnectToDevice has not run, the wrapper fields are null
        /// and this throws a NullReferenceException.
        /// </summary>
        public void DisconnectDevice()
        {
            linuxShellWrapper.GetTerminalConnection().Close();
            linuxShellWrapperForIperf.GetTerminalConnection().Close();
            linuxShellKillWrapper.GetTerminalConnection().Close();
        }

        /// <summary>
        /// rmmod followed by modprobe reloads the module, and the output of both is ignored. After
        /// a one-second pause, CheckDriver confirms the module appears in lsmod and throws if it
        /// does not. Only after that are the regulatory domain and performanceScript applied.
        /// </summary>
        private void BringUpDriver()
        {            
            ExecuteCommand("rmmod " + driverName, 60000);
            ExecuteCommand("modprobe " + driverName, 60000);
            Thread.Sleep(1000);
            CheckDriver();
            ExecuteCommand(string.Format("{0} reg set {1}", IW, regulatoryDomain), 60000);
            SetPerformance();

        }

        /// <summary>
        /// Any non-empty output from pwd counts as a live session, and an empty string counts as
        /// disconnected. Exceptions thrown by the wrapper are passed on to the caller.
        /// </summary>
        public bool IsConnected()
        {
            return this.linuxShellWrapper.RunShellCommand("pwd", 60000, false) != "";
        }

        /// <summary>
        /// If lsmod output lacks the driver name, the module is loaded first. The method then reads
        /// ethtool -i and returns the text after "firmware-version: " on the first matching line.
        /// For example, "firmware-version: 1.2.3" yields "1.2.3". If no line matches,
        /// SearchAndMatchPattern throws.
        /// </summary>
        public string GetFirmwareVersion()
        {
            Logger.EnqueueInfoText("GetFirmwareVersion() start");
            string retc = ExecuteCommand(string.Format("lsmod | grep {0}", driverName), 60000);
            if (!retc.Contains(driverName))
            {
                ExecuteCommand("modprobe " + driverName, 60000);                
            }
             
            string retValue = ExecuteCommand(string.Format("{0} -i {1}", "ethtool", interfaceName), 60000);
            string pattern = @"firmware-version: (.*)";
            return SearchAndMatchPattern(retValue, pattern);
        }

        /// <summary>
        /// Reads the temp file in the driver's debug folder. The patterns allow spaces around '=',
        /// so "T_mac = 45.5" gives 45.5. A missing line throws inside SearchAndMatchPattern, and a
        /// value that will not parse as a double throws here.
        /// </summary>
        public void GetDeviceTemp(out double tempMAC, out double tempRadio)
        {
            Logger.EnqueueInfoText("GetDeviceTemp() start");
            string strDriverDebugFolder = GetDriverDebugFolder();
            string retValue = ExecuteCommand(string.Format("cat {0}/temp", strDriverDebugFolder), 60000);
            if (!double.TryParse(SearchAndMatchPattern(retValue, @"T_mac\s*=\s*(.*)"), out tempMAC))
                throw new Exception("Temp results cannot be parsed. Results = " + retValue);

            if (!double.TryParse(SearchAndMatchPattern(retValue, @"T_radio\s*=\s*(.*)"), out tempRadio))
                throw new Exception("Temp results cannot be parsed. Results = " + retValue);

            Logger.EnqueueInfoText("GetDeviceTemp() end");
        }

        /// <summary>
        /// Uses find to locate a directory named after the driver under debugFolderPath, and throws
        /// if the output lacks that name. CRLF pairs are removed so the result can be embedded
        /// directly into a cat command path.
        /// </summary>
        private string GetDriverDebugFolder()
        {
            string retValue = ExecuteCommand(string.Format("find {0} -name \"{1}\"", debugFolderPath, driverName), 60000);
            if (!retValue.Contains(driverName))
                throw new Exception(string.Format("Debug folder on {0} doesn't have {1} location!", debugFolderPath, driverName));

            return retValue.Replace("\r\n", "");
        }

        /// <summary>
        /// Both outputs start at -1. Lines are checked only from the first line containing
        /// "connected" (case-insensitive) onward. On a tx_mcs or rx_mcs line, the text after the
        /// first '=' is parsed, so "tx_mcs = 8" gives " 8", which int.TryParse reads as 8. A line
        /// without '=' gives IndexOf -1, so Remove(0, 0) keeps the whole line, the parse fails and
        /// a DataMisalignedException is thrown.
        /// </summary>
        public void GetMCSRate(out int txMCS, out int rxMCS)
        {
            Logger.EnqueueInfoText("GetDeviceTemp() start");
            txMCS = -1;
            rxMCS = -1;
            
            string strDriverDebugFolder = GetDriverDebugFolder();
            string command = string.Format("cat {0}/link", strDriverDebugFolder);
            string commandOutput = ExecuteCommand(command, 60000);
            // Splits only on CRLF pairs and drops empty entries.
            string[] responses = commandOutput.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            bool isConnected = false;
            bool isTxMcsFound = false;
            bool isRxMcsFound = false;
            
            foreach (string response in responses)
            {
                if (response.ToLower().Contains("connected"))
                {                    
                    isConnected = true;
                }
                if (isConnected)
                {
                    if (response.ToLower().Contains("tx_mcs"))
                    {
                        if (!int.TryParse(response.Remove(0, response.IndexOf("=") + 1), out txMCS))
                            throw new DataMisalignedException(string.Format("Could not parse {0} for TxMCS", response));
                        isTxMcsFound = true;
                    }
                    if (response.ToLower().Contains("rx_mcs"))
                    {
                        if (!int.TryParse(response.Remove(0, response.IndexOf("=") + 1), out rxMCS))
                            throw new DataMisalignedException(string.Format("Could not parse {0} for RxMCS", response));
                        isRxMcsFound = true;
                    }
                }
            }
            // Throws unless a connected line was seen and both MCS values were found after it.
            if(!(isConnected && isTxMcsFound && isRxMcsFound))
                throw new ArgumentException("TxMCS and RxMCS was not found on the link data: " + commandOutput);

            
        }

        /// <summary>
        /// Lowercases the ifconfig output and reports true if "up" appears anywhere in it.
        /// </summary>
        public bool IsInterfaceUp()
        {
            string command = "ifconfig " + interfaceName;
            string retValue = ExecuteCommand(command, 60000);

            return retValue.ToLower().Contains("up");
        }

        public string GetMacAddress()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Pings over the main session, always using IPv4.
        /// </summary>
        public CSTCore.CommonStructures.PingResults Ping(string ipAddress, int numPackets, int byteCount)
        {
            return pingWrapper.Ping(ipAddress, numPackets, byteCount, CSTCore.CommonEnums.IPAddressVersion.IPv4, null);
        }
        

        public string GetIpAddress()
        {
            string result = ExecuteCommand("ifconfig " + interfaceName, 60000);
            string ipPattern = @"inet addr:(\d+\.\d+\.\d+\.\d+)";
            Match ipAddress = Regex.Match(result, ipPattern);
            if (ipAddress.Success)
            {
                return ipAddress.Groups[1].Value;
            }
            else
            {
                CSTCore.Logging.Logger.EnqueueVerboseText("No IP address found, command result: " + result);
                return "0.0.0.0";   //return default ip
            }
        }

        /// <summary>
        /// Runs each entry of performanceScript in order with a 60-second timeout. The command
        /// output is ignored.
        /// </summary>
        public void SetPerformance()
        {
            foreach (var cmd in performanceScript)
            {
                ExecuteCommand(cmd, 60000);
            }
        }

        /// <summary>
        /// Copies the stream-to-port map and the type-of-service name map from the config onto the
        /// iperf wrapper.
        /// </summary>
        public void SetIperfConfiguration(IPerfConfig iperfConfig)
        {
            iperfWrapper.SetStreamIdentifierToPortMap(iperfConfig.GetStreamIdentifierToPortMap());
            iperfWrapper.SetIperfTypeOfServiceNameMap(iperfConfig.GetTypeOfServiceNameMap());
        }

        /// <summary>
        /// Builds a new iperf wrapper over the kill session on every call, rather than using
        /// iperfWrapper.
        /// </summary>
        public void KillAllIperfProcesses()
        {
            IperfWrapperLinuxShellWrapper CommonWrapper = new IperfWrapperLinuxShellWrapper(linuxShellKillWrapper);            
            CommonWrapper.KillAllIperfProcesses();
        }

        /// <summary>
        /// The server, client and result methods all use IPERF_STREAM_1, so they refer to the same
        /// single stream. The server also uses IPv4 and the default iperf variant.
        /// </summary>
        public void BeginIperfServer(string ipAddress, CSTCore.CommonEnums.WLANTrafficType wlanTrafficType, int intervalSec, int windowSizeForTcpK, int lengthOfBufferToReadOrWrite = 0)
        {
            iperfWrapper.BeginIperfServer(ipAddress, wlanTrafficType, intervalSec, windowSizeForTcpK, CSTCore.CommonEnums.IPerfStreamIdentifier.IPERF_STREAM_1, lengthOfBufferToReadOrWrite, false, CSTCore.CommonEnums.IPerfVariant.DEFAULT, CSTCore.CommonEnums.IPVersion.IPv4);
        }

        public void EndIperfServer()
        {
            iperfWrapper.EndIperfServer(CSTCore.CommonEnums.IPerfStreamIdentifier.IPERF_STREAM_1);
        }

        public void RunIperfClient(string ipAddress, CSTCore.CommonEnums.WLANTrafficType traffic, int bwForUDP, int interval, int window, int duration, int lengthOfBufferToReadOrWrite = 0)
        {
            iperfWrapper.RunIperfClient(ipAddress, traffic, bwForUDP, interval, window, CSTCore.CommonEnums.IPerfStreamIdentifier.IPERF_STREAM_1, duration, 1, lengthOfBufferToReadOrWrite, 0, CSTCore.CommonEnums.IPerfVariant.DEFAULT, CSTCore.CommonEnums.IPerfTypeOfService.DEFAULT, CSTCore.CommonEnums.IPVersion.IPv4);
        }

        /// <summary>
        /// Copies the average, minimum and maximum throughput of stream 1 into the outputs.
        /// </summary>
        public void GetIperfClientResults(out double avgThroughputMbps, out double minThroughputMbps, out double maxThroughputMbps)
        {
            IPerfResults results = iperfWrapper.GetIperfClientResults(CSTCore.CommonEnums.IPerfStreamIdentifier.IPERF_STREAM_1);
            avgThroughputMbps = results.ThroughputAvgMbps;
            minThroughputMbps = results.ThroughputMinMbps;
            maxThroughputMbps = results.ThroughputMaxMbps;
        }

        public void GetIperfServerResults(out double avgThroughputMbps, out double minThroughputMbps, out double maxThroughputMbps)
        {
            IPerfResults results = iperfWrapper.GetIperfServerResults(CSTCore.CommonEnums.IPerfStreamIdentifier.IPERF_STREAM_1);
            avgThroughputMbps = results.ThroughputAvgMbps;
            minThroughputMbps = results.ThroughputMinMbps;
            maxThroughputMbps = results.ThroughputMaxMbps;
        }

        /// <summary>
        /// Sends SIGKILL to every process with this name, with a 3-second timeout. The output is
        /// not checked, so a name with no running process does not raise an error here.
        /// </summary>
        public void killProcessByName(string processName)
        {
            ExecuteCommand("killall -9 " + processName, 3000);
        }

        /// <summary>
        /// This function is used verify the driver is actually up
        /// </summary>
        private void CheckDriver()
        {
            // Throws when the lsmod output filtered by grep does not contain the driver name.
            string retc = ExecuteCommand(string.Format("lsmod | grep {0}", driverName), 60000);
            if (!retc.Contains(driverName))
                throw new Exception(string.Format("{0} cannot find as part of lsmod results. Response: {1}", driverName, retc));
        }
       
        /// <summary>
        /// This function is used to execute any Linux shell commands
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        protected string ExecuteCommand(string cmd, int timeout = 60000)
        {                                    
            // Every command sent through this method runs on the main session.
            return linuxShellWrapper.RunShellCommand(cmd, timeout, false); 
        }

        /// <summary>
        /// Escapes text so that it can be placed inside a $'...' shell quote
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        protected static string EscapeForAnsiCQuote(string text)
        {
            // Null or empty text is returned unchanged. Backslashes are doubled before quotes are
            // escaped; in the reverse order, the backslash added for a quote would be doubled
            // again. For example, a'b\c becomes a\'b\\c.
            if (string.IsNullOrEmpty(text))
                return text;

            return text.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// This function searches inside the provided CLI string and matches the
        /// provided pattern
        /// </summary>
        /// <param name="cliInfo"></param>
        /// <param name="ssidPattern"></param>
        /// <returns></returns>
        protected string SearchAndMatchPattern(string cliInfo, string ssidPattern)
        {
            // Tests each non-empty line on its own and returns capture group 1 of the first line
            // that matches. The pattern must have exactly one capture group, or the method throws
            // even when a line matches. If no line matches, it throws with both the pattern and
            // the text.
            string[] lines = TextParsing.SplitStringIntoLines(cliInfo, StringSplitOptions.RemoveEmptyEntries);

            foreach (string s in lines)
            {
                Match m = Regex.Match(s, ssidPattern);

                if (m.Success)
                {

                    if (m.Groups.Count != 2)
                        throw new Exception("Unexpected output. Return string = " + cliInfo);

                    return m.Groups[1].Value;
                }
            }
            throw new Exception(string.Format("Cannot find {0}. Return string = {1}", ssidPattern, cliInfo));
        }


        /// <summary>
        /// Writes receive-packet-steering masks and kernel TCP, UDP and socket-buffer settings. The
        /// rps_cpus paths name wlan0 and wlan1 directly and do not use interfaceName.
        /// </summary>
        protected readonly string[] performanceScript = { "echo f > /sys/class/net/wlan0/queues/rx-0/rps_cpus",
        "echo f > /sys/class/net/wlan1/queues/rx-0/rps_cpus",
        "echo 8388608 > /proc/sys/net/core/rmem_max",
        "echo 1048576 > /proc/sys/net/core/rmem_default",
        "echo 8388608 > /proc/sys/net/core/wmem_max",
        "echo 1048576 > /proc/sys/net/core/wmem_default",
        "echo 8388608 8388608 8388608 > /proc/sys/net/ipv4/tcp_mem",
        "echo 1048576 6291456 8388608 > /proc/sys/net/ipv4/tcp_rmem",
        "echo 1048576 6291456 8388608 > /proc/sys/net/ipv4/tcp_wmem",
        "echo 8800000 > /proc/sys/net/ipv4/tcp_limit_output_bytes",
        "echo 8388608 8388608 8388608 > /proc/sys/net/ipv4/udp_mem",
        "echo 1048576 > /proc/sys/net/ipv4/udp_rmem_min",
        "echo 1048576 > /proc/sys/net/ipv4/udp_wmem_min",
        "echo 1 > /proc/sys/net/ipv4/tcp_window_scaling",
        "echo 1 > /proc/sys/net/ipv4/tcp_timestamps",
        "echo 1 > /proc/sys/net/ipv4/tcp_sack",
        "echo 1 > /proc/sys/net/ipv4/tcp_no_metrics_save",
        "echo 5000 > /proc/sys/net/core/netdev_max_backlog"
        };

    }


}
