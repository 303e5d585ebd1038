/*
 * Runs WLAN transmitter measurements and loads arbitrary waveforms on a tester driven by SCPI text
 * commands. The single-port measure methods turn their scalar arguments into one-element arrays
 * and convert MHz to Hz. They then hand the work to the multi-port TxMeasure* routines and, where
 * needed, pick the result for the first active chain bit. MeasureCWFreqErr builds one concatenated
 * command string in one of three dialects, chosen by _scpi2Cmw and then _scpiForm. It sends the
 * string with a completion wait under a raised I/O timeout, then queries the result. The two ARB
 * loaders clean up the file names and send one load command. They then read back one waveform name
 * per active port.
 */
using System;
using System.Text;
using System.Diagnostics;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester, IWCNTesterInterface_Blocker
    {
        /// <summary>As a blocker tester, its own VSG sends the blocker signal.</summary>
        public IWCNTesterInterface_SCPI generator { get { return this; } }

        /// <summary>
        /// Returns true with the measured frequency error in Hz, or false with _qsprFloatError when
        /// any step throws. The outer catch turns timeouts, parse failures and the zero-offset
        /// throw into that false result.
        /// </summary>
        public bool MeasureCWFreqErr(double channelFreqMhz, double powerLevelDbm, double[] pathLossDb, uint dutPortMask, out double cwFreqErrorHz)
        {
            // This stays empty, so the CALC queries further down carry no port selector between
            // CALC and :CW.
            string portSelect = "";
            double channelFreqHz = channelFreqMhz * 1e6;
            // The reference level sits above the expected power by the headroom field. For
            // example, a headroom of 6 dBr makes -10 dBm become -4 dBm.
            double refLevelDbm = powerLevelDbm + _vsaRefLevelHeadspaceDbr;
            StringBuilder sb = new StringBuilder();
            double[] actualFreqErrAll;
            try
            {
                if (_scpi2Cmw)
                {
                    // decode DUT index mask to select a VSA signal path coupling
                    int dutOffset = 0;
                    sb.Append(":ROUTe:GPRF:MEAS:SCENario:SALone ");
                    // An empty DUT index is written back to the field as "1", so later commands in
                    // this and other methods see "1" too. The index is 1-based into
                    // _cmwVsaIndices. A non-numeric or out-of-range index throws, and the outer
                    // catch turns that into a false return.
                    if (_scpiDutIndex.Length < 1) _scpiDutIndex = "1";
                    int vsaSrc = _cmwVsaIndices[Convert.ToInt32(_scpiDutIndex) - 1];
                    // The VSA source number picks which port-offset table decodes the mask. Any
                    // value other than 1, 2 or 3 leaves dutOffset at 0, which throws below.
                    switch (vsaSrc)
                    {
                        case 1:
                            {
                                // Only the lowest set bit among bits 0 to 7 is used. For example,
                                // mask 0b0110 stops at offset 1 and takes _cmwVsaPortMask1[1]. A
                                // mask with none of those bits set leaves dutOffset at 0.
                                for (int offset = 0, portMaskI = 1; offset < 8; offset++, portMaskI <<= 1)
                                {
                                    if ((dutPortMask & portMaskI) != 0)
                                    {
                                        dutOffset = _cmwVsaPortMask1[offset];
                                        break;
                                    }
                                }
                            }
                            break;
                        case 2:
                            {
                                // Same lowest-set-bit scan, reading the second port table.
                                for (int offset = 0, portMaskI = 1; offset < 8; offset++, portMaskI <<= 1)
                                {
                                    if ((dutPortMask & portMaskI) != 0)
                                    {
                                        dutOffset = _cmwVsaPortMask2[offset];
                                        break;
                                    }
                                }
                            }
                            break;
                        case 3:
                            {
                                // Same lowest-set-bit scan, reading the third port table.
                                for (int offset = 0, portMaskI = 1; offset < 8; offset++, portMaskI <<= 1)
                                {
                                    if ((dutPortMask & portMaskI) != 0)
                                    {
                                        dutOffset = _cmwVsaPortMask3[offset];
                                        break;
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    // Turns the decoded offset into the connector and receiver pair that completes
                    // the routing command. On CMW100 each offset 1 to 8 has its own R1x connector,
                    // all sharing RX11. Otherwise offsets 5 to 8 reuse the same connectors as 1 to
                    // 4. An offset above 8 appends nothing.
                    switch (dutOffset)
                    {
                        case 0: throw new WCNCustomException("MeasureCWFreqErr failed: on _scpiDutIndex = 0");
                        case 1: sb.Append(_cmw100 ? "R11,RX11" : "RF1C,RX1"); break;
                        case 2: sb.Append(_cmw100 ? "R12,RX11" : "RF2C,RX2"); break;
                        case 3: sb.Append(_cmw100 ? "R13,RX11" : "RF3C,RX3"); break;
                        case 4: sb.Append(_cmw100 ? "R14,RX11" : "RF4C,RX4"); break;
                        case 5: sb.Append(_cmw100 ? "R15,RX11" : "RF1C,RX1"); break;
                        case 6: sb.Append(_cmw100 ? "R16,RX11" : "RF2C,RX2"); break;
                        case 7: sb.Append(_cmw100 ? "R17,RX11" : "RF3C,RX3"); break;
                        case 8: sb.Append(_cmw100 ? "R18,RX11" : "RF4C,RX4"); break;
                    }
                    // Each command is joined with the concatenation token, so the whole sequence
                    // goes out as a single string.
                    sb.Append(_scpiConcatenationToken);
                    sb.Append(":CONFigure:GPRF:MEAS:RFSettings:FREQuency ");
                    sb.Append(channelFreqHz.ToString());
                    sb.Append(_scpiConcatenationToken);
                    sb.Append(":CONFigure:GPRF:MEAS:RFSettings:ENPower ");
                    sb.Append(refLevelDbm.ToString());
                    sb.Append(_scpiConcatenationToken);
                    // From here on, the fixed FFT-analyzer settings are joined with literal
                    // semicolons instead of the token. They set a 5 dB user margin, 10 statistic
                    // counts, a 20 MHz span, maximum FFT length, RMS detection and log averaging,
                    // with measure-on-exception on. The sequence then ends with the initiate
                    // command.
                    sb.Append(":CONFigure:GPRF:MEAS:RFSettings:UMARgin 5;");
                    sb.Append(":CONFigure:GPRF:MEAS:FFTSanalyzer:SCOunt 10;");
                    sb.Append(":CONFigure:GPRF:MEAS:FFTSanalyzer:FSPan 20000000;");
                    sb.Append(":CONFigure:GPRF:MEAS:FFTSanalyzer:FFTLength MAX;");
                    sb.Append(":CONFigure:GPRF:MEAS:FFTSanalyzer:DETector RMS;");
                    sb.Append(":CONFigure:GPRF:MEAS:FFTSanalyzer:AMODe LOG;");
                    sb.Append(":CONFigure:GPRF:MEAS:FFTSanalyzer:MOEXception ON;");
                    sb.Append(":INITiate:GPRF:MEAS:FFTSanalyzer");
                }
                else if (!_scpiForm)
                {
                    // In the short-keyword dialect, the port mask is sent first. The frequency and
                    // reference-level commands after it use the _scpiPmas suffix, and
                    // AppendBitMaskParameters builds their parameter lists from the mask and the
                    // value.
                    sb.Append(":OBVIRO:WLAN:SENS:PMAS");
                    sb.Append(_scpiDutIndex);
                    sb.Append(" ");
                    sb.Append(dutPortMask);

                    sb.Append(_scpiConcatenationToken); // send the commands to Rx VSA
                    sb.Append(":OBVIRO:WLAN:SENS:CW:FREQ");
                    sb.Append(_scpiPmas);
                    sb.Append(" ");
                    AppendBitMaskParameters(sb, dutPortMask, channelFreqHz);

                    sb.Append(_scpiConcatenationToken);
                    sb.Append(":OBVIRO:WLAN:SENS:CW:POW:REF");
                    sb.Append(_scpiPmas);
                    sb.Append(" ");
                    AppendBitMaskParameters(sb, dutPortMask, refLevelDbm);

                    sb.Append(_scpiConcatenationToken);
                    // The CW measurement is started and fetched in the same string, so the
                    // completion wait below covers both.
                    sb.Append(":OBVIRO:WLAN:SENS:CW:INIT");

                    sb.Append(_scpiConcatenationToken);
                    sb.Append(":OBVIRO:WLAN:CW:FETC");
                }
                else
                {
                    // The long-keyword dialect carries the same steps, but puts _scpiDutIndex
                    // after each PMASk keyword instead of _scpiPmas.
                    sb.Append(":OBVIRO:WLAN:SENSe:PMASk");
                    sb.Append(_scpiDutIndex);
                    sb.Append(" ");
                    sb.Append(dutPortMask);

                    sb.Append(_scpiConcatenationToken); // send the commands to Rx VSA
                    sb.Append(":OBVIRO:WLAN:SENSe:CW:FREQuency:CENTer:PMASk");
                    sb.Append(_scpiDutIndex);
                    sb.Append(" ");
                    AppendBitMaskParameters(sb, dutPortMask, channelFreqHz);

                    sb.Append(_scpiConcatenationToken);
                    sb.Append(":OBVIRO:WLAN:SENSe:CW:POWer:REFerence:LEVel:PMASk");
                    sb.Append(_scpiDutIndex);
                    sb.Append(" ");
                    AppendBitMaskParameters(sb, dutPortMask, refLevelDbm);

                    sb.Append(_scpiConcatenationToken);
                    sb.Append(":OBVIRO:WLAN:SENSe:CW:INITiate");

                    sb.Append(_scpiConcatenationToken);
                    sb.Append(":OBVIRO:WLAN:CW:FETCh");
                }

                // The longer trace timeout covers the measurement and fetch. The default timeout
                // is put back both before the timeout throw and after success.
                streamInterface.IOTimeout = _ioTimeoutReadTrace;
                // A false return means the operation did not complete within the trace timeout. It
                // is raised as an exception, which the outer catch maps to a false return.
                if (!BlockReturnUntilOperationCompleted(sb, (long)_ioTimeoutReadTrace.TotalMilliseconds, 250, ":WLAN"))
                {
                    streamInterface.IOTimeout = _ioTimeoutDefault;
                    throw new WCNCustomException("MeasureCWFreqErr() failed: fetch timeout");
                }
                streamInterface.IOTimeout = _ioTimeoutDefault;

                // The CMW path reads the FFT-analyzer peak result. The other two dialects query
                // the CW frequency error directly.
                if (_scpi2Cmw)
                {
                    // decode CMW result
                    cwFreqErrorHz = _qsprFloatError;
                    // The reply is expected to hold 11 comma-separated fields. The first is a
                    // status code, and only 0 or 3 let the second field be parsed as the error in
                    // Hz.
                    string resultsCmw = SendReceiveQuery("FETCh:GPRF:MEAS:FFTSanalyzer:PEAKs:AVERage?", 5000);
                    string[] cmwResults = resultsCmw.Split(new char[] { ',' });
                    // Any other field count leaves the error value in place but still returns
                    // true.
                    if (cmwResults.Length == 11)
                    {
                        if (Convert.ToInt32(cmwResults[0]) == 0 || Convert.ToInt32(cmwResults[0]) == 3)
                        {
                            try
                            {
                                cwFreqErrorHz = Convert.ToDouble(cmwResults[1]);
                            }
                            catch
                            {
                                cwFreqErrorHz = _qsprFloatError;
                            }
                        }
                        else
                        {
                            cwFreqErrorHz = _qsprFloatError;
                        }
                    }
                    return true;
                }
                else
                {
                    if (_scpiForm)
                    {
                        // Because portSelect is empty, this sends
                        // ":OBVIRO:WLAN:CALCulate:CW:EFRequency" plus the DUT index and ":HZ?".
                        // Only the first element of the returned array is reported.
                        actualFreqErrAll = QueryResultWlanActiveMask(":OBVIRO:WLAN:CALCulate" + portSelect + ":CW:EFRequency" + _scpiDutIndex + ":HZ?");
                    }
                    else
                    {
                        actualFreqErrAll = QueryResultWlanActiveMask(":OBVIRO:WLAN:CALC" + portSelect + ":CW:EFR" + _scpiDutIndex + ":HZ?");
                    }
                    cwFreqErrorHz = actualFreqErrAll[0];
                    return true;
                }
            }
            catch
            {
                cwFreqErrorHz = _qsprFloatError;
                return false;
            }
        }

        /// <summary>
        /// Measure EVM with one Tx.  Uses TxMeasureEvm() and converts results back into one Tx.
        /// </summary>
        public void MeasureEVM(WLAN_RATE rate, double channelFreqMhz, double powerLevelDbm, ChainMask txChainMask,
            double[] pathLossDb, double[] vsaTriggerLevelOffsetDbr, ChannelEstimationOption chEstimationMethod,
            bool shortGuardInterval, ChainOrStream channelEVM, out double[] evm, out double evmRateMb, out double[] avgTxPower)
        {
            // calculate for just active port
            WLAN_RATE[] txRate = { rate };
            // Every per-measurement input is a one-element array. TxMeasureEvm gets the full chain
            // mask as a uint, so a single rate, frequency and power apply to all active chains
            // with one averaging pass.
            uint[] portsEvm = { 0 };
            double[] txFreqHz = { channelFreqMhz * 1e6 };
            double[] txPower = { powerLevelDbm };
            uint chain = (uint)txChainMask;
            ChannelEstimationOption[] estimationOptions = { chEstimationMethod };
            ChainOrStream[] streamOrChain = { channelEVM };
            int[] vsaAverages = { 1 };
            double[] evmRateMbAll;
            // evm and avgTxPower come back exactly as TxMeasureEvm lays them out. Only the EVM
            // rate is cut down to one value below.
            TxMeasureEvm(chain, txRate, portsEvm, txFreqHz, txPower, vsaTriggerLevelOffsetDbr, vsaAverages,
                estimationOptions, streamOrChain,
                out evm, out evmRateMbAll, out avgTxPower);

            //convert results back into 1 tx
            evmRateMb = 0;
            // The reported rate comes from the first active chain bit that has an entry. For
            // example, chain 0b0100 gives tx 2 and evmRateMbAll[2]. If no set bit falls within the
            // array's length, evmRateMb stays 0.
            for (int count = evmRateMbAll.Length, tx = 0; tx < count; tx++)
            {
                if (((chain >> tx) & 1) != 0)
                {
                    evmRateMb = evmRateMbAll[tx];
                    break;
                }
            }
        }

        /// <summary>
        /// Multi-port EVM. The caller supplies the port bonding and one frequency per entry, each
        /// converted from MHz to Hz. The scalar rate, power, averaging count and options are
        /// wrapped in one-element arrays for TxMeasureEvm.
        /// </summary>
        public void MeasureEvmPortMask(ChainMask txChainMask, WLAN_RATE rate, uint[] portBonding, double[] channelFreqMhz, double powerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr, int vsaAverages, ChannelEstimationOption chEstimationMethod, ChainOrStream channelEVM,
            out double[] evmDb, out double evmRateMbps, out double[] avgTxPowerDbm)
        {
            uint chain = (uint)txChainMask;
            WLAN_RATE[] _rate = { rate };
            int txCount = channelFreqMhz.Length;
            double[] txFreqHz = new double[txCount];
            for (int tx = 0; tx < txCount; tx++)
            {
                txFreqHz[tx] = channelFreqMhz[tx] * 1e6;
            }
            double[] txPower = { powerLevelDbm };
            int[] vsaAveragesAll = { vsaAverages };
            ChannelEstimationOption[] chEstimationOption = { chEstimationMethod };
            ChainOrStream[] channelVsStream = { channelEVM };

            double[] evmRateMbpsAll;

            TxMeasureEvm(chain, _rate, portBonding, txFreqHz, txPower, vsaTriggerLevelOffsetDbr, vsaAveragesAll,
                chEstimationOption, channelVsStream,
                out evmDb, out evmRateMbpsAll, out avgTxPowerDbm);

            //convert results back into 1 tx
            evmRateMbps = 0;
            // The single EVM rate is taken from the first active chain bit within the returned
            // array, or stays 0 if there is none. evmDb and the power array pass through
            // unchanged.
            txCount = evmRateMbpsAll.Length;
            for (int tx = 0; tx < txCount; tx++)
            {
                if (((chain >> tx) & 1) != 0)
                {
                    evmRateMbps = evmRateMbpsAll[tx];
                    break;
                }
            }
        }

        public void MeasureMask(WLAN_RATE rate, double channelFreqMhz, double powerLevelDbm, ChainMask txChainMask,
            double[] pathLossArray, double[] vsaTriggerLevelOffsetDbr, bool shortGuardInterval, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
            out double[] marginsViolationPct, out double[] avgTxPowerDbm,
            out double[][] marginsDbr, out double[][] marginsFreqHz)
        {
            // calculate for just active port
            WLAN_RATE[] txRate = { rate };
            // One port-bonding entry of 0 and an empty mask-limit table name are passed for this
            // single-frequency case.
            uint[] portsSpectralMask = { 0 };
            double[] txFreqHz = { channelFreqMhz * 1e6 };
            double[] txPower = { powerLevelDbm };
            uint chain = (uint)txChainMask;
            WLAN_P_TRANSMIT_POWER_CLASS[] _txPowerClass11p = { txPowerClass11p };
            string[] _maskLimitTable = { "" };
            // In-band segment removal is switched off only for rates in the 11b range
            // (RATE_11B_LONG_1_MBPS through RATE_11B_SHORT_11_MBPS by enum order), and on for
            // every other rate.
            bool cckRemoveInBandSegments = !((WLAN_RATE.RATE_11B_LONG_1_MBPS <= rate) && (rate <= WLAN_RATE.RATE_11B_SHORT_11_MBPS));
            int[] vsaAverages = { 1 };
            TxMeasureMaskMargins(chain, txRate, portsSpectralMask, txFreqHz, txPower, vsaTriggerLevelOffsetDbr, vsaAverages,
                _txPowerClass11p,
                _maskLimitTable,
                out avgTxPowerDbm, out marginsViolationPct, out marginsDbr, out marginsFreqHz, cckRemoveInBandSegments);

            // MaskActiveCount returns the active count and a tx count. All four outputs go through
            // MoveBitMaskDataToActiveMaskData with the same mask and counts, so they stay aligned
            // with one another. The multi-port overload below skips this step and returns arrays
            // as TxMeasureMaskMargins builds them.
            int maskCount = MaskActiveCount(chain, out int txCount);
            MoveBitMaskDataToActiveMaskData(chain, maskCount, txCount, ref avgTxPowerDbm);
            MoveBitMaskDataToActiveMaskData(chain, maskCount, txCount, ref marginsViolationPct);
            MoveBitMaskDataToActiveMaskData(chain, maskCount, txCount, ref marginsDbr);
            MoveBitMaskDataToActiveMaskData(chain, maskCount, txCount, ref marginsFreqHz);
        }

        /// <summary>
        /// Multi-port mask measurement. The caller supplies the port bonding, one frequency per
        /// entry and the mask-limit table names.
        /// </summary>
        public void MeasureMask(ChainMask txChainMask, WLAN_RATE rate, uint[] portBonding, double[] channelFreqMhz, double powerLevelDbm,
            double[] pathLossArray, double[] vsaTriggerLevelOffsetDbr,
            bool shortGuardInterval, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p, string[] maskLimitTableName,
            out double[] marginsViolationPct, out double[] avgTxPowerDbm,
            out double[][] marginsDbr, out double[][] marginsFreqHz, bool cckRemoveInBandSegments = false)
        {
            uint chain = (uint)txChainMask;
            WLAN_RATE[] _rate = { rate };
            int txCount = channelFreqMhz.Length;
            double[] txFreqHz = new double[txCount];
            for (int tx = 0; tx < txCount; tx++)
            {
                txFreqHz[tx] = channelFreqMhz[tx] * 1e6;
            }
            double[] txPower = { powerLevelDbm };
            txCount = vsaTriggerLevelOffsetDbr.Length;
            WLAN_P_TRANSMIT_POWER_CLASS[] _txPowerClass11p = { txPowerClass11p };
            // For 11b rates the caller's flag is used, which defaults to false. Every other rate
            // forces removal on, so a caller's false has no effect outside 11b.
            bool cckRemoveInBandSegmentsCalc = ((WLAN_RATE.RATE_11B_LONG_1_MBPS <= rate) && (rate <= WLAN_RATE.RATE_11B_SHORT_11_MBPS)) ? cckRemoveInBandSegments : true;
            int[] vsaAverages = { 1 };
            TxMeasureMaskMargins(chain, _rate, portBonding, txFreqHz, txPower, vsaTriggerLevelOffsetDbr, vsaAverages,
                _txPowerClass11p,
                maskLimitTableName,
                out avgTxPowerDbm, out marginsViolationPct, out marginsDbr, out marginsFreqHz, cckRemoveInBandSegmentsCalc);
        }

        /// <summary>
        /// Measure power for the ports in the chain mask
        /// </summary>
        public void MeasurePower(ChainMask txChainMask, WLAN_RATE rate, uint[] portBonding, double[] channelFreqMhz, double powerLevelDbm,
            TriggerType triggerType, double[] pathLossDb, double[] vsaTriggerLevelOffsetDbr,
            bool shortGuardInterval, out double[] powerAvgEachBurst, out double[] powerPkEachBurst)
        {
            try
            {
                // Multi-port power measurement. Frequencies are converted to Hz and a single
                // averaging pass is requested.
                uint chain = (uint)txChainMask;

                WLAN_RATE[] _rate = { rate };
                int txCount = channelFreqMhz.Length;
                double[] txFreqHz = new double[txCount];
                for (int tx = 0; tx < txCount; tx++)
                {
                    txFreqHz[tx] = channelFreqMhz[tx] * 1e6;
                }
                double[] txPower = { powerLevelDbm };
                txCount = vsaTriggerLevelOffsetDbr.Length;
                int[] vsaAverages = { 1 };
                double[] powerDroopEachBurst, powerMinEachBurst;
                double[]powerMinAfterPkEachBurst, powerPkMaxEachBurst;
                // Only the average and peak outputs are returned. Droop, minimum,
                // minimum-after-peak and peak-max are computed but dropped.
                TxMeasurePower(chain, _rate, portBonding, txFreqHz, txPower, vsaTriggerLevelOffsetDbr, vsaAverages, out powerAvgEachBurst, out powerDroopEachBurst, out powerMinEachBurst, out powerPkEachBurst, out powerMinAfterPkEachBurst, out powerPkMaxEachBurst);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as WCNCustomException. Its message holds the inner
                // exception's full text, including the stack trace.
                throw new WCNCustomException("MeasurePower() failed: " + ex);
            }
        }
        public void MeasurePower(WLAN_RATE rate, double channelFreqMhz, double powerLevelDbm, ChainMask txChainMask,
            TriggerType triggerType, double[] pathLossDb, double[] vsaTriggerLevelOffsetDbr,
            bool shortGuardInterval, out double[] powerAvgEachBurst, out double[] powerPkEachBurst)
        {
            try
            {
                // calculate for just active port
                WLAN_RATE[] _rate = { rate };
                uint[] _portBonding = { 0 };
                double[] txFreqHz = { channelFreqMhz * 1e6 };
                double[] txPower = { powerLevelDbm };
                uint chain = (uint)txChainMask;
                int[] vsaAverages = { 1 };

                // Same call as the multi-port overload, with one port-bonding entry of 0 and
                // discards for the four unused outputs.
                TxMeasurePower(chain, _rate, _portBonding, txFreqHz, txPower, vsaTriggerLevelOffsetDbr, vsaAverages,
                    out powerAvgEachBurst, out double[] _, out double[] _, out powerPkEachBurst, out double[] _, out double[] _);
                // don't return _ values
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("MeasurePower() failed: " + ex);
            }
        }
        public void MeasurePower(WLAN_RATE rate, double channelFreqMhz, double[] powerLevelDbm, ChainMask txChainMask,
            TriggerType triggerType, double[] pathLossDb, double[] vsaTriggerLevelOffsetDbr,
            bool shortGuardInterval, out double[] powerAvgEachBurst, out double[] powerPkEachBurst, int vsaAverages = 1)
        {
            try
            {
                // calculate for just active port
                WLAN_RATE[] _rate = { rate };
                uint[] portBonding = { 0 };
                double[] txFreqHz = { channelFreqMhz * 1e6 };
                uint chain = (uint)txChainMask;
                // The averaging count is clamped to at least 1, so 0 or -3 becomes 1.
                int[] _vsaAverages = { Math.Max(vsaAverages, 1) };

                // Unlike the other overloads, the caller's power array is passed straight through
                // instead of being wrapped as one value.
                TxMeasurePower(chain, _rate, portBonding, txFreqHz, powerLevelDbm, vsaTriggerLevelOffsetDbr, _vsaAverages,
                    out powerAvgEachBurst, out double[]_, out double[] _, out powerPkEachBurst, out double[] _, out double[] _);
                // don't return _ values
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("MeasurePower() failed: " + ex);
            }
        }
        public void MeasureSpectrum(ChainMask txChainMask, WLAN_RATE rate, uint[] portBonding, double[] channelFreqMhz, double powerLevelDbm,
            double[] pathLossDb, double[] vsaTriggerLevelOffsetDbr,
            bool shortGuardInterval, out double[] spectrumPower,
            out int[] spectralFlatnessSubcarrierNumber, out double[] spectralFlatnessDb, out double[] loLeakageDbm)
        {
            // Spectrum measurement forwards all outputs from TxMeasureSpectralFlatnessPowerLeakage
            // untouched, with frequencies converted to Hz and one averaging pass.
            WLAN_RATE[] _rate = { rate };
            int txCount = channelFreqMhz.Length;
            double[] txFreqHz = new double[txCount];
            for (int tx = 0; tx < txCount; tx++)
            {
                txFreqHz[tx] = channelFreqMhz[tx] * 1e6;
            }
            double[] txPower = { powerLevelDbm };
            uint chain = (uint)txChainMask;
            txCount = vsaTriggerLevelOffsetDbr.Length;
            int[] vsaAverages = { 1 };

            TxMeasureSpectralFlatnessPowerLeakage(chain, _rate, portBonding, txFreqHz, txPower, vsaTriggerLevelOffsetDbr, vsaAverages, out spectrumPower,
                out spectralFlatnessSubcarrierNumber, out spectralFlatnessDb, out loLeakageDbm);
        }
        public void MeasureSpectrum(WLAN_RATE rate, double channelFreqMhz, double powerLevelDbm,
            ChainMask txChainMask, double[] pathLossDb, double[] vsaTriggerLevelOffsetDbr,
            bool shortGuardInterval, out double[] spectrumPower,
            out int[] spectralFlatnessSubcarrierNumber, out double[] spectralFlatnessDb, out double[] loLeakageDbm)
        {
            // calculate for just active port
            WLAN_RATE[] _rate = { rate };
            // Single-frequency form, using one port-bonding entry of 0 and the full chain mask.
            uint[] _portBonding = { 0 };
            double[] txFreqHz = { channelFreqMhz * 1e6 };
            double[] txPower = { powerLevelDbm };
            uint chain = (uint)txChainMask;
            int[] vsaAverages = { 1 };

            TxMeasureSpectralFlatnessPowerLeakage(chain, _rate, _portBonding, txFreqHz, txPower, vsaTriggerLevelOffsetDbr, vsaAverages, out spectrumPower,
                out spectralFlatnessSubcarrierNumber, out spectralFlatnessDb, out loLeakageDbm);
        }

        /// <summary>
        /// Loads I/Q waveform files for the active ports and returns the names the tester reports
        /// for them. The load command carries the rate's waveform parameters, frame duration,
        /// sampling rate and full-scale percentage, plus an optional list of file names.
        /// </summary>
        public void LoadArbIqWaveformFiles(uint dutPortMask, WLAN_RATE rate, double samplingRateHz, double percentageOfFullScale, string[] waveFileNames, out string[] waveNamesArb)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] LoadArbIqWaveformFiles(): called");
            // Both checks run before any command is built, so a zero mask or a mask that does not
            // fit the rate's stream count fails early.
            CheckZeroMaskError(dutPortMask);
            CheckMaskVsStreamCountError(dutPortMask, rate);
            char[] charToSplitOnAll = new char[] { ',' };
            string[] resultsWaveAll;
            int dutPortMaskCount = MaskActiveCount(dutPortMask);
            int waveNameCount = 0, nameCount = waveFileNames == null ? 0 : waveFileNames.Length;
            for (int nameNumber = 0; nameNumber < nameCount; nameNumber++)
            {
                // The caller's array is changed in place. Null or empty entries become "", and
                // others lose their surrounding quotes and whitespace. Only non-empty entries are
                // counted.
                waveFileNames[nameNumber] = string.IsNullOrEmpty(waveFileNames[nameNumber]) ? "" : RemoveLeadingAndTrailingQuotes(waveFileNames[nameNumber]).Trim();
                if (waveFileNames[nameNumber].Length != 0) waveNameCount++;
            }

            // load the wave file information - only the frame duration is used
            int frameDurationMicroseconds;
            StringBuilder sb = new StringBuilder();
            if (!_scpiForm)
            {
                sb.Append(":OBVIRO:WLAN:SOUR:ARB:IQ:LOAD");
                sb.Append(_scpiPmas);
            }
            else
            {
                sb.Append(":OBVIRO:WLAN:SOURce:ARB:IQ:LOAD:PMASk");
                sb.Append(_scpiDutIndex);
            }

            sb.Append(" ");
            sb.Append(dutPortMask);
            sb.Append(",'");
            // GetWaveformParameters returns the quoted parameter text and also supplies the frame
            // duration that follows it.
            sb.Append(GetWaveformParameters(rate, out frameDurationMicroseconds));

            sb.Append("',");
            sb.Append(frameDurationMicroseconds);
            sb.Append(",");
            sb.Append(samplingRateHz);
            sb.Append(",");
            sb.Append(percentageOfFullScale);

            // One file name is written per active port. The index is capped at the number of
            // non-empty names minus one. For example, 3 ports with 2 names use indexes 0, 1, 1.
            // With no names, no file fields are sent.
            if (waveNameCount != 0)
            {
                waveNameCount--; // to not load wave past last name
                for (int waveNumber = 0; waveNumber < dutPortMaskCount; waveNumber++)
                {
                    sb.Append(",'");
                    sb.Append(waveFileNames[Math.Min(waveNumber, waveNameCount)]);
                    sb.Append("'");
                }
            }

            // The load command is sent and checked for a tester error with a 5000 ms limit.
            SendCommandCheckForError(sb, 5000, ":WLAN");

            // request waveform names
            if (_scpiForm)   // scpi-2
            {
                // The reply is split on commas. Field 0 is skipped, because the pre-increment
                // starts reading at index 1, and fields 1 through n map to the n active ports. A
                // shorter reply throws an index exception, which is not caught here.
                resultsWaveAll = SendReceiveQuery(":OBVIRO:WLAN:SOURce:ARB:WAVeform:PMASk" + _scpiDutIndex + "? " + dutPortMask, 5000).Split(charToSplitOnAll);
            }
            else
            {
                resultsWaveAll = SendReceiveQuery(":OBVIRO:WLAN:SOUR:ARB:WAV" + _scpiPmas + "? " + dutPortMask, 5000).Split(charToSplitOnAll);
            }
            int resultCount = 0;
            waveNamesArb = new string[dutPortMaskCount];
            for (int tx = 0; tx < dutPortMaskCount; tx++)
            {
                waveNamesArb[tx] = RemoveLeadingAndTrailingQuotes(resultsWaveAll[++resultCount]).Trim();
                // An empty returned name fails the load for that port.
                if (waveNamesArb[tx].Length == 0) throw new WCNCustomException("LoadArbIQWaveformFiles() failed: I/Q wavefile name " + waveFileNames[tx]);
            }
        }

        /// <summary>
        /// Same flow as the I/Q loader, but the load command stops after the frame duration, with
        /// no sampling-rate or full-scale fields before the optional file names.
        /// </summary>
        public void LoadArbWaveformFiles(uint dutPortMask, WLAN_RATE rate, string[] waveFileNames, out string[] waveNamesArb)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] LoadArbWaveformFiles(): called");
            CheckZeroMaskError(dutPortMask);
            CheckMaskVsStreamCountError(dutPortMask, rate);
            char[] charToSplitOnAll = new char[] { ',' };
            string[] resultsWaveAll;
            int dutPortMaskCount = MaskActiveCount(dutPortMask);
            int waveNameCount = 0, nameCount = waveFileNames == null ? 0 : waveFileNames.Length;
            for (int nameNumber = 0; nameNumber < nameCount; nameNumber++)
            {
                // Names are cleaned up in the caller's array, and non-empty ones are counted for
                // the clamp below.
                waveFileNames[nameNumber] = string.IsNullOrEmpty(waveFileNames[nameNumber]) ? "" : RemoveLeadingAndTrailingQuotes(waveFileNames[nameNumber]).Trim();
                if (waveFileNames[nameNumber].Length != 0) waveNameCount++;
            }

            // load the wave file information - only the frame duration is used
            int frameDurationMicroseconds;
            StringBuilder sb = new StringBuilder();
            if (!_scpiForm)
            {
                sb.Append(":OBVIRO:WLAN:SOUR:ARB:LOAD");
                sb.Append(_scpiPmas);
            }
            else
            {
                sb.Append(":OBVIRO:WLAN:SOURce:ARB:LOAD:PMASk");
                sb.Append(_scpiDutIndex);
            }

            sb.Append(" ");
            sb.Append(dutPortMask);
            sb.Append(",'");
            sb.Append(GetWaveformParameters(rate, out frameDurationMicroseconds));

            sb.Append("',");
            sb.Append(frameDurationMicroseconds);

            if (waveNameCount != 0)
            {
                // Ports past the last counted name reuse it. For example, 1 name and 2 ports send
                // that name twice.
                waveNameCount--; // to not load wave past last name
                for (int waveNumber = 0; waveNumber < dutPortMaskCount; waveNumber++)
                {
                    sb.Append(",'");
                    sb.Append(waveFileNames[Math.Min(waveNumber, waveNameCount)]);
                    sb.Append("'");
                }
            }

            SendCommandCheckForError(sb, 5000, ":WLAN");

            // request waveform names
            if (_scpiForm)   // scpi-2
            {
                // Field 0 of the comma-split reply is skipped. Fields 1 through n are read as the
                // per-port waveform names.
                resultsWaveAll = SendReceiveQuery(":OBVIRO:WLAN:SOURce:ARB:WAVeform:PMASk" + _scpiDutIndex + "? " + dutPortMask, 5000).Split(charToSplitOnAll);
            }
            else
            {
                resultsWaveAll = SendReceiveQuery(":OBVIRO:WLAN:SOUR:ARB:WAV" + _scpiPmas + "? " + dutPortMask, 5000).Split(charToSplitOnAll);
            }
            int resultCount = 0;
            waveNamesArb = new string[dutPortMaskCount];
            for (int tx = 0; tx < dutPortMaskCount; tx++)
            {
                waveNamesArb[tx] = RemoveLeadingAndTrailingQuotes(resultsWaveAll[++resultCount]).Trim();
                // A null or empty name after trimming fails the whole load.
                if (string.IsNullOrEmpty(waveNamesArb[tx])) throw new WCNCustomException("LoadArbWaveformFiles() failed: wavefile name is null or empty");
            }
        }

    }
}
