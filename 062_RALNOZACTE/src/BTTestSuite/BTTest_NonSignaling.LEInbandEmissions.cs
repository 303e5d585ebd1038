/*
 * Puts a Bluetooth LE device into a continuous transmit test and measures its RF output with a
 * tester box: in-band emissions around one channel, across the whole band, or carrier frequency
 * offset and drift. Every method runs the same sequence: route the RF switch, remember the
 * calibration path name when a real path is chosen, stop if there is no device interface,
 * optionally send an HCI reset, start the transmitter, wait 500 ms, then tune the analyzer with
 * path loss and run one measurement. They share class state set elsewhere: dutInterface, phyType,
 * BTStationCalPathName, maxRfdBLevel, triggerLevel and triggerPreTimeout. Exceptions are caught,
 * reported through SetAndPrintExceptionError, and turned into a false return.
 */
using System;
using System.Linq;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.CTE.BT;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        /// <summary>
        /// Measures in-band emissions either in a narrow window centred on TX_CHANNEL or across the
        /// whole band. Which one runs depends on the PHY and on the span TEST_MAX - TEST_MIN.
        /// </summary>
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_TYPE", DisplayHint = DisplayHints.NORMAL, Description = "TransmitPattern", DefaultValue = "PN_9", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "POWER_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Array of power values", IOType = ParameterIOType.Output, DefaultValue = "",LowerLimit="-70,-70,-70,-70,-70,-70,-70",UpperLimit="-30,-20,14,14,14,-20,-30",NumberOfElements=7, UnitOfMeasure ="dBm")]
        [QTMTest(Description = "TP/TRM-LE/CA/BV-03-C [In-band emissions at 1 Ms/s]\r\n"
                             + "TP/TRM-LE/CA/BV-07-C [In-band emissions at 2 Ms/s]")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = DisplayHints.NORMAL, Description = "BLE payload length", DefaultValue = "37", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DATA_RATE", DisplayHint = DisplayHints.ENUM_LIST, Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TEST_MIN", DisplayHint = DisplayHints.NORMAL, Description = "Minimum test frequency for ACP. For All Channels TEST_MAX - TEST_MIN  should be greater than 7", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TEST_MAX", DisplayHint = DisplayHints.NORMAL, Description = "Maximum test frequency for ACP. For All Channels TEST_MAX - TEST_MIN  should be greater than 7", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX Channel,only even channel in BLE", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "FREQUENCY", DisplayHint = DisplayHints.NORMAL, Description = "Frequency for plotting", IOType = ParameterIOType.Output, DefaultValue = "")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "DISABLE_HCI_RESET_BEFORE_TEST", DisplayHint = DisplayHints.NORMAL, Description = "If Yes, no DUT commands are sent to device", UnitOfMeasure = "", DefaultValue = "No", IOType = ParameterIOType.Input)]

        public bool Measure_LE_InbandEmissions(int TX_CHANNEL, int PACKET_PAYLOAD_LENGTH, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, BT_LE_TransmittPatternPayload PACKET_PAYLOAD_TYPE, LePhyTypeEnum DATA_RATE, int TEST_MIN, int TEST_MAX, bool DISABLE_HCI_RESET_BEFORE_TEST, out double[] POWER_LEVEL, out double[] FREQUENCY, out string errorMessage)
        {
            errorMessage = "";
            // The PHY is kept in the shared phyType field, so the other methods of the class see
            // the last PHY used.
            phyType = DATA_RATE;
            // The channel index is doubled into a MHz offset from 2402, which SetBTVSA and the
            // channel arrays use below. For example, index 19 becomes 38, which is 2440 MHz.
            TX_CHANNEL = TX_CHANNEL * 2;
            // The cast to byte keeps only the low 8 bits, so a length of 256 is sent to the device
            // as 0. SetLEPayloadExtension below still receives the full int.
            byte payloadLength = (byte)(PACKET_PAYLOAD_LENGTH);
            int diffFreq = TEST_MAX - TEST_MIN;
            // The array size is 7 points for 1M, 13 for 2M, and 80 whenever the span is more than
            // 7. For example, TEST_MIN=1 and TEST_MAX=1 give a span of 0, so 1M gets 7 points.
            int num = 7;
            if (phyType == LePhyTypeEnum.LE_2M_PHY)
            {
                num = 13;
            }
            if (diffFreq > 7)
            {
                num = 80;
            }
            POWER_LEVEL = new double[num];
            RALNOZA.TILib.WCNTester.ACPChannelMode CHANNEL_MODE = new RALNOZA.TILib.WCNTester.ACPChannelMode();
            FREQUENCY = new double[num];
            // Picks the band third used by the full-band measurement from the MHz offset. An
            // offset of 70 matches MID first, so HIGH only takes 72 to 78. An offset above 78
            // leaves the default enum value from the line above.
            if (TX_CHANNEL >= 0 && TX_CHANNEL <= 36)
            {
                CHANNEL_MODE = RALNOZA.TILib.WCNTester.ACPChannelMode.LOW;
            }
            else if (TX_CHANNEL >= 38 && TX_CHANNEL <= 70)
            {
                CHANNEL_MODE = RALNOZA.TILib.WCNTester.ACPChannelMode.MID;
            }
            else if (TX_CHANNEL >= 70 && TX_CHANNEL <= 78)
            {
                CHANNEL_MODE = RALNOZA.TILib.WCNTester.ACPChannelMode.HIGH;
            }
            try
            {
                // The switch is set before anything else. When the path is NONE,
                // BTStationCalPathName keeps whatever value it already had, and the path loss
                // lookup below uses it.
                SetRFSwitchPath(SWITCHBOX_PATH);

                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                // The check comes after the switch change, so the switch is already moved when the
                // method returns false here.
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }

                // When the flag is true, no reset is sent and the device keeps its current state.
                if (DISABLE_HCI_RESET_BEFORE_TEST == false)
                {
                    dutInterface.HCIReset();
                }

                // 1M uses the plain LE TX command. Every other PHY uses the enhanced command,
                // which also carries DATA_RATE.
                if (phyType == LePhyTypeEnum.LE_1M_PHY)
                {
                    dutInterface.BT_LE_TX_Command((int)TX_CHANNEL, payloadLength, PACKET_PAYLOAD_TYPE);
                }
                else
                {
                    dutInterface.BT_LE_ENHANCED_TX_Command((int)TX_CHANNEL, payloadLength, PACKET_PAYLOAD_TYPE, DATA_RATE);
                }

                // Gives the device time to start transmitting before the analyzer is tuned and
                // triggered.
                System.Threading.Thread.Sleep(500);

                // Tunes the analyzer to the transmit frequency. The path loss is looked up for the
                // same frequency on the current calibration path.
                BTTestBox_LE.SetBTVSA(2402 + TX_CHANNEL, maxRfdBLevel, QTAStationCalMgr.GetPathLoss(BTStationCalPathName, 2402 + TX_CHANNEL), triggerLevel, triggerPreTimeout);
                BTTestBox_LE.SetLEPayloadExtension(PACKET_PAYLOAD_LENGTH);

                // The narrow window is used when the span is under 8, or under 14 for 2M. Every
                // other case uses the full-band measurement.
                if (diffFreq < 8 || (diffFreq < 14 && phyType == LePhyTypeEnum.LE_2M_PHY))
                {
                    int[] CHANNEL_ARRAY = new int[num];
                    // The window is centred on the transmit offset. With 7 points, numCHS is 3, so
                    // the offsets run from TX-3 to TX+3. For offset 38 that gives FREQUENCY values
                    // 2437 to 2443.
                    int numCHS = num / 2;
                    for (int cha = 0; cha < num; cha++)
                    {
                        CHANNEL_ARRAY[cha] = (TX_CHANNEL) - (numCHS) + cha;
                        POWER_LEVEL[cha] = -999.0;
                        FREQUENCY[cha] = CHANNEL_ARRAY[cha] + 2402;
                    }
                    // Because POWER_LEVEL is passed as out, it now refers to the array the tester
                    // returns, and the -999 prefill above no longer applies to it.
                    BTTestBox_LE.LE_MeasureInbandEmission(TX_CHANNEL, out POWER_LEVEL, (RALNOZA.TILib.WCNTester.LePhyTypeOptions)DATA_RATE);
                }
                else
                {

                    // In full-band mode, FREQUENCY covers 2401 to 2480 MHz in 1 MHz steps, one
                    // entry per point.
                    for (int cha = 0; cha < num; cha++)
                    {
                        POWER_LEVEL[cha] = -999.0;
                        FREQUENCY[cha] = cha + 2401;
                    }

                    // The band third picked from TX_CHANNEL tells the tester where the transmitter
                    // sits. POWER_LEVEL is again replaced by the tester's array.
                    BTTestBox_LE.LE_MeasureInbandEmissionAllChannels(CHANNEL_MODE, out POWER_LEVEL, (RALNOZA.TILib.WCNTester.LePhyTypeOptions)DATA_RATE);
                }
                

                return true;
            }
            catch (Exception ex)
            {
                // Any failure from the switch, the device or the tester ends up here, with the
                // text stored in errorMessage.
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_LE_InbandEmissions()");
                return false;
            }
        }

        /// <summary>
        /// Measures carrier frequency offset, initial offset, drift and drift rate, with an
        /// optional Constant Tone Extension transmitter setup.
        /// </summary>
        [QTMParameter(ArgumentName = "MAX_DRIFT_RATE", DisplayHint = DisplayHints.NORMAL, Description = "Max drift rate", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "Khz/us",LowerLimit="0",UpperLimit="20")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-39),BLE channels (0=2402 MHZ, 39=2480MHz)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = DisplayHints.NORMAL, Description = "BLE payload length", DefaultValue = "37", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DATA_RATE", DisplayHint = DisplayHints.ENUM_LIST, Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "MAX_FREQUENCY_OFFSET", DisplayHint = DisplayHints.NORMAL, Description = "FrequencyOffset", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz",LowerLimit="-150",UpperLimit="150")]
        [QTMParameter(ArgumentName = "INITIAL_FREQUENCY_OFFSET", DisplayHint = DisplayHints.NORMAL, Description = "Initial Frequency Offset", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz",LowerLimit="-23", UpperLimit="23")]
        [QTMParameter(ArgumentName = "MAX_DRIFT", DisplayHint = DisplayHints.NORMAL, Description = "Frequency drift", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz",LowerLimit="-50",UpperLimit="50")]
        [QTMParameter(ArgumentName = "Slot_Duration", ParentName = "CTE_PHY_Enabled", DisplayHint = DisplayHints.NORMAL, Description = "0x0 = No_Supplemental, 0x1 = Supplemental_1_us_SLOTS, 0x2 = Supplemental_2_us_SLOTS ,0x3-0xFF = Reserved for future use\r\n currently only option 1 is supported", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DISABLE_HCI_RESET_BEFORE_TEST", DisplayHint = DisplayHints.NORMAL, Description = "If Yes, no DUT commands are sent to device", UnitOfMeasure = "", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "CTE_PHY_Enabled", DisplayHint = DisplayHints.NORMAL, Description = "This node contains CTE PHY options, select True to apply this. ", DefaultValue = "NO", IOType = ParameterIOType.Input,UnitOfMeasure="NA")]
        [QTMParameter(ArgumentName = "CTELength", ParentName = "CTE_PHY_Enabled", DisplayHint = DisplayHints.NORMAL, Description = " 0x0 = DONOT_TRANSMIT_CTE , 0x1 = RESERVED, 0x2-0x14 = Length of Constant Tone Extension in 8us units, 0x15-0xFF = Reserved for Future Use\r\n currently CTE length 20 is supported", DefaultValue = "20", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "TP/TRM-LE/CA/BV-06-C [Carrier frequency offset and drift at 1 Ms/s]\r\n"
                             + "TP/TRM-LE/CA/BV-11-C [Carrier frequency offset and drift at 2 Ms/s]\r\n"
                             + "TP/TRM-LE/CA/BV-13-C [Carrier frequency offset and drift, LE Coded (S=8)\r\n"
                             + "RF-PHY/TRM/BV-16-C  [Carrier frequency offset and drift, uncoded data at 1 Ms/s, Constant Tone Extension]\r\n"
                             + "RF-PHY/TRM/BV-17-C [Carrier frequency offset and drift at 2 Ms/s, Constant Tone Extension]")]
        [QTMParameter(ArgumentName = "LengthOfSwitchingPattern", ParentName = "CTE_PHY_Enabled", DisplayHint = DisplayHints.NORMAL, Description = " 0x0-0x1 = Reserved_For_Future_Use ,0x2-0x4B = The number of Antenna IDs in the pattern , 0x4C-0xFF = Reserved for Future Use", DefaultValue = "0", IOType = ParameterIOType.Input)]
        public bool Measure_LE_CarrierFrequencyOffsetandDrift(int TX_CHANNEL, int PACKET_PAYLOAD_LENGTH, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, LePhyTypeEnum DATA_RATE,bool DISABLE_HCI_RESET_BEFORE_TEST,bool CTE_PHY_Enabled, byte CTELength, byte Slot_Duration,byte LengthOfSwitchingPattern,out double MAX_FREQUENCY_OFFSET, out double INITIAL_FREQUENCY_OFFSET, out double MAX_DRIFT, out double MAX_DRIFT_RATE, out string errorMessage)
        {
            errorMessage = "";
            phyType = DATA_RATE;
            // Every result starts at -999, so a run that fails before the tester fills them
            // reports that value.
            double deltafreq = -999.0;
            MAX_DRIFT = -999.0;
            MAX_FREQUENCY_OFFSET = -999.0;
            INITIAL_FREQUENCY_OFFSET = -999.0;
            MAX_DRIFT_RATE = -999;
            // Without CTE the device sends the alternating-bits pattern. The caller cannot choose
            // the pattern in this method.
            BT_LE_TransmittPatternPayload PACKET_PAYLOAD_TYPE = BT_LE_TransmittPatternPayload.Alternating_Bits_10101010;
            // Doubles the index into a MHz offset from 2402, as in the in-band method.
            TX_CHANNEL = TX_CHANNEL * 2;
            byte payloadLength = (byte)(PACKET_PAYLOAD_LENGTH);

            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);

                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                     BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }

                if (DISABLE_HCI_RESET_BEFORE_TEST == false)
                {
                    dutInterface.HCIReset();
                }

                // The CTE branch takes priority over the PHY choice. It sets the tester to AOA
                // with the given slot duration, then starts the device with the version 3
                // transmitter test, which carries the CTE length, slot duration and switching
                // pattern length.
                if (CTE_PHY_Enabled)
                {                   
                    // The CTE transmit uses the alternating-nibbles pattern instead of alternating
                    // bits.
                    PACKET_PAYLOAD_TYPE = BT_LE_TransmittPatternPayload.Alternating_Nibbles_11110000;
                    // Slot_Duration goes through int into the tester's slot enum, so the byte
                    // value maps straight onto that enum.
                    BTTestBox_LE.SetCTEtypeslotDuration(RALNOZA.TILib.WCNTester.LECTEType.AOA,(RALNOZA.TILib.WCNTester.LECTESlotDuration)(int)Slot_Duration);
                    // The pattern and data rate are passed as their numeric enum values cast to
                    // byte.
                    dutInterface.BT_LE_HCI_Transmitter_Test_V3(TX_CHANNEL, payloadLength, (byte)PACKET_PAYLOAD_TYPE, (byte)DATA_RATE, CTELength, Slot_Duration, LengthOfSwitchingPattern);
                }
                else if(phyType==LePhyTypeEnum.LE_1M_PHY)
                {
                    dutInterface.BT_LE_TX_Command((int)TX_CHANNEL, payloadLength, PACKET_PAYLOAD_TYPE);
                }
                else
                {
                    // phyType holds DATA_RATE here, so this is the same PHY the caller asked for.
                    dutInterface.BT_LE_ENHANCED_TX_Command(TX_CHANNEL, payloadLength, PACKET_PAYLOAD_TYPE, phyType);
                }
                System.Threading.Thread.Sleep(500);
                BTTestBox_LE.SetBTVSA(2402 + TX_CHANNEL, maxRfdBLevel, QTAStationCalMgr.GetPathLoss(BTStationCalPathName, 2402 + TX_CHANNEL), triggerLevel, triggerPreTimeout);
                BTTestBox_LE.SetLEPayloadExtension((int)payloadLength);
                // One tester call fills all the outputs. The PHY cast tells it which rate to
                // demodulate.
                BTTestBox_LE.LE_MeasureDeltaF2CarrierFrequencyAndDrift(TX_CHANNEL,out deltafreq,out MAX_FREQUENCY_OFFSET,out MAX_DRIFT,out MAX_DRIFT_RATE,out INITIAL_FREQUENCY_OFFSET, (RALNOZA.TILib.WCNTester.LePhyTypeOptions)phyType);
                

                deltafreq = Math.Round(deltafreq, 3);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_LE_CarrierFrequencyOffsetandDrift()");
                return false;
            }
        }


        /// <summary>
        /// Measures LE adjacent-channel power across the whole band while the device transmits on
        /// one of three fixed channels, chosen by CHANNEL_MODE.
        /// </summary>
        [QTMParameter(ArgumentName = "CHANNEL_MODE", DisplayHint = DisplayHints.ENUM_LIST, Description = "LOW = 2406 MHz(n=2), MID = 2440 MHz(n=19), HIGH = 2476 MHz(n=37)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Array of power values", IOType = ParameterIOType.Output, DefaultValue = "", NumberOfElements=40, UnitOfMeasure="dBm")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = DisplayHints.NORMAL, Description = "BLE payload length", DefaultValue = "37", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_TYPE", DisplayHint = DisplayHints.NORMAL, Description = "TransmitPattern", DefaultValue = "PN_9", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "DATA_RATE", DisplayHint = DisplayHints.ENUM_LIST, Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY")]
        [QTMTest(Description = "Measure LE ACP across the entire band")]
        [QTMParameter(ArgumentName = "FREQUENCY", DisplayHint = DisplayHints.NORMAL, Description = "Channel index for plotting", IOType = ParameterIOType.Output, DefaultValue = "")]
        [QTMParameter(ArgumentName = "DISABLE_HCI_RESET_BEFORE_TEST", DisplayHint = DisplayHints.NORMAL, Description = "If Yes, no DUT commands are sent to device", UnitOfMeasure = "", DefaultValue = "No", IOType = ParameterIOType.Input)]

        public bool Measure_LE_InbandEmissionsAllChannels(RALNOZA.TILib.WCNTester.ACPChannelMode CHANNEL_MODE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, int PACKET_PAYLOAD_LENGTH, BT_LE_TransmittPatternPayload PACKET_PAYLOAD_TYPE,bool DISABLE_HCI_RESET_BEFORE_TEST, out double[] POWER_LEVEL, out int[] FREQUENCY, LePhyTypeEnum DATA_RATE)
        {
            // The method has no error output, so the text set by the helpers below stays local.
            string errorMessage = "";

            int iChannel_value = 0;
            int num = 80;
            byte payloadLength = (byte)(PACKET_PAYLOAD_LENGTH);

            // The band is always 80 points. FREQUENCY holds whole MHz values from 2401 to 2480.
            POWER_LEVEL = new double[num];
            FREQUENCY = new int[num];

            for (int cha = 0; cha < num; cha++)
            {
                POWER_LEVEL[cha] = -999.0;
                FREQUENCY[cha] = cha + 2401;
            }

            // Maps the band third to a channel index: LOW is 2, MID is 19, HIGH is 37. Any other
            // mode leaves index 0.
            switch (CHANNEL_MODE)
            {
                case RALNOZA.TILib.WCNTester.ACPChannelMode.LOW:
                    iChannel_value = 2;
                    break;
                case RALNOZA.TILib.WCNTester.ACPChannelMode.MID:
                    iChannel_value = 19;
                    break;
                case RALNOZA.TILib.WCNTester.ACPChannelMode.HIGH:
                    iChannel_value = 37;
                    break;
            }

            // Doubling turns the index into a MHz offset. LOW, MID and HIGH become 4, 38 and 74,
            // which is 2406, 2440 and 2476 MHz.
            iChannel_value *= 2;
            

            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }
                // Unlike the other methods, the PHY is stored only after the switch path has been
                // set.
                phyType = DATA_RATE;

              
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }

                if (DISABLE_HCI_RESET_BEFORE_TEST == false)
                {
                    dutInterface.HCIReset();
                }

                if (phyType == LePhyTypeEnum.LE_1M_PHY)
                {
                    dutInterface.BT_LE_TX_Command((int)iChannel_value, payloadLength, PACKET_PAYLOAD_TYPE);
                }
                else
                {
                    // Every PHY other than 1M uses the enhanced command with the stored PHY.
                    dutInterface.BT_LE_ENHANCED_TX_Command(iChannel_value, payloadLength, PACKET_PAYLOAD_TYPE, phyType);
                }

                System.Threading.Thread.Sleep(500);

                BTTestBox_LE.SetBTVSA(2402 + iChannel_value, maxRfdBLevel, QTAStationCalMgr.GetPathLoss(BTStationCalPathName, 2402 + iChannel_value), triggerLevel, triggerPreTimeout);
                BTTestBox_LE.SetLEPayloadExtension(PACKET_PAYLOAD_LENGTH);
                // POWER_LEVEL is replaced by the tester's array, so its length and contents come
                // from the tester, not from the prefill.
                BTTestBox_LE.LE_MeasureInbandEmissionAllChannels(CHANNEL_MODE,out POWER_LEVEL, (RALNOZA.TILib.WCNTester.LePhyTypeOptions)phyType);
                
                return true;
            }
            catch (Exception ex)
            {
                // The exception is reported through the helper, and the false return is the
                // caller's only sign that the run failed.
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_LE_InbandEmissionsAllChannels()");
                return false;
            }
        }
    }
}
