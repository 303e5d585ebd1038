/*
 * Validates WLAN test parameters and builds SCPI command text for a multi-port tester. The checks
 * match substrings of a WLAN rate or standard enum name against stream counts, port masks and
 * channel bandwidths, and throw WCNCustomException on a mismatch. The configuration Append methods
 * write into a caller-owned StringBuilder. Each first adds _scpiConcatenationToken when the
 * builder already holds text not ending in it, so calls chain into one command string, and
 * _scpi2Cmw, _scpiForm, _scpiPmas and _scpiDutIndex select the command dialect. Combine80p80Masks
 * pairs the bonded ports of 80+80 waveforms and passes each pair, with the caller's result arrays
 * by ref, to Combine80p80MaskResults. The FillArrayElements overloads widen a short per-port array
 * to the port count.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using RALNOZA.TILib.LibraryManager;

#pragma warning disable 419

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        #region COMMON WLAN Private Methods 
        /// <summary>
        /// For every port whose rate name contains 80P80 or 80C80 and whose bit is still set in
        /// dutPortMask, finds its single bonded partner port, orders the pair by channel frequency,
        /// and picks the Combine80p80MaskResults mode from the spacing between the two channels.
        /// rate, portBonding and channelFreqHz are passed through FillArrayElements with the port
        /// count, because the loop indexes them up to portMaskTotal - 1. A null portBonding becomes
        /// a one-element array holding 0, so any 80+80 port then fails the check below.
        /// </summary>
        private void Combine80p80Masks(uint dutPortMask, WLAN_RATE[] rate, uint[] portBonding, double[] channelFreqHz,
                ref double[] avgTxPowerDbm, ref double[] marginsViolationPct, ref double[][] marginsDbr, ref double[][] marginsFreqHz)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] Combine80p80Masks(): called");

            if (rate == null || rate.Length == 0) throw new WCNCustomException("Combine80p80Masks() failed: rate array size = zero (0)");
            if (channelFreqHz == null || channelFreqHz.Length == 0) throw new WCNCustomException("Combine80p80Masks() failed: channelFreqHz array size = zero (0)");

            uint portMask = 1;
            uint bondingCombinedMask;
            int portMaskTotal = MaskTotalCount(dutPortMask);

            FillArrayElements(portMaskTotal, ref rate);

            if (portBonding == null) portBonding = new uint[1];
            FillArrayElements(portMaskTotal, ref portBonding);
            FillArrayElements(portMaskTotal, ref channelFreqHz);

            for (int portIndex = 0; portIndex < portMaskTotal; portIndex++)
            { 
                if ((rate[portIndex].ToString().Contains("80P80") || rate[portIndex].ToString().Contains("80C80")))
                { 
                    if (((dutPortMask >> portIndex) & 1) == 1) 
                    { 
                        // The bonding mask for an 80+80 port must name its partner; 0 means none
                        // was given.
                        if (portBonding[portIndex] == 0) throw new WCNCustomException("Combine80p80Masks() failed: the 80+80 rate must specify the port-bonding for port-mask " + (portMask << portIndex));
                        // The port's own bit OR the bonding mask must give exactly two ports. For
                        // example, port 0 with bonding 4 gives mask 5, ports 0 and 2; bonding 6
                        // with port 0 gives three ports and throws.
                        if (MaskActiveCount((portMask << portIndex) | portBonding[portIndex]) != 2) throw new WCNCustomException("Combine80p80Masks() failed: the 80+80 rate must use TWO bonded ports; port-mask " + (portMask << portIndex) + " port-bonding (" + ((portMask << portIndex) | portBonding[portIndex]) + ") is NOT two bonded ports");
                        // A numeric comparison: a bonding mask larger than the remaining
                        // dutPortMask is rejected. Because dutPortMask shrinks as pairs are
                        // consumed, this compares against the ports not yet combined.
                        if (portBonding[portIndex] > dutPortMask) throw new WCNCustomException("Combine80p80Masks() failed: port-mask " + (portMask << portIndex) + " port-bonding (" + portBonding[portIndex] + ")  is greater than tested ports");

                        // Removes this port's own bit, leaving only the partner's bit. With port 0
                        // and bonding 5, this leaves 4.
                        bondingCombinedMask = ~(portMask << portIndex) & portBonding[portIndex];
                        int portIndex1 = portIndex;
                        // The base-2 logarithm of the single remaining bit is the partner's port
                        // index, e.g. 4 gives 2.
                        int portIndex2 = (int)Math.Log(bondingCombinedMask, 2);

                        // Swaps the pair so portIndex1 is the lower-frequency channel. The -1 Hz
                        // tolerance keeps equal frequencies from being swapped.
                        if ((channelFreqHz[portIndex2] - channelFreqHz[portIndex1]) < -1) { int temp = portIndex1; portIndex1 = portIndex2; portIndex2 = temp; }
                        // Truncated to whole hertz. For example, channels at 5.21 GHz and 5.29 GHz
                        // give 80000000, the adjacent-segment case (true, true, 0). A spacing of
                        // 160 or 165 MHz takes the (false, false, 1) case. Any other spacing calls
                        // neither case, but the ports are still consumed.
                        int chBonding = (int)Math.Abs(channelFreqHz[portIndex2] - channelFreqHz[portIndex1]);
                        if (chBonding == 80e6 || chBonding == 85e6) Combine80p80MaskResults(portIndex1, portIndex2, channelFreqHz[portIndex1], channelFreqHz[portIndex2], ref avgTxPowerDbm, ref marginsViolationPct, ref marginsDbr, ref marginsFreqHz, true, true, 0);
                        else if (chBonding == 160e6 || chBonding == 165e6) Combine80p80MaskResults(portIndex1, portIndex2, channelFreqHz[portIndex1], channelFreqHz[portIndex2], ref avgTxPowerDbm, ref marginsViolationPct, ref marginsDbr, ref marginsFreqHz, false, false, 1);
                        // Clears both bonded ports from dutPortMask, so the partner fails the bit
                        // test when the loop reaches its index and the pair is not combined twice.
                        // With dutPortMask 5 and bonding 5, the mask becomes 0 and port 2 is
                        // skipped.
                        dutPortMask &= ~portBonding[portIndex];
                    }
                }
            }
        }

        /// <summary>
        /// Same pairing as the WLAN_RATE overload, but keyed on a WLAN_STANDARD. The name is
        /// upper-cased before matching, so 80p80 in any case selects the port.
        /// </summary>
        private void Combine80p80Masks(uint dutPortMask, WLAN_STANDARD[] standard, uint[] portBonding, double[] channelFreqHz,
                ref double[] avgTxPowerDbm, ref double[] marginsViolationPct, ref double[][] marginsDbr, ref double[][] marginsFreqHz)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] Combine80p80Masks(): called");

            if (standard == null || standard.Length == 0) throw new WCNCustomException("Combine80p80Masks() failed: standard array size = zero (0)");
            if (channelFreqHz == null || channelFreqHz.Length == 0) throw new WCNCustomException("Combine80p80Masks() failed: channelFreqHz array size = zero (0)");

            uint portMask = 1;
            uint bondingCombinedMask;
            int portMaskTotal = MaskTotalCount(dutPortMask);

            FillArrayElements(portMaskTotal, ref standard);

            if (portBonding == null) portBonding = new uint[1];
            FillArrayElements(portMaskTotal, ref portBonding);
            FillArrayElements(portMaskTotal, ref channelFreqHz);

            for (int portIndex = 0; portIndex < portMaskTotal; portIndex++)
            {
                if ((standard[portIndex].ToString().ToUpper().Contains("80P80") || standard[portIndex].ToString().ToUpper().Contains("80C80")))
                {
                    if (((dutPortMask >> portIndex) & 1) == 1)
                    {
                        if (portBonding[portIndex] == 0) throw new WCNCustomException("Combine80p80Masks() failed: the 80+80 rate must specify the port-bonding for port-mask " + (portMask << portIndex));
                        if (MaskActiveCount((portMask << portIndex) | portBonding[portIndex]) != 2) throw new WCNCustomException("Combine80p80Masks() failed: the 80+80 rate must use TWO bonded ports; port-mask " + (portMask << portIndex) + " port-bonding (" + ((portMask << portIndex) | portBonding[portIndex]) + ") is NOT two bonded ports");
                        if (portBonding[portIndex] > dutPortMask) throw new WCNCustomException("Combine80p80Masks() failed: port-mask " + (portMask << portIndex) + " port-bonding (" + portBonding[portIndex] + ")  is greater than tested ports");

                        bondingCombinedMask = ~(portMask << portIndex) & portBonding[portIndex];
                        int portIndex1 = portIndex;
                        int portIndex2 = (int)Math.Log(bondingCombinedMask, 2);

                        if ((channelFreqHz[portIndex2] - channelFreqHz[portIndex1]) < -1) { int temp = portIndex1; portIndex1 = portIndex2; portIndex2 = temp; }
                        int chBonding = (int)Math.Abs(channelFreqHz[portIndex2] - channelFreqHz[portIndex1]);
                        if (chBonding == 80e6 || chBonding == 85e6) Combine80p80MaskResults(portIndex1, portIndex2, channelFreqHz[portIndex1], channelFreqHz[portIndex2], ref avgTxPowerDbm, ref marginsViolationPct, ref marginsDbr, ref marginsFreqHz, true, true, 0);
                        else if (chBonding == 160e6 || chBonding == 165e6) Combine80p80MaskResults(portIndex1, portIndex2, channelFreqHz[portIndex1], channelFreqHz[portIndex2], ref avgTxPowerDbm, ref marginsViolationPct, ref marginsDbr, ref marginsFreqHz, false, false, 1);
                        dutPortMask &= ~portBonding[portIndex];
                    }
                }
            }
        }
        
        /// <summary>
        /// Rejects stream counts the waveform family cannot carry. One stream is always accepted,
        /// before any name test. Counts below 1 or above 8 always throw. Names containing 11A_,
        /// 11B, 11G, 11P or CW allow only one stream. 11N allows up to 4, so 4 passes and 5 throws.
        /// Any other name, e.g. one containing 11AC, accepts 2 to 8.
        /// </summary>
        private void CheckWaveformVsStreamCountError(WLAN_RATE rate, int stream)
        {
            if (stream == 1) return;
            string rateStr = rate.ToString();

            if (stream <= 0 || stream > 8)
            { 
                throw new WCNCustomException("CheckWaveformVsStreamCountError() failed: The waveform '" + rateStr + "' can NOT support a Stream count of " + stream);
            }
            else if (stream > 1 && (rateStr.Contains("11A_") || rateStr.Contains("11B") || rateStr.Contains("11G") || rateStr.Contains("11P")
                || rateStr.Contains("CW")))
            { 
                 throw new WCNCustomException("CheckWaveformVsStreamCountError() failed: The waveform '" + rateStr + "' can NOT support a Stream count of " + stream);
            }
            else if (stream > 4 && rateStr.Contains("11N"))
            { 
                 throw new WCNCustomException("CheckWaveformVsStreamCountError() failed: The waveform '" + rateStr + "' can NOT support a Stream count of " + stream);
            }

        }

        /// <summary>
        /// Same limits as the WLAN_RATE overload, applied to a WLAN_STANDARD name upper-cased
        /// first. The rate overload matches its name as-is.
        /// </summary>
        private void CheckWaveformVsStreamCountError(WLAN_STANDARD standard, int stream)
        {
            if (stream == 1) return;
            string rateStr = standard.ToString().ToUpper();

            if (stream <= 0 || stream > 8)
            {
                throw new WCNCustomException("CheckWaveformVsStreamCountError() failed: The standard '" + rateStr + "' can NOT support a Stream count of " + stream);
            }
            else if (stream > 1 && (rateStr.Contains("11A_") || rateStr.Contains("11B") || rateStr.Contains("11G") || rateStr.Contains("11P")
                || rateStr.Contains("CW")))
            {
                throw new WCNCustomException("CheckWaveformVsStreamCountError() failed: The standard '" + rateStr + "' can NOT support a Stream count of " + stream);
            }
            else if (stream > 4 && rateStr.Contains("11N"))
            {
                throw new WCNCustomException("CheckWaveformVsStreamCountError() failed: The standard '" + rateStr + "' can NOT support a Stream count of " + stream);
            }

        }
        
        /// <summary>
        /// Throws when the count MaskActiveCount reports for dutPortMask is below the stream count
        /// GetRateStreamCount derives from the rate. For example, a reported count of 2 against 3
        /// streams throws.
        /// </summary>
        private void CheckMaskVsStreamCountError(uint dutPortMask, WLAN_RATE rate)
        {
            string rateStr = rate.ToString();

            if (MaskActiveCount(dutPortMask) < GetRateStreamCount(rate))
            { 
                throw new WCNCustomException("CheckMaskVsStreamCountError() failed: The Port Mask (" + dutPortMask + ") count of " + MaskActiveCount(dutPortMask) + " is less than the Stream count of " + GetRateStreamCount(rate) + ", for the waveform '" + rateStr + "'");
            }

        }

        /// <summary>
        /// Same comparison, but against an explicit stream count instead of one derived from the
        /// rate.
        /// </summary>
        private void CheckMaskVsStreamCountError(uint dutPortMask, WLAN_RATE rate, int stream)
        {
            string rateStr = rate.ToString();

            if (MaskActiveCount(dutPortMask) < stream)
            {
                throw new WCNCustomException("CheckMaskVsStreamCountError() failed: The Port Mask (" + dutPortMask + ") count of " + MaskActiveCount(dutPortMask) + " is less than the Stream count of " + stream + ", for the waveform '" + rateStr + "'");
            }

        }

        /// <summary>
        /// Same check for a WLAN_STANDARD with an explicit stream count. Here the name is not
        /// upper-cased, since it is only used in the message.
        /// </summary>
        private void CheckMaskVsStreamCountError(uint dutPortMask, WLAN_STANDARD standard, int stream)
        {
            string rateStr = standard.ToString();

            if (MaskActiveCount(dutPortMask) < stream)
            {
                throw new WCNCustomException("CheckMaskVsStreamCountError() failed: The Port Mask (" + dutPortMask + ") count of " + MaskActiveCount(dutPortMask) + " is less than the Stream count of " + stream + ", for the standard '" + rateStr + "'");
            }

        }

        /// <summary>
        /// Accepts the bandwidth when any family test whose token appears in the standard name
        /// lists it. Otherwise it throws. A name matching no token always throws.
        /// </summary>
        private void CheckWlanBandwidthError(WLAN_STANDARD wlanStandard, double channelBandwidthHz)
        {
            string wStandardStr = wlanStandard.ToString();
            // Truncation to int means a bandwidth must be a whole-hertz match. For example, 20.5e6
            // becomes 20500000, matches nothing and throws.
            int bandwidthHz = (int)channelBandwidthHz;
     
            if (wStandardStr.Contains("11A_")) { if (bandwidthHz == 5e6 || bandwidthHz == 10e6 || bandwidthHz == 20e6) return; }
            if (wStandardStr.Contains("11B")) { if (bandwidthHz == 20e6 || bandwidthHz == 22e6) return; }
            if (wStandardStr.Contains("11N")) { if (bandwidthHz == 5e6 || bandwidthHz == 10e6 || bandwidthHz == 20e6 || bandwidthHz == 40e6) return; }
            if (wStandardStr.Contains("11P")) { if (bandwidthHz == 5e6 || bandwidthHz == 10e6 || bandwidthHz == 20e6) return; }
            // 11AC and 11AX are the only families here that accept 80, 160 and 165 MHz. An 11N
            // standard at 80e6 therefore throws.
            if (wStandardStr.Contains("11AC")) { if (bandwidthHz == 5e6 || bandwidthHz == 10e6 || bandwidthHz == 20e6 || bandwidthHz == 40e6 || bandwidthHz == 80e6 || bandwidthHz == 160e6 || bandwidthHz == 165e6) return; }
            if (wStandardStr.Contains("11AX")) { if (bandwidthHz == 5e6 || bandwidthHz == 10e6 || bandwidthHz == 20e6 || bandwidthHz == 40e6 || bandwidthHz == 80e6 || bandwidthHz == 160e6 || bandwidthHz == 165e6) return; }
            // CW is accepted only with zero bandwidth.
            if (wStandardStr.Contains("CW") && bandwidthHz == 0) return;

            throw new WCNCustomException("CheckWlanBandwidthError() failed: The bandwidth Hz (" + bandwidthHz + ") does NOT match the WLAN standard (" + wStandardStr + ")");
        }

        //Build the Cmd
        private void AppendWlanEstimationMethodsConfiguration(StringBuilder commands, uint portMask, ChannelEstimationOption[] channelEstimationMethod, CfoEstimationOption[] cfoEstimationMethod, string[] wlanType)
        {
            // Adds a separator only when the builder already holds text not ending in
            // _scpiConcatenationToken. An empty builder or one that already ends with the token
            // gets none.
            if (commands != null && commands.Length > 0 && commands[commands.Length - 1] != _scpiConcatenationToken)
                commands.Append(_scpiConcatenationToken);
            // With _scpiForm false the short keywords are suffixed with _scpiPmas. With _scpiForm
            // true the long keywords end in PMASk plus _scpiDutIndex. The same switch is used by
            // the other command builders below.
            commands.Append(!_scpiForm ? ":OBVIRO:WLAN:SENS:EVM:OCEM" + _scpiPmas : ":OBVIRO:WLAN:SENSe:EVM:OCEM:PMASk" + _scpiDutIndex);
            commands.Append(" ");
            AppendBitMaskParameters(commands, portMask, channelEstimationMethod);
            // The CFO estimation command is sent only when wlanType has a non-empty first entry.
            // Otherwise only the channel estimation command is built.
            if (wlanType != null && wlanType.Length > 0 && !String.IsNullOrEmpty(wlanType[0]))
            { 
                commands.Append(_scpiConcatenationToken);
                commands.Append(!_scpiForm ? ":OBVIRO:WLAN:SENS:CFO:OEM" + _scpiPmas : ":OBVIRO:WLAN:SENSe:CFO:OEM:PMASk" + _scpiDutIndex);
                commands.Append(" ");
                AppendBitMaskParameters(commands, portMask, cfoEstimationMethod);
            }
        }

        //Build the Cmd
        private void AppendWlanAxEstimationMethodsConfiguration(StringBuilder commands, uint portMask, ChannelEstimationOption[] channelEstimationMethod, CfoEstimationOption[] cfoEstimationMethod)
        {
            if (commands != null && commands.Length > 0 && commands[commands.Length - 1] != _scpiConcatenationToken)
                commands.Append(_scpiConcatenationToken);
            // In the _scpi2Cmw dialect only channel estimation is set, as one setting taken from
            // the first array element: preambleOnly becomes PREamble and any other option PAYLoad.
            // The CFO methods and portMask are not used on this path.
            if (_scpi2Cmw)
            {
                commands.Append("CONFigure:WLAN:MEAS1:MEValuation:COMPensation:CESTimation ");
                if (channelEstimationMethod[0] == ChannelEstimationOption.preambleOnly) commands.Append("PREamble"); else commands.Append("PAYLoad");
            }
            else
            {
                // Outside the _scpi2Cmw dialect, both the channel and CFO estimation commands are
                // always built, unlike AppendWlanEstimationMethodsConfiguration.
                commands.Append(!_scpiForm ? ":OBVIRO:WLAN:SENS:EVM:OCEM" + _scpiPmas : ":OBVIRO:WLAN:SENSe:EVM:OCEM:PMASk" + _scpiDutIndex);
                commands.Append(" ");
                AppendBitMaskParameters(commands, portMask, channelEstimationMethod);
                commands.Append(_scpiConcatenationToken);
                commands.Append(!_scpiForm ? ":OBVIRO:WLAN:SENS:CFO:OEM" + _scpiPmas : ":OBVIRO:WLAN:SENSe:CFO:OEM:PMASk" + _scpiDutIndex);
                commands.Append(" ");
                AppendBitMaskParameters(commands, portMask, cfoEstimationMethod);
            } 
        }

        //Build the Cmd
        private void AppendWlanTestMethodologyConfiguration(StringBuilder commands, uint portMask, bool modulationEnabled, bool spectralPowerEnabled, bool spectralMaskEnabled,
                                                     bool? errorFrequencyEnabled, params string[] maskLimitTableNames)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] AppendWlanTestMethodologyConfiguration(): called");
            int maskTotalCount;
            int enabledMasks = 0;

            // Only the out count is used; it sizes the per-port name arrays below.
            MaskActiveCount(portMask, out maskTotalCount);

            //Determine if any MaskLimitTableNames are specified and are NOT NULL or ""; additionally create an array to hold the returned mask names 
            int maskLimitTableNamesCount = maskLimitTableNames == null ? 0 : maskLimitTableNames.Length;
            // Receives the names of enabled ports in compacted order. For example, with portMask
            // 5, a count of 3 and names A, x, B, it holds A then B, while tableMask becomes 5.
            string[] maskLimitTableNames3 = new string[maskTotalCount];

            uint tableMask = 0;
            uint maskFlag = 1;

            if (maskLimitTableNamesCount != 0)
            {
                FillArrayElements(maskTotalCount, ref maskLimitTableNames);
                tableMask = 0;
                int maskLimitTableNamesIndex = 0;
                for (int i = 0; i < maskTotalCount; i++)
                {
                    if (((portMask >> i) & 1) == 1) //if specified port- fill in the mask name if not NULL
                    {
                        // Table names are collected only when the spectral mask is enabled.
                        // Otherwise tableMask stays 0 and no table command is built.
                        if (spectralMaskEnabled) //ignore if the masks are disabled
                        {
                            // Null or empty names become "" and others are trimmed, so the Length
                            // test below counts only real names.
                            maskLimitTableNames[i] = String.IsNullOrEmpty(maskLimitTableNames[i]) ? "" : maskLimitTableNames[i].Trim();

                            tableMask |= maskFlag << (i);    //e.g. for bits 0-7 (1,2,4,8,10,20,40,80)
                            maskLimitTableNames3[maskLimitTableNamesIndex++] = maskLimitTableNames[i];
                            if (maskLimitTableNames[i].Length != 0) enabledMasks++;  //if the mask name is missing or not enabled ignore
                        }
                    }
                }
                // If every selected name was empty, tableMask is reset so no empty table command
                // is sent.
                if (enabledMasks == 0) tableMask = 0;
            }
           
            if (commands != null && commands.Length > 0 && commands[commands.Length - 1] != _scpiConcatenationToken)
                commands.Append(_scpiConcatenationToken);

            if (_scpi2Cmw)
            {
                commands.Append(":ROUTe:GPRF:MEAS:SCENario:SALone ");
                // An empty DUT index is replaced with "1" in the field itself, so later calls see
                // "1" as well.
                if (_scpiDutIndex.Length < 1) _scpiDutIndex = "1";
                int gprfIqOutPortMask = 0;

                int index = 0; uint currMask = 1;
                // The DUT index is 1-based into _cmwVsaIndices. The result, 1 to 3, chooses which
                // _cmwVsaPortMask table maps the lowest set bit among the first eight bits of
                // portMask.
                int analyzerIndex = _cmwVsaIndices[Convert.ToInt32(_scpiDutIndex) - 1];   //identify the RX/GPRF of the device
                switch (analyzerIndex)
                { 
                    case 1:
                        while (index < 8)
                        {
                            if ((portMask & currMask) > 0) //when the first "1" bit found break
                            { gprfIqOutPortMask = _cmwVsaPortMask1[index]; break; }
                            else { index++; currMask = currMask << 1; }
                        }
                        break;
                    case 2:
                        index = 0; currMask = 1;
                        while (index < 8)
                        {
                            if ((portMask & currMask) > 0) //when the first "1" bit found break
                            { gprfIqOutPortMask = _cmwVsaPortMask2[index]; break; }
                            else { index++; currMask = currMask << 1; }

                        }
                        break;
                    case 3:
                        index = 0; currMask = 1;
                        while (index < 8)
                        {
                            if ((portMask & currMask) > 0) //when the first "1" bit found break
                            { gprfIqOutPortMask = _cmwVsaPortMask3[index]; break; }
                            else { index++; currMask = currMask << 1; }
                        }
                        break;
                    default:
                        break;
                }
                // 0 is left when no bit in the first eight is set or the analyzer index is not 1
                // to 3, and it throws. Values 1 to 8 append a route. Without _cmw100, 5 to 8 reuse
                // the routes of 1 to 4. Values above 8 append nothing.
                switch (gprfIqOutPortMask)
                {
                    case 0:
                        throw new WCNCustomException("GPRF failed: on _scpiDutIndex = 0");
                    case 1:
                        commands.Append(_cmw100 ? "R11,RX11" : "RF1C,RX1"); break;
                    case 2:
                        commands.Append(_cmw100 ? "R12,RX11" : "RF2C,RX2"); break;
                    case 3:
                        commands.Append(_cmw100 ? "R13,RX11" : "RF3C,RX3"); break;
                    case 4:
                        commands.Append(_cmw100 ? "R14,RX11" : "RF4C,RX4"); break;
                    case 5:
                        commands.Append(_cmw100 ? "R15,RX11" : "RF1C,RX1"); break;
                    case 6:
                        commands.Append(_cmw100 ? "R16,RX11" : "RF2C,RX2"); break;
                    case 7:
                        commands.Append(_cmw100 ? "R17,RX11" : "RF3C,RX3"); break;
                    case 8:
                        commands.Append(_cmw100 ? "R18,RX11" : "RF4C,RX4"); break;
                    default:
                        break; 

                }
                commands.Append(_scpiConcatenationToken);
                // After the route, the two result-enable commands are appended as fixed text and
                // the method returns. The modulation, power, mask and frequency-error flags and
                // the table names are not applied in this dialect.
                commands.Append(":CONFigure:WLAN:MEAS:MEValuation:RESult:ALL ON, OFF, ON, ON, ON, OFF, OFF, OFF, OFF;");
                commands.Append(":CONFigure:WLAN:MEAS:MEValuation:RESult:TSMask OFF;");
                return;
            }
            // Short-form commands set each measurement per active port with 1 or 0. The long form
            // below uses ON and OFF.
            if (!_scpiForm)
            {
                commands.Append(":OBVIRO:WLAN:SENS:CONF:MOD");
                commands.Append(_scpiPmas);
                commands.Append(" ");
                AppendActiveMaskParameters(commands, portMask, modulationEnabled ? 1 : 0);
                commands.Append(_scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENS:CONF:POW");
                commands.Append(_scpiPmas);
                commands.Append(" ");
                AppendActiveMaskParameters(commands, portMask, spectralPowerEnabled ? 1 : 0);
                commands.Append(_scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENS:CONF:SMAS");
                commands.Append(_scpiPmas);
                commands.Append(" ");
                AppendActiveMaskParameters(commands, portMask, spectralMaskEnabled ? 1 : 0);
                // The table command is sent only when at least one enabled port had a non-empty
                // name. It carries the compacted names against tableMask.
                if (tableMask != 0)
                {
                    commands.Append(_scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENS:CONF:SMAS:TABL");
                    commands.Append(_scpiPmas);
                    commands.Append(" ");
                    AppendActiveMaskTextParameters(commands, tableMask, maskLimitTableNames3);
                }
                // A null errorFrequencyEnabled leaves the frequency-error setting out of the
                // command, while true or false sends it.
                if (errorFrequencyEnabled.HasValue)
                {
                    commands.Append(_scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENS:CONF:EFR");
                    commands.Append(_scpiPmas);
                    commands.Append(" ");
                    AppendActiveMaskParameters(commands, portMask, errorFrequencyEnabled.Value ? 1 : 0);
                }
            }
            else
            {
                commands.Append(":OBVIRO:WLAN:SENSe:CONFigure:MODulation:PMASk");
                commands.Append(_scpiDutIndex);
                commands.Append(" ");
                AppendActiveMaskParameters(commands, portMask, modulationEnabled ? "ON" : "OFF");
                commands.Append(_scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENSe:CONFigure:POWer:PMASk");
                commands.Append(_scpiDutIndex);
                commands.Append(" ");
                AppendActiveMaskParameters(commands, portMask, spectralPowerEnabled ? "ON" : "OFF");
                commands.Append(_scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENSe:CONFigure:SMASk:PMASk");
                commands.Append(_scpiDutIndex); 
                commands.Append(" ");
                AppendActiveMaskParameters(commands, portMask, spectralMaskEnabled ? "ON" : "OFF");
                // Same table and frequency-error rules as the short form, with long-form keywords.
                if (tableMask != 0)
                {
                    commands.Append(_scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENSe:CONFigure:SMASk:TABLe:PMASk");
                    commands.Append(_scpiDutIndex);
                    commands.Append(" ");
                    AppendActiveMaskTextParameters(commands, tableMask, maskLimitTableNames3 );
                }
                if (errorFrequencyEnabled.HasValue)
                {
                    commands.Append(_scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENSe:CONFigure:EFRequency:PMASk");
                    commands.Append(_scpiDutIndex);
                    commands.Append(" ");
                    AppendActiveMaskParameters(commands, portMask, errorFrequencyEnabled.Value ? "ON" : "OFF");
                }
            }
        }

        //Build the command for SetConnFC and SetConnRxEVM
        private void AppendMaskCountWaveformParameters(StringBuilder commands, uint portMask, WLAN_RATE[] rate, WLAN_RATE_STREAM[] wlanStream)
        {
            // The parameter list starts with the numeric port mask. Then, for each set bit from
            // the lowest, it appends ,'waveform',stream. For example, mask 5 with one rate gives
            // 5,'W',s,'W',s.
            commands.Append(portMask);
            // With one rate and one stream, every active port gets the same waveform text. The
            // stream from wlanStream[0] replaces the count GetWaveformParameters returns.
            if (rate.Length == 1 && wlanStream.Length == 1)
            {
                int wlanStreamInt;
                string waveformParameters = GetWaveformParameters(rate[0], out wlanStreamInt);
                wlanStreamInt = (int)wlanStream[0];

                // As a do-while, a zero mask still runs once, appends nothing after the 0 and
                // stops.
                do
                {
                    if ((portMask & 1) != 0) { commands.Append(",'"); commands.Append(waveformParameters); commands.Append("',"); commands.Append(wlanStreamInt); }
                }
                while ((portMask >>= 1) != 0);
                return;
            }
            try
            {
                // index counts bit positions, not active ports. rate and wlanStream are read at
                // the port's position, so for mask 5 entries 0 and 2 are used and entry 1 is
                // skipped. An array too short for the highest set bit throws inside the try and is
                // rethrown as WCNCustomException.
                int index = 0;
                do
                {
                    if ((portMask & 1) != 0)
                    {
                        commands.Append(",'");
                        int wlanStreamInt;
                        commands.Append(GetWaveformParameters(rate[index], out wlanStreamInt));
                        commands.Append("',");
                        commands.Append((int)wlanStream[index]);
                    }
                    index++;
                }
                while ((portMask >>= 1) != 0);
                return;
            }
            catch (Exception ex)
            { throw new WCNCustomException("AppendBitMaskWaveformWlanParameters() failed: " + portMask + ", rate= " + rate[0]+", stream= " + wlanStream[0]+", "+ex); } 

        }

        /// <summary>
        /// Widens a per-port array to arrayCount by ref. An array already at least that long is
        /// returned unchanged and never truncated. Given a value, new slots get it: [X, Y] with Z
        /// and count 4 gives [X, Y, Z, Z]. Without a value, a single element is copied: [X] and 4
        /// gives [X, X, X, X]. Two or more elements throw. A null or empty array with no value
        /// reaches value.Value and throws InvalidOperationException.
        /// </summary>
        private void FillArrayElements(int arrayCount, ref AnalyzerInputTriggerType[] referenceArray, AnalyzerInputTriggerType? value = null)
        {
            int currentCount = referenceArray == null ? 0 : referenceArray.Length;
            if (currentCount >= arrayCount) return;

            if (!value.HasValue && currentCount > 1) throw new WCNCustomException("FillArrayElements() failed " + referenceArray + ": array count (" + currentCount + ") is incompatible with the fill count of " + arrayCount);
            if (!value.HasValue && currentCount != 0) value = referenceArray[0];

            // Array.Resize creates the array when referenceArray is null and keeps existing
            // elements, and the ref lets the caller see the new array.
            Array.Resize(ref referenceArray, arrayCount);
            for (int i = currentCount; i < arrayCount; i++) referenceArray[i] = value.Value;
        }

        /// <summary>
        /// Same widening rules as the AnalyzerInputTriggerType overload, for ArbOutputTriggerType
        /// arrays.
        /// </summary>
        private void FillArrayElements(int arrayCount, ref ArbOutputTriggerType[] referenceArray, ArbOutputTriggerType? value = null)
        {
            int currentCount = referenceArray == null ? 0 : referenceArray.Length;
            if (currentCount >= arrayCount) return;

            if (!value.HasValue && currentCount > 1) throw new WCNCustomException("FillArrayElements() failed " + referenceArray + ": array count (" + currentCount + ") is incompatible with the fill count of " + arrayCount);
            if (!value.HasValue && currentCount != 0) value = referenceArray[0];

            Array.Resize(ref referenceArray, arrayCount);
            for (int i = currentCount; i < arrayCount; i++) referenceArray[i] = value.Value;
        }

        /// <summary>
        /// Same widening rules for CfoEstimationOption arrays. This lets the CFO options match the
        /// port count.
        /// </summary>
        private void FillArrayElements(int arrayCount, ref CfoEstimationOption[] referenceArray, CfoEstimationOption? value = null)
        {
            int currentCount = referenceArray == null ? 0 : referenceArray.Length;
            if (currentCount >= arrayCount) return;

            if (!value.HasValue && currentCount > 1) throw new WCNCustomException("FillArrayElements() failed " + referenceArray + ": array count (" + currentCount + ") is incompatible with the fill count of " + arrayCount);
            if (!value.HasValue && currentCount != 0) value = referenceArray[0];

            Array.Resize(ref referenceArray, arrayCount);
            for (int i = currentCount; i < arrayCount; i++) referenceArray[i] = value.Value;
        }

        /// <summary>
        /// Same widening rules for ChannelEstimationOption arrays.
        /// </summary>
        private void FillArrayElements(int arrayCount, ref ChannelEstimationOption[] referenceArray, ChannelEstimationOption? value = null)
        {
            int currentCount = referenceArray == null ? 0 : referenceArray.Length;
            if (currentCount >= arrayCount) return;

            if (!value.HasValue && currentCount > 1) throw new WCNCustomException("FillArrayElements() failed " + referenceArray + ": array count (" + currentCount + ") is incompatible with the fill count of " + arrayCount);
            if (!value.HasValue && currentCount != 0) value = referenceArray[0];

            Array.Resize(ref referenceArray, arrayCount);
            for (int i = currentCount; i < arrayCount; i++) referenceArray[i] = value.Value;
        }

        /// <summary>
        /// Same widening rules for FORWARD_ERROR_CORRECTION arrays. One element is copied to every
        /// port; a partial list of two or more throws unless a fill value is given.
        /// </summary>
        private void FillArrayElements(int arrayCount, ref FORWARD_ERROR_CORRECTION[] referenceArray, FORWARD_ERROR_CORRECTION? value = null)
        {
            int currentCount = referenceArray == null ? 0 : referenceArray.Length;
            if (currentCount >= arrayCount) return;

            if (!value.HasValue && currentCount > 1) throw new WCNCustomException("FillArrayElements() failed " + referenceArray + ": array count (" + currentCount + ") is incompatible with the fill count of " + arrayCount);
            if (!value.HasValue && currentCount != 0) value = referenceArray[0];

            Array.Resize(ref referenceArray, arrayCount);
            for (int i = currentCount; i < arrayCount; i++) referenceArray[i] = value.Value;
        }
        #endregion COMMON WLAN Private Methods

    }
}
