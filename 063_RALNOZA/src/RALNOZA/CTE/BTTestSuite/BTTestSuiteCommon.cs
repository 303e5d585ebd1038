/*
 * Holds shared Bluetooth test-station state and helper methods. Host-callable methods set the
 * instrument config file and the station calibration file, record calibration path names, and get
 * signal generators from the ResourceManager. The generators go into static fields that every
 * instance shares. The initialize methods also install CheckForQSPRAbortOrStop as the
 * ResourceManager stop check. The two SetSGModulationType overloads then drive the modulated
 * generator, either building a custom digital modulation and restarting its ARB or loading the
 * waveform file named by ARBFileName. Each public method catches its own errors and returns them
 * through an out string, which SetAndPrintError logs and cuts to the host's 255-character limit.
 */
namespace RALNOZA.CTE.BTTestSuite
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.IO;

    using RALNOZA.QTMDotNetKernelInterface;
    using RALNOZA.TILib.ResourceManager;
    using RALNOZA.TILib.SignalGenerator;
    using RALNOZA.TILib.WCNTester;
    using RALNOZA.TestResource;


    /// <summary>
    /// Bluetooth test classes
    /// </summary>
    public class BTTestSuiteCommon
    {
        /// <summary>
        /// Does no setup. Devices and file settings live in static members, so they are prepared
        /// through the public set and initialize methods rather than at construction.
        /// </summary>
        public BTTestSuiteCommon()
        {
        }

        //BT Test Servers
        //----------------------------------------------------------
        public CheckForStopDelegate CheckForAbortDelegate
        {
            // Plain auto-property for a stop-check delegate supplied by callers. The initialize
            // methods below do not use it; they hand CheckForQSPRAbortOrStop to
            // ResourceManager.CheckForStop instead.
            set;
            get;
        }
        // QSPR Functions

        protected bool CheckForQSPRAbortOrStop()
        {
            // Returns the host's flag for any pending stop or abort message. The initialize
            // methods wrap this method in a CheckForStopDelegate so the ResourceManager can
            // consult it.
            return (QTMInfo.CheckForAnyStopAbortMsg);
        }
        //------------------------------------------------------------
        

        public int globalBERLoopSign = 1;
        public double sigGenTurnOffAmplitudeLevel = -90;
        /// <summary>
        /// Window names passed to DebugMessage.Write. SetAndPrintError writes the full error text,
        /// before truncation, to errorWindowName.
        /// </summary>
        protected string debugWindowName = "Debug";
        protected string logWindowName = "Logs";
        protected string errorWindowName = "Error";

        #region Enumerations
                
        /// <summary>
        /// Define RxTest
        /// </summary>
        public enum RxTestType { Sensitivity, MaxInput }

        /// <summary>
        /// Define SignalingRxTest
        /// </summary>
        public enum SignalingRxTestType { CWBlockingPerformance, ModBlockingPerformance, C2IPerformance, IntermodulationPerformance }

        /// <summary>
        /// Define NonSignalingRxTest
        /// </summary>
        public enum NonSignalingRxTestType { CWBlockingPerformance, ModBlockingPerformance, C2IPerformance, IntermodulationPerformance }

        /// <summary>
        /// Select BT ARB Option
        /// </summary>
        public enum BTARBOptionType { Custom, Waveform }

        /// <summary>
        /// Define InterferenceType
        /// </summary>
        public enum InterferenceType { GFSK, Pi4DQPSK_2DH5, DPSK_8_3DH5 }

        /// <summary>
        /// Per-instance test selections. The SetSGModulationType overloads take parameters with the
        /// same names, which hide these fields, so those methods act on their arguments. Of these
        /// fields they read only ARBFileName.
        /// </summary>
        public RxTestType rxTestType;
        public SignalingRxTestType signalingrxTestType;
        public NonSignalingRxTestType nonsignalingrxTestType;
        public InterferenceType interferenceType;
        public BTARBOptionType btARBOptionType;
        /// <summary>
        /// Waveform file name that both SetSGModulationType overloads pass unchanged to
        /// LoadWaveformToMemory and SelectWaveformFromMemory on the Waveform option. It must be set
        /// before those calls.
        /// </summary>
        public String ARBFileName;
        public bool berLoopEarlyExit;

        #endregion
        #region BT Test Server Devices
        /// <summary>
        /// Instruments are static, so all instances share one set. Initializing through any
        /// instance replaces the device every other instance sees. Each field starts null until its
        /// initialize method assigns it.
        /// </summary>
        protected static ISignalGenerator_DMOD SGModDevice = null;
        /// <summary>
        /// SGModDevice viewed as an ARB generator. Each Waveform branch of SetSGModulationType
        /// reassigns it, and it is null whenever SGModDevice does not implement
        /// ISignalGenerator_arb.
        /// </summary>
        protected static ISignalGenerator_arb tempDMODDevice = null;
        protected static ISignalGenerator SGDevice = null;
        protected static IBTDUT dutInterface;
        /// <summary>
        /// Tester interfaces for non-signaling, LE and signaling use. All start null, and no method
        /// here assigns them.
        /// </summary>
        protected static RALNOZA.TILib.WCNTester.IWCNTesterInterface_BT_NS BTTestBox_NonSignaling = null;
        protected static RALNOZA.TILib.WCNTester.IWCNTesterInterface_BLE BTTestBox_LE = null;
        protected static RALNOZA.TILib.WCNTester.IWCNTesterInterface_BT_Signaling BTTestBox_Signaling = null;
        #endregion

        #region Private Variables
        /// <summary>
        /// Static backing fields behind public static properties, shared by every instance. The
        /// properties do no checking, so the file-existence checks happen only in
        /// SetInstrumentConfigFile and SetStationCalibrationFile.
        /// </summary>
        private static string instrumentConfigFile = null;
        public static string InstrumentConfigFile
        {
            get { return instrumentConfigFile; }
            set { instrumentConfigFile = value; }
        }

        /// <summary>
        /// SetStationCalibrationFile stores the path here even when the existence check that
        /// follows fails.
        /// </summary>
        private static string stationCalibrationFile = null;
        public static string StationCalibrationFile
        {
            get { return stationCalibrationFile; }
            set { stationCalibrationFile = value; }
        }

        /// <summary>
        /// BTPath, ARBSGPath and CWSGPath stay in effect until the matching Set...Pathname method
        /// replaces them. New values are stored as given, with no check against the calibration
        /// data.
        /// </summary>
        private static string btStationCalPathName = "BTPath";
        public static string BTStationCalPathName
        {
            get { return btStationCalPathName; }
            set { btStationCalPathName = value; }
        }

        private static string modSGCalPathName = "ARBSGPath";
        public static string ModSGCalPathName
        {
            get { return modSGCalPathName; }
            set { modSGCalPathName = value; }
        }

        private static string cwSGCalPathName = "CWSGPath";
        public static string CWSGCalPathName
        {
            get { return cwSGCalPathName; }
            set { cwSGCalPathName = value; }
        }
        private static string btConfigFile = null; // Private Member for BTConfigFile
        public static string BTConfigFile // Public Accessor for BTConfigFile
        {
            get { return btConfigFile; }
            set { btConfigFile = value; }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Builds a three-line report from the caller name and the exception's Source and Message,
        /// then passes it to SetAndPrintError so the same logging and length limit apply. Stack
        /// trace and inner exceptions are not included. Example: a missing file in
        /// SetInstrumentConfigFile gives text that starts "SetInstrumentConfigFile() threw an
        /// exception."
        /// </summary>
        protected void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {
            string errorMessage = callerName + " threw an exception.\r\n";
            errorMessage += "Source: " + ex.Source + "\r\n";
            errorMessage += "Message: " + ex.Message + "\r\n";
            SetAndPrintError(out errorMessageParameter, errorMessage);
        }
        /// <summary>
        /// Logs first, then fills the out parameter with a copy that fits the host's length limit,
        /// so the log keeps detail the host may not receive.
        /// </summary>
        protected void SetAndPrintError(out string errorMessageParameter, string errorMessage)
        {
            DebugMessage.Write(errorWindowName, errorMessage);

            // QTM Library restricts the error message length not to exceed 255 chars.
            if (errorMessage.Length > 255)
            {
                // Remove(240) keeps the first 240 characters, and the 11-character "(Truncated)"
                // brings the total to 251, under 255. Example: a 300-character message is logged
                // in full but returned as 251 characters. A message of exactly 255 characters is
                // returned unchanged.
                errorMessage = errorMessage.Remove(240); // remove the last few chars
                errorMessage += "(Truncated)";
            }

            errorMessageParameter = errorMessage;
        }

        /// <summary>
        /// This method returns packet length in bytes
        /// </summary>
        /// <param name="packetType"></param>
        /// <returns></returns>
        protected static ushort GetPacketLength(BlueTooth_PacketType packetType)
        {
            // The starting 0 is never returned: every path either assigns a length or throws.
            UInt16 packetLength = 0;

            // Maps each listed Classic packet type to a fixed byte length. Example: BT_2_DH5 gives
            // 679 and BT_3_DH1 gives 83.
            switch (packetType)
            {
                case BlueTooth_PacketType.BT_DH1:
                    packetLength = 27;
                    break;
                case BlueTooth_PacketType.BT_DH3:
                    packetLength = 183;
                    break;
                case BlueTooth_PacketType.BT_DH5:
                    packetLength = 339;
                    break;
                case BlueTooth_PacketType.BT_2_DH1:
                    packetLength = 54;
                    break;
                case BlueTooth_PacketType.BT_2_DH3:
                    packetLength = 367;
                    break;
                case BlueTooth_PacketType.BT_2_DH5:
                    packetLength = 679;
                    break;
                case BlueTooth_PacketType.BT_3_DH1:
                    packetLength = 83;
                    break;
                case BlueTooth_PacketType.BT_3_DH3:
                    packetLength = 552;
                    break;
                case BlueTooth_PacketType.BT_3_DH5:
                    packetLength = 1021;
                    break;
                // Any enum value not listed ends here with a plain Exception. Callers must catch
                // it, because there is no fallback length or zero result to test for.
                default:
                    throw new Exception("Packet Type not supported");
            }
            return (packetLength);
        }

        protected static double GetPathLoss(string pathname, int channel)
        {
            // Turns a Bluetooth channel index into its RF frequency in MHz, 2402 + channel (0
            // gives 2402, 39 gives 2441, 78 gives 2480). It then looks up the loss for the named
            // path in the calibration data chosen through SetStationCalibrationFile. The channel
            // is not range-checked.
            return (QTAStationCalMgr.GetPathLoss(pathname, 2402 + channel));
        }

        #endregion

        #region BT Test Server Methods

        /// <summary>
        /// Initialize Signal Generator
        /// </summary>      
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.Numeric, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.WriteOnly)]
        [QTMParameter(ArgumentName = "TesterDetails", DisplayHint = DisplayHints.Numeric, Description = "Tester details mostly IDN query", DefaultValue = "", IOType = ParameterIOType.WriteOnly)]
        [QTMParameter(ArgumentName = "ResourceID", DisplayHint = DisplayHints.Numeric, Description = "Resource ID for instrument config file")]
        public bool InitializeModSignalGenerator(out string errorMessage, string ResourceID, bool ResetTestBox, out string TesterDetails)
        {
            // Out parameters are cleared first, so the host receives empty strings unless an error
            // message is written in the catch.
            errorMessage = "";
            TesterDetails = "";
            try
            {
                // Run SetInstrumentConfigFile first, since it is what sets
                // ResourceManager.ConfigFileName. The as-cast gives null instead of throwing when
                // the resolved instrument is not a DMOD generator.
                SGModDevice = ResourceManager.GetAnInstrument(ResourceID, this) as ISignalGenerator_DMOD;
                SGModDevice.Reset();
                if (SGModDevice != null)
                {
                    // Points the ResourceManager's stop check at this instance's method, so host
                    // stop or abort requests can reach it. Whichever instance initializes last
                    // owns the check.
                    ResourceManager.CheckForStop = new CheckForStopDelegate(this.CheckForQSPRAbortOrStop);
                    return (true);
                }
                else
                {
                    return (false);
                }
            }
            catch (Exception ex)
            {
                // Any exception from lookup, reset or delegate setup becomes a false return, with
                // errorMessage filled by SetAndPrintExceptionError.
                SetAndPrintExceptionError(out errorMessage, ex, "InitializeModSignalGenerator()");
                return (false);
            }
        }

        /// <summary>
        /// Initialize Signal Generator
        /// </summary>      
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.Numeric, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.WriteOnly)]
        [QTMParameter(ArgumentName = "TesterDetails", DisplayHint = DisplayHints.Numeric, Description = "Tester details mostly IDN query", DefaultValue = "", IOType = ParameterIOType.WriteOnly)]
        [QTMParameter(ArgumentName = "ResourceID", DisplayHint = DisplayHints.Numeric, Description = "Resource ID for instrument config file")]
        public bool InitializeSignalGenerator(out string errorMessage, string ResourceID, bool ResetTestBox, out string TesterDetails)
        {
            errorMessage = "";
            TesterDetails = "";
            try
            {
                // Same flow as InitializeModSignalGenerator, but for a plain ISignalGenerator
                // stored in SGDevice. No reset is sent here. A non-matching instrument returns
                // false with an empty errorMessage, not an error text.
                SGDevice = ResourceManager.GetAnInstrument(ResourceID, this) as ISignalGenerator;
                if (SGDevice != null)
                {
                    ResourceManager.CheckForStop = new CheckForStopDelegate(this.CheckForQSPRAbortOrStop);
                    return (true);
                }
                else
                {
                    return (false);
                }
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "InitializeSignalGenerator()");
                return (false);
            }
        }

        /// <summary>
        /// Set Instrument Config File with fully qualified pathname
        /// </summary>
        [QTMParameter(ArgumentName = "InstrumentConfigFilename", DisplayHint = DisplayHints.Filename)]
        public bool SetInstrumentConfigFile(out string errorMessage, string InstrumentConfigFilename)
        {
            try
            {
                // errorMessage is set inside the try, and the catch sets it again through
                // SetAndPrintExceptionError, so every path assigns it.
                errorMessage = "";
                // The path is stored before the existence check. After a failure,
                // InstrumentConfigFile holds the missing path while ResourceManager.ConfigFileName
                // keeps its previous value.
                InstrumentConfigFile = InstrumentConfigFilename;
                if (!File.Exists(InstrumentConfigFile))
                {
                    // The catch just below handles this exception, so a missing file becomes a
                    // false return with the path inside errorMessage.
                    throw new BTException("Instrument Config File not found  @ location: " + InstrumentConfigFile);
                }
                ResourceManager.ConfigFileName = InstrumentConfigFile;
                return (true);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetInstrumentConfigFile()");
                return (false);
            }
        }

        /// <summary>
        /// Set Station Calibration File with fully qualified pathname
        /// </summary>
        [QTMParameter(ArgumentName = "CalibrationFilename", DisplayHint = DisplayHints.Filename)]
        public bool SetStationCalibrationFile(out string errorMessage, string CalibrationFilename)
        {
            errorMessage = "";
            try
            {
                // Stored before the check, as in SetInstrumentConfigFile, so a failed call still
                // leaves StationCalibrationFile holding the missing path.
                StationCalibrationFile = CalibrationFilename;
                if (!File.Exists(StationCalibrationFile))
                {
                    throw new BTException("Station Calibration File not found  @ location: " + StationCalibrationFile);
                }
                // Only a file that exists reaches QTAStationCalMgr, which GetPathLoss then
                // queries.
                QTAStationCalMgr.StationCalDataFileName = StationCalibrationFile;
                return (true);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetStationCalibrationFile()");
                return (false);
            }
        }

        /// <summary>
        /// Set Bluetooth path name
        /// </summary>
        [QTMParameter(ArgumentName = "BTPathname", DisplayHint = DisplayHints.Numeric, Description = "Bluetooth path name for stational calibration file", DefaultValue = "BTPath", IOType = ParameterIOType.WriteOnly)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.Numeric, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.WriteOnly)]
        public bool SetBluetoothPathname(out string errorMessage, string BTPathname)
        {
            errorMessage = "";
            try
            {
                // Any string, including null or empty, is stored without checking and is shared by
                // all instances.
                BTStationCalPathName = BTPathname;
                return (true);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetBluetoothPathname()");
                return (false);
            }
        }

        /// <summary>
        /// Set CW signal generator path name
        /// </summary>
        [QTMParameter(ArgumentName = "CWPathname", DisplayHint = DisplayHints.Numeric, Description = "CW signal generator path name for stational calibration file", DefaultValue = "CWSGPath", IOType = ParameterIOType.WriteOnly)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.Numeric, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.WriteOnly)]
        public bool SetCWSignalGeneratorPathname(out string errorMessage, string CWPathname)
        {
            errorMessage = "";
            try
            {
                // Stored as given in the static property. The default CWSGPath applies until this
                // is called.
                CWSGCalPathName = CWPathname;
                return (true);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetCWSignalGeneratorPathname()");
                return (false);
            }
        }

        /// <summary>
        /// Set modulated ARB signal generator path name
        /// </summary>
        [QTMParameter(ArgumentName = "ARBSGPathname", DisplayHint = DisplayHints.Numeric, Description = "Modulated ARB signal generator path name for stational calibration file", DefaultValue = "ARBSGPath", IOType = ParameterIOType.WriteOnly)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.Numeric, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.WriteOnly)]
        public bool SetModARBSignalGeneratorPathname(out string errorMessage, string ARBSGPathname)
        {
            errorMessage = "";
            try
            {
                // Stored as given in the static property. The default ARBSGPath applies until this
                // is called.
                ModSGCalPathName = ARBSGPathname;
                return (true);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetModARBSignalGeneratorPathname()");
                return (false);
            }
        }
        /// <summary>
        /// Set SG Modulation
        /// </summary>
        /// <param name="signalingrxTestType"></param>
        /// <param name="interferenceType"></param>
        /// <param name="btARBOptionType"></param>
        protected void SetSGModulationType(SignalingRxTestType signalingrxTestType, InterferenceType interferenceType, BTARBOptionType btARBOptionType)
        {
            // Needs SGModDevice from InitializeModSignalGenerator. Exceptions are not caught here
            // and pass to the caller. Custom builds the interferer on the generator; Waveform
            // plays the stored ARBFileName.
            switch (btARBOptionType)
            {
                case BTARBOptionType.Custom:
                    // Custom mode turns the digital modulation format on for every test type
                    // before adding any per-test settings.
                    SGModDevice.DMOD_SetDModFormatType(SGDMODMCarrierType.TypeOn);
                    switch (signalingrxTestType)
                    {
                        // Modulated blocking under Custom adds nothing beyond the format setting
                        // above.
                        case SignalingRxTestType.ModBlockingPerformance:
                            break;
                        case SignalingRxTestType.CWBlockingPerformance:
                            // CW blocking switches modulation off, which leaves an unmodulated
                            // carrier.
                            SGModDevice.SetModulationType(SGModulationType.ModeOff);
                            break;
                        case SignalingRxTestType.C2IPerformance:
                            // Each interference type sets modulation type, filter and filter
                            // alpha, PRBS9 data and symbol rate. Only GFSK also sets the 160e3 Hz
                            // FSK deviation. Pi4DQPSK and 8PSK share the raised-cosine filter with
                            // alpha 0.4, while GFSK uses Gaussian with 0.5.
                            switch (interferenceType)
                            {
                                case InterferenceType.GFSK:
                                    SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.Digital_FSK_Transmit_Pseudo_State_2L);
                                    SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.Gaussian, "NA"); //InValid argument just to satisfy the ScpiLib
                                    SGModDevice.DMOD_SetDModFilterAlpha(0.5);
                                    SGModDevice.DMOD_SetCustomData(DModDataType.PRBS_9, "NA", 0); //InValid argument just to satisfy the ScpiLib   
                                    SGModDevice.DMOD_SetSymbolRate(1.0); //Need this for supporting ARB
                                    SGModDevice.DMOD_SetFSKDeviation(160e3, SGFrequencyUnits.Hz);
                                    break;
                                case InterferenceType.Pi4DQPSK_2DH5:
                                    SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.PI4DQPSK);
                                    SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.RaisedCosine, "NA"); //InValid argument just to satisfy the ScpiLib
                                    SGModDevice.DMOD_SetDModFilterAlpha(0.4);
                                    SGModDevice.DMOD_SetCustomData(DModDataType.PRBS_9, "NA", 0); //InValid argument just to satisfy the ScpiLib   
                                    SGModDevice.DMOD_SetSymbolRate(1.0); //Need this for supporting ARB                            
                                    break;
                                case InterferenceType.DPSK_8_3DH5:
                                    SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.PSK8_3PI);
                                    SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.RaisedCosine, "NA"); //InValid argument just to satisfy the ScpiLib
                                    SGModDevice.DMOD_SetDModFilterAlpha(0.4);
                                    SGModDevice.DMOD_SetCustomData(DModDataType.PRBS_9, "NA", 0); //InValid argument just to satisfy the ScpiLib    
                                    SGModDevice.DMOD_SetSymbolRate(1.0); //Need this for supporting ARB                               
                                    break;
                            }
                            // Switches the ARB off and back on after the new settings are written.
                            // The fixed sleeps of 1000 ms and 5000 ms block the calling thread for
                            // at least 6 seconds on every C2I setup.
                            SGModDevice.DMOD_EnableARB(false);
                            Thread.Sleep(1000);
                            SGModDevice.DMOD_EnableARB(true);
                            Thread.Sleep(5000);
                            break;
                        case SignalingRxTestType.IntermodulationPerformance:
                            // Only GFSK is configured here. For the other two interference types
                            // the generator keeps whatever modulation earlier calls left, yet the
                            // ARB is still cycled below.
                            switch (interferenceType)
                            {
                                case InterferenceType.GFSK:
                                    SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.Digital_FSK_Transmit_Pseudo_State_2L);
                                    SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.Gaussian, "NA"); //InValid argument just to satisfy the ScpiLib
                                    SGModDevice.DMOD_SetDModFilterAlpha(0.5);
                                    SGModDevice.DMOD_SetCustomData(DModDataType.PRBS_9, "NA", 0); //InValid argument just to satisfy the ScpiLib    
                                    SGModDevice.DMOD_SetSymbolRate(1.0); //Need this for supporting ARB
                                    SGModDevice.DMOD_SetFSKDeviation(160e3, SGFrequencyUnits.Hz);
                                    break;
                            }
                            // Same 6-second off/on ARB cycle as the C2I branch, run for every
                            // interference type.
                            SGModDevice.DMOD_EnableARB(false);
                            Thread.Sleep(1000);
                            SGModDevice.DMOD_EnableARB(true);
                            Thread.Sleep(5000);
                            break;
                    }
                    break;
                case BTARBOptionType.Waveform:
                    switch (signalingrxTestType)
                    {
                        case SignalingRxTestType.ModBlockingPerformance:
                            // Waveform mode needs the generator to also implement
                            // ISignalGenerator_arb. The cast result is kept in the static
                            // tempDMODDevice, and a generator without it raises WCNCustomException
                            // to the caller.
                            tempDMODDevice = SGModDevice as ISignalGenerator_arb;
                            if (tempDMODDevice == null)
                            {
                                throw new WCNCustomException("Failed to Initialize DMOD device for custom Option");
                            }
                            // Loads and then selects the same ARBFileName. Modulated blocking is
                            // the only Waveform case that also enables modulation and turns the
                            // ARB on.
                            tempDMODDevice.LoadWaveformToMemory(ARBFileName);
                            tempDMODDevice.SelectWaveformFromMemory(ARBFileName);
                            tempDMODDevice.EnableModulation(true);
                            tempDMODDevice.SetARBOn(true);
                            break;
                        // CW blocking under Waveform sends no command at all, not even the
                        // modulation-off that the Custom branch issues.
                        case SignalingRxTestType.CWBlockingPerformance:
                            break;
                        case SignalingRxTestType.C2IPerformance:
                            tempDMODDevice = SGModDevice as ISignalGenerator_arb;
                            if (tempDMODDevice == null)
                            {
                                throw new WCNCustomException("Failed to Initialize DMOD device for custom Option");
                            }
                            // C2I loads and selects the waveform but leaves modulation and ARB
                            // output state as they were.
                            tempDMODDevice.LoadWaveformToMemory(ARBFileName);
                            tempDMODDevice.SelectWaveformFromMemory(ARBFileName);
                            break;
                        case SignalingRxTestType.IntermodulationPerformance:
                            tempDMODDevice = SGModDevice as ISignalGenerator_arb;
                            if (tempDMODDevice == null)
                            {
                                throw new WCNCustomException("Failed to Initialize DMOD device for custom Option");
                            }
                            // Intermodulation, like C2I, only loads and selects the waveform,
                            // leaving output state unchanged.
                            tempDMODDevice.LoadWaveformToMemory(ARBFileName);
                            tempDMODDevice.SelectWaveformFromMemory(ARBFileName);
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Set SG Modulation
        /// </summary>
        /// <param name="nonsignalingrxTestType"></param>
        /// <param name="interferenceType"></param>
        /// <param name="btARBOptionType"></param>
        protected void SetSGModulationType(NonSignalingRxTestType nonsignalingrxTestType, InterferenceType interferenceType, BTARBOptionType btARBOptionType)
        {
            // Overload for NonSignalingRxTestType with the same branches, settings and delays as
            // the signaling overload. A change to a setting in one overload is not carried over to
            // the other.
            switch (btARBOptionType)
            {
                case BTARBOptionType.Custom:
                    // As in the signaling overload, the format is turned on before any per-test
                    // branch, including modulated blocking, which adds nothing more.
                    SGModDevice.DMOD_SetDModFormatType(SGDMODMCarrierType.TypeOn);
                    switch (nonsignalingrxTestType)
                    {
                        case NonSignalingRxTestType.ModBlockingPerformance:
                            break;
                        case NonSignalingRxTestType.CWBlockingPerformance:
                            // Turns modulation off for CW blocking, matching the signaling
                            // overload.
                            SGModDevice.SetModulationType(SGModulationType.ModeOff);
                            break;
                        case NonSignalingRxTestType.C2IPerformance:
                            switch (interferenceType)
                            {
                                case InterferenceType.GFSK:
                                    SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.Digital_FSK_Transmit_Pseudo_State_2L);
                                    SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.Gaussian, "NA");
                                    SGModDevice.DMOD_SetDModFilterAlpha(0.5);
                                    SGModDevice.DMOD_SetCustomData(DModDataType.PRBS_9, "NA", 0);
                                    SGModDevice.DMOD_SetSymbolRate(1.0);
                                    SGModDevice.DMOD_SetFSKDeviation(160e3, SGFrequencyUnits.Hz);
                                    break;
                                case InterferenceType.Pi4DQPSK_2DH5:
                                    SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.PI4DQPSK);
                                    SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.RaisedCosine, "NA");
                                    SGModDevice.DMOD_SetDModFilterAlpha(0.4);
                                    SGModDevice.DMOD_SetCustomData(DModDataType.PRBS_9, "NA", 0);
                                    SGModDevice.DMOD_SetSymbolRate(1.0); //Need this for supporting ARB                            
                                    break;
                                case InterferenceType.DPSK_8_3DH5:
                                    SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.PSK8_3PI);
                                    SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.RaisedCosine, "NA");
                                    SGModDevice.DMOD_SetDModFilterAlpha(0.4);
                                    SGModDevice.DMOD_SetCustomData(DModDataType.PRBS_9, "NA", 0);
                                    SGModDevice.DMOD_SetSymbolRate(1.0);
                                    break;
                            }
                            // Same ARB restart with 1000 ms and 5000 ms blocking sleeps after the
                            // C2I settings.
                            SGModDevice.DMOD_EnableARB(false);
                            Thread.Sleep(1000);
                            SGModDevice.DMOD_EnableARB(true);
                            Thread.Sleep(5000);

                            break;
                        case NonSignalingRxTestType.IntermodulationPerformance:
                            // Only GFSK is set for intermodulation. Other interference types keep
                            // earlier settings but still go through the ARB cycle below.
                            switch (interferenceType)
                            {
                                case InterferenceType.GFSK:
                                    SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.Digital_FSK_Transmit_Pseudo_State_2L);
                                    SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.Gaussian, "NA");
                                    SGModDevice.DMOD_SetDModFilterAlpha(0.5);
                                    SGModDevice.DMOD_SetCustomData(DModDataType.PRBS_9, "NA", 0);
                                    SGModDevice.DMOD_SetSymbolRate(1.0);
                                    SGModDevice.DMOD_SetFSKDeviation(160e3, SGFrequencyUnits.Hz);
                                    break;
                            }
                            SGModDevice.DMOD_EnableARB(false);
                            Thread.Sleep(1000);
                            SGModDevice.DMOD_EnableARB(true);
                            Thread.Sleep(5000);
                            break;
                    }
                    break;
                case BTARBOptionType.Waveform:
                    switch (nonsignalingrxTestType)
                    {
                        case NonSignalingRxTestType.ModBlockingPerformance:
                            // Same ARB cast and WCNCustomException as the signaling overload.
                            // Modulated blocking loads, selects, enables modulation and turns the
                            // ARB on.
                            tempDMODDevice = SGModDevice as ISignalGenerator_arb;
                            if (tempDMODDevice == null)
                            {
                                throw new WCNCustomException("Failed to Initialize DMOD device for custom Option");
                            }
                            tempDMODDevice.LoadWaveformToMemory(ARBFileName);
                            tempDMODDevice.SelectWaveformFromMemory(ARBFileName);
                            tempDMODDevice.EnableModulation(true);
                            tempDMODDevice.SetARBOn(true);
                            break;
                        // CW blocking with a waveform sends nothing to the generator.
                        case NonSignalingRxTestType.CWBlockingPerformance:
                            break;
                        case NonSignalingRxTestType.C2IPerformance:
                            tempDMODDevice = SGModDevice as ISignalGenerator_arb;
                            if (tempDMODDevice == null)
                            {
                                throw new WCNCustomException("Failed to Initialize DMOD device for custom Option");
                            }
                            tempDMODDevice.LoadWaveformToMemory(ARBFileName);
                            tempDMODDevice.SelectWaveformFromMemory(ARBFileName);
                            break;
                        case NonSignalingRxTestType.IntermodulationPerformance:
                            tempDMODDevice = SGModDevice as ISignalGenerator_arb;
                            if (tempDMODDevice == null)
                            {
                                throw new WCNCustomException("Failed to Initialize DMOD device for custom Option");
                            }
                            // C2I and intermodulation both stop after loading and selecting
                            // ARBFileName, without changing modulation or ARB output.
                            tempDMODDevice.LoadWaveformToMemory(ARBFileName);
                            tempDMODDevice.SelectWaveformFromMemory(ARBFileName);
                            break;
                    }
                    break;
            }
        }



        #endregion
    }
}
