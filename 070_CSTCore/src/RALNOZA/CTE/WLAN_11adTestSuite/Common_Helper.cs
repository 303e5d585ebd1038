/*
 * Sets up the test station and runs production checks on the device under test for a WLAN test
 * suite. Instrument handles and the DUT and tester property bags sit in static fields, so every
 * Common_Helper instance shares them. The get* methods create each instrument through
 * ResourceManager on first use, and the Add_* and WigigInitializeTester methods register them.
 * Most public test methods follow one pattern: keepNameFunction records the caller's name,
 * debugFunctions(SetKeepFirstTime) starts a timer, the work runs inside a try, and on an exception
 * the method logs, reports CatchFail and returns false; otherwise it reports GetTestTime and
 * returns true. WigigInitializeTester must run before Box11ad_SourceSense_Configuration, and
 * Add_RfSwitch_Resource must run before the RF switch methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using QC.QMSLPhone;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.PowerMeter;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.TestResource;
using RALNOZA.TILib.WiGigTester;
using RALNOZA.TILib.RFSwitch;
using RALNOZA.TILib.DigitalMultiMeter;
using RALNOZA.QTMDotNetKernelInterface;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Globalization;


using RALNOZA.CYSAVO.WLAN_11adTestSuite;

using QMSLPhone = QC.QMSLPhone;
namespace RALNOZA.CTE.WLAN_11adTestSuite
{
    public class Common_Helper
    {
        /// <summary>
        /// Scale factors for turning a value given in MHz or GHz into hertz, for example 2.5 * GHZ
        /// gives 2.5e9.
        /// </summary>
        public const double MHZ = 1e6, GHZ = 1e9;
        /// <summary>
        /// Only WILSERVER makes ConnectDutUsingDutType do any work; the other two members fall
        /// through without connecting and still count as success.
        /// </summary>
        public enum TargetType
        {
            QLIB_TARGET_TYPE_MSM_MDM,
            QLIB_TARGET_TYPE_APQ,
            WILSERVER
        }

        public enum DutWorkMode { TX, RX, Idle }

        public enum DutTypeId { Wil6210 }

        public enum SenseBandType { IF, RF }

        public enum SenseSourceType { DUT, IF, RF }

        public enum SwitchOutputType { SA, RFIC }

        /// <summary>
        /// The explicit values mark the phases of debugFunctions: SetKeepFirstTime starts the
        /// timer, and the other three report the time elapsed since that start with different
        /// wording.
        /// </summary>
        public enum DebugCode { SetKeepFirstTime = 0, GetTestTime = 1, CatchFail = 2, ErrorFail = 3 }

        /// <summary>
        /// Used as the baseband and RF work modes held in DUTprop; both start at Idle.
        /// </summary>
        public enum BBRF_WorkMode { Idle, TX, RX, LoopBack }
        
        /// <summary>
        /// Picks the branch in the Wiburn_TemperatureCalibration methods: RFIC_Amb burns chip and
        /// ambient temperatures to OTP, and BB_Amb writes them to flash and checks a firmware
        /// register.
        /// </summary>
        public enum TempCalType { RFIC_Amb, BB_Amb }

        /// <summary>
        /// The order matters because No is 0, so a parameter left at its default means "do not
        /// burn".
        /// </summary>
        public enum YesNoOption { No, Yes }

        #region Resource Objects
        // Resource Objects
        protected static IWiGigTester WIGIGTestBox;
        /// <summary>
        /// Each instrument field is static and starts null; the matching get* method fills it on
        /// first use, so one instrument object serves every Common_Helper instance for the life of
        /// the process.
        /// </summary>
        protected static ISpectrumAnalyzer spectrumAnalyzer;
        protected static ISignalGenerator signalGenerator;
        protected static IPowerMeter powerMeter;
        protected static IRFSwitch rfSwitch;
        /// <summary>
        /// Two multimeter slots: an id of 1 selects digitalMultiMeter and any other id selects
        /// digitalMultiMeter2. The temperature calibration methods read only the first slot.
        /// </summary>
        protected static IDigitalMultiMeter digitalMultiMeter;
        protected static IDigitalMultiMeter digitalMultiMeter2;

        /// <summary>
        /// Every backing field is static, so all DUTprop instances read and write the same values;
        /// the DUT_Prop field below is only one view of this shared state. Change_RF_Switch_And_XIF
        /// and Change_RF_SwitchOnly set XifDeviceID, and the flow commands later read it back.
        /// </summary>
        public class DUTprop
        {
            private static BBRF_WorkMode bbWorkMode = BBRF_WorkMode.Idle;
            /// <summary>
            /// These defaults stay in force until something sets Channel; the frequency fields are
            /// recomputed only by the Channel setter.
            /// </summary>
            private static uint channel = 2;
            private static double loFreqGhz = 7.29;
            private static double ifFreqGhz = 15.12;
            private static double rfFreqGhz = 60.48;
            private static double toneFreqGhz = 0.1;
            private static uint rfSector = 17;
            private static uint rfSectorGain = 4;
            private static uint rfDeviceId = 0;
            private static uint xifDeviceId = 0;
            private static string xifDiversity = "0";
            private static uint mcs = 12;
            private static BBRF_WorkMode rfWorkMode = BBRF_WorkMode.Idle;


            public BBRF_WorkMode BBWorkMode { get { return bbWorkMode; } set { bbWorkMode = value; } }
            /// <summary>
            /// Setting Channel also rewrites all three frequencies through
            /// ConvertChannelToAllFrequency with a multiplier of 1. For example, channel 3 gives LO
            /// 7.83, IF 15.66 and RF 62.64.
            /// </summary>
            public uint Channel 
            { 
                get { return channel; } 
                set 
                { 
                    channel = value;
                    double LO, IF, RF;
                    // The converter's return value is ignored. For a channel outside 1 to 4, the
                    // converter reports false and leaves all three outputs at -999, and the next
                    // three lines store those values.
                    RALNOZA.CTE.WLAN_11adTestSuite.Common_Helper.ConvertChannelToAllFrequency(channel, 1, out LO, out IF, out RF);
                    LoFreqGhz = LO;
                    IfFreqGhz = IF;
                    RfFreqGhz = RF;
                } 
            }
            public double LoFreqGhz { get { return loFreqGhz; } set { loFreqGhz = value; } }
            public double IfFreqGhz { get { return ifFreqGhz; } set { ifFreqGhz = value; } }
            public double RfFreqGhz { get { return rfFreqGhz; } set
                {
                    rfFreqGhz = value;
                }
            }
            public double ToneFreqGhz { get { return toneFreqGhz; } set { toneFreqGhz = value; } }
            public uint RfDeviceID { get { return rfDeviceId; } set { rfDeviceId = value; } }
            public uint XifDeviceID { get { return xifDeviceId; } set { xifDeviceId = value; } }
            public string XifDiversity { get { return xifDiversity; } set { xifDiversity = value; } }
            public uint MCS {get { return mcs; } set { mcs = value; } }
            public uint RfSector { get { return rfSector; } set { rfSector = value; } }
            public uint RfSectorGain { get { return rfSectorGain; } set { rfSectorGain = value; } }
            public BBRF_WorkMode RfWorkMode { get { return rfWorkMode; } set { rfWorkMode = value; } }
        }

        /// <summary>
        /// The port and frequency fields are static and shared, but ParmXml is an instance
        /// property. It must be assigned on the same instance before SourceType or SenseType is set
        /// to IF or RF, because those setters index into it; otherwise they throw a
        /// NullReferenceException.
        /// </summary>
        public class WigigTesterProp
        {
            private static SenseSourceType sourceType;
            private static SenseSourceType senseType;
            private static uint sourcePort;
            private static uint sensePort;
            private static uint sourcePortType;
            private static uint sensePortType;
            private static double senseCenterFreq;
            private static double sourceFreq;

            /// <summary>
            /// The instrument parameter list from IWiGigTester.GetInstrParm. Index 0 supplies the
            /// RF port type and index 1 the IF port type.
            /// </summary>
            public string[] ParmXml { get; set; }
            public SenseSourceType SourceType 
            { 
                get { return sourceType; } 
                set 
                { 
                    sourceType = value;
                    // The switch compares the enum's name text, so the case labels must match the
                    // SenseSourceType member names exactly. DUT falls to the default and gives
                    // port type 0.
                    switch (sourceType.ToString())
                    {
                        case "IF":
                            // Convert.ToUInt16 throws a FormatException for non-numeric text and
                            // an OverflowException above 65535, and the caller's catch turns
                            // either into a false result.
                            SourcePortType = Convert.ToUInt16(ParmXml[1]);
                            break;
                        case "RF":
                            SourcePortType = Convert.ToUInt16(ParmXml[0]);
                            break;
                        default:
                            SourcePortType = 0;
                            break;
                    }
                } 
            }
            /// <summary>
            /// Same mapping as SourceType, applied to the sense side: IF reads ParmXml[1], RF reads
            /// ParmXml[0], and DUT gives 0.
            /// </summary>
            public SenseSourceType SenseType 
            {
                get { return senseType; }
                set
                {
                    senseType = value;
                    switch (senseType.ToString())
                    {
                        case "IF":
                            SensePortType = Convert.ToUInt16(ParmXml[1]);
                            break;
                        case "RF":
                            SensePortType = Convert.ToUInt16(ParmXml[0]);
                            break;
                        default:
                            SensePortType = 0;
                            break;
                    }
                }
            }
            public uint SourcePort { get { return sourcePort; } set { sourcePort = value; } }
            public uint SensePort { get { return sensePort; } set { sensePort = value; } }
            public uint SourcePortType { get { return sourcePortType; } set { sourcePortType = value; } }
            public uint SensePortType { get { return sensePortType; } set { sensePortType = value; } }
            public double SenseCenterFreq { get { return senseCenterFreq; } set { senseCenterFreq = value; } }
            public double SourceFreq { get { return sourceFreq; } set { sourceFreq = value; } }
        }
        #endregion Resource Objects

        /// <summary>
        /// One shared phone object; ConnectDutUsingDutType and Disconnect both work through it.
        /// </summary>
        QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
        Chip_functions Chip_functions = new Chip_functions();
        protected static SIP_Testing SIP_Testing = new SIP_Testing();
        Chip_Command chipCommand = new Chip_Command();
        General miscCommand = new General();
        Chip_Command.WMI_Command.modes WMICommand_modes = new Chip_Command.WMI_Command.modes();
        Chip_Command.WMI_Command.drivers WMICommand_drivers = new Chip_Command.WMI_Command.drivers();
        DUTprop DUT_Prop = new DUTprop();

        /// <summary>
        /// Public and reused as the out target of several flow commands, so after any call it holds
        /// the raw reply of the most recent command that wrote to it.
        /// </summary>
        public string responseDUT = "";
        private string resultCommand;
        uint resultError = 12345678;
        /// <summary>
        /// Interface name passed to every register read and write in this class.
        /// </summary>
        string intefaceName = "WDelegate-0";
        static QSPR_Console QSPRConsole = new QSPR_Console();

        /// <summary>
        /// Set by WigigInitializeTester and shared by all instances, so a later initialization with
        /// other files replaces these values for everyone.
        /// </summary>
        public static string wigigTesterConfigFile;         //globals
        public static string wigigTesterResourceID;         //globals
        public static string wigigTxStationCalPathName;     //globals
        public static string wigigRxStationCalPathName;     //globals

        /// <summary>
        /// Instance field passed by ref to Add_DMM_Resource, which fills it only when a real
        /// resource id (not empty or NONE) is given.
        /// </summary>
        public string DigitalMultiMeterResourceId;         //globals

        #region Resource Objects
        /// <summary>
        /// Lazy creation: the tester is created only when the static field is null, so on later
        /// calls both arguments are ignored. ResourceManager.ConfigFileName is process-wide and is
        /// overwritten before the lookup. The "as" cast returns null when the resource is missing
        /// or of another instrument type, and that null becomes an exception.
        /// </summary>
        protected IWiGigTester getWIGIGTestBox(string wigigTesterConfigFile, string wigigTesterResourceID)
        {
            if (WIGIGTestBox == null)
            {
                ResourceManager.ConfigFileName = wigigTesterConfigFile;
                WIGIGTestBox = ResourceManager.GetAnInstrument(wigigTesterResourceID, (this as object)) as IWiGigTester;
                if (WIGIGTestBox == null)
                {
                    throw new Exception("Null ." + wigigTesterResourceID);
                }

            }
            return WIGIGTestBox;
        }

        /// <summary>
        /// Same lazy pattern as getWIGIGTestBox, for the signal generator: it is created once, the
        /// arguments matter only on the first call, and it throws when the resource cannot be
        /// returned as an ISignalGenerator.
        /// </summary>
        protected ISignalGenerator getSignalGenerator(String SignalGeneratorConfigFile, string SignalGeneratorResourceID)
        {
            if (signalGenerator == null)
            {
                ResourceManager.ConfigFileName = SignalGeneratorConfigFile;
                signalGenerator = ResourceManager.GetAnInstrument(SignalGeneratorResourceID, (this as object)) as ISignalGenerator;
                if (signalGenerator == null)
                {
                    throw new Exception("Null ." + SignalGeneratorResourceID);
                }
            }
            return signalGenerator;
        }

        /// <summary>
        /// Besides lazy creation, this method opens the connection when the analyzer object also
        /// implements IWiGigTester and throws if the connection is not open. That check runs only
        /// when the analyzer is first created, not on later cached calls.
        /// </summary>
        protected ISpectrumAnalyzer getSpectrumAnalyzer(string spectrumAnalyzerConfigFile, string spectrumAnalyzerResourceID)
        {
            if (spectrumAnalyzer == null)
            {
                ResourceManager.ConfigFileName = spectrumAnalyzerConfigFile;
                spectrumAnalyzer = ResourceManager.GetAnInstrument(spectrumAnalyzerResourceID, (this as object)) as ISpectrumAnalyzer;
                if (spectrumAnalyzer == null)
                {
                    throw new Exception("Null ." + spectrumAnalyzerResourceID);
                }
                if (spectrumAnalyzer is IWiGigTester)
                {
                    IWiGigTester wigigSpecAnalyzer = (IWiGigTester)spectrumAnalyzer;

                    wigigSpecAnalyzer.OpenConnection();
                    if (wigigSpecAnalyzer.IsConnectionOpen() == false)
                    {
                        throw new Exception("Cannot connect to WiGig Tester! ." + spectrumAnalyzerResourceID);
                    }
                }
            }
            return spectrumAnalyzer;
        }

        /// <summary>
        /// Same lazy pattern for the power meter: it is created on the first call only and throws
        /// when the resource is not an IPowerMeter.
        /// </summary>
        protected IPowerMeter getPowerMeter(string powerMeterConfigFile, string powerMeterResourceID)
        {
            if (powerMeter == null)
            {
                ResourceManager.ConfigFileName = powerMeterConfigFile;
                powerMeter = ResourceManager.GetAnInstrument(powerMeterResourceID, (this as object)) as IPowerMeter;
                if (powerMeter == null)
                {
                    throw new Exception("Null ." + powerMeterResourceID);
                }
            }
            return powerMeter;
        }

        /// <summary>
        /// Same lazy pattern for the RF switch. Connecting to the switch is left to
        /// Add_RfSwitch_Resource.
        /// </summary>
        protected IRFSwitch getRFSwitch(string rfSwitchConfigFile, string rfSwitchResourceID)
        {
            if (rfSwitch == null)
            {
                ResourceManager.ConfigFileName = rfSwitchConfigFile;
                rfSwitch = ResourceManager.GetAnInstrument(rfSwitchResourceID, (this as object)) as IRFSwitch;
                if (rfSwitch == null)
                {
                    throw new Exception("Null ." + rfSwitchResourceID);
                }
            }
            return rfSwitch;
        }

        /// <summary>
        /// The id picks which static slot to test for null. A newly created multimeter is only
        /// returned here and is not written back to the slot; Add_DMM_Resource stores it. While the
        /// slot stays null, each call asks ResourceManager again.
        /// </summary>
        protected IDigitalMultiMeter getDigitalMultiMeter(string DMMConfigFile, string DMMResourceID, int id)
        {
            IDigitalMultiMeter currDMM = ((id == 1) ? digitalMultiMeter : digitalMultiMeter2);
            if (currDMM == null)
            {
                ResourceManager.ConfigFileName = DMMConfigFile;
                currDMM = ResourceManager.GetAnInstrument(DMMResourceID, (this as object)) as IDigitalMultiMeter;
                if (currDMM == null)
                {
                    throw new Exception("Null ." + DMMResourceID);
                }
            }
            return currDMM;
        }
        #endregion Resource Objects
        
        /// <summary>
        /// ConnectDutUsingDutType starts phone logging to this file when the name is not empty;
        /// setting it to "" turns that logging off.
        /// </summary>
        private string logfileName = "c:\\temp\\11adPhoneLog.txt";
        public string LogfileName
        {
            get { return logfileName; }
            set { logfileName = value; }
        }

        /// <summary>
        /// Static process name handed to runWiloconfigWiburn when Write_MacAddress gets the 0x2
        /// status reply.
        /// </summary>
        public static string nameProcessWiloConfig = "";
        public static string NameProcessWiloConfig
        {
            get { return nameProcessWiloConfig; }
            set { nameProcessWiloConfig = value; }
        }

        #region Application functions
        /// <summary>
        /// Static flag behind FlagDebugOnly. debugFunctions sets it from the marker file only while
        /// it is false, so once it becomes true it stays true for the rest of the process.
        /// </summary>
        public static bool _flagDebugOnly = false;
        public bool FlagDebugOnly 
        {
            get { return _flagDebugOnly; }
            set { _flagDebugOnly = value; }
        }

        /// <summary>
        /// Static name of the test currently running. keepNameFunction sets it, and debugFunctions
        /// reads it to label timing reports.
        /// </summary>
        public static string getRunTestName = null;
        public string GetRunTestName
        {
            get { return getRunTestName; }
            set { getRunTestName = value; }
        }

        /// <summary>
        /// Looks up LO from the channel table, scales it by multFreq, and derives IF = 2 × LO and
        /// RF = 8 × LO. For example, channel 2 with multFreq 1 gives 7.56, 15.12 and 60.48. For any
        /// other channel the method throws inside its own try, logs, and returns false.
        /// </summary>
        static bool ConvertChannelToAllFrequency(uint channelNumber, int multFreq, out double LO_Freq, out double IF_Freq, out double RF_Freq)
        {
            #region Convert Channel Number To Operating Frequency
            // The sentinel makes every out parameter definitely assigned. It also means that on an
            // unknown channel all three outputs read -999, because the throw comes before IF and
            // RF are computed.
            LO_Freq = IF_Freq = RF_Freq = -999;
            try
            {
                switch (channelNumber)
                {
                    case 1:
                        LO_Freq = 7.29 * multFreq;
                        break;
                    case 2:
                        LO_Freq = 7.56 * multFreq;
                        break;
                    case 3:
                        LO_Freq = 7.83 * multFreq;
                        break;
                    case 4:
                        LO_Freq = 8.10 * multFreq;
                        break;
                    default:
                        throw new Exception("LO frequency not available for " + channelNumber.ToString());
                }

                IF_Freq = LO_Freq * 2;
                RF_Freq = LO_Freq * 8;
            }
            catch (Exception e)
            {
                QSPRConsole.writeErrorConsole("InternalFunc_SwitchChannelToFrequency failed: " + e.Message);
                return false;
            }
            #endregion Convert Channel Number To Operating Frequency
            return true;
        }

        /// <summary>
        /// Builds one string from the stack trace and the message, logs it as an error, and returns
        /// it so the caller can also show or store it.
        /// </summary>
        protected string LogError(Exception ex)
        {
            var ErrorString = "Trace = " + ex.StackTrace + "\r\nError = " + ex.Message + "\r\n";
            QTALogMgr.Error(ErrorString);
            return ErrorString;
        }

        #region Meas Equip Config
        /// <summary>
        /// Stays null until Add_DMM_Resource assigns it. GetConfigOptionString dereferences it, so
        /// calling that method first throws a NullReferenceException.
        /// </summary>
        private Dictionary<string, string> optionalConfigureInfoList;
        /// <summary>
        /// Generic string value list from the instrument config file.
        /// </summary>
        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get { return optionalConfigureInfoList; }
            set { optionalConfigureInfoList = value; }
        }

        /// <summary>
        /// Retreive a string config option
        /// </summary>
        protected string GetConfigOptionString(string optionName)
        {
            // Returns null when the key is absent, and callers treat null as "option not
            // configured".
            string configString = null;

            if (OptionalConfigureInfoList.ContainsKey(optionName))
            {
                configString = OptionalConfigureInfoList[optionName];
            }
            return configString;
        }

        #endregion Meas Equip Config
        
        /// <summary>
        /// An id of "NONE" in any letter case, or an empty id, skips the analyzer and still returns
        /// true, leaving the ref argument unchanged. A null id throws on ToUpper, which the catch
        /// turns into false.
        /// </summary>
        public bool Add_SpecAn_Resource(ref string SpecAnResourceId, string specAnResourceId, string testerConfigFileName)
        {
            try
            {
                if ((String.Compare(specAnResourceId.ToUpper(), "NONE") != 0) && (specAnResourceId != ""))
                {
                    SpecAnResourceId = specAnResourceId;
                    spectrumAnalyzer = getSpectrumAnalyzer(testerConfigFileName, specAnResourceId);
                }
            }

            catch (System.Exception e)
            {
                QSPRConsole.writeErrorConsole("Add Spectrum Analyzer resource failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike the lazy getter, this method calls ConnectToSwitch every time it gets a real id,
        /// even when the switch object is already cached. It must run before
        /// Update_RF_Switch_Accroding_XIF, which uses rfSwitch directly.
        /// </summary>
        public bool Add_RfSwitch_Resource(ref string RFSwitchResourceId, string rfSwitchResourceId, string testerConfigFileName)
        {
            try
            {
                if ((String.Compare(rfSwitchResourceId.ToUpper(), "NONE") != 0) && (rfSwitchResourceId != ""))
                {
                    RFSwitchResourceId = rfSwitchResourceId;
                    rfSwitch = getRFSwitch(testerConfigFileName, rfSwitchResourceId);
                    rfSwitch.ConnectToSwitch();
                }
            }
            catch (System.Exception e)
            {
                QSPRConsole.writeErrorConsole("Add RF Switch resource failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method has no try/catch. A missing instrument, or option text that is not a valid
        /// enum name, throws straight to the caller. WigigInitializeTester relies on its own catch
        /// for that.
        /// </summary>
        public bool Add_DMM_Resource(ref string DigitalMultiMeterResourceId, string digitalMultiMeterResourceId, string testerConfigFileName, int id)
        {
            IDigitalMultiMeter currDMM = ((id == 1) ? digitalMultiMeter : digitalMultiMeter2);
            // A temporary instance is enough for calling getDigitalMultiMeter, because the slots
            // it reads are static.
            Common_Helper ch = new Common_Helper();
            
            if ((String.Compare(digitalMultiMeterResourceId.ToUpper(), "NONE") != 0) && (digitalMultiMeterResourceId != ""))
            {
                DigitalMultiMeterResourceId = digitalMultiMeterResourceId;
                currDMM = ch.getDigitalMultiMeter(testerConfigFileName, digitalMultiMeterResourceId, id);
                if (id == 1)
                    digitalMultiMeter = currDMM;
                else
                    digitalMultiMeter2 = currDMM;
                // The option list is read through a second ResourceManager lookup by the same id,
                // and it then replaces this instance's OptionalConfigureInfoList.
                OptionalConfigureInfoList = ResourceManager.GetAnInstrument(DigitalMultiMeterResourceId, "").OptionalConfigureInfoList;
                // Configure sensor type
                string potentiallyNull = GetConfigOptionString("TemperatureProbeType");
                if (potentiallyNull != null)
                {
                    // Enum.Parse here ignores case, so "thermistor" and "THERMISTOR" both parse.
                    // Text that matches no member throws an ArgumentException.
                    currDMM.SetProbeType((ProbeType)Enum.Parse(typeof(ProbeType), potentiallyNull, true));
                }


                // Configure sensor temperature units
                potentiallyNull = GetConfigOptionString("TemperatureUnit");
                if (potentiallyNull != null)
                {
                    currDMM.SetTemperatureUnits((TemperatureUnits)Enum.Parse(typeof(TemperatureUnits), potentiallyNull, true));
                }

                // Configure sensor thermistor resistor
                potentiallyNull = GetConfigOptionString("TemperatureThermistorResistor");
                if (potentiallyNull != null)
                {
                    // This parse has no ignoreCase argument, so the option text must match the
                    // ThermistorResistor member name exactly, including case, unlike the two
                    // options above.
                    currDMM.SetThermistorResistor((ThermistorResistor)Enum.Parse(typeof(ThermistorResistor), potentiallyNull));
                }
            }
            return true;
        }
        #endregion

        #region Set Boxes Functions

        /// <summary>
        /// Only the WILSERVER target does anything: it sets legacy library mode, loads the given
        /// transport DLL and connects to resourceId, then starts logging when a log file name is
        /// set. The other targets return true without a connection, so later flow commands depend
        /// on a connection made elsewhere.
        /// </summary>
        public bool ConnectDutUsingDutType(TargetType type, Common_Helper.DutTypeId wlanDut, string resourceId, bool useQPST, string userDefinedTransportDll)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            
            try
            {
                switch (type)
                {
                    case TargetType.QLIB_TARGET_TYPE_APQ:
                    case TargetType.QLIB_TARGET_TYPE_MSM_MDM:
                        break;

                    case TargetType.WILSERVER:
                        // The library mode is set first, before the transport is loaded and the
                        // DUT connected.
                        phone.SetLibraryMode(LibraryModeEnum.Legacy);
                        phone.LoadUserDefinedTransportLibraryAndConnectDUT(resourceId, userDefinedTransportDll);
                        if (logfileName != "")
                        {
                            phone.StartLogging(logfileName);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception e)
            {
                QSPRConsole.writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Stores the config and calibration paths in the statics, drops any open tester so that
        /// getWIGIGTestBox builds a new one under the new config file, opens it, logs its version
        /// and reads its parameter list. It then registers multimeter slot 1. Any exception along
        /// the way, including one from the multimeter setup, returns false.
        /// </summary>
        public bool WigigInitializeTester(string testerConfigFileName, string stationCalFileName, string WigigTesterResourceID, string TxStationCalPathName, string RxStationCalPathName, string digitalMultiMeterResourceId)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            
            #region Wigig Tester
            try
            {
                ResourceManager.ConfigFileName = testerConfigFileName;
                wigigTesterConfigFile = testerConfigFileName;
                wigigTesterResourceID = WigigTesterResourceID;
                wigigTxStationCalPathName = TxStationCalPathName;
                wigigRxStationCalPathName = RxStationCalPathName;
                QTAStationCalMgr.StationCalDataFileName = stationCalFileName;

                // Without this reset, the lazy getter would return the old tester and ignore the
                // new config file and resource id.
                if (WIGIGTestBox != null)
                {
                    WIGIGTestBox.CloseConnection();
                    WIGIGTestBox = null;
                }

                WIGIGTestBox = getWIGIGTestBox(wigigTesterConfigFile, wigigTesterResourceID);
                WIGIGTestBox.OpenConnection();

                //test tester version
                string testerVer = WIGIGTestBox.GetTesterVersion();
                QTALogMgr.Debug(testerVer);
                
                //test instrument's parameters
                string[] parmXML = WIGIGTestBox.GetInstrParm();                //return list of instrument's object
                // testProp is local, but SensePort and SourcePort write static fields, so these
                // parsed values persist until Box11ad_SourceSense_Configuration overwrites both
                // with 1. A parameter list with fewer than two entries throws here and ends in the
                // catch.
                WigigTesterProp testProp = new WigigTesterProp();
                testProp.SensePort = Convert.ToUInt16(parmXML[0]);
                testProp.SourcePort = Convert.ToUInt16(parmXML[1]);

                // Add_DMM_Resource's return value is not checked; only its exceptions affect the
                // result. Passing "NONE" or "" leaves slot 1 empty, and the temperature
                // calibrations then fall back to a dialog.
                Add_DMM_Resource(ref DigitalMultiMeterResourceId, digitalMultiMeterResourceId, testerConfigFileName, 1);
            }
            catch (Exception e)
            {
                QSPRConsole.writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            #endregion
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Needs WIGIGTestBox from WigigInitializeTester; if it is null, the first call throws and
        /// the method returns false. Both ports are forced to 1. Each side whose type is not DUT
        /// gets a route command (port and port type) followed by a port mask command. For example,
        /// sense RF with ParmXml[0] = "2" sends "QCOM:WIGig:SENSe:ROUTe:PMASk 1,2".
        /// </summary>
        public bool Box11ad_SourceSense_Configuration(SenseSourceType sourceType, SenseSourceType senseType)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            
            #region Box11adHardware_Configuration
            try
            {
                WigigTesterProp testProp = new WigigTesterProp();
                // ParmXml must be assigned before SenseType and SourceType below, because their
                // setters read it to pick the port type.
                testProp.ParmXml = WIGIGTestBox.GetInstrParm();
                testProp.SensePort = 1;
                testProp.SourcePort = 1;
                testProp.SenseType = senseType;
                testProp.SourceType = sourceType;

                // A DUT type sends no tester commands for that side.
                if (testProp.SenseType != SenseSourceType.DUT)
                {
                    WIGIGTestBox.manualSendCommand(String.Format("QCOM:WIGig:SENSe:ROUTe:PMASk {0},{1}\n", testProp.SensePort, testProp.SensePortType));
                    WIGIGTestBox.manualSendCommand(String.Format("QCOM:WIGig:SENSe:PMASk {0}\n", testProp.SensePort));
                }

                if (testProp.SourceType != SenseSourceType.DUT)
                {
                    WIGIGTestBox.manualSendCommand(String.Format("QCOM:WIGig:SOURce:ROUTe:PMASk {0},{1}\n", testProp.SourcePort, testProp.SourcePortType));
                    WIGIGTestBox.manualSendCommand(String.Format("QCOM:WIGig:SOURce:PMASk {0}\n", testProp.SourcePort));
                }
            }
            catch (Exception e)
            {
                QSPRConsole.writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            #endregion
            
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Maps channels 1 to 8 to switch bit patterns. For SA output, ANDing with 251 clears the
        /// bit worth 4: channel 3 gives 12 &amp; 251 = 8, and channel 1 gives 4 &amp; 251 = 0. RFIC
        /// output sends the pattern unchanged. A channel outside 1 to 8 is logged and returns false
        /// before the switch is touched.
        /// </summary>
        public bool Update_RF_Switch_Accroding_XIF(int ChannelNum, SwitchOutputType typeOutput)
        {
            byte bitsSwitchPort = 0;
            
            #region Update_RF_Switch_Accroding_XIF
            try
            {
                switch (ChannelNum)
                {
                    case 1:
                        bitsSwitchPort = 4;
                        break;
                    case 2:
                        bitsSwitchPort = 5;
                        break;
                    case 3:
                        bitsSwitchPort = 12;
                        break;
                    case 4:
                        bitsSwitchPort = 14;
                        break;
                    case 5:
                        bitsSwitchPort = 68;
                        break;
                    case 6:
                        bitsSwitchPort = 84;
                        break;
                    case 7:
                        bitsSwitchPort = 196;
                        break;
                    case 8:
                        bitsSwitchPort = 228;
                        break;
                    default:
                        DebugMessage.Write("Error", "Channel number must between 1 to 8 & you write: " + ChannelNum.ToString());
                        return false;
                }
                // The output type is compared by its upper-cased enum name, so only the SA member
                // clears the bit.
                bitsSwitchPort = ((typeOutput.ToString().ToUpper() == "SA") ? Convert.ToByte(bitsSwitchPort & 251) : bitsSwitchPort);
                rfSwitch.SetSwitchsPort(bitsSwitchPort);
            }
            catch (System.Exception e)
            {
                QSPRConsole.writeErrorConsole("InternalFunc_Update_RF_Switch_Accroding_XIF failed: " + e.Message);
                return false;
            }
            #endregion 
            return true;
        }

        /// <summary>
        /// Stores the zero-based XIF index (ChannelNum - 1) in the shared DUT properties, selects
        /// that XIF, and then sets the RF switch; the result comes from the switch step alone.
        /// selectIF is set to ChannelNum even when the switch update fails. A ChannelNum of 0 casts
        /// -1 to uint, which wraps to 4294967295, before the switch step rejects it.
        /// </summary>
        public bool Change_RF_Switch_And_XIF(int ChannelNum, SwitchOutputType typeOutput, out uint selectIF)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            
            #region Change_RF_Switch_And_XIF
            bool result = false;
            selectIF = 0;
            try
            {
                DUT_Prop.XifDeviceID = (uint)(ChannelNum - 1);

                uint[] openXIF = new uint[1] { (uint)(ChannelNum - 1) };
                Select_OutXIF(openXIF);
                result = Update_RF_Switch_Accroding_XIF(ChannelNum, typeOutput);
                selectIF = (uint)ChannelNum;
            }
            catch (System.Exception e)
            {
                QSPRConsole.writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            #endregion
   
            debugFunctions(DebugCode.GetTestTime);
            return result;
        }
        
        /// <summary>
        /// Same as Change_RF_Switch_And_XIF without the XIF selection. It still updates
        /// XifDeviceID, which RFIC_Connectivty and Test_Parameters later send to the chip.
        /// </summary>
        public bool Change_RF_SwitchOnly(int ChannelNum, SwitchOutputType typeOutput)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            
            #region Change_XIF_Route_Update_RF_Switch_Accroding_XIF
            bool result = false;
            try
            {
                DUT_Prop.XifDeviceID = (uint)(ChannelNum - 1);
                result = Update_RF_Switch_Accroding_XIF(ChannelNum, typeOutput);
            }
            catch (System.Exception e)
            {
                QSPRConsole.writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            #endregion
   
            debugFunctions(DebugCode.GetTestTime);
            return result;
        }
        
	    /// <summary>
	    /// XIF_choose turns the requested XIF list into a single value, and that value is passed to
	    /// the diversity-activate command. The method returns true whenever neither call throws,
	    /// whatever status the second call reports.
	    /// </summary>
	    public bool Select_OutXIF(uint[] openXIF)
        {
            #region Select_OutXIF
            try
            {
                uint RF1 = 0;
                SIP_Testing.XIF_choose(openXIF, out RF1); 
		
        		int status = 0;
                WMICommand_modes.chip_wmi_hwm_diversity_activate(RF1, out status);
            }
            catch (System.Exception e)
            {
                QSPRConsole.writeErrorConsole("InternalFunc_Select_OutXIF failed: " + e.Message);
                return false;
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Sends the connectivity flow command with the current XifDeviceID and splits the
        /// comma-separated reply: field 1 is the status text and field 2 the temperature. For
        /// example, a reply of "0,OK,41.5" gives "OK" and 41.5. A reply with fewer than three
        /// fields, or a temperature the current culture cannot parse, goes to the catch and returns
        /// false.
        /// </summary>
        public bool RFIC_Connectivty(out string RF_Status, out double RF_Temperature)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);

            #region RFIC_Connectivty
            RF_Status = string.Empty;
            RF_Temperature = -999;
            string[] responsee;
            try
            {
                chipCommand.sendWMI_FlowCommand("BB_RFConnectivity", DUT_Prop.XifDeviceID.ToString(), out responseDUT);
                responsee = responseDUT.Split(',');
                RF_Status = responsee[1];
                RF_Temperature = Convert.ToDouble(responsee[2]);
            }
            catch (System.Exception e)
            {
                QSPRConsole.writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            #endregion
   
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        public bool Test_Parameters(out uint FW, out uint BL, out string RF_STAT, 
            out string BB_type, out string RF_type, out string FW_type, out string BRD_type
            , out double BBtemperature, out string BBCode)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);

            #region Test_Parameters
            BL = FW = 0;
            RF_STAT = BB_type = RF_type = FW_type = BRD_type = "0";
            BBtemperature = -1;
            string responsetemp = string.Empty;
            BBCode = string.Empty;
            string test = string.Empty;
            // Frame 0 is this method itself, so this sets the same name keepNameFunction already
            // recorded.
            GetRunTestName = (new StackTrace().GetFrame(0).GetMethod().Name);
            try
            {
                chipCommand.sendWMI_FlowCommand("BB_Status", "1", out test);
                string[] response = test.Split(',');
                test = response[response.Length - 1];

                RF_STAT = response[3];
                BB_type = response[4];
                RF_type = response[5];
                FW_type = response[6];
                BRD_type = response[7];

                string[] response2 = response[1].Split('.');

                string temp = response2[response2.Length - 1];
                FW = UInt32.Parse(temp);
                BL = UInt32.Parse(response[2]);

                chipCommand.sendWMI_FlowCommand("Measure_Temperature", DUT_Prop.XifDeviceID.ToString(), out responsetemp);
                response = responsetemp.Split(',');
                responsetemp = response[1];
                BBCode = response[response.Length - 1];

                BBtemperature = Convert.ToDouble(responsetemp);
            }
            catch (System.Exception e)
            {
                QSPRConsole.writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            #endregion
   
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }
        
        /// <summary>
        /// Reads the host process and test assembly file versions and logs them, then replaces all
        /// three with the FlowsDLLVersion text. Next it reads two OTP blocks and reports them as
        /// decimal. With BurnValues Yes it writes six blocks in turn. Each write's status field
        /// means: "0x0" logs and marks failure but continues, "0x1" reads the block back and
        /// returns false at once on a mismatch, and "0x2" or anything else does nothing.
        /// </summary>
        [QTMTest]
        [QTMParameter("Burn_calibration_values", "No", " ", " ", "", "Burn to OTP?")] 
        public bool ATS_Params(YesNoOption BurnValues, out string qsprVersion, out string productVersion, out string testDLLVersion, out string FlowsDLLVersion, out string readSTRUCTver, out string readATSver)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);

            #region ATS_Params
            string structVersion = "1";
            string atsVersion = "58";
            FlowsDLLVersion = "58";
            qsprVersion = string.Empty;
            productVersion = string.Empty;
            testDLLVersion = string.Empty;
            readSTRUCTver = string.Empty;
            readATSver = string.Empty;
            bool _result = true;
            GetRunTestName = (new StackTrace().GetFrame(0).GetMethod().Name);
            try
            {
                FileVersionInfo fileVersionInfo = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileVersionInfo;
                qsprVersion = fileVersionInfo.FileVersion;
                productVersion = fileVersionInfo.ProductVersion;
                string location = Assembly.GetExecutingAssembly().Location;
                FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(location);
                testDLLVersion = myFileVersionInfo.FileVersion;

                QSPRConsole.writeDevmonConsole("qsprVersion = " + qsprVersion + "; productVersion = " + productVersion + "; testDLLVersion=" + testDLLVersion, "");
                // After this line, the blocks written later at 0x30c, 0x314 and 0x318 receive the
                // FlowsDLLVersion text, not the versions that were just logged.
                qsprVersion = productVersion = testDLLVersion = FlowsDLLVersion;

                chipCommand.sendWMI_FlowCommand("BB_ReadOTP", "0x30a,2", out responseDUT); //read OTP
                string[] responses = responseDUT.Split(',');
                readSTRUCTver = responses[1];
                responses = readSTRUCTver.Split('-');
                readSTRUCTver = responses[0];
                // int.Parse with NumberStyles.HexNumber rejects a "0x" prefix, so it is removed
                // first; only the part before the first '-' is kept. For example, "0x3a-0x00"
                // becomes "3a", which parses to 58 and is reported as "58".
                readSTRUCTver = int.Parse(readSTRUCTver.Replace("0x", string.Empty), NumberStyles.HexNumber).ToString();

                chipCommand.sendWMI_FlowCommand("BB_ReadOTP", "0x300,4", out responseDUT); //read OTP
                responses = responseDUT.Split(',');
                readATSver = responses[1];
                responses = readATSver.Split('-');
                readATSver = responses[0];
                readATSver = int.Parse(readATSver.Replace("0x", string.Empty), NumberStyles.HexNumber).ToString();

                if (BurnValues == YesNoOption.Yes)
                {
                    #region Burn_calibration_values
                    chipCommand.sendWMI_FlowCommand("BB_WriteOTP", "0x30a,2," + structVersion, out responseDUT);
                    responses = responseDUT.Split(',');
                    string status = responses[0];
                    switch (status)
                    {
                        case ("0x0"):
                            QSPRConsole.writeLogAndErrorConsole("can't burn OTP Structure Version, OTP is not empty");
                            _result = false;
                            break;
                        case ("0x1"):
                            chipCommand.sendWMI_FlowCommand("BB_ReadOTP", "0x30a,2", out responseDUT); //read OTP
                            responses = responseDUT.Split(',');
                            readSTRUCTver = responses[1];
                            responses = readSTRUCTver.Split('-');
                            readSTRUCTver = responses[0];
                            _result = true;
                            Int32 ss = int.Parse(readSTRUCTver.Replace("0x", string.Empty), NumberStyles.HexNumber);
                            // The read-back hex value is compared numerically with the decimal
                            // string that was written, so 0x01 matches "1". A mismatch returns
                            // false without the GetTestTime report.
                            if (ss != System.Convert.ToInt32(structVersion))
                                return false;
                            else
                                readSTRUCTver = ss.ToString();
                            break;
                        case ("0x2"):
                        default:
                            break;
                    }

                    chipCommand.sendWMI_FlowCommand("BB_WriteOTP", "0x300,4," + atsVersion, out responseDUT);
                    responses = responseDUT.Split(',');
                    string status2 = responses[0];
                    switch (status2)
                    {
                        case ("0x0"):
                            QSPRConsole.writeLogAndErrorConsole("can't burn ATS Version, OTP is not empty");
                            _result = false;
                            break;
                        case ("0x1"):
                            chipCommand.sendWMI_FlowCommand("BB_ReadOTP", "0x300,4", out responseDUT); //read OTP
                            responses = responseDUT.Split(',');
                            readATSver = responses[1];
                            responses = readATSver.Split('-');
                            readATSver = responses[0];
                            Int32 tt = int.Parse(readATSver.Replace("0x", string.Empty), NumberStyles.HexNumber);
                            if (tt != System.Convert.ToInt32(atsVersion))
                                return false;
                            else
                                readATSver = tt.ToString();
                            break;
                        case ("0x2"):
                        default:
                            break;
                    }

                    chipCommand.sendWMI_FlowCommand("BB_WriteOTP", "0x30c,8," + qsprVersion, out responseDUT); //QPST_Version_key
                    responses = responseDUT.Split(',');
                    string status3 = responses[0];
                    switch (status3)
                    {
                        case ("0x0"):
                            QSPRConsole.writeLogAndErrorConsole("can't burn ATS Version, OTP is not empty");
                            _result = false;
                            break;
                        case ("0x1"):
                            chipCommand.sendWMI_FlowCommand("BB_ReadOTP", "0x30c,8", out responseDUT); //read OTP
                            responses = responseDUT.Split(',');
                            // The last four read-backs all reuse readATSver and leave it as the
                            // hex text before '-', without converting it to decimal. readATSver
                            // therefore ends up holding the last block that reached a "0x1"
                            // status.
                            readATSver = responses[1];
                            responses = readATSver.Split('-');
                            readATSver = responses[0];
                            Int32 ww = int.Parse(readATSver.Replace("0x", string.Empty), NumberStyles.HexNumber);
                            if (ww != System.Convert.ToInt32(qsprVersion))
                                return false;
                            break;
                        case ("0x2"):
                        default:
                            break;
                    }

                    chipCommand.sendWMI_FlowCommand("BB_WriteOTP", "0x314,4," + productVersion, out responseDUT); //product_version
                    responses = responseDUT.Split(',');
                    string status4 = responses[0];
                    switch (status4)
                    {
                        case ("0x0"):
                            QSPRConsole.writeLogAndErrorConsole("can't burn ATS Version, OTP is not empty");
                            _result = false;
                            break;
                        case ("0x1"):
                            chipCommand.sendWMI_FlowCommand("BB_ReadOTP", "0x314,4", out responseDUT); //read OTP
                            responses = responseDUT.Split(',');
                            readATSver = responses[1];
                            responses = readATSver.Split('-');
                            readATSver = responses[0];
                            Int32 bb = int.Parse(readATSver.Replace("0x", string.Empty), NumberStyles.HexNumber);
                            if (bb != System.Convert.ToInt32(productVersion))
                                return false;
                            break;
                        case ("0x2"):
                        default:
                            break;
                    }

                    chipCommand.sendWMI_FlowCommand("BB_WriteOTP", "0x318,4," + testDLLVersion, out responseDUT); //ats_version
                    responses = responseDUT.Split(',');
                    string status5 = responses[0];
                    switch (status5)
                    {
                        case ("0x0"):
                            QSPRConsole.writeLogAndErrorConsole("can't burn ATS Version, OTP is not empty");
                            _result = false;
                            break;
                        case ("0x1"):
                            chipCommand.sendWMI_FlowCommand("BB_ReadOTP", "0x318,4", out responseDUT); //read OTP
                            responses = responseDUT.Split(',');
                            readATSver = responses[1];
                            responses = readATSver.Split('-');
                            readATSver = responses[0];
                            Int32 aa = int.Parse(readATSver.Replace("0x", string.Empty), NumberStyles.HexNumber);
                            if (aa != System.Convert.ToInt32(testDLLVersion))
                                return false;
                            break;
                        case ("0x2"):
                        default:
                            break;
                    }

                    chipCommand.sendWMI_FlowCommand("BB_WriteOTP", "0x31c,4," + FlowsDLLVersion, out responseDUT); //flows_version
                    responses = responseDUT.Split(',');
                    string status6 = responses[0];
                    switch (status6)
                    {
                        case ("0x0"):
                            QSPRConsole.writeLogAndErrorConsole("can't burn ATS Version, OTP is not empty");
                            _result = false;
                            break;
                        case ("0x1"):
                            chipCommand.sendWMI_FlowCommand("BB_ReadOTP", "0x31c,4", out responseDUT); //read OTP
                            responses = responseDUT.Split(',');
                            readATSver = responses[1];
                            responses = readATSver.Split('-');
                            readATSver = responses[0];
                            Int32 cc = int.Parse(readATSver.Replace("0x", string.Empty), NumberStyles.HexNumber);
                            if (cc != System.Convert.ToInt32(FlowsDLLVersion))
                                return false;
                            break;
                        case ("0x2"):
                        default:
                            break;
                    }
                    #endregion
                }
            }
            catch (System.Exception e)
            {
                QSPRConsole.writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            #endregion
   
            debugFunctions(DebugCode.GetTestTime);
            // A "0x0" status on any write makes the result false even though every later write was
            // still attempted.
            if (_result == false)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Reads the SDP input register four times under different output-enable, data, GPIO-mode
        /// and wake settings. Each read is masked with 0x3F90 and XORed with its constant, and the
        /// four results are ANDed, so a bit stays set only if all four reads differ from their
        /// constants there. 0x3F90 covers exactly bits 4 and 7 to 13, the bits checked below. GPIOs
        /// is 1 when every bit passes; otherwise it is the raw combined value, which can never be 1
        /// because bit 0 is always masked off.
        /// </summary>
        public bool GPIOs_Test(out uint GPIOs)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);

            #region GPIO_Test
            GPIOs = 999;
            try
            {
                uint[] GPIO_Result = new uint[4];

                uint gt = 0;
                string res = "";

                // 0x10 sets only bit 4, the same bit the SDP4 check below examines.
                chipCommand.regUint32MnemonicWrite(intefaceName, "USER.SDP.USER_SDP_OE_0.sdp_oe_31_0", 0x10, true);
                chipCommand.regUint32MnemonicWrite(intefaceName, "USER.SDP.USER_SDP_0.sdp_dout_31_0", 0x10, true);

                WMICommand_drivers.chip_wmi_hwd_gpio_set_mode(492, 68, 68, out gt);

                //Wake_Dfp_to_wake_the_chip_allow_debug
                chipCommand.regUint32MnemonicWrite(intefaceName, "PCIE.PAL.WAKE_CTL.WAKE_CTL_REG.set_wake", 0x0, true);



                chipCommand.regUint32MnemonicRead(intefaceName, "USER.SDP.USER_SDP_DATA_IN_0.per_dfp_sdp_31_0_sync", out (GPIO_Result[0]), true);
                chipCommand.regUint32MnemonicWrite(intefaceName, "USER.SDP.USER_SDP_0.sdp_dout_31_0", 0x0, true);
                WMICommand_drivers.chip_wmi_hwd_gpio_set_mode(492, 68, 0, out gt);
                //Wake_Dfp_to_wake_the_chip_allow_debug
                chipCommand.regUint32MnemonicWrite(intefaceName, "PCIE.PAL.WAKE_CTL.WAKE_CTL_REG.set_wake", 0x1, true);

                chipCommand.regUint32MnemonicRead(intefaceName, "USER.SDP.USER_SDP_DATA_IN_0.per_dfp_sdp_31_0_sync", out (GPIO_Result[1]), true);
                
                WMICommand_drivers.chip_wmi_hwd_gpio_set_mode(492,392,392, out gt);
                chipCommand.regUint32MnemonicWrite(intefaceName, "USER.SDP.USER_SDP_OE_0.sdp_oe_31_0", 0x0, true);

                //Wake_Dfp_to_wake_the_chip_allow_debug
                chipCommand.regUint32MnemonicWrite(intefaceName, "PCIE.PAL.WAKE_CTL.WAKE_CTL_REG.set_wake", 0x0, true);

                chipCommand.regUint32MnemonicRead(intefaceName, "USER.SDP.USER_SDP_DATA_IN_0.per_dfp_sdp_31_0_sync", out (GPIO_Result[2]), true);
                WMICommand_drivers.chip_wmi_hwd_gpio_set_mode(492, 392, 0, out gt);
                //Wake_Dfp_to_wake_the_chip_allow_debug
                chipCommand.regUint32MnemonicWrite(intefaceName, "PCIE.PAL.WAKE_CTL.WAKE_CTL_REG.set_wake", 0x1, true);

                chipCommand.regUint32MnemonicRead(intefaceName, "USER.SDP.USER_SDP_DATA_IN_0.per_dfp_sdp_31_0_sync", out (GPIO_Result[3]), true);
                
      
                //Compare_GPIOs_to_golden_values  
                uint Result = ((GPIO_Result[0] & 0x3F90) ^ 0x200) & ((GPIO_Result[1] & 0x3F90) ^ 0x3B90) & ((GPIO_Result[2] & 0x3F90) ^ 0x200) &
                                ((GPIO_Result[3] & 0x3F90) ^ 0x3B90);
                // res only decides the pass or fail value of GPIOs; the list of failing pin names
                // is not returned.
                res = "";
                if (((Result & (Convert.ToUInt32(Math.Pow(2, 4)))) == Convert.ToUInt32(Math.Pow(2, 4))))
                {
                    res = "";
                }
                else
                {
                    res = "SDP4";
                }
                // Bits 7 to 13 are named GPIO2 to GPIO8 (bit i becomes GPIO i - 5). For example, a
                // cleared bit 9 adds "GPIO4", and several failures are joined with ", ".
                for (int i = 7; i < 14; i++)
                {
                    if ((Result & (Convert.ToUInt32(Math.Pow(2, i)))) == Convert.ToUInt32(Math.Pow(2, i)))
                    {
                        continue;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(res))
                            res = string.Format("GPIO{0}", i - 5);
                        else
                            res = string.Format("{0}, GPIO{1}", res, i - 5);
                    }
                }

                GPIOs = (string.IsNullOrEmpty((res)) ? 1 : Result);

            }
            catch (System.Exception e)
            {
                QSPRConsole.writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            #endregion
   
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Returns true with whatever text Get_MAC_Address supplies. MAC_Address stays "-1" only
        /// when the call throws.
        /// </summary>
        public bool Read_MacAddress(out string MAC_Address)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);

            #region Read_MacAddress
            MAC_Address = "-1";
            try
            {

                string readAddress;
                Chip_functions.Get_MAC_Address(out readAddress);
                MAC_Address = readAddress;
            }
            catch (System.Exception e)
            {
                QSPRConsole.writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            #endregion

            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Asks the operator for a MAC address, which must be exactly 14 characters: "0x" plus 12
        /// hex digits, the form the read-back below produces. It writes 6 OTP bytes at 0x304 and
        /// acts on the reply status. The method fails when the address read back differs, ignoring
        /// case, from the one entered. An early return after a cancelled or malformed entry skips
        /// the timing report.
        /// </summary>
        public bool Write_MacAddress(out string MAC_Address)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);

            #region Write_MacAddress
            MAC_Address = "-1";
            string setAddress = "-999", readAddress = string.Empty;
            try
            {
                string numMac = miscCommand.CustumShowDialog("Write number of mac address", "MAC ADDRESS");
                if (numMac == "-1" || numMac.Length != 14)
                    return false;
                   
                
                // This quoted argument string is used only by the "0x2" branch, which burns the
                // address through the external config process.
                string numMac_ForBurn = string.Format("\" -burn_mac {0} \"", numMac);
                chipCommand.sendWMI_FlowCommand("BB_WriteOTP", "0x304,6," + numMac.ToString(), out responseDUT);
                string[] response = responseDUT.Split(',');
                readAddress = response[0];
                switch (readAddress)
                {
                    case ("0x0"):
                        // With status "0x0", setAddress keeps -999, so the comparison below fails
                        // and the method returns false.
                        QSPRConsole.writeLogAndErrorConsole("can't burn, OTP not empty");
                        break;
                    case ("0x1"):
                        chipCommand.sendWMI_FlowCommand("BB_ReadOTP", "0x304,6", out responseDUT); //read OTP
                        setAddress = string.Empty;
                        response = responseDUT.Split(',');
                        response = response[1].Split('-');
                        // Each byte loses its "0x" and is padded to two digits before
                        // concatenation. For example, "0xa-0x1b" becomes "0a1b", and the result is
                        // then prefixed with "0x".
                        for (int i = 0; i < response.Length; i++)
                        {
                            response[i] = response[i].Replace("0x", string.Empty);
                            if (response[i].Length == 1)
                                response[i] = "0" + response[i];
                            setAddress += response[i];
                        }
                        setAddress = "0x" + setAddress;
                        break;
                    case ("0x2"):
                        {
                            // After the external burn, a 400 ms pause and a preset on the current
                            // DUT channel come before the address is read back through the chip
                            // functions.
                            miscCommand.runWiloconfigWiburn(nameProcessWiloConfig, numMac_ForBurn);
                            Thread.Sleep(400);
                            chipCommand.sendWMI_FlowCommand("Preset", DUT_Prop.Channel.ToString(), out responseDUT);

                            Chip_functions.Get_MAC_Address(out setAddress);
                            break;
                        }
                    default:
                        break;
                }
                MAC_Address = setAddress;
                // Upper-casing both sides lets hex digits entered in either case match the
                // read-back.
                if (setAddress.ToUpper() != numMac.ToUpper())
                   return false;

            }
            catch (System.Exception e)
            {
                QSPRConsole.writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            #endregion

            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Same operator input and 14-character rule as Write_MacAddress, but the address is
        /// written with the BB_WriteFlashID flow command, followed by a preset with the fixed
        /// argument "2" (not DUT_Prop.Channel) before the read-back compare.
        /// </summary>
        public bool Write_MacAddress_CMD(out string MAC_Address)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);

            #region Write_MacAddress
            MAC_Address = "-1";
            string command;
            
            try
            {
                string numMac = miscCommand.CustumShowDialog("Write number of mac address", "MAC ADDRESS");
                if (numMac == "-1" || numMac.Length != 14)
                    return false;
                             
                string response;
                chipCommand.sendWMI_FlowCommand("BB_WriteFlashID", "mac_address,"+numMac, out response);
                chipCommand.sendWMI_FlowCommand("preset", "2", out response);
                Chip_functions.Get_MAC_Address(out command);
                MAC_Address = command;
                if (command.ToUpper() != numMac.ToUpper())
                    return false;
            }
            catch (System.Exception e)
            {
                QSPRConsole.writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            #endregion

            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// The initial-temperature call gives a BB reading in thousandths of a degree and an array
        /// whose first entry that is not uint.MaxValue is taken as the chip reading. RFIC_Amb packs
        /// the chip and ambient temperatures into four OTP bytes at 0x2F0, and only writes them
        /// when the OTP check returns true. BB_Amb runs the batch file to store both temperatures
        /// in flash, then compares the firmware delta register with the expected delta. Verify ends
        /// as 1 only when no mismatch or nonzero write status was counted.
        /// </summary>
        [QTMTest]
        [QTMParameter("tempCalType", "BB_Amb", " ", " ", "", "What kind of temperature calibration")]
        [QTMParameter("nameBatchFileRunWiburnFlash", @"C:\Talvavan\WCN\ProdTests\Scripts\WLAN_11ad\Tools_For_Sparrow_D0\RunWiburnFlash.bat", " ", " ", "", "write the name and path of batch file that run wiburn to update flash data")]
        [QTMParameter(ArgumentName = "RF_Chip_Temperature", Description = "The temperature on RF chip in first time boot", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = "Verify", Description = "Verify burn data to flash/OTP", LowerLimit = "1", UpperLimit = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Ambient_Temperature", Description = "The temperature on ambient when calibration chip", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = "BB_Chip_Temperature", Description = "The temperature on BB chip in first time boot", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        public bool Wiburn_TemperatureCalibration(string nameBatchFileRunWiburnFlash,TempCalType tempCalType, out double Ambient_Temperature, out double BB_Chip_Temperature, out double RF_Chip_Temperature, out int Verify)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);

            #region Wiburn_TemperatureCalibration
            BB_Chip_Temperature = 0; RF_Chip_Temperature = 0; Ambient_Temperature = 0;
            Verify = 0;
            string[] wr_data, myResponse;
            uint response;
            uint[] BB_respon;
            double BBtemperature;
            int index;
            uint addressStart, sizeData;
            string rd_BB_temp_Flash, rd_BBCode_Flash ;
            uint reg, tempTemp;
            try
            {
                wr_data = new string[4] { "0x0", "0x0", "0x0", "0x0" }; // default values
                Chip_functions.chip_wmi_hw_sysapi_get_initial_temperatures(out response, out BB_respon);
                // FindIndex returns -1 when every entry is uint.MaxValue, and the next line then
                // uses 0. A null array throws and ends in the catch.
                index = Array.FindIndex(BB_respon, (uint item) => { return (item != uint.MaxValue); });
                BBtemperature = index >= 0 ? BB_respon[index] : 0;

                //--------------------------------------------------------
                addressStart = 0x0;
                //---------------------------------------------------------
                if (tempCalType == TempCalType.RFIC_Amb)
                {
                    //---------------------------------------------------------
                    int checkIfEmpty = 0;
                    // At least one entry must be both nonzero and not uint.MaxValue, or the RFIC
                    // branch stops with false without a timing report.
                    foreach (uint bbt in BB_respon)
                    {
                        if (bbt > 0 && bbt != uint.MaxValue) //Checking that first read is successful
                        {
                            checkIfEmpty = 1;
                        }
                    }
                    if (checkIfEmpty == 0)
                    {
                        QSPRConsole.writeErrorConsole("Can't read the RF temperature in initilize!!!");
                        return false;
                    }
                    //--------------------------------------------------------
                    //get input data from user interface ambient temperature                   
                    if (digitalMultiMeter != null) //from connected instrument
                    {
                        Ambient_Temperature = Math.Round(digitalMultiMeter.GetTemperatureDegrees(), 2);
                    }
                    else
                    {
                        string Test1 = miscCommand.CustumShowDialog("Please write the ambient temperature to RF module in ºC", "RF Ambient Temperature");
                        Ambient_Temperature = Math.Round(Convert.ToDouble(Test1), 2);
                    }
                    // The ambient value is scaled to thousandths before encoding. For example,
                    // 25.37 ºC becomes 25370, which the encoder turns into bytes "0xE9" and "0x09"
                    // stored in slots 2 and 3.
                    convertTempNumberForOTP(Ambient_Temperature * 1000,out myResponse);
                    wr_data[addressStart + 2] = myResponse[0];
                    wr_data[addressStart + 3] = myResponse[1];
                    //--------------------------------------------------------
                }
                //--------------------------------------------------------
                if (tempCalType == TempCalType.RFIC_Amb)
                {
                    // The chip reading is already in thousandths, so it is passed unscaled here
                    // and divided by 1000 only for the reported value.
                    convertTempNumberForOTP(BBtemperature, out myResponse);
                    RF_Chip_Temperature = Math.Round(BBtemperature / 1000, 2);
                    wr_data[addressStart] = myResponse[0];
                    wr_data[addressStart + 1] = myResponse[1];

                    //Burn the values to OTP
                    string Is_OTP_Empty = "";
                    Chip_functions.Get_OTP_Address(0, 0x2F0, 4, out Is_OTP_Empty);
                    bool CheckIfPreviousBurns = false;
                    // The write goes ahead only when this flag comes back true; otherwise the
                    // method logs and fails.
                    Chip_functions.checkOTPEmpty(Is_OTP_Empty,out CheckIfPreviousBurns); //checking is OTP empty
                    if (CheckIfPreviousBurns == true)
                    {
                        sizeData = 4;
                        Chip_functions.Set_OTP_Address(0, 0x2F0, sizeData, 1, wr_data, out reg);
                        // Write status values add into Verify, so any nonzero status ends with
                        // Verify 0. The read-back on the next line does not affect Verify.
                        Verify += (int)reg;
                        Chip_functions.Get_OTP_Address(0, 0x2F0, 4, out Is_OTP_Empty); //read back the chip temperature from OTP
                    }
                    else
                    {
                        QSPRConsole.writeLogAndErrorConsole("Can't write to OTP , beacuse is not empty!!!");
                        debugFunctions(DebugCode.GetTestTime);
                        return false;
                    }
                }
                //--------------------------------------------------------  
                if (tempCalType == TempCalType.BB_Amb)
                {
                    //---------------------------
                    if (response == 999)
                    {
                        QSPRConsole.writeLogAndErrorConsole("Can't read the BB temperature in initilize!!!");
                        debugFunctions(DebugCode.GetTestTime);
                        return false;
                    }
                    //---------------------------
                    rd_BB_temp_Flash = "0xFFFF";
                    rd_BBCode_Flash = "0xFFFF";
                    //get input data from user interface ambient temperature                   
                    if (digitalMultiMeter != null) //from connected instrument
                    {
                        Ambient_Temperature = Math.Round(digitalMultiMeter.GetTemperatureDegrees(), 2);
                    }
                    else
                    {
                        string Test1 = miscCommand.CustumShowDialog("Please write the ambient temperature to BB module in ºC", "BB Ambient Temperature");
                        Ambient_Temperature = Math.Round(Convert.ToDouble(Test1), 2);
                    }
                    //Read BB temperature
                    BB_Chip_Temperature = Math.Round((double)response / 1000, 2); //in ºC
  

                    //burn the values to flash
                    convertTempNumberForFlash(Ambient_Temperature*1000,out rd_BBCode_Flash);
                    // The BB reading is passed as is because it is already in thousandths; the
                    // ambient above was multiplied by 1000 to match.
                    convertTempNumberForFlash(response,out rd_BB_temp_Flash);
                    // The batch file receives two space-separated decimal codes: the BB chip code
                    // first, then the ambient code.
                    miscCommand.runWiloconfigWiburn(nameBatchFileRunWiburnFlash, rd_BB_temp_Flash + " " + rd_BBCode_Flash);

                    Thread.Sleep(400); //make sure the flash were burned

                    //Read BB temperature form driver
                    chipCommand.Set_Driver_Mode("WBE_MODE");
                    chipCommand.regUint32MnemonicRead(intefaceName, "FW.g_bb_temperature_delta", out tempTemp, true);
                    // The expected register value is (ambient code - chip code) / 100, shifted
                    // left 13. For example, 3000 and 2500 give 500 / 100 = 5, shifted to 0xA000.
                    // The subtraction is on uint, so an ambient below the chip reading wraps
                    // modulo 2^32 before the division. Only the low 16 bits are compared.
                    reg = ((Convert.ToUInt32(rd_BBCode_Flash) - Convert.ToUInt32(rd_BB_temp_Flash)) / 100) << 13;
                    Verify += ((reg & 0xFFFF) == (tempTemp & 0xFFFF)) ? 0 : 1;
                    //--------------------------------------------------------
                }
                //-------------
                Verify = Verify != 0 ? 0 : 1;

            }
            catch (System.Exception e)
            {
                QSPRConsole.writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            #endregion

            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Same steps as Wiburn_TemperatureCalibration except for the BB_Amb flash step: the two
        /// codes are written with BB_WriteFlashID flow commands instead of the batch file, and a
        /// preset with "2" replaces the driver-mode switch before the register is read.
        /// </summary>
        [QTMTest]
        [QTMParameter("tempCalType", "BB_Amb", " ", " ", "", "What kind of temperature calibration")]
        [QTMParameter("nameBatchFileRunWiburnFlash", @"C:\Talvavan\WCN\ProdTests\Scripts\WLAN_11ad\Tools_For_Sparrow_D0\RunWiburnFlash.bat", " ", " ", "", "write the name and path of batch file that run wiburn to update flash data")]
        [QTMParameter(ArgumentName = "RF_Chip_Temperature", Description = "The temperature on RF chip in first time boot", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = "Verify", Description = "Verify burn data to flash/OTP", LowerLimit = "1", UpperLimit = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Ambient_Temperature", Description = "The temperature on ambient when calibration chip", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = "BB_Chip_Temperature", Description = "The temperature on BB chip in first time boot", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        public bool Wiburn_TemperatureCalibration_CMD(string nameBatchFileRunWiburnFlash, TempCalType tempCalType, out double Ambient_Temperature, out double BB_Chip_Temperature, out double RF_Chip_Temperature, out int Verify)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);

            #region Wiburn_TemperatureCalibration
            BB_Chip_Temperature = 0; RF_Chip_Temperature = 0; Ambient_Temperature = 0;
            Verify = 0;
            string[] wr_data, myResponse;
            uint response;
            uint[] BB_respon;
            double BBtemperature;
            int index;
            uint addressStart, sizeData;
            string rd_BB_temp_Flash, rd_BBCode_Flash, ress;
            uint reg, tempTemp;
            try
            {
                wr_data = new string[4] { "0x0", "0x0", "0x0", "0x0" }; // default values
                Chip_functions.chip_wmi_hw_sysapi_get_initial_temperatures(out response, out BB_respon);
                index = Array.FindIndex(BB_respon, (uint item) => { return (item != uint.MaxValue); });
                BBtemperature = index >= 0 ? BB_respon[index] : 0;

                //--------------------------------------------------------
                addressStart = 0x0;
                //---------------------------------------------------------
                if (tempCalType == TempCalType.RFIC_Amb)
                {
                    //---------------------------------------------------------
                    int checkIfEmpty = 0;
                    foreach (uint bbt in BB_respon)
                    {
                        if (bbt > 0 && bbt != uint.MaxValue) //Checking that first read is successful
                        {
                            checkIfEmpty = 1;
                        }
                    }
                    if (checkIfEmpty == 0)
                    {
                        QSPRConsole.writeErrorConsole("Can't read the RF temperature in initilize!!!");
                        return false;
                    }
                    //--------------------------------------------------------
                    //get input data from user interface ambient temperature                   
                    if (digitalMultiMeter != null) //from connected instrument
                    {
                        Ambient_Temperature = Math.Round(digitalMultiMeter.GetTemperatureDegrees(), 2);
                    }
                    else
                    {
                        string Test1 = miscCommand.CustumShowDialog("Please write the ambient temperature to RF module in ºC", "RF Ambient Temperature");
                        Ambient_Temperature = Math.Round(Convert.ToDouble(Test1), 2);
                    }
                    convertTempNumberForOTP(Ambient_Temperature * 1000, out myResponse);
                    wr_data[addressStart + 2] = myResponse[0];
                    wr_data[addressStart + 3] = myResponse[1];
                    //--------------------------------------------------------
                }
                //--------------------------------------------------------
                if (tempCalType == TempCalType.RFIC_Amb)
                {
                    convertTempNumberForOTP(BBtemperature, out myResponse);
                    RF_Chip_Temperature = Math.Round(BBtemperature / 1000, 2);
                    wr_data[addressStart] = myResponse[0];
                    wr_data[addressStart + 1] = myResponse[1];

                    //Burn the values to OTP
                    string Is_OTP_Empty = "";
                    Chip_functions.Get_OTP_Address(0, 0x2F0, 4, out Is_OTP_Empty);
                    bool CheckIfPreviousBurns = false;
                    Chip_functions.checkOTPEmpty(Is_OTP_Empty, out CheckIfPreviousBurns); //checking is OTP empty
                    if (CheckIfPreviousBurns == true)
                    {
                        sizeData = 4;
                        Chip_functions.Set_OTP_Address(0, 0x2F0, sizeData, 1, wr_data, out reg);
                        Verify += (int)reg;
                        Chip_functions.Get_OTP_Address(0, 0x2F0, 4, out Is_OTP_Empty); //read back the chip temperature from OTP
                    }
                    else
                    {
                        QSPRConsole.writeLogAndErrorConsole("Can't write to OTP , beacuse is not empty!!!");
                        debugFunctions(DebugCode.GetTestTime);
                        return false;
                    }
                }
                //--------------------------------------------------------  
                if (tempCalType == TempCalType.BB_Amb)
                {
                    //---------------------------
                    if (response==999)
                    {
                        QSPRConsole.writeLogAndErrorConsole("Can't read the BB temperature in initilize!!!");
                        debugFunctions(DebugCode.GetTestTime);
                        return false;
                    }
                    //---------------------------
                    rd_BB_temp_Flash = "0xFFFF";
                    rd_BBCode_Flash = "0xFFFF";
                    //get input data from user interface ambient temperature                   
                    if (digitalMultiMeter != null) //from connected instrument
                    {
                        Ambient_Temperature = Math.Round(digitalMultiMeter.GetTemperatureDegrees(), 2);
                    }
                    else
                    {
                        string Test1 = miscCommand.CustumShowDialog("Please write the ambient temperature to BB module in ºC", "BB Ambient Temperature");
                        Ambient_Temperature = Math.Round(Convert.ToDouble(Test1), 2);
                    }
                    //Read BB temperature
                    BB_Chip_Temperature = Math.Round((double)response / 1000, 2); //in ºC


                    //burn the values to flash
                    convertTempNumberForFlash(Ambient_Temperature * 1000, out rd_BBCode_Flash);
                    convertTempNumberForFlash(response, out rd_BB_temp_Flash);
                    // production2 receives the BB chip code and production3 the ambient code, in
                    // the same order as the batch-file arguments of the other variant.
                    chipCommand.sendWMI_FlowCommand("BB_WriteFlashID", "production2," + rd_BB_temp_Flash, out ress);
                    chipCommand.sendWMI_FlowCommand("BB_WriteFlashID", "production3," + rd_BBCode_Flash, out ress);

                    Thread.Sleep(400); //make sure the flash were burned

                    //Read BB temperature form driver
                    chipCommand.sendWMI_FlowCommand("preset", "2", out ress);
                    chipCommand.regUint32MnemonicRead(intefaceName, "FW.g_bb_temperature_delta", out tempTemp, true);
                    // Same expected-delta rule as the other variant: for example, codes 2700 and
                    // 2500 give (200 / 100) << 13 = 0x4000, compared with the low 16 bits of the
                    // register.
                    reg = ((Convert.ToUInt32(rd_BBCode_Flash) - Convert.ToUInt32(rd_BB_temp_Flash)) / 100) << 13;
                    Verify += ((reg & 0xFFFF) == (tempTemp & 0xFFFF)) ? 0 : 1;
                    //--------------------------------------------------------
                }
                //-------------
                Verify = Verify != 0 ? 0 : 1;

            }
            catch (System.Exception e)
            {
                QSPRConsole.writeLogAndErrorConsole(e.Message);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            #endregion

            debugFunctions(DebugCode.GetTestTime);
            return true;
        }
        
        /// <summary>
        /// Encodes a temperature given in thousandths of a degree as a 16-bit sign-magnitude count
        /// of hundredths, returned low byte first. For example, 25370 becomes 2537 = 0x09E9, giving
        /// "0xE9" then "0x09". Magnitudes must stay under 32768 counts (327.68 degrees) so they do
        /// not reach the sign bit.
        /// </summary>
        private void convertTempNumberForOTP(double tempValue, out string[] valueToOTP)
        {
            //convert it to signed number with 100mC resolution
            int ms = (int)(tempValue / 10);
            // A zero count is stored as 1, so exactly 0 degrees, or anything that truncates to 0,
            // encodes as one hundredth.
            ms = ms != 0 ? ms : 1;
            // Negative counts become their magnitude plus bit 15. For example, -5500 gives -550,
            // which becomes 550 + 32768 = 33318 = 0x8226.
            ms = ms > 0 ? ms : Math.Abs(ms) + (1 << 15);
            //convert first value to number in Hexa and insert to value to OTP string
            valueToOTP = new string[2];
            valueToOTP[0] = "0x" + (ms & 0x00FF).ToString("X2");
            valueToOTP[1] = "0x" + ((ms & 0xFF00) >> 8).ToString("X2");

        }

        /// <summary>
        /// Same sign-magnitude count as convertTempNumberForOTP, returned as a decimal string. For
        /// example, 25370 gives "2537" and -5500 gives "33318". The calibration methods later parse
        /// these strings back with Convert.ToUInt32.
        /// </summary>
        private void convertTempNumberForFlash(double tempValue, out string valueToFlash)
        {
            //convert it to signed number with 100mC resolution
            int ms = (int)(tempValue / 10);
            ms = ms != 0 ? ms : 1;
            ms = ms > 0 ? ms : Math.Abs(ms) + (1 << 15);
            valueToFlash = ms.ToString();
        }

        #region debug functions

        /// <summary>
        /// Frame 1 of the new stack trace is the caller, so each test method that calls this
        /// records its own name in the shared static for debugFunctions to print.
        /// </summary>
        public void keepNameFunction()
        {
            try
            {
                StackTrace stackTrace = new StackTrace();
                GetRunTestName = (stackTrace.GetFrame(1).GetMethod().Name);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Does nothing visible unless debug mode is on: while the flag is false, every call checks
        /// for the marker file. SetKeepFirstTime stores the start ticks in this instance and logs
        /// an empty string. The other codes log a banner with the elapsed time, for example
        /// "00h:00m:02s:345ms". That banner reads GetRunTestName.Length, so keepNameFunction must
        /// have run first. The method returns the time text, or "" when nothing was timed.
        /// </summary>
        public string debugFunctions(DebugCode debugCode)
        {
            string time = "";
            string totalResult = "";
            if (!FlagDebugOnly)
            {
                string path = "c:\\debug.ats";
                // Because the flag is static, once the marker file is seen debug mode stays on for
                // the process, even if the file is removed later.
                this.FlagDebugOnly = ((File.Exists(path)) ? true : false);
            }
            if (FlagDebugOnly)
            {
                switch (debugCode)
                {
                    case DebugCode.SetKeepFirstTime:
                        {
                            ticksStart = DateTime.Now.Ticks;
                            break;
                        }
                    case DebugCode.GetTestTime:
                    case DebugCode.CatchFail:
                        {
                            DateTime timePassed = DateTime.Now;
                            // Elapsed time is measured from this instance's last SetKeepFirstTime.
                            // If that never ran on this object, ticksStart is 0 and the span
                            // counts from the start of the DateTime range. TimeSpan.Hours drops
                            // whole days.
                            TimeSpan sampleTime2 = TimeSpan.FromTicks(timePassed.Ticks - ticksStart);
                            time = String.Format("{0:D2}h:{1:D2}m:{2:D2}s:{3:D3}ms", sampleTime2.Hours, sampleTime2.Minutes, sampleTime2.Seconds, sampleTime2.Milliseconds);
                            // The dash line length is (time length + name length) × 2 + 15. For
                            // example, a 17-character time and the 10-character name GPIOs_Test
                            // give 69 dashes.
                            string lin = new String('-', (time.Length + GetRunTestName.Length) * 2 + 15);
                            string mysage = debugCode == DebugCode.GetTestTime ? "Test time is:" : "Fail in catch!!! , test time is:";
                            totalResult = string.Format("{0}\r\n{1}: {2} {3}\r\n{0} ", lin, GetRunTestName, mysage, time);
                            break;
                        }
                    case DebugCode.ErrorFail:
                        {
                            DateTime timePassed = DateTime.Now;
                            TimeSpan sampleTime2 = TimeSpan.FromTicks(timePassed.Ticks - ticksStart);
                            time = String.Format("{0:D2}h:{1:D2}m:{2:D2}s:{3:D3}ms", sampleTime2.Hours, sampleTime2.Minutes, sampleTime2.Seconds, sampleTime2.Milliseconds);
                            string lin = new String('-', (time.Length + GetRunTestName.Length) * 2 + 15);
                            string mysage = debugCode == DebugCode.GetTestTime ? "Test time is:" : "Fail in error!!! , test time is:";
                            totalResult = string.Format("{0}\r\n{1}: {2} {3}\r\n{0} ", lin, GetRunTestName, mysage, time);
                            break;
                        }
                }

                QTALogMgr.Log(totalResult);
            }
            return time;
        }
        #endregion

        #endregion


        /// <summary>
        /// Stops phone logging before disconnecting every server. There is no try/catch, so a
        /// failure in either call reaches the caller, and success always returns true.
        /// </summary>
        public bool Disconnect()
        {
            phone.StopLogging();
            phone.DisconnectAllServers();
            return true;
        }

        /// <summary>
        /// Start time for debugFunctions in ticks. It is an instance field, so each Common_Helper
        /// object times only its own calls, while the test name it prints is shared.
        /// </summary>
        public long ticksStart;
    }
}
