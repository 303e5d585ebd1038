/*
 * Holds the non-signaling Bluetooth tests for the tester part of this partial class: tester
 * initialization with RF port routing, a list-mode TX measurement, and two setters that tune the
 * signal analyzer. InitializeBTTester_NonSignaling has to run first, because it assigns
 * BTTestBox_NonSignaling, the instrument object that Measure_ListMode_Tx configures and reads.
 * SetVSATriggerLevel and SetMaxVSARFLevel only store values in the shared fields triggerLevel and
 * maxRfdBLevel. Measure_ListMode_Tx reads those fields when it sets up the analyzer, so they must
 * be called before a measurement for it to use them. Every method reports failure by returning
 * false and filling errorMessage through SetAndPrintExceptionError, rather than letting the
 * exception escape.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Schema;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.TILib;
using RALNOZA.CTE.BT;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;


namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {

#region Non Signaling Tests
        /// <summary>
        /// The sequence is: route the switch box, reset the DUT over HCI, optionally select RF
        /// chains, configure the analyzer, set up tester list mode, start DUT transmission, then
        /// take one list-mode measurement and copy its fields out. The analyzer centre frequency is
        /// 2402 + TX_CHANNEL in MHz, so channel 0 gives 2402 and channel 78 gives 2480. The path
        /// loss for the analyzer is looked up by BTStationCalPathName and channel. This runs after
        /// the optional path-name update below, so that update controls which calibration entry is
        /// used.
        /// </summary>
        [QTMTest(Description = "This test is perform Bluetooth list mode TX test with various parameters.\r\nThere is not HCI reset done before and after the test.\r\nNOTE: Ensure HCI reset is issued before the test. In order to stop transmission please issue HCI RESET or PROD STOP COMMAND")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "error message from test")]
        [QTMParameter(ArgumentName = "TX_CHANNEL",  DisplayHint = DisplayHints.NORMAL, DefaultValue = "0", IOType = ParameterIOType.Input, Description = "Transmit Channel 0-78")]
        [QTMParameter(ArgumentName = "TX_LISTMODE_TYPE",  DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "0", IOType = ParameterIOType.Input, Description = "Tx List mode type")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "NONE", IOType = ParameterIOType.Input, Description = "RF Switch Path Type")]
        [QTMParameter(ArgumentName = "RFChainEnabled", DisplayHint = DisplayHints.CHECK, DefaultValue = "No", IOType = ParameterIOType.Input, Description = "Plesae select RF Chain is enabled or not", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "TxChain", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "1", IOType = ParameterIOType.Input, Description = "Select Tx ChainID ")]
        [QTMParameter(ArgumentName = "RxChain", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "1", IOType = ParameterIOType.Input, Description = "Select Rx ChainID")]
        [QTMParameter(ArgumentName = "PACKET_AVG_POWER_DH1", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "DH1 Transmit power in dBm", LowerLimit = "-4", UpperLimit = "13", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "PACKET_AVG_POWER_DH5", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "DH5 Transmit power in dBm", LowerLimit = "-4", UpperLimit = "13", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "PACKET_AVG_POWER_2DH5", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "2DH5 Transmit power in dBm", LowerLimit = "-4", UpperLimit = "13", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "PACKET_AVG_POWER_3DH5", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "3DH5 Transmit power in dBm", LowerLimit = "-4", UpperLimit = "13", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "PACKET_AVG_POWER_LE1M", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "LE1M Transmit power in dBm", LowerLimit = "-4", UpperLimit = "13", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "PACKET_AVG_POWER_LE2M", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "LE2M Transmit power in dBm", LowerLimit = "-4", UpperLimit = "13", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "PACKET_AVG_POWER_LELR8", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "LE Coded (S=8) Transmit power in dBm", LowerLimit = "-4", UpperLimit = "13", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "BANDWIDTH_20DB", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "20dB bandwidth", LowerLimit = "0", UpperLimit = "1", UnitOfMeasure = "kHz")]
        [QTMParameter(ArgumentName = "DELTA_F1_AVG", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "Delta F1 in KHz", LowerLimit = "140", UpperLimit = "175", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "DELTA_F2_AVG", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "Delta F2 AVG in KHz", LowerLimit = "115", UpperLimit = "300", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "DELTA_F2_MAX", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "Delta F2 Max in KHz", LowerLimit = "115", UpperLimit = "300", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "FREQUENCY_OFFSET", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "Frequency Offset KHz", LowerLimit = "-75", UpperLimit = "75", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "CARRIER_FREQUENCY_DRIFT_RATE", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "Max Drift Rate", LowerLimit = "0", UpperLimit = "20", UnitOfMeasure = "KHz/us")]
        [QTMParameter(ArgumentName = "CARRIER_FREQUENCY_DRIFT", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "GFSK Frequency drift in KHz", LowerLimit = "-40", UpperLimit = "45", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "DELTA_F1_AVG_LE1M", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "LE1M Delta F1 average in KHz", LowerLimit = "225", UpperLimit = "275", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "DELTA_F2_AVG_LE1M", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "LE1M Delta F2 average in KHz", LowerLimit = "185", UpperLimit = "500", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "FREQUENCY_OFFSET_LE1M", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "FrequencyOffset", LowerLimit = "-150", UpperLimit = "150", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "CARRIER_FREQUENCY_DRIFT_RATE_LE1M", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "Max drift rate", LowerLimit = "-20", UpperLimit = "20", UnitOfMeasure = "Khz/us")]
        [QTMParameter(ArgumentName = "DELTA_F1_AVG_LE2M", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "LE2M Delta F1 average in KHz", LowerLimit = "450", UpperLimit = "550", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "DELTA_F2_AVG_LE2M", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "LE2M Delta F2 average in KHz", LowerLimit = "370", UpperLimit = "600", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "FREQUENCY_OFFSET_LE2M", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "LE2M FrequencyOffset", LowerLimit = "-150", UpperLimit = "150", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "CARRIER_FREQUENCY_DRIFT_RATE_LE2M", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "LE2M Max drift rate", LowerLimit = "-20", UpperLimit = "20", UnitOfMeasure = "Khz/us")]
        [QTMParameter(ArgumentName = "DELTA_F1_AVG_LELR8", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "LE Coded (S=8) Delta F1 average in KHz", LowerLimit = "225", UpperLimit = "275", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "FREQUENCY_OFFSET_LELR8", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "LE Coded (S=8) FrequencyOffset", LowerLimit = "-150", UpperLimit = "150", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "CARRIER_FREQUENCY_DRIFT_RATE_LELR8", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "LE Coded (S=8) Max drift rate", LowerLimit = "-19.2", UpperLimit = "19.2", UnitOfMeasure = "Khz/us")]
        [QTMParameter(ArgumentName = "PEAK_DEVM_2DH5", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "2DH5 Peak DEVM", LowerLimit = "0", UpperLimit = "0.35", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "RMS_DEVM_2DH5", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "2DH5 Average DEVM", LowerLimit = "0", UpperLimit = "0.20", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "PEAK_DEVM_3DH5", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "3DH5 Peak DEVM", LowerLimit = "0", UpperLimit = "0.25", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "RMS_DEVM_3DH5", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "3DH5 Average DEVM", LowerLimit = "0", UpperLimit = "0.13", UnitOfMeasure = "")]
        public bool Measure_ListMode_Tx(out string errorMessage, byte TX_CHANNEL, BTTxListModeType TX_LISTMODE_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, bool RFChainEnabled, 
                                                        VSRFChainID TxChain, VSRFChainID RxChain, out double PACKET_AVG_POWER_DH1, out double PACKET_AVG_POWER_DH5, out double PACKET_AVG_POWER_2DH5,
                                                        out double PACKET_AVG_POWER_3DH5, out double PACKET_AVG_POWER_LE1M, out double PACKET_AVG_POWER_LE2M, out double PACKET_AVG_POWER_LELR8,
                                                        out double BANDWIDTH_20DB, out double DELTA_F1_AVG, out double DELTA_F2_MAX, out double DELTA_F2_AVG, out double CARRIER_FREQUENCY_DRIFT,
                                                        out double FREQUENCY_OFFSET, out double CARRIER_FREQUENCY_DRIFT_RATE, out double DELTA_F1_AVG_LE1M, out double DELTA_F2_AVG_LE1M,
                                                        out double FREQUENCY_OFFSET_LE1M, out double CARRIER_FREQUENCY_DRIFT_RATE_LE1M, out double DELTA_F1_AVG_LE2M, out double DELTA_F2_AVG_LE2M,
                                                        out double FREQUENCY_OFFSET_LE2M, out double CARRIER_FREQUENCY_DRIFT_RATE_LE2M, out double DELTA_F1_AVG_LELR8, out double FREQUENCY_OFFSET_LELR8, 
                                                        out double CARRIER_FREQUENCY_DRIFT_RATE_LELR8, out double PEAK_DEVM_2DH5, out double RMS_DEVM_2DH5, out double PEAK_DEVM_3DH5, out double RMS_DEVM_3DH5)
        {

            /* initialise out parameters */
            int firstPacketTXAddress = 1;
            // Every output starts at -999.0. If an exception is thrown before the results are
            // copied, the caller receives -999.0 in every measurement output together with a false
            // return.
            errorMessage = "";
            PACKET_AVG_POWER_DH1 = -999.0;
            PACKET_AVG_POWER_DH5 = -999.0;
            PACKET_AVG_POWER_2DH5 = -999.0;
            PACKET_AVG_POWER_3DH5 = -999.0;
            PACKET_AVG_POWER_LE1M = -999.0;
            PACKET_AVG_POWER_LE2M = -999.0;
            PACKET_AVG_POWER_LELR8 = -999.0;
            BANDWIDTH_20DB = -999.0;
            DELTA_F1_AVG = -999.0;
            DELTA_F2_AVG = -999.0;
            DELTA_F2_MAX = -999.0;
            CARRIER_FREQUENCY_DRIFT = -999.0;
            FREQUENCY_OFFSET = -999.0;
            CARRIER_FREQUENCY_DRIFT_RATE = -999.0;
            DELTA_F1_AVG_LE1M = -999.0;
            DELTA_F2_AVG_LE1M = -999.0;
            FREQUENCY_OFFSET_LE1M = -999.0;
            CARRIER_FREQUENCY_DRIFT_RATE_LE1M = -999.0;
            RMS_DEVM_2DH5 = -999.0;
            RMS_DEVM_3DH5 = -999.0;
            PEAK_DEVM_2DH5 = -999.0;
            PEAK_DEVM_3DH5 = -999.0;
            DELTA_F1_AVG_LE2M = -999.0;
            DELTA_F2_AVG_LE2M = -999.0;
            FREQUENCY_OFFSET_LE2M = -999.0;
            CARRIER_FREQUENCY_DRIFT_RATE_LE2M = -999.0;
            DELTA_F1_AVG_LELR8 = -999.0;
            FREQUENCY_OFFSET_LELR8 = -999.0;
            CARRIER_FREQUENCY_DRIFT_RATE_LELR8 = -999.0;

            /* Start running the test */
            try
            {

                /* Connect to the correct RF Ports for this test */
                SetRFSwitchPath(SWITCHBOX_PATH);

                // The calibration path name is replaced only for a real switch path. With NONE,
                // BTStationCalPathName keeps whatever value it already held, and GetPathLoss then
                // uses that older name for the loss lookup.
                if(SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                // The reset comes before the RF chain selection and the TX configuration. The
                // settings made after it are therefore applied to a controller that has just been
                // reset.
                dutInterface.HCIReset();

                // The chain IDs are sent only when RFChainEnabled is set. Each ID is narrowed to a
                // byte, so the enum values must fit in 0 to 255.
                if (RFChainEnabled)
                {
                    dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);
                }

                // configure the power meter
                BTTestBox_NonSignaling.SetBTVSA(2402 + TX_CHANNEL, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TX_CHANNEL),
                                                                  triggerLevel, triggerPreTimeout);
                ((IWCNTesterInterface_BT_ListMode)BTTestBox_NonSignaling).SetupBTListMode(firstPacketTXAddress, TX_LISTMODE_TYPE);

                // This is read from the tester after list mode has been set up. The bytes are
                // passed unchanged as the payload argument of the DUT list-mode TX command that
                // follows. Together with firstPacketTXAddress, this ties the DUT transmission to
                // the tester's list-mode configuration.
                byte[] pduPayload = BTTestBox_NonSignaling.GetWaveformBluetoothAddress();

                // configure the radio tx
                dutInterface.PROD_TEST_ListMode_TX(TX_CHANNEL, (RALNOZA.CTE.BTTestSuite.Bluetooth_ListMode_TxMode)TX_LISTMODE_TYPE, firstPacketTXAddress, pduPayload);

                // The measurement is taken only after the DUT has been told to transmit. A single
                // result object carries values for all packet types: BR (DH1, DH5), EDR (2DH5,
                // 3DH5) and LE (1M, 2M, coded S=8). The same list-mode type is passed here as was
                // given to SetupBTListMode.
                BTListMode_TXResults txResults = ((IWCNTesterInterface_BT_ListMode)BTTestBox_NonSignaling).MeasureBTTXListMode(TX_LISTMODE_TYPE);

                // Each result is rounded to three decimals, so 7.12349 becomes 7.123. Math.Round
                // with no mode argument rounds exact midpoints to the even digit.
                PACKET_AVG_POWER_DH1 = Math.Round(txResults.AveragePower_DH1, 3);
                PACKET_AVG_POWER_DH5 = Math.Round(txResults.AveragePower_DH5, 3);
                PACKET_AVG_POWER_2DH5 = Math.Round(txResults.AveragePower_2DH5, 3);
                PACKET_AVG_POWER_3DH5 = Math.Round(txResults.AveragePower_3DH5, 3);
                PACKET_AVG_POWER_LE1M = Math.Round(txResults.AveragePower_LE1M, 3);
                PACKET_AVG_POWER_LE2M = Math.Round(txResults.AveragePower_LE2M, 3);
                PACKET_AVG_POWER_LELR8 = Math.Round(txResults.AveragePower_LELR8, 3);
                BANDWIDTH_20DB = Math.Round(txResults.Bandwidth_20dB, 3);
                DELTA_F1_AVG = Math.Round(txResults.DeltaF1_GFSK, 3);
                DELTA_F2_AVG = Math.Round(txResults.DeltaF2AVG_GFSK, 3);
                DELTA_F2_MAX = Math.Round(txResults.DeltaF2Max_GFSK, 3);
                CARRIER_FREQUENCY_DRIFT = Math.Round(txResults.FreqDrift_GFSK, 3);
                FREQUENCY_OFFSET = Math.Round(txResults.FreqOffset_GFSK, 3);
                CARRIER_FREQUENCY_DRIFT_RATE = Math.Round(txResults.MaxDriftRate_GFSK, 3);
                // The drift rate is reported as a magnitude. The -999.0 check is made after
                // rounding and keeps the no-result marker from becoming 999.0. For example,
                // -12.3456 rounds to -12.346 and is then reported as 12.346, while -999.0 stays
                // -999.0. The same pattern is repeated below for LE1M, LE2M and LE coded.
                if(CARRIER_FREQUENCY_DRIFT_RATE != -999.0)
                {
                    CARRIER_FREQUENCY_DRIFT_RATE = Math.Abs(CARRIER_FREQUENCY_DRIFT_RATE);
                }
                DELTA_F1_AVG_LE1M = Math.Round(txResults.DeltaF1_LE1M, 3);
                DELTA_F2_AVG_LE1M = Math.Round(txResults.DeltaF2_LE1M, 3);
                FREQUENCY_OFFSET_LE1M = Math.Round(txResults.FreqOffset_LE1M, 3);
                CARRIER_FREQUENCY_DRIFT_RATE_LE1M = Math.Round(txResults.MaxDriftRate_LE1M, 3);
                // LE1M drift rate uses the same sign removal, skipping the -999.0 marker.
                if(CARRIER_FREQUENCY_DRIFT_RATE_LE1M != -999.0)
                {
                    CARRIER_FREQUENCY_DRIFT_RATE_LE1M = Math.Abs(CARRIER_FREQUENCY_DRIFT_RATE_LE1M);
                }
                DELTA_F1_AVG_LE2M = Math.Round(txResults.DeltaF1_LE2M, 3);
                DELTA_F2_AVG_LE2M = Math.Round(txResults.DeltaF2_LE2M, 3);
                FREQUENCY_OFFSET_LE2M = Math.Round(txResults.FreqOffset_LE2M, 3);
                CARRIER_FREQUENCY_DRIFT_RATE_LE2M = Math.Round(txResults.MaxDriftRate_LE2M, 3);
                // LE2M drift rate uses the same sign removal, skipping the -999.0 marker.
                if(CARRIER_FREQUENCY_DRIFT_RATE_LE2M != -999.0)
                {
                    CARRIER_FREQUENCY_DRIFT_RATE_LE2M = Math.Abs(CARRIER_FREQUENCY_DRIFT_RATE_LE2M);
                }
                DELTA_F1_AVG_LELR8 = Math.Round(txResults.DeltaF1_LELR8, 3);
                FREQUENCY_OFFSET_LELR8 = Math.Round(txResults.FreqOffset_LELR8, 3);
                CARRIER_FREQUENCY_DRIFT_RATE_LELR8 = Math.Round(txResults.MaxDriftRate_LELR8, 3);
                // LE coded S=8 drift rate uses the same sign removal, skipping the -999.0 marker.
                if(CARRIER_FREQUENCY_DRIFT_RATE_LELR8 != -999.0)
                {
                    CARRIER_FREQUENCY_DRIFT_RATE_LELR8 = Math.Abs(CARRIER_FREQUENCY_DRIFT_RATE_LELR8);
                }
                // DEVM is copied only for the 2DH5 and 3DH5 EDR packets. No other packet type has
                // a DEVM output.
                RMS_DEVM_2DH5 = Math.Round(txResults.DEVM_AVG_2DH5, 3);
                RMS_DEVM_3DH5 = Math.Round(txResults.DEVM_AVG_3DH5, 3);
                PEAK_DEVM_2DH5 = Math.Round(txResults.DEVM_Peak_2DH5, 3);
                PEAK_DEVM_3DH5 = Math.Round(txResults.DEVM_Peak_3DH5, 3);
                // True means the sequence completed, not that the values passed. This method
                // compares no output against the LowerLimit or UpperLimit values declared in the
                // attributes.
                return true;
                }

            catch (Exception ex)
            {
                // The caller gets false and an error message. Measurement outputs that were not
                // yet assigned from the results keep the -999.0 marker.
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_ListMode_Tx()");
                return false;
            }
        }

        /// <summary>
        /// Obtains the tester from the resource manager, keeps typed views of it in the shared
        /// tester fields, connects to it, and then sets the DUT index and RF port routing from node
        /// settings and global variables.
        /// </summary>
        [QTMTest(Description = "This test initializes BT non-signaling tester and also configures RF port routing for external configuration based on global variable MULTIPLEX_MANAGER_CONFIG_FILE")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "error message from test")]
        [QTMParameter(ArgumentName = "ResourceID", DisplayHint = DisplayHints.NORMAL, DefaultValue = "BTTesterNS", Description = "Resource ID for instrument config file")]
        public bool InitializeBTTester_NonSignaling(out string errorMessage, string ResourceID)
        {
            // initialise out parameters
            errorMessage = "";

            // Start running the test
            try
            {
                // BTTestSuiteCommon provide an implementation to check for quit or abort from QSPR client.
                ResourceManager.CheckForStop = CheckForQSPRAbortOrStop;
                // The "as" cast gives null if the instrument does not implement the non-signaling
                // interface. ConnectToTester below then throws, and the outer catch turns that
                // into a false return.
                BTTestBox_NonSignaling = ResourceManager.GetAnInstrument(ResourceID, this) as IWCNTesterInterface_BT_NS;
                // The LE field refers to the same instrument object, so LE tests and non-signaling
                // tests drive one tester.
                BTTestBox_LE = BTTestBox_NonSignaling;

                // This optional capability is assigned only when the instrument supports it. If it
                // does not, BTTestBox_LEHS keeps whatever value it held before and is not cleared.
                if (BTTestBox_NonSignaling is IWCNTesterInterface_BLEHS)
                {
                    BTTestBox_LEHS = (IWCNTesterInterface_BLEHS)BTTestBox_NonSignaling;
                }

                // This optional capability is assigned only when the instrument supports it. If it
                // does not, BTTestBox_QHS keeps whatever value it held before.
                if (BTTestBox_NonSignaling is IWCNTesterInterface_BT_QHS)
                {
                    BTTestBox_QHS = (IWCNTesterInterface_BT_QHS)BTTestBox_NonSignaling;
                }
                // The connection is made before any DUT-index or routing call below, since those
                // calls are made on the connected tester.
                BTTestBox_NonSignaling.ConnectToTester(false);
                

                // Get the external routing file. Check QTM Studio global variable first then QSPR environment variable
                string externalRoutingConfigFilename;
                // An empty or null file name counts as absent even when the variable exists.
                // Forcing result to false makes the routing decision below depend on a usable
                // name.
                var result = GlobalVariable.GetGlobalVariable("MULTIPLEX_MANAGER_CONFIG_FILE", out externalRoutingConfigFilename);
                if (string.IsNullOrEmpty(externalRoutingConfigFilename))
                    result = false;

                string dUTIndex;
                // DUT_INDEX is handled the same way: an empty value clears resultdutIndex.
                var resultdutIndex = GlobalVariable.GetGlobalVariable("DUT_INDEX", out dUTIndex);
                if (string.IsNullOrEmpty(dUTIndex))
                    resultdutIndex = false;

                // Only NotImplementedException is absorbed here, so a tester without these
                // DUT-index or routing methods still initializes and returns true. Any steps after
                // the unsupported call are skipped. Other exceptions reach the outer catch.
                try //setting try-catch for package compatibility
                {
                    // The DUT index is applied before the routing file is set, so the file is
                    // loaded with the right index in place. A DUTIndexPresent node setting takes
                    // priority over the DUT_INDEX global variable. For example, DUTIndexPresent
                    // with DUTIndexValue 2 sets index 2 whatever DUT_INDEX holds.
                    if (resultdutIndex || dUTIndex.Length != 0 || DUTIndexPresent )
                    {
                        if(DUTIndexPresent)
                        {
                            BTTestBox_NonSignaling.SetDutIndex(DUTIndexValue);
                            RALNOZA.TestResource.QTALogMgr.Log("Init dutIndex : " + DUTIndexValue + " as Set in the node");
                        }
                        else
                        {
                            // Convert.ToInt32 parses the global string, so "3" sets index 3. A
                            // non-numeric value throws FormatException, which the outer catch
                            // reports as a failure.
                            BTTestBox_NonSignaling.SetDutIndex(Convert.ToInt32(dUTIndex));
                            RALNOZA.TestResource.QTALogMgr.Log("Init dutIndex : " + dUTIndex + " for QMSCT mode");
                        }
                    }

                    // With a usable routing file name, the tester is given that file before the
                    // routing mode is selected. Without one, the else branch sets the same routing
                    // mode but falls back to DUT index 1 and the active port mask.
                    if (result && externalRoutingConfigFilename.Length != 0)
                    {
                        BTTestBox_NonSignaling.SetExternalRoutingConfigFile(externalRoutingConfigFilename);
                        ((IWCNTester)BTTestBox_NonSignaling).SetRFPortRouting(RFPortRouting.USE_CFG_FILE_OPTCONFIG);
                    }
                    else
                    {
                        // Set the RF Port Routing back to Default
                        ((IWCNTester)BTTestBox_NonSignaling).SetRFPortRouting(RFPortRouting.USE_CFG_FILE_OPTCONFIG);
                        // The fallback overwrites any index applied above. This is why the index
                        // block is repeated afterwards: it restores the real index, so 1 remains
                        // only when no index source exists at all.
                        BTTestBox_NonSignaling.SetDutIndex(1);
                        BTTestBox_NonSignaling.SetActivePortMaskRouting();
                    }

                    // The index is re-applied after routing has been chosen, then the port mask is
                    // recomputed for it. This undoes the index-1 fallback, and in the routing-file
                    // branch it sets the port mask, which that branch does not do on its own.
                    if (resultdutIndex || dUTIndex.Length != 0 || DUTIndexPresent)
                    {
                        if(DUTIndexPresent)
                        {
                            BTTestBox_NonSignaling.SetDutIndex(DUTIndexValue);
                            RALNOZA.TestResource.QTALogMgr.Log("Init dutIndex : " + DUTIndexValue + " as Set in the node");
                        }
                        else
                        {
                            BTTestBox_NonSignaling.SetDutIndex(Convert.ToInt32(dUTIndex));
                            RALNOZA.TestResource.QTALogMgr.Log("Init dutIndex : " + dUTIndex + " for QMSCT mode");
                        }

                        // The port mask routing is recomputed last, so it reflects the final DUT
                        // index.
                        BTTestBox_NonSignaling.SetActivePortMaskRouting();
                    }
                }
                catch (NotImplementedException)
                {
                    // do nothing.
                }
                // Reaching this line means the tester is connected. Routing may be incomplete if a
                // NotImplementedException was absorbed above.
                return true;
            }
            catch (Exception ex)
            {
                // On failure the caller gets false with the message. The tester fields may already
                // have been assigned before the point of failure.
                SetAndPrintExceptionError(out errorMessage, ex, "InitializeBTTester_NonSignaling()");
                return false;
            }
        }

#endregion Non Signaling Tests

        /// <summary>
        /// Stores the analyzer trigger level in the shared triggerLevel field without any range
        /// check. Measure_ListMode_Tx passes the field to SetBTVSA, so the new value applies from
        /// the next measurement onward.
        /// </summary>
        public bool SetVSATriggerLevel(out string errorMessage, double triggerLeveldB)
        {
            errorMessage = "";
            try
            {
            	// The value is stored as given, with no range check.
            	triggerLevel = triggerLeveldB;
            	return true;
            }
            catch (Exception ex)
            {
               SetAndPrintExceptionError(out errorMessage, ex, "SetVSATriggerLevel()");
               return false;
            }
        }

        /// <summary>
        /// Stores the analyzer maximum RF level in the shared maxRfdBLevel field, which
        /// Measure_ListMode_Tx passes to SetBTVSA. It must be set before the measurement that
        /// should use it, and it stays in effect for later measurements.
        /// </summary>
        public bool SetMaxVSARFLevel(out string errorMessage, double maxRFLeveldB)
        {
            errorMessage = "";
            try
            {
            	// The value is stored as given, with no range check.
            	maxRfdBLevel = maxRFLeveldB;
            	return true;
            }
            catch (Exception ex)
            {
               SetAndPrintExceptionError(out errorMessage, ex, "SetMaxVSARFLevel()");
               return false;
            }
        }
    }

}
