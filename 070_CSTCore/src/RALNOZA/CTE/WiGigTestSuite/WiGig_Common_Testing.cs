/*
 * Runs WiGig production test steps and returns true or false for each. It connects to the DUT
 * through the QMSL phone and reads its chip names. It also sets up the tester and other
 * instruments from a config file, loads RF CSV tables into the shared Dict tables, turns firmware
 * and board info into OTP entries, drives power supply channels and the RF switch, dumps tables to
 * the log or a file, and can show an OK/Cancel prompt. Each step logs any exception and returns
 * false instead of throwing. The steps share state through inherited fields and static holders
 * such as DUTProperties, Dict and DUT_Prop, so order matters: ConnectDutUsingDutType sets the RF
 * chip name that Test_Parameters checks, and RF_LoadProductionFile empties the OTP tables that
 * Test_Debug_Tool writes out.
 */
using System;
using RALNOZA.QRCT.Technologies.WiGig;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RALNOZA.CTE.WiGigTestSuite
{
    /// <summary>
    /// Most public steps wrap their work in keepNameFunction and debugFunctions calls: a start code
    /// first, CatchFail on an exception, and GetTestTime on success. If a resource helper returns
    /// false, the step returns early and skips both end codes.
    /// </summary>
    public class WiGig_Common_Testing : WiGig_Common_Helper
    {
        /// <summary>
        /// One business-logic object per testing instance, used for the DUT interface list, the
        /// status-bar array and the baseband status reset.
        /// </summary>
        public WiGigBusinessLogic wigigBusinessLogic = new WiGigBusinessLogic();

        /// <summary>
        /// Connect to DUT
        /// </summary>
        /// <param name="type">transport</param>
        /// <param name="wlanDut">DutType</param>
        /// <param name="resourcesId">Port selected for connection</param>
        /// <returns>true or false</returns>
        public bool ConnectDutUsingGlobalId(TargetType type, DutTypeId wlanDut, string[] resourcesId, bool useQPST, string userDefinedTransportDll, int indexId)
        {
            //Keep Log Name of Function
            keepNameFunction();
            //Debug Function
            debugFunctions(DebugCode.SetStartATSTime);
            try
            {
                string resourceId;
                // With zero or one entry, the port is discovered from the DUT. An empty array
                // throws at resourcesId[0], and the method returns false. With two or more
                // entries, the caller's list is used as is and indexId picks one entry, with no
                // first connection.
                if (resourcesId.Length <= 1)
                {
                    // Only the part before the first ':' is kept, to be joined with the discovered
                    // interface. Example: entry "A:7" keeps "A", and if the chosen interface is
                    // "B" the final resource is "A:B". An entry without ':' keeps the whole
                    // string.
                    string[] internalComPort = resourcesId[0].Split(':');
                    // This first connection lets the interface list be read from the DUT. Its
                    // true/false result is not checked, so only the reconnect further down decides
                    // what this method returns.
                    ConnectDutUsingDutType(type, wlanDut, resourcesId[0], useQPST, userDefinedTransportDll);
                    // The parameter array is replaced by the list read from the DUT, so the index
                    // used next applies to that list, not to the caller's.
                    resourcesId = wigigBusinessLogic.Get_DUT_Interfaces();

                    // The list just read is indexed at indexId + 2 (after the log line and the
                    // status), while a caller-supplied list is indexed at indexId. If the list is
                    // shorter than indexId + 3, this throws
                    // and the method returns false.
                    resourceId = string.Format("{0}:{1}", internalComPort[0], resourcesId[indexId + 2]);
                }
                else
                {
                    // An indexId outside the array throws, and the method returns false.
                    resourceId = resourcesId[indexId];
                }

                // ConnectDutUsingDutType catches its own exceptions and returns false, so a failed
                // connection arrives here as false, not as an exception. In the single-entry path
                // this is a second connection, made to the rebuilt resource.
                if (!ConnectDutUsingDutType(type, wlanDut, resourceId, useQPST, userDefinedTransportDll))
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                QSPRConsole_writeLogAndErrorConsole(e.Message);
                //Debug Function                
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            //Debug Function
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Connect to DUT
        /// </summary>
        /// <param name="type">transport</param>
        /// <param name="wlanDut">DutType</param>
        /// <param name="resourceId">Port selected for connection</param>
        /// <returns>true or false</returns>
        public bool ConnectDutUsingDutType(TargetType type, DutTypeId wlanDut, string resourceId, bool useQPST, string userDefinedTransportDll)
        {
            //Keep Log Name of Function
            keepNameFunction();
            //Debug Function
            debugFunctions(DebugCode.SetStartATSTime);
            try
            {
                QC.QMSLPhone.Phone qmslPhone = QC.QMSLPhone.Phone.PhoneInstance;
                // Only the WILSERVER transport is set up here: library mode, the user transport
                // DLL and optional logging. Any other TargetType goes straight to reading chip
                // info, so the DUT has to be reachable already.
                if (type == TargetType.WILSERVER)
                {
                    qmslPhone.SetLibraryMode(QC.QMSLPhone.LibraryModeEnum.MODE_EXPORTED);
                    qmslPhone.LoadUserDefinedTransportLibraryAndConnectDUT(resourceId, userDefinedTransportDll);

                    // logfileName comes from the base class; an empty string means QMSL logging is
                    // not started.
                    if (logfileName != "")
                    {
                        qmslPhone.StartLogging(logfileName);
                    }
                }
                ////////////////////////////////Reading DUT Chip Info//////////////////
                bool flagVerdict;
                // Indexes 5 and 6 of the status bar array hold the baseband and RF chip names.
                // Test_Parameters reads the same array using indexes 2 to 8.
                string[] ArraysParamsDUTs = wigigBusinessLogic.Get_StatusBarRefresh(out flagVerdict);
                // A status array with fewer than seven entries throws here, and both chip names
                // become "-1" in the catch.
                DUTProperties.nameBbChip = ArraysParamsDUTs[5];
                DUTProperties.nameRfChip = ArraysParamsDUTs[6];

                BB_DUT_Testing_Helper bb_Lib = new BB_DUT_Testing_Helper();
                // Both helpers get the Talyn test type with the chip names just read. If either
                // helper throws, the catch still overwrites the names with "-1", even though they
                // were read correctly.
                bb_Lib.UpdateTypeBB(DutTypeTesting.Talyn, DUTProperties.nameBbChip);

                RF_DUT_Testing_Helper rf_Lib = new RF_DUT_Testing_Helper();
                rf_Lib.UpdateTypeRF(DutTypeTesting.Talyn, DUTProperties.nameRfChip);
            }
            catch (Exception e)
            {
                // "-1" marks a failed read. Test_Parameters later checks nameRfChip for "SPR", and
                // "-1" does not contain it.
                DUTProperties.nameBbChip = "-1";
                DUTProperties.nameRfChip = "-1";

                QSPRConsole_writeLogAndErrorConsole(e.Message);
                //Debug Function                
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            //Debug Function
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Initialize Tester
        /// </summary>
        /// <param name="testerConfigFileName">Tester file coming from ATS .cfg</param>
        /// <param name="stationCalFileName">Station calibration file coming from ATS .cfg</param>
        /// <returns>true or false</returns>
        public bool WiGigInitializeTester(string testerConfigFileName, string stationCalFileName, string WigigTesterResourceID, string TxStationCalPathName, 
            string RxStationCalPathName, string digitalMultiMeterResourceId, string powerSupplyResourceId)
        {
            //Keep Log Name of Function
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                // The resource manager config file and the station calibration file are static
                // settings, so they stay in effect for later calls. Several init methods assign
                // ConfigFileName, and the last call wins.
                RALNOZA.TILib.ResourceManager.ResourceManager.ConfigFileName = testerConfigFileName;
                wigigTesterConfigFile = testerConfigFileName;
                wigigTesterResourceID = WigigTesterResourceID;
                wigigTxStationCalPathName = TxStationCalPathName;
                wigigRxStationCalPathName = RxStationCalPathName;
                RALNOZA.TestResource.QTAStationCalMgr.StationCalDataFileName = stationCalFileName;
                // Any existing tester connection is closed and dropped before a new one is made,
                // so calling this again reinitializes instead of leaving the old link open. If a
                // later step throws, WIGIGTestBox may hold the new, partly set up object.
                if (WIGIGTestBox != null)
                {
                    WIGIGTestBox.CloseConnection();
                    WIGIGTestBox = null;
                }
                // Built from the fields assigned just above, which hold the same values as the
                // parameters.
                WIGIGTestBox = getWIGIGTestBox(wigigTesterConfigFile, wigigTesterResourceID);
                WIGIGTestBox.OpenConnection();

                WIGIGTestBox.Preset();
                //To Debug File
                string strVersSynth = WIGIGTestBox.GetTesterVersion();
                // The tester version string goes only to the debug log.
                RALNOZA.TestResource.QTALogMgr.Debug(strVersSynth);
                WIGIGTestBox.GetInstrParm();
                //WiGig_TestBox tester to save information
                WigigTesterProp obj_WigigTesterProp = new WigigTesterProp();
                obj_WigigTesterProp.SensePort = 1; //depending on where we disconnect power splitter
                obj_WigigTesterProp.SourcePort = 1;

                // The DMM and power supply IDs are written back into the base-class fields by ref.
                // Any result of these calls is not checked here, unlike InitializePowerSupply,
                // which returns false when registration fails.
                Add_DMM_Resource(ref DigitalMultiMeterResourceId, digitalMultiMeterResourceId, testerConfigFileName,1);
                Add_PowerSupply_Resource(ref PowerSupplyResourceId, powerSupplyResourceId, testerConfigFileName);
            }
            catch (Exception e)
            {
                QSPRConsole_writeLogAndErrorConsole(e.Message);
                //Debug Function                
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Initialize Power Meter
        /// </summary>
        /// <param name="testerConfigFileName">Tester file coming from ATS .cfg</param>
        /// <param name="stationCalFileName">Station calibration file coming from ATS .cfg</param>
        /// <returns>true or false</returns>
        public bool InitializePowerMeter(string testerConfigFileName, string stationCalFileName, string powerMeterResourceId, string pathNameCalTxIf)
        {
            //Keep Log Name of Function
            keepNameFunction();
            //Debug Function
            debugFunctions(DebugCode.SetKeepFirstTime);
            // errorMessage is cleared before the step, so a message from an earlier step does not
            // carry over.
            errorMessage = "";
            try
            {
                RALNOZA.TILib.ResourceManager.ResourceManager.ConfigFileName = testerConfigFileName;

                // Unlike the other initializers, the ref target here is the method's own
                // parameter, not a class field, so what the helper writes back stays inside this
                // call. A false result returns at once and skips the calibration settings.
                if (!Add_PowerMeter_Resource(ref powerMeterResourceId, powerMeterResourceId, testerConfigFileName))
                {
                    return false;
                }

                // InitializeSpectrumAnalyzer writes the same two static settings, so whichever of
                // the two runs last decides them. WiGigInitializeTester also sets
                // StationCalDataFileName.
                RALNOZA.TestResource.QTAStationCalMgr.StationCalDataFileName = stationCalFileName;
                RALNOZA.TestResource.QTAStationCalMgr.StationAuxCalDataFileName = pathNameCalTxIf;                
            }
            catch (Exception e)
            {
                QSPRConsole_writeLogAndErrorConsole(e.Message);
                //Debug Function                
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Initialize RF Switch
        /// </summary>
        /// <param name="testerConfigFileName">Tester file coming from ATS .cfg</param>
        /// <returns>true or false</returns>
        public bool InitializeRFSwitch(string testerConfigFileName, string rfSwitchResourceId)
        {
            //Keep Log Name of Function
            keepNameFunction();
            //Debug Function
            debugFunctions(DebugCode.SetKeepFirstTime);
            errorMessage = "";
            try
            {
                RALNOZA.TILib.ResourceManager.ResourceManager.ConfigFileName = testerConfigFileName;

                // The resolved ID goes into the base-class field RFSwitchResourceId and stays
                // there after the call.
                if (!Add_RfSwitch_Resource(ref RFSwitchResourceId, rfSwitchResourceId, testerConfigFileName))
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                QSPRConsole_writeLogAndErrorConsole(e.Message);
                //Debug Function                
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Initialize Spectrum Analyzer
        /// </summary>
        /// <param name="testerConfigFileName">Tester file coming from ATS .cfg</param>
        /// <param name="stationCalFileName">Station calibration file coming from ATS .cfg</param>
        /// <returns>true or false</returns>
        public bool InitializeSpectrumAnalyzer(string testerConfigFileName, string stationCalFileName, string specAnResourceId, string pathNameCalTxIf)
        {
            //Keep Log Name of Function
            keepNameFunction();
            //Debug Function
            debugFunctions(DebugCode.SetKeepFirstTime);
            errorMessage = "";
            try
            {
                RALNOZA.TILib.ResourceManager.ResourceManager.ConfigFileName = testerConfigFileName;

                // The calibration file settings below are applied only after the analyzer resource
                // is added successfully.
                if (!Add_SpecAn_Resource(ref SpecAnResourceId, specAnResourceId, testerConfigFileName))
                {
                    return false;
                }

                RALNOZA.TestResource.QTAStationCalMgr.StationCalDataFileName = stationCalFileName;
                RALNOZA.TestResource.QTAStationCalMgr.StationAuxCalDataFileName = pathNameCalTxIf;                
            }
            catch (Exception e)
            {
                QSPRConsole_writeLogAndErrorConsole(e.Message);
                //Debug Function                
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Registers the power supply from the config file into PowerSupplyResourceId.
        /// WiGigInitializeTester does the same but does not check the result.
        /// </summary>
        public bool InitializePowerSupply(string testerConfigFileName, string powerSupplyResourceId)
        {
            //Keep Log Name of Function
            keepNameFunction();
            //Debug Function
            debugFunctions(DebugCode.SetKeepFirstTime);
            errorMessage = "";
            try
            {
                RALNOZA.TILib.ResourceManager.ResourceManager.ConfigFileName = testerConfigFileName;

                if (!Add_PowerSupply_Resource(ref PowerSupplyResourceId, powerSupplyResourceId, testerConfigFileName))
                {
                    return false;
                }
                // The flag is set only after registration succeeds.
                FlageTestNameInGlobal = true;
            }
            catch (Exception e)
            {
                QSPRConsole_writeLogAndErrorConsole(e.Message);
                //Debug Function                
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Loading CSV RF Production Files
        /// </summary>
        /// <returns>true or false</returns>
        public bool RF_LoadProductionFile(string RfConfig_CSVPath, string RfAntennaThTable_CSVPath, string RfSectorTable_CSVPath, string RfOTP_CSVPath)
        {
            //Keep Log Name of Function
            keepNameFunction();
            //Debug Function
            debugFunctions(DebugCode.SetKeepFirstTime);
            // All seven tables are cleared before any file is read. If a path is empty, that table
            // stays empty and is not carried over from the previous DUT.
            Dict.OTP_Write.Clear();
            // OTP_Write and Optimize_OTP_Write are not loaded from any of these files, so clearing
            // them discards whatever was added to them before this call.
            Dict.Optimize_OTP_Write.Clear();
            // RF_AntennaTH and RF_AntennaTHstr are cleared here, as they are loaded below.
            Dict.RF_AntennaTH.Clear();
            Dict.RF_AntennaTHstr.Clear();
            Dict.RF_Config.Clear();
            Dict.RF_SectorValues.Clear();
            Dict.RF_OTP_Map.Clear();

            // Tables load in the order config, antenna, sector, OTP. An exception in one load
            // returns false: tables loaded earlier keep their data, and later ones stay empty.
            try
            {
                // The same five layout variables are reused for every file and fully reassigned
                // before each LoadCSV call.
                int nrColumns;
                int item_AssocKeyColumn;
                int[] DataStartColumn_Array;
                bool[] readAgainFlag_Array;
                int skipColumn;

                if (!string.IsNullOrEmpty(RfConfig_CSVPath))
                {
                    nrColumns = 5;
                    item_AssocKeyColumn = 6;
                    DataStartColumn_Array = new int[] { 7 };
                    readAgainFlag_Array = new bool[] { false };
                    skipColumn = 0;

                    LoadCSV(Dict.RF_Config, RfConfig_CSVPath, nrColumns, item_AssocKeyColumn, DataStartColumn_Array, readAgainFlag_Array, skipColumn);
                }

                if (!string.IsNullOrEmpty(RfAntennaThTable_CSVPath))
                {
                    nrColumns = 99;
                    item_AssocKeyColumn = 3;
                    DataStartColumn_Array = new int[] { 4, 5, 6, 7, 8, 9 };
                    readAgainFlag_Array = new bool[] { false, false, false, false, false, false };
                    skipColumn = 6;

                    // The antenna threshold file is read twice with key column 3 and skipColumn 6:
                    // first into RF_AntennaTHstr with data-start columns 4 to 9.
                    LoadCSV(Dict.RF_AntennaTHstr, RfAntennaThTable_CSVPath, nrColumns, item_AssocKeyColumn, DataStartColumn_Array, readAgainFlag_Array, skipColumn);

                    // The second read, into RF_AntennaTH, drops start column 9, so that column
                    // reaches only the str table. Each readAgainFlag array matches its data-start
                    // array in length.
                    DataStartColumn_Array = new int[] { 4, 5, 6, 7, 8 };
                    readAgainFlag_Array = new bool[] { false, false, false, false, false };

                    LoadCSV(Dict.RF_AntennaTH, RfAntennaThTable_CSVPath, nrColumns, item_AssocKeyColumn, DataStartColumn_Array, readAgainFlag_Array, skipColumn);
                }

                if (!string.IsNullOrEmpty(RfSectorTable_CSVPath))
                {                    
                    nrColumns = 0;
                    item_AssocKeyColumn = 1;
                    DataStartColumn_Array = new int[] { 2, 3, 4, 5, 6 };
                    readAgainFlag_Array = new bool[] { false, false, false, false, false };
                    skipColumn = 4;

                    LoadCSV(Dict.RF_SectorValues, RfSectorTable_CSVPath, nrColumns, item_AssocKeyColumn, DataStartColumn_Array, readAgainFlag_Array, skipColumn);
                }

                if (!string.IsNullOrEmpty(RfOTP_CSVPath))
                {
                    nrColumns = 99;
                    item_AssocKeyColumn = 2;
                    DataStartColumn_Array = new int[] { 3, 7, 8 };
                    // Only the OTP map sets a readAgainFlag to true, for its first data-start
                    // column, 3.
                    readAgainFlag_Array = new bool[] { true, false, false };
                    skipColumn = 2;

                    LoadCSV(Dict.RF_OTP_Map, RfOTP_CSVPath, nrColumns, item_AssocKeyColumn, DataStartColumn_Array, readAgainFlag_Array, skipColumn);
                }
            }
            catch (Exception e)
            {
                QSPRConsole_writeLogAndErrorConsole(e.Message);
                //Debug Function                
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            //Debug Function
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Print Dict values to the log
        /// </summary>
        /// <param name="input">Names of the tables to print</param> 
        /// <returns>true or false</returns>
        public bool Print_Dict_csv(string input)
        {
            //Keep Log Name of Function                       
            keepNameFunction();
            try
            {
                // Each check is a case-insensitive substring test on the whole input, so one input
                // can select several tables. Tables print in the code's order, not the input's.
                // Example: "rfconfig" also contains "config", so BB_Config is printed before
                // RF_Config.
                if (input.ToLower().Contains("config"))
                {
                    foreach (KeyValuePair<string, float[]> pair in Dict.BB_Config)
                    {
                        // Each line is the key, '|', then the values joined by commas, for example
                        // "key|1,2.5".
                        QSPRConsole_writeLogConsole(pair.Key + "|" + string.Join(",", pair.Value));
                    }
                }

                if (input.ToLower().Contains("gain"))
                {
                    foreach (KeyValuePair<string, float[]> pair in Dict.BB_GainTable)
                    {
                        QSPRConsole_writeLogConsole(pair.Key + "|" + string.Join(",", pair.Value));
                    }
                }

                if (input.ToLower().Contains("gc"))
                {
                    foreach (KeyValuePair<string, float[]> pair in Dict.BB_GCTable)
                    {
                        QSPRConsole_writeLogConsole(pair.Key + "|" + string.Join(",", pair.Value));
                    }
                }

                if (input.ToLower().Contains("lo"))
                {
                    foreach (KeyValuePair<string, float[]> pair in Dict.BB_LO_Lineup)
                    {
                        QSPRConsole_writeLogConsole(pair.Key + "|" + string.Join(",", pair.Value));
                    }
                }

                if (input.ToLower().Contains("otp"))
                {
                    foreach (KeyValuePair<string, float[]> pair in Dict.RF_OTP_Map)
                    {
                        QSPRConsole_writeLogConsole(pair.Key + "|" + string.Join(",", pair.Value));
                    }
                }

                if (input.ToLower().Contains("rfconfig"))
                {
                    foreach (KeyValuePair<string, float[]> pair in Dict.RF_Config)
                    {
                        QSPRConsole_writeLogConsole(pair.Key + "|" + string.Join(",", pair.Value));
                    }
                }

                if (input.ToLower().Contains("rfantennath"))
                {
                    foreach (KeyValuePair<string, float[]> pair in Dict.RF_AntennaTH)
                    {
                        QSPRConsole_writeLogConsole(pair.Key + "|" + string.Join(",", pair.Value));
                    }
                }

                // The input "rfclassificationindextable" also matches "rfclassification". It
                // therefore prints RF_Classification followed by the three index tables below,
                // which share that one keyword.
                if (input.ToLower().Contains("rfclassification"))
                {
                    foreach (KeyValuePair<string, float[]> pair in Dict.RF_Classification)
                    {
                        QSPRConsole_writeLogConsole(pair.Key + "|" + string.Join(",", pair.Value));
                    }
                }

                if (input.ToLower().Contains("rfclassificationindextable"))
                {
                    foreach (KeyValuePair<string, float[]> pair in Dict.RF_ClassificationTxGainIndexTable)
                    {
                        QSPRConsole_writeLogConsole(pair.Key + "|" + string.Join(",", pair.Value));
                    }
                }

                if (input.ToLower().Contains("rfclassificationindextable"))
                {
                    foreach (KeyValuePair<string, float[]> pair in Dict.RF_Classification_RxG0_GainIndexTable)
                    {
                        QSPRConsole_writeLogConsole(pair.Key + "|" + string.Join(",", pair.Value));
                    }
                }

                if (input.ToLower().Contains("rfclassificationindextable"))
                {
                    foreach (KeyValuePair<string, float[]> pair in Dict.RF_Classification_RxG1_GainIndexTable)
                    {
                        QSPRConsole_writeLogConsole(pair.Key + "|" + string.Join(",", pair.Value));
                    }
                }                
            }
            catch (Exception e)
            {
                // Errors here go only to the QTA log, with no console message and no CatchFail
                // record. A null input also ends here, through ToLower.
                RALNOZA.TestResource.QTALogMgr.Error(e.Message);                
                return false;
            }
            return true;
        }

        /// <summary>
        /// Wraps the base-class helper so that any exception becomes a false result in the QTA log,
        /// with no timing records.
        /// </summary>
        public bool Write_RF_OTP_To_Log_DebugOnly()
        {
            //Keep Log Name of Function                       
            keepNameFunction();
            try
            {
                Helper_Write_RF_OTP_To_Log_DebugOnly();
            }
            catch (Exception e)
            {
                RALNOZA.TestResource.QTALogMgr.Error(e.Message);
                return false;
            }
            return true;
        }


        public bool Test_Parameters(DutTypeModule typeModule, out string FW, out string BL, out string RF_STAT, out string BB_type, out string RF_type, out string FW_type, out string BRD_type)
        {
            //Keep Log Name of Function
            keepNameFunction();
            //Debug Function
            debugFunctions(DebugCode.SetKeepFirstTime);
            // Every out parameter gets a default first, so all are assigned even if the status
            // read throws: FW and BL become empty and the rest "0". Fields read before a failure
            // keep the values read.
            FW = BL = "";
            RF_STAT = BB_type = RF_type = FW_type = BRD_type = "0";
            // Records this method's own name, found by reflection, in GetRunTestName.
            GetRunTestName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                bool flagVerdict;
                // The verdict flag is not checked; only the array contents are used. An array with
                // fewer than nine entries throws at the index, and the method returns false.
                string[] ArraysParamsDUTs = wigigBusinessLogic.Get_StatusBarRefresh(out flagVerdict);
                FW = ArraysParamsDUTs[2];
                BL = ArraysParamsDUTs[3];
                RF_STAT = ArraysParamsDUTs[4];
                BB_type = ArraysParamsDUTs[5];
                RF_type = ArraysParamsDUTs[6];
                FW_type = ArraysParamsDUTs[7];
                BRD_type = ArraysParamsDUTs[8];

                // Only FW is also stored in DUTProperties; the other fields reach the caller only
                // through the out parameters.
                DUTProperties.FW = FW;

                // FW needs at least three dot-separated numbers. Extra parts are ignored, and
                // fewer parts throw.
                string[] ArrFW = FW.Split('.');
                // The parts are packed as major·2^24 + minor·2^16 + build. Example: "3.2.10" gives
                // 50331648 + 131072 + 10 = 50462730.
                double fwMajorPart = Convert.ToDouble(ArrFW[0]) * Math.Pow(2, 24);
                double fwMinorPart = Convert.ToDouble(ArrFW[1]) * Math.Pow(2, 16);
                double fwBuildPart = Convert.ToDouble(ArrFW[2]);

                // Skipped when the RF chip name contains "SPR". The name is set by
                // ConnectDutUsingDutType, so that method must run first. After a failed connect
                // the name is "-1", so both entries are still added.
                if (DUTProperties.nameRfChip.Contains("SPR") == false)
                {
                    // A major part of 128 or more exceeds Int32, and Convert.ToInt32 throws an
                    // OverflowException, which the catch below handles.
                    int FWnum = Convert.ToInt32(fwMajorPart + fwMinorPart + fwBuildPart);
                    // Takes the text from the first "0x", removes the prefix and parses the rest
                    // as hex. Example: "id 0x1A" gives "1A", which is 26. If there is no "0x",
                    // IndexOf returns -1 and Substring throws.
                    string BrdType_str = BRD_type.Substring(BRD_type.IndexOf("0x")).Replace("0x", string.Empty);
                    int BrdType = Convert.ToInt32(BrdType_str, 16);
                                        
                    Add_Num_to_Dict_RF_OTP_Write(string.Format("FW version"), FWnum,true);
                    Add_Num_to_Dict_RF_OTP_Write(string.Format("Brd file id"), BrdType, true);
                }
            }
            catch (Exception e)
            {
                QSPRConsole_writeLogAndErrorConsole(e.Message);
                //Debug Function                
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            //Debug Function
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        public bool Change_RF_SwitchOnly(int ChannelNum, SwitchOutputType typeOutput)
        {
            //Keep Log Name of Function
            keepNameFunction();
            //Debug Function
            debugFunctions(DebugCode.SetKeepFirstTime);
            bool result = false;
            try
            {
                // The 1-based channel number becomes a 0-based XIF device ID before the switch is
                // set. Example: ChannelNum 3 gives 2.
                DUT_Prop.XifDeviceID = (uint)(ChannelNum - 1);
                // The helper's result is returned unchanged, and GetTestTime is recorded even when
                // it is false.
                result = Update_RF_Switch_Accroding_XIF(ChannelNum, typeOutput);

            }
            catch (Exception e)
            {
                QSPRConsole_writeLogAndErrorConsole(e.Message);
                //Debug Function                
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            //Debug Function
            debugFunctions(DebugCode.GetTestTime);
            return result;
        }

        /// <summary>
        /// Formats an OTP table as CSV text: a date and time line, a title line, a header, then one
        /// row per entry. The key is the address, and each value array needs at least three items:
        /// [0] byte count, [1] data, [2] name.
        /// </summary>
        private void CopyDictionaryToString(Dictionary<int, string[]> debugDictionary, string textToLog, out string dictionaryLog)
        {
            dictionaryLog = "";
            // An empty dictionary leaves the text as "", so nothing is added for it.
            if (debugDictionary.Count > 0)
            {
                dictionaryLog += string.Format("\r\n------- Date : {0} , Time : {1} -------\r\n", DateTime.Now.Date.ToShortDateString(), DateTime.Now.ToLongTimeString());
                dictionaryLog += string.Format("------- {0} -------\r\n", textToLog);
                dictionaryLog += string.Format("{0},{1},{2},{3}\r\n", "Name_OTP", "Address", "Bytes#", "Data");
                foreach (KeyValuePair<int, string[]> item in debugDictionary)
                {
                    // Example: key 16 with values {"4", "ab", "n"} gives the row "n,16,4,AB". A
                    // value array with fewer than three items throws, and Test_Debug_Tool returns
                    // false.
                    dictionaryLog += string.Format("{0},{1},{2},{3}\r\n", item.Value[2], item.Key, item.Value[0], item.Value[1].ToUpper());
                }
            }
        }

        public bool Test_Debug_Tool(debug_select function, string PathLogFile)
        {
            //Keep Log Name of Function
            keepNameFunction();
            //Debug Function
            debugFunctions(DebugCode.SetKeepFirstTime);
            string dictionaryLog = "";
            try
            {
                // Only Wr_RF_OTP_To_File does anything; any other value returns true without
                // writing.
                switch (function)
                {
                    case debug_select.Wr_RF_OTP_To_File:
                        {
                            CopyDictionaryToString(Dict.OTP_Write, "OTP to each name", out dictionaryLog);
                            updateFile(PathLogFile, dictionaryLog);

                            // This call overwrites dictionaryLog, which is why the per-name text
                            // is written to the file before the optimized table is formatted.
                            CopyDictionaryToString(Dict.Optimize_OTP_Write, "Optimize OTP", out dictionaryLog);
                            updateFile(PathLogFile, dictionaryLog);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                RALNOZA.TestResource.QTALogMgr.Error(e.Message);
                return false;
            }
            //Debug Function
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        public bool PowerSupply_Measurement(int[] channels, string[] nameChannels, string testName, out string TestName, out string[] NameChannels, out double[] Current, out double[] Voltage, out double[] Power)
        {
            // TestName starts as the global variable named by NameGlobal. A testName that is not
            // blank replaces it below; a blank or whitespace-only one keeps the global value.
            RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable(NameGlobal, out TestName);
            //Keep Log Name of Function
            keepNameFunction();
            //Debug Function
            debugFunctions(DebugCode.SetKeepFirstTime);
            bool result = false;
            // The out arrays are filled with -999 for each channel so they are assigned even after
            // an early exception. The measurement call then replaces them with its own arrays.
            Current = Enumerable.ToArray<double>(Enumerable.Repeat<double>(-999, channels.Length));
            Voltage = Enumerable.ToArray<double>(Enumerable.Repeat<double>(-999, channels.Length));
            Power = Enumerable.ToArray<double>(Enumerable.Repeat<double>(-999, channels.Length));

            // The caller's array is passed back unchanged, as the same reference.
            NameChannels = nameChannels;

            TestName = (testName.Trim() == "") ? TestName : testName;

            try
            {
                // powerSupplyMeasurement catches its own errors, so a failed reading shows up as a
                // false result with partly filled arrays. GetTestTime is still recorded in that
                // case.
                result = powerSupplyMeasurement(channels, out Current, out Voltage, out Power);
            }
            catch (Exception e)
            {
                RALNOZA.TestResource.QTALogMgr.Error(e.Message);
                return false;
            }
            //Debug Function
            debugFunctions(DebugCode.GetTestTime);
            return result;
        }


        public bool powerSupplyMeasurement(int[] channels, out double[] Current, out double[] Voltage, out double[] Power)
        {
            // Preset to -999 so that channels after a failure keep that marker.
            Current = Enumerable.ToArray<double>(Enumerable.Repeat<double>(-999, channels.Length));
            Voltage = Enumerable.ToArray<double>(Enumerable.Repeat<double>(-999, channels.Length));
            Power = Enumerable.ToArray<double>(Enumerable.Repeat<double>(-999, channels.Length));

            try
            {
                int item = 0;
                // Channels are read in array order, and item ties each channel to its slot in the
                // three arrays. An empty channel array returns true with empty arrays.
                foreach (var element in channels)
                {
                    // Current is scaled by 1000 and rounded to three decimals.
                    // PowerSupply_SetValue divides by 1000, so both methods use the same scaled
                    // unit.
                    Current[item] = Math.Round(powerSupply.MeasureCurrent(element) * 1000,3);
                    Voltage[item] = Math.Round(powerSupply.MeasureVoltage(element),3);
                    // Power is the product of the already rounded values, rounded again. Example:
                    // readings of 0.25 and 3.3 give Current 250, Voltage 3.3 and Power 825.
                    Power[item] = Math.Round(Current[item] * Voltage[item],3);
                    item++;
                }
            }
            catch (Exception e)
            {
                // Any failure stops the loop and earlier channels keep their values. If the
                // voltage read throws, that channel's current stays set while its voltage and
                // power stay -999.
                RALNOZA.TestResource.QTALogMgr.Error(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set Values to Power Supply
        /// </summary>
        /// <returns>true or false</returns>
        public bool PowerSupply_SetValue(int[] channels, double[] voltageValues, double[] currentValues)
        {
            //Keep Log Name of Function
            keepNameFunction();
            //Debug Function
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                int item = 0;
                foreach (var element in channels)
                {
                    // The value arrays may be shorter than channels; a channel past the end of an
                    // array gets no setting of that kind. Voltage is set before current. Example:
                    // channels {1,2}, voltages {3.3} and currents {500,200} set 3.3 and 0.5 on
                    // channel 1, and only a current of 0.2 on channel 2.
                    if (voltageValues.Length > item)
                    {
                        powerSupply.SetVoltage(element, voltageValues[item]);
                    }

                    if (currentValues.Length > item)
                    {
                        // Current values arrive scaled by 1000 and are divided back before they
                        // reach the supply.
                        powerSupply.SetCurrent(element, currentValues[item] / 1000);
                    }

                    item++;
                }
            }
            catch (Exception e)
            {
                RALNOZA.TestResource.QTALogMgr.Error(e.Message);
                return false;
            }
            //Debug Function
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }
        

        /// <summary>
        /// Null arrays are skipped. Outputs in Channels_On are enabled before those in Channels_Off
        /// are disabled, so a channel listed in both ends up off.
        /// </summary>
        public bool PowerSupply_OnOff(int[] Channels_On, int[] Channels_Off, string[] NameChannels)
        {
            //Keep Log Name of Function
            keepNameFunction();
            //Debug Function
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                if (Channels_On != null)
                {
                    foreach (var element in Channels_On)
                    {
                        powerSupply.EnableOutput(element, true);
                    }
                }

                if (Channels_Off != null)
                {
                    foreach (var element in Channels_Off)
                    {
                        powerSupply.EnableOutput(element, false);
                    }
                }
            }
            catch (Exception e)
            {
                RALNOZA.TestResource.QTALogMgr.Error(e.Message);                
                return false;
            }
            //Debug Function
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Sends the status reset through the business logic. Errors follow the same log, CatchFail
        /// and false path as the connect methods.
        /// </summary>
        public bool DutReset()
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                wigigBusinessLogic.BB_StatusReset();
            }
            catch (Exception e)
            {
                QSPRConsole_writeLogAndErrorConsole(e.Message);
                //Debug Function                
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        public bool ShowDialog(string text, string caption)
        {
            Form prompt = new Form()
            {
                Width = 300,
                Height = 150,
                Text = caption
            };

            // Text of 44 characters or more gets a taller label (35 instead of 20), and the
            // buttons move down from 70 to 78 to fit the wrapped text.
            int sizeText = 20;
            int posY = 70;
            if (text.Length >= 44)
            {
                sizeText = 35;
                posY = 78;
            }

            Label textLabel = new Label() { Left = 20, Top = 10, Text = text, Width = 240, Height = sizeText };
            textLabel.AutoSize = false;
            textLabel.Anchor = textLabel.Anchor | AnchorStyles.Right;

            Button confirmation = new Button() { Text = "Ok", Left = 20, Width = 85, Top = posY};
            // Both buttons only close the form and set no DialogResult; the answer is read
            // afterwards from whichever control had focus.
            confirmation.Click += (sender, e) => { prompt.Close(); };
            Button cancel = new Button() { Text = "Cancel", Left = 175, Width = 85,Top = posY};
            cancel.Click += (sender, e) => { prompt.Close(); };

            prompt.Controls.Add(cancel);
            prompt.Controls.Add(confirmation);
            prompt.Controls.Add(textLabel);

            prompt.StartPosition = FormStartPosition.CenterScreen;
            prompt.ShowDialog();
            // Clicking a button gives it focus, so ActiveControl's text shows which button closed
            // the form. Closing with the title bar leaves whichever control had focus, so that
            // counts as OK only if the OK button had it.
            if (prompt.ActiveControl.Text != "Ok")
            {
                return false;
            }

            return true;
        }
    }
}
