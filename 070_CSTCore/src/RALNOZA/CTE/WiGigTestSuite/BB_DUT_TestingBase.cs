using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.TILib.SpectrumAnalyzer;

namespace RALNOZA.CTE.WiGigTestSuite
{
    /// <summary>
    /// Base of the per-chip baseband test steps, common to the chips: the production files, the
    /// global variables, the tester state, the OTP burn, the DUT and wafer-level parameters, the
    /// ATS header and version, the MAC burn and RF connectivity check of the suite's common
    /// helper, the Tx xif connectivity (on the WiGig tester or the spectrum analyzer), the IF
    /// loopback, the LO PPM calibration on the analyzer, the GPIO pairs and the idle current. A
    /// step whose registers and values stand in no part is not available: it is logged under its
    /// own name and fails.
    /// </summary>
    internal abstract class BB_DUT_TestingBase : WiGig_Common_Helper
    {
        protected Chip_functions chipFunction = new Chip_functions();

        /// <summary>
        /// Clears the BB tables and the pending OTP writes, then loads each file given, with the
        /// layouts of the RF production files (config: key column 6, value 7; OTP map: key 2,
        /// address 3, size 7, type 8).
        /// </summary>
        public virtual bool BB_LoadProductionFile(string Config_CSVPath, string GainTable_CSVPath, string OTP_CSVPath)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            Dict.OTP_Write.Clear();
            Dict.BB_Config.Clear();
            Dict.BB_GainTable.Clear();
            Dict.BB_OTP_Map.Clear();
            try
            {
                if (!string.IsNullOrEmpty(Config_CSVPath))
                    LoadCSV(Dict.BB_Config, Config_CSVPath, 5, 6, new int[] { 7 }, new bool[] { false }, 0);
                if (!string.IsNullOrEmpty(GainTable_CSVPath))
                    LoadCSV(Dict.BB_GainTable, GainTable_CSVPath, 0, 1, new int[] { 2, 3, 4, 5, 6 }, new bool[] { false, false, false, false, false }, 4);
                if (!string.IsNullOrEmpty(OTP_CSVPath))
                    LoadCSV(Dict.BB_OTP_Map, OTP_CSVPath, 99, 2, new int[] { 3, 7, 8 }, new bool[] { true, false, false }, 2);
            }
            catch (Exception e)
            {
                QSPRConsole_writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        public virtual bool WigigTester_LoadState(string StatePath)
        {
            return new Instrument_Helper().WigigTester_LoadState(StatePath);
        }

        /// <summary>
        /// Burns the pending OTP_Write entries (key: address, [0] length, [1] the bytes) into the
        /// module's OTP; with ValidateBurn each entry is read back and the step fails on a
        /// mismatch.
        /// </summary>
        public virtual bool Write_BB_OTP_Values(Module module, YesNoOption BurnValues, YesNoOption ValidateBurn, YesNoOption ClearDictionary)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            bool verified = true;
            try
            {
                foreach (KeyValuePair<int, string[]> entry in Dict.OTP_Write)
                {
                    int length = int.Parse(entry.Value[0]);
                    if (BurnValues != YesNoOption.Yes)
                        continue;
                    string[] written = module == Module.BB
                        ? wigigBusinessLogic.BB_WriteOTP(entry.Key, length, entry.Value[1])
                        : wigigBusinessLogic.RF_WriteOTP(DUTProperties.rfId, entry.Key, length, entry.Value[1]);
                    if (written[1] != "0x1")
                        throw new Exception("DmTools:Fail flow 'WriteOTP'; " + string.Join(",", written));
                    if (ValidateBurn != YesNoOption.Yes)
                        continue;
                    string[] read = module == Module.BB
                        ? wigigBusinessLogic.BB_ReadOTP(entry.Key, length)
                        : wigigBusinessLogic.RF_ReadOTP(DUTProperties.rfId, entry.Key, length);
                    bool same = read.Length > 2 && read[2].Replace('-', ',').ToUpper() == entry.Value[1].Replace('-', ',').ToUpper();
                    QSPRConsole_writeLogConsole(string.Format("{0}|{1},{2}", entry.Key, entry.Value[0], same ? "OK" : "Error"));
                    verified &= same;
                }
                if (ClearDictionary == YesNoOption.Yes)
                    Dict.OTP_Write.Clear();
            }
            catch (Exception e)
            {
                QSPRConsole_writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return verified;
        }

        /// <summary>
        /// Copies every BB_Config entry into the global variables, using only the first element of
        /// each value array.
        /// </summary>
        public virtual bool UpdateGlobalsVar() // 6.3.1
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

        public virtual bool Temporary_SKU_Fix()
        {
            return NotAvailable();
        }

        public virtual bool WL_OTP_Recovery_Fix()
        {
            return NotAvailable();
        }

        /// <summary>
        /// Reads the wafer-level fields of the BB OTP by their names in the OTP map, as
        /// Read_RF_WL_Parameters reads the RF's; a field the map lacks keeps 999 (text: empty).
        /// </summary>
        public virtual bool Read_BB_WL_parameters(out string FAB_Magic, out int FW_OTP_Struct_Version_WL, out int Silicon_ID, out int Wafer_ID, out string Lot_ID, out int X_location, out int Y_location, out int FAB, out int Bump_house, out int Test_House, out int Test_Program_ID, out int FW_build_version_WL, out int _30degTemperatureCode, out int CPR, out int _0v9VoltageCode)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            FAB_Magic = Lot_ID = "";
            FW_OTP_Struct_Version_WL = Silicon_ID = Wafer_ID = X_location = Y_location = FAB = Bump_house = Test_House = 999;
            Test_Program_ID = FW_build_version_WL = _30degTemperatureCode = CPR = _0v9VoltageCode = 999;
            string key = "";
            try
            {
                key = "FW OTP Struct Version WL";
                get_value_from_BB_OTP(key, ref FW_OTP_Struct_Version_WL);
                key = "Silicon ID";
                get_value_from_BB_OTP(key, ref Silicon_ID);
                key = "Wafer ID";
                get_value_from_BB_OTP(key, ref Wafer_ID);
                key = "X location";
                get_value_from_BB_OTP(key, ref X_location);
                key = "Y location";
                get_value_from_BB_OTP(key, ref Y_location);
                key = "FAB";
                get_value_from_BB_OTP(key, ref FAB);
                key = "Bump house";
                get_value_from_BB_OTP(key, ref Bump_house);
                key = "Test House";
                get_value_from_BB_OTP(key, ref Test_House);
                key = "Test Program ID";
                get_value_from_BB_OTP(key, ref Test_Program_ID);
                key = "FW build version WL";
                get_value_from_BB_OTP(key, ref FW_build_version_WL);
                key = "30deg Temperature Code";
                get_value_from_BB_OTP(key, ref _30degTemperatureCode);
                key = "CPR";
                get_value_from_BB_OTP(key, ref CPR);
                key = "0v9 Voltage Code";
                get_value_from_BB_OTP(key, ref _0v9VoltageCode);
                key = "Lot ID";
                get_string_from_BB_OTP_Block(key, ref Lot_ID, true);
                key = "FAB Magic";
                get_string_from_BB_OTP_Block(key, ref FAB_Magic, true);
            }
            catch (Exception exp)
            {
                QSPRConsole_writeLogAndErrorConsole(exp.Message);
                if (exp.Message.Contains("key"))
                    QSPRConsole_writeLogAndErrorConsole("key: " + key);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Builds the ATS header fields and queues them in the OTP write dictionary; it does not
        /// burn them. Version strings keep "-999" if the step fails before they are read.
        /// </summary>
        public virtual bool BB_ATS_Header_Parameters(out int ATS_Ver, out int OTP_Struct_Ver, out int ATS_Doc_Ver, out int ATS_PCF_Ver, out string elberiaVersion, out string qsprVersion, out string testDLLVersion, out string FlowsDLLVersion)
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
        /// Writes the ATS version to OTP only when the stored field reads 0, which is treated as
        /// never written. Otherwise ATS_Ver returns the value already stored, so a second run never
        /// reburns.
        /// </summary>
        public virtual bool Write_BB_ATS_Version(out int ATS_Ver) 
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

        public virtual bool Write_MacAddress(out string MAC_Address)
        {
            return base.Write_MacAddress(out MAC_Address);
        }

        public virtual bool Write_OEMMacAddress(out string MAC_Address)
        {
            MAC_Address = default;
            return NotAvailable();
        }

        public virtual bool Test_Debug_Tool(string inputString)
        {
            return NotAvailable();
        }

        /// <summary>
        /// Parses the comma-separated BB_Status reply by position. Field 1 is the dotted FW
        /// version, 2 is the BL, 4, 6 and 7 are the types, and fields 9 and 10, when present, are
        /// the PCIe gen and lane count. Any missing field throws and fails the step.
        /// </summary>
        public virtual bool BB_Test_Parameters(out uint FW, out uint BL, out string BB_type, out string FW_type, out string BRD_type, out double BBtemperature, out string BBCode, out uint PCIe_Gen, out uint PCI_Lanes) 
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

        public virtual bool RFIC_Connectivty(out string RF_Status, out double RF_Temperature)
        {
            return base.RFIC_Connectivty(out RF_Status, out RF_Temperature);
        }

        public virtual bool TX_LO_TM(string StatePath, YesNoOption FastSweep, out uint[] Tested_xif_ports, out double[] LO_power_per_GC, out double LO_power_per_GC_Min, out double LO_power_per_GC_Max, out double[] LO_power_per_Xif_GC0)
        {
            Tested_xif_ports = default;
            LO_power_per_GC = default;
            LO_power_per_GC_Min = default;
            LO_power_per_GC_Max = default;
            LO_power_per_Xif_GC0 = default;
            return NotAvailable();
        }

        /// <summary>
        /// Loads the tester's state (when a path is given), then enters Tx at Psat on each xif,
        /// 0 to 7, in turn, as TX_Power does, and measures the packets' power and EVM on the WiGig
        /// tester; the min power and max EVM are those of all xifs. With CurrentConsumption the
        /// supply is measured while all xifs transmit.
        /// </summary>
        public virtual bool TX_Xif_Connectivity(string StatePath, YesNoOption CurrentConsumption, Int32[] PowerSupplyCh, String[] PowerSupplyChName, out uint[] Tested_xif_ports, out double[] Tx_Psat_power, out double[] Tx_Psat_EVM, out double Tx_Psat_min, out double Tx_Psat_EVM_max, out double Tx_Psat_Current_mA, out double Tx_Psat_Volt, out double Tx_Psat_Power_mW)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            Tested_xif_ports = new uint[] { 0, 1, 2, 3, 4, 5, 6, 7 };
            Tx_Psat_power = Enumerable.Repeat(-999.0, Tested_xif_ports.Length).ToArray();
            Tx_Psat_EVM = Enumerable.Repeat(-999.0, Tested_xif_ports.Length).ToArray();
            Tx_Psat_min = Tx_Psat_EVM_max = Tx_Psat_Current_mA = Tx_Psat_Volt = Tx_Psat_Power_mW = -999;
            string response;
            double evm = -999, power = -999, snr = -999;
            try
            {
                if (!string.IsNullOrEmpty(StatePath) && !WigigTester_LoadState(StatePath))
                    throw new Exception("Failed to load the tester state " + StatePath);
                chipCommand.sendWMI_FlowCommand("Preset", DUT_Prop.Channel.ToString(), out response);
                for (int i = 0; i < Tested_xif_ports.Length; i++)
                {
                    chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1," + Tested_xif_ports[i], out response);
                    chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0xffff,20,1,10000", out response);
                    Tester_Packet_Measurement(ref evm, ref power, ref snr);
                    Tx_Psat_power[i] = power;
                    Tx_Psat_EVM[i] = evm;
                    chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0x1,20,1,1000", out response);
                }
                Tx_Psat_min = Tx_Psat_power.Min();
                Tx_Psat_EVM_max = Tx_Psat_EVM.Max();
                if (CurrentConsumption == YesNoOption.Yes)
                {
                    chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1,0,1,2,3,4,5,6,7", out response);
                    chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0xffff,20,1,10000", out response);
                    MeasureSupply(PowerSupplyCh, PowerSupplyChName, out Tx_Psat_Current_mA, out Tx_Psat_Volt, out Tx_Psat_Power_mW);
                    chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0x1,20,1,1000", out response);
                }
            }
            catch (Exception exp)
            {
                QSPRConsole_writeLogAndErrorConsole(exp.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// TX_Xif_Connectivity's Psat on each xif, measured as TX_Power measures it: the channel
        /// power on the spectrum analyzer at the IF, plus the path loss of the Tx IF cal path there.
        /// </summary>
        public virtual bool TX_Xif_Connectivity_SA_BandPwr(string StatePath, out uint[] Tested_xif_ports, out double[] Tx_Psat_power, out double Tx_Psat_min)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            Tested_xif_ports = new uint[] { 0, 1, 2, 3, 4, 5, 6, 7 };
            Tx_Psat_power = Enumerable.Repeat(-999.0, Tested_xif_ports.Length).ToArray();
            Tx_Psat_min = -999;
            string response;
            double channelPower;
            try
            {
                if (!string.IsNullOrEmpty(StatePath) && !WigigTester_LoadState(StatePath))
                    throw new Exception("Failed to load the tester state " + StatePath);
                chipCommand.sendWMI_FlowCommand("Preset", DUT_Prop.Channel.ToString(), out response);
                SA_AccrodingTest(spectrumAnalyzer, "TX_Power", DUT_Prop.IfFreqGhz);
                double pathLoss = QTAStationCalMgr.GetPathLoss(QTAStationCalMgr.StationAuxCalDataFileName, DUT_Prop.IfFreqGhz * 1000);
                for (int i = 0; i < Tested_xif_ports.Length; i++)
                {
                    chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1," + Tested_xif_ports[i], out response);
                    chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0xffff,20,1,10000", out response);
                    Get_SA_ChannelPower(spectrumAnalyzer, 1760, SAFrequencyUnit.MHZ, 10, 500, out channelPower);
                    Tx_Psat_power[i] = Math.Round(channelPower + pathLoss, 3);
                    chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0x1,20,1,1000", out response);
                }
                Tx_Psat_min = Tx_Psat_power.Min();
            }
            catch (Exception exp)
            {
                QSPRConsole_writeLogAndErrorConsole(exp.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        public virtual bool TX_IF_calibrations(string StatePath, out double Pout_post_cal_Min, out double Pout_post_cal_Max, out double Pout_per_xif_Min, out double Pout_per_xif_Max, out UInt32[] TjCode, out double[] Tj, out double[] Pout_pre_cal, out double[] Pout_post_cal, out double[] EVM_post_cal, out double[] SNR_post_cal, out UInt32[] Cal_lineup_index, out UInt32[] tested_xif_ports, out double[] Pout_Ch1_per_xif, out double[] Pout_Ch2_per_xif, out double[] Pout_Ch3_per_xif, out double[] Pout_Ch4_per_xif, out double[] EVM_Ch1_per_xif, out double[] EVM_Ch2_per_xif, out double[] EVM_Ch3_per_xif, out double[] EVM_Ch4_per_xif, out double[] SNR_Ch1_per_xif, out double[] SNR_Ch2_per_xif, out double[] SNR_Ch3_per_xif, out double[] SNR_Ch4_per_xif)
        {
            Pout_post_cal_Min = default;
            Pout_post_cal_Max = default;
            Pout_per_xif_Min = default;
            Pout_per_xif_Max = default;
            TjCode = default;
            Tj = default;
            Pout_pre_cal = default;
            Pout_post_cal = default;
            EVM_post_cal = default;
            SNR_post_cal = default;
            Cal_lineup_index = default;
            tested_xif_ports = default;
            Pout_Ch1_per_xif = default;
            Pout_Ch2_per_xif = default;
            Pout_Ch3_per_xif = default;
            Pout_Ch4_per_xif = default;
            EVM_Ch1_per_xif = default;
            EVM_Ch2_per_xif = default;
            EVM_Ch3_per_xif = default;
            EVM_Ch4_per_xif = default;
            SNR_Ch1_per_xif = default;
            SNR_Ch2_per_xif = default;
            SNR_Ch3_per_xif = default;
            SNR_Ch4_per_xif = default;
            return NotAvailable();
        }

        public virtual bool TX_IF_calibrations_Short(string StatePath, YesNoOption EVM_Measure, YesNoOption CurrentConsumption, Int32[] PowerSupplyCh, String[] PowerSupplyChName, out double Pout_post_cal_Min, out double Pout_post_cal_Max, out double Pout_per_xif_Min, out double Pout_per_xif_Max, out UInt32[] TjCode, out double[] Tj, out double[] Pout_pre_cal, out double[] Pout_post_cal, out double[] EVM_post_cal, out double[] SNR_post_cal, out UInt32[] Cal_lineup_index, out UInt32[] tested_xif_ports, out double[] Pout_Ch1_per_xif, out double[] Pout_Ch2_per_xif, out double[] Pout_Ch3_per_xif, out double[] Pout_Ch4_per_xif, out double[] EVM_Ch1_per_xif, out double[] EVM_Ch2_per_xif, out double[] EVM_Ch3_per_xif, out double[] EVM_Ch4_per_xif, out double[] SNR_Ch1_per_xif, out double[] SNR_Ch2_per_xif, out double[] SNR_Ch3_per_xif, out double[] SNR_Ch4_per_xif, out double[] TxLinear_Current_per_Ch_mA, out double[] TxLinear_Volt_per_Ch, out double[] TxLinear_Power_per_Ch_mW)
        {
            Pout_post_cal_Min = default;
            Pout_post_cal_Max = default;
            Pout_per_xif_Min = default;
            Pout_per_xif_Max = default;
            TjCode = default;
            Tj = default;
            Pout_pre_cal = default;
            Pout_post_cal = default;
            EVM_post_cal = default;
            SNR_post_cal = default;
            Cal_lineup_index = default;
            tested_xif_ports = default;
            Pout_Ch1_per_xif = default;
            Pout_Ch2_per_xif = default;
            Pout_Ch3_per_xif = default;
            Pout_Ch4_per_xif = default;
            EVM_Ch1_per_xif = default;
            EVM_Ch2_per_xif = default;
            EVM_Ch3_per_xif = default;
            EVM_Ch4_per_xif = default;
            SNR_Ch1_per_xif = default;
            SNR_Ch2_per_xif = default;
            SNR_Ch3_per_xif = default;
            SNR_Ch4_per_xif = default;
            TxLinear_Current_per_Ch_mA = default;
            TxLinear_Volt_per_Ch = default;
            TxLinear_Power_per_Ch_mW = default;
            return NotAvailable();
        }

        public virtual bool RX_IF_calibrations(string StatePath, YesNoOption CurrentConsumption, Int32[] PowerSupplyCh, String[] PowerSupplyChName, out UInt32 TjCode, out double Tj, out int zeroDB_row, out double preCal_Pout_ADC_calc, out double preCal_Total_gain, out double preCal_IF_gain, out UInt32 Cal_lineup_index, out double postCal_Pout_ADC_calc, out double postCal_Total_gain, out double postCal_IF_gain, out int post_cal_VGA_gain, out double Rx_Total_Noise_ADC, out double Rx_VGA_Noise_ADC, out double Rx_IF_Noise_ADC, out double RxLinear_Current_mA, out double RxLinear_Volt, out double RxLinear_Power_mW)
        {
            TjCode = default;
            Tj = default;
            zeroDB_row = default;
            preCal_Pout_ADC_calc = default;
            preCal_Total_gain = default;
            preCal_IF_gain = default;
            Cal_lineup_index = default;
            postCal_Pout_ADC_calc = default;
            postCal_Total_gain = default;
            postCal_IF_gain = default;
            post_cal_VGA_gain = default;
            Rx_Total_Noise_ADC = default;
            Rx_VGA_Noise_ADC = default;
            Rx_IF_Noise_ADC = default;
            RxLinear_Current_mA = default;
            RxLinear_Volt = default;
            RxLinear_Power_mW = default;
            return NotAvailable();
        }

        /// <summary>The MCSs the IF loopback tests, and the silence between its frames (us): Talyn's.</summary>
        protected virtual uint[] LoopbackMcs { get { return new uint[] { 1, 2, 3, 4, 5, 7, 8, 9, 10, 11, 12, 13, 14, 15 }; } }
        protected virtual uint LoopbackSilence { get { return 1000; } }

        /// <summary>
        /// Presets the channel, then sends 1000 frames through the IF loopback at each MCS of the
        /// chip; BER holds, per MCS in the order of MCS, the frames received with a good CRC (the
        /// fifth field of the reply, in hex).
        /// </summary>
        public virtual bool Talyn_IF_Loopback(out UInt32[] BER, out UInt32[] MCS)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            MCS = LoopbackMcs;
            BER = new uint[MCS.Length];
            string response;
            try
            {
                chipCommand.sendWMI_FlowCommand("Preset", DUT_Prop.Channel.ToString(), out response);
                for (int index = 0; index < MCS.Length; index++)
                {
                    chipCommand.sendWMI_FlowCommand("BB_IFLPBK", "1000, " + LoopbackSilence + "," + MCS[index] + ", 1000," + DUT_Prop.XifDeviceID, out response);
                    BER[index] = uint.Parse(response.Split(',')[4].Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                }
            }
            catch (Exception exp)
            {
                QSPRConsole_writeLogAndErrorConsole(exp.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        public virtual bool TX_LO_PPM(YesNoOption BurnValues,out uint Cap_Value, out double Zero_ppm, out double LO_PPM)
        {
            Cap_Value = default;
            Zero_ppm = default;
            LO_PPM = default;
            return NotAvailable();
        }

        /// <summary>
        /// Measures LO frequency error on the spectrum analyzer at 7.560 GHz, searches crystal
        /// settings 0 to 63, and stores the chosen value in OTP only if the PPM is within range and
        /// no value is stored yet.
        /// </summary>
        public virtual bool TX_LO_PPM_SA(WiGig_Common_Helper.YesNoOption BurnValues, out uint Cap_Value, out double Zero_ppm, out double LO_PPM)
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

        /// <summary>
        /// GPIO_Pairs lists the GPIOs wired to each other on the board, two at a time (empty: the
        /// default pairs). For each pair the first GPIO drives high and then low as an output and
        /// the second, an input, must read the same; a pair that does not follow is listed in
        /// Failed_Pairs as "first-second".
        /// </summary>
        public virtual bool BB_GPIO_Test(string GPIO_Pairs, out string Passed, out string Failed_Pairs)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            Passed = "FAILED";
            Failed_Pairs = "";
            var drivers = new WiGig_Chip_Command.WMI_Command.drivers();
            uint result, modes, values;
            try
            {
                int[] gpios = (string.IsNullOrWhiteSpace(GPIO_Pairs) ? "1,10,6,13,8,7,19,15,18,17" : GPIO_Pairs).Split(',').Select(g => int.Parse(g.Trim())).ToArray();
                if (gpios.Length % 2 != 0)
                    throw new Exception("GPIO_Pairs must list the GPIOs two by two: " + GPIO_Pairs);
                var failed = new List<string>();
                for (int i = 0; i < gpios.Length; i += 2)
                {
                    uint output = 1u << gpios[i], input = 1u << gpios[i + 1];
                    bool follows = true;
                    foreach (uint level in new uint[] { output, 0 })
                    {
                        if (!drivers.chip_wmi_hwd_gpio_set_mode(output | input, output, level, out result)
                            || !drivers.chip_wmi_hwd_gpio_get_status(out modes, out values, out result))
                            throw new Exception("GPIO command failed for pair " + gpios[i] + "-" + gpios[i + 1]);
                        follows &= ((values & input) != 0) == (level != 0);
                    }
                    if (!follows)
                        failed.Add(gpios[i] + "-" + gpios[i + 1]);
                }
                Failed_Pairs = string.Join(",", failed);
                Passed = failed.Count == 0 ? "ALL_PASSED" : "FAILED";
            }
            catch (Exception exp)
            {
                QSPRConsole_writeLogAndErrorConsole(exp.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Presets the channel (the DUT idles: neither Tx nor Rx) and measures the supply channels
        /// given: the current and power are their sums, the voltage the first channel's.
        /// </summary>
        public virtual bool Current_Consumption_IdleMode(Int32[] PowerSupplyCh, String[] PowerSupplyChName, out double IdleMode_Current_mA, out double IdleMode_Volt, out double IdleMode_Power_mW)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            IdleMode_Current_mA = IdleMode_Volt = IdleMode_Power_mW = -999;
            string response;
            try
            {
                chipCommand.sendWMI_FlowCommand("Preset", DUT_Prop.Channel.ToString(), out response);
                MeasureSupply(PowerSupplyCh, PowerSupplyChName, out IdleMode_Current_mA, out IdleMode_Volt, out IdleMode_Power_mW);
            }
            catch (Exception exp)
            {
                QSPRConsole_writeLogAndErrorConsole(exp.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Measures the supply channels given and logs each by its name: the current and power
        /// returned are their sums, the voltage the first channel's.
        /// </summary>
        private void MeasureSupply(Int32[] PowerSupplyCh, String[] PowerSupplyChName, out double Current_mA, out double Volt, out double Power_mW)
        {
            double[] current, voltage, power;
            if (!new WiGig_Common_Testing().powerSupplyMeasurement(PowerSupplyCh, out current, out voltage, out power))
                throw new Exception("Power supply measurement failed");
            for (int i = 0; i < PowerSupplyCh.Length; i++)
                QSPRConsole_writeLogConsole(string.Format("{0}: {1} mA, {2} V, {3} mW", PowerSupplyChName != null && i < PowerSupplyChName.Length ? PowerSupplyChName[i] : PowerSupplyCh[i].ToString(), current[i], voltage[i], power[i]));
            Current_mA = Math.Round(current.Sum(), 3);
            Volt = voltage[0];
            Power_mW = Math.Round(power.Sum(), 3);
        }
    }

    /// <summary>
    /// Talyn baseband: the common steps only.
    /// </summary>
    internal class BB_DUT_Testing_Talyn : BB_DUT_TestingBase
    {
    }
}
