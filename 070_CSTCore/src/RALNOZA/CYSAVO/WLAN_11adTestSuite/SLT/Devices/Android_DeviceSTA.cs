/*
 * Runs the device as an 11ad station through iw commands on the configured interface, after
 * Configure gives it an address and regulatory domain. Scan output is split into tokens and parsed
 * into an AvailableNetwork. The connect and disconnect commands only log their output, so a caller
 * learns the link state from GetConnectionStatus. Shell access and quoting come from
 * Android_Device, so ConnectToDevice must run first.
 */
using CSTCore.CommonStructures;
using CSTCore.Logging;
using CSTCore.Utils;
using System;
using System.Linq;

using RALNOZA.CTE.WLAN_11adTestSuite;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices;

namespace RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT.Devices
{
    public class Android_DeviceSTA : Android_Device, IWLAN_11adSTA, IWLAN_11adDevice
    {

        //******** Constants ********
        const string IW = "iw";
        //***************************

        #region IWLAN_11adSTA Members

        public void ConnectToAccessPoint(string ssid)
        {
            Logger.EnqueueInfoText("*******************************");
            Logger.EnqueueInfoText(string.Format("Connecting to SSID {0}", ssid));
            Logger.EnqueueInfoText("*******************************");

            // Scan and connect run as one shell line joined by ';', so connect runs even when the
            // scan fails; the SSID is quoted as a single argument.
            string iwConnect = string.Format("{0} {1} scan;{0} {1} connect {2}", IW, ShellQuote(interfaceName), ShellQuote(ssid));
            string returnedValue = ExecuteCommand(iwConnect);
            // The result is only logged; call GetConnectionStatus to learn whether the link came
            // up.
            Logger.EnqueueInfoText("returned with result : " + returnedValue);
        }

        public AvailableNetwork Scan(int scanTimeout)
        {
            string rawResults = "";
            int retryCount = 1;

            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            timer.Start();

            Logger.EnqueueInfoText("*******************************");
            Logger.EnqueueInfoText("Trigger scan comand");
            Logger.EnqueueInfoText("*******************************");

            // Repeats until some output arrives or scanTimeout milliseconds pass; a timeout of 0
            // or less skips the loop entirely.
            while (timer.Elapsed.TotalMilliseconds < scanTimeout)
            {
                Logger.EnqueueInfoText("Scan #" + retryCount.ToString());
                retryCount++;

                string sScan = string.Format("{0} {1} scan", IW, ShellQuote(interfaceName));
                // Each command also gets scanTimeout as its own timeout, so one slow scan can push
                // the total past scanTimeout.
                rawResults = ExecuteCommand(sScan, scanTimeout);

                Logger.EnqueueInfoText(rawResults);

                // Any "fail" in the lowercased output aborts at once instead of retrying.
                if (rawResults.ToLower().Contains("fail"))
                {
                    throw new Exception("Fail to preform scan command , returned with " + rawResults);
                }

                if (rawResults != "")
                {
                    break;
                }
            }

            // If time ran out with only empty output, the parser receives "" and adds no entries.
            return returnallavailablenetworks(rawResults);
        }

        public bool GetConnectionStatus()
        {
            Logger.EnqueueInfoText("*******************************");
            Logger.EnqueueInfoText("Get Connection status");
            Logger.EnqueueInfoText("*******************************");

            string sLink = string.Format("{0} {1} link", IW, ShellQuote(interfaceName));
            string rawLinkInfo = ExecuteCommand(sLink);

            Logger.EnqueueInfoText("returned with result : " + rawLinkInfo);

            // Matched case-insensitively: "Connected to <bssid>" gives true, while "Not
            // connected." gives false.
            if (rawLinkInfo.ToLower().Contains("connected to"))
                return true;

            return false;
        }

        public void Disconnect()
        {
            Logger.EnqueueInfoText("*******************************");
            Logger.EnqueueInfoText("Trigger disconnect comand");
            Logger.EnqueueInfoText("*******************************");

            string disconnectCmd = string.Format("{0} {1} disconnect", IW, ShellQuote(interfaceName));
            string returnedValue = ExecuteCommand(disconnectCmd);
            Logger.EnqueueInfoText("returned with result : " + returnedValue);
        }

        public void Configure(string ssid, string ipAddress_11ad)
        {
            Logger.EnqueueInfoText("*******************************");
            Logger.EnqueueInfoText("Configure STA for SSID: " + ssid + " IP: " + ipAddress_11ad);
            Logger.EnqueueInfoText("*******************************");

            // Same address and regulatory setup as the AP but without the hostapd steps; the SSID
            // is only logged.
            ExecuteCommand(string.Format("ifconfig {0} {1} netmask 255.255.255.0 up", ShellQuote(interfaceName), ShellQuote(ipAddress_11ad)));

            ExecuteCommand(string.Format("{0} reg set {1}", IW, ShellQuote(regulatoryDomain)));
            if (IsInterfaceUp() == false)
                throw new Exception("Interface is down after configuration!");

            SetPerformance();
        }
        #endregion

        private AvailableNetwork returnallavailablenetworks(string rawAvailableNetworks)
        {
            AvailableNetwork retVal = new AvailableNetwork();

            //****************************************************************
            //Removing extra characters ' => parenthesis, tabs and back slashes. 
            //Will help remove extra characters while editing strings.
            string[] iw_scan_string = rawAvailableNetworks.Split(new char[] { ' ', '(', '\t', '/' });


            // Splitting on space, '(', tab and '/' turns each "label: value" into two tokens, so
            // each loop reads the token after a label; "freq: 60480" gives 60480. Loops stop one
            // before the end so i + 1 stays in range.
            try
            {
                // Each field is collected in its own pass, so entries line up by index only when
                // every network reports every field.
                for (int i = 0; i < iw_scan_string.Length - 1; i++)
                {
                    if (iw_scan_string[i].Contains("BSS"))
                    {
                        // The token after any token containing BSS is stored as that network's
                        // address.
                        retVal.macIds.Add(iw_scan_string[i + 1]);
                    }
                }

                //****************************************************************
                // Parsing the desired fields
                for (int i = 0; i < iw_scan_string.Length - 1; i++)
                {
                    int returnedValue = -1;
                    // Only values that parse as whole numbers are added; all others are skipped.
                    if (iw_scan_string[i].Contains("freq:") && int.TryParse(iw_scan_string[i + 1], out returnedValue))
                    {
                        retVal.frequencies.Add(returnedValue);
                    }
                }

                for (int i = 0; i < iw_scan_string.Length - 1; i++)
                {
                    if (iw_scan_string[i].Contains("SSID:"))
                    {
                        // Only the first token of an SSID is kept, because spaces also split
                        // tokens.
                        retVal.networkNames.Add(iw_scan_string[i + 1].Trim());
                    }
                }

                for (int i = 0; i < iw_scan_string.Length - 1; i++)
                {
                    if (iw_scan_string[i].Contains("capability:"))
                    {
                        retVal.capabilities.Add(iw_scan_string[i + 1]);
                    }
                }


                for (int i = 0; i < iw_scan_string.Length - 1; i++)
                {
                    int returnedValue = -1;
                    // As with freq, only signal values that parse as int are added.
                    if (iw_scan_string[i].Contains("signal:") && int.TryParse(iw_scan_string[i + 1], out returnedValue))
                    {
                        retVal.rssi.Add(returnedValue);
                    }
                }
            }

            catch (Exception e)
            {
                // Any exception during parsing is rethrown with the raw scan text attached.
                throw new System.Exception("IW scan result not in expected format! " + rawAvailableNetworks
                    + "Exception encountered: " + e.Message);
            }

            return retVal;
        }

    }
}
