/*
 * Implements two non-signaling Bluetooth transmitter tests and a helper that turns a hex device
 * address into bytes. Each test sets the RF switch path and may take the calibration path name
 * from it. Then, for each measurement, it resets the device over HCI, optionally selects RF
 * chains, starts a TX burst with a chosen payload pattern, and has the test box measure it. Raw
 * results are scaled, rounded and returned through out parameters. Any exception is turned into
 * errorMessage and reported as a false return.
 */
using System;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.CTE.BT;


#region Non-Signaling Algorithms

using RALNOZA.TILib.WCNTester;

#endregion

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        [QTMParameter(ArgumentName = "errorMessage", DefaultValue = "", Description = "error message from test", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "TX_POWER_LEVEL", DefaultValue = "9", Description = "Bluetooth Power Level (WCN36x0/WCN2243 = 0-11, AR3002 = 0-7", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DefaultValue = "NONE", Description = "RF Switch Path Type", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter(ArgumentName = "RFChainEnabled", DefaultValue = "No", Description = "Plesae select RF Chain is enabled or not", IOType = ParameterIOType.Input, UnitOfMeasure = "", DisplayHint = DisplayHints.YESNO)]
        [QTMParameter(ArgumentName = "TxChain", DefaultValue = "1", Description = "Select Tx ChainID ", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter(ArgumentName = "RxChain", DefaultValue = "1", Description = "Select Rx ChainID", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter(ArgumentName = "LOWEST_FREQ_RANGE", DefaultValue = "", Description = "Lowest Frequency fL", IOType = ParameterIOType.Output, UnitOfMeasure = "MHz", LowerLimit = "2399", UpperLimit = "2405")]
        [QTMParameter(ArgumentName = "HIGHEST_FREQ_RANGE", DefaultValue = "", Description = "Highest Frequency fH", IOType = ParameterIOType.Output, UnitOfMeasure = "MHz", LowerLimit = "2475", UpperLimit = "2485")]
        [QTMTest(Description = "RF/TRM/CA/BV-04-C [Output Spectrum - Frequency Range]")]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DefaultValue = "BT_DH1", Description = "Bluetooth Packet Type", DisplayHint = QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        public bool Measure_FrequencyRange(out string errorMessage, BlueTooth_PacketType PACKET_TYPE, byte TX_POWER_LEVEL, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, bool RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain, out double LOWEST_FREQ_RANGE, out double HIGHEST_FREQ_RANGE)
        {
            // Every out parameter must be assigned before any return, so the results start at
            // -999; a value still reads -999 if an exception is thrown before it is measured.
            errorMessage = "";
            LOWEST_FREQ_RANGE = -999;
            HIGHEST_FREQ_RANGE = -999;
            double HIGH_BW;

            // The test runs on the lowest channel first, giving the lower spectrum edge, and is
            // later moved to channel 78 for the upper edge.
            int TX_CHANNEL = 0;

            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);
                // Only a real switch path replaces BTStationCalPathName; with NONE the existing
                // name stays and is what GetPathLoss looks up below.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();

                // Checked after the switch is set, so the switch path may already have changed
                // when this returns false with an error message.
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }

                string bluetoothAddress = "BD359CBD359C";
                // Parse the Bluetooth Address =
                byte[] btAddressArray = ParseBluetoothAddress(bluetoothAddress);

                // The reset, optional chain selection and burst start run in this order before
                // each measurement, so every capture sees a burst freshly started with the
                // intended payload.
                dutInterface.HCIReset();  // HCI Reset

                if (RFChainEnabled)
                    dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);

                // Start TX Burst
                dutInterface.StartTXBurst(TX_CHANNEL, PACKET_TYPE, BlueTooth_TransmittPatternPayload.PSEUDO_RANDOM, TX_POWER_LEVEL, btAddressArray, false);

                // The analyzer is tuned to 2402 plus the channel, so channel 0 gives 2402 and
                // channel 78 gives 2480, with the path loss for that channel on the current cal
                // path.
                BTTestBox_NonSignaling.SetBTVSA(2402 + TX_CHANNEL, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TX_CHANNEL), triggerLevel, triggerPreTimeout);

                // The call yields a low and a high value; on channel 0 only the low one is kept
                // and the high one goes to the scratch HIGH_BW.
                BTTestBox_NonSignaling.MeasureFrequencyRange((RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE, out LOWEST_FREQ_RANGE, out HIGH_BW);

                // Converts Hz to MHz with three decimals, for example 2401234567.8 becomes
                // 2401.235, matching the 2399 to 2405 limits.
                LOWEST_FREQ_RANGE = Math.Round(LOWEST_FREQ_RANGE / 1000000, 3);

                //TX Channel 78
                TX_CHANNEL = 78;

                // Channel 78 repeats the reset, chain and burst sequence so the upper-edge capture
                // comes from its own burst.
                dutInterface.HCIReset();  // HCI Reset

                if (RFChainEnabled)
                    dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);

                // Start TX Burst
                dutInterface.StartTXBurst(TX_CHANNEL, PACKET_TYPE, BlueTooth_TransmittPatternPayload.PSEUDO_RANDOM, TX_POWER_LEVEL, btAddressArray, false);

                BTTestBox_NonSignaling.SetBTVSA(2402 + TX_CHANNEL, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TX_CHANNEL), triggerLevel, triggerPreTimeout);

                // The out arguments are swapped relative to the first call: the low value is
                // discarded into HIGH_BW and the high value is kept.
                BTTestBox_NonSignaling.MeasureFrequencyRange((RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE, out HIGH_BW, out HIGHEST_FREQ_RANGE);

                // Same Hz to MHz scaling, for example 2480567890 becomes 2480.568, checked against
                // the 2475 to 2485 limits.
                HIGHEST_FREQ_RANGE = Math.Round(HIGHEST_FREQ_RANGE / 1000000, 3);



                return true;
            }
            catch (Exception exp)
            {
                SetAndPrintExceptionError(out errorMessage, exp, "Measure_FrequencyRange()");
                return false;
            }
        }

        [QTMParameter(ArgumentName = "TX_POWER_LEVEL", DefaultValue = "9", Description = "Bluetooth Power Level (WCN36x0/WCN2243 = 0-11, AR3002 = 0-7", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DefaultValue = "BT_DH5", Description = "Bluetooth Packet Type", DisplayHint = QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DefaultValue = "0", Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RFChainEnabled", DefaultValue = "No", Description = "Plesae select RF Chain is enabled or not", IOType = ParameterIOType.Input, UnitOfMeasure = "", DisplayHint = DisplayHints.YESNO)]
        [QTMParameter(ArgumentName = "TxChain", DefaultValue = "1", Description = "Select Tx ChainID ", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter(ArgumentName = "RxChain", DefaultValue = "1", Description = "Select Rx ChainID", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter(ArgumentName = "errorMessage", DefaultValue = "", Description = "error message from test", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "DELTA_F1_AVG", DefaultValue = "", Description = "Delta F1 Avg in KHz", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz", LowerLimit = "140", UpperLimit = "175")]
        [QTMParameter(ArgumentName = "DELTA_F2_MAX", DefaultValue = "", Description = "Delta F2 Max in KHz", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz", LowerLimit = "115", UpperLimit = "300")]
        [QTMParameter(ArgumentName = "DELTA_F2_AVG", DefaultValue = "", Description = "Delta F2 Avg in KHz", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz", LowerLimit = "115", UpperLimit = "300")]
        [QTMParameter(ArgumentName = "DELTA_F2_F1_AVG_RATIO", Description = "DELTA_F2_AVG / DELTA_F1_AVG", IOType = ParameterIOType.Output, UpperLimit = "2", LowerLimit = "0.8", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "CARRIER_FREQUENCY_DRIFT", DefaultValue = "", Description = "Frequency drift in KHz", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz", LowerLimit = "-40", UpperLimit = "45")]
        [QTMParameter(ArgumentName = "CARRIER_FREQUENCY_DRIFT_RATE", Description = "Max drift rate in KHz/50us", IOType = ParameterIOType.Output, UpperLimit = "20", LowerLimit = "-20", UnitOfMeasure = "KHz/50us")]
        [QTMTest(Description = "RF/TRM/CA/BV-07-C [Modulation Characteristics]\r\nRF/TRM/CA/BV-09-C [Carrier Frequency Drift]\r\nMeasures the Modulation Characteristics of the DUT output for the frequency selected.\r\nThe test can be performed using TX burst command.Delta F1 is measured using alternate nibbles as payload and packet type DH5 and Delta F2 Avg is measured using alternate bits as payload and packet type DH5")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DefaultValue = "NONE", Description = "RF Switch Path Type", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ENUM_LIST)]
        public bool Measure_GFSK_ModulationCharacteristics(out string errorMessage, int TX_CHANNEL, BlueTooth_PacketType PACKET_TYPE, byte TX_POWER_LEVEL, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, bool RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain, out double DELTA_F1_AVG, out double DELTA_F2_MAX, out double DELTA_F2_AVG, out double DELTA_F2_F1_AVG_RATIO, out double CARRIER_FREQUENCY_DRIFT, out double CARRIER_FREQUENCY_DRIFT_RATE)
        {
            // All six results default to -999 so that any not reached before an exception are
            // still assigned on the false return.
            errorMessage = "";

            DELTA_F1_AVG = -999;
            DELTA_F2_AVG = -999;
            DELTA_F2_MAX = -999;
            DELTA_F2_F1_AVG_RATIO = -999;
            CARRIER_FREQUENCY_DRIFT = -999;
            CARRIER_FREQUENCY_DRIFT_RATE = -999;

            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);
                if (SWITCHBOX_PATH.ToString() != "NONE")
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();

                //Set the receive channel
                BTTestBox_NonSignaling.SetBTVSA(2402 + TX_CHANNEL, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TX_CHANNEL), triggerLevel, triggerPreTimeout);

                string bluetoothAddress = "BD359CBD359C";
                // Parse the Bluetooth Address =
                byte[] btAddressArray = ParseBluetoothAddress(bluetoothAddress);

                //Start transmitting for delta f1 avg
                dutInterface.HCIReset();  // HCI Reset
                if (RFChainEnabled)
                    dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);

                // The first burst uses the alternating-nibble payload and feeds only the Delta F1
                // average.
                dutInterface.StartTXBurst(TX_CHANNEL, PACKET_TYPE, BlueTooth_TransmittPatternPayload.ALTERNATING_NIBBLE, TX_POWER_LEVEL, btAddressArray, false);

                //Measure the DELTA_F1_AVG
                DELTA_F1_AVG = BTTestBox_NonSignaling.MeasureDeltaF1Average(TX_CHANNEL, (RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE);
                // Converts Hz to kHz with three decimals, for example 162345.6 becomes 162.346.
                DELTA_F1_AVG = Math.Round(DELTA_F1_AVG / 1000, 3);

                //Start transmitting for delta f2 avg
                dutInterface.HCIReset();  // HCI Reset
                if (RFChainEnabled)
                    dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);

                // A new burst with the alternating-bit payload replaces the nibble burst before
                // Delta F2 is measured.
                dutInterface.StartTXBurst(TX_CHANNEL, PACKET_TYPE, BlueTooth_TransmittPatternPayload.ALTERNATING_BIT, TX_POWER_LEVEL, btAddressArray, false);

                //Measure the DELTA_F2_AVG
                DELTA_F2_AVG = BTTestBox_NonSignaling.MeasureDeltaF2Average(TX_CHANNEL, (RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE);
                DELTA_F2_AVG = Math.Round(DELTA_F2_AVG / 1000, 3);

                //Measure the DF2_F1_AVG_RATIO
                DELTA_F2_F1_AVG_RATIO = Math.Round((DELTA_F2_AVG / DELTA_F1_AVG), 3);

                //Start transmitting for CarrierFreqDrift and DELTA_F2_MAX

                //Start transmitting for  CarrierFreqDrift
                dutInterface.HCIReset();  // HCI Reset
                // The third burst again uses alternating bits, and one capture from it supplies
                // Delta F2 max, drift and drift rate together.
                if (RFChainEnabled)
                    dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);

                // An alternating-bit payload is used for the combined Delta F2 max and carrier drift
                // measurement.
                dutInterface.StartTXBurst(TX_CHANNEL, PACKET_TYPE, BlueTooth_TransmittPatternPayload.ALTERNATING_BIT, TX_POWER_LEVEL, btAddressArray, false);

                //Measure the CARRIER_FREQUENCY_DRIFT and CARRIER_FREQUENCY_DRIFT_RATE
                BTTestBox_NonSignaling.MeasureGFSKDeltaF2AndCarrierDrift(TX_CHANNEL, (RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE, out DELTA_F2_MAX, out CARRIER_FREQUENCY_DRIFT, out CARRIER_FREQUENCY_DRIFT_RATE);
                // The drift rate is scaled by 1000 into kHz per 50 us and rounded to three
                // decimals, for example -8123.4 becomes -8.123.
                CARRIER_FREQUENCY_DRIFT_RATE = Math.Round(CARRIER_FREQUENCY_DRIFT_RATE / 1000, 3);

                // Drift becomes kHz with three decimals; its sign is kept because the limits run
                // from -40 to 45.
                CARRIER_FREQUENCY_DRIFT = Math.Round(CARRIER_FREQUENCY_DRIFT / 1000, 3);

                //Measure the DELTA_F2_MAX
                DELTA_F2_MAX = Math.Round(DELTA_F2_MAX / 1000, 3);

                return true;
            }
            catch (Exception exp)
            {
                SetAndPrintExceptionError(out errorMessage, exp, "Measure_GFSK_Modulation_DeltaF2AvgByDeltaF1Avg()");
                return false;
            }

        }
        /// <summary>
        /// Accepts either six comma-separated hex pairs or one hex run of up to twelve digits, and
        /// returns the six bytes in reverse order of the text.
        /// </summary>
        private byte[] ParseBluetoothAddress(string btAddress)
        {
            // A null address throws at once, and the catch block of the calling test reports it.
            if (btAddress == null)
                throw new Exception("Failed to find Bluetooth address from the config file");

            string[] btAddressString;
            // In the comma form the count of parts must be exactly six; "0A,0B,0C" throws.
            if (btAddress.Contains(","))
            {
                btAddressString = btAddress.Split(',');
                if (btAddressString.Length != 6)
                    throw (new Exception("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C"));
            }
            else
            {
                // In the plain form, shorter input is left-padded with zeros to twelve digits, so
                // "ABC" becomes "000000000ABC" and splits into pairs. Input longer than twelve
                // characters indexes past the six slots and throws.
                btAddressString = new string[6];
                btAddress = btAddress.PadLeft(12, '0');
                for (int i = 0; i < btAddress.Length; i += 2)
                    btAddressString[i / 2] = btAddress.Substring(i, 2);
            }

            // Pair i is stored at index 5 - i, so "0A0B0C0D0E0F" yields bytes 0F, 0E, 0D, 0C, 0B,
            // 0A. byte.Parse throws on any pair that is not hex.
            byte[] btAddressArray = new byte[6];
            for (int i = 0; i < 6; i++)
                btAddressArray[5 - i] = byte.Parse(btAddressString[i], System.Globalization.NumberStyles.HexNumber);

            return btAddressArray;
        }
    }
}
