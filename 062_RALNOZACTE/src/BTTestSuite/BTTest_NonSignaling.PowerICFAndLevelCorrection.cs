using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;
using QC.QMSL;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.CTE;
using RALNOZA.CTE.BT;

namespace RALNOZA.CTE.BTTestSuite
{
	public partial class BTTest_NonSignaling : BTTestSuiteCommon
	{
        /// <summary>
        /// Measures output power, initial carrier frequency tolerance, 20 dB bandwidth and adjacent
        /// channel power from one burst. Outputs are preset to the exception code so an early
        /// return or exception leaves them marked invalid. On success PACKET_AVG_POWER is rounded
        /// to three decimals and the tolerance is converted from Hz to kHz. POWER_LEVELS is
        /// replaced by whatever array the tester returns, while FREQUENCY is built locally as seven
        /// consecutive values centred on the channel.
        /// </summary>
        [QTMTest(Description = "RF/TRM/CA/BV-01-C [Output Power]\r\n" +
                    "RF/TRM/CA/BV-08-C [Initial Carrier Frequency Tolerance]\r\n" +
                    "RF/TRM/CA/BV-05-C [Output Spectrum - 20dB Bandwidth]\r\n" +
                    "RF/TRM/CA/BV-06-C [Output Spectrum - Adjacent Channel Power]")]
        [QTMParameter(ArgumentName = "TX_CHANNEL", Description = "TX channel (0-78)", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, DefaultValue = "0")]					
		[QTMParameter(ArgumentName = "PACKET_TYPE", Description = "Bluetooth Packet Type", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, DefaultValue = "BT_DH1")]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_TYPE", Description = "Bluetooth transmit pattern", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, DefaultValue = "PSEUDO_RANDOM", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "TX_POWER_LEVEL", Description = "Bluetooth Power Level (WCN36x0/WCN2243 = 0-9, AR3002 = 0-7", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, DefaultValue = "9", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "BLUETOOTH_ADDRESS", Description = "Bluetooth Address, comma separated, example = BD,35,9C,BD,35,9C", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, DefaultValue = "BD,35,9C,BD,35,9C", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "HOPPING", Description = "All Tx non-signaling tests require hopping OFF, Enable hoppig is used for Out of Band emissions test", DisplayHint = DisplayHints.ONOFF, IOType = ParameterIOType.Input, DefaultValue = "Off", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", Description = "RF Switch Path Type", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, DefaultValue = "NONE")]
        [QTMParameter(ArgumentName = "RFChainEnabled", Description = "Plesae select RF Chain is enabled or not", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, UnitOfMeasure = "", DefaultValue = "No")]
        [QTMParameter(ArgumentName = "TxChain", Description = "Select Tx ChainID ", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, DefaultValue = "1")]
        [QTMParameter(ArgumentName = "RxChain", Description = "Select Rx ChainID", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, DefaultValue = "1")]
		[QTMParameter(ArgumentName = "PACKET_AVG_POWER", Description = "Transmit power in dBm", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, UnitOfMeasure = "dBm", LowerLimit = "-4", UpperLimit = "13", DefaultValue = "")]
        [QTMParameter(ArgumentName = "INIT_CARRIER_FREQ_TOLERANCE", Description = "Initial Carrier Frequency deviation KHz", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, UnitOfMeasure = "KHz", LowerLimit = "-75", UpperLimit = "75", DefaultValue = "")]
        [QTMParameter(ArgumentName = "BANDWIDTH_20DB", Description = "20dB Bandwidth", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, UnitOfMeasure = "MHz", UpperLimit = "1", LowerLimit = "0", DefaultValue = "")]
        [QTMParameter(ArgumentName = "POWER_LEVELS", Description = "Array of power values", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, DefaultValue = "", LowerLimit = "-70,-70,-70,-4,-70,-70,-70", UpperLimit = "-40,-20,13,13,13,-20,-40", NumberOfElements = 7, UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "FREQUENCY", Description = "Array of frequencies corresponding to power values in POWER_LEVELS", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, DefaultValue = "")]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, DefaultValue = "")]
        public bool Measure_Power_ICF_20dBBandwidth_ACP(out string errorMessage, Int32 TX_CHANNEL, BlueTooth_PacketType PACKET_TYPE, BlueTooth_TransmittPatternPayload PACKET_PAYLOAD_TYPE, Byte TX_POWER_LEVEL, String BLUETOOTH_ADDRESS, Boolean HOPPING, 
                                                        RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, Boolean RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain, out double PACKET_AVG_POWER, out double INIT_CARRIER_FREQ_TOLERANCE, out double BANDWIDTH_20DB, out double[] POWER_LEVELS, out double[] FREQUENCY)
        {
            errorMessage = "";
            INIT_CARRIER_FREQ_TOLERANCE = QCTEConstants.FIXED_FLOAT_EXCEPTION_CODE;
            BANDWIDTH_20DB = QCTEConstants.FIXED_FLOAT_EXCEPTION_CODE;
            // Seven entries match the NumberOfElements declared for POWER_LEVELS, so each
            // frequency pairs with one power reading.
            Int32 freqLength = 7;
            POWER_LEVELS = new double[] { QCTEConstants.FIXED_FLOAT_EXCEPTION_CODE, QCTEConstants.FIXED_FLOAT_EXCEPTION_CODE, QCTEConstants.FIXED_FLOAT_EXCEPTION_CODE, 
                                          QCTEConstants.FIXED_FLOAT_EXCEPTION_CODE, QCTEConstants.FIXED_FLOAT_EXCEPTION_CODE, QCTEConstants.FIXED_FLOAT_EXCEPTION_CODE, QCTEConstants.FIXED_FLOAT_EXCEPTION_CODE };

            FREQUENCY = new double[freqLength];
            // Integer division makes mid 3, so the centre entry FREQUENCY[3] equals 2402 +
            // TX_CHANNEL.
            Int32 mid = freqLength / 2;
            for (Int32 i = 0; i < freqLength; i++)
            {
                // Example: TX_CHANNEL 0 gives 2399, 2400, 2401, 2402, 2403, 2404, 2405, and
                // TX_CHANNEL 78 gives 2477 through 2483.
                FREQUENCY[i] = (TX_CHANNEL - mid + i) + 2402;
            }
            PACKET_AVG_POWER = QCTEConstants.FIXED_FLOAT_EXCEPTION_CODE;
            try
            {
                // The switch path is set before the dutInterface check, so it takes effect even
                // when the method then fails.
                SetRFSwitchPath(SWITCHBOX_PATH);
                // NONE keeps the current BTStationCalPathName. Any other path name replaces it, is
                // used for the GetPathLoss lookup below, and stays set for later calls on this
                // object.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();

                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return (false);
                }

                // The reset comes before the chain and burst commands; moving it after them would
                // issue it on top of the settings just applied.
                dutInterface.HCIReset();                
                if (RFChainEnabled == true)
                    dutInterface.BT_SET_RF_CHAIN((Byte)TxChain, (Byte)RxChain);

                // Turns the comma-separated address string into the byte array that the burst
                // command takes.
                byte[] BD_ADDRESS = ParseBluetoothAddress(BLUETOOTH_ADDRESS);
                dutInterface.StartTXBurst(TX_CHANNEL, PACKET_TYPE, PACKET_PAYLOAD_TYPE, TX_POWER_LEVEL, BD_ADDRESS, HOPPING);
                // The analyzer is tuned to TX_CHANNEL plus BT_FREQUENCY_BASE. It uses the path
                // loss for the current cal path at that channel and the class's maxRfdBLevel,
                // triggerLevel and triggerPreTimeout settings.
                BTTestBox_NonSignaling.SetBTVSA((TX_CHANNEL + QCTEConstants.BT_FREQUENCY_BASE), maxRfdBLevel, GetPathLoss(BTStationCalPathName, TX_CHANNEL), triggerLevel, triggerPreTimeout);
                // Casting PACKET_TYPE to the tester's packet type converts by underlying numeric
                // value, so the two enums must keep matching values. The tester fills all four
                // outputs, overwriting the presets, including the POWER_LEVELS array.
                BTTestBox_NonSignaling.MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP(TX_CHANNEL, (RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE, out PACKET_AVG_POWER, out INIT_CARRIER_FREQ_TOLERANCE, out BANDWIDTH_20DB, out POWER_LEVELS);
                PACKET_AVG_POWER = Math.Round(PACKET_AVG_POWER, 3);
                // The sentinel is checked before scaling so that an invalid reading stays equal to
                // the exception code instead of being divided; for example, 12345 Hz becomes
                // 12.345 kHz.
                if (INIT_CARRIER_FREQ_TOLERANCE != QCTEConstants.FIXED_FLOAT_EXCEPTION_CODE)
                    INIT_CARRIER_FREQ_TOLERANCE = (Math.Round((INIT_CARRIER_FREQ_TOLERANCE / 1000.0), 3)); // Hz > KHz                
                return (true);
            }
            catch (Exception ex)
            {
                // Any exception from switching, the device or the tester ends here, and the
                // outputs keep whatever value they held when it was thrown.
                SetAndPrintExceptionError(out errorMessage, ex, "MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP()");
                return (false);
            }
        }
		
        /// <summary>
        /// Runs the same sequence as the combined measurement but asks the tester only for output
        /// power and initial carrier frequency tolerance, with the same presets, rounding and
        /// Hz-to-kHz conversion.
        /// </summary>
        [QTMTest(Description = "RF/TRM/CA/BV-01-C [Output Power]\r\n" +
                    "RF/TRM/CA/BV-08-C [Initial Carrier Frequency Tolerance]")]
        [QTMParameter(ArgumentName = "TX_CHANNEL", Description = "TX channel (0-78)", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, DefaultValue = "0")]					
		[QTMParameter(ArgumentName = "PACKET_TYPE", Description = "Bluetooth Packet Type", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, DefaultValue = "BT_DH1")]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_TYPE", Description = "Bluetooth transmit pattern", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, DefaultValue = "PSEUDO_RANDOM", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "TX_POWER_LEVEL", Description = "Bluetooth Power Level (WCN36x0/WCN2243 = 0-9, AR3002 = 0-7", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, DefaultValue = "9", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "BLUETOOTH_ADDRESS", Description = "Bluetooth Address, comma separated, example = BD,35,9C,BD,35,9C", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, DefaultValue = "BD,35,9C,BD,35,9C", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "HOPPING", Description = "All Tx non-signaling tests require hopping OFF, Enable hoppig is used for Out of Band emissions test", DisplayHint = DisplayHints.ONOFF, IOType = ParameterIOType.Input, DefaultValue = "Off", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", Description = "RF Switch Path Type", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, DefaultValue = "NONE")]
        [QTMParameter(ArgumentName = "RFChainEnabled", Description = "Plesae select RF Chain is enabled or not", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, UnitOfMeasure = "", DefaultValue = "No")]
        [QTMParameter(ArgumentName = "TxChain", Description = "Select Tx ChainID ", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, DefaultValue = "1")]
        [QTMParameter(ArgumentName = "RxChain", Description = "Select Rx ChainID", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, DefaultValue = "1")]
        [QTMParameter(ArgumentName = "PACKET_AVG_POWER", Description = "Transmit power in dBm", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, UnitOfMeasure = "dBm", LowerLimit = "-4", UpperLimit = "13", DefaultValue = "")]
        [QTMParameter(ArgumentName = "INIT_CARRIER_FREQ_TOLERANCE", Description = "Frequency deviation KHz", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, UnitOfMeasure = "KHz", LowerLimit = "-75", UpperLimit = "75", DefaultValue = "")]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, DefaultValue = "")]
        public bool Measure_Power_InitialCarrierFrequencyTolerance(out string errorMessage, Int32 TX_CHANNEL, BlueTooth_PacketType PACKET_TYPE, BlueTooth_TransmittPatternPayload PACKET_PAYLOAD_TYPE, Byte TX_POWER_LEVEL, String BLUETOOTH_ADDRESS, Boolean HOPPING, 
                                                             RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, Boolean RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain, out double PACKET_AVG_POWER, out double INIT_CARRIER_FREQ_TOLERANCE)
        {
            errorMessage = "";
            INIT_CARRIER_FREQ_TOLERANCE = QCTEConstants.FIXED_FLOAT_EXCEPTION_CODE;
            PACKET_AVG_POWER = QCTEConstants.FIXED_FLOAT_EXCEPTION_CODE;

            try
            {
                // As in the combined test, switching happens before the null check, so the path
                // changes even when the device is not connected.
                SetRFSwitchPath(SWITCHBOX_PATH);
                if (SWITCHBOX_PATH.ToString() != "NONE")
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();

                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return (false);
                }

                dutInterface.HCIReset();
                if (RFChainEnabled == true)
                    dutInterface.BT_SET_RF_CHAIN((Byte)TxChain, (Byte)RxChain);
  
                byte[] BD_ADDRESS = ParseBluetoothAddress(BLUETOOTH_ADDRESS);
                dutInterface.StartTXBurst(TX_CHANNEL, PACKET_TYPE, PACKET_PAYLOAD_TYPE, TX_POWER_LEVEL, BD_ADDRESS, HOPPING);
                BTTestBox_NonSignaling.SetBTVSA((TX_CHANNEL + QCTEConstants.BT_FREQUENCY_BASE), maxRfdBLevel, GetPathLoss(BTStationCalPathName, TX_CHANNEL), triggerLevel, triggerPreTimeout);
                // This uses the same numeric enum cast as above, and only power and tolerance are
                // filled by the tester.
                BTTestBox_NonSignaling.MeasurePowerAndInitialCarrierFrequencyTolerance(TX_CHANNEL, (RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE, out PACKET_AVG_POWER, out INIT_CARRIER_FREQ_TOLERANCE);
                PACKET_AVG_POWER = Math.Round(PACKET_AVG_POWER,3);
                // The exception code is left unscaled, while a valid 75000 Hz reading becomes 75
                // kHz.
                if (INIT_CARRIER_FREQ_TOLERANCE != QCTEConstants.FIXED_FLOAT_EXCEPTION_CODE)
                    INIT_CARRIER_FREQ_TOLERANCE = (Math.Round((INIT_CARRIER_FREQ_TOLERANCE / 1000.0), 3)); // Hz > KHz
                return (true);
            }
            catch (Exception ex)
            {
                // The label passed here names the failing step in the logged error message.
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_OutputPower_InitialCarrierFrequencyTolerance()");
                return (false);
            }
        }

        /// <summary>
        /// Measures transmit power at one power level, channel and RF chain, and turns the gap from
        /// EXPECTED_POWER into a correction offset in 0.25 dB steps, clamped to the firmware
        /// limits. Before transmitting, the stored offset for that technology, level and chain is
        /// reset through ResetPoutOffsetCal. When POUT_CAL_FILE is non-empty, the result is merged
        /// into that XML file, replacing any entry with the same channel, technology ID, level and
        /// chain.
        /// </summary>
        [QTMTest(Description = "This test calculates technology specific PL correction offset")]
        [QTMParameter(ArgumentName = "TX_CHANNEL", Description = "TX Channel", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, DefaultValue = "0")]
        [QTMParameter(ArgumentName = "POWER_LEVEL", Description = "Power Level (0-11)", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, DefaultValue = "9")]
        [QTMParameter(ArgumentName = "RFCHAINID", Description = "DUT active chain. If RF chain different than default is used, please run BTDUT_SET_RF_CHAIN before this test", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, DefaultValue = "0")]
        [QTMParameter(ArgumentName = "TECHNOLOGY_TYPE", Description = "BR 0, EDR 1,LE 2, NA 0xFF Select NA if its not applicable", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, DefaultValue = "NA")]
        [QTMParameter(ArgumentName = "EXPECTED_POWER", Description = "Expected output power  for the POWER_LEVEL specified", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, UnitOfMeasure = "NA", DefaultValue = "5.0")]
        [QTMParameter(ArgumentName = "POUT_CAL_FILE", Description = "XML file location to save Pout calibration data. Will append data to file if it exists.", DisplayHint = DisplayHints.FILE, IOType = ParameterIOType.Input, UnitOfMeasure = "NA", DefaultValue = "C:\\Talvavan\\WCN\\ProdTests\\ConfigFiles\\BTPoutCalibration.xml")]
        [QTMParameter(ArgumentName = "MAX_ALLOWED_OFFSET", Description = "Maximum positive offset allowed by firmware", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, UnitOfMeasure = "dB", DefaultValue = "1.75")]
        [QTMParameter(ArgumentName = "MIN_ALLOWED_OFFSET", Description = "Minimum offset allowed by firmware", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, UnitOfMeasure = "dB", DefaultValue = "-2.0")]
        [QTMParameter(ArgumentName = "POWER_OFFSET", Description = "Contains difference between expected and measured power in 0.25dBm steps", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Output, UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, DefaultValue = "")]
        public bool Measure_Power_Level_Correction_Offset(Int32 TX_CHANNEL, Int32 POWER_LEVEL, RFChainID RFCHAINID, PoutCalTechnology TECHNOLOGY_TYPE, double EXPECTED_POWER, string POUT_CAL_FILE, double MAX_ALLOWED_OFFSET, double MIN_ALLOWED_OFFSET, out float POWER_OFFSET, out string errorMessage)
        {
            errorMessage = "";
            // -999 stays as the output if the method returns before the offset is computed.
            POWER_OFFSET = -999f;
            // This object collects every entry to be serialized. It starts empty and is filled
            // from the existing file plus the new entry.
            BT PoutCalXML_Obj = new BT();//Pout Cal XML 
            PoutCalXML_Obj.PoutCalibration = new BT.PoutCalibrationClass();
            PoutCalXML_Obj.PoutCalibration.Data = new List<BT.PoutCalibrationClass.DataClass>();

            // A null or empty POUT_CAL_FILE skips all file work, but the offset is still measured
            // and returned.
            bool SavePoutCal = string.IsNullOrEmpty(POUT_CAL_FILE) == false;
            // Mode and saveModulationParam are passed unchanged to every transmit command below.
            byte Mode = 1;//LE only has 1 mode; value is n/a 
            uint saveModulationParam = 0;
            try
            {                
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }
                QTALogMgr.Log(" Measure_Power_Level_Correction_Offset ");
                QTALogMgr.Log(String.Format("TX Channel : {0}, RFCHAINID : {1},  PL: {2}, TECHNOLOGY: {3}", TX_CHANNEL, RFCHAINID, POWER_LEVEL, TECHNOLOGY_TYPE.ToString()));
                string RadioTechSaved;
                byte cTechnologyID_TXC;

                // Each branch picks the saved technology label and numeric ID, resets that offset,
                // then starts continuous transmission. The file merge matches against the ID, not
                // the label.
                if (TECHNOLOGY_TYPE == PoutCalTechnology.LE1M)
                {
                    // The channel is doubled before it is used for the transmit command, the
                    // analyzer frequency and the saved Channel; for example, 19 becomes 38, so the
                    // analyzer tunes to 2440.
                    TX_CHANNEL *= 2;//QMSL gives half w.r.t BT                   
                    RadioTechSaved = "LE";
                    cTechnologyID_TXC = 2; // 2 = LE , refer QMSL internal API documentation
                    ResetPoutOffsetCal(cTechnologyID_TXC, (byte)POWER_LEVEL, (byte)RFCHAINID);
                    dutInterface.BT_LE_TX_Continuous((byte)TX_CHANNEL, (byte)POWER_LEVEL, BLE_TransmitType.LE_1M_PHY, Mode, saveModulationParam);
                }
                else if (TECHNOLOGY_TYPE == PoutCalTechnology.LE2M)
                {
                    // LE 2M uses the same ID 2 and label LE as LE 1M, so the two share one file
                    // entry for the same channel, level and chain.
                    TX_CHANNEL *= 2;//QMSL gives half w.r.t BT  
                    RadioTechSaved = "LE";
                    cTechnologyID_TXC = 2; // 2 = LE , refer QMSL internal API documentation
                    ResetPoutOffsetCal(cTechnologyID_TXC, (byte)POWER_LEVEL, (byte)RFCHAINID);
                    dutInterface.BT_LE_TX_Continuous((byte)TX_CHANNEL, (byte)POWER_LEVEL, BLE_TransmitType.LE_2M_PHY, Mode, saveModulationParam);
                }
                else if (TECHNOLOGY_TYPE == PoutCalTechnology.EDR_2DH5)
                {
                    // Both EDR packet types share ID 1 and the label EDR, and differ only in the
                    // transmit type.
                    RadioTechSaved = "EDR";
                    cTechnologyID_TXC = 1; // 1 could be changed. EDR value is however defined by QMSL.
                    ResetPoutOffsetCal(cTechnologyID_TXC, (byte)POWER_LEVEL, (byte)RFCHAINID);
                    dutInterface.PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY((byte)TX_CHANNEL, (byte)POWER_LEVEL, BlueTooth_TransmitType.BT_2_PRBS9, Mode, saveModulationParam);
                }
                else if (TECHNOLOGY_TYPE == PoutCalTechnology.EDR_3DH5)
                {
                    RadioTechSaved = "EDR";
                    cTechnologyID_TXC = 1; // 1 could be changed. EDR value is however defined by QMSL.
                    ResetPoutOffsetCal(cTechnologyID_TXC, (byte)POWER_LEVEL, (byte)RFCHAINID);
                    dutInterface.PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY((byte)TX_CHANNEL, (byte)POWER_LEVEL, BlueTooth_TransmitType.BT_3_PRBS9, Mode, saveModulationParam);
                }
                else if (TECHNOLOGY_TYPE == PoutCalTechnology.BR)
                {
                    RadioTechSaved = "BR";
                    cTechnologyID_TXC = 0; // 0 = BR , refer QMSL internal API documentation
                    ResetPoutOffsetCal(cTechnologyID_TXC, (byte)POWER_LEVEL, (byte)RFCHAINID);
                    dutInterface.PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY((byte)TX_CHANNEL, (byte)POWER_LEVEL, BlueTooth_TransmitType.BT_1_PRBS9, Mode, saveModulationParam);
                }
                else
                {
                    // Any other technology, including NA, transmits like BR with the BT_1_PRBS9
                    // type but is saved with ID 0xFF and the label NA.
                    RadioTechSaved = "NA";
                    cTechnologyID_TXC = 0xFF; // n/a value , refer QMSL internal API documentation
                    ResetPoutOffsetCal(cTechnologyID_TXC, (byte)POWER_LEVEL, (byte)RFCHAINID);
                    dutInterface.PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY((byte)TX_CHANNEL, (byte)POWER_LEVEL, BlueTooth_TransmitType.BT_1_PRBS9, Mode, saveModulationParam);
                }              

                ((RALNOZA.TILib.WCNTester.IWCNTesterInterface_GPRF)BTTestBox_NonSignaling).SetGPRFVSA(2402 + TX_CHANNEL,
                                                  EXPECTED_POWER, QTAStationCalMgr.GetPathLoss(BTStationCalPathName, 2402 + TX_CHANNEL), 10);

                // The analyzer was set just before to 2402 + TX_CHANNEL, with EXPECTED_POWER as
                // its level and the path loss for that frequency.
                double MEASURED_POWER = -999d;
                MEASURED_POWER = ((RALNOZA.TILib.WCNTester.IWCNTesterInterface_GPRF)BTTestBox_NonSignaling).Measure_OutputPower_GPRF();
                MEASURED_POWER = Math.Round(MEASURED_POWER, 3);
                // The difference is scaled by four so that rounding to an integer snaps it to a
                // 0.25 dB grid; for example, measured 5.37 and expected 5.0 give 1.48, which
                // rounds to 1 and then becomes 0.25.
                POWER_OFFSET = (float)((MEASURED_POWER - EXPECTED_POWER) * 4d);
                // Math.Round rounds halves to even. A difference of exactly 0.125 gives 0.5 and
                // rounds to 0, while 0.375 gives 1.5, rounds to 2 and ends as 0.5.
                POWER_OFFSET = (float)((Math.Round(POWER_OFFSET)) / 4);// to round off to nearest 0.25 step size                
                QTALogMgr.Log(String.Format("Tx measured power: {0}, Expected power: {1}, Offset: {2}", MEASURED_POWER, EXPECTED_POWER, POWER_OFFSET));
                // Clamping follows rounding, so with the defaults 2.3 becomes 2.25 and then 1.75,
                // and -2.6 becomes -2.5 and then -2.0.
                if (POWER_OFFSET > MAX_ALLOWED_OFFSET)
                    POWER_OFFSET = (float)MAX_ALLOWED_OFFSET;
                else if (POWER_OFFSET < MIN_ALLOWED_OFFSET)
                    POWER_OFFSET = (float)MIN_ALLOWED_OFFSET; 

                // Negative zero compares equal to zero, and the cast through int yields positive
                // zero, so the saved and returned offset carries no sign.
                if (POWER_OFFSET == 0)//to take care of -0
                    POWER_OFFSET = (int)(Math.Round(POWER_OFFSET, 3) * 4) / 4f;

                bool alreadyExists = false;
                // Save or Append Pout cal data in XML

                BT.PoutCalibrationClass.DataClass PoutCalXML_Data_Now = new BT.PoutCalibrationClass.DataClass(); //Data is not null checked in cal manager
                
                // The new entry records the possibly doubled channel and the technology label,
                // while the matching below compares the numeric ID.
                PoutCalXML_Data_Now.Offset = POWER_OFFSET;
                PoutCalXML_Data_Now.RFCHAIN = (byte)RFCHAINID;
                PoutCalXML_Data_Now.PL = (byte)POWER_LEVEL;
                PoutCalXML_Data_Now.Tech = RadioTechSaved;
                PoutCalXML_Data_Now.Channel = (uint)TX_CHANNEL;

                if (SavePoutCal)
                {
                    //Handle the duplicate entries 
                    if (!File.Exists(POUT_CAL_FILE))//Does not exit ? Create it
                    {
                        // A missing file is created empty and not parsed, so only the new entry is
                        // written to it.
                        FileStream file = File.Create(POUT_CAL_FILE);//create new
                        file.Close();
                    }
                    else // file already exists
                    {
                        UInt32[] channelArray;
                        byte[] techArray;
                        byte[] powlevelArray;
                        float[] offsetArray;
                        byte[] rfChainArray;
                        // ParseCalfile returns parallel arrays with one element per saved entry,
                        // and the loop uses techArray's length for all of them.
                        ParseCalfile(POUT_CAL_FILE, out channelArray, out techArray, out powlevelArray, out offsetArray, out rfChainArray);
                        for (Int32 index = 0; index < (techArray).Length; index++)
                        {
                            BT.PoutCalibrationClass.DataClass PoutCalXML_Data_Existing = new BT.PoutCalibrationClass.DataClass(); //Data is not null checked in cal manager
                            //if same channel, technlogy, gain state exits update it                            
                            if (channelArray[index] == PoutCalXML_Data_Now.Channel && techArray[index] == cTechnologyID_TXC && powlevelArray[index] == PoutCalXML_Data_Now.PL && rfChainArray[index] == PoutCalXML_Data_Now.RFCHAIN)
                            {
                                // Every matching entry takes the new offset, and alreadyExists
                                // stops the new entry from being appended as well.
                                offsetArray[index] = PoutCalXML_Data_Now.Offset;
                                alreadyExists = true;
                            }

                            PoutCalXML_Data_Existing.Offset = offsetArray[index];
                            PoutCalXML_Data_Existing.PL = powlevelArray[index];
                            PoutCalXML_Data_Existing.Channel = channelArray[index];
                            PoutCalXML_Data_Existing.RFCHAIN = rfChainArray[index];
                            // The numeric ID is turned back into a label: 0 becomes BR, 0xFF
                            // becomes NA, 1 becomes EDR, and any other value becomes LE.
                            if (techArray[index] == 0)
                                PoutCalXML_Data_Existing.Tech = "BR";
                            else if (techArray[index] == 0xff)
                                PoutCalXML_Data_Existing.Tech = "NA";//temporary work around fix for .mod not reflecting QMSL setting
                            else if (techArray[index] == 1)
                                PoutCalXML_Data_Existing.Tech = "EDR";
                            else
                                PoutCalXML_Data_Existing.Tech = "LE";

                            // Existing offsets are clamped again with this call's limits, so
                            // narrowing the limits also rewrites older entries.
                            if (PoutCalXML_Data_Existing.Offset > MAX_ALLOWED_OFFSET)
                                PoutCalXML_Data_Existing.Offset = (float)MAX_ALLOWED_OFFSET;
                            else if (PoutCalXML_Data_Existing.Offset < MIN_ALLOWED_OFFSET)
                                PoutCalXML_Data_Existing.Offset = (float)MIN_ALLOWED_OFFSET;
                           

                            // Entries keep their file order, and a replaced offset stays in its
                            // original position.
                            PoutCalXML_Obj.PoutCalibration.Data.Add(PoutCalXML_Data_Existing);
                        }


                    }//else of if file exists

                    //if no cases of similar Channel,tech ,power level  was found later Add it
                    if (!alreadyExists)
                        PoutCalXML_Obj.PoutCalibration.Data.Add(PoutCalXML_Data_Now);

                    // StreamWriter opened on a path overwrites the file, so the whole collected
                    // list replaces the previous content. Earlier entries survive only because
                    // they were read back and re-added above.
                    using (TextWriter xmlWritter = new StreamWriter(POUT_CAL_FILE))
                    {
                        // Serializing with the BT root type writes the collected PoutCalibration
                        // entries.
                        var writer = new XmlSerializer(typeof(BT));
                        writer.Serialize(xmlWritter, PoutCalXML_Obj);
                        xmlWritter.Flush();
                        xmlWritter.Close();
                    }
                }

            }//try
            catch (Exception ex)
            {
                // A failure after the offset is computed, such as during file parsing or writing,
                // still returns false but leaves POWER_OFFSET holding the computed value.
                SetAndPrintExceptionError(out errorMessage, ex, "Set_Power_Level_Correction_Offset()");
                return false;
            }
            // Success is returned whether or not a file was written.
            return true;
        }
    }
}
