/*
 * Drives a SCPI-capable WLAN test instrument for QTM test steps: TX scalar and resource-unit
 * queries, power and spectral flatness/leakage measurements, VSG arb waveform generation and
 * analyzer/generator reset. Each public method sets its outputs to empty, clears ErrorMessage,
 * calls getWLANTestBox, returns false if WLANTestBox is null or SCPI is off, then delegates to
 * IWCNTesterInterface_SCPI and turns any exception into a logged false. The scalars query uses the
 * returned port bit mask to derive power deltas and a mask pass flag, to fill empty results with
 * indicator arrays, and optionally to pack data into active ports only. The private helpers move
 * per-port arrays between bit-position layout and packed layout.
 */
using System;
using System.Linq;

using static QC.QMSLPhone.Phone;
using RALNOZA.TILib.WCNTester;
using RALNOZA.QTMDotNetKernelInterface;


using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    //************************************************************************************
    //  QTM Specific Methods
    //************************************************************************************
    public partial class WLANTestSuite
    {
        //****************************************************************************
        //  TxWlanMeasurementQueryResourceUnits
        //****************************************************************************
        /// <summary>
        /// After a 'TxWlanMeasurement' initiate and fetch, return the resource unit data associated to the phyId
        /// </summary>
        /// <param name="displayMode">
        /// <para>The output parameters display mode: display all ports with data or display only active ports with data.</para>
        /// <para> -----------------------------------------------------------------------------------------------------------------------------------------------------------------------</para>
        /// <para> - Two Valid Options:  RESULTS_ALL_PORTS  |  RESULTS_ACTIVE_PORTS. </para>
        /// <para>   * RESULTS_ALL_PORTS: Selects the option to report results per configured port, regardless of port activity. Note: The unused port indicator will be used in flagged array elements. </para>
        /// <para>   * RESULTS_ACTIVE_PORTS: Selects the option to report results per measured signal. Note: Ports are arrange in order of ascending dut index. </para>
        /// </param>
        /// <param name="phyId">
        /// The PHY identifier in a DUT
        /// <para> ----------------------------------------------------------------------------------------</para>
        /// <para> - Range: -1 to 2 [phyId]</para>
        /// <para> - Default: -1 [phyId]</para>
        /// <para> - Four Valid Options: WLAN_UPHY_ID_ALL |  WLAN_UPHY_ID_0  | WLAN_UPHY_ID_1  | WLAN_UPHY_ID_2</para>
        /// <para>   * WLAN_UPHY_ID_ALL: Select to configure the DUT_TX measurement source for the WLAN PHY group. </para>
        /// <para>   * WLAN_UPHY_ID_0: Select to configure the DUT_TX measurement source for the WLAN PHY0. </para>
        /// <para>   * WLAN_UPHY_ID_1: Select to configure the DUT_TX measurement source for the WLAN PHY1. </para>
        /// <para>   * WLAN_UPHY_ID_2: Select to configure the DUT_TX measurement source for the WLAN PHY2. </para>
        /// </param>
        /// <param name="ruAllocationTP">
        /// The OFDMA Resource Unit Allocation Table Tone Plan, hexadecimal octets separated by hyphens
        /// </param>
        /// <param name="ruEvmDb">
        /// The OFDMA resource unit(s) EVM statistical arithmetic mean: RMS for OFDM, Peak for DSSS, in dB
        /// </param>
        /// <param name="ruEvmMinDb">
        /// The OFDMA resource unit(s) EVM statistical arithmetic minimum in dB
        /// </param>
        /// <param name="ruEvmMaxDb">
        /// The OFDMA resource unit(s) EVM statistical arithmetic maximum in dB
        /// </param>
        /// <param name="ruEvmRateMbps">
        /// The OFDMA resource unit(s) WLAN signal data rate in Mbps
        /// </param>
        /// <param name="ruAmpImbDb">
        /// The OFDMA resource unit(s) Amplitude Imbalance error in dB
        /// </param>
        /// <param name="ruPhaseImbDeg">
        /// The OFDMA resource unit(s) Phase Imbalance error in degrees
        /// </param>
        /// <param name="ruAvgTxPowerDbm">
        /// The OFDMA resource unit(s) Average TX Power statistical arithmetic mean in dBm
        /// </param>
        /// <param name="ruAvgTxPowerDeltaDbm">
        /// The OFDMA resource unit(s) Average TX Power delta statistical arithmetic mean in dBm
        /// </param>
        /// <param name="ruAvgTxPowerMinDbm">
        /// The OFDMA resource unit(s) Average TX Power statistical arithmetic minimum in dBm
        /// </param>
        /// <param name="ruAvgTxPowerMaxDbm">
        /// The OFDMA resource unit(s) Average TX Power statistical arithmetic maximum in dBm
        /// </param>
        /// <param name="errorQueue">
        /// The instrument error queue content: error numbers and error descriptions
        /// </param>
        [QTMTest("After a 'TxWlanMeasurement' initiate and fetch, return the resource unit data associated to the phyId")]
        [QTMParameter("displayMode", "1", " ", " ", "mode", "The output parameters display mode: display all ports with data or display only active ports with data", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("phyId", "0", " ", " ", "phyId", "The PHY identifier in a DUT", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("ruAllocationTP", "", " ", " ", "hexadecimal_bytes", "The OFDMA Resource Unit Allocation Table Tone Plan, hexadecimal octets separated by hyphens")]
        [QTMParameter("ruEvmDb", "", " ", " ", "dB", "The OFDMA resource unit(s) EVM statistical arithmetic mean: RMS for OFDM, Peak for DSSS, in dB")]
        [QTMParameter("ruEvmMinDb", "", " ", " ", "dB", "The OFDMA resource unit(s) EVM statistical arithmetic minimum in dB")]
        [QTMParameter("ruEvmMaxDb", "", " ", " ", "dB", "The OFDMA resource unit(s) EVM statistical arithmetic maximum in dB")]
        [QTMParameter("ruEvmRateMbps", "", " ", " ", "Mbps", "The OFDMA resource unit(s) WLAN signal data rate in Mbps")]
        [QTMParameter("ruAmpImbDb", "", " ", " ", "dB", "The OFDMA resource unit(s) Amplitude Imbalance error in dB")]
        [QTMParameter("ruPhaseImbDeg", "", " ", " ", "Degrees", "The OFDMA resource unit(s) Phase Imbalance error in degrees")]
        [QTMParameter("ruAvgTxPowerDbm", "", " ", " ", "dBm", "The OFDMA resource unit(s) Average TX Power statistical arithmetic mean in dBm")]
        [QTMParameter("ruAvgTxPowerDeltaDbm", "", " ", " ", "dBm", "The OFDMA resource unit(s) Average TX Power delta statistical arithmetic mean in dBm")]
        [QTMParameter("ruAvgTxPowerMinDbm", "", " ", " ", "dBm", "The OFDMA resource unit(s) Average TX Power statistical arithmetic minimum in dBm")]
        [QTMParameter("ruAvgTxPowerMaxDbm", "", " ", " ", "dBm", "The OFDMA resource unit(s) Average TX Power statistical arithmetic maximum in dBm")]
        [QTMParameter("ruCarrierFreqErrorPpm", "", " ", " ", "ppm", "The OFDMA resource unit(s) Carrier Frequency error in ppm")]
        [QTMParameter("errorQueue", "", " ", " ", "error", "The instrument error queue content: error numbers and error descriptions")]
        public bool TxWlanMeasurementQueryResourceUnits(DisplayPortResults displayMode, WLAN_UniversalPhyID phyId, out string[] ruAllocationTP, out double[] ruEvmDb, out double[] ruEvmMinDb, out double[] ruEvmMaxDb, out double[] ruEvmRateMbps, out double[] ruAmpImbDb, out double[] ruPhaseImbDeg, out double[] ruAvgTxPowerDbm, out double[] ruAvgTxPowerDeltaDbm, out double[] ruAvgTxPowerMinDbm, out double[] ruAvgTxPowerMaxDbm, out string[] errorQueue)
        {
            //********************************
            //  OUT Variables
            //********************************
            ruAllocationTP = new string[0];
            // Every out parameter gets an empty array before any check, so the early false returns
            // below hand callers zero-length arrays rather than null; the instrument query later
            // replaces all of them.
            ruEvmDb = new double[0];
            ruEvmMinDb = new double[0];
            ruEvmMaxDb = new double[0];
            ruEvmRateMbps = new double[0];
            ruAmpImbDb = new double[0];
            ruPhaseImbDeg = new double[0];
            ruAvgTxPowerDbm = new double[0];
            ruAvgTxPowerDeltaDbm = new double[0];
            ruAvgTxPowerMinDbm = new double[0];
            ruAvgTxPowerMaxDbm = new double[0];
            errorQueue = new string[0];

            //********************************
            //  Initial Member Variables
            //********************************
            ErrorMessage = " ";

            // Any exception in this block is logged through LogError and yields false. That
            // includes an InvalidCastException if WLANTestBox does not implement
            // IWCNTesterInterface_SCPI. Out values already replaced by the query are not reset in
            // that case.
            try
            {
                //********************************
                //  Check Null Interface Handler
                //********************************
                getWLANTestBox();

                // WLANTestBox is read only after getWLANTestBox() has run. A null handle ends the
                // method before any instrument command is sent.
                if (WLANTestBox == null)
                {
                    LogError("TxWlanMeasurementQueryResourceUnits() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                // The query is sent over SCPI, so with the protocol disabled the method returns
                // false before touching the instrument.
                if (!((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("TxWlanMeasurementQueryResourceUnits() failed: Test requires SCPI communications to run.\n");
                    return false;
                }


                //*********************************
                // Set Measured Phy DUT Index 
                //*********************************
                int dutIndex;
                // The PHY id is passed as its integer value. The integer returned here is the port
                // mask handed to the resource-unit query; dutIndex is written by the call and not
                // read afterwards in this method.
                int portMaskReturn = ((IWCNTesterInterface_SCPI)WLANTestBox).SetInstrumentMeasuredPhyDutIndex((int)phyId, out dutIndex);

                //*****************************
                // Vsa Measurement Query
                //*****************************
                ((IWCNTesterInterface_SCPI)WLANTestBox).TxMeasureWlanQueryResourceUnits(portMaskReturn, out ruAllocationTP, out ruEvmDb, out ruEvmMinDb, out ruEvmMaxDb, out ruEvmRateMbps, out ruAmpImbDb, out ruPhaseImbDeg, out ruAvgTxPowerDbm, out ruAvgTxPowerDeltaDbm, out ruAvgTxPowerMinDbm, out ruAvgTxPowerMaxDbm, out errorQueue);

                // Logging starts at three or more queue entries; zero, one or two entries are not
                // logged. Logging never changes the result, so the method still returns true when
                // the queue is logged.
                if (errorQueue.Length > 2)
                {
                    // The failure header goes to the Error, LogHeader and Debug channels in that
                    // order.
                    RALNOZA.TestResource.QTALogMgr.Error("TxWlanMeasurementQueryResourceUnits() failed: Instrument error queue");
                    RALNOZA.TestResource.QTALogMgr.LogHeader("TxWlanMeasurementQueryResourceUnits() failed: Instrument error queue");
                    RALNOZA.TestResource.QTALogMgr.Debug("TxWlanMeasurementQueryResourceUnits() failed: Instrument error queue");
                    // Each queue entry is written to the Error, Log and Debug channels, keeping
                    // the queue order.
                    for (int i = 0; i < errorQueue.Length; i++)
                    {
                        RALNOZA.TestResource.QTALogMgr.Error(errorQueue[i]);
                        RALNOZA.TestResource.QTALogMgr.Log(errorQueue[i]);
                        RALNOZA.TestResource.QTALogMgr.Debug(errorQueue[i]);
                    }
                }
            }
            catch (Exception e)
            {
                // Only the exception message is kept in the log; the stack trace is not written.
                LogError("TxWlanMeasurementQueryResourceUnits() failed: " + e.Message);
                return false;
            }

            // True means only that no exception occurred; callers must still inspect errorQueue
            // and the returned arrays.
            return true;
        }


        //****************************************************************************
        //  TxWlanMeasurementQueryScalars
        //****************************************************************************
        public bool TxWlanMeasurementQueryScalars_(DisplayPortResults displayMode, WLAN_UniversalPhyID phyId, out double[] chEvmDb, out double[] chEvmMinDb, out double[] chEvmMaxDb, out double[] chEvmRateMbps, out double[] chAmpImbDb, out double[] chPhaseImbDeg, out double[] chCarrierFreqErrorPpm, out double[] chSymbolClockErrorPpm, out double[] chLoLeakageDbc, out double[] chAvgTxPowerDbm, out double[] chAvgTxPowerMinDbm, out double[] chAvgTxPowerMaxDbm, out double[] chAvgTxPowerDeltaDb, out double[] chPeakTxPowerDbm, out double[] chPeakTxPowerMinDbm, out double[] chPeakTxPowerMaxDbm, out bool chSpectralMaskMarginsPass, out double[] chSpectralMaskMarginsViolationPct, out int[] chSpectralFlatnessSubcarrierNumber, out double[] chSpectralFlatnessDb, out string[] ruAllocationTP, out double[] ruEvmDb, out double[] ruEvmMinDb, out double[] ruEvmMaxDb, out double[] ruEvmRateMbps, out double[] ruAmpImbDb, out double[] ruPhaseImbDeg, out double[] ruAvgTxPowerDbm, out double[] ruAvgTxPowerMinDbm, out double[] ruAvgTxPowerMaxDbm, out string[] errorQueue)
        {
            //********************************
            //  Configuration Variables
            //********************************
            TxWlanMeasurement measurementType = default(TxWlanMeasurement);
            // portMaskReturn is the bit mask reported by the query, where bit i set marks port i
            // as carrying data. It drives the delta, pass-flag and compaction steps below.
            uint portMaskReturn = 0;
            WLAN_STANDARD[] wlanSignalFormat = null;
            // These locals are filled by the query for internal use and are never copied to an out
            // parameter. ruAvgTxPowerDbm2 is the per-port reference subtracted in the delta.
            // configuredPortTypes[0] selects the EVM STREAM case.
            double[] ruEvmRateMbps2 = null;
            uint[] ruAllocationTp = null;
            double[] configuredLevelDb = null;
            double[] ruAvgTxPowerDbm2 = null;
            ChainOrStream[] configuredPortTypes = null;

            //********************************
            //  OUT Variables
            //********************************
            chEvmDb = new double[0];
            // chAvgTxPowerDeltaDb and chSpectralMaskMarginsPass are not written by the instrument
            // query; they are derived after it. The other outputs start empty and are overwritten
            // by the query.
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
            chAvgTxPowerMaxDbm  = new double[0];
            chAvgTxPowerDeltaDb = new double[0];
            chPeakTxPowerDbm = new double[0];
            chPeakTxPowerMinDbm = new double[0];
            chPeakTxPowerMaxDbm = new double[0];
            // Starts false, so an early return reports a failing spectral mask.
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

            //********************************
            //  Initial Member Variables
            //********************************
            ErrorMessage = " ";

            // Any exception, including IndexOutOfRangeException from the per-port indexing below,
            // ends in LogError and false. Arrays already filled by the query keep their values.
            try
            {
                //********************************
                //  Check Null Interface Handler
                //********************************
                getWLANTestBox();

                // A null handle means no instrument session, so nothing is queried.
                if (WLANTestBox == null)
                {
                    LogError("TxWlanMeasurementQueryScalars() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                // SCPI transport is required for the query below; without it the method fails at
                // once.
                if (!((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("TxWlanMeasurementQueryScalars() failed: Test requires SCPI communications to run.\n");
                    return false;
                }
                
                //*********************************
                // Set Measured Phy DUT Index 
                //*********************************
                int dutIndex;
                // The return value becomes the configured mask sent with the query.
                // Post-processing does not use this value; it uses portMaskReturn from the query.
                int portMaskConfig = ((IWCNTesterInterface_SCPI)WLANTestBox).SetInstrumentMeasuredPhyDutIndex((int)phyId, out dutIndex);

                //*****************************
                // Vsa Measurement Query
                //*****************************
                ((IWCNTesterInterface_SCPI)WLANTestBox).TxMeasureWlanQueryScalars(portMaskConfig, out measurementType, out portMaskReturn, out wlanSignalFormat, out ruEvmRateMbps2, out ruAllocationTp, out configuredLevelDb, out ruAvgTxPowerDbm2, out configuredPortTypes, out chEvmDb, out chEvmMinDb, out chEvmMaxDb, out chEvmRateMbps, out chAmpImbDb, out chPhaseImbDeg, out chCarrierFreqErrorPpm, out chSymbolClockErrorPpm, out chLoLeakageDbc, out chAvgTxPowerDbm, out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm, out chPeakTxPowerDbm, out chPeakTxPowerMinDbm, out chPeakTxPowerMaxDbm, out chSpectralMaskMarginsViolationPct, out chSpectralFlatnessSubcarrierNumber, out chSpectralFlatnessDb, out ruAllocationTP, out ruEvmDb, out ruEvmMinDb, out ruEvmMaxDb, out ruEvmRateMbps, out ruAmpImbDb, out ruPhaseImbDeg, out ruAvgTxPowerDbm, out ruAvgTxPowerMinDbm, out ruAvgTxPowerMaxDbm, out errorQueue);

                //*****************************
                // Generate Port Masks
                //*****************************
                int activePortCount;
                // MaskActiveCount returns totalPortCount and writes activePortCount. When the two
                // differ and RESULTS_ACTIVE_PORTS is requested, compaction runs below.
                int totalPortCount = MaskActiveCount(portMaskReturn, out activePortCount);

                // Test Type Format
                string cfgName = measurementType.ToString().ToUpper();

                // Wlan Signal Formats
                FillArrayElements(activePortCount, ref wlanSignalFormat, null);

                // Configured Level Data
                FillArrayElements(activePortCount, ref configuredLevelDb, null);
                // FillArrayElements receives activePortCount for wlanSignalFormat,
                // configuredLevelDb and ruAvgTxPowerDbm2 before any of them is indexed.
                // ruAvgTxPowerDbm2 is read per port in the delta loop.
                FillArrayElements(activePortCount, ref ruAvgTxPowerDbm2, null);

                // Empty port index flag
                double defaultEmptyPortIndicator = _qsprUnUsedPortIndicator;

                // Both fallback arrays are sized to activePortCount, not totalPortCount.
                double[] defaultEmptyPortArray = new double[activePortCount];
                int[] defaultEmptyPortIndexArray = new int[activePortCount];

                // Every element is set to the unused-port indicator. The int array holds the
                // indicator truncated by a cast.
                for (int i = 0; i < activePortCount; i++)
                {
                    defaultEmptyPortArray[i] = _qsprUnUsedPortIndicator;
                    defaultEmptyPortIndexArray[i] = (int)_qsprUnUsedPortIndicator;
                }

                //********************************
                //  Display Return Results
                //********************************
                /*
                 * Calculate Avg Tx Power Delta configured-subtracted-returned value
                 */
                int nPorts;
                // The delta is computed only when average power data exists and the case is not
                // EVM with STREAM port types. Short-circuit evaluation means
                // configuredPortTypes[0] is read only when cfgName contains EVM. This step runs
                // before compaction because it pairs bit i of portMaskReturn with array index i.
                if (chAvgTxPowerDbm.Length != 0 && (!cfgName.Contains("EVM") || configuredPortTypes[0] != ChainOrStream.STREAM))
                {
                    // The port count follows the returned average power array, so ruAvgTxPowerDbm2
                    // must have at least that many entries for ports whose bit is set, or the
                    // indexing throws into the catch.
                    nPorts = chAvgTxPowerDbm.Length;
                    // Deltas are rounded to four decimals, with midpoints rounded away from zero.
                    int decimalAccuracy = 4;

                    chAvgTxPowerDeltaDb = new double[nPorts];
                    for (int i = 0; i < nPorts; ++i)
                    {
                        // A port gets the indicator when its mask bit is clear or either value
                        // exceeds 990 in magnitude; otherwise the value is measured power minus
                        // ruAvgTxPowerDbm2. Example: bit set, 17.12345678 and 16.0 give 1.1235.
                        // With the bit clear the indicator is stored whatever the values are.
                        chAvgTxPowerDeltaDb[i] = ((portMaskReturn >> i) & 0x01) == 0x00 || Math.Abs(chAvgTxPowerDbm[i]) > 990.0 || Math.Abs(ruAvgTxPowerDbm2[i]) > 990.0 ? defaultEmptyPortIndicator : Math.Round(chAvgTxPowerDbm[i] - ruAvgTxPowerDbm2[i], decimalAccuracy, MidpointRounding.AwayFromZero);
                    }
                }
                else
                {
                    // This assigns the shared indicator array by reference; no copy is made.
                    chAvgTxPowerDeltaDb = defaultEmptyPortArray;
                }

                /*
                 * Calculate spectral mask bool pass value
                 */
                if (chSpectralMaskMarginsViolationPct.Length != 0)
                {
                    // The flag starts true and turns false once any port whose mask bit is set
                    // shows a nonzero violation percentage. Example: mask 0b0101 with [0, 3.2, 0,
                    // 0] passes, because bit 1 is clear and its 3.2 is ignored.
                    chSpectralMaskMarginsPass = true;
                    // Ports are counted from the violation array length, so bits above that length
                    // are never inspected.
                    nPorts = chSpectralMaskMarginsViolationPct.Length;
                    for (int i = 0; i < nPorts; ++i)
                    {
                        if (((portMaskReturn >> i) & 0x01) != 0x00 && chSpectralMaskMarginsViolationPct[i] != 0)
                        {
                            chSpectralMaskMarginsPass = false;
                        }
                    }
                }
                else
                {
                    // With no violation data at all, the mask is reported as failing, not passing.
                    chSpectralMaskMarginsPass = false;
                }

                /*
                 * If empty port, create empty port arrays
                 */
                if (chEvmDb == null || chEvmDb.Length == 0)
                {
                    // CAUTION: chained equal assignments
                    chEvmDb = chEvmMinDb = chEvmMaxDb = chEvmRateMbps = chAmpImbDb = chPhaseImbDeg = chCarrierFreqErrorPpm = chSymbolClockErrorPpm = chLoLeakageDbc = defaultEmptyPortArray;
                }

                // Each fallback assigns the same defaultEmptyPortArray instance, so several
                // outputs can end up referencing one array, and a write through any of them shows
                // in all. Empty average power also replaces chAvgTxPowerDeltaDb here.
                if (chAvgTxPowerDbm == null || chAvgTxPowerDbm.Length == 0)
                {
                    // CAUTION: chained equal assignments
                    chAvgTxPowerDbm = chAvgTxPowerDeltaDb = defaultEmptyPortArray;
                }
                // Min and max fall back together, but only the min array is tested; a non-empty
                // min with an empty max leaves max as the query returned it.
                if (chAvgTxPowerMinDbm == null || chAvgTxPowerMinDbm.Length == 0)
                {
                    // CAUTION: chained equal assignments
                    chAvgTxPowerMinDbm = chAvgTxPowerMaxDbm = defaultEmptyPortArray;
                }

                // Peak min and max fall back only when the peak array itself is empty.
                if (chPeakTxPowerDbm == null || chPeakTxPowerDbm.Length == 0)
                {
                    // CAUTION: chained equal assignments
                    chPeakTxPowerDbm = chPeakTxPowerMinDbm = chPeakTxPowerMaxDbm = defaultEmptyPortArray;
                }

                // Subcarrier numbers get the int indicator array whenever the flatness dB array is
                // empty, whatever the subcarrier array held.
                if (chSpectralFlatnessDb == null || chSpectralFlatnessDb.Length == 0)
                {
                    chSpectralFlatnessSubcarrierNumber = defaultEmptyPortIndexArray;
                    chSpectralFlatnessDb = defaultEmptyPortArray;
                }

                // Compaction runs only for RESULTS_ACTIVE_PORTS and only when MaskActiveCount
                // reported different total and active counts. RESULTS_ALL_PORTS keeps every array
                // in bit-position order.
                if (displayMode == DisplayPortResults.RESULTS_ACTIVE_PORTS && totalPortCount != activePortCount)
                {
                    // EVM arrays are left unpacked in the EVM-with-STREAM case, matching the guard
                    // used for the delta.
                    if (!cfgName.Contains("EVM") || configuredPortTypes[0] != ChainOrStream.STREAM)
                    {
                        BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chEvmDb);
                        BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chEvmMinDb);
                        BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chEvmMaxDb);
                        BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chEvmRateMbps);
                    }
                    // Imbalance, frequency, clock and leakage arrays are compacted in every case
                    // that reaches this block.
                    BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chAmpImbDb);
                    BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chPhaseImbDeg);
                    BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chCarrierFreqErrorPpm);
                    BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chSymbolClockErrorPpm);
                    BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chLoLeakageDbc);

                    // The same EVM/STREAM guard applies to average power, its min/max and the
                    // delta.
                    if (!cfgName.Contains("EVM") || configuredPortTypes[0] != ChainOrStream.STREAM)
                    {
                        BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chAvgTxPowerDbm);
                        BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chAvgTxPowerMinDbm);
                        BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chAvgTxPowerMaxDbm );
                        BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chAvgTxPowerDeltaDb);
                    }
                    BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chPeakTxPowerDbm);
                    BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chPeakTxPowerMinDbm);
                    BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chPeakTxPowerMaxDbm);
                    // The violation array is packed only after chSpectralMaskMarginsPass has been
                    // computed from bit positions, so the flag reflects the unpacked layout.
                    BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chSpectralMaskMarginsViolationPct);
                    BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chSpectralFlatnessSubcarrierNumber);
                    BitMaskDataMoveToActiveMaskData(portMaskReturn, totalPortCount, activePortCount, ref chSpectralFlatnessDb);
                }

                // The same error-queue rule as the resource-unit query applies: three or more
                // entries are logged, and the result stays true.
                if (errorQueue.Length > 2)
                {
                    RALNOZA.TestResource.QTALogMgr.Error("TxWlanMeasurementQueryScalars() failed: Instrument error queue");
                    RALNOZA.TestResource.QTALogMgr.LogHeader("TxWlanMeasurementQueryScalars() failed: Instrument error queue");
                    RALNOZA.TestResource.QTALogMgr.Debug("TxWlanMeasurementQueryScalars() failed: Instrument error queue");
                    for (int i = 0; i < errorQueue.Length; i++)
                    {
                        RALNOZA.TestResource.QTALogMgr.Error(errorQueue[i]);
                        RALNOZA.TestResource.QTALogMgr.Log(errorQueue[i]);
                        RALNOZA.TestResource.QTALogMgr.Debug(errorQueue[i]);
                    }
                }
            }
            catch (Exception e)
            {
                // Only the exception message is logged before reporting failure.
                LogError("TxWlanMeasurementQueryScalars() failed: " + e.Message);
                return false;
            }

            return true;
        }


        //****************************************************************************
        //  TxWlanPowerTest
        //****************************************************************************
        public bool TxWlanPowerTest_(WLAN_RATE wlanRate, uint[] portBonding, double[] channelFreqMhz, double[] powerLevelDbm, double[] vsaTriggerLevelOffsetDbr, int[] vsaNumAverages, out double[] avgTxPowerDbm, out double[] avgTxPowerMinDbm, out double[] avgTxPowerMaxDbm, out double[] avgTxPowerDeltaDb, out double[] pkTxPowerDbm, out double[] pkTxPowerMinDbm, out double[] pkTxPowerMaxDbm, WLAN_CHAIN_MASK txChainMask)
        {
            //********************************
            //  OUT Variables
            //********************************
            avgTxPowerDbm = new double[0];
            // Outputs start empty, so the early returns below give zero-length arrays.
            avgTxPowerMinDbm = new double[0];
            avgTxPowerMaxDbm  = new double[0];
            avgTxPowerDeltaDb = new double[0];
            pkTxPowerDbm = new double[0];
            pkTxPowerMinDbm = new double[0];
            pkTxPowerMaxDbm = new double[0];

            //********************************
            //  Initial Member Variables
            //********************************
            ErrorMessage = " ";

            // Unlike the query methods, the catch here resets every out array to empty, so callers
            // never see partial results after a failure.
            try
            {
                //********************************
                //  Check Null Interface Handler
                //********************************
                getWLANTestBox();

                if (WLANTestBox == null)
                {
                    LogError("TxWlanPowerTest() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                if (!((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("TxWlanPowerTest() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                //*****************************
                // Convert to Hertz
                //*****************************
                WLAN_RATE[] wlanRatePlot = { wlanRate };
                // channelFreqMhz must be non-null, or the exception path returns false. Each entry
                // is scaled by 1e6, so 5180 MHz becomes 5.18e9 Hz.
                int nChannels = channelFreqMhz.Length;
                double[] chanFreqsHz = new double[nChannels];
                // Declared outside the loop because the delta loop below reuses it.
                int i;     // Loop Index 
                for (i = 0; i < nChannels; ++i)
                {
                    chanFreqsHz[i] = channelFreqMhz[i] * 1e6;
                }

                //*****************************
                // Vsa Measurement Fetch
                //*****************************
                uint portMaskSense = (uint)txChainMask;
                // The chain-mask enum is used directly as the sense port bit mask, and
                // MaskTotalCount of that mask sets the count passed to FillArrayElements.
                int txActivePortCount = MaskTotalCount(portMaskSense);

                // powerLevelDbm is a by-value parameter, so ref rebinds only this method's
                // reference. Whatever array is there afterwards is used by TxMeasurePower and by
                // the delta loop; the caller's variable is not rebound.
                FillArrayElements(txActivePortCount, ref powerLevelDbm, null);

                ((IWCNTesterInterface_SCPI)WLANTestBox).TxMeasurePower(portMaskSense, wlanRatePlot, portBonding, chanFreqsHz, powerLevelDbm, vsaTriggerLevelOffsetDbr, vsaNumAverages, out avgTxPowerDbm , out avgTxPowerMinDbm,  out avgTxPowerMaxDbm,out pkTxPowerDbm, out pkTxPowerMinDbm, out pkTxPowerMaxDbm);

                //********************************
                //  Display Return Results
                //********************************
                // Calculate Avg Tx Power Delta configured-subtracted-returned value 
                if (avgTxPowerDbm.Length != 0)
                {
                    // The delta length follows the measured array, so powerLevelDbm must cover
                    // every index whose mask bit is set.
                    int nPorts = avgTxPowerDbm.Length;
                    avgTxPowerDeltaDb = new double[nPorts];
                    for (i = 0; i < nPorts; ++i)
                    {
                        // A set bit stores measured average minus requested level, unrounded; a
                        // clear bit stores the indicator without reading powerLevelDbm. Example:
                        // mask 0b0011, averages [18.2, 17.9, …] and levels [18, 18, …] give about
                        // [0.2, -0.1, indicator, indicator].
                        avgTxPowerDeltaDb[i] = ((portMaskSense >> i) & 0x01) != 0x00 ? avgTxPowerDbm[i] - powerLevelDbm[i] : _qsprUnUsedPortIndicator;
                    }
                }
                else
                {
                    // When no port was measured, the delta is an empty array.
                    avgTxPowerDeltaDb = new double[0];
                }
            }
            catch (Exception e)
            {
                // zero out
                avgTxPowerDbm = new double[0];
                avgTxPowerMinDbm = new double[0];
                avgTxPowerMaxDbm = new double[0];
                avgTxPowerDeltaDb = new double[0];
                pkTxPowerDbm = new double[0];
                pkTxPowerMinDbm = new double[0];
                pkTxPowerMaxDbm = new double[0];
                LogError("TxWlanPowerTest() failed: " + e.Message);
                return false;
            }

            return true;
        }


        //****************************************************************************
        //  TxWlanSpectralFlatnessPowerLeakageTest
        //****************************************************************************
        public bool TxWlanSpectralFlatnessPowerLeakageTest_(WLAN_RATE wlanRate, uint[] portBonding, double[] channelFreqMhz, double[] powerLevelDbm, double[] vsaTriggerLevelOffsetDbr, int[] vsaNumAverages, out double[] avgTxPowerdBm, out int[] spectralFlatnessSubcarrierNumber, out double[] spectralFlatnessDb, out double[] loLeakageDbc, WLAN_CHAIN_MASK txChainMask)
        {
            //********************************
            //  OUT Variables
            //********************************
            avgTxPowerdBm = new double[0];
            // All four outputs start empty so early returns are well defined.
            spectralFlatnessDb = new double[0];
            loLeakageDbc = new double[0];
            spectralFlatnessSubcarrierNumber = new int[0];

            //********************************
            //  Initial Member Variables
            //********************************
            ErrorMessage = " ";

            // The catch below resets every output to empty, so a failure never returns partial
            // arrays.
            try
            {
                //********************************
                //  Check Null Interface Handler
                //********************************
                getWLANTestBox();

                if (WLANTestBox == null)
                {
                    LogError("TxWlanSpectralFlatnessPowerLeakageTest() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                if (!((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("TxWlanSpectralFlatnessPowerLeakageTest() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                //*****************************
                // Convert to Hertz
                //*****************************
                var wlanRatePlot = new[] { wlanRate };
                // Uses the same MHz-to-Hz scaling as the power test. Unlike that test,
                // powerLevelDbm is passed through without FillArrayElements and no delta is
                // derived.
                int nChannels = channelFreqMhz.Length;
                double[] chanFreqsHz = new double[nChannels];
                for (int i = 0; i < nChannels; ++i)
                {
                    chanFreqsHz[i] = channelFreqMhz[i] * 1.0e6;
                }

                //*****************************
                // Vsa Measurement Fetch
                //*****************************
                uint portMaskSense = (uint)txChainMask;

                ((IWCNTesterInterface_SCPI)WLANTestBox).TxMeasureSpectralFlatnessPowerLeakage(portMaskSense, wlanRatePlot, portBonding, chanFreqsHz, powerLevelDbm, vsaTriggerLevelOffsetDbr, vsaNumAverages, out avgTxPowerdBm, out spectralFlatnessSubcarrierNumber, out spectralFlatnessDb, out loLeakageDbc);
            }
            catch (Exception e)
            {
                // zero out
                avgTxPowerdBm = new double[0];
                spectralFlatnessDb = new double[0];
                loLeakageDbc = new double[0];
                spectralFlatnessSubcarrierNumber = new int[0];

                LogError("TxWlanSpectralFlatnessPowerLeakageTest() failed: " + e.Message);
                return false;
            }

            return true;
        }


        //****************************************************************************
        //  VsgGenerateWlanArbWaveformFiles
        //****************************************************************************
        public bool VsgGenerateWlanArbWaveformFiles_(WLAN_RATE wlanRate, double channelFreqMhz, double powerLevel, string[] waveFileNames, double samplingRate, double percentageOfFullScale, int[] rfBlankingMarkers, int[] alcHoldMarkers, out string[] waveNamesArb, WLAN_CHAIN_MASK vsgChainMask = WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_PORT_0)
        {
            // The chain mask defaults to port 0 only. waveNamesArb starts empty so the early
            // returns yield a zero-length array.
            waveNamesArb = new string[0];
            ErrorMessage = " ";

            try
            {
                //********************************
                //  Check Null Interface Handler
                //********************************
                getWLANTestBox();

                if (WLANTestBox == null)
                {
                    LogError("VsgGenerateWlanArbWaveformFiles() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                if (!((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("VsgGenerateWlanArbWaveformFiles() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                // Construct Arb Waveforms
                ((IWCNTesterInterface_SCPI)WLANTestBox).VsgGenerateArbWaveformFiles((uint)vsgChainMask, wlanRate, (channelFreqMhz * 1e6), powerLevel, waveFileNames, samplingRate, percentageOfFullScale, rfBlankingMarkers, alcHoldMarkers, out waveNamesArb);
            }
            catch (Exception exception)
            {
                // On an exception the output is reset to empty, dropping any names the instrument
                // call may have written.
                waveNamesArb = new string[0];
                LogError("VsgGenerateWlanArbWaveformFiles() failed: " + exception.Message);
                return false;
            }

            return true;
        }


        //****************************************************************************
        //  Reset
        //******************************************************************************
        [QTMTest("Reset the WLAN instrument sense and/or source functions")]
        [QTMParameter("txChainMask", "0", " ", " ", "TX_WLAN_CHAIN_MASK", "DUT_TX - WLAN Instrument (Analyzer) mask to reset", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("rxChainMask", "0", " ", " ", "RX_WLAN_CHAIN_MASK", "DUT_RX - WLAN Instrument (Generator) mask to reset", DisplayHint = DisplayHints.ENUM_LIST)]
        public bool WlanReset(ChainMask txChainMask, ChainMask rxChainMask)
        {
            //********************************
            //  Initial Member Variables
            //********************************
            ErrorMessage = " ";

            // The VSA reset with txChainMask runs before the VSG reset with rxChainMask. If the
            // first throws, the second is not attempted and false is returned.
            try
            {
                //********************************
                //  Check Null Interface Handler
                //********************************
                getWLANTestBox();

                // Without an instrument handle neither side is reset.
                if (WLANTestBox == null)
                {
                    LogError("WlanReset() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                // Both resets are SCPI commands, so a disabled protocol stops the method here.
                if (!((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("WlanReset() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                //*****************************
                // Vsa Reset
                //*****************************
                ((IWCNTesterInterface_SCPI)WLANTestBox).WlanVsaReset(txChainMask);

                //*****************************
                // Vsg Reset
                //*****************************
                ((IWCNTesterInterface_SCPI)WLANTestBox).WlanVsgReset(rxChainMask);
            }
            catch (Exception e)
            {
                LogError("WlanReset() failed: " + e.Message);
                return false;
            }

            // True only after both resets returned without an exception.
            return true;
        }


        //****************************************************************************
        //  Tools and Helpers
        //****************************************************************************

        /// <summary>
        /// Assign active port vector-scalar. Replicates DualSISO active port array format to Triple-quad-SISO convention.
        /// </summary>
        /// <param name="portMask">WLAN Instrument tx configured port mask</param>
        /// <param name="activePortCount">WLAN Instrument tx configured port count</param>
        /// <param name="totalPortCount">WLAN Instrument tx & rx configured port count</param>
        /// <param name="portData">Returned value. Configured tx port data confirmed with bit valid bit mask</param>
        private void ActiveMaskDataMoveToBitMaskData(uint portMask, int activePortCount, int totalPortCount, ref int[] portData)
        {
            // Null protection
            if (portData == null || portData.Length == 0 || activePortCount == totalPortCount)
            {
                // Null or empty data, or equal counts, leave portData untouched, because no
                // expansion is needed.
                return;
            }

            // Replicate active ports [port3 port2 port1 port0]
            Array.Resize(ref portData, totalPortCount);
            // Array.Resize keeps the packed values at the front. The walk runs from the highest
            // port down, so each destination index is at or above its source and no packed value
            // is overwritten before it is read.
            int idxBit = totalPortCount - 1;
            int idxData = activePortCount - 1;

            for (; idxBit >= 0; --idxBit)
            {
                portData[idxBit] = ((portMask >> idxBit) & 0x01) != 0x00 ? portData[idxData--] : (int)_qsprUnUsedPortIndicator;
            }
        }

        /// <summary>
        /// Assign active port vector-scalar. Replicates DualSISO active port array format to Triple-quad-SISO convention.
        /// </summary>
        /// <param name="portMask">WLAN Instrument tx configured port mask</param>
        /// <param name="activePortCount">WLAN Instrument tx configured port count</param>
        /// <param name="totalPortCount">WLAN Instrument tx & rx configured port count</param>
        /// <param name="portData">Returned value. Configured tx port data confirmed with bit valid bit mask</param>
        private void ActiveMaskDataMoveToBitMaskData(uint portMask, int activePortCount, int totalPortCount, ref double[] portData)
        {
            // Null protection
            if (portData == null || portData.Length == 0 || activePortCount == totalPortCount)
            {
                return;
            }

            // Replicate active ports [port3 port2 port1 port0]
            Array.Resize(ref portData, totalPortCount);
            int idxBit = totalPortCount - 1;
            int idxData = activePortCount - 1;

            for (; idxBit >= 0; --idxBit)
            {
                // Same backward expansion as the int overload, with the indicator stored as a
                // double.
                portData[idxBit] = ((portMask >> idxBit) & 0x01) != 0x00 ? portData[idxData--] : _qsprUnUsedPortIndicator;
            }
        }

        /// <summary>
        /// Assign active port array-vector. Replicates DualSISO active port array format to Triple-quad-SISO convention.
        /// </summary>
        /// <param name="portMask">WLAN Instrument tx configured port mask</param>
        /// <param name="activePortCount">WLAN Instrument tx configured port count</param>
        /// <param name="totalPortCount">WLAN Instrument tx & rx configured port count</param>
        /// <param name="portData">Returned value. Configured tx port data confirmed with bit valid bit mask </param>
        private void ActiveMaskDataMoveToBitMaskData(uint portMask, int activePortCount, int totalPortCount, ref double[][] portData)
        {
            // Null protection
            if (portData == null || portData.Length == 0 || activePortCount == totalPortCount)
            {
                return;
            }

            // Replicate active ports [port3 port2 port1 port0]
            Array.Resize(ref portData, totalPortCount);
            // New outer slots start null. Array.Resize on a null slot creates a new array, so the
            // copy below needs no separate allocation.
            int idxBit = totalPortCount - 1;
            int idxData = activePortCount - 1;

            for (; idxBit >= 0; --idxBit)
            {
                if (((portMask >> idxBit) & 0x01) != 0x00)
                {
                    // An active slot is resized to its source's length and filled with the
                    // source's contents. When idxBit equals idxData this copies the slot onto
                    // itself.
                    Array.Resize(ref portData[idxBit], portData[idxData].Length);
                    Array.Copy(portData[idxData], portData[idxBit], portData[idxData].Length);
                    --idxData;
                }
                else
                {
                    // Unused ports get an empty inner array rather than indicator values.
                    Array.Resize(ref portData[idxBit], 0);
                }
            }
        }

        /// <summary>
        ///  Assign bit masked port vector-scalar. Extracts bit mask as an active port vectot-scalar.
        /// </summary>
        private void BitMaskDataMoveToActiveMaskData(uint portMask, int activePortCount, int totalPortCount, ref int[] portData)
        {
            // Null protection
            if (portData == null || portData.Length == 0 || activePortCount == totalPortCount)
            {
                // The same guard as the expansion helpers: nothing to do for null, empty or equal
                // counts.
                return;
            }

            // Replicate active ports [port3 port2 port1 port0]
            int idxData = 0;
            // Forward walk: idxData steps through bit positions below totalPortCount and idxBit
            // counts packed slots. Since idxBit never exceeds idxData, no value is overwritten
            // before it is read.
            int idxBit = 0;

            for (; idxData < totalPortCount; ++idxData)
            {
                if (((portMask >> idxData) & 0x01) != 0x00)
                {
                    // Example: mask 0b1010, total 4, [w, x, y, z] packs to [x, z].
                    portData[idxBit++] = portData[idxData];
                }
            }

            // Truncates to activePortCount. portData must be longer than the highest set bit below
            // totalPortCount, because only set positions are read.
            Array.Resize(ref portData, activePortCount);
        }

        /// <summary>
        ///  Assign bit masked port vector. Extracts bit mask as an active port vector.
        /// </summary>
        private void BitMaskDataMoveToActiveMaskData(uint portMask, int activePortCount, int totalPortCount, ref double[] portData)
        {
            // Null protection
            if (portData == null || portData.Length == 0 || activePortCount == totalPortCount)
            {
                return;
            }

            // Replicate active ports [port3 port2 port1 port0]
            int idxData = 0;
            int idxBit = 0;

            for (; idxData < totalPortCount; ++idxData)
            {
                if (((portMask >> idxData) & 0x01) != 0x00)
                {
                    portData[idxBit++] = portData[idxData];
                }
            }

            // Same compaction as the int overload; the scalars query uses this one for its double
            // arrays.
            Array.Resize(ref portData, activePortCount);
        }

        /// <summary>
        /// Assign bit masked port array-vector. Extracts bit mask as an active port array-vector.
        /// </summary>
        private void BitMaskDataMoveToActiveMaskData(uint portMask, int activePortCount, int totalPortCount, ref double[][] portData)
        {
            // Null protection
            if (portData == null || portData.Length == 0 || activePortCount == totalPortCount)
            {
                return;
            }

            // Replicate active ports [port3 port2 port1 port0]
            int idxData = 0;
            int idxBit = 0;

            for (; idxData < totalPortCount; ++idxData)
            {
                if (((portMask >> idxData) & 0x01) != 0x00)
                {
                    // Slot idxBit is resized to the source slot's length and overwritten with its
                    // contents, packing inner arrays toward the front.
                    Array.Resize(ref portData[idxBit], portData[idxData].Length);
                    Array.Copy(portData[idxData], portData[idxBit], portData[idxData].Length);
                    ++idxBit;
                }
            }

            // Slots at and beyond activePortCount are dropped.
            Array.Resize(ref portData, activePortCount);
        }

        /// <summary>
        /// Checks the text for NULL or empty chars.
        /// </summary>
        private bool CheckQsprNullOrEmpty(String text)
        {
            // NULL OR EMPTY
            if (text == null || text.Length == 0)
            {
                // Null and the empty string both count as empty.
                return true;
            }

            // EMPTY Strings or all empty cases (bash, qsh, markdown)
            if (string.Equals(text, "null") ||
                string.Equals(text, "\"null") ||
                string.Equals(text, "\'null") ||
                string.Equals(text, "`null") ||
                string.Equals(text, "‘null") ||
                string.Equals(text, "“null")
                )
            {
                // The literal null also counts as empty, either alone or after one leading
                // straight quote, backtick or typographic opening quote. The comparison is ordinal
                // and case-sensitive, so NULL, null with a trailing quote, or whitespace-only text
                // returns false.
                return true;
            }

            return false;
        }
    }
}
