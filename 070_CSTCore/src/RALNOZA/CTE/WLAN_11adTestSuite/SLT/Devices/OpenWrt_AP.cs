/*
 * Brings an OpenWrt board up as an open 11ad access point over its shell session, and switches its
 * radio on or off. Configure runs in a fixed order. It first makes sure the driver option is set,
 * which may reboot the board. It then writes the UCI wireless settings with the SSID, channel and
 * hidden flag filled in, restarts networking and waits for the bridge. Finally it assigns and
 * checks the IP address and applies tuning, NSS disabling and IRQ affinity. All commands go
 * through ExecuteCommand in OpenWrt_Device, so ConnectToDevice must have opened a session first.
 */
using System;
using System.Linq;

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
    /// <summary>
    /// OpenWrt AP class for dynamic configuration where DUT is on a Linux OS
    /// </summary>
    public class OpenWrt_AP : OpenWrt_Device, IWLAN_11adAP, IWLAN_11adDevice
    {
        #region Private Fields

        /// <summary>
        /// Run in order by Configure, which fills in the $SSID$, $CHANNEL$ and $HIDDEN$
        /// placeholders; the final commit stores the changes before networking is restarted.
        /// </summary>
        private string[] bringupCmds = new string[] {
            "uci set wireless.radio0.disabled=0",
            "uci set wireless.wifi0.disabled=0",
            "uci set wireless.wifi1.disabled=1",
            "uci set wireless.@wifi-iface[0].mode=ap",
            "uci set wireless.@wifi-iface[0].encryption=none",
            "uci set wireless.@wifi-iface[0].ssid=$SSID$",
            "uci set wireless.radio0.channel=$CHANNEL$",
            "uci set wireless.@wifi-iface[0].hidden=$HIDDEN$",
            "uci commit wireless"
        };



        #endregion Private Fields

        #region IWLAN_11adAP Members

        public string Configure(WLAN_11AD_Channel wlanChannel, string ssid, bool hiddenSsid, string ipAddress_11ad)
        {

            // Done first because it may reboot the board and then wait 90 seconds before the UCI
            // commands run.
            SetRxAlign2();

            string cliResults;

            foreach (string cmd in bringupCmds)
            {
                // Only the SSID line is shell-quoted; every other line gets the channel and hidden
                // flag substituted, which leaves lines without those placeholders unchanged, e.g.
                // AUTO with hidden true gives "channel=2" and "hidden=1".
                if (!cmd.Contains("$SSID$"))
                {
                    // Channel 0 (AUTO) falls back to channel 2, as on the other 11ad APs.
                    cliResults = ExecuteCommand(cmd.Replace("$CHANNEL$", (wlanChannel == WLAN_11AD_Channel.AUTO ? 2 : (int)wlanChannel).ToString()).Replace("$HIDDEN$", hiddenSsid ? "1" : "0"));
                }
                else
                {
                    cliResults = ExecuteCommand(cmd.Replace("$SSID$", QuoteShellArgument(ssid)));
                }
            }


            // The restart gets two minutes. The bridge is then polled every 10 seconds up to six
            // times, about one minute in all, and the loop ends with no error if "UP" never
            // appears.
            cliResults = ExecuteCommand("/etc/init.d/network restart", 120000);
            for (int i = 0; i < 6; i++)
            {
                    System.Threading.Thread.Sleep(10000);
                    cliResults = ExecuteCommand("ifconfig " + bridgeInterfaceName);
                    if (cliResults.Contains("UP"))
                    {
                        break;
                    }
            }

            //set ipaddress and subnetmask

            cliResults = ExecuteCommand(String.Format("ifconfig {0} {1} up", bridgeInterfaceName, QuoteShellArgument(ipAddress_11ad)));

            // Reads the address back, from the bridge if the wireless interface is in one, and
            // throws unless it equals the requested string exactly.
            if (GetIpAddress().CompareTo(ipAddress_11ad) != 0)
            {
                throw new Exception("IP address not configured properly on AP!");
            };
            
            // Set wlan performance parameters
            SetPerformance();

            DisableNSS();

            setAffinity(); //after preformance setup

            return ssid;
        }

        /// <summary>
        /// Turn interface on or off
        /// </summary>
        /// <param name="state">True for on, false for off</param>
        public void SetRadioState(bool state)
        {
            string cliResults;
            // This value is written to the radio's disabled flag, so true gives disabled=0 and
            // false gives disabled=1.
            int pingable = state ? 0 : 1;
            cliResults = ExecuteCommand("uci set wireless.radio0.disabled=" + pingable.ToString());
            cliResults = ExecuteCommand("uci commit wireless");



            // Turning on restarts networking to apply the committed flag; turning off kills
            // hostapd instead of restarting.
            if (state)
            {
                cliResults = ExecuteCommand("/etc/init.d/network restart");
            }
            else //if state = "off"
            {
                killProcessByName("hostapd");
            }
        }
        #endregion
    }
}
