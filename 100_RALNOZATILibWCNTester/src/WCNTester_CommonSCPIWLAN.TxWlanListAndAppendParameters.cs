/*
 * Builds and sends the SCPI text that drives a WLAN transmit list on the tester.
 * TxWlanListConfigurationStream joins a segment count and many prebuilt per-setting commands into
 * one program message, adds a duration query, and returns the parsed list duration.
 * TxWlanListQueryResults sends a fetch and then reads nine per-segment result lists, using query
 * text made by TxWlanListQueryConstructor. The Append helpers turn a port bitmask into a
 * comma-separated argument list, with one entry per set bit, for use in the per-setting commands.
 * _scpiForm picks long or short command spellings throughout, and the results path changes
 * streamInterface.IOTimeout for a while and then sets it back.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        #region IWCNTesterInterface_WLAN Implementation

        /// <summary>
        /// Writes into the caller's commandProgramMessage rather than a new builder, so anything
        /// already in it is sent first. The settings are joined in a fixed order: operation, pmask,
        /// modulation, power, smask, smask table, smask class, parameters, segment duration,
        /// measurement offset, measurement duration, bond, frequency, power reference, trigger
        /// level, trigger offset, and then average count. Example in short form with commandCount
        /// 3: the message starts ":OBVIRO:WLAN:SENS:LIST:SEGM:COUN 3", then the concatenation
        /// token, then the operation builder's text.
        /// </summary>
        private long TxWlanListConfigurationStream(int commandCount,
            StringBuilder commandProgramMessage, 
            StringBuilder commandTxOperation,
            StringBuilder commandTxTest, 
            StringBuilder commandTxPmask,
            StringBuilder commandTxConfigureModulation,
            StringBuilder commandTxConfigurePower,
            StringBuilder commandTxConfigureSmask,
            StringBuilder commandTxConfigureSmaskTable, 
            StringBuilder commandTxSmaskClass,
            StringBuilder commandTxParameters,
            StringBuilder commandTxPbond,
            StringBuilder commandTxFrequency,
            StringBuilder commandTxSegmentDuration,
            StringBuilder commandTxMeasurementOffset,
            StringBuilder commandTxMeasurementDuration, 
            StringBuilder commandTxPowerReference,
            StringBuilder commandTxTriggerLevel,
            StringBuilder commandTxTriggerOffset,
            StringBuilder commandTxAverageCount)
        {
            // config WLAN w/ clear list and set segment count
            commandProgramMessage.Append(_scpiForm
                ? ":OBVIRO:WLAN:SENSe:LIST:SEGMent:COUNt "
                : ":OBVIRO:WLAN:SENS:LIST:SEGM:COUN ");
            // StringBuilder.Append(int) writes the count as plain decimal digits, right after the
            // space that ends the command header.
            commandProgramMessage.Append(commandCount);
            // Every piece is followed by the concatenation token, so the duration query appended
            // at the end joins the last setting without any special case.
            commandProgramMessage.Append(_scpiConcatenationToken);
            // operation
            commandProgramMessage.Append(commandTxOperation);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // pmask
            commandProgramMessage.Append(commandTxPmask);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // configure modulation
            commandProgramMessage.Append(commandTxConfigureModulation);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // configure power
            commandProgramMessage.Append(commandTxConfigurePower);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // configure smask
            commandProgramMessage.Append(commandTxConfigureSmask);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // configure smask table
            commandProgramMessage.Append(commandTxConfigureSmaskTable);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // smask class
            commandProgramMessage.Append(commandTxSmaskClass);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // parameters
            commandProgramMessage.Append(commandTxParameters);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // segment duration
            commandProgramMessage.Append(commandTxSegmentDuration);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // measurement offset
            commandProgramMessage.Append(commandTxMeasurementOffset);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // measurement duration
            commandProgramMessage.Append(commandTxMeasurementDuration);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // program bond
            commandProgramMessage.Append(commandTxPbond);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // frequency
            commandProgramMessage.Append(commandTxFrequency);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // Power Reference
            commandProgramMessage.Append(commandTxPowerReference);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // Trigger level
            commandProgramMessage.Append(commandTxTriggerLevel);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // Trigger offset
            commandProgramMessage.Append(commandTxTriggerOffset);
            commandProgramMessage.Append(_scpiConcatenationToken);
            // Average count
            commandProgramMessage.Append(commandTxAverageCount);
            // This token after the average count is what separates the settings from the duration
            // query that comes next.
            commandProgramMessage.Append(_scpiConcatenationToken);

            // Only the final append, the send and the parse sit inside the try. A failure in the
            // string building above would surface unwrapped.
            try
            {
                // get the total duration for the list
                commandProgramMessage.Append(_scpiForm
                    ? ":OBVIRO:WLAN:SENSe:LIST:CONFigure:DURation?"
                    : ":OBVIRO:WLAN:SENS:LIST:CONF:DUR?");
                // The whole accumulated message goes out in one SendReceiveQuery call, with 5000
                // as its second argument. The reply must be a whole number under _numberStyleInt
                // and _formatProvider, or long.Parse throws and the catch below wraps the error.
                long listDuration = long.Parse(SendReceiveQuery(
                    commandProgramMessage, 5000), _numberStyleInt, _formatProvider);
                return listDuration;
            }
            catch (Exception ex)
            {
                // Errors from the send and from the parse both end up here and are rethrown as
                // WCNCustomException with the inner exception's full text. The caller's builder
                // still holds everything appended above.
                throw new WCNCustomException("TxWlanListConfigurationStream() failed: " + ex);
            }
        }

        /// <summary>
        /// Builds one query per result type. Each query has a long SCPI form and a short form,
        /// chosen by _scpiForm. The wlanType text is inserted straight after CALC, so the default
        /// "" gives the plain ":OBVIRO:WLAN:CALC:LIST:..." path. Each call returns new builders,
        /// so callers may append to them freely.
        /// </summary>
        private void TxWlanListQueryConstructor(
            out StringBuilder queryTxEvmDb, 
            out StringBuilder queryTxEvmMinDb, 
            out StringBuilder queryTxEvmMaxDb, 
            out StringBuilder queryTxEvmRateMbps, 
            out StringBuilder queryTxAmpImbDb, 
            out StringBuilder queryTxPhaseImbDeg, 
            out StringBuilder queryTxCarrierFreqErrorPpm,
            out StringBuilder queryTxSymbolClockErrorPpm,
            out StringBuilder queryTxLoLeakageDbc,
            out StringBuilder queryTxPowerAvgDbm,
            out StringBuilder queryTxPowerAvgMinDbm, 
            out StringBuilder queryTxPowerAvgMaxDbm, 
            out StringBuilder queryTxPowerPkDbm, 
            out StringBuilder queryTxPowerPkMinDbm, 
            out StringBuilder queryTxPowerPkMaxDbm,
            out StringBuilder queryTxMarginsViolationPct, 
            out StringBuilder queryTxMarginsDbr,  
            out StringBuilder queryTxMarginsFreqHz, 
            out StringBuilder queryTxMarginsEndpointStartFreqHz, 
            out StringBuilder queryTxMarginsEndpointStopFreqHz,
            out StringBuilder queryTxSpectralFlatnessSubcarrierNumber,
            out StringBuilder queryTxSpectralFlatnessDb,
            string wlanType = "")
        {
            // construct the list query
            queryTxEvmDb  = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:EVM?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:EVM?");

            // The min and max EVM queries add a MINimum or MAXimum node after the plain EVM path.
            // In short form they end in MIN? and MAX?.
            queryTxEvmMinDb = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:EVM:MINimum?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:EVM:MIN?");

            queryTxEvmMaxDb = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:EVM:MAXimum?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:EVM:MAX?");
            
            queryTxEvmRateMbps = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:RATE?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:RATE?");
            
            queryTxAmpImbDb = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:EAMPlitude?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:EAMP?");

            queryTxPhaseImbDeg = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:EPHase?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:EPH?");
            
            // The out parameters may be assigned in any order, because C# only needs every one of
            // them to be set before the method returns.
            queryTxSymbolClockErrorPpm = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:ECLock:PPM?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:ECL?");
            
            queryTxCarrierFreqErrorPpm = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:EFRequency:PPM?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:EFR?");

            queryTxLoLeakageDbc = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:LEAKage?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:LEAK?");
            
            queryTxPowerAvgDbm = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:POWer:AVERage?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:POW:AVER?");
                
            // In long form the average-power min and max nodes are written in full capitals,
            // MINIMUM and MAXIMUM, and the short forms use MIN and MAX.
            queryTxPowerAvgMinDbm = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:POWer:AVERage:MINIMUM?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:POW:AVER:MIN?");
            
            queryTxPowerAvgMaxDbm = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:POWer:AVERage:MAXIMUM?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:POW:AVER:MAX?");

            queryTxPowerPkDbm = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:POWer:PEAK?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:POW:PEAK?");
            
            queryTxPowerPkMinDbm = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:POWer:PEAK:MINIMUM?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:POW:PEAK:MIN?");
            
            queryTxPowerPkMaxDbm = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:POWer:PEAK:MAXIMUM?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:POW:PEAK:MAX?");
            
            // The five spectral-mask margin queries share the SMASk:MARGin path and differ only in
            // the nodes after it: violation, power, frequency, and the start and stop frequency
            // endpoints.
            queryTxMarginsViolationPct = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:SMASk:MARGin:VIOLation?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:SMAS:MARG:VIOL?");

            queryTxMarginsDbr = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:SMASk:MARGin:POWer?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:SMAS:MARG:POW?");
            
            queryTxMarginsFreqHz = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:SMASk:MARGin:FREQuency?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:SMAS:MARG:FREQ?");
            
            queryTxMarginsEndpointStartFreqHz = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:SMASk:MARGin:FREQuency:ENDPoints:STARt?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:SMAS:MARG:FREQ:ENDP:STAR?");
            
            queryTxMarginsEndpointStopFreqHz = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:SMASk:MARGin:FREQuency:ENDPoints:STOP?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:SMAS:MARG:FREQ:ENDP:STOP?");
            
            // The two spectral flatness queries share the SFLatness node, one ending in SUBCarrier
            // and the other in POWer.
            queryTxSpectralFlatnessSubcarrierNumber = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:SFLatness:SUBCarrier?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:SFL:SUBC?");
            
            queryTxSpectralFlatnessDb = new StringBuilder(_scpiForm
                ? ":OBVIRO:WLAN:CALCulate" + wlanType + ":LIST:SEGMent:SFLatness:POWer?"
                : ":OBVIRO:WLAN:CALC" + wlanType + ":LIST:SEGM:SFL:POW?");
        }

        /// <summary>
        /// Reads nine result lists for the list that was just measured. Each output array comes
        /// from one QueryResultListDouble call that takes segmentPortMask and one query builder.
        /// The out arrays are only set when every read succeeds. On any failure an exception leaves
        /// the method, so callers never see partial outputs.
        /// </summary>
        private void TxWlanListQueryResults(uint[] segmentPortMask, out double[] evmDb, 
            out double[] evmRateMbps, out double[] ampImbDb, out double[] phaseImbDeg, 
            out double[] carrierFreqErrorPpm, out double[] symbolClockErrorPpm, 
            out double[] loLeakageDbc, out double[] txPowerAvgDbm, 
            out double[] marginsViolationPct)
        {
            // TxWlanListQueryConstructor needs a variable for each of its out parameters, so all
            // of these are declared even though only some are read below.
            StringBuilder queryTxEvmDb, queryTxEvmMinDb, queryTxEvmMaxDb, queryTxEvmRateMbps, queryTxAmpImbDb, queryTxPhaseImbDeg, queryTxCarrierFreqErrorPpm,
                queryTxSymbolClockErrorPpm, queryTxLoLeakageDbc, queryTxPowerAvgDbm, queryTxPowerAvgMinDbm, queryTxPowerAvgMaxDbm,
                queryTxPowerPkDbm, queryTxPowerPkMinDbm, queryTxPowerPkMaxDbm, queryTxMarginsViolationPct, queryTxMarginsDbr,
                queryTxMarginsFreqHz, queryTxMarginsEndpointStartFreqHz, queryTxMarginsEndpointStopFreqHz,
                queryTxSpectralFlatnessSubcarrierNumber, queryTxSpectralFlatnessDb;

            // construct the list query
            TxWlanListQueryConstructor(out queryTxEvmDb, out queryTxEvmMinDb, out queryTxEvmMaxDb,
                out queryTxEvmRateMbps, out queryTxAmpImbDb, out queryTxPhaseImbDeg, out queryTxCarrierFreqErrorPpm,
                out queryTxSymbolClockErrorPpm, out queryTxLoLeakageDbc, out queryTxPowerAvgDbm,
                out queryTxPowerAvgMinDbm, out queryTxPowerAvgMaxDbm, out queryTxPowerPkDbm,
                out queryTxPowerPkMinDbm, out queryTxPowerPkMaxDbm, out queryTxMarginsViolationPct, out queryTxMarginsDbr,
                out queryTxMarginsFreqHz, out queryTxMarginsEndpointStartFreqHz, out queryTxMarginsEndpointStopFreqHz,
                out queryTxSpectralFlatnessSubcarrierNumber, out queryTxSpectralFlatnessDb, "");

            // List Query
            // See Programming Manual for query formats.
            try
            {
                // The read-trace timeout is set before the fetch so the long list reads can
                // finish. Both the success path and the catch set _ioTimeoutDefault again, so
                // later commands always run with the normal timeout.
                streamInterface.IOTimeout = _ioTimeoutReadTrace;
                // The same timeout as whole milliseconds. A 20-second TimeSpan gives 20000, and
                // the cast to long drops any fractional millisecond. This value is passed to every
                // list query.
                long ioTime = (long)(_ioTimeoutReadTrace).TotalMilliseconds;

                // The fetch command is sent before any list query, so each query below reads the
                // results of this one fetch.
                SendCommand(new StringBuilder(_scpiForm
                    ? ":OBVIRO:WLAN:SENSe:LIST:SEGMent:FETCh"
                    : ":OBVIRO:WLAN:SENS:LIST:SEGM:FETC"));
                // Each call reads one list for the ports in segmentPortMask. The order of these
                // calls fixes the order of traffic on the stream.
                evmDb = QueryResultListDouble(segmentPortMask, queryTxEvmDb,  ioTime);
                evmRateMbps = QueryResultListDouble(segmentPortMask, queryTxEvmRateMbps, ioTime);
                ampImbDb = QueryResultListDouble(segmentPortMask, queryTxAmpImbDb, ioTime);
                phaseImbDeg = QueryResultListDouble(segmentPortMask, queryTxPhaseImbDeg, ioTime);
                carrierFreqErrorPpm = QueryResultListDouble(segmentPortMask, queryTxCarrierFreqErrorPpm, ioTime);
                symbolClockErrorPpm = QueryResultListDouble(segmentPortMask, queryTxSymbolClockErrorPpm, ioTime);
                loLeakageDbc = QueryResultListDouble(segmentPortMask, queryTxLoLeakageDbc, ioTime);
                txPowerAvgDbm = QueryResultListDouble(segmentPortMask, queryTxPowerAvgDbm, ioTime);
                marginsViolationPct = QueryResultListDouble(segmentPortMask, queryTxMarginsViolationPct, ioTime);
                // Sets the normal timeout again only after the last list read has returned.
                streamInterface.IOTimeout = _ioTimeoutDefault;
            }
            catch (Exception ex)
            {
                // The default timeout is set again before the error is rethrown, so a failed read
                // does not leave the long timeout in place.
                streamInterface.IOTimeout = _ioTimeoutDefault;
                throw new WCNCustomException("TxWlanListQueryResults() failed: " + ex);
            }

            // Reached only after all nine out arrays have been assigned inside the try.
            return;
        }

        /// <summary>
        /// Appends portMask as a decimal number, then one ",PRE" or ",FULL" for each set bit,
        /// scanning from bit 0 upward. With more than one value, the values are used one per set
        /// bit in turn, so the array needs as many entries as there are set bits, not as many as
        /// the highest bit position. Example: portMask 5 (binary 101) with [preambleOnly, full]
        /// gives "5,PRE,FULL".
        /// </summary>
        private void AppendActiveMaskParameters(StringBuilder commands, uint portMask, ChannelEstimationOption[] values)
        {
            commands.Append(portMask);
            // A one-element array always acts as the value for every port, even when only one bit
            // is set. Any option other than preambleOnly becomes FULL.
            if (values.Length == 1)
            {
                string value = (values[0] == ChannelEstimationOption.preambleOnly ? "PRE" : "FULL");
                // A do-while runs at least once, so portMask 0 appends just "0" and no values. The
                // right shift on a uint fills with zeros, so the loop ends after at most 32
                // passes.
                do
                {
                    if ((portMask & 1) != 0)
                    {
                        commands.Append(",");
                        commands.Append(value);
                    }
                    portMask = portMask >> 1;
                } while (portMask != 0);
            }
            else
            {
                try
                {
                    // valueIndex counts consumed values, not bit positions.
                    int valueIndex = 0;
                    do
                    {
                        if ((portMask & 1) != 0)
                        {
                            commands.Append(",");
                            // The post-increment advances only when a bit is set. An array with
                            // fewer entries than set bits, including an empty array with a nonzero
                            // mask, throws IndexOutOfRangeException here.
                            commands.Append(values[valueIndex++] == ChannelEstimationOption.preambleOnly ? "PRE" : "FULL");
                        }
                        portMask = portMask >> 1;
                    } while (portMask != 0);
                }
                catch (Exception ex)
                {
                    // The builder keeps whatever was appended before the failure: the mask digits
                    // and any values already written.
                    throw new WCNCustomException(string.Format("AppendActiveMaskParameters() failed: {0}, value(s)= {1}, {2}", portMask, values, ex));
                }
            }
        }

        /// <summary>
        /// Gives the same output shape as AppendActiveMaskParameters, but with several values they
        /// are indexed by bit position. The entry for bit n is values[n], and entries for clear
        /// bits are skipped. Example: portMask 5 with [preambleOnly, full, full] gives
        /// "5,PRE,FULL", and values[1] is never read. The array must reach the highest set bit.
        /// </summary>
        private void AppendBitMaskParameters(StringBuilder commands, uint portMask, CfoEstimationOption[] values)
        {
            commands.Append(portMask);
            // One value is repeated for every set bit. Anything other than preambleOnly is written
            // as FULL.
            if (values.Length == 1)
            {
                string value = (values[0] == CfoEstimationOption.preambleOnly ? "PRE" : "FULL");
                // portMask 0 still runs the loop once and appends only "0".
                do
                {
                    if ((portMask & 1) != 0)
                    {
                        commands.Append(",");
                        commands.Append(value);
                    }
                    portMask = portMask >> 1;
                } while (portMask != 0);
            }
            else
            {
                try
                {
                    int valueIndex = 0;
                    do
                    {
                        if ((portMask & 1) != 0)
                        {
                            commands.Append(",");
                            commands.Append(values[valueIndex] == CfoEstimationOption.preambleOnly ? "PRE" : "FULL");
                        }
                        // valueIndex grows on every bit, set or clear, which keeps it equal to the
                        // bit position.
                        valueIndex++;
                        portMask = portMask >> 1;
                    } while (portMask != 0);
                }
                catch (Exception ex)
                {
                    // Index errors and any other failure are wrapped. The builder keeps the text
                    // appended so far.
                    throw new WCNCustomException(string.Format("AppendBitMaskParameters() failed: {0}, value(s)= {1}, {2}", portMask, values, ex));
                }
            }
        }

        /// <summary>
        /// This ChannelEstimationOption overload indexes values by bit position.
        /// AppendActiveMaskParameters takes the same enum but uses one value per set bit, so pick
        /// the helper that matches how the caller lays out its array.
        /// </summary>
        private void AppendBitMaskParameters(StringBuilder commands, uint portMask, ChannelEstimationOption[] values)
        {
            commands.Append(portMask);
            if (values.Length == 1)
            {
                string value = (values[0] == ChannelEstimationOption.preambleOnly ? "PRE" : "FULL");
                do
                {
                    if ((portMask & 1) != 0)
                    {
                        commands.Append(",");
                        commands.Append(value);
                    }
                    portMask = portMask >> 1;
                } while (portMask != 0);
            }
            else
            {
                try
                {
                    int valueIndex = 0;
                    do
                    {
                        if ((portMask & 1) != 0)
                        {
                            commands.Append(",");
                            commands.Append(values[valueIndex] == ChannelEstimationOption.preambleOnly ? "PRE" : "FULL");
                        }
                        valueIndex++;
                        // Moving the index on every bit lets a caller keep one array slot per port
                        // number.
                        portMask = portMask >> 1;
                    } while (portMask != 0);
                }
                catch (Exception ex)
                {
                    throw new WCNCustomException(string.Format("AppendBitMaskParameters() failed: {0}, value(s)= {1}, {2}", portMask, values, ex));
                }
            }
        }

        /// <summary>
        /// Writes BCC and LDPC by name, and any other FORWARD_ERROR_CORRECTION value is written as
        /// NONE. Example: portMask 2 with [LDPC] gives "2,LDPC". With several values, the entry for
        /// each set bit is read at that bit's position.
        /// </summary>
        private void AppendBitMaskParameters(StringBuilder commands, uint portMask, FORWARD_ERROR_CORRECTION[] values)
        {
            commands.Append(portMask);
            if (values.Length == 1)
            {
                string value = (values[0] == FORWARD_ERROR_CORRECTION.BCC ? "BCC" :
                    (values[0] == FORWARD_ERROR_CORRECTION.LDPC ? "LDPC" : "NONE"));
                do
                {
                    if ((portMask & 1) != 0)
                    {
                        commands.Append(",");
                        commands.Append(value);
                    }
                    portMask = portMask >> 1;
                } while (portMask != 0);
            }
            else
            {
                try
                {
                    int valueIndex = 0;
                    do
                    {
                        if ((portMask & 1) != 0)
                        {
                            commands.Append(",");
                            commands.Append(values[valueIndex] == FORWARD_ERROR_CORRECTION.BCC ? "BCC" :
                                (values[valueIndex] == FORWARD_ERROR_CORRECTION.LDPC ? "LDPC" : "NONE"));
                        }
                        // The index follows the bit position, so values[0] belongs to bit 0 even
                        // when bit 0 is clear.
                        valueIndex++;
                        portMask = portMask >> 1;
                    } while (portMask != 0);
                }
                catch (Exception ex)
                {
                    throw new WCNCustomException(string.Format("AppendBitMaskParameters() failed: {0}, value(s)= {1}, {2}", portMask, values, ex));
                }
            }
        }

        /// <summary>
        /// Sends the LINK_DIRECTION member name in upper case, as made by ToString().ToUpper().
        /// Renaming an enum member changes the text sent, and ToUpper follows the current culture.
        /// Several values are indexed by bit position.
        /// </summary>
        private void AppendBitMaskParameters(StringBuilder commands, uint portMask, LINK_DIRECTION[] values)
        {
            commands.Append(portMask);
            if (values.Length == 1)
            {
                // The upper-cased name is worked out once and reused for every set bit.
                string value = values[0].ToString().ToUpper();
                do
                {
                    if ((portMask & 1) != 0)
                    {
                        commands.Append(",");
                        commands.Append(value);
                    }
                    portMask = portMask >> 1;
                } while (portMask != 0);
            }
            else
            {
                try
                {
                    int valueIndex = 0;
                    do
                    {
                        if ((portMask & 1) != 0)
                        {
                            commands.Append(",");
                            commands.Append(values[valueIndex].ToString().ToUpper());
                        }
                        valueIndex++;
                        portMask = portMask >> 1;
                    } while (portMask != 0);
                }
                catch (Exception ex)
                {
                    throw new WCNCustomException(string.Format("AppendBitMaskParameters() failed: {0}, value(s)= {1}, {2}", portMask, values, ex));
                }
            }
        }

        /// <summary>
        /// Maps each PPDU_TYPE to a short token and throws on any type it does not list. With
        /// several values, the entry for each set bit is taken at that bit's position.
        /// </summary>
        private void AppendBitMaskParameters(StringBuilder commands, uint portMask, PPDU_TYPE[] values)
        {
            commands.Append(portMask);
            string value;
            int valueIndex;
            if (values.Length == 1)
            {
                // A single value is mapped once before the loop: SingleUser to SU, MultipleUsers
                // to MU, ExtRangeSingleUser to ERSU and Trigger to TRIG. An unmapped value throws
                // even when portMask is 0, but only after the mask digits have been appended.
                switch (values[0])
                {
                    case PPDU_TYPE.SingleUser:
                        value = "SU";
                        break;
                    case PPDU_TYPE.MultipleUsers:
                        value = "MU";
                        break;
                    case PPDU_TYPE.ExtRangeSingleUser:
                        value = "ERSU";
                        break;
                    case PPDU_TYPE.Trigger:
                        value = "TRIG";
                        break;
                    default:
                        // This throw is outside any try, so it reaches the caller as is, without a
                        // second wrap.
                        throw new WCNCustomException("AppendBitMaskParameters() failed: " + portMask + ", value= " + values[0]);
                }
                do
                {
                    if ((portMask & 1) != 0)
                    {
                        commands.Append(",");
                        commands.Append(value);
                    }
                    portMask = portMask >> 1;
                } while (portMask != 0);
            }
            else
            {
                try
                {
                    valueIndex = 0;
                    do
                    {
                        if ((portMask & 1) != 0)
                        {
                            commands.Append(",");
                            // Each set bit maps its own entry. The switch runs only for set bits,
                            // so unmapped values at clear positions pass without error.
                            switch (values[valueIndex])
                            {
                                case PPDU_TYPE.SingleUser:
                                    commands.Append("SU");
                                    break;
                                case PPDU_TYPE.MultipleUsers:
                                    commands.Append("MU");
                                    break;
                                case PPDU_TYPE.ExtRangeSingleUser:
                                    commands.Append("ERSU");
                                    break;
                                case PPDU_TYPE.Trigger:
                                    commands.Append("TRIGGER");
                                    break;
                                default:
                                    // This exception is thrown inside the try, so the catch below
                                    // wraps it again in a second WCNCustomException.
                                    throw new WCNCustomException("AppendBitMaskParameters() failed: " + portMask + ", value= " + values[valueIndex]);
                            }
                        }
                        valueIndex++;
                        portMask = portMask >> 1;
                    } while (portMask != 0);
                }
                catch (Exception ex)
                {
                    throw new WCNCustomException(string.Format("AppendBitMaskParameters() failed: {0}, value(s)= {1}, {2}", portMask, values, ex));
                }
            }
        }

        /// <summary>
        /// Sends each WLAN_STANDARD member name exactly as ToString() returns it, with no change of
        /// case. Several values are indexed by bit position, as in the other
        /// AppendBitMaskParameters overloads.
        /// </summary>
        private void AppendBitMaskParameters(StringBuilder commands, uint portMask, WLAN_STANDARD[] values)
        {
            commands.Append(portMask);
            if (values.Length == 1)
            {
                string value =  values[0].ToString();
                do
                {
                    if ((portMask & 1) != 0)
                    {
                        commands.Append(",");
                        commands.Append(value);
                    }
                    portMask = portMask >> 1;
                } while (portMask != 0);
            }
            else
            {
                try
                {
                    int valueIndex = 0;
                    do
                    {
                        if ((portMask & 1) != 0)
                        {
                            commands.Append(",");
                            commands.Append(values[valueIndex].ToString());
                        }
                        valueIndex++;
                        portMask = portMask >> 1;
                    } while (portMask != 0);
                }
                catch (Exception ex)
                {
                    throw new WCNCustomException(string.Format("AppendBitMaskParameters() failed: {0}, value(s)= {1}, {2}", portMask, values, ex));
                }
            }
        }

        /// <summary>
        /// Each set bit adds ",'name',length", where the name and length come from
        /// GetWaveformParameters for that port's rate. Example: portMask 3 with one rate that
        /// yields name w and length n gives "3,'w',n,'w',n". With several rates, rate[n] serves bit
        /// n.
        /// </summary>
        private void AppendBitMaskWaveformParameters(StringBuilder commands, uint portMask, WLAN_RATE[] rate)
        {
            commands.Append(portMask);
            if (rate.Length == 1)
            {
                int length;
                // With a single rate, GetWaveformParameters is called only once and its result is
                // reused for every set bit.
                string value = GetWaveformParameters(rate[0], out length);
                do
                {
                    if ((portMask & 1) != 0)
                    {
                        commands.Append(",'");
                        commands.Append(value);
                        commands.Append("',");
                        commands.Append(length);
                    }
                    portMask = portMask >> 1;
                } while (portMask != 0);
            }
            else
            {
                try
                {
                    int rateIndex = 0;
                    do
                    {
                        if ((portMask & 1) != 0)
                        {
                            commands.Append(",'");
                            int length;
                            // With several rates, GetWaveformParameters runs once per set bit. The
                            // length is declared inside the block, so each entry gets its own.
                            commands.Append(GetWaveformParameters(rate[rateIndex], out length));
                            commands.Append("',");
                            commands.Append(length);
                        }
                        rateIndex++;
                        portMask = portMask >> 1;
                    } while (portMask != 0);
                }
                catch (Exception ex)
                {
                    // Failures from indexing and from GetWaveformParameters are wrapped alike. The
                    // builder keeps the entries written before the failure.
                    throw new WCNCustomException(string.Format("AppendBitMaskWaveformParameters() failed: {0}, rate= {1}, {2}", portMask, rate[0], ex));
                }
            }
        }

        /// <summary>
        /// For the same inputs this writes the same text as AppendBitMaskWaveformParameters: the
        /// mask digits, then a quoted name and a length for each set bit, with rates indexed by bit
        /// position.
        /// </summary>
        private void AppendBitMaskWaveformStandardParameters(StringBuilder commands, uint portMask, WLAN_RATE[] rate)
        {
            commands.Append(portMask);
            if (rate.Length == 1)
            {
                int length;
                string value = GetWaveformParameters(rate[0], out length);

                // waveform
                do
                {
                    if ((portMask & 1) != 0)
                    {
                        commands.Append(",'");
                        commands.Append(value);
                        commands.Append("',");
                        commands.Append(length);
                    }
                    portMask = portMask >> 1;
                } while (portMask != 0);
            }
            else
            {
                try
                {
                    int rateIndex = 0;
                    do
                    {
                        if ((portMask & 1) != 0)
                        {
                            commands.Append(",'");
                            int length;
                            commands.Append(GetWaveformParameters(rate[rateIndex], out length));
                            commands.Append("',");
                            commands.Append(length);
                        }
                        rateIndex++;
                        portMask = portMask >> 1;
                    } while (portMask != 0);
                }
                catch (Exception ex)
                {
                    // Any failure in the per-rate loop, whether indexing or GetWaveformParameters,
                    // is wrapped here.
                    throw new WCNCustomException(string.Format("AppendBitMaskWaveformParameters() failed: {0}, rate= {1}, {2}", portMask, rate[0], ex));
                }
            }
        }

        /// <summary>
        /// Unlike the other waveform helpers, this one writes no mask digits and no leading comma.
        /// Example: portMask 6 (binary 110) with per-bit rates gives "'a',na,'b',nb" from rate[1]
        /// and rate[2], and portMask 0 appends nothing at all.
        /// </summary>
        private void AppendBitMaskWaveformTextData(StringBuilder commands, uint portMask, WLAN_RATE[] rate)
        {
            // first starts false so the first entry gets no comma. After that, every entry is
            // preceded by one.
            bool first = false;

            if (rate.Length == 1)
            {
                int length;
                string value = GetWaveformParameters(rate[0], out length);

                do
                {
                    if ((portMask & 1) != 0)
                    {
                        // The comma goes before each entry after the first, so the list never
                        // starts or ends with a separator.
                        if (first) commands.Append(",");
                        else first = true;
                        commands.Append("'");
                        commands.Append(value);
                        commands.Append("',");
                        commands.Append(length);
                    }
                    portMask = portMask >> 1;
                } while (portMask != 0);
            }
            else
            {
                try
                {
                    int rateIndex = 0;
                    do
                    {
                        if ((portMask & 1) != 0)
                        {
                            if (first) commands.Append(",");
                            else first = true;

                            commands.Append("'");
                            int length;
                            commands.Append(GetWaveformParameters(rate[rateIndex], out length));
                            commands.Append("',");
                            commands.Append(length);
                        }
                        // rateIndex follows the bit position, as in the other bitmask helpers.
                        rateIndex++;
                        portMask = portMask >> 1;
                    } while (portMask != 0);
                }
                catch (Exception ex)
                {
                    throw new WCNCustomException(string.Format("AppendBitMaskWaveformParameters() failed: {0}, rate= {1}, {2}", portMask, rate, ex));
                }
            }
        }

        /// <summary>
        /// Appends the mask, then the count, then exactly count values. The mask is only written
        /// and is never used to choose values. Example: mask 3, count 2 and one value X give
        /// "3,2,X,X".
        /// </summary>
        private void AppendMaskCountParameters(StringBuilder commands, uint portMask, int count, CodingType[] values)
        {
            commands.Append(portMask);
            commands.Append(",");
            commands.Append(count);
            if (values.Length == 1)
            {
                // A single value is repeated count times. A count of zero or less writes no
                // values.
                for (int valueIndex = 0; valueIndex < count; valueIndex++)
                {
                    commands.Append(",");
                    // The enum is boxed and passed to Append(object), which writes its ToString()
                    // text, normally the member name.
                    commands.Append(values[0]);
                }
            }
            else
            {
                try
                {
                    // With several values, values[0] to values[count-1] are used in order, so the
                    // array needs at least count entries or this loop throws.
                    for (int valueIndex = 0; valueIndex < count; valueIndex++)
                    {
                        commands.Append(",");
                        commands.Append(values[valueIndex]);
                    }
                }
                catch (Exception ex)
                {
                    // The builder keeps the mask, the count and any values written before the
                    // failure.
                    throw new WCNCustomException(string.Format("AppendMaskCountParameters() failed: {0}, value(s)= {1}, {2}", portMask, values, ex));
                }
            }
        }
        #endregion
    }
}
