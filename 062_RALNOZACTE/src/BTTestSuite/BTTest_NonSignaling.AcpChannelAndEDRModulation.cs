/*
 * Measures a Bluetooth transmitter's adjacent-channel power for BR and EDR packets with a spectrum
 * analyzer, and runs the EDR differential phase encoding and the EDR power and modulation tests
 * through the non-signaling test box. The per-channel methods step a zero-span analyzer across 100
 * kHz points inside a 1 MHz channel. They turn each max-hold marker reading into linear power, sum
 * the points and convert the sum back to dBm. When acpOptimized is set and the carrier is more
 * than 4 MHz away, they call GetBandPower instead. The two public tests share one order of steps:
 * set the switch path, check the DUT interface, HCI reset, optional RF chain, start a TX burst,
 * configure the tester, then read the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using RALNOZA.TILib.WCNTester;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;
using System.Diagnostics;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.CTE.BT;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        /// <summary>
        /// Returns, in dBm, the BR power in the 1 MHz band centred on frequency (MHz), for a
        /// transmitter whose carrier is TX_CHANNEL + 2402 MHz. The channel offset (carrier minus
        /// frequency) selects the reference-level helper. With acpOptimized set, it also decides
        /// whether the point-by-point loop runs or GetBandPower is used.
        /// </summary>
        private void Measure_BR_1Channel(int TX_CHANNEL, int frequency, double ExpectedPowerLevel, out double Power)
        {
            // Placeholder value; both normal return paths overwrite it. It is also passed to
            // GetBandPower, which assigns the argument before reading it.
            Power = -999.0;

            // Runs before either measurement path, so the loss setup for this frequency applies to
            // both the band-power call and the point loop.
            SetupLossInSpecAn(frequency, frequency);

            double power;
            double totalpower = 0;

            // The first point is 0.45 MHz below centre, so ten 0.1 MHz steps cover frequency
            // ±0.45. For example, frequency 2410 gives points 2409.55, 2409.65 … 2410.45.
            double tmpFrequency = (double)(frequency)-0.45;

            if (acpOptimized)
            {
                // Offset of the carrier from the measured frequency in MHz. For example, channel 3
                // (carrier 2405) measured at 2410 gives -5; its absolute value is above 4, so band
                // power is used.
                int chanNum = (TX_CHANNEL + 2402) - frequency;
                if (Math.Abs(chanNum) > 4)
                {
                    // The reference level is the expected power plus the 4 MHz entry of the BR
                    // offset table. That sum is what GetBandPower receives.
                    DebugMessage.Write(debugWindowName, string.Format("Reference Level: {0} dB", ExpectedPowerLevel + channelOffsetRefLevel_BR[4]), System.Diagnostics.TraceLevel.Info);
                    Power = GetBandPower(TX_CHANNEL, frequency, ExpectedPowerLevel + channelOffsetRefLevel_BR[4], Power);
                    return;
                }
            }

            // Each pass measures one 100 kHz point, ten points in all.
            for (int x = 0; x < 10; x++)
            {
                SADevice.SetCenterFreq(tmpFrequency, SAFrequencyUnit.MHZ);

                SADevice.SetFreqSpan(0, SAFrequencyUnit.MHZ);

                SADevice.SetVideoTriggerMode(VideoTriggerMode.VIDEO, -20, true);
                // The reference level is chosen by absolute offset: 0, ±1, ±2 and ±3 each have
                // their own helper, and every other offset, including ±4 and anything larger, uses
                // the 4 MHz helper.
                if ((TX_CHANNEL + 2402) - frequency == 0)
                    SetRefLevel0MHzOffset_BR(ExpectedPowerLevel);
                else if (((TX_CHANNEL + 2402) - frequency == 1) || ((TX_CHANNEL + 2402) - frequency == -1))
                    SetRefLevel1MHzOffset_BR(ExpectedPowerLevel);
                else if ((TX_CHANNEL + 2402) - frequency == 2 || (TX_CHANNEL + 2402) - frequency == -2)
                    SetRefLevel2MHzOffset_BR(ExpectedPowerLevel);
                else if ((TX_CHANNEL + 2402) - frequency == 3 || (TX_CHANNEL + 2402) - frequency == -3)
                    SetRefLevel3MHzOffset_BR(ExpectedPowerLevel);
                else
                    SetRefLevel4MHzOffset_BR(ExpectedPowerLevel);

                SADevice.SetSweepTimeMS(100);
                // Switching to write and then to max hold restarts the held trace, so the maximum
                // read below covers only this point's sweeps.
                SADevice.SetDisplayType(DisplayOption.WRITE_A);
                SADevice.SetDisplayType(DisplayOption.MAX_HOLD_A);
                for (int y = 0; y < 10; y++)
                {
                    SADevice.StartSweep();
                    // Each sweep waits 1.2 times the sweep time. At 100 ms that is 120 ms per
                    // sweep, about 1.2 s per point and about 12 s for the ten points.
                    Thread.Sleep((int)(SADevice.GetSweepTimeMS() * 1.2));
                }

                SADevice.SetMarker(SAAbsolutePosition.OFF, SAPositionOffset.NONE, tmpFrequency, FrequencyUnits);
                // Reads the held trace level at the marker just placed, in dBm.
                GetMarkerLevel(out power);
                DebugMessage.Write(debugWindowName, tmpFrequency.ToString() + "MHz/100khz     " + System.Math.Round(power, 3).ToString() + "dBm");
                // Converts dBm to milliwatts before summing, because dBm values cannot be added
                // directly. For example, ten points at -30 dBm give 10 × 0.001 = 0.01 mW.
                totalpower += Math.Pow(10, power / 10);
                tmpFrequency += 0.1;
                // The abort flag is checked after each point, so a stop request ends the
                // measurement by exception before Power is set from the sum.
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    throw new WCNCustomException("Test Aborted by user");
                }
            }
            // Converts the linear sum back to dBm: 0.01 mW becomes -20 dBm. Each summand is
            // positive, so the logarithm has a positive argument.
            totalpower = Math.Log10(totalpower) * 10;

            Power = totalpower;
            Power = Math.Round(Power, 2);
        }

        /// <summary>
        /// Measures power with a 1 MHz span centred on frequency: ten max-hold sweeps, then the
        /// analyzer's marker-based band power, rounded to 2 decimals. The incoming Power argument
        /// is overwritten before use. Both callers invoke this only when the absolute offset
        /// exceeds 4, so the final else branch (the 4 MHz helper) is the one reached from them. The
        /// BR caller also ends up with the non-BR reference-level helpers here.
        /// </summary>
        private double GetBandPower(int TX_CHANNEL, int frequency, double ExpectedPowerLevel, double Power)
        {
            SADevice.SetCenterFreq(frequency, SAFrequencyUnit.MHZ);
            SADevice.SetFreqSpan(1, SAFrequencyUnit.MHZ);
            if ((TX_CHANNEL + 2402) - frequency == 0)
                SetRefLevel0MHzOffset(ExpectedPowerLevel);
            else if (((TX_CHANNEL + 2402) - frequency == 1) || ((TX_CHANNEL + 2402) - frequency == -1))
                SetRefLevel1MHzOffset(ExpectedPowerLevel);
            else if ((TX_CHANNEL + 2402) - frequency == 2 || (TX_CHANNEL + 2402) - frequency == -2)
                SetRefLevel2MHzOffset(ExpectedPowerLevel);
            else if ((TX_CHANNEL + 2402) - frequency == 3 || (TX_CHANNEL + 2402) - frequency == -3)
                SetRefLevel3MHzOffset(ExpectedPowerLevel);
            else
                SetRefLevel4MHzOffset(ExpectedPowerLevel);

            SADevice.SetDisplayType(DisplayOption.WRITE_A);
            SADevice.SetDisplayType(DisplayOption.MAX_HOLD_A);
            for (int avg = 0; avg < 10; avg++)
            {
                SADevice.StartSweep();
                Thread.Sleep((int)(SADevice.GetSweepTimeMS() * 1.2));
            }
            // A fixed 300 ms pause after the sweep waits and before the band-power read.
            Thread.Sleep(300);
            Power = SADevice.MeasureMarkerBasedBandPower();
            Power = Math.Round(Power, 2);

            // Turning the marker off and back to position mode leaves the analyzer in position
            // mode for later SetMarker calls.
            SADevice.SetMarkerMode(MarkerMode.OFF);
            SADevice.SetMarkerMode(MarkerMode.POSITION);
            return Power;
        }
        /// <summary>
        /// EDR counterpart of Measure_BR_1Channel. The sweep time depends on the packet type and a
        /// trigger delay is applied. At ±1 MHz offset only five points are taken and averaged. At
        /// zero offset the result is the highest single point, not the sum.
        /// </summary>
        private void Measure_EDR_1Channel(int TX_CHANNEL, int frequency, BlueTooth_PacketType PacketType, double ExpectedPowerLevel, out double Power)
        {
            Power = -999.0;

            SetupLossInSpecAn(frequency, frequency);

            int chanNum;

            if (acpOptimized)
            {
                chanNum = (TX_CHANNEL + 2402) - frequency;
                if (Math.Abs(chanNum) > 4)
                {
                    DebugMessage.Write(debugWindowName, string.Format("Reference Level: {0} dB", ExpectedPowerLevel + channelOffsetRefLevel[4]), System.Diagnostics.TraceLevel.Info);
                    Power = GetBandPower(TX_CHANNEL, frequency, ExpectedPowerLevel + channelOffsetRefLevel[4], Power);
                    return;
                }
            }

            double power;
            double totalpower = 0;
            int loop = 10;
            // Used only at zero offset, where it takes the maximum of powerlist.
            double peakpower = 0;
            List<double> powerlist = new System.Collections.Generic.List<double>(10);
            double tmpFrequency = (double)(frequency) - 0.45;

            // At offset +1 the carrier is 1 MHz above, so points run from frequency-0.45 to
            // frequency-0.05. At offset -1 they run from frequency+0.05 to +0.45. Either way the
            // five points lie in the half of the channel farther from the carrier. For example,
            // carrier 2410 measured at 2411 gives 2411.05 … 2411.45.
            if ((TX_CHANNEL + 2402) - frequency == 1)
            {
                loop = 5;
                tmpFrequency = (double)(frequency) - 0.45;
            }
            else if ((TX_CHANNEL + 2402) - frequency == -1)
            {
                loop = 5;
                tmpFrequency = (double)(frequency) + 0.05;
            }
            else
            {
                loop = 10;
                tmpFrequency = (double)(frequency) - 0.45;
            }
            for (int x = 0; x < loop; x++)
            {
                SADevice.SetCenterFreq(tmpFrequency, SAFrequencyUnit.MHZ);
                SADevice.SetFreqSpan(0, SAFrequencyUnit.MHZ);

                SADevice.SetVideoTriggerMode(VideoTriggerMode.VIDEO, -20, true);
                // Only DH1 and DH5 types of 2 or 3 Mbps EDR are accepted: 3.5 ms sweeps for DH5, 1
                // ms for DH1. Any other type throws on the first point, before anything is
                // measured.
                if (PacketType == BlueTooth_PacketType.BT_2_DH5 || PacketType == BlueTooth_PacketType.BT_3_DH5)
                {
                    SADevice.SetSweepTimeMS(3.5);
                }
                else if (PacketType == BlueTooth_PacketType.BT_2_DH1 || PacketType == BlueTooth_PacketType.BT_3_DH1)
                {
                    SADevice.SetSweepTimeMS(1);
                }
                else
                {
                    throw new WCNCustomException("Unupported packet type");
                }
                // A fixed trigger delay is set and enabled again on every point, before the
                // reference level is chosen.
                double triggerDelay = 0.000142;
                SADevice.SetTriggerDelay(triggerDelay);
                SADevice.SetTriggerDelayState(true);

                // Same offset-to-helper mapping as the BR method, but with the non-BR
                // reference-level helpers.
                if ((TX_CHANNEL + 2402) - frequency == 0)
                    SetRefLevel0MHzOffset(ExpectedPowerLevel);
                else if (((TX_CHANNEL + 2402) - frequency == 1) || ((TX_CHANNEL + 2402) - frequency == -1))
                    SetRefLevel1MHzOffset(ExpectedPowerLevel);
                else if ((TX_CHANNEL + 2402) - frequency == 2 || (TX_CHANNEL + 2402) - frequency == -2)
                    SetRefLevel2MHzOffset(ExpectedPowerLevel);
                else if ((TX_CHANNEL + 2402) - frequency == 3 || (TX_CHANNEL + 2402) - frequency == -3)
                    SetRefLevel3MHzOffset(ExpectedPowerLevel);
                else
                    SetRefLevel4MHzOffset(ExpectedPowerLevel);

                SADevice.SetDisplayType(DisplayOption.WRITE_A);
                SADevice.SetDisplayType(DisplayOption.MAX_HOLD_A);
                for (int y = 0; y < 10; y++)
                {
                    SADevice.StartSweep();
                    Thread.Sleep((int)(SADevice.GetSweepTimeMS() * 1.2));
                }

                SADevice.SetMarker(SAAbsolutePosition.OFF, SAPositionOffset.NONE, tmpFrequency, FrequencyUnits);
                GetMarkerLevel(out power);
                // Keeps each point's dBm reading so the zero-offset case can report the peak.
                powerlist.Add(power);
                DebugMessage.Write(debugWindowName, tmpFrequency.ToString() + "MHz/100khz     " + System.Math.Round(power, 3).ToString() + "dBm");
                totalpower += Math.Pow(10, power / 10);
                tmpFrequency += 0.1;
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    throw new WCNCustomException("Test Aborted by user");
                }
            }
            // For ±1 offsets the five-point linear sum is divided by 5, so the result is the mean
            // point power. For example, five points at -30 dBm give 0.005/5 = 0.001 mW, which is
            // -30 dBm. All other offsets keep the ten-point sum.
            if ((TX_CHANNEL + 2402) - frequency == 1)
                totalpower = totalpower / 5d;
            else if ((TX_CHANNEL + 2402) - frequency == -1)
                totalpower = totalpower / 5d;

            totalpower = Math.Log10(totalpower) * 10;

            Power = totalpower;
            Power = Math.Round(Power, 2);
            // At zero offset the rounded sum is discarded and the highest point reading is
            // returned. powerlist holds ten entries here, so Max has data.
            if ((TX_CHANNEL + 2402) - frequency == 0)
            {
                peakpower = powerlist.Max();
                Power = peakpower;
            }
        }
        /// <summary>
        /// Test entry that puts the DUT in a continuous TX burst and has the non-signaling tester
        /// measure EDR differential phase encoding. It returns true with the tester's result, or
        /// false with errorMessage set. The payload is always pseudo-random, hopping is off and the
        /// device address is fixed. Only the channel, packet type, power level, path and chain
        /// choices come from parameters.
        /// </summary>
        [QTMTest(Description = "RF/TRM/CA/BV-12-C [EDR Differential Phase Encoding]")]
        public bool Measure_EDR_DifferentialPhaseEncoding(
            [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output)] out string errorMessage,

            [QTMParameter(ArgumentName = "TX_CHANNEL", Description = "Bluetooth Packet Type", DefaultValue = "0", DisplayHint = DisplayHints.NORMAL)] int TX_CHANNEL,

            [QTMParameter(ArgumentName = "PACKET_TYPE", Description = "Bluetooth Packet Type", DefaultValue = "BT_2_DH1", DisplayHint = DisplayHints.ENUM_LIST)] BlueTooth_PacketType PACKET_TYPE,

            [QTMParameter(ArgumentName = "TX_POWER_LEVEL", Description = "Bluetooth Power Level (WCN36x0/WCN2243 = 0-11, AR3002 = 0-7", DefaultValue = "9", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "NA", IOType = ParameterIOType.Input)] byte TX_POWER_LEVEL,

            [QTMParameter(ArgumentName = "SWITCHBOX_PATH", Description = "RF Switch Path Type", DefaultValue = "NONE", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)] RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,

            [QTMParameter(ArgumentName = "RFChainEnabled", Description = "Plesae select RF Chain is enabled or not",  UnitOfMeasure = "", DefaultValue = "No",DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)] bool RFChainEnabled,
            [QTMParameter(ArgumentName = "TxChain", Description = "Select Tx ChainID ", DefaultValue = "1", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)] VSRFChainID TxChain,
            [QTMParameter(ArgumentName = "RxChain", Description = "Select Rx ChainID", DefaultValue = "1", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)] VSRFChainID RxChain,

            [QTMParameter(ArgumentName = "DIFFERENTIAL_PHASE_ENCODING", Description = "Number of errors detected in 99% of the packets", DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, LowerLimit = "0", UpperLimit = "0", UnitOfMeasure = "NA")] out double DIFFERENTIAL_PHASE_ENCODING)
        {
            errorMessage = "";
            // Stays -999.0 when the method returns early or an exception occurs before the
            // measurement completes.
            DIFFERENTIAL_PHASE_ENCODING = -999.0;

            try
            {
                string ChainInfo = "";
                // The switch path is set first. Its name becomes the calibration path name unless
                // it is NONE. With NONE, GetPathLoss below uses whatever path name was stored
                // before.
                SetRFSwitchPath(SWITCHBOX_PATH);

                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTTestSuiteCommon.BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }
                // Checked inside the try, so with no DUT connected the method returns false before
                // any DUT or tester command.
                if (BTTestSuiteCommon.dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }
                // The HCI reset comes before the chain selection and the TX burst, so those
                // settings are applied to a freshly reset controller.
                BTTestSuiteCommon.dutInterface.HCIReset();

                if (RFChainEnabled == true)
                {
                    BTTestSuiteCommon.dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);
                    ChainInfo = " in Chain for Tx- " + ((int)TxChain).ToString() + "Chain for Rx- " + ((int)RxChain).ToString();
                }
                // Parses a fixed address string rather than a parameter.
                byte[] bdaddr = ParseBluetoothAddress("BD359CBD359C");

                BTTestSuiteCommon.dutInterface.StartTXBurst(TX_CHANNEL, PACKET_TYPE, BlueTooth_TransmittPatternPayload.PSEUDO_RANDOM, TX_POWER_LEVEL, bdaddr, false);

                // Tunes the tester to the carrier TX_CHANNEL + 2402 MHz. Channel 0 gives 2402 and
                // channel 78 gives 2480. The path loss is looked up for the current calibration
                // path name and channel.
                BTTestSuiteCommon.BTTestBox_NonSignaling.SetBTVSA((TX_CHANNEL + 2402), maxRfdBLevel, BTTestSuiteCommon.GetPathLoss(BTTestSuiteCommon.BTStationCalPathName, TX_CHANNEL), triggerLevel, triggerPreTimeout);

                // The cast converts by underlying integer value, so BlueTooth_PacketType and the
                // tester's BTPacketType must give each packet type the same number.
                DIFFERENTIAL_PHASE_ENCODING = BTTestSuiteCommon.BTTestBox_NonSignaling.MeasureEDRDifferentialPhaseEncoding((RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the switch, DUT or tester lands here and is reported as a
                // false result with the message filled in.
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_EDR_DifferentialPhaseEncoding()");
                return false;
            }
        }
        /// <summary>
        /// Test entry that runs the same DUT and tester setup as the phase-encoding test, but takes
        /// payload, address and hopping from its parameters. One tester call returns average power,
        /// relative power, DEVM statistics and the three frequency errors.
        /// </summary>
        [QTMTest(Description = "RF/TRM/CA/BV-01-C [Output Power].\r\n" +
            "RF/TRM/CA/BV-11-C [EDR Carrier Frequency Stability and Modulation Accuracy]")]
        public bool Measure_EDR_Power_ModulationAccuracy(
            [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output)] out string errorMessage,
            [QTMParameter(ArgumentName = "TX_CHANNEL", Description = "TX channel (0-78)", DefaultValue = "0", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)] int TX_CHANNEL,
            [QTMParameter(ArgumentName = "PACKET_TYPE", Description = "Bluetooth Packet Type", DefaultValue = "BT_3_DH5", DisplayHint = DisplayHints.ENUM_LIST)] BlueTooth_PacketType PACKET_TYPE,
            [QTMParameter(ArgumentName = "PACKET_PAYLOAD_TYPE", Description = "Bluetooth transmit pattern", DefaultValue = "PSEUDO_RANDOM", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "NA", IOType = ParameterIOType.Input)] BlueTooth_TransmittPatternPayload PACKET_PAYLOAD_TYPE,
            [QTMParameter(ArgumentName = "TX_POWER_LEVEL", Description = "Bluetooth Power Level (WCN36x0/WCN2243 = 0-9, AR3002 = 0-7)", DefaultValue = "9", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "NA", IOType = ParameterIOType.Input)] byte TX_POWER_LEVEL,
            [QTMParameter(ArgumentName = "BLUETOOTH_ADDRESS", Description = "Bluetooth Address, comma separated, example = BD,35,9C,BD,35,9C", DefaultValue = "BD,35,9C,BD,35,9C", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "NA", IOType = ParameterIOType.Input)] string BLUETOOTH_ADDRESS,
            [QTMParameter(ArgumentName = "HOPPING", Description = "All Tx non-signaling tests require hopping OFF, Enable hopping is used for Out of Band emissions test", DefaultValue = "Off", DisplayHint = DisplayHints.ONOFF, UnitOfMeasure = "NA", IOType = ParameterIOType.Input)] bool HOPPING,
            [QTMParameter(ArgumentName = "SWITCHBOX_PATH", Description = "RF Switch Path Type", DefaultValue = "NONE", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)] RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,

            [QTMParameter(ArgumentName = "RFChainEnabled", Description = "Plesae select RF Chain is enabled or not", UnitOfMeasure = "", DefaultValue = "No", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)] bool RFChainEnabled,
            [QTMParameter(ArgumentName = "TxChain", Description = "Select Tx ChainID ", DefaultValue = "1", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)] VSRFChainID TxChain,
            [QTMParameter(ArgumentName = "RxChain", Description = "Select Rx ChainID", DefaultValue = "1", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)] VSRFChainID RxChain,

            [QTMParameter(ArgumentName = "PACKET_AVG_POWER", Description = "Output Power (average)", DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, LowerLimit = "-20", UpperLimit = "14", UnitOfMeasure = "dBm")]  out double PACKET_AVG_POWER,
            [QTMParameter(ArgumentName = "AVG_POWER_DIFF", Description = "Relative Tx Power", DefaultValue = "", DisplayHint = DisplayHints.NORMAL,  IOType = ParameterIOType.Output, LowerLimit = "-4", UpperLimit = "1", UnitOfMeasure = "dB")] out double AVG_POWER_DIFF,
            [QTMParameter(ArgumentName = "DEVM_99", Description = "DEVM99, < 0.20 for DQPSK and <0.13 for 8PSK", DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, LowerLimit = "0", UpperLimit = "0.20", UnitOfMeasure = "NA")] out double DEVM_99,
            [QTMParameter(ArgumentName = "RMS_DEVM", Description = "Average DEVM, Limit for 2DHx = 0.20 and for 3DHx = 0.13", DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, LowerLimit = "0", UpperLimit = "0.20", UnitOfMeasure = "")] out double RMS_DEVM,
            [QTMParameter(ArgumentName = "PEAK_DEVM", Description = "Peak DEVM, Limit for 2DHx = 0.35 and for 3DHx = 0.25", DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, LowerLimit = "0", UpperLimit = "0.35", UnitOfMeasure = "")] out double PEAK_DEVM,
            [QTMParameter(ArgumentName = "INITIAL_FREQUENCY_ERROR", Description = "Initial frequency error (Omega_i)", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, UpperLimit = "75", LowerLimit = "-75", UnitOfMeasure = "KHz")] out double INITIAL_FREQUENCY_ERROR,
            [QTMParameter(ArgumentName = "FREQUENCY_ERROR", Description = "Frequency error (Omega_o)", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, UpperLimit = "10", LowerLimit = "-10", UnitOfMeasure = "KHz")] out double FREQUENCY_ERROR,
            [QTMParameter(ArgumentName = "BLOCK_FREQUENCY_ERROR", Description = "Overall frequency error (Omega_i_o)", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, UpperLimit = "75", LowerLimit = "-75", UnitOfMeasure = "KHz")] out double BLOCK_FREQUENCY_ERROR
            )
        {

            // Every output starts at -999.0 so that an early return or exception leaves a
            // recognisable value.
            errorMessage = "";
            RMS_DEVM = -999.0;
            PEAK_DEVM = -999.0;
            PACKET_AVG_POWER = -999.0;
            AVG_POWER_DIFF = -999.0;
            DEVM_99 = -999.0;
            INITIAL_FREQUENCY_ERROR = -999.0;
            FREQUENCY_ERROR = -999.0;
            BLOCK_FREQUENCY_ERROR = -999.0;

            try
            {
                string ChainInfo = "";

                SetRFSwitchPath(SWITCHBOX_PATH);
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTTestSuiteCommon.BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }
                if (BTTestSuiteCommon.dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }
                BTTestSuiteCommon.dutInterface.HCIReset();
                if (RFChainEnabled == true)
                {
                    BTTestSuiteCommon.dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);
                    ChainInfo = " in Chain for Tx- " + ((int)TxChain).ToString() + "Chain for Rx- " + ((int)RxChain).ToString();
                }
                // The address comes from the parameter, whose default is the comma-separated form
                // shown in its description.
                byte[] bdaddr = ParseBluetoothAddress(BLUETOOTH_ADDRESS);

                BTTestSuiteCommon.dutInterface.StartTXBurst(TX_CHANNEL, PACKET_TYPE, PACKET_PAYLOAD_TYPE, TX_POWER_LEVEL, bdaddr, HOPPING);

                BTTestSuiteCommon.BTTestBox_NonSignaling.SetBTVSA((TX_CHANNEL + 2402), maxRfdBLevel, BTTestSuiteCommon.GetPathLoss(BTTestSuiteCommon.BTStationCalPathName, TX_CHANNEL), triggerLevel, triggerPreTimeout);

                // A single tester call fills all eight outputs through out parameters.
                BTTestSuiteCommon.BTTestBox_NonSignaling.MeasureEDR_ALL((RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE, out PACKET_AVG_POWER, out AVG_POWER_DIFF, out DEVM_99, out RMS_DEVM, out PEAK_DEVM, out INITIAL_FREQUENCY_ERROR, out FREQUENCY_ERROR, out  BLOCK_FREQUENCY_ERROR);
                // Seven outputs are rounded to 3 decimals. PACKET_AVG_POWER is returned as the
                // tester gave it.
                RMS_DEVM = Math.Round(RMS_DEVM, 3);
                PEAK_DEVM = Math.Round(PEAK_DEVM, 3);
                INITIAL_FREQUENCY_ERROR = Math.Round(INITIAL_FREQUENCY_ERROR, 3);
                FREQUENCY_ERROR = Math.Round(FREQUENCY_ERROR, 3);
                BLOCK_FREQUENCY_ERROR = Math.Round(BLOCK_FREQUENCY_ERROR, 3);
                DEVM_99 = Math.Round(DEVM_99, 3);
                AVG_POWER_DIFF = Math.Round(AVG_POWER_DIFF, 3);
                return true;
            }
            catch (Exception ex)
            {
                // The label passed here is Measure_EDRModulation(), not the method's own name, so
                // logged errors from this test carry that label.
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_EDRModulation()");
                return false;
            }
        }
    }

}
