/*
 * Runs the device as an 11ad access point. Configure stops any running hostapd and wpa_supplicant,
 * writes a hostapd configuration built in memory to the device with a shell echo, gives the
 * interface an address and regulatory domain, then starts hostapd and confirms it is in the
 * process list before applying the performance script. Shell access, settings and quoting come
 * from Android_Device, so ConnectToDevice must have run first. hostapdFilePath is one more setting
 * that can be changed by reflection.
 */
using CSTCore.CommonEnums;
using CSTCore.CommonStructures;
using CSTCore.Logging;
using CSTCore.Utils;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

using RALNOZA.CTE.WLAN_11adTestSuite;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices;

namespace RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT.Devices
{
    public class Android_DeviceAP : Android_Device, IWLAN_11adAP, IWLAN_11adDevice
    {

        //******** Constants ********
        const string IW = "iw";
        /// <summary>
        /// Process name that is killed before each configuration, launched afterwards, and looked
        /// for by CheckHostapd.
        /// </summary>
        const string HOSTAPD = "hostapd";
        const string WPA_SUPPLICANT = "wpa_supplicant";
        const string HOSTAPD_CLI = "hostapd_cli";
        //***************************

        [DutSpecific(Description = "Hostapd file path", FriendlyName = "HostapdfilePath", DefaultValue = "/data/user/hostapd.11ad.default.conf")]
        private string hostapdFilePath = "/data/user/hostapd.11ad.default.conf";

        #region IWLAN_11adAP Members

        public string Configure(WLAN_11AD_Channel wlanChannel, string ssid, bool hiddenSsid, string ipAddress_11ad)
        {
            Logger.EnqueueInfoText("*******************************");
            Logger.EnqueueInfoText("Configuring AP");
            Logger.EnqueueInfoText("*******************************");

            // Killing any earlier hostapd first means CheckHostapd below can only find the
            // instance started here.
            killProcessByName(HOSTAPD);
            killProcessByName(WPA_SUPPLICANT);

            // The channel enum is cast to int to get the number written into the configuration.
            string currHostapdFile = Create11adHostapdConf(interfaceName, ssid, (int)wlanChannel, hiddenSsid);
            PushHostapd(currHostapdFile, hostapdFilePath);


            // Unlike BringupDriver, this does not take the interface down first; each step is
            // followed by a 500 ms pause.
            ExecuteCommand(string.Format("ifconfig {0} {1} netmask 255.255.255.0 up", ShellQuote(interfaceName), ShellQuote(ipAddress_11ad)));
            Thread.Sleep(500);

            ExecuteCommand(string.Format("{0} reg set {1}", IW, ShellQuote(regulatoryDomain)));
            Thread.Sleep(500);

            if (IsInterfaceUp() == false)
                throw new Exception("Interface is down after configuration!");
            Thread.Sleep(500);

            for (int i = 0; i < 3; i++)
            {
                Logger.EnqueueInfoText(string.Format("Launch hostapd - retry {0}", i));
                // -B runs hostapd in the background so the command returns, and -dd raises its
                // debug output; there are up to 3 attempts, each followed by bringing the
                // interface up and checking the process list.
                ExecuteCommand(string.Format("{0} -B -dd {1}", HOSTAPD, ShellQuote(hostapdFilePath)));
                SetRadioState(true);
                if (CheckHostapd() == true)
                    break;
                else
                    Thread.Sleep(500);
            }

            // Checked once more after the loop, because the third failed attempt ends with only a
            // pause.
            if (CheckHostapd() != true)
                throw new System.Exception("Could not find hostapd process running after configuration");

            SetPerformance();

            // Returns the SSID exactly as passed in.
            return ssid;
        }

        #endregion

        #region IWLAN_11adDevice members

        public void SetRadioState(bool state)
        {
            Logger.EnqueueInfoText("*******************************");
            Logger.EnqueueInfoText("Set Radio State");
            Logger.EnqueueInfoText("*******************************");


            if (state)
                ExecuteCommand(string.Format("ifconfig {0} up", ShellQuote(interfaceName)));
            else
                ExecuteCommand(string.Format("ifconfig {0} down", ShellQuote(interfaceName)));
        }

        #endregion

        

        private string Create11adHostapdConf(string staInterfaceName, string ssid, int channel, bool hiddenState)
        {
            // hostapd configuration is line based, so a value must not span lines
            if (ssid != null && ssid.IndexOfAny(new char[] { '\r', '\n' }) >= 0)
                throw new ArgumentException("SSID must not contain line breaks", "ssid");
            if (staInterfaceName != null && staInterfaceName.IndexOfAny(new char[] { '\r', '\n' }) >= 0)
                throw new ArgumentException("Interface name must not contain line breaks", "staInterfaceName");

            StringBuilder hostapdContent = new StringBuilder();

            // Every line ends in a bare LF, and PushHostapd keeps these newlines when it writes
            // the file.
            hostapdContent.Append(@"logger_syslog=-1" + "\n");
            hostapdContent.Append(@"logger_syslog_level=0" + "\n");
            hostapdContent.Append(@"logger_stdout=-1" + "\n");
            hostapdContent.Append(@"logger_stdout_level=0" + "\n");
            hostapdContent.Append(@"interface=" + staInterfaceName + "\n");
            hostapdContent.Append(@"driver=nl80211" + "\n");
            hostapdContent.Append(@"ssid=" + ssid + "\n");
            // Channel 0 is written as channel=2; any other value is written unchanged, so 3
            // becomes channel=3.
            if (channel == 0)
            {
                hostapdContent.Append(@"channel=2" + "\n");
            }
            else
            {
                hostapdContent.Append(@"channel=" + channel.ToString() + "\n");
            }
            hostapdContent.Append(@"hw_mode=ad" + "\n");

            // In hostapd, ignore_broadcast_ssid=1 hides the SSID in beacons and 0 broadcasts it.
            if (hiddenState)
                hostapdContent.Append(@"ignore_broadcast_ssid=1" + "\n");
            else
                hostapdContent.Append(@"ignore_broadcast_ssid=0" + "\n");

            return hostapdContent.ToString();
        }


        private void PushHostapd(string hostapdContent, string hostapdFilePath)
        {
            // Escape backslashes and single quotes so the content stays inside the $'...' literal
            string escapedContent = (hostapdContent ?? "").Replace("\\", "\\\\").Replace("'", "\\'");

            // $'...' quoting keeps the embedded newlines and escaped quotes. Success is judged
            // only by the error text "No such file or directory". The path must contain '/',
            // because the directory is taken from the last one.
            if (ExecuteCommand("echo $'" + escapedContent + "' > " + ShellQuote(hostapdFilePath)).Contains("No such file or directory"))
            {
                // Use the hostapd file path to figure out the exact directory(without the filename)
                string hostapdDir = hostapdFilePath.Substring(0, hostapdFilePath.LastIndexOf("/"));

                // Since the directory doesn't exist, try to create it!
                ExecuteCommand("mkdir -p " + ShellQuote(hostapdDir));

                // Finally, try to push the file again.  If it still fails, an exception from ExecuteCommand gets thrown.
                ExecuteCommand("echo $'" + escapedContent + "' > " + ShellQuote(hostapdFilePath));
            }
        }

        private bool CheckSapExist()
        {
            string hostapdCheck = ExecuteCommand(string.Format("{0} -i {1} get_config", HOSTAPD_CLI, ShellQuote(interfaceName)));
            string pattern = @"ssid=(.*)";
            string[] stringLines = TextParsing.SplitStringIntoLines(hostapdCheck, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < (stringLines.Length) - 1; i++)
            {
                Match checkResult = Regex.Match(stringLines[i], pattern);
                if (checkResult.Success)
                    return true;
            }

            return false;
        }

        private bool CheckHostapd()
        {
            // grep's own command line also contains "hostapd", so lines from grep are skipped.
            string ps = ExecuteCommand(string.Format("ps | grep hostapd"));
            // Lines are lowercased before matching, and any line naming hostapd that is not grep's
            // own line counts as running.
            return TextParsing.SplitStringIntoLines(ps, StringSplitOptions.RemoveEmptyEntries)
                .Any(line => line.ToLower().Contains(HOSTAPD) && !line.ToLower().Contains("grep"));
        }
    }
}
