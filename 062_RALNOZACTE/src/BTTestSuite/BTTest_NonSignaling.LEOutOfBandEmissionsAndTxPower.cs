/*
 * Two non-signaling Bluetooth LE tests put a device under test into continuous transmission over
 * its HCI interface and then measure it with bench instruments. Measure_LE_OutOfBandEmissions sets
 * up a spectrum analyzer from its inputs, runs one sweep and returns the frequency and power
 * traces. When the average detector is chosen, it converts power to a per-Hz density.
 * Measure_LE_TxOutputPower instead sets up the LE tester's signal analyzer using a path loss from
 * station calibration, and returns one rounded output power value. Both follow the same order: set
 * the RF switch path, check dutInterface, optionally reset over HCI, send a TX command chosen by
 * PHY, wait 500 ms, then measure.
 */
#region Using Directives
using System;
using System.Linq;
using RALNOZA.CTE.BT;
using System.Threading;
using System.Diagnostics;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TestResource;
using SELSATRO.CYNENIA.BT;
#endregion

namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// Test suite for retrieving BT test data
    /// </summary>
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        #region Private Const
        #endregion Private Const

        #region Private Variables
        #endregion Private Variables

        #region QTMTest Functions
        /// <summary>
        /// Looking at Out Of Band Emissions sings captured by the spec an sweeps
        /// </summary>
        [QTMParameter(ArgumentName = "NUMBEROFPOINTS", DisplayHint = DisplayHints.NORMAL, Description = "Number of points for spectrum analyzer", DefaultValue = "2000", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBEROFAVERAGES", DisplayHint = DisplayHints.NORMAL, Description = "Number of averages for spectrum analyzer", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DISPLAYTYPE", Description = "Spec AN trace display options", DefaultValue = "WRITE_A", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DETECTORTYPE", Description = "Detector type enum", DefaultValue = "SMP", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DBPERDIV", DefaultValue = "10", Description = "Sets the per-division display scaling for the y-axis when", UnitOfMeasure = "dB", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ATTENUATION", Description = "-1 = auto", DefaultValue = "-1", UnitOfMeasure = "dB", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "VIDEOBW", Description = "VideoBW in MHz", DefaultValue = "0.03", UnitOfMeasure = "MHz", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NOISEMARKERON", Description = "Peak = noise marker OFF, Average = noise marker ON", DefaultValue = "NO", DisplayHint = DisplayHints.YESNO, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ENABLEINTERNALPREAMP", Description = "Options to enable Spec AN pre-amp", DefaultValue = "ON", UnitOfMeasure = "", DisplayHint = DisplayHints.ONOFF, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "STARTFREQUENCY", Description = "Start Frequency in MHz", DefaultValue = "2402", UnitOfMeasure = "MHz", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "REFERENCELEVELDB", Description = "Reference Level in dB", DefaultValue = "20", UnitOfMeasure = "dB", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RESOLUTIONBW", Description = "ResolutionBW in MHz", DefaultValue = "0.01", UnitOfMeasure = "MHz", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "STOPFREQUENCY", Description = "Stop Frequency in MHz", DefaultValue = "2480", UnitOfMeasure = "MHz", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWEEPTIME_MS", Description = "0= auto, sweep time in ms", DefaultValue = "0", UnitOfMeasure = "milli sec", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "WAITTIMEBEFORECAPTURINGTRACE_MS", Description = "wait time in ms", DefaultValue = "0", UnitOfMeasure = "milli sec", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "FREQUENCY", DisplayHint = DisplayHints.NORMAL, Description = "Array of frequency points",
            IOType = ParameterIOType.Output, DefaultValue = "", NumberOfElements = 2000, UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "POWER_LEVELS", DisplayHint = DisplayHints.NORMAL, Description = "Array of power values. Unit is dBm/Hz for average (AVE) detector type for noise-like measurements. For other detector types unit is dBm.",
                 IOType = ParameterIOType.Output, DefaultValue = "", NumberOfElements = 2000, UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, ParentName = "DUT_Params", Description = "TX channel (0-39),BLE channels (0=2402 MHZ, 39=2480MHz)", DefaultValue = "0", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_TYPE", DisplayHint = DisplayHints.NORMAL, ParentName = "DUT_Params", Description = "Bluetooth packet type", DefaultValue = "PN_9", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = DisplayHints.NORMAL, ParentName = "DUT_Params", Description = "Bluetooth packet payload length", DefaultValue = "37", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "DATA_RATE", Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY", DisplayHint = DisplayHints.ENUM_LIST, ParentName = "DUT_Params", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DISABLE_HCI_RESET_BEFORE_TEST", Description = "If Yes, no DUT commands are sent to device", UnitOfMeasure = "", DefaultValue = "No", DisplayHint = DisplayHints.YESNO, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DUT_Params", DisplayHint = DisplayHints.NORMAL, Description = "DUT specific parameters", DefaultValue = "", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "Out of band emmisions, Spec AN set up test. Once this test is finished Excel plot can be made")]
        public bool Measure_LE_OutOfBandEmissions(out string errorMessage, int NUMBEROFPOINTS, int NUMBEROFAVERAGES,
            int ATTENUATION, int DBPERDIV, DetectionTypeOption DETECTORTYPE, DisplayOption DISPLAYTYPE, bool NOISEMARKERON, bool ENABLEINTERNALPREAMP,
            int REFERENCELEVELDB, double RESOLUTIONBW, double VIDEOBW, double STARTFREQUENCY, double STOPFREQUENCY, double SWEEPTIME_MS,
            int WAITTIMEBEFORECAPTURINGTRACE_MS, BTPathType SWITCHBOX_PATH, int TX_CHANNEL, int PACKET_PAYLOAD_LENGTH, BT_LE_TransmittPatternPayload PACKET_PAYLOAD_TYPE, LePhyTypeEnum DATA_RATE, bool DISABLE_HCI_RESET_BEFORE_TEST, string DUT_Params, out double[] FREQUENCY, out double[] POWER_LEVELS)
        {
            // Both outputs are filled before the try block, so the caller always gets defined
            // values. On any early return or exception the message stays empty or carries the
            // error, and the arrays hold -999.
            errorMessage = "";
            // phyType is a class field, so this call leaves the chosen PHY in shared state where
            // other members of the partial class can see it after the test.
            phyType = DATA_RATE;    // Save local copy of the PHY type not dependent on global 
            // Turns the 0-39 LE channel index into a MHz offset from 2402, since LE channels are 2
            // MHz apart. For example, channel 39 becomes 78, which is 2480 MHz. The doubled value
            // is what the TX commands receive.
            TX_CHANNEL = TX_CHANNEL * 2;
            // In an unchecked context, a length above 255 wraps on this cast. For example, 300
            // becomes 44.
            byte PACKET_PAYLOAD_LENGTH_TMP = (byte)PACKET_PAYLOAD_LENGTH;

            // Each -999 marks a point that no measurement filled. Both arrays have NUMBEROFPOINTS
            // entries until the trace retrieval below replaces them.
            FREQUENCY = Enumerable.Repeat<double>(-999, NUMBEROFPOINTS).ToArray<double>();
            POWER_LEVELS = Enumerable.Repeat<double>(-999, NUMBEROFPOINTS).ToArray<double>();

            try
            {
                //--LOCAL VARIABLES---
                int nAverage = NUMBEROFAVERAGES;
                // Starts as the requested point count and is later overwritten with the count the
                // analyzer reports, which is what GetTrace is asked for.
                int nPoint = NUMBEROFPOINTS;
                double[] singleDoubleTrace1;
                double[] singleDoubleTrace2;

                // A free-running trigger with no delay means the sweep does not wait for a
                // video-level event on the transmitted bursts.
                VideoTriggerMode _triggerMode = VideoTriggerMode.FREE;
                double _triggerDelay = 0;

                //--------
                //Set the specAN pathname to that of the switchbox

                SetRFSwitchPath(SWITCHBOX_PATH);

                // With path NONE, specANPathname keeps whatever an earlier call left there, so the
                // analyzer loss setup below reuses that earlier path.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    specANPathname = SWITCHBOX_PATH.ToString();
                }

                // The switch path is already set before this check, so a missing DUT connection
                // still changes the RF switch before the test fails.
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please check BTDUT_Connect() or BTDUT_SetConfigFile() not previously run");
                    return false;
                }

                // This flag skips only the HCI reset; the TX command below is still sent to the
                // device.
                if (!DISABLE_HCI_RESET_BEFORE_TEST)
                {
                    dutInterface.HCIReset();
                }

                // Set the transmitter
                if (phyType == LePhyTypeEnum.LE_1M_PHY)
                {
                    // The plain LE transmitter command takes no PHY argument, so it is used only
                    // for the 1M PHY.
                    dutInterface.BT_LE_TX_Command(TX_CHANNEL, PACKET_PAYLOAD_LENGTH_TMP, PACKET_PAYLOAD_TYPE);
                }
                else if (phyType >= LePhyTypeEnum.LE_1M_PHY)
                {
                    // Reached for any PHY enum value greater than LE_1M_PHY. This QHS production
                    // command is the only one here that also receives DATA_RATE plus the two fixed
                    // trailing arguments.
                    dutInterface.BT_QHS_PROD_TEST_TX_Command(TX_CHANNEL, PACKET_PAYLOAD_LENGTH_TMP, PACKET_PAYLOAD_TYPE, DATA_RATE,0, 9);  
                }
                else
                {
                    // Reached only when the PHY enum value orders below LE_1M_PHY.
                    dutInterface.BT_LE_ENHANCED_TX_Command(TX_CHANNEL, PACKET_PAYLOAD_LENGTH_TMP, PACKET_PAYLOAD_TYPE, DATA_RATE);
                }

                // Gives the device time to start transmitting after the TX command and before the
                // analyzer is reset and swept.
                Thread.Sleep(500);

                //--Spectrum analyzer configuration--
                SADevice.Reset();
                // Reset returns the analyzer to defaults, so every setting that follows is applied
                // from a known state.
                SADevice.SetDisplayType(DisplayOption.NORM);

                //Find the frequency center/span
                double FREQUENCYcenter = (STARTFREQUENCY + STOPFREQUENCY) / 2;
                // The analyzer takes center and span rather than start and stop. For example, 2402
                // and 2480 give a center of 2441 and a span of 78, in FrequencyUnits.
                double FREQUENCYspan = STOPFREQUENCY - STARTFREQUENCY;
                SADevice.SetCenterFreq(FREQUENCYcenter, FrequencyUnits);
                SADevice.SetFreqSpan(FREQUENCYspan, FrequencyUnits);

                //Set the loss to that of the test box path
                SetupLossInSpecAn(STARTFREQUENCY, STOPFREQUENCY);

                //Mode settings
                SADevice.SetdBperDivision(DBPERDIV);
                // The detector chosen here also decides, after the sweep, whether power values are
                // converted to dBm/Hz.
                SADevice.SetDetectorType(DETECTORTYPE);
                SADevice.SetVideoTriggerMode(_triggerMode, _triggerDelay, true);

                #region Bandwidth settings
                //Attenuation
                if (ATTENUATION == -1)
                {
                    // -1 is the sentinel for automatic input attenuation; any other value is sent
                    // as a fixed level in dB.
                    SADevice.SetAttLevelAuto();
                }
                else
                {
                    SADevice.SetAttLevel(ATTENUATION);
                }
                // The level is read back from the instrument, so the log shows what the analyzer
                // actually applied, including an auto-chosen value.
                DebugMessage.Write(logWindowName, string.Format("Attenuation Level: {0}{1}", SADevice.GetAttLevel(), "MHz"), TraceLevel.Info);

                //Resolution BW
                if (RESOLUTIONBW == 0)
                {
                    // A resolution bandwidth of 0 selects auto coupling instead of a fixed width.
                    SADevice.SetResBWAuto();
                }
                else
                {
                    SADevice.SetResBW(RESOLUTIONBW, FrequencyUnits);
                }
                // The instrument reports bandwidth in Hz, so it is converted to FrequencyUnits
                // before logging to match the units of the inputs.
                DebugMessage.Write(logWindowName, string.Format("Res BW: {0}{1}", ConvertFrequency(SADevice.GetResBW(), SAFrequencyUnit.HZ, FrequencyUnits), FrequencyUnits), TraceLevel.Info);

                //Video BW
                if (VIDEOBW == 0)
                {
                    // A video bandwidth of 0 selects auto, in the same way as the resolution
                    // bandwidth.
                    SADevice.SetVidBWAuto();
                }
                else
                {
                    SADevice.SetVidBW(VIDEOBW, FrequencyUnits);
                }
                // The read-back is logged after the same Hz-to-FrequencyUnits conversion used for
                // resolution bandwidth.
                DebugMessage.Write(logWindowName, string.Format("Video BW: {0}{1}", ConvertFrequency(SADevice.GetVidBW(), SAFrequencyUnit.HZ, FrequencyUnits), FrequencyUnits), TraceLevel.Info);

                //Forcing specAN into manual mode

                //Forces manual for vid bw to res bw ratio
                double vidBWResBWRatio = 0;
                // A ratio is only formed when both bandwidths are fixed. For example, 0.03 / 0.01
                // gives 3. If either one is 0 (auto), the ratio stays 0, which selects auto below.
                if (VIDEOBW != 0 && RESOLUTIONBW != 0)
                {
                    vidBWResBWRatio = (VIDEOBW / RESOLUTIONBW);
                }
                // A ratio of 0 sets the VBW/RBW coupling to auto.
                if (vidBWResBWRatio == 0)
                {
                    // Applying the ratio after the two bandwidths makes it the last bandwidth
                    // coupling setting the instrument receives.
                    SADevice.SetVbwRbwRatioAuto();
                }
                else
                {
                    SADevice.SetVbwRbwRatio(vidBWResBWRatio);
                }
                // Logs the ratio the analyzer reports, not the computed one.
                DebugMessage.Write(logWindowName, "Video BW to Res BW Ratio: " + SADevice.GetVbwRbwRatio(), TraceLevel.Info);

                #endregion Bandwidth settings

                //Amplitude settings
                SADevice.SetDisplayType(DisplayOption.NORM);
                // The reference level is applied after the display type is set back to normal.
                SADevice.SetRefLevel(REFERENCELEVELDB);

                //Points and Preamp.
                SADevice.SetNumberPoints(NUMBEROFPOINTS);
                // The point count set here is read back after the sweep, so the trace length
                // follows what the instrument accepted.
                SADevice.EnableIntPreamp(ENABLEINTERNALPREAMP);

                SADevice.SetSweepTimeAuto();
                // A sweep time of 0 means auto. In that case the auto sweep time is read back into
                // SWEEPTIME_MS; otherwise the given time in ms is set after the auto setting.
                if (SWEEPTIME_MS == 0)
                {
                    SADevice.SetSweepTimeAuto();
                    SWEEPTIME_MS = SADevice.GetSweepTimeMS();
                }
                else
                {
                    // A fixed sweep time replaces the auto setting applied just above.
                    SADevice.SetSweepTimeMS(SWEEPTIME_MS);
                }

                // Single-sweep mode makes StartSweep run one acquisition rather than sweeping
                // continuously.
                SADevice.SetSingleSweep();
                SADevice.SetDisplayType(DisplayOption.NORM);
                SADevice.SetDisplayType(DisplayOption.WRITE_B);
                SADevice.EnableNoiseMarker(NOISEMARKERON);
                // The caller's display mode is applied last, after normal, WRITE_B and the noise
                // marker, so it is the trace mode in effect for the sweep.
                SADevice.SetDisplayType(DISPLAYTYPE);

                // figure out if we need to average
                SADevice.SetNumAverage(nAverage);
                // The average count is always sent to the analyzer, but averaging is only switched
                // on for counts above 1. A count of 0 or 1 gives a single unaveraged sweep.
                if (nAverage > 1)
                {
                    SADevice.EnableAveraging(true);
                }
                else
                {
                    SADevice.EnableAveraging(false);
                }

                //Take a measurement
                SADevice.StartSweep();
                // The average count is passed on so the wait can cover every averaged sweep before
                // the trace is read.
                WaitForSweepToFinish(nAverage);

                //initial declarations
                singleDoubleTrace1 = new double[NUMBEROFPOINTS];
                singleDoubleTrace2 = new double[NUMBEROFPOINTS];

                // Retrieve number of points in the trace
                nPoint = SADevice.GetNumberPoints();

                // Added a wait time before trying to pull values from the SA so that a new measurement is received (and not pulling values from the previous measurement)
                Thread.Sleep(WAITTIMEBEFORECAPTURINGTRACE_MS);
                // The first trace array comes back as frequencies and the second as power. Both
                // replace the arrays allocated just above.
                SADevice.GetTrace(nPoint, out singleDoubleTrace1, out singleDoubleTrace2);

                // Record values to BranenoTest.  Convert power from dBm to dBm/Hz for average detector type
                FREQUENCY = singleDoubleTrace1;
                // FREQUENCY now refers to the analyzer's array, so its length is whatever GetTrace
                // returned rather than NUMBEROFPOINTS.
                if (DETECTORTYPE == DetectionTypeOption.AVE)
                {
                    // Resolution bandwidth is in MHz whereas 10log10 term is per Hz, therefore need to convert from MHz to Hz.  That is why 1e6 is in place.
                    for (int j = 0; j < singleDoubleTrace2.Length; j++)
                    {
                        // Subtracts 10·log10 of the resolution bandwidth in Hz. For example, RBW
                        // 0.01 MHz is 1e4 Hz, so 40 dB is subtracted and -50 dBm becomes -90
                        // dBm/Hz. Entries past the trace length keep -999, and a trace longer than
                        // the array throws into the catch block.
                        POWER_LEVELS[j] = singleDoubleTrace2[j] - 10 * Math.Log10(RESOLUTIONBW * 1e6);
                    }
                }
                else
                {
                    // For non-average detectors, the power output is the analyzer's array in dBm,
                    // unchanged, with the analyzer's length.
                    POWER_LEVELS = singleDoubleTrace2;
                }

                // Returns true once the traces are read. The measured levels are only returned,
                // not checked against any limit here.
                return true;


            }
            catch (Exception e)
            {
                // Any exception from the DUT or analyzer calls ends up here. The catch block fills
                // errorMessage and reports failure by returning false instead of rethrowing.
                SetAndPrintExceptionError(out errorMessage, e, "Measure_LE_OutOfBandEmissions()");
                return false;
            }

        }

        /// <summary>
        /// Non-signaling Transmit measuring output power with help of ATE
        /// </summary>
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-39),BLE channels (0=2402 MHZ, 39=2480MHz)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "OUTPUT_POWER_NOMINAL", DisplayHint = DisplayHints.NORMAL, Description = "Average LE Power in dBm", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "dBm", LowerLimit = "-4", UpperLimit = "15")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = DisplayHints.NORMAL, Description = "BLE payload length", DefaultValue = "37", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_TYPE", DisplayHint = DisplayHints.NORMAL, Description = "TransmitPattern", DefaultValue = "PN_9", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "DATA_RATE", Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DISABLE_HCI_RESET_BEFORE_TEST", Description = "If Yes, no DUT commands are sent to device", UnitOfMeasure = "", DefaultValue = "No", DisplayHint = DisplayHints.YESNO, IOType = ParameterIOType.Input)]
        //CTE Parameters
        [QTMParameter(ArgumentName = "CTE_PHY_Enabled", DisplayHint = DisplayHints.YESNO, Description = "This node contains CTE PHY options, select True to apply this. ", DefaultValue = "NO", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "CTELength", ParentName = "CTE_PHY_Enabled", DisplayHint = DisplayHints.NORMAL, Description = " 0x0 = DONOT_TRANSMIT_CTE , 0x1 = RESERVED, 0x2-0x14 = Length of Constant Tone Extension in 8us units, 0x15-0xFF = Reserved for Future Use", DefaultValue = "20", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Slot_Duration", ParentName = "CTE_PHY_Enabled", DisplayHint = DisplayHints.NORMAL, Description = "0x0 = No_Supplemental, 0x1 = Supplemental_1_us_SLOTS, 0x2 = Supplemental_2_us_SLOTS ,0x3-0xFF = Reserved for future use\r\n currently only option 1 is supported", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "LengthOfSwitchingPattern", ParentName = "CTE_PHY_Enabled", DisplayHint = DisplayHints.NORMAL, Description = " 0x0-0x1 = Reserved_For_Future_Use ,0x2-0x4B = The number of Antenna IDs in the pattern , 0x4C-0xFF = Reserved for Future Use", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "TP/TRM-LE/CA/BV-01-C [Output power]\r\nRF-PHY/TRM/BV-15-C [Output power, With Constant Tone Extension]")]
        public bool Measure_LE_TxOutputPower(out string errorMessage, int TX_CHANNEL, int PACKET_PAYLOAD_LENGTH,
            BTPathType SWITCHBOX_PATH, BT_LE_TransmittPatternPayload PACKET_PAYLOAD_TYPE, bool DISABLE_HCI_RESET_BEFORE_TEST,
            out double OUTPUT_POWER_NOMINAL, LePhyTypeEnum DATA_RATE, bool CTE_PHY_Enabled, byte CTELength, byte Slot_Duration, byte LengthOfSwitchingPattern)
        {
            // Unlike the emissions test, this method does not store DATA_RATE in the shared
            // phyType field.
            errorMessage = "";

            // -999 stays as the result on every failure path, which is outside the declared -4 to
            // 15 dBm limits.
            OUTPUT_POWER_NOMINAL = -999;
            // Values above 255 wrap on this byte cast, as in the emissions test. The uncast int is
            // what gets passed to SetLEPayloadExtension later.
            byte PACKET_PAYLOAD_LENGTH_TMP = (byte)PACKET_PAYLOAD_LENGTH;
            // Doubling turns the channel index into a MHz offset from 2402, which is reused for
            // the analyzer frequency below. For example, channel 10 becomes 20, which is 2422 MHz.
            TX_CHANNEL = TX_CHANNEL * 2;

            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);

                // With path NONE, BTStationCalPathName keeps its earlier value, and that earlier
                // path's loss is then used for the measurement.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName =  SWITCHBOX_PATH.ToString();
                }

                if (dutInterface == null)
                {
                    // Returns before any DUT command or tester setup, leaving OUTPUT_POWER_NOMINAL
                    // at -999.
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }

                if(!DISABLE_HCI_RESET_BEFORE_TEST)
                {
                    // Skipping the reset does not skip the TX command; the device is still told to
                    // transmit.
                    dutInterface.HCIReset();
                }

                // Set the transmitter according to BLE PHY (1M or 2M)
                if (CTE_PHY_Enabled == true)
                {
                    // CTE PHY3_CTE_AOA_1M / PHY3_CTE_AOD_SIM_1M / PHY3_CTE_AOD_ANT_SW_1M testing
                    BTTestBox_LE.SetCTEtypeslotDuration(LECTEType.AOA, (LECTESlotDuration)Slot_Duration);
                    // Here the CTE type is always AOA and the slot duration is cast directly from
                    // the raw byte. The version-3 transmitter command receives the pattern and PHY
                    // as raw bytes, along with the three CTE fields.
                    dutInterface.BT_LE_HCI_Transmitter_Test_V3(TX_CHANNEL, PACKET_PAYLOAD_LENGTH_TMP, (byte)PACKET_PAYLOAD_TYPE, (byte)DATA_RATE, CTELength, Slot_Duration, LengthOfSwitchingPattern);
                   
                }
                else
                {
                    // Old LE1M/LE2M/LECding testing
                    if (DATA_RATE == LePhyTypeEnum.LE_1M_PHY)
                    {
                        // Outside CTE mode, only the 1M PHY uses the plain command. Every other
                        // PHY goes through the enhanced command, which carries DATA_RATE.
                        dutInterface.BT_LE_TX_Command(TX_CHANNEL, PACKET_PAYLOAD_LENGTH_TMP, PACKET_PAYLOAD_TYPE);
                    }
                    else
                    {
                        dutInterface.BT_LE_ENHANCED_TX_Command(TX_CHANNEL, PACKET_PAYLOAD_LENGTH_TMP, PACKET_PAYLOAD_TYPE, DATA_RATE);
                    }
                }
                // Wait for DUT to perform commands, after giving 'Enable TX' command from HCI
                Thread.Sleep(500);

                // Set the WCNT LE VSA
                BTTestBox_LE.SetBTVSA(2402 + TX_CHANNEL, maxRfdBLevel, QTAStationCalMgr.GetPathLoss(BTStationCalPathName, 2402 + TX_CHANNEL), triggerLevel, triggerPreTimeout);
                // Tunes the analyzer to the channel's absolute frequency and applies the
                // calibrated loss for that exact frequency on the selected path. The level and
                // trigger settings come from class fields.
                BTTestBox_LE.SetLEPayloadExtension(PACKET_PAYLOAD_LENGTH);
                // The measurement receives the doubled channel value and the PHY cast by value to
                // the tester library's enum, so the two enums must keep matching numeric values.
                OUTPUT_POWER_NOMINAL = BTTestBox_LE.LE_MeasureOutputPower(TX_CHANNEL, (RALNOZA.TILib.WCNTester.LePhyTypeOptions)DATA_RATE);

                // Round result to keep test log cleaner
                OUTPUT_POWER_NOMINAL = Math.Round(OUTPUT_POWER_NOMINAL, 3);

                // Rounds to three decimals, so for example 12.34567 dBm is reported as 12.346.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the DUT, tester or calibration lookup becomes a false return
                // with the message filled in, and OUTPUT_POWER_NOMINAL keeps -999 if it failed
                // before the measurement.
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_LE_TxOutputPower()");
                return false;
            }
            finally
            {
                // DATA_RATE is a by-value parameter, so this assignment changes only the local
                // copy.
                DATA_RATE = LePhyTypeEnum.LE_1M_PHY;
            }
        }

         

        #endregion
       

    }
}
