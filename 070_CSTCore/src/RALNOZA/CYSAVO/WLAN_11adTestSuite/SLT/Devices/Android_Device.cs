/*
 * Drives an Android device with an 11ad interface over adb. It reloads the kernel driver, gives
 * the interface an address, and reads the firmware version, temperatures, link MCS rates and IP
 * address by running shell commands and parsing their text output. Every device command goes
 * through the adb wrapper that ConnectToDevice creates, and the ping and iperf wrappers are built
 * on that same wrapper, so ConnectToDevice must run before any other call. Shell arguments built
 * from settings or caller values pass through ShellQuote. Fields tagged DutSpecific are settings
 * that Device_Common finds and changes by reflection, so their values shape every command built
 * here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using CSTCore.TestBedConfig;

using CSTCore.CommonEnums;
using RALNOZA.CYSAVO.QSPRWCNUtility;
using CSTCore.CommonStructures;
using CSTCore.Logging;
using CSTCore.Utils;
using System.Text.RegularExpressions;

using RALNOZA.CTE.WLAN_11adTestSuite;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices;

namespace RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT.Devices
{
    /// <summary>
    /// Shared base for the access point and station classes; it holds the adb session and the
    /// tunable settings that both use to build commands.
    /// </summary>
    public class Android_Device : Device_Common, IDutOptionalConfig
    {
        /// <summary>
        /// Null until ConnectToDevice assigns it; ExecuteCommand, IsConnected and killProcessByName
        /// all use it directly.
        /// </summary>
        protected AdbWrapperLinuxAndroid adbWrapper;
        protected PingWrapperADB pingWrapper;
        /// <summary>
        /// Every iperf call below uses stream 1 over IPv4 on this wrapper.
        /// </summary>
        protected IPerfWrapperADB iperfWrapper;


        /// <summary>
        /// Used as the interface argument in ifconfig, iw and hostapd commands; the settings key is
        /// the field name interfaceName, not the FriendlyName.
        /// </summary>
        [DutSpecific(Description = "11ad Interface Name", FriendlyName = "InterfaceName", DefaultValue = "wlan0")]
        protected string interfaceName = "wlan0";

        /// <summary>
        /// Matched by grep against lsmod output and against debugfs paths, and passed to rmmod.
        /// </summary>
        [DutSpecific(Description = "11ad Driver Name", FriendlyName = "DriverName", DefaultValue = "wil6210")]
        protected string driverName = "wil6210";

        /// <summary>
        /// Loaded by insmod in BringupDriver only when supportInsmodRmmod is true.
        /// </summary>
        [DutSpecific(Description = "11ad Driver path including file", FriendlyName = "DriverFilePath", DefaultValue = "/system/lib/modules/wil6210.ko")]
        protected string driverFilePath = "/system/lib/modules/wil6210.ko";

        /// <summary>
        /// Loaded before the main driver only on builds whose name contains SDM845, and only if
        /// lsmod does not already list it.
        /// </summary>
        [DutSpecific(Description = "11ad MSM proxy driver name", FriendlyName = "MSMProxyName", DefaultValue = "msm_11ad_proxy")]
        protected string msmProxyName = "msm_11ad_proxy";

        [DutSpecific(Description = "11ad MSM proxy driver path including file", FriendlyName = "MSMProxyFilePath", DefaultValue = "/system/lib/modules/msm_11ad_proxy.ko")]
        protected string msmProxyFilePath = "/system/lib/modules/msm_11ad_proxy.ko";

        /// <summary>
        /// Root that GetDriverDebugFolder searches, two levels deep, for a path containing
        /// driverName.
        /// </summary>
        [DutSpecific(Description = "11ad Debug Folder Path", FriendlyName = "DebugFolderPath", DefaultValue = "/sys/kernel/debug/ieee80211/")]
        protected string debugFolderPath = "/sys/kernel/debug/ieee80211/";

        /// <summary>
        /// Passed to iw reg set during both AP and STA configuration.
        /// </summary>
        [DutSpecific(Description = "Regulatory domain", FriendlyName = "regulatoryDomain", DefaultValue = "US")]
        protected string regulatoryDomain = "US";

        /// <summary>
        /// Selects the performance script and decides whether the proxy module is loaded; matched
        /// by substring, not by equality.
        /// </summary>
        [DutSpecific(Description = "Build name", FriendlyName = "buildVersion", DefaultValue = "MSM8998")]
        protected string buildVersion = "MSM8998";

        /// <summary>
        /// When false, BringupDriver leaves loaded modules alone and only resets the interface
        /// address.
        /// </summary>
        [DutSpecific(Description = "Device support insmod/rmmod", FriendlyName = "supportInsmodRmmod", DefaultValue = "true")]
        protected bool supportInsmodRmmod = true;

        /// <summary>
        /// SetPerformance runs this array as one shell line; it is chosen for every build name that
        /// does not contain MSM8996.
        /// </summary>
        private string[] performanceScript8998 = 
        new string[]{
                            "echo MSM8998 performance script",
                            "echo ef > /sys/class/net/wlan0/queues/rx-0/rps_cpus",
                            "echo ef > /sys/class/net/wlan1/queues/rx-0/rps_cpus",
                            "echo ef > /sys/class/net/wigig0/queues/rx-0/rps_cpus",
                            "echo ef > /sys/class/net/bond0/queues/rx-0/rps_cpus",
                            "echo 8291456 > /proc/sys/net/core/rmem_max",
                            "echo 524288 > /proc/sys/net/core/rmem_default",
                            "echo 8291456 > /proc/sys/net/core/wmem_max",
                            "echo 524288 > /proc/sys/net/core/wmem_default",
                            "echo 524288 6291456 8291456 > /proc/sys/net/ipv4/tcp_rmem",
                            "echo 524288 6291456 8291456 > /proc/sys/net/ipv4/tcp_wmem",
                            "echo 8800000 > /proc/sys/net/ipv4/tcp_limit_output_bytes",
                            "echo 45 >/sys/kernel/debug/msm-bus-dbg/shell-client/mas",
                            "echo 512 > /sys/kernel/debug/msm-bus-dbg/shell-client/slv",
                            "echo 28864000000 > /sys/kernel/debug/msm-bus-dbg/shell-client/ab",
                            "echo 28864000000 > /sys/kernel/debug/msm-bus-dbg/shell-client/ib",
                            "echo 1 > /sys/kernel/debug/msm-bus-dbg/shell-client/update_request",
                            "echo performance > /sys/class/devfreq/soc:qcom,cpubw/governor",
                            "echo Y > /sys/module/lpm_levels/parameters/sleep_disabled",
                            "echo performance > /sys/devices/system/cpu/cpu0/cpufreq/scaling_governor",
                            "echo performance > /sys/devices/system/cpu/cpu1/cpufreq/scaling_governor",
                            "echo performance > /sys/devices/system/cpu/cpu2/cpufreq/scaling_governor",
                            "echo performance > /sys/devices/system/cpu/cpu3/cpufreq/scaling_governor",
                            "echo performance > /sys/devices/system/cpu/cpu4/cpufreq/scaling_governor",
                            "echo performance > /sys/devices/system/cpu/cpu5/cpufreq/scaling_governor",
                            "echo performance > /sys/devices/system/cpu/cpu6/cpufreq/scaling_governor",
                            "echo performance > /sys/devices/system/cpu/cpu7/cpufreq/scaling_governor"};

        /// <summary>
        /// Lines starting with "###" are left out when the script is joined, so those settings are skipped.
        /// </summary>
        private string[] performanceScript8996 =
        new string[]{
                            "echo MSM8996 performance script",
                            "echo e > /sys/class/net/wlan0/queues/rx-0/rps_cpus",
                            "echo e > /sys/class/net/wlan1/queues/rx-0/rps_cpus",
                            "echo e > /sys/class/net/wigig0/queues/rx-0/rps_cpus",
                            "echo e > /sys/class/net/bond0/queues/rx-0/rps_cpus",
                            "echo 8291456 > /proc/sys/net/core/rmem_max",
                            "echo 524288 > /proc/sys/net/core/rmem_default",
                            "echo 8291456 > /proc/sys/net/core/wmem_max",
                            "echo 524288 > /proc/sys/net/core/wmem_default",
                            "echo 524288 6291456 8291456 > /proc/sys/net/ipv4/tcp_rmem",
                            "echo 524288 6291456 8291456 > /proc/sys/net/ipv4/tcp_wmem",
                            "echo 8800000 > /proc/sys/net/ipv4/tcp_limit_output_bytes",
                            "### echo 1 > /proc/sys/net/ipv4/tcp_use_userconfig",
                            "### echo 20 > /proc/sys/net/ipv4/tcp_delack_seg",
                            "echo 100 > /sys/kernel/debug/msm-bus-dbg/shell-client/mas",
                            "echo 512 > /sys/kernel/debug/msm-bus-dbg/shell-client/slv",
                            "echo 0 > /sys/kernel/debug/msm-bus-dbg/shell-client/ab",
                            "echo 17464000000 > /sys/kernel/debug/msm-bus-dbg/shell-client/ib",
                            "echo 1 > /sys/kernel/debug/msm-bus-dbg/shell-client/update_request ",
                            "echo performance > /sys/devices/system/cpu/cpu0/cpufreq/scaling_governor",
                            "echo performance > /sys/devices/system/cpu/cpu1/cpufreq/scaling_governor",
                            "echo performance > /sys/devices/system/cpu/cpu2/cpufreq/scaling_governor",
                            "echo performance > /sys/devices/system/cpu/cpu3/cpufreq/scaling_governor"};

        /// <summary>
        /// Connects to Device using a resourceID. Must be called before using any other methods.
        /// </summary>
        /// <param name="resourceID">Resource ID string.</param>
        public void ConnectToDevice(string resourceID)
        {
            // Connect to adb device 
            adbWrapper = new AdbWrapperLinuxAndroid(resourceID, false);

            // Start PingWrapper and IPerfWrapper, since the device is now connected
            pingWrapper = new PingWrapperADB(adbWrapper, "");
            iperfWrapper = new IPerfWrapperADB(adbWrapper, "");

            // Make sure the correct mode for running is set
            adbWrapper.UseBusyBox = false;

            // Restart as root in case it is not already
            adbWrapper.RestartDaemonAsRoot();

            // Must stay after RestartDaemonAsRoot, because rmmod, insmod and ifconfig need root on
            // the device; it also gives the interface the default address 192.168.43.100.
            BringupDriver();
        }

        /// <summary>
        /// Returns a list of devices - If there are devices available, the full ID (USB ID) of the device is returned
        /// </summary>
        /// <returns></returns>
        public List<string> GetDeviceIdList()
        {
            // Uses the static adb helper, so it needs no open session and can run before
            // ConnectToDevice.
            return CSTCore.Utils.AdbWrapperBase.GetDeviceIdList(5*1000, false);
        }


        public void DisconnectDevice()
        {
            
        }

        public bool IsConnected()
        {
            // Uses adbWrapper, so ConnectToDevice must have run first.
            return adbWrapper.IsDeviceAvailable();
        }

        public string GetFirmwareVersion()
        {
            Logger.EnqueueInfoText("GetFirmwareVersion() start");
            // grep keeps only lsmod lines that name the driver. If the result lacks the name,
            // BringupDriver reloads the driver, which also resets the interface address to its
            // default.
            string driverCheck = ExecuteCommand(string.Format("lsmod | grep {0}", ShellQuote(driverName)));
            if (driverCheck.Contains(driverName) == false)
                BringupDriver();

            string debugFolder = GetDriverDebugFolder();
            string fw_versionPath = string.Format("{0}/{1}", debugFolder, "fw_version");
            string fw_version = ExecuteCommand(string.Format("cat {0}", ShellQuote(fw_versionPath)));
            // Removes every CRLF pair so the version comes back as a single line.
            return fw_version.Replace("\r\n", "");
        }

        public void GetDeviceTemp(out double tempMAC, out double tempRadio)
        {
            Logger.EnqueueInfoText("GetDeviceTemp() start");
            string debugFolder = GetDriverDebugFolder();
            string tempPath = string.Format("{0}/{1}", debugFolder, "temp");
            string debugInfo = ExecuteCommand(string.Format("cat {0}", ShellQuote(tempPath)));

            // Returns the text after the equals sign on the first line naming T_mac; for example
            // "T_mac = 45.5" gives 45.5. A missing label throws in SearchAndMatchPattern, and an
            // unparsable value throws here.
            if (double.TryParse(SearchAndMatchPattern(debugInfo, @"T_mac\s*=\s*(.*)"), out tempMAC) == false)
                throw new Exception("Temp results cannot be parsed. Results = " + debugInfo);
            if (double.TryParse(SearchAndMatchPattern(debugInfo, @"T_radio\s*=\s*(.*)"), out tempRadio) == false)
                throw new Exception("Temp results cannot be parsed. Results = " + debugInfo);

            Logger.EnqueueInfoText("GetDeviceTemp() end");
        }

        public void GetMCSRate(out int txMCS, out int rxMCS)
        {
            Logger.EnqueueInfoText("GetDeviceTemp() start");
            // Out parameters must be assigned before the loop; -1 stays if a label never appears,
            // but the final check then throws.
            txMCS = -1;
            rxMCS = -1;
            string debugFolder = GetDriverDebugFolder();
            string commandToRun = string.Format("cat {0}", ShellQuote(debugFolder + "/link"));
            string debugInfoRaw = ExecuteCommand(commandToRun);
            string[] debugInfoStrings = debugInfoRaw.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            bool isConnected = false;
            bool isTxMcsParsed = false;
            bool isRxMcsParsed = false;

            foreach (var currString in debugInfoStrings)
            {
                if (currString.ToLower().Contains("connected"))
                    isConnected = true;
                // MCS lines count only once a line containing connected has been seen, compared
                // case-insensitively; lines before it are ignored.
                if (isConnected)
                {
                    if (currString.ToLower().Contains("tx_mcs"))
                    {
                        // Takes everything after the first equals sign: "tx_mcs = 8" leaves " 8",
                        // which int.TryParse reads as 8. A line with no equals sign keeps its
                        // whole text, fails to parse and throws.
                        if (int.TryParse(currString.Remove(0, currString.IndexOf("=") + 1), out txMCS) == false)
                            throw new System.DataMisalignedException(string.Format("Could not parse {0} for TxMCS", currString));
                        isTxMcsParsed = true;
                    }
                    if (currString.ToLower().Contains("rx_mcs"))
                    {
                        if (int.TryParse(currString.Remove(0, currString.IndexOf("=") + 1), out rxMCS) == false)
                            throw new System.DataMisalignedException(string.Format("Could not parse {0} for RxMCS", currString));
                        isRxMcsParsed = true;
                    }
                }
            }

            // Uses & over the three flags, so a missing connected line or either MCS value throws;
            // when several lines match, the last one wins.
            if ((isConnected & isTxMcsParsed & isRxMcsParsed) == false)
                throw new ArgumentException("TxMCS and RxMCS was not found on the link data: " + debugInfoRaw);
        }

        private string GetDriverDebugFolder()
        {
            // du lists entries up to two levels below the debug root, and grep keeps those whose
            // path contains driverName; no match means the driver has no debug folder there.
            string driverDebugPath = ExecuteCommand(string.Format("du -d 2 {0} | grep {1}", ShellQuote(debugFolderPath), ShellQuote(driverName)));
            if (driverDebugPath.Contains(driverName) == false)
                throw new Exception(string.Format("Debug folder on {0} doesn't have {1} location!", debugFolderPath, driverName));

            // Trims leading '0' and tab characters, so a du line "0\t<path>" becomes just the
            // path; the CRLF pairs are removed next.
            driverDebugPath = driverDebugPath.TrimStart("0\t".ToCharArray());
            driverDebugPath = driverDebugPath.Replace("\r\n", "");
            return driverDebugPath;
        }

        public bool IsInterfaceUp()
        {
            string commandToRun = "ifconfig " + ShellQuote(interfaceName);

            string ifaceResults = ExecuteCommand(commandToRun);

            // Any "up" in the lowercased ifconfig text counts, including the UP flag.
            return ifaceResults.ToLower().Contains("up");
        }

        public string GetMacAddress()
        {
            throw new NotImplementedException();
        }

        public PingResults Ping(string ipAddress, int numPackets, int byteCount)
        {
            // Always uses IPv4, and the last argument is passed as null.
            return pingWrapper.Ping(ipAddress, numPackets, byteCount, IPAddressVersion.IPv4, null);
        }



        public string GetIpAddress()
        {
            string ifconfigOutput = ExecuteCommand("ifconfig " + ShellQuote(interfaceName));

            // The "inet addr:" form is tried first, and the "ip <address>" form is the fallback;
            // the first capture of the first pattern that matches is returned.
            string ipv4Pattern = @"inet addr:(\d+\.\d+\.\d+\.\d+)";

            Match ipv4Match = Regex.Match(ifconfigOutput, ipv4Pattern);

            if (ipv4Match.Success)
                return ipv4Match.Groups[1].Value;

            ipv4Pattern = @"ip (\d+\.\d+\.\d+\.\d+)";
            ipv4Match = Regex.Match(ifconfigOutput, ipv4Pattern);


            if (ipv4Match.Success)
                return ipv4Match.Groups[1].Value;


            Logger.EnqueueVerboseText("No IP address found, command result: " + ifconfigOutput);

            // Neither pattern matched, for example on an interface with no address; the raw output
            // is both logged and placed in the exception.
            throw new Exception("No IP address found, command result: " + ifconfigOutput);

        }

        public void SetPerformance()
        {
            Logger.EnqueueInfoText("Running performance script for " + buildVersion);

            // MSM8996 gets its own script; every other build name, including SDM845 and unknown
            // ones, gets the MSM8998 script.
            string[] myScript = buildVersion.Contains("MSM8996") ? performanceScript8996 : 
                                buildVersion.Contains("MSM8998") ? performanceScript8998 : 
                                buildVersion.Contains("SDM845") ? performanceScript8998 : performanceScript8998;

             // Lines starting with ### are dropped and the rest are joined with ';' into one shell
             // line, so each echo runs even if an earlier one fails; ignoreUnknownErrors is true
             // here.
             ExecuteCommand(string.Join(";", myScript.Where(line => !line.StartsWith("###"))).ToString(), 60000, true);
        }

        public void SetIperfConfiguration(IPerfConfig iperfConfig)
        {
            // Copies the caller's stream-to-port and type-of-service maps into the iperf wrapper
            // that the methods below use.
            iperfWrapper.SetStreamIdentifierToPortMap(iperfConfig.GetStreamIdentifierToPortMap());
            iperfWrapper.SetIperfTypeOfServiceNameMap(iperfConfig.GetTypeOfServiceNameMap());
        }

        // Will kill all existing iperf processes running.  Typically called at start of a test
        public void KillAllIperfProcesses()
        {
            iperfWrapper.KillAllIperfProcesses();
        }

        public void BeginIperfServer(string ipAddress, WLANTrafficType wlanTrafficType, int intervalSec, int windowSizeForTcpK, int lengthOfBufferToReadOrWrite = 0)
        {
            // Server and client use stream 1, IPv4 and the default variant, so one stream per
            // device is driven from here.
            iperfWrapper.BeginIperfServer(ipAddress, wlanTrafficType, intervalSec, windowSizeForTcpK, IPerfStreamIdentifier.IPERF_STREAM_1, lengthOfBufferToReadOrWrite, false, IPerfVariant.DEFAULT, IPVersion.IPv4);
        }

        public void EndIperfServer()
        {
            iperfWrapper.EndIperfServer(IPerfStreamIdentifier.IPERF_STREAM_1);
        }

        public void RunIperfClient(string ipAddress, WLANTrafficType traffic, int bwForUDP, int interval, int window, int duration, int lengthOfBufferToReadOrWrite = 0)
        {
            // Uses the same stream 1 as BeginIperfServer and the result getters, so client results
            // belong to this run.
            iperfWrapper.RunIperfClient(ipAddress, traffic, bwForUDP, interval, window, IPerfStreamIdentifier.IPERF_STREAM_1, duration, 1, lengthOfBufferToReadOrWrite, 0, IPerfVariant.DEFAULT, IPerfTypeOfService.DEFAULT, IPVersion.IPv4);
        }

        public void GetIperfClientResults(out double avgThroughputMbps, out double minThroughputMbps, out double maxThroughputMbps)
        {
            // Reads results for stream 1, the stream that RunIperfClient uses.
            IPerfResults clientResults = iperfWrapper.GetIperfClientResults(IPerfStreamIdentifier.IPERF_STREAM_1);

            avgThroughputMbps = clientResults.ThroughputAvgMbps;
            minThroughputMbps = clientResults.ThroughputMinMbps;
            maxThroughputMbps = clientResults.ThroughputMaxMbps;
        }

        public void GetIperfServerResults(out double avgThroughputMbps, out double minThroughputMbps, out double maxThroughputMbps)
        {
            IPerfResults serverResults = iperfWrapper.GetIperfServerResults(IPerfStreamIdentifier.IPERF_STREAM_1);

            avgThroughputMbps = serverResults.ThroughputAvgMbps;
            minThroughputMbps = serverResults.ThroughputMinMbps;
            maxThroughputMbps = serverResults.ThroughputMaxMbps;
        }

        public void killProcessByName(string processName)
        {
            // The AP class calls this to stop hostapd and wpa_supplicant before it reconfigures.
            adbWrapper.KillProcessByName(processName);
        }

        protected void BringupDriver(string ipAddress_11ad = "192.168.43.100")
        {
            if (supportInsmodRmmod)
            {
                // Unknown errors are ignored so that a driver that is not yet loaded does not stop
                // the reload.
                ExecuteCommand("rmmod " + ShellQuote(driverName), 60000, true);

                if (buildVersion.Contains("SDM845") && !ExecuteCommand("lsmod").Contains(msmProxyName))
                {
                    ExecuteCommand("insmod " + ShellQuote(msmProxyFilePath));
                }

                ExecuteCommand("insmod " + ShellQuote(driverFilePath));
            }

            // Takes the interface down and then brings it up with the address, both in one shell
            // line.
            ExecuteCommand(string.Format("ifconfig {0} down; ifconfig {0} {1} netmask 255.255.255.0 up", ShellQuote(interfaceName), ShellQuote(ipAddress_11ad)));
        }

        protected string ExecuteCommand(string cmd, int timeout = 60000, bool ignoreUnknownErrors = false)
        {
            // Every shell command in these classes passes through here; the timeout defaults to
            // 60000, and only SetPerformance and the rmmod step pass ignoreUnknownErrors as true.
            return adbWrapper.RunShellCommand(cmd, timeout, false, ignoreUnknownErrors);
        }

        // Wraps a value in single quotes so the device shell treats it as one literal argument
        protected static string ShellQuote(string value)
        {
            if (value == null)
                return "''";

            // Each embedded quote closes the literal, adds an escaped quote and reopens it, so
            // it's becomes 'it'\''s'; null becomes '', an empty argument.
            return "'" + value.Replace("'", "'\\''") + "'";
        }

        protected string SearchAndMatchPattern(string cliInfo, string ssidPattern)
        {
            // Lines are tried in order, and the first line the pattern matches decides the result.
            string[] stringLines = TextParsing.SplitStringIntoLines(cliInfo, StringSplitOptions.RemoveEmptyEntries);

            foreach (string cliLine in stringLines)
            {
                Match ssidMatch = Regex.Match(cliLine, ssidPattern);

                if (ssidMatch.Success)
                {
                    // The pattern must have exactly one capture group, because Groups also counts
                    // the whole match; so 2 means one group.
                    if (ssidMatch.Groups.Count != 2)
                        throw new Exception("Unexpected output. Return string = " + cliInfo);

                    return ssidMatch.Groups[1].Value;
                }
            }

            // No line matched; GetDeviceTemp lets this exception propagate to its caller.
            throw new Exception(string.Format("Cannot find {0}. Return string = {1}", ssidPattern, cliInfo));
        }

    }


}
