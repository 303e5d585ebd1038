/*
 * Gives WiGig chip test steps a shared base. It fetches bench instruments through ResourceManager
 * on first use and keeps them in static fields, loads CSV tables into the static Dict
 * dictionaries, reads OTP fields and stages OTP writes, runs tester and spectrum analyzer
 * measurements, and writes timestamped log lines. DUTProperties, DUT_Prop, the instrument handles
 * and Dict are static, so every helper instance and subclass sees what an earlier step loaded.
 * Many step methods open with keepNameFunction and debugFunctions(SetKeepFirstTime), and end with
 * GetTestTime or CatchFail, so log lines and timing rows carry the step's name. OTP writes are
 * staged in Dict.OTP_Write by address, then OptimizeDict_Write_OTP packs them into blocks of up to
 * 32 words in Dict.Optimize_OTP_Write.
 */
using System;
using RALNOZA.QRCT.Technologies.WiGig;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;
using RALNOZA.CTE.ProcessUtility;
using System.Diagnostics;
using System.Drawing;

using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TILib.WiGigTester;
using RALNOZA.TILib.PowerSupply;
using RALNOZA.TILib.PowerMeter;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.RFSwitch;
using RALNOZA.TILib.DigitalMultiMeter;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.WiGigTestSuite
{
    public class WiGig_Common_Helper
    {
        /// <summary>A chip step whose registers and values stand in no part: logged under its own name, and it fails.</summary>
        protected bool NotAvailable([System.Runtime.CompilerServices.CallerMemberName] string step = "")
        {
            // The caller's member name goes into GetRunTestName, so this log line and every later
            // one carry the step's name in their second field until another step sets it.
            GetRunTestName = step;
            QSPRConsole_writeLogAndErrorConsole(string.Format("{0} is not available for {1}", step, GetType().Name));
            return false;
        }

        /// <summary>
        /// Plain holder for limit values. The only instance in this file is the static testLimits,
        /// so every step reads and writes the same limits.
        /// </summary>
        public class TestLimits
        {
            public double ATS_FW_OTP_Format_Version_ID;
            public double ATS_Document_Version;
            public double ATS_PCF_File_Version;

            public int TestDefalutChannel;
            /// <summary>
            /// Only this limit is an array, and it is not allocated here; whoever loads the limits
            /// must create it before indexing.
            /// </summary>
            public double[] DUTclassification_EIRP;
            public double DUTclassification_EVM_UL;
            public double DUTclassification_LoLeakge;
            public double RxG1classification_Gain_Min;
            public double RxG1classification_Gain_Max;
            public double RxG1classification_EVM_UL;
            public double RxNoiseTH_LL;
            public double RxNoiseTH_UL;
            public double RxG0SectorMeas_EVM_UL;
            public double RxG0SectorMeas_Pout_Min;
            public double RxG0SectorMeas_Pout_Max;
            public double AntennaConnectivtyTH_UL;
            public double AntennaConnectivtyTH_LL;
        };

        /// <summary>
        /// Selects what debugFunctions does. SetStartATSTime restarts both the run clock and the
        /// step clock, SetKeepFirstTime restarts only the step clock, and the other four codes log
        /// the time elapsed on the step clock.
        /// </summary>
        public enum DebugCode {
            SetStartATSTime, 
            SetKeepFirstTime,
            GetTestTime, 
            GetEndATSTime,
            CatchFail,
            ErrorFail
        };

        /// <summary>
        /// The setters keep two derived values in step: ifFreqGhz and rfFreqGhz always equal their
        /// center value plus bbSendTone_FreqA. For example, channel 2 gives LO 7.56, IF center
        /// 15.12 and RF center 60.48; a tone offset of 0.1 then gives ifFreqGhz 15.22 and rfFreqGhz
        /// 60.58.
        /// </summary>
        public class DutProperties
        {
            /// <summary>
            /// Holds "-1" until a step sets a real firmware string.
            /// </summary>
            public string FW = "-1";
            int _channel;

            double _ifCenterFreqGhz;
            double _rfCenterFreqGhz;
            double _bbSendTone_FreqA;

            public int channel
            {
                get
                {
                    return _channel;
                }
                set
                {
                    // The raw channel is stored before conversion, so any int is kept. For a
                    // channel outside 1..5 the converter returns false and all three out values
                    // stay at -999, and those values are then written below.
                    _channel = value;
                    double loFreq, ifFreq, rfFreq;
                    WiGig_Common_Helper.ConvertChannelToAllFrequency(channel, 1, out loFreq, out ifFreq, out rfFreq);
                    // These assignments go through the property setters, not the backing fields,
                    // so the two center setters recompute ifFreqGhz and rfFreqGhz with the current
                    // tone offset.
                    loFreqGhz = loFreq;
                    ifCenterFreqGhz = ifFreq;
                    rfCenterFreqGhz = rfFreq;
                }
            }

            public double loFreqGhz {get; set;}

            public double ifCenterFreqGhz {
                get
                {
                    return _ifCenterFreqGhz;
                }
                set
                {
                    _ifCenterFreqGhz = value;
                    // The derived IF is recomputed on every center change. With a center of 15.66
                    // and a tone offset of 0.05, ifFreqGhz becomes 15.71.
                    ifFreqGhz = _ifCenterFreqGhz + _bbSendTone_FreqA;
                }
            }

            public double rfCenterFreqGhz {
                get
                {
                    return _rfCenterFreqGhz; 
                }
                set
                {
                    _rfCenterFreqGhz = value;
                    // Same rule as the IF center: rfFreqGhz follows the RF center plus the tone
                    // offset.
                    rfFreqGhz = _rfCenterFreqGhz + _bbSendTone_FreqA;
                }
            }

            public double ifFreqGhz {get; set;}

            public double rfFreqGhz { get; set; }

            public BBRF_WorkMode bbWorkMode { get; set; }

            public string nameBbChip { get; set; }

            public int bbXif { get; set; }

            public double bbTemperature { get; set; }        

            public double bbSendTone_FreqA
            {
                get
                {
                    return _bbSendTone_FreqA;
                }
                set
                {
                    // Both derived frequencies are rebuilt from the stored centers. Because of
                    // that, setting channel first and tone second gives the same result as the
                    // reverse order.
                    _bbSendTone_FreqA = value;
                    ifFreqGhz = _ifCenterFreqGhz + _bbSendTone_FreqA;
                    rfFreqGhz = _rfCenterFreqGhz + _bbSendTone_FreqA;
                }
            }

            public double bbSendTone_FreqB { get; set; }

            public int bbSendTone_MaxVal { get; set; }

            public int bbSendTone_Mode { get; set; }

            public int bbSendTone_OnOff { get; set; }

            public int bbSendPackets_packets { get; set; }

            public int bbSendPackets_silence { get; set; }

            public int bbSendPackets_length { get; set; }

            public int bbSendPackets_mcs { get; set; }

            public int bbSendPackets_OnOff { get; set; }

            public string bbIndex { get; set; }

            public string nameRfChip { get; set; }

            public string rfWorkMode { get; set; }

            public int rfId { get; set; }

            public int rfSector { get; set; }

            public int rfTxSector { get; set; }

            public int rfRxSector { get; set; }

            public int rfGainSector { get; set; }

            public int rfTxGainSector { get; set; }

            public int rfRxGainSector { get; set; }

            /// <summary>
            /// Like every array property in this class, this one stays null until a step assigns
            /// it.
            /// </summary>
            public int[] rfTxGainClassified { get; set; }

            public int rfTxGainClassifiedDefaultCh { get; set; }

            public int rfGIKeepLineup { get; set; }

            public int rfRxG0Classified { get; set; }

            public int[] rfRxG1Classified { get; set; }

            public int rfRxG1ClassifiedDefaultCh { get; set; }

            public double rfTemperature { get; set; }

            public double rfMaxTj { get; set; }

            public double rfTemperatureSlope { get; set; }

            public int rfMinRxG0LineupValue { get; set; }

            public int rfMaxRxG0LineupValue { get; set; }

            public int rfMinRxG1LineupValue { get; set; }

            public int rfMaxRxG1LineupValue { get; set; }

            public int rfMinTxLineupValue { get; set; }

            public int rfMaxTxLineupValue { get; set; }

            public int[] rfTxAntennasNotTested { get; set; }

            public int[] rfRxAntennasNotTested { get; set; }
            
            public int rfTxEdgeTable { get; set; }

            public int[] rfTxEdge_iref_Tj_current { get; set; }

            public int[] rfTxEdge_iref_Tj_below10 { get; set; }

            public int[] rfTxEdge_iref_Tj_between10_50 { get; set; }

            public int[] rfTxEdge_iref_Tj_between50_70 { get; set; }

            public int[] rfTxEdge_iref_Tj_above_70 { get; set; }   
             
            public int rfTxDistTable { get; set; }

            public int[] rfTxDist_iref_Tj_current { get; set; }

            public int[] rfTxDist_iref_Tj_below10 { get; set; }

            public int[] rfTxDist_iref_Tj_between10_50 { get; set; }

            public int[] rfTxDist_iref_Tj_between50_70 { get; set; }

            public int[] rfTxDist_iref_Tj_above_70 { get; set; }

            public int rfRxEdgeTable { get; set; }

            public int[] rfRxEdge_iref_Tj_below10 { get; set; }

            public int[] rfRxEdge_iref_Tj_between10_50 { get; set; }

            public int[] rfRxEdge_iref_Tj_between50_70 { get; set; }

            public int[] rfRxEdge_iref_Tj_above_70 { get; set; }  

            public int[] rfRxEdge_iref_Tj_current { get; set; }

            public int rfRxDistTable { get; set; }

            public int[] rfRxDist_iref_Tj_below10 { get; set; }

            public int[] rfRxDist_iref_Tj_between10_50 { get; set; }

            public int[] rfRxDist_iref_Tj_between50_70 { get; set; }

            public int[] rfRxDist_iref_Tj_above_70 { get; set; }

            public int[] rfRxDist_iref_Tj_current { get; set; }

            /// <summary>
            /// Each of the four range arrays starts with the same six values but is a separate
            /// instance, so changing one leaves the other three as they are.
            /// </summary>
            public int[] rfTxEdge_iref_Tj_range = new int[6] { 0, 10, 50, 50, 70, 70 };

            public int[] rfTxDist_iref_Tj_range = new int[6] { 0, 10, 50, 50, 70, 70 };

            public int[] rfRxEdge_iref_Tj_range = new int[6] { 0, 10, 50, 50, 70, 70 };

            public int[] rfRxDist_iref_Tj_range = new int[6] { 0, 10, 50, 50, 70, 70 };
        };

        public enum debug_select
        {
            Wr_RF_OTP_To_File
        };

        /// <summary>
        /// The member names match the suffixes of the *_iref_Tj_* array properties in
        /// DutProperties.
        /// </summary>
        public enum rangeTemperature
        {
            Tj_below10,
            Tj_between10_50,
            Tj_between50_70,
            Tj_above_70
        };

        public enum InstrumentType
        {
            SA,
            PM,
            OBT
        };
        
        public enum TargetType
        {
            QLIB_TARGET_TYPE_MSM_MDM, //MSM or MDM target
            QLIB_TARGET_TYPE_APQ,     //APQ target
            WILSERVER  //6210 target
        };

        public enum YesNoOption
        {
            No,
            Yes
        };

        /// <summary>
        /// These objects are static, so every helper instance shares one copy. The backing fields
        /// of DUTprop are static as well, so even a newly created DUTprop reads the same channel
        /// and frequencies.
        /// </summary>
        public static DutProperties DUTProperties = new DutProperties();
        public static DUTprop DUT_Prop = new DUTprop();
        public static WiGig_Chip_Command chipCommand = new WiGig_Chip_Command();
        public static TestLimits testLimits = new TestLimits();
        public static WigigTesterProp WiGigTesterProp = new WigigTesterProp();
        public static WiGigBusinessLogic wigigBusinessLogic = new WiGigBusinessLogic();

        /// <summary>
        /// The get* methods fill these handles on first use and reuse them for the life of the
        /// process. Once a handle is set, later calls ignore the config file and resource id passed
        /// to them.
        /// </summary>
        protected static IWiGigTester WIGIGTestBox;
        protected static ISpectrumAnalyzer spectrumAnalyzer;
        protected static ISpectrumAnalyzer_OneButtonMeasurement spectrumAnalyzer_chPower;
        protected static ISignalGenerator signalGenerator;
        protected static IPowerMeter powerMeter;
        protected static IRFSwitch rfSwitch;
        protected static IDigitalMultiMeter digitalMultiMeter;
        protected static IDigitalMultiMeter digitalMultiMeter2;
        protected static IMultiChannelPS powerSupply;

        public string errorMessage;
        public string logfileName = @"c:\temp\11adPhoneLog.txt";
        public string SpecAnResourceId;
        public string SignalGeneratorId;
        public string RFSwitchResourceId;
        public string DigitalMultiMeterResourceId;
        public string DigitalMultiMeter2ResourceId;
        public string PowerSupplyResourceId;
        public static string wigigTesterConfigFile;
        public static string wigigTesterResourceID;
        public static string wigigTxStationCalPathName;
        public static string wigigRxStationCalPathName;
        public static string nameProcessWiloConfig = "";
        /// <summary>
        /// The run start time is static so it survives across helper instances. ticksStart is per
        /// instance and times only the current step.
        /// </summary>
        static long _runATSTicksStart = 0;
        public long ticksStart;
        /// <summary>
        /// Starts false. debugFunctions sets it once the flag file is found and never clears it
        /// again.
        /// </summary>
        bool _flagDebugOnly;

        /// <summary>
        /// Used only by runWiloconfigWiburn to start the external burn process.
        /// </summary>
        ProcessUtil proc = new ProcessUtil();

        /// <summary>
        /// Null until Add_DMM_Resource or Add_PowerSupply_Resource sets it. GetConfigOptionString
        /// throws a NullReferenceException if it is called before then.
        /// </summary>
        Dictionary<string, string> optionalConfigureInfoList;

        /// <summary>
        /// Fetches an instrument once and caches it. The static ResourceManager.ConfigFileName is
        /// set just before GetAnInstrument, as in every getter here. The as-cast gives null when
        /// nothing comes back or the object is not an ISignalGenerator, and the method then throws
        /// with the resource id.
        /// </summary>
        protected ISignalGenerator getSignalGenerator(string SignalGeneratorConfigFile, string SignalGeneratorResourceID)
        {
            if (signalGenerator == null)
            {
                ResourceManager.ConfigFileName = SignalGeneratorConfigFile; //Config xml file name is passed in and updated here
                signalGenerator = ResourceManager.GetAnInstrument(SignalGeneratorResourceID, this) as ISignalGenerator; //CW Signal Generator
                if (signalGenerator == null)
                {
                    throw (new Exception("Null ." + SignalGeneratorResourceID));
                }
            }
            return signalGenerator;
        }

        protected ISpectrumAnalyzer getSpectrumAnalyzer(string spectrumAnalyzerConfigFile, string spectrumAnalyzerResourceID)
        {
            // The spectrum analyzer is fetched and cached only on the first call; every later call
            // returns the cached object.
            if (spectrumAnalyzer == null)
            {
                ResourceManager.ConfigFileName = spectrumAnalyzerConfigFile; //Config xml file name is passed in and updated here
                spectrumAnalyzer = ResourceManager.GetAnInstrument(spectrumAnalyzerResourceID, this) as ISpectrumAnalyzer; //SpectrumAnalyzer, e.g."SA_MXA"
                if (spectrumAnalyzer == null)
                {
                    throw (new Exception("Null ." + spectrumAnalyzerResourceID));
                }
                
                // A resource that is also a WiGig tester has its connection opened and checked
                // here. The field is already set by this point, so a later call returns the same
                // object without going through this block again.
                if (spectrumAnalyzer is IWiGigTester)
                {
                    IWiGigTester tester = (IWiGigTester)spectrumAnalyzer;
                    tester.OpenConnection();
                    if (!tester.IsConnectionOpen())
                    {
                        throw (new Exception("Cannot connect to WiGig Tester! ." + spectrumAnalyzerResourceID));
                    }
                }
            }
            return spectrumAnalyzer;
        }

        /// <summary>
        /// Same fetch-once pattern for the power meter: set the config file, cast the result, and
        /// throw with the id if the cast gives null.
        /// </summary>
        protected IPowerMeter getPowerMeter(string powerMeterConfigFile, string powerMeterResourceID)
        {
            if (powerMeter == null)
            {
                ResourceManager.ConfigFileName = powerMeterConfigFile; //Config xml file name is passed in and updated here
                powerMeter = ResourceManager.GetAnInstrument(powerMeterResourceID, this) as IPowerMeter; //CW Power Meter, e.g."PM_DC"
                if (powerMeter == null)
                {
                    throw (new Exception("Null ." + powerMeterResourceID));
                }
            }
            return powerMeter;
        }
        /// <summary>
        /// Same fetch-once pattern for the RF switch. Add_RfSwitch_Resource calls ConnectToSwitch
        /// after this returns.
        /// </summary>
        protected IRFSwitch getRFSwitch(String rfSwitchConfigFile, String rfSwitchResourceID)
        {            
            if (rfSwitch == null)
            {
                ResourceManager.ConfigFileName = rfSwitchConfigFile; //Config xml file name is passed in and updated here
                rfSwitch = ResourceManager.GetAnInstrument(rfSwitchResourceID, this) as IRFSwitch;
                if (rfSwitch == null)
                {
                    throw (new Exception("Null ." + rfSwitchResourceID));
                }
            }
            return rfSwitch;
        }

        /// <summary>
        /// Same fetch-once pattern for the WiGig tester. The packet and CW measurement methods use
        /// this static handle directly, so it must be set before they run.
        /// </summary>
        protected IWiGigTester getWIGIGTestBox(string wigigTesterConfigFile, string wigigTesterResourceID)
        {
            if (WIGIGTestBox == null)
            {
                ResourceManager.ConfigFileName = wigigTesterConfigFile; //Config xml file name is passed in and updated here
                WIGIGTestBox = ResourceManager.GetAnInstrument(wigigTesterResourceID, this) as IWiGigTester;
                
                if (WIGIGTestBox == null)
                {
                    throw (new Exception("Null ." + wigigTesterResourceID));
                }
            }
            return WIGIGTestBox;
        }

        /// <summary>
        /// An id of 1 selects digitalMultiMeter; any other id selects digitalMultiMeter2.
        /// </summary>
        protected IDigitalMultiMeter getDigitalMultiMeter(string DMMConfigFile, string DMMResourceID, int id)
        {
            IDigitalMultiMeter tempDMM;
            if (id == 1)
            {
                tempDMM = digitalMultiMeter;
            }
            else
            {
                tempDMM = digitalMultiMeter2;
            }

            // A fetched meter is returned but not stored in either static field. Add_DMM_Resource
            // writes it back to the field that matches the id.
            if (tempDMM == null)
            {
                ResourceManager.ConfigFileName = DMMConfigFile; //Config xml file name is passed in and updated here
                tempDMM = ResourceManager.GetAnInstrument(DMMResourceID, this) as IDigitalMultiMeter; //DMM e.g."DMM_9455a1"
                if (tempDMM == null)
                {
                    throw (new Exception("Null ." + DMMResourceID));
                }
            }
            return tempDMM;
        }

        protected IMultiChannelPS getPowerSupply(string powerSupplyConfigFile, string powerSupplyResourceID)
        {
            if (powerSupply == null)
            {
                ResourceManager.ConfigFileName = powerSupplyConfigFile; //Config xml file name is passed in and updated here
                powerSupply = ResourceManager.GetAnInstrument(powerSupplyResourceID, this) as IMultiChannelPS; //Power Sypply, e.g."PS_PS1_N5765A"
                if (powerSupply == null)
                {
                    throw (new Exception("Null ." + powerSupplyResourceID));
                }
            }
            return powerSupply;
        }

        /// <summary>
        /// Loads a CSV file into a dictionary of float arrays. It reads at most 15000 rows after
        /// the skipped ones, and a blank line ends the read because ReadRow returns false on it.
        /// Keys have the form "section|description", and the section carries over until a row sets
        /// a new one. A row with no values is not stored, and a later row with the same key
        /// replaces the earlier one. hex_col is indexed in parallel with values_col, so it must be
        /// at least as long.
        /// </summary>
        public bool LoadCSV(Dictionary<string, float[]> new_dict, string CSVPath, int section_col, int desc_col, int[] values_col, bool[] hex_col, int skip_rows = 0)
        {
            keepNameFunction();
            debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);

            int debugLineNum = 15000;
            debugLineNum += skip_rows;

            string currentKey = "";
            try
            {
                string currentSection = "";
                int line_num;
                string[] temp_strArr;
                List<float> temp_strList = new List<float>();
                float single_value;

                CsvFileReader reader = new CsvFileReader(CSVPath);

                for (line_num = 1; line_num <= debugLineNum; line_num++)
                {
                    temp_strList.Clear();
                    // The line number put in the row first is overwritten by the first parsed
                    // field or removed by ReadRow, so it never reaches the key.
                    CsvRow row = new CsvRow {line_num.ToString()};
                    if (!reader.ReadRow(row))
                    {
                        QSPRConsole_writeLogConsole("EOF: " + line_num);
                        break;
                    }

                    // A row is skipped if it is within skip_rows or its description cell is
                    // missing or empty. Such a row also leaves the current section unchanged.
                    if ((line_num > skip_rows) && (desc_col < row.Count) && (!string.IsNullOrEmpty(row[desc_col])))
                    {
                        if ((section_col < row.Count) && (!string.IsNullOrEmpty(row[section_col])))
                        {
                            // Example: the row "Tx,Gain,1,2" with section_col 0 and desc_col 1
                            // gives the key "Tx|Gain". A following row ",Pout,3" keeps the section
                            // and gives "Tx|Pout". Before any section is seen, the key is the bare
                            // description.
                            currentSection = (row[section_col]).Trim() + "|";
                        }

                        currentKey = currentSection + (row[desc_col]).Trim();

                        for (int i = 0; i < values_col.Length; i++)
                        {
                            // Value columns are read in the order given, and the first missing or
                            // empty cell ends the row. Columns listed after an empty one are never
                            // read.
                            if ((values_col[i] >= row.Count) || (string.IsNullOrEmpty(row[values_col[i]])))
                            {
                                break;
                            }

                            // A single cell can hold several numbers only if it was quoted in the
                            // CSV, such as "1,2,3"; each comma-separated piece becomes one array
                            // element.
                            temp_strArr = row[values_col[i]].Split(',');
                            foreach (string temp in temp_strArr)
                            {
                                // A piece is read as decimal only when its column is not marked
                                // hex. If decimal parsing fails, the piece is tried as hex anyway,
                                // so "A5" in a decimal column gives 165.
                                if (!(hex_col[i]) && (float.TryParse(temp, out single_value)))
                                {
                                    temp_strList.Add(single_value);
                                }
                                else if (temp.StartsWith("0x") || Regex.IsMatch(temp, @"\A\b[0-9a-fA-F]+\b\Z"))
                                {
                                    // Convert.ToInt32 with base 16 accepts an optional "0x"
                                    // prefix, so "0x1F" and "1F" both give 31. A piece that starts
                                    // with "0x" but has bad digits throws, and the catch logs the
                                    // current key and rethrows.
                                    single_value = Convert.ToInt32(temp, 16); //convert string with HEX format into float value
                                    temp_strList.Add(single_value);
                                }
                                else
                                {
                                    // A piece that is neither decimal nor hex, such as text or an
                                    // empty piece, is stored as 0 so that later elements keep
                                    // their positions.
                                    temp_strList.Add(0);
                                }
                            }
                        }

                        if (temp_strList.Count != 0)
                        {
                            // A later row with the same key replaces the earlier array completely
                            // instead of appending to it.
                            if (new_dict.ContainsKey(currentKey))
                            {
                                new_dict[currentKey] = temp_strList.ToArray();
                                if (FlagDebugOnly)
                                {
                                    QSPRConsole_writeLogConsole("update key: " + currentKey);
                                }
                            }
                            else
                            {
                                new_dict.Add(currentKey, temp_strList.ToArray());
                            }
                        }
                    }
                }


                QSPRConsole_writeLogConsole("Finished loading CSV file: " + CSVPath);
                return true;
            }
            catch (Exception ex)
            {
                // currentKey names the last row that was started, which helps locate the bad cell.
                // The exception is rethrown, so callers never see a false return.
                QSPRConsole_writeLogAndErrorConsole(ex.Message + ". key: " + currentKey);
                debugFunctions(DebugCode.CatchFail);
                throw;
            }
        }

        /// <summary>
        /// Same row, key and column rules as the float overload, but values are kept as strings.
        /// Numbers go through float.ToString, so "1.50" becomes "1.5" and "0x1F" becomes "31".
        /// Non-numeric text is kept as written, and a blank or whitespace piece becomes "0".
        /// </summary>
        public bool LoadCSV(Dictionary<string, string[]> new_dict, string CSVPath, int section_col, int desc_col, int[] values_col, bool[] hex_col, int skip_rows = 0)
        {
            keepNameFunction();
            debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);

            int debugLineNum = 15000;
            debugLineNum += skip_rows;

            string currentKey = "";
            try
            {
                string currentSection = "";
                int line_num;
                string[] temp_strArr;
                List<string> temp_strList = new List<string>();
                float single_value;

                CsvFileReader reader = new CsvFileReader(CSVPath);

                for (line_num = 1; line_num <= debugLineNum; line_num++)
                {
                    temp_strList.Clear();
                    CsvRow row = new CsvRow { line_num.ToString() };
                    if (!reader.ReadRow(row))
                    {
                        QSPRConsole_writeLogConsole("EOF: " + line_num);
                        break;
                    }

                    if ((line_num > skip_rows) && (desc_col < row.Count) && (!string.IsNullOrEmpty(row[desc_col])))
                    {
                        if ((section_col < row.Count) && (!string.IsNullOrEmpty(row[section_col])))
                        {
                            currentSection = (row[section_col]).Trim() + "|";
                        }

                        currentKey = currentSection + (row[desc_col]).Trim();

                        for (int i = 0; i < values_col.Length; i++)
                        {
                            if ((values_col[i] >= row.Count) || (string.IsNullOrEmpty(row[values_col[i]])))
                            {
                                break;
                            }

                            temp_strArr = row[values_col[i]].Split(',');
                            foreach (string temp in temp_strArr)
                            {
                                // Decimal text is turned back into a string through float, so its
                                // original formatting is not kept.
                                if (!(hex_col[i]) && (float.TryParse(temp, out single_value)))
                                {
                                    temp_strList.Add(single_value.ToString());
                                }
                                else if (temp.StartsWith("0x") || Regex.IsMatch(temp, @"\A\b[0-9a-fA-F]+\b\Z"))
                                {
                                    single_value = Convert.ToInt32(temp, 16); //convert string with HEX format into float value
                                    temp_strList.Add(single_value.ToString());
                                }
                                else if (temp.TrimStart().Length > 0)
                                {
                                    // This branch lets text values, which the float overload turns
                                    // into 0, pass through unchanged, leading spaces included.
                                    temp_strList.Add(temp);
                                }
                                else
                                {
                                    temp_strList.Add("0");
                                }
                            }
                        }

                        if (temp_strList.Count != 0)
                        {
                            if (new_dict.ContainsKey(currentKey))
                            {
                                new_dict[currentKey] = temp_strList.ToArray();
                                if (FlagDebugOnly)
                                {
                                    QSPRConsole_writeLogConsole("update key: " + currentKey);
                                }
                            }
                            else
                            {
                                new_dict.Add(currentKey, temp_strList.ToArray());
                            }
                        }
                    }
                }

                QSPRConsole_writeLogConsole("Finished loading CSV file: " + CSVPath);
                return true;
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message + ". key: " + currentKey);
                debugFunctions(DebugCode.CatchFail);
                throw;
            }
        }

        /// <summary>
        /// Returns an empty array, not null, for a missing key, so callers can test Length. A null
        /// key makes TryGetValue throw; the exception is logged and rethrown.
        /// </summary>
        public float[] GetFloatArrayValueFromKey(Dictionary<string, float[]> dictionary, string key)
        {
            float[] returnVal;
            try
            {
                if (dictionary.TryGetValue(key, out returnVal))
                {
                    return returnVal;
                }
                return new float[0];
            }
            catch (Exception ex)
            {
                QSPRConsole_writeErrorConsole("Add Spectrum Analyzer resource failed: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Looks for the entry whose key contains Mode (ignoring case) and whose SearchCol value is
        /// nearest to NumberFound, then returns that row's RetrunCol value. The comparison is
        /// strict, so on a tie the first entry in enumeration order wins. A SearchCol value of 0 is
        /// never chosen, and a distance of 9999 or more never matches. Example: target 10 with rows
        /// A:8, B:11, C:0 picks B, at distance 1.
        /// </summary>
        public float Find_Closest_Value_Return_One_Value(Double NumberFound, string Mode, Dictionary<string, float[]> CurrentDict, int SearchCol, int RetrunCol)
        {
            Double deltaNextSearch;
            deltaNextSearch = 9999;
            string Closest_Value;
            Closest_Value = @"";
            try
            {
                float[] newList;
                foreach (KeyValuePair<string, float[]> pair in CurrentDict)
                {
                    if ((pair.Key.ToUpper().Contains(Mode.ToUpper())) &&
                        (Math.Abs(pair.Value[SearchCol]-NumberFound) < deltaNextSearch) &&
                        (Math.Abs(pair.Value[SearchCol])>0))
                    {
                        deltaNextSearch = Math.Abs(pair.Value[SearchCol]-NumberFound);
                        Closest_Value = pair.Key;
                    }
                }
                // With no match the key stays "", the lookup returns an empty array, and indexing
                // it throws; the exception is logged and rethrown.
                newList = GetFloatArrayValueFromKey(CurrentDict, Closest_Value);

                return newList[RetrunCol];
            }
            catch (Exception ex)
            {
                QSPRConsole_writeErrorConsole("Add Spectrum Analyzer resource failed: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Uses the same nearest-value search, but returns the whole row as "key|v1,v2,...". For
        /// example, key "Tx|G1" with values 3 and 4.5 gives "Tx|G1|3,4.5". With no match the result
        /// is just "|".
        /// </summary>
        public string Find_Closest_Value_Return_Row(Double NumberFound, string Mode, Dictionary<string, float[]> CurrentDict, int SearchCol)
        {
            Double deltaNextSearch;
            deltaNextSearch = 9999;
            string Closest_key;
            Closest_key = @"";
            try
            {
                float[] closestRow;
                string ret;
                foreach (KeyValuePair<string, float[]> pair in CurrentDict)
                {
                    if ((pair.Key.ToUpper().Contains(Mode.ToUpper())) &&
                        (Math.Abs(pair.Value[SearchCol]-NumberFound) < deltaNextSearch) &&
                        (Math.Abs(pair.Value[SearchCol])>0))
                    {
                        deltaNextSearch = Math.Abs(pair.Value[SearchCol]-NumberFound);
                        Closest_key = pair.Key;
                    }
                }
                closestRow = GetFloatArrayValueFromKey(CurrentDict, Closest_key);
                ret = Closest_key + "|" + string.Join(",", closestRow);

                return ret;
            }
            catch (Exception ex)
            {
                QSPRConsole_writeErrorConsole("Add Spectrum Analyzer resource failed: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Returns the first entry in enumeration order whose key contains Mode and whose row
        /// satisfies row[MinimumCol] &lt;= NumberFound &lt;= row[MaximumCol]; both bounds are
        /// inclusive. A Mode of "-1" accepts every key. The result has the form "key|values", or
        /// "|" when nothing matches.
        /// </summary>
        public string Find_InRange_Value_Return_Row(Double NumberFound, string Mode, Dictionary<string, float[]> CurrentDict, int MinimumCol, int MaximumCol)
        {
            string key;
            key = @"";
            try
            {
                float[] closestRow;
                string ret;
                foreach (KeyValuePair<string, float[]> pair in CurrentDict)
                {
                    if ((pair.Key.ToUpper().Contains(Mode.ToUpper())) || (Mode == "-1"))
                    {
                        if ((pair.Value[MinimumCol] <= NumberFound) & (pair.Value[MaximumCol] >= NumberFound))
                        {
                            key = pair.Key;
                            break;
                        }
                    }
                }
                closestRow = GetFloatArrayValueFromKey(CurrentDict, key);
                ret = key + "|" + string.Join(",", closestRow);

                return ret;
            }
            catch (Exception ex)
            {
                QSPRConsole_writeErrorConsole("Add Spectrum Analyzer resource failed: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Stages one number for an RF OTP write. RF_OTP_Map[key] holds the address in [0] and the
        /// size in bytes in [1]. The number is split into hex byte strings, least significant byte
        /// first unless littleEndian is false, and stored in Dict.OTP_Write under the address as
        /// {size, bytes, key}. Example: size 2 and 4660 (0x1234) give "0x34,0x12", or "0x12,0x34"
        /// with littleEndian false.
        /// </summary>
        public bool Add_Num_to_Dict_RF_OTP_Write(string key, int Number, bool littleEndian = true)
        {
            try
            {
                if (WiGig_Common_Helper.Dict.RF_OTP_Map.ContainsKey(key))
                {
                    int otpSize = (int)WiGig_Common_Helper.Dict.RF_OTP_Map[key][1];
                    // The range check is only an upper bound. A negative number passes it, and the
                    // mask below then keeps its low bytes, so -1 with size 1 becomes 255 and is
                    // stored as "0xff".
                    if (Number >= Math.Pow(2, 8 * otpSize))
                    {
                        throw new Exception("Error found in Add_Num_to_Dict_RF_OTP_Write: Number (" + Number + ") larger than allocated memory cell (" + otpSize + ") bytes. ");
                    }
                    Number = Number & ((int)Math.Pow(2, 8*otpSize) - 1);

                            string[] HexArr = new string[otpSize];
                            string tempResults = "";
                            for (int i = 0; i < otpSize; i++)
                            {
                                // Bytes are written without zero padding, so 5 becomes "0x5" and 0
                                // becomes "0x0". OptimizeDict_Write_OTP treats a "0x0" slot as
                                // empty.
                                HexArr[i] = "0x" + Convert.ToString(Number % (int)(Math.Pow(2, 8)), 16);
                                Number = (int)(Number / Math.Pow(2, 8));
                            }
                            if (!(littleEndian))
                            { //invert
                                HexArr = HexArr.Reverse().ToArray<string>();
                            }
                            tempResults = string.Join(",", HexArr);

                            try
                            {
                                // Add throws when the address is already staged, and the catch
                                // then overwrites it. A second call for the same key or address
                                // therefore replaces the earlier value.
                                WiGig_Common_Helper.Dict.OTP_Write.Add((int)WiGig_Common_Helper.Dict.RF_OTP_Map[key][0], new string[3] {
                        Convert.ToString(WiGig_Common_Helper.Dict.RF_OTP_Map[key][1]),
                        tempResults, key });
                                return true;
                            }
                            catch
                            {
                                WiGig_Common_Helper.Dict.OTP_Write[(int)WiGig_Common_Helper.Dict.RF_OTP_Map[key][0]] = new string[3] {
                    Convert.ToString(WiGig_Common_Helper.Dict.RF_OTP_Map[key][1]),
                    tempResults, key};
                                return true;
                            }

                }
                    // This is reached only when the key is missing from the RF map. The outer
                    // catch rethrows it to the caller.
                    throw new Exception("Failed to add key to OTP_write dictionary - missing key in OTP mapping.");
                
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Holds the static path of the external burn program that Write_MacAddress passes to
        /// runWiloconfigWiburn.
        /// </summary>
        public static string NameProcessWiloConfig
        {
            get { return nameProcessWiloConfig; }
            set { nameProcessWiloConfig = value; }
        }

        /// <summary>
        /// Uses the same nearest-value search as Find_Closest_Value_Return_Row, but returns only
        /// the key. With no match it returns the text "Error: Find_Closest_Value. ", so callers
        /// must check for that text rather than for an empty string.
        /// </summary>
        public string Find_Closest_Value(Double Delta, string Mode, Dictionary<string, float[]> CurrentDict, int TargetCol)
        {
            Double deltaNextSearch;
            deltaNextSearch = 9999;
            
            string Closest_Value;
            Closest_Value = @"Error: Find_Closest_Value. ";

            try
            {
                foreach (KeyValuePair<string, float[]> pair in CurrentDict)
                {
                    if ((pair.Key.ToUpper().Contains(Mode.ToUpper())) &&
                        (Math.Abs(pair.Value[TargetCol] - Delta) < deltaNextSearch) &&
                        (Math.Abs(pair.Value[TargetCol]) > 0))
                    {
                        deltaNextSearch = Math.Abs(pair.Value[TargetCol] - Delta);
                        Closest_Value = pair.Key;
                    }
                }
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error(ex.Message);
                throw;
            }
            return Closest_Value;
        }

        public bool Find_Closest_Value()
        {
            int period_en = 2;
            int pc_raster = 0;
            int data_length = 10000; //decimary to Hex: 0x2710
            int ram_select = 0;
            int disable_calibration = 31;
            int isrc_clk_source = 0;
            int isrc_reset_mode = 0;
            //field addresses
            int[] ins = new int[2] { 0x980000, 0x9A0000 }; 
            int wordDataSize = 64; //word(=64) bits
            int word_every_sample = 4096;
            
            int rowCount = (int)Math.Ceiling(word_every_sample * 8.0 / wordDataSize);
             
            try
            {
                string err;
                // The three UT commands run in a fixed order: enable the PHY debug clock, set the
                // recording mode with the seven values listed above joined by commas, then set the
                // debug RAM mode to 0. The first command that returns false throws with its error
                // text, and the rest are not sent.
                if (!chipCommand.sendWMI_UTCommand("c", "hwd_phy_dbg_clk_enable", "1", out err))
                {
                    throw (new Exception("DmTools: " + err));
                }
                string parameters;
                // With the values above, the parameter string is "2,0,10000,0,31,0,0".
                parameters = string.Format("{0},{1},{2},{3},{4},{5},{6}", period_en, pc_raster, data_length, ram_select, disable_calibration, isrc_clk_source, isrc_reset_mode);

                if (!chipCommand.sendWMI_UTCommand("c", "hwd_phy_recording_mode_set_ext", parameters, out err))
                {
                    throw (new Exception("DmTools: " + err));
                }

                if (!chipCommand.sendWMI_UTCommand("c", "hwd_user_set_phy_dbg_rams_mode", "0", out err))
                {
                    throw (new Exception("DmTools: " + err));
                }
                foreach (int ins_addr in ins)
                {
                    for (int row = 0; row < rowCount; row++)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error(ex.Message);
                throw;
            }
            return true;
        }

        /// <summary>
        /// Follows the same byte-splitting and overwrite-on-duplicate rules as the RF version, but
        /// uses BB_OTP_Map and stores only {size, bytes} without the key name.
        /// OptimizeDict_Write_OTP reads only elements [0] and [1], so both layouts work with it.
        /// </summary>
        public bool Add_Num_to_Dict_BB_OTP_Write(string key, int Number, bool littleEndian = true)
        {
            try
            {
                if (WiGig_Common_Helper.Dict.BB_OTP_Map.ContainsKey(key))
                {
                    int otpSize = (int)WiGig_Common_Helper.Dict.BB_OTP_Map[key][1];
                    if(Number >= Math.Pow (2, 8 * otpSize))
                    {
                        throw new Exception("Error found in Add_Num_to_Dict_OTP_Write: Number (" + Number + ") larger than allocated memory cell (" + otpSize + ") bytes. ");
                    }
                    string[] HexArr = new string[otpSize];
                    string tempResults = "";
                    for(int i=0;i<otpSize;i++)
                    {
                        HexArr[i] = @"0x" + Convert.ToString(Number % (int)(Math.Pow(2, 8)), 16);
                        Number = (int)(Number/Math.Pow(2,8));
                    }
                    if (!(littleEndian))
                    { //invert
                        HexArr = HexArr.Reverse().ToArray<string>();
                    }
                    tempResults = string.Join(",", HexArr);

                    try
                    {
                        WiGig_Common_Helper.Dict.OTP_Write.Add((int)WiGig_Common_Helper.Dict.BB_OTP_Map[key][0], new string[2] {
                        Convert.ToString(WiGig_Common_Helper.Dict.BB_OTP_Map[key][1]),
                        tempResults});
                        return true;
                    }
                    catch 
                    {
                        WiGig_Common_Helper.Dict.OTP_Write[(int)WiGig_Common_Helper.Dict.BB_OTP_Map[key][0]] = new string[2] {
                    Convert.ToString(WiGig_Common_Helper.Dict.BB_OTP_Map[key][1]),
                    tempResults};
                        return true;
                    }
                }
                else
                {
                    throw new Exception("Failed to add key to OTP_write dictionary - missing key in OTP mapping.");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Stages a gain lineup in BB OTP for the current DUT_Prop.Channel. The lineup layout is:
        /// [0] common GC, [1..3] common Iref stages 1..3, [5] mux GC, [6..8] mux Iref stages 1..3;
        /// [4] is not read. Values are cast to int, so fractions are truncated. Example: mode "tx"
        /// on channel 2 stores Tx_lineup[1] under "Tx IF Common Iref ch_2 stg_1" and Tx_lineup[6]
        /// under "Tx IF Mux Iref ch_2 stg_1".
        /// </summary>
        public bool Add_Lineup_to_Dict_OTP_Write(string mode, float[] Tx_lineup)
        {
            try
            {
                // Mode is normalised so that it matches the capitalisation of the map keys. Any
                // mode other than TX or RX throws before anything is staged.
                switch (mode.ToUpper())
                {
                    case "TX":
                        mode = "Tx";
                        break;
                    case "RX":
                        mode = "Rx";
                        break;
                    default:
                        throw new Exception();
                }

                string tempKey;
                for (int i = 1; i <= 3; i++)
                {
                    tempKey = string.Format(mode + @" IF Common Iref ch_{0} stg_{1}", DUT_Prop.Channel.ToString(), i.ToString()); 
                    // Each key must exist in BB_OTP_Map. The first missing key throws, and the
                    // entries staged before it stay in OTP_Write.
                    Add_Num_to_Dict_BB_OTP_Write(tempKey, (int)Tx_lineup[i], true);
                
                    tempKey = string.Format(mode + @" IF Mux Iref ch_{0} stg_{1}", DUT_Prop.Channel.ToString(), i.ToString()); 
                    Add_Num_to_Dict_BB_OTP_Write(tempKey, (int)Tx_lineup[5 + i], true);
                }

                tempKey = string.Format(mode + @" IF Common GC ch_{0}", DUT_Prop.Channel.ToString()); ;
                Add_Num_to_Dict_BB_OTP_Write(tempKey, (int)Tx_lineup[0], true);

                tempKey = string.Format(mode + @" IF Mux GC ch_{0}", DUT_Prop.Channel.ToString());
                Add_Num_to_Dict_BB_OTP_Write(tempKey, (int)Tx_lineup[5], true);
            }
            catch
            {
                throw;
            }
            return true;
        }

        public bool Load_LO_Lineup(float[] lineup)
        {
            return true;
        }

        /// <summary>
        /// Sends the IF lineup to the chip as "mode,l0,l1,l2,l3,l5,l6,l7,l8,Xif,gain_idx". This
        /// uses the same index layout as Add_Lineup_to_Dict_OTP_Write, so lineup[4] is skipped and
        /// the array needs at least 9 elements. A failed flow throws with its reply, and the catch
        /// logs both the message and the reply before rethrowing.
        /// </summary>
        public bool Set_IF_Lineup(float[] lineup, uint Xif, string mode, int gain_idx=0)
        {
            string sResult = "";
            try
            {
                string tx_lineup = String.Format("{0},{1},{2},{3}", lineup[0], lineup[1], lineup[2], lineup[3]);
                string mux_lineup = String.Format("{0},{1},{2},{3}", lineup[5], lineup[6], lineup[7], lineup[8]);
                string parameters = mode + @"," + tx_lineup + @"," + mux_lineup + @"," + Xif + @"," + gain_idx;
                
                if (!chipCommand.sendWMI_FlowCommand("ATS_BB_IF_Lineup",parameters, out sResult))
                {
                    throw new Exception(sResult);
                }
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error(ex.Message);
                if (!string.IsNullOrEmpty(sResult))
                {
                    RALNOZA.TestResource.QTALogMgr.Error("DmTools: " + sResult);
                }
                throw;
            }
                return true;
        }

        /// <summary>
        /// Sets digital attenuation, then DAC, then the forced table index ("0,idx" followed by
        /// "1,idx"), each in the form "gain_idx,1,value". The first command that fails throws, so
        /// the writes sent before it remain applied.
        /// </summary>
        public bool Set_DAC_DigAtten(uint DAC, uint DigAtten, int gain_idx=0)
        {
            try
            {
                string result;

                //set dac value
                string dataDigAtten = string.Format("{0},1,{1}", gain_idx, DigAtten);
                string dataDAC = string.Format("{0},1,{1}", gain_idx, DAC);

                //set atten
                if (!chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_dig_atten", dataDigAtten, out result))
                {
                    throw new Exception("DmTools: " + result);
                }

                //set dac
                if (!chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_dac_fssel_ext", dataDAC, out result))
                {
                    throw new Exception("DmTools: " + result);
                }

                //force index0
                if (!chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_mode", "0," + gain_idx, out result))
                {
                    throw new Exception("DmTools: " + result);
                }

                //enable force index 0
                if (!chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_mode", "1," + gain_idx, out result))
                {
                    throw new Exception("DmTools: " + result);
                }
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error(ex.Message);
                throw;
            }
            return true;
        }

        /// <summary>
        /// Configures modulation and symbol clock, starts an acquisition and reads EVM, average
        /// power and SNR. Each reply is split on commas and field [2] is parsed and rounded to two
        /// decimals. The method returns true even when the retries run out, so the caller must
        /// judge the EVM value itself.
        /// </summary>
        public bool Tester_Packet_Measurement(ref double EVM, ref double PacketPower, ref double SNR, bool AutoRangeEn = true)
        {
            string results_evm = "";
            string results_power = "";
            string results_snr = "";

            try
            {
                AutoRangeEn = true;
                string[] evmTemp;
                string[] powerTemp;
                string[] snrTemp;
                int tryCount = 0;

                WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:CONFigure:MODulation 1,ON");
                WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:DEMod:SYMBclk 1, ON");

                if (AutoRangeEn)
                {
                    WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:AUTO 1");
                }
                // The acquisition is polled for completion (OPC?), its reply read.
                WIGIGTestBox.manualSendCommandPollForCompletion("QCOM:WIGig:SENSe:INITiate", 1000);

                do
                {
                    // A positive EVM reading triggers a new auto-range and acquisition. The wait
                    // before each retry is tryCount squared in milliseconds (1, 4, 9 ... 81). That
                    // gives at most ten readings, and only a reading of zero or below ends the
                    // loop early.
                    if (tryCount > 0)
                    {
                        WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:AUTO 1");
                        Thread.Sleep(tryCount*tryCount);
                        WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:INITiate");
                    }
                    results_evm = WIGIGTestBox.manualSendReceiveQuery("QCOM:WIGig:CALCulate:EVM?", 6000);
                    results_power = WIGIGTestBox.manualSendReceiveQuery("QCOM:WIGig:CALCulate:POWer:AVERage?", 6000);
                    results_snr = WIGIGTestBox.manualSendReceiveQuery("QCOM:WIGig:SENSe:POWer:SNR?", 6000);
                    evmTemp = results_evm.Split(new char[] { ',' });
                    powerTemp = results_power.Split(new char[] { ',' });
                    snrTemp = results_snr.Split(new char[] { ',' });
                    // The reply must have at least three comma-separated fields. A shorter reply
                    // throws an index error, which is logged and rethrown.
                    EVM = System.Math.Round(System.Convert.ToDouble(evmTemp[2]), 2);
                    PacketPower = System.Math.Round(System.Convert.ToDouble(powerTemp[2]), 2);
                    SNR = System.Math.Round(System.Convert.ToDouble(snrTemp[2]), 2);
                    if (EVM>0)
                    {
                        tryCount++;
                    }
                } while ((EVM > 0) && (tryCount < 10));
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error(ex.Message);
                throw;
            }
            return true;
        }

        /// <summary>
        /// Takes a single power reading with no retry: start the acquisition, poll OPC? for
        /// completion, then parse field [2] of the average-power reply, rounded to two decimals.
        /// </summary>
        public bool Tester_Packet_Power_Measurement(ref double PacketPower, bool AutoRangeEn = true)
        {
            string results_power = "";
            try
            {
                AutoRangeEn = true;
                string[] powerTemp;

                WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:CONFigure:MODulation 1,ON");
                WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:DEMod:SYMBclk 1, ON");

                if (AutoRangeEn)
                {
                   WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:AUTO 1");
                }
                WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:INITiate");
                WIGIGTestBox.manualSendCommandPollForCompletion("QCOM:SYSTem:OPC?", 1000);
                results_power = WIGIGTestBox.manualSendReceiveQuery("QCOM:WIGig:CALCulate:POWer:AVERage?", 6000);

                powerTemp = results_power.Split(new char[] { ',' });
                PacketPower = System.Math.Round(System.Convert.ToDouble(powerTemp[2]), 2);
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error(ex.Message);
                throw;
            }
            return true;
        }

        /// <summary>
        /// Reads integrated channel power over bandwidth BW with numAvg averages. The analyzer must
        /// also implement the one-button channel power interface; otherwise the cast gives null and
        /// the next call throws. On that path averaging stays enabled and power stays -999.
        /// </summary>
        public bool Get_SA_ChannelPower(ISpectrumAnalyzer spectrumAnalyzer, double BW, SAFrequencyUnit SAFrequencyUnit, int numAvg, uint maxTimemS, out double power)
        {
            power = -999;
            try
            {

                double timePerSweepMS = spectrumAnalyzer.GetSweepTimeMS();
                double numAvgMS = numAvg * timePerSweepMS;
                ChannelPowerParams chpwrParams = new ChannelPowerParams();

                if (numAvgMS > maxTimemS)
                {
                    numAvgMS = Math.Round((maxTimemS / timePerSweepMS)) + 1;
                }

                // Averaging is enabled before the measurement and disabled after the result is
                // read, so later sweeps are not averaged.
                spectrumAnalyzer.SetNumAverage(numAvg);
                spectrumAnalyzer.EnableAveraging(true);

                spectrumAnalyzer_chPower = spectrumAnalyzer as ISpectrumAnalyzer_OneButtonMeasurement;

                chpwrParams.integBW = BW;
                chpwrParams.averageOn = true;
                spectrumAnalyzer_chPower.ConfigureChannelPower(chpwrParams);

                ChannelPowerResults results = spectrumAnalyzer_chPower.GetChannelPower();

                power = results.channelPower;
                spectrumAnalyzer.EnableAveraging(false);
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error(ex.Message);
                throw;
            }
            return true;
        }

        /// <summary>
        /// Sets up the spectrum analyzer for a named test. The defaults are span 10 MHz, RBW and
        /// VBW 100 kHz, reference 0, 1000 points, normal detector and preamp off; each branch
        /// overrides some of them. The shared block at the end runs for every name, unknown names
        /// included, which simply get the defaults. Example: "Tx_Gain" gives span 0.75 MHz, RBW 3
        /// kHz, VBW 1 kHz and reference -10.
        /// </summary>
        public bool SA_AccrodingTest(ISpectrumAnalyzer spectrumAnalyzer, string testName, double CenterFreq)
        {
            uint RBW = 100, VBW = 100;
            double RefLevel = 0, SpanFreqMHz = 10d;
            int numberOfPoints = 1000;
            int AttLevel = -1;
            bool preAmpEnable = false;
            DetectionTypeOption detectionType = DetectionTypeOption.NORM;

            try
            {
                if (testName == "Initialize")
                {
                    // "Initialize" presets the analyzer and then falls through to the default
                    // settings in the shared block.
                    spectrumAnalyzer.Preset();
                }

                else if (testName == "TX_LO")
                {
                    SpanFreqMHz = 1;
                    RBW = 10;
                    VBW = 10;
                }

                else if (testName == "TX_LOSupprAndImageRej" || testName == "Tx_Gain")
                {
                    SpanFreqMHz = 0.75;
                    RBW = 3;
                    VBW = 1;
                    RefLevel = -10;
                }

                else if (testName == "TX_IM3")
                {
                    SpanFreqMHz = 0.4;
                    RBW = 1;
                    VBW = 1;
                    RefLevel = -20;
                }

                else if (testName == "TX_Power" || testName == "TX_Power_Diversity")
                {
                    // Channel power is set up over 1760 MHz inside a 2500 MHz span (2.5e9 Hz) with
                    // 10 averages and continuous sweep. Marker 3 is placed at CenterFreq, read in
                    // GHz. The shared block then sets the RMS detector, RBW 100 kHz, VBW 300 kHz
                    // and preamp on.
                    SpanFreqMHz = 2500;
                    RBW = 100;
                    VBW = 300;
                    detectionType = DetectionTypeOption.RMS;
                    AttLevel = 0;
                    preAmpEnable = true;

                    ChannelPowerParams chPwrParams;
                    ChannelPowerBWParams chPwrBW;
                    ChannelPowerDTParams chPwrDT;
                    chPwrParams = new ChannelPowerParams();
                    chPwrBW = new ChannelPowerBWParams();
                    chPwrDT = new ChannelPowerDTParams();

                    chPwrParams.averageNum = 10;
                    chPwrParams.averageOn = true;
                    chPwrParams.integBW = 1760; //MHz
                    chPwrParams.span = SpanFreqMHz *1e6;
                    spectrumAnalyzer.SetMarker(SAAbsolutePosition.Marker3, SAPositionOffset.Normal, CenterFreq, SAFrequencyUnit.GHZ);
                    spectrumAnalyzer_chPower = spectrumAnalyzer as ISpectrumAnalyzer_OneButtonMeasurement;
                    spectrumAnalyzer_chPower.ConfigureChannelPowerUpperBand1Ghz(chPwrParams);
                    spectrumAnalyzer_chPower.SetContinuousSweep();
                }
                else if (testName == "Sparrow_2RF_Calibration")
                {
                    SpanFreqMHz = 20;
                    RBW = 1000;
                    VBW = 1000;
                    AttLevel = 0;
                    RefLevel = 0; 
                    preAmpEnable = false;
                }
                else if (testName == "TX_LO_TM_t" || testName == "TX_LO_PPM_CMD" || testName == "TX_LO_PPM_SA" || testName == "TX_LO_CMD" || testName == "TX_LO_Measure" || testName == "TX_LO_TM_GC")
                {
                    SpanFreqMHz = 1;
                    RBW = 10;
                    VBW = 10;
                }
                else if (testName == "Talyn_Initialize")
                {
                    spectrumAnalyzer.Preset();
                }

                else if (testName == "Talyn_TX_LOSupprAndImageRej" || testName == "Talyn_TX_LOSupprAndImageRej_Diversity" || testName == "TX_LOSupprAndImageRej_Diversity")
                {
                    SpanFreqMHz = 0.75;
                    RBW = 3;
                    VBW = 1;
                    RefLevel = -10;
                }

                else if (testName == "Talyn_TX_IM3")
                {
                    SpanFreqMHz = 0.4;
                    RBW = 1;
                    VBW = 1;
                    RefLevel = -20;
                }

                else if (testName == "Talyn_TX_Power" || testName == "Talyn_TX_Power_Diversity")
                {
                    // This branch has the same channel power setup as TX_Power, plus an explicit
                    // attenuation of 0. The shared block below then calls SetAttLevelAuto.
                    SpanFreqMHz = 2500;
                    RBW = 100;
                    VBW = 300;
                    detectionType = DetectionTypeOption.RMS;
                    AttLevel = 0;
                    preAmpEnable = true;

                    ChannelPowerParams chPwrParams;
                    ChannelPowerBWParams chPwrBW;
                    ChannelPowerDTParams chPwrDT;
                    chPwrParams = new ChannelPowerParams();
                    chPwrBW = new ChannelPowerBWParams();
                    chPwrDT = new ChannelPowerDTParams();

                    chPwrParams.averageNum = 10;
                    chPwrParams.averageOn = true;
                    chPwrParams.integBW = 1760; //MHz
                    chPwrParams.span = SpanFreqMHz * 1e6;
                    spectrumAnalyzer.SetMarker(SAAbsolutePosition.Marker3, SAPositionOffset.Normal, CenterFreq, SAFrequencyUnit.GHZ);
                    spectrumAnalyzer_chPower = spectrumAnalyzer as ISpectrumAnalyzer_OneButtonMeasurement;
                    spectrumAnalyzer_chPower.ConfigureChannelPowerUpperBand1Ghz(chPwrParams);
                    spectrumAnalyzer_chPower.SetContinuousSweep();
                    spectrumAnalyzer.SetAttLevel(AttLevel);
                }
                else if (testName == "Talyn_TX_Psat" || testName == "Talyn_TX_Psat_Diversity")
                {
                    // Psat changes only the preamp; every other setting keeps its default.
                    preAmpEnable = true;
                }

                {
                    // Every setting in this block is applied in this order for every test name.
                    // RBW and VBW are sent in kHz and the span in MHz.
                    spectrumAnalyzer.SetCenterFreq(CenterFreq, SAFrequencyUnit.GHZ);
                    spectrumAnalyzer.SetAttLevelAuto();
                    spectrumAnalyzer.SetNumberPoints(numberOfPoints);
                    spectrumAnalyzer.SetDetectorType(detectionType);
                    spectrumAnalyzer.SetResBW(RBW, SAFrequencyUnit.KHZ);
                    spectrumAnalyzer.SetVidBW(VBW, SAFrequencyUnit.KHZ);
                    spectrumAnalyzer.SetFreqSpan(SpanFreqMHz, SAFrequencyUnit.MHZ);
                    spectrumAnalyzer.SetRefLevel(RefLevel);

                    string[] saType = spectrumAnalyzer.ToString().Split('.');
                    string saName = saType[saType.Length - 1].ToUpper();

                    spectrumAnalyzer.SetPreAmplifire(preAmpEnable);
                    
                }
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error(ex.Message);
                throw;
            }
            return true;
        }

        /// <summary>
        /// Tunes the oscillator control value toward the target LO frequency by bisection. The
        /// offset of a reading is measured minus loFreq, and its ppm is offset/loFreq*1e6. For
        /// example, a reading of 7.290036 against 7.29 is about 4.94 ppm. Zero_ppm reports the ppm
        /// at CTRL_1. On return, osc_ctrl and ppm describe the end point with the smaller offset,
        /// and the chip is left at that control value.
        /// </summary>
        public bool calibrateLOPPM_SA(int CTRL_1, int CTRL_2, double loFreq, out double Zero_ppm, out double ppm, out int osc_ctrl)
        {
            //Get two points around the expected value, get LO against control value; calculate to get to ppm = 0
            //All frequencies are in GHz, ppm is the difference
            string temp = "";
            osc_ctrl = 999;
            ppm = 999;
            Zero_ppm = 999;

            try
            {
                int CTRL;
                double f1, f2, fn;
                // Any failed reading returns false at once, leaving the outputs at 999 or at
                // whatever was already set.
                if (!Ctrl_LO_freq_SA(CTRL_1, out f1)) return false;
                if (!Ctrl_LO_freq_SA(CTRL_2, out f2)) return false;
                
                double nextppm;
                double m1 = f1 - loFreq;
                double m2 = f2 - loFreq;

                Zero_ppm = Math.Round((m1 / loFreq) * Math.Pow(10,6), 2);

                // Each reading is added to a text log that is written once at the end.
                temp += string.Format("f={0}, ppm={1}\n", f1, (m1 / loFreq) * Math.Pow(10, 6), Environment.NewLine);
                temp += string.Format("f={0}, ppm={1}\n", f2, (m2 / loFreq) * Math.Pow(10, 6), Environment.NewLine);

                // Bisection runs only when the two end points lie on opposite sides of the target.
                // If they are on the same side, or one of them hits it exactly, the loop is
                // skipped and the nearer end point is chosen.
                while (m1 * m2 < 0)
                {
                    // Integer midpoint. Example: controls 0 and 100 at +5 and -5 ppm give 50. If
                    // 50 reads +1 ppm, it replaces CTRL_1 and the next midpoint is 75.
                    CTRL = (CTRL_1 + CTRL_2) / 2;
                    if (!Ctrl_LO_freq_SA(CTRL, out fn)) return false;
                    nextppm = fn - loFreq;
                    temp += string.Format("f={0}, ppm={1}\n", fn, (nextppm / loFreq) * Math.Pow(10, 6), Environment.NewLine);

                    // The end point kept is the one whose offset still has the opposite sign to
                    // the new reading, so the target stays between the two end points.
                    if (m1 * nextppm < 0)
                    {
                        CTRL_2 = CTRL;
                        f2 = fn;
                        m2 = nextppm;
                    }
                    else
                    {
                        CTRL_1 = CTRL;
                        f1 = fn;
                        m1 = nextppm;
                    }
                    // The loop stops once the two controls are adjacent or equal, because no
                    // integer lies between them.
                    if (Math.Abs(CTRL_1 - CTRL_2) <= 1) break;
                }
                if (Math.Abs(m1) <= Math.Abs(m2))
                {
                    osc_ctrl = CTRL_1;
                    ppm = (m1 / loFreq) * Math.Pow(10, 6);
                }
                else
                {
                    osc_ctrl = CTRL_2;
                    ppm = (m2 / loFreq) * Math.Pow(10, 6);
                }
                // The chosen value is written again, because the last midpoint written may be a
                // different one. The final reading is logged.
                if (!Ctrl_LO_freq_SA(osc_ctrl, out fn)) return false;
                temp += string.Format("f={0}, ppm={1}\n", fn, ppm, Environment.NewLine);
                RALNOZA.TestResource.QTALogMgr.Log(temp);
                return true;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes one control value, sweeps and returns the marker 1 frequency. It uses the static
        /// spectrumAnalyzer field, so the analyzer must already be fetched. The wait is
        /// (int)(1.5*25) = 37 ms. A failed write or any exception is logged and gives false with
        /// measuredFreq 999.
        /// </summary>
        private bool Ctrl_LO_freq_SA(int ppm_ctrl, out double measuredFreq)
        {
            measuredFreq = 999;
            double delay = 25; //ms
            try
            {
                if (!chipCommand.regUint32MnemonicWrite ("WDelegate-0", "CAFE_RGF.S_OSC_CONTROL.OSC_TB_CTRL.osc_ctrl ", (uint)ppm_ctrl, false))
                {
                    throw new Exception("Couldn't change the capacitor value");
                }
                spectrumAnalyzer.StartSweep();
                Thread.Sleep((int)(1.5 * delay));
                spectrumAnalyzer.SetMarker(SAAbsolutePosition.Marker1, SAPositionOffset.Normal, 0, SAFrequencyUnit.HZ);
                spectrumAnalyzer.SetMarker(SAAbsolutePosition.Marker1, SAPositionOffset.Normal, 0, SAFrequencyUnit.HZ);
                measuredFreq = spectrumAnalyzer.GetMarkerFreq();
                spectrumAnalyzer.WaitCommandComplete(-1);
                return true;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Takes a CW peak reading: auto-range, start the CW acquisition, poll OPC? for completion,
        /// place the marker at 10 GHz and read its level, rounded to two decimals.
        /// </summary>
        public bool Tester_CW_Measurement(ref double PeakPower )
        {
            try
            {
                WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:AUTO 1");
                WIGIGTestBox.manualSendCommand("QCOM:WIGig:SENSe:CW:INITiate");
                WIGIGTestBox.manualSendCommandPollForCompletion("QCOM:SYSTem:OPC?", 1000);
                WIGIGTestBox.SetMarker(WiGigAbsolutePosition.Normal, WiGigPositionOffset.Normal, 10, WiGigFrequencyUnit.GHz);
                PeakPower = System.Math.Round(WIGIGTestBox.GetMarkerLevel(), 2);
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error(ex.Message);
                throw;
            }
            return true;
        }

        /// <summary>
        /// Burns a MAC address typed by the operator into BB OTP, unless the field already holds
        /// one. The flow's first reply field selects what follows: "0x1" reads the address back,
        /// "0x2" runs the external burner, and "0x0" only logs. True requires the address read back
        /// to equal the input, ignoring case. An address that is already present is read from the
        /// chip and returned as true without any comparison.
        /// </summary>
        public bool Write_MacAddress(out string MAC_Address)
        {

            keepNameFunction();
            debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);
            MAC_Address = "-1";
            
            string fieldName = "MAC ADDRESS";
            int dataValue = 0;
            string macResult = "-999";
            string otpResult = string.Empty;
            string RESULT = "";
            string wiburnArguments = "";
            string flowResult;
            Chip_functions CF = new Chip_functions();

            try
            {
                // If "MAC ADDRESS" is missing from BB_OTP_Map, dataValue stays 0 and the burn path
                // runs.
                get_value_from_BB_OTP(fieldName, ref dataValue);
                if (dataValue == 0) //meaning this part is still empty - nothing burned yet
                {
                    if (!chipCommand.regUint32MnemonicWrite("WDelegate-0", "USER_EXT.HW_MACHINE_EN.USER_EXT_USER_EXT_HW_MACHINE_EN_0.timeout_en", 0, false))
                    {
                        throw new Exception("Error fixing OTP write register (patch)");
                    }
                    RESULT = CustumShowDialog(@"Write number of mac address", @"MAC ADDRESS");

                    // A valid input is exactly "0x" followed by 12 hex digits, 14 characters in
                    // all. Cancel returns "-1", and both cases give false before anything is
                    // written.
                    if ((RESULT == "-1") || (RESULT.Length != 14) || !Regex.IsMatch(RESULT, @"\A0[xX][0-9a-fA-F]{12}\z"))
                    {
                        return false;
                    }
                    wiburnArguments = string.Format("\" -burn_mac {0} \"", RESULT);
                    // Writes 6 bytes at BB OTP address 0x304. The first comma field of the reply
                    // is the status code that the switch below uses.
                    chipCommand.sendWMI_FlowCommand("BB_WriteOTP", "0x304" + ",6," + RESULT.ToString(), out flowResult);

                    string[] otpSplit = flowResult.Split(new char[] { ',' });

                    otpResult = otpSplit[0];
                }
                else
                {
                    otpResult = "MAC address already in OTP";
                }

                switch (otpResult)
                {
                    case "0x0":
                        // macResult stays "-999", so the comparison after the switch fails and the
                        // method returns false.
                        QSPRConsole_writeLogAndErrorConsole("can't burn, OTP not empty"); //list in log that the id is not burned! due to OTP is not empty
                        break;

                    case "0x1": //burned sucssesfully
                        
                        chipCommand.sendWMI_FlowCommand("BB_ReadOTP", "0x304,6", out flowResult);

                        macResult = string.Empty;
                        string[] otpTemp = flowResult.Split(new char[] { ',' });
                        // Field [1] of the read reply holds dash-separated bytes. Each byte loses
                        // its "0x" prefix and is padded to two digits, then the bytes are joined
                        // in reply order. Example: "0x4-0xce-0x14-0x1-0x2-0x3" becomes
                        // "0x04ce14010203".
                        otpTemp = otpTemp[1].Split(new char[] { '-' });
                        int totalSizeOTP = otpTemp.Length;
                        for (int i = 0; i <= totalSizeOTP - 1; i++)
                        {
                            otpTemp[i] = otpTemp[i].Replace(@"0x", string.Empty);
                            if (otpTemp[i].Length == 1)
                            {
                                otpTemp[i] = 0 + otpTemp[i];
                            }

                            macResult = macResult + otpTemp[i];
                        }
                        macResult = @"0x" + macResult;

                        break;
                    // Runs the external burner with "-burn_mac <input>" in quotes, waits 400 ms,
                    // presets the current channel and reads the address back through
                    // Chip_functions.
                    case "0x2": //opt bits are not set
                        {
                            //write MAC address OTP using wiburn

                            runWiloconfigWiburn(WiGig_Common_Helper.nameProcessWiloConfig, wiburnArguments);
                            Thread.Sleep(400);

                            chipCommand.sendWMI_FlowCommand("Preset", DUT_Prop.Channel.ToString(), out flowResult);
                            CF.Get_MAC_Address(out macResult);
                        }
                        break;
                    case "MAC address already in OTP":
                        {
                            CF.Get_MAC_Address(out MAC_Address);
                            return (true);
                        }
                }
                // Any status not handled above leaves macResult at "-999", so this comparison
                // returns false.
                MAC_Address = macResult;
                if (macResult.ToUpper() != RESULT.ToUpper())
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Writes the MAC address through the flash ID flow without checking OTP first. The input
        /// is only length-checked to 14 characters; after a "preset 2" flow, the address is read
        /// back and compared, ignoring case.
        /// </summary>
        public bool Write_MacAddress_CMD(out string MAC_Address)
        {
            
            keepNameFunction();
            debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);
            MAC_Address = "-1";
            
            string filePath = NameProcessWiloConfig;

            string outResult;
            Chip_functions CF = new Chip_functions();

            try
            {
                string RESULT = CustumShowDialog(@"Write number of mac address", @"MAC ADDRESS");
                if ((RESULT == "-1") || (RESULT.Length != 14))
                {
                    return false;
                }
                chipCommand.sendWMI_FlowCommand("BB_WriteFlashID", "mac_address," + RESULT, out outResult);

                chipCommand.sendWMI_FlowCommand("preset", "2", out outResult);
                CF.Get_MAC_Address(out outResult);
                MAC_Address = outResult;

                if (outResult.ToUpper() != RESULT.ToUpper())
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Each float is cast to uint, which truncates toward zero, so 3.9 gives 3. u_arr is
        /// replaced by a new array.
        /// </summary>
        public void Convert_array_float_to_uint(ref float[] f_arr, ref uint[] u_arr)
        {

            u_arr = Array.ConvertAll(f_arr, item => (uint)item);
        }

        /// <summary>
        /// Reads an RF OTP field as text. Only printable ASCII bytes (32..126) are kept, so zero
        /// padding is dropped: "0x41-0x42-0x0" gives "AB". A key missing from the map leaves
        /// otp_word empty without raising an error. Any failure is wrapped in a new exception that
        /// carries the full text of the original.
        /// </summary>
        public void get_string_from_RF_OTP_Block(int rfID, string key, ref string otp_word, bool littleEndian = true)
        {
            otp_word = "";
            try
            {
                if (WiGig_Common_Helper.Dict.RF_OTP_Map.ContainsKey(key))
                {
                    string paramTemp = (string.Format("{0},{1}", (int)WiGig_Common_Helper.Dict.RF_OTP_Map[key][0], (int)WiGig_Common_Helper.Dict.RF_OTP_Map[key][1]));

                    string[] otpResultArr = wigigBusinessLogic.RF_ReadOTP(rfID, (int)WiGig_Common_Helper.Dict.RF_OTP_Map[key][0], (int)WiGig_Common_Helper.Dict.RF_OTP_Map[key][1]);

                    // Index 1 of the flow result is the status, and "0x1" means success. Index 2
                    // is the data, written as dash-separated hex bytes.
                    if (otpResultArr[1] != "0x1")
                    {
                        throw new Exception("DmTools:Fail flow 'RF_ReadOTP'; " + string.Join(",", otpResultArr));
                    }
                    string[] tempOtpResultChars;
                    // With littleEndian false the byte order is reversed before decoding, so the
                    // same bytes read back as "BA".
                    if (littleEndian)
                    { tempOtpResultChars = otpResultArr[2].Split(new char[] { '-' }); }
                    else
                    { tempOtpResultChars = otpResultArr[2].Split(new char[] { '-' }).Reverse().ToArray(); }

                    foreach (string str in tempOtpResultChars)
                    {
                        int ascChr = Convert.ToInt16(str, 16);

                        if ((ascChr >= 32) && (ascChr < 127))
                        {
                            otp_word = otp_word + (char)ascChr;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Fail get_string_from_RF_OTP_Block : " + ex);
            }
        }

        /// <summary>
        /// Same decoding as the RF version, using BB_OTP_Map and the BB read flow. A missing key
        /// again gives an empty string.
        /// </summary>
        public void get_string_from_BB_OTP_Block(string key, ref string otp_word, bool littleEndian = true)
        {
            otp_word = "";
            try
            {
                if (WiGig_Common_Helper.Dict.BB_OTP_Map.ContainsKey(key))
                {
                    string paramTemp = (string.Format("{0},{1}", (int)WiGig_Common_Helper.Dict.BB_OTP_Map[key][0], (int)WiGig_Common_Helper.Dict.BB_OTP_Map[key][1]));

                    string[] otpResultArr = wigigBusinessLogic.BB_ReadOTP((int)WiGig_Common_Helper.Dict.BB_OTP_Map[key][0], (int)WiGig_Common_Helper.Dict.BB_OTP_Map[key][1]);

                    if (otpResultArr[1] != "0x1")
                    {
                        throw new Exception("DmTools:Fail flow 'BB_ReadOTP'; " + string.Join(",", otpResultArr));
                    }
                    string[] tempOtpResultChars;
                    if (littleEndian)
                    { tempOtpResultChars = otpResultArr[2].Split(new char[] { '-' }); }
                    else
                    { tempOtpResultChars = otpResultArr[2].Split(new char[] { '-' }).Reverse().ToArray(); }

                    foreach (string str in tempOtpResultChars)
                    {
                        int ascChr = Convert.ToInt16(str, 16);

                        if ((ascChr >= 32) && (ascChr < 127))
                        {
                            otp_word = otp_word + (char)ascChr;
                        }
                    }               
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Fail get_string_from_BB_OTP_Block : " + ex);
            }
        }

        /// <summary>
        /// Reads an RF OTP field as an int through Convert_OTP_Data_to_Integer, least significant
        /// byte first. A missing key leaves value unchanged, because it is passed by ref. A status
        /// other than "0x1" throws with the full reply.
        /// </summary>
        public void get_value_from_RF_OTP(int rfID, string key, ref int value)
        {
            if (WiGig_Common_Helper.Dict.RF_OTP_Map.ContainsKey(key))
            {
                string paramTemp = (string.Format("{0},{1}", (int)WiGig_Common_Helper.Dict.RF_OTP_Map[key][0], (int)WiGig_Common_Helper.Dict.RF_OTP_Map[key][1]));

                string[] otpResultArr = wigigBusinessLogic.RF_ReadOTP(rfID, (int)WiGig_Common_Helper.Dict.RF_OTP_Map[key][0], (int)WiGig_Common_Helper.Dict.RF_OTP_Map[key][1]);

                if (otpResultArr[1] != "0x1")
                {
                    throw new Exception("DmTools:Fail flow 'RF_ReadOTP'; " + string.Join(",", otpResultArr));
                }
                if (!Convert_OTP_Data_to_Integer(otpResultArr[2], out value, true))
                {
                    throw new Exception("Parsing error: " + string.Join(",", otpResultArr));
                }
            }
        }

        /// <summary>
        /// Same as the RF version, but it reads through BB_OTP_Map. Write_MacAddress relies on a
        /// missing key leaving value untouched.
        /// </summary>
        public void get_value_from_BB_OTP(string key, ref int value)
        {
            if (WiGig_Common_Helper.Dict.BB_OTP_Map.ContainsKey(key))
            {
                string paramTemp = (string.Format("{0},{1}", (int)WiGig_Common_Helper.Dict.BB_OTP_Map[key][0], (int)WiGig_Common_Helper.Dict.BB_OTP_Map[key][1]));

                string[] otpResultArr = wigigBusinessLogic.BB_ReadOTP((int)WiGig_Common_Helper.Dict.BB_OTP_Map[key][0], (int)WiGig_Common_Helper.Dict.BB_OTP_Map[key][1]);

                if (otpResultArr[1] != "0x1")
                {
                    throw new Exception("DmTools:Fail flow 'BB_ReadOTP'; " + string.Join(",", otpResultArr));
                }
                if (!Convert_OTP_Data_to_Integer(otpResultArr[2], out value, true))
                {
                    throw new Exception("Parsing error: " + string.Join(",", otpResultArr));
                }
            }
        }

        /// <summary>
        /// Byte i of the dash-separated text carries the weight 256^i. Example: "0x34-0x12" gives
        /// 0x34 + 0x12*256 = 4660. With littleEndian false the list is reversed first, so
        /// "0x12-0x34" also gives 4660. A byte that fails to parse throws instead of returning
        /// false.
        /// </summary>
        public bool Convert_OTP_Data_to_Integer(string data, out int num, bool littleEndian = true)
        {
            num = 0;
            string[] tempResults;
            if (littleEndian) //bits are written little-endian
            { tempResults = data.Split(new char[] { '-' }); }
            else
            { tempResults = data.Split(new char[] { '-' }).Reverse().ToArray(); }
            for (int i = 0; i < tempResults.Length; i++)
            {
                num = num + Convert.ToInt32(tempResults[i], 16) * (int) Math.Pow(2,8*i);
            }
            return true;
        }

        /// <summary>
        /// Writes each staged OTP_Write entry to the error console as "Key:&lt;address&gt; Values:
        /// size,bytes[,name]".
        /// </summary>
        public bool Helper_Write_RF_OTP_To_Log_DebugOnly()
        {
            try
            {
                foreach (KeyValuePair<int, string[]> SETTING in WiGig_Common_Helper.Dict.OTP_Write)
                {
                    QSPRConsole_writeErrorConsole("Key:" + SETTING.Key.ToString() + " Values: " + string.Join(",", SETTING.Value));
                }
            }
            catch
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Packs the staged OTP writes into blocks. Each byte takes one slot, and slot i stands for
        /// address MinAddres + 8*i. The slot array covers (MaxAddres-MinAddres)/8 + 8 slots,
        /// rounded up to a multiple of 32. Empty slots hold "0x0". Example: 0x300 -&gt; "0x34,0x12"
        /// and 0x340 -&gt; "0x5" give slots 0, 1 and 8, and a single block at 0x300 with 9 words.
        /// </summary>
        public bool OptimizeDict_Write_OTP()
        {
            try
            {
                List<int> All_OTP_keys_list = new List<int>();

                foreach (KeyValuePair<int, string[]> SETTING in WiGig_Common_Helper.Dict.OTP_Write)
                {
                    All_OTP_keys_list.Add(SETTING.Key);
                }

                int[] All_OTP_keys = All_OTP_keys_list.ToArray();
                // The keys are sorted so that element 0 is the lowest address. An empty OTP_Write
                // makes this indexing throw, and the catch returns false.
                Array.Sort(All_OTP_keys);
                int MinAddres = All_OTP_keys[0];
                int MaxAddres = All_OTP_keys[All_OTP_keys.Length - 1] + 32;
                int FullReadLength = ((MaxAddres - MinAddres) / 8) + 8;
                FullReadLength = FullReadLength % 32 == 0 ? FullReadLength : (FullReadLength / 32) * 32 + 32; //round read to 32 (max) regs

                string[] all_words = new string[FullReadLength];

                foreach (KeyValuePair<int, string[]> SETTING in WiGig_Common_Helper.Dict.OTP_Write)
                {
                    string[] temp_words = SETTING.Value[1].Split(',');
                    int fillArrayStart = (SETTING.Key - MinAddres) / 8;
                    // Value[0] is the byte count written by the Add_*_OTP_Write methods. It
                    // decides how many of the split bytes are copied into the slots.
                    Array.Copy(temp_words, 0, all_words, fillArrayStart, int.Parse(SETTING.Value[0]));
                }
                int currentRunTotalKeysIndex = 0;
                // Gaps become "0x0", the same text a staged zero byte has, so the packing cannot
                // tell a gap from a written zero.
                all_words = all_words.Select(s => string.IsNullOrEmpty(s) ? "0x0" : s).ToArray();

                int currentWriteStartAddress = MinAddres + (currentRunTotalKeysIndex * 0x8);
                int numToKeepWriteLength = 32;
                bool isSearchDone = true;
                do
                {
                    // A block never starts on a "0x0" slot. The scan moves forward one slot at a
                    // time until it reaches a non-zero byte.
                    if (!(all_words[currentRunTotalKeysIndex] == "0x0")) //if empty - no need to write to this register
                    {
                        // A block spans up to 32 slots, or fewer near the end of the array.
                        int numOfRegs = (all_words.Length - currentRunTotalKeysIndex >= 32) ? 32 : all_words.Length - currentRunTotalKeysIndex;
                        string chunkOfWords = String.Join(",", all_words, currentRunTotalKeysIndex, numOfRegs);
                        string[] temp_keep_1st = chunkOfWords.Split(',');
                        numToKeepWriteLength = numOfRegs;

                        isSearchDone = true;
                        do
                        {
                            // Trailing "0" or "0x0" slots are dropped. The block begins on a
                            // non-zero slot, so at least one word remains.
                            if (temp_keep_1st[numToKeepWriteLength - 1] == "0" | temp_keep_1st[numToKeepWriteLength - 1] == "0x0")
                            {
                                numToKeepWriteLength -= 1;
                            }
                            else
                            {
                                isSearchDone = false;
                            }
                            if (numToKeepWriteLength == 0)
                            {
                                isSearchDone = false;
                            }

                        } while (isSearchDone);


                        numOfRegs = numToKeepWriteLength;
                        
                        chunkOfWords = String.Join(",", all_words, currentRunTotalKeysIndex, numOfRegs);

                        // The block ends at its last non-empty word, so an entry that reaches past
                        // MaxAddres (wider than four words, such as the six-byte MAC) stays whole and
                        // numOfRegs counts the words in the block.
                        // Add throws if this start address is already present. That happens when
                        // the method runs again without Optimize_OTP_Write being cleared, and the
                        // catch then returns false.
                        WiGig_Common_Helper.Dict.Optimize_OTP_Write.Add(currentWriteStartAddress, new string[] {
                        Convert.ToString(numOfRegs), chunkOfWords, "Optimize"});
                        // The next scan starts right after the full 32-slot window, even when
                        // trimming made the stored block shorter.
                        currentRunTotalKeysIndex += 32;
                    }
                    else
                    {
                        currentRunTotalKeysIndex += 1;
                    }
                    // The loop ends once the next start address reaches MaxAddres, which is the
                    // highest staged address plus 32.
                    currentWriteStartAddress = MinAddres + (currentRunTotalKeysIndex * 0x8);

                } while (currentWriteStartAddress < MaxAddres);      
            }
            catch(Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                QSPRConsole_writeLogAndErrorConsole("Error in OptimizeDict_Write_OTP. ");
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// An id of "NONE" (any case) or "" skips the analyzer and still returns true. The ref id
        /// is updated only when an analyzer is fetched.
        /// </summary>
        public bool Add_SpecAn_Resource(ref string SpecAnResourceId, string specAnResourceId, string testerConfigFileName)
        {
            try
            {
                if (specAnResourceId.ToUpper() != "NONE" && specAnResourceId != "")
                {
                    SpecAnResourceId = specAnResourceId;
                    spectrumAnalyzer = getSpectrumAnalyzer(testerConfigFileName, specAnResourceId);
                }
            }
            catch (Exception ex)
            {
                QSPRConsole_writeErrorConsole("Add Spectrum Analyzer resource failed: " + ex.Message);
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Same skip rule as the analyzer. After fetching, the switch is connected at once, so a
        /// connection failure is logged and rethrown.
        /// </summary>
        public bool Add_RfSwitch_Resource(ref string RFSwitchResourceId, string rfSwitchResourceId, string testerConfigFileName)
        {
            try
            {
                if (rfSwitchResourceId.ToUpper() != "NONE" && rfSwitchResourceId != "")
                {
                    RFSwitchResourceId = rfSwitchResourceId;
                    rfSwitch = getRFSwitch(testerConfigFileName, rfSwitchResourceId);
                    rfSwitch.ConnectToSwitch();
                }
            }
            catch (Exception ex)
            {
                QSPRConsole_writeErrorConsole("Add RF Switch resource failed: " + ex.Message);
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Fetches the meter for slot id, stores it in the matching static field, then applies the
        /// optional temperature settings from its config entry. The settings are read through a
        /// second GetAnInstrument call with the same resource id. They replace
        /// OptionalConfigureInfoList, which the last Add call always overwrites.
        /// </summary>
        public bool Add_DMM_Resource(ref string DigitalMultiMeterResourceId, string digitalMultiMeterResourceId, string testerConfigFileName, int id)
        {
            try
            {
                IDigitalMultiMeter tempDMM;
                if (id == 1)
                {
                    tempDMM = digitalMultiMeter;
                }
                else
                {
                    tempDMM = digitalMultiMeter2;
                }
                if (digitalMultiMeterResourceId.ToUpper() != "NONE" && digitalMultiMeterResourceId != "")
                {
                    DigitalMultiMeterResourceId = digitalMultiMeterResourceId;
                    tempDMM = getDigitalMultiMeter(testerConfigFileName, digitalMultiMeterResourceId, id);
                    if (id == 1)
                    {
                        digitalMultiMeter = tempDMM;
                    }
                    else
                    {
                        digitalMultiMeter2 = tempDMM;
                    }
                    
                    OptionalConfigureInfoList = ResourceManager.GetAnInstrument(DigitalMultiMeterResourceId, "").OptionalConfigureInfoList;

                    // Each setting is optional and is skipped when missing. Probe type and unit
                    // are parsed ignoring case, while the thermistor value must match the enum
                    // name exactly, or Enum.Parse throws.
                    String probeType = GetConfigOptionString("TemperatureProbeType");
                    if (probeType != null)
                    {
                        tempDMM.SetProbeType((ProbeType)Enum.Parse(typeof(ProbeType), probeType, true));
                    }

                    String TemperatureUnit = GetConfigOptionString("TemperatureUnit");
                    if (TemperatureUnit != null)
                    {
                        tempDMM.SetTemperatureUnits((TemperatureUnits)Enum.Parse(typeof(TemperatureUnits),TemperatureUnit, true));
                    }

                    String TemperatureThermistorResistor = GetConfigOptionString("TemperatureThermistorResistor");
                    if (TemperatureThermistorResistor != null)
                    {
                        tempDMM.SetThermistorResistor((ThermistorResistor)Enum.Parse(typeof(ThermistorResistor), TemperatureThermistorResistor));
                    }
                    
                }
            }
            catch (Exception ex)
            {
                QSPRConsole_writeErrorConsole("Add DMM resource failed: " + ex.Message);
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Same skip rule and fetch-once pattern as the other Add_* methods, for the power meter.
        /// </summary>
        public bool Add_PowerMeter_Resource(ref string PowerMeterResourceId, string powerMeterResourceId, string testerConfigFileName)
        {
            try
            {
                if (powerMeterResourceId.ToUpper() != "NONE" && powerMeterResourceId != "")
                {
                    PowerMeterResourceId = powerMeterResourceId;
                    powerMeter = getPowerMeter(testerConfigFileName, powerMeterResourceId);
                }
            }
            catch (Exception ex)
            {
                QSPRConsole_writeErrorConsole("Add RF Power Meter resource failed: " + ex.Message);
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Fetches the supply, then sets voltage and current limits from its optional config
        /// entries. The last character of the key is the channel, so "CH1" gives 1. The value is a
        /// comma list such as "5V,1.5A", which gives SetVoltage(1, 5.0) and SetCurrent(1, 1.5). A
        /// channel or number that fails to parse becomes 0, and items ending in neither V nor A are
        /// ignored.
        /// </summary>
        public bool Add_PowerSupply_Resource(ref string PowerSupplyResourceId, string powerSupplyResourceId, string testerConfigFileName)
        {
            try
            {
                if (powerSupplyResourceId.ToUpper() != "NONE" && powerSupplyResourceId != "")
                {
                    PowerSupplyResourceId = powerSupplyResourceId;
                    powerSupply = getPowerSupply(testerConfigFileName, powerSupplyResourceId);

                    OptionalConfigureInfoList = ResourceManager.GetAnInstrument(PowerSupplyResourceId, "").OptionalConfigureInfoList;
                    if (OptionalConfigureInfoList.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> pair in OptionalConfigureInfoList)
                        {
                            int PowerSupplyChannel;
                            int.TryParse(pair.Key.Substring(pair.Key.Length - 1), out PowerSupplyChannel);
                            string[] ValOptional = pair.Value.Split(',');

                            // An empty item, such as one left by a trailing comma, makes Substring
                            // throw, and the whole call fails with that error.
                            foreach (string temp in ValOptional)
                            {
                                // Parse voltage and current limit
                                if (temp.Substring(temp.Length - 1).ToUpper() == "V")
                                {
                                    double val;
                                    double.TryParse(temp.Substring(0, temp.Length - 1), out val);
                                    powerSupply.SetVoltage(PowerSupplyChannel, val);
                                }

                                if (temp.Substring(temp.Length - 1).ToUpper() == "A")
                                {
                                    double val;
                                    double.TryParse(temp.Substring(0, temp.Length - 1), out val);
                                    powerSupply.SetCurrent(PowerSupplyChannel, val);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                QSPRConsole_writeErrorConsole("Add Power Supply resource failed: " + ex.Message);
                throw ex;
            }
            return true;
        }

        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get { return optionalConfigureInfoList; }
            set { optionalConfigureInfoList = value; }
        }

        /// <summary>
        /// Returns null when the option is missing, which the DMM setup takes to mean the option is
        /// not set.
        /// </summary>
        protected string GetConfigOptionString(string optionName)
        {
            string retVal = null;
            if (OptionalConfigureInfoList.ContainsKey(optionName))
            {
                retVal = OptionalConfigureInfoList[optionName];
            }
            return (retVal);
        }

        /// <summary>
        /// Passes the lineup table type as its int value (RxG0 0, RxG1 1, Tx 2). A failure is
        /// logged and gives false instead of an exception.
        /// </summary>
        public bool Helper_RF_GainLinueupSet(int rfId, lineup_table_type lineup_table_type, int sectorGainIndexTable, int rfGILineup, int rfSector)
        {
            try
            {
                wigigBusinessLogic.RF_GainLinueupSet(rfId, (int)lineup_table_type, sectorGainIndexTable, rfGILineup, rfSector);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeErrorConsole("RF_GainLinueupSet in wigigBusinessLogic failed: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps channels 1..5 to the LO frequency times multFreq, with IF = 2 x LO and RF = 8 x LO.
        /// Example: channel 3 gives 7.83, 15.66 and 62.64. Any other channel gives false and leaves
        /// all three outputs at -999.
        /// </summary>
        private static bool ConvertChannelToAllFrequency(int channelNumber, int multFreq, out double LO_Freq, out double IF_Freq, out double RF_Freq)
        {
            LO_Freq = IF_Freq = RF_Freq = -999;
            try
            {

                switch (channelNumber)
                {
                    case 1: LO_Freq = 7.29 * multFreq; break;
                    case 2: LO_Freq = 7.56 * multFreq; break;
                    case 3: LO_Freq = 7.83 * multFreq; break;
                    case 4: LO_Freq = 8.10 * multFreq; break;
                    case 5: LO_Freq = 8.37 * multFreq; break;
                    default: throw new Exception("LO frequency not available for " + channelNumber.ToString());
                }
                IF_Freq = LO_Freq * 2;
                RF_Freq = LO_Freq * 8;
            }
            catch (Exception)
            {
                return false;
            }
            return (true);
        }

        /// <summary>
        /// Logs the stack trace and message to the error log and returns the same text for the
        /// caller to reuse.
        /// </summary>
        protected string LogError(Exception ex)
        {
            String msg = "Trace = " + ex.StackTrace + "\r\nError = " + ex.Message + "\r\n";
            RALNOZA.TestResource.QTALogMgr.Error(msg);
            return (msg);
        }

        /// <summary>
        /// Names of the DebugMessage consoles that the QSPRConsole_* writers target.
        /// </summary>
        string nameDevmonConsole = "Devmon";
        string nameErrorConsole = "Error";
        string nameLogConsole = "Log";
        string nameDebugOnlyConsole = "ForDebugOnly";
        string nameCalibrationConsole = "CalibrationLog";
        string nameAntPowerConsole = "AntPowerLog";

        string _getRunTestName;
        /// <summary>
        /// Name of the global variable that keepNameFunction updates with the current step name.
        /// </summary>
        public static string NameGlobal = "CurrentTestRunning";
        public static bool FlageTestNameInGlobal = false;
        /// <summary>
        /// Frame 0 is this method and frame 1 is its caller, so a step that calls this records its
        /// own method name locally and in the global variable.
        /// </summary>
        public void keepNameFunction()
        {
            try
            {
                StackTrace stackTrace = new StackTrace();
                GetRunTestName = stackTrace.GetFrame(1).GetMethod().Name;
                GlobalVariable.SetGlobalVariable(NameGlobal, GetRunTestName);
            }
            catch (Exception)
            {
                throw;
            }
            

        }

        /// <summary>
        /// Lowercases the text, strips every 'x' and parses the rest as hex into a long. Example:
        /// "0x1F" gives 31, and text that is not hex gives 0, because TryParse sets 0 on failure.
        /// </summary>
        public static decimal ParseHexString(string hexNumber)
        {
            hexNumber = hexNumber.ToLower();
            string result = hexNumber.Contains("x") ? hexNumber.Replace("x", string.Empty) : hexNumber;

            long decValue = 0;
            long.TryParse(result, System.Globalization.NumberStyles.HexNumber,null, out decValue);
            return decValue;
        }

        /// <summary>
        /// Maps channel 1..8 to a fixed switch port byte. For SA output, bit 2 (value 4) is
        /// cleared, so channel 1 gives 4 -&gt; 0 and channel 8 gives 228 -&gt; 224. RFIC output
        /// keeps the byte. Any other channel is logged and gives false, and a missing switch is
        /// caught and gives false.
        /// </summary>
        public bool Update_RF_Switch_Accroding_XIF(int ChannelNum, SwitchOutputType typeOutput)
        {
            byte switchPort;
            try
            {
                switch (ChannelNum)
                {
                    case 1: switchPort = 4; break;
                    case 2: switchPort = 5; break;
                    case 3: switchPort = 12; break;
                    case 4: switchPort = 14; break;
                    case 5: switchPort = 68; break;
                    case 6: switchPort = 84; break;
                    case 7: switchPort = 196; break;
                    case 8: switchPort = 228; break;
                    default:
                        DebugMessage.Write("Error", "Channel number must between 1 to 8 & you write: " + ChannelNum.ToString());
                        return false;
                }
                switchPort = (typeOutput.ToString().ToUpper() == "SA") ? (byte)(switchPort & 0xFB) : switchPort;
                rfSwitch.SetSwitchsPort(switchPort);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeErrorConsole("InternalFunc_Update_RF_Switch_Accroding_XIF failed: " + ex.Message);
                return false;
            }
            return true;
        }

        public bool Change_RF_Switch_And_XIF(int ChannelNum, SwitchOutputType typeOutput, out uint selectIF)
        {
            keepNameFunction();
            debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);
            bool result = false;
            selectIF = 0;
            try
            {
                // The channel is 1-based and the XIF id is 0-based, so channel 3 selects XIF 2.
                // The id is stored in the shared DUT_Prop, where RFIC_Connectivty reads it.
                DUT_Prop.XifDeviceID = (uint)(ChannelNum - 1);
                uint[] openXif = new uint[] { (uint)(ChannelNum - 1) };
                Select_OutXIF(openXif);
                // The result of the switch update decides the return value. selectIF reports the
                // 1-based channel.
                result = Update_RF_Switch_Accroding_XIF(ChannelNum, typeOutput);
                selectIF = (uint)ChannelNum;
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return result;
        }

        /// <summary>
        /// Resets the interface, then queries RF connectivity for the XIF stored in
        /// DUT_Prop.XifDeviceID. Reply field [1] is the status and field [2] the temperature. A
        /// short reply or a non-numeric temperature is caught and gives false.
        /// </summary>
        public bool RFIC_Connectivty(out string RF_Status, out double RF_Temperature)
        {
            keepNameFunction();
            debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);
            RF_Status = string.Empty;
            RF_Temperature = -999;
            string flowResult;
            try
            {
                chipCommand.sendWMI_FlowCommand("InterfaceReset", "", out flowResult);
                chipCommand.sendWMI_FlowCommand("BB_RFConnectivity", DUT_Prop.XifDeviceID.ToString(), out flowResult);
                string[] resultParts = flowResult.Split(new char[] { ',' });
                RF_Status = resultParts[1];
                RF_Temperature = Convert.ToDouble(resultParts[2]);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Turns the XIF ids into one diversity mask and activates it. The activate call's result
        /// code is not checked here.
        /// </summary>
        public bool Select_OutXIF(uint[] openXIF)
        {
            try
            {
                uint diversityValue = 0;
                XIF_choose(openXIF, out diversityValue);
                int activateResult;
                WiGig_Chip_Command.WMI_Command.modes modes = new WiGig_Chip_Command.WMI_Command.modes();
                modes.chip_wmi_hwm_diversity_activate(diversityValue, out activateResult);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeErrorConsole("InternalFunc_Select_OutXIF failed: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds each id's bit to a sum: 0-&gt;8, 1-&gt;128, 2-&gt;64, 3-&gt;4, 4-&gt;2, 5-&gt;32,
        /// 6-&gt;16, 7-&gt;1. Example: {0,3} gives 12. Ids above 7 add nothing. Because the bits
        /// are summed rather than OR-ed, a repeated id doubles: {0,0} gives 16, the same mask as
        /// XIF 6.
        /// </summary>
        public bool XIF_choose(uint[] xif_user, out uint diversityValue)
        {
            diversityValue = 0;
            try
            {
                foreach (uint xif in xif_user)
                {
                    switch (xif)
                    {
                        case 0: diversityValue += 8; break;
                        case 1: diversityValue += 128; break;
                        case 2: diversityValue += 64; break;
                        case 3: diversityValue += 4; break;
                        case 4: diversityValue += 2; break;
                        case 5: diversityValue += 32; break;
                        case 6: diversityValue += 16; break;
                        case 7: diversityValue += 1; break;
                    }
                }
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error(ex.Message);
                return false;
            }
            return true;
        }

        public bool FlagDebugOnly
        {
            get { return _flagDebugOnly; }
            set { _flagDebugOnly = value; }
        }

        public string GetRunTestName
        {
            get { return _getRunTestName; }
            set { _getRunTestName = value; }
        }

        public static long RunATSTicksStart
        {
            get { return _runATSTicksStart; }
            set { _runATSTicksStart = value; }
        }

        /// <summary>
        /// Does nothing unless c:\debug.ats exists when it is checked. The elapsed time is
        /// formatted like "00h:01m:02s:500ms"; Hours is the 0..23 component, so runs of a day or
        /// more wrap. Every code except the two start codes appends "time,step,elapsed" to
        /// C:\ATS_TestTime.csv. It returns the time text, or "" when debugging is off or a start
        /// code is given.
        /// </summary>
        public string debugFunctions(DebugCode code)
        {
            string logText = "";
            string statusText = "";
            string timeText = "";
            if (!FlagDebugOnly)
            {
                string debugFlagFile = @"c:\debug.ats";
                FlagDebugOnly = File.Exists(debugFlagFile);
            }
            if (FlagDebugOnly)
            {
                string testTimeFile = @"C:\ATS_TestTime.csv";
                TimeSpan elapsed;
                string separator;
                switch (code)
                {
                    case DebugCode.SetStartATSTime:
                        ticksStart = DateTime.Now.Ticks;
                        RunATSTicksStart = DateTime.Now.Ticks;
                        break;
                    case DebugCode.SetKeepFirstTime:
                        ticksStart = DateTime.Now.Ticks;
                        break;
                    case DebugCode.GetTestTime:
                    case DebugCode.GetEndATSTime:
                    case DebugCode.CatchFail:
                        elapsed = TimeSpan.FromTicks(DateTime.Now.Ticks - ticksStart);
                        timeText = string.Format("{0:D2}h:{1:D2}m:{2:D2}s:{3:D3}ms", elapsed.Hours, elapsed.Minutes, elapsed.Seconds, elapsed.Milliseconds);
                        // The separator length depends on the step name, so GetRunTestName must be
                        // set first (keepNameFunction does this) or reading Length throws.
                        // Example: a 17-character time and the 16-character name Write_MacAddress
                        // give (17+16)*2+15 = 81 dashes.
                        separator = new string('-', (timeText.Length + GetRunTestName.Length) * 2 + 15);
                        statusText = (code == DebugCode.GetTestTime || code == DebugCode.GetEndATSTime) ? "Test time is:" : "Fail in catch!!! , test time is:";
                        logText = string.Format("{0}\r\n{1}: {2} {3}\r\n{0} ", separator, GetRunTestName, statusText, timeText);
                        break;
                    case DebugCode.ErrorFail:
                        elapsed = TimeSpan.FromTicks(DateTime.Now.Ticks - ticksStart);
                        timeText = string.Format("{0:D2}h:{1:D2}m:{2:D2}s:{3:D3}ms", elapsed.Hours, elapsed.Minutes, elapsed.Seconds, elapsed.Milliseconds);
                        separator = new string('-', (timeText.Length + GetRunTestName.Length) * 2 + 15);
                        statusText = "Fail in error!!! , test time is:";
                        logText = string.Format("{0}\r\n{1}: {2} {3}\r\n{0} ", separator, GetRunTestName, statusText, timeText);
                        break;
                }
                if (code != DebugCode.SetKeepFirstTime && code != DebugCode.SetStartATSTime)
                {
                    File.AppendAllLines(testTimeFile, new string[] { string.Format("{0},{1},{2}", DateTime.Now, GetRunTestName, timeText) });
                }
                // The end code also writes a total-run row, measured from RunATSTicksStart, which
                // only SetStartATSTime sets.
                if (code == DebugCode.GetEndATSTime)
                {
                    TimeSpan totalTime = TimeSpan.FromTicks(DateTime.Now.Ticks - RunATSTicksStart);
                    timeText = string.Format("{0:D2}h:{1:D2}m:{2:D2}s:{3:D3}ms", totalTime.Hours, totalTime.Minutes, totalTime.Seconds, totalTime.Milliseconds);
                    File.AppendAllLines(testTimeFile, new string[] { string.Format("{0},{1},{2}", DateTime.Now, "QSPR_DUT_Full_Test_Time", timeText) });
                }
                RALNOZA.TestResource.QTALogMgr.Log(logText);
            }
            return timeText;
        }

        public bool UpdateTestNameInGlobal(string TestName)
        {
            return true;
        }

        /// <summary>
        /// Writes two lines, "time|step|Command: ..." and "time|step|Response: ...", to both the
        /// Devmon and Log consoles. A write failure goes to the Error console and gives false.
        /// </summary>
        public bool QSPRConsole_writeDevmonConsole(string command, string response)
        {
            try
            {
                string msg = string.Format("{0}|{1}|{2}{3}", DateTime.Now.ToLongTimeString(), GetRunTestName, "Command: ", command);
                DebugMessage.Write(nameDevmonConsole, msg);
                DebugMessage.Write(nameLogConsole, msg);
                msg = string.Format("{0}|{1}|{2}{3}", DateTime.Now.ToLongTimeString(), GetRunTestName, "Response: ", response);
                DebugMessage.Write(nameDevmonConsole, msg);
                DebugMessage.Write(nameLogConsole, msg);
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The address is printed as uppercase hex without padding, so 6699 gives "r 0x1A2B", while
        /// the response is printed in decimal.
        /// </summary>
        public bool QSPRConsole_readRegisterDevmonConsole(uint addressChip, int response)
        {
            try
            {
                string msg = string.Format("{0}|{1}|{2}{3}", DateTime.Now.ToLongTimeString(), GetRunTestName, "Command: r 0x", string.Format("{0:X}", addressChip));
                DebugMessage.Write(nameDevmonConsole, msg);
                DebugMessage.Write(nameLogConsole, msg);
                msg = string.Format("{0}|{1}|{2}{3}", DateTime.Now.ToLongTimeString(), GetRunTestName, "Response: ", Convert.ToString(response));
                DebugMessage.Write(nameDevmonConsole, msg);
                DebugMessage.Write(nameLogConsole, msg);
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prefixes the message with the time and step name before writing it. This prefix and the
        /// fallback to the Error console are shared by all the single-console writers below.
        /// </summary>
        public bool QSPRConsole_writeErrorConsole(string msg)
        {
            try
            {
                msg = string.Format("{0}|{1}|{2}", DateTime.Now.ToLongTimeString(), GetRunTestName, msg);
                DebugMessage.Write(nameErrorConsole, msg);
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }

        public bool QSPRConsole_writeLogConsole(string msg)
        {
            try
            {
                msg = string.Format("{0}|{1}|{2}", DateTime.Now.ToLongTimeString(), GetRunTestName, msg);
                DebugMessage.Write(nameLogConsole, msg);
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the same prefixed line to both the Error and Log consoles, so the failure paths
        /// of steps show up in both.
        /// </summary>
        public bool QSPRConsole_writeLogAndErrorConsole(string msg)
        {
            try
            {
                msg = string.Format("{0}|{1}|{2}", DateTime.Now.ToLongTimeString(), GetRunTestName, msg);
                DebugMessage.Write(nameErrorConsole, msg);
                DebugMessage.Write(nameLogConsole, msg);
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Goes only to the ForDebugOnly console, whatever FlagDebugOnly is.
        /// </summary>
        public bool QSPRConsole_writeDebugOnly(string msg)
        {
            try
            {
                msg = string.Format("{0}|{1}|{2}", DateTime.Now.ToLongTimeString(), GetRunTestName, msg);
                DebugMessage.Write(nameDebugOnlyConsole, msg);
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes a prefixed line to the calibration console.
        /// </summary>
        public bool QSPRConsole_writeCalibration(string msg)
        {
            try
            {
                msg = string.Format("{0}|{1}|{2}", DateTime.Now.ToLongTimeString(), GetRunTestName, msg);
                DebugMessage.Write(nameCalibrationConsole, msg);
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes a prefixed line to the antenna power console.
        /// </summary>
        public bool QSPRConsole_writeAntennaPower(string msg)
        {
            try
            {
                msg = string.Format("{0}|{1}|{2}", DateTime.Now.ToLongTimeString(), GetRunTestName, msg);
                DebugMessage.Write(nameAntPowerConsole, msg);
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds "\\name -u user -p password" step by step, and each part is added only when the
        /// one before it is present. Example: ("PC1", "u", "") gives "\\PC1 -u u", and an empty
        /// name gives "".
        /// </summary>
        public bool buildFullPath(out string stringstrFullPath, string namePC, string userPC, string passwordPC)
        {
            stringstrFullPath = "";
            try
            {
                if (namePC != null && namePC != "")
                {
                    stringstrFullPath = @"\\" + namePC;
                    if (userPC != null && userPC != "")
                    {
                        stringstrFullPath = stringstrFullPath + " -u " + userPC;
                        if (passwordPC != null && passwordPC != "")
                        {
                            stringstrFullPath = stringstrFullPath + " -p " + passwordPC;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The working directory is every path part except the last, each followed by a backslash,
        /// so "C:\tools\burn.bat" gives "C:\tools\". A path without a backslash gives "". The
        /// process has 75 seconds, and its stdout, stderr and message go to the Error console; only
        /// an exception gives false.
        /// </summary>
        public bool runWiloconfigWiburn(string nameBatchRun, string arguments)
        {
            try
            {
                string workingDirectory = "";
                string stdOutput, stdError, processMessage;
                long timeoutSeconds = 75;
                string[] pathParts = nameBatchRun.Split(new char[] { '\\' });
                for (int i = 0; i < pathParts.Length - 1; i++)
                {
                    workingDirectory = workingDirectory + pathParts[i] + @"\";
                }
                proc.SpawnProcess(nameBatchRun, workingDirectory, arguments, true, "Please wait", "", timeoutSeconds, true, true, out stdOutput, out stdError, out processMessage);
                DebugMessage.Write("Error", stdOutput);
                DebugMessage.Write("Error", stdError);
                DebugMessage.Write("Error", processMessage);
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows a modal prompt and returns the text box contents. Enter (char 13) and Ok return
        /// the typed text, Cancel returns "-1", and closing from the title bar returns whatever was
        /// typed. MaxLength 14 matches the MAC length check. Prompts of 44 or more characters get a
        /// taller label and lower controls.
        /// </summary>
        public string CustumShowDialog(string text, string caption)
        {
            Form prompt = new Form();
            prompt.Width = 300;
            prompt.Height = 150;
            prompt.Text = caption;
            int labelHeight = 20;
            int textBoxTop = 30;
            int buttonTop = 70;
            if (text.Length >= 44)
            {
                labelHeight = 35;
                textBoxTop = 45;
                buttonTop = 78;
            }
            Label textLabel = new Label() { Left = 20, Top = 10, Text = text, Width = 240, Height = labelHeight };
            textLabel.AutoSize = false;
            textLabel.Anchor = textLabel.Anchor | AnchorStyles.Right;
            TextBox inputTB = new TextBox() { Left = 20, Top = textBoxTop, Width = 240 };
            inputTB.MaxLength = 14;
            // For the MAC prompt the box starts with a fixed prefix, so the operator types only
            // the remaining digits.
            inputTB.Text = caption.ToUpper() == "MAC ADDRESS" ? "0x04CE14" : "";
            inputTB.Font = new Font("Ariel", 12f, FontStyle.Bold);
            inputTB.KeyPress += (sender, e) =>
            {
                if (Convert.ToInt32(e.KeyChar) == 13)
                {
                    prompt.Close();
                }
            };
            Button okButton = new Button() { Text = "Ok", Left = 20, Width = 85, Top = buttonTop };
            okButton.Click += (sender, e) => { prompt.Close(); };
            Button cancelButton = new Button() { Text = "Cancel", Left = 175, Width = 85, Top = buttonTop };
            cancelButton.Click += (sender, e) =>
            {
                inputTB.Text = "-1";
                prompt.Close();
            };
            prompt.Controls.Add(cancelButton);
            prompt.Controls.Add(okButton);
            prompt.Controls.Add(textLabel);
            prompt.Controls.Add(inputTB);
            prompt.StartPosition = FormStartPosition.CenterScreen;
            prompt.ShowDialog();
            return inputTB.Text;
        }

        /// <summary>
        /// Appends the text with no newline added, creating the file if it does not exist. Any I/O
        /// error is logged and gives false.
        /// </summary>
        public bool updateFile(string FilePath, string Text)
        {
            try
            {
                StreamWriter writer = File.AppendText(FilePath);
                writer.Write(Text);
                writer.Close();
            }
            catch (Exception ex)
            {
                QSPRConsole_writeLogAndErrorConsole(ex.Message);
                return false;
            }
            return true;
        }

        public enum DutTypeId
        {
            Wil6210
        };

        public enum DutWorkMode
        {
            TX,
            RX,
            Idle
        };

        public enum DutTypeModule
        {
            Baseband,
            RF
        };

        public enum DutTypeTesting
        {
            Sparrow,
            Talyn
        };

        public enum Module
        {
            BB,
            RF
        };

        public enum SenseBandType
        {
            IF,
            RF
        };

        /// <summary>
        /// One parsed or written CSV line, holding the fields as list items and the raw text in
        /// LineText.
        /// </summary>
        public class CsvRow : List<string>
        {
            public string LineText { get; set; }
        }

        public class CsvFileWriter : StreamWriter
        {
            public CsvFileWriter(Stream stream)
                : base(stream)
            {
            }

            public CsvFileWriter(string filename)
                : base(filename)
            {
            }

            /// <summary>
            /// Writes a single row to a CSV file.
            /// </summary>
            /// <param name="row">The row to be written</param>
            public void WriteRow(CsvRow row)
            {
                // Example: the fields x and 1,2 give the line x,"1,2", and a field a"b is written
                // as "a""b".
                StringBuilder builder = new StringBuilder();
                bool firstColumn = true;
                foreach (string value in row)
                {
                    // Add separator if this isn't the first value
                    if (!firstColumn)
                        builder.Append(',');
                    // Implement special handling for values that contain comma or quote
                    // Enclose in quotes and double up any double quotes
                    if (value.IndexOfAny(new char[] { '"', ',' }) != -1)
                        builder.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
                    else
                        builder.Append(value);
                    firstColumn = false;
                }
                // The built text is kept on the row as well as written, so the caller can log
                // exactly what went to the file.
                row.LineText = builder.ToString();
                WriteLine(row.LineText);
            }
        }

        public class CsvFileReader : StreamReader
        {
            public CsvFileReader(Stream stream)
                : base(stream)
            {
            }

            public CsvFileReader(string filename)
                : base(filename)
            {
            }

            public bool ReadRow(CsvRow row)
            {
                // A null (end of file) or an empty line both return false, so LoadCSV stops at the
                // first blank line.
                row.LineText = ReadLine();
                if (String.IsNullOrEmpty(row.LineText))
                    return false;

                // The row is reused: fields overwrite existing items, and leftover items are
                // removed at the end. Example: a,"1,2",b gives a / 1,2 / b.
                int pos = 0;
                int rows = 0;

                while (pos < row.LineText.Length)
                {
                    string value;

                    // Special handling for quoted field
                    if (row.LineText[pos] == '"')
                    {
                        // Skip initial quote
                        pos++;

                        // Parse quoted value
                        int start = pos;
                        // An unterminated quote runs to the end of the line, and the rest of the
                        // line becomes the value.
                        while (pos < row.LineText.Length)
                        {
                            // Test for quote character
                            if (row.LineText[pos] == '"')
                            {
                                // Found one
                                pos++;

                                // If two quotes together, keep one
                                // Otherwise, indicates end of value
                                if (pos >= row.LineText.Length || row.LineText[pos] != '"')
                                {
                                    // Stepping back leaves pos on the closing quote, so the
                                    // Substring below excludes it. The comma loop then steps past
                                    // it.
                                    pos--;
                                    break;
                                }
                            }
                            pos++;
                        }
                        // A doubled quote moves pos past both quotes, so both are kept here and
                        // then reduced to one by the Replace.
                        value = row.LineText.Substring(start, pos - start);
                        value = value.Replace("\"\"", "\"");
                    }
                    else
                    {
                        // Parse unquoted value
                        int start = pos;
                        while (pos < row.LineText.Length && row.LineText[pos] != ',')
                            pos++;
                        // An unquoted field runs to the next comma without trimming, so spaces
                        // stay in the value.
                        value = row.LineText.Substring(start, pos - start);
                    }

                    // Add field to list
                    if (rows < row.Count)
                        row[rows] = value;
                    else
                        row.Add(value);
                    // Any characters between a closing quote and the next comma are skipped, so
                    // "ab"x,c gives ab and c.
                    rows++;

                    // Eat up to and including next comma
                    while (pos < row.LineText.Length && row.LineText[pos] != ',')
                        pos++;
                    // After the last comma the loop ends, so a trailing empty field is not added:
                    // "a," gives a single field. LoadCSV then treats the missing column as empty.
                    if (pos < row.LineText.Length)
                        pos++;
                }
                // Delete any unused items
                while (row.Count > rows)
                    row.RemoveAt(rows);

                // Return true if any columns read
                return (row.Count > 0);
            }
        }

        public enum SenseSourceType
        {
            DUT,
            IF,
            RF,
            NONE
        };

        public enum BBRF_WorkMode
        {
            Idle,
            TX,
            RX,
            LoopBack
        };

        public enum SwitchOutputType
        {
            SA,
            RFIC
        };

        /// <summary>
        /// Source and sense settings live in static fields, so every instance shares them, but
        /// ParmXml belongs to each instance. Setting SourceType or SenseType to IF copies
        /// ParmXml[1] into the port type and RF copies ParmXml[0]; any other value stores "0".
        /// ParmXml must be set with at least two items before IF or RF is assigned.
        /// </summary>
        public class WigigTesterProp
        {
            public bool SourceOutputOn { get; set; }
            public double SourcePower { get; set; }
            public double SourceFreq { get; set; }
            public bool SourceModulatiOn { get; set; }
            public uint SourceModulationMCS { get; set; }
            public uint SourcePlayMode { get; set; }
            public string[] ParmXml { get; set; }
            static SenseSourceType sourceType;
            static SenseSourceType senseType;

            static uint sourcePort;
            static uint sensePort;
            static string sourcePortType;
            static string sensePortType;
            static double _senseCenterFreq; 

            public SenseSourceType SourceType
            {
                get { return sourceType; }
                set
                {
                    sourceType = value;
                    switch (sourceType.ToString())
                    {
                        case "IF": sourcePortType = this.ParmXml[1]; break;
                        case "RF": sourcePortType = this.ParmXml[0]; break;
                        default: sourcePortType = "0"; break;
                    }
                }
            }

            public SenseSourceType SenseType
            {
                get { return senseType; }
                set
                {
                    senseType = value;
                    switch (senseType.ToString())
                    {
                        case "IF": sensePortType = this.ParmXml[1]; break;
                        case "RF": sensePortType = this.ParmXml[0]; break;
                        default: sensePortType = "0"; break;
                    }
                }
            }
            

            public uint SourcePort
            {
                get { return sourcePort; }
                set { sourcePort = value; }
            }

            public uint SensePort
            {
                get { return sensePort; }
                set { sensePort = value; }
            }

            public string SourcePortType
            {
                get { return sourcePortType; }
                set { sourcePortType = value; }
            }

            public string SensePortType
            {
                get { return sensePortType; }
                set { sensePortType = value; }
            }

            public double SenseCenterFreq
            {
                get { return _senseCenterFreq; }
                set { _senseCenterFreq = value; }
            }
        };

        /// <summary>
        /// Every backing field is static, so all DUTprop instances share one DUT state. The default
        /// frequencies are stored directly and are not derived from the default channel until
        /// Channel is set.
        /// </summary>
        public class DUTprop
        {
            static BBRF_WorkMode bbWorkMode = BBRF_WorkMode.Idle;
            public BBRF_WorkMode BBWorkMode
            {
                get { return bbWorkMode; }
                set { bbWorkMode = value; }
            }

            static int channel = 2;
            static double loFreqGhz = 7.29;
            static double ifFreqGhz = 15.12;
            static double rfFreqGhz = 60.48;
            static double toneFreqGhz = 0.100;

            static uint rfSector = 17, rfSectorGain = 4;
            static uint rfDeviceId=0;
            static uint xifDeviceId=0;
            static string xifDiversity = "0";
            static uint mcs=12; 
            static BBRF_WorkMode rfWorkMode = BBRF_WorkMode.Idle;

            /// <summary>
            /// Uses the same conversion as DutProperties.channel but has no tone offset. A channel
            /// outside 1..5 sets all three frequencies to -999.
            /// </summary>
            public int Channel
            {
                get { return channel; }
                set 
                {
                    channel = value;
                    double loFreq, ifFreq, rfFreq;
                    WiGig_Common_Helper.ConvertChannelToAllFrequency(channel, 1, out loFreq, out ifFreq, out rfFreq);
                    LoFreqGhz = loFreq;
                    IfFreqGhz = ifFreq;
                    RfFreqGhz = rfFreq;
                }
            }

            public double LoFreqGhz
            {
                get { return loFreqGhz; }
                set { loFreqGhz = value;}
            }

            public double IfFreqGhz
            {
                get { return ifFreqGhz; }
                set { ifFreqGhz = value;}
            }

            public double RfFreqGhz
            {
                get { return rfFreqGhz; }
                set { rfFreqGhz = value; }
            }

            public double ToneFreqGhz
            {
                get { return toneFreqGhz; }
                set { toneFreqGhz = value; }
            }

            public uint RfDeviceID
            {
                get { return rfDeviceId; }
                set { rfDeviceId = value; }
            }

            public uint XifDeviceID
            {
                get { return xifDeviceId; }
                set { xifDeviceId = value; }
            }

            public string XifDiversity
            {
                get { return xifDiversity; }
                set { xifDiversity = value; }
            }

            public uint MCS
            {
                get { return mcs; }
                set { mcs = value; }
            }

            public uint RfSector
            {
                get { return rfSector; }
                set { rfSector = value; }
            }

            public uint RfSectorGain
            {
                get { return rfSectorGain; }
                set { rfSectorGain = value; }
            }

            public BBRF_WorkMode RfWorkMode
            {
                get { return rfWorkMode; }
                set { rfWorkMode = value; }
            }
        };

        /// <summary>
        /// Process-wide tables. The CSV tables use "section|description" keys from LoadCSV. In the
        /// OTP maps, element [0] is the address and [1] the size in bytes. OTP_Write holds staged
        /// bytes by address, and Optimize_OTP_Write holds the packed blocks built from it.
        /// </summary>
        public static class Dict
        {

            public static Dictionary<string, float[]> BB_Config = new Dictionary<string, float[]>();
            public static Dictionary<string, float[]> BB_GainTable = new Dictionary<string, float[]>();
            public static Dictionary<string, float[]> BB_GCTable = new Dictionary<string, float[]>();
            public static Dictionary<string, float[]> BB_LO_Lineup = new Dictionary<string, float[]>();

            public static Dictionary<string, float[]> RF_Config = new Dictionary<string, float[]>();
            public static Dictionary<string, float[]> RF_AntennaTH = new Dictionary<string, float[]>();
            public static Dictionary<string, string[]> RF_AntennaTHstr = new Dictionary<string, string[]>();

            public static Dictionary<string, float[]> RF_Classification = new Dictionary<string, float[]>();
            public static Dictionary<string, float[]> RF_ClassificationTxGainIndexTable = new Dictionary<string, float[]>();
            public static Dictionary<string, float[]> RF_Classification_RxG0_GainIndexTable = new Dictionary<string, float[]>();
            public static Dictionary<string, float[]> RF_Classification_RxG1_GainIndexTable = new Dictionary<string, float[]>();

            public static Dictionary<string, float[]> RF_SectorValues = new Dictionary<string, float[]>();

            public static Dictionary<string, float[]> BB_OTP_Map = new Dictionary<string, float[]>();
            public static Dictionary<string, float[]> RF_OTP_Map = new Dictionary<string, float[]>();
            public static Dictionary<int, string[]> OTP_Write = new Dictionary<int, string[]>();
            public static Dictionary<int, string[]> Optimize_OTP_Write = new Dictionary<int, string[]>();
        };

        public enum lineup_table_type
        {
            RxG0, //= 0;
            RxG1, //= 1;
            Tx    //= 2
        };

        /// <summary>
        /// Static 32x3 tables shared by all steps. They start at zero until a step fills them.
        /// </summary>
        public static double[,] TxArrayAntenna = new double[32, 3];
        public static double[,] RxArrayAntenna = new double[32, 3];
    };
    
}
