/*
 * Reads back per-port WLAN transmit results from a SCPI-capable tester for the DUT picked by
 * phyId, once a measurement has been initiated and fetched. The method first checks the tester,
 * then sets the measured DUT index and makes one query call that fills the raw per-port arrays. It
 * then post-processes them: a power delta, an overall mask pass flag, residual sideband derived
 * from the imbalance values, placeholder arrays for missing data, and optional compaction to
 * active ports only. Ports are bit positions in the chainMask returned by the query, and missing
 * values are marked with _qsprUnUsedPortIndicator. Failures log an error and return false, while
 * instrument error queue entries are only logged.
 */
using System;
using System.Linq;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.LibraryManager;
using QC.QMSLPhone;
using RALNOZA.TestResource;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        #region Public Methods

        #region TxWlanMeasurementQueryChannels Methods

        /// <summary>
        /// Each QTMParameter attribute describes one method parameter by name, with its unit and
        /// description. The per-port results declare NumberOfElements = 4, while
        /// chSpectralMaskMarginsPass, the flatness results and errorQueue declare no element count.
        /// </summary>
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chEvmDb", "", " ", " ", "dB", "The EVM statistical arithmetic mean: RMS for OFDM, Peak for DSSS, in dB", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chEvmMinDb", "", " ", " ", "dB", "The EVM statistical arithmetic minimum in dB", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chEvmMaxDb", "", " ", " ", "dB", "The EVM statistical arithmetic maximum in dB", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chEvmRateMbps", "", " ", " ", "Mbps", "The WLAN signal data rate in Mbps", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chAmpImbDb", "", " ", " ", "dB", "The Amplitude Imbalance error in dB", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chPhaseImbDeg", "", " ", " ", "Degrees", "The Phase Imbalance error in degrees", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chResidualSidebandDb", "", " ", " ", "dB", "The Residual Sideband image in dB", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chCarrierFreqErrorPpm", "", " ", " ", "ppm", "The Carrier Frequency error in ppm", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chSymbolClockErrorPpm", "", " ", " ", "ppm", "The Symbol Clock error in ppm", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chLoLeakageDbc", "", " ", " ", "dBc", "The Local Oscillator Leakage in dBc", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chAvgTxPowerDbm", "", " ", " ", "dBm", "The Average TX Power statistical arithmetic mean in dBm", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chAvgTxPowerMinDbm", "", " ", " ", "dBm", "The Average TX Power statistical arithmetic minimum in dBm", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chAvgTxPowerMaxDbm", "", " ", " ", "dBm", "The Average TX Power statistical arithmetic maximum in dBm", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chAvgTxPowerDeltaDb", "", " ", " ", "dB", "The delta between requested and measured TX power in dB", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chPeakTxPowerDbm", "", " ", " ", "dBm", "The Peak TX Power statistical arithmetic mean in dBm", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chPeakTxPowerMinDbm", "", " ", " ", "dBm", "The Peak TX Power statistical arithmetic minimum in dBm", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chPeakTxPowerMaxDbm", "", " ", " ", "dBm", "The Peak TX Power statistical arithmetic maximum in dBm", NumberOfElements = 4)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chSpectralMaskMarginsPass", "", " ", " ", "status", "The Pass/Fail of the WLAN Mask Margins segments for all the tested ports")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chSpectralMaskMarginsViolationPct", "", " ", " ", "%", "The percentage of how many of the Mask Margins segments, out of the total tested, are outside of the spec")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chSpectralFlatnessSubcarrierNumber", "", " ", " ", "carrierNumber", "The margin subcarrier index (from a negative to a positive value) with maximum deviation from average power")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chSpectralFlatnessDb", "", " ", " ", "dB", "The maximum spectral power deviation in dB from the average power measured for the subcarriers")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("errorQueue", "", " ", " ", "error", "The instrument error queue content: error numbers and error descriptions")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("displayMode", "1", " ", " ", "mode", "The output parameters display mode: display all ports with data or display only active ports with data", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.NORMAL)]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("phyId", "0", " ", " ", "phyId", "The PHY identifier in a DUT", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.NORMAL)]
        [RALNOZA.QTMDotNetKernelInterface.QTMTest("After a 'TxWlanMeasurement' initiate and fetch, return the channel data associated to the phyId")]
        public bool TxWlanMeasurementQueryChannels(RALNOZA.TILib.WCNTester.DisplayPortResults displayMode, QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyId, out double[] chEvmDb, out double[] chEvmMinDb, out double[] chEvmMaxDb,
            out double[] chEvmRateMbps, out double[] chAmpImbDb, out double[] chPhaseImbDeg, out double[] chResidualSidebandDb, out double[] chCarrierFreqErrorPpm, out double[] chSymbolClockErrorPpm,
            out double[] chLoLeakageDbc, out double[] chAvgTxPowerDbm, out double[] chAvgTxPowerMinDbm, out double[] chAvgTxPowerMaxDbm, out double[] chAvgTxPowerDeltaDb, out double[] chPeakTxPowerDbm,
            out double[] chPeakTxPowerMinDbm, out double[] chPeakTxPowerMaxDbm, out bool chSpectralMaskMarginsPass, out double[] chSpectralMaskMarginsViolationPct, out int[] chSpectralFlatnessSubcarrierNumber,
            out double[] chSpectralFlatnessDb, out string[] errorQueue)
        {
            // Every out parameter must be assigned before any return, so the early returns below
            // hand back empty arrays and a false mask flag rather than unassigned outputs.
            chEvmDb = new double[0];
            chEvmMinDb = new double[0];
            chEvmMaxDb = new double[0];
            chEvmRateMbps = new double[0];
            chAmpImbDb = new double[0];
            chPhaseImbDeg = new double[0];
            chResidualSidebandDb = new double[0];
            chCarrierFreqErrorPpm = new double[0];
            chSymbolClockErrorPpm = new double[0];
            chLoLeakageDbc = new double[0];
            chAvgTxPowerDbm = new double[0];
            chAvgTxPowerMinDbm = new double[0];
            chAvgTxPowerMaxDbm = new double[0];
            chAvgTxPowerDeltaDb = new double[0];
            chPeakTxPowerDbm = new double[0];
            chPeakTxPowerMinDbm = new double[0];
            chPeakTxPowerMaxDbm = new double[0];
            chSpectralMaskMarginsViolationPct = new double[0];
            chSpectralFlatnessDb = new double[0];
            chSpectralMaskMarginsPass = false;
            chSpectralFlatnessSubcarrierNumber = new int[0];
            errorQueue = new string[0];
            ErrorMessage = " "; // Clear error

            try
            {
                // WLANTestBox is checked right after this lookup, so the tester has to be set up
                // before this test runs; otherwise the method logs an error and returns false.
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("TxWlanMeasurementQueryChannels() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                // If WLANTestBox does not implement the SCPI interface, this cast throws
                // InvalidCastException, which the catch below turns into a logged error and a
                // false return.
                if (!((TILib.WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("TxWlanMeasurementQueryChannels() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                //Set DUT index from PHYID
                int measuredDut;
                // The status this call returns is what selects the DUT in the query below, so the
                // order of the two calls matters.
                int dutStatus = ((TILib.WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).SetInstrumentMeasuredPhyDutIndex((int)phyId, out measuredDut);

                TILib.WCNTester.TxWlanMeasurement modulationScheme;
                uint chainMask;
                TILib.WCNTester.WLAN_STANDARD[] standardArrayTmp;
                double[] frequencyTmp;
                uint[] offSetMhz;
                double[] requestedTxPowerdBm;
                double[] averagedPowerdBm;
                TILib.WCNTester.ChainOrStream[] globalQualitySyncStatus;
                ((TILib.WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).TxMeasureWlanQueryChannels(dutStatus, out modulationScheme, out chainMask, out standardArrayTmp, out frequencyTmp, out offSetMhz, out requestedTxPowerdBm,
                    out averagedPowerdBm, out globalQualitySyncStatus, out chEvmDb, out chEvmMinDb, out chEvmMaxDb, out chEvmRateMbps, out chAmpImbDb, out chPhaseImbDeg, out chCarrierFreqErrorPpm,
                    out chSymbolClockErrorPpm, out chLoLeakageDbc, out chAvgTxPowerDbm, out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm, out chPeakTxPowerDbm, out chPeakTxPowerMinDbm,
                    out chPeakTxPowerMaxDbm, out chSpectralMaskMarginsViolationPct, out chSpectralFlatnessSubcarrierNumber, out chSpectralFlatnessDb, out errorQueue);

                int totalPortsSupported;
                // totalPortsSupported sets the length of the placeholder arrays. totalPortsActive
                // is compared with it later to decide whether the results get compacted.
                int totalPortsActive = MaskActiveCount(chainMask, out totalPortsSupported);
                // The enum name is upper-cased so the later Contains("EVM") checks match
                // regardless of how the name is cased.
                string mode = modulationScheme.ToString().ToUpper();

                //Add Unused value
                FillArrayElements(totalPortsSupported, ref standardArrayTmp);
                // averagedPowerdBm is indexed once per entry of chAvgTxPowerDbm in the delta loop
                // below, so it has to be prepared before that loop runs.
                FillArrayElements(totalPortsSupported, ref requestedTxPowerdBm);
                FillArrayElements(totalPortsSupported, ref averagedPowerdBm);

                // These placeholder arrays are filled with the unused-port marker. The same
                // instance is later assigned to several outputs, so writing one element in place
                // changes every output that shares it.
                double[] arrayInit = new double[totalPortsSupported];
                int[] intArrayInit = new int[totalPortsSupported];
                for (int i = 0; i < totalPortsSupported; i++)
                {
                    arrayInit[i] = _qsprUnUsedPortIndicator;
                    intArrayInit[i] = (int)_qsprUnUsedPortIndicator;
                }

                // There is no per-port delta when no average power came back, or when the mode is
                // an EVM measurement and the first globalQualitySyncStatus entry is 0. In those
                // cases every delta entry is the unused marker.
                if (chAvgTxPowerDbm.Length == 0 || (mode.Contains("EVM") && globalQualitySyncStatus[0] == 0))
                {
                    chAvgTxPowerDeltaDb = arrayInit;
                }
                else
                {
                    // Rounded to 4 decimals, away from zero. Example: chainMask 0b0101 with
                    // chAvgTxPowerDbm {15.123456, 9, 14.0, 9} and averagedPowerdBm {15.0, 9, 14.5,
                    // 9} gives {0.1235, unused, -0.5, unused}.
                    int numPorts = chAvgTxPowerDbm.Length;
                    int rnd = 4;
                    chAvgTxPowerDeltaDb = new double[numPorts];
                    for (int i = 0; i < numPorts; i++)
                    {
                        // A port gets the unused marker when its chainMask bit is clear, or when
                        // either power value has a magnitude above 990. Otherwise the result is
                        // the rounded difference of the two power values.
                        chAvgTxPowerDeltaDb[i] = (((chainMask >> i) & 1) == 0) || 990 < Math.Abs(chAvgTxPowerDbm[i]) || 990 < Math.Abs(averagedPowerdBm[i]) ? _qsprUnUsedPortIndicator : Math.Round(chAvgTxPowerDbm[i] - averagedPowerdBm[i], rnd, MidpointRounding.AwayFromZero);
                    }
                }
                // No violation data means the mask is reported as not passed.
                if (chSpectralMaskMarginsViolationPct.Length == 0)
                {
                    chSpectralMaskMarginsPass = false;
                }
                else
                {
                    // The pass flag starts true and is cleared by any port whose chainMask bit is
                    // set and whose violation percentage is nonzero. Example: mask 0b0011 with {0,
                    // 0, 12.5, 0} still passes, because port 2 is inactive.
                    chSpectralMaskMarginsPass = true;
                    int numPorts = chSpectralMaskMarginsViolationPct.Length;
                    for (int i = 0; i < numPorts; i++)
                    {
                        if (((chainMask >> i) & 1) != 0 && chSpectralMaskMarginsViolationPct[i] != 0)
                        {
                            chSpectralMaskMarginsPass = false;
                        }
                    }
                }

                if (chEvmDb == null || chEvmDb.Length == 0)
                {
                    // Without EVM data, every quality output, including residual sideband, gets
                    // the shared placeholder array.
                    chEvmDb = chEvmMinDb = chEvmMaxDb = chEvmRateMbps = chAmpImbDb = chPhaseImbDeg = chCarrierFreqErrorPpm = chSymbolClockErrorPpm = chLoLeakageDbc = chResidualSidebandDb = arrayInit;
                }
                else
                {
                    // Residual sideband is not returned by the tester query. It is derived here
                    // from the amplitude and phase imbalance arrays, so those two must be filled
                    // first.
                    RALNOZA.CYSAVO.WLANCharPostProc.PostProcUtilities.TxWlanRSBCalculate(chAmpImbDb, chPhaseImbDeg, out chResidualSidebandDb);
                }
                if (chAvgTxPowerDbm == null || chAvgTxPowerDbm.Length == 0)
                {
                    // The delta is reset together with the average power, so both outputs show the
                    // placeholder when no power was measured.
                    chAvgTxPowerDbm = chAvgTxPowerDeltaDb = arrayInit;
                }
                if (chAvgTxPowerMinDbm == null || chAvgTxPowerMinDbm.Length == 0)
                {
                    // Only the minimum array is tested, and the maximum is replaced along with it.
                    chAvgTxPowerMinDbm = chAvgTxPowerMaxDbm = arrayInit;
                }
                if (chPeakTxPowerDbm == null || chPeakTxPowerDbm.Length == 0)
                {
                    chPeakTxPowerDbm = chPeakTxPowerMinDbm = chPeakTxPowerMaxDbm = arrayInit;
                }
                if (chSpectralFlatnessDb == null || chSpectralFlatnessDb.Length == 0)
                {
                    // The subcarrier numbers use the int copy of the placeholder, because that
                    // output is an int array.
                    chSpectralFlatnessSubcarrierNumber = intArrayInit;
                    chSpectralFlatnessDb = arrayInit;
                }
                // Compaction happens only when the caller asked for active ports only and at least
                // one supported port is inactive. When every port is active, the arrays already
                // line up with the active ports.
                if ((displayMode == TILib.WCNTester.DisplayPortResults.DISPLAY_ACTIVE_MASK_ONLY) && (totalPortsActive != totalPortsSupported))
                {
                    // This is the same EVM and sync condition as the delta check. When it holds,
                    // the EVM and average power arrays are left uncompacted.
                    if (!mode.Contains("EVM") || globalQualitySyncStatus[0] != 0)
                    {
                        BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chEvmDb);
                        BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chEvmMinDb);
                        BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chEvmMaxDb);
                        BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chEvmRateMbps);
                    }
                    // Imbalance, frequency error, clock error, leakage and sideband arrays are
                    // compacted whenever compaction applies, including when they are placeholders.
                    BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chAmpImbDb);
                    BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chPhaseImbDeg);
                    BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chCarrierFreqErrorPpm);
                    BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chSymbolClockErrorPpm);
                    BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chLoLeakageDbc);
                    BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chResidualSidebandDb);

                    // This block repeats the EVM and sync guard, so the average power arrays and
                    // their delta stay uncompacted together with the EVM arrays.
                    if (!mode.Contains("EVM") || globalQualitySyncStatus[0] != 0)
                    {
                        BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chAvgTxPowerDbm);
                        BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chAvgTxPowerMinDbm);
                        BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chAvgTxPowerMaxDbm);
                        BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chAvgTxPowerDeltaDb);
                    }
                    // Peak power, mask violation and flatness arrays are always compacted in
                    // active-only mode. The int overload handles the subcarrier numbers.
                    BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chPeakTxPowerDbm);
                    BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chPeakTxPowerMinDbm);
                    BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chPeakTxPowerMaxDbm);
                    BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chSpectralMaskMarginsViolationPct);
                    BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chSpectralFlatnessSubcarrierNumber);
                    BitMaskDataMoveToActiveMaskData(chainMask, totalPortsActive, totalPortsSupported, ref chSpectralFlatnessDb);

                }
                // The queue is logged only when it holds more than two entries. Each entry is
                // written at error, log and debug level, and the method still returns true.
                if (errorQueue.Length > 2)
                {
                    QTALogMgr.Error("TxWlanMeasurementQueryChannels() failed: Instrument error queue");
                    QTALogMgr.LogHeader("TxWlanMeasurementQueryChannels() failed: Instrument error queue");
                    QTALogMgr.Debug("TxWlanMeasurementQueryChannels() failed: Instrument error queue");
                    for (int i = 0; i < errorQueue.Length; i++)
                    {
                        QTALogMgr.Error(errorQueue[i]);
                        QTALogMgr.Log(errorQueue[i]);
                        QTALogMgr.Debug(errorQueue[i]);
                    }
                }

            }// end of try
            catch (Exception ex)
            {
                // Any exception, including one from the tester calls, ends here. The outputs keep
                // whatever values were assigned before the throw.
                LogError("TxWlanMeasurementQueryChannels() failed: " + ex.Message);
                return false;
            }

            // True means the query and post-processing finished. It does not mean the measurement
            // passed; callers read chSpectralMaskMarginsPass and the arrays for that.
            return true;
        }
        #endregion

        #endregion
    }
}
