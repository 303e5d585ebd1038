/*
 * Puts a Bluetooth DUT into a transmit burst, sets up a spectrum analyzer over a start-to-stop
 * frequency range, runs one sweep and returns the captured trace as matching frequency and power
 * arrays. Control runs from the RF switch path, through DUT reset, optional chain selection and
 * burst start, then analyzer reset and configuration, then sweep, wait and trace readout. It uses
 * state held elsewhere in the partial class: dutInterface, SADevice, specANPathname,
 * FrequencyUnits and logWindowName. Success returns true with the trace in the out arrays; a null
 * DUT or any exception returns false with errorMessage set.
 */
using System;
using System.Diagnostics;
using System.Linq;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        #region Tx Tests
        /// <summary>
        /// Requires a spectrum analyzer connected to the system
        /// </summary>
        /// <returns></returns>
        [QTMTest(Description = "Out of band emmisions, Spec AN set up test. Once this test is finished Excel plot can be made")]
        [QTMParameter(ArgumentName = "REFERENCELEVELDB", Description = "Reference Level in dB", DefaultValue = "20", UnitOfMeasure = "dB", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "ATTENUATION", Description = "-1 = auto", DefaultValue = "-1", UnitOfMeasure = "dB", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "RESOLUTIONBW", Description = "ResolutionBW in MHz", DefaultValue = "0.01", UnitOfMeasure = "MHz", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "VIDEOBW", Description = "VideoBW in MHz", DefaultValue = "0.03", UnitOfMeasure = "MHz", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "STARTFREQUENCY", Description = "Start Frequency in MHz", DefaultValue = "2402", UnitOfMeasure = "MHz", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "STOPFREQUENCY", Description = "Stop Frequency in MHz", DefaultValue = "2480", UnitOfMeasure = "MHz", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "SWEEPTIME_MS", Description = "0= auto, sweep time in ms", DefaultValue = "0", UnitOfMeasure = "milli sec", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "NUMBEROFPOINTS", DisplayHint = DisplayHints.NORMAL, Description = "Number of points for spectrum analyzer", DefaultValue = "2000")]
        [QTMParameter(ArgumentName = "NUMBEROFAVERAGES", DisplayHint = DisplayHints.NORMAL, Description = "Number of averages for spectrum analyzer", DefaultValue = "0")]
        [QTMParameter(ArgumentName = "DISPLAYTYPE", Description = "Spec AN trace display options", DefaultValue = "WRITE_A", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter(ArgumentName = "DETECTORTYPE", Description = "Detector type enum", DefaultValue = "SMP", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter(ArgumentName = "DBPERDIV", Description = "Sets the per-division display scaling for the y-axis when", DefaultValue = "10", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "ENABLEINTERNALPREAMP", Description = "Options to enable Spec AN pre-amp", DefaultValue = "ON", UnitOfMeasure = "", DisplayHint = DisplayHints.ONOFF)]
        [QTMParameter(ArgumentName = "WAITTIMEBEFORECAPTURINGTRACE_MS", Description = "wait time in ms", DefaultValue = "0", UnitOfMeasure = "milli sec", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "NOISEMARKERON", Description = "Peak = noise marker OFF, Average = noise marker ON", DefaultValue = "NO", DisplayHint = DisplayHints.CHECK)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE")] 
        [QTMParameter(ArgumentName = "TX_CHANNEL", ParentName = "DUT_Params", DisplayHint = DisplayHints.NORMAL, Description = "Channel range (0-78))", DefaultValue = "0", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PACKET_TYPE", ParentName = "DUT_Params", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth packet type", DefaultValue = "BT_DH5", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_TYPE", ParentName = "DUT_Params", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth transmit pattern", DefaultValue = "PSEUDO_RANDOM", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "TX_POWER_LEVEL", ParentName = "DUT_Params", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Power Level (WCN36x0/WCN2243 = 0-9, AR3002 = 0-7", DefaultValue = "9", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "DUT_Params", DisplayHint = DisplayHints.NORMAL, Description = "DUT specific parameters", DefaultValue = "", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "BLUETOOTH_ADDRESS", ParentName = "DUT_Params", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Address, comma separated, example = BD,35,9C,BD,35,9C", DefaultValue = "BD359CBD359C", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "HOPPING", ParentName = "DUT_Params", DisplayHint = DisplayHints.ONOFF, Description = "All Tx non-signaling tests require hopping OFF, Enable hoppig is used for Out of Band emissions test", DefaultValue = "Off", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "RFChainEnabled", DisplayHint = DisplayHints.CHECK, Description = "Plesae select RF Chain is enabled or not", UnitOfMeasure = "", DefaultValue = "No")]
        [QTMParameter(ArgumentName = "TxChain", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select Tx ChainID ", DefaultValue = "1")]
        [QTMParameter(ArgumentName = "RxChain", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select Rx ChainID", DefaultValue = "1")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "FREQUENCY", DisplayHint = DisplayHints.NORMAL, Description = "Array of frequency points", IOType = ParameterIOType.Output, DefaultValue = "", NumberOfElements = 2000, UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "POWER_LEVELS", DisplayHint = DisplayHints.NORMAL, Description = "Array of power values. Unit is dBm/Hz for average (AVE) detector type for noise-like measurements. For other detector types unit is dBm.", IOType = ParameterIOType.Output, DefaultValue = "", NumberOfElements = 2000, UnitOfMeasure = "dBm")]
        public bool Measure_TxOutOfBandEmissions(out string errorMessage, int NUMBEROFPOINTS, int NUMBEROFAVERAGES, int ATTENUATION, int DBPERDIV,
            TILib.SpectrumAnalyzer.DetectionTypeOption DETECTORTYPE, TILib.SpectrumAnalyzer.DisplayOption DISPLAYTYPE, bool NOISEMARKERON,
            bool ENABLEINTERNALPREAMP, int REFERENCELEVELDB, double RESOLUTIONBW, double VIDEOBW, double STARTFREQUENCY,
            double STOPFREQUENCY, double SWEEPTIME_MS, int WAITTIMEBEFORECAPTURINGTRACE_MS, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
            int TX_CHANNEL, BlueTooth_PacketType PACKET_TYPE, BlueTooth_TransmittPatternPayload PACKET_PAYLOAD_TYPE, byte TX_POWER_LEVEL, string BLUETOOTH_ADDRESS, bool HOPPING,
                        bool RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain, string DUT_Params, out double[] FREQUENCY, out double[] POWER_LEVELS)
        {
            // Both out arrays are pre-filled with -999 at the requested length, so a false return
            // still hands back arrays of that size; a negative NUMBEROFPOINTS makes
            // Enumerable.Repeat throw here, before the try block.
            errorMessage = "";
            FREQUENCY = Enumerable.ToArray(Enumerable.Repeat<double>(-999, NUMBEROFPOINTS));
            POWER_LEVELS = Enumerable.ToArray(Enumerable.Repeat<double>(-999, NUMBEROFPOINTS));
            
            try
            {
                double[] SpecANreadPoints;
                double[] SpecANPowerPoints;
                // The average count drives both SetNumAverage and the sweep wait below.
                int SpecANnumavgpoints = NUMBEROFAVERAGES;
                int SpecANnumpoints = NUMBEROFPOINTS;
                // Free-running trigger at level 0; these are fixed locals, not test parameters.
                TILib.SpectrumAnalyzer.VideoTriggerMode VideoTriggerMode = TILib.SpectrumAnalyzer.VideoTriggerMode.FREE;
                double SpecANvideotriggerlevel = 0;
                // Stays 0, which selects the automatic ratio, unless both bandwidths are given
                // explicitly.
                double VbwRbwRatio = 0;

                // The switch is set before the DUT check, so the path changes even when the method
                // then returns false for a null dutInterface.
                SetRFSwitchPath(SWITCHBOX_PATH);
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    // With NONE, specANPathname keeps whatever value it already had.
                    specANPathname = SWITCHBOX_PATH.ToString();
                }

                // Nothing below can run without a connected DUT.
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please check BTDUT_Connect() or BTDUT_SetConfigFile() not previously run");
                    return false;
                }
                // The DUT is reset before chain selection and burst start, so those settings are
                // applied to a fresh state.
                dutInterface.HCIReset();

                if (RFChainEnabled == true)
                {
                    // The chain enum values are cast straight to byte for the DUT call.
                    dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);
                }

                byte[] BLUETOOTH_ADDRESS_ARRAY = ParseBluetoothAddress(BLUETOOTH_ADDRESS);
                // The burst must be running before the sweep starts, since the analyzer only
                // captures what is on air during the sweep.
                dutInterface.StartTXBurst(TX_CHANNEL, PACKET_TYPE, PACKET_PAYLOAD_TYPE, TX_POWER_LEVEL, BLUETOOTH_ADDRESS_ARRAY, HOPPING);

                //Reset spec if back to normal state
                SADevice.Reset();
                // After the reset the trace is first put in write mode; it is set again several
                // times below before the final DISPLAYTYPE is applied.
                SADevice.SetDisplayType(TILib.SpectrumAnalyzer.DisplayOption.WRITE_A);

                // Start frequency defines center frequency of spectrum analyzer
                double dCenterFreq = (STARTFREQUENCY + STOPFREQUENCY) / 2;
                // With the defaults 2402 and 2480 the center is 2441 and the span is 78, both
                // passed in FrequencyUnits.
                double dSpanFreq = STOPFREQUENCY - STARTFREQUENCY;
                // Center and span are set from the start and stop values instead of setting start
                // and stop directly.
                SADevice.SetCenterFreq(dCenterFreq, FrequencyUnits);
                SADevice.SetFreqSpan(dSpanFreq, FrequencyUnits);

                //Specify path loss in Spec An 
                SetupLossInSpecAn(STARTFREQUENCY, STOPFREQUENCY);

                // Vertical scale only; it does not change the measured values.
                SADevice.SetdBperDivision(DBPERDIV);

                SADevice.SetDetectorType(DETECTORTYPE);

                // Free-run mode lets the sweep start without waiting for a video trigger.
                SADevice.SetVideoTriggerMode(VideoTriggerMode, SpecANvideotriggerlevel, true);
                // Only exactly -1 selects automatic attenuation; any other value is passed through
                // as a fixed level.
                if (ATTENUATION == -1)
                {
                    SADevice.SetAttLevelAuto();
                }
                else
                {
                    SADevice.SetAttLevel(ATTENUATION);
                }
                DebugMessage.Write(logWindowName, string.Format("Attenuation Level: {0}{1}", SADevice.GetAttLevel(), "MHz"), TraceLevel.Info);
                //Set the res BW
                if (RESOLUTIONBW == 0)
                {
                    // A resolution bandwidth of 0 hands the choice to the analyzer.
                    SADevice.SetResBWAuto();
                }
                else
                {
                    SADevice.SetResBW(RESOLUTIONBW, FrequencyUnits);
                }
                // The analyzer reports the bandwidth in Hz, so it is converted back to
                // FrequencyUnits for the log line.
                DebugMessage.Write(logWindowName, string.Format("Res BW: {0}{1}", ConvertFrequency(SADevice.GetResBW(), TILib.SpectrumAnalyzer.SAFrequencyUnit.HZ, FrequencyUnits), FrequencyUnits), TraceLevel.Info);
                //Set video BW
                if (VIDEOBW == 0)
                {
                    // A video bandwidth of 0 likewise selects the automatic setting.
                    SADevice.SetVidBWAuto();
                }
                else
                {
                    SADevice.SetVidBW(VIDEOBW, FrequencyUnits);
                }
                DebugMessage.Write(logWindowName, string.Format("Video BW: {0}{1}", ConvertFrequency(SADevice.GetVidBW(), TILib.SpectrumAnalyzer.SAFrequencyUnit.HZ, FrequencyUnits), FrequencyUnits), TraceLevel.Info);
                //RBW to VBW ratio computations
                if ((VIDEOBW != 0) && (RESOLUTIONBW != 0))
                {
                    // For example the defaults 0.03 and 0.01 give a ratio of 3.
                    VbwRbwRatio = VIDEOBW / RESOLUTIONBW;
                }

                // If either bandwidth is automatic the ratio stays 0 and is also left to the
                // analyzer.
                if (VbwRbwRatio == 0)
                {
                    SADevice.SetVbwRbwRatioAuto();
                }
                else
                {
                    SADevice.SetVbwRbwRatio(VbwRbwRatio);
                }
                DebugMessage.Write(logWindowName, "Video BW to Res BW Ratio: " + SADevice.GetVbwRbwRatio(), TraceLevel.Info);

                SADevice.SetDisplayType(TILib.SpectrumAnalyzer.DisplayOption.WRITE_A);

                //Specify a reference level
                SADevice.SetRefLevel(REFERENCELEVELDB);

                // The requested point count is set here, but the count actually used for readout
                // is queried back from the analyzer below.
                SADevice.SetNumberPoints(NUMBEROFPOINTS);

                //Set Spec An preamp 
                SADevice.EnableIntPreamp(ENABLEINTERNALPREAMP);

                //then set sweep time with number of points and resolution BW
                //and VideoBW settings
                SADevice.SetSweepTimeAuto();

                // SWEEPTIME_MS of 0 keeps the automatic sweep time and reads the resulting time
                // back; any other value is applied as a fixed time in milliseconds.
                if (SWEEPTIME_MS == 0)
                {
                    SADevice.SetSweepTimeAuto();
                    SWEEPTIME_MS = SADevice.GetSweepTimeMS();
                }
                else
                {
                    SADevice.SetSweepTimeMS(SWEEPTIME_MS);
                }

                // Single-sweep mode makes StartSweep run a single acquisition instead of sweeping
                // continuously.
                SADevice.SetSingleSweep();

                SADevice.SetDisplayType(TILib.SpectrumAnalyzer.DisplayOption.WRITE_A);
                // Switching to clear mode empties the trace before the requested display mode is
                // applied, so no old data mixes into the new sweep.
                SADevice.SetDisplayType(TILib.SpectrumAnalyzer.DisplayOption.CLEAR_A);


                SADevice.EnableNoiseMarker(NOISEMARKERON);
                SADevice.SetDisplayType(DISPLAYTYPE);

                //Set Number of Averages, turn off averaging if averages<=1
                SADevice.SetNumAverage(SpecANnumavgpoints);

                // Averaging is turned on only for counts above 1; 0 and 1 both disable it.
                if (SpecANnumavgpoints > 1)
                    SADevice.EnableAveraging(true);
                else
                    SADevice.EnableAveraging(false);

                SADevice.StartSweep();

                // The wait is given the average count so it can allow for the extra sweeps that
                // averaging needs.
                WaitForSweepToFinish(SpecANnumavgpoints);


                // These buffers are replaced by the arrays GetTrace returns through its out
                // parameters.
                SpecANreadPoints = new double[NUMBEROFPOINTS];
                SpecANPowerPoints = new double[NUMBEROFPOINTS];
                //Get sweep points/powerpoints back from spec analyzer
                SpecANnumpoints = SADevice.GetNumberPoints();
                // Optional settling delay before reading the trace; the default 0 adds no wait.
                System.Threading.Thread.Sleep(WAITTIMEBEFORECAPTURINGTRACE_MS);
                // Frequencies and powers come back as parallel arrays, index for index.
                SADevice.GetTrace(SpecANnumpoints, out SpecANreadPoints, out SpecANPowerPoints);
                // FREQUENCY now takes the analyzer's array, with the analyzer's length, not the
                // -999 pre-filled one.
                FREQUENCY = SpecANreadPoints;
                // With the averaging detector each reading is normalised to 1 Hz by subtracting
                // 10·log10 of the RBW in Hz; for example an RBW of 0.01 MHz is 10000 Hz, so -60
                // dBm becomes -100 dBm/Hz. The results go into the pre-filled array, so any
                // entries past the trace length keep -999.
                if (DETECTORTYPE == TILib.SpectrumAnalyzer.DetectionTypeOption.AVE)
                {
                    // Convert to dBm/Hz for AVG detector type
                    for (int i = 0; i < SpecANPowerPoints.Length; i++)
                        POWER_LEVELS[i] = SpecANPowerPoints[i] - 10 * Math.Log10((RESOLUTIONBW * 1e6));
                }
                else
                {
                    // Other detector types return the analyzer values unchanged in dBm.
                    POWER_LEVELS = SpecANPowerPoints;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure in DUT or analyzer calls ends here, and the message is tagged with
                // this method's name.
                SetAndPrintExceptionError(out errorMessage, ex, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");
                return false;
            }
        }
        #endregion
    }
}
