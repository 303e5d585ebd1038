/*
 * Reads WLAN power, spectral-flatness, spectral-mask and RU tone-plan results from the tester, and
 * writes VSA settings over SCPI. Each method builds its command in one of two spellings chosen by
 * _scpiForm: abbreviated keywords when it is false and full-length keywords when it is true, with
 * _scpiDutIndex appended. It then sends the command through SendReceiveQuery, SendCommand or a
 * QueryResult helper and parses the comma-separated reply. When _scpi2Cmw is set, the power
 * getters issue a FETCh query instead, pick fixed field positions and leave -999 wherever nothing
 * is read. Failures are rethrown as WCNCustomException carrying the original exception text.
 */
namespace RALNOZA.TILib.WCNTester
{
    using System;
    using System.Diagnostics;
    using System.Text;

    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        /// <summary>
        /// Returns two arrays of the same length, numCarriers from the reply, where index i in both
        /// describes the same carrier; slots without a measured value hold _qsprIntError and
        /// _qsprFloatError.
        /// </summary>
        private void GetSpectralFlatnessOfdma(out int[] spectralFlatnessSubcarrierNumber, out double[] spectralFlatnessDb)
        {
            // The outer flag skips the trace call entirely when tracing is off; the switch level
            // then decides whether the line is written. Every method below uses the same pattern.
            if (_scpiTraceEnabled)
            {
                System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetSpectralFlatnessOfdma(): called");
            }

            // A query failure, an index past the end of the split reply or a parse error all land
            // in the catch, which rethrows a WCNCustomException whose message embeds the full text
            // of the original exception.
            try
            {
                // Query             : :NROF:QCOM:WLAN:CALC:RUN:SFL1?
                // Expected response : 0,316777302,312,311,310,309,308,...,-0.203727889248158,-20,0.0082274494010524,-19,0.000248377695940175,-18,...
                // READ Results      : <result code>, <corrMask>, <numCarriers>, <subcarrier #>, <subcarrier dB>, <subcarrier #>, <subcarrier dB>, ...
                //                                     Units: dB (relative to average))

                // Returns args info
                string args = SendReceiveQuery((!_scpiForm) 
                    ? ":QCOM:WLAN:CALC:RUN:SFL" + _scpiDutIndex + "?" 
                    : ":QCOM:WLAN:CALCulate:RUNit:SFLatness" + _scpiDutIndex + "?");
                string[] list;
                int indexInArgs;
                uint corrMask;
                int numCarriers, i;
                // The reply is split on commas only. indexInArgs then serves as a read cursor: it
                // is set to 1 for the mask, and each later read pre-increments it, so it always
                // points at the last field consumed.
                list = args.Split(new char[] { ',' });
                corrMask = uint.Parse(list[(indexInArgs = 1)], _numberStyleInt, _formatProvider);
                // numCarriers is parsed before the result code in field 0 is checked. Even a
                // failing reply must therefore carry parseable fields 1 and 2, or the method
                // throws instead of returning error markers.
                numCarriers = int.Parse(list[++indexInArgs], _numberStyleInt, _formatProvider);
                
                // Parse args
                spectralFlatnessDb = new double[numCarriers];
                spectralFlatnessSubcarrierNumber = new int[numCarriers];

                // Result code zero takes the parsing path. Example: the reply "0,3,2,5,-0.2,6,0.1"
                // gives mask 3 (bits 0 and 1) and two carriers, so index 0 gets subcarrier 5 at
                // -0.2 dB and index 1 gets subcarrier 6 at 0.1 dB.
                if (int.Parse(list[0], _numberStyleInt, _formatProvider) == 0)
                {
                    for (i = 0; i < numCarriers; i++)
                    {
                        // A value pair is consumed only for subcarriers whose bit is set in
                        // corrMask. Cleared bits take no field from the response, so the remaining
                        // pairs stay aligned. Because the shift is by i, only the first 32
                        // carriers can ever be flagged; later carriers take the error markers.
                        if (i < 32 && ((corrMask >> i) & 0x1) != 0x0)
                        {
                            // Each pair is read as the response lists it: subcarrier number first,
                            // then its dB value.
                            spectralFlatnessSubcarrierNumber[i] = int.Parse(list[++indexInArgs], _numberStyleInt, _formatProvider);
                            spectralFlatnessDb[i] = double.Parse(list[++indexInArgs], _numberStyleFloat, _formatProvider);
                        }
                        else
                        {
                            // Unflagged carriers still keep their slot, filled with error markers,
                            // so array positions keep matching carrier positions.
                            spectralFlatnessDb[i] = _qsprFloatError;
                            spectralFlatnessSubcarrierNumber[i] = _qsprIntError;
                        }
                    }
                }
                else
                {
                    // Any nonzero result code fills every slot of both arrays with error markers,
                    // and the arrays keep length numCarriers.
                    for (i = 0; i < numCarriers; i++)
                    {
                        spectralFlatnessDb[i] = _qsprFloatError;
                        spectralFlatnessSubcarrierNumber[i] = _qsprIntError;
                    }
                }
            }
            catch (Exception e)
            {
                throw new WCNCustomException("GetSpectralFlatnessOfdma() failed: " + e);
            }
        }

        // SCPI implementation of GetSpectralMaskTrace
        private void GetSpectralMaskTrace(uint dutPortMask, out double[][] spectralPowerTraces, out double[] spectralFrequencyList, out double[] spectralMaskTrace, string[] wlanType)
        {
            // Returns one power trace per selected port, plus a single frequency list and a single
            // mask trace.
            if (_scpiTraceEnabled)
            {
                System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetSpectralMaskTrace(): called");
            }

            // A zero mask is rejected before any I/O, since no port would be queried and
            // bitNumList[0] below would have no entry.
            if (dutPortMask == 0)
                throw new WCNCustomException("GetSpectralMaskTrace() failed: No selected ports");

            int[] bitNumList;
            // Each entry of bitNumList is used below as a shift count into a one-bit port mask,
            // and numPorts bounds the loop over it.
            int numPorts = MaskActiveCount(dutPortMask, out bitNumList);

            // The jagged array lets each port's trace keep whatever length its own reply gives.
            spectralPowerTraces = new double[numPorts][];

            // portOne is a uint, so each shifted value is a uint mask with a single bit set; for
            // example, bit number 3 gives 1 << 3 = 8, which is sent as the query parameter.
            uint portOne = 1;

            try
            {
                // The longer trace timeout is set before the first query. It is put back to
                // _ioTimeoutDefault both in the catch and after success, so later commands do not
                // run with the trace timeout.
                streamInterface.IOTimeout = _ioTimeoutReadTrace;

                //Query                  : :QCOM:WLAN:CALC:SMAS:TRAC:POW:PMAS<N/Y> MASK(CAPTURE or CABLE)
                //Expected response      : <NumPoints>,<power[0]>,<power[1]>,...,<power[NumPoints-1]>
                //Power readings for each point in the spectral response.
                //Units are dBm.
                for (int i = 0; i < numPorts; i++)
                {
                    // The abbreviated form reads wlanType[0] and the full-length form reads
                    // wlanType[1], so the array needs at least two entries when _scpiForm is true.
                    spectralPowerTraces[i] = QueryResultWlanList1Port((_scpiForm) 
                                                ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":SMASk" + _scpiDutIndex + ":TRACe:POWer:PMASk? " + (portOne << bitNumList[i])
                                                : ":QCOM:WLAN:CALC" + wlanType[0] + ":SMAS" + _scpiDutIndex + ":TRAC:POW? " + (portOne << bitNumList[i]));
                }

                //Query                  : :QCOM:WLAN:CALC:SMAS:TRAC:FREQ:PMAS<N/Y> MASK(CAPTURE or CABLE)
                //Expected response      : <NumPoints>,<freq[0]>,<freq[1]>,...,<freq[NumPoints-1]>
                //Frequency offset (relative to the center frequency in Hz) for each point in the spectral response.
                spectralFrequencyList = QueryResultWlanList1Port((_scpiForm) 
                    ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":SMASk" + _scpiDutIndex + ":TRACe:FREQuency:PMASk? " + (portOne << bitNumList[0])
                    : ":QCOM:WLAN:CALC" + wlanType[0] + ":SMAS" + _scpiDutIndex + ":TRAC:FREQ? " + (portOne << bitNumList[0]));

                //Query                  : :QCOM:WLAN:CALC:SMAS:TRAC:MASK:PMAS<N/Y> MASK(CAPTURE or CABLE)
                //Expected response      : <NumPoints>,<mask[0]>,<mask[1]>,...,<mask[NumPoints-1]>
                spectralMaskTrace = QueryResultWlanList1Port((_scpiForm) 
                    ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":SMASk" + _scpiDutIndex + ":TRACe:MASK:PMASk? " + (portOne << bitNumList[0])
                    : ":QCOM:WLAN:CALC" + wlanType[0] + ":SMAS" + _scpiDutIndex + ":TRAC:MASK? " + (portOne << bitNumList[0]));
            }
            catch (Exception e)
            {
                // The timeout is restored before rethrowing so the stream does not keep the trace
                // timeout after a failure.
                streamInterface.IOTimeout = _ioTimeoutDefault;
                throw new WCNCustomException("GetSpectralMaskTrace() failed: " + e);
            }

            streamInterface.IOTimeout = _ioTimeoutDefault;
        }

        /// <summary>
        /// On the _scpi2Cmw path, only index 0 of the average and maximum arrays can receive a
        /// value, and the minimum array stays -999. Otherwise each array comes from its own query,
        /// and its length is whatever QueryResultWlanBitMask returns.
        /// </summary>
        private void GetWlanPowerAvg(out double[] avgTxPowerDbm, out double[] avgTxPowerMinDbm, out double[] avgTxPowerMaxDbm, string[] wlanType)
        {
            if (_scpiTraceEnabled)
            {
                System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetWlanPowerAvg(): called");
            }

            // _scpi2Cmw selects the FETCh command set with fixed-position parsing; the else branch
            // uses the QCOM bit-mask queries.
            if (_scpi2Cmw)
            {
                avgTxPowerDbm = new double[8];
                avgTxPowerMinDbm = new double[8];
                avgTxPowerMaxDbm = new double[8];

                // -999 remains in any slot the reply does not fill. That includes every slot when
                // the reply is too short or its status is not accepted.
                for (int i = 0; i < 8; i++)
                {
                    avgTxPowerDbm[i] = -999;
                    avgTxPowerMinDbm[i] = -999;
                    avgTxPowerMaxDbm[i] = -999;
                }

                try
                {
                    string powerResults = SendReceiveQuery("FETCh:WLAN:MEAS:MEValuation:MODulation:AVER?");
                    string[] powerresult = powerResults.Split(new char[] { ',' });

                    //Expected response      : 0, 1, 2, 3, 4, 0,  5.8e9, 1, 7, 0, 5.8e-6,  19,  20
                    //Index                    1, 2, 3, 4 , 5, 6, 7, 8, 9, 10, 11, 12, 13  
                    if (powerresult.Length >= 13)
                    {
                        // Only status values 0 and 3 are accepted. Any other status leaves the
                        // -999 values in place and raises no exception.
                        if (Convert.ToInt32(powerresult[0]) == 0 || Convert.ToInt32(powerresult[0]) == 3)
                        {
                            avgTxPowerDbm[0] = Convert.ToDouble(powerresult[12]);
                            // The fourteenth field is optional; without it the maximum keeps -999.
                            if (powerresult.Length > 13)
                                avgTxPowerMaxDbm[0] = Convert.ToDouble(powerresult[13]);
                        }
                    }
                }
                catch (Exception e)
                {
                    // A non-numeric field, which makes Convert throw, or a failed query ends here
                    // and is rethrown as WCNCustomException.
                    throw new WCNCustomException("GetWlanPowerAvg(Cmw) failed: " + e);
                }

            }

            else
            {
                try
                {
                    // The three queries run in order: average, then minimum, then maximum. If a
                    // later one fails, the method throws and the results already read are not
                    // returned.
                    avgTxPowerDbm = QueryResultWlanBitMask((_scpiForm)
                        ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":POWer" + _scpiDutIndex + ":AVERage?"
                        : ":QCOM:WLAN:CALC" + wlanType[0] + ":POW" + _scpiDutIndex + ":AVER?");

                    avgTxPowerMinDbm = QueryResultWlanBitMask((_scpiForm)
                        ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":POWer" + _scpiDutIndex + ":AVERage:MINimum?"
                        : ":QCOM:WLAN:CALC" + wlanType[0] + ":POW" + _scpiDutIndex + ":AVER:MIN?");

                    avgTxPowerMaxDbm = QueryResultWlanBitMask((_scpiForm)
                        ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":POWer" + _scpiDutIndex + ":AVERage:MAXimum?"
                        : ":QCOM:WLAN:CALC" + wlanType[0] + ":POW" + _scpiDutIndex + ":AVER:MAX?");
                }
                catch (Exception e)
                {
                    throw new WCNCustomException("GetWlanPowerAvg() failed: " + e);
                }
            }
        }

        /// <summary>
        /// Works like GetWlanPowerAvg, except that on the _scpi2Cmw path the single reading is
        /// copied into every slot whose bit is set in dutPortMask.
        /// </summary>
        private void GetWlanPowerAvg2(uint dutPortMask, out double[] avgTxPowerDbm, out double[] avgTxPowerMinDbm, out double[] avgTxPowerMaxDbm, string[] wlanType)
        {
            if (_scpiTraceEnabled)
            {
                System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetWlanPowerAvg(): called");
            }

            if (_scpi2Cmw)
            {
                avgTxPowerDbm = new double[8];
                avgTxPowerMinDbm = new double[8];
                avgTxPowerMaxDbm = new double[8];
                for (int i = 0; i < 8; i++)
                {
                    avgTxPowerDbm[i] = -999;
                    avgTxPowerMinDbm[i] = -999;
                    avgTxPowerMaxDbm[i] = -999;
                }

                try
                {
                    string powerResults = SendReceiveQuery("FETCh:WLAN:MEAS:MEValuation:MODulation:AVER?");
                    string[] powerresult = powerResults.Split(new char[] { ',' });

                    //Expected response      : 0, 1, 2, 3, 4, 0,  5.8e9, 1, 7, 0, 5.8e-6,  19,  20
                    //Index                    1, 2, 3, 4 , 5, 6, 7, 8, 9, 10, 11, 12, 13  
                    if (powerresult.Length >= 13)
                    {
                        if (Convert.ToInt32(powerresult[0]) == 0 || Convert.ToInt32(powerresult[0]) == 3)
                        {
                            // Only bits 0 to 7 of dutPortMask are examined. Example: mask 0x5 with
                            // the reply shown above puts 20 into indices 0 and 2, and the other
                            // six slots stay -999.
                            for (int i = 0; i < 8; i++)
                            { 
                                if (((dutPortMask >> i) & 0x1) == 1)
                                {
                                    avgTxPowerDbm[i] = Convert.ToDouble(powerresult[12]);
                                    if (powerresult.Length > 13)
                                        avgTxPowerMaxDbm[i] = Convert.ToDouble(powerresult[13]);
                                }
                            }

                        }
                    }
                }
                catch (Exception e)
                {
                    throw new WCNCustomException("GetWlanPowerAvg(Cmw) failed: " + e);
                }

            }

            else
            {
                try
                {
                    // The QCOM branch ignores dutPortMask; the array lengths come from
                    // QueryResultWlanBitMask.
                    avgTxPowerDbm = QueryResultWlanBitMask((_scpiForm)
                        ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":POWer" + _scpiDutIndex + ":AVERage?"
                        : ":QCOM:WLAN:CALC" + wlanType[0] + ":POW" + _scpiDutIndex + ":AVER?");

                    avgTxPowerMinDbm = QueryResultWlanBitMask((_scpiForm)
                        ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":POWer" + _scpiDutIndex + ":AVERage:MINimum?"
                        : ":QCOM:WLAN:CALC" + wlanType[0] + ":POW" + _scpiDutIndex + ":AVER:MIN?");

                    avgTxPowerMaxDbm = QueryResultWlanBitMask((_scpiForm)
                        ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":POWer" + _scpiDutIndex + ":AVERage:MAXimum?"
                        : ":QCOM:WLAN:CALC" + wlanType[0] + ":POW" + _scpiDutIndex + ":AVER:MAX?");
                }
                catch (Exception e)
                {
                    throw new WCNCustomException("GetWlanPowerAvg() failed: " + e);
                }
            }
        }

        // SCPI implementation for power average results with OFDM modes
        private void GetWlanPowerAvgOfdma(out double[] ruAvgTxPowerDbm, out double[] ruAvgTxPowerMinDbm, out double[] ruAvgTxPowerMaxDbm)
        {
            if (_scpiTraceEnabled)
            {
                System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetWlanPowerAvgOfdma(): called");
            }

            // Three separate QueryResultWlanMaskOfdma queries fill average, minimum and maximum in
            // that order. wlanType plays no part, and each array's length comes from that helper.
            try
            {
                ruAvgTxPowerDbm = QueryResultWlanMaskOfdma((!_scpiForm) 
                    ? ":QCOM:WLAN:CALC:RUN:POW" + _scpiDutIndex + ":AVER?" 
                    : ":QCOM:WLAN:CALCulate:RUNit:POWer" + _scpiDutIndex + ":AVERage?");
                ruAvgTxPowerMinDbm = QueryResultWlanMaskOfdma((!_scpiForm) 
                    ? ":QCOM:WLAN:CALC:RUN:POW" + _scpiDutIndex + ":AVER:MIN?" 
                    : ":QCOM:WLAN:CALCulate:RUNit:POWer" + _scpiDutIndex + ":AVERage:MINimum?");
                ruAvgTxPowerMaxDbm = QueryResultWlanMaskOfdma((!_scpiForm) 
                    ? ":QCOM:WLAN:CALC:RUN:POW" + _scpiDutIndex + ":AVER:MAX?" 
                    : ":QCOM:WLAN:CALCulate:RUNit:POWer" + _scpiDutIndex + ":AVERage:MAXimum?");
            }
            catch (Exception e)
            {
                throw new WCNCustomException("GetWlanPowerAvgOfdma() failed: " + e);
            }
        }

        // SCPI implementation
        private void GetWlanPowerPeak(out double[] pkTxPowerDbm, out double[] pkTxPowerMinDbm, out double[] pkTxPowerMaxDbm, string[] wlanType, string technology = "", uint dutPortMask = 0)
        {
            if (_scpiTraceEnabled)
            {
                System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetWlanPowerPeak(): called");
            }

            // The _scpi2Cmw path sizes the arrays from the number of selected ports but fills at
            // most index 0; the QCOM path ignores technology and dutPortMask.
            if (this._scpi2Cmw)
            {
                // Number of Port selected
                int Port = 0;
                // Counts the set bits among bits 0 to 7 of dutPortMask; for example, mask 0x6
                // gives 2.
                for (int i = 0; i < 8; i++)
                {
                    if ((dutPortMask & ((long)1 << i)) != 0)
                        Port++;
                }
                // A zero count, including the default mask of 0, becomes 1, so the arrays always
                // have at least one slot.
                Port = (Port > 0) ? Port : 1;

                // technology must not be null: ToUpper runs outside the try, so a null value
                // raises NullReferenceException rather than WCNCustomException.
                technology = technology.ToUpper();

                pkTxPowerDbm = new double[Port];
                pkTxPowerMinDbm = new double[Port];
                pkTxPowerMaxDbm = new double[Port];

                for (int i = 0; i < Port; i++)
                {
                    pkTxPowerDbm[i] = -999;
                    pkTxPowerMinDbm[i] = -999;
                    pkTxPowerMaxDbm[i] = -999;
                }

                try
                {
                    // The match is case-insensitive and anywhere in the text, so a value such as
                    // "802.11b" selects the DSSS fetch.
                    if (technology.ToString().ToUpper().Contains("11B"))
                    {
                        string powerResults = SendReceiveQuery("FETCh:WLAN:MEAS:MEValuation:MODulation:DSSS:AVER?");
                        string[] powerresult = powerResults.Split(new char[] { ',' });

                        //Expected response      : 0, 1, 2, 3, 4, 0,  5.8e9, 1, 7, 0, 5.8e-6,  19,  20
                        //Index                    1, 2, 3, 4 , 5, 6, 7,     8, 9, 10,11,   12,  13  
                        if (powerresult.Length >= 7)
                        {
                            if (Convert.ToInt32(powerresult[0]) == 0 || Convert.ToInt32(powerresult[0]) == 3)
                            {
                                pkTxPowerDbm[0] = Convert.ToDouble(powerresult[4]);
                            }
                        }
                    }
                    else
                    {
                        // Any other technology reads the same modulation-average fetch and field
                        // positions as GetWlanPowerAvg, writing to index 0 regardless of Port.
                        string powerResults = SendReceiveQuery("FETCh:WLAN:MEAS:MEValuation:MODulation:AVER?");
                        string[] powerresult = powerResults.Split(new char[] { ',' });

                        //Expected response      : 0, 1, 2, 3, 4, 0,  5.8e9, 1, 7, 0, 5.8e-6,  19,  20
                        //Index                    1, 2, 3, 4 , 5, 6, 7, 8, 9, 10, 11, 12, 13  
                        if (powerresult.Length >= 13)
                        {
                            if (Convert.ToInt32(powerresult[0]) == 0 || Convert.ToInt32(powerresult[0]) == 3)
                            {
                                pkTxPowerDbm[0] = Convert.ToDouble(powerresult[12]);
                                if (powerresult.Length > 13)
                                    pkTxPowerMaxDbm[0] = Convert.ToDouble(powerresult[13]);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new WCNCustomException("GetWlanPowerPeak(Cmw) failed: " + e);
                }
            }
            else
            {
                try
                {
                   
                    // Peak, then minimum, then maximum are queried separately; a failure in any
                    // one rethrows and returns none of them.
                    pkTxPowerDbm = QueryResultWlanBitMask((_scpiForm)
                        ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":POWer" + _scpiDutIndex + ":PEAK?"
                        : ":QCOM:WLAN:CALC" + wlanType[0] + ":POW" + _scpiDutIndex + ":PEAK?");

                    pkTxPowerMinDbm = QueryResultWlanBitMask((_scpiForm)
                        ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":POWer" + _scpiDutIndex + ":PEAK:MINimum?"
                        : ":QCOM:WLAN:CALC" + wlanType[0] + ":POW" + _scpiDutIndex + ":PEAK:MIN?");

                    pkTxPowerMaxDbm = QueryResultWlanBitMask((_scpiForm)
                        ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":POWer" + _scpiDutIndex + ":PEAK:MAXimum?"
                        : ":QCOM:WLAN:CALC" + wlanType[0] + ":POW" + _scpiDutIndex + ":PEAK:MAX?");
                }
                catch (Exception e)
                {
                    throw new WCNCustomException("GetWlanPowerPeak() failed: " + e);
                }
            }
        }

        //SCPI implementation
        private void GetWlanPowerPeak2(uint dutPortMask, out double[] pkTxPowerDbm, out double[] pkTxPowerMinDbm, out double[] pkTxPowerMaxDbm, string[] wlanType)
        {
            if (_scpiTraceEnabled)
            {
                System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetWlanPowerPeak(): called");
            }

            // The arrays always have eight slots. On success, the reply's fields 12 and 13 are
            // copied into each slot whose bit is set among bits 0 to 7 of dutPortMask, from the
            // same FETCh query that GetWlanPowerAvg2 uses.
            if (this._scpi2Cmw)
            {
                pkTxPowerDbm = new double[8];
                pkTxPowerMinDbm = new double[8];
                pkTxPowerMaxDbm = new double[8];

                for (int i = 0; i < 8; i++)
                {
                    pkTxPowerDbm[i] = -999;
                    pkTxPowerMinDbm[i] = -999;
                    pkTxPowerMaxDbm[i] = -999;
                }

                try
                {
                    string powerResults = SendReceiveQuery("FETCh:WLAN:MEAS:MEValuation:MODulation:AVER?");
                    string[] powerresult = powerResults.Split(new char[] { ',' });

                    //Expected response      : 0, 1, 2, 3, 4, 0,  5.8e9, 1, 7, 0, 5.8e-6,  19,  20
                    //Index                    1, 2, 3, 4 , 5, 6, 7, 8, 9, 10, 11, 12, 13  
                    if (powerresult.Length >= 13)
                    {
                        if (Convert.ToInt32(powerresult[0]) == 0 || Convert.ToInt32(powerresult[0]) == 3)
                        {
                            for (int i = 0; i < 8; i++)
                            {
                                if (((dutPortMask >> i) & 0x1) == 1)
                                {
                                    pkTxPowerDbm[i] = Convert.ToDouble(powerresult[12]);
                                    if (powerresult.Length > 13)
                                        pkTxPowerMaxDbm[i] = Convert.ToDouble(powerresult[13]);
                                }
                            }
                       }
                    }
                }
                catch (Exception e)
                {
                    throw new WCNCustomException("GetWlanPowerPeak(Cmw) failed: " + e);
                }
            }

            else
            {
                try
                {

                    
                    // The QCOM branch ignores dutPortMask, and the array lengths come from
                    // QueryResultWlanBitMask.
                    pkTxPowerDbm = QueryResultWlanBitMask((_scpiForm)
                        ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":POWer" + _scpiDutIndex + ":PEAK?"
                        : ":QCOM:WLAN:CALC" + wlanType[0] + ":POW" + _scpiDutIndex + ":PEAK?");

                    pkTxPowerMinDbm = QueryResultWlanBitMask((_scpiForm)
                        ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":POWer" + _scpiDutIndex + ":PEAK:MINimum?"
                        : ":QCOM:WLAN:CALC" + wlanType[0] + ":POW" + _scpiDutIndex + ":PEAK:MIN?");

                    pkTxPowerMaxDbm = QueryResultWlanBitMask((_scpiForm)
                        ? ":QCOM:WLAN:CALCulate" + wlanType[1] + ":POWer" + _scpiDutIndex + ":PEAK:MAXimum?"
                        : ":QCOM:WLAN:CALC" + wlanType[0] + ":POW" + _scpiDutIndex + ":PEAK:MAX?");
                }
                catch (Exception e)
                {
                    throw new WCNCustomException("GetWlanPowerPeak() failed: " + e);
                }
            }
        }

        // SCPI implementation
        private string[] GetWlanRuTonePlan()
        {
            if (_scpiTraceEnabled)
            {
                System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetWlanRuTonePlan(): called");
            }

            try
            {
                // Query             : :NROF:QCOM:WLAN:SENS:RUTP?
                // Expected response : 0,43,OFDMA_26,OFDMA_26,OFDMA_26,OFDMA_26,OFDMA_26,OFDMA_26,OFDMA_26,OFDMA_26,OFDMA_26
                string[] tone;
                string[] strMaskResult;
                int indexInArgs;
                uint tx0_mask;
                int numPorts;
                int i;

                // Reply field 1 is the mask. The tone-plan labels follow it, one for each set bit
                // in ascending bit order. Field 0 is not examined.
                tone = (SendReceiveQuery((!_scpiForm) 
                    ? ":QCOM:WLAN:SENS:RUTP" + _scpiDutIndex + "?" : ":QCOM:WLAN:SENSe:RUTPlan" + _scpiDutIndex + "?")).Split(new char[] { ',' });
                tx0_mask = uint.Parse(tone[(indexInArgs = 1)], _numberStyleInt, _formatProvider);
                // The count returned by MaskTotalCount sizes the result and bounds the loop, so
                // only bits below that count are examined.
                numPorts = MaskTotalCount(tx0_mask);
                strMaskResult = new string[numPorts];

                // Example: the reply "0,5,OFDMA_26,OFDMA_52" with a count of 3 gives [OFDMA_26,
                // null, OFDMA_52], because bits 0 and 2 are set.
                for(i = 0; i < numPorts; i++)
                {
                    if(((tx0_mask >> i) & 0x1) != 0x0)
                    {
                        strMaskResult[i] = (((tx0_mask >> i) & 0x1) != 0x0)
                            ? tone[++indexInArgs] 
                            : "";
                    }                  
                }

                // Entries for cleared bits are never assigned and remain null.
                return strMaskResult;
            }
            catch (Exception e)
            {
                throw new WCNCustomException("GetWlanRuTonePlan() failed: " + e);
            }
        }

        // SCPI implementation of method to set peak EVM measurement method
        private void SetDsssPeakEvmMeaurementMethod(uint dutPortMask, DsssEvmMeasurementMethod[] dssEvmMethod)
        {
            if (_scpiTraceEnabled)
            {
                System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetDsssPeakEvmMeaurementMethod(): called");
            }

            // A null or empty array is rejected before any string is built or sent.
            if (dssEvmMethod == null || dssEvmMethod.Length == 0)
                throw new WCNCustomException("SetDsssPeakEvmMeaurementMethod() failed: dssEvmMethod array size = zero (0)");

            // Write command              : :NCHA:QCOM:WLAN:SENS:EVM:DMM<N/Y>Val (B010)
            // dssEvmMethod = { DsssEvmMeasurementMethod.Standard978µs,
            //                  DsssEvmMeasurementMethod.Standard2007,
            //                  DsssEvmMeasurementMethod.Standard2016 };

            string[] measMethod = new string[dssEvmMethod.Length];

            // Standard2016 maps to STD16 and Standard2007 to STD07. Every other value, including
            // Standard978µs, is sent as STD99.
            for (int i = 0; i < dssEvmMethod.Length; i++)
            {
                if (dssEvmMethod[i] == DsssEvmMeasurementMethod.Standard2016)
                {
                    measMethod[i] = "STD16";
                }
                else if (dssEvmMethod[i] == DsssEvmMeasurementMethod.Standard2007)
                {
                    measMethod[i] = "STD07";
                }
                else
                {
                    measMethod[i] = "STD99";
                }
            }

            StringBuilder stringBuilderCommand = new StringBuilder();

            // The abbreviated header takes _scpiPmas as its suffix, while the full-length header
            // appends _scpiDutIndex straight after DMM.
            if (!_scpiForm)
            {
                stringBuilderCommand.Append(":QCOM:WLAN:SENS:EVM:DMM");
                stringBuilderCommand.Append(_scpiPmas);
            }
            else
            {
                stringBuilderCommand.Append(":QCOM:WLAN:SENSe:EVM:DMM");
                stringBuilderCommand.Append(_scpiDutIndex);
            }
                // A single space separates the header from the parameter list.
                stringBuilderCommand.Append(" ");

            // dutPortMask is passed as given, without the CheckZeroMaskError step that
            // SetVsaGuardInterval applies.
            AppendBitMaskParameters(stringBuilderCommand, dutPortMask, measMethod);
            SendCommand(stringBuilderCommand);
        }

        // SCPI implementation
        private void SetVsaCaptureTime(uint dutPortMask, double[] captureTimeMsec)
        {
            // Write command              : :NCHA:QCOM:WLAN:SENS:DWEL:PMAS<N/Y> Val (B010)
            //                              :NCHA:QCOM:WLAN:SENS:DWEL:PMAS1 100e-3

            if (_scpiTraceEnabled)
            {
                System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetVsaCaptureTime(): called");
            }

            //Sets the capture lenth for VSA measurements.
            if (captureTimeMsec == null || captureTimeMsec.Length == 0)
                throw new WCNCustomException("SetVsaCaptureTime() failed: captureTimeMsec array size = zero (0)");

            //Write command              : :NCHA:QCOM:WLAN:SENS:DWEL:PMAS<N/Y> Val (B010)
            //                              :NCHA:QCOM:WLAN:SENS:DWEL:PMAS1 100e-3
            StringBuilder stringBuilderCommand = new StringBuilder();

            
            // The abbreviated header leaves everything after DWEL to _scpiPmas, while the
            // full-length header spells out :PMASk and then appends _scpiDutIndex.
            if (!_scpiForm)
            {
                stringBuilderCommand.Append(":QCOM:WLAN:SENS:DWEL");
                stringBuilderCommand.Append(_scpiPmas);    
            }
            else
            {
                stringBuilderCommand.Append(":QCOM:WLAN:SENSe:DWELl:PMASk");
                stringBuilderCommand.Append(_scpiDutIndex);
            }
            stringBuilderCommand.Append(" ");
            // The capture times are passed on unchanged; AppendBitMaskParameters turns them into
            // the parameter text next to the mask.
            AppendBitMaskParameters(stringBuilderCommand, dutPortMask, captureTimeMsec);
            SendCommand(stringBuilderCommand);
        }

        // SCPI implementation 
        private void SetVsaGuardInterval(uint dutPortMask, bool[] shortGuardInterval)
        {
            if (_scpiTraceEnabled)
            {
                System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetVsaGuardInterval(): called");
            }

            // A null or empty array is rejected before the mask is checked or anything is sent.
            if (shortGuardInterval == null || shortGuardInterval.Length == 0)
                throw new WCNCustomException("SetVsaGuardInterval() failed: shortGuardInterval array size = zero (0)");

            // The value returned by CheckZeroMaskError replaces dutPortMask before it is written
            // into the command.
            dutPortMask = CheckZeroMaskError(dutPortMask);

            // One token is built per array element, so the array length, not the number of set
            // mask bits, sets how many values are passed.
            int numPorts = shortGuardInterval.Length;
            string[] strGuardIntervals = new string[numPorts];

            //Write command              : :NROF:QCOM:WLAN:SENS:GINT:PMAS<N/Y> Val (B010) (SHOR or LONG)
            StringBuilder stringBuilderCommand = new StringBuilder();
            // The abbreviated form writes SHOR or LONG; the full-length form writes SHORt or LONG.
            // In both, true means short.
            if (!_scpiForm)
            {
                for (int i = 0; i < numPorts; i++)
                {
                    strGuardIntervals[i] = (shortGuardInterval[i]) ? "SHOR" : "LONG";
                }
                stringBuilderCommand.Append(":QCOM:WLAN:SENS:GINT");
                stringBuilderCommand.Append(_scpiPmas);
            }
            else
            {
                for (int i = 0; i < numPorts; i++)
                {
                    strGuardIntervals[i] = (shortGuardInterval[i]) ? "SHORt" : "LONG";
                }
                stringBuilderCommand.Append(":QCOM:WLAN:SENSe:GINTerval:PMASk");
                stringBuilderCommand.Append(_scpiDutIndex);
            }
           
                // Header, a space and the per-port tokens are joined, and the command is sent with
                // no reply read.
                stringBuilderCommand.Append(" ");
                AppendBitMaskParameters(stringBuilderCommand, dutPortMask, strGuardIntervals);
                SendCommand(stringBuilderCommand);
        }
    }

}
