/*
 * Runs FM radio factory test steps for a handset, each a public method tagged QTMTest so an
 * external sequencer can call it with named parameters and limits. Two shared handles do all the
 * hardware work: FMTestBox, the RF instrument obtained in ConnectToFmTester, and phone, the device
 * link opened in ConnectPhone. Receive tests set a generator signal whose power includes the
 * station-calibration path loss, wait for it to settle, then measure audio SNR or THD through
 * retry helpers. Those helpers capture either analog audio on the instrument or digital audio
 * recorded by the phone, while the RDS test polls the phone's block counters instead. Transmit
 * tests tune the instrument's analyzer and read power, deviation or SNR. Setup steps (config
 * files, path name, connections, receiver or transmitter init) must run before measurements, and
 * most steps catch their own exceptions and report failure through a bool or an error string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using RALNOZA.TestResource;
using RALNOZA.TILib.WCNTester;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.ResourceManager;
using QC.QMSLPhone;

namespace RALNOZA.CTE.FmFactoryTests
{
    /// <summary>
    /// Keeps the handles and settings shared by the steps, so a value set by one step is seen by
    /// later steps only on the same instance. FMTestBox and phone stay null until their connect
    /// steps run; steps that use them earlier either check for null or fail inside their own try
    /// blocks.
    /// </summary>
    public class FmTests
    {
        /// <summary>
        /// 1 sec delay between enabling FM signals (setup signalling) and FM measurements 
        /// </summary>
        const int delayB4Measurements = 1000;


        /// <summary>
        /// Instrument handle assigned by ConnectToFmTester with an 'as' cast, so it becomes null
        /// when the resource does not implement this interface; DisconnectFmTester leaves it
        /// assigned.
        /// </summary>
        IWCNTesterInterface_FM FMTestBox;
        /// <summary>
        /// Device link taken from Phone.PhoneInstance in ConnectPhone and set back to null by
        /// DisconnectPhone; among the steps that drive the device, only the receiver and
        /// transmitter init steps check it for null first.
        /// </summary>
        Phone phone;

        /// <summary>
        /// Calibration path name handed to QTAStationCalMgr.GetPathLoss by every FM signal setup
        /// and by the transmit power test, so this one value governs all corrected power levels.
        /// </summary>
        public string FMStationCalPathname { get { return fmStationCalPathname; } set { fmStationCalPathname = value; } }

        /// <summary>
        /// Default path name used until SetFmStationCalPathname replaces it.
        /// </summary>
        private String fmStationCalPathname = "FM_HS_RX";
        /// <summary>
        /// Target window for DebugMessage.Write in SetAndPrintError; every error reported through
        /// SetAndPrintExceptionError goes there.
        /// </summary>
        private String debugWindowName = "Debug";

        private string fmConfigFile;
        /// <summary>
        /// Hold the paths last passed to SetInstrumentConfigFile and SetStationCalibrationFile;
        /// those steps store the path before checking that the file exists, so a missing file still
        /// leaves its path here.
        /// </summary>
        private string instrumentConfigFile;
        private string stationCalibrationFile;

        public string FMConfigFile { get { return fmConfigFile; } set { fmConfigFile = value; } }
        public string InstrumentConfigFile { get { return instrumentConfigFile; } set { instrumentConfigFile = value; } }
        public string StationCalibrationFile { get { return stationCalibrationFile; } set { stationCalibrationFile = value; } }

        /// <summary>
        /// Inverts a straight line through (x1, y1) and (x2, y2): it returns the x at which the
        /// line reaches targetY. With x1 = -105, x2 = -104, y1 = 24, y2 = 28 and targetY = 26,
        /// deltaY is 2, deltaY1 is 4 and deltaX is 1, so the result is -105 + 0.5 = -104.5. The
        /// sensitivity search calls it with carrier power as x and SNR as y; a targetY outside [y1,
        /// y2] extrapolates along the same line.
        /// </summary>
        private double Interpolate(double x1, double x2, double y1, double y2, double targetY)
        {
            // Returned unchanged when y1 equals y2, since a flat segment has no single crossing;
            // callers get Double.MaxValue rather than an exception or infinity.
            double targetX = Double.MaxValue;


            // Offsets measured from the first point: deltaY is how far the target lies from y1,
            // while deltaY1 and deltaX are the full spans between the two points.
            double deltaY = targetY - y1;
            double deltaY1 = y2 - y1;
            double deltaX = x2 - x1;

            // Exact comparison: any nonzero difference, however small, is divided through, so
            // nearly equal y values can yield a very distant x.
            if (deltaY1 != 0)
            {
                // Scales the x span by the fraction of the y span the target covers, deltaY /
                // deltaY1.
                double deltaX1 = (deltaY * deltaX) / deltaY1;
                targetX = x1 + deltaX1;
            }


            return targetX;
        }

        /// <summary>
        /// Captures left and right SNR repeatedly, keeping each channel's best value, until both
        /// bests reach minExpectedSNR and the latest capture's left-right gap is within
        /// expectedLRSNRBalance, or until remeasureMaxCount + 1 captures have been made. The two
        /// outputs may come from different captures, because each channel keeps its own maximum.
        /// Exceptions from the instrument, an unknown capture source or a failed digital capture
        /// propagate to the calling test, which reports failure.
        /// </summary>
        void MeasureStereoSNRwithRetry(string fileName, double minExpectedSNR, double expectedLRSNRBalance, int remeasureMaxCount,
                                       out double leftSNR, out double rightSNR)
        {
            // Assigned first because out parameters must be set on every return path; the final
            // values come from the best-of tracking below.
            leftSNR = 0;
            rightSNR = 0;

            // Counts captures made, and is also embedded in each capture's file name.
            int remeasureCount = 0;
            // Left-right difference in dB from the most recent capture only; it is never
            // recomputed from the best values.
            double LRSNRbalance = 0;

            double tempLeftSNR = -99.9;    // 1st time around, force a failure condition to force exec
            double tempRightSNR = -99.9;

            // Start far below any real reading so the first Math.Max always adopts the measured
            // value.
            double maxLeftSNR = -99.9;
            double maxRightSNR = -99.9;

            // Starting values the loop relies on if the configuration call below throws before
            // assigning them; the first selects analog capture on the instrument.
            FM_AUDIOCAPTURESOURCE captureSource = FM_AUDIOCAPTURESOURCE.LP_AIM;
            double durationMs = 500;
            string filePath = @"C:\Talvavan\"; 
            try
            {
                // Reads the capture source plus the duration and folder used by the digital path;
                // both helpers read it anew on every call, so a configuration change takes effect
                // on the next measurement.
                FMTestBox.GetAudioMeasurementConfig(out captureSource, out durationMs, out filePath);
            }
            catch (Exception e)
            {
                // A configuration failure is logged as an error but does not stop the measurement.
                QTALogMgr.Log("GetAudioMeasurementConfig() failed: " + e.Message + "(" + e.Source + ")  By default LitePoint AIM will be used for audio capture");
                QTALogMgr.Error("GetAudioMeasurementConfig() failed: " + e.Message + "(" + e.Source + ")  By default LitePoint AIM will be used for audio capture");
            }

            // Header for the per-capture debug table whose rows are written after each capture.
            QTALogMgr.Debug("Iter\tLeft\tRight\tDelta (dB)");
            do
            {
                // Each capture gets its own name, for example FM_Sens_GoNogo_F92500_0 then
                // FM_Sens_GoNogo_F92500_1, so later captures do not reuse an earlier file name.
                string fileSuffix = String.Format("{0}_{1}", fileName, remeasureCount);

                // Analog capture measures both channels directly on the instrument in one call;
                // the digital branch below records a WAV through the phone and then has the
                // instrument analyze it.
                if (captureSource == FM_AUDIOCAPTURESOURCE.LP_AIM)
                {
                    // capture analog audio
                    FMTestBox.MeasureRxStereoSNR(fileSuffix, out tempLeftSNR, out tempRightSNR);
                }
                else if (captureSource == FM_AUDIOCAPTURESOURCE.WCNSS_AUDIO_LOGS)
                {
                    // capture digital audio thru Diag API, and write audio buffers to wav file
                    string wavFilename = filePath + fileSuffix + ".wav"; ;
                    // Convert.ToUInt32 rounds the double to the nearest integer, so 500.0 becomes
                    // 500; a negative value throws OverflowException, which is not caught here and
                    // ends the measurement.
                    uint durationMs_uint = System.Convert.ToUInt32(durationMs);
                    // Filled by each capture call; a nonzero missed count marks the attempt as
                    // failed.
                    uint MissedPackets = 0;
                    uint TotalPackets = 0;

                    // Up to ten capture attempts per measurement; an attempt fails if it throws a
                    // PhoneException or reports missed packets, and the loop ends on the first
                    // clean capture.
                    int attempts = 0;
                    int maxRetries = 10;
                    bool failure = false;
                    do
                    {
                        try
                        {
                            // Records durationMs_uint milliseconds of received audio from the
                            // phone into wavFilename, using the same file name on every retry.
                            phone.WCNSS_Audio_Capture_FM_RX(wavFilename, durationMs_uint, ref MissedPackets, ref TotalPackets);
                            failure = (MissedPackets != 0);    // if MissedPackets !=0, fail this attempt and retry
                        }
                        catch (PhoneException pe)
                        {
                            failure = true;    // if exception occurs, fail this attempt and retry
                            // Only PhoneException is treated as retryable; any other exception
                            // type leaves this method at once.
                            QTALogMgr.Debug("Error capturing digital audio: " + pe.Message);
                        }
                        // Counted whether the attempt threw or not, so ten attempts is a hard cap.
                        attempts++;
                    } while (failure && (attempts < maxRetries));

                    // Reached with failure still set only after all ten attempts failed; throwing
                    // hands the error to the calling test's catch, which returns false.
                    if (failure)
                    {
                        throw new FMCustomException("Digital audio capture failed");
                    }
                    else
                    {
                        // analyze the .wav file (that QMSL wrote) using the AIM audio analyzer
                        FMTestBox.AnalyzeStereoAudioFromWavFile(fileSuffix);   // call the QC dll to analyze audio using AIM module
                        FMTestBox.GetRxStereoSNR(out tempLeftSNR, out tempRightSNR);   // retrieve the results
                    }
                }
                else
                {
                    // Any capture source other than the two handled ends the measurement with an
                    // exception.
                    throw new FMCustomException("Invalid audio capture source");
                }

                // Absolute dB difference between this capture's channels: left 27.3 and right 26.1
                // give 1.2, which exceeds a 1.0 limit and forces another capture if any remain.
                LRSNRbalance = Math.Abs(tempLeftSNR - tempRightSNR);
                // The best value so far is tracked per channel, so a good left reading from one
                // capture and a good right reading from another both count.
                maxLeftSNR = Math.Max(tempLeftSNR, maxLeftSNR);
                maxRightSNR = Math.Max(tempRightSNR, maxRightSNR);
                // One table row per capture: index, left, right and difference, two decimals each.
                QTALogMgr.Debug(string.Format("{0}\t{1:F}\t{2:F}\t{3:F}", remeasureCount, tempLeftSNR, tempRightSNR, LRSNRbalance));
                // Incremented before the loop test, so with remeasureMaxCount 3 the loop can run
                // captures 0 to 3, four in all, and a value of 0 still gives one capture.
                remeasureCount++;

            } while ((remeasureCount <= remeasureMaxCount) &&
                     ((maxLeftSNR < minExpectedSNR) || (maxRightSNR < minExpectedSNR) || (LRSNRbalance > expectedLRSNRBalance)));

            // Returned values are the per-channel bests even when the thresholds were never met;
            // the caller judges them against its limits.
            leftSNR = maxLeftSNR;
            rightSNR = maxRightSNR;

            // The best row is logged only when retries happened, since with one capture it would
            // repeat the single row.
            if (remeasureCount > 1)
            {
                QTALogMgr.Debug(string.Format("Best\t{0:F}\t{1:F} dB", maxLeftSNR, maxRightSNR));
            }
        }

        /// <summary>
        /// Mirror of MeasureStereoSNRwithRetry for distortion, where lower is better: it keeps each
        /// channel's minimum THD, retries while either minimum exceeds maxExpectedTHD or the latest
        /// capture's left-right ratio exceeds expectedLRTHDBalanceDB, and makes at most
        /// remeasureMaxCount + 1 captures. Despite their names, maxLeftTHD and maxRightTHD hold the
        /// smallest values seen. Capture source selection, the ten-try digital capture and the
        /// exceptions that escape match the SNR helper.
        /// </summary>
        void MeasureStereoTHDwithRetry(string fileName, double maxExpectedTHD, double expectedLRTHDBalanceDB, int remeasureMaxCount,
                                       out double leftTHD, out double rightTHD)
        {
            leftTHD = 0;
            rightTHD = 0;

            int remeasureCount = 0;
            double LRTHDbalance = 0;

            double tempLeftTHD = 999.9;    // 1st time around, force a failure condition to force exec
            double tempRightTHD = 999.9;

            // Start far above any real percentage so the first Math.Min always takes the measured
            // value.
            double maxLeftTHD = 999.9;
            double maxRightTHD = 999.9;

            FM_AUDIOCAPTURESOURCE captureSource = FM_AUDIOCAPTURESOURCE.LP_AIM;
            double durationMs = 500;
            string filePath = @"C:\Talvavan\"; 
            try
            {
                FMTestBox.GetAudioMeasurementConfig(out captureSource, out durationMs, out filePath);
            }
            catch (Exception e)
            {
                QTALogMgr.Log("GetAudioMeasurementConfig() failed: " + e.Message + "(" + e.Source + ")  By default LitePoint AIM will be used for audio capture");
                QTALogMgr.Error("GetAudioMeasurementConfig() failed: " + e.Message + "(" + e.Source + ")  By default LitePoint AIM will be used for audio capture");
            }


            // Two-line header: THD values are in percent while the balance column is in dB.
            QTALogMgr.Debug("Iter\tLeft\tRight\tDelta");
            QTALogMgr.Debug("    \t (%)\t (%) \t (dB)");


            do
            {
                // Per-capture name such as FM_THD_F92500_mono_D75000_T1000_0, built from the
                // caller's base name and the capture index.
                string fileSuffix = String.Format("{0}_{1}", fileName, remeasureCount);


                if (captureSource == FM_AUDIOCAPTURESOURCE.LP_AIM)
                {
                    // capture analog audio
                    FMTestBox.MeasureRxStereoTHD(fileSuffix, out tempLeftTHD, out tempRightTHD);
                }
                else if (captureSource == FM_AUDIOCAPTURESOURCE.WCNSS_AUDIO_LOGS)
                {
                    // capture digital audio thru Diag API, and write audio buffers to wav file
                    string wavFilename = filePath + fileSuffix + ".wav"; ;
                    // Same rounding, and the same OverflowException on a negative duration, as in
                    // the SNR helper.
                    uint durationMs_uint = System.Convert.ToUInt32(durationMs);
                    uint MissedPackets = 0;
                    uint TotalPackets = 0;

                    int attempts = 0;
                    // Same ten-attempt digital capture loop as the SNR helper; only a
                    // PhoneException or missed packets trigger another try.
                    int maxRetries = 10;
                    bool failure = false;
                    do
                    {
                        try
                        {
                            phone.WCNSS_Audio_Capture_FM_RX(wavFilename, durationMs_uint, ref MissedPackets, ref TotalPackets);
                            failure = (MissedPackets != 0);    // if MissedPackets !=0, fail this attempt and retry
                        }
                        catch (PhoneException pe)
                        {
                            failure = true;    // if exception occurs, fail this attempt and retry
                            QTALogMgr.Debug("Error capturing digital audio: " + pe.Message);
                        }
                        attempts++;
                    } while (failure && (attempts < maxRetries));

                    if (failure)
                    {
                        // All ten digital attempts failed, so the whole THD measurement ends here.
                        throw new FMCustomException("Digital audio capture failed");
                    }
                    else
                    {
                        FMTestBox.AnalyzeStereoAudioFromWavFile(fileSuffix);   // call the QC dll to analyze audio using AIM module
                        FMTestBox.GetRxStereoTHD(out tempLeftTHD, out tempRightTHD);   // retrieve the results
                    }
                }
                else
                {
                    throw new FMCustomException("Invalid audio capture source");
                }

                // Left-right balance is the ratio expressed in dB rather than a difference: left
                // 0.50 % and right 0.45 % give 20 * log10(1.111) = 0.92 dB, within a 1.0 dB limit,
                // while 0.50 % against 0.40 % gives 1.94 dB and another capture.
                LRTHDbalance = Math.Abs(20 * Math.Log10(tempLeftTHD / tempRightTHD));
                // Math.Min keeps the lowest distortion seen on each channel across captures.
                maxLeftTHD = Math.Min(tempLeftTHD, maxLeftTHD);
                maxRightTHD = Math.Min(tempRightTHD, maxRightTHD);
                QTALogMgr.Debug(string.Format("{0}\t{1:F}\t{2:F}\t{3:F}", remeasureCount, tempLeftTHD, tempRightTHD, LRTHDbalance));
                // With remeasureMaxCount 3, at most four captures are made.
                remeasureCount++;

            } while ((remeasureCount <= remeasureMaxCount) &&
                     ((maxLeftTHD > maxExpectedTHD) || (maxRightTHD > maxExpectedTHD) || (LRTHDbalance > expectedLRTHDBalanceDB)));

            // Outputs are the lowest values seen, even if they still exceed maxExpectedTHD.
            leftTHD = maxLeftTHD;
            rightTHD = maxRightTHD;

            if (remeasureCount > 1)
            {
                QTALogMgr.Debug(string.Format("Best\t{0:F}\t{1:F} %", maxLeftTHD, maxRightTHD));
            }
        }

        /// <summary>
        /// Switches a continuous-wave output on or off at the given level and frequency.
        /// FrequencyKhz is multiplied by 1000 in unsigned arithmetic, so 87500 becomes 87,500,000
        /// Hz; unlike the FM signal setups, RFLevel is passed on without adding the
        /// station-calibration path loss.
        /// </summary>
        [QTMTest(Description = "This test will Enable/Disable the CW VSG for given Power Level and Frequency")]
        [QTMParameter(ArgumentName = "FrequencyKhz", DefaultValue = "87500", UnitOfMeasure = "KHz", Description = "FM Frequency")]
        [QTMParameter(ArgumentName = "RFLevel", DefaultValue = "-20", UnitOfMeasure = "dBm", Description = "Input Power Level at DUT")]
        [QTMParameter(ArgumentName = "Enable", UnitOfMeasure = "NA", DefaultValue = "False",
        Description = "Enables/Disables RF output",
        DisplayHint = DisplayHints.NORMAL)]

        public bool Util_EnableCWVSG(double RFLevel, UInt32 FrequencyKhz, bool Enable)
        {
            try
            {
                FMTestBox.EnableCWVSG(RFLevel, (uint)(FrequencyKhz * 1000), Enable);
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Util_EnableCWVSG failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("Util_EnableCWVSG failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }

        /// <summary>
        /// Reports the configured audio capture source as 0 for analog capture on the instrument or
        /// 1 for digital capture recorded by the phone. It returns true even when the configuration
        /// read throws, leaving the value at 0, which matches the measurement helpers' analog
        /// starting value.
        /// </summary>
        [QTMTest]
        [QTMParameter("DigitalAudioCapture", " ", "0", "1", "",
                "0 = Capture analog audio with AIM module, 1 = Capture digital audio from DUT")]
        public bool Util_GetAudioCaptureSource(out int DigitalAudioCapture)
        {
            DigitalAudioCapture = 0;

            try
            {
                // Only captureSource matters here; the duration and path outputs are read and
                // discarded.
                FM_AUDIOCAPTURESOURCE captureSource = FM_AUDIOCAPTURESOURCE.LP_AIM;
                double durationMs = 500;
                string filePath;
                FMTestBox.GetAudioMeasurementConfig(out captureSource, out durationMs, out filePath);
                // Any source other than digital logging reports 0.
                if (captureSource == FM_AUDIOCAPTURESOURCE.WCNSS_AUDIO_LOGS)
                {
                    DigitalAudioCapture = 1;
                }
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Util_GetAudioCaptureSource() failed: " + e.Message + "(" + e.Source + ")  By default LitePoint AIM will be used for audio capture.");
                QTALogMgr.Error("Util_GetAudioCaptureSource() failed: " + e.Message + "(" + e.Source + ")  By default LitePoint AIM will be used for audio capture.");
                return true;
            }
        }


        /// <summary>
        /// Turns off the instrument's FM signal generator; a failure is logged and returned as
        /// false.
        /// </summary>
        [QTMTest]
        public bool Util_StopFmVSG()
        {
            try
            {
                QTALogMgr.Log("Util_StopFmVSG()");
                FMTestBox.StopFmVsg();
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Util_StopFmVSG failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("Util_StopFmVSG failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }

        /// <summary>
        /// Configures a mono FM test signal without starting a measurement, using the same fixed
        /// 22.5 kHz deviation and no pre-emphasis as the go/no-go sensitivity test.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "carrierFreqKHz", DefaultValue = "92500", UnitOfMeasure = "kHz", Description = "RF Frequency")]
        [QTMParameter(ArgumentName = "audioToneFreqHz", DefaultValue = "1000", UnitOfMeasure = "Hz", Description = "Audio Frequency")]
        [QTMParameter(ArgumentName = "carrierPowerdBm", DefaultValue = "-50.0", UnitOfMeasure = "dBm", Description = "Input Power Level at DUT")]
        public bool Util_SetupFmMonoSignal(double carrierPowerdBm, UInt32 carrierFreqKHz, double audioToneFreqHz)
        {
            try
            {
                QTALogMgr.LogHeader("Util_SetupFmMonoSignal");
                // Path loss is looked up by frequency in MHz while the instrument takes Hz: 92500
                // kHz is 92.5 MHz here and 92,500,000 Hz below.
                double carrFreqMHz = (double)carrierFreqKHz / 1000.0;
                QTALogMgr.Log(string.Format("Frequency:\t{0:F} MHz", carrFreqMHz));
                QTALogMgr.Log(string.Format("RF Power:\t{0:F} dBm", carrierPowerdBm));
                UInt32 totalFmDeviationHz = 22500;
                QTALogMgr.Log(string.Format("Deviation:\t{0} Hz", totalFmDeviationHz));
                FM_PREEMPHASIS preEmphasis = FM_PREEMPHASIS.PRE_EMPHASIS_NONE;

                // The calibration value is added to the requested power: a request of -50 dBm with
                // a value of 1.5 dB sets the generator to -48.5 dBm. Each FM signal setup in this
                // class applies the same correction.
                double stationCalPathloss = QTAStationCalMgr.GetPathLoss(FMStationCalPathname, carrFreqMHz);
                double correctedCarrierPower = carrierPowerdBm + stationCalPathloss;

                // Unsigned multiplication; values up to about 4,294,967 kHz fit, far above the FM
                // band.
                UInt32 carrierFreqHz = carrierFreqKHz * 1000;

                FMTestBox.SetupMonoFmSignal(carrierFreqHz, correctedCarrierPower, totalFmDeviationHz, preEmphasis, audioToneFreqHz);
                return true;

            }
            catch (Exception e)
            {
                QTALogMgr.Log("Util_SetupFmMonoSignal failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("Util_SetupFmMonoSignal failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }

        /// <summary>
        /// Same as the mono setup but with caller-chosen pilot deviation, total deviation and
        /// pre-emphasis for a stereo signal.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "carrierFreqKHz", DefaultValue = "92500", UnitOfMeasure = "kHz", Description = "RF Frequency")]
        [QTMParameter(ArgumentName = "preEmphasis", DefaultValue = "PRE_EMPHASIS_75US", UnitOfMeasure = "us", Description = "Time Constant of Pre-emphasis filter",
                DisplayHint = DisplayHints.CHECK)]
        [QTMParameter(ArgumentName = "audioToneFreqHz", DefaultValue = "1000", UnitOfMeasure = "Hz", Description = "Audio Frequency")]
        [QTMParameter(ArgumentName = "carrierPowerdBm", DefaultValue = "-50.0", UnitOfMeasure = "dBm", Description = "Input Power Level at DUT")]
        [QTMParameter(ArgumentName = "pilotDeviationHz", DefaultValue = "6750", UnitOfMeasure = "Hz", Description = "Pilot Deviation")]
        [QTMParameter(ArgumentName = "totalFmDeviationHz", DefaultValue = "75000", UnitOfMeasure = "Hz", Description = "Total Deviation")]
        public bool Util_SetupFmStereoSignal(double carrierPowerdBm, UInt32 carrierFreqKHz, UInt32 pilotDeviationHz, UInt32 totalFmDeviationHz,
                    FM_PREEMPHASIS preEmphasis, double audioToneFreqHz)
        {
            try
            {
                QTALogMgr.LogHeader("Util_SetupFmStereoSignal");
                double carrFreqMHz = (double)carrierFreqKHz / 1000.0;
                QTALogMgr.Log(string.Format("Frequency:\t{0:F} MHz", carrFreqMHz));
                QTALogMgr.Log(string.Format("RF Power:\t{0:F} dBm", carrierPowerdBm));
                QTALogMgr.Log(string.Format("Deviation:\t{0} Hz", totalFmDeviationHz));

                // Same additive path-loss correction as the mono setup.
                double stationCalPathloss = QTAStationCalMgr.GetPathLoss(FMStationCalPathname, carrFreqMHz);
                double correctedCarrierPower = carrierPowerdBm + stationCalPathloss;

                UInt32 carrierFreqHz = carrierFreqKHz * 1000;

                FMTestBox.SetupStereoFmSignal(carrierFreqHz, correctedCarrierPower, pilotDeviationHz, totalFmDeviationHz, preEmphasis, audioToneFreqHz);
                return true;

            }
            catch (Exception e)
            {
                QTALogMgr.Log("Util_SetupFmStereoSignal failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("Util_SetupFmStereoSignal failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }

        /// <summary>
        /// Builds an FM signal carrying a stereo pilot, RDS data from rdsTransmitString and an
        /// audio tone, with the same path-loss correction; FmRxTest_RDS_BLER makes the same
        /// instrument call.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "carrierFreqKHz", DefaultValue = "92500", UnitOfMeasure = "kHz", Description = "RF Frequency")]
        [QTMParameter(ArgumentName = "preEmphasis", DefaultValue = "PRE_EMPHASIS_75US", UnitOfMeasure = "us", Description = "Time Constant of Pre-emphasis filter",
                DisplayHint = DisplayHints.CHECK)]
        [QTMParameter(ArgumentName = "rdsTransmitString", DefaultValue = "OBVIRO-RDS", Description = "RDS Transmit String")]
        [QTMParameter(ArgumentName = "audioToneFreqHz", DefaultValue = "1000", UnitOfMeasure = "Hz", Description = "Audio Frequency")]
        [QTMParameter(ArgumentName = "carrierPowerdBm", DefaultValue = "-80.0", UnitOfMeasure = "dBm", Description = "Input Power Level at DUT")]
        [QTMParameter(ArgumentName = "pilotDeviationHz", DefaultValue = "6750", UnitOfMeasure = "Hz", Description = "Pilot Deviation")]
        [QTMParameter(ArgumentName = "rdsDeviationHz", DefaultValue = "2000", UnitOfMeasure = "Hz", Description = "RDS Deviation")]
        [QTMParameter(ArgumentName = "totalFmDeviationHz", DefaultValue = "75000", UnitOfMeasure = "Hz", Description = "Total Deviation")]
        public bool Util_SetupFmRdsSignal(double carrierPowerdBm, UInt32 carrierFreqKHz, UInt32 pilotDeviationHz, UInt32 rdsDeviationHz,
               UInt32 totalFmDeviationHz, FM_PREEMPHASIS preEmphasis, string rdsTransmitString, double audioToneFreqHz)
        {
            try
            {
                QTALogMgr.LogHeader("Util_SetupFmRdsSignal");
                double carrFreqMHz = (double)carrierFreqKHz / 1000.0;
                QTALogMgr.Log(string.Format("Frequency:\t{0:F} MHz", carrFreqMHz));
                QTALogMgr.Log(string.Format("RF Power:\t{0:F} dBm", carrierPowerdBm));
                QTALogMgr.Log(string.Format("Pilot Deviation:\t{0} Hz", pilotDeviationHz));
                QTALogMgr.Log(string.Format("RDS Deviation:\t{0} Hz", rdsDeviationHz));
                QTALogMgr.Log(string.Format("Total Deviation:\t{0} Hz", totalFmDeviationHz));
                QTALogMgr.Log(string.Format("RDS Transmit String:\t{0} Hz", rdsTransmitString));

                double stationCalPathloss = QTAStationCalMgr.GetPathLoss(FMStationCalPathname, carrFreqMHz);
                double correctedCarrierPower = carrierPowerdBm + stationCalPathloss;

                UInt32 carrierFreqHz = carrierFreqKHz * 1000;

                // Argument order differs from this method's own parameter order: pre-emphasis
                // comes before the RDS deviation and the transmit string.
                FMTestBox.SetupRdsFmSignal(carrierFreqHz, correctedCarrierPower, pilotDeviationHz, totalFmDeviationHz,
                    preEmphasis, rdsDeviationHz, rdsTransmitString, audioToneFreqHz);
                return true;

            }
            catch (Exception e)
            {
                QTALogMgr.Log("Util_SetupFmRdsSignal failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("Util_SetupFmRdsSignal failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }

        /*******************  FM Rx measurements ******************/

        [QTMTest]
        [QTMParameter(ArgumentName = "carrierPowerdBm", DefaultValue = "-102.0", UnitOfMeasure = "dBm", Description = "Input Power Level at DUT")]
        [QTMParameter(ArgumentName = "carrierFreqKHz", DefaultValue = "92500", UnitOfMeasure = "kHz", Description = "RF Frequency")]
        [QTMParameter("SNR", " ", "26", "99", "dB", "Audio SNR; lower limit must be specified in the QSPR test tree")]
        [QTMParameter(ArgumentName = "MaxRetries", DefaultValue = "3", Description = "Max # of retry attempts. " +
            "Retries happen if SNR < lower limit, or L&R measurements are unbalanced by more than 1 dB")]
        [QTMParameter(ArgumentName = "audioToneFreqHz", DefaultValue = "1000", UnitOfMeasure = "Hz", Description = "Audio Frequency")]
        public bool FmRxTest_Sensitivity_GONOGO(double carrierPowerdBm, UInt32 carrierFreqKHz, double audioToneFreqHz, int MaxRetries, out double SNR)
        {
            // Go/no-go sensitivity: sets a weak mono signal, waits, then measures SNR with retries
            // against the test tree's lower limit and reports the better channel. It returns true
            // whenever the measurement completes, whether or not SNR meets the limit, leaving the
            // limit comparison to whatever evaluates the SNR output. Any exception, including a
            // failed digital capture, leaves SNR at 0 and returns false.
            SNR = 0.0;
            try
            {
                // Marks the start of this test in the debug log with its name and frequency in
                // kHz.
                string currentTestName = QTMInfo.CurrentTestName;
                QTALogMgr.LogHeader(currentTestName);
                QTALogMgr.Debug("=================================================");
                QTALogMgr.Debug(currentTestName + "_" + carrierFreqKHz + "KHz");

                // Base name for capture files; the retry helper appends the capture index, giving
                // for example FM_Sens_GoNogo_F92500_0.
                string fileName = string.Format("FM_Sens_GoNogo_F{0}", carrierFreqKHz);

                double SNRBalanceExpectedDB = 1.0;      // max expected difference, in dB, between L & R SNR
                double leftSNR = 0.0;                   // measured SNR results
                double rightSNR = 0.0;

                double carrFreqMHz = (double)carrierFreqKHz / 1000.0;
                QTALogMgr.Log(string.Format("Frequency:\t{0:F} MHz", carrFreqMHz));
                QTALogMgr.Log(string.Format("RF Power:\t{0:F} dBm", carrierPowerdBm));

                // Fixed 22.5 kHz deviation and no pre-emphasis, the same mono conditions as
                // Util_SetupFmMonoSignal.
                UInt32 totalFmDeviationHz = 22500;
                QTALogMgr.Log(string.Format("Deviation:\t{0} Hz", totalFmDeviationHz));

                FM_PREEMPHASIS preEmphasis = FM_PREEMPHASIS.PRE_EMPHASIS_NONE;

                double stationCalPathloss = QTAStationCalMgr.GetPathLoss(FMStationCalPathname, carrFreqMHz);
                double correctedCarrierPower = carrierPowerdBm + stationCalPathloss;

                UInt32 carrierFreqHz = carrierFreqKHz * 1000;

                FMTestBox.SetupMonoFmSignal(carrierFreqHz, correctedCarrierPower, totalFmDeviationHz, preEmphasis, audioToneFreqHz);

                Wait(delayB4Measurements);      // allow settling time before capturing audio

                // ParamLL returns the lower limit of the SNR output parameter from the test
                // configuration, so retries stop as soon as both channels reach the pass level.
                double SNRThresh_dB = QTMInfo.ParamLL("SNR");
                // MaxRetries is passed as remeasureMaxCount, so 3 allows up to four captures.
                MeasureStereoSNRwithRetry(fileName, SNRThresh_dB, SNRBalanceExpectedDB, MaxRetries, out leftSNR, out rightSNR);

                SNR = Math.Max(leftSNR, rightSNR);     // return the best(maximum) SNR value
                QTALogMgr.Log(string.Format("SNR:\t{0:F} dB", SNR));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("FmRxTest_Sensitivity_GONOGO failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("FmRxTest_Sensitivity_GONOGO failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }

        [QTMTest]
        [QTMParameter(ArgumentName = "carrierPowerdBm", DefaultValue = "-47.0", UnitOfMeasure = "dBm", Description = "Input Power Level at DUT")]
        [QTMParameter(ArgumentName = "carrierFreqKHz", DefaultValue = "92500", UnitOfMeasure = "kHz", Description = "RF Frequency")]
        [QTMParameter(ArgumentName = "stereo", DefaultValue = "False", UnitOfMeasure = "boolean",
                    Description = "Enable Stereo Pilot?", DisplayHint = DisplayHints.CHECK)]
        [QTMParameter(ArgumentName = "pilotDeviationHz", DefaultValue = "6750", UnitOfMeasure = "Hz", Description = "Pilot Deviation")]
        [QTMParameter(ArgumentName = "totalFmDeviationHz", DefaultValue = "22500", UnitOfMeasure = "Hz", Description = "Total Deviation")]
        [QTMParameter("SNR", " ", "57", "99", "dB", "Audio SNR; lower limit must be specified in the QSPR test tree")]
        [QTMParameter(ArgumentName = "MaxRetries", DefaultValue = "3", Description = "Max # of retry attempts. " +
                    "Retries happen if SNR < lower limit, or L&R measurements are unbalanced by more than 1 dB")]
        [QTMParameter(ArgumentName = "audioToneFreqHz", DefaultValue = "1000", UnitOfMeasure = "Hz", Description = "Audio Frequency")]
        public bool FmRxTest_MaxSNR(double carrierPowerdBm, UInt32 carrierFreqKHz, bool stereo, UInt32 pilotDeviationHz,
            UInt32 totalFmDeviationHz, double audioToneFreqHz, int MaxRetries, out double SNR)
        {
            // Measures SNR at a strong carrier in mono or stereo: the stereo flag selects both the
            // signal setup and the file name, while retries, limit handling and the better-channel
            // result work as in the go/no-go test. Pilot deviation is used only in stereo mode,
            // and pre-emphasis is always off.
            SNR = 0.0;
            try
            {
                string currentTestName = QTMInfo.CurrentTestName;
                QTALogMgr.LogHeader(currentTestName);
                QTALogMgr.Debug("=================================================");
                QTALogMgr.Debug(currentTestName + "_" + carrierFreqKHz + "KHz");

                string fmModeName;
                if (stereo)
                {
                    fmModeName = "stereo";
                }
                else
                {
                    fmModeName = "mono";
                }
                // Names captures such as FM_MaxSNR_stereo_F92500, which the retry helper extends
                // with the capture index.
                string fileName = string.Format("FM_MaxSNR_{0}_F{1}", fmModeName, carrierFreqKHz);

                double SNRBalanceExpectedDB = 1.0;      // max expected difference, in dB, between L & R SNR
                double leftSNR = 0.0;                   // measured SNR results
                double rightSNR = 0.0;

                double carrFreqMHz = (double)carrierFreqKHz / 1000.0;
                QTALogMgr.Log(string.Format("Frequency:\t{0:F} MHz", carrFreqMHz));
                QTALogMgr.Log(string.Format("RF Power:\t{0:F} dBm", carrierPowerdBm));

                if (stereo)
                {
                    QTALogMgr.Log("Stereo Modulation");
                    QTALogMgr.Log(string.Format("Pilot Dev.:\t{0} Hz", pilotDeviationHz));
                }
                else
                {
                    QTALogMgr.Log("Mono Modulation");
                }
                QTALogMgr.Log(string.Format("Deviation:\t{0} Hz", totalFmDeviationHz));

                FM_PREEMPHASIS preEmphasis = FM_PREEMPHASIS.PRE_EMPHASIS_NONE;

                double stationCalPathloss = QTAStationCalMgr.GetPathLoss(FMStationCalPathname, carrFreqMHz);
                double correctedCarrierPower = carrierPowerdBm + stationCalPathloss;

                UInt32 carrierFreqHz = carrierFreqKHz * 1000;

                // Stereo adds the pilot at pilotDeviationHz; the mono branch ignores that
                // parameter.
                if (stereo)
                {
                    FMTestBox.SetupStereoFmSignal(carrierFreqHz, correctedCarrierPower, pilotDeviationHz, totalFmDeviationHz, preEmphasis, audioToneFreqHz);
                }
                else
                {
                    FMTestBox.SetupMonoFmSignal(carrierFreqHz, correctedCarrierPower, totalFmDeviationHz, preEmphasis, audioToneFreqHz);
                }

                Wait(delayB4Measurements);      // allow settling time before capturing audio

                // Lower limit of the SNR parameter, used as the retry threshold as in the go/no-go
                // test.
                double SNRThresh_dB = QTMInfo.ParamLL("SNR");
                MeasureStereoSNRwithRetry(fileName, SNRThresh_dB, SNRBalanceExpectedDB, MaxRetries, out leftSNR, out rightSNR);

                SNR = Math.Max(leftSNR, rightSNR);     // return the best(maximum) SNR value
                QTALogMgr.Log(string.Format("SNR:\t{0:F} dB", SNR));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("FmRxTest_MaxSNR failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("FmRxTest_MaxSNR failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }

        [QTMTest]
        [QTMParameter(ArgumentName = "carrierPowerdBm", DefaultValue = "-90.0", UnitOfMeasure = "dBm", Description = "Input Power Level at DUT")]
        [QTMParameter(ArgumentName = "carrierFreqKHz", DefaultValue = "92500", UnitOfMeasure = "kHz", Description = "RF Frequency")]
        [QTMParameter("SNR", " ", "45", "99", "dB", "Audio SNR; lower limit must be specified in the QSPR test tree")]
        [QTMParameter(ArgumentName = "MaxRetries", DefaultValue = "3", Description = "Max # of retry attempts. " +
            "Retries happen if SNR < lower limit, or L&R measurements are unbalanced by more than 1 dB")]
        [QTMParameter(ArgumentName = "audioToneFreqHz", DefaultValue = "1000", UnitOfMeasure = "Hz", Description = "Audio Frequency")]
        [QTMParameter(ArgumentName = "amFreqHz", DefaultValue = "400", UnitOfMeasure = "Hz", Description = "AM Frequency")]
        [QTMParameter(ArgumentName = "amDepthPercent", DefaultValue = "30", UnitOfMeasure = "%", Description = "AM Depth")]
        public bool FmRxTest_IntermediateSNR(double carrierPowerdBm, UInt32 carrierFreqKHz, double audioToneFreqHz,
            UInt32 amFreqHz, UInt32 amDepthPercent, int MaxRetries, out double SNR)
        {
            // Measures SNR on a mono signal to which the instrument adds amplitude modulation at
            // amFreqHz and amDepthPercent, 400 Hz at 30 % by default; otherwise it follows the
            // go/no-go sensitivity flow, including the retry threshold taken from the SNR lower
            // limit.
            SNR = 0.0;
            try
            {
                string currentTestName = QTMInfo.CurrentTestName;
                QTALogMgr.LogHeader(currentTestName);
                QTALogMgr.Debug("=================================================");
                QTALogMgr.Debug(currentTestName + "_" + carrierFreqKHz + "KHz");

                string fileName = string.Format("FM_IntermediateSNR_F{0}", carrierFreqKHz);

                double SNRBalanceExpectedDB = 1.0;      // max expected difference, in dB, between L & R SNR
                double leftSNR = 0.0;                   // measured SNR results
                double rightSNR = 0.0;

                double carrFreqMHz = (double)carrierFreqKHz / 1000.0;
                QTALogMgr.Log(string.Format("Frequency:\t{0:F} MHz", carrFreqMHz));
                QTALogMgr.Log(string.Format("RF Power:\t{0:F} dBm", carrierPowerdBm));
                UInt32 totalFmDeviationHz = 22500;
                QTALogMgr.Log(string.Format("Deviation:\t{0} Hz", totalFmDeviationHz));
                FM_PREEMPHASIS preEmphasis = FM_PREEMPHASIS.PRE_EMPHASIS_NONE;

                double stationCalPathloss = QTAStationCalMgr.GetPathLoss(FMStationCalPathname, carrFreqMHz);
                double correctedCarrierPower = carrierPowerdBm + stationCalPathloss;

                UInt32 carrierFreqHz = carrierFreqKHz * 1000;

                // The only setup call in the class that adds amplitude modulation; deviation and
                // pre-emphasis are fixed as in the mono tests.
                FMTestBox.SetupMonoFmWithAmDistortion(carrierFreqHz, correctedCarrierPower, totalFmDeviationHz, preEmphasis, audioToneFreqHz, amFreqHz, amDepthPercent);

                Wait(delayB4Measurements);      // allow settling time before capturing audio

                double SNRThresh_dB = QTMInfo.ParamLL("SNR");
                MeasureStereoSNRwithRetry(fileName, SNRThresh_dB, SNRBalanceExpectedDB, MaxRetries, out leftSNR, out rightSNR);

                SNR = Math.Max(leftSNR, rightSNR);     // return the best(maximum) SNR value
                QTALogMgr.Log(string.Format("SNR:\t{0:F} dB", SNR));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("FmRxTest_IntermediateSNR() failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("FmRxTest_IntermediateSNR() failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }

        [QTMTest]
        [QTMParameter(ArgumentName = "carrierPowerdBm", DefaultValue = "-47.0", UnitOfMeasure = "dBm", Description = "Input Power Level at DUT")]
        [QTMParameter(ArgumentName = "carrierFreqKHz", DefaultValue = "92500", UnitOfMeasure = "kHz", Description = "RF Frequency")]
        [QTMParameter(ArgumentName = "stereo", DefaultValue = "False", UnitOfMeasure = "boolean",
                    Description = "Enable Stereo Pilot?", DisplayHint = DisplayHints.CHECK)]
        [QTMParameter(ArgumentName = "pilotDeviationHz", DefaultValue = "6750", UnitOfMeasure = "Hz", Description = "Pilot Deviation")]
        [QTMParameter(ArgumentName = "totalFmDeviationHz", DefaultValue = "75000", UnitOfMeasure = "Hz", Description = "Total Deviation")]
        [QTMParameter("THD_percent", " ", "0", "0.8", "%", "Audio THD; upper limit must be specified in the QSPR test tree")]
        [QTMParameter(ArgumentName = "MaxRetries", DefaultValue = "3", Description = "Max # of retry attempts. " +
            "Retries happen if THD > upper limit, or L&R measurements are unbalanced by more than 1 dB")]
        [QTMParameter(ArgumentName = "audioToneFreqHz", DefaultValue = "1000", UnitOfMeasure = "Hz", Description = "Audio Frequency")]
        public bool FmRxTest_THD(double carrierPowerdBm, UInt32 carrierFreqKHz, bool stereo, UInt32 pilotDeviationHz,
            UInt32 totalFmDeviationHz, double audioToneFreqHz, int MaxRetries, out double THD_percent)
        {
            // Measures audio distortion in mono or stereo through MeasureStereoTHDwithRetry, using
            // the THD parameter's upper limit as the retry threshold, and returns the lower of the
            // two channel results. Like the SNR tests it returns true whenever the measurement
            // completes, leaving the limit check to the caller, and false with THD_percent 0 on
            // any exception.
            THD_percent = 0.0;
            try
            {
                string currentTestName = QTMInfo.CurrentTestName;
                QTALogMgr.LogHeader(currentTestName);
                QTALogMgr.Debug("=================================================");
                QTALogMgr.Debug(currentTestName + "_" + carrierFreqKHz + "KHz");

                string fmModeName;
                if (stereo)
                {
                    fmModeName = "stereo";
                }
                else
                {
                    fmModeName = "mono";
                }
                // Encodes frequency, mode, deviation and tone, e.g.
                // FM_THD_F92500_mono_D75000_T1000, so runs under different conditions get
                // different capture names.
                string fileName = string.Format("FM_THD_F{0}_{1}_D{2}_T{3}", carrierFreqKHz, fmModeName, totalFmDeviationHz, audioToneFreqHz);

                double THDBalanceExpectedDB = 1.0;      // max expected difference, in dB, between L & R THD
                double leftTHD = 0.0;                   // measured THD results
                double rightTHD = 0.0;

                double carrFreqMHz = (double)carrierFreqKHz / 1000.0;
                QTALogMgr.Log(string.Format("Frequency:\t{0:F} MHz", carrFreqMHz));
                QTALogMgr.Log(string.Format("RF Power:\t{0:F} dBm", carrierPowerdBm));
                if (stereo)
                {
                    QTALogMgr.Log("Stereo Modulation");
                    QTALogMgr.Log(string.Format("Pilot Dev.:\t{0} Hz", pilotDeviationHz));
                }
                else
                {
                    QTALogMgr.Log("Mono Modulation");
                }
                QTALogMgr.Log(string.Format("Deviation:\t{0} Hz", totalFmDeviationHz));
                QTALogMgr.Log(string.Format("Audio tone freq:\t{0} Hz", audioToneFreqHz));

                FM_PREEMPHASIS preEmphasis = FM_PREEMPHASIS.PRE_EMPHASIS_NONE;

                double stationCalPathloss = QTAStationCalMgr.GetPathLoss(FMStationCalPathname, carrFreqMHz);
                double correctedCarrierPower = carrierPowerdBm + stationCalPathloss;

                UInt32 carrierFreqHz = carrierFreqKHz * 1000;

                if (stereo)
                {
                    FMTestBox.SetupStereoFmSignal(carrierFreqHz, correctedCarrierPower, pilotDeviationHz, totalFmDeviationHz, preEmphasis, audioToneFreqHz);
                }
                else
                {
                    FMTestBox.SetupMonoFmSignal(carrierFreqHz, correctedCarrierPower, totalFmDeviationHz, preEmphasis, audioToneFreqHz);
                }

                Wait(delayB4Measurements);      // allow settling time before capturing audio

                // ParamUL returns the upper limit of the THD_percent parameter; retries continue
                // while either channel's best stays above it.
                double THDThreshPercent = QTMInfo.ParamUL("THD_percent");
                // THDBalanceExpectedDB is compared with 20 * log10(left / right), not with a plain
                // difference.
                MeasureStereoTHDwithRetry(fileName, THDThreshPercent, THDBalanceExpectedDB, MaxRetries, out leftTHD, out rightTHD);

                THD_percent = Math.Min(leftTHD, rightTHD);     // return the best(minimum) THD value
                QTALogMgr.Log(string.Format("THD:\t{0:F} %", THD_percent));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("FmRxTest_THD() failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("FmRxTest_THD() failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("FmSens", " ", "-115", "-102", "dBm", "Sensitivity level where SNR=26 dB")]
        [QTMParameter(ArgumentName = "PowerStart", DefaultValue = "-108.0", UnitOfMeasure = "dBm", Description = "Start Power for iterative search")]
        [QTMParameter(ArgumentName = "PowerStep", DefaultValue = "1.0", UnitOfMeasure = "dB", Description = "Step size for iterative search")]
        [QTMParameter(ArgumentName = "PowerMax", DefaultValue = "-90.0", UnitOfMeasure = "dBm", Description = "Max power for iterative search")]
        [QTMParameter(ArgumentName = "PowerMin", DefaultValue = "-114.0", UnitOfMeasure = "dBm", Description = "Min power for iterative search")]
        [QTMParameter(ArgumentName = "SNRTarget", DefaultValue = "26.0", UnitOfMeasure = "dB", Description = "SNR target for iterative search")]
        [QTMParameter(ArgumentName = "carrierFreqKHz", DefaultValue = "92500", UnitOfMeasure = "kHz", Description = "RF Frequency")]
        [QTMParameter(ArgumentName = "MaxRetries", DefaultValue = "3", Description = "Max # of retry attempts. " +
            "Retries happen if SNR < 10 dB, or L&R measurements are unbalanced by more than 1 dB")]
        [QTMParameter(ArgumentName = "audioToneFreqHz", DefaultValue = "1000", UnitOfMeasure = "Hz", Description = "Audio Frequency")]
        public bool FmRxTest_Sensitivity_Characterization(double PowerStart, double PowerStep,
            double PowerMax, double PowerMin, double SNRTarget, UInt32 carrierFreqKHz,
            double audioToneFreqHz, int MaxRetries, out double FmSens)
        {
            // Searches for the carrier power at which SNR crosses SNRTarget. It measures first at
            // PowerStart; if that SNR is below target the power then rises by PowerStep each
            // iteration, otherwise it falls. The search stops when two consecutive measurements
            // bracket the target or the power leaves [PowerMin, PowerMax], and the crossing is
            // then found by linear interpolation between the last two points. Returns true only
            // when a crossing is found; FmSens stays 0 otherwise.
            bool success = false;
            FmSens = 0.0;
            try
            {
                string currentTestName = QTMInfo.CurrentTestName;
                QTALogMgr.LogHeader(currentTestName);
                QTALogMgr.Debug("=================================================");
                QTALogMgr.Debug(currentTestName + "_" + carrierFreqKHz + "KHz");

                // SNR starts at 0, so previousSNR on the first iteration is 0 and carries no
                // measurement; the first-iteration block below discards that comparison.
                double SNR = 0.0;
                double previousSNR = 0.0;
                double previousPower = 0.0;

                // Used as the retry helper's threshold instead of SNRTarget, so retries happen
                // only for captures below 10 dB or unbalanced by more than 1 dB, not for every
                // level below target.
                const double SNRfindThresh = 10.0;           // min SNR(dB) required for section 1 : find the iter where we hit SNR>= 10
                string fileName = string.Format("FM_SensChar_F{0}", carrierFreqKHz);

                double SNRBalanceExpectedDB = 1.0;      // max expected difference, in dB, between L & R SNR
                double leftSNR = 0.0;                   // measured SNR results
                double rightSNR = 0.0;

                // Forces the first step downward whatever sign the caller gave, e.g. 1.0 and -1.0
                // both become -1.0; the first-iteration block may flip it upward.
                PowerStep = -Math.Abs(PowerStep);

                double carrFreqMHz = (double)carrierFreqKHz / 1000.0;

                // A start of exactly 0 means none was given; with PowerMax -90 and PowerMin -114
                // the search then starts at -102 dBm.
                if (PowerStart == 0)
                {
                    PowerStart = (PowerMax + PowerMin) / 2;     // default to start in middle of given power range and drop power by 1dB until we reach SNR=SNRTarget
                }
                // Clamps the start into range: -120 with PowerMin -114 becomes -114, and -80 with
                // PowerMax -90 becomes -90.
                PowerStart = Math.Min(PowerStart, PowerMax);
                PowerStart = Math.Max(PowerStart, PowerMin);

                // Checked after the clamp, but an invalid range throws before any signal is set,
                // so the clamped start is never used in that case.
                if (PowerMin >= PowerMax)
                {
                    throw new FMCustomException("Input parameter PowerMax must exceed PowerMin");
                }

                QTALogMgr.Log(string.Format("Frequency\t{0:F} MHz", carrFreqMHz));

                UInt32 totalFmDeviationHz = 22500;
                QTALogMgr.Log(string.Format("Deviation:\t{0} Hz", totalFmDeviationHz));

                FM_PREEMPHASIS preEmphasis = FM_PREEMPHASIS.PRE_EMPHASIS_NONE;

                // Path loss depends only on frequency here, so it is read once and reused for
                // every power step.
                double stationCalPathloss = QTAStationCalMgr.GetPathLoss(FMStationCalPathname, carrFreqMHz);
                double correctedCarrierPower = PowerStart + stationCalPathloss;

                UInt32 carrierFreqHz = carrierFreqKHz * 1000;

                // The full signal is configured once; later iterations change only its power
                // through AdjustFmSignalPower.
                FMTestBox.SetupMonoFmSignal(carrierFreqHz, correctedCarrierPower, totalFmDeviationHz, preEmphasis, audioToneFreqHz);

                QTALogMgr.Log("Iter\tLevel\tSNR(dB)");

                double carrierPowerdBm = PowerStart;
                // iter counts completed measurements; promisingSlopeFound and done are the loop's
                // two exit conditions.
                int iter = 0;
                bool promisingSlopeFound = false;
                bool done = false;
                do
                {
                    // Polled at the start of each power step, so a stop request ends the search
                    // before the next capture, through the catch below.
                    if (QTMInfo.CheckForAnyStopAbortMsg)
                    {
                        throw new FMCustomException("Test Aborted by User");
                    }

                    // The previous point is saved before stepping so the bracket test and the
                    // interpolation can use the last two measurements.
                    previousPower = carrierPowerdBm;
                    previousSNR = SNR;

                    // The first iteration measures at PowerStart itself; each later one moves by
                    // PowerStep, e.g. -108, -109, -110 for a falling search with step 1.
                    if (iter > 0)
                    {
                        carrierPowerdBm = carrierPowerdBm + PowerStep;       // step carrier power 
                    }
                    QTALogMgr.Debug(string.Format("RF Level:\t{0:F} dBm", carrierPowerdBm));
                    // Same additive correction as at setup, applied to each new level.
                    correctedCarrierPower = carrierPowerdBm + stationCalPathloss;

                    FMTestBox.AdjustFmSignalPower(correctedCarrierPower);

                    Wait(delayB4Measurements);      // allow settling time before capturing audio

                    // Distinct capture name per level, e.g. FM_SensChar_F92500_P-108.00; the retry
                    // helper adds the capture index.
                    fileName = string.Format("FM_SensChar_F{0}_P{1:F}", carrierFreqKHz, carrierPowerdBm);
                    MeasureStereoSNRwithRetry(fileName, SNRfindThresh, SNRBalanceExpectedDB, MaxRetries, out leftSNR, out rightSNR);

                    // The better channel is taken as the SNR at this level.
                    SNR = Math.Max(leftSNR, rightSNR);     // return the best(maximum) SNR value

                    iter++;

                    // True when the target lies between the previous and current SNR, inclusive at
                    // both ends, in either direction. With target 26, previous 27.5 and current
                    // 24.8 it is true; with 27.5 then 26.9 it is false and the search continues.
                    promisingSlopeFound = ((previousSNR >= SNRTarget) && (SNR <= SNRTarget)) ||
                                          ((previousSNR <= SNRTarget) && (SNR >= SNRTarget));

                    QTALogMgr.Log(string.Format("{0}\t{1:F}\t{2:F}", iter, carrierPowerdBm, SNR));

                    // On the first pass the bracket test compared against the initial 0 and is
                    // discarded. If the first SNR is below target the step sign flips so power
                    // rises: a start of -108 dBm giving 20 dB with step -1 continues at -107, -106
                    // and so on.
                    if (iter == 1)
                    {
                        promisingSlopeFound = false;
                        if (SNR < SNRTarget)
                        {
                            PowerStep = PowerStep * -1;       //flip the sign, so we start to increase carrier power  
                        }
                    }

                    // The range is checked after measuring, so the last measurement can lie one
                    // step outside: with PowerMin -114 and step -1 the loop still measures -115
                    // before stopping.
                    done = ((carrierPowerdBm > PowerMax) || (carrierPowerdBm < PowerMin));
                } while ((!done) && (!promisingSlopeFound));


                //------- done with the search ------

                if (promisingSlopeFound)
                {
                    // An exact hit at either point is used directly; otherwise the two points lie
                    // strictly on opposite sides of the target, so their SNRs differ and
                    // Interpolate cannot return its Double.MaxValue sentinel here.
                    if (previousSNR == SNRTarget)
                    {
                        FmSens = previousPower;
                    }
                    else if (SNR == SNRTarget)
                    {
                        FmSens = carrierPowerdBm;
                    }
                    else
                    {
                        // Power is x and SNR is y. With previous -105 dBm at 27.5 dB, current -106
                        // dBm at 24.8 dB and target 26: deltaY = -1.5, deltaY1 = -2.7 and deltaX =
                        // -1, so the result is -105 + (-1.5 * -1 / -2.7) = -105.56 dBm.
                        FmSens = Interpolate(previousPower, carrierPowerdBm, previousSNR, SNR, SNRTarget);
                    }

                    QTALogMgr.Log(string.Format("SNR = {0:F} dB @{1:F} dBm (interpolated)", SNRTarget, FmSens));
                    QTALogMgr.Log(string.Format("FM Sensitivity = {0:F} dBm", FmSens));
                }
                else
                {
                    // Reached when the power left [PowerMin, PowerMax] without bracketing the
                    // target; FmSens stays 0 and the step reports false.
                    QTALogMgr.Log(string.Format("Error: SNR loop exited without finding target SNR value @{0:F} MHz", carrFreqMHz));
                    QTALogMgr.Error(string.Format("SNR loop exited without finding target SNR value @{0:F} MHz", carrFreqMHz));
                }

                // success is false on this path and in the catch, and true only when a crossing
                // was found.
                success = promisingSlopeFound;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("FmRxTest_Sensitivity_Characterization() failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("FmRxTest_Sensitivity_Characterization() failed: " + e.Message + "(" + e.Source + ")");
                success = false;
            }

            return success;
        }

       
            
        [QTMTest]
        [QTMParameter("BLER_percent", "", "0", "5.0", "%", "Block Error Rate; upper limit must be specified in the QSPR test tree")]
        [QTMParameter("TotalRdsBlockErrors", "", "", "", "count", "# of RDS Block Errors")]
        [QTMParameter("TotalRdsBlocks", "", "", "", "count", "# of RDS Blocks")]
        [QTMParameter("TotalRdsGroups", "", "", "", "count", "# of RDS Groups")]
        [QTMParameter("ElapsedTime", "", "", "", "seconds", "time duration of the BLER measurement")]
        [QTMParameter(ArgumentName = "carrierPowerdBm", DefaultValue = "-90.0", UnitOfMeasure = "dBm", Description = "Input Power Level at DUT")]
        [QTMParameter(ArgumentName = "carrierFreqKHz", DefaultValue = "92500", UnitOfMeasure = "kHz", Description = "RF Frequency")]
        [QTMParameter(ArgumentName = "pilotDeviationHz", DefaultValue = "6750", UnitOfMeasure = "Hz", Description = "Pilot Deviation")]
        [QTMParameter(ArgumentName = "rdsDeviationHz", DefaultValue = "2000", UnitOfMeasure = "Hz", Description = "RDS Deviation")]
        [QTMParameter(ArgumentName = "totalFmDeviationHz", DefaultValue = "75000", UnitOfMeasure = "Hz", Description = "Total Deviation")]
        [QTMParameter(ArgumentName = "preEmphasis", DefaultValue = "PRE_EMPHASIS_75US", UnitOfMeasure = "us", Description = "Time Constant of Pre-emphasis filter",
                    DisplayHint = DisplayHints.CHECK)]
        [QTMParameter(ArgumentName = "rdsTransmitString", DefaultValue = "OBVIRO-RDS", Description = "RDS Transmit String")]
        [QTMParameter(ArgumentName = "audioToneFreqHz", DefaultValue = "1000", UnitOfMeasure = "Hz", Description = "Audio Frequency")]
        [QTMParameter(ArgumentName = "MinNumBlocks", DefaultValue = "5000", UnitOfMeasure = "count", Description = "Min # of Blocks for BLER calculation")]
        [QTMParameter(ArgumentName = "DelayBeforeMeasurement", DefaultValue = "1", UnitOfMeasure = "seconds", Description = "Delay between enabling RDS signal and measureing BLER")]
        [QTMParameter(ArgumentName = "TimeOutPercent", DefaultValue = "110.0", UnitOfMeasure = "%", Description = "Percentage of expected time to wait for " +
            "MinNumBlocks before aborting the test")]
        [QTMParameter(ArgumentName = "ExitEarlyIfFailing", DefaultValue = "True", UnitOfMeasure = "boolean", Description = "Exit test early if TotalRdsBlockErrors guarantees " +
            "the test is going to fail")]

        public bool FmRxTest_RDS_BLER(double carrierPowerdBm, UInt32 carrierFreqKHz, UInt32 pilotDeviationHz, UInt32 rdsDeviationHz,
                UInt32 totalFmDeviationHz, FM_PREEMPHASIS preEmphasis, string rdsTransmitString, double audioToneFreqHz, int MinNumBlocks,
                int DelayBeforeMeasurement, double TimeOutPercent, bool ExitEarlyIfFailing,
                out double BLER_percent, out UInt32 TotalRdsBlockErrors, out UInt32 TotalRdsBlocks, out UInt32 TotalRdsGroups, out int ElapsedTime)
        {
            // Measures RDS block error rate on a stereo RDS signal: it configures the signal, asks
            // the phone to pass every RDS group to the client, waits, resets the phone's counters,
            // then polls them about once per second. Polling ends when MinNumBlocks blocks are
            // counted, when a timeout derived from the expected block rate passes, or when the
            // error count already exceeds what the limit allows. BLER_percent starts at 100 and
            // keeps that value until at least one block is counted. The step returns true even
            // after a timeout or early exit; exceptions, including an abort request or 15 s with
            // no groups, return false.
            BLER_percent = 100;
            TotalRdsBlockErrors = 0;
            TotalRdsBlocks = 0;
            TotalRdsGroups = 0;
            ElapsedTime = 0;


            try
            {
                string currentTestName = QTMInfo.CurrentTestName;
                QTALogMgr.LogHeader(currentTestName);
                QTALogMgr.Debug("=================================================");
                QTALogMgr.Debug(currentTestName + "_" + carrierFreqKHz + "KHz");

                QTALogMgr.Debug("secs\tErrors\tBlocks\tBLER (%)");

                // Values below 100 % are rejected before any signal is set.
                if (TimeOutPercent < 100)
                {
                    throw new FMCustomException(String.Format("Invalid value {0:F} for parameter TimeOutPercent. Value must >= 100%", TimeOutPercent));
                }

                // Expected seconds to receive MinNumBlocks at the 46.3 blocks per second this code
                // uses: 5000 blocks gives about 107.99 s.
                double expectedDurationSec = MinNumBlocks / 46.3;   // time needed to receive MinNumBlocks

                // Timeout in whole seconds, truncated and then increased by one: with
                // TimeOutPercent 110, 1.1 * 107.99 = 118.79 becomes 118 + 1 = 119 s, so timeoutMs
                // below is 119,000, using delayB4Measurements as 1000 ms per second. The
                // failing-error threshold below is 1 + limit * MinNumBlocks / 100, e.g. 1 + 5.0 *
                // 5000 / 100 = 251 errors.
                int expectedTimeSec = 1 + (int)(Math.Truncate(TimeOutPercent / 100 * expectedDurationSec));

                // timeout for collecting MinNumBlocks, in msec
                int timeoutMs = delayB4Measurements * expectedTimeSec;

                // block error count that guarantees the test will fail
                int maxBlockErrors = (int)(1 + QTMInfo.ParamUL("BLER_percent") * MinNumBlocks / 100);

                // Counters needed only as ref targets of the read call; the test uses the error
                // and group totals and ignores the rest.
                UInt32 TotalRdsGroup0 = 0;
                UInt32 TotalRdsGroup2 = 0;
                UInt32 TotalRdsProcessedGroup0 = 0;
                UInt32 TotalRdsProcessedGroup2 = 0;
                UInt32 TotalRdsBlockB = 0;
                UInt32 TotalRdsGroupFiltered = 0;
                UInt32 TotalRdsChangeFiltered = 0;

                double carrFreqMHz = (double)carrierFreqKHz / 1000.0;
                QTALogMgr.Log(string.Format("Frequency:\t{0:F} MHz", carrFreqMHz));
                QTALogMgr.Log(string.Format("RF Level:\t{0:F} dBm", carrierPowerdBm));

                // Same additive path-loss correction as the other receive tests.
                double stationCalPathloss = QTAStationCalMgr.GetPathLoss(FMStationCalPathname, carrFreqMHz);
                double correctedCarrierPower = carrierPowerdBm + stationCalPathloss;

                UInt32 carrierFreqHz = carrierFreqKHz * 1000;

                FMTestBox.SetupRdsFmSignal(carrierFreqHz, correctedCarrierPower, pilotDeviationHz,
                    totalFmDeviationHz, preEmphasis, rdsDeviationHz, rdsTransmitString, audioToneFreqHz);

                // enabled all groups, and pass to client every group
                phone.FTM_FM_RX_RDS_GROUP_OPTIONS(0xFFFFFFFF, 1, Phone.FM_RxRdsChangeFilter.DISABLED);

                // DelayBeforeMeasurement is in seconds and is scaled by delayB4Measurements, so
                // the default 1 waits 1000 ms.
                Wait(DelayBeforeMeasurement * delayB4Measurements);    // wait for error to stabilize
                // Reading with the reset flag set clears the phone's counters so that errors
                // decoded while the signal settled are excluded; the ref values it fills are
                // overwritten by the first poll.
                byte resetCounters = 1;    // 1 = reset the counters
                phone.FTM_FM_RX_READ_RDS_GROUP_COUNTERS(resetCounters, ref TotalRdsBlockErrors, ref TotalRdsGroups,
                        ref TotalRdsGroup0, ref TotalRdsGroup2, ref TotalRdsBlockB, ref TotalRdsProcessedGroup0,
                        ref TotalRdsProcessedGroup2, ref TotalRdsGroupFiltered, ref TotalRdsChangeFiltered);

                // Timing starts now but is restarted when the first groups appear, so the block
                // timeout counts from the first decoded data.
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                // Group total from the previous poll; a change from 0 to a positive count marks
                // the first arrival.
                UInt32 TotalRdsGroups_Prev = 0;
                do
                {
                    Wait(delayB4Measurements);      // wait until more groups are decoded
                    // A stop or abort request ends the test through the catch, which returns
                    // false.
                    if (QTMInfo.CheckForAnyStopAbortMsg)
                    {
                        throw new FMCustomException("Test Aborted by User");
                    }

                    resetCounters = 0;      // 0 = read without resetting the counters
                    phone.FTM_FM_RX_READ_RDS_GROUP_COUNTERS(resetCounters, ref TotalRdsBlockErrors, ref TotalRdsGroups,
                        ref TotalRdsGroup0, ref TotalRdsGroup2, ref TotalRdsBlockB, ref TotalRdsProcessedGroup0,
                        ref TotalRdsProcessedGroup2, ref TotalRdsGroupFiltered, ref TotalRdsChangeFiltered);

                    // Because the restart happens only on that first arrival, the 15 s no-data
                    // check below still measures from the initial start while groups remain at
                    // zero.
                    if ((TotalRdsGroups > 0) && (TotalRdsGroups_Prev == 0))    // reset stopwatch when first groups arrive
                    {
                        stopwatch.Reset();
                        stopwatch.Start();
                    }


                    // Each RDS group counts as four blocks, so 1250 groups give 5000 blocks; the
                    // multiplication is unsigned.
                    TotalRdsBlocks = 4 * TotalRdsGroups;
                    // Computed on every poll for the log; it replaces BLER_percent only once
                    // blocks exist, e.g. 12 errors over 5000 blocks gives 0.24 %.
                    double totalBLER_Percent = (double)(100 * TotalRdsBlockErrors) / (double)TotalRdsBlocks;
                    if (TotalRdsBlocks > 0)
                    {
                        BLER_percent = totalBLER_Percent;
                    }

                    // Seconds since the last stopwatch start, rounded for the debug table.
                    double elapsedTimeSec = Math.Round((double)stopwatch.ElapsedMilliseconds / 1000.0, 0);
                    QTALogMgr.Debug(string.Format("{0}\t{1}\t{2}\t{3:F}", elapsedTimeSec, TotalRdsBlockErrors, TotalRdsBlocks, totalBLER_Percent));

                    // No groups at all 15 s after polling began ends the test: ElapsedTime is
                    // filled before throwing, and the catch returns false.
                    if ((stopwatch.ElapsedMilliseconds > 15000) && (TotalRdsGroups == 0))
                    {
                        // timeout
                        ElapsedTime = (int)Math.Round((double)stopwatch.ElapsedMilliseconds / 1000.0);
                        throw new FMCustomException("TotalRdsGroups indicates zero group count. Aborting test");
                    }

                    // "guarantee" failure high exit criteria
                    if (ExitEarlyIfFailing && (TotalRdsBlockErrors > maxBlockErrors))
                    {
                        // early exit criteria : expected to fail - # of block errors received already exceed the threshold
                        QTALogMgr.Log("Exiting test early as TotalRdsBlockErrors count guarantees the test will fail");
                        QTALogMgr.Debug("Exiting test early as TotalRdsBlockErrors count guarantees the test will fail");
                        // break skips the loop condition; the elapsed time and counts are still
                        // logged below and the step returns true with the BLER so far. With a
                        // 251-error threshold, the 252nd error triggers this.
                        break;
                    }


                    // Saved only on polls that did not exit early.
                    TotalRdsGroups_Prev = TotalRdsGroups;      // save for next iter
                } while ((TotalRdsBlocks < MinNumBlocks) && (stopwatch.ElapsedMilliseconds < timeoutMs));

                // The loop ends when MinNumBlocks blocks are counted, the timeout passes, or the
                // early-exit break fires.
                stopwatch.Stop();

                ElapsedTime = (int)Math.Round((double)stopwatch.ElapsedMilliseconds / 1000.0);
                // A timeout is logged as an error but does not fail the step; BLER_percent
                // reflects the blocks counted so far.
                if ((stopwatch.ElapsedMilliseconds > timeoutMs) && (TotalRdsBlocks < MinNumBlocks))
                {
                    string errMsg = String.Format("{0}% timeout ({1} seconds) exceeded before {2} Blocks were decoded. RDS data is being missed.",
                            TimeOutPercent, expectedTimeSec, MinNumBlocks);
                    QTALogMgr.Log(errMsg);
                    QTALogMgr.Debug(errMsg);
                    QTALogMgr.Error(errMsg);
                }

                QTALogMgr.Log(string.Format("Block Errors:\t{0}", TotalRdsBlockErrors));
                QTALogMgr.Log(string.Format("Total Blocks:\t{0}", TotalRdsBlocks));
                QTALogMgr.Log(string.Format("Total Groups:\t{0}", TotalRdsGroups));

                QTALogMgr.Log(string.Format("BLER:\t{0:F} %", BLER_percent));
                QTALogMgr.Log(string.Format("Elapsed Time:\t{0} seconds", ElapsedTime));


                // Returns true without comparing BLER with its limit.
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Error: FmRxTest_RDS_BLER failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("FmRxTest_RDS_BLER failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }

        /// <summary>
        /// Blocks the calling thread for the given milliseconds; every settling and polling delay
        /// in the class goes through here.
        /// </summary>
        void Wait(int milliSeconds)
        {
            System.Threading.Thread.Sleep(milliSeconds);
        }

        /// <summary>
        /// Formats an exception into three CRLF-terminated lines (caller, Source, Message), the
        /// first reading, for example, ConnectToFmTester() threw an exception., then passes the
        /// text to SetAndPrintError to log it and fill the caller's error string.
        /// </summary>
        void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {
            string errorMessage = callerName + " threw an exception.\r\n";
            errorMessage = errorMessage + "Source: " + ex.Source + "\r\n";
            errorMessage = errorMessage + "Message: " + ex.Message + "\r\n";
            SetAndPrintError(out errorMessageParameter, debugWindowName, errorMessage);
        }

        /// <summary>
        /// Writes the full message to the named debug window, then returns a possibly shortened
        /// copy through the out parameter.
        /// </summary>
        static void SetAndPrintError(out string errorMessageParameter, String debugWindowName, string errorMessage)
        {
            DebugMessage.Write(debugWindowName, errorMessage);
            // Messages over 255 characters keep their first 240 and gain (Truncated), eleven more
            // characters, so a 300-character message becomes 251 characters.
            if (errorMessage.Length > 255)
            {
                errorMessage = errorMessage.Remove(240);
                errorMessage = errorMessage + "(Truncated)";
            }
            errorMessageParameter = errorMessage;
        }

        /// <summary>
        /// Stores the path, then hands it to ResourceManager only if the file exists. The
        /// ResourceID that ConnectToFmTester takes is described as coming from this file, so it
        /// needs to be set before that step. A missing file is reported through errorMessage and
        /// false, but the path remains in InstrumentConfigFile.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "InstrumentConfigFilename", DisplayHint = DisplayHints.FILE)]
        public bool SetInstrumentConfigFile(out string errorMessage, string InstrumentConfigFilename)
        {
            try
            {
                // Assigned inside the try; the catch assigns it through SetAndPrintExceptionError,
                // so the out value is set on both paths.
                errorMessage = "";
                InstrumentConfigFile = InstrumentConfigFilename;
                if (!System.IO.File.Exists(InstrumentConfigFile))
                {
                    throw new FMCustomException("Instrument Config File not found  @ location: " + InstrumentConfigFile);
                }
                ResourceManager.ConfigFileName = InstrumentConfigFile;
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "SetInstrumentConfigFile()");
                return false;
            }
        }

        /// <summary>
        /// Returns nothing, so failure shows only in errorMessage; on success the path is handed to
        /// QTAStationCalMgr, whose GetPathLoss supplies every power correction in this class.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "CalibrationFilename", DisplayHint = DisplayHints.FILE)]
        public void SetStationCalibrationFile(out string errorMessage, string CalibrationFilename)
        {
            errorMessage = "";
            try
            {
                StationCalibrationFile = CalibrationFilename;
                if (!System.IO.File.Exists(StationCalibrationFile))
                {
                    throw new FMCustomException("Station Calibration File not found  @ location: " + StationCalibrationFile);
                }
                QTAStationCalMgr.StationCalDataFileName = StationCalibrationFile;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "SetStationCalibrationFile()");
            }
        }

        /// <summary>
        /// The parameter shares the property's name, so this. is needed to reach the property; the
        /// new name affects every later path-loss lookup in this class.
        /// </summary>
        [QTMTest]
        [QTMParameter("FMStationCalPathname", "FM_HS_RX", "", "", "", "FM Path name to use when getting Path loss data from Station Calibration File")]
        public bool SetFmStationCalPathname(out string errorMessage, string FMStationCalPathname)
        {
            errorMessage = "";
            try
            {
                this.FMStationCalPathname = FMStationCalPathname;
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "SetFmStationCalPathname()");
                return false;
            }
        }

        /// <summary>
        /// Gets the instrument named by ResourceID from ResourceManager, connects to it and logs
        /// its version, then chooses RF port routing. Routing comes from the instrument config file
        /// when the MULTIPLEX_MANAGER_CONFIG_FILE global is missing or empty, and is otherwise left
        /// to the external routing manager. Any failure before routing fails the step with
        /// errorMessage set.
        /// </summary>
        [QTMTest(Description = "This test initializes FM non-signaling tester and also configures RF port routing for external configuration based on global variable MULTIPLEX_MANAGER_CONFIG_FILE")]
        [QTMParameter(ArgumentName = "ResourceID", DisplayHint = DisplayHints.NORMAL, Description = "Resource ID from instrument config file")]
        public bool ConnectToFmTester(out string errorMessage, string ResourceID)
        {

            errorMessage = "";
            try
            {
                QTALogMgr.LogHeader("ConnectToFmTester");
                //get resource
                FMTestBox = ResourceManager.GetAnInstrument(ResourceID, this) as IWCNTesterInterface_FM;
                //initialize the resource
                FMTestBox.ConnectToTester(false);
                //check if the resource is operational
                String testerid = FMTestBox.GetTesterVersion();
                QTALogMgr.Log(testerid);

                //check if external multiplex manager is defined   
                String MULTIPLEX_MANAGER_CONFIG_FILE = "";
                // global_exists is false when the variable is not defined; an empty value is
                // treated the same as a missing one below.
                bool global_exists = GlobalVariable.GetGlobalVariable("MULTIPLEX_MANAGER_CONFIG_FILE", out MULTIPLEX_MANAGER_CONFIG_FILE);

                // Only NotImplementedException is swallowed, so a driver without routing support
                // still connects; other routing errors reach the outer catch and fail the
                // connection.
                try
                {
                    if ((global_exists == false) || (MULTIPLEX_MANAGER_CONFIG_FILE.Length == 0))
                    {
                        //external routing manager is not defined in enviorement
                        //so use default routing found in config file   
                        FMTestBox.SetRFPortRouting(RFPortRouting.USE_CFG_FILE_OPTCONFIG);
                    }
                    else
                    {
                        //a global variable exists and we should leave routing to external manager
                        //so the driver will set "Apply" bit in RF client routing_structure so routing
                        // will not be overriden
                        FMTestBox.SetRFPortRouting(RFPortRouting.USE_EXTERNAL_ROUTING);
                    }
                }
                catch (System.NotImplementedException)
                {
                    //this Multiple port routing feature is not implemented in this driver
                }

                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "ConnectToFmTester()");
                return false;
            }
        }

        /// <summary>
        /// Releases the instrument through the driver, but FMTestBox keeps its reference, so later
        /// steps still call into it.
        /// </summary>
        [QTMTest]
        public bool DisconnectFmTester(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                FMTestBox.DisconnectToTester();     // note that disconnect doesn't really disconnect from LP box, it just marks this resource as available for future use
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "DisconnectFmTester()");
                return false;
            }
        }

        /// <summary>
        /// Lets a sequence change the instrument's RF port routing after connecting, with any
        /// RFPortRouting value, including the two ConnectToFmTester chooses between.
        /// </summary>
        [QTMTest(Description = "This tests set RF port routing for test equipment. This test sets routing to be used as mentiioned in config file or external routing manager")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "RFPortRouting", DisplayHint = DisplayHints.CHECK, Description = "RF port routing options", DefaultValue = "0", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        public bool SetRFPortRouting(out string errorMessage, RFPortRouting PortRouting)
        {
            errorMessage = "";
            try
            {
                FMTestBox.SetRFPortRouting(PortRouting);
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "SetRFPortRouting()");
                return false;
            }
        }

        /// <summary>
        /// Opens the device link on a COM port or by auto-detection; an existing phone handle is
        /// reused, so a second call reconnects the same instance. Failures write only an error
        /// entry and return false.
        /// </summary>
        [QTMTest]
        [QTMParameter("autoDetect", "True", " ", " ", "", "flag to Auto Detect the COM port")]
        [QTMParameter("comPort", "", " ", " ", "", "COM port number if not auto detecting")]
        [QTMParameter("targetType", "Target Type APQ or MSM")]
        public bool ConnectPhone(bool autoDetect, Int32 comPort, Phone.TargetType targetType)
        {
            try
            {
                QTALogMgr.Log("*** Connecting to Phone ***");
                // Phone.PhoneInstance is fetched only when no handle is held yet.
                if (phone == null)
                {
                    phone = Phone.PhoneInstance;
                }

                // 0xFFFF auto-detects the port; otherwise comPort is used.
                if (autoDetect)
                {
                    phone.ConnectToServer(0xFFFF, targetType);
                }
                else
                {
                    phone.ConnectToServer(comPort, targetType);
                }

                QTALogMgr.Log("Connected to Phone.");
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("ConnectPhone failed:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Disconnects every server on the handle if one exists and then clears it, so the init
        /// steps afterwards report that the phone is not connected.
        /// </summary>
        [QTMTest]
        public bool DisconnectPhone()
        {
            try
            {
                QTALogMgr.Log("*** Disconnecting from Phone ***");
                if (phone != null)
                {
                    phone.DisconnectAllServers();
                }
                phone = null;
                QTALogMgr.Log("Disconnected from Phone.");
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("DisconnectPhone failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("Emphasis", "FM_DE_EMP75", " ", " ", "enum", "De-emphasis time constant")]
        [QTMParameter("RdsStd", "FM_RDS_STD_RBDS", " ", " ", "enum", "RDS Standard")]
        [QTMParameter("RadioBand", "FM_USER_DEFINED_BAND", " ", " ", "enum", "FM band")]
        [QTMParameter("ChSpacing", "FM_CHSPACE_200_KHZ", " ", " ", "enum", "Channel spacing")]
        [QTMParameter("UserDefinedBandFreqMin", "76000", " ", " ", "kHz", "Start of user defined band")]
        [QTMParameter("UserDefinedBandFreqMax", "108000", " ", " ", "kHz", "End of user defined band")]
        [QTMParameter("DelayAfterEnable", "10000", " ", " ", "ms", "Delay after Enable Receiver command; to allow for initial calibration or other startup time required")]
        [QTMParameter("EnableWCNSSAudioLogPackets", "", " ", " ", "0 or 1", "Enable WCNSS Audio Log Packets")]

        public bool FM_Rx_InitReceiver(int EnableWCNSSAudioLogPackets, Phone.FM_Bands RadioBand, Phone.FM_Emphasis Emphasis, Phone.FM_ChanSpacing ChSpacing, Phone.FM_RdsStd RdsStd, uint UserDefinedBandFreqMin, uint UserDefinedBandFreqMax, int DelayAfterEnable)
        {
            // Brings the FM receiver up: verifies the phone link, disables the transmitter, starts
            // WCNSS audio logging when EnableWCNSSAudioLogPackets is 1, then tries to enable the
            // receiver and, if that throws, configures it instead. On the enable path it waits
            // DelayAfterEnable before returning true; the configure fallback returns true without
            // that wait.
            QTALogMgr.LogHeader("Init FM Receiver ***");
            // check if phone is connected
            if (phone == null)
            {
                // A null handle means ConnectPhone has not run or DisconnectPhone cleared it.
                QTALogMgr.Log("Phone is not connected. Run test ConnectPhone.");
                QTALogMgr.Error("Phone is not connected. Run test ConnectPhone.");
                return false;
            }
            try
            {
                // A handle can exist while its link is down, so the connection is checked as well;
                // an exception from the check also fails the step.
                if (!phone.IsPhoneConnected())
                {
                    QTALogMgr.Log("Phone is not connected. Run test ConnectPhone.");
                    QTALogMgr.Error("Phone is not connected. Run test ConnectPhone.");
                    return false;
                }
            }
            catch (Exception)
            {
                QTALogMgr.Log("phone.IsPhoneConnected() failed");
                QTALogMgr.Error("phone.IsPhoneConnected() failed");
                return false;
            }

            // disable tx in case it's already enabled, so that we can configure rx
            // This let's us handle the different command orders that we need to use to control the chip

            try
            {
                // Any error is ignored, since the transmitter may simply not be enabled.
                phone.FTM_FM_TX_DISABLE_TRANSMITTER();
            }
            catch (Exception) { }

            // A failure to start logging is recorded as an error but does not stop the receiver
            // setup.
            try
            {
                // start WCNSS Audio logging
                if (EnableWCNSSAudioLogPackets == 1)
                {
                    QTALogMgr.Log("Enabling WCNSS Audio logs...");
                    phone.FTM_LOG_StartWCNSSAudio_Log();
                    QTALogMgr.Log("Success!");
                    // Short pause after starting the logs before the receiver commands are sent.
                    Wait(100);
                }
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Enable WCNSS Audio Logging failed");
                QTALogMgr.Error("Enable WCNSS Audio Logging failed:" + e.Message);
            }

            // order to use when configuring the chip : enable, configure, SetStn, set mute mode, Antenna, Soft Mute, Audio
            try
            {
                QTALogMgr.Log(string.Format("RadioBand:\t{0}", RadioBand));
                QTALogMgr.Log(string.Format("Emphasis:\t{0}", Emphasis));
                QTALogMgr.Log(string.Format("ChSpacing:\t{0}", ChSpacing));
                QTALogMgr.Log(string.Format("RdsStd:\t{0}", RdsStd));
                QTALogMgr.Log(string.Format("UserDefinedBandFreqMin:\t{0}", UserDefinedBandFreqMin));
                QTALogMgr.Log(string.Format("UserDefinedBandFreqMax:\t{0}", UserDefinedBandFreqMax));

                QTALogMgr.Log("Enabling FM Receiver...");

                // enable
                phone.FTM_FM_RX_ENABLE_RECEIVER(RadioBand, Emphasis, ChSpacing,
                RdsStd, UserDefinedBandFreqMin, UserDefinedBandFreqMax);

                QTALogMgr.Log("Success!");

                // delay for RF to stabilize
                Wait(DelayAfterEnable);

                // Success here skips the configure fallback entirely.
                return true;
            }
            catch (Exception)
            {
                // Only a log entry, not an error: the configure attempt below decides the step's
                // result.
                QTALogMgr.Log("Enable FM Rx failed, it may already have been enabled");
            }

            // if enable fails, the receiver may already be enabled, so configure it instead

            try
            {
                // configure
                QTALogMgr.Log("Configuring FM Receiver...");

                // Same band, emphasis, spacing, RDS standard and user band limits as the enable
                // call.
                phone.FTM_FM_RX_CONFIGURE_RECEIVER(RadioBand, Emphasis, ChSpacing,
                    RdsStd, UserDefinedBandFreqMin, UserDefinedBandFreqMax);

                QTALogMgr.Log("Success!");
            }
            catch (Exception)
            {

                QTALogMgr.Log("Enable RX and Configure Rx both failed.");
                QTALogMgr.Error("Enable RX and Configure Rx both failed.");

                // Both commands failed, so the step fails with an error entry.
                return false;
            }

            return true;
        }

        [QTMTest]
        [QTMParameter("RadioBand", "FM_USER_DEFINED_BAND", " ", " ", "enum", "FM band")]
        [QTMParameter("Emphasis", "FM_DE_EMP75", " ", " ", "enum", "De-emphasis time constant")]
        [QTMParameter("ChSpacing", "FM_CHSPACE_200_KHZ", " ", " ", "enum", "Channel spacing")]
        [QTMParameter("RdsStd", "FM_RDS_STD_RBDS", " ", " ", "enum", "RDS Standard")]
        [QTMParameter("UserDefinedBandFreqMin", "76000", " ", " ", "kHz", "Start of user defined band")]
        [QTMParameter("UserDefinedBandFreqMax", "108000", " ", " ", "kHz", "End of user defined band")]

        public bool FTM_FM_Rx_EnableReceiver(Phone.FM_Bands RadioBand, Phone.FM_Emphasis Emphasis, Phone.FM_ChanSpacing ChSpacing,
            Phone.FM_RdsStd RdsStd, UInt32 UserDefinedBandFreqMin, UInt32 UserDefinedBandFreqMax)
        {
            // Sends the enable command directly, without the null checks, transmitter disable or
            // configure fallback of FM_Rx_InitReceiver; parameters are logged only after the
            // command succeeds.
            try
            {
                QTALogMgr.Log("*** Enabling FM Receiver ***");
                phone.FTM_FM_RX_ENABLE_RECEIVER(RadioBand, Emphasis, ChSpacing,
                                       RdsStd, UserDefinedBandFreqMin, UserDefinedBandFreqMax);
                QTALogMgr.Log(string.Format("RadioBand:\t{0}", RadioBand));
                QTALogMgr.Log(string.Format("Emphasis:\t{0}", Emphasis));
                QTALogMgr.Log(string.Format("ChSpacing:\t{0}", ChSpacing));
                QTALogMgr.Log(string.Format("RdsStd:\t{0}", RdsStd));
                QTALogMgr.Log(string.Format("UserDefinedBandFreqMin:\t{0}", UserDefinedBandFreqMin));
                QTALogMgr.Log(string.Format("UserDefinedBandFreqMax:\t{0}", UserDefinedBandFreqMax));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Enable Rx failed");
                QTALogMgr.Error("FTM_FM_Rx_EnableReceiver failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        public bool FTM_FM_Rx_DisableReceiver()
        {
            // Turns the receiver off through the phone; FM_Tx_InitTransmitter sends the same
            // command but ignores its errors.
            try
            {
                QTALogMgr.Log("*** Disabling FM Receiver ***");
                phone.FTM_FM_RX_DISABLE_RECEIVER();
                QTALogMgr.Log("Disable Rx passed");
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Disable Rx failed");
                QTALogMgr.Error("FTM_FM_Rx_DisableReceiver failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("RadioBand", "FM_USER_DEFINED_BAND", " ", " ", "enum", "FM band")]
        [QTMParameter("Emphasis", "FM_DE_EMP75", " ", " ", "enum", "De-emphasis time constant")]
        [QTMParameter("ChSpacing", "FM_CHSPACE_200_KHZ", " ", " ", "enum", "Channel spacing")]
        [QTMParameter("RdsStd", "FM_RDS_STD_RBDS", " ", " ", "enum", "RDS Standard")]
        [QTMParameter("UserDefinedBandFreqMin", "76000", " ", " ", "kHz", "Start of user defined band")]
        [QTMParameter("UserDefinedBandFreqMax", "108000", " ", " ", "kHz", "End of user defined band")]
        public bool FTM_FM_Rx_ConfigureReceiver(Phone.FM_Bands RadioBand, Phone.FM_Emphasis Emphasis, Phone.FM_ChanSpacing ChSpacing,
            Phone.FM_RdsStd RdsStd, UInt32 UserDefinedBandFreqMin, UInt32 UserDefinedBandFreqMax)
        {
            // Applies new settings to an already enabled receiver, the same command
            // FM_Rx_InitReceiver falls back to.
            try
            {
                QTALogMgr.Log("*** Configuring FM Receiver ***");
                phone.FTM_FM_RX_CONFIGURE_RECEIVER(RadioBand, Emphasis, ChSpacing,
                                       RdsStd, UserDefinedBandFreqMin, UserDefinedBandFreqMax);
                QTALogMgr.Log(string.Format("RadioBand:\t{0}", RadioBand));
                QTALogMgr.Log(string.Format("Emphasis:\t{0}", Emphasis));
                QTALogMgr.Log(string.Format("ChSpacing:\t{0}", ChSpacing));
                QTALogMgr.Log(string.Format("RdsStd:\t{0}", RdsStd));
                QTALogMgr.Log(string.Format("UserDefinedBandFreqMin:\t{0}", UserDefinedBandFreqMin));
                QTALogMgr.Log(string.Format("UserDefinedBandFreqMax:\t{0}", UserDefinedBandFreqMax));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Configure Rx failed");
                QTALogMgr.Error("FTM_FM_Rx_ConfigureReceiver failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("MuteMode", "FM_RX_NOMUTE", " ", " ", "enum", "Hard Mute Mode")]
        public bool FTM_FM_Rx_SetMuteMode(Phone.FM_RxMute MuteMode)
        {
            // Passes the chosen hard mute mode to the phone and logs it after the call succeeds.
            try
            {
                QTALogMgr.Log("*** Setting FM Receiver Mute Mode ***");
                phone.FTM_FM_RX_SET_MUTE_MODE(MuteMode);
                QTALogMgr.Log(string.Format("Mute Mode: {0}", MuteMode));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Set Mute Mode failed");
                QTALogMgr.Error("FTM_FM_Rx_SetMuteMode failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("StereoMode", "FM_RX_AUTO_MONO_STEREO_MODE", " ", " ", "enum", "Stereo Mode")]
        public bool FTM_FM_Rx_SetStereoMode(Phone.FM_RxStereoMode StereoMode)
        {
            // Passes the stereo mode to the phone; the parameter's default is
            // FM_RX_AUTO_MONO_STEREO_MODE.
            try
            {
                QTALogMgr.Log("*** Setting FM Receiver Stereo Mode ***");
                phone.FTM_FM_RX_SET_STEREO_MODE(StereoMode);
                QTALogMgr.Log(string.Format("Stereo Mode: {0}", StereoMode));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Set Stereo Mode failed");
                QTALogMgr.Error("FTM_FM_Rx_SetStereoMode failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("freqKHz", "92500", " ", " ", "kHz", "RF Frequency")]
        public bool FTM_FM_Rx_SetStation(UInt32 freqKHz)
        {
            // The frequency goes to the phone in kHz unchanged; only the log converts it.
            try
            {
                QTALogMgr.Log(string.Format("*** Tuning FM Receiver to {0} KHz ***", freqKHz));
                phone.FTM_FM_RX_SET_STATION(freqKHz);
                // Dividing by 1000.0 forces floating-point division, so 92500 logs as 92.50 MHz.
                QTALogMgr.Log(string.Format("Tuned to {0:F} MHz", (double)(freqKHz / 1000.0)));
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Rx Set Station failed");
                QTALogMgr.Error("FTM_FM_Rx_SetStation failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("StationFreq", "", " ", " ", "kHz", "RF Frequency")]
        [QTMParameter("RssiRaw", "", " ", " ", "", "RSSI value")]
        [QTMParameter("RssiDBM", "", " ", " ", "dBm", "RSSI in dBm")]
        [QTMParameter("ServAvble", "", " ", " ", "flag", "Service Available flag")]
        [QTMParameter("StereoProgram", "", " ", " ", "flag", "Stereo Program flag")]
        [QTMParameter("RdsSyncStatus", "", " ", " ", "flag", "RDS sync status flag")]
        [QTMParameter("MuteMode", "", " ", " ", "enum", "Mute Mode")]
        public bool FTM_FM_Rx_GetStationParameters(out UInt32 StationFreq, out byte RssiRaw, out int RssiDBM, out byte ServAvble,
            out byte StereoProgram, out byte RdsSyncStatus, out byte MuteMode)
        {
            // Outputs are zeroed first so a failure returns zeros; the raw values are then filled
            // by reference in one phone call.
            StationFreq = 0;
            RssiRaw = 0;
            RssiDBM = 0;
            ServAvble = 0;
            StereoProgram = 0;
            RdsSyncStatus = 0;
            MuteMode = 0;

            try
            {
                QTALogMgr.Log("*** Getting FM Station Parameters ***");
                // Reference arguments follow the phone call's own order, which differs from this
                // method's out parameter order (the service flag comes before RSSI).
                phone.FTM_FM_RX_GET_STATION_PARAMETERS(ref StationFreq, ref ServAvble, ref RssiRaw,
                        ref StereoProgram, ref RdsSyncStatus, ref MuteMode);
                // Converts the raw RSSI byte: values from 128 up are read as signed bytes (200
                // becomes -56), while values below 128 are offset by -120 (50 becomes -70).
                RssiDBM = RssiRaw;
                if (RssiDBM >= 128)
                {
                    RssiDBM = RssiDBM - 256;
                }
                else
                {
                    RssiDBM = RssiDBM - 120;
                }
                QTALogMgr.Log(string.Format("StationFreq:\t{0}", StationFreq));
                QTALogMgr.Log(string.Format("ServiceAvailable:\t{0}", ServAvble));
                QTALogMgr.Log(string.Format("Rssi:\t{0} (raw value)", RssiRaw));
                QTALogMgr.Log(string.Format("Rssi:\t{0} dBm", RssiDBM));
                QTALogMgr.Log(string.Format("StereoProgram:\t{0}", StereoProgram));
                QTALogMgr.Log(string.Format("RdsSyncStatus:\t{0}", RdsSyncStatus));
                QTALogMgr.Log(string.Format("MuteMode:\t{0}", MuteMode));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Get Station Parameters failed");
                QTALogMgr.Error("FTM_FM_Rx_GetStationParameters failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("Mask_hex", "", " ", " ", "mask", "bit mask of groups to enable")]
        [QTMParameter("GroupBufferSize", "", " ", " ", "", "number of groups the FM driver should buffer before sending to the client")]
        [QTMParameter("ChangeFilterEnabled", "FTM_FM_RX_RDS_CHANGE_FILTER_DISABLED", " ", " ", "enum", "Enable Change Filter?")]
        public bool FTM_FM_Rx_SetRdsGroupOptions(string Mask_hex,
            UInt32 GroupBufferSize, Phone.FM_RxRdsChangeFilter ChangeFilterEnabled)
        {
            // Parses Mask_hex as base-16 text, so FFFFFFFF enables every group bit; text that is
            // not valid hex throws inside the try and the step returns false. FmRxTest_RDS_BLER
            // sends the same all-groups mask with a buffer size of 1 and change filtering
            // disabled.
            try
            {
                QTALogMgr.Log("*** Setting FM Receiver RDS Group Options ***");
                UInt32 Mask = System.Convert.ToUInt32(Mask_hex, 16);
                phone.FTM_FM_RX_RDS_GROUP_OPTIONS(Mask, GroupBufferSize, ChangeFilterEnabled);
                // Logged as eight hex digits, e.g. 0x0000FFFF.
                QTALogMgr.Log(string.Format("Mask: 0x{0:X8}", Mask));
                QTALogMgr.Log(string.Format("GroupBufferSize: {0}", GroupBufferSize));
                QTALogMgr.Log(string.Format("ChangeFilterEnabled: {0}", ChangeFilterEnabled));
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Set RDS Group Options failed");
                QTALogMgr.Error("FTM_FM_Rx_SetRdsGroupOptions failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("RadioBand", "FM_USER_DEFINED_BAND", " ", " ", "enum", "FM band")]
        [QTMParameter("Emphasis", "FM_DE_EMP75", " ", " ", "enum", "Pre-emphasis time constant")]
        [QTMParameter("ChSpacing", "FM_CHSPACE_200_KHZ", " ", " ", "enum", "Channel spacing")]
        [QTMParameter("RdsStd", "FM_RDS_STD_RBDS", " ", " ", "enum", "RDS Standard")]
        [QTMParameter("UserDefinedBandFreqMin", "76000", " ", " ", "kHz", "Start of user defined band")]
        [QTMParameter("UserDefinedBandFreqMax", "108000", " ", " ", "kHz", "End of user defined band")]
        [QTMParameter("DelayAfterEnable", "10000", " ", " ", "ms", "Delay after Enable Transmitter command; to allow for initial calibration or other startup time required")]

        public bool FM_Tx_InitTransmitter(Phone.FM_Bands RadioBand, Phone.FM_Emphasis Emphasis, Phone.FM_ChanSpacing ChSpacing, Phone.FM_RdsStd RdsStd, uint UserDefinedBandFreqMin, uint UserDefinedBandFreqMax, int DelayAfterEnable)
        {
            // Transmit counterpart of FM_Rx_InitReceiver: the same phone checks, then it disables
            // the receiver, tries to enable the transmitter and falls back to configuring it. It
            // has no audio-log option, and as on the receive side only the enable path waits
            // DelayAfterEnable.
            QTALogMgr.LogHeader("Init FM Transmitter ***");
            // check if phone is connected
            if (phone == null)
            {
                QTALogMgr.Log("Phone is not connected. Run test ConnectPhone.");
                QTALogMgr.Error("Phone is not connected. Run test ConnectPhone.");
                return false;
            }
            try
            {
                if (!phone.IsPhoneConnected())
                {
                    QTALogMgr.Log("Phone is not connected. Run test ConnectPhone.");
                    QTALogMgr.Error("Phone is not connected. Run test ConnectPhone.");
                    return false;
                }
            }
            catch (Exception)
            {
                QTALogMgr.Log("phone.IsPhoneConnected() failed");
                QTALogMgr.Error("phone.IsPhoneConnected() failed");
                return false;
            }

            // disable rx in case it's already enabled, so that we can configure tx
            // This let's us handle the different command orders that we need to use to control the chip

            try
            {
                // Errors are ignored, since the receiver may not be enabled.
                phone.FTM_FM_RX_DISABLE_RECEIVER();
            }
            catch (Exception) { }

            // order to use when configuring the chip : enable, configure, SetStn, set mute mode, Antenna, Soft Mute, Audio
            try
            {
                QTALogMgr.Log(string.Format("RadioBand:\t{0}", RadioBand));
                QTALogMgr.Log(string.Format("Emphasis:\t{0}", Emphasis));
                QTALogMgr.Log(string.Format("ChSpacing:\t{0}", ChSpacing));
                QTALogMgr.Log(string.Format("RdsStd:\t{0}", RdsStd));
                QTALogMgr.Log(string.Format("UserDefinedBandFreqMin:\t{0}", UserDefinedBandFreqMin));
                QTALogMgr.Log(string.Format("UserDefinedBandFreqMax:\t{0}", UserDefinedBandFreqMax));

                QTALogMgr.Log("Enabling FM Transmitter...");

                // enable
                phone.FTM_FM_TX_ENABLE_TRANSMITTER(RadioBand, Emphasis, ChSpacing,
                RdsStd, UserDefinedBandFreqMin, UserDefinedBandFreqMax);

                QTALogMgr.Log("Success!");

                // delay for RF to stabilize
                Wait(DelayAfterEnable);

                return true;
            }
            catch (Exception)
            {
                QTALogMgr.Log("Enable FM Tx failed, it may already have been enabled");
            }

            // if enable fails, the transmitter may already be enabled, so configure it instead

            try
            {
                // configure
                QTALogMgr.Log("Configuring FM Transmitter...");

                // Reached only after enable threw; success returns true at the end without the
                // enable delay.
                phone.FTM_FM_TX_CONFIGURE_TRANSMITTER(RadioBand, Emphasis, ChSpacing,
                    RdsStd, UserDefinedBandFreqMin, UserDefinedBandFreqMax);

                QTALogMgr.Log("Success!");
            }
            catch (Exception)
            {

                QTALogMgr.Log("Enable TX and Configure Tx both failed.");
                QTALogMgr.Error("Enable TX and Configure Tx both failed.");

                return false;
            }

            return true;
        }

        [QTMParameter("RadioBand", "FM_USER_DEFINED_BAND", " ", " ", "enum", "FM band")]
        [QTMParameter("Emphasis", "FM_DE_EMP75", " ", " ", "enum", "De-emphasis time constant")]
        [QTMParameter("ChSpacing", "FM_CHSPACE_200_KHZ", " ", " ", "enum", "Channel spacing")]
        [QTMParameter("RdsStd", "FM_RDS_STD_RBDS", " ", " ", "enum", "RDS Standard")]
        [QTMParameter("UserDefinedBandFreqMin", "76000", " ", " ", "kHz", "Start of user defined band")]
        [QTMParameter("UserDefinedBandFreqMax", "108000", " ", " ", "kHz", "End of user defined band")]

        public bool FTM_FM_Tx_EnableTransmitter(Phone.FM_Bands RadioBand, Phone.FM_Emphasis Emphasis, Phone.FM_ChanSpacing ChSpacing,
            Phone.FM_RdsStd RdsStd, UInt32 UserDefinedBandFreqMin, UInt32 UserDefinedBandFreqMax)
        {
            // Sends the transmitter enable command directly, with none of the checks or fallback
            // in FM_Tx_InitTransmitter; parameters are logged only after success.
            try
            {
                QTALogMgr.Log("*** Enabling FM Transmitter ***");
                phone.FTM_FM_TX_ENABLE_TRANSMITTER(RadioBand, Emphasis, ChSpacing,
                                       RdsStd, UserDefinedBandFreqMin, UserDefinedBandFreqMax);
                QTALogMgr.Log(string.Format("RadioBand:\t{0}", RadioBand));
                QTALogMgr.Log(string.Format("Emphasis:\t{0}", Emphasis));
                QTALogMgr.Log(string.Format("ChSpacing:\t{0}", ChSpacing));
                QTALogMgr.Log(string.Format("RdsStd:\t{0}", RdsStd));
                QTALogMgr.Log(string.Format("UserDefinedBandFreqMin:\t{0}", UserDefinedBandFreqMin));
                QTALogMgr.Log(string.Format("UserDefinedBandFreqMax:\t{0}", UserDefinedBandFreqMax));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Enable Tx failed");
                QTALogMgr.Error("FTM_FM_Tx_EnableTransmitter failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        public bool FTM_FM_Tx_DisableTransmitter()
        {
            // Turns the transmitter off; FM_Rx_InitReceiver sends the same command but ignores its
            // errors.
            try
            {
                QTALogMgr.Log("*** Disabling FM Transmitter ***");
                phone.FTM_FM_TX_DISABLE_TRANSMITTER();
                QTALogMgr.Log("Disable Tx passed");
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Disable Tx failed");
                QTALogMgr.Error("FTM_FM_Tx_DisableTransmitter failed:" + e.Message);
                return false;
            }
        }

        [QTMParameter("RadioBand", "FM_USER_DEFINED_BAND", " ", " ", "enum", "FM band")]
        [QTMParameter("Emphasis", "FM_DE_EMP75", " ", " ", "enum", "De-emphasis time constant")]
        [QTMParameter("ChSpacing", "FM_CHSPACE_200_KHZ", " ", " ", "enum", "Channel spacing")]
        [QTMParameter("RdsStd", "FM_RDS_STD_RBDS", " ", " ", "enum", "RDS Standard")]
        [QTMParameter("UserDefinedBandFreqMin", "76000", " ", " ", "kHz", "Start of user defined band")]
        [QTMParameter("UserDefinedBandFreqMax", "108000", " ", " ", "kHz", "End of user defined band")]
        public bool FTM_FM_Tx_ConfigureTransmitter(Phone.FM_Bands RadioBand, Phone.FM_Emphasis Emphasis, Phone.FM_ChanSpacing ChSpacing,
            Phone.FM_RdsStd RdsStd, UInt32 UserDefinedBandFreqMin, UInt32 UserDefinedBandFreqMax)
        {
            // Reconfigures an enabled transmitter with the same command FM_Tx_InitTransmitter
            // falls back to.
            try
            {
                QTALogMgr.Log("*** Configuring FM Transmitter ***");
                phone.FTM_FM_TX_CONFIGURE_TRANSMITTER(RadioBand, Emphasis, ChSpacing,
                                       RdsStd, UserDefinedBandFreqMin, UserDefinedBandFreqMax);
                QTALogMgr.Log(string.Format("RadioBand:\t{0}", RadioBand));
                QTALogMgr.Log(string.Format("Emphasis:\t{0}", Emphasis));
                QTALogMgr.Log(string.Format("ChSpacing:\t{0}", ChSpacing));
                QTALogMgr.Log(string.Format("RdsStd:\t{0}", RdsStd));
                QTALogMgr.Log(string.Format("UserDefinedBandFreqMin:\t{0}", UserDefinedBandFreqMin));
                QTALogMgr.Log(string.Format("UserDefinedBandFreqMax:\t{0}", UserDefinedBandFreqMax));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Configure Tx failed");
                QTALogMgr.Error("FTM_FM_Tx_ConfigureTransmitter failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("freqKHz", "92500", " ", " ", "kHz", "RF Frequency")]
        public bool FTM_FM_Tx_SetStation(UInt32 freqKHz)
        {
            // Tunes the transmitter in kHz; as on the receive side, only the log converts to MHz.
            try
            {
                QTALogMgr.Log(string.Format("*** Tuning FM Transmitter to {0} KHz ***", freqKHz));
                phone.FTM_FM_TX_SET_STATION(freqKHz);
                QTALogMgr.Log(string.Format("Tuned to {0:F} MHz", (double)(freqKHz / 1000.0)));
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Tx Set Station failed");
                QTALogMgr.Error("FTM_FM_Tx_SetStation failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("Hlsi", "FM_HLSI_AUTO", " ", " ", "enum", "Set high-low side injection")]
        public bool FTM_FM_Rx_SetHlsiMode(Phone.FM_Hlsi Hlsi)
        {
            // Passes the injection-side choice to the phone unchanged; the parameter's default is
            // FM_HLSI_AUTO.
            try
            {
                QTALogMgr.Log("*** Setting FM Hlsi Mode ***");
                phone.FTM_FM_RX_SET_HLSI(Hlsi);
                QTALogMgr.Log(string.Format("Hlsi Mode: {0}", Hlsi));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Set Hlsi Mode failed");    
                QTALogMgr.Error("FTM_FM_Rx_SetHlsiMode failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("SoftMute", "FM_RX_SOFTMUTE_DISABLED", " ", " ", "enum", "Enable/Disable Soft Mute feature")]
        public bool FTM_FM_Rx_SetSoftMuteMode(Phone.FM_SoftMute SoftMute)
        {
            // Enables or disables soft mute on the receiver as chosen, logging the setting after
            // the call succeeds.
            try
            {
                QTALogMgr.Log("*** Setting FM Receiver Soft Mute Mode ***");
                phone.FTM_FM_RX_SET_SOFTMUTE(SoftMute);
                QTALogMgr.Log(string.Format("Soft Mute: {0}", SoftMute));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Set Soft Mute Mode failed");
                QTALogMgr.Error("FTM_FM_Rx_SetSoftMuteMode failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("Antenna", "FM_ANTENNA_WIRED_HEADSET", " ", " ", "enum", "FM antenna")]
        public bool FTM_FM_Rx_SetAntenna(Phone.FM_Antenna Antenna)
        {
            // Selects the receive antenna; the parameter's default is FM_ANTENNA_WIRED_HEADSET.
            try
            {
                QTALogMgr.Log("*** Setting FM Antenna ***");
                phone.FTM_FM_RX_SET_ANTENNA(Antenna);
                QTALogMgr.Log(string.Format("Antenna: {0}", Antenna));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Set Antenna failed");
                QTALogMgr.Error("FTM_FM_Rx_SetAntenna failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("ResetCounters", "", " ", " ", "boolean", "flag to Reset Counters")]
        [QTMParameter("TotalRdsBlockErrors", "", " ", " ", "count", "total count of RDS block errors received")]
        [QTMParameter("TotalRdsGroups", "", " ", " ", "count", "total count of RDS groups received")]
        [QTMParameter("TotalRdsGroup0", "", " ", " ", "count", "total count of RDS group 0A/0B")]
        [QTMParameter("TotalRdsGroup2", "", " ", " ", "count", "total count of RDS group 2A/2B")]
        [QTMParameter("TotalRdsBlockB", "", " ", " ", "count", "total count of RDS groups which matched Block-B match condition")]
        [QTMParameter("TotalRdsProcessedGroup0", "", " ", " ", "count", "total count of interrupts from processing RDS group type 0A/0B")]
        [QTMParameter("TotalRdsProcessedGroup2", "", " ", " ", "count", "total count of interrupts from processing RDS group type 2A/2B")]
        [QTMParameter("TotalRdsGroupFiltered", "", " ", " ", "count", "total count of RDS groups which passed the group filter")]
        [QTMParameter("TotalRdsChangeFiltered", "", " ", " ", "count", "total count of RDS groups which passed the change filter")]
        public bool FTM_FM_Rx_ReadRdsGroupCounters(byte ResetCounters, out UInt32 TotalRdsBlockErrors, out UInt32 TotalRdsGroups, out UInt32 TotalRdsGroup0, out UInt32 TotalRdsGroup2, out UInt32 TotalRdsBlockB, out UInt32 TotalRdsProcessedGroup0, out UInt32 TotalRdsProcessedGroup2, out UInt32 TotalRdsGroupFiltered, out UInt32 TotalRdsChangeFiltered)
        {
            // Reads the phone's RDS counters once, optionally resetting them, and logs a BLER from
            // them; the counters are returned, while the BLER is only logged.
            TotalRdsBlockErrors = 0;
            TotalRdsGroups = 0;
            TotalRdsGroup0 = 0;
            TotalRdsGroup2 = 0;
            TotalRdsBlockB = 0;
            TotalRdsProcessedGroup0 = 0;
            TotalRdsProcessedGroup2 = 0;
            TotalRdsGroupFiltered = 0;
            TotalRdsChangeFiltered = 0;

            try
            {
                QTALogMgr.Log("*** Read Rx RDS Group Counters ***");
                QTALogMgr.Log(string.Format("Reset Count?: {0}", ResetCounters));
                // ResetCounters is forwarded unchanged; FmRxTest_RDS_BLER passes 1 to reset and 0
                // to read only.
                phone.FTM_FM_RX_READ_RDS_GROUP_COUNTERS(ResetCounters, ref TotalRdsBlockErrors, ref TotalRdsGroups,
                        ref TotalRdsGroup0, ref TotalRdsGroup2, ref TotalRdsBlockB, ref TotalRdsProcessedGroup0,
                        ref TotalRdsProcessedGroup2, ref TotalRdsGroupFiltered, ref TotalRdsChangeFiltered);
                // Four blocks per group, the same conversion as in FmRxTest_RDS_BLER.
                UInt32 TotalRdsBlocks = 4 * TotalRdsGroups;
                QTALogMgr.Log(string.Format("Total RDS Block Errors: {0}", TotalRdsBlockErrors));
                QTALogMgr.Log(string.Format("Total RDS Blocks: {0}", TotalRdsBlocks));
                // Defaults to 100 when no blocks were counted, which keeps the division below from
                // running on zero; 3 errors over 400 groups (1600 blocks) gives 0.1875 %.
                double BLER_percent = 100;
                if (TotalRdsBlocks != 0)
                {
                    BLER_percent = (double)(100 * TotalRdsBlockErrors) / (double)TotalRdsBlocks;
                }
                QTALogMgr.Log(string.Format("BLER: {0} %", BLER_percent));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Read Rx RDS Group Counters failed");
                QTALogMgr.Error("FTM_FM_Rx_ReadRdsGroupCounters failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("Tone", "FM_TX_AUDIO_TONE_1KHZ_0DBFS_LR", " ", " ", "enum", "Audio tone for modulating FM TX")]
        public bool FTM_FM_Tx_SetInternalTone(Phone.FM_TxAudioTone Tone)
        {
            try
            {
                // Selects which built-in audio tone modulates the transmitter.
                QTALogMgr.Log("*** Setting FM TX Internal Tone ***");
                phone.FTM_FM_TX_SET_INTERNAL_TONE(Tone);
                QTALogMgr.Log(string.Format("Tone: {0}", Tone));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Set TX Internal Tone failed");
                QTALogMgr.Error("FTM_FM_Tx_SetInternalTone failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("sFilename", "", " ", " ", "", "Filename of .wav file to write")]
        [QTMParameter("iDuration", "", " ", " ", "ms", "Duration of audio capture")]
        [QTMParameter("MissedPackets", "", " ", " ", "", "number of missed audio packets")]
        [QTMParameter("TotalPackets", "", " ", " ", "", "number of captured audio packets")]
        public bool WCNSS_Audio_Capture_FM_RX(string sFilename, UInt32 iDuration, out UInt32 MissedPackets, out UInt32 TotalPackets)
        {
            // A single capture attempt: MissedPackets is returned to the caller and does not fail
            // the step, unlike the measurement helpers, which retry up to ten times and reject any
            // capture with missed packets.
            MissedPackets = 0;
            TotalPackets = 0;

            try
            {
                QTALogMgr.Log("*** Capture WCNSS Audio log data to .wav file ***");

                phone.WCNSS_Audio_Capture_FM_RX(sFilename, iDuration, ref MissedPackets, ref TotalPackets);

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Capture WCNSS Audio log data failed");
                QTALogMgr.Error("WCNSS_Audio_Capture_FM_RX failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        public bool FTM_LOG_StartWCNSSAudio_Log()
        {
            // Starts WCNSS audio logging on its own, the same call FM_Rx_InitReceiver makes when
            // EnableWCNSSAudioLogPackets is 1.
            try
            {
                QTALogMgr.Log("*** Start WCNSS Audio logging ***");
                phone.FTM_LOG_StartWCNSSAudio_Log();
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Start WCNSS Audio Logging failed");
                QTALogMgr.Error("FTM_LOG_StartWCNSSAudio_Log failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        public bool FTM_LOG_StopWCNSSAudio_Log()
        {
            // Stops WCNSS audio logging started by the step above or during receiver init.
            try
            {
                QTALogMgr.Log("*** Stop WCNSS Audio logging ***");
                phone.FTM_LOG_StopWCNSSAudio_Log();
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Stop WCNSS Audio Logging failed");
                QTALogMgr.Error("FTM_LOG_StopWCNSSAudio_Log failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("SpeakerOrHeadset", "FM_AUDIO_HEADSET", " ", " ", "enum", "0=Headset, 1=Speaker")]
        public bool FTM_FM_RX_EnableAudioByEnum(Phone.FM_AudioOutput SpeakerOrHeadset)
        {
            // Casts the enum to a byte and calls the same phone command as FTM_FM_RX_EnableAudio,
            // so the enum's numeric value is what reaches the phone.
            try
            {
                QTALogMgr.Log("*** Enable FM RX Audio Output ***");
                phone.FTM_FM_RX_ENABLE_AUDIO((byte)SpeakerOrHeadset);
                QTALogMgr.Log(string.Format("FM Audio Destination: {0}", SpeakerOrHeadset));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("FTM_FM_RX_EnableAudioByEnum failed");
                QTALogMgr.Error("FTM_FM_RX_EnableAudioByEnum failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("SpeakerOrHeadset", "0", " ", " ", "enum", "0=Headset, 1=Speaker")]
        public bool FTM_FM_RX_EnableAudio(byte SpeakerOrHeadset)
        {
            // Takes the output selector as a raw byte, 0 for headset and 1 for speaker per the
            // parameter description.
            try
            {
                QTALogMgr.Log("*** Enable FM RX Audio Output ***");
                phone.FTM_FM_RX_ENABLE_AUDIO(SpeakerOrHeadset);
                QTALogMgr.Log(string.Format("Speaker(1) or Headset(0): {0}", SpeakerOrHeadset));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("FTM_FM_RX_EnableAudio failed");
                QTALogMgr.Error("FTM_FM_RX_EnableAudio failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        public bool FTM_FM_RX_DisableAudio()
        {
            try
            {
                // Turns the receiver's audio output off through the phone.
                QTALogMgr.Log("*** Disable FM RX Audio Output ***");
                phone.FTM_FM_RX_DISABLE_AUDIO();
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("FTM_FM_RX_DisableAudio failed");
                QTALogMgr.Error("FTM_FM_RX_DisableAudio failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("volume", "", " ", " ", "", "audio volume")]
        public bool FTM_FM_RX_SetAudioVolume(byte volume)
        {
            // Sets the FM receiver's volume; FTM_AUDIO_SetVolume sets volume through a separate
            // phone command.
            try
            {
                QTALogMgr.Log("*** Setting Audio Volume ***");
                phone.FTM_FM_RX_SET_AUDIO_VOLUME(volume);
                QTALogMgr.Log(string.Format("Audio Volume: {0}", volume));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("FTM_FM_RX_SetAudioVolume failed");
                QTALogMgr.Error("FTM_FM_RX_SetAudioVolume failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("FmAudioRoute", "FM_API_AUDIO_OUT_ANALOG_DIGITAL_S", " ", " ", "enum", "I2S audio routing")]
        public bool FTM_FM_AUDIO_SetRouteAudio(Phone.FM_AudioRoute FmAudioRoute)
        {
            // Forwards the audio route choice unchanged to the phone and logs it after success.
            try
            {
                QTALogMgr.Log("*** Set FM Audio Route ***");
                phone.FTM_FM_SET_ROUTE_AUDIO(FmAudioRoute);
                QTALogMgr.Log(string.Format("FmAudioRoute: {0}", FmAudioRoute));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Set FM Audio Route failed");
                QTALogMgr.Error("FTM_FM_AUDIO_SetRouteAudio failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("audioPath", "31", " ", " ", "", "audio path value")]
        public bool FTM_AUDIO_SetPath(ushort audioPath)
        {
            // Forwards the audio path number to the phone unchanged; the parameter's default is
            // 31.
            try
            {
                QTALogMgr.Log("*** Setting Audio Path ***");
                phone.FTM_AUDIO_SET_PATH(audioPath);
                QTALogMgr.Log(string.Format("Audio Path: {0}", audioPath));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Set Audio Path failed");
                QTALogMgr.Error("FTM_AUDIO_SetPath failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("volume", "", " ", " ", "", "audio volume")]
        public bool FTM_AUDIO_SetVolume(byte volume)
        {
            // General audio volume through FTM_AUDIO_SET_VOLUME, separate from the FM receiver
            // volume step.
            try
            {
                QTALogMgr.Log("*** Setting Audio Volume ***");
                phone.FTM_AUDIO_SET_VOLUME(volume);
                QTALogMgr.Log(string.Format("Audio Volume: {0}", volume));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Set Audio Volume failed");
                QTALogMgr.Error("FTM_AUDIO_SetVolume failed:" + e.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("loopbackOn", "1", " ", " ", "", "flag to Enable DSP Loopback")]
        public bool FTM_AUDIO_Enable_DSP_Loopback(byte loopbackOn)
        {
            // Forwards the loopback flag byte to the phone; per the parameter description, the
            // default 1 enables it.
            try
            {
                QTALogMgr.Log("*** Enable/Disable Audio DSP Loopback ***");
                phone.FTM_AUDIO_DSP_LOOPBACK(loopbackOn);
                QTALogMgr.Log(string.Format("DSP Loopback enabled?: {0}", loopbackOn));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Enable/Disable Audio DSP Loopback failed");
                QTALogMgr.Error("FTM_AUDIO_Enable_DSP_Loopback failed:" + e.Message);
                return false;
            }
        }


        /*******************  FM Tx measurements ******************/

        [QTMTest]
        [QTMParameter(ArgumentName = "carrierFreqKHz", DefaultValue = "92500", UnitOfMeasure = "kHz", Description = "RF Frequency")]
        public bool Util_SetupFmVSA(UInt32 carrierFreqKHz)
        {
            // Tunes the instrument's analyzer to the carrier in Hz, e.g. 92500 kHz becomes
            // 92,500,000 Hz; no path loss is involved because nothing is measured yet. Each
            // transmit test repeats this setup itself.
            try
            {
                QTALogMgr.LogHeader("Util_SetupFmVSA");
                double carrFreqMHz = (double)carrierFreqKHz / 1000.0;
                QTALogMgr.Log(string.Format("Frequency:\t{0:F} MHz", carrFreqMHz));

                UInt32 carrierFreqHz = carrierFreqKHz * 1000;

                FMTestBox.SetupFmVSA(carrierFreqHz);

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("Util_SetupFmVSA failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("Util_SetupFmVSA failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("TxOutputPower", " ", "", "", "dBm", "TX Output Power")]
        [QTMParameter(ArgumentName = "carrierFreqKHz", DefaultValue = "92500", UnitOfMeasure = "kHz", Description = "RF Frequency")]
        public bool FmTxTest_TxOutputPower(UInt32 carrierFreqKHz, out double TxOutputPower)
        {
            // Tunes the analyzer, waits for settling, measures, then adds the station-calibration
            // value to the reading: a reading of -10 dBm with a value of 1.5 dB reports -8.5 dBm.
            // Any exception returns false, and TxOutputPower stays 0 unless the measurement call
            // already filled it.
            TxOutputPower = 0;

            try
            {
                string currentTestName = QTMInfo.CurrentTestName;
                QTALogMgr.LogHeader(currentTestName);

                double carrFreqMHz = (double)carrierFreqKHz / 1000.0;
                QTALogMgr.Log(string.Format("Frequency:\t{0:F} MHz", carrFreqMHz));

                UInt32 carrierFreqHz = carrierFreqKHz * 1000;

                FMTestBox.SetupFmVSA(carrierFreqHz);

                Wait(delayB4Measurements);      // allow settling time before measuring

                FMTestBox.MeasureTxOutputPower(out TxOutputPower);
                double stationCalPathloss = QTAStationCalMgr.GetPathLoss(FMStationCalPathname, carrFreqMHz);
                // Here the correction is added to a measurement, whereas receive tests add it to a
                // generator setting.
                TxOutputPower = TxOutputPower + stationCalPathloss;

                QTALogMgr.Log(string.Format("TX Output Power:\t{0:F} dBm", TxOutputPower));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("FmTxTest_TxOutputPower failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("FmTxTest_TxOutputPower failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }

        [QTMTest]
        [QTMParameter("Cfo", " ", "", "", "Hz", "Center Frequency Offset")]
        [QTMParameter("AvgPeakDev", " ", "", "", "Hz", "Average Peak FM Deviation measurement")]
        [QTMParameter("RmsPeakDev", " ", "", "", "Hz", "RMS Peak FM Deviation measurement")]
        [QTMParameter("PlusPeakDev", " ", "", "", "Hz", "Positive Peak FM Deviation")]
        [QTMParameter("MinusPeakDev", " ", "", "", "Hz", "Negative Peak FM Deviation measurement")]
        [QTMParameter(ArgumentName = "carrierFreqKHz", DefaultValue = "92500", UnitOfMeasure = "kHz", Description = "RF Frequency")]
        public bool FmTxTest_FmDeviation(UInt32 carrierFreqKHz, out double PlusPeakDev, out double MinusPeakDev, out double AvgPeakDev,
                                         out double RmsPeakDev, out double Cfo)
        {
            // Tunes the analyzer, waits, then reads positive, negative, average and RMS peak
            // deviation plus carrier offset in one call; the values are logged but not checked
            // against limits here.
            PlusPeakDev = 0;
            MinusPeakDev = 0;
            AvgPeakDev = 0;
            RmsPeakDev = 0;
            Cfo = 0;

            try
            {
                string currentTestName = QTMInfo.CurrentTestName;
                QTALogMgr.LogHeader(currentTestName);

                double carrFreqMHz = (double)carrierFreqKHz / 1000.0;
                QTALogMgr.Log(string.Format("Frequency:\t{0:F} MHz", carrFreqMHz));

                UInt32 carrierFreqHz = carrierFreqKHz * 1000;

                FMTestBox.SetupFmVSA(carrierFreqHz);

                Wait(delayB4Measurements);      // allow settling time before measuring

                FMTestBox.MeasureTxFmDeviation(out PlusPeakDev, out MinusPeakDev, out AvgPeakDev, out RmsPeakDev, out Cfo);

                QTALogMgr.Log(string.Format("Positive Peak Deviation:\t{0:F} Hz", PlusPeakDev));
                QTALogMgr.Log(string.Format("Negative Peak Deviation:\t{0:F} Hz", MinusPeakDev));
                QTALogMgr.Log(string.Format("Average Peak Deviation:\t{0:F} Hz", AvgPeakDev));
                QTALogMgr.Log(string.Format("RMS Peak Deviation:\t{0:F} Hz", RmsPeakDev));
                QTALogMgr.Log(string.Format("Center Frequency Offset:\t{0:F} Hz", Cfo));


                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("FmTxTest_FmDeviation failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("FmTxTest_FmDeviation failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }



        [QTMTest]
        [QTMParameter("TxLeftSNR", " ", "60", "99", "dBm", "TX Left Channel SNR")]
        [QTMParameter("TxRightSNR", " ", "60", "99", "dBm", "TX Right Channel SNR")]
        [QTMParameter(ArgumentName = "carrierFreqKHz", DefaultValue = "92500", UnitOfMeasure = "kHz", Description = "RF Frequency")]
        [QTMParameter(ArgumentName = "deEmphasis", DefaultValue = "DE_EMPHASIS_75US", UnitOfMeasure = "us", Description = "Time Constant of De-emphasis filter to use in audio analysis",
                    DisplayHint = DisplayHints.CHECK)]
        public bool FmTxTest_AudioStereoSNR(UInt32 carrierFreqKHz, FM_DEEMPHASIS deEmphasis, out double TxLeftSNR, out double TxRightSNR)
        {
            // Tunes the analyzer, waits, then has the instrument measure each channel's SNR using
            // the chosen de-emphasis; the results are returned without retries or limit checks.
            TxLeftSNR = 0;
            TxRightSNR = 0;

            try
            {
                string currentTestName = QTMInfo.CurrentTestName;
                QTALogMgr.LogHeader(currentTestName);

                double carrFreqMHz = (double)carrierFreqKHz / 1000.0;
                QTALogMgr.Log(string.Format("Frequency:\t{0:F} MHz", carrFreqMHz));

                UInt32 carrierFreqHz = carrierFreqKHz * 1000;

                FMTestBox.SetupFmVSA(carrierFreqHz);

                Wait(delayB4Measurements);      // allow settling time before capturing audio

                FMTestBox.MeasureTxStereoSNR(deEmphasis, out TxLeftSNR, out TxRightSNR);

                QTALogMgr.Log(string.Format("Tx Left SNR:\t{0:F} dB", TxLeftSNR));
                QTALogMgr.Log(string.Format("Tx Right SNR:\t{0:F} dB", TxRightSNR));

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Log("FmTxTest_AudioStereoSNR failed: " + e.Message + "(" + e.Source + ")");
                QTALogMgr.Error("FmTxTest_AudioStereoSNR failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }
    }
}
