/*
 * Reads the scalar results of a finished WLAN transmit measurement back from the tester and
 * returns them to the caller as per-port arrays. TxMeasureWlanQueryScalars checks that a
 * configuration and a measurement exist for the physical layer, loads its stored configuration,
 * and picks a pair of SCPI node suffixes from the active ports' WLAN standards. It then sets the
 * VSA port mask and calls fetch helpers for EVM, power, mask margins and flatness according to
 * words in the test selection's name. GetEvmPowerAvg and GetEvmPowerStatistics build the chain or
 * stream EVM and power queries, and the statistics variant also answers from FETCh replies when
 * the _scpi2Cmw flag is set. Error-queue entries read before and after the fetches are joined and
 * returned with the results.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.InterfaceDefinitions;
using System.Xml.Serialization;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN ,
        IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        /// <summary>
        /// Every out array is assigned on each normal return, as an empty array when its
        /// measurement group was not selected, so callers can test Length instead of null. The
        /// per-channel arrays come from the fetch helpers and the RU arrays are filled only when an
        /// OFDMA standard is active. The work happens in a fixed order: validation, configuration
        /// load, suffix selection, VSA port mask, the fetches, then the error queue.
        /// </summary>
        public void TxMeasureWlanQueryScalars(int phyIdentifier, out TxWlanMeasurement testSelection,
            out uint dutPortMask, out WLAN_STANDARD[] wlanStandard, out double[] channelBandwidthHz,
            out uint[] channelPortBonding, out double[] channelFreqHz, out double[] channelPowerLevelDbm, out ChainOrStream[] channelEvmType,
            out double[] chEvmDb, out double[] chEvmMinDb, out double[] chEvmMaxDb, out double[] chEvmRateMbps, out double[] chAmpImbDb, out double[] chPhaseImbDeg, out double[] chCarrierFreqErrorPpm,
            out double[] chSymbolClockErrorPpm, out double[] chLoLeakageDbc, out double[] chAvgTxPowerDbm,
            out double[] chAvgTxPowerMinDbm, out double[] chAvgTxPowerMaxDbm, out double[] chPeakTxPowerDbm,
            out double[] chPeakTxPowerMinDbm, out double[] chPeakTxPowerMaxDbm, out double[] chSpectralMaskMarginsViolationPct, out int[] chSpectralFlatnessSubcarrierNumber,
            out double[] chSpectralFlatnessDb, out string[] ruAllocationTP, out double[] ruEvmDb, out double[] ruEvmMinDb, out double[] ruEvmMaxDb, out double[] ruEvmRateMbps, out double[] ruAmpImbDb, out double[] ruPhaseImbDeg,
            out double[] ruAvgTxPowerDbm, out double[] ruAvgTxPowerMinDbm, out double[] ruAvgTxPowerMaxDbm,
            out string[] errorQueue)
        {
            #region Local variables

            // Common
            int rfPath;
            int trigSel;
            uint subBlockMask;
            // Both queues start empty so the catch block can read their lengths even when the
            // failure comes before either queue is fetched.
            string[] preTestErrorQueue = new string[] { };
            string[] postTestErrorQueue = new string[] { };
            int testLength;
            string testSel;
            string[] ofdmaCheck;
            int errorTotalCount;
            string measCheck;
            double[][] chSpectralMaskMinMargins;
            double[][] chSpectralMaskMaxMargins;
            double[] chSpectralMaskMinMarginsPeak;
            double[] chSpectralMaskMaxMarginsPeak;

            #endregion

            #region Validate configuration and measurement record for the selected wlanType

            // The trace line is written only when SCPI tracing is enabled and the trace switch is
            // at Info level or lower.
            if (_scpiTraceEnabled)
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureWlanQueryScalars(): called");

            // phyIdentifier indexes the validity arrays directly, and these checks run before the
            // try block, so their exceptions are not wrapped or combined with any error queue.
            if (!WlanConfigurationParameters.validConfigurationTx[phyIdentifier])
                throw new WCNCustomException("TxMeasureWlanQueryScalars() failed: NO configuration to query");
            if (!WlanConfigurationParameters.validMeasurementTx[phyIdentifier])
                throw new WCNCustomException("TxMeasureWlanQueryScalars() failed: NO measurement to query");

            #endregion

            #region Fetch configuration for this phyIdentifier

            // Fetch static WLAN measurement parameters from the choosen physical layer identifier (phyIdentifier)
            GetStaticConfigurationParametersTx(phyIdentifier, out rfPath, out trigSel, out subBlockMask, out testSelection,
                out dutPortMask, out wlanStandard, out channelBandwidthHz, out channelPortBonding,
                out _, out _, out _, out _, out _, out _, out _, out _,
                out _, out _, out _, out _, out _,
                out _, out _, out _, out _, out _,
                out channelFreqHz, out channelPowerLevelDbm, out _, out _, out _, out _, out _,
                out channelEvmType, out _, out _);

            #endregion

            try
            {
                // The loop below indexes wlanStandard up to this count, so FillArrayElements is
                // given the same count before the loop reads the array.
                errorTotalCount = MaskTotalCount(dutPortMask);
                FillArrayElements(errorTotalCount, ref wlanStandard);

                // Empty suffixes make the SCPI nodes below plain, for example CALC with no suffix,
                // when no active port runs an OFDMA or AX standard.
                ofdmaCheck = new string[] { "", "" };

                // Only the first active port whose standard matches decides the suffix pair for
                // every port, since each match leaves the loop.
                for (var port = 0; port < errorTotalCount; port++)
                {

                    // Bit n of dutPortMask marks port n as active; for a mask of 0x5, ports 0 and
                    // 2 are inspected and port 1 is skipped.
                    if (((dutPortMask >> port) & 0x1) != 0) // Xth DUT session is active
                    {
                        // The standard's enum name is searched as text, so any name containing
                        // OFDMA or AX matches, wherever that substring appears in it.
                        testSel = wlanStandard[port].ToString();

                        //OFDMA check
                        if (testSel.Contains("OFDMA"))
                        {
                            // Index 0 holds the short-form suffix and index 1 the long-form
                            // suffix, matching the _scpiForm choice between CALC and CALCulate in
                            // the helpers. OFDMA is tested before AX, so a name containing both
                            // gets the RU suffixes.
                            ofdmaCheck = new string[] { ":RUN", ":RUNit" };
                            break;
                        }

                        //A/X check
                        if (testSel.Contains("AX"))
                        {
                            // AX standards use the full-bandwidth suffixes and take no RU results.
                            ofdmaCheck = new string[] { ":FBW", ":FBWidth" };
                            break;
                        }

                    }
                }

                // The selection's enum name is upper-cased and tested for substrings, so a single
                // selection can enable several of the result groups below.
                measCheck = testSelection.ToString().ToUpper();

                // Force VSA port wise user bit mask before measurement. Fetch reset error queue.
                SetVsaPortMask(dutPortMask, "TxMeasureWlanQueryScalars PRE-TEST", out preTestErrorQueue);
                // The RU tone plan is read only for OFDMA; it is fetched after the port mask is
                // set and before any result query.
                ruAllocationTP = ofdmaCheck[1] == ":RUNit" ? GetWlanRuTonePlan() : new string[] { };
                /// EVM measurement results fetch
                if (measCheck.Contains("EVM"))
                {
                    // Only the first entry of wlanStandard is passed as the technology string, so
                    // that one standard drives the 11B test inside GetEvmPowerStatistics on the
                    // _scpi2Cmw path.
                    GetEvmPowerStatistics(channelEvmType, out chEvmDb, out chEvmMinDb, out chEvmMaxDb, out chEvmRateMbps,
                        out chAvgTxPowerDbm, out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm, ofdmaCheck, wlanStandard[0].ToString(), dutPortMask);
                    // Carrier frequency error, symbol clock error, amplitude imbalance, LO leakage
                    // and phase imbalance are all read by one helper that uses the same suffixes
                    // and port mask.
                    GetEvmTxQualityBitMask(out chCarrierFreqErrorPpm, out chSymbolClockErrorPpm, out chAmpImbDb, out chLoLeakageDbc, out chPhaseImbDeg, ofdmaCheck, wlanStandard[0].ToString(), dutPortMask);
                    //Set 0 as a default value since we are in fetching TX EVM measurement tests
                    GetWlanPowerPeak(out chPeakTxPowerDbm, out chPeakTxPowerMinDbm, out chPeakTxPowerMaxDbm, ofdmaCheck, "", 0);
                    // RU statistics exist only for OFDMA; the else branch assigns empty arrays
                    // because every out parameter must be definitely assigned before the method
                    // returns.
                    if (ofdmaCheck[1] == ":RUNit")
                    {
                        GetEvmPowerStatisticsOfdma(channelEvmType, out ruEvmDb, out ruEvmMinDb, out ruEvmMaxDb,
                        out ruEvmRateMbps, out ruAvgTxPowerDbm, out ruAvgTxPowerMinDbm,
                        out ruAvgTxPowerMaxDbm);
                        GetEvmTxQualityOfdma(out ruAmpImbDb, out ruPhaseImbDeg);
                    }
                    else
                    {
                        ruEvmDb = new double[] { };
                        ruEvmMinDb = new double[] { };
                        ruEvmMaxDb = new double[] { };
                        ruEvmRateMbps = new double[] { };
                        ruAmpImbDb = new double[] { };
                        ruPhaseImbDeg = new double[] { };
                        ruAvgTxPowerDbm = new double[] { };
                        ruAvgTxPowerMinDbm = new double[] { };
                        ruAvgTxPowerMaxDbm = new double[] { };
                    }
                }
                else
                {
                    // Without an EVM selection, the EVM and quality outputs are set to empty
                    // arrays here, while the power outputs are decided by the POWER test below.
                    chEvmDb = new double[] { };
                    chEvmMinDb = new double[] { };
                    chEvmMaxDb = new double[] { };
                    chEvmRateMbps = new double[] { };
                    chAmpImbDb = new double[] { };
                    chPhaseImbDeg = new double[] { };
                    chCarrierFreqErrorPpm = new double[] { };
                    chSymbolClockErrorPpm = new double[] { };
                    chLoLeakageDbc = new double[] { };
                    ruEvmDb = new double[] { };
                    ruEvmMinDb = new double[] { };
                    ruEvmMaxDb = new double[] { };
                    ruEvmRateMbps = new double[] { };
                    ruAmpImbDb = new double[] { };
                    ruPhaseImbDeg = new double[] { };
                    if (measCheck.Contains("POWER"))
                    {
                        // Average power comes from GetWlanPowerAvg here, whereas the EVM path gets
                        // it from GetEvmPowerStatistics.
                        GetWlanPowerAvg(out chAvgTxPowerDbm, out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm, ofdmaCheck);
                        GetWlanPowerPeak(out chPeakTxPowerDbm, out chPeakTxPowerMinDbm, out chPeakTxPowerMaxDbm, ofdmaCheck, "", 0);
                        if (ofdmaCheck[1] == ":RUNit")
                        {
                            GetWlanPowerAvgOfdma(out ruAvgTxPowerDbm, out ruAvgTxPowerMinDbm, out ruAvgTxPowerMaxDbm);
                        }
                        else
                        {
                            ruAvgTxPowerDbm = new double[] { };
                            ruAvgTxPowerMinDbm = new double[] { };
                            ruAvgTxPowerMaxDbm = new double[] { };
                        }
                    }
                    else
                    {
                        // With neither EVM nor POWER selected, all power arrays are empty, which
                        // the 80P80 and flatness steps below detect through Length == 0.
                        chAvgTxPowerDbm = new double[] { };
                        chAvgTxPowerMinDbm = new double[] { };
                        chAvgTxPowerMaxDbm = new double[] { };
                        chPeakTxPowerDbm = new double[] { };
                        chPeakTxPowerMinDbm = new double[] { };
                        chPeakTxPowerMaxDbm = new double[] { };
                        ruAvgTxPowerDbm = new double[] { };
                        ruAvgTxPowerMinDbm = new double[] { };
                        ruAvgTxPowerMaxDbm = new double[] { };
                    }
                }

                // Mask margins are fetched for MASK or MARGIN selections only when the RU suffixes
                // are not in use; OFDMA captures take the empty-array branch.
                if ((measCheck.Contains("MASK") || measCheck.Contains("MARGIN")) && ofdmaCheck[1] != ":RUNit")
                {
                    GetMaskMargins(out chSpectralMaskMarginsViolationPct, out chSpectralMaskMinMargins,
                    out chSpectralMaskMaxMargins, out chSpectralMaskMinMarginsPeak, out chSpectralMaskMaxMarginsPeak,
                    ofdmaCheck, true, false);

                    // Get Average TX Power for special case in 80P80 MHz WLAN bandwidth, since A/X
                    // architecture supports this bandwidth.
                    if (wlanStandard[0].ToString().ToUpper().Contains("80P80") && chAvgTxPowerDbm.Length == 0)
                    {
                        // Average power is fetched here only for an 80P80 standard whose power
                        // array is still empty, because Combine80p80Masks takes that array by
                        // reference together with the margins.
                        GetWlanPowerAvg(out chAvgTxPowerDbm, out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm, ofdmaCheck);
                        if (ofdmaCheck[1] == ":RUNit")
                        {
                            GetWlanPowerAvgOfdma(out ruAvgTxPowerDbm, out ruAvgTxPowerMinDbm, out ruAvgTxPowerMaxDbm);
                        }
                    }

                    // Combine80p80Masks can replace the average power, violation percentage and
                    // both margin arrays, so it runs after all of them are fetched.
                    Combine80p80Masks(dutPortMask, wlanStandard, channelPortBonding, channelFreqHz, ref chAvgTxPowerDbm,
                    ref chSpectralMaskMarginsViolationPct, ref chSpectralMaskMinMargins, ref chSpectralMaskMaxMargins);

                }
                else
                {
                    // The violation percentage is an out parameter and must be assigned; the
                    // margin and peak arrays are locals and are only cleared here.
                    chSpectralMaskMarginsViolationPct = new double[] { };
                    chSpectralMaskMinMargins = new double[][] { };
                    chSpectralMaskMaxMargins = new double[][] { };
                    chSpectralMaskMinMarginsPeak = new double[] { };
                    chSpectralMaskMaxMarginsPeak = new double[] { };
                }

                // Flatness returns subcarrier numbers together with their dB values.
                if (measCheck.Contains("FLATNESS"))
                {
                    GetSpectralFlatness(out chSpectralFlatnessSubcarrierNumber, out chSpectralFlatnessDb, ofdmaCheck);
                    // Get Ch TXP for conducted spectral flatness reference
                    if (measCheck.Contains("POWER"))
                    {
                        // Channel power is fetched again only when POWER is selected and the
                        // earlier steps left the array empty.
                        if (chAvgTxPowerDbm.Length == 0)
                        {
                            GetWlanPowerAvg(out chAvgTxPowerDbm, out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm, ofdmaCheck);
                            if (ofdmaCheck[1] == ":RUNit")
                            {
                                GetWlanPowerAvgOfdma(out ruAvgTxPowerDbm, out ruAvgTxPowerMinDbm, out ruAvgTxPowerMaxDbm);
                            }
                        }
                    }


                }
                else
                {
                    // Both flatness outputs are empty when FLATNESS is not selected.
                    chSpectralFlatnessDb = new double[] { };
                    chSpectralFlatnessSubcarrierNumber = new int[] { };
                }

                // Fetch Error queue 
                SendCommandGetErrorQueue(new StringBuilder(), "TxMeasureWlanQueryScalars POST-TEST", out postTestErrorQueue);
                // The pre-test entries come first, followed by the post-test ones; for example, 2
                // pre-test and 3 post-test entries give a 5-entry queue with the post-test entries
                // starting at index 2.
                errorTotalCount = preTestErrorQueue.Length;
                errorQueue = new string[errorTotalCount + postTestErrorQueue.Length];
                Array.Copy(preTestErrorQueue, 0, errorQueue, 0, errorTotalCount);
                Array.Copy(postTestErrorQueue, 0, errorQueue, errorTotalCount, postTestErrorQueue.Length);

            }
            catch (Exception e)
            {
                // On failure the queues gathered so far are joined the same way, but when the
                // pre-test queue is empty the result is an empty array whatever the post-test
                // queue holds.
                if (preTestErrorQueue.Length != 0)
                {

                    // A null post-test queue is treated like an empty one, and the pre-test array
                    // itself is used as the result.
                    if (postTestErrorQueue == null || postTestErrorQueue.Length == 0)
                    {
                        errorQueue = preTestErrorQueue;
                    }
                    else
                    {
                        errorTotalCount = preTestErrorQueue.Length;
                        errorQueue = new string[errorTotalCount + postTestErrorQueue.Length];
                        Array.Copy(preTestErrorQueue, 0, errorQueue, 0, errorTotalCount);
                        Array.Copy(postTestErrorQueue, 0, errorQueue, errorTotalCount, postTestErrorQueue.Length);

                    }
                }
                else
                {
                    errorQueue = new string[0];
                }

                // The original exception, including its stack trace, is embedded in the new
                // exception's message text.
                throw new WCNCustomException($"TxMeasureWlanQueryScalars() failed: {e}");
            }
        }


        #region EVM Power fetch calls

        /// <summary>
        /// This function is for fetching EVM power results in easy format. Intended to be used with special cases
        /// where there are measurements that do not require EVM or they dont have Rate in their case
        /// </summary>	
        /// <param name="evmType">
        ///     A <see cref="ChainOrStream"/>
        ///     Chain 1 or Stream 1 transmission type
        /// </param>
        /// <param name="evmDb">
        ///     A <see cref="System.Double"/>
        ///     Double value representing the EVM measurement
        /// </param>
        /// <param name="evmRateMbps">
        ///     A <see cref="System.Double"/>
        ///     Double value representing the Rate measurement
        /// </param> 
        /// <param name="avgTxPowerDbm">
        ///     A <see cref="System.Double"/>
        ///     Double value representing the Average Tx power measurement
        /// </param> 
        private void GetEvmPowerAvg(ChainOrStream[] evmType, out double[] evmDb, out double[] evmRateMbps, out double[] avgTxPowerDbm, string[] wlanType)
        {
            // wlanType supplies the node suffix: index 0 for the short form and index 1 for the
            // long form, selected by _scpiForm. _scpiDutIndex is appended to every EVM, POW and
            // RATE node.
            if (_scpiTraceEnabled)
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetEvmPowerAvg(): called");
            try
            {
                // Only evmType[0] is read, so one element is enough; a null or empty array throws
                // here and is rewrapped by the catch below.
                if (evmType == null || evmType.Length == 0)
                {
                    throw new WCNCustomException("GetEvmPowerAvg() failed: evmType array size = zero (0)");
                }

                // In chain mode EVM, power and rate are three separate queries. In stream mode one
                // stream query supplies EVM and power together through GetEvmStreamPower, and the
                // rate is read with QueryResultWlanActiveMask rather than QueryResultWlanBitMask.
                if (evmType[0] == ChainOrStream.Chain)
                {
                    // Fetch EVM based on end point selection 
                    evmDb = QueryResultWlanBitMask(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:EVM{_scpiDutIndex}:CHAin?" : $":QCOM:WLAN:CALC{wlanType[0]}:EVM{_scpiDutIndex}:CHA?");
                    // Get Channel Average Power for normalizing constellation/symbol error    
                    avgTxPowerDbm =
                        QueryResultWlanBitMask(_scpiForm
                            ? $":QCOM:WLAN:CALCulate{wlanType[1]}:POWer{_scpiDutIndex}:AVERage?"
                            : $":QCOM:WLAN:CALC{wlanType[0]}:POW{_scpiDutIndex}:AVER?");

                    // Multi port capture requested   
                    evmRateMbps = QueryResultWlanBitMask(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:RATE{_scpiDutIndex}?" : $":QCOM:WLAN:CALC{wlanType[0]}:RATE{_scpiDutIndex}?");

                }
                else
                {
                    // Fetch EVM based on end point selection 
                    GetEvmStreamPower(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:EVM{_scpiDutIndex}:STReam?" : $":QCOM:WLAN:CALC{wlanType[0]}:EVM{_scpiDutIndex}:STR?", out evmDb, out avgTxPowerDbm);
                    // Multi port capture requested   
                    evmRateMbps = QueryResultWlanActiveMask(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:RATE{_scpiDutIndex}?" : $":QCOM:WLAN:CALC{wlanType[0]}:RATE{_scpiDutIndex}?");

                }
            }
            catch (Exception e)
            {
                throw new WCNCustomException($"GetEvmPowerAvg() failed: {e}");
            }
        }

        /// <summary>
        /// Returns EVM, average power and rate for a capture, with the minimum and maximum of each.
        /// When _scpi2Cmw is set it reads one comma-separated FETCh reply into index 0 of per-port
        /// arrays. Otherwise it sends chain or stream queries chosen by evmType[0], in the form
        /// chosen by _scpiForm.
        /// </summary>
        private void GetEvmPowerStatistics(ChainOrStream[] evmType, out double[] evmDb, out double[] evmMinDb, out double[] evmMaxDb, out double[] evmRateMbps,
            out double[] avgTxPowerDbm, out double[] avgTxPowerMinDbm, out double[] avgTxPowerMaxDbm, string[] wlanType, string technology, uint dutPortMask)
        {
            if (_scpiTraceEnabled)
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetEvmPowerStatistics(): called");
            try
            {
                if (evmType == null || evmType.Length == 0)
                {
                    throw new WCNCustomException("GetEvmPowerAvg() failed: evmType array size = zero (0)");
                }

                if (_scpi2Cmw)
                {
                    // The active ports are counted from the low eight bits of dutPortMask only,
                    // and the count sets the length of every output array; a mask of 0x5 gives 2.
                    int wlanPortSum = 0;

                    for (int portCounter = 0; portCounter < 8; portCounter++)
                    {
                        if (((dutPortMask >> portCounter) & 0x1) != 0)
                        {
                            wlanPortSum += 1;
                        }
                    }
                    // A count of zero becomes 1, so the arrays always have a slot 0 for the
                    // fetched values.
                    if (wlanPortSum == 0) { wlanPortSum = 1; };
                    technology = technology.ToUpper();

                    // Upper-casing makes the 11B test case-insensitive; 11B uses the DSSS
                    // modulation fetch and every other technology uses the general modulation
                    // fetch.
                    if (technology.ToString().ToUpper().Contains("11B"))
                    {

                        // Fetch EVM, Power and Rate based on end point selection 
                        evmDb = new double[wlanPortSum];
                        evmMinDb = new double[wlanPortSum];
                        evmMaxDb = new double[wlanPortSum];
                        evmRateMbps = new double[wlanPortSum];
                        avgTxPowerDbm = new double[wlanPortSum];
                        avgTxPowerMinDbm = new double[wlanPortSum];
                        avgTxPowerMaxDbm = new double[wlanPortSum];

                        for (var k = 0; k < wlanPortSum; k++)
                        {
                            // Every slot starts at -999, and a slot keeps that value whenever the
                            // reply does not fill it: all slots after index 0, and the minimum and
                            // rate values on this path.
                            evmDb[k] = -999d;
                            evmMinDb[k] = -999d;
                            evmMaxDb[k] = -999d;
                            evmRateMbps[k] = -999d;
                            avgTxPowerDbm[k] = -999d;
                            avgTxPowerMinDbm[k] = -999d;
                            avgTxPowerMaxDbm[k] = -999d;

                        }

                        // The reply is split on commas and the fields are read by position; a
                        // first field that is not an integer makes Convert.ToInt32 throw, and the
                        // catch below wraps the exception.
                        String[] temp = SendReceiveQuery("FETCh:WLAN:MEAS:MEValuation:MODulation:DSSS:AVER?", 5000).Split(',');
                        // Values are copied only when the reply has at least seven fields and its
                        // first field is 0 or 3. Field 6 goes to EVM, field 5 to maximum EVM and
                        // field 4 to average power.
                        if (temp.Length >= 7 && (Convert.ToInt32(temp[0]) == 0 || Convert.ToInt32(temp[0]) == 3))
                        {
                            evmDb[0] = Convert.ToDouble(temp[6]);
                            evmMaxDb[0] = Convert.ToDouble(temp[5]);
                            avgTxPowerDbm[0] = Convert.ToDouble(temp[4]);
                        }

                    }
                    else
                    {
                        // Fetch EVM, Power and Rate based on end point selection 
                        evmDb = new double[wlanPortSum];
                        evmMinDb = new double[wlanPortSum];
                        evmMaxDb = new double[wlanPortSum];
                        evmRateMbps = new double[wlanPortSum];
                        avgTxPowerDbm = new double[wlanPortSum];
                        avgTxPowerMinDbm = new double[wlanPortSum];
                        avgTxPowerMaxDbm = new double[wlanPortSum];

                        for (var k = 0; k < wlanPortSum; k++)
                        {
                            evmDb[k] = -999d;
                            evmMinDb[k] = -999d;
                            evmMaxDb[k] = -999d;
                            evmRateMbps[k] = -999d;
                            avgTxPowerDbm[k] = -999d;
                            avgTxPowerMinDbm[k] = -999d;
                            avgTxPowerMaxDbm[k] = -999d;

                        }

                        String[] temp = SendReceiveQuery("FETCh:WLAN:MEAS:MEValuation:MODulation:AVER?", 5000).Split(',');
                        // The general reply needs at least 18 fields and the same first-field
                        // values. Field 15 goes to EVM, 17 to maximum EVM, 12 to average power and
                        // 13 to maximum power.
                        if (temp.Length >= 18 && (Convert.ToInt32(temp[0]) == 0 || Convert.ToInt32(temp[0]) == 3))
                        {

                            evmDb[0] = Convert.ToDouble(temp[15]);
                            evmMaxDb[0] = Convert.ToDouble(temp[17]);
                            avgTxPowerDbm[0] = Convert.ToDouble(temp[12]);
                            avgTxPowerMaxDbm[0] = Convert.ToDouble(temp[13]);

                        }
                    }



                }

                else if (evmType[0] == ChainOrStream.Chain)
                {
                    // Fetch EVM based on end point selection 
                    evmDb = QueryResultWlanBitMask(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:EVM{_scpiDutIndex}:CHAin?" : $":QCOM:WLAN:CALC{wlanType[0]}:EVM{_scpiDutIndex}:CHA?");
                    // Each statistic is a separate query that differs from the average query only
                    // in its trailing MIN or MAX node, in the same short or long form.
                    evmMinDb = QueryResultWlanBitMask(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:EVM{_scpiDutIndex}:CHAin:MINimum?" : $":QCOM:WLAN:CALC{wlanType[0]}:EVM{_scpiDutIndex}:CHA:MIN?");
                    evmMaxDb = QueryResultWlanBitMask(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:EVM{_scpiDutIndex}:CHAin:MAXimum?" : $":QCOM:WLAN:CALC{wlanType[0]}:EVM{_scpiDutIndex}:CHA:MAX?");
                    // Get Channel Average Power for normalizing constellation/symbol error    
                    avgTxPowerDbm = QueryResultWlanBitMask(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:POWer{_scpiDutIndex}:AVERage?" : $":QCOM:WLAN:CALC{wlanType[0]}:POW{_scpiDutIndex}:AVER?");
                    avgTxPowerMinDbm = QueryResultWlanBitMask(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:POWer{_scpiDutIndex}:AVERage:MINimum?" : $":QCOM:WLAN:CALC{wlanType[0]}:POW{_scpiDutIndex}:AVER:MIN?");
                    avgTxPowerMaxDbm = QueryResultWlanBitMask(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:POWer{_scpiDutIndex}:AVERage:MAXimum?" : $":QCOM:WLAN:CALC{wlanType[0]}:POW{_scpiDutIndex}:AVER:MAX?");
                    // Multi port capture requested   
                    evmRateMbps = QueryResultWlanBitMask(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:RATE{_scpiDutIndex}?" : $":QCOM:WLAN:CALC{wlanType[0]}:RATE{_scpiDutIndex}?");
                }
                else
                {
                    // Fetch EVM based on end point selection 
                    GetEvmStreamPower(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:EVM{_scpiDutIndex}:STReam?" : $":QCOM:WLAN:CALC{wlanType[0]}:EVM{_scpiDutIndex}:STR?", out evmDb, out avgTxPowerDbm);
                    // Each stream call returns an EVM array together with its matching power
                    // array, so the three calls fill the average, minimum and maximum pairs.
                    GetEvmStreamPower(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:EVM{_scpiDutIndex}:STReam:MINimum?" : $":QCOM:WLAN:CALC{wlanType[0]}:EVM{_scpiDutIndex}:STR:MIN?", out evmMinDb, out avgTxPowerMinDbm);
                    GetEvmStreamPower(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:EVM{_scpiDutIndex}:STReam:MAXimum?" : $":QCOM:WLAN:CALC{wlanType[0]}:EVM{_scpiDutIndex}:STR:MAX?", out evmMaxDb, out avgTxPowerMaxDbm);
                    // Multi port capture requested   
                    evmRateMbps = QueryResultWlanActiveMask(_scpiForm ? $":QCOM:WLAN:CALCulate{wlanType[1]}:RATE{_scpiDutIndex}?" : $":QCOM:WLAN:CALC{wlanType[0]}:RATE{_scpiDutIndex}?");
                }
            }
            catch (Exception e)
            {
                // Every failure, including the argument check above, is rethrown as a
                // WCNCustomException that carries the inner exception's text.
                throw new WCNCustomException($"GetEvmPowerAvg() failed: {e}");
            }
        }


        #endregion
    }
}
