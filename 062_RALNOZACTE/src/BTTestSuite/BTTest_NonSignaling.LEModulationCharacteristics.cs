/*
 * Runs a Bluetooth LE non-signaling modulation test: the device under test is told to transmit
 * test packets and the tester measures their frequency deviation. The device is reset and set
 * transmitting twice. The first time it sends a nibble pattern and the tester captures the Delta
 * F1 average. The second time it sends an alternating-bit pattern and the tester captures Delta F2
 * average, the F2/F1 ratio, Delta F2 max and the initial frequency offset. Shared state comes from
 * the partial and base classes: dutInterface, phyType, BTStationCalPathName, maxRfdBLevel and
 * triggerLevel.
 */
using System;
using System.Linq;
using RALNOZA.QTMDotNetKernelInterface;
using System.IO;

using RALNOZA.CTE.BT;

using System.Runtime.InteropServices;
using System.Runtime;
using System.Threading;

using RALNOZA.TestResource;

namespace RALNOZA.CTE.BTTestSuite
{
    [QTMTestClass]
    [QSPRClassDescription(Description = "This section lists all BT Non-Signaling tests available")]
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        /// <summary>
        /// Passed as the final argument of every SetBTVSA call, so all three captures use the same
        /// value.
        /// </summary>
        private const double triggerPreTimeout = 0.001;

        /// <summary>
        /// The output limits declared here (for example DELTA_F1_AVG 225 to 275 KHz, ratio 0.8 to
        /// 2) sit only in the attributes; the method does not check them and just returns the
        /// rounded measurements.
        /// </summary>
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", IOType = ParameterIOType.Input, DefaultValue = "NONE")]
        [QTMParameter(ArgumentName = "INITIAL_FREQUENCY_OFFSET", DisplayHint = DisplayHints.NORMAL, Description = "Initial Frequency Offset", IOType = ParameterIOType.Output, DefaultValue = "", UnitOfMeasure = "KHz", LowerLimit = "-23", UpperLimit = "23")]
        [QTMParameter(ArgumentName = "DELTA_F1_AVG", DisplayHint = DisplayHints.NORMAL, Description = "Delta F1 average in KHz", IOType = ParameterIOType.Output, DefaultValue = "", UnitOfMeasure = "KHz", LowerLimit = "225", UpperLimit = "275")]
        [QTMTest(Description =
            "TP/TRM-LE/CA/BV-05-C [Modulation Characteristics at 1 Ms/s]\r\n" +
            "TP/TRM-LE/CA/BV-09-C [Modulation Characteristics at 2 Ms/s]\r\n" +
            "TP/TRM-LE/CA/BV-12-C [Modulation Characteristics, LE Coded (S=8)]")]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-39),BLE channels (0=2402 MHZ, 39=2480MHz)", IOType = ParameterIOType.Input, DefaultValue = "0")]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = DisplayHints.NORMAL, Description = "BLE payload length", IOType = ParameterIOType.Input, DefaultValue = "37")]
        [QTMParameter(ArgumentName = "DATA_RATE", DisplayHint = DisplayHints.ENUM_LIST, Description = "PHY options", UnitOfMeasure = "", IOType = ParameterIOType.Input, DefaultValue = "LE_1M_PHY")]
        [QTMParameter(ArgumentName = "RFChainEnabled", DisplayHint = DisplayHints.YESNO, Description = "Plesae select RF Chain is enabled or not", IOType = ParameterIOType.Input, UnitOfMeasure = "", DefaultValue = "No")]
        [QTMParameter(ArgumentName = "TxChain", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select Tx ChainID ", IOType = ParameterIOType.Input, DefaultValue = "1")]
        [QTMParameter(ArgumentName = "RxChain", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select Rx ChainID", IOType = ParameterIOType.Input, DefaultValue = "1")]
        [QTMParameter(ArgumentName = "DELTA_F2_AVG", DisplayHint = DisplayHints.NORMAL, Description = "Delta F2 average in KHz", IOType = ParameterIOType.Output, DefaultValue = "", UnitOfMeasure = "KHz", LowerLimit = "185", UpperLimit = "500")]
        [QTMParameter(ArgumentName = "DELTA_F2_AVG_OVER_DELTA_F1_AVG", DisplayHint = DisplayHints.NORMAL, Description = "Delta F2 average divide by Delta F1 average", IOType = ParameterIOType.Output, DefaultValue = "", UnitOfMeasure = "", LowerLimit = "0.8", UpperLimit = "2")]
        [QTMParameter(ArgumentName = "DELTA_F2_MAX", DisplayHint = DisplayHints.NORMAL, Description = "Delta F2 Max in KHz", IOType = ParameterIOType.Output, DefaultValue = "", UnitOfMeasure = "KHz", LowerLimit = "185", UpperLimit = "500")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", IOType = ParameterIOType.Output, DefaultValue = "")]
        public bool Measure_LE_ModulationCharacteristics(int TX_CHANNEL, int PACKET_PAYLOAD_LENGTH, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, bool RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain, out double DELTA_F1_AVG, out double DELTA_F2_AVG, out double DELTA_F2_AVG_OVER_DELTA_F1_AVG, out double DELTA_F2_MAX, out double INITIAL_FREQUENCY_OFFSET, out string errorMessage, LePhyTypeEnum DATA_RATE)
        {
            errorMessage = "";

            // Stored in the shared field before any other step, because every transmit and measure
            // branch below tests phyType rather than DATA_RATE.
            phyType = DATA_RATE;

            //init return variables
            DELTA_F1_AVG = -999;
            // The -999 markers show which results were never measured. On a coded PHY,
            // DELTA_F2_AVG and the ratio always stay -999 because their capture block is skipped.
            DELTA_F2_AVG = -999;
            DELTA_F2_AVG_OVER_DELTA_F1_AVG = -999;
            INITIAL_FREQUENCY_OFFSET = -999;
            DELTA_F2_MAX = -999;

            //Measurement parameter.
            double fError_Hz = -999;
            // The final tester call fills these three locals, but the method never returns them.
            double driftRate_Hz_per_5uS = -999;
            double F1Max = -999;

            // Doubling the BLE channel gives the MHz offset used both for the device commands and
            // for tuning at 2402 + CHANNEL: channel 0 gives 2402 MHz, channel 39 gives 78 and so
            // 2480 MHz.
            int CHANNEL = TX_CHANNEL * 2;
            // The byte cast keeps only the low 8 bits, so a payload length of 300 becomes 44.
            byte PAYLOAD_LENGTH_BYTE = (byte)PACKET_PAYLOAD_LENGTH;

            try
            {
                //Set Switch Box
                SetRFSwitchPath(SWITCHBOX_PATH);
                // When the path is NONE, BTStationCalPathName keeps whatever value it already had,
                // and that name drives every path loss lookup below.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                    // Set correct path name, which is "Path1" or "Path2" or "Path3", for pathloss lookup in CSV file when station calibration.   
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();

                // Checked only after the switch path is set, so a missing device still leaves the
                // switch moved; the method returns false with the message and all outputs still at
                // -999.
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }
                // The device is reset before each transmit setup. The RF chain is applied after
                // each reset, in the same order for both the first and the second transmission.
                dutInterface.HCIReset();

                if (RFChainEnabled)
                {
                    dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);
                }

                // Transmitt packets 
                if (phyType == LePhyTypeEnum.LE_1M_PHY)
                {
                    // LE 1M uses the plain TX command. Coded S2 and S8 send ALL_ONES through the
                    // enhanced command. Any other PHY sends the same nibble pattern through the
                    // enhanced command.
                    dutInterface.BT_LE_TX_Command(CHANNEL, PAYLOAD_LENGTH_BYTE, BT_LE_TransmittPatternPayload.Alternating_Nibbles_11110000);
                }
                else if (phyType == LePhyTypeEnum.LE_Coded_PHY_S2 || phyType == LePhyTypeEnum.LE_Coded_PHY_S8)
                    dutInterface.BT_LE_ENHANCED_TX_Command(CHANNEL, PAYLOAD_LENGTH_BYTE, BT_LE_TransmittPatternPayload.ALL_ONES, phyType);
                else
                    dutInterface.BT_LE_ENHANCED_TX_Command(CHANNEL, PAYLOAD_LENGTH_BYTE, BT_LE_TransmittPatternPayload.Alternating_Nibbles_11110000, phyType);

                // Waits 500 ms after starting transmission before the tester is armed.
                Thread.Sleep(500);
                
                // Capture Delta F1 Average
                BTTestBox_LE.SetBTVSA(2402 + CHANNEL, maxRfdBLevel, QTAStationCalMgr.GetPathLoss(BTStationCalPathName, 2402 + CHANNEL), triggerLevel, triggerPreTimeout);
                // The payload extension is set after the analyzer setup and before each
                // measurement; this order is repeated for all three captures.
                BTTestBox_LE.SetLEPayloadExtension(PAYLOAD_LENGTH_BYTE);
                // The cast maps LePhyTypeEnum onto the tester's LePhyTypeOptions by numeric value.
                DELTA_F1_AVG = BTTestBox_LE.LE_MeasureDeltaF1Average(CHANNEL, (RALNOZA.TILib.WCNTester.LePhyTypeOptions)phyType);
                // Rounded to three decimals before being used in the F2/F1 ratio.
                DELTA_F1_AVG = Math.Round(DELTA_F1_AVG, 3);

                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }
                dutInterface.HCIReset();

                // for RFChainEnabled
                if (RFChainEnabled)
                {
                    dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);
                }

                // Transmitt packets with 10101010 data
                if (phyType == LePhyTypeEnum.LE_1M_PHY)
                {
                    dutInterface.BT_LE_TX_Command(CHANNEL, PAYLOAD_LENGTH_BYTE, BT_LE_TransmittPatternPayload.Alternating_Bits_10101010);
                }
                else if (phyType == LePhyTypeEnum.LE_Coded_PHY_S2 || phyType == LePhyTypeEnum.LE_Coded_PHY_S8)
                    dutInterface.BT_LE_ENHANCED_TX_Command(CHANNEL, PAYLOAD_LENGTH_BYTE, BT_LE_TransmittPatternPayload.ALL_ONES, phyType);
                else
                    dutInterface.BT_LE_ENHANCED_TX_Command(CHANNEL, PAYLOAD_LENGTH_BYTE, BT_LE_TransmittPatternPayload.Alternating_Bits_10101010, phyType);

                Thread.Sleep(500);

                // Coded PHYs transmit ALL_ONES rather than 10101010, and this block is skipped for
                // them.
                if (phyType != LePhyTypeEnum.LE_Coded_PHY_S2 && phyType != LePhyTypeEnum.LE_Coded_PHY_S8)
                {
                    // Capture Delta F2 Average
                    BTTestBox_LE.SetBTVSA(2402 + CHANNEL, maxRfdBLevel, QTAStationCalMgr.GetPathLoss(BTStationCalPathName, 2402 + CHANNEL), triggerLevel, triggerPreTimeout);
                    BTTestBox_LE.SetLEPayloadExtension(PAYLOAD_LENGTH_BYTE);
                    DELTA_F2_AVG = BTTestBox_LE.LE_MeasureDeltaF2Average(CHANNEL, (RALNOZA.TILib.WCNTester.LePhyTypeOptions)phyType);
                    DELTA_F2_AVG = Math.Round(DELTA_F2_AVG, 3);
                    // The ratio uses the already rounded values, for example 240.0 / 250.0 gives
                    // 0.96. Because this is double division, a zero DELTA_F1_AVG yields infinity
                    // or NaN rather than an exception.
                    DELTA_F2_AVG_OVER_DELTA_F1_AVG = DELTA_F2_AVG / DELTA_F1_AVG;
                    DELTA_F2_AVG_OVER_DELTA_F1_AVG = Math.Round(DELTA_F2_AVG_OVER_DELTA_F1_AVG, 3);
                }

                // Capture Initial Carrier Frequency Tolerance and Maximum Delta F2
                BTTestBox_LE.SetBTVSA(2402 + CHANNEL, maxRfdBLevel, QTAStationCalMgr.GetPathLoss(BTStationCalPathName, 2402 + CHANNEL), triggerLevel, triggerPreTimeout);
                BTTestBox_LE.SetLEPayloadExtension(PAYLOAD_LENGTH_BYTE);
                // One capture produces five values, but only DELTA_F2_MAX and
                // INITIAL_FREQUENCY_OFFSET are returned, and the offset is left unrounded.
                BTTestBox_LE.LE_MeasureDeltaF2CarrierFrequencyAndDrift(CHANNEL, out DELTA_F2_MAX, out F1Max, out fError_Hz, out driftRate_Hz_per_5uS, out INITIAL_FREQUENCY_OFFSET, (RALNOZA.TILib.WCNTester.LePhyTypeOptions)phyType);
                DELTA_F2_MAX = Math.Round(DELTA_F2_MAX, 3);
                // Returning true means every capture completed, not that the results fall within
                // the declared limits.
                return true;
            }
            catch (Exception e)
            {
                // Any exception from the switch, the device or the tester ends up here. Outputs
                // already measured keep their values and the rest stay at -999.
                SetAndPrintExceptionError(out errorMessage, e, "Measure_LE_ModulationCharacteristics()");
                return false;
            }
        }
    }
}
