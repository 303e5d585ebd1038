/*
 * Measures WLAN transmit signals and drives the signal generator on one RF port of the test set
 * through LP_* library calls: power, EVM and other quality figures, spectral mask, spectral
 * flatness with LO leakage, and CW power and frequency error. Each public measurement maps the
 * rate to a mode with getWifiMode, captures through captureVSAData, runs the analysis for that
 * mode, then reads named scalar or vector results and adds path loss back. MeasureEVM stores rate,
 * frequency and path loss in fields, and aquireVSAData or performVSASignalAnalysis sets
 * evmAnalysisDataOK; GetRMSPower and GetEVMTxQuality later read that same analysis and throw while
 * the flag is false. vsaTriggerType is shared by every capture: MeasurePower changes it for later
 * calls, while the CW measurements set it only for their own capture. Failures are logged as
 * DRIVER_EXCEPTION and rethrown wrapped in WCNCustomException, and the caller's catch usually
 * wraps them again.
 */
using System;
using System.Collections.Generic;
using RALNOZA.TILib;
using RALNOZA.TILib.Logger;
using System.IO;
using System.Threading;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Single-port driver: only ChainMask.Chain_1 or stream index 1 is measured. Per-chain outputs are
    /// 4-element arrays with -999 in every slot that is not filled.
    /// </summary>
    public partial class WCNTester_LPIQ2010WLAN : WCNTester_LPIQ2010Common, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {       
        /// <summary>
        /// Integer values of this enum are passed as the packetFormat argument of Analyze80211n.
        /// getWifiMode sets PREAMBLE_GREENFIELD_11N (1) for the HT20 and HT40 rates and leaves 0
        /// for all other rates, which matches PREAMBLE_OFDM_11G.
        /// </summary>
        private enum WLAN_PreambleRate
        {
            PREAMBLE_OFDM_11G = 0,
            PREAMBLE_GREENFIELD_11N = 1,
            PREAMBLE_MIXED_11N = 2,
            PREAMBLE_SHORTB_11B = 3,
            PREAMBLE_LONGB_11B = 4,
            max
        }

        /// <summary>
        /// One breakpoint of a spectral mask. VerifyPowerMask compares freq with the absolute
        /// frequency offset from the channel centre in MHz and adds power, in dB, to the peak level
        /// of the measured trace, so power is relative to that peak. Levels between two breakpoints
        /// are interpolated linearly.
        /// </summary>
        private struct WIFI_MASK
        {
            public WIFI_MASK(double Freq, double Power)
            {
                freq = Freq;
                power = Power;
            }
            public double freq;
            public double power;
        }

        /// <summary>
        /// Extra dB of reference-level headroom used only when captureVSAData redoes the VSA setup
        /// after a failed capture. With power 15 dBm, peakToAvg 10 dB and path loss 2 dB, the first
        /// setup uses 15 + 10 - 2 = 23 dB and each retry setup uses 15 + 10 + 5 - 2 = 28 dB.
        /// </summary>
        private double extraPeakToAvg = 5;
        /// <summary>
        /// Marker written into outputs whose value could not be produced, such as an average or
        /// peak power of -99 dBm or lower after correction, or a flatness margin and LO leakage
        /// before they are computed. It is distinct from the -999 that fills slots which are not
        /// measured at all.
        /// </summary>
        private const double NA_NUMBER = -99999.99;
        /// <summary>
        /// dB offset added to the first loLeakageDb vector element in both Get11bLoLeakage
        /// overloads; a raw -30.0 is reported as -20.8.
        /// </summary>
        private const double CORRECTION_FACTOR_11B = 9.2;
        /// <summary>
        /// Trigger type passed to VsaDataCapture on every capture attempt in captureVSAData.
        /// MeasureCWPower and MeasureCWFreqErr set it to 1 for their own capture and restore the
        /// previous value in a finally block; MeasurePower sets it to 1 or 6 and leaves it set for
        /// every later capture, including MeasureEVM, MeasureMask and MeasureSpectrum.
        /// </summary>
        private int vsaTriggerType = 6;
        private double captureTime = 0.5e-3;

        /// <summary>
        /// Becomes true when aquireVSAData or performVSASignalAnalysis finishes its analysis with
        /// error code 0. MeasureEVM clears it before capturing, so a capture or analysis failure
        /// there leaves it false. GetRMSPower and GetEVMTxQuality throw while it is false, because
        /// they only read results of the last analysis and never capture.
        /// </summary>
        private bool evmAnalysisDataOK = false;

        /// <summary>
        /// Path loss of chain index 0 stored by the last MeasureEVM; GetRMSPower adds it to the
        /// power it reads from the analysis.
        /// </summary>
        private double wlanPathLossDb;
        /// <summary>
        /// Channel frequency stored by the last MeasureEVM. GetEVMTxQuality divides the frequency
        /// error in Hz by it to get ppm, e.g. 24000 Hz at 2412 MHz gives about 9.95 ppm.
        /// </summary>
        private double wlanChFreqMHz;
        /// <summary>
        /// Rate stored by the last MeasureEVM. GetRMSPower and GetEVMTxQuality pass it to
        /// getWifiMode to decide which result names to read, so calling them after a MeasureEVM
        /// with a different rate changes which names they ask for.
        /// </summary>
        private WLAN_RATE wlanRate;
        /// <summary>
        /// Trace buffers returned by GetSpectrumTrace. MeasureMask resets them to single -999
        /// entries at entry and replaces them only after a successful mask check. Before any
        /// MeasureMask call, slot 0 of spectrumTraceArray and the other two fields are null; slots
        /// 1 to 3 are never filled.
        /// </summary>
        private double[][] spectrumTraceArray = new double[4][];
        private double[] frequencyListArray;
        private double[] spectralMaskTraceArray;

        /// <summary>
        /// EVM values saved by MeasureEVM for the 11b and OFDM modes (11AG, 11ABG_11N, 11A_11N,
        /// 11P): the dB results read from the analysis and, in the *Pct fields, 10^(dB/20), so -20
        /// dB is stored as 0.1. MeasureEVM does not update them for the HT modes, which therefore
        /// keep values from an earlier call.
        /// </summary>
        private double txq_dsss_peakEvm;
        private double txq_dsss_avgEvm;
        private double txq_dsss_peakEvmPct;
        private double txq_dsss_avgEvmPct;
        /// <summary>
        /// Decides whether GetDsssPeakEvm scales the stored peak value by sqrt(2). It is
        /// Standard1999 until SetDsssPeakEvmMeaurementMethod changes it.
        /// </summary>
        private DsssEvmMeasurementMethod txq_dsss_evmMeasurementMethod = DsssEvmMeasurementMethod.Standard1999;
        /// <summary>
        /// Result of GetBlockerChainMask when the configured RF port is neither IQV_PORT_LEFT nor
        /// IQV_PORT_RIGHT.
        /// </summary>
        private ChainMask DEFAULT_BLOCKER_CHAIN_MASK = ChainMask.Chain_1;

        public WLAN_RATE WlanRate
        {
            set { this.wlanRate = value; }
            get { return this.wlanRate; }
        }

        /// <summary>
        /// MeasureEVM writes the backing field directly; GetEVMTxQuality reads the value through
        /// this getter for its ppm conversion.
        /// </summary>
        public double WlanChFreqMHz
        {
            set { this.wlanChFreqMHz = value; }
            get { return this.wlanChFreqMHz; }
        }

        /// <summary>
        /// Logs the arguments and forwards them unchanged to LP_Analyze80211p, returning its error
        /// code without throwing, so each caller decides whether a non-zero code is fatal.
        /// aquireVSAData calls it with the defaults (2, 1, 2, 2, 1, 2) for WIFI_11A_11N, with
        /// ofdm_mode 3 for WIFI_11ABG_11N and with ofdm_mode 0 for WIFI_11AG and WIFI_11P.
        /// </summary>
        private int Analyze80211p(int ph_corr_mode = 2, int ch_estimate = 1, int sym_tim_corr = 2, int freq_sync = 2, int ampl_track = 1, int ofdm_mode = 2)
        {
            string func = "LP_Analyze80211p";

            AddDriverLog(func, string.Format("Pre-call, ph_corr_mode={0}, ch_estimate={1}, sym_tim_corr={2}, freq_sync={3}, ampl_track={4}, ofdm_mode={5}", ph_corr_mode, ch_estimate, sym_tim_corr, freq_sync, ampl_track, ofdm_mode));

            int err = LP_Analyze80211p(ph_corr_mode, ch_estimate, sym_tim_corr, freq_sync, ampl_track, ofdm_mode);

            return err;
        }

        /// <summary>
        /// Reads RMS power from the most recent analysis without capturing again, so
        /// evmAnalysisDataOK must be set, and adds wlanPathLossDb from the last MeasureEVM. Only
        /// indexMIMO 1 reads a value; any other index returns -999. For example, -12.5 dBm read
        /// with a stored loss of 3 dB returns -9.5 dBm.
        /// </summary>
        public void GetRMSPower(int indexMIMO, out double evmRmsPowerDBm)
        {
            try
            {
                WLAN_MODE wifiMode;
                int packetFormat;
                double peakToAvg;
                // getWifiMode throws for a WlanRate it does not list, and that exception is
                // wrapped by the catch below before the flag is even checked.
                getWifiMode(WlanRate, out wifiMode, out packetFormat, out peakToAvg);
                // The missing-analysis exception is thrown inside the try, so the catch logs it a
                // second time and rethrows it wrapped in a PowerMeterRMSPower() message.
                if (!evmAnalysisDataOK)
                {
                    WCNCustomException ex = new WCNCustomException("MeasureEVM()needs to be done before GetRMSPower() for data capture");
                    Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "GetRMSPower", ex));
                    throw ex;
                }

                // Retrieving EVM == MIMO BEING each stream (each stream has its own evmRmsPowerDBm)
                if (indexMIMO == 1)
                {
                    // The result name must match the analysis that ran: the 11b and OFDM analyses
                    // provide rmsPowerNoGap, while the 802.11n analysis used for the HT modes
                    // provides rxRmsPowerDb.
                    switch (wifiMode)
                    {
                        case WLAN_MODE.WIFI_11B:
                        case WLAN_MODE.WIFI_11AG:
                        case WLAN_MODE.WIFI_11ABG_11N:
                        case WLAN_MODE.WIFI_11A_11N:
                        case WLAN_MODE.WIFI_11P:
                            {
                                AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "rmsPowerNoGap", 0));
                                evmRmsPowerDBm = LP_GetScalarMeasurement("rmsPowerNoGap", 0);
                                AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, evmRmsPowerDBm: {0}", evmRmsPowerDBm));
                                // Path loss is added back so the value refers to the device output
                                // rather than the analyser input.
                                evmRmsPowerDBm = evmRmsPowerDBm + this.wlanPathLossDb;
                                break;
                            }
                        case WLAN_MODE.WIFI_11N_HT20:
                        case WLAN_MODE.WIFI_11N_40MHz:
                        case WLAN_MODE.WIFI_11N_COMPOSITE:
                            {
                                AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "rxRmsPowerDb", 0));
                                evmRmsPowerDBm = LP_GetScalarMeasurement("rxRmsPowerDb", 0);
                                AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, evmRmsPowerDBm: {0}", evmRmsPowerDBm));
                                evmRmsPowerDBm = evmRmsPowerDBm + this.wlanPathLossDb;
                                break;
                            }
                        // getWifiMode returns only modes listed in the two case groups above, so
                        // this branch is not reached through WlanRate.
                        default:
                            evmRmsPowerDBm = -999;
                            break;
                    }
                }
                else
                {
                    evmRmsPowerDBm = -999;
                }


            }
            catch (Exception e)
            {
                // The out value is set to -999 before the rethrow, so a caller that inspects it
                // after catching sees an unmeasured marker.
                evmRmsPowerDBm = -999;
                WCNCustomException ex = new WCNCustomException("PowerMeterRMSPower() failed: " + e.ToString());
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "GetRMSPower", ex));
                throw ex;
            }
        }

        /// <summary>
        /// Measures the average power of a signal on index 1 only: it captures with trigger type 1,
        /// runs LP_AnalyzePower, reads P_av_no_gap_all_dBm and adds pathLossDB. Any other indexMIMO
        /// returns -999 without touching the instrument. A corrected result of -99 dBm or lower
        /// counts as no signal: powerAvg becomes NA_NUMBER and an exception is thrown, which the
        /// outer catch wraps again.
        /// </summary>
        public void MeasureCWPower(int indexMIMO, double chFreqMHz, double powerLevelDBm, double pathLossDB, out double powerAvg)
        {
            try
            {
                int err;

                double vsaTriggerLevelDB = 0;
                int ht40Mode = 0;

                // Saved so the finally block can put the previous trigger type back even when the
                // capture throws.
                int tempTriggerType = vsaTriggerType;

                // Scalar measurement EVM capture == MIMO GOES each stream
                if (indexMIMO == 1)
                {
                    // Temporary trigger type for this capture only. It is restored after the
                    // capture so later modulated captures keep their own setting.
                    vsaTriggerType = 1;
                    // The try/finally guarantees the restore, so later modulated captures never
                    // run with the temporary trigger type 1 left behind by this method.
                    try
                    {
                        // Trigger level and peak-to-average headroom are both 0 in this call, so
                        // the VSA reference level is powerLevelDBm minus pathLossDB; 10 dBm with 2
                        // dB of loss sets 8 dB.
                        captureVSAData(chFreqMHz, powerLevelDBm, pathLossDB, 0, vsaTriggerLevelDB, ht40Mode);
                    }
                    finally
                    {
                        vsaTriggerType = tempTriggerType;
                    }

                    double T_interval;
                    T_interval = 3.2;
                    double max_pow_diff_dB = 15;

                    AddDriverLog("LP_AnalyzePower", string.Format("Pre-call, T_interval: {0}, max_pow_diff_dB: {1}", T_interval / 1e-6, max_pow_diff_dB));
                    err = LP_AnalyzePower(T_interval / 1e-6, max_pow_diff_dB);
                    AddDriverLog("LP_AnalyzePower", string.Format("Post-call, err = {0}", err));
                    // A failed power analysis is reported with the frequency and the library's
                    // error text, then rewrapped by the outer catch.
                    if (err != 0)
                    {
                        WCNCustomException ex = new WCNCustomException(string.Format("Failed to analyze power at {0} MHz; {1}", chFreqMHz, getErrorMessage(err)));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasurePower", ex));
                        throw ex;
                    }

                    AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "P_av_no_gap_all_dBm", 0));
                    powerAvg = LP_GetScalarMeasurement("P_av_no_gap_all_dBm", 0);
                    AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, powerAvEachBurst: {0}", powerAvg));
                    // Path loss is added back before the threshold test, so the -99 dBm limit
                    // applies to the corrected value; -101 dBm read with 3 dB of loss becomes -98
                    // dBm and passes.
                    powerAvg = powerAvg + pathLossDB;
                    // -99 dBm after correction is the line between a usable reading and a failed
                    // power analysis; getTxPower and MeasurePower apply the same limit.
                    if (powerAvg > -99.0)
                    {
                        // OK
                    }
                    else
                    {
                        powerAvg = NA_NUMBER;

                        WCNCustomException ex = new WCNCustomException(string.Format("WiFi_TX_Power_Analysis_Failed getting AveragePower at {0} MHz return OK.\n", chFreqMHz));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureCWPower", ex));
                        throw ex;
                    }
                }
                else
                {
                    powerAvg = -999;
                }
            }
            catch (Exception e)
            {
                // Every failure, including the NA case above, is rewrapped with the inner
                // exception's full text, so the log shows the nested messages in order.
                WCNCustomException ex = new WCNCustomException("MeasureCWPower() failed: " + e.ToString());
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureCWPower", ex));
                throw ex;
            }
        }

        /// <summary>
        /// Returns the linear peak value stored by the last MeasureEVM, 10^(peak dB / 20), and
        /// multiplies it by sqrt(2) when the method is Standard1999; a stored peak of -20 dB gives
        /// 0.1, reported as about 0.1414. It returns 0 when MeasureEVM has never stored a value for
        /// an 11b or OFDM rate, and it does not check evmAnalysisDataOK.
        /// </summary>
        public void GetDsssPeakEvm(out double peakEvmPct)
        {
            peakEvmPct = this.txq_dsss_peakEvmPct;
            if (txq_dsss_evmMeasurementMethod == DsssEvmMeasurementMethod.Standard1999)
            {
                //WTIPLLAPPS-1725: Check out the math, it is a little hand-wavey, but this equation 
                //comes from the equation directly above: EVM_EVM = (0.7/sqrt(2))*MagErr (assuming Remove DC is turned ON)
                //and  (0.7/sqrt(2)) / 1.4 = 1/sqrt(2).  Use 1.4 as the peak threshold when converting 
                //MagErrPct to EVMPct using setup where EVMSig = 1.4. 
                peakEvmPct *= Math.Sqrt(2);
            }
        }

        /// <summary>
        /// Affects only later GetDsssPeakEvm calls; the stored peak value itself is not changed.
        /// </summary>
        public void SetDsssPeakEvmMeaurementMethod(DsssEvmMeasurementMethod method)
        {
            this.txq_dsss_evmMeasurementMethod = method;
        }


        /// <summary>
        /// Loads a generator waveform for rate: it switches VSG RF output off, then loads the file
        /// at WaveFilePath joined with the file name configured under the rate's enum name. The
        /// file name is looked up before the try, so a missing config entry throws without the
        /// SetVSGModulation() wrapper. Unlike the ChainMask overload, it applies no port check.
        /// </summary>
        public void SetVSGModulation(WLAN_RATE rate)
        {
            string rateName = GetWavefileName(rate.ToString());
            try
            {
                AddDriverLog("LP_EnableVsgRF", string.Format("Pre-call, enabled: {0}", 0));
                // RF output is switched off before the new waveform is loaded; a non-zero code
                // stops the method before any file is touched.
                int err = LP_EnableVsgRF(0);
                AddDriverLog("LP_EnableVsgRF", string.Format("Post-call, err: {0}", err));
                if (err != 0)
                {
                    WCNCustomException ex = new WCNCustomException("Failed to turn off VSG, LP_EnableVsgRF(0) return error." + getErrorMessage(err));
                    Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetVSGModulation", ex));
                    throw ex;
                }

                string tmp = GetWavefilePathConfig();
                // A backslash is appended only when the configured path lacks one, so the
                // directory and the file name are always joined by exactly one separator.
                if (!tmp.EndsWith("\\"))
                {
                    tmp = tmp + "\\";
                }
                string waveFile = tmp + rateName;

                AddDriverLog("LP_SetVsgModulation", string.Format("Pre-call, waveFile: {0}", waveFile));
                err = LP_SetVsgModulation(waveFile);
                AddDriverLog("LP_SetVsgModulation", string.Format("Post-call, err: {0}", err));
                if (err != 0)
                {
                    WCNCustomException ex = new WCNCustomException("Fail to set VSG Modulation LP_SetVsgModulation(waveFile)" + getErrorMessage(err));
                    Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetVSGModulation", ex));
                    throw ex;
                }
            }
            catch (Exception e)
            {
                WCNCustomException ex = new WCNCustomException("SetVSGModulation() failed: " + e.ToString());
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetVSGModulation", ex));
                throw ex;
            }
        }

        /// <summary>
        /// Depends on the order of WLAN_RATE members. Rates below HT20_MCS8 map to 1 stream, those
        /// below MCS16 to 2, and those below MCS24 to 3. The N600 40 MHz (L20) rates and the 11p
        /// 10 MHz rates map to 1. Reordering the enum changes these results.
        /// </summary>
        private uint getMimoStream(WLAN_RATE rate)
        {
            if (rate < WLAN_RATE.RATE_11N_HT20_MCS8)
            {
                return 1;
            }
            else if (rate < WLAN_RATE.RATE_11N_HT20_MCS16)
            {
                return 2;
            }
            else if (rate < WLAN_RATE.RATE_11N_HT20_MCS24)
            {
                return 3;
            }
            else if (((rate >= WLAN_RATE.WIFI_N600_MCS8_40MHz_L20) && (rate <= WLAN_RATE.WIFI_N600_MCS15_40MHz_L20))
                || ((rate >= WLAN_RATE.RATE_11P_BW10_3_MBPS) && (rate <= WLAN_RATE.RATE_11P_BW10_27_MBPS)))
            {
                // These two ranges are tested only after the three MCS bounds, so they are reached
                // only for values at or above RATE_11N_HT20_MCS24; if such rates sort lower, an
                // earlier branch answers first.
                return 1;
            }
            else
            {
                // Any value that passes none of the tests throws. aquireVSAData calls this only
                // after its capture, so for such a rate the capture has already run when the
                // exception arrives.
                throw new WCNCustomException("Unknown rate: " + rate.ToString());
            }
        }

        /// <summary>
        /// Maps a rate to the analysis mode, the packetFormat passed to Analyze80211n, and the
        /// peak-to-average headroom in dB that captureVSAData adds to the reference level. Defaults
        /// are packetFormat 0 and headroom 10 dB; 11b rates lower the headroom to 2 dB and
        /// HT20/HT40 rates use packetFormat 1. It returns true or throws, never false: an unlisted
        /// rate is logged at the throw and again when the catch wraps it.
        /// </summary>
        private bool getWifiMode(WLAN_RATE rate, out WLAN_MODE wifiMode, out int packetFormat, out double peakToAvg)
        {
            bool ok = false;
            try
            {
                // The out values get their defaults before the switch, so each case only overrides
                // what differs for its rates.
                packetFormat = 0;
                peakToAvg = 10;
                switch (rate)
                {
                    case WLAN_RATE.RATE_11B_LONG_1_MBPS:
                    case WLAN_RATE.RATE_11B_LONG_2_MBPS:
                    case WLAN_RATE.RATE_11B_LONG_5_5_MBPS:
                    case WLAN_RATE.RATE_11B_LONG_11_MBPS:
                        wifiMode = WLAN_MODE.WIFI_11B;
                        peakToAvg = 2;
                        break;
                    case WLAN_RATE.RATE_11B_SHORT_2_MBPS:
                    case WLAN_RATE.RATE_11B_SHORT_5_5_MBPS:
                    case WLAN_RATE.RATE_11B_SHORT_11_MBPS:
                        wifiMode = WLAN_MODE.WIFI_11B;
                        peakToAvg = 2;
                        break;
                    case WLAN_RATE.RATE_11A_6_MBPS:
                    case WLAN_RATE.RATE_11A_9_MBPS:
                    case WLAN_RATE.RATE_11A_12_MBPS:
                    case WLAN_RATE.RATE_11A_18_MBPS:
                    case WLAN_RATE.RATE_11A_24_MBPS:
                    case WLAN_RATE.RATE_11A_36_MBPS:
                    case WLAN_RATE.RATE_11A_48_MBPS:
                    case WLAN_RATE.RATE_11A_54_MBPS:
                        wifiMode = WLAN_MODE.WIFI_11AG;
                        break;
                    case WLAN_RATE.RATE_11P_BW10_3_MBPS:
                    case WLAN_RATE.RATE_11P_BW10_4p5_MBPS:
                    case WLAN_RATE.RATE_11P_BW10_6_MBPS:
                    case WLAN_RATE.RATE_11P_BW10_9_MBPS:
                        wifiMode = WLAN_MODE.WIFI_11P;
                        break;
                    case WLAN_RATE.RATE_11P_BW10_12_MBPS:
                    case WLAN_RATE.RATE_11P_BW10_18_MBPS:
                    case WLAN_RATE.RATE_11P_BW10_24_MBPS:
                    case WLAN_RATE.RATE_11P_BW10_27_MBPS:
                        wifiMode = WLAN_MODE.WIFI_11P;
                        break;
                    case WLAN_RATE.RATE_11N_HT20_MCS0:
                    case WLAN_RATE.RATE_11N_HT20_MCS1:
                    case WLAN_RATE.RATE_11N_HT20_MCS2:
                    case WLAN_RATE.RATE_11N_HT20_MCS3:
                    case WLAN_RATE.RATE_11N_HT20_MCS4:
                    case WLAN_RATE.RATE_11N_HT20_MCS5:
                    case WLAN_RATE.RATE_11N_HT20_MCS6:
                    case WLAN_RATE.RATE_11N_HT20_MCS7:
                    case WLAN_RATE.RATE_11N_HT20_MCS8:
                    case WLAN_RATE.RATE_11N_HT20_MCS9:
                    case WLAN_RATE.RATE_11N_HT20_MCS10:
                    case WLAN_RATE.RATE_11N_HT20_MCS11:
                    case WLAN_RATE.RATE_11N_HT20_MCS12:
                    case WLAN_RATE.RATE_11N_HT20_MCS13:
                    case WLAN_RATE.RATE_11N_HT20_MCS14:
                    case WLAN_RATE.RATE_11N_HT20_MCS15:
                    case WLAN_RATE.RATE_11N_HT20_MCS16:
                    case WLAN_RATE.RATE_11N_HT20_MCS17:
                    case WLAN_RATE.RATE_11N_HT20_MCS18:
                    case WLAN_RATE.RATE_11N_HT20_MCS19:
                    case WLAN_RATE.RATE_11N_HT20_MCS20:
                    case WLAN_RATE.RATE_11N_HT20_MCS21:
                    case WLAN_RATE.RATE_11N_HT20_MCS22:
                    case WLAN_RATE.RATE_11N_HT20_MCS23:
                        wifiMode = WLAN_MODE.WIFI_11N_HT20;
                        packetFormat = (int)WLAN_PreambleRate.PREAMBLE_GREENFIELD_11N;
                        break;
                    case WLAN_RATE.RATE_11N_HT40_MCS0:
                    case WLAN_RATE.RATE_11N_HT40_MCS1:
                    case WLAN_RATE.RATE_11N_HT40_MCS2:
                    case WLAN_RATE.RATE_11N_HT40_MCS3:
                    case WLAN_RATE.RATE_11N_HT40_MCS4:
                    case WLAN_RATE.RATE_11N_HT40_MCS5:
                    case WLAN_RATE.RATE_11N_HT40_MCS6:
                    case WLAN_RATE.RATE_11N_HT40_MCS7:
                        wifiMode = WLAN_MODE.WIFI_11N_40MHz;
                        packetFormat = (int)WLAN_PreambleRate.PREAMBLE_GREENFIELD_11N;
                        break;
                    case WLAN_RATE.WIFI_N600_MCS8_20MHz:
                    case WLAN_RATE.WIFI_N600_MCS9_20MHz:
                    case WLAN_RATE.WIFI_N600_MCS10_20MHz:
                    case WLAN_RATE.WIFI_N600_MCS11_20MHz:
                    case WLAN_RATE.WIFI_N600_MCS12_20MHz:
                    case WLAN_RATE.WIFI_N600_MCS13_20MHz:
                    case WLAN_RATE.WIFI_N600_MCS14_20MHz:
                    case WLAN_RATE.WIFI_N600_MCS15_20MHz:
                        // N600 20 MHz rates use the 11A_11N mode: aquireVSAData analyses them with
                        // LP_Analyze80211p at its defaults and MeasureEVM reads the OFDM result
                        // names. performVSASignalAnalysis has no branch for this mode, so
                        // MeasureSpectrum rejects these rates.
                        wifiMode = WLAN_MODE.WIFI_11A_11N;
                        break;
                    case WLAN_RATE.WIFI_N600_MCS8_40MHz_L20:
                    case WLAN_RATE.WIFI_N600_MCS9_40MHz_L20:
                    case WLAN_RATE.WIFI_N600_MCS10_40MHz_L20:
                    case WLAN_RATE.WIFI_N600_MCS11_40MHz_L20:
                    case WLAN_RATE.WIFI_N600_MCS12_40MHz_L20:
                    case WLAN_RATE.WIFI_N600_MCS13_40MHz_L20:
                    case WLAN_RATE.WIFI_N600_MCS14_40MHz_L20:
                    case WLAN_RATE.WIFI_N600_MCS15_40MHz_L20:
                        // N600 40 MHz L20 rates use 11ABG_11N, analysed with ofdm_mode 3 and
                        // checked against the 6-point mask with breakpoints up to 7.5 MHz.
                        wifiMode = WLAN_MODE.WIFI_11ABG_11N;
                        break;
                    default:
                        WCNCustomException ex = new WCNCustomException("WLAN RATE not supported");
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "getWifiMode", ex));
                        throw ex;
                }
                ok = true;
            }
            catch (Exception e)
            {
                WCNCustomException ex = new WCNCustomException("getWifiMode() failed: " + e.ToString());
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "getWifiMode", ex));
                throw ex;
            }
            return ok;
        }

        /// <summary>
        /// Captures one burst and runs the analysis that fits wifiMode, leaving the results in the
        /// instrument for later scalar and vector reads. It throws on any non-zero analysis code
        /// and sets evmAnalysisDataOK only after the final analysis returns 0, so the bool result
        /// is always true when it returns. chEstimationMethod reaches both the 11AG analysis and
        /// the full-packet flag of the 802.11n analysis.
        /// </summary>
        private bool aquireVSAData(double chFreqMHz, double powerLevelDb, double pathLossDb,
            double vsaTriggerLevel, ChannelEstimationOption chEstimationMethod, WLAN_RATE rate,
            WLAN_MODE wifiMode, int packetFormat, double peakToAvg)
        {
            int err = 0;
            int ht40Mode = 0;

            // 40 MHz and composite modes capture with ht40Mode 1; every other mode, including the
            // N600 40 MHz L20 rates, captures with ht40Mode 0.
            if ((wifiMode == WLAN_MODE.WIFI_11N_40MHz) || (wifiMode == WLAN_MODE.WIFI_11N_COMPOSITE))
            {
                ht40Mode = 1;
            }

            captureVSAData(chFreqMHz, powerLevelDb, pathLossDb, vsaTriggerLevel, peakToAvg, ht40Mode);
            // The stream count decides below whether the 802.11n analysis runs per stream without
            // a reference or in composite mode with a reference file.
            uint stream = getMimoStream(rate);

            switch (wifiMode)
            {
                case WLAN_MODE.WIFI_11B:
                    AddDriverLog("LP_Analyze80211b", string.Format("Pre-call, eq_taps: {0}, DCremove11b_flag: {1}, method_11b: {2}", 1, 0, 1));
                    err = LP_Analyze80211b(1, 0, 1);
                    AddDriverLog("LP_Analyze80211b", string.Format("Post-call, err: {0}", err));
                    break;
                case WLAN_MODE.WIFI_11AG:
                case WLAN_MODE.WIFI_11P:
                    Analyze80211p(2, 1, 2, 2, 1, 0);
                    AddDriverLog("LP_Analyze80211ag", string.Format("Pre-call, ph_corr_mode: {0}, chEstimationMethod: {1}, sym_tim_corr: {2}, freq_sync: {3}, ampl_track: {4}", 3, (int)chEstimationMethod, 2, 2, 2));
                    err = LP_Analyze80211ag(3, (int)chEstimationMethod, 2, 2, 2);
                    AddDriverLog("LP_Analyze80211ag", string.Format("Post-call, err: {0}", err));
                    break;

                case WLAN_MODE.WIFI_11ABG_11N:
                    // For 11ABG_11N and 11A_11N the LP_Analyze80211p code is checked immediately,
                    // so these branches throw before the common check at the end.
                    err = Analyze80211p(2, 1, 2, 2, 1, 3);
                    if (err != 0)
                    {
                        WCNCustomException ex = new WCNCustomException("Analyze80211p() return error." + getErrorMessage(err));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "Analyze80211p", ex));
                        throw ex;
                    }
                    break;
                case WLAN_MODE.WIFI_11A_11N:
                    err = Analyze80211p();
                    if (err != 0)
                    {
                        WCNCustomException ex = new WCNCustomException("Analyze80211p() return error." + getErrorMessage(err));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "Analyze80211p", ex));
                        throw ex;
                    }
                    break;
                case WLAN_MODE.WIFI_11N_HT20:
                case WLAN_MODE.WIFI_11N_40MHz:
                case WLAN_MODE.WIFI_11N_COMPOSITE:
                    AddDriverLog("LP_SetAnalysisParameterInteger", string.Format("Pre-call, measurement: {0}, parameter: {1}, value: {2}", "Analyze80211n", "frequencyCorr", 2));
                    // frequencyCorr is set to 2 on the Analyze80211n measurement before each
                    // 802.11n analysis; a failure here throws before the analysis runs.
                    err = LP_SetAnalysisParameterInteger("Analyze80211n", "frequencyCorr", 2);
                    AddDriverLog("LP_SetAnalysisParameterInteger", string.Format("Post-call, err: {0}", err));
                    if (err != 0)
                    {
                        WCNCustomException ex = new WCNCustomException("LP_SetAnalysisParameterInteger() return error." + getErrorMessage(err));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "aquireVSAData", ex));
                        throw ex;
                    }

                    int enableFullPacketChannelEst = 0;
                    // Only fullpacketEstimate turns on full-packet channel estimation; every other
                    // option, including preambleOnly, passes 0.
                    if (chEstimationMethod == ChannelEstimationOption.fullpacketEstimate)
                    {
                        enableFullPacketChannelEst = 1;
                    }

                    // A single-stream rate is analysed in nxn mode with an empty reference file
                    // name and the packetFormat from getWifiMode.
                    if (stream == 1)
                    {
                        AddDriverLog("LP_Analyze80211n", string.Format("Pre-call, type: {0}, mode: {1}, enablePhaseCorr: {2}, enableSymTimingCorr: {3}, enableAmplitudeTracking: {4}, decodePSDU: {5}, enableFullPacketChannelEst: {6}, referenceFile: {7}, packetFormat: {8}", "EWC", "nxn", 1, 1, 0, 0, enableFullPacketChannelEst, "", packetFormat));
                        err = Analyze80211n("EWC", "nxn", 1, 1, 0, 0, enableFullPacketChannelEst, "", packetFormat);
                    }
                    else
                    {
                        // The reference file name comes from the config key formed by the rate
                        // name plus _REF, and is joined to WaveFilePath exactly like a generator
                        // waveform.
                        string refFileName = GetRefFileName(rate.ToString());
                        string tmp = GetWavefilePathConfig();
                        if (!tmp.EndsWith("\\"))
                        {
                            tmp = tmp + "\\";
                        }
                        string refFile = tmp + refFileName;

                        AddDriverLog("LP_Analyze80211n", string.Format("Pre-call, type: {0}, mode: {1}, enablePhaseCorr: {2}, enableSymTimingCorr: {3}, enableAmplitudeTracking: {4}, decodePSDU: {5}, enableFullPacketChannelEst: {6}, referenceFile: {7}, packetFormat: {8}", "EWC", "nxn", 1, 1, 0, 0, enableFullPacketChannelEst, "", packetFormat));
                        err = Analyze80211n("EWC", "composite", 1, 1, 0, 0, enableFullPacketChannelEst, refFile, packetFormat);
                    }
                    AddDriverLog("LP_Analyze80211n", string.Format("Post-call, err: {0}", err));
                    break;
                default:
                    WCNCustomException ex2 = new WCNCustomException("WLAN Mode not supported");
                    Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "aquireVSAData", ex2));
                    throw ex2;
            }

            // This common check covers the 11b, 11AG/11P and 802.11n results; only when it passes
            // is the analysis marked usable for GetRMSPower and GetEVMTxQuality.
            if (err != 0)
            {
                WCNCustomException ex = new WCNCustomException("Failed to analyze signal." + getErrorMessage(err));
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "aquireVSAData", ex));
                throw ex;
            }
            else
            {
                evmAnalysisDataOK = true;
            }

            return true;
        }

        /// <summary>
        /// Runs the analysis for wifiMode on the capture already held by the instrument, without
        /// capturing, and sets evmAnalysisDataOK on success. It has branches only for 11b, 11AG and
        /// the HT modes; 11P, 11A_11N and 11ABG_11N reach the default case and throw. It returns
        /// true or throws.
        /// </summary>
        private bool performVSASignalAnalysis(double chFreqMHz, double powerLevelDb, ChannelEstimationOption chEstimationMethod, WLAN_RATE rate, WLAN_MODE wifiMode, int packetFormat)
        {
            uint stream = getMimoStream(rate);
            int err;

            switch (wifiMode)
            {
                case WLAN_MODE.WIFI_11B:
                    AddDriverLog("LP_Analyze80211b", string.Format("Pre-call, eq_taps: {0}, DCremove11b_flag: {1}, method_11b: {2}", 1, 0, 1));
                    err = LP_Analyze80211b(1, 0, 1);
                    AddDriverLog("LP_Analyze80211b", string.Format("Post-call, err: {0}", err));
                    break;
                case WLAN_MODE.WIFI_11AG:
                    AddDriverLog("LP_Analyze80211ag", string.Format("Pre-call, ph_corr_mode: {0}, chEstimationMethod: {1}, sym_tim_corr: {2}, freq_sync: {3}, ampl_track: {4}", 3, (int)chEstimationMethod, 2, 2, 2));
                    err = LP_Analyze80211ag(3, (int)chEstimationMethod, 2, 2, 2);
                    AddDriverLog("LP_Analyze80211ag", string.Format("Post-call, err: {0}", err));
                    break;

                case WLAN_MODE.WIFI_11N_HT20:
                case WLAN_MODE.WIFI_11N_40MHz:
                case WLAN_MODE.WIFI_11N_COMPOSITE:
                    AddDriverLog("LP_SetAnalysisParameterInteger", string.Format("Pre-call, measurement: {0}, parameter: {1}, value: {2}", "Analyze80211n", "frequencyCorr", 2));
                    // As in aquireVSAData, frequencyCorr is set to 2 before each 802.11n analysis
                    // and a failure aborts before analysing.
                    err = LP_SetAnalysisParameterInteger("Analyze80211n", "frequencyCorr", 2);
                    AddDriverLog("LP_SetAnalysisParameterInteger", string.Format("Post-call, err: {0}", err));
                    if (err != 0)
                    {
                        WCNCustomException ex = new WCNCustomException("LP_SetAnalysisParameterInteger() return error." + getErrorMessage(err));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "aquireVSAData", ex));
                        throw ex;
                    }

                    int enableFullPacketChannelEst = 0;
                    if (chEstimationMethod == ChannelEstimationOption.fullpacketEstimate)
                    {
                        enableFullPacketChannelEst = 1;
                    }

                    // Same stream split as aquireVSAData: one stream uses nxn mode, more streams
                    // use composite mode with the configured _REF file from WaveFilePath.
                    if (stream == 1)
                    {
                        AddDriverLog("LP_Analyze80211n", string.Format("Pre-call, type: {0}, mode: {1}, enablePhaseCorr: {2}, enableSymTimingCorr: {3}, enableAmplitudeTracking: {4}, decodePSDU: {5}, enableFullPacketChannelEst: {6}, referenceFile: {7}, packetFormat: {8}", "EWC", "nxn", 1, 1, 0, 0, enableFullPacketChannelEst, "", packetFormat));
                        err = Analyze80211n("EWC", "nxn", 1, 1, 0, 0, enableFullPacketChannelEst, "", packetFormat);
                    }
                    else
                    {
                        string refFileName = GetRefFileName(rate.ToString());
                        string tmp = GetWavefilePathConfig();
                        if (!tmp.EndsWith("\\"))
                        {
                            tmp = tmp + "\\";
                        }
                        string refFile = tmp + refFileName;

                        AddDriverLog("LP_Analyze80211n", string.Format("Pre-call, type: {0}, mode: {1}, enablePhaseCorr: {2}, enableSymTimingCorr: {3}, enableAmplitudeTracking: {4}, decodePSDU: {5}, enableFullPacketChannelEst: {6}, referenceFile: {7}, packetFormat: {8}", "EWC", "nxn", 1, 1, 0, 0, enableFullPacketChannelEst, "", packetFormat));
                        err = Analyze80211n("EWC", "composite", 1, 1, 0, 0, enableFullPacketChannelEst, refFile, packetFormat);
                    }
                    AddDriverLog("LP_Analyze80211n", string.Format("Post-call, err: {0}", err));
                    break;
                default:
                    WCNCustomException ex2 = new WCNCustomException("WLAN Mode not supported");
                    Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "aquireVSAData", ex2));
                    throw ex2;
            }

            // A non-zero code from any branch throws; otherwise the flag lets the result readers
            // use this analysis.
            if (err != 0)
            {
                WCNCustomException ex = new WCNCustomException("Failed to analyze signal." + getErrorMessage(err));
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "aquireVSAData", ex));
                throw ex;
            }
            else
            {
                evmAnalysisDataOK = true;
            }

            return true;
        }

        /// <summary>
        /// Configures the VSA and takes blocking 0.5 ms captures at 80 MHz with trigger type
        /// vsaTriggerType. The reference level is powerLevelDb + peakToAvg - pathLossDb, e.g. 15 +
        /// 10 - 2 = 23 dB, and frequency is converted from MHz to Hz. Setup is tried up to 3 times,
        /// 100 ms apart. Each failed capture redoes setup with extraPeakToAvg more headroom and
        /// captures again before the next pass, so up to six captures can run; the last capture's
        /// code decides. It returns true or throws.
        /// </summary>
        private bool captureVSAData(double chFreqMHz, double powerLevelDb, double pathLossDb, double vsaTriggerLevel, double peakToAvg, int ht40Mode)
        {
            AddDriverLog("LP_SetVsaAmplitudeTolerance", string.Format("Pre-call, amplitudeToleranceDb: {0}", 3));
            // The 3 dB amplitude tolerance is set before every capture, and a failure here throws
            // before the VSA is configured.
            int err = LP_SetVsaAmplitudeTolerance(3);
            AddDriverLog("LP_SetVsaAmplitudeTolerance", string.Format("Post-call, err: {0}",err));
            if (err != 0)
            {
                WCNCustomException ex0 = new WCNCustomException("Fail to set VSA amplitude tolerance in dB." + getErrorMessage(err));
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "captureVSAData", ex0));
                throw ex0;
            }

            for (int i = 3; i > 0; i--)
            {
                AddDriverLog("LP_SetVsa", string.Format("Pre-call, rfFreqHz: {0}, rfAmplDb: {1}, port: {2}, extAttenDb: {3}, triggerLevelDb: {4}, triggerPreTime: {5}", chFreqMHz * 1e6, powerLevelDb + peakToAvg - pathLossDb, (int)GetRFPortConfig, 0, vsaTriggerLevel, 3e-6));
                // Frequency goes in Hz, the port comes from GetRFPortConfig, external attenuation
                // is 0 and the trigger pre-time is 3e-6 s.
                err = SetVsa(chFreqMHz * 1e6, powerLevelDb + peakToAvg - pathLossDb, (int)GetRFPortConfig, 0, vsaTriggerLevel, 3e-6, 0);
                AddDriverLog("LP_SetVsa", string.Format("Post-call, err: {0}", err));

                if (err == 0)
                {
                    break;
                }
                // A failed setup waits 100 ms before the next try, also after the third failure,
                // before the error is checked below.
                Thread.Sleep(100);
            }

            if (err != 0)
            {
                WCNCustomException ex0 = new WCNCustomException("Fail to setup VSA, LP_SetVsa() return error." + getErrorMessage(err));
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "captureVSAData", ex0));
                throw ex0;
            }

            // The same 80 MHz sample rate is used for every capture, whether ht40Mode is 0 or 1.
            double sampleFreqHz = 80e6;

            for (int i = 3; i > 0; i--)
            {
                AddDriverLog("LP_VsaDataCapture", string.Format("Pre-call, samplingTimeSecs: {0}, triggerType: {1}, sampleFreqHz: {2}, ht40Mode: {3}", 0.5e-3, vsaTriggerType, sampleFreqHz, ht40Mode));
                // Blocking capture: the call returns only when the capture has finished or failed,
                // so the analysis that follows sees complete data.
                err = VsaDataCapture(0.5e-3, vsaTriggerType, sampleFreqHz, ht40Mode, IQMEASURE_CAPTURE_NONBLOCKING_STATES.BLOCKING);
                AddDriverLog("LP_VsaDataCapture", string.Format("Post-call, err: {0}", err));
                if (err == 0)
                {
                    break;
                }
                // After a failed capture the setup is redone with extraPeakToAvg more headroom, up
                // to 3 times 100 ms apart; failing all three throws at once.
                for (int j = 3; j > 0; j--)
                {
                    AddDriverLog("LP_SetVsa", string.Format("Pre-call, rfFreqHz: {0}, rfAmplDb: {1}, port: {2}, extAttenDb: {3}, triggerLevelDb: {4}, triggerPreTime: {5}", (chFreqMHz * 1e6), (powerLevelDb + peakToAvg + extraPeakToAvg - pathLossDb), (int)GetRFPortConfig, 0, vsaTriggerLevel, 3e-6));
                    err = SetVsa((chFreqMHz * 1e6), (powerLevelDb + peakToAvg + extraPeakToAvg - pathLossDb), (int)GetRFPortConfig, 0, vsaTriggerLevel, 3e-6, 0);
                    AddDriverLog("LP_SetVsa", string.Format("Post-call, err: {0}", err));
                    if (err == 0)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }
                if (err != 0)
                {
                    WCNCustomException ex0 = new WCNCustomException("Fail to setup VSA, LP_SetVsa() return error." + getErrorMessage(err));
                    Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "captureVSAData", ex0));
                    throw ex0;
                }

                AddDriverLog("LP_VsaDataCapture", string.Format("Pre-call, samplingTimeSecs: {0}, triggerType: {1}, sampleFreqHz: {2}, ht40Mode: {3}", 0.5e-3, vsaTriggerType, sampleFreqHz, ht40Mode));
                // Capture at the raised reference level; if it fails and passes remain, the next
                // pass captures again, otherwise its code is checked after the loop.
                err = VsaDataCapture(0.5e-3, vsaTriggerType, sampleFreqHz, ht40Mode, IQMEASURE_CAPTURE_NONBLOCKING_STATES.BLOCKING);
                AddDriverLog("LP_VsaDataCapture", string.Format("Post-call, err: {0}", err));
            }

            // err here is the code of the most recent capture, since every setup failure inside
            // the loop has already thrown.
            if (err != 0)
            {
                WCNCustomException ex0 = new WCNCustomException(string.Format("Failed to capture signal at {0} MHz.", chFreqMHz) + getErrorMessage(err));
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "captureVSAData", ex0));
                throw ex0;
            }
            return true;
        }

        /// <summary>
        /// Reads the first element of the loLeakageDb vector left by the last 11b analysis and adds
        /// CORRECTION_FACTOR_11B, so -30.0 becomes -20.8. An empty vector throws, and loLeakage
        /// stays NA_NUMBER until a value is found.
        /// </summary>
        private void Get11bLoLeakage(out double loLeakage)
        {
            loLeakage = NA_NUMBER;
            double[] xReal;
            double[] xImaginary;
            GetVectorMeasurement("loLeakageDb", out xReal, out xImaginary, MAX_BUFFER_SIZE); //Use MAX_BUFFER_SIZE to ensure it is large enough
            int Dlength = xReal.Length;
            if (Dlength > 0)
            {
                loLeakage = xReal[0] + CORRECTION_FACTOR_11B;
            }
            else
            {
                WCNCustomException ex0 = new WCNCustomException("Failed to retrieve 11B loLeakageDb.");
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "Get11bLoLeakage", ex0));
                throw ex0;
            }
        }

        /// <summary>
        /// Used by MeasureSpectrum; reads the loLeakageDb vector exactly like the overload without
        /// a rate and gives the same result.
        /// </summary>
        private void Get11bLoLeakage(WLAN_RATE rate, out double loLeakage)
        {
            loLeakage = NA_NUMBER;
            double[] xReal;
            double[] xImaginary;
            GetVectorMeasurement("loLeakageDb", out xReal, out xImaginary, MAX_BUFFER_SIZE); //Use MAX_BUFFER_SIZE to ensure it is large enough
            int Dlength = xReal.Length;
            if (Dlength > 0)
            {
                loLeakage = xReal[0] + CORRECTION_FACTOR_11B;
            }
            else
            {
                WCNCustomException ex0 = new WCNCustomException("Failed to retrieve 11B loLeakageDb.");
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "Get11bLoLeakage", ex0));
                throw ex0;
            }
        }

        /// <summary>
        /// From the 64-bin channel estimate hhEst of the last OFDM analysis, computes power per
        /// bin, the mean over carriers ±1..±16 (powerL) and the mean over ±1..±26 (powerR). The
        /// flatness margin is the worst excess over the limits: more than 2 dB above powerL
        /// anywhere, more than 2 dB below it on ±1..±16, more than 4 dB below it on ±17..±26.
        /// carrierNo is that carrier, negative for the mirrored side. LO leakage is the DC bin
        /// relative to the per-carrier level.
        /// </summary>
        private void LoResultSpectralFlatness11AG(out int carrierNo, out double margin, out double loLeakage)
        {

            int i, 
                l,
                s = 0,
                DLfirstCarrier = 1,
                DLlastCarrier = 16,
                DRfirstCarrier = 17,
                DRlastCarrier = 26,
                Dlength = 0;

            double[] xReal;
            double[] oImaginary;

            double powerL = 0, powerR = 0;

            margin = NA_NUMBER;
            loLeakage = NA_NUMBER;
            carrierNo = -99999;

            GetVectorMeasurement("hhEst", out xReal, out oImaginary, MAX_BUFFER_SIZE); //Use MAX_BUFFER_SIZE to ensure it is large enough
            Dlength = xReal.Length;
            // The indexing below depends on exactly 64 bins, with carrier +k in bin k and carrier
            // -k in bin 64 - k; any other length throws.
            if (Dlength != 64)
            {
                WCNCustomException ex0 = new WCNCustomException("IQ Data length not equal to 64");
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "LoResultSpectralFlatness11AG", ex0));
                throw ex0;
            }
            s = Dlength;
            double[] DataI = new double[s];
            double[] DataQ = new double[s];
            double[] Data = new double[s];
            // Power per bin is I² + Q², so later values are power ratios and 10*log10 converts
            // them to dB.
            for (i = 0; i < Dlength; i++)
            {
                DataI[i] = xReal[i];
                DataQ[i] = oImaginary[i];
                Data[i] = CalculateIQtoP(DataI[i], DataQ[i]);
            }

            //Left side of the frequency response
            for (i = DLfirstCarrier; i <= DLlastCarrier; i++)
            {
                // Each step adds carrier +i (bin i) and carrier -i (bin s - i), so the sum covers
                // both sides of the spectrum.
                powerL = powerL + Data[i] + Data[s - i];
            }
            //Right Side of the frequency response
            for (i = DRfirstCarrier; i <= DRlastCarrier; i++)
            {
                powerR = powerR + Data[i] + Data[s - i];
            }


            // powerR becomes the sum over all 52 carriers ±1..±26; the divisor 2 * (26 - 1 + 1) =
            // 52 below turns it into their mean.
            powerR = powerR + powerL;
            // Mean of the 32 inner carriers; if each has linear power 1, powerL is 1 and 0 dB
            // after the log.
            powerL = powerL / (2 * (DLlastCarrier - DLfirstCarrier + 1));
            // A zero mean is set to 0 dB instead of taking the log of zero, and the same rule
            // applies to powerR and to each bin below.
            if (0 != powerL)
            {
                powerL = 10.0 * Math.Log10(powerL);
            }
            else
            {
                powerL = 0;
            }
            powerR = powerR / (2 * (DRlastCarrier - DLfirstCarrier + 1));
            if (0 != powerR)
            {
                powerR = 10.0 * Math.Log10(powerR);
            }
            else
            {
                powerR = 0;
            }

            for (i = 0; i < s; i++)
            {
                if (0 != Data[i])
                {
                    // From here Data holds dB, so each carrier is compared with powerL in dB.
                    Data[i] = 10.0 * Math.Log10(Data[i]); //Convert to dB
                }
                else
                {
                    Data[i] = 0;
                }
            }

            double tmp = 0;
            //Left Side
            for (l = DLfirstCarrier; l <= DLlastCarrier; l++)
            {
                // A carrier 3 dB above the mean gives tmp 3 and a candidate of 3 - 2 = 1; one 3 dB
                // below gives -2 - (-3) = 1. A positive margin means the worst carrier is outside
                // its window, a negative one how far inside it stays.
                tmp = Data[l] - powerL;
                if (tmp >= 0)
                {
                    // Margin starts at NA_NUMBER, so the first carrier tested always sets margin
                    // and carrierNo.
                    if (tmp - 2 > margin)
                    {
                        margin = tmp - 2;
                        carrierNo = l;
                    }
                }
                else
                {
                    if (-2 - tmp > margin)
                    {
                        margin = -2 - tmp;
                        carrierNo = l;
                    }
                }
                tmp = Data[s - l] - powerL;
                if (tmp >= 0)
                {
                    if (tmp - 2 > margin)
                    {
                        margin = tmp - 2;
                        // The mirrored bin s - l is reported as carrier -l, so the sign tells
                        // which side of DC the worst carrier lies on.
                        carrierNo = -1 * l;
                    }
                }
                else
                {
                    if (-2 - tmp > margin)
                    {
                        margin = -2 - tmp;
                        carrierNo = -1 * l;
                    }
                }
            }
            for (l = DRfirstCarrier; l <= DRlastCarrier; l++)
            {
                tmp = Data[l] - powerL;
                if (tmp >= 0)
                {
                    if (tmp - 2 > margin)
                    {
                        margin = tmp - 2;
                        carrierNo = l;
                    }
                }
                else
                {
                    // Outer carriers may fall up to 4 dB below the mean: a carrier 5 dB below
                    // gives -4 - (-5) = 1, one 3 dB below gives -1.
                    if (-4 - tmp > margin)
                    {
                        margin = -4 - tmp;
                        carrierNo = l;
                    }
                }
                tmp = Data[s - l] - powerL;
                if (tmp >= 0.0)
                {
                    if (tmp - 2 > margin)
                    {
                        margin = tmp - 2;
                        carrierNo = -1 * l;
                    }
                }
                else
                {
                    if (-4 - tmp > margin)
                    {
                        margin = -4 - tmp;
                        carrierNo = -1 * l;
                    }
                }
            }

            if (DRlastCarrier != 0)
            {
                // 10*log10(2 * 26) ≈ 17.2 dB turns the total-carrier level into a per-carrier
                // level; DC at -20 dB with powerR at 0 dB gives about -37.2 dB.
                loLeakage = (Data[0] - powerR) - (10 * Math.Log10(DRlastCarrier * 2));
            }
            else
            {
                loLeakage = (Data[0] - powerR);
            }

        }

        /// <summary>
        /// Same flatness and LO-leakage method as the 11AG routine, applied to the channelEst
        /// vector of an 802.11n analysis for one spatial stream. The analysis's
        /// rateInfo_spatialStreams and rateInfo_bandwidthMhz decide the layout: 20 MHz uses 64 bins
        /// with inner carriers ±1..±16 and outer ±17..±28, any other bandwidth 128 bins with
        /// ±2..±42 and ±43..±58. It throws on an empty vector, on a stream index not below the
        /// stream count, or on a bandwidth that does not fit an HT20 or HT40 mode.
        /// </summary>
        private void LoResultSpectralFlatness11N(WLAN_MODE wifiMode, out int carrierNo, out double margin, out double loLeakage, int streamIndex)
        {
            int i,
            l,
            s = 0,
            firstCarrier,
            lastCarrier,
            DRfirstCarrier,
            DRlastCarrier,
            Dlength = 0,
            numberOfStream = 0,
            bandwidthMhz = 20;

            double[] xReal;
            double[] Data80211n;
            double[] Data;

            double[] oImaginary;
            double powerL = 0, powerR = 0;

            margin = NA_NUMBER;
            loLeakage = NA_NUMBER;
            carrierNo = -99999;

            GetVectorMeasurement("channelEst", out xReal, out oImaginary, MAX_BUFFER_SIZE); //Use MAX_BUFFER_SIZE to ensure it is large enough
            Dlength = xReal.Length;
            if (Dlength <= 0)
            {
                WCNCustomException ex0 = new WCNCustomException("NO Measurement Result: GetVectorMeasurement: channelEst");
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "LoResultSpectralFlatness11N", ex0));
                throw ex0;

            }

            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "rateInfo_spatialStreams", 0));
            numberOfStream = (int)LP_GetScalarMeasurement("rateInfo_spatialStreams", 0);
            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, numberOfStream: {0}", numberOfStream));
            // streamIndex is 0-based and must be below the stream count reported by the analysis;
            // both callers in this class pass 0.
            if (streamIndex >= numberOfStream)
            {
                WCNCustomException ex0 = new WCNCustomException("Special case, needs to be returned");
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "LoResultSpectralFlatness11N", ex0));
                throw ex0;

            }

            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "rateInfo_bandwidthMhz", 0));
            bandwidthMhz = (int)LP_GetScalarMeasurement("rateInfo_bandwidthMhz", 0);
            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, bandwidthMhz: {0}", bandwidthMhz));

            // A bandwidth that disagrees with the requested mode means the analysis decoded a
            // different packet type, so no flatness figures are produced.
            if ((wifiMode == WLAN_MODE.WIFI_11N_HT20) && (bandwidthMhz != 20))
            {
                WCNCustomException ex0 = new WCNCustomException("No Valid Spectrum Analysis");
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "LoResultSpectralFlatness11N", ex0));
                throw ex0;
            }
            if ((wifiMode == WLAN_MODE.WIFI_11N_40MHz) && (bandwidthMhz != 40))
            {
                WCNCustomException ex0 = new WCNCustomException("No Valid Spectrum Analysis");
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "LoResultSpectralFlatness11N", ex0));
                throw ex0;
            }

            // Every bandwidth other than 20, including for the composite mode, is handled as 40
            // MHz with 128 bins.
            if (bandwidthMhz == 20)
            {
                s = 64;
            }
            else
            {
                s = 128;
            }

            Data80211n = new double[Dlength];
            Data = new double[s];

            for (i = 0; i < Dlength; i++)
            {
                Data80211n[i] = CalculateIQtoP(xReal[i], oImaginary[i]);
            }
            for (i = 0; i < s; i++)
            {
                Data[i] = 0;
            }
            for (i = 0; i < s; i++)
            {
                for (l = 0; l < (1); l++)
                {
                    // channelEst is interleaved by stream: bin i of stream k is element
                    // numberOfStream * i + k, so with 2 streams bin 5 of stream 0 is element 10.
                    // The inner loop runs once, so the l term is always 0, and indices past the
                    // end of the vector leave that bin at 0.
                    int iTmp = s * numberOfStream * l + numberOfStream * i + streamIndex;
                    if (iTmp < Dlength)
                    {
                        Data[i] = Data[i] + Data80211n[iTmp];
                    }
                }
            }

            if (s == 64)
            {
                firstCarrier = 1;
                lastCarrier = 16;
                DRfirstCarrier = 17;
                DRlastCarrier = 28;
            }
            else
            {
                firstCarrier = 2;
                lastCarrier = 42;
                DRfirstCarrier = 43;
                DRlastCarrier = 58;
            }
            //left side of the frequency response
            for (i = firstCarrier; i <= lastCarrier; i++)
            {
                powerL = powerL + Data[i] + Data[s - i];
            }
            //right side of the frequency response
            for (i = DRfirstCarrier; i <= DRlastCarrier; i++)
            {
                powerR = powerR + Data[i] + Data[s - i];
            }
            powerR = powerR + powerL;
            // Inner mean over 2 * 16 = 32 carriers at 20 MHz, or 2 * 41 = 82 carriers at 40 MHz.
            powerL = powerL / (2 * (lastCarrier - firstCarrier + 1));
            if (0 != powerL)
            {
                powerL = 10.0 * Math.Log10(powerL);
            }
            else
            {
                powerL = 0;
            }
            // Divisor 2 * (28 - 1 + 1) = 56 at 20 MHz, or 2 * (58 - 2 + 1) = 114 at 40 MHz.
            powerR = powerR / (2 * (DRlastCarrier - firstCarrier + 1));
            if (0 != powerR)
            {
                powerR = 10.0 * Math.Log10(powerR);
            }
            else
            {
                powerR = 0;
            }

            for (i = 0; i < s; i++)
            {
                if (0 != Data[i])
                {
                    Data[i] = 10.0 * Math.Log10(Data[i]); //Convert to dB
                }
                else
                {
                    Data[i] = 0;
                }
            }
            double tmp = 0;
            //Left Side
            for (l = firstCarrier; l <= lastCarrier; l++)
            {
                // Same limits as the 11AG routine: inner carriers within ±2 dB of powerL, with the
                // margin the worst excess and carrierNo its carrier.
                tmp = Data[l] - powerL;
                if (tmp >= 0)
                {
                    if (tmp - 2 > margin)
                    {
                        margin = tmp - 2;
                        carrierNo = l;
                    }
                }
                else
                {
                    if (-2 - tmp > margin)
                    {
                        margin = -2 - tmp;
                        carrierNo = l;
                    }
                }
                tmp = Data[s - l] - powerL;
                if (tmp >= 0)
                {
                    if (tmp - 2 > margin)
                    {
                        margin = tmp - 2;
                        carrierNo = -1 * l;
                    }
                }
                else
                {
                    if (-2 - tmp > margin)
                    {
                        margin = -2 - tmp;
                        carrierNo = -1 * l;
                    }
                }
            }
            for (l = DRfirstCarrier; l <= DRlastCarrier; l++)
            {
                tmp = Data[l] - powerL;
                if (tmp >= 0)
                {
                    if (tmp - 2 > margin)
                    {
                        margin = tmp - 2;
                        carrierNo = l;
                    }
                }
                else
                {
                    // Outer carriers are allowed 4 dB below the inner mean before they add to the
                    // margin.
                    if (-4 - tmp > margin)
                    {
                        margin = -4 - tmp;
                        carrierNo = l;
                    }
                }
                tmp = Data[s - l] - powerL;
                if (tmp >= 0)
                {
                    if (tmp - 2 > margin)
                    {
                        margin = tmp - 2;
                        carrierNo = -1 * l;
                    }
                }
                else
                {
                    if (-4 - tmp > margin)
                    {
                        margin = -4 - tmp;
                        carrierNo = -1 * l;
                    }
                }
            }

            if (DRlastCarrier != 0)
            {
                // At 20 MHz the normalisation is 10*log10(56) ≈ 17.5 dB, so DC at -20 dB with
                // powerR at 0 dB gives about -37.5 dB.
                loLeakage = (Data[0] - powerR) - (10 * Math.Log10(DRlastCarrier * 2));
            }
            else
            {
                loLeakage = (Data[0] - powerR);
            }
        }


        /// <summary>
        /// Power of one IQ sample, I² + Q², without a square root; (3, 4) gives 25.
        /// </summary>
        private double CalculateIQtoP(double data_i, double data_q)
        {
            return ((data_i * data_i) + (data_q * data_q));
        }

        /// <summary>
        /// Linear interpolation between (xMin, yMin) and (xMax, yMax); breakpoints (9, 0) and (11,
        /// -20) at 10 MHz give -10. VerifyPowerMask always passes xMin &lt;= xVal &lt; xMax, so the
        /// divisor is never zero there.
        /// </summary>
        private double IQInterpolate(double yMax, double yMin, double xMax, double xMin, double xVal)
        {
            return yMin + (yMax - yMin) / (xMax - xMin) * (xVal - xMin);
        }

        /// <summary>
        /// Builds the breakpoint list for a mode as MHz offsets with dB levels relative to the
        /// trace peak. 11AG and 11P share one 5-point table and 11b has its own; HT20 and HT40 use
        /// different offsets, with a last level of -45 dB below 2485 MHz and -40 dB at or above it.
        /// 11A_11N and 11ABG_11N take 6-point level tables chosen by txPowerClass11p. A mode with
        /// no case leaves the list empty.
        /// </summary>
        private void InitializeWifiMask(WLAN_MODE wifiMode, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p, double freqMhz, out List<WIFI_MASK> wifiMask)
        {
            List<WIFI_MASK> wifiMaskInit = new List<WIFI_MASK>();
            wifiMask = new List<WIFI_MASK>();
            WIFI_MASK item = new WIFI_MASK();

            // Each offset array pairs by index with a level array; 11b repeats 11 and 22 so the
            // mask steps straight down at those offsets.
            double[] config11b = { 0, 11, 11, 22, 22 };
            double[] config11b_pwr = { 0, 0, -30, -30, -50 };
            double[] config11ag = { 0, 9, 11, 20, 30 };
            double[] config11ag_pwr = { 0, 0, -20, -28, -40 };
            double[] config11ag_pwr_lowfreq = { 0, 0, -20, -28, -45 };
            double[] config11agac = { 0, 9, 11, 20, 30 };
            double[] config11agac_pwr_lowfreq = { 0, 0, -20, -28, -40 };
            double[] config11n = { 0, 19, 21, 40, 60 };
            double[] config11ac = { 0, 4.5, 5, 5.5, 10, 15 };
            double[] config11ac80 = { 0, 2.25, 2.5, 2.75, 5, 7.5 };
            double[] config11p_pri = { 0, 0, -10, -20, -28, -40 };
            double[] config11p_pri_pro_required = { 0, 0, -16, -20, -28, -40 };
            double[] config11p_pri_pro_optional = { 0, 0, -26, -32, -40, -50 };
            double[] config11p_opt = { 0, 0, -35, -45, -55, -65 };
            // Sized from config11p_pri so all four class tables, each of 6 levels, fit; the
            // 6-point offset tables read it by the same index.
            double[] usedTxPowMask = new double[config11p_pri.Length];

            // The power class is resolved before the mode switch, so an undefined class throws
            // even for modes whose table never uses it.
            switch (txPowerClass11p)
            {
                case WLAN_P_TRANSMIT_POWER_CLASS.CLASS_A:
                    config11p_pri.CopyTo(usedTxPowMask, 0);
                    break;
                case WLAN_P_TRANSMIT_POWER_CLASS.CLASS_B:
                    config11p_pri_pro_required.CopyTo(usedTxPowMask, 0);
                    break;
                case WLAN_P_TRANSMIT_POWER_CLASS.CLASS_C:
                    config11p_pri_pro_optional.CopyTo(usedTxPowMask, 0);
                    break;
                case WLAN_P_TRANSMIT_POWER_CLASS.CLASS_D:
                    config11p_opt.CopyTo(usedTxPowMask, 0);
                    break;
                default:
                    throw new WCNCustomException("Undefined Tx Power class for 11p " + txPowerClass11p.ToString());
            }

            switch (wifiMode)
            {
                case WLAN_MODE.WIFI_11AG:
                case WLAN_MODE.WIFI_11P:
                    for (int i = 0; i < 5; i++)
                    {
                        item = new WIFI_MASK(config11ag[i], config11ag_pwr[i]);
                        wifiMaskInit.Add(item);
                    }
                    break;
                case WLAN_MODE.WIFI_11B:
                    for (int i = 0; i < 5; i++)
                    {
                        item = new WIFI_MASK(config11b[i], config11b_pwr[i]);
                        wifiMaskInit.Add(item);
                    }
                    break;
                case WLAN_MODE.WIFI_11N_HT20:
                    for (int i = 0; i < 5; i++)
                    {
                        // Below 2485 MHz the last HT20 breakpoint is -45 dB; at or above it the
                        // level table ends at -40 dB.
                        if (freqMhz < 2485)
                        {
                            item = new WIFI_MASK(config11agac[i], config11ag_pwr_lowfreq[i]);
                        }
                        else
                        {
                            item = new WIFI_MASK(config11agac[i], config11agac_pwr_lowfreq[i]);
                        }
                        wifiMaskInit.Add(item);
                    }
                    break;
                case WLAN_MODE.WIFI_11N_40MHz:
                    for (int i = 0; i < 5; i++)
                    {
                        if (freqMhz < 2485)
                        {
                            item = new WIFI_MASK(config11n[i], config11ag_pwr_lowfreq[i]);
                        }
                        else
                        {
                            item = new WIFI_MASK(config11n[i], config11agac_pwr_lowfreq[i]);
                        }
                        wifiMaskInit.Add(item);
                    }
                    break;
                case WLAN_MODE.WIFI_11A_11N:
                    for (int i = 0; i < config11ac.Length; i++)
                    {
                        item = new WIFI_MASK(config11ac[i], usedTxPowMask[i]);
                        wifiMaskInit.Add(item);
                    }
                    break;
                case WLAN_MODE.WIFI_11ABG_11N:
                    for (int i = 0; i < config11ac80.Length; i++)
                    {
                        item = new WIFI_MASK(config11ac80[i], usedTxPowMask[i]);
                        wifiMaskInit.Add(item);
                    }
                    break;                
            }

            // For a mode without a table, wifiMask stays the empty list created above, and
            // VerifyPowerMask's first index into it throws inside its catch.
            if (wifiMaskInit.Count != 0)
            {
                wifiMask = wifiMaskInit;
            }            
        }

        /// <summary>
        /// Compares a measured trace (maskBuf in dB at freqBuf offsets in Hz from the channel
        /// centre) with the mask for wifiMode anchored at the trace's highest level. Per bin it
        /// interpolates the mask at the absolute offset, keeps per mask segment the largest excess
        /// for the lower and upper half of the buffer with the absolute frequency in MHz, and
        /// counts bins above the mask. violationPercent is that count as a percentage of all bins;
        /// maskPass is false when any bin is above.
        /// </summary>
        private void VerifyPowerMask(double[] freqBuf, double[] maskBuf, WLAN_MODE wifiMode, double chanFreq, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
                                    out bool maskPass, out double violationPercent, out double[] margin_pos, out double[] margin_neg, out double[] freq_margin_pos, out double[] freq_margin_neg,
                                    out double[] spectrum, out double[] spectrumFreqs, out double[] mask, out double[] maskFreqs)
        {
            maskPass = true;
            margin_pos = new double[5];
            margin_neg = new double[5];
            freq_margin_pos = new double[5];
            freq_margin_neg = new double[5];
            spectrum = new double[1];
            spectrumFreqs = new double[1];
            mask = new double[1];
            maskFreqs = new double[1];

            double maxFreqPower = double.NegativeInfinity;
            double[] interpSpectralMask = new double[maskBuf.Length];
            // Only the first two frequencies are used and later ones are stepped by their
            // difference, so freqBuf must have at least two evenly spaced entries.
            double curFreq = freqBuf[0] / 1e6;
            double freqInc = (freqBuf[1] - freqBuf[0]) / 1e6;

            #region Finding the highest peak of the spectrum
            // The anchor is the highest level of the trace itself, so mask levels are relative: a
            // peak of -10 dB with a breakpoint of -20 dB gives an absolute limit of -30 dB.
            for (int i = 0; i < maskBuf.Length; i++)
            {
                if (maskBuf[i] > maxFreqPower)
                {
                    maxFreqPower = maskBuf[i];
                }
            }
            #endregion
            //Reading 802.11 Power Mask dB values
            List<WIFI_MASK> ProperMask;
            // chanFreq picks the low- or high-frequency HT20/HT40 table and is later added to
            // offsets to report absolute frequencies.
            InitializeWifiMask(wifiMode, txPowerClass11p, chanFreq, out ProperMask);
            int freqIndex = 0;
            double curFreqAbs = 0;
            double lowerBound = 0, upperBound = 0;
            double lowerPower = 0, upperPower = 0;
            double wifiMaskPower = 0;
            violationPercent = 0;

            // Margins start at negative infinity so the first bin in a segment always replaces
            // them; a segment that no bin reaches stays negative infinity.
            for (int i = 0; i < 5; i++)
            {
                margin_neg[i] = margin_pos[i] = double.NegativeInfinity;
                freq_margin_neg[i] = freq_margin_pos[i] = double.NegativeInfinity;
            }

            curFreq = freqBuf[0] / 1e6;
            WIFI_MASK wifiMaskDataPoint;
            try
            {
                for (int j = 0; j < maskBuf.Length; j++)
                {
                    curFreqAbs = Math.Abs(curFreq);

                    #region Interpolating the 802.11 dB mask for the specific frequency
                    // The search walks to the first breakpoint above the offset and interpolates
                    // from the one before it; at or beyond the last breakpoint it uses that level.
                    // freqIndex ends at the lower breakpoint, or at the last one. On the 11AG
                    // table, 10 MHz gives freqIndex 1 and -10 dB; 35 MHz gives freqIndex 4 and -40
                    // dB. The loop stops by comparing with the last breakpoint by value, so that
                    // breakpoint must differ from every earlier one.
                    freqIndex = 0;
                    wifiMaskDataPoint = ProperMask[freqIndex];
                    while (!wifiMaskDataPoint.Equals(ProperMask[ProperMask.Count - 1]))
                    {
                        if (curFreqAbs >= wifiMaskDataPoint.freq)
                        {
                            freqIndex++;
                            wifiMaskDataPoint = ProperMask[freqIndex]; //current mask frequency

                            if (wifiMaskDataPoint.Equals(ProperMask[ProperMask.Count - 1]) && curFreqAbs >= wifiMaskDataPoint.freq)
                            {
                                wifiMaskDataPoint = ProperMask[freqIndex];
                                wifiMaskPower = wifiMaskDataPoint.power;
                                break;
                            }
                            else if (curFreqAbs < wifiMaskDataPoint.freq)
                            {
                                upperBound = wifiMaskDataPoint.freq;
                                upperPower = wifiMaskDataPoint.power;
                                freqIndex--;
                                wifiMaskDataPoint = ProperMask[freqIndex];
                                lowerBound = wifiMaskDataPoint.freq;
                                lowerPower = wifiMaskDataPoint.power;
                                wifiMaskPower = IQInterpolate(upperPower, lowerPower, upperBound, lowerBound, curFreqAbs);
                                break;
                            }
                        }
                    }
                    #endregion

                    interpSpectralMask[j] = maxFreqPower + wifiMaskPower;
                    // freqIndex 0 means the bin lies before the second breakpoint, within 9 MHz on
                    // the 11AG table, and is neither checked nor counted; other bins go to margin
                    // slot freqIndex - 1.
                    if (freqIndex != 0)
                    {
                        double difference = maskBuf[j] - interpSpectralMask[j];
                        // Bins above the middle index count as the positive side; the split is by
                        // index, so it assumes the trace is centred on the channel.
                        if (j > maskBuf.Length / 2)
                        {
                            if (difference > margin_pos[freqIndex - 1])
                            {
                                margin_pos[freqIndex - 1] = difference;
                                // Stored as absolute MHz: an offset of -11e6 Hz on a 2412 MHz
                                // channel gives 2401.
                                freq_margin_pos[freqIndex - 1] = ((freqBuf[j] / 1e6) + chanFreq);
                            }
                        }
                        else
                        {
                            if (difference > margin_neg[freqIndex - 1])
                            {
                                margin_neg[freqIndex - 1] = difference;
                                freq_margin_neg[freqIndex - 1] = ((freqBuf[j] / 1e6) + chanFreq);
                            }
                        }
                        #region Compare with interpolated 802.11a mask
                        if (difference > 0)
                        {
                            // Counted in bins here and turned into a percentage only at the end,
                            // after the 11b regrouping.
                            violationPercent++;
                        }
                        #endregion
                    }
                    curFreq += freqInc;
                }

                if (violationPercent > 0) maskPass = false;

                #region Copying double array values
                //Interpolated frequencies
                mask = new double[interpSpectralMask.Length];
                Array.Copy(interpSpectralMask, mask, interpSpectralMask.Length);
                //Saving 802.11a Spectrum
                spectrum = new double[maskBuf.Length];
                Array.Copy(maskBuf, spectrum, maskBuf.Length);
                //Saving Measured Spectrum Frequncy Values
                spectrumFreqs = new double[freqBuf.Length];
                Array.Copy(freqBuf, spectrumFreqs, freqBuf.Length);
                //Saving Measured Spectrum Freqencies
                maskFreqs = new double[freqBuf.Length];
                Array.Copy(freqBuf, maskFreqs, freqBuf.Length);
                #endregion
            }
            catch (Exception e)
            {
                WCNCustomException ex = new WCNCustomException("VerifyTXSpectrum() failed: " + e.Message);
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "VerifyPowerMask", ex));
                throw ex;
            }

            // On the 11b table only segments 11 to 22 MHz (slot 1) and 22 MHz and beyond (slot 3)
            // can be filled, because of the repeated breakpoints; they are moved to slots 0 and 1
            // and slots 2 and 3 become NaN.
            if (wifiMode == WLAN_MODE.WIFI_11B) //Sets all 11aac margin values to NA for 11b mode
            {
                margin_pos[0] = margin_pos[1];
                freq_margin_pos[0] = freq_margin_pos[1];
                margin_neg[0] = margin_neg[1];
                freq_margin_neg[0] = freq_margin_neg[1];
                margin_pos[1] = margin_pos[3];
                freq_margin_pos[1] = freq_margin_pos[3];
                margin_neg[1] = margin_neg[3];
                freq_margin_neg[1] = freq_margin_neg[3];
                margin_pos[2] = double.NaN; ;
                freq_margin_pos[2] = double.NaN; ;
                margin_neg[2] = double.NaN; ;
                freq_margin_neg[2] = double.NaN;
                margin_pos[3] = double.NaN;
                freq_margin_pos[3] = double.NaN;
                margin_neg[3] = double.NaN;
                freq_margin_neg[3] = double.NaN;
            }

            // 12 bins above the mask out of 600 gives 2 percent.
            violationPercent = violationPercent / maskBuf.Length * 100;
        }

        /// <summary>
        /// Returns the WaveFilePath option from the instrument config; a missing or empty value is
        /// logged and thrown, so no waveform or reference path is built without it.
        /// </summary>
        private string GetWavefilePathConfig()
        {
            string value = GetConfigOptionString("WaveFilePath");

            if (String.IsNullOrEmpty(value))
            {
                WCNCustomException ex0 = new WCNCustomException("Failed to find wavefilePath.  Please add an entry to the test instrument config file <OptionalConfigInfoList> section : <InfoItem Name=\"WaveFilePath\" Value =\"Full Path Name\" />");
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "GetWavefilePathConfig", ex0));
                throw ex0;
            }

            return value;
        }

        /// <summary>
        /// Returns the file name stored under the rate's enum name in the config options; a missing
        /// or empty entry is logged and thrown.
        /// </summary>
        private string GetWavefileName(string rateName)
        {
            string value = GetConfigOptionString(rateName);

            if (String.IsNullOrEmpty(value))
            {
                WCNCustomException ex0 = new WCNCustomException("Failed to find wavefile name: " + rateName + ".  Please add an entry to the test instrument config file <OptionalConfigInfoList> section : <InfoItem Name=\"" + rateName + "\" Value =\"wave file name\" />");
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "GetWavefileName", ex0));
                throw ex0;
            }

            return value;
        }

        /// <summary>
        /// Looks up the key made of the rate name plus _REF, e.g. RATE_11N_HT20_MCS8_REF, for the
        /// reference file used by composite 802.11n analysis.
        /// </summary>
        private string GetRefFileName(string rateName)
        {
            string refFileName = rateName + "_REF";
            string value = GetConfigOptionString(refFileName);

            if (String.IsNullOrEmpty(value))
            {
                WCNCustomException ex0 = new WCNCustomException("Failed to find wavefile name: " + rateName + ".  Please add an entry to the test instrument config file <OptionalConfigInfoList> section : <InfoItem Name=\"" + rateName + "\" Value =\"ref file name\" />");
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "GetRefFileName", ex0));
                throw ex0;
            }

            return value;
        }

        /// <summary>
        /// Analyses power on the current capture, with no new capture, and reads the named average
        /// and peak results. Only ChainMask.Chain_1 fills index 0; other masks leave -999.
        /// </summary>
        private void getTxPower(double chFreqMHz, ChainMask chainMask, double[] pathLossDB,
                                string avgMeasurement, string peakMeasurement,
                                out double[] powerAvEachBurst, out double[] powerPkEachBurst)
        {
            try
            {
                int err;
                int chainIndex = 0;

                // All four slots start at -999; only slot 0 is ever filled, from pathLossDB[0].
                powerAvEachBurst = new double[4] { -999, -999, -999, -999 };
                powerPkEachBurst = new double[4] { -999, -999, -999, -999 };

                if (chainMask == ChainMask.Chain_1)
                {
                    double T_interval0 = 3.2;
                    double max_pow_diff_dB = 15;

                    AddDriverLog("LP_AnalyzePower", string.Format("Pre-call, T_interval: {0}, max_pow_diff_dB: {1}", T_interval0 / 1e-6, max_pow_diff_dB));
                    // Analyses the capture already held by the instrument; no new capture is taken
                    // here.
                    err = LP_AnalyzePower(T_interval0 / 1e-6, max_pow_diff_dB);
                    AddDriverLog("LP_AnalyzePower", string.Format("Post-call, err = {0}", err));
                    if (err != 0)
                    {
                        WCNCustomException ex = new WCNCustomException(string.Format("Failed to analyze power at {0} MHz; {1}", chFreqMHz, getErrorMessage(err)));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "getTxPower", ex));
                        throw ex;
                    }

                    // The result names come from the caller; MeasureSpectrum asks for the
                    // per-burst average and peak.
                    AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", avgMeasurement, 0));
                    powerAvEachBurst[chainIndex] = LP_GetScalarMeasurement(avgMeasurement, 0);
                    AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, powerAvEachBurst: {0}", powerAvEachBurst[chainIndex]));
                    powerAvEachBurst[chainIndex] = powerAvEachBurst[chainIndex] + pathLossDB[chainIndex];
                    // Same -99 dBm rule as MeasurePower: a lower corrected value is set to
                    // NA_NUMBER and thrown.
                    if (powerAvEachBurst[chainIndex] > -99.0)
                    {
                        // OK
                    }
                    else
                    {
                        powerAvEachBurst[chainIndex] = NA_NUMBER;

                        WCNCustomException ex = new WCNCustomException(string.Format("WiFi_TX_Power_Analysis_Failed getting AveragePower at {0} MHz return OK.\n", chFreqMHz));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "getTxPower", ex));
                        throw ex;
                    }

                    AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", peakMeasurement, 0));
                    powerPkEachBurst[chainIndex] = LP_GetScalarMeasurement(peakMeasurement, 0);
                    AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, powerPkEachBurst: {0}", powerPkEachBurst));
                    powerPkEachBurst[chainIndex] = powerPkEachBurst[chainIndex] + pathLossDB[chainIndex];
                    // The peak reading is judged by the same -99 dBm limit after its own path-loss
                    // correction.
                    if (powerPkEachBurst[chainIndex] > -99.0)
                    {
                        // OK
                    }
                    else
                    {
                        powerPkEachBurst[chainIndex] = NA_NUMBER;

                        WCNCustomException ex = new WCNCustomException(string.Format("WiFi_TX_Power_Analysis_Failed getting PeakPower at {0} MHz return OK.\n", chFreqMHz));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "getTxPower", ex));
                        throw ex;
                    }
                }
                else
                {
                    powerAvEachBurst[chainIndex] = -999;
                    powerPkEachBurst[chainIndex] = -999;
                }
            }
            catch (Exception e)
            {
                WCNCustomException ex = new WCNCustomException("getTxPower() failed: " + e.ToString());
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "getTxPower", ex));
                throw ex;
            }
        }

        /// <summary>
        /// Reads quality figures of the last analysis into slot 0 of 4-slot arrays without
        /// capturing; WlanRate and WlanChFreqMHz from the last MeasureEVM pick the result names and
        /// the ppm divisor. 11b and OFDM modes read freqErr, ampErrDb, phaseErr, rmsPhaseNoise and
        /// clockErr; HT modes read freqErrorHz, the IQImbal_* results, PhaseNoiseDeg_RmsAll and
        /// symClockErrorPpm. LO leakage comes from Get11bLoLeakage for 11b and from the flatness
        /// routines for all other modes.
        /// </summary>
        public void GetEVMTxQuality(out double[] freqErrorPPM, out double[] phaseNoise, out double[] clockErrPPM,
                                    out double[] ampErrDb, out double[] loLeakage, out double[] phaseImbDeg)
        {
            freqErrorPPM = new double[4] { -999, -999, -999, -999 };
            phaseNoise = new double[4] { -999, -999, -999, -999 };
            clockErrPPM = new double[4] { -999, -999, -999, -999 };
            ampErrDb = new double[4] { -999, -999, -999, -999 };
            loLeakage = new double[4] { -999, -999, -999, -999 };
            phaseImbDeg = new double[4] { -999, -999, -999, -999 };

            int[] spectrumCarrierNo = new int[4] { -999, -999, -999, -999 };
            double[] spectrumFlatnessMargin = new double[4] { -999, -999, -999, -999 };

            try
            {
                int chainIndex = 0;

                WLAN_MODE wifiMode;
                int packetFormat;
                double peakToAvg;

                // Runs before the flag check, so an unsupported WlanRate fails first; every
                // failure is wrapped by the catch at the end.
                getWifiMode(WlanRate, out wifiMode, out packetFormat, out peakToAvg);

                if (!evmAnalysisDataOK)
                {
                    WCNCustomException ex = new WCNCustomException("GetEVMTxQuality ()needs to be done before GetFreqErr() for data capture");
                    Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "GetFreqErr", ex));
                    throw ex;
                }

                switch (wifiMode)
                {
                    case WLAN_MODE.WIFI_11B:
                    case WLAN_MODE.WIFI_11AG:
                    case WLAN_MODE.WIFI_11ABG_11N:
                    case WLAN_MODE.WIFI_11A_11N:
                    case WLAN_MODE.WIFI_11P:
                        {
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "freqErr", 0));
                            double freqErrorHz = LP_GetScalarMeasurement("freqErr", 0);
                            // Hz divided by MHz gives ppm: -4824 Hz at 2412 MHz gives -2 ppm.
                            freqErrorPPM[chainIndex] = freqErrorHz / this.WlanChFreqMHz;
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, freqErrorPPM[chainIndex]: {1}", freqErrorHz, freqErrorPPM[chainIndex]));

                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "ampErrDb", 0));
                            ampErrDb[chainIndex] = LP_GetScalarMeasurement("ampErrDb", 0);
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, ampErrDb: {0}", ampErrDb[chainIndex]));

                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "phaseErr", 0));
                            phaseImbDeg[chainIndex] = LP_GetScalarMeasurement("phaseErr", 0);
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, phaseErrAll: {0}", phaseImbDeg[chainIndex]));

                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "rmsPhaseNoise", 0));
                            phaseNoise[chainIndex] = LP_GetScalarMeasurement("rmsPhaseNoise", 0);
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, phaseErrAll: {0}", phaseNoise[chainIndex]));

                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "clockErr", 0));
                            clockErrPPM[chainIndex] = LP_GetScalarMeasurement("clockErr", 0);
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, clockErrPPM: {0}", clockErrPPM[chainIndex]));

                            // 11b reads leakage from the loLeakageDb vector; 11P, 11AG, 11ABG_11N
                            // and 11A_11N all use the 64-bin 11AG flatness routine, which throws
                            // if the estimate is not 64 bins long.
                            if (wifiMode == WLAN_MODE.WIFI_11B)
                            {
                                AddDriverLog("Get11bLoLeakage", string.Format("Pre-call"));
                                Get11bLoLeakage(out loLeakage[chainIndex]);
                                AddDriverLog("Get11bLoLeakage", string.Format("Post-call, loLeakage: {0}", loLeakage[chainIndex]));
                            }
                            else if ((wifiMode == WLAN_MODE.WIFI_11AG) || (wifiMode == WLAN_MODE.WIFI_11ABG_11N) || (wifiMode == WLAN_MODE.WIFI_11A_11N) || (wifiMode == WLAN_MODE.WIFI_11P))
                            {
                                AddDriverLog("LoResultSpectralFlatness11AG", string.Format("Pre-call"));
                                LoResultSpectralFlatness11AG(out spectrumCarrierNo[0], out spectrumFlatnessMargin[0], out loLeakage[chainIndex]);
                                AddDriverLog("LoResultSpectralFlatness11AG", string.Format("Post-call, loLeakage: {0}", loLeakage[chainIndex]));
                            }
                            break;
                        }

                    case WLAN_MODE.WIFI_11N_HT20:
                    case WLAN_MODE.WIFI_11N_40MHz:
                    case WLAN_MODE.WIFI_11N_COMPOSITE:
                        {
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "freqErr", 0));
                            // The 802.11n analysis names its frequency error freqErrorHz; it is
                            // converted to ppm with the same divisor as above.
                            double freqErrorHz = LP_GetScalarMeasurement("freqErrorHz", 0);
                            freqErrorPPM[chainIndex] = freqErrorHz / this.WlanChFreqMHz;
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, freqErrorHz: {0}, freqErrorPPM[chainIndex]: {1}", freqErrorHz, freqErrorPPM[chainIndex]));

                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "IQImbal_amplDb", 0));
                            ampErrDb[chainIndex] = LP_GetScalarMeasurement("IQImbal_amplDb", 0);
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, ampErrDb: {0}", ampErrDb));

                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "IQImbal_phaseDeg", 0));
                            phaseImbDeg[chainIndex] = LP_GetScalarMeasurement("IQImbal_phaseDeg", 0);
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, phaseErrAll: {0}", phaseImbDeg[chainIndex]));

                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "PhaseNoiseDeg_RmsAll", 0));
                            phaseNoise[chainIndex] = LP_GetScalarMeasurement("PhaseNoiseDeg_RmsAll", 0);
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, phaseErrAll: {0}", phaseNoise[chainIndex]));

                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "symClockErrorPpm", 0));
                            clockErrPPM[chainIndex] = LP_GetScalarMeasurement("symClockErrorPpm", 0);
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, clockErrPPM: {0}", clockErrPPM));

                            AddDriverLog("LoResultSpectralFlatness11N", string.Format("Pre-call"));
                            // Stream index 0 is the only stream read, and the routine throws if
                            // the analysis's bandwidth does not fit the mode.
                            LoResultSpectralFlatness11N(wifiMode, out spectrumCarrierNo[0], out spectrumFlatnessMargin[0], out loLeakage[chainIndex], 0);
                            AddDriverLog("LoResultSpectralFlatness11N", string.Format("Post-call, loLeakage: {0}", loLeakage[chainIndex]));
                            break;
                        }

                // Not reached for modes getWifiMode returns; phaseImbDeg keeps the -999 it was
                // created with.
                default:
                        freqErrorPPM[chainIndex] = -999;
                        phaseNoise[chainIndex] = -999;
                        clockErrPPM[chainIndex] = -999;
                        ampErrDb[chainIndex] = -999;
                        loLeakage[chainIndex] = -999;
                        break;
                }
            }
            catch (Exception e)
            {
                WCNCustomException ex = new WCNCustomException("GetEVMTxQuality() failed:" + e.ToString());
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "GetEVMTxQuality", ex));
                throw ex;
            }
        }

        /// <summary>
        /// Always throws after logging; the out arrays are never assigned.
        /// </summary>
        public void GetNPacketEVMTxPower(WLAN_RATE rate, double chFreqMHz, ChainMask chainMask, double[] pathLossDB, ChannelEstimationOption chEstimationMethod,
                                          out double[][] powerPeakArray, out double[][] powerAvgArray, out double[][] evmAvgArray, out double[] evmDataMbArray)
        {
            WCNCustomException ex = new WCNCustomException("GetNPacketEVMTxPower not supported in IQ2010");
            Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "GetNPacketEVMTxPower", ex));
            throw ex;
        }



        /// <summary>
        /// Always reports HT; nothing is read from the instrument.
        /// </summary>
        public void GetSignalCodingType(out CodingType codingType)
        {
            codingType = CodingType.HT;
        }

        /// <summary>
        /// Returns the traces stored by the last MeasureMask, with only slot 0 of the spectrum. The
        /// arrays are handed out by reference, so a caller that changes them also changes what
        /// later calls return.
        /// </summary>
        public void GetSpectrumTrace(out double[][] spectrumTrace, out double[] frequencyList, out double[] spectralMaskTrace)
        {
            spectrumTrace = new double[1][];
            spectrumTrace[0] = spectrumTraceArray[0];
            frequencyList = frequencyListArray;
            spectralMaskTrace = spectralMaskTraceArray;
        }

        #region IWCNTesterInterface_WLAN Members

        /// <summary>
        /// Chain-1 entry point for modulated-signal quality. It stores rate, frequency and path
        /// loss for GetRMSPower, GetEVMTxQuality and GetDsssPeakEvm, captures and analyses through
        /// aquireVSAData, then reads RMS power, EVM and data rate into slot 0. Other chain masks
        /// return -999 without touching the instrument, but still update the stored values and
        /// clear evmAnalysisDataOK. EVM is evmPk for 11b, evmAll for OFDM modes and evmAvgAll for
        /// HT modes.
        /// </summary>
        public void MeasureEVM(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm,
                                ChainMask chainMask, double[] pathLossDB, double[] vsaTriggerLevelDB,
                                ChannelEstimationOption chEstimationMethod, bool shortGuardInterval, ChainOrStream channelEVM,
                                out double[] evm, out double evmDataMb, out double[] avgTxPower)
        {
            // Cleared first so that if the capture or analysis below fails, GetRMSPower and
            // GetEVMTxQuality refuse to read results left from an earlier call.
            evmAnalysisDataOK = false;

            const int chainIndex = 0;
            this.WlanRate = rate;
            this.wlanChFreqMHz = chFreqMHz;
            // pathLossDB[0] is read before the chain check, so the array needs at least one
            // element for every chain mask.
            this.wlanPathLossDb = pathLossDB[chainIndex];

            evm = new double[4] { -999, -999, -999, -999 };
            avgTxPower = new double[4] { -999, -999, -999, -999 };
            evmDataMb = -999;

            if (chainMask == ChainMask.Chain_1)
            {
                try
                {
                    WLAN_MODE wifiMode;
                    int packetFormat;
                    double peakToAvg;

                    getWifiMode(WlanRate, out wifiMode, out packetFormat, out peakToAvg);
                    // aquireVSAData captures at the stored frequency and path loss and throws on
                    // any failure, so the reads below run only after a successful analysis.
                    aquireVSAData(wlanChFreqMHz, powerLevelDBm, wlanPathLossDb, vsaTriggerLevelDB[chainIndex], chEstimationMethod, WlanRate, wifiMode, packetFormat, peakToAvg);

                    AddDriverLog("GetRMSPower", string.Format("Pre-call, get RMS power from existing capture"));                    
                    // GetRMSPower reads the analysis just run and adds wlanPathLossDb set above;
                    // its own flag check passes because aquireVSAData has set the flag.
                    GetRMSPower(1, out avgTxPower[chainIndex]);
                    AddDriverLog("GetRMSPower", string.Format("Post-call, avgTxPower[0]: {0}, wlanPathLossDb: {1}", avgTxPower[chainIndex], wlanPathLossDb));

                    switch (wifiMode)
                    {
                        case WLAN_MODE.WIFI_11B:
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "evmPk", 0));
                            // Both the average and the peak are stored for GetDsssPeakEvm, but
                            // only the peak is returned in evm for 11b.
                            txq_dsss_avgEvm = LP_GetScalarMeasurement("evmAll", 0);
                            txq_dsss_avgEvmPct = Math.Pow(10, txq_dsss_avgEvm / 20);

                            txq_dsss_peakEvm = LP_GetScalarMeasurement("evmPk", 0);
                            txq_dsss_peakEvmPct = Math.Pow(10, txq_dsss_peakEvm / 20);

                            evm[chainIndex] = txq_dsss_peakEvm;
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, evm: {0}", evm[chainIndex]));
                            break;
                        case WLAN_MODE.WIFI_11AG:
                        case WLAN_MODE.WIFI_11ABG_11N:
                        case WLAN_MODE.WIFI_11A_11N:
                        case WLAN_MODE.WIFI_11P:
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "evmAll", 0));
                            evm[chainIndex] = LP_GetScalarMeasurement("evmAll", 0);

                            // For OFDM modes the average EVM is also kept in the txq_dsss fields,
                            // so GetDsssPeakEvm works after these rates too.
                            txq_dsss_avgEvm = evm[chainIndex];
                            txq_dsss_avgEvmPct = Math.Pow(10, txq_dsss_avgEvm / 20);

                            txq_dsss_peakEvm = LP_GetScalarMeasurement("evmPk", 0);
                            txq_dsss_peakEvmPct = Math.Pow(10, txq_dsss_peakEvm / 20);
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, evm: {0}", evm[chainIndex]));
                            break;
                        case WLAN_MODE.WIFI_11N_HT20:
                        case WLAN_MODE.WIFI_11N_40MHz:
                        case WLAN_MODE.WIFI_11N_COMPOSITE:
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "evmAvgAll", 0));
                            // HT analyses return only the average EVM; the txq_dsss fields keep
                            // their earlier values.
                            evm[chainIndex] = LP_GetScalarMeasurement("evmAvgAll", 0);
                            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, evm: {0}", evm[chainIndex]));
                            break;
                        default:
                            evm[chainIndex] = -999;
                            break;
                    }

                    // The data-rate result name depends on the analysis: bitRateInMHz for 11b,
                    // dataRate for OFDM modes and rateInfo_dataRateMbps for HT modes.
                    if (wifiMode == WLAN_MODE.WIFI_11B)
                    {
                        AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "bitRateInMHz", 0));
                        evmDataMb = LP_GetScalarMeasurement("bitRateInMHz", 0);
                    }
                    else if ((wifiMode == WLAN_MODE.WIFI_11AG) || (wifiMode == WLAN_MODE.WIFI_11ABG_11N) || (wifiMode == WLAN_MODE.WIFI_11A_11N) || (wifiMode == WLAN_MODE.WIFI_11P))
                    {
                        AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "dataRate", 0));
                        evmDataMb = LP_GetScalarMeasurement("dataRate", 0);
                    }
                    else
                    {
                        AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "rateInfo_dataRateMbps", 0));
                        evmDataMb = LP_GetScalarMeasurement("rateInfo_dataRateMbps", 0);
                    }
                    AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, evmDataMb: {0}", evmDataMb));
                }
                catch (Exception e)
                {
                    WCNCustomException ex = new WCNCustomException("MeasureEVM() failed:" + e.ToString());
                    Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureEVM", ex));
                    throw ex;
                }
            }
            else
            {
                evm[chainIndex] = -999;
                evmDataMb = -999;
                avgTxPower[chainIndex] = -999;
            }
        }

        /// <summary>
        /// Captures on chain 1, reads the average power, then runs LP_AnalyzeHT40Mask for 40 MHz
        /// and composite modes or a 100 kHz resolution FFT otherwise, reads the x and y vectors and
        /// checks them with VerifyPowerMask. Slot 0 receives the violation percentage, the
        /// corrected power, 10 margins and 10 frequencies (5 lower-side values followed by 5
        /// upper-side ones). The GetSpectrumTrace fields are reset at entry and replaced on
        /// success. Other chain masks throw.
        /// </summary>
        public void MeasureMask(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm,
                                ChainMask chainMask, double[] pathLossDB, double[] vsaTriggerLevelDB,
                                bool shortGuardInterval, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
                                out double[] violationPct, out double[] avgTxPower,
                                out double[][] margins, out double[][] frequencies)
        {
            violationPct = new double[4] { -999, -999, -999, -999 };
            avgTxPower = new double[4] { -999, -999, -999, -999 };
            margins = new double[4][];
            frequencies = new double[4][];

            #region For scalar plot results
            // Placeholders are set before anything can fail, so GetSpectrumTrace never returns a
            // trace from an earlier, different measurement after this call.
            spectrumTraceArray = new double[4][];
            spectrumTraceArray[0] = new double[1] { -999 };
            frequencyListArray = new double[1] { -999 };
            spectralMaskTraceArray = new double[1] { -999 };
            #endregion

            try
            {
                int err;
                int stream = 0;

                // Only chain 1 maps to a measurable stream; every other mask takes the throwing
                // branch.
                if (chainMask == ChainMask.Chain_1) stream = 1;

                int ht40Mode = 0;

                WLAN_MODE wifiMode;
                int packetFormat;
                double peakToAvg;

                getWifiMode(rate, out wifiMode, out packetFormat, out peakToAvg);

                if ((wifiMode == WLAN_MODE.WIFI_11N_40MHz) || (wifiMode == WLAN_MODE.WIFI_11N_COMPOSITE))
                {
                    ht40Mode = 1;
                }

                if (stream == 1)
                {
                    // The capture uses whatever vsaTriggerType the last MeasurePower left, or 6 if
                    // none has changed it.
                    captureVSAData(chFreqMHz, powerLevelDBm, pathLossDB[0], vsaTriggerLevelDB[0], peakToAvg, ht40Mode);

                    double T_interval;
                    T_interval = 3.2;
                    double max_pow_diff_dB = 15;

                    AddDriverLog("LP_AnalyzePower", string.Format("Pre-call, T_interval: {0}, max_pow_diff_dB: {1}", T_interval*1e-6, max_pow_diff_dB));
                    err = LP_AnalyzePower(T_interval * 1e-6, max_pow_diff_dB);
                    AddDriverLog("LP_AnalyzePower", string.Format("Post-call, err = {0}", err));
                    if (err != 0)
                    {
                        WCNCustomException ex = new WCNCustomException("LP_AnalyzePower() return error" + getErrorMessage(err));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureMask", ex));
                        throw ex;
                    }

                    AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "P_av_no_gap_all_dBm", 0));
                    double powerAverageDbm = LP_GetScalarMeasurement("P_av_no_gap_all_dBm", 0);
                    AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, powerAverageDbm: {0}", powerAverageDbm));
                    // Path loss is added back so the reported power refers to the device output.
                    powerAverageDbm = powerAverageDbm + pathLossDB[0];
                    avgTxPower[0] = powerAverageDbm;


                    // HT40 and composite captures get the dedicated HT40 mask analysis; all other
                    // modes use the FFT path, and both are checked by the same error test.
                    if (ht40Mode == 1)
                    {
                        AddDriverLog("LP_AnalyzeHT40Mask", string.Format("Pre-call"));
                        err = LP_AnalyzeHT40Mask();
                        AddDriverLog("LP_AnalyzeHT40Mask", string.Format("Post-call, err = {0}", err));
                    }
                    else
                    {
                        AddDriverLog("LP_AnalyzeFFT", string.Format("Pre-call, NFFT: {0}, res_bw: {1}, window_type: {2}", 0, 100000.0, "null"));
                        err = LP_AnalyzeFFT(0, 100000, null);
                        AddDriverLog("LP_AnalyzeFFT", string.Format("Post-call, err = {0}", err));
                    }

                    if (err != 0)
                    {
                        WCNCustomException ex = new WCNCustomException("Analyze FFT return error." + getErrorMessage(err));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureMask", ex));
                        throw ex;
                    }

                    double[] xReal;
                    double[] xImaginary;
                    double[] yReal;
                    double[] yImaginary;
                    // x is treated by VerifyPowerMask as frequency offsets in Hz and y as levels
                    // in dB, element by element.
                    GetVectorMeasurement("x", out xReal, out xImaginary, MAX_BUFFER_SIZE); //Use MAX_BUFFER_SIZE to ensure it is large enough
                    GetVectorMeasurement("y", out yReal, out yImaginary, MAX_BUFFER_SIZE);

                    double violationPercent;
                    double[] margin_pos;
                    double[] margin_neg;
                    double[] freq_margin_pos;
                    double[] freq_margin_neg;
                    double[] spectrum;
                    double[] spectrumFreqs;
                    double[] spectralMask;
                    double[] spectralMaskFreqs;
                    bool maskPass;

                    // chFreqMHz serves as the channel centre, so the margin frequencies come back
                    // as absolute MHz.
                    VerifyPowerMask(xReal, yReal,
                                    wifiMode, chFreqMHz, txPowerClass11p,
                                    out maskPass, out violationPercent, out margin_pos, out margin_neg, out freq_margin_pos, out freq_margin_neg,
                                    out spectrum, out spectrumFreqs, out spectralMask, out spectralMaskFreqs);

                    //For scalar plot results
                    spectrumTraceArray[0] = spectrum;
                    // These references replace the -999 placeholders only after VerifyPowerMask
                    // has succeeded.
                    frequencyListArray = spectrumFreqs;
                    spectralMaskTraceArray = spectralMask;


                    violationPct[0] = violationPercent;

                    // margins[0][0..4] hold the lower-side segments and [5..9] the upper-side
                    // segments; frequencies[0] uses the same layout.
                    margins[0] = new double[margin_neg.Length + margin_pos.Length];
                    margin_neg.CopyTo(margins[0], 0);
                    margin_pos.CopyTo(margins[0], margin_neg.Length);

                    frequencies[0] = new double[freq_margin_neg.Length + freq_margin_pos.Length];
                    freq_margin_neg.CopyTo(frequencies[0], 0);
                    freq_margin_pos.CopyTo(frequencies[0], freq_margin_pos.Length);
                }
                else
                {
                    violationPct = new double[4] { -999, -999, -999, -999 };
                    avgTxPower = new double[4] { -999, -999, -999, -999 };

                    WCNCustomException ex = new WCNCustomException("MIMO measurements are not supported on this driver\n");
                    Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureMask", ex));
                    throw ex;                   

                }            
            }
            catch (Exception e)
            {
                WCNCustomException ex = new WCNCustomException("MeasureMask() failed:" + e.ToString());
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureMask", ex));
                throw ex;
            }

        }

        /// <summary>
        /// Captures on chain 1 and reads the average (P_av_no_gap_all_dBm) and peak
        /// (P_pk_each_burst_dBm) power, each plus pathLossDB[0], into slot 0. With
        /// TriggerType.FromSpectrumMask and a trigger level of exactly -1000 it uses trigger type
        /// 1, no headroom and level 0; otherwise trigger type 6 with the caller's level. The chosen
        /// type stays in vsaTriggerType for later captures. Corrected readings of -99 dBm or lower
        /// throw, and other chain masks throw.
        /// </summary>
        public void MeasurePower(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm,
                ChainMask chainMask, TriggerType triggerType, double[] pathLossDB, double[] vsaTriggerLevelDB,
                bool shortGuardInterval,
                out double[] powerAvEachBurst, out double[] powerPkEachBurst)
        {
            try
            {
                int err0;

                int stream = 0;

                int chainIndex = 0;

                int ht40Mode = 0;

                powerAvEachBurst = new double[4] { -999, -999, -999, -999 };
                powerPkEachBurst = new double[4] { -999, -999, -999, -999 };

                WLAN_MODE wifiMode;
                int packetFormat;
                double peakToAvg;

                getWifiMode(rate, out wifiMode, out packetFormat, out peakToAvg);

                if ((wifiMode == WLAN_MODE.WIFI_11N_40MHz) || (wifiMode == WLAN_MODE.WIFI_11N_COMPOSITE))
                {
                    ht40Mode = 1;
                }

                if (chainMask == ChainMask.Chain_1)
                {
                    stream = 1;
                }

                if (stream == 1)
                {
                    if ((triggerType == TriggerType.FromSpectrumMask) && (vsaTriggerLevelDB[0] == -1000))
                    {
                        peakToAvg = 0;
                        vsaTriggerType = 1;
                        // The 0 is written into the caller's array, so a second call with the same
                        // array no longer sees -1000 and captures with trigger type 6.
                        vsaTriggerLevelDB[0] = 0;
                    }
                    else
                    {
                        vsaTriggerType = 6;
                    }
                    // The reference level is powerLevelDBm + peakToAvg - pathLossDB[0]; in the
                    // -1000 case peakToAvg is 0, so 10 dBm with 2 dB of loss gives 8 dB.
                    captureVSAData(chFreqMHz, powerLevelDBm, pathLossDB[chainIndex], vsaTriggerLevelDB[chainIndex], peakToAvg, ht40Mode);

                    double T_interval;
                    T_interval = 3.2;
                    double max_pow_diff_dB = 15;

                    AddDriverLog("LP_AnalyzePower", string.Format("Pre-call, T_interval: {0}, max_pow_diff_dB: {1}", T_interval / 1e-6, max_pow_diff_dB));
                    err0 = LP_AnalyzePower(T_interval / 1e-6, max_pow_diff_dB);
                    AddDriverLog("LP_AnalyzePower", string.Format("Post-call, err = {0}", err0));
                    if (err0 != 0)
                    {
                        WCNCustomException ex = new WCNCustomException(string.Format("Failed to analyze power at {0} MHz; {1}", chFreqMHz, getErrorMessage(err0)));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasurePower", ex));
                        throw ex;
                    }

                    AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "P_av_no_gap_all_dBm", 0));
                    powerAvEachBurst[chainIndex] = LP_GetScalarMeasurement("P_av_no_gap_all_dBm", 0);
                    AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, powerAvEachBurst: {0}", powerAvEachBurst));
                    powerAvEachBurst[chainIndex] = powerAvEachBurst[chainIndex] + pathLossDB[chainIndex];
                    // A corrected average of -99 dBm or lower counts as a failed analysis: the
                    // slot becomes NA_NUMBER and an exception follows.
                    if (powerAvEachBurst[chainIndex] > -99.0)
                    {
                        // OK
                    }
                    else
                    {
                        powerAvEachBurst[chainIndex] = NA_NUMBER;

                        WCNCustomException ex = new WCNCustomException(string.Format("WiFi_TX_Power_Analysis_Failed getting AveragePower at {0} MHz return OK.\n", chFreqMHz));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasurePower", ex));
                        throw ex;
                    }

                    AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}", "P_pk_each_burst_dBm", 0));
                    powerPkEachBurst[chainIndex] = LP_GetScalarMeasurement("P_pk_each_burst_dBm", 0);
                    AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, powerPkEachBurst: {0}", powerPkEachBurst));
                    powerPkEachBurst[chainIndex] = powerPkEachBurst[chainIndex] + pathLossDB[chainIndex];
                    // The peak is judged by the same limit; an average that passed does not
                    // guarantee the peak passes.
                    if (powerPkEachBurst[chainIndex] > -99.0)
                    {
                        // OK
                    }
                    else
                    {
                        powerPkEachBurst[chainIndex] = NA_NUMBER;

                        WCNCustomException ex = new WCNCustomException(string.Format("WiFi_TX_Power_Analysis_Failed getting PeakPower at {0} MHz return OK.\n", chFreqMHz));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasurePower", ex));
                        throw ex;
                    }
                }
                else
                {
                    powerAvEachBurst[chainIndex] = -999;
                    powerPkEachBurst[chainIndex] = -999;

                    WCNCustomException ex = new WCNCustomException(string.Format("MIMO measurements are not supported on this driver\n"));
                    Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasurePower", ex));
                    throw ex; 
                }
            } 
            catch (Exception e)
            {
                WCNCustomException ex = new WCNCustomException("MeasurePower() failed: " + e.ToString());
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasurePower", ex));
                throw ex;
            }
        }

        /// <summary>
        /// Captures on chain 1, puts the per-burst average power from getTxPower in
        /// spectrumPower[0] and runs performVSASignalAnalysis with preamble-only channel
        /// estimation. Then, per mode, it reports carrier 0, margin 0 and LO leakage for 11b;
        /// re-runs LP_Analyze80211ag before LoResultSpectralFlatness11AG for 11AG; or re-runs
        /// Analyze80211n in nxn mode before LoResultSpectralFlatness11N for HT modes. 11P, 11A_11N
        /// and 11ABG_11N throw inside performVSASignalAnalysis. Other chain masks throw.
        /// </summary>
        public void MeasureSpectrum(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm,
                                    ChainMask chainMask, double[] pathLossDB, double[] vsaTriggerLevelDB,
                                    bool shortGuardInterval,
                                    out double[] spectrumPower, out int[] carrierNumber, out double[] flatnessMargin, out double[] loLeakage)
        {
            int err = 0;
            int stream = 0;

            if (chainMask == ChainMask.Chain_1)
            {
                stream = 1;
            }
            spectrumPower = new double[4] { -999, -999, -999, -999 };
            carrierNumber = new int[4] { -999, -999, -999, -999 };
            flatnessMargin = new double[4] { -999, -999, -999, -999 };
            loLeakage = new double[4] { -999, -999, -999, -999 };

            // Fixed here, so the caller cannot choose channel estimation for this measurement.
            ChannelEstimationOption chEstimationMethod = ChannelEstimationOption.preambleOnly;

            try
            {
                WLAN_MODE wifiMode;
                int packetFormat;
                double peakToAvg;

                getWifiMode(rate, out wifiMode, out packetFormat, out peakToAvg);

                int ht40Mode = 0;

                if ((wifiMode == WLAN_MODE.WIFI_11N_40MHz) || (wifiMode == WLAN_MODE.WIFI_11N_COMPOSITE))
                {
                    ht40Mode = 1;
                }
                if (stream == 1)
                {
                    // The trigger level and headroom come from vsaTriggerLevelDB[0] and
                    // getWifiMode, with pathLossDB[0] lowering the reference level.
                    captureVSAData(chFreqMHz, powerLevelDBm, pathLossDB[0], vsaTriggerLevelDB[0], peakToAvg, ht40Mode);

                    AddDriverLog("getTxPower", string.Format("Pre-call, get Tx power from existing capture. chFreqMHz: {0}, chainMask: {1}",chFreqMHz,chainMask));
                    double[] powerAvEachBurst;
                    double[] powerPkEachBurst;
                    // getTxPower runs LP_AnalyzePower on the capture just taken and reads
                    // P_av_each_burst_dBm and P_pk_each_burst_dBm; only the average is kept.
                    getTxPower(chFreqMHz, chainMask, pathLossDB,
                                "P_av_each_burst_dBm", "P_pk_each_burst_dBm",
                                out powerAvEachBurst, out powerPkEachBurst);
                    spectrumPower[0] = powerAvEachBurst[0];
                    AddDriverLog("getTxPower", string.Format("Post-call, powerAvEachBurst[0]: {0}, spectrumPower[0]: {1}", powerAvEachBurst[0], spectrumPower[0]));

                    // Analyses the same capture; it throws for modes it has no branch for before
                    // any flatness result is read.
                    performVSASignalAnalysis(chFreqMHz, powerLevelDBm, chEstimationMethod, rate, wifiMode, packetFormat);

                    switch (wifiMode)
                    {
                        case WLAN_MODE.WIFI_11B:
                        carrierNumber[0] = 0;
                        flatnessMargin[0] = 0;
                        // 11b yields no flatness figures here, so carrier and margin are set to 0
                        // and only LO leakage is read.
                        Get11bLoLeakage(rate, out loLeakage[0]);
                        break;

                        case WLAN_MODE.WIFI_11AG:
                        AddDriverLog("LP_Analyze80211ag", string.Format("Pre-call, ph_corr_mode: {0}, chEstimationMethod: {1}, sym_tim_corr: {2}, freq_sync: {3}, ampl_track: {4}", 3, (int)chEstimationMethod, 2, 2, 2));
                        // Re-analyses the same capture with the chosen estimation before hhEst is
                        // read.
                        err = LP_Analyze80211ag(3, (int)chEstimationMethod, 2, 2, 2);
                        AddDriverLog("LP_Analyze80211ag", string.Format("Post-call, err: {0}", err));
                        if (err != 0)
                        {
                            WCNCustomException ex = new WCNCustomException("LP_Analyze80211ag() return error." + getErrorMessage(err));
                            Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureSpectrum", ex));
                            throw ex;
                        }

                        LoResultSpectralFlatness11AG(out carrierNumber[0], out flatnessMargin[0], out loLeakage[0]);
                        break;

                        case WLAN_MODE.WIFI_11N_HT20:
                        case WLAN_MODE.WIFI_11N_40MHz:
                        case WLAN_MODE.WIFI_11N_COMPOSITE:
                        if (chEstimationMethod == ChannelEstimationOption.fullpacketEstimate)
                        {
                            AddDriverLog("LP_Analyze80211n", string.Format("Pre-call, type: {0}, mode: {1}, enablePhaseCorr: {2}, enableSymTimingCorr: {3}, enableAmplitudeTracking: {4}, decodePSDU: {5}, enableFullPacketChannelEst: {6}, referenceFile: {7}, packetFormat: {8}", "EWC", "nxn", 1, 1, 0, 0, 1, "", packetFormat));
                            err = Analyze80211n("EWC", "nxn", 1, 1, 0, 0, 1, "", packetFormat);
                        }
                        else
                        {
                            AddDriverLog("LP_Analyze80211n", string.Format("Pre-call, type: {0}, mode: {1}, enablePhaseCorr: {2}, enableSymTimingCorr: {3}, enableAmplitudeTracking: {4}, decodePSDU: {5}, enableFullPacketChannelEst: {6}, referenceFile: {7}, packetFormat: {8}", "EWC", "nxn", 1, 1, 0, 0, 0, "", packetFormat));
                            err = Analyze80211n("EWC", "nxn", 1, 1, 0, 0, 0, "", packetFormat);
                        }
                        AddDriverLog("LP_Analyze80211n", string.Format("Post-call, err: {0}", err));
                        if (err != 0)
                        {
                            WCNCustomException ex = new WCNCustomException("LP_Analyze80211n() return error." + getErrorMessage(err));
                            Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureSpectrum", ex));
                            throw ex;
                        }

                        // Stream index 0 is read; the routine throws if the measured bandwidth
                        // does not fit the mode.
                        LoResultSpectralFlatness11N(wifiMode, out carrierNumber[0], out flatnessMargin[0], out loLeakage[0], 0);
                        break;
                        default:
                        carrierNumber[0] = -999;
                        flatnessMargin[0] = -999;
                        WCNCustomException ex1 = new WCNCustomException("WLAN Mode not supported");
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureSpectrum", ex1));
                        throw ex1;
                    }
                }
                else
                {
                    carrierNumber[0] = -999;
                    flatnessMargin[0] = -999;
                    WCNCustomException ex1 = new WCNCustomException(string.Format("MIMO measurements are not supported on this driver\n"));
                    Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureSpectrum", ex1));
                    throw ex1;
                }
            }
            catch (Exception e)
            {
                WCNCustomException ex = new WCNCustomException("MeasureSpectrum() failed:" + e.ToString());
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureSpectrum", ex));
                throw ex;
            }
        }

        /// <summary>
        /// The overload with port bonding always throws here.
        /// </summary>
        public void SetVsgModulationPortMask(uint vsgPortMask, WLAN_RATE rate, uint[] portBonding)
        {
            throw new WCNCustomException("This SetVsgModulationPortMask() for multi-port, is only supported in the SCPI protocol.");
        }

        /// <summary>
        /// The port mask value is cast directly to ChainMask, so only the value matching
        /// ChainMask.Chain_1 is accepted.
        /// </summary>
        public void SetVsgModulationPortMask(uint vsgPortMask, WLAN_RATE rate)
        {
            SetVSGModulation(rate, (ChainMask)vsgPortMask);
        }

        /// <summary>
        /// Same load sequence as SetVSGModulation(rate), restricted to ChainMask.Chain_1. The
        /// waveform name is resolved before the mask check, so a missing config entry throws even
        /// for other masks, without the MIMO message.
        /// </summary>
        public void SetVSGModulation(WLAN_RATE rate, ChainMask chainMask)
        {
            string rateName = GetWavefileName(rate.ToString());

            if (chainMask == ChainMask.Chain_1)
            {
                try
                {
                    AddDriverLog("LP_EnableVsgRF", string.Format("Pre-call, enabled: {0}", 0));
                    int err = LP_EnableVsgRF(0);
                    AddDriverLog("LP_EnableVsgRF", string.Format("Post-call, err: {0}", err));
                    if (err != 0)
                    {
                        WCNCustomException ex = new WCNCustomException("Failed to turn off VSG, LP_EnableVsgRF(0) return error." + getErrorMessage(err));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetVSGModulation", ex));
                        throw ex;
                    }

                    string tmp = GetWavefilePathConfig();
                    if (!tmp.EndsWith("\\"))
                    {
                        tmp = tmp + "\\";
                    }
                    string waveFile = tmp + rateName;

                    AddDriverLog("LP_SetVsgModulation", string.Format("Pre-call, waveFile: {0}", waveFile));
                    err = LP_SetVsgModulation(waveFile);
                    AddDriverLog("LP_SetVsgModulation", string.Format("Post-call, err: {0}", err));
                    if (err != 0)
                    {
                        WCNCustomException ex = new WCNCustomException("Fail to set VSG Modulation LP_SetVsgModulation(waveFile)" + getErrorMessage(err));
                        Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetVSGModulation", ex));
                        throw ex;
                    }
                }
                catch (Exception e)
                {
                    WCNCustomException ex = new WCNCustomException("SetVSGModulation() failed: " + e.ToString());
                    Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetVSGModulation", ex));
                    throw ex;
                }
            }
            else
            {
                WCNCustomException ex = new WCNCustomException(string.Format("MIMO measurements are not supported on this driver\n"));
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetVSGModulation", ex));
                throw ex;
            }
        }

        /// <summary>
        /// Forwards to SetVSGModulationMode, which only validates the arguments.
        /// </summary>
        public void SetVsgModulationModePortMask(uint vsgPortMask, bool FECCodingType, STBC_Enable STBC)
        {
            SetVSGModulationMode(FECCodingType, STBC);
        }

        /// <summary>
        /// Sends nothing to the instrument: it throws when FECCodingType is true or STBC has a
        /// value above 0, and otherwise returns without effect.
        /// </summary>
        public void SetVSGModulationMode(bool FECCodingType, STBC_Enable STBC)
        {
            if ((FECCodingType == true) || ((int)STBC > 0))
            {
                throw new WCNCustomException("IQ2010 : FECCodingType is not set to true or STBC Enabled\n");
            }
        }

        public void SetupVSAForDelayedCapture(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, double[] pathLossDB, double[] vsaTriggerLevelDB, ChainMask chainMask,
            double captureTimeSecs, double offsetSec, double timeoutSec)
        {
            WCNCustomException ex = new WCNCustomException("SetupVSAForDelayedCapture not supported in IQ2010");
            Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetupVSAForDelayedCapture", ex));
            throw ex;
        }

        /// <summary>
        /// Only stores the value in the captureTime field.
        /// </summary>
        public void VSASetCaptureTime(double captureTime)
        {
            this.captureTime = captureTime;
        }

        #endregion


        #region IWCNTesterInterface Members

        /// <summary>
        /// The overload with one frequency per port always throws here.
        /// </summary>
        public void VsgSetPortMask(uint vsgPortMask, double[] frequencyMHz, double[] signalLeveldBm)
        {
            throw new WCNCustomException("This VsgSetPortMask() for multi-port, is only supported in the SCPI protocol.");
        }

        /// <summary>
        /// Uses only frequencyMHz and element 0 of signalLeveldBm, through VSGSet.
        /// </summary>
        public void VsgSetPortMask(uint vsgPortMask, double frequencyMHz, double[] signalLeveldBm)
        {
            VSGSet(frequencyMHz, signalLeveldBm);
        }

        /// <summary>
        /// Sets the generator on the port from GetRFPortConfig at chFreqMHz converted to Hz, with
        /// the level in element 0. A non-zero code throws directly, without an entry in Log.
        /// </summary>
        public void VSGSet(double chFreqMHz, double[] signalLeveldBm)
        {
            int chainIndex = 0;

            IQV_PORT_ENUM vsgPort = GetRFPortConfig;

            AddDriverLog("LP_SetVsg", string.Format("Pre-call,frequencyMHz: {0}, signalLeveldBm: {1},vsgPort: {2}", chFreqMHz * 1e6, signalLeveldBm[chainIndex], (int)vsgPort));
            int err = SetVsg(chFreqMHz * 1e6, signalLeveldBm[chainIndex], (int)vsgPort, true, 0);

            if (err != 0)
            {
                throw new WCNCustomException("IQ2010 VSG_Setup() Failed." + getErrorMessage(err));
            }
        }

        #endregion

        #region IWCNTesterInterface_WLAN Members

        /// <summary>
        /// Measures a CW tone's frequency error. It waits 100 ms, captures with trigger type 1 at
        /// chFreqMHz + 3 MHz, runs LP_AnalyzeCWFreq, reads the frequency result and adds the 3 MHz
        /// back in Hz. It returns true or throws.
        /// </summary>
        public bool MeasureCWFreqErr(double chFreqMHz, double powerLevelDBm, double[] pathLossDB, uint chainMask, out double FreqErrHz)
        {
            System.Threading.Thread.Sleep(100);
            try
            {
                int err0;

                double vsaTriggerLevelDB = 0;
                int ht40Mode = 0;
                int tempTriggerType = vsaTriggerType;
                double freqShiftMhz = 3;    // This was added for 1255 so that measurement should be done offset from DC.
                FreqErrHz = 0.0;

                // Scalar measurement (CW) EVM capture
                vsaTriggerType = 1;
                try
                {
                    // Trigger level and headroom are both 0 here, so the reference level is
                    // powerLevelDBm minus pathLossDB[0].
                    captureVSAData(chFreqMHz + freqShiftMhz, powerLevelDBm, pathLossDB[0], 0, vsaTriggerLevelDB, ht40Mode);
                }
                finally
                {
                    vsaTriggerType = tempTriggerType;
                }

                AddDriverLog("LP_AnalyzeCWFreq", string.Format("Pre-call, chFreqMHz={0}", chFreqMHz));
                err0 = LP_AnalyzeCWFreq();
                AddDriverLog("LP_AnalyzeCWFreq", string.Format("Post-call, err = {0}", err0));
                if (err0 != 0)
                {
                    WCNCustomException ex = new WCNCustomException(string.Format("Failed LP_AnalyzeCWFreq at {0} MHz; {1}", chFreqMHz, getErrorMessage(err0)));
                    Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureCWFreqErr", ex));
                    throw ex;
                }

                AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}", "frequency"));
                FreqErrHz = LP_GetScalarMeasurement("frequency", 0);
                // Adds the shift back so the result refers to chFreqMHz: an analyser value of
                // -3000050 Hz becomes -50 Hz.
                FreqErrHz = FreqErrHz + freqShiftMhz * 1e6;
                AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, FreqErrHz: {0}", FreqErrHz));
            }
            catch (Exception e)
            {
                WCNCustomException ex = new WCNCustomException("MeasureCWFreqErr() failed: " + e.ToString());
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureCWFreqErr", ex));
                throw ex;
            }

            return true;
        }

        #endregion

        #region IWCNTesterInterface Members

        /// <summary>
        /// Reports only needWarmupPacket = true; other capability fields keep whatever Capabilities
        /// sets by default.
        /// </summary>
        public Capabilities getCapabilities()
        {
            Capabilities caps = new Capabilities();
            caps.needWarmupPacket = true;
            return caps;
        }


        /// <summary>
        /// Always throws; no MAC address is sent to the instrument.
        /// </summary>
        public bool SetMacAddress1(Byte[] macAddr)
        {
            throw new WCNCustomException("This test instrument does not support MAC address override.");
        }
        #endregion

        #region Possibly not possible to implement
        //Not possible to Implement in the IQ2010
        public void BlockerModeOn()
        {
        }
        /// <summary>
        /// Does nothing, like BlockerModeOn.
        /// </summary>
        public void BlockerModeOff()
        {
        }
        #endregion

        #region new commands introduced for internal use

        /// <summary>
        /// Maps the configured RF port to a chain: the left port to Chain_1, the right port to
        /// Chain_2, any other port to DEFAULT_BLOCKER_CHAIN_MASK, which is Chain_1.
        /// </summary>
        public ChainMask GetBlockerChainMask()
        {
            ChainMask result = DEFAULT_BLOCKER_CHAIN_MASK;

            IQV_PORT_ENUM port = GetRFPortConfig;

            switch (port)
            {
                case IQV_PORT_ENUM.IQV_PORT_LEFT:
                    result = ChainMask.Chain_1; break;
                case IQV_PORT_ENUM.IQV_PORT_RIGHT:
                    result = ChainMask.Chain_2; break;
            }

            return result;
        }
        #endregion
    }
}
