/*
 * Drives an OpenWrt board running the wil6210 11ad driver through a Linux shell, and is the base
 * on which the AP and STA classes build their Configure steps. ConnectToDevice must run first. It
 * opens the main shell over a serial port or SSH, and on SSH a second session used only to kill
 * iperf. It also attaches the ping and iperf wrappers to the main shell. Nearly every other member
 * sends commands through ExecuteCommand and parses the returned text with string checks or regular
 * expressions, throwing when expected output is missing. Interface, driver, path, login and
 * regulatory settings come from fields marked DutSpecific.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using CSTCore.CommonStructures;
using CSTCore.CommonEnums;
using CSTCore.Logging;
using CSTCore.TestBedConfig;
using CSTCore.Utils;



using RALNOZA.CYSAVO.WLAN_11adTestSuite;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT.Devices;

namespace RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices
{
    public class OpenWrt_Device : Device_Common , IDutOptionalConfig
    {
        /// <summary>
        /// Main shell session shared by ExecuteCommand and both wrappers; null until
        /// ConnectToDevice runs.
        /// </summary>
        protected LinuxShellWrapper linuxShellWrapper;
        protected PingWrapperLinuxShellWrapper pingWrapper;
        protected IperfWrapperLinuxShellWrapper iperfWrapper;
        /// <summary>
        /// Created only on the SSH path of ConnectToDevice.
        /// </summary>
        protected LinuxShellWrapper linuxShellKillWrapper;

        #region IDevice Members

        //The Interface name of the device. Default is wlan0, but can start as wlan1 and sometimes after a reboot the name of the interface is changed (Example: wlan_11ad_1)
        [DutSpecific(Description = "11ad Interface Name", FriendlyName = "InterfaceName", DefaultValue = "wlan0")]
        protected string interfaceName = "wlan0";

        /// <summary>
        /// Queried in place of interfaceName when the wireless interface is bridged, and used by
        /// the AP to wait for the link and to set the IP address.
        /// </summary>
        [DutSpecific(Description = "Bridge Interface Name", FriendlyName = "BridgeInterfaceName", DefaultValue = "br-lan")]
        protected string bridgeInterfaceName = "br-lan";

        [DutSpecific(Description = "11ad Driver Name", FriendlyName = "DriverName", DefaultValue = "wil6210")]
        protected string driverName = "wil6210";

        /// <summary>
        /// Base path to which GetDriverDebugFolder appends the phy name and a wil6210 folder.
        /// </summary>
        [DutSpecific(Description = "11ad Debug Folder Path", FriendlyName = "DebugFolderPath", DefaultValue = "/sys/kernel/debug/ieee80211/")]
        protected string debugFolderPath = "/sys/kernel/debug/ieee80211/";

        [DutSpecific(Description = "Login prompt", FriendlyName = "Prompt", DefaultValue = @"#")]
        protected string prompt = @"# ";

        [DutSpecific(Description = "UserName", FriendlyName = "UserName", DefaultValue = "root")]
        protected string userName = "root";

        [DutSpecific(Description = "Password", FriendlyName = "Password", DefaultValue = "<password>")]
        protected string password = "<password>";
        /// <summary>
        /// Passed to "iw reg set" by the STA's Configure.
        /// </summary>
        [DutSpecific(Description = "Regulatory domain", FriendlyName = "regulatoryDomain", DefaultValue = "US")]
        protected string regulatoryDomain = "US";





        public void ConnectToDevice(string resourceID)
        {
            // A second call closes the earlier main session before opening a new one.
            if (linuxShellWrapper != null)
            {
                //Kill previous connection before opening a new one
                DisconnectDevice();
            }

            // Any resource id containing "COM" is treated as a serial port, e.g. "COM3"; anything
            // else is used as an SSH host.
            if (resourceID.Contains("COM"))
            {
                //Serial port
                linuxShellWrapper = new LinuxShellWrapper(Connection.SerialPort, resourceID, false, prompt);
            }
            else //IP address
            {
                linuxShellWrapper = new LinuxShellWrapper(Connection.SSH, resourceID, userName, password, prompt, false);
                linuxShellKillWrapper = new LinuxShellWrapper(Connection.SSH, resourceID, userName, password, prompt, false);

            }

            // Both wrappers share the main session, so their commands go to the same shell as
            // ExecuteCommand.
            pingWrapper = new PingWrapperLinuxShellWrapper(linuxShellWrapper);
            iperfWrapper = new IperfWrapperLinuxShellWrapper(linuxShellWrapper);
            // Ctrl-C clears whatever may be running or half-typed at the prompt before the first
            // real command.
            SendCtrlC();
            return;
        }

        public List<string> GetDeviceIdList()
        {
            throw new NotImplementedException("GetDeviceIdList is not implemented for SSH connections");
        }

        public void DisconnectDevice()
        {
            // Only the main session is closed here.
            linuxShellWrapper.GetTerminalConnection().Close();
        }

        public bool IsConnected()
        {
            //Sending command "pwd" and see if there is a result back. Log directory path is unlikely to change.
            string retVal = ExecuteCommand("pwd");
            // Any non-empty output counts as connected; an empty reply counts as not connected.
            return !(retVal.CompareTo("") == 0);
        }

        public string GetFirmwareVersion()
        {
            Logger.EnqueueInfoText("GetFirmwareVersion() start");

            string lsmod = ExecuteCommand(String.Format("lsmod | grep {0}", driverName));

            // The grep output must contain the driver name, otherwise the module is treated as not
            // loaded and an exception is thrown.
            if (!lsmod.Contains(driverName))
            {
                throw new Exception("Could not find " + driverName + " in the driver module list");
            }

            string ethtoolResults = ExecuteCommand(String.Format("{0} -i {1}", "ethtool", interfaceName));

            // Captures everything after "firmware-version: " on the first matching line of the
            // ethtool -i output; SearchAndMatchPattern throws if no line matches.
            string pattern = @"firmware-version: (.*)";
            string firmwareVersion = SearchAndMatchPattern(ethtoolResults, pattern);

            return firmwareVersion;

        }

        public void GetDeviceTemp(out double tempMAC, out double tempRadio)
        {
            Logger.EnqueueInfoText("GetDeviceTemp() start");

            // Interrupts any foreground command so the cat runs at a prompt.
            SendCtrlC();

            string debugPath = GetDriverDebugFolder();

            string tempResults = ExecuteCommand(String.Format("cat {0}/temp", debugPath));

            // Each value is the text after "T_mac =" or "T_radio =" on its line, e.g. "T_mac =
            // 45.5" gives 45.5; text that does not parse as a number throws with the full output.
            if (!Double.TryParse(SearchAndMatchPattern(tempResults, @"T_mac\s*=\s*(.*)"), out tempMAC))
            {
                throw new Exception("Temp results cannot be parsed. Results = " + tempResults);
            }

            if (!Double.TryParse(SearchAndMatchPattern(tempResults, @"T_radio\s*=\s*(.*)"), out tempRadio))
            {
                throw new Exception("Temp results cannot be parsed. Results = " + tempResults);
            }

                                                                                
            Logger.EnqueueInfoText("GetDeviceTemp() end");
        }

        private string GetDriverDebugFolder()
        {
            // Reads the phy name that the kernel gives the interface, e.g. phy0; Trim drops the
            // trailing newline.
            string phyName = ExecuteCommand("cat /sys/class/net/" + interfaceName + "/phy80211/name").Trim();

            // With the default base this gives "/sys/kernel/debug/ieee80211//phy0/wil6210/", and
            // Linux resolves the doubled slash like a single one.
            string debugPath = debugFolderPath + "/" + phyName + "/wil6210/";

            // The shell's "No such file or directory" text is the only failure sign checked.
            if (ExecuteCommand("ls \"" + debugPath +"\"").Contains("No such file or directory"))
            {
                throw new Exception ("Debug folder at " + debugPath + " does not exists");
            }

            return debugPath;
        }


        public bool IsInterfaceUp()
        {
            string command = @"ifconfig"+ " " + interfaceName;
            string cliResults = ExecuteCommand(command);
            // True when the lowercased ifconfig output contains "up" anywhere, such as in the UP
            // flag.
            return cliResults.ToLower().Contains("up");
        }

        public void GetMCSRate(out int txMCS, out int rxMCS)
        {
            Logger.EnqueueInfoText("GetDeviceTemp() start");
            // Both rates stay -1 until parsed; the method throws rather than return them if either
            // is missing.
            txMCS = -1;
            rxMCS = -1;

            string debugPath = GetDriverDebugFolder();

            string command = String.Format("cat {0}/link", debugPath);

            string cliResult = ExecuteCommand(command);

            string[] linkData = cliResult.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            bool connectedFound = false;
            bool txMcsFound = false;
            bool rxMcsFound = false;

            foreach (string line in linkData)
            {
                // Lines before the first one containing "connected" are skipped, so the rates are
                // only taken from that line onward.
                if (line.ToLower().Contains("connected"))
                {
                    connectedFound = true;
                }

                if (connectedFound)
                {
                    if (line.ToLower().Contains("tx_mcs"))
                    {
                        // The number is everything after the first "=", e.g. "tx_mcs = 7" leaves "
                        // 7", which parses as 7. A line with no "=" keeps its whole text, fails to
                        // parse and throws DataMisalignedException.
                        if (!Int32.TryParse(line.Remove(0, line.IndexOf("=") + 1), out txMCS))
                        {
                            throw new DataMisalignedException(String.Format("Could not parse {0} for TxMCS", line));
                        }

                        txMcsFound = true;
                    }

                    if (line.ToLower().Contains("rx_mcs"))
                    {
                        if (!Int32.TryParse(line.Remove(0, line.IndexOf("=") + 1), out rxMCS))
                        {
                            throw new DataMisalignedException(String.Format("Could not parse {0} for RxMCS", line));
                        }

                        rxMcsFound = true;
                    }
                }
            }

            // Throws unless the connected marker and both rates were all found.
            if (!(connectedFound && txMcsFound && rxMcsFound))
            {
                throw new ArgumentException("TxMCS and RxMCS was not found on the link data: " + cliResult);
            }

        }

        public string GetMacAddress()
        {
            throw new NotImplementedException();
        }

        public PingResults Ping(string ipAddress, int numPackets, int byteCount)
        {
            // Always IPv4; the last argument is passed as null.
            return pingWrapper.Ping(ipAddress, numPackets, byteCount, IPAddressVersion.IPv4, null);
        }

        public string GetIpAddress()
        {
            string result;

            // When the wireless interface belongs to a bridge, the bridge is queried for the
            // address.
            if (IsWlanInterfaceBridged())
            {
                result = ExecuteCommand(@"ifconfig" + " " + bridgeInterfaceName);
            }
            else
            {
                result = ExecuteCommand(@"ifconfig" + " " + interfaceName);
            }

            // Captures the four dotted numbers after "inet addr:" in ifconfig output; output
            // without that form throws.
            string ipAddressPattern = @"inet addr:(\d+\.\d+\.\d+\.\d+)";
            Match m = Regex.Match(result, ipAddressPattern);
            if (m.Success)
            {
                return m.Groups[1].Value;
            }
            else
            {
                Logger.EnqueueVerboseText("No IP address found, command result: " + result);
                throw new Exception("No IP address found, command result: " + result);
            }
        }

        public void SetIperfConfiguration(IPerfConfig iperfConfig)
        {
            // Copies the config's stream-to-port and type-of-service maps into the wrapper used by
            // the iperf calls below.
            iperfWrapper.SetStreamIdentifierToPortMap(iperfConfig.GetStreamIdentifierToPortMap());
            iperfWrapper.SetIperfTypeOfServiceNameMap(iperfConfig.GetTypeOfServiceNameMap());
        }

        public void KillAllIperfProcesses()
        {
            // Uses the separate kill session, because the main shell may be held by a running
            // iperf; a serial connection has no kill session, so the main one is used.
            IperfWrapperLinuxShellWrapper tempIperfWrapper = new IperfWrapperLinuxShellWrapper(linuxShellKillWrapper ?? linuxShellWrapper);
            tempIperfWrapper.KillAllIperfProcesses();
            // Half a second for the killed processes to exit before the caller continues.
            System.Threading.Thread.Sleep(500);
        }

        public void BeginIperfServer(string ipAddress, WLANTrafficType wlanTrafficType, int intervalSec, int windowSizeForTcpK, int lengthOfBufferToReadOrWrite = 0)
        {
            // Every iperf call in this class uses stream 1, the default variant and IPv4, so each
            // device handles a single iperf stream here.
            iperfWrapper.BeginIperfServer(ipAddress, wlanTrafficType, intervalSec, windowSizeForTcpK, 
                                          IPerfStreamIdentifier.IPERF_STREAM_1, lengthOfBufferToReadOrWrite, false, 
                                          IPerfVariant.DEFAULT, IPVersion.IPv4);
        }

        public void EndIperfServer()
        {
            iperfWrapper.EndIperfServer(IPerfStreamIdentifier.IPERF_STREAM_1);
        }

        public void RunIperfClient(string ipAddress, WLANTrafficType traffic, int bwForUDP, int interval, int window, int duration, int lengthOfBufferToReadOrWrite = 0)
        {
            iperfWrapper.RunIperfClient(ipAddress, traffic, bwForUDP, interval, window, 
                                        IPerfStreamIdentifier.IPERF_STREAM_1, duration, 1,
                                        lengthOfBufferToReadOrWrite, 0, IPerfVariant.DEFAULT,
                                        IPerfTypeOfService.DEFAULT, IPVersion.IPv4);
        }

        public void GetIperfClientResults(out double avgThroughputMbps, out double minThroughputMbps, out double maxThroughputMbps)
        {
            // Copies the average, minimum and maximum throughput in Mbps from the wrapper's stream
            // 1 result.
            IPerfResults iperfResults = iperfWrapper.GetIperfClientResults(IPerfStreamIdentifier.IPERF_STREAM_1);
            avgThroughputMbps = iperfResults.ThroughputAvgMbps;
            minThroughputMbps = iperfResults.ThroughputMinMbps;
            maxThroughputMbps = iperfResults.ThroughputMaxMbps;
        }

        public void GetIperfServerResults(out double avgThroughputMbps, out double minThroughputMbps, out double maxThroughputMbps)
        {
            IPerfResults iperfResults = iperfWrapper.GetIperfServerResults(IPerfStreamIdentifier.IPERF_STREAM_1);
            avgThroughputMbps = iperfResults.ThroughputAvgMbps;
            minThroughputMbps = iperfResults.ThroughputMinMbps;
            maxThroughputMbps = iperfResults.ThroughputMaxMbps;
        }

        public void killProcessByName(string processName)
        {
            // killall -9 sends SIGKILL to every process with that name; the name is quoted, and
            // the command has a 3 second timeout.
            ExecuteCommand(@"killall -9 " + QuoteShellArgument(processName), 3000);
        }

        public void setAffinity()
        {
            //this method sets the perfomance required to run over 40MHz channel
            //From driver manual: Numbered by interrupt, on a fixed CPU.
            //The interrupt of interest is: 70: wil6210

            string getInterruptNumberCommand = "cat /proc/interrupts |grep wil6210 |awk '{print $1 - 0}'";

            // awk's "$1 - 0" turns the first column, e.g. "70:", into the number 70, giving one
            // line per wil6210 interrupt.
            string irqNumberRes = ExecuteCommand(getInterruptNumberCommand, 3000);

            foreach (string irqNumber in irqNumberRes.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Writes mask 2, which in smp_affinity selects only CPU 1, for each IRQ found; if
                // none is found nothing changes.
                string affinityConfigCommand = String.Format("echo 2 > /proc/irq/{0}/smp_affinity", irqNumber.Trim());

                ExecuteCommand(affinityConfigCommand, 3000);
            }
        }

        public void SetRxAlign2()
        {
            //this method sets the rx_align parameter to 0 i.e the driver is not allowed to modify the incoming packet in attempt to align it.
            //if the parameters are already set the system will not reboot
            //This step is required in order to support the DB communication needed for the STA.

            string alreadyRun = ExecuteCommand("cat /etc/modules.d/wil6210", 3000);
            // The options file is checked first, so the reboot happens only while the line is
            // missing and later calls pass straight through.
            if (!alreadyRun.Contains("rx_align_2=0"))
            {
                // Overwrites the module options file with the rx_align_2=0 line, then reboots and
                // waits 90 seconds for the board to come back.
                ExecuteCommand(rxAlign2, 3000);
                ExecuteCommand("reboot", 3000);
                System.Threading.Thread.Sleep(90000);
            }
        }

        public void SetPerformance()
        {
            //this method sets the perfomance required to run over 40MHz channel

            foreach (string cmd in performanceScript)
            {
                // Each command gets up to one minute, and its output is not checked, so a failed
                // write does not stop the rest.
                ExecuteCommand(cmd, CSTCore.Utils.TimeStamps.OneMinuteAsTimeSpanInMilliseconds);
            }
        }

        public void DisableNSS()
        {
            foreach (string cmd in disableNSS)
            {
                ExecuteCommand(cmd, CSTCore.Utils.TimeStamps.OneMinuteAsTimeSpanInMilliseconds);
            }
        }

        protected string ExecuteCommand(string cmd, int timeout = CSTCore.Utils.TimeStamps.OneMinuteAsTimeSpanInMilliseconds)
        {
            string returnString = linuxShellWrapper.RunShellCommand(cmd, timeout, false);
            // Every command passes through here and is followed by a 500 ms pause, so each call
            // takes at least half a second.
            System.Threading.Thread.Sleep(500);
            return returnString;
        }

        protected void SendCtrlC()
        {
            // Character 3 is Ctrl-C, sent as a command to interrupt the foreground job.
            ExecuteCommand(Convert.ToString((char)(3)));
        }

        protected static string QuoteShellArgument(string value)
        {
            if (value == null)
            {
                return "''";
            }
            // Wraps the value in single quotes and turns each embedded quote into '\'' so the
            // shell reads it as one literal word, e.g. it's becomes 'it'\''s'; null becomes the
            // empty string ''.
            return "'" + value.Replace("'", "'\\''") + "'";
        }

        protected string SearchAndMatchPattern(string cliInfo, string ssidPattern)
        {
            string[] lines = TextParsing.SplitStringIntoLines(cliInfo, StringSplitOptions.RemoveEmptyEntries);

            foreach (string line in lines)
            {
                Match m = Regex.Match(line, ssidPattern);
                if (m.Success)
                {
                    // The pattern must have exactly one capture group. The first matching line
                    // decides the result, and if no line matches it throws with the pattern and
                    // the full output.
                    if (m.Groups.Count != 2)
                    {
                        throw new Exception("Unexpected output. Return string = " + cliInfo);
                    }
                    return m.Groups[1].Value;
                }
            }

            throw new Exception(String.Format("Cannot find {0}. Return string = {1}", ssidPattern, cliInfo));
        }


        protected bool IsWlanInterfaceBridged()
        {
            string result = ExecuteCommand(@"brctl show");
            // True when the interface name appears anywhere in the brctl show output.
            return (result.Contains(interfaceName));
        }

        //performs operations which should increase the speed of the 11ad interface after each boot.
        private string[] performanceScript = new string[]{
                                          "echo ef > /sys/class/net/wlan0/queues/rx-0/rps_cpus",
                                          "echo ef > /sys/class/net/wlan1/queues/rx-0/rps_cpus",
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
                                          "echo 5000 > /proc/sys/net/core/netdev_max_backlog",
                                            
        };
                                      



        //This is used to set the RX_align parameter to 0
        //rx_align in  the wil 6210 driver was introduced in order to align IP traffic to 16 bit
        //since DB communication does not wrap the IP traffic in IP packets, its input must not be modified by the driver. 
        private string rxAlign2 = "echo \"wil6210 rx_align_2=0\" > /etc/modules.d/wil6210";

        //disabling NSS (hardware accelerator) in attempt to increase performance
        private string[] disableNSS = new string[]{
                                          "rmmod ecm",
                                          "sysctl -w dev.nss.general.redirect=0",
                                          "sysctl -w net.bridge.bridge-nf-call-ip6tables=0",
                                          "sysctl -w net.bridge.bridge-nf-call-iptables=0"
        };

        #endregion
    }
}
