/*
 * Runs the device as a wireless station through wpa_supplicant and wpa_cli. Configure writes a
 * wpa_supplicant configuration for an open network, assigns the interface address and starts a
 * fresh wpa_supplicant in the background, logging to a file. The connect, scan, status and
 * disconnect methods send wpa_cli commands on that interface, so they depend on the instance
 * Configure started. Their text output is either logged or parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CSTCore.CommonStructures;
using CSTCore.CommonEnums;
using CSTCore.Utils;
using CSTCore.Logging;
using CSTCore.Connections;
using System.Text.RegularExpressions;
using System.Threading;
using System.Diagnostics;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT.Devices;

namespace RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices
{
    public class Linux_x86DeviceSTA : Linux_x86Device, IWLAN_11adSTA
    {
        /// <summary>
        /// These are device-side paths for the wpa_supplicant log file and configuration file.
        /// </summary>
        [DutSpecific(Description = "WPA_supplicant log file path", FriendlyName = "WpaSupplicantLogFile", DefaultValue = "/home/wigig/wpa_supplicant.log")]
        private string supplicantLogFile = "/home/wigig/wpa_supplicant.log";

        [DutSpecific(Description = "WPA_supplicant config file path", FriendlyName = "WpaSupplicantConfigFile", DefaultValue = "/home/wigig/wpa_supplicant.11ad.conf")]
        private string supplicantConfigFile = "/home/wigig/wpa_supplicant.11ad.conf";          

        /// <summary>
        /// The SSID is escaped and wrapped in $'...' quoting. The wpa_cli reply is only logged, not
        /// checked.
        /// </summary>
        public void ConnectToAccessPoint(string ssid)
        {
            Logger.EnqueueInfoText(string.Format("Connecting to SSID {0}", ssid));
                       
            string cmd = string.Format("{0} -i {1} select_network $'{2}'", this.WPA_CLI, interfaceName, EscapeForAnsiCQuote(ssid));
            string retvalue = ExecuteCommand(cmd);

            Logger.EnqueueInfoText("returned with result : " + retvalue);
        }

        /// <summary>
        /// Repeats wpa_cli scan until scanTimeout milliseconds pass, and each command also uses
        /// scanTimeout as its own timeout. A reply containing "fail" in any case is retried
        /// immediately. Any other reply fetches the results: two or more lines end the loop, and
        /// fewer trigger a 500 ms wait and another try. A timeout of 0 never enters the loop and
        /// throws.
        /// </summary>
        public AvailableNetwork Scan(int scanTimeout)
        {
            string retvalue = "";
            int scanCounter = 1;
            Stopwatch sw = new Stopwatch();
            sw.Start();

            bool isSearchComplete = false;
            {
                Logger.EnqueueInfoText("Trigger scan comand");
                while (sw.Elapsed.TotalMilliseconds < scanTimeout)
                {
                    Logger.EnqueueInfoText("Scan #" + scanCounter);
                    scanCounter++;
                    string cmd = string.Format("{0} -i {1} scan", this.WPA_CLI, interfaceName);
                    retvalue = this.linuxShellWrapper.RunShellCommand(cmd, scanTimeout, false);

                    string pattern = @"(?i:fail)";
                    Match m = Regex.Match(retvalue, pattern);

                    // if no OK then redo
                    if (!m.Success)
                    {
                        isSearchComplete = true;

                        if (isSearchComplete)
                        {
                            // Appending "_results" turns the scan command into scan_results.
                            retvalue = ExecuteCommand(cmd + "_results");
                            Logger.EnqueueInfoText(retvalue);
                            string[] lines = TextParsing.SplitStringIntoLines(retvalue, StringSplitOptions.RemoveEmptyEntries);

                            if (lines.Length >= 2)
                            {
                                break;
                            }
                            else
                                Thread.Sleep(500);
                        }
                    }
                }
            }

            // This throws only if no scan reply was ever accepted. If a reply was accepted but the
            // results never reached two lines, the parser below throws instead.
            if (!isSearchComplete)
                throw new Exception("Fail to preform scan command , returned with " + retvalue);

            return returnallavailablenetworks(retvalue);

        }

        /* method of append the network with NetworkId , Ssid , BSSID , ChannelID , RSSI , and Security
           to List of available networks */               
        private AvailableNetwork returnallavailablenetworks(string rawAvilableNetworks)
        {
            // Skips the first (header) line. Each later line is split on whitespace, and its first
            // five non-empty tokens are stored as MAC, frequency, RSSI, capabilities and name,
            // with any further tokens ignored. For example, "aa:bb:cc:dd:ee:ff 60480 -40 [ESS]
            // net1" adds 60480 and -40 as integers and "net1" as the name. A non-numeric frequency
            // or RSSI makes Convert throw a FormatException.
            AvailableNetwork availableNetwork = new AvailableNetwork();
            List<string> returnlist = new List<string>();
            string[] lines = TextParsing.SplitStringIntoLines(rawAvilableNetworks, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length >= 2)
            {
                // start from the first line
                for (int i = 1; i < lines.Length; i++)
                {
                    // The trimmed string is not stored. Leading or trailing blanks therefore
                    // produce empty tokens, which the loop skips.
                    lines[i].Trim();
                    string[] splittedLine = lines[i].Split(null);
                    int j = 0;
                    foreach (string line in splittedLine)
                    {
                        if (line != string.Empty)
                        {
                            switch (j)
                            {
                                case 0:
                                    availableNetwork.macIds.Add(line);
                                    break;
                                case 1:
                                    availableNetwork.frequencies.Add(Convert.ToInt32(line));
                                    break;
                                case 2:
                                    availableNetwork.rssi.Add(Convert.ToInt32(line));
                                    break;
                                case 3:
                                    availableNetwork.capabilities.Add(line);
                                    break;
                                case 4:
                                    availableNetwork.networkNames.Add(line);
                                    break;

                            }
                            if (j == 4)
                                break;
                            j++;
                        }

                    }
                }
            }
            else
            {
                throw new Exception(string.Format("WPA_CLI results are not right. Return value = {0}", rawAvilableNetworks));
            }
            // Counts every line after the header as a network.
            availableNetwork.totalNetwork = lines.Length - 1;
           
            return availableNetwork;
        }

        /// <summary>
        /// Runs wpa_cli status and returns only the connected flag from the parsed result.
        /// </summary>
        public bool GetConnectionStatus()
        {
            Logger.EnqueueInfoText("Trigger status comand");
            string retvalue = ExecuteCommand(string.Format("wpa_cli -i " + interfaceName + " status "));
            Logger.EnqueueInfoText("returned with result : " + retvalue);

            return Parse_Wlan11AD_WPA_Supplicant_ConnectionStatus(retvalue).connected;
        }

        /// <summary>
        /// The disconnect reply is only logged, not checked.
        /// </summary>
        public void Disconnect()
        {
            Logger.EnqueueInfoText("Trigger disconnect comand");
            string retvalue = ExecuteCommand(string.Format("wpa_cli -i " + interfaceName + " disconnect"));
            Logger.EnqueueInfoText("returned with result : " + retvalue);
        }

       
        /* method to get the connection status for the connected SSID */
        private ConnectionStatus Parse_Wlan11AD_WPA_Supplicant_ConnectionStatus(string rawConnectionStatus)
        {
            // Every field starts empty or false, and only connected and macAddress are ever filled
            // in. Because (.*) stops at '\n' but not at '\r', the match can be
            // "wpa_state=COMPLETED\r". Splitting on '=' and '\r' and taking element 1 then gives
            // "COMPLETED".
            ConnectionStatus connectionStatus = new ConnectionStatus();
            connectionStatus.connected = false;  // SLT team uses dummy implementation and only checks connection flag
            connectionStatus.ipAddress = "";
            connectionStatus.macAddress = "";
            connectionStatus.ssid = "";
            connectionStatus.rssi = 0;
            connectionStatus.linkspeed = 0;
            Logger.EnqueueInfoText("Parsing raw connection status: " + rawConnectionStatus);
            
            string wpaState = @"(?i:wpa_state=)(.*)";

            string bssidPattern = @"(?i:bssid=)(.*)";

            string returnValue_WpaState_Value = String.Empty;

            Match m = Regex.Match(rawConnectionStatus, wpaState);
            if (m.Success)
            {
                returnValue_WpaState_Value = m.Value.Split(new char[] { '=', '\r' })[1];
            }

            // This loop only writes a log entry. An empty state value is contained in every name,
            // so it matches the first one.
            foreach (string name in Enum.GetNames(typeof(Wpa_State)))
            {
                if (name.Contains(returnValue_WpaState_Value))
                {
                    Logger.EnqueueInfoText(string.Format("Current wpa state {0}", returnValue_WpaState_Value));
                    break;
                }
            }
            // The enum name _COMPLETED with underscores removed gives "COMPLETED", which is
            // compared case-sensitively. Only on that match is the station marked connected and
            // the bssid value stored as macAddress.
            string isWpaCompleted = Enum.GetName(typeof(Wpa_State), Wpa_State._COMPLETED).Replace("_", string.Empty);
            if (returnValue_WpaState_Value.Equals(isWpaCompleted))
            {
                connectionStatus.connected = true;

                m = Regex.Match(rawConnectionStatus, bssidPattern);
                if (m.Success)
                {
                    connectionStatus.macAddress = m.Value.Split(new char[] { '=', '\r' })[1];
                }
            }          

            return connectionStatus;
        }

        /// <summary>
        /// The configuration is written with the same fallback as the AP: create the directory and
        /// write again on "No such file or directory". The interface is given a /24 address and
        /// brought up. Any running wpa_supplicant is then killed before a new one starts with the
        /// nl80211 driver and verbose, timestamped output. Its output is redirected to the log
        /// file, and it runs in the background.
        /// </summary>
        public void Configure(string ssid, string ipAddress_11ad)
        {

            string supplicantConfigContent = EscapeForAnsiCQuote(CreateWpaSupplicatFileContent(ssid));

            if (ExecuteCommand("echo $'" + supplicantConfigContent + "' > " + supplicantConfigFile).Contains("No such file or directory"))
            {
                string supplicantConfigDir = supplicantConfigFile.Substring(0, supplicantConfigFile.LastIndexOf("/"));
                ExecuteCommand("mkdir -p " + supplicantConfigDir);
                ExecuteCommand("echo $'" + supplicantConfigContent + "' > " + supplicantConfigFile);
            }

            ExecuteCommand(string.Format("ifconfig {0} {1} netmask 255.255.255.0 up", interfaceName, ipAddress_11ad));

            this.killProcessByName("wpa_supplicant");

            // Removes the leftover control socket for this interface. This path matches
            // ctrl_interface in CreateWpaSupplicatFileContent, so the two must change together.
            ExecuteCommand("rm /var/run/wpa_supplicant/" + this.interfaceName);            
            
            string p4 = string.Format(" -i {0} -c {1} -Dnl80211", interfaceName, supplicantConfigFile);
            p4 += " -ddd -t";

            ExecuteCommand(this.WPA_SUPPLICANT + p4 + " > " + supplicantLogFile + " &");
        }

        /// <summary>
        /// Builds a configuration with one network block for the given SSID, written in double
        /// quotes, using key_mgmt=NONE for an open network.
        /// </summary>
        private string CreateWpaSupplicatFileContent(string ssid)
        {
            StringBuilder wpaSupplicantConf = new StringBuilder();
            wpaSupplicantConf.Append("update_config=1\n");
            wpaSupplicantConf.Append("ctrl_interface=/var/run/wpa_supplicant\n");
            wpaSupplicantConf.Append("eapol_version=1\n");
            wpaSupplicantConf.Append("ap_scan=1\n");
            wpaSupplicantConf.Append("network={\n");            
            wpaSupplicantConf.Append("    ssid=\"" + ssid + "\"\n");
            wpaSupplicantConf.Append("    key_mgmt=NONE\n");
            wpaSupplicantConf.Append("}\n");

            return wpaSupplicantConf.ToString();
        }
    }

}
