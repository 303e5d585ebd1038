/*
 * Runs the device as a soft access point. It builds a hostapd configuration, writes it to the
 * device with echo $'...', stops any running hostapd and wpa_supplicant, and assigns the interface
 * address. It then starts hostapd in the background and brings the interface up. Success is
 * confirmed by checking that hostapd_cli get_config reports an ssid line.
 */
using System;
using System.Linq;
using System.Text;
using CSTCore.CommonStructures;
using CSTCore.CommonEnums;
using System.Threading;
using CSTCore.Utils;
using CSTCore.Logging;
using System.Text.RegularExpressions;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT.Devices;

namespace RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices
{
    public class Linux_x86DeviceAP : Linux_x86Device, IWLAN_11adAP
    {
        /// <summary>
        /// These are device-side paths for the hostapd configuration file and its log file.
        /// </summary>
        [DutSpecific(Description = "Hostapd file path", FriendlyName = "HostapdfilePath", DefaultValue = "/home/wigig/hostapd.11ad.default.conf")]
        private string hostapdFilePath = "/home/wigig/hostapd.11ad.default.conf";   
        
        [DutSpecific(Description = "Hostapd log file path", FriendlyName = "HostapdLogPath", DefaultValue = "/home/wigig/hostapd.11ad.log")]
        private string hostapdLogFile = "/home/wigig/hostapd.11ad.log";

        /*
         * Configure the Soft AP to default AP settings, use specific channel
         */        
        public string Configure(WLAN_11AD_Channel wlanChannel, string ssid, bool hiddenSsid, string ipAddress_11ad)
        {
            // The configuration is escaped for $'...' quoting so that backslashes and quotes
            // survive the shell echo. Both daemons are killed before the new hostapd starts, and
            // the wait allows them to exit. The SSID passed in is returned unchanged.
            string apDefaultConfig = EscapeForAnsiCQuote(Create11adHostapdConf(interfaceName, ssid, (int)wlanChannel, hiddenSsid));
            PushHostapd(apDefaultConfig, hostapdFilePath);

            killProcessByName(HOSTAPD);
            killProcessByName(WPA_SUPPLICANT);
            Thread.Sleep(500);

            // The old address is cleared first, and then the given address is set with a /24
            // netmask.
            ExecuteCommand(string.Format("ifconfig {0} 0.0.0.0", interfaceName));
            ExecuteCommand(string.Format("ifconfig {0} {1} netmask 255.255.255.0", interfaceName, ipAddress_11ad));

            //Start hostapd
            ExecuteCommand(string.Format("{0} -B -dd -f {2} {1}", HOSTAPD, hostapdFilePath, hostapdLogFile));

            SetRadioState(true);

            return ssid;
        }

       
     
        /// <summary>
        /// Brings the interface up or down, then checks the SAP state through hostapd_cli. It
        /// throws if the SAP is missing after going up, or still present after going down.
        /// </summary>
        public void SetRadioState(bool state)
        {
            if (state)
            {
                ExecuteCommand(string.Format("ifconfig {0} up", interfaceName));

                if(!CheckSapExist())
                {
                    throw new Exception("Error: enable SAP");
                }
            }
            else
            {
                ExecuteCommand(string.Format("ifconfig {0} down", interfaceName));

                if (CheckSapExist())
                {
                    throw new Exception("Error: disable SAP");
                }
            }
        }

        /// <summary>
        /// A channel value of 0 becomes "channel=2", while any other value is written as given, so
        /// 3 gives "channel=3". hiddenState selects ignore_broadcast_ssid=1 or 0.
        /// </summary>
        private string Create11adHostapdConf(string staInterfaceName, string ssid, int channel, bool hiddenState)
        {
            StringBuilder hostapdSetting = new StringBuilder();

            hostapdSetting.Append("logger_syslog=-1\n");
            hostapdSetting.Append("logger_syslog_level=0\n");
            hostapdSetting.Append("logger_stdout=-1\n");
            hostapdSetting.Append("logger_stdout_level=0\n");
            hostapdSetting.Append("interface=" + staInterfaceName + "\n");
            hostapdSetting.Append("driver=nl80211\n");
            hostapdSetting.Append("ssid=" + ssid + "\n");

            if (channel == 0)
                hostapdSetting.Append("channel=2\n");
            else
                hostapdSetting.Append("channel=" + channel.ToString() + "\n");
            
            hostapdSetting.Append("hw_mode=ad\n");
            hostapdSetting.Append("ctrl_interface=/var/run/hostapd\n");

            if(hiddenState)
                hostapdSetting.Append("ignore_broadcast_ssid=1\n");
            else
                hostapdSetting.Append("ignore_broadcast_ssid=0\n");

            return hostapdSetting.ToString();
        }

        /// <summary>
        /// If the first write reports "No such file or directory", the parent directory is created
        /// with mkdir -p and the write is repeated. The output of that second write is not checked.
        /// A path with no '/' makes LastIndexOf return -1, and Substring then throws an
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void PushHostapd(string hostapdContent, string hostapdFilePath)
        {

            if (ExecuteCommand("echo $'" + hostapdContent + "' > " + hostapdFilePath).Contains("No such file or directory"))
            {
                string hostapdConfigDir = hostapdFilePath.Substring(0, hostapdFilePath.LastIndexOf("/"));
                ExecuteCommand("mkdir -p " + hostapdConfigDir);
                ExecuteCommand("echo $'" + hostapdContent + "' > " + hostapdFilePath);
            }
        }

        /// <summary>
        /// Returns true if any examined line of get_config output matches "ssid=". The loop stops
        /// one short of the last line, so that line is never examined.
        /// </summary>
        private bool CheckSapExist()
        {
            string cmd = string.Format("{0} -i {1} get_config", HOSTAPD_CLI, interfaceName);
            string retvalue = ExecuteCommand(cmd);

            string ssidPattern = @"ssid=(.*)";
            string[] lines = TextParsing.SplitStringIntoLines(retvalue, StringSplitOptions.RemoveEmptyEntries);

            for (int i=0; i < lines.Length - 1; i++)
            {
                Match m = Regex.Match(lines[i], ssidPattern);
                if (m.Success)
                {
                    return true;
                }
            }
            return false;

        }
    }

}
