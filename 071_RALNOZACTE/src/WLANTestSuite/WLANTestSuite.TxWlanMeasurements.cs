/*
 * Validates WLAN tester state and reshapes per-port Tx measurement inputs and outputs into grids
 * for the QSPR display, and separately clears the tester's Tx measurement configuration flags.
 * TxWlanMeasurements_ checks the tester and port mask, converts per-channel bandwidths and
 * frequencies from MHz to Hz, pulls resource-unit data from the tone wizard when a port uses an
 * OFDMA standard, fills empty outputs with the unused-port indicator and, in ActiveDut display
 * mode, compacts arrays down to the selected ports. Both methods use the shared WLANTestBox
 * fetched by getWLANTestBox, catch exceptions themselves, and report failure through LogError and
 * a false return.
 */
using System;
using QC.QMSLPhone;
using static QC.QMSLPhone.Phone;
using RALNOZA.TILib.WCNTester;
using Microsoft.Win32;
using System.Linq;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.LibraryManager;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {

        #region Methods for basic Tx measurement

        /// <summary>
        /// Returns true only when every check passes and no exception escapes. Because the defaults
        /// are set first, any early false return leaves every out array empty and
        /// chSpectralMaskMarginsPass false. Per-port arrays are indexed by DUT port bit, where bit
        /// i of dutPortMask selects port i, unless they are compacted near the end.
        /// </summary>
        public bool TxWlanMeasurements_(DisplayPortResults displayMode, TxWlanMeasurement testSelect, WLAN_UniversalPhyID phyId, uint dutPortMask, WLAN_STANDARD[] wlanStandard, double[] channelBandwidthMhz, uint[] channelPortBonding, int[] channelModulationCodingScheme, int[] channelStreamCount, LINK_DIRECTION[] channelLinkDirection, PPDU_TYPE[] channelPpduType, FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection, bool[] channelDualCarrierModulation, bool[] channelPeDisambiguity, double[] channelFreqMhz, double[] channelPowerLevelDbm, double[] triggerLevelOffsetDbr, int[] numAverages, ChannelEstimationOption channelEstimationMethod, CfoEstimationOption cfoEstimationMethod, ChainOrStream channelEvmType, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p, string[] maskLimitTableName, out double[] chEvmDb, out double[] chEvmMinDb, out double[] chEvmMaxDb, out double[] chEvmRateMbps, out double[] chAmpImbDb, out double[] chPhaseImbDeg, out double[] chCarrierFreqErrorPpm, out double[] chSymbolClockErrorPpm, out double[] chLoLeakageDbc, out double[] chAvgTxPowerDbm, out double[] chAvgTxPowerMinDbm, out double[] chAvgTxPowerMaxDbm, out double[] chAvgTxPowerDeltaDb, out double[] chPeakTxPowerDbm, out double[] chPeakTxPowerMinDbm, out double[] chPeakTxPowerMaxDbm, out bool chSpectralMaskMarginsPass, out double[] chSpectralMaskMarginsViolationPct, out int[] chSpectralFlatnessSubcarrierNumber, out double[] chSpectralFlatnessDb, out string[] ruAllocationTP, out double[] ruEvmDb, out double[] ruEvmMinDb, out double[] ruEvmMaxDb, out double[] ruEvmRateMbps, out double[] ruAmpImbDb, out double[] ruPhaseImbDeg, out double[] ruAvgTxPowerDbm, out double[] ruAvgTxPowerMinDbm, out double[] ruAvgTxPowerMaxDbm, out string[] errorQueue)
        {
            // set outputs to default values
            chEvmDb = new double[0];
            chEvmMinDb = new double[0];
            chEvmMaxDb = new double[0];
            chEvmRateMbps = new double[0];
            chAmpImbDb = new double[0];
            chPhaseImbDeg = new double[0];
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
            chSpectralMaskMarginsPass = false;
            chSpectralMaskMarginsViolationPct = new double[0];
            chSpectralFlatnessSubcarrierNumber = new int[0];
            chSpectralFlatnessDb = new double[0];
            ruAllocationTP = new string[0];
            ruEvmDb = new double[0];
            ruEvmMinDb = new double[0];
            ruEvmMaxDb = new double[0];
            ruEvmRateMbps = new double[0];
            ruAmpImbDb = new double[0];
            ruPhaseImbDeg = new double[0];
            ruAvgTxPowerDbm = new double[0];
            ruAvgTxPowerMinDbm = new double[0];
            ruAvgTxPowerMaxDbm = new double[0];
            errorQueue = new string[0];
            // A single space is the default error text, the same default
            // TxWlanMeasurementConfigurationClear sets.
            ErrorMessage = " ";

            #region Initial Checks on Required States

            // The outer try turns any exception from the tester calls, casts or array indexing
            // below into a logged failure and a false return.
            try
            {
                // getWLANTestBox refreshes WLANTestBox, and the null check after it stops the
                // method before the SCPI cast below, which needs an instance.
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("TxWlanMeasurements() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }
                // The cast requires the tester to implement IWCNTesterInterface_SCPI. A tester
                // that does not throws InvalidCastException, which lands in the outer catch.
                if (!((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("TxWlanMeasurements() failed: Test requires SCPI communications to run.\n");
                    return false;
                }
                // A zero mask selects no port, so every per-port loop below would skip every port.
                if (dutPortMask == 0)
                {
                    LogError("TxWlanMeasurements() failed: dutTxPortMask = zero");
                    return false;
                }

                // A null or empty stream-count array fails the call before any port setup starts.
                if (channelStreamCount == null || channelStreamCount.Length == 0)
                {
                    LogError("TxWlanMeasurements() failed: channelStreamCount = null");
                    return false;
                }
                #endregion Initial Checks on Required States

                #region Initial setup
                // portCount
                int numPortsMax;
                // numPortsMax bounds every per-port loop and sizes the indicator arrays. A
                // difference between it and numPortsActive is what triggers compaction in
                // ActiveDut mode.
                int numPortsActive = MaskActiveCount(dutPortMask, out numPortsMax);

                // UCAPI format for some arguments strings
                var testSelectStart = testSelect.ToString().ToUpper();

                #region Mostly Do-Nothing Copies
                // to avoid using "WLAN_STANDARD.UNUSED" as invalid value,
                // which has affiliated risk of accidentally omitting a supported case
                var wlanStandardScpi = new WLAN_STANDARD[wlanStandard.Length];

                // For LINK_DIRECTION
                var channelLinkDirectionScpi = new LINK_DIRECTION[channelLinkDirection.Length];

                // PPDU_TYPE
                var channelPpduTypeScpi = new PPDU_TYPE[channelPpduType.Length];

                // FORWARD_ERROR_CORRECTION
                var channelForwardErrorCorrectionScpi = new FORWARD_ERROR_CORRECTION[channelForwardErrorCorrection.Length];

                // argName records which input array is being copied, so the inner catch can name
                // it in the log.
                var argName = ""; // for use if error thrown
                try
                {
                    argName = "wlanStandard";
                    // Each copy keeps the caller's length and order, and the values pass through
                    // unchanged.
                    for (int i = 0; i < wlanStandard.Length; i++)
                    {
                        wlanStandardScpi[i] = wlanStandard[i];
                    }
                    argName = "channelLinkDirection";
                    for (int i = 0; i < channelLinkDirection.Length; i++)
                    {
                        channelLinkDirectionScpi[i] = channelLinkDirection[i];
                    }
                    argName = "channelPpduType";
                    for (int i = 0; i < channelPpduType.Length; i++)
                    {
                        channelPpduTypeScpi[i] = channelPpduType[i];
                    }
                    argName = "channelForwardErrorCorrection";
                    for (int i = 0; i < channelForwardErrorCorrection.Length; i++)
                    {
                        channelForwardErrorCorrectionScpi[i] = channelForwardErrorCorrection[i];
                    }
                }
                catch (Exception e)
                {
                    LogError("TxWlanMeasurements() failed: QSPR GUI input parameter (" + argName + ") error: " + e);
                    return false;
                }
                #endregion Mostly Do-Nothing Copies

                #region Copies With Conversion
                // channelBandwidthMhz > channelBandwidthHz
                int nCbw = channelBandwidthMhz.Length;
                var channelBandwidthHz = new double[nCbw];
                // Example: 80 MHz becomes 80,000,000 Hz.
                for (int i = 0; i < nCbw; i++) { channelBandwidthHz[i] = channelBandwidthMhz[i] * 1.0e6; }
                // The check loop below reads channelBandwidthHz and wlanStandardScpi at every
                // index below numPortsMax, so after these calls both must hold at least
                // numPortsMax entries.
                FillArrayElements(numPortsMax, ref channelBandwidthHz);
                FillArrayElements(numPortsMax, ref wlanStandardScpi);

                for (int i = 0; i < numPortsMax; i++)
                {// handle port indicator on unselected port
                    // Only selected ports are checked. With mask 0b0101, the pairs at ports 0 and
                    // 2 are checked and those at ports 1 and 3 are ignored.
                    if (0 != (dutPortMask >> i & 1))
                        CheckWlanBandwidthError(wlanStandardScpi[i], channelBandwidthHz[i]);
                }

                // channelFreqMhz > channelFreqHz
                int n = channelFreqMhz.Length;
                var channelFreqHz = new double[n];
                // Example: 5180 MHz becomes 5.18e9 Hz.
                for (int i = 0; i < n; i++) { channelFreqHz[i] = channelFreqMhz[i] * 1.0e6; }
                FillArrayElements(numPortsMax, ref channelFreqHz);
                // channelPowerLevelDbm is read by port index in the power-delta loop below, at the
                // same index as chAvgTxPowerDbm.
                FillArrayElements(numPortsMax, ref channelPowerLevelDbm);
                #endregion Copies With Conversion


                #region GUI Tone Plan
                // ruCount serves two roles below: zero means the tone wizard gave no plan, and
                // otherwise its bits act as a port mask when tolerances are mapped.
                uint ruCount = 0; // Used in below region only
                var ruTolerance = new double[0];
                var ruAllocationIndex = new string[0];
                var ruAllocationIndexMask = new string[0];
                var ruAllocationSize = new string[0];
                var ruAllocationOffset = new uint[0];
                var ruPuIndex = new int[0];
                var ruMuIndex = new int[0];
                var ruUserPosition = new CodingType[0];
                var ruSpatialReuseOfUru = new bool[0];
                var ruPowerForScaling = new double[0];
                var ruEvmRateBps = new int[0];
                var ruPowerFactor = new int[0];
                // Declaration of OFDMA allocation info that we need

                // Make sure we are only checking for DL/UL OFDMA and not non-OFDMA
                bool isOfdma = false;
                // Every port up to numPortsMax, selected or not, is tested by searching its
                // standard's enum name for OFDMA. One match is enough to fetch tone-wizard data.
                for (int i = 0; i < numPortsMax; i++)
                {// handle port indicator on unselected port
                    if (wlanStandardScpi[i].ToString().Contains("OFDMA"))
                    {
                        isOfdma = true;
                        break;
                    }
                }
                if (isOfdma)
                {
                    UInt32 dutFullTxPortMaskActive;
                    // Build the port mask of the selected ports that use an OFDMA standard
                    dutFullTxPortMaskActive = 0;
                    // An unsigned 1 keeps the shifted bits in a UInt32 mask.
                    UInt32 one = 1;

                    {
                        for (int i = 0; i < numPortsMax; i++)
                        {
                            if (((dutPortMask >> i) & 1) != 0)
                            {
                                // The standards array is indexed by physical port bit, the same
                                // i that sets the mask bit. Example: mask 0b1010 reads
                                // wlanStandardScpi[1] for port 1 and wlanStandardScpi[3] for port
                                // 3.
                                if (wlanStandardScpi[i].ToString().Contains("OFDMA"))
                                {
                                    dutFullTxPortMaskActive |= (one << i);
                                }
                            }
                        }
                    }

                    // The tone wizard is queried only for selected ports with an OFDMA standard.
                    // The mask can be zero here when OFDMA appears only on unselected ports.
                    GetScpiRuDataFromToneWizard(phyId, dutFullTxPortMaskActive, out ruCount, out ruTolerance, out ruAllocationIndex, out ruAllocationIndexMask,
                        out ruAllocationSize, out ruAllocationOffset, out ruPuIndex, out ruMuIndex, out ruUserPosition,
                        out ruSpatialReuseOfUru, out ruPowerForScaling, out ruEvmRateBps, out ruPowerFactor, true);
                    // A zero ruCount is treated as a tone-wizard failure and fails the whole call.
                    if (ruCount == 0)
                    {
                        LogError("TxWlanMeasurements() failed: OFDMA Tone Wizard problem");
                        return false;
                    }
                    // Now need to contract the tone tolerances down to the active ports
                    int m = 0, ruIdx = 0;
                    // m counts selected ports and ruIdx counts the set bits of ruCount, so
                    // ruTolerance is packed by ruCount bits and each write lands at the compacted
                    // selected-port position. Example: with dutPortMask 0b1010 and ruCount 0b0010,
                    // at i=1 both bits are set, so channelBandwidthHz[0] = ruTolerance[0], then
                    // m=1 and ruIdx=1. At i=3 only the mask bit is set, so m becomes 2 with no
                    // write.
                    for (int i = 0; i < numPortsMax; i++)
                    {// handle port indicator on unselected port
                        if (((one << i) & dutPortMask & ruCount) != 0)
                            channelBandwidthHz[m] = ruTolerance[ruIdx];
                        if (((one << i) & dutPortMask) != 0)
                            m++;
                        if (((one << i) & ruCount) != 0)
                            ruIdx++;
                    }
                }
                else
                {
                    // Without OFDMA, ruCount is zero and the resource-unit arrays are reset to
                    // empty, so no RU data is carried forward.
                    ruCount = 0;
                    ruTolerance = new double[0];
                    ruAllocationIndex = new string[0];
                    ruAllocationIndexMask = new string[0];
                    ruAllocationSize = new string[0];
                    ruPuIndex = new int[0];
                    ruMuIndex = new int[0];
                    ruUserPosition = new CodingType[0];
                    ruSpatialReuseOfUru = new bool[0];
                    ruPowerForScaling = new double[0];
                }
                #endregion GUI Tone Plan


                #region Initialize QSPR output to all unused ports values
                var qsprUnusedPortsDbl = new double[numPortsMax];
                var qsprUnusedPortsInt = new Int32[numPortsMax];
                // Every slot starts as the unused-port indicator, and the integer copy takes the
                // indicator truncated by the cast.
                for (int i = 0; i < numPortsMax; i++)
                {
                    qsprUnusedPortsDbl[i] = _qsprUnUsedPortIndicator;
                    qsprUnusedPortsInt[i] = (int)_qsprUnUsedPortIndicator;
                }
                #endregion Initialize QSPR output to all unused ports values

                #region Row-specific assignments for port indicator
                // used for result display mode 1, so that placeholder value is not returned for inactive ports
                // chEvmDb is handled in the below code

                // chAvgTxPowerDeltaDb
                int n1 = chAvgTxPowerDbm.Length;
                // n2 is the number of decimal places kept in the power delta.
                int n2 = 4;

                // The delta is computed only when average power values exist. Otherwise the delta
                // is the full-width array of unused-port indicators.
                if (chAvgTxPowerDbm.Length != 0)
                {
                    // The cross-requirement case is an EVM test whose channelEvmType has integer
                    // value 0. There the delta reports only unused-port indicators.
                    if (testSelectStart.Contains("EVM") && ((int)channelEvmType == 0))
                    { // cross-requirement case: report unused port values
                        chAvgTxPowerDeltaDb = qsprUnusedPortsDbl;
                    }
                    else
                    {
                        chAvgTxPowerDeltaDb = new double[n1];
                        for (int i = 0; i < n1; i++)
                        {
                            // A port gets the indicator when its mask bit is clear or either power
                            // has a magnitude above 990. Otherwise the measured power minus the
                            // target is rounded to 4 places away from zero: 15.23456 measured
                            // against a 15 target gives 0.2346. channelPowerLevelDbm must hold at
                            // least n1 entries.
                            chAvgTxPowerDeltaDb[i] = ((dutPortMask >> i & 1) == 0 || Math.Abs(chAvgTxPowerDbm[i]) > 990 || Math.Abs(channelPowerLevelDbm[i]) > 990)
                                ? _qsprUnUsedPortIndicator
                                : Math.Round(chAvgTxPowerDbm[i] - channelPowerLevelDbm[i], n2, MidpointRounding.AwayFromZero);
                        }
                    }
                }
                else
                { chAvgTxPowerDeltaDb = qsprUnusedPortsDbl; }

                // chSpectralMaskMarginsPass, which does not have a valid placeholder value
                if (chSpectralMaskMarginsViolationPct.Length != 0)
                {
                    // The pass flag starts true and turns false when any selected port has a
                    // nonzero violation percentage. Example: mask 0b0011 with percentages 0, 0,
                    // 3.5 passes because port 2 is unselected. An empty array gives false.
                    chSpectralMaskMarginsPass = true;
                    int n4 = chSpectralMaskMarginsViolationPct.Length;
                    // if not true, we need no change

                    // condition: any port within mask
                    for (int i = 0; i < n4; i++)
                    {
                        if ((dutPortMask >> i & 1) != 0
                            && chSpectralMaskMarginsViolationPct[i] != 0)
                            chSpectralMaskMarginsPass = false;
                    }
                }
                else
                { chSpectralMaskMarginsPass = false; }

                // initialize ret to default values if null (only the 1st element so that GUI accepts output)
                if (chEvmDb == null || chEvmDb.Length == 0)
                    chEvmDb = chEvmMinDb = chEvmMaxDb = chEvmRateMbps = chAmpImbDb = chPhaseImbDeg
                        = chCarrierFreqErrorPpm = chSymbolClockErrorPpm = chLoLeakageDbc = qsprUnusedPortsDbl;
                // Empty outputs fall back to qsprUnusedPortsDbl. Several outputs then share that
                // one array instance, so an in-place write through any of them shows in all of
                // them.
                if (chAvgTxPowerDbm == null || chAvgTxPowerDbm.Length == 0)
                    chAvgTxPowerDbm = chAvgTxPowerDeltaDb = qsprUnusedPortsDbl;
                if (chAvgTxPowerMinDbm == null || chAvgTxPowerMinDbm.Length == 0)
                    chAvgTxPowerMinDbm = chAvgTxPowerMaxDbm = qsprUnusedPortsDbl;
                if (chPeakTxPowerDbm == null || chPeakTxPowerDbm.Length == 0)
                    chPeakTxPowerDbm = chPeakTxPowerMinDbm = chPeakTxPowerMaxDbm = qsprUnusedPortsDbl;
                if (chSpectralFlatnessDb == null || chSpectralFlatnessDb.Length == 0)
                {
                    // Subcarrier numbers take the integer indicator array so both flatness outputs
                    // stay numPortsMax long.
                    chSpectralFlatnessSubcarrierNumber = qsprUnusedPortsInt;
                    chSpectralFlatnessDb = qsprUnusedPortsDbl;
                }
                #endregion Row-specific assignments for port indicator
                #endregion Initial setup

                #region Removal of Inactive Port Data
                // Compaction happens only in ActiveDut mode and only when some ports are
                // unselected. Otherwise every array stays indexed by physical port.
                if (displayMode == DisplayPortResults.ActiveDut)
                {
                    if (numPortsActive != numPortsMax)
                    {
                        // In the EVM cross-requirement case, the four EVM arrays keep full port
                        // width.
                        if (testSelectStart.Contains("EVM") && ((int)channelEvmType == 0))
                        { // do NOT move for some cross-requirement case
                        }
                        else
                        {
                            // Each call receives the mask, the active count and the port count,
                            // and may rewrite or replace the array through ref.
                            BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chEvmDb);
                            BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chEvmMinDb);
                            BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chEvmMaxDb);
                            BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chEvmRateMbps);
                        }
                        BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chAmpImbDb);
                        BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chPhaseImbDeg);
                        BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chCarrierFreqErrorPpm);
                        BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chSymbolClockErrorPpm);
                        BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chLoLeakageDbc);
                        // The average-power group, including the delta, is skipped in the same
                        // cross-requirement case, so it keeps its full-width unused-port values.
                        if (testSelectStart.Contains("EVM") && ((int)channelEvmType == 0))
                        { // do NOT move for some cross-requirement case
                        }
                        else
                        {
                            BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chAvgTxPowerDbm);
                            BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chAvgTxPowerMinDbm);
                            BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chAvgTxPowerMaxDbm);
                            BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chAvgTxPowerDeltaDb);
                        }
                        BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chPeakTxPowerDbm);
                        BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chPeakTxPowerMinDbm);
                        BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chPeakTxPowerMaxDbm);
                        // Violation percentages are compacted after chSpectralMaskMarginsPass has
                        // already been computed from them by physical port index.
                        BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chSpectralMaskMarginsViolationPct);
                        BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chSpectralFlatnessSubcarrierNumber);
                        BitMaskDataMoveToActiveMaskData(dutPortMask, numPortsActive, numPortsMax, ref chSpectralFlatnessDb);
                    }
                }
                #endregion Removal of Inactive Port Data

                #region Log errors

                // Add instrument errors to GUI debug text box
                if (errorQueue.Length > 2) // 2 = size of no error
                {
                    // A header line and then every queued entry are written to the error, log and
                    // debug channels in turn.
                    QTALogMgr.Error("TxWlanMeasurements() failed: Instrument error queue");
                    QTALogMgr.LogHeader("TxWlanMeasurements() failed: Instrument error queue");
                    QTALogMgr.Debug("TxWlanMeasurements() failed: Instrument error queue");
                    for (int i = 0; i < errorQueue.Length; i++)
                    {
                        QTALogMgr.Error(errorQueue[i]);
                        QTALogMgr.Log(errorQueue[i]);
                        QTALogMgr.Debug(errorQueue[i]);
                    }
                }
                #endregion Log errors


            }
            catch (Exception err)
            {
                // Any exception from the steps above ends here, with only its message logged, and
                // the outputs keep whatever they held when it was thrown.
                LogError("TxWlanMeasurements() failed: " + err.Message);
                return false;
            }

            // Reaching this line means every check passed and no step threw.
            return true; // success
        }

        /// <summary>
        /// Runs the same tester-state checks as TxWlanMeasurements_, then asks the SCPI interface
        /// to clear its Tx measurement configure flags. Any failed check or exception is logged and
        /// returns false.
        /// </summary>
        [QTMTest("Clear the TX configuration and measurement flags.  Used by: TxWlanMeasurementConfiguration, TxWlanMeasurementQueryChannels, TxMeasureWlanQueryMargins, TxWlanMeasurementQueryResourceUnits, TxWlanMeasurementQueryScalars")]
        public bool TxWlanMeasurementConfigurationClear()
        {

            // default errorMessage
            ErrorMessage = " ";

            try
            {
                // WLANTestBox is refreshed before use, so the null check reflects the current
                // tester instance.
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("TxWlanMeasurementConfigurationClear() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }
                // As in TxWlanMeasurements_, a tester that does not implement
                // IWCNTesterInterface_SCPI throws on this cast and is caught below.
                if (!((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("TxWlanMeasurementConfigurationClear() failed: Test requires SCPI communications to run.\n");
                    return false;
                }
                ((IWCNTesterInterface_SCPI)WLANTestBox).TxMeasureWlanConfigureClearFlags();
            }
            catch (Exception err)
            {
                // Exceptions from the clear call are logged with their message, so callers see
                // only the false return.
                LogError("TxWlanMeasurementConfigurationClear() failed: " + err.Message);
                return false;
            }


            return true;
        }
        #endregion Methods for basic Tx measurement

    }


}
