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
    /// Per-chip overrides of the base test steps. Most steps return false on any exception after
    /// logging it, so callers see a failed step rather than an exception.
    /// </summary>
    internal class BB_DUT_Testing_Sparrow : BB_DUT_TestingBase
    {
        /// <summary>
        /// Copies every BB_Config entry into the global variables, using only the first element of
        /// each value array.
        /// </summary>
        public override bool UpdateGlobalsVar() // 6.3.1
        {
            keepNameFunction();
            debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);

            try
            {
                foreach (var elem in WiGig_Common_Helper.Dict.BB_Config)
                {
                    switch (elem.Key)
                    {
                        // The delta entry is not stored itself. It becomes a window around the
                        // target, e.g. target 10 dBm and delta 1.5 dB give max 11.5 and min 8.5.
                        // The target key must exist in BB_Config or the lookup throws and the step
                        // fails.
                        case "6.3.1|Abs(Delta) from target Pout at connector [dB] after cal":
                            GlobalVariable.SetGlobalVariable("6.3.1|Max Pout for calibrated xif", (WiGig_Common_Helper.Dict.BB_Config["6.3.1|Target Pout at connector [dBm]"][0] + elem.Value[0]).ToString());
                            GlobalVariable.SetGlobalVariable("6.3.1|Min Pout for calibrated xif", (WiGig_Common_Helper.Dict.BB_Config["6.3.1|Target Pout at connector [dBm]"][0] - elem.Value[0]).ToString());
                            break;
                        default:
                            GlobalVariable.SetGlobalVariable(elem.Key, elem.Value[0].ToString());
                            break;
                    }
                }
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
        /// Writes the ATS version to OTP only when the stored field reads 0, which is treated as
        /// never written. Otherwise ATS_Ver returns the value already stored, so a second run never
        /// reburns.
        /// </summary>
        public override bool Write_BB_ATS_Version(out int ATS_Ver) 
        {
            keepNameFunction();
            debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);

            string key = "";
            int isATSVerEqualZero = 0;
            ATS_Ver = 9;

            try
            {                
                key = "ATS Version";
                get_value_from_BB_OTP(key, ref isATSVerEqualZero);

                string.Format("{0},{1},", WiGig_Common_Helper.Dict.BB_OTP_Map[key][0], WiGig_Common_Helper.Dict.BB_OTP_Map[key][1]);

                if (isATSVerEqualZero == 0)
                {
                    // Fix for PI1 Production
                    if (!WiGig_Common_Helper.chipCommand.regUint32MnemonicWrite("WDelegate-0", "USER_EXT.HW_MACHINE_EN.USER_EXT_USER_EXT_HW_MACHINE_EN_0.timeout_en", 0u, false))
                        throw new Exception("Error fixing OTP write register (patch)");

                    wigigBusinessLogic.BB_WriteOTP((int)WiGig_Common_Helper.Dict.BB_OTP_Map[key][0], (int)WiGig_Common_Helper.Dict.BB_OTP_Map[key][1], ATS_Ver.ToString());
                }
                else
                    ATS_Ver = isATSVerEqualZero;
            }
            catch (Exception exp)
            {
                QSPRConsole_writeLogAndErrorConsole(exp.Message);
                if (exp.Message.Contains("key"))
                    QSPRConsole_writeLogAndErrorConsole("key: " + key);
                debugFunctions(WiGig_Common_Helper.DebugCode.CatchFail);
                return false;
            }
            debugFunctions(WiGig_Common_Helper.DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Builds the ATS header fields and queues them in the OTP write dictionary; it does not
        /// burn them. Version strings keep "-999" if the step fails before they are read.
        /// </summary>
        public override bool BB_ATS_Header_Parameters(out int ATS_Ver, out int OTP_Struct_Ver, out int ATS_Doc_Ver, out int ATS_PCF_Ver, out string elberiaVersion, out string qsprVersion, out string testDLLVersion, out string FlowsDLLVersion)
        {
            keepNameFunction();
            debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);

            ATS_Ver = 11;
            OTP_Struct_Ver = 2;
            int ATS_Doc_Ver_pt1 = 2;
            uint ATS_PCF_Ver_pt2 = 0;
            string pcfKey = "";
            ATS_Doc_Ver = ATS_Doc_Ver_pt1;
            ATS_PCF_Ver = 2;
            int FlowsDLLVersion_ui = 0;
            int qsprVersion_ui = 0;
            int TILibraryVersion_ui = 0;
            int testDLLVersion_ui = 0;
            elberiaVersion = "-999";
            qsprVersion = "-999";
            testDLLVersion = "-999";
            FlowsDLLVersion = "-999";
            string[] versionTempSplitArr;
            string _FlowsDLLVersion = "";
            string key = "";
            string ver_Str = "";

            GetRunTestName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {	
                FileVersionInfo fSD = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileVersionInfo;
				
                // Convert the string SW Ver into a 32 bit 4 uint8 integer
                qsprVersion = fSD.FileVersion;
                ver_Str += "qsprVersion = " + qsprVersion; // For debug
                // The split is reversed so that index 0 is the last dotted part and takes weight
                // 2^0.
                versionTempSplitArr = qsprVersion.Split('.').Reverse().ToArray();                
				
                for (int itr = versionTempSplitArr.Length - 1; itr >= 0; itr--)
                {
                    qsprVersion_ui += (int)(Convert.ToInt32(versionTempSplitArr[itr]) * Math.Pow(2, 8 * (itr)));
                }

                // CustomInstaller.dll is looked up in the folder of QSPR.exe. If the process file
                // name does not contain "QSPR.exe", IndexOf returns -1, Remove throws, and the
                // step fails.
                elberiaVersion = FileVersionInfo.GetVersionInfo(fSD.FileName.Remove(fSD.FileName.IndexOf("QSPR.exe")) + "CustomInstaller.dll").FileVersion;
                ver_Str += "; productVersion = " + elberiaVersion; // For debug
                versionTempSplitArr = elberiaVersion.Split('.').Reverse().ToArray();                
                for (int itr = versionTempSplitArr.Length - 1; itr >= 0; itr--)
                {
                    TILibraryVersion_ui += (int)(Convert.ToInt32(versionTempSplitArr[itr]) * Math.Pow(2, 8 * (itr)));
                }
				
                // Read the test version and convert it to integer on the VM
                // The logic takes the major, minor, revision and build number from the DLL and convert them into uint
                string codeBase = Assembly.GetExecutingAssembly().Location;
                var v = FileVersionInfo.GetVersionInfo(codeBase);
                // For debug
                testDLLVersion = v.FileVersion;
                ver_Str += "; testDLLVersion = " + testDLLVersion; 
                versionTempSplitArr = testDLLVersion.Split('.').Reverse().ToArray(); ;                
                for (int itr = versionTempSplitArr.Length - 1; itr >= 0; itr--)
                {
                    testDLLVersion_ui += (int)(Convert.ToInt32(versionTempSplitArr[itr]) * Math.Pow(2, 8 * (itr)));
                }
				
				// Read the flows version and convert it to integer on the VM
                // The flows version is taken - through the FLOW API "get_version"
                if (!WiGig_Common_Helper.chipCommand.sendWMI_FlowCommand("get_version", "", out _FlowsDLLVersion))
                    throw new Exception(_FlowsDLLVersion);
                FlowsDLLVersion = _FlowsDLLVersion;
                ver_Str += "; FlowsDLLVersion = " + FlowsDLLVersion; // For debug
                versionTempSplitArr = FlowsDLLVersion.Split('.').Reverse().ToArray();                
                for (int itr = versionTempSplitArr.Length - 1; itr >= 0; itr--)
                {
                    FlowsDLLVersion_ui += (int)(Convert.ToInt32(versionTempSplitArr[itr]) * Math.Pow(2, 8 * (itr)));
                }
                QSPRConsole_writeDevmonConsole(ver_Str, ""); // For debug
                QSPRConsole_writeDevmonConsole("qsprVersion = " + qsprVersion + "; productVersion = " + elberiaVersion + "; testDLLVersion=" + testDLLVersion, ""); // For debug

                // Find the PCF revision from the config file - BB_Config
                var read = WiGig_Common_Helper.Dict.BB_Config.LastOrDefault();
                pcfKey = read.Key;
                if (!pcfKey.ToLower().Contains("rev"))
                {
                    pcfKey = "";
                    foreach (KeyValuePair<string, float[]> valuePair in WiGig_Common_Helper.Dict.BB_Config)
                    {
                        if (valuePair.Key.ToLower().Contains("rev"))
                        {
                            pcfKey = valuePair.Key;
                            break;
                        }
                    }
                    if (pcfKey == "")
                        throw new Exception("Failed to extract PCF revision - please check configuration file. ");
                }

                // Keeps the text after the first '|' and drops leading zeros and dashes before
                // parsing. For example, "7|0012" gives 12. The value must be a whole number from 0
                // to 65535, since larger values are rejected.
                pcfKey = pcfKey.Remove(0, pcfKey.IndexOf('|') + 1);
                pcfKey = pcfKey.TrimStart(new char[] { '0', '-' });
                if (!uint.TryParse(pcfKey, out ATS_PCF_Ver_pt2) || ATS_PCF_Ver_pt2 > 65535)
                    throw new Exception("Error parsing PCF Revision. ");
                ATS_PCF_Ver = (int)ATS_PCF_Ver_pt2;

                // On the first failing Add_Num call, the catch logs which key was being queued.
                key = "ATS Version";
                Add_Num_to_Dict_BB_OTP_Write(key, ATS_Ver, true);

                key = "FW OTP Struct Version ATS";
                Add_Num_to_Dict_BB_OTP_Write(key, OTP_Struct_Ver, true);

                key = "ElberiaVersion";
                Add_Num_to_Dict_BB_OTP_Write(key, TILibraryVersion_ui, true);

                key = "FlowsDLLVersion";
                Add_Num_to_Dict_BB_OTP_Write(key, FlowsDLLVersion_ui, true);

                key = "11ad_TestSuite DLL Version";
                Add_Num_to_Dict_BB_OTP_Write(key, testDLLVersion_ui, true);

                key = "ATS PCF version";
                Add_Num_to_Dict_BB_OTP_Write(key, ATS_PCF_Ver, true);

                key = "ATS doc version";
                Add_Num_to_Dict_BB_OTP_Write(key, ATS_Doc_Ver, true);
            }
            catch (Exception exp)
            {
                QSPRConsole_writeLogAndErrorConsole(exp.Message);
                if (exp.Message.Contains("key"))
                    QSPRConsole_writeLogAndErrorConsole("key: " + key);
                debugFunctions(WiGig_Common_Helper.DebugCode.CatchFail);
                return false;
            }
            debugFunctions(WiGig_Common_Helper.DebugCode.GetTestTime);
            return true;
        }
        
        /// <summary>
        /// Burns a MAC address typed in by the operator, then reads it back. The step passes only
        /// if the read-back matches the input, ignoring case. If OTP already holds a MAC, the step
        /// returns that MAC and passes without comparing.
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
                get_value_from_BB_OTP(key, ref MacAddrExist);

                if (MacAddrExist == 0)
                {
                    // Fix for PI1 Production
                    if (!WiGig_Common_Helper.chipCommand.regUint32MnemonicWrite("WDelegate-0", "USER_EXT.HW_MACHINE_EN.USER_EXT_USER_EXT_HW_MACHINE_EN_0.timeout_en", 0u, false))
                        throw new Exception("Error fixing OTP write register (patch)");

                    mac_address_dec = CustumShowDialog("Write number of mac address", key);
                    // Input must be "0x" plus exactly 12 hex digits (6 bytes, 14 characters). "-1"
                    // from the dialog means the operator cancelled.
                    if (mac_address_dec == "-1" || mac_address_dec.Length != 14 || !Regex.IsMatch(mac_address_dec, "^0[xX][0-9A-Fa-f]{12}$"))
                        return false;
                    anMac = string.Format("\" -burn_mac {0} \"", mac_address_dec);
                    // The first comma field of the reply selects the branch below: "0x0" means not
                    // burned, "0x1" means burned in OTP, and "0x2" means fall back to the external
                    // burn tool.
                    WiGig_Common_Helper.chipCommand.sendWMI_FlowCommand("BB_WriteOTP", "0x304,6," + mac_address_dec.ToString(), out getResponse);
                    results_temp = getResponse.Split(',');
                    status = results_temp[0];
                }
                else
                    status = "MAC address already in OTP";

                // For "0x0" or an unknown status, MAC_ADDR_Read stays "-999", so the comparison
                // below fails and the step returns false.
                switch (status)
                {
                    case "0x0":
                        QSPRConsole_writeLogAndErrorConsole("can't burn, OTP not empty");
                        break;
                    case "0x1":
                        WiGig_Common_Helper.chipCommand.sendWMI_FlowCommand("BB_ReadOTP", "0x304,6", out getResponse);
                        MAC_ADDR_Read = string.Empty;
                        results_temp = getResponse.Split(',');
                        // The read-back bytes arrive dash-separated, e.g. "0x1-0xab". Each byte is
                        // padded to two hex digits, giving "0x01AB...", so the string can be
                        // compared with the 14-character input.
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
                        runWiloconfigWiburn(WiGig_Common_Helper.nameProcessWiloConfig, anMac);
                        // Waits for the external burn tool before re-presetting the channel and
                        // reading the MAC from the chip.
                        System.Threading.Thread.Sleep(400);
                        WiGig_Common_Helper.chipCommand.sendWMI_FlowCommand("Preset", WiGig_Common_Helper.DUT_Prop.Channel.ToString(), out getResponse);
                        chipFunction.Get_MAC_Address(out MAC_ADDR_Read);
                        break;
                    case "MAC address already in OTP":
                        chipFunction.Get_MAC_Address(out MAC_Address);
                        return true;
                    default:
                        break;
                }

                MAC_Address = MAC_ADDR_Read;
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
        /// Parses the comma-separated BB_Status reply by position. Field 1 is the dotted FW
        /// version, 2 is the BL, 4, 6 and 7 are the types, and fields 9 and 10, when present, are
        /// the PCIe gen and lane count. Any missing field throws and fails the step.
        /// </summary>
        public override bool BB_Test_Parameters(out uint FW, out uint BL, out string BB_type, out string FW_type, out string BRD_type, out double BBtemperature, out string BBCode, out uint PCIe_Gen, out uint PCI_Lanes) 
        {
            keepNameFunction();
            debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);

            uint status;
            string results = string.Empty;
            int versionSum = 0;
            string key = "";
            string[] results_temp;
            string[] versionTemp;
            string FW_temp, _BBType = string.Empty;
            double fwVer = 0;
            double minorVer = 0;
            double buildVar = 0;

            FW = BL = (uint)0;
            BB_type = FW_type = BRD_type = "0";
            BBtemperature = -1;
            PCIe_Gen = 0;
            PCI_Lanes = 0;
            BBCode = string.Empty;

            GetRunTestName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                WiGig_Common_Helper.chipCommand.sendWMI_FlowCommand("BB_Status", "1", out results);
                results_temp = results.Split(',');
                results = results_temp[results_temp.Length - 1];
                BB_type = results_temp[4];
                FW_type = results_temp[6];
                BRD_type = results_temp[7];
                versionTemp = results_temp[1].Split('.');
                FW_temp = versionTemp[versionTemp.Length - 1];
                FW = uint.Parse(FW_temp);
                BL = uint.Parse(results_temp[2]);
                // Older replies without fields 9 and 10 fall back to reading the PCIe debug
                // registers directly. A failed register read leaves the value at 0.
                if (results_temp.Length >= 11)
                {
                    uint.TryParse(results_temp[9], out PCIe_Gen);
                    uint.TryParse(results_temp[10], out PCI_Lanes);
                }
                else
                {
                    if (WiGig_Common_Helper.chipCommand.regUint32MnemonicRead("WDelegate-0", "PCIE_EXT.EXT.PCIE_EXT_PCIE_EXT_EP_DEBUG_0.ep_link_speed", out status, false))
                        PCIe_Gen = ((1 + status) & 0x3);
                    if (WiGig_Common_Helper.chipCommand.regUint32MnemonicRead("WDelegate-0", "PCIE_EXT.EP_CORE_DEBUGS.EP_DIAG_STATUS_BUS_8.ep_diag_status_bus_8", out status, false))
                    {
                        // Dividing by 16384 shifts right by 14, keeping bits 14 and 15. Pattern 1
                        // means x1, pattern 3 means x2, and any other pattern gives 0.
                        status = (status / 16384) & 0x3;
                        switch (status)
                        {
                            case 1: PCI_Lanes = 1; break;
                            case 3: PCI_Lanes = 2; break;
                            default: PCI_Lanes = 0; break;
                        }
                    }
                }

                WiGig_Common_Helper.chipCommand.sendWMI_FlowCommand("Measure_Temperature", WiGig_Common_Helper.DUT_Prop.XifDeviceID.ToString(), out _BBType);
                results_temp = _BBType.Split(',');
                _BBType = results_temp[1];
                BBCode = results_temp[results_temp.Length - 1];

                BBtemperature = Convert.ToDouble(_BBType);

                // The FW version packs as major<<24 + minor<<16 + third part. For example,
                // "5.1.200" gives 83886080 + 65536 + 200 = 83951816. The third part is not limited
                // to 8 bits and can overlap the minor field above 65535. The FW output keeps only
                // the last dotted part.
                fwVer = Convert.ToDouble(versionTemp[0]) * Math.Pow(2, 24);
                minorVer = Convert.ToDouble(versionTemp[1]) * Math.Pow(2, 16);
                buildVar = Convert.ToDouble(versionTemp[2]);
                versionSum = Convert.ToInt32(fwVer + minorVer + buildVar);
                key = "FW version";
                Add_Num_to_Dict_BB_OTP_Write(key, versionSum, true);
            }
            catch (Exception exp)
            {
                QSPRConsole_writeLogAndErrorConsole(exp.Message);
                if (exp.Message.Contains("key"))
                    QSPRConsole_writeLogAndErrorConsole("key: " + key);
                debugFunctions(WiGig_Common_Helper.DebugCode.CatchFail);
                return false;
            }

            debugFunctions(WiGig_Common_Helper.DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Tries up to 3 times, resetting the interface and waiting 500 ms each time, and stops at
        /// the first "RF_OK". The step still returns true when no try reaches RF_OK. The outputs
        /// then hold the last reply that had more than one field.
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
                    // A single-field reply carries no status or temperature, so that try is
                    // skipped but still counts.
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
        /// Burns every queued OTP_Write entry. The key is the address, Value[0] the length and
        /// Value[1] the data. Unlike the test steps, this method rethrows on failure instead of
        /// returning false.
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
                }
                else if (module.ToUpper() == "BB")
                {
                    cmd_s = "hwf_bb_xpm_program_block";
                    cmd_r = "hwf_bb_xpm_read_block";
                    key_atsVer = "ATS Version";

                    // Fix for PI1 Production
                    if (!WiGig_Common_Helper.chipCommand.regUint32MnemonicWrite("WDelegate-0", "USER_EXT.HW_MACHINE_EN.USER_EXT_USER_EXT_HW_MACHINE_EN_0.timeout_en", 0u, false))
                        throw new Exception("Error fixing OTP write register (patch)");
                }

                //Check that the ATS section of the OTP is still empty
                if (checkATSver && BurnValues == WiGig_Common_Helper.YesNoOption.Yes)
                {
                    string key_valueAtsVer = string.Format("{0},{1}", WiGig_Common_Helper.Dict.BB_OTP_Map[key_atsVer][0], WiGig_Common_Helper.Dict.BB_OTP_Map[key_atsVer][1]);
                    if (!WiGig_Common_Helper.chipCommand.sendWMI_UTCommand("9", cmd_r, key_valueAtsVer, out results_v))
                        throw new Exception("DmTools: " + results_v);
                    if (results_v != "0x1,0x0-0x0-0x0-0x0")
                        throw new Exception("Writing ATS parameters to OTP is blocked. ATS section may already been used.");
                }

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
                            // Drops the status before the first comma and compares the data
                            // case-insensitively with dashes treated as commas. A mismatch is only
                            // logged as "Error" and does not stop the remaining burns.
                            results = results.Substring(results.IndexOf(',') + 1).Replace('-', ',').ToUpper();
                            string temp = valuePair.Value[1].Replace('-', ',').ToUpper();
                            QSPRConsole_writeLogConsole(string.Format("{0}|{1},{2}", valuePair.Key, valuePair.Value[0], results == temp ? "OK" : "Error"));
                        }
                    }
                }

                // The dictionary is cleared only after every entry has been processed. An
                // exception leaves it intact.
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

        /// <summary>
        /// Measures LO frequency error on the spectrum analyzer at 7.560 GHz, searches crystal
        /// settings 0 to 63, and stores the chosen value in OTP only if the PPM is within range and
        /// no value is stored yet.
        /// </summary>
        public override bool TX_LO_PPM_SA(WiGig_Common_Helper.YesNoOption BurnValues, out uint Cap_Value, out double Zero_ppm, out double LO_PPM)
        {
            keepNameFunction();
            debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);

            LO_PPM = Zero_ppm = -999;
            Cap_Value = 999;
            int Cal_Value = 0;
            double AnalayzerCF_Hz = -999;
            double EstimatedExpectedSA_Sweep_ms = 25, LOFreq_GHz = 7.560;
            string results;
            int oscCtrl = 0;
            string key = "";
            float ppm_min = 0;
            float ppm_max = 0;
            try
            {
                if (!WiGig_Common_Helper.chipCommand.sendWMI_FlowCommand("preset", WiGig_Common_Helper.DUT_Prop.Channel.ToString(), out results))
                    throw new Exception(results);

                if (!WiGig_Common_Helper.chipCommand.sendWMI_UTCommand("b", "hwm_analog_lo_mux_enable", "255", out results))
                    throw new Exception("DmTools: " + results);

                WiGig_Common_Helper.spectrumAnalyzer.Preset();
                WiGig_Common_Helper.spectrumAnalyzer.SetSingleSweep();
                EstimatedExpectedSA_Sweep_ms = WiGig_Common_Helper.spectrumAnalyzer.GetSweepTimeMS();

                SA_AccrodingTest(WiGig_Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, LOFreq_GHz);
                // Waits one estimated sweep so the analyzer holds a completed trace before the
                // calibration reads it.
                Thread.Sleep((int)EstimatedExpectedSA_Sweep_ms);
                EstimatedExpectedSA_Sweep_ms = WiGig_Common_Helper.spectrumAnalyzer.GetSweepTimeMS();

                QTAStationCalMgr.GetPathLoss(QTAStationCalMgr.StationAuxCalDataFileName, LOFreq_GHz * 1000);

                calibrateLOPPM_SA(0, 63, LOFreq_GHz * 1000000000, out Zero_ppm, out LO_PPM, out Cal_Value);

                oscCtrl = 0;
                key = "";

                key = "4|PPM Min range [ppm]";
                ppm_min = WiGig_Common_Helper.Dict.BB_Config[key][0];

                key = "4|PPM Max range [ppm]";
                ppm_max = WiGig_Common_Helper.Dict.BB_Config[key][0];
                // Both limits are exclusive. A result equal to the min or max counts as out of
                // range, and nothing is burned.
                if (LO_PPM > ppm_min && LO_PPM < ppm_max)
                {

                    if (BurnValues == WiGig_Common_Helper.YesNoOption.Yes)
                    {
                        key = "Xtal calibration value";
                        get_value_from_BB_OTP(key, ref oscCtrl);
                        if (oscCtrl == 0)
                        {
                            // The dictionary is cleared first so that this burn writes only the
                            // crystal value and none of the entries queued by earlier steps.
                            WiGig_Common_Helper.Dict.OTP_Write.Clear();
                            Add_Num_to_Dict_BB_OTP_Write(key, Cal_Value, true);
                            Cap_Value = (uint)Cal_Value;
                            if (!Write_BB_OTP_Values(WiGig_Common_Helper.Module.BB, WiGig_Common_Helper.YesNoOption.Yes, WiGig_Common_Helper.YesNoOption.No, WiGig_Common_Helper.YesNoOption.Yes))
                                throw new Exception("OTP Fix failed, error in Write_Dict_to_OTP. ");
                        }
                        else
                        {
                            // A crystal value is already in OTP, so it is applied to the
                            // oscillator and the error is measured again instead of burning.
                            // Cap_Value reports the stored value, not the new calibration result.
                            if (!WiGig_Common_Helper.chipCommand.regUint32MnemonicWrite("WDelegate-0", "CAFE_RGF.S_OSC_CONTROL.OSC_TB_CTRL.osc_ctrl ", (uint)oscCtrl, false))
                                throw new Exception("Couldn't change the capacitor value");

                            WiGig_Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.AbsNone, SAPositionOffset.Ref, 0, SAFrequencyUnit.HZ);
                            WiGig_Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
                            AnalayzerCF_Hz = WiGig_Common_Helper.spectrumAnalyzer.GetMarkerFreq();

                            // The PPM is (measured - nominal) / nominal * 1e6. For example,
                            // 7,560,075,600 Hz against 7.56 GHz gives 10.000 ppm.
                            LO_PPM = Math.Round((AnalayzerCF_Hz - (LOFreq_GHz * 1000000000)) / (LOFreq_GHz * 1000000000) * 1000000, 3);//ppm
                            Cap_Value = (uint)oscCtrl;
                        }
                    }
                    else
                    {
                        LO_PPM = Math.Round(LO_PPM, 3);//ppm
                        Cap_Value = (uint)Cal_Value;
                    }
                }
                else
                {
                    LO_PPM = Math.Round(LO_PPM, 3);
                    Cap_Value = (uint)Cal_Value;
                }
                // Continuous sweep is restored only on the success path. An exception leaves the
                // analyzer in single sweep.
                WiGig_Common_Helper.spectrumAnalyzer.SetContinuousSweep();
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
    }
}
