/*
 * Runs Sparrow-specific baseband DUT steps on top of BB_DUT_TestingBase. It supplies the IF
 * loopback MCS list and spacing, burns a MAC address into baseband OTP and reads it back, polls RF
 * connectivity with retries, and writes the entries of WiGig_Common_Helper.Dict.OTP_Write into RF
 * or BB OTP. Every chip access goes through WiGig_Common_Helper.chipCommand, with channel and
 * device ID taken from DUT_Prop. Other code must fill Dict.OTP_Write before Write_Dict_to_OTP
 * runs, and that method can empty it once the burn is done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.TestResource;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.QTMDotNetKernelInterface;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;

namespace RALNOZA.CTE.WiGigTestSuite
{
    /// <summary>
    /// Overrides the base test steps with the Sparrow command sequences and reply parsing.
    /// </summary>
    internal class BB_DUT_Testing_Sparrow : BB_DUT_TestingBase
    {
        /// <summary>The MCSs Sparrow decodes in the IF loopback (as the 11ad suite's IF_Loopback), 495 us apart.</summary>
        protected override uint[] LoopbackMcs { get { return new uint[] { 1, 2, 3, 4, 6, 7, 8, 10, 11, 12 }; } }
        protected override uint LoopbackSilence { get { return 495; } }

        /// <summary>
        /// On success, MAC_Address holds the MAC read back from the chip. On any failure it holds
        /// "-1", the read value, or "-999". The SetKeepFirstTime call here pairs with GetTestTime
        /// on success and CatchFail in the catch block.
        /// </summary>
        public override bool Write_MacAddress(out string MAC_Address) //Write MAC address
        {
            keepNameFunction();
            debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);

            MAC_Address = "-1";
            string getResponse;
            string key = "MAC ADDRESS";
            int MacAddrExist = 0;
            string MAC_ADDR_Read = "-999";
            string status = string.Empty;
            string mac_address_dec = "";
            string anMac = "";
            string[] results_temp;

            try
            {
                key = "MAC ADDRESS";
                // get_value_from_BB_OTP fills MacAddrExist through ref. Zero means the burn path
                // runs; any other value skips the burn and reports the stored MAC.
                get_value_from_BB_OTP(key, ref MacAddrExist);

                if (MacAddrExist == 0)
                {
                    // Fix for PI1 Production
                    if (!WiGig_Common_Helper.chipCommand.regUint32MnemonicWrite("WDelegate-0", "USER_EXT.HW_MACHINE_EN.USER_EXT_USER_EXT_HW_MACHINE_EN_0.timeout_en", 0u, false))
                        throw new Exception("Error fixing OTP write register (patch)");

                    // The operator must enter "0x" plus 12 hex digits, for example
                    // "0x0A1B2C3D4E5F", which is 14 characters. A cancelled dialog ("-1") or any
                    // other shape returns false before anything is burned.
                    mac_address_dec = CustumShowDialog("Write number of mac address", key);
                    if (mac_address_dec == "-1" || mac_address_dec.Length != 14 || !Regex.IsMatch(mac_address_dec, "^0[xX][0-9A-Fa-f]{12}$"))
                        return false;
                    // anMac is only consumed by the "0x2" branch, which hands it to the external
                    // wiloconfig burn.
                    anMac = string.Format("\" -burn_mac {0} \"", mac_address_dec);
                    WiGig_Common_Helper.chipCommand.sendWMI_FlowCommand("BB_WriteOTP", "0x304,6," + mac_address_dec.ToString(), out getResponse);
                    results_temp = getResponse.Split(',');
                    // The first comma-separated field of the burn reply picks the switch case
                    // below.
                    status = results_temp[0];
                }
                else
                    status = "MAC address already in OTP";

                // For "0x0" and unknown statuses, MAC_ADDR_Read stays "-999", so the comparison
                // after the switch returns false.
                switch (status)
                {
                    case "0x0":
                        QSPRConsole_writeLogAndErrorConsole("can't burn, OTP not empty");
                        break;
                    case "0x1":
                        WiGig_Common_Helper.chipCommand.sendWMI_FlowCommand("BB_ReadOTP", "0x304,6", out getResponse);
                        MAC_ADDR_Read = string.Empty;
                        results_temp = getResponse.Split(',');
                        // The second reply field holds dash-separated bytes. Each byte loses its
                        // "0x" and gets a leading zero when it has one digit, so "0xa-0x1b"
                        // becomes "0a1b" and then "0x0a1b".
                        results_temp = results_temp[1].Split('-');
                        int msgSize = results_temp.Length;
                        for (int i = 0; i < msgSize; i++)
                        {
                            results_temp[i] = results_temp[i].Replace("0x", string.Empty);
                            if (results_temp[i].Length == 1)
                                results_temp[i] = "0" + results_temp[i];
                            MAC_ADDR_Read += results_temp[i];
                        }
                        MAC_ADDR_Read = "0x" + MAC_ADDR_Read;
                        break;
                    case "0x2":
                        // The "0x2" branch falls back to the external tool. It then waits 400 ms
                        // and presets the current channel before reading the MAC through
                        // chipFunction.
                        runWiloconfigWiburn(WiGig_Common_Helper.nameProcessWiloConfig, anMac);
                        System.Threading.Thread.Sleep(400);
                        WiGig_Common_Helper.chipCommand.sendWMI_FlowCommand("Preset", WiGig_Common_Helper.DUT_Prop.Channel.ToString(), out getResponse);
                        chipFunction.Get_MAC_Address(out MAC_ADDR_Read);
                        break;
                    case "MAC address already in OTP":
                        // This returns the stored MAC at once. It skips the comparison, because
                        // mac_address_dec is empty on this path.
                        chipFunction.Get_MAC_Address(out MAC_Address);
                        return true;
                    default:
                        break;
                }

                MAC_Address = MAC_ADDR_Read;
                // The comparison ignores case, so a readback of "0x0a1b..." matches an entry of
                // "0X0A1B...".
                if (MAC_ADDR_Read.ToUpper() != mac_address_dec.ToUpper())
                    return false;
            }
            catch (Exception exp)
            {
                QSPRConsole_writeLogAndErrorConsole(exp.Message);
                debugFunctions(WiGig_Common_Helper.DebugCode.CatchFail);
                return false;
            }

            debugFunctions(WiGig_Common_Helper.DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Runs up to three attempts, each one an interface reset, a 500 ms wait, and a
        /// connectivity query with XifDeviceID. One CSV row per parsed reply goes into the log. The
        /// method returns true whenever nothing throws, even if RF_OK never appeared, so callers
        /// must check RF_Status.
        /// </summary>
        public override bool RFIC_Connectivty(out string RF_Status, out double RF_Temperature)
        {
            keepNameFunction();
            debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);

            RF_Status = string.Empty;
            RF_Temperature = -999;
            string results;
            string scvLines = "";
            scvLines += string.Format("{0},{1},{2}{3}", "Iteration", "RF_Status", "RF_Temperature", Environment.NewLine);

            try
            {
                for (int i = 0; i < 3; i++)
                {
                    WiGig_Common_Helper.chipCommand.sendWMI_FlowCommand("InterfaceReset", "", out results);
                    Thread.Sleep(500); //wait after reset to measure
                    WiGig_Common_Helper.chipCommand.sendWMI_FlowCommand("BB_RFConnectivity", WiGig_Common_Helper.DUT_Prop.XifDeviceID.ToString(), out results);
                    string[] results_temp = results.Split(',');
                    if (results_temp.Length != 1)
                    {
                        RF_Temperature = Convert.ToDouble(results_temp[2]);
                        RF_Status = results_temp[1];

                        scvLines += string.Format("{0},{1},{2}{3}", i, RF_Status, RF_Temperature, Environment.NewLine);

                        if (RF_Status == "RF_OK")
                            break;
                    }
                }
                QTALogMgr.Log(scvLines);
            }
            catch (Exception exp)
            {
                QSPRConsole_writeLogAndErrorConsole(exp.Message);
                debugFunctions(WiGig_Common_Helper.DebugCode.CatchFail);
                return false;
            }
            debugFunctions(WiGig_Common_Helper.DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Chooses the program and read commands by module, compared without case. A module other
        /// than RF or BB leaves both commands empty. Errors are logged and rethrown, so the method
        /// never returns false.
        /// </summary>
        public bool Write_Dict_to_OTP(string module, WiGig_Common_Helper.YesNoOption BurnValues, WiGig_Common_Helper.YesNoOption ValidateBurn, WiGig_Common_Helper.YesNoOption ClearDictionary, bool checkATSver = true) //Function to burn the dictionary values to OTP
        {
            string results, results_v;
            string cmd_s = "";
            string cmd_r = "";
            string key_atsVer = "";

            try
            {
                if (module.ToUpper() == "RF")
                {
                    cmd_s = "hwf_rf_xpm_program_block";
                    cmd_r = "hwf_rf_xpm_read_block";
                }
                else if (module.ToUpper() == "BB")
                {
                    cmd_s = "hwf_bb_xpm_program_block";
                    cmd_r = "hwf_bb_xpm_read_block";
                    // Only BB sets the ATS key, so the empty-section check below runs only for BB.
                    key_atsVer = "ATS Version";

                    // Fix for PI1 Production
                    if (!WiGig_Common_Helper.chipCommand.regUint32MnemonicWrite("WDelegate-0", "USER_EXT.HW_MACHINE_EN.USER_EXT_USER_EXT_HW_MACHINE_EN_0.timeout_en", 0u, false))
                        throw new Exception("Error fixing OTP write register (patch)");
                }

                //Check that the ATS section of the OTP is still empty
                if (checkATSver && key_atsVer != "" && BurnValues == WiGig_Common_Helper.YesNoOption.Yes)
                {
                    // BB_OTP_Map gives the two arguments that read the ATS Version area. The read
                    // reply must equal "0x1,0x0-0x0-0x0-0x0" exactly, or burning is refused.
                    string key_valueAtsVer = string.Format("{0},{1}", WiGig_Common_Helper.Dict.BB_OTP_Map[key_atsVer][0], WiGig_Common_Helper.Dict.BB_OTP_Map[key_atsVer][1]);
                    if (!WiGig_Common_Helper.chipCommand.sendWMI_UTCommand("9", cmd_r, key_valueAtsVer, out results_v))
                        throw new Exception("DmTools: " + results_v);
                    if (results_v != "0x1,0x0-0x0-0x0-0x0")
                        throw new Exception("Writing ATS parameters to OTP is blocked. ATS section may already been used.");
                }

                // Each entry maps a key to { Value[0], Value[1] }. The burn sends
                // "key,Value[0],Value[1]", and the readback sends "key,Value[0]". With BurnValues
                // off, the loop writes nothing and only logs when FlagDebugOnly is set.
                foreach (KeyValuePair<int, string[]> valuePair in WiGig_Common_Helper.Dict.OTP_Write)
                {
                    if (FlagDebugOnly)
                        QSPRConsole_writeLogConsole(string.Format("{0}|{1},{2}", valuePair.Key, valuePair.Value[0], valuePair.Value[1].ToUpper()));

                    if (BurnValues == WiGig_Common_Helper.YesNoOption.Yes)
                    {
                        if (!WiGig_Common_Helper.chipCommand.sendWMI_UTCommand("9", cmd_s, string.Format("{0},{1},{2}", valuePair.Key, valuePair.Value[0], valuePair.Value[1]), out results))
                            throw new Exception("DmTools: " + results);

                        if (ValidateBurn == WiGig_Common_Helper.YesNoOption.Yes)
                        {
                            if (!WiGig_Common_Helper.chipCommand.sendWMI_UTCommand("9", cmd_r, string.Format("{0},{1}", valuePair.Key, valuePair.Value[0]), out results))
                                throw new Exception("DmTools: " + results);
                            // The readback drops everything up to the first comma. Dashes become
                            // commas and the text is uppercased, so a reply of "0x1,0xab-0xcd"
                            // becomes "0XAB,0XCD". That matches an expected "0xAB-0xCD", and the
                            // line logs OK.
                            results = results.Substring(results.IndexOf(',') + 1).Replace('-', ',').ToUpper();
                            string temp = valuePair.Value[1].Replace('-', ',').ToUpper();
                            QSPRConsole_writeLogConsole(string.Format("{0}|{1},{2}", valuePair.Key, valuePair.Value[0], results == temp ? "OK" : "Error"));
                        }
                    }
                }

                // Clearing takes place only after every entry is handled without an exception, so
                // a failed burn leaves the dictionary intact for a retry.
                if (ClearDictionary == WiGig_Common_Helper.YesNoOption.Yes)
                    WiGig_Common_Helper.Dict.OTP_Write.Clear();
            }
            catch (Exception exp)
            {
                QTALogMgr.Error(exp.Message);
                throw;
            }
            return true;
        }
    }
}
