/*
 * Private helpers for the WLAN SCPI tester driver: they pad enum arrays to a channel or port
 * count, parse an EVM and power query reply, map 802.11p transmit power classes to mask letters,
 * store and read back per-PHY TX configuration, normalize waveform parameters for each WLAN
 * standard, and lower VSG power for 80+80 ports. SetStaticConfigurationParametersTx writes one set
 * of arrays into WlanConfigurationParameters under a phyIdentifier and then sets
 * validConfigurationTx. GetStaticConfigurationParametersTx refuses to read until that flag is set.
 * FillArrayElements lets one-element settings apply to every channel or port before the code
 * indexes them per position.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace RALNOZA.TILib.WCNTester
{
    //------------------------------------------------------------------
    // WCN tester driver
    //------------------------------------------------------------------
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        #region Private member methods

        //------------------------------------------------------------------
        // FillArrayElements()
        // Fills trailing array elements with a default value, or the last value in the array.
        //------------------------------------------------------------------
        private void FillArrayElements(int arrayCount, ref LINK_DIRECTION[] referenceArray, LINK_DIRECTION? value = null)
        {
            // Grows referenceArray to arrayCount entries and leaves the existing entries in place.
            // Each new trailing slot gets either the supplied value or, when no value is given,
            // the array's first element. Array.Resize hands back a new array, which is why the
            // parameter is passed by ref. For example, arrayCount 4 with [X] gives [X,X,X,X];
            // [X,Y] with value Z gives [X,Y,Z,Z].
            int currentSize = (referenceArray == null) ? 0 : referenceArray.Length;
            // An array already at or above the requested count is returned untouched and is never
            // truncated, so a longer array keeps its extra entries.
            if (currentSize >= arrayCount)
            {
                return;
            }
            // With no fill value, only a single element can be replicated unambiguously. For
            // example, two entries padded to four with no value throw here instead of guessing
            // which entry to repeat.
            if (value == null && currentSize > 1 && currentSize < arrayCount)
            {
                throw new WCNCustomException("FillArrayElements() failed " + referenceArray + ": array count (" + currentSize + ") is incompatible with the fill count of " + arrayCount);
            }

            // Exactly one existing element becomes the fill value. The fill value comes from index
            // 0, not from the last element.
            if (value == null && currentSize != 0)
            {
                value = referenceArray[0];
            }

            // Fill trailing elements.
            Array.Resize(ref referenceArray, arrayCount);
            // Only the slots added by the resize, from currentSize up to arrayCount, are written,
            // so caller-supplied entries are never overwritten.
            for (int i = currentSize; i < arrayCount; i++)
            {
                // If the array was null or empty and no value was passed, value is still null
                // here, and reading value.Value throws InvalidOperationException. With an empty
                // starting array, callers must supply an explicit fill value.
                referenceArray[i] = value.Value;
            }
        }

        //------------------------------------------------------------------
        // FillArrayElements()
        // Fills trailing array elements with a default value, or the last value in the array.
        //------------------------------------------------------------------
        private void FillArrayElements(int arrayCount, ref PPDU_TYPE[] referenceArray, PPDU_TYPE? value = null)
        {
            // Same padding rules as the LINK_DIRECTION overload, applied to PPDU_TYPE arrays: no
            // truncation, throw on two or more entries with no value, otherwise repeat the value
            // or element 0.
            int currentSize = (referenceArray == null) ? 0 : referenceArray.Length;
            if (currentSize >= arrayCount)
            {
                return;
            }
            if (value == null && currentSize > 1 && currentSize < arrayCount)
            {
                throw new WCNCustomException("FillArrayElements() failed " + referenceArray + ": array count (" + currentSize + ") is incompatible with the fill count of " + arrayCount);
            }

            if (value == null && currentSize != 0)
            {
                value = referenceArray[0];
            }

            // Fill trailing elements.
            Array.Resize(ref referenceArray, arrayCount);
            for (int i = currentSize; i < arrayCount; i++)
            {
                referenceArray[i] = value.Value;
            }
        }

        //------------------------------------------------------------------
        // FillArrayElements()
        // Fills trailing array elements with a default value, or the last value in the array.
        //------------------------------------------------------------------
        private void FillArrayElements(int arrayCount, ref WLAN_P_TRANSMIT_POWER_CLASS[] referenceArray, WLAN_P_TRANSMIT_POWER_CLASS? value = null)
        {
            // Same padding rules, for 802.11p transmit power class arrays. Their entries later go
            // through GetSmaskPowerClassStrings, which throws on any class other than A to D.
            int currentSize = (referenceArray == null) ? 0 : referenceArray.Length;
            if (currentSize >= arrayCount)
            {
                return;
            }
            if (value == null && currentSize > 1 && currentSize < arrayCount)
            {
                throw new WCNCustomException("FillArrayElements() failed " + referenceArray + ": array count (" + currentSize + ") is incompatible with the fill count of " + arrayCount);
            }

            if (value == null && currentSize != 0)
            {
                value = referenceArray[0];
            }

            // Fill trailing elements.
            Array.Resize(ref referenceArray, arrayCount);
            for (int i = currentSize; i < arrayCount; i++)
            {
                referenceArray[i] = value.Value;
            }
        }

        //------------------------------------------------------------------
        // FillArrayElements()
        // Fills trailing array elements with a default value, or the last value in the array.
        //------------------------------------------------------------------
        private void FillArrayElements(int arrayCount, ref WLAN_RATE[] referenceArray, WLAN_RATE? value = null)
        {
            // Same padding rules, for WLAN_RATE arrays. OffsetVsg80p80Power uses this overload so
            // that every port index has a rate to test for 80P80.
            int currentSize = (referenceArray == null) ? 0 : referenceArray.Length;
            if (currentSize >= arrayCount)
            {
                return;
            }
            if (value == null && currentSize > 1 && currentSize < arrayCount)
            {
                throw new WCNCustomException("FillArrayElements() failed " + referenceArray + ": array count (" + currentSize + ") is incompatible with the fill count of " + arrayCount);
            }

            if (value == null && currentSize != 0)
            {
                value = referenceArray[0];
            }

            // Fill trailing elements.
            Array.Resize(ref referenceArray, arrayCount);
            for (int i = currentSize; i < arrayCount; i++)
            {
                referenceArray[i] = value.Value;
            }
        }

        //------------------------------------------------------------------
        // FillArrayElements()
        // Fills trailing array elements with a default value, or the last value in the array.
        //------------------------------------------------------------------
        private void FillArrayElements(int arrayCount, ref WLAN_RATE_STREAM[] referenceArray, WLAN_RATE_STREAM? value = null)
        {
            // Same padding rules, applied to WLAN_RATE_STREAM arrays.
            int currentSize = (referenceArray == null) ? 0 : referenceArray.Length;
            if (currentSize >= arrayCount)
            {
                return;
            }
            if (value == null && currentSize > 1 && currentSize < arrayCount)
            {
                throw new WCNCustomException("FillArrayElements() failed " + referenceArray + ": array count (" + currentSize + ") is incompatible with the fill count of " + arrayCount);
            }

            if (value == null && currentSize != 0)
            {
                value = referenceArray[0];
            }

            // Fill trailing elements.
            Array.Resize(ref referenceArray, arrayCount);
            for (int i = currentSize; i < arrayCount; i++)
            {
                referenceArray[i] = value.Value;
            }
        }

        //------------------------------------------------------------------
        // FillArrayElements()
        // Fills trailing array elements with a default value, or the last value in the array.
        //------------------------------------------------------------------
        private void FillArrayElements(int arrayCount, ref WLAN_STANDARD[] referenceArray, WLAN_STANDARD? value = null)
        {
            // Same padding rules, applied to WLAN_STANDARD arrays.
            int currentSize = (referenceArray == null) ? 0 : referenceArray.Length;
            if (currentSize >= arrayCount)
            {
                return;
            }
            if (value == null && currentSize > 1 && currentSize < arrayCount)
            {
                throw new WCNCustomException("FillArrayElements() failed " + referenceArray + ": array count (" + currentSize + ") is incompatible with the fill count of " + arrayCount);
            }

            if (value == null && currentSize != 0)
            {
                value = referenceArray[0];
            }

            // Fill trailing elements.
            Array.Resize(ref referenceArray, arrayCount);
            for (int i = currentSize; i < arrayCount; i++)
            {
                referenceArray[i] = value.Value;
            }
        }

        //------------------------------------------------------------------
        // GetEvmStreamPower()
        //------------------------------------------------------------------
        private void GetEvmStreamPower(string query, out double[] evmDb, out double[] avgTxPowerDbm)
        {
            // Sends an EVM and power query and splits the comma-separated reply. Field 0 is a
            // status, field 1 is a port mask, and after that come EVM and average power pairs, one
            // pair per active port. Tracing is written only when SCPI tracing is enabled and the
            // switch is at Info level.
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetEvmStreamPower(): called");
            }

            // The 5000 argument is passed to SendReceiveQuery as its timeout value for this query.
            string resultString = SendReceiveQuery(query, 5000);
            string[] resultArray = resultString.Split(',');
            // index starts at the mask field. Each pre-increment below moves it forward first, so
            // the first EVM is read from field 2.
            int index = 1;

            // The port mask is parsed before the status is checked, so even an error reply must
            // carry at least two fields. The output arrays are sized from the active-port count
            // either way, which means callers always get arrays of that length.
            int numberOfActivePorts = MaskActiveCount(UInt32.Parse(resultArray[index], _numberStyleInt, _formatProvider));
            evmDb = new double[numberOfActivePorts];
            avgTxPowerDbm = new double[numberOfActivePorts];

            // A status of 0 means per-port data follows. For example, if MaskActiveCount returns
            // 2, fields 2 to 5 are read as EVM0, power0, EVM1, power1.
            if (Int32.Parse(resultArray[0], _numberStyleInt, _formatProvider) == 0)
            {
                for (int port = 0; port < numberOfActivePorts; port++)
                {
                    // The two ++index reads consume one EVM/power pair per port, in port order, so
                    // the reply's field order must match this interleaving.
                    evmDb[port] = Double.Parse(resultArray[++index], _numberStyleFloat, _formatProvider);
                    avgTxPowerDbm[port] = Double.Parse(resultArray[++index], _numberStyleFloat, _formatProvider);
                }
            }
            else
            {
                // A non-zero status skips parsing, and both arrays are filled with _qsprFloatError
                // for every active port, so callers can tell failed ports from measured ones.
                for (int port = 0; port < numberOfActivePorts; port++)
                {
                    evmDb[port] = avgTxPowerDbm[port] = _qsprFloatError;
                }
            }
        }

        //------------------------------------------------------------------
        // GetSmaskPowerClassString()
        //------------------------------------------------------------------
        private string GetSmaskPowerClassString(WLAN_P_TRANSMIT_POWER_CLASS powerClass11p)
        {
            // Maps an 802.11p power class to the single letter used as the mask class. CLASS_A
            // through CLASS_D map to "A" through "D".
            switch (powerClass11p)
            {
                case WLAN_P_TRANSMIT_POWER_CLASS.CLASS_A:
                    return "A";
                case WLAN_P_TRANSMIT_POWER_CLASS.CLASS_B:
                    return "B";
                case WLAN_P_TRANSMIT_POWER_CLASS.CLASS_C:
                    return "C";
                case WLAN_P_TRANSMIT_POWER_CLASS.CLASS_D:
                    return "D";
            }
            // Any value outside the four cases, such as an integer cast to the enum, reaches this
            // line and throws instead of returning a string.
            throw new WCNCustomException("GetSmaskPowerClassString() failed: invalid power class " + powerClass11p.ToString());
        }

        //------------------------------------------------------------------
        // GetSmaskPowerClassStrings()
        //------------------------------------------------------------------
        private string[] GetSmaskPowerClassStrings(WLAN_P_TRANSMIT_POWER_CLASS[] powerClass11p)
        {
            // A null or empty array throws rather than returning an empty result, so callers
            // always get at least one class letter back.
            if (powerClass11p == null || powerClass11p.Length == 0)
            {
                throw new WCNCustomException("GetSmaskPowerClassStrings() failed: powerClass11p array size = zero (0)");
            }

            // Converts each element in order through GetSmaskPowerClassString. An invalid class
            // anywhere in the array throws, and no partial array is returned.
            int size = powerClass11p.Length;
            string[] powerClassStrings = new string[size];
            for (int i = 0; i < size; i++)
            {
                powerClassStrings[i] = GetSmaskPowerClassString(powerClass11p[i]);
            }

            return powerClassStrings;
        }

        //------------------------------------------------------------------
        // GetStaticConfigurationParametersTx()
        //------------------------------------------------------------------
        private void GetStaticConfigurationParametersTx(int phyIdentifier,
                                                        out int phyDutIndex,
                                                        out int phyDutPortCount,
                                                        out UInt32 phyDutPortMask,
                                                        out TxWlanMeasurement testSelection,
                                                        out UInt32 dutPortMask,
                                                        out WLAN_STANDARD[] wlanStandard,
                                                        out double[] channelBandwidthHz,
                                                        out UInt32[] channelPortBonding,
                                                        out int[] channelModulationCodingScheme,
                                                        out int[] channelStreamCount,
                                                        out double[] channelGuardIntervalUsec,
                                                        out int[] channelLongTrainingFieldType,
                                                        out bool[] channelSpaceTimeBlockCoding,
                                                        out LINK_DIRECTION[] channelLinkDirection,
                                                        out PPDU_TYPE[] channelPpduType,
                                                        out FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection,
                                                        out bool[] channelDualCarrierModulation,
                                                        out UInt32 ruPortMask,
                                                        out double[] ruChannelBandwidthHz,
                                                        out string[] ruTonePlan,
                                                        out string[] ruTxMacAddress,
                                                        out int[] ruSpatialStreamCount,
                                                        out CodingType[] ruForwardErrorCorrection,
                                                        out int[] ruModulationCodingScheme,
                                                        out bool[] ruDualCarrierModulation,
                                                        out double[] ruPowerBoostFactor,
                                                        out double[] channelFreqHz,
                                                        out double[] channelPowerLevelDbm,
                                                        out double[] vsaTriggerLevelOffsetDbr,
                                                        out int[] vsaAverages,
                                                        out int[] vsgSweepCount,
                                                        out ChannelEstimationOption[] channelEstimationMethod,
                                                        out CfoEstimationOption[] cfoEstimationMethod,
                                                        out ChainOrStream[] channelEvmType,
                                                        out WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p,
                                                        out string[] maskLimitTableName)
        {
            // Reading is allowed only after SetStaticConfigurationParametersTx has marked this
            // phyIdentifier valid. Asking for an unconfigured PHY throws.
            if (!WlanConfigurationParameters.validConfigurationTx[phyIdentifier])
            {
                throw new WCNCustomException("GetStaticConfigurationParametersTx() failed: " + "phyIdentifier (" + phyIdentifier + ") is not configured");
            }
            // The DUT index, total port count and total port mask are read from entries that
            // SetStaticConfigurationParametersTx does not write.
            phyDutIndex = WlanConfigurationParameters.phyDutIndex[phyIdentifier];
            phyDutPortCount = WlanConfigurationParameters.phyTotalPortCount[phyIdentifier];
            phyDutPortMask = WlanConfigurationParameters.phyTotalPortMask[phyIdentifier];
            testSelection = WlanConfigurationParameters.testSelection[phyIdentifier];
            dutPortMask = WlanConfigurationParameters.dutPortMask[phyIdentifier];
            // Each array output is the same array object held in WlanConfigurationParameters, not
            // a copy, so changing an element in a returned array changes the stored configuration
            // for this PHY.
            wlanStandard = WlanConfigurationParameters.wlanStandard[phyIdentifier];
            channelBandwidthHz = WlanConfigurationParameters.channelBandwidthHz[phyIdentifier];
            channelPortBonding = WlanConfigurationParameters.channelPortBonding[phyIdentifier];
            channelModulationCodingScheme = WlanConfigurationParameters.channelModulationCodingScheme[phyIdentifier];
            channelStreamCount = WlanConfigurationParameters.channelStreamCount[phyIdentifier];
            channelGuardIntervalUsec = WlanConfigurationParameters.channelGuardIntervalUsec[phyIdentifier];
            channelLongTrainingFieldType = WlanConfigurationParameters.channelLongTrainingFieldType[phyIdentifier];
            channelSpaceTimeBlockCoding = WlanConfigurationParameters.channelSpaceTimeBlockCoding[phyIdentifier];
            channelLinkDirection = WlanConfigurationParameters.channelLinkDirection[phyIdentifier];
            channelPpduType = WlanConfigurationParameters.channelPpduType[phyIdentifier];
            channelForwardErrorCorrection = WlanConfigurationParameters.channelForwardErrorCorrection[phyIdentifier];
            channelDualCarrierModulation = WlanConfigurationParameters.channelDualCarrierModulation[phyIdentifier];
            ruPortMask = WlanConfigurationParameters.ruPortMask[phyIdentifier];
            ruChannelBandwidthHz = WlanConfigurationParameters.ruChannelBandwidthHz[phyIdentifier];
            ruTonePlan = WlanConfigurationParameters.ruTonePlan[phyIdentifier];
            ruTxMacAddress = WlanConfigurationParameters.ruTxMacAddress[phyIdentifier];
            ruSpatialStreamCount = WlanConfigurationParameters.ruSpatialStreamCount[phyIdentifier];
            ruForwardErrorCorrection = WlanConfigurationParameters.ruForwardErrorCorrection[phyIdentifier];
            ruModulationCodingScheme = WlanConfigurationParameters.ruModulationCodingScheme[phyIdentifier];
            ruDualCarrierModulation = WlanConfigurationParameters.ruDualCarrierModulation[phyIdentifier];
            ruPowerBoostFactor = WlanConfigurationParameters.ruPowerBoostFactor[phyIdentifier];
            channelFreqHz = WlanConfigurationParameters.channelFreqHz[phyIdentifier];
            channelPowerLevelDbm = WlanConfigurationParameters.channelPowerLevelDbm[phyIdentifier];
            vsaTriggerLevelOffsetDbr = WlanConfigurationParameters.vsaTriggerLevelOffsetDbr[phyIdentifier];
            vsaAverages = WlanConfigurationParameters.vsaAverages[phyIdentifier];
            vsgSweepCount = WlanConfigurationParameters.vsgSweepCount[phyIdentifier];
            channelEstimationMethod = WlanConfigurationParameters.channelEstimationMethod[phyIdentifier];
            cfoEstimationMethod = WlanConfigurationParameters.cfoEstimationMethod[phyIdentifier];
            channelEvmType = WlanConfigurationParameters.channelEvmType[phyIdentifier];
            txPowerClass11p = WlanConfigurationParameters.txPowerClass11p[phyIdentifier];
            maskLimitTableName = WlanConfigurationParameters.maskLimitTableName[phyIdentifier];
            AnalyzerInputTriggerType[] analyzerInputTriggerType = WlanConfigurationParameters.analyzerInputTriggerType[phyIdentifier];
            ArbOutputTriggerType[] arbOutputTriggerType = WlanConfigurationParameters.arbOutputTriggerType[phyIdentifier];
        }

        //------------------------------------------------------------------
        // SetDefaultChannelWaveformValues()
        //------------------------------------------------------------------
        private void SetDefaultChannelWaveformValues(WLAN_STANDARD wlanStandard,
                                                     ref string standard,
                                                     ref double channelBandwidthHz,
                                                     ref int channelModulationCodingScheme,
                                                     ref int channelStreamCount,
                                                     ref double channelGuardIntervalUsec,
                                                     ref int channelLongTrainingFieldType,
                                                     ref bool channelSpaceTimeBlockCoding,
                                                     ref FORWARD_ERROR_CORRECTION channelForwardErrorCorrection,
                                                     ref bool channelDualCarrierModulation,
                                                     ref bool channelPeDisambiguity)
        {
            // Normalizes one channel's waveform parameters for the given standard by matching
            // substrings in the enum name, converted to upper case. standard becomes "CW" for
            // continuous wave; otherwise it is the name with every "RATE" replaced by "WIFI". The
            // stream count is first raised to at least 1. The branches below are checked in order,
            // and only the first match applies. A standard that matches no branch keeps every
            // other parameter as passed in.
            string wlanStandardString = wlanStandard.ToString().ToUpper();

            // Identify the standards.
            standard = wlanStandardString.Contains("CW") ? "CW" : wlanStandardString.Replace("RATE", "WIFI");

            // Stream count is at least one.
            channelStreamCount = Math.Max(channelStreamCount, 1);

            // Set default values for continuous wave.
            if (wlanStandardString.Contains("CW"))
            {
                // Continuous wave has no modulated bandwidth, so bandwidth and guard interval are
                // zeroed and a single stream is forced. The checks for 11B and the later standards
                // are skipped by the early return.
                channelBandwidthHz = 0;
                // 999 is the same modulation coding scheme value that the 11b and 11a branches
                // also assign.
                channelModulationCodingScheme = 999;
                channelStreamCount = 1;
                channelGuardIntervalUsec = 0;
                channelLongTrainingFieldType = 0;
                channelSpaceTimeBlockCoding = false;
                // The forward error correction is cast from -1, which is a value outside the named
                // members used elsewhere here.
                channelForwardErrorCorrection = (FORWARD_ERROR_CORRECTION)(- 1);
                channelDualCarrierModulation = false;
                return;
            }

            // Set default values for 802.11b.
            if (wlanStandardString.Contains("11B"))
            {
                // For 802.11b, bandwidth is fixed at 22 MHz with one stream, a 0.8 µs guard
                // interval and no FEC, whatever the caller passed in.
                channelBandwidthHz = 22000000;
                channelModulationCodingScheme = 999;
                channelStreamCount = 1;
                channelGuardIntervalUsec = 0.8;
                channelLongTrainingFieldType = 0;
                channelSpaceTimeBlockCoding = false;
                channelForwardErrorCorrection = FORWARD_ERROR_CORRECTION.NONE;
                channelDualCarrierModulation = false;
                return;
            }

            // Set default values for 802.11a/g.
            if (wlanStandardString.Equals("11A") || wlanStandardString.Contains("11A_"))
            {
                // Bandwidth is limited to 20MHz.
                if ((int)channelBandwidthHz > 20000000)
                    channelBandwidthHz = 20000000;

                // This branch matches only "11A" exactly or a name containing "11A_", so names
                // containing 11AC or 11AX do not fall in here. Bandwidth is first capped at 20
                // MHz. The guard interval is then 0.8 µs, or 1.6 µs at exactly 10 MHz, or 3.2 µs
                // at exactly 5 MHz.
                channelModulationCodingScheme = 999;
                channelStreamCount = 1;
                channelGuardIntervalUsec = 0.8;

                // Guard interval is keyed on channel bandwidth.
                if ((int)channelBandwidthHz == 10000000)
                    channelGuardIntervalUsec = 1.6;
                // The bandwidth comparisons use the truncated integer value and must match
                // exactly. For example, 10 MHz gives 1.6 µs, while 15 MHz keeps 0.8 µs.
                if ((int)channelBandwidthHz == 5000000)
                    channelGuardIntervalUsec = 3.2;

                channelLongTrainingFieldType = 0;
                channelSpaceTimeBlockCoding = false;
                channelForwardErrorCorrection = FORWARD_ERROR_CORRECTION.NONE;
                channelDualCarrierModulation = false;
                return;
            }

            // Set default values for 802.11n.
            if (wlanStandardString.Contains("11N"))
            {
                // 802.11n allows 1 to 4 streams. For example, 6 becomes 4.
                channelStreamCount = Math.Min(Math.Max(channelStreamCount, 1), 4);
                // The guard interval is snapped up to the nearest of 0.4, 0.8, 1.6 or 3.2 µs,
                // using truncated tenths. For example, 0.5 gives 5 and becomes 0.8; 1.0 gives 10
                // and becomes 1.6; 0.45 truncates to 4 and becomes 0.4; anything above 1.6 becomes
                // 3.2.
                int guardIntervalUsec10x = (int)(10 * channelGuardIntervalUsec);
                if (guardIntervalUsec10x <= 4)
                {
                    channelGuardIntervalUsec = 0.4;
                }
                else if (guardIntervalUsec10x <= 8)
                {
                    channelGuardIntervalUsec = 0.8;
                }
                else if (guardIntervalUsec10x <= 16)
                {
                    channelGuardIntervalUsec = 1.6;
                }
                else
                {
                    channelGuardIntervalUsec = 3.2;
                }
                channelLongTrainingFieldType = 0;
                // Only LDPC is kept; any other FEC setting becomes NONE. Bandwidth, modulation
                // coding scheme and space-time block coding are left as passed in.
                if (channelForwardErrorCorrection != FORWARD_ERROR_CORRECTION.LDPC)
                {
                    channelForwardErrorCorrection = FORWARD_ERROR_CORRECTION.NONE;
                }
                channelDualCarrierModulation = false;
                return;
            }

            // Set default values for 802.11ac.
            if (wlanStandardString.Contains("11AC"))
            {
                // 802.11ac uses the same guard interval snapping and FEC rule as 802.11n, but
                // allows up to 8 streams.
                channelStreamCount = Math.Min(Math.Max(channelStreamCount, 1), 8);
                int guardIntervalUsec10x = (int)(10 * channelGuardIntervalUsec);
                if (guardIntervalUsec10x <= 4)
                {
                    channelGuardIntervalUsec = 0.4;
                }
                else if (guardIntervalUsec10x <= 8)
                {
                    channelGuardIntervalUsec = 0.8;
                }
                else if (guardIntervalUsec10x <= 16)
                {
                    channelGuardIntervalUsec = 1.6;
                }
                else
                {
                    channelGuardIntervalUsec = 3.2;
                }
                channelLongTrainingFieldType = 0;
                if (channelForwardErrorCorrection != FORWARD_ERROR_CORRECTION.LDPC)
                {
                    channelForwardErrorCorrection = FORWARD_ERROR_CORRECTION.NONE;
                }
                channelDualCarrierModulation = false;
                return;
            }

            // Set default values for 802.11ax.
            if (wlanStandardString.Contains("11AX"))
            {
                // 802.11ax clamps streams to 1 to 8 and snaps the guard interval like 11n and
                // 11ac. It also leaves dual carrier modulation unchanged, unlike those two
                // branches.
                channelStreamCount = Math.Min(Math.Max(channelStreamCount, 1), 8);
                int guardIntervalUsec10x = (int)(10 * channelGuardIntervalUsec);
                if (guardIntervalUsec10x <= 4)
                {
                    channelGuardIntervalUsec = 0.4;
                }
                else if (guardIntervalUsec10x <= 8)
                {
                    channelGuardIntervalUsec = 0.8;
                }
                else if (guardIntervalUsec10x <= 16)
                {
                    channelGuardIntervalUsec = 1.6;
                }
                else
                {
                    channelGuardIntervalUsec = 3.2;
                }
                // ChannelLongTrainingFieldType and ChannelSpaceTimeBlockCoding are left unchanged for 802.11ax.
                if (channelForwardErrorCorrection != FORWARD_ERROR_CORRECTION.LDPC)
                {
                    channelForwardErrorCorrection = FORWARD_ERROR_CORRECTION.NONE;
                }
                return;
            }

            // Set default values for DSRC.
            if (wlanStandardString.Contains("11P"))
            {
                // 802.11p forces a single stream and clears long training field type, space-time
                // block coding, FEC and dual carrier modulation.
                channelStreamCount = 1;
                // The 802.11p guard interval has no 0.4 µs step. Anything up to 0.8 becomes 0.8,
                // up to 1.6 becomes 1.6, and anything larger becomes 3.2. For example, 0.4 becomes
                // 0.8.
                channelGuardIntervalUsec = ((int)(10 * channelGuardIntervalUsec) <= 8) ? 0.8 : ((int)(10 * channelGuardIntervalUsec) <= 16) ? 1.6 : 3.2;
                channelLongTrainingFieldType = 0;
                channelSpaceTimeBlockCoding = false;
                channelForwardErrorCorrection = FORWARD_ERROR_CORRECTION.NONE;
                channelDualCarrierModulation = false;
                return;
            }
        }

        //------------------------------------------------------------------
        // SetStaticConfigurationParametersTx()
        //------------------------------------------------------------------
        private void SetStaticConfigurationParametersTx(int phyIdentifier,
                                                        TxWlanMeasurement testSelection,
                                                        UInt32 dutPortMask,
                                                        WLAN_STANDARD[] wlanStandard,
                                                        double[] channelBandwidthHz,
                                                        UInt32[] channelPortBonding,
                                                        int[] channelModulationCodingScheme,
                                                        int[] channelStreamCount,
                                                        double[] channelGuardIntervalUsec,
                                                        int[] channelLongTrainingFieldType,
                                                        bool[] channelSpaceTimeBlockCoding,
                                                        LINK_DIRECTION[] channelLinkDirection,
                                                        PPDU_TYPE[] channelPpduType,
                                                        FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection,
                                                        bool[] channelDualCarrierModulation,
                                                        UInt32 ruPortMask,
                                                        double[] ruChannelBandwidthHz,
                                                        string[] ruTonePlan,
                                                        string[] ruMacAddress,
                                                        int[] ruSpatialStreamCount,
                                                        CodingType[] ruForwardErrorCorrection,
                                                        int[] ruModulationCodingScheme,
                                                        bool[] ruDualCarrierModulation,
                                                        double[] ruPowerBoostFactor,
                                                        double[] channelFreqHz,
                                                        double[] channelPowerLevelDbm,
                                                        double[] vsaTriggerLevelOffsetDbr,
                                                        int[] vsaAverages,
                                                        int[] vsgSweepCount,
                                                        ChannelEstimationOption[] channelEstimationMethod,
                                                        CfoEstimationOption[] cfoEstimationMethod,
                                                        ChainOrStream[] channelEvmType,
                                                        WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p,
                                                        string[] maskLimitTableName)
        {
            // Stores each argument under phyIdentifier. Arrays are stored by reference, so the
            // caller's arrays become the stored configuration, and later changes to them show up
            // in GetStaticConfigurationParametersTx.
            WlanConfigurationParameters.testSelection[phyIdentifier] = testSelection;
            WlanConfigurationParameters.dutPortMask[phyIdentifier] = dutPortMask;
            WlanConfigurationParameters.wlanStandard[phyIdentifier] = wlanStandard;
            WlanConfigurationParameters.channelBandwidthHz[phyIdentifier] = channelBandwidthHz;
            WlanConfigurationParameters.channelPortBonding[phyIdentifier] = channelPortBonding;
            WlanConfigurationParameters.channelModulationCodingScheme[phyIdentifier] = channelModulationCodingScheme;
            WlanConfigurationParameters.channelStreamCount[phyIdentifier] = channelStreamCount;
            WlanConfigurationParameters.channelGuardIntervalUsec[phyIdentifier] = channelGuardIntervalUsec;
            WlanConfigurationParameters.channelLongTrainingFieldType[phyIdentifier] = channelLongTrainingFieldType;
            WlanConfigurationParameters.channelSpaceTimeBlockCoding[phyIdentifier] = channelSpaceTimeBlockCoding;
            WlanConfigurationParameters.channelLinkDirection[phyIdentifier] = channelLinkDirection;
            WlanConfigurationParameters.channelPpduType[phyIdentifier] = channelPpduType;
            WlanConfigurationParameters.channelForwardErrorCorrection[phyIdentifier] = channelForwardErrorCorrection;

            // The ruMacAddress argument is stored in the ruTxMacAddress slot, which is the slot
            // GetStaticConfigurationParametersTx reads back as ruTxMacAddress.
            WlanConfigurationParameters.channelDualCarrierModulation[phyIdentifier] = channelDualCarrierModulation;
            WlanConfigurationParameters.ruPortMask[phyIdentifier] = ruPortMask;
            WlanConfigurationParameters.ruChannelBandwidthHz[phyIdentifier] = ruChannelBandwidthHz;
            WlanConfigurationParameters.ruTonePlan[phyIdentifier] = ruTonePlan;
            WlanConfigurationParameters.ruTxMacAddress[phyIdentifier] = ruMacAddress;
            WlanConfigurationParameters.ruSpatialStreamCount[phyIdentifier] = ruSpatialStreamCount;
            WlanConfigurationParameters.ruForwardErrorCorrection[phyIdentifier] = ruForwardErrorCorrection;
            WlanConfigurationParameters.ruModulationCodingScheme[phyIdentifier] = ruModulationCodingScheme;
            WlanConfigurationParameters.ruDualCarrierModulation[phyIdentifier] = ruDualCarrierModulation;
            WlanConfigurationParameters.ruPowerBoostFactor[phyIdentifier] = ruPowerBoostFactor;
            WlanConfigurationParameters.channelFreqHz[phyIdentifier] = channelFreqHz;
            WlanConfigurationParameters.channelPowerLevelDbm[phyIdentifier] = channelPowerLevelDbm;
            WlanConfigurationParameters.vsaTriggerLevelOffsetDbr[phyIdentifier] = vsaTriggerLevelOffsetDbr;
            WlanConfigurationParameters.vsaAverages[phyIdentifier] = vsaAverages;
            WlanConfigurationParameters.vsgSweepCount[phyIdentifier] = vsgSweepCount;
            WlanConfigurationParameters.channelEstimationMethod[phyIdentifier] = channelEstimationMethod;
            WlanConfigurationParameters.cfoEstimationMethod[phyIdentifier] = cfoEstimationMethod;
            WlanConfigurationParameters.channelEvmType[phyIdentifier] = channelEvmType;
            WlanConfigurationParameters.txPowerClass11p[phyIdentifier] = txPowerClass11p;
            WlanConfigurationParameters.maskLimitTableName[phyIdentifier] = maskLimitTableName;

            // Both trigger arrays start with one element holding the enum's default (zero) value.
            AnalyzerInputTriggerType[] analyzerInputTriggerType = new AnalyzerInputTriggerType[1];
            ArbOutputTriggerType[] vsgTriggerType = new ArbOutputTriggerType[1];

            // The channel count comes from wlanStandard, so wlanStandard must be non-null. Its
            // length sets how many entries the trigger array is padded to.
            int channelArraySize = wlanStandard.Length;
            // Passes element 0 as the fill value, so every added slot holds that same default
            // trigger type.
            FillArrayElements(channelArraySize, ref analyzerInputTriggerType, analyzerInputTriggerType[0]);
            FillArrayElements(channelArraySize, ref analyzerInputTriggerType, analyzerInputTriggerType[0]);
            WlanConfigurationParameters.analyzerInputTriggerType[phyIdentifier] = analyzerInputTriggerType;
            WlanConfigurationParameters.arbOutputTriggerType[phyIdentifier] = vsgTriggerType;
            // The valid flag is set last, after every field is stored, so
            // GetStaticConfigurationParametersTx cannot read this PHY before its configuration is
            // complete.
            WlanConfigurationParameters.validConfigurationTx[phyIdentifier] = true;
        }

        /// <summary>
        /// Returns per-port VSG power, lowered by the 80+80 offset on the ports enabled in
        /// dutPortMask when the single rate is an 80P80 rate. Otherwise it returns the input power,
        /// padded to the port count.
        /// </summary>
        private double[] OffsetVsg80p80Power(uint dutPortMask, WLAN_RATE rate, double[] avgTxPowerDbm)
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] OffsetVsg80p80Power(): called");
            }

            // The port count from MaskTotalCount sets how many entries avgTxPowerDbm must have
            // before it is indexed per port. The padding replaces only this method's local
            // reference, not the caller's array.
            int portCount = MaskTotalCount(dutPortMask);
            FillArrayElements(portCount, ref avgTxPowerDbm);

            // Get VSG channel output power and apply 80p80 power offset if applicable.
            if (!rate.ToString().Contains("80P80") || Wlan80p80PowerOffsetDb() == 0)
            {
                // No offset applies when the rate name lacks "80P80" or Wlan80p80PowerOffsetDb()
                // returns 0. In that case the padded input is returned as is.
                return avgTxPowerDbm;
            }

            // A separate result array is built, so the input power values are not modified when an
            // offset applies.
            double[] offsetVsgPower = new double[avgTxPowerDbm.Length];
            // The offset is applied as a magnitude, so a stored offset of 3 or -3 lowers power the
            // same way. For example, 10 dBm becomes 7 dBm.
            double powerOffsetDb = Math.Abs(_wlan80p80PowerOffsetDb);
            for (int i = 0; i < portCount; i++)
            {
                // Only ports whose bit is set in dutPortMask are lowered. For example, mask 0b101
                // lowers ports 0 and 2 and copies port 1 unchanged.
                if ((dutPortMask >> i & 1) != 0)
                {
                    offsetVsgPower[i] = avgTxPowerDbm[i] - powerOffsetDb;
                }
                else
                {
                    offsetVsgPower[i] = avgTxPowerDbm[i];
                }
            }
            return offsetVsgPower;
        }

        /// <summary>
        /// Per-port version of the offset. Each enabled port with an 80P80 rate is paired with its
        /// bonded partner port, and both are lowered once by the offset magnitude.
        /// </summary>
        private double[] OffsetVsg80p80Power(uint dutPortMask, WLAN_RATE[] rate, uint[] portBonding, double[] avgTxPowerDbm)
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] vsg80p80PowerOffset(): called");
            }

            // r is the single bit that is shifted to port i to remove that port from its bonding
            // mask.
            UInt32 r = 1;
            int portCount = MaskTotalCount(dutPortMask), index;
            // rate, portBonding and avgTxPowerDbm go through FillArrayElements with portCount
            // before any per-port indexing. These calls replace only this method's local
            // references, so the caller's arrays are not resized.
            FillArrayElements(portCount, ref rate);
            FillArrayElements(portCount, ref portBonding);
            FillArrayElements(portCount, ref avgTxPowerDbm);

            // Get VSG channel output power and apply 80p80 power offset if applicable.
            double[] offsetVsgPower = new double[avgTxPowerDbm.Length];
            // Starts from a copy of the input power, so ports that are never offset keep their
            // input values and the caller's array is not changed.
            Array.Copy(avgTxPowerDbm, offsetVsgPower, avgTxPowerDbm.Length);
            double powerOffsetDb = Math.Abs(_wlan80p80PowerOffsetDb);
            for (int i = 0; i < portCount; i++)
            {
                // A port is offset only if it is still set in dutPortMask and its own rate is an
                // 80P80 rate. Ports cleared by an earlier pairing are skipped.
                if ((dutPortMask >> i & 1) != 0 && rate[i].ToString().Contains("80P80"))
                {
                    // Removes port i's own bit from its bonding mask and takes log base 2 of what
                    // is left to find the partner port. For example, i = 0 with bonding mask 3
                    // leaves 2, and log2(2) gives index 1. This relies on the mask holding exactly
                    // one other bit.
                    index = (int)(Math.Log(~(r << i) & portBonding[i], 2));
                    if (!rate[index].ToString().Contains("80P80"))
                    {
                        // If the partner port's rate is not 80P80, the whole scan stops. Pairs
                        // already offset keep their offset, and every later port stays at its
                        // copied input value.
                        break;
                    }

                    offsetVsgPower[i] -= powerOffsetDb;
                    offsetVsgPower[index] -= powerOffsetDb;
                    // Clears both bonded ports from the mask. For example, bonding mask 3 clears
                    // bits 0 and 1, so port 1 is not lowered a second time when the loop reaches
                    // it.
                    dutPortMask &= ~portBonding[i];
                }
            }
            // The result has the same length as the padded avgTxPowerDbm, with each bonded 80P80
            // pair lowered by the offset magnitude.
            return offsetVsgPower;
        }
        #endregion
    }
}
