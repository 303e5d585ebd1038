/*
 * Reads transmit-quality, EVM and power, spectral-mask and spectral-flatness results from a WLAN
 * tester by sending SCPI queries and parsing the replies into per-port or per-resource-unit
 * arrays. Each query string comes in one of two spellings chosen by _scpiForm: abbreviated when
 * false, long when true. The measurement node comes from wlanType[0] for the short spelling or
 * wlanType[1] for the long one, and the DUT index from _scpiDutIndex. Simple results go through
 * the QueryResultWlan* helpers, while mask margins and flatness are parsed here from
 * comma-separated replies that begin with a status field and a port bit mask. Each method wraps
 * any exception, including its own, in a WCNCustomException.
 */
using System;
using System.Diagnostics;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon,
        IWCNTesterInterface_SCPI,
        IWCNTesterInterface_WLAN,
        IWCNTesterInterface_BT_WLAN,
        IWCNTester
    {
        /// <summary>
        /// gets EVM power statistics for OFDMA WLAN standards
        /// </summary>
        /// <param name="evmType">
        /// this is an array of length one since this method will be used for OFDMA
        /// NonMIMO
        /// </param>
        /// <param name="ruEvmDb"></param>
        /// <param name="ruEvmMinDb"></param>
        /// <param name="ruEvmMaxDb"></param>
        /// <param name="ruEvmRateMbps"></param>
        /// <param name="ruAvgTxPowerDbm"></param>
        /// <param name="ruAvgTxPowerMinDbm"></param>
        /// <param name="ruAvgTxPowerMaxDbm"></param>
        private void GetEvmPowerStatisticsOfdma(ChainOrStream[] evmType,
            out double[] ruEvmDb, out double[] ruEvmMinDb, out double[] ruEvmMaxDb, out double[] ruEvmRateMbps,
            out double[] ruAvgTxPowerDbm, out double[] ruAvgTxPowerMinDbm, out double[] ruAvgTxPowerMaxDbm)
        {
            // The entry line is written only when both the class-level flag and the switch's Info
            // level are on.
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetEvmPowerStatisticsOfdma(): called");
            }

            try
            {
                // Only evmType[0] is read afterwards, so extra elements do not change which
                // queries are sent. The exception thrown here is raised inside the try, so the
                // catch below wraps it a second time.
                if (evmType == null || evmType.Length == 0)
                {
                    throw new WCNCustomException("GetEvmPowerStatisticsOfdma() failed: evmType array size = zero (0)");
                }

                // fine to check elements of evmType[] after verifying its size is greater than zero (0)
                if (evmType[0] == ChainOrStream.Chain)
                {
                    // Chain mode sends one query per statistic through QueryResultWlanMaskOfdma:
                    // three for EVM (average, minimum, maximum), three for average power and one
                    // for rate, seven round trips in all.
                    ruEvmDb = QueryResultWlanMaskOfdma(!_scpiForm ? ":OBVIRO:WLAN:CALC:RUN:EVM" + _scpiDutIndex + ":CHA?" : ":OBVIRO:WLAN:CALCulate:RUNit:EVM" + _scpiDutIndex + ":CHAin?");
                    ruEvmMinDb = QueryResultWlanMaskOfdma(!_scpiForm ? ":OBVIRO:WLAN:CALC:RUN:EVM" + _scpiDutIndex + ":CHA:MIN?" : ":OBVIRO:WLAN:CALCulate:RUNit:EVM" + _scpiDutIndex + ":CHAin:MINimum?");
                    ruEvmMaxDb = QueryResultWlanMaskOfdma(!_scpiForm ? ":OBVIRO:WLAN:CALC:RUN:EVM" + _scpiDutIndex + ":CHA:MAX?" : ":OBVIRO:WLAN:CALCulate:RUNit:EVM" + _scpiDutIndex + ":CHAin:MAXimum?");

                    // Power statistics in chain mode come from the POW node, separate from the EVM
                    // node queried above.
                    ruAvgTxPowerDbm = QueryResultWlanMaskOfdma(!_scpiForm ? ":OBVIRO:WLAN:CALC:RUN:POW" + _scpiDutIndex + ":AVER?" : ":OBVIRO:WLAN:CALCulate:RUNit:POWer" + _scpiDutIndex + ":AVERage?");
                    ruAvgTxPowerMinDbm = QueryResultWlanMaskOfdma(!_scpiForm ? ":OBVIRO:WLAN:CALC:RUN:POW" + _scpiDutIndex + ":AVER:MIN?" : ":OBVIRO:WLAN:CALCulate:RUNit:POWer" + _scpiDutIndex + ":AVERage:MINimum?");
                    ruAvgTxPowerMaxDbm = QueryResultWlanMaskOfdma(!_scpiForm ? ":OBVIRO:WLAN:CALC:RUN:POW" + _scpiDutIndex + ":AVER:MAX?" : ":OBVIRO:WLAN:CALCulate:RUNit:POWer" + _scpiDutIndex + ":AVERage:MAXimum?");

                    // The rate query has no CHA/STR qualifier, so it reads the same node in both
                    // modes.
                    ruEvmRateMbps = QueryResultWlanMaskOfdma(!_scpiForm ? ":OBVIRO:WLAN:CALC:RUN:RATE" + _scpiDutIndex + "?" : ":OBVIRO:WLAN:CALCulate:RUNit:RATE" + _scpiDutIndex + "?");
                }
                else
                {
                    // Stream mode uses GetEvmStreamPower, which fills an EVM array and a power
                    // array from a single query. Three calls for average, minimum and maximum
                    // therefore fill six outputs with three round trips.
                    GetEvmStreamPower(!_scpiForm ? ":OBVIRO:WLAN:CALC:RUN:EVM" + _scpiDutIndex + ":STR?" : ":OBVIRO:WLAN:CALCulate:RUNit:EVM" + _scpiDutIndex + ":STReam?", out ruEvmDb, out ruAvgTxPowerDbm);
                    GetEvmStreamPower(!_scpiForm ? ":OBVIRO:WLAN:CALC:RUN:EVM" + _scpiDutIndex + ":STR:MIN?" : ":OBVIRO:WLAN:CALCulate:RUNit:EVM" + _scpiDutIndex + ":STReam:MINimum?", out ruEvmMinDb, out ruAvgTxPowerMinDbm);
                    GetEvmStreamPower(!_scpiForm ? ":OBVIRO:WLAN:CALC:RUN:EVM" + _scpiDutIndex + ":STR:MAX?" : ":OBVIRO:WLAN:CALCulate:RUNit:EVM" + _scpiDutIndex + ":STReam:MAXimum?", out ruEvmMaxDb, out ruAvgTxPowerMaxDbm);

                    // In stream mode the rate is read through QueryResultWlanActiveMask, while
                    // chain mode sends the same query text through QueryResultWlanMaskOfdma.
                    ruEvmRateMbps = QueryResultWlanActiveMask(!_scpiForm ? ":OBVIRO:WLAN:CALC:RUN:RATE" + _scpiDutIndex + "?" : ":OBVIRO:WLAN:CALCulate:RUNit:RATE" + _scpiDutIndex + "?");
                }
            }
            catch (Exception ex)
            {
                // ex is concatenated with its full ToString text, so the outer message carries the
                // inner type, message and stack trace.
                throw new WCNCustomException("GetEvmPowerStatisticsOfdma() failed: " + ex);
            }
        }

        /// <summary>
        /// gets TX quality (EVM) values for all WLAN Masks
        /// </summary>
        /// <param name="carrierFreqErrorPpm"></param>
        /// <param name="symbolClockErrorPpm"></param>
        /// <param name="ampImbDb"></param>
        /// <param name="loLeakageDbc"></param>
        /// <param name="phaseImbDeg"></param>
        /// <param name="wlanType"></param>
        private void GetEvmTxQualityActiveMask(out double[] carrierFreqErrorPpm, out double[] symbolClockErrorPpm,
            out double[] ampImbDb, out double[] loLeakageDbc, out double[] phaseImbDeg, string[] wlanType)
        {
            // This is the same two-level trace gate used by every method here.
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetEvmTxQualityActiveMask(): called");
            }

            // wlanType needs at least two elements: [0] is spliced into short-form paths and [1]
            // into long-form paths. Array lengths are whatever QueryResultWlanActiveMask returns
            // for each query.
            try
            {
                // IQ Amplitude imbalance
                ampImbDb = QueryResultWlanActiveMask(!_scpiForm ?
                    ":OBVIRO:WLAN:CALC" + wlanType[0] + ":EAMP" + _scpiDutIndex + "?" :
                    ":OBVIRO:WLAN:CALCulate" + wlanType[1] + ":EAMPlitude" + _scpiDutIndex + "?");

                // IQ Phase Imbalance
                phaseImbDeg = QueryResultWlanActiveMask(!_scpiForm ?
                    ":OBVIRO:WLAN:CALC" + wlanType[0] + ":EPH" + _scpiDutIndex + "?" :
                    ":OBVIRO:WLAN:CALCulate" + wlanType[1] + ":EPHase" + _scpiDutIndex + "?");

                // freqTracking PPM
                symbolClockErrorPpm = QueryResultWlanActiveMask(!_scpiForm ?
                    ":OBVIRO:WLAN:CALC" + wlanType[0] + ":ECL" + _scpiDutIndex + "?" :
                    ":OBVIRO:WLAN:CALCulate" + wlanType[1] + ":ECLock" + _scpiDutIndex + ":PPM?");

                // HE Mask takes the Freq Error and LO leakage from the full bandwidth results
                if (wlanType[1] != ":RUNit")
                {
                    // Carrier Frequency Error
                    carrierFreqErrorPpm = QueryResultWlanActiveMask(!_scpiForm ?
                        ":OBVIRO:WLAN:CALC" + wlanType[0] + ":EFR" + _scpiDutIndex + "?" :
                        ":OBVIRO:WLAN:CALCulate" + wlanType[1] + ":EFRequency" + _scpiDutIndex + ":PPM?");

                    // LO leakage (dBc)
                    loLeakageDbc = QueryResultWlanActiveMask(!_scpiForm ?
                        ":OBVIRO:WLAN:CALC" + wlanType[0] + ":LEAK" + _scpiDutIndex + "?" :
                        ":OBVIRO:WLAN:CALCulate" + wlanType[1] + ":LEAKage" + _scpiDutIndex + "?");
                }
                else
                {
                    // This branch is taken for resource-unit results. Carrier frequency error and
                    // LO leakage come from the fixed full-bandwidth node instead of wlanType. The
                    // test reads wlanType[1] even when the short form is sent, so the long-form
                    // element decides the branch in both spellings.
                    carrierFreqErrorPpm = QueryResultWlanActiveMask(!_scpiForm ?
                        ":OBVIRO:WLAN:CALC:FBW:EFR" + _scpiDutIndex + "?" :
                        ":OBVIRO:WLAN:CALCulate:FBWidth:EFRequency" + _scpiDutIndex + ":PPM?");

                    // LO leakage (dBc)
                    loLeakageDbc = QueryResultWlanActiveMask(!_scpiForm ?
                        ":OBVIRO:WLAN:CALC:FBW:LEAK" + _scpiDutIndex + "?" :
                        ":OBVIRO:WLAN:CALCulate:FBWidth:LEAKage" + _scpiDutIndex + "?");
                }
            }
            catch (Exception ex)
            {
                // Any query or parse failure above ends here and is rethrown with the method name
                // prefixed.
                throw new WCNCustomException("GetEvmTxQualityActiveMask() failed: " + ex);
            }
        }

        /// <summary>
        /// gets TX quality (EVM) values for all WLAN Masks if Bit Mask is used
        /// </summary>
        /// <param name="carrierFreqErrorPpm"></param>
        /// <param name="symbolClockErrorPpm"></param>
        /// <param name="ampImbDb"></param>
        /// <param name="loLeakageDbc"></param>
        /// <param name="phaseImbDeg"></param>
        /// <param name="wlanType"></param>
        private void GetEvmTxQualityBitMask(out double[] carrierFreqErrorPpm, out double[] symbolClockErrorPpm,
            out double[] ampImbDb, out double[] loLeakageDbc, out double[] phaseImbDeg, string[] wlanType, string technology="", uint dutPortMask = 1, double chFreq=0)
        {
            // Same trace gate as the other methods.
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetEvmTxQualityBitMask(): called");
            }

            try
            {
                // When _scpi2Cmw is set, wlanType and _scpiForm are ignored. All five values come
                // from one FETCh reply, parsed by field position, instead of one query per value.
                if (_scpi2Cmw)
                {
                    // Counts set bits among the low eight bits of dutPortMask. For example, mask
                    // 0x05 gives 2 and the default mask 1 gives 1.
                    int dutPortsActive = 0;
                    for (int i = 0; i < 8; i++) // There is a maximum of 8 Ports
                        if ((dutPortMask & (uint)(1 << i)) != 0) dutPortsActive++;
                    // A mask with none of the low eight bits set still yields one-element arrays,
                    // so writing index 0 below cannot go out of range.
                    dutPortsActive = dutPortsActive > 0 ? dutPortsActive : 1;
                    carrierFreqErrorPpm = new double[dutPortsActive];
                    symbolClockErrorPpm = new double[dutPortsActive];
                    ampImbDb = new double[dutPortsActive];
                    loLeakageDbc = new double[dutPortsActive];
                    phaseImbDeg = new double[dutPortsActive];
                    for (int i = 0; i < dutPortsActive; i++)
                    {
                        // -999 marks a value that was not read. Only index 0 is ever written from
                        // the reply, so elements 1 and above keep -999, and so does every element
                        // when the status check fails.
                        carrierFreqErrorPpm[i] = -999;
                        symbolClockErrorPpm[i] = -999;
                        ampImbDb[i] = -999;
                        loLeakageDbc[i] = -999;
                        phaseImbDeg[i] = -999;
                    }

                    // Upper-casing makes the "11B" test case-insensitive. The default empty
                    // technology does not match, so it takes the non-DSSS fetch.
                    technology = technology.ToUpper();

                    string[] rtmq;
                    if (technology.ToString().ToUpper().Contains("11B"))
                    {
                        // DSSS results are fetched with the same second argument, 5000, that the
                        // other queries pass to SendReceiveQuery.
                        rtmq = SendReceiveQuery("FETCh:WLAN:MEAS:MEValuation:MODulation:DSSS:AVER?", 5000).Split(',');

                        // Field 0 is accepted when it is 0 or 3. Convert.ToInt32 throws on a
                        // non-integer field, and that exception is wrapped by the catch below.
                        if (rtmq.Length >= 7 && (Convert.ToInt32(rtmq[0]) == 0 || Convert.ToInt32(rtmq[0]) == 3))  // 0 indicates successful execution
                        {
                            // Field 7 is read in Hz and divided by the channel frequency in MHz to
                            // give ppm. For example, a 2400 Hz error at chFreq 2.4e9 gives 2400 /
                            // 2400 = 1 ppm.
                            carrierFreqErrorPpm[0] = Convert.ToDouble(rtmq[7]) / (chFreq/1e6); //Returned in Hz. converted to PPM
                            // Symbol clock error is stored unscaled. The DSSS reply supplies no LO
                            // leakage, so loLeakageDbc[0] stays -999 on this path.
                            symbolClockErrorPpm[0] = Convert.ToDouble(rtmq[9]);
                            ampImbDb[0] = Convert.ToDouble(rtmq[10]);
                            phaseImbDeg[0] = Convert.ToDouble(rtmq[11]);
                        }

                    }
                    else
                    {
                        // Non-DSSS modulation results come from a separate FETCh path with a
                        // longer field list.
                        rtmq = SendReceiveQuery("FETCh:WLAN:MEAS:MEValuation:MODulation:AVER?", 5000).Split(',');

                        //Now issue the commands to fill the arrays.
                        if (rtmq.Length >= 24 && (Convert.ToInt32(rtmq[0]) == 0 || Convert.ToInt32(rtmq[0]) == 3))  // 0 indicates successful execution
                        {
                            // The indices read here go up to 23, so 24 fields are checked above.
                            carrierFreqErrorPpm[0] = Convert.ToDouble(rtmq[18]) / (chFreq / 1e6); //Returned in Hz. converted to PPM
                            // Symbol clock error is stored as read, with no chFreq scaling, unlike
                            // the carrier error above.
                            symbolClockErrorPpm[0] = Convert.ToDouble(rtmq[19]);
                            ampImbDb[0] = Convert.ToDouble(rtmq[22]);
                            // In this reply LO leakage is field 21, which comes before amplitude
                            // imbalance in field 22.
                            loLeakageDbc[0] = Convert.ToDouble(rtmq[21]);
                            phaseImbDeg[0] = Convert.ToDouble(rtmq[23]);
                        }

                    }
                }
                else
                {
                    // IQ Amplitude imbalance
                    ampImbDb = QueryResultWlanBitMask(!_scpiForm ?
                        ":OBVIRO:WLAN:CALC" + wlanType[0] + ":EAMP" + _scpiDutIndex + "?" :
                        ":OBVIRO:WLAN:CALCulate" + wlanType[1] + ":EAMPlitude" + _scpiDutIndex + "?");

                    // IQ Phase Imbalance
                    phaseImbDeg = QueryResultWlanBitMask(!_scpiForm ?
                        ":OBVIRO:WLAN:CALC" + wlanType[0] + ":EPH" + _scpiDutIndex + "?" :
                        ":OBVIRO:WLAN:CALCulate" + wlanType[1] + ":EPHase" + _scpiDutIndex + "?");

                    // freqTracking PPM
                    symbolClockErrorPpm = QueryResultWlanBitMask(!_scpiForm ?
                        ":OBVIRO:WLAN:CALC" + wlanType[0] + ":ECL" + _scpiDutIndex + "?" :
                        ":OBVIRO:WLAN:CALCulate" + wlanType[1] + ":ECLock" + _scpiDutIndex + ":PPM?");

                    // HE Mask takes the Freq Error and LO leakage from the full bandwidth results
                    if (wlanType[1] != ":RUNit")
                    {
                        // Carrier Frequency Error
                        carrierFreqErrorPpm = QueryResultWlanBitMask(!_scpiForm ?
                            ":OBVIRO:WLAN:CALC" + wlanType[0] + ":EFR" + _scpiDutIndex + "?" :
                            ":OBVIRO:WLAN:CALCulate" + wlanType[1] + ":EFRequency" + _scpiDutIndex + ":PPM?");

                        // LO leakage (dBc)
                        loLeakageDbc = QueryResultWlanBitMask(!_scpiForm ?
                            ":OBVIRO:WLAN:CALC" + wlanType[0] + ":LEAK" + _scpiDutIndex + "?" :
                            ":OBVIRO:WLAN:CALCulate" + wlanType[1] + ":LEAKage" + _scpiDutIndex + "?");
                    }
                    else
                    {
                        // As in the active-mask version, resource-unit results take carrier
                        // frequency error and LO leakage from the full-bandwidth node. Here they
                        // are read through QueryResultWlanBitMask.
                        carrierFreqErrorPpm = QueryResultWlanBitMask(!_scpiForm ?
                            ":OBVIRO:WLAN:CALC:FBW:EFR" + _scpiDutIndex + "?" :
                            ":OBVIRO:WLAN:CALCulate:FBWidth:EFRequency" + _scpiDutIndex + ":PPM?");

                        // LO leakage (dBc)
                        loLeakageDbc = QueryResultWlanBitMask(!_scpiForm ?
                            ":OBVIRO:WLAN:CALC:FBW:LEAK" + _scpiDutIndex + "?" :
                            ":OBVIRO:WLAN:CALCulate:FBWidth:LEAKage" + _scpiDutIndex + "?");
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in either the FETCh parsing or the bit-mask queries are rethrown here
                // with the method name.
                throw new WCNCustomException("GetEvmTxQualityBitMask() failed: " + ex);
            }
        }

        /// <summary>
        ///  gets TX quality (EVM) values for all OFDMA WLAN Masks
        /// </summary>
        /// <param name="ruAmpImbDb"></param>
        /// <param name="ruPhaseImbDeg"></param>
        private void GetEvmTxQualityOfdma(out double[] ruAmpImbDb, out double[] ruPhaseImbDeg)
        {
            // Same trace gate as the other methods.
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetEvmTxQualityOfdma(): called");
            }

            // Both queries go to the fixed RUNit node rather than a wlanType-selected one. The
            // length of each returned array is decided by QueryResultWlanMaskOfdma.
            try
            {
                /*
                 *  RU IQ imbalance values
                 */
                ruAmpImbDb = QueryResultWlanMaskOfdma(!_scpiForm ?
                    ":OBVIRO:WLAN:CALC:RUN:EAMP" + _scpiDutIndex + "?" :
                    ":OBVIRO:WLAN:CALCulate:RUNit:EAMPlitude" + _scpiDutIndex + "?");

                /*
                 * RU Phase IQ imbalnce
                 */
                ruPhaseImbDeg = QueryResultWlanMaskOfdma(!_scpiForm ?
                    ":OBVIRO:WLAN:CALC:RUN:EPH" + _scpiDutIndex + "?" :
                    ":OBVIRO:WLAN:CALCulate:RUNit:EPHase" + _scpiDutIndex + "?");
            }
            catch (Exception ex)
            {
                // Either query's failure is wrapped here with the method name.
                throw new WCNCustomException("GetEvmTxQualityOfdma() failed: " + ex);
            }
        }

        /// <summary>
        /// gets the masks marings for all WLAN standards
        /// </summary>
        /// <param name="marginsViolationPct"></param>
        /// <param name="marginsDbr"></param>
        /// <param name="marginsFreqHz"></param>
        /// <param name="marginsEndpointStartFreqHz"></param>
        /// <param name="marginsEndpointStopFreqHz"></param>
        /// <param name="wlanType"></param>
        /// <param name="wlanRemoveInBandSegments"></param>
        private void GetMaskMargins(out double[] marginsViolationPct,
            out double[][] marginsDbr, out double[][] marginsFreqHz,
            out double[] marginsEndpointStartFreqHz, out double[] marginsEndpointStopFreqHz,
            string[] wlanType, Boolean wlanRemoveInBandSegments = true, Boolean returnActivePorts=false)
        {
            // Same trace gate as the other methods.
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetMaskMargins(): called");
            }

            // The parsing below expects this reply layout: field 0 is status, field 1 is a port
            // bit mask, and then each set bit contributes a point count N, a violation count and N
            // (frequency, margin) pairs, in bit order from the lowest.
            try
            {
                // returnActivePorts: if true returns values for only active ports,
                //                    if false returns values for only ports specified by dutPortMask.

                /*
                 *  Spectral mask margins
                 */
                string[] strAVals = SendReceiveQuery(!_scpiForm ?
                    ":OBVIRO:WLAN:CALC" + wlanType[0] + ":SMAS" + _scpiDutIndex + ":MARG?" :
                    ":OBVIRO:WLAN:CALCulate" + wlanType[1] + ":SMASk" + _scpiDutIndex + ":MARGin?", 5000).Split(',');
                // currAVal is a read cursor into strAVals. Every read pre-increments it, so it
                // always points at the last field consumed. Starting at 1 makes the first counted
                // read take field 2.
                int currAVal = 1;

                // The mask is parsed before the status check, so field 1 must be present even in a
                // failure reply.
                uint dutPortMask = uint.Parse(strAVals[currAVal], _numberStyleInt, _formatProvider);

                int dutPortsActive = MaskActiveCount(dutPortMask, out int dutPortsTotal);
                // When returnActivePorts is true, results are compacted and the k-th set bit goes
                // to index k. When it is false, there is one slot per scanned bit position and the
                // slot matches the bit position.
                int dutPortsNum = returnActivePorts ? dutPortsActive : dutPortsTotal;      // of the min/max margin elements to return to the calling method

                marginsViolationPct = new double[dutPortsNum];
                marginsFreqHz = new double[dutPortsNum][];
                marginsDbr = new double[dutPortsNum][];
                marginsEndpointStartFreqHz = new double[dutPortsNum];
                marginsEndpointStopFreqHz = new double[dutPortsNum];

                // A non-zero status skips all per-port parsing and the endpoint query, and takes
                // the sentinel branch at the end.
                if (int.Parse(strAVals[0], _numberStyleInt, _formatProvider) == 0)
                {
                    int dutPortsCount = 0;
                    // Scans bit positions 0 to dutPortsTotal-1. dutPortsCount is the write index
                    // and advances only when a slot is actually written.
                    for (int dutPort = 0; dutPort < dutPortsTotal; dutPort++)
                    {
                        if (((dutPortMask) >> dutPort & 1) != 0)
                        {
                            // N and the violation count are read per port. The cursor then walks
                            // that port's pairs, so a miscounted N shifts every later port's
                            // fields.
                            int numValsSMAS = int.Parse(strAVals[++currAVal], _numberStyleInt, _formatProvider);
                            int numViols = int.Parse(strAVals[++currAVal], _numberStyleInt, _formatProvider);
                            
                            // The cast keeps the division in floating point: 3 violations out of
                            // 12 points gives 300 / 12.0 = 25.0. Zero points gives _qsprFloatError
                            // instead of a division.
                            marginsViolationPct[dutPortsCount] = numValsSMAS != 0 ? 100 * numViols / (double)numValsSMAS : _qsprFloatError;

                            int idxSmaInbandStart;
                            int numRemoved;                // must remove 64 in-band subcarriers from list if they exist
                            int idxSmaInbandStop;          // WLAN measurement artifact -- skews min/max margin calculations

                            if (wlanRemoveInBandSegments)  // by default, a script should want to do this
                            {                              // but optionally leave them to match library behavior
                                // Drops the middle value or values. For N = 7: start = (int)3.0 =
                                // 3, one is removed and stop = 3, leaving 6. For N = 8: start =
                                // (int)3.5 = 3, two are removed (indices 3 and 4), leaving 6. For
                                // N = 0 the arrays are empty and the loop does not run.
                                idxSmaInbandStart = (int)(numValsSMAS / 2.0 - 0.5);
                                numRemoved = (numValsSMAS == 0) ? 0 : (numValsSMAS % 2 == 0) ? 2 : 1;
                                idxSmaInbandStop = idxSmaInbandStart + numRemoved - 1;
                            }
                            else
                            {
                                // Start and stop equal to N make every index satisfy valNum <
                                // start, so every pair is stored unshifted.
                                idxSmaInbandStart = numValsSMAS;
                                numRemoved = 0;
                                idxSmaInbandStop = numValsSMAS;
                            }
                            // The output length excludes the removed points. The input still holds
                            // all N pairs.
                            marginsFreqHz[dutPortsCount] = new double[numValsSMAS - numRemoved];
                            marginsDbr[dutPortsCount] = new double[numValsSMAS - numRemoved];

                            // The loop runs over all N pairs, including removed ones, because the
                            // cursor must pass over their fields to stay aligned with the next
                            // pair and the next port.
                            for (int valNum = 0; valNum < numValsSMAS; valNum++)
                            {
                                if (valNum < idxSmaInbandStart)
                                {
                                    marginsFreqHz[dutPortsCount][valNum] = double.Parse(strAVals[++currAVal],
                                        _numberStyleFloat, _formatProvider);
                                    marginsDbr[dutPortsCount][valNum] = double.Parse(strAVals[++currAVal],
                                        _numberStyleFloat, _formatProvider);
                                }
                                else if (valNum > idxSmaInbandStop)
                                {
                                    // Subtracting numRemoved closes the gap left by the skipped
                                    // middle points, so the output stays contiguous.
                                    marginsFreqHz[dutPortsCount][valNum - numRemoved] = double.Parse(strAVals[++currAVal],
                                        _numberStyleFloat, _formatProvider);
                                    marginsDbr[dutPortsCount][valNum - numRemoved] = double.Parse(strAVals[++currAVal],
                                        _numberStyleFloat, _formatProvider);
                                }
                                else
                                {
                                    // The removed pair's two fields are consumed without being
                                    // stored.
                                    currAVal += 2;
                                }
                            }
                            // The write index advances once per port, after all of its pairs have
                            // been read.
                            dutPortsCount++;
                        }
                        else if (!returnActivePorts)
                        {
                            // In positional mode an unset port gets 0 percent and empty arrays,
                            // not the error sentinel used for failed replies.
                            marginsViolationPct[dutPortsCount] = 0;
                            marginsFreqHz[dutPortsCount] = new double[0];
                            marginsDbr[dutPortsCount++] = new double[0];
                        }
                    }

                    /*
                     *  Spectral mask endpoints
                     */
                    strAVals = SendReceiveQuery(!_scpiForm ?
                        ":OBVIRO:WLAN:CALC" + wlanType[0] + ":SMAS" + _scpiDutIndex + ":MARG:FREQ:ENDP?" :
                        ":OBVIRO:WLAN:CALCulate" + wlanType[1] + ":SMASk" + _scpiDutIndex + ":MARGin:FREQuency:ENDPoints?", 5000).Split(',');

                    // The endpoint reply is parsed the same way: status, port mask, then a start
                    // and stop frequency for each set bit.
                    currAVal = 1;
                    // The mask is re-read from this reply, and the endpoint loop uses it instead
                    // of the margin mask.
                    dutPortMask = uint.Parse(strAVals[currAVal], _numberStyleInt, _formatProvider);   // will probably never change between calls
                    // The endpoint arrays are rebuilt with this size and indexed by bit position,
                    // replacing the ones allocated earlier. They stay positional even when
                    // returnActivePorts is true.
                    dutPortsTotal = MaskTotalCount(dutPortMask);

                    marginsEndpointStartFreqHz = new double[dutPortsTotal];
                    marginsEndpointStopFreqHz = new double[dutPortsTotal];

                    // An endpoint reply with a bad status fills every slot with the sentinel, even
                    // though the margin reply succeeded.
                    if (int.Parse(strAVals[0], _numberStyleInt, _formatProvider) == 0)
                    {
                        for (int dutPort = 0; dutPort < dutPortsTotal; dutPort++)
                        {
                            if (((dutPortMask) >> dutPort & 1) != 0)
                            {
                                marginsEndpointStartFreqHz[dutPort] = double.Parse(strAVals[++currAVal],
                                    _numberStyleFloat, _formatProvider);
                                marginsEndpointStopFreqHz[dutPort] = double.Parse(strAVals[++currAVal],
                                    _numberStyleFloat, _formatProvider);
                            }
                            else
                            {
                                // Unset ports get the error sentinel here, unlike the empty arrays
                                // used for unset ports in the margin results.
                                marginsEndpointStartFreqHz[dutPort] = _qsprFloatError;
                                marginsEndpointStopFreqHz[dutPort] = _qsprFloatError;
                            }
                        }
                    }
                    else
                    {
                        // Status is non-zero, so no endpoint fields are read.
                        for (int dutPort = 0; dutPort < dutPortsTotal; dutPort++)
                        {
                            marginsEndpointStartFreqHz[dutPort] = _qsprFloatError;
                            marginsEndpointStopFreqHz[dutPort] = _qsprFloatError;
                        }
                    }
                }
                else
                {
                    // In this failure branch, field 2 is still parsed as the point count. Every
                    // slot gets N sentinel values, so field 2 must be present and numeric, and the
                    // endpoint arrays keep the dutPortsNum size from earlier.
                    int numValsSMAS = int.Parse(strAVals[++currAVal], _numberStyleInt, _formatProvider);

                    for (int dutPort = 0; dutPort < dutPortsNum; dutPort++)
                    {
                        marginsViolationPct[dutPort] = _qsprFloatError;
                        marginsFreqHz[dutPort] = new double[numValsSMAS];
                        marginsDbr[dutPort] = new double[numValsSMAS];

                        for (int valNum = 0; valNum < numValsSMAS; valNum++)
                        {
                            marginsFreqHz[dutPort][valNum] = _qsprFloatError;
                            marginsDbr[dutPort][valNum] = _qsprFloatError;
                        }
                        marginsEndpointStartFreqHz[dutPort] = _qsprFloatError;
                        marginsEndpointStopFreqHz[dutPort] = _qsprFloatError;
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse errors, such as too few fields or non-numeric text, surface here wrapped
                // with the method name.
                throw new WCNCustomException("GetMaskMargins() failed: " + ex);
            }
        }


        /// <summary>
        /// this method gets spectral flatness values from the WLAN Tester
        /// </summary>
        /// <param name="spectralFlatnessSubcarrierNumber"></param>
        /// <param name="spectralFlatnessDb"></param>
        /// <param name="wlanType"></param>
        private void GetSpectralFlatness(out int[] spectralFlatnessSubcarrierNumber, out double[] spectralFlatnessDb,
            string[] wlanType)
        {
            // Same trace gate as the other methods.
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetSpectralFlatness(): called");
            }

            try
            {
                /*
                 * Spectral Flatness margins
                 */
                string[] strAVals = SendReceiveQuery(!_scpiForm ?
                    ":OBVIRO:WLAN:CALC" + wlanType[0] + ":SFL" + _scpiDutIndex + "?" :
                    ":OBVIRO:WLAN:CALCulate" + wlanType[1] + ":SFLatness" + _scpiDutIndex + "?", 5000).Split(',');

                // The reply is read as status, port mask, then a (flatness dB, subcarrier number)
                // pair for each set bit, with dB first. The cursor starts at the mask field.
                int currAVal = 1;

                // As with the margins, the mask is parsed before the status check, so field 1 must
                // exist on every reply.
                uint dutPortMask = uint.Parse(strAVals[currAVal], _numberStyleInt, _formatProvider);

                int dutPortsTotal = MaskTotalCount(dutPortMask);

                // Both arrays are positional: slot i is bit position i, whether or not that port
                // is set.
                spectralFlatnessDb = new double[dutPortsTotal];
                spectralFlatnessSubcarrierNumber = new int[dutPortsTotal];

                if (int.Parse(strAVals[0], _numberStyleInt, _formatProvider) == 0)
                {
                    for (int dutPort = 0; dutPort < dutPortsTotal; dutPort++)
                    {
                        // Tests bit dutPort of the mask. Only set bits consume reply fields, so
                        // the cursor stays aligned with the listed ports.
                        if (((dutPortMask) >> dutPort & 1) != 0)
                        {
                            spectralFlatnessDb[dutPort] = double.Parse(strAVals[++currAVal],
                                _numberStyleFloat, _formatProvider);

                            // The subcarrier number is parsed as an integer, so a fractional field
                            // here throws and is wrapped below.
                            spectralFlatnessSubcarrierNumber[dutPort] = int.Parse(strAVals[++currAVal],
                                _numberStyleInt, _formatProvider);
                        }
                        else
                        {
                            // Unset ports get the float and int error sentinels rather than being
                            // left at zero.
                            spectralFlatnessDb[dutPort] = _qsprFloatError;
                            spectralFlatnessSubcarrierNumber[dutPort] = _qsprIntError;
                        }
                    }
                }
                else
                {
                    // A non-zero status fills every slot with sentinels without reading past the
                    // mask field.
                    for (int dutPort = 0; dutPort < dutPortsTotal; dutPort++)
                    {
                        spectralFlatnessDb[dutPort] = _qsprFloatError;
                        spectralFlatnessSubcarrierNumber[dutPort] = _qsprIntError;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse or query failure is rethrown with the method name prefixed.
                throw new WCNCustomException("GetSpectralFlatness() failed: " + ex);
            }
        }
    }
}
