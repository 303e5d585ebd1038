/*
 * Brings an OpenWrt board up as an 11ad station and drives the station side of a link test with iw
 * commands: scan, connect by SSID, check the link and disconnect. Configure follows the AP's
 * order. It sets the driver option, writes and commits the UCI station settings, restarts
 * networking and waits for the wireless interface. Then it assigns and verifies the IP, sets the
 * regulatory domain and applies tuning, NSS disabling and IRQ affinity. Scan returns raw iw text,
 * which returnallavailablenetworks breaks into tokens to fill the lists of an AvailableNetwork.
 */
using System;
using System.Linq;
using System.Diagnostics;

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
    /// OpenWrt STA class for dynamic configuration where DUT is on a Linux Environment
    /// </summary>
    public class OpenWrt_STA : OpenWrt_Device, IWLAN_11adSTA, IWLAN_11adDevice
    {
        #region Private Fields

        /// <summary>
        /// Unlike the AP list there are no placeholders; the SSID is given later to
        /// ConnectToAccessPoint.
        /// </summary>
        private string[] bringupCmds = new string[] {
            "uci set wireless.radio0.disabled=0",
            "uci set wireless.wifi0.disabled=0",
            "uci set wireless.wifi1.disabled=1",
            "uci set wireless.@wifi-iface[0].mode=sta",
            "uci set wireless.@wifi-iface[0].encryption=none",
            "uci commit wireless"
            
        };



        #endregion Private Fields

        #region Private Methods


        //Clean return string , created do to diffrent output form different drivers
        private CSTCore.CommonStructures.AvailableNetwork returnallavailablenetworks(string rawAvailableNetworks)
        {
           CSTCore.CommonStructures.AvailableNetwork returnAvailableNetworks = new CSTCore.CommonStructures.AvailableNetwork();


           // Splitting on spaces, tabs, '(' and '/' turns keyword lines into separate tokens, e.g.
           // "freq: 60480" becomes "freq:" and "60480", and cuts off the text in parentheses after
           // a BSS address.
           string[] scanResults = rawAvailableNetworks.Split(new char[] { ' ', '(', '\t', '/' }); // Splitting by different letter sometime Rx = Tx
           try
           {
               // Each pass adds the token right after a keyword; the bound Length - 1 keeps i + 1
               // in range.
               for (int i = 0; i < scanResults.Length - 1; i++)
               {
                   if (scanResults[i].Contains("BSS"))
                   {
                      returnAvailableNetworks.macIds.Add(scanResults[i+1]);
                   }

               }

               for (int i = 0; i < scanResults.Length - 1; i++)
               {
                   if (scanResults[i].Contains("freq:"))
                   {   int Frequency;
                       // Frequencies and signals that are not numbers are skipped, so the lists
                       // can differ in length and index i need not refer to the same network in
                       // each list.
                       if (int.TryParse(scanResults[i+1],out Frequency))
                       returnAvailableNetworks.frequencies.Add(Frequency);
                   }

               }

               for (int i = 0; i < scanResults.Length - 1; i++)
               {
                   if (scanResults[i].Contains("SSID:"))
                   {
                      // Only the next token is kept, so an SSID containing a space keeps just its
                      // first word.
                      returnAvailableNetworks.networkNames.Add(scanResults[i+1].Trim());
                   }

               }


               for (int i = 0; i < scanResults.Length - 1; i++)
               {
                   if (scanResults[i].Contains("capability:"))
                   {
                      returnAvailableNetworks.capabilities.Add(scanResults[i+1]);
                   }

               }

               for (int i = 0; i < scanResults.Length - 1; i++)
               {
                   if (scanResults[i].Contains("signal:"))
                   {
                       double rssiParseResult;
                      // The signal is parsed as a double and truncated to int, e.g. "-55.00" gives
                      // -55.
                      if(double.TryParse(scanResults[i+1], out rssiParseResult))
                      returnAvailableNetworks.rssi.Add((int)rssiParseResult);
                   }

               }

           }

           catch (Exception exception)
           {
               // Any exception during parsing is rethrown together with the full raw output.
               throw new Exception("IW scan result not in expected format! " + rawAvailableNetworks + "Exception encountered: " + exception);
           }

           return returnAvailableNetworks;

            
         }



#endregion Private Methods

        #region IWLAN_11adSTA Members


        public void Configure( string ssid, string ipAddress_11ad)
        {

            SetRxAlign2();

            string cliResults;

            foreach (string cmd in bringupCmds)
            {                
                    cliResults = ExecuteCommand(cmd);                                
            }


            // Same restart and polling as the AP, but on the wireless interface itself: two
            // minutes for the restart, then up to six checks 10 seconds apart, continuing silently
            // if "UP" never appears.
            cliResults = ExecuteCommand("/etc/init.d/network restart", 120000);
            for (int i = 0; i < 6; i++)
            {
                System.Threading.Thread.Sleep(10000);
                cliResults = ExecuteCommand("ifconfig " + interfaceName);
                if (cliResults.Contains("UP"))
                {
                    break;
                }
            }

            //set ipaddress and subnetmask

            cliResults = ExecuteCommand(String.Format("ifconfig {0} {1} up", interfaceName, QuoteShellArgument(ipAddress_11ad)));


            // Throws unless the address read back equals ipAddress_11ad exactly.
            if (GetIpAddress().CompareTo(ipAddress_11ad) != 0)
            {
                throw new Exception("IP address not configured properly on STA!");
            };

            // Runs after the IP check with a 60 second timeout, and its output is not checked.
            ExecuteCommand(String.Format("{0} reg set {1}", "iw", regulatoryDomain), 60000);


            // Set wlan performance parameters
            SetPerformance();

            DisableNSS();

            setAffinity();
        }




        public void ConnectToAccessPoint(string ssid)
        {
            Logger.EnqueueInfoText("*******************************");
            Logger.EnqueueInfoText("Connecting to SSID " + ssid);
            Logger.EnqueueInfoText("*******************************");

            // Scan and connect run as one shell line joined by ';', so connect runs even if the
            // scan fails. The result is only logged, and GetConnectionStatus shows whether the
            // connect worked.
            string command = String.Format("{0} {1} scan;{0} {1} connect {2}", "iw", interfaceName, QuoteShellArgument(ssid));

            string cliResults = ExecuteCommand(command);
            Logger.EnqueueInfoText("returned with result : " + cliResults);


        }

        public AvailableNetwork Scan(int scanTimeout)
        {

            string cliResults = "";
            int counter = 1;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            Logger.EnqueueInfoText("*******************************");
            Logger.EnqueueInfoText("Trigger scan comand");
            Logger.EnqueueInfoText("*******************************");
            // Repeats the scan until some output comes back or scanTimeout ms have passed; a
            // timeout of zero or less skips the loop and gives an empty AvailableNetwork.
            while (sw.Elapsed.TotalMilliseconds < scanTimeout)
            {


                Logger.EnqueueInfoText("Scan #" + counter.ToString());
                counter++;

                string command = String.Format("{0} {1} scan", "iw", interfaceName);
                // Each single scan may itself take up to the whole scanTimeout, so the total time
                // can run past it.
                cliResults = ExecuteCommand(command, scanTimeout);
                
                Logger.EnqueueInfoText(cliResults);
                // Output containing "fail", in any case, throws at once instead of retrying.
                if (cliResults.ToLower().Contains("fail"))
                {
                    throw new Exception("Fail to preform scan command , returned with " + cliResults);
                }

                if (cliResults.CompareTo("") != 0)
                {
                    break;
                }
            
            
            }
            
           return returnallavailablenetworks(cliResults);
        }

        public bool GetConnectionStatus()
        {
            Logger.EnqueueInfoText("*******************************");
            Logger.EnqueueInfoText("Get Connection status");
            Logger.EnqueueInfoText("*******************************");

            string command = String.Format("{0} {1} link", "iw", interfaceName);
            string cliResults = ExecuteCommand(command);

            Logger.EnqueueInfoText("returned with result : " + cliResults);

            // E.g. "Connected to ... (on wlan0)" gives true and "Not connected." gives false.
            if (cliResults.ToLower().Contains("connected to"))
            {
                return true;
            }
            else
            {
                return false;
            }
                       

        }

        public void Disconnect()
        {

            Logger.EnqueueInfoText("*******************************");
            Logger.EnqueueInfoText("Trigger disconnect comand");
            Logger.EnqueueInfoText("*******************************");

            string command = String.Format("{0} {1} disconnect", "iw", interfaceName);
            // The output is only logged; nothing checks that the link went down.
            string cliResults = ExecuteCommand(command);
            Logger.EnqueueInfoText("returned with result : " + cliResults);
        }
        #endregion  
    }
}
