/*
 * Runs four Bluetooth signaling RF tests, each exposed to the QTM test framework through its
 * parameter attributes, and each following the same sequence. It seeds the outputs with sentinel
 * values, routes the RF switch box, and points the shared BTStationCalPathName at the chosen path
 * unless the path is NONE. Some tests then check the packet type. Each test hands the work to
 * BTTestBox_Signaling together with the path loss for TX_CHANNEL. Any exception is turned into
 * errorMessage and a false return, so callers see failure through the bool rather than a throw.
 * Because BTStationCalPathName is shared class state, a NONE path reuses whatever name an earlier
 * test or setup left there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.TILib.WCNTester;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.CTE.BT;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_Signaling : BTTestSuiteCommon
    {
        #region EDR tests

        #region EDRFrequencyStabilityandModulationAccuracy

        /// <summary>
        /// EDR carrier frequency stability and modulation accuracy test. QTM matches each attribute
        /// to a method argument through ArgumentName. The method validates the EDR packet type,
        /// then passes all six results straight through from the measurement call. The RMS_DEVM and
        /// PEAK_DEVM limits carry the 2DHx figures from their descriptions, and the attributes do
        /// not change them for 3DHx packets.
        /// </summary>
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]      
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type, valid packets 2DH1, 2DH3, 2DH5,3DH1, 3DH3, 3DH5", DefaultValue = "BT_2_DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.CHECK, Description = "Channel Hopping mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TEST_CONTROL", DisplayHint = DisplayHints.ENUM_LIST, Description = "Test Type, loopback or Tx mode", DefaultValue = "Loopback", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUM_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", DefaultValue = "10", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INITIAL_FREQUENCY_ERROR", DisplayHint = DisplayHints.NORMAL, Description = "InitialFreqError", IOType = ParameterIOType.Output, UpperLimit = "75", LowerLimit = "-75", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "FREQUENCY_ERROR", DisplayHint = DisplayHints.NORMAL, Description = "FreqError", IOType = ParameterIOType.Output, UpperLimit = "10", LowerLimit = "-10", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "BLOCK_FREQUENCY_ERROR", DisplayHint = DisplayHints.NORMAL, Description = "BlockFreqError", IOType = ParameterIOType.Output, UpperLimit = "75", LowerLimit = "-75", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "RMS_DEVM", DisplayHint = DisplayHints.NORMAL, Description = "DEVMRMS Limit for 2DHx limit = 0.20 and for 3DHx limit = 0.13", IOType = ParameterIOType.Output, UpperLimit = "0.20", LowerLimit = "0", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "PEAK_DEVM", DisplayHint = DisplayHints.NORMAL, Description = "DEVMPeak  Limit for 2DHx limit = 0.35 and for 3DHx limit = 0.25", IOType = ParameterIOType.Output, UpperLimit = "0.35", LowerLimit = "0", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "DEVM_99", DisplayHint = DisplayHints.NORMAL, Description = "DEVM99Percent", IOType = ParameterIOType.Output, UpperLimit = "100", LowerLimit = "99", UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "TP/TRM/CA/BV-11-C [EDR Carrier Frequency Stability and Modulation Accuracy]")]
        public bool EDRFrequencyStabilityandModulationAccuracy(out string errorMessage, int TX_CHANNEL, int RX_CHANNEL, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, bool HOPPING, BTTestType TEST_CONTROL, int NUM_OF_PACKETS, double DEFAULT_TX_POWER, out double INITIAL_FREQUENCY_ERROR, out double FREQUENCY_ERROR, out double BLOCK_FREQUENCY_ERROR, out double RMS_DEVM, out double PEAK_DEVM, out double DEVM_99)
        {
            // Outputs are given values first because C# requires every out parameter to be
            // assigned before any return, including the false return in the catch.
            errorMessage = "";
            // The chained assignment gives all six results -888, which is what a caller reads if
            // the measurement never writes them. The out parameters are passed by reference
            // straight into the measurement call. If it throws partway through, any values it
            // already wrote stay visible alongside the sentinels.
            INITIAL_FREQUENCY_ERROR = FREQUENCY_ERROR = BLOCK_FREQUENCY_ERROR = RMS_DEVM = PEAK_DEVM = DEVM_99 = -888;
            try
            {
                // The switch path is set before any packet check or measurement. A failure while
                // routing therefore skips the measurement entirely and is reported through the
                // catch below.
                SetRFSwitchPath(SWITCHBOX_PATH);

                // An enum's ToString gives its member name, so this compares against the NONE
                // member. With NONE, BTStationCalPathName is left unchanged, and the path loss
                // below is looked up under the previous name.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                // The packet check runs before the measurement. Any exception it raises lands in
                // the catch and the test returns false with the -888 sentinels intact.
                CheckEDRPacketType(PACKET_TYPE);

                // Arguments are evaluated left to right, so GetPathLoss reads BTStationCalPathName
                // after the update above. The loss is looked up for TX_CHANNEL alone, and
                // RX_CHANNEL gets no separate loss value in this call.
                BTTestBox_Signaling.MeasureEDR_CFS_ModulationAccuracy(TX_CHANNEL, RX_CHANNEL, PACKET_TYPE, HOPPING, DEFAULT_TX_POWER, NUM_OF_PACKETS, TEST_CONTROL, GetPathLoss(BTStationCalPathName, TX_CHANNEL), out INITIAL_FREQUENCY_ERROR, out FREQUENCY_ERROR, out BLOCK_FREQUENCY_ERROR, out RMS_DEVM, out PEAK_DEVM, out DEVM_99);
                return true;
            }
            catch (Exception ex)
            {
                // The method name string labels where the exception came from. errorMessage is
                // filled by this helper rather than by the exception propagating.
                SetAndPrintExceptionError(out errorMessage, ex, "EDRFrequencyStabilityandModulationAccuracy()");
                return false;
            }
        }

        #endregion

        #region EDRRelativeTransmitPower

        /// <summary>
        /// EDR relative transmit power test, comparing GFSK and DPSK average power. Attribute order
        /// differs from parameter order, but each attribute names its argument through
        /// ArgumentName. The packet-count input here is NUMBER_OF_PACKETS, while the first test
        /// uses NUM_OF_PACKETS.
        /// </summary>
        [QTMParameter(ArgumentName = "TEST_CONTROL", DisplayHint = DisplayHints.ENUM_LIST, Description = "Test Type, loopback or Tx mode", DefaultValue = "Loopback", IOType = ParameterIOType.Input)]      
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GFSK_AVG_POWER", DisplayHint = DisplayHints.NORMAL, Description = "GFSK absolute power", IOType = ParameterIOType.Output, UpperLimit = "12", LowerLimit = "-4", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "DPSK_AVG_POWER", DisplayHint = DisplayHints.NORMAL, Description = "DPSK absolute power", IOType = ParameterIOType.Output, UpperLimit = "12", LowerLimit = "-4", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "AVG_POWER_DIFF", DisplayHint = DisplayHints.NORMAL, Description = "Relative power", IOType = ParameterIOType.Output, UpperLimit = "1", LowerLimit = "-4", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "TP/TRM/CA/BV-10-C [EDR Relative Transmit Power]")]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type, valid packets 2DH1, 2DH3, 2DH5,3DH1, 3DH3, 3DH5", DefaultValue = "BT_2_DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.CHECK, Description = "Channel Hopping mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", DefaultValue = "10", IOType = ParameterIOType.Input)]
        public bool EDRRelativeTransmitPower(out string errorMessage, int TX_CHANNEL, int RX_CHANNEL, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, BTTestType TEST_CONTROL, bool HOPPING, int NUMBER_OF_PACKETS, double DEFAULT_TX_POWER, out double GFSK_AVG_POWER, out double DPSK_AVG_POWER, out double AVG_POWER_DIFF)
        {
            errorMessage = "";
            // -888 is the failure value for all three powers. As with the test above, the outs go
            // by reference into the measurement, so a partial write survives an exception.
            GFSK_AVG_POWER = DPSK_AVG_POWER = AVG_POWER_DIFF = -888;
            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);

                // Leaving the name untouched for NONE keeps the earlier calibration path for the
                // GetPathLoss lookup below.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }
                // No packet-type check runs before this call, so PACKET_TYPE reaches the
                // measurement as given. Here TEST_CONTROL and HOPPING come before
                // DEFAULT_TX_POWER, unlike in the first test. The arguments are positional, so
                // keep this order in step with the measurement method's signature.
                BTTestBox_Signaling.MeasureEDRRelativeTransmitPower(TX_CHANNEL, RX_CHANNEL, PACKET_TYPE, TEST_CONTROL, HOPPING, DEFAULT_TX_POWER, NUMBER_OF_PACKETS, GetPathLoss(BTStationCalPathName, TX_CHANNEL), out GFSK_AVG_POWER, out DPSK_AVG_POWER, out AVG_POWER_DIFF);
                return true;
            }
            catch (Exception ex)
            {
                // On failure the method returns false, with errorMessage set and any unwritten
                // powers still at -888.
                SetAndPrintExceptionError(out errorMessage, ex, "EDRRelativeTransmitPower()");
                return false;
            }
        }

        #endregion

        #endregion EDR tests

        #region Power Control Tests

        #region EnhancedPowerControl

        /// <summary>
        /// Enhanced power control test: steps the device through its power levels and reports the
        /// extremes, step sizes and the full list of levels. PACKET_TYPE defaults to BT_DH1, and no
        /// packet check runs before the measurement.
        /// </summary>
        [QTMParameter(ArgumentName = "POWER_LEVEL_INDEX", DisplayHint = DisplayHints.NORMAL, Description = "Array of index for power steps", IOType = ParameterIOType.Output, DefaultValue = "")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.CHECK, Description = "Channel Hopping mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "MAX_POWER_OUTPUT", DisplayHint = DisplayHints.NORMAL, Description = "Max power", IOType = ParameterIOType.Output, UpperLimit = "15", LowerLimit = "4", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "MIN_POWER_OUTPUT", DisplayHint = DisplayHints.NORMAL, Description = "Min power", IOType = ParameterIOType.Output, UpperLimit = "15", LowerLimit = "-70", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "MAX_STEP", DisplayHint = DisplayHints.NORMAL, Description = "Max Step", IOType = ParameterIOType.Output, UpperLimit = "8", LowerLimit = "2", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "MIN_STEP", DisplayHint = DisplayHints.NORMAL, Description = "Min Step", IOType = ParameterIOType.Output, UpperLimit = "8", LowerLimit = "2", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "DELTA_POWER_OUTPUT", DisplayHint = DisplayHints.NORMAL, Description = "Dynamic range = MaxPower - Min Power", IOType = ParameterIOType.Output, UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "POWER_LEVELS", DisplayHint = DisplayHints.NORMAL, Description = "Array of power steps", IOType = ParameterIOType.Output, DefaultValue = "")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "TP/TRM/CA/BV-14-C [Enhanced Power Control]")]
        [QTMParameter(ArgumentName = "TEST_CONTROL", DisplayHint = DisplayHints.ENUM_LIST, Description = "Test Type, loopback or Tx mode", DefaultValue = "Loopback", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", DefaultValue = "20", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input)]
        public bool EnhancedPowerControl(out string errorMessage, int TX_CHANNEL, int RX_CHANNEL, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
            BTTestType TEST_CONTROL, int NUMBER_OF_PACKETS, bool HOPPING, double DEFAULT_TX_POWER, out double MAX_POWER_OUTPUT, out double MIN_POWER_OUTPUT,
            out double MAX_STEP, out double MIN_STEP, out double[] POWER_LEVELS, out int[] POWER_LEVEL_INDEX, out double DELTA_POWER_OUTPUT)
        {
            errorMessage = "";
            // This test uses -999 as its failure value for the scalars. The two arrays start as
            // null so a failed run reports no levels.
            MAX_POWER_OUTPUT = MIN_POWER_OUTPUT = MIN_STEP = MAX_STEP = DELTA_POWER_OUTPUT = -999;
            POWER_LEVELS = null;
            POWER_LEVEL_INDEX = null;
            // retValues is a local, so the out parameters are filled only by the copies after the
            // call returns. An exception from the measurement therefore leaves every output at
            // -999 or null.
            PowerControlResults retValues = default(PowerControlResults);
            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);

                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                // The measurement returns everything in one PowerControlResults value, which is
                // then unpacked into the separate QTM outputs.
                BTTestBox_Signaling.MeasureEnhancedPowerControl(TX_CHANNEL, RX_CHANNEL, PACKET_TYPE, DEFAULT_TX_POWER, TEST_CONTROL, HOPPING, NUMBER_OF_PACKETS, GetPathLoss(BTStationCalPathName, TX_CHANNEL), out retValues);

                // The five scalars are copied before the arrays. An exception from the array steps
                // below would return false with these already holding measured values.
                MAX_POWER_OUTPUT = retValues.maxPower;
                MIN_POWER_OUTPUT = retValues.minPower;
                MAX_STEP = retValues.maxStep;
                MIN_STEP = retValues.minStep;
                DELTA_POWER_OUTPUT = retValues.dynamicRange;
                // Both arrays are sized to the step count, so no steps gives zero-length arrays
                // rather than null. CopyTo fills POWER_LEVELS from index 0 in the order powerSteps
                // holds them.
                POWER_LEVELS = new double[retValues.powerSteps.Count];
                POWER_LEVEL_INDEX = new int[retValues.powerSteps.Count];
                retValues.powerSteps.CopyTo(POWER_LEVELS);
                // POWER_LEVEL_INDEX holds each level's position, pairing index i with
                // POWER_LEVELS[i]. For example, three steps give indices 0, 1 and 2.
                for (int i = 0; i < retValues.powerSteps.Count; i++)
                {
                    POWER_LEVEL_INDEX[i] = i;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Outputs not yet copied when an exception occurs keep -999 or null.
                SetAndPrintExceptionError(out errorMessage, ex, "EnhancedPowerControl()");
                return false;
            }
        }

        #endregion

        #region GFSKCarrierFrequencyDrift

        /// <summary>
        /// GFSK carrier frequency drift test over DH1, DH3 or DH5 packets, reporting the maximum
        /// drift and drift rate. Unlike the other tests, errorMessage is the last parameter here.
        /// The drift limits in the attributes are fixed at ±25 KHz for every packet type.
        /// </summary>
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TEST_CONTROL", DisplayHint = DisplayHints.ENUM_LIST, Description = "Test Type, loopback or Tx mode", DefaultValue = "Loopback", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.CHECK, Description = "Channel Hopping mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", DefaultValue = "10", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "CARRIER_FREQUENCY_DRIFT", DisplayHint = DisplayHints.NORMAL, Description = "Max drift in KHz, limit for DH1= +- 25 for DH3 and DH5 limit = +-40", IOType = ParameterIOType.Output, UpperLimit = "25", LowerLimit = "-25", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "CARRIER_FREQUENCY_DRIFT_RATE", DisplayHint = DisplayHints.NORMAL, Description = "Max drift rate in KHz/50us", IOType = ParameterIOType.Output, UpperLimit = "20", LowerLimit = "-20", UnitOfMeasure = "KHz/50us")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "TP/TRM/CA/BV-09-C [Carrier Frequency Drift]")]
        public bool GFSKCarrierFrequencyDrift(int TX_CHANNEL, int RX_CHANNEL, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, BTTestType TEST_CONTROL, bool HOPPING, int NUMBER_OF_PACKETS, double DEFAULT_TX_POWER, out double CARRIER_FREQUENCY_DRIFT, out double CARRIER_FREQUENCY_DRIFT_RATE, out string errorMessage)
        {
            errorMessage = "";
            // -999 marks a result the measurement did not write. Both outs are passed by reference
            // into the measurement, so a value it wrote before throwing is kept.
            CARRIER_FREQUENCY_DRIFT = CARRIER_FREQUENCY_DRIFT_RATE = -999;
            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);

                // For NONE the previous calibration path name stays in effect for the path-loss
                // lookup.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                // The GFSK packet check runs before the measurement. An exception here returns
                // false with both drift values still at -999.
                CheckGFSKPacketType(PACKET_TYPE);

                // Path loss is again taken for TX_CHANNEL only. DEFAULT_TX_POWER comes before
                // TEST_CONTROL and HOPPING in this call, an order that differs from both EDR
                // calls.
                BTTestBox_Signaling.MeasureGFSKCarrierFrequencyDrift(TX_CHANNEL, RX_CHANNEL, PACKET_TYPE, DEFAULT_TX_POWER, TEST_CONTROL, HOPPING, NUMBER_OF_PACKETS, GetPathLoss(BTStationCalPathName, TX_CHANNEL), out CARRIER_FREQUENCY_DRIFT, out CARRIER_FREQUENCY_DRIFT_RATE);
                return true;
            }
            catch (Exception ex)
            {
                // The exception is reported through errorMessage, and the method returns false
                // instead of rethrowing.
                SetAndPrintExceptionError(out errorMessage, ex, "GFSKCarrierFrequencyDrift()");
                return false;
            }
        }
        #endregion

        #endregion PowerControl Tests

    }
}
