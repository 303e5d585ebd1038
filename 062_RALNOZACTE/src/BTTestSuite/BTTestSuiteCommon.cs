#region Using Directives

using System;
using System.IO;
using System.Threading;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using RALNOZA.TestResource;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TILib.SignalGenerator;
using SELSATRO.CYNENIA.BT;
using SELSATRO.CYNENIA.FMHCI;
using RALNOZA.QTMDotNetKernelInterface;

#endregion Using Directives

namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// Contains the test steps that are commonly used by Bluetooth test cases.
    /// First it shows the QTM steps part of this library, make sure these Qtm Steps are connected
    /// in the QTM schematic, then ordinary methods are shown
    /// </summary>
    public class BTTestSuiteCommon : RFSwitchBox_BTDVT
    {
        #region Protected Members

        // ARB file name for BT TEST SUITE
        public string ARBFileName;

        // Signal Generator
        protected static ISignalGenerator_arb tempDMODDevice;
        protected static ISignalGenerator_DMOD SGModDevice;
        protected static ISignalGenerator SGDevice;

        // DUT interface
        protected static IBTDUT dutInterface;

        // Instrument Configuration parameters
        protected static IWCNTesterInterface_BT_NS BTTestBox_NonSignaling;
        protected static IWCNTesterInterface_BLE BTTestBox_LE;
        protected static IWCNTesterInterface_BLEHS BTTestBox_LEHS;
        protected static IWCNTesterInterface_BT_QHS BTTestBox_QHS;
        protected static IWCNTesterInterface_BT_Signaling BTTestBox_Signaling;
        protected static ISpectrumAnalyzer_BT SADevice;

        // Config and calibration file names
        static string instrumentConfigFile;
        static string stationCalibrationFile;
        static string btConfigFile;

        // DUT index settings
        protected static bool DUTIndexPresent = false;
        protected static int DUTIndexValue = 1;

        public int globalBERLoopSign = 1;
        public double sigGenTurnOffAmplitudeLevel = -90.0;

        public LePhyTypeEnum phyType = LePhyTypeEnum.LE_1M_PHY;
        #region old

        public bool berLoopEarlyExit = false;
        public bool berLoopEarlyExitWithStartPowerLower = false;
        public RxTestType rxTestType;
        public SignalingRxTestType signalingrxTestType;
        public NonSignalingRxTestType nonsignalingrxTestType;
        public InterferenceType interferenceType;
        public BTARBOptionType btARBOptionType;
        protected string debugWindowName = "Debug";
        protected string logWindowName = "Logs";
        protected string errorWindowName = "Error";
        #endregion

        /// <summary>
        /// CheckForQSPRAbortOrStop Delegate reference
        /// </summary>
        public CheckForStopDelegate CheckForAbortDelegate { get; set; }
        /// <summary>
        /// Checks if QSPR has sent any Abort or Stop
        /// </summary>
        /// <returns>Returns true if Abort or Stop is been sent by QSPR, if not false</returns>
        protected bool CheckForQSPRAbortOrStop()
        {
            return QTMInfo.CheckForAnyStopAbortMsg;
        }

        /// <summary>
        /// Sets and prints the exception details
        /// </summary>
        /// <param name="errorMessageParameter">Error message, which should be sent back to QSPR</param>
        /// <param name="ex">Exception object</param>
        /// <param name="callerName">Caller function name, where the exception is been thrown</param>
        protected void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {
            // Assemble the error message and log to Error window
            string errorMessage = callerName + " [" + QTMInfo.CurrentTestName + "] threw an exception.\r\n";
            errorMessage += "Source: " + ex.Source + "\r\n";
            errorMessage += "Message: " + ex.Message + "\r\n";

            // Set and print error.
            SetAndPrintError(out errorMessageParameter, errorMessage);
        }

        /// <summary>
        /// Sets and prints the error, which can be sent back to QSPR
        /// </summary>
        /// <param name="errorMessageParameter">Error message, which should be sent back to QSPR</param>
        /// <param name="errorMessage">Error message, which has to be printed in Error window</param>
        protected void SetAndPrintError(out string errorMessageParameter, string errorMessage)
        {
            // Log the message
            DebugMessage.Write(errorWindowName, errorMessage);

            // QTM has problems with very long error messages. Truncate it at 255 characters
            if (errorMessage.Length > 255)
            {
                // Errors over 255 characters are cut to their first 240, and the 11-character
                // suffix "(Truncated)" brings the total to 251, which stays under the 255 limit.
                // For example, a 300-character message becomes 240 + 11 = 251 characters. A
                // message of exactly 255 characters passes through unchanged. The full untruncated
                // text has already been written to the Error window above, so nothing is lost from
                // the log.
                errorMessage = errorMessage.Remove(240);
                errorMessage += "(Truncated)";
            }
            errorMessageParameter = errorMessage;
        }

        /// <summary>
        /// Gets the Bluetooth packet length in bytes
        /// </summary>
        /// <param name="packetType">Bluetooth packet type</param>
        /// <returns>Packet length</returns>
        protected static ushort GetPacketLength(BlueTooth_PacketType packetType)
        {
            ushort length = 0;
            // Check Spec for more details
            switch (packetType)
            {
                case BlueTooth_PacketType.BT_DH1:
                    length = 27;
                    break;
                case BlueTooth_PacketType.BT_DH3:
                    length = 183;
                    break;
                case BlueTooth_PacketType.BT_DH5:
                    length = 339;
                    break;
                case BlueTooth_PacketType.BT_2_DH1:
                    length = 54;
                    break;
                case BlueTooth_PacketType.BT_2_DH3:
                    length = 367;
                    break;
                case BlueTooth_PacketType.BT_2_DH5:
                    length = 679;
                    break;
                case BlueTooth_PacketType.BT_3_DH1:
                    length = 83;
                    break;
                case BlueTooth_PacketType.BT_3_DH3:
                    length = 552;
                    break;
                case BlueTooth_PacketType.BT_3_DH5:
                    length = 1021;
                    break;
                default:
                    throw new Exception("Packet Type not supported");
            }
            return length;
        }
        /// <summary>
        /// Gets path loss.
        /// </summary>
        /// <param name="pathname">Pathname</param>
        /// <param name="channel">Channel</param>
        /// <returns>Gets the path loss value for given Pathname and Channel</returns>
        protected static double GetPathLoss(string pathname, int channel)
        {
            // Channel numbers are turned into a frequency in MHz as 2402 + channel before the
            // calibration lookup. For example, channel 0 looks up 2402 MHz and channel 39 looks up
            // 2441 MHz. Callers that already hold a frequency must use GetPathLossWithFrequency
            // instead, or the 2402 offset is added twice.
            return QTAStationCalMgr.GetPathLoss(pathname, 2402 + channel);
        }

        protected static double GetPathLossWithFrequency(string pathname, int frequency)
        {
            return QTAStationCalMgr.GetPathLoss(pathname, frequency);
        }

        /// <summary>
        /// Initializes the WLAN modulated signal generator, which must be previously configured in QTM Instrument Manager
        /// </summary>
        /// <param name="errorMessage">Error message. error message from test</param>
        /// <param name="ResourceID">Resource ID for instrument config file</param>
        /// <param name="TesterDetails">Tester details. Tester details mostly IDN query</param>
        [QTMTest(Description="Initializes modulated signal generator based on the resource ID")]
        [QTMParameter(ArgumentName="errorMessage",Description="error message from test",DisplayHint=DisplayHints.NORMAL,DefaultValue="",IOType=ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "ResourceID", Description = "Resource ID for instrument config file", DisplayHint=DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "TesterDetails", Description = "Tester details mostly IDN query", DefaultValue="",IOType=ParameterIOType.Output,DisplayHint=DisplayHints.NORMAL)]
        public bool InitializeModSignalGenerator([Out] out string errorMessage,string ResourceID, out string TesterDetails)
        {
            // Initialize for error message.
            errorMessage = "";
            TesterDetails = "";
            try
            {
                SGModDevice = ResourceManager.GetAnInstrument(ResourceID, this) as ISignalGenerator_DMOD;
                // Reset is called on the result of the cast before the null check below. If the
                // instrument is not an ISignalGenerator_DMOD, this line throws and the method
                // returns false through the catch block rather than through the else branch.
                SGModDevice.Reset();
                if (SGModDevice != null) // if cast successful
                {
                    // The stop check is registered only after a usable instrument is found. From
                    // then on, ResourceManager can poll the sequencer for abort or stop requests.
                    ResourceManager.CheckForStop = new CheckForStopDelegate(CheckForQSPRAbortOrStop);
                    return true;
                }
                else
                    return false;

            }
            catch (Exception ex)
            {
                // Set and Print error
                SetAndPrintExceptionError(out errorMessage, ex, "InitializeModSignalGenerator()");
                return false;
            }
        }

        /// <summary>
        /// Enables the modulated signal generator with the specified parameters
        /// </summary>
        /// <param name="errorMessage">Error message. error message from test</param>
        /// <param name="ResetTestBox">Resets the test box, if set to true.</param>
        /// <param name="Frequency">Frequency in MHz.\n Frequency in MHz</param>
        /// <param name="PowerLevel">Output power to DUT in dBm.</param>
        /// <param name="WaveformName">Waveform name</param>
        /// <param name="SampleClockRate">Sets the sample rate SGDMOD Sample Rate</param>
        [QTMParameter(ArgumentName="errorMessage",Description="error message from test",DisplayHint=DisplayHints.NORMAL,DefaultValue="",IOType=ParameterIOType.Output)]
        [QTMTest(Description="Enables modulated signal generator with specified parameters")]
        [QTMParameter(ArgumentName = "PowerLevel", Description = "RX power from VSG", DisplayHint=DisplayHints.NORMAL, DefaultValue = "-70", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Frequency", Description = "Frequency in MHz", DisplayHint=DisplayHints.NORMAL, DefaultValue = "1000", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "WaveformName", Description = "Waveform name", DisplayHint=DisplayHints.NORMAL, DefaultValue = "RAMP_TEST_WFM",UnitOfMeasure="")]
        [QTMParameter(ArgumentName = "SampleClockRate", Description = "Sample rate in MHz", DisplayHint=DisplayHints.NORMAL, DefaultValue = "125", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName="ResetTestBox",Description="Resets the signal generator before starting the waveform",DisplayHint=DisplayHints.CHECK,DefaultValue="YES")]
        public bool EnableModulatedSignalGenerator([Out] out string errorMessage,bool ResetTestBox, double Frequency, double PowerLevel, string WaveformName, double SampleClockRate)
        {
            errorMessage = "";

            try
            {
                // The same device object is viewed through its ARB interface. Devices that do not
                // implement ISignalGenerator_arb fail here with a custom exception before any
                // setting is changed. The cast result is kept in a static field shared by every
                // instance.
                tempDMODDevice = SGModDevice as ISignalGenerator_arb;
                if (tempDMODDevice == null) throw new WCNCustomException("Failed to Initialize DMOD device for custom Option");

                if(ResetTestBox)
                {
                    // The ordering matters: both interfaces are reset before frequency, amplitude
                    // and waveform are set, so the settings applied below are not wiped
                    // afterwards.
                    SGModDevice.Reset();
                    tempDMODDevice.Reset();
                }
                SGModDevice.SetFrequency(Frequency, SGFrequencyUnits.MHz);
                // The path loss of the modulated generator's cal path is added to the requested
                // level so the DUT sees PowerLevel at its port. For example, -70 dBm with 6 dB of
                // loss sets the generator to -64 dBm. The lookup uses whatever ModSGCalPathName
                // holds at call time, so SetModARBSignalGeneratorPathname must run before this
                // step if a different path is needed.
                SGModDevice.SetAmplitude( PowerLevel+QTAStationCalMgr.GetPathLoss(ModSGCalPathName, Frequency));
               
                // The waveform must be loaded into memory before it can be selected. The sample
                // rate is set after selection, and RF output is switched on last.
                tempDMODDevice.LoadWaveformToMemory(WaveformName);
                tempDMODDevice.SelectWaveformFromMemory(WaveformName);
                tempDMODDevice.SetSampleRate(SampleClockRate, SGFrequencyUnits.MHz);

                tempDMODDevice.EnableModulation(true);
                tempDMODDevice.SetARBOn(true);

                SGModDevice.EnableRFOutput(true);

                return true;
            }
            catch (Exception ex)
            {
                // Set and Print error
                SetAndPrintExceptionError(out errorMessage, ex, "EnableModulatedSignalGenerator()");
                return false;
            }
        }

        ///<summary>
        ///Disables the output on modulated signal generator
        ///</summary>
        /// <param name="errorMessage">Error message. error message from test</param>
        [QTMParameter(ArgumentName="errorMessage",Description="error message from test",DisplayHint=DisplayHints.NORMAL,DefaultValue="",IOType=ParameterIOType.Output)]
        [QTMTest(Description="Disables the output on modulated signal generator")]
        public bool DisableModulatedSignalGenerator([Out] out string errorMessage)
        {
            errorMessage = "";

            try
            {
                tempDMODDevice = SGModDevice as ISignalGenerator_arb;
                if (tempDMODDevice == null) throw new WCNCustomException("Failed to Initialize DMOD device for custom Option");
                // Modulation and the ARB are turned off before the RF output. This mirrors, in
                // reverse, the enable order used above.
                tempDMODDevice.EnableModulation(false);
                tempDMODDevice.SetARBOn(false);
                SGModDevice.EnableRFOutput(false);
                return true;
            }
            catch (Exception ex)
            {
                // Set and Print error
                SetAndPrintExceptionError(out errorMessage, ex, "DisableModulatedSignalGenerator()");
                return false;
            }
        }

        /// <summary>
        /// Initializes the WLAN signal generator, which must be previously configured in QTM Instrument Manager
        /// </summary>
        /// <param name="errorMessage">Error message. error message from test</param>
        /// <param name="ResourceID">Resource ID for instrument config file</param>
        /// <param name="ResetTestBox">Resets the signal generator, if flag is set to true.</param>
        /// <param name="TesterDetails">Tester details. Tester details mostly IDN query</param>
        [QTMParameter(ArgumentName="errorMessage",Description="error message from test",DisplayHint=DisplayHints.NORMAL,DefaultValue="",IOType=ParameterIOType.Output)]
        [QTMTest(Description="Initializes signal generator based on the resource ID")]
        [QTMParameter(ArgumentName = "ResourceID", Description = "Resource ID for instrument config file", DisplayHint=DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName="ResetTestBox",Description="Resets the signal generator before starting the waveform",DisplayHint=DisplayHints.CHECK,DefaultValue="YES")]
        [QTMParameter(ArgumentName = "TesterDetails", Description = "Tester details mostly IDN query", DefaultValue="",IOType=ParameterIOType.Output,DisplayHint=DisplayHints.NORMAL)]
        public bool InitializeSignalGenerator([Out] out string errorMessage, string ResourceID, bool ResetTestBox, out string TesterDetails)
        {
            // Initialize for error message.
            errorMessage = "";
            TesterDetails = "";
            try
            {
                // Devices are held in static fields, so every instance of this class and its
                // subclasses shares the last generator initialised.
                SGDevice = ResourceManager.GetAnInstrument(ResourceID,this) as ISignalGenerator;

                if (SGDevice != null) // if cast successful
                {
                    ResourceManager.CheckForStop = new CheckForStopDelegate(CheckForQSPRAbortOrStop);
                    // The reset happens only after the cast has succeeded, so a wrong instrument
                    // type returns false without any command being sent.
                    if (ResetTestBox == true) SGDevice.Reset();
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Set and Print error
                SetAndPrintExceptionError(out errorMessage, ex, "InitializeSignalGenerator()");
                return false;
            }
        }

        /// <summary>
        /// Sets the instrument config file and changes the file location based on DUT index value in GV
        /// </summary>
        /// <param name="errorMessage">Error message. error message from test</param>
        /// <param name="InstrumentConfigFilename">Instrument config file name and location</param>
        [QTMParameter(ArgumentName = "InstrumentConfigFilename", Description = "Instrument config file name and location", DisplayHint=DisplayHints.FILE)]
        [QTMTest(Description="Sets the instrument config file")]
        [QTMParameter(ArgumentName="errorMessage",Description="error message from test",DisplayHint=DisplayHints.NORMAL,DefaultValue="",IOType=ParameterIOType.Output)]
        public bool SetInstrumentConfigFile([Out] out string errorMessage, string InstrumentConfigFilename)
        {
            try
            {
                errorMessage = "";
                // change configfile name to config file location based on DUT index
                string dutIndexGVName = "DUT_INDEX";
                string fullPath = InstrumentConfigFilename;
                
                if (DUTIndexPresent == false)
                {
                    // The DUT_INDEX redirect is applied only while DUTIndexPresent is false. The
                    // shown code never sets that flag, so the redirect is always attempted here.
                    // SetStationCalibrationFile applies it unconditionally.
                    fullPath = CheckDUTIndex(dutIndexGVName, fullPath);
                }
                 
                // The static file name is stored before the existence check, so a missing file
                // still leaves InstrumentConfigFile pointing at the rejected path. ResourceManager
                // only receives the name once the file is found.
                InstrumentConfigFile = fullPath;
                if (!File.Exists(InstrumentConfigFile))
                {
                    throw new BTException("Instrument Config File not found  @ location: " + InstrumentConfigFile);
                }

                ResourceManager.ConfigFileName = InstrumentConfigFile;
                return true;
            }
            catch (Exception ex)
            {
                // Set and Print error
                SetAndPrintExceptionError(out errorMessage, ex, "SetInstrumentConfigFile()");
                return false;
            }
        }

        ///<summary>
        ///Check the global variable value and accordingly change the file path
        ///</summary>
        private static string CheckDUTIndex(string gvName, string filenameToChange)
        {
            string dutIndex = "";
            bool retVal = GlobalVariable.GetGlobalVariable(gvName, out dutIndex);
            // Add inner folder to the DUT index folder need to be specified
            if (retVal && dutIndex.Length != 0)
            {
                // A bare file name gives an empty directory, and the result then starts with a
                // backslash, which makes it rooted at the current drive.
                string dir = Path.GetDirectoryName(filenameToChange);
                StringBuilder sb = new StringBuilder(dir);
                string filename = Path.GetFileName(filenameToChange);
                sb.Append(@"\DUT_" + dutIndex.ToString() + @"\" + filename);
                filenameToChange = sb.ToString();
            }

            return filenameToChange;
        }

        /// <summary>
        /// Sets the station calibration file
        /// </summary>
        /// <param name="errorMessage">Error message. error message from test</param>
        /// <param name="CalibrationFilename">Calibration file name and location</param>
        [QTMParameter(ArgumentName="errorMessage",Description="error message from test",DisplayHint=DisplayHints.NORMAL,DefaultValue="",IOType=ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "CalibrationFilename", Description = "Calibration file name and location", DisplayHint=DisplayHints.FILE)]
        [QTMTest(Description="Sets the station calibration file name")]
        public bool SetStationCalibrationFile([Out] out string errorMessage, string CalibrationFilename)
        {
            errorMessage = "";

            try
            {
                // change calibFilename to calib file location based on DUT index
                string dutIndexGVName = "DUT_INDEX";
                string fullPath = CalibrationFilename;

                fullPath = CheckDUTIndex(dutIndexGVName, fullPath);
                
                // As with the instrument config, the static file name is updated even when the
                // file does not exist. The calibration manager is only given the name after the
                // file is found.
                StationCalibrationFile = fullPath;
                if (!File.Exists(StationCalibrationFile))
                {
                    throw new BTException("Station Calibration File not found  @ location: " + StationCalibrationFile);
                }
                QTAStationCalMgr.StationCalDataFileName = StationCalibrationFile;

                return true;
            }
            catch (Exception ex)
            {
                // Set and Print error
                SetAndPrintExceptionError(out errorMessage, ex, "SetStationCalibrationFile()");
                return false;
            }
        }


        /// <summary>
        /// Gets or sets the Instrument Config file
        /// </summary>
        public static string InstrumentConfigFile
        {
            get { return BTTestSuiteCommon.instrumentConfigFile; }
            set { BTTestSuiteCommon.instrumentConfigFile = value; }
        }

        /// <summary>
        /// Gets or sets the station calibration file
        /// </summary>
        public static string StationCalibrationFile
        {
            get { return BTTestSuiteCommon.stationCalibrationFile; }
            set { BTTestSuiteCommon.stationCalibrationFile = value; }
        }
        static string btStationCalPathName = "BTPath";
        /// <summary>
        /// Gets or sets the Bluetooth station cal pathname
        /// </summary>
        public static string BTStationCalPathName
        {
            get { return BTTestSuiteCommon.btStationCalPathName; }
            set { BTTestSuiteCommon.btStationCalPathName = value; }
        }
        static string modSGCalPathName = "ARBSGPath";

        /// <summary>
        /// Gets or sets the Modulated SG station cal pathname
        /// </summary>
        public static string ModSGCalPathName
        {
            get { return BTTestSuiteCommon.modSGCalPathName; }
            set { BTTestSuiteCommon.modSGCalPathName = value; }
        }
        static string cwSGCalPathName = "CWSGPath";

        /// <summary>
        /// Gets or sets the CW SG station cal pathname
        /// </summary>
        public static string CWSGCalPathName
        {
            get { return BTTestSuiteCommon.cwSGCalPathName; }
            set { BTTestSuiteCommon.cwSGCalPathName = value; }
        }

        /// <summary>
        /// Gets or sets the Bluetooth config file
        /// </summary>
        public static string BTConfigFile
        {
            get { return BTTestSuiteCommon.btConfigFile; }
            set { BTTestSuiteCommon.btConfigFile = value; }
        }

        /// <summary>
        /// Sets the bluetooth station calibration pathname, which should be used from calibration file
        /// </summary>
        /// <param name="errorMessage">Error message. error message from test</param>
        /// <param name="BTPathname">Bluetooth path name for stational calibration file</param>
        [QTMParameter(ArgumentName="errorMessage",Description="error message from test",DisplayHint=DisplayHints.NORMAL,DefaultValue="",IOType=ParameterIOType.Output)]
        [QTMTest(Description = "Sets the Bluetooth station calibration pathname to be used from calibration file")]
        [QTMParameter(ArgumentName = "BTPathname", Description = "Bluetooth path name for stational calibration file", DisplayHint=DisplayHints.NORMAL, DefaultValue = "BTPath",IOType=ParameterIOType.Input)]
        public bool SetBluetoothPathname([Out] out string errorMessage,string BTPathname)
        {
            errorMessage = "";

            try
            {
                // This only stores the name. It is not checked against the calibration file until
                // a path loss lookup uses it.
                BTStationCalPathName = BTPathname;

                return true;
            }
            catch (Exception ex)
            {
                // Set and Print error
                SetAndPrintExceptionError(out errorMessage, ex, "SetBluetoothPathname()");
                return false;
            }
        }

        /// <summary>
        /// Sets the CW signal generator station calibration pathname, which should be used from calibration file
        /// </summary>
        /// <param name="errorMessage">Error message. error message from test</param>
        /// <param name="CWPathname">CW signal generator path name for stational calibration file</param>
        [QTMParameter(ArgumentName="errorMessage",Description="error message from test",DisplayHint=DisplayHints.NORMAL,DefaultValue="",IOType=ParameterIOType.Output)]
        [QTMTest(Description = "Sets the CW Signal generator station calibration pathname to be used from calibration file")]
        [QTMParameter(ArgumentName = "CWPathname", Description = "CW signal generator path name for stational calibration file", DisplayHint=DisplayHints.NORMAL, DefaultValue = "CWSGPath", IOType = ParameterIOType.Input)]
        public bool SetCWSignalGeneratorPathname([Out] out string errorMessage,string CWPathname)
        {
            errorMessage = "";

            try
            {
                CWSGCalPathName = CWPathname;

                return true;
            }
            catch (Exception ex)
            {
                // Set and Print error
                SetAndPrintExceptionError(out errorMessage, ex, "SetCWSignalGeneratorPathname()");
                return false;
            }
        }
        /// <summary>
        /// Sets the modulated signal generator station calibration pathname, which should be used from calibration file
        /// </summary>
        /// <param name="errorMessage">Error message. error message from test</param>
        /// <param name="ARBSGPathname">Modulated ARB signal generator path name for stational calibration file</param>
        [QTMParameter(ArgumentName="errorMessage",Description="error message from test",DisplayHint=DisplayHints.NORMAL,DefaultValue="",IOType=ParameterIOType.Output)]
        [QTMTest(Description="Sets the Modulated Signal generator station calibration pathname to be used from calibration file")]
        [QTMParameter(ArgumentName = "ARBSGPathname", Description = "Modulated ARB signal generator path name for stational calibration file", DisplayHint=DisplayHints.NORMAL, DefaultValue = "ARBSGPath",IOType=ParameterIOType.Input)]
        public bool SetModARBSignalGeneratorPathname([Out] out string errorMessage,string ARBSGPathname)
        {
            errorMessage = "";

            try
            {
                ModSGCalPathName = ARBSGPathname;

                return true;
            }
            catch (Exception ex)
            {
                // Set and Print error
                SetAndPrintExceptionError(out errorMessage, ex, "SetModARBSignalGeneratorPathname()");
                return false;
            }
        }
       
        #region Functions to handle signal generator modulation settings
        /// <summary>
        /// Signlaing/IO Sig Only Function, allows setting the required waveform / ARB at the signal gen. based on sp test
        /// </summary>
        /// <param name="signalingrxTestType">Enum of the SignalingIO Sig. test type calling the function</param>
        /// <param name="interferenceType">Enum of the C2I Interference type being used</param>
        /// <param name="btARBOptionType">Enum for the type of ARB, custom or waveform</param>
        /// <param name="phyType">Bluetooth LE PHY Type</param>
        protected void SetSGModulationType(BTTestSuiteCommon.SignalingRxTestType signalingrxTestType, BTTestSuiteCommon.InterferenceType interferenceType, BTTestSuiteCommon.BTARBOptionType btARBOptionType,LePhyTypeEnum phyType =LePhyTypeEnum.LE_1M_PHY)
        {
            if (btARBOptionType == BTARBOptionType.Custom)
            {
                SGModDevice.DMOD_SetDModFormatType(SGDMODMCarrierType.CUSTOM);
                double _symbolRate = 0;
                // Only LE 1M uses a symbol rate of 1. Every other PHY value gets 2, so any new PHY
                // type added later falls into the 2 branch.
                if(phyType == LePhyTypeEnum.LE_1M_PHY) _symbolRate = 1;
                else _symbolRate = 2;
                switch (signalingrxTestType)
                {
                    case SignalingRxTestType.ModBlockingPerformance:
                        // No Setting Required Here
                        break;
                    case SignalingRxTestType.CWBlockingPerformance:
                        // CW custom wav is loaded
                        SGModDevice.SetModulationType(SGModulationType.NONE);
                        break;
                    case SignalingRxTestType.C2IPerformance:
                        // An interference type with no case here skips the modulation setup. The
                        // ARB is still restarted with whatever format was loaded before.
                        switch (interferenceType)
                        {
                            case InterferenceType.GFSK:
                                SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.FSK);
                                SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.GAUSsian, "NA");
                                SGModDevice.DMOD_SetDModFilterAlpha(0.5);
                                SGModDevice.DMOD_SetCustomData(DModDataType.PN9, "NA", 0);
                                SGModDevice.DMOD_SetSymbolRate(_symbolRate);
                                // GFSK interferers set a 160 kHz frequency deviation. The DQPSK
                                // and 8DPSK branches below leave deviation untouched because those
                                // formats do not use it.
                                SGModDevice.DMOD_SetFSKDeviation(160000, SGFrequencyUnits.Hz);
                                break;
                            case InterferenceType.Pi4DQPSK_2DH5:
                                // PI4DQPSK
                                SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.P4DQPSK);
                                SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.RECTangle, "NA");
                                SGModDevice.DMOD_SetDModFilterAlpha(0.4);
                                SGModDevice.DMOD_SetCustomData(DModDataType.PN9, "NA", 0);
                                SGModDevice.DMOD_SetSymbolRate(_symbolRate);
                                break;
                            case InterferenceType.DPSK_8_3DH5:
                                // 8D8PSK
                                SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.D8PSK);
                                SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.RECTangle, "NA");
                                SGModDevice.DMOD_SetDModFilterAlpha(0.4);
                                SGModDevice.DMOD_SetCustomData(DModDataType.PN9, "NA", 0);
                                SGModDevice.DMOD_SetSymbolRate(_symbolRate);
                                break;
                            default:
                                break;

                        }
                        SGModDevice.DMOD_EnableARB(false);
                        // Toggling the ARB off and back on makes the generator apply the new
                        // modulation settings. The 1 s and 5 s sleeps give the instrument time to
                        // settle, and together they add about 6 s to every C2I or intermodulation
                        // setup in Custom mode.
                        Thread.Sleep(1000);
                        SGModDevice.DMOD_EnableARB(true);
                        Thread.Sleep(5000);
                        break;
                    case SignalingRxTestType.IntermodulationPerformance:
                        switch (interferenceType)
                        { 
                            case InterferenceType.GFSK:
                                SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.FSK);
                                SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.GAUSsian, "NA");
                                SGModDevice.DMOD_SetDModFilterAlpha(0.5);
                                SGModDevice.DMOD_SetCustomData(DModDataType.PN9, "NA", 0);
                                SGModDevice.DMOD_SetSymbolRate(_symbolRate);
                                SGModDevice.DMOD_SetFSKDeviation(160000, SGFrequencyUnits.Hz);
                                break;
                            default:
                                break;
                        }
                        SGModDevice.DMOD_EnableARB(false);
                        Thread.Sleep(1000);
                        SGModDevice.DMOD_EnableARB(true);
                        Thread.Sleep(5000);
                        break;
                    default:
                        break;
                }
            }
            else if (btARBOptionType == BTARBOptionType.Waveform)
            {
                switch (signalingrxTestType)
                {
                    // Waveform mode loads the ARBFileName field. That field must be set before
                    // this call, or the load receives null.
                    case SignalingRxTestType.ModBlockingPerformance:
                        // this we will only load wav file
                        tempDMODDevice = SGModDevice as ISignalGenerator_arb;
                        if (tempDMODDevice == null) throw new WCNCustomException("Failed to Initialize DMOD device for custom Option");
                        tempDMODDevice.LoadWaveformToMemory(ARBFileName);
                        tempDMODDevice.SelectWaveformFromMemory(ARBFileName);
                        tempDMODDevice.EnableModulation(true);
                        tempDMODDevice.SetARBOn(true);
                        break;
                    case SignalingRxTestType.CWBlockingPerformance:
                        // default always there ie. custom
                        break;
                    case SignalingRxTestType.C2IPerformance:
                        // this we will only load wav file
                        tempDMODDevice = SGModDevice as ISignalGenerator_arb;
                        if (tempDMODDevice == null) throw new WCNCustomException("Failed to Initialize DMOD device for custom Option");
                        tempDMODDevice.LoadWaveformToMemory(ARBFileName);
                        tempDMODDevice.SelectWaveformFromMemory(ARBFileName);
                        tempDMODDevice.EnableModulation(true);
                        tempDMODDevice.SetARBOn(true);
                        break;
                    case SignalingRxTestType.IntermodulationPerformance:
                        // this we will only load wav file
                        tempDMODDevice = SGModDevice as ISignalGenerator_arb;
                        if (tempDMODDevice == null) throw new WCNCustomException("Failed to Initialize DMOD device for custom Option");
                        tempDMODDevice.LoadWaveformToMemory(ARBFileName);
                        tempDMODDevice.SelectWaveformFromMemory(ARBFileName);
                        tempDMODDevice.EnableModulation(true);
                        tempDMODDevice.SetARBOn(true);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Non-Signaling Function, allows setting the required waveform / ARB at the signal gen. based on spur test
        /// </summary>
        /// <param name="nonsignalingrxTestType">Enum of the Non-Signaling test type calling the function</param>
        /// <param name="interferenceType">Enum of the C2I Interference type being used</param>
        /// <param name="btARBOptionType">Enum for the type of ARB, custom or waveform</param>
        /// <param name="phyType">Bluetooth LE PHY Type</param>
        protected void SetSGModulationType(BTTestSuiteCommon.NonSignalingRxTestType nonsignalingrxTestType, BTTestSuiteCommon.InterferenceType interferenceType, BTTestSuiteCommon.BTARBOptionType btARBOptionType,LePhyTypeEnum phyType =LePhyTypeEnum.LE_1M_PHY)
        {
            if (btARBOptionType == BTARBOptionType.Custom)
            {
                SGModDevice.DMOD_SetDModFormatType(SGDMODMCarrierType.CUSTOM);
                double _symbolRate = 0;
                if(phyType == LePhyTypeEnum.LE_1M_PHY) _symbolRate = 1;
                else _symbolRate = 2;
                switch (nonsignalingrxTestType)
                {
                    case NonSignalingRxTestType.ModBlockingPerformance:
                        // No Setting Required Here
                        break;
                    case NonSignalingRxTestType.CWBlockingPerformance:
                        // CW custom wav is loaded
                        SGModDevice.SetModulationType(SGModulationType.NONE);
                        break;
                    case NonSignalingRxTestType.C2IPerformance:
                        switch (interferenceType)
                        {
                            case InterferenceType.GFSK:
                                SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.FSK);
                                SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.GAUSsian, "NA");
                                SGModDevice.DMOD_SetDModFilterAlpha(0.5);
                                SGModDevice.DMOD_SetCustomData(DModDataType.PN9, "NA", 0);
                                SGModDevice.DMOD_SetSymbolRate(_symbolRate);
                                SGModDevice.DMOD_SetFSKDeviation(160000, SGFrequencyUnits.Hz);
                                break;
                            case InterferenceType.Pi4DQPSK_2DH5:
                                // PI4DQPSK
                                SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.P4DQPSK);
                                SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.RECTangle, "NA");
                                SGModDevice.DMOD_SetDModFilterAlpha(0.4);
                                SGModDevice.DMOD_SetCustomData(DModDataType.PN9, "NA", 0);
                                SGModDevice.DMOD_SetSymbolRate(_symbolRate);
                                break;
                            case InterferenceType.DPSK_8_3DH5:
                                // 8D8PSK
                                SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.D8PSK);
                                SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.RECTangle, "NA");
                                SGModDevice.DMOD_SetDModFilterAlpha(0.4);
                                SGModDevice.DMOD_SetCustomData(DModDataType.PN9, "NA", 0);
                                SGModDevice.DMOD_SetSymbolRate(_symbolRate);
                                break;
                            default:
                                break;

                        }
                        SGModDevice.DMOD_EnableARB(false);
                        Thread.Sleep(1000);
                        SGModDevice.DMOD_EnableARB(true);
                        Thread.Sleep(5000);
                        break;
                    case NonSignalingRxTestType.IntermodulationPerformance:
                        switch (interferenceType)
                        { 
                            case InterferenceType.GFSK:
                                SGModDevice.DMOD_SetModulationType(DModModulationTypeOption.FSK);
                                SGModDevice.DMOD_SetDModFilter(DModFilterTypeOption.GAUSsian, "NA");
                                SGModDevice.DMOD_SetDModFilterAlpha(0.5);
                                SGModDevice.DMOD_SetCustomData(DModDataType.PN9, "NA", 0);
                                SGModDevice.DMOD_SetSymbolRate(_symbolRate);
                                SGModDevice.DMOD_SetFSKDeviation(160000, SGFrequencyUnits.Hz);
                                break;
                            default:
                                break;
                        }
                        SGModDevice.DMOD_EnableARB(false);
                        Thread.Sleep(1000);
                        SGModDevice.DMOD_EnableARB(true);
                        Thread.Sleep(5000);
                        break;
                    default:
                        break;
                }
            }
            else if (btARBOptionType == BTARBOptionType.Waveform)
            {
                switch (nonsignalingrxTestType)
                {
                    case NonSignalingRxTestType.ModBlockingPerformance:
                        // this we will only load wav file
                        tempDMODDevice = SGModDevice as ISignalGenerator_arb;
                        if (tempDMODDevice == null) throw new WCNCustomException("Failed to Initialize DMOD device for custom Option");
                        tempDMODDevice.LoadWaveformToMemory(ARBFileName);
                        tempDMODDevice.SelectWaveformFromMemory(ARBFileName);
                        tempDMODDevice.EnableModulation(true);
                        tempDMODDevice.SetARBOn(true);
                        break;
                    case NonSignalingRxTestType.CWBlockingPerformance:
                        // default always there ie. custom
                        break;
                    // Unlike the signaling overload, the non-signaling C2I and intermodulation
                    // cases only load and select the waveform. They do not enable modulation or
                    // turn the ARB on, so the caller must do that separately.
                    case NonSignalingRxTestType.C2IPerformance:
                        // this we will only load wav file
                        tempDMODDevice = SGModDevice as ISignalGenerator_arb;
                        if (tempDMODDevice == null) throw new WCNCustomException("Failed to Initialize DMOD device for custom Option");
                        tempDMODDevice.LoadWaveformToMemory(ARBFileName);
                        tempDMODDevice.SelectWaveformFromMemory(ARBFileName);
                        break;
                    case NonSignalingRxTestType.IntermodulationPerformance:
                        // this we will only load wav file
                        tempDMODDevice = SGModDevice as ISignalGenerator_arb;
                        if (tempDMODDevice == null) throw new WCNCustomException("Failed to Initialize DMOD device for custom Option");
                        tempDMODDevice.LoadWaveformToMemory(ARBFileName);
                        tempDMODDevice.SelectWaveformFromMemory(ARBFileName);
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion

        #endregion Protected Members


        /// <summary>
        /// Defines wat type Rx test is taking place
        /// </summary>
        public enum RxTestType
        {
            Sensitivity = 0,
            MaxInput
        }
        /// <summary>
        /// Defines wat type Rx test is taking place
        /// </summary>
        public enum SignalingRxTestType
        {
            CWBlockingPerformance = 0,
            ModBlockingPerformance,
            C2IPerformance,
            IntermodulationPerformance
        }
        /// <summary>
        /// Defines wat type Rx test is taking place
        /// </summary>
        public enum NonSignalingRxTestType
        {
            CWBlockingPerformance = 0,
            ModBlockingPerformance,
            C2IPerformance,
            IntermodulationPerformance
        }


        /// <summary>
        /// Defines the types of Interference used in Rx tests
        /// </summary>
        public enum InterferenceType
        {
            GFSK = 0,
            Pi4DQPSK_2DH5,
            DPSK_8_3DH5
        }
        /// <summary>
        /// Defines the TRansmit test type 
        /// </summary>
        public enum TransmitType
        {
            ARB = 0,
            CW
        }
        /// <summary>
        /// Defines the type of ARB used
        /// </summary>
        public enum BTARBOptionType
        {
            Custom = 0,
            Waveform
        }

    }
}
