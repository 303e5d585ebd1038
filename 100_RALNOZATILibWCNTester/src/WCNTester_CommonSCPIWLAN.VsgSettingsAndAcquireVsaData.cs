/*
 * Sets per-port signal source frequency, power, guard interval, FEC coding and STBC, plus the
 * analyzer guard interval, on the tester through SCPI text commands, and runs a single analyzer
 * capture. The setters that build their own command follow one path: optional tracing, argument
 * checks where present, then a header in one of two spellings chosen by _scpiForm. The abbreviated
 * spelling is followed by _scpiPmas, and the long one ends in PMASk followed by _scpiDutIndex.
 * Per-port values then come from AppendBitMaskParameters, and the text goes out in one
 * SendCommand. AcquireVsaData instead wraps its scalar inputs in one-element arrays, sets the
 * analyzer port mask, configures a single-user measurement and returns the result of
 * InitiateFetchVsaData.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using RALNOZA.TILib;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
#region Unassigned lingering functions
        /// <summary>
        /// Sends the analyzer-side guard interval per port; the value array must hold at least one
        /// element and is resized by FillArrayElements to the count MaskTotalCount gives for the
        /// mask before being appended.
        /// </summary>
        private void SetVsaGuardInterval(uint dutPortMask, double[] guardInterval)
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetVsaGuardInterval(): called");
            }

            // Null and empty arrays are both rejected before the mask is examined, so a call with
            // a zero mask and an empty array reports the array error.
            if ((guardInterval == null) || (guardInterval.Length == 0))
            {
                throw new WCNCustomException("SetVsaGuardInterval() failed: guardInterval array size = zero (0)");
            }

            CheckZeroMaskError(dutPortMask);

            int arraySize = MaskTotalCount(dutPortMask);

            // Passed by ref, so the helper may replace guardInterval with a new array; the append
            // below uses whatever array it leaves behind.
            FillArrayElements(arraySize, ref guardInterval, null);

            StringBuilder sbCommand = new StringBuilder();

            if (!_scpiForm)
            {
                sbCommand.Append(":QCOM:WLAN:SENS:GINT");
                sbCommand.Append(_scpiPmas);
            }
            else
            {
                sbCommand.Append(":QCOM:WLAN:SENSe:GINTerval:PMASk");
                sbCommand.Append(_scpiDutIndex);
            }

            // The single space separates the header from its parameters, which
            // AppendBitMaskParameters writes directly after it.
            sbCommand.Append(" ");

            AppendBitMaskParameters(sbCommand, dutPortMask, guardInterval);
            SendCommand(sbCommand);
        }

        /// <summary>
        /// Sets source frequency and power in one send: both commands are built into a single
        /// string, each using the same port mask with one scalar value for every selected port.
        /// </summary>
        private void SetVsgFreqLevel(uint dutPortMask, double channelFreqHz, double signalLeveldBm)
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetVsgFreqLevel(): called");
            }

            StringBuilder sbCommand = new StringBuilder();

            if (!_scpiForm)
            {
                sbCommand.Append(":QCOM:WLAN:SOUR:FREQ");
                sbCommand.Append(_scpiPmas);
                sbCommand.Append(" ");
                AppendBitMaskParameters(sbCommand, dutPortMask, channelFreqHz);
                // The token ends the frequency command, so the power header that follows forms a
                // second command in the same string.
                sbCommand.Append(_scpiConcatenationToken);
                sbCommand.Append(":QCOM:WLAN:SOUR:POW");
                sbCommand.Append(_scpiPmas);
            }
            else
            {
                sbCommand.Append(":QCOM:WLAN:SOURce:FREQuency:CENTer:PMASk");
                sbCommand.Append(_scpiDutIndex);
                sbCommand.Append(" ");
                // channelFreqHz is already in Hz, so both forms send it unchanged, e.g.
                // 2,412,000,000.
                AppendBitMaskParameters(sbCommand, dutPortMask, channelFreqHz);
                sbCommand.Append(_scpiConcatenationToken);
                sbCommand.Append(":QCOM:WLAN:SOURce:POWer:LEVel:PMASk");
                sbCommand.Append(_scpiDutIndex);
            }

            // Shared tail for both forms: the power header from either branch gets its space and
            // the level value here.
            sbCommand.Append(" ");
            AppendBitMaskParameters(sbCommand, dutPortMask, signalLeveldBm);
            SendCommand(sbCommand);
        }

        /// <summary>
        /// Wraps the single frequency in a one-element array and hands off to the array overload
        /// with the ":WLAN" argument, passing the level array unchanged.
        /// </summary>
        private void SetVsgFreqLevel(uint dutPortMask, double channelFreqHz, double[] signalLeveldBm)
        {
            double[] freqArray = { channelFreqHz };
            SetVsgFreqLevel(dutPortMask, freqArray, signalLeveldBm, ":WLAN");
        }

        /// <summary>
        /// Maps each flag to a guard interval keyword, so true gives SHOR (SHORt in long form) and
        /// false gives LONG; for example {true, false} becomes "SHOR", "LONG" in the abbreviated
        /// form.
        /// </summary>
        private void SetVsgGuardInterval(uint dutPortMask, bool[] shortGuardInterval)
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetVsgGuardInterval(): called");
            }

            if ((shortGuardInterval == null) || (shortGuardInterval.Length == 0))
            {
                throw new WCNCustomException("SetVsgGuardInterval() failed: shortGuardInterval array size = zero (0)");
            }

            // Here the mask returned by CheckZeroMaskError replaces the argument and is the one
            // used when appending parameters.
            dutPortMask = CheckZeroMaskError(dutPortMask);

            // The keyword array follows the input length, not the mask; no resizing to a port
            // count is done in this overload.
            int maxLength = shortGuardInterval.Length;

            String[] guardInterval = new string[maxLength];

            StringBuilder sbCommand = new StringBuilder();

            if (!_scpiForm)
            {
                for (int i = 0; i < maxLength; i++)
                {
                    guardInterval[i] = shortGuardInterval[i] ? "SHOR" : "LONG";

                }

                sbCommand.Append(":QCOM:WLAN:SOUR:GINT");

                sbCommand.Append(_scpiPmas);
            }
            else
            {
                for (int i = 0; i < maxLength; i++)
                {
                    guardInterval[i] = shortGuardInterval[i] ? "SHORt" : "LONG";
                }

                sbCommand.Append(":QCOM:WLAN:SOURce:GINTerval:PMASk");

                sbCommand.Append(_scpiDutIndex);
            }

            sbCommand.Append(" ");

            AppendBitMaskParameters(sbCommand, dutPortMask, guardInterval);
            SendCommand(sbCommand);
        }

        /// <summary>
        /// Numeric variant with the same header as the bool overload; values are sent as given once
        /// FillArrayElements has sized them from the mask.
        /// </summary>
        private void SetVsgGuardInterval(uint dutPortMask, double[] guardInterval)
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetVsgGuardInterval(): called");
            }

            if ((guardInterval == null) || (guardInterval.Length == 0))
            {
                throw new WCNCustomException("SetVsgGuardInterval() failed: guardInterval array size = zero (0)");
            }

            CheckZeroMaskError(dutPortMask);

            int arraySize = MaskTotalCount(dutPortMask);

            FillArrayElements(arraySize, ref guardInterval, null);

            StringBuilder sbCommand = new StringBuilder();

            if (!_scpiForm)
            {
                sbCommand.Append(":QCOM:WLAN:SOUR:GINT");
                sbCommand.Append(_scpiPmas);
            }
            else
            {
                sbCommand.Append(":QCOM:WLAN:SOURce:GINTerval:PMASk");
                sbCommand.Append(_scpiDutIndex);
            }

            sbCommand.Append(" ");

            AppendBitMaskParameters(sbCommand, dutPortMask, guardInterval);
            SendCommand(sbCommand);
        }

        /// <summary>
        /// Sends FEC coding and STBC per port in one concatenated command; each array needs at
        /// least one element, and the two may differ in length because each is converted on its
        /// own.
        /// </summary>
        private void SetVsgModulationMode(uint dutPortMask, bool[] FECCodingType, STBC_Enable[] STBC)
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetVsgModulationMode(): called");
            }

            if ((FECCodingType == null) || (FECCodingType.Length == 0))
            {
                throw new WCNCustomException("SetVsgModulationMode() failed: FECCodingType array size = zero (0)");
            }

            if ((STBC == null) || (STBC.Length == 0))
            {
                throw new WCNCustomException("SetVsgModulationMode() failed: STBC array size = zero (0)");
            }

            int maxLength = FECCodingType.Length;

            String[] strFECCodingType = new string[maxLength];

            for (int i = 0; i < maxLength; i++)
            {
                // True selects LDPC and false selects BCC; both command forms use these words, so
                // the conversion happens before the branch.
                strFECCodingType[i] = FECCodingType[i] ? "LDPC" : "BCC";
            }

            // maxLength is reused for the STBC array, whose text depends on the form and is
            // therefore filled inside each branch.
            maxLength = STBC.Length;

            String[] strSTBC = new String[maxLength];

            StringBuilder sbCommand = new StringBuilder();

            if (!_scpiForm)
            {
                sbCommand.Append(":QCOM:WLAN:SOUR:FEC");
                sbCommand.Append(_scpiPmas);
                sbCommand.Append(" ");
                AppendBitMaskParameters(sbCommand, dutPortMask, strFECCodingType);
                sbCommand.Append(_scpiConcatenationToken);

                for (int i = 0; i < maxLength; i++)
                {
                    // The abbreviated form encodes STBC as 1 or 0, so {STBC_Enabled, any other
                    // value} gives "1", "0"; every value other than STBC_Enabled counts as off.
                    strSTBC[i] = (STBC[i] == STBC_Enable.STBC_Enabled) ? "1" : "0";
                }

                sbCommand.Append(":QCOM:WLAN:SOUR:STBC");
                sbCommand.Append(_scpiPmas);
            }
            else
            {
                sbCommand.Append(":QCOM:WLAN:SOURce:FEC:PMASk");
                sbCommand.Append(_scpiDutIndex);
                sbCommand.Append(" ");
                AppendBitMaskParameters(sbCommand, dutPortMask, strFECCodingType);
                sbCommand.Append(_scpiConcatenationToken);

                for (int i = 0; i < maxLength; i++)
                {
                    // The long form encodes the same choice as ON or OFF.
                    strSTBC[i] = (STBC[i] == STBC_Enable.STBC_Enabled) ? "ON" : "OFF";
                }

                sbCommand.Append(":QCOM:WLAN:SOURce:FBWidth:STBC:PMASk");
                sbCommand.Append(_scpiDutIndex);
            }

            sbCommand.Append(" ");
            AppendBitMaskParameters(sbCommand, dutPortMask, strSTBC);
            SendCommand(sbCommand);
        }

        /// <summary>
        /// Runs one single-user analyzer capture for a single rate and frequency and returns the
        /// bool that InitiateFetchVsaData reports.
        /// </summary>
        private bool AcquireVsaData(WLAN_RATE rate, double channelFreqMhz, double powerLevelDbm, ChainMask txChainMask, double[] pathLossDb, double[] vsaTriggerLevelOffsetDbr, bool shortGuardInterval)
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] AcquireVsaData(): called");
            }

            string[] macAddress = { "", "" };
            // The chain mask enum is cast to uint and checked, and the returned mask drives both
            // the port mask and the measurement setup.
            uint maskTxChainMask = CheckZeroMaskError((uint)txChainMask);

            int arrayIndexCount;
            MaskActiveCount(maskTxChainMask, out arrayIndexCount);

            // Each scalar goes into a one-element array because the measurement setup takes
            // arrays; this describes one measurement with one expected packet at one expected
            // power.
            WLAN_RATE[] wlanRate = { rate };
            uint[] maxExpcetMask = { 0 };
            // Converts MHz to Hz, e.g. 2412 MHz becomes 2,412,000,000 Hz, the same unit the
            // frequency setter sends.
            double[] centerFreq = { channelFreqMhz * 1000000 };
            double[] avgPowerExp = { powerLevelDbm };
            int[] packetCountExp = { 1 };
            // A fresh array, so its single element holds the enum type's default value.
            WLAN_P_TRANSMIT_POWER_CLASS[] powerClass = new WLAN_P_TRANSMIT_POWER_CLASS[1];

            // The analyzer port mask is set first; configuration and then the fetch follow in that
            // order.
            SetVsaPortMask(maskTxChainMask, ":WLAN");

            StringBuilder sbCommands = new StringBuilder();
            StringBuilder sbCommandsMeasureCfg = new StringBuilder();

            // Writes the measurement configuration into both builders, passing the trigger level
            // offsets through as given.
            ConfigureVsaWlanSingleUserMeasurement(sbCommands, sbCommandsMeasureCfg, maskTxChainMask, wlanRate, maxExpcetMask, centerFreq, avgPowerExp, vsaTriggerLevelOffsetDbr, packetCountExp, powerClass, macAddress, new double[0]);

            bool result = InitiateFetchVsaData();

            return result;
        }
#endregion
    }
}
