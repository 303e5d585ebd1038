/*
 * Holds two Bluetooth non-signaling test steps for the device under test. The first reads a Pout
 * calibration XML file through ParseCalfile, which turns each Data row into parallel arrays of
 * technology code, power level, offset and RF chain, and sends them all in one
 * BT_SET_TECH_PL_MAPPING_CORRECTION_With_RFChain command. ResetPoutOffsetCal sends the same
 * command for a single row with a zero offset. The second test starts a QHS transmission on the
 * device, arms the tester's analyzer at the channel frequency with the station path loss, and
 * reads back power, DEVM and frequency-error results. Both public tests need dutInterface from an
 * earlier connect step, and they report failure through errorMessage and a false return rather
 * than by throwing.
 */
using System;
using System.IO.Ports;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

using RALNOZA.TestResource;

using RALNOZA.TILib;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TILib.SignalGenerator;

using SELSATRO.CYNENIA.FMHCI;
using RALNOZA.QTMDotNetKernelInterface;
using QT = RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.BTTestSuite
{

    public partial class BTTest_NonSignaling : RALNOZA.CTE.BTTestSuite.BTTestSuiteCommon
    {
        #region Test-specific attribute definitions
        /// <summary>
        /// Technology codes that are cast to bytes for the calibration command. Members after BR
        /// take the values 1 through 5 in order, so EDR_2DH5 is 1 and NA is 5. ParseCalfile uses
        /// only BR and EDR_2DH5 by name, and it writes the literal values 2 and 255 for LE and NA
        /// rows.
        /// </summary>
        public enum PoutCalTechnology
        {
            BR = 0,
            EDR_2DH5,
            EDR_3DH5,
            LE1M,
            LE2M,
            NA,
      
        }
        #endregion

        #region Write_BT_Pout_Cal_to_DUT_From_Xml
        /// <summary>
        /// Checks the file and the device link before parsing, so a missing file or an unconnected
        /// device fails before any command is sent. FLAGS is cast to a byte and passed as the first
        /// command argument. Every exception is caught below and turned into errorMessage with a
        /// false return, including the BTExceptions thrown here and read errors that ParseCalfile
        /// lets through.
        /// </summary>
        [QT.QTMParameter(
            ArgumentName = "POUT_CAL_FILE", DisplayHint = QT.DisplayHints.FILE,
            Description = "Location of Pout calibration file", DefaultValue = "",
            IOType = RALNOZA.QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QT.QTMTest(Description = "This test set the technology specific PL correction offset")]

        [QT.QTMParameter(ArgumentName = "FLAGS", DisplayHint = DisplayHints.ENUM_LIST,
            Description = "Select write to RAM or OTP", DefaultValue = "0",
            IOType = ParameterIOType.Input)]
        [QT.QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL,
            Description = "error message from test", DefaultValue = "", IOType = RALNOZA.QTMDotNetKernelInterface.ParameterIOType.Output)]
        public bool Write_BT_Pout_Cal_to_DUT_From_Xml(string POUT_CAL_FILE, BTPowerControlFlag FLAGS, out string errorMessage)
        {
            errorMessage = "";

            try
            {
                //Open the file and save the entire file into a byte array (which will be used after the file is closed)
                if (!File.Exists(POUT_CAL_FILE))
                {
                    throw new BTException("Failed to find Pout Calibration file at specified location");
                }

                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }

                // Parse Calibration file
                byte[] technology;
                byte[] powerLevel;
                float[] offsetValue;
                uint[] channel;
                byte[] rfChainId;

                // Each output array holds one entry per Data element, all the same length, with
                // index i of every array describing the same row. A file whose XML does not match
                // the expected layout fails the test, and nothing is sent to the device.
                if (!ParseCalfile(POUT_CAL_FILE, out channel, out technology, out powerLevel, out offsetValue, out rfChainId))
                {
                    throw new BTException("Pout calibration file does not match the expected layout");
                }

                //   Send command
                dutInterface.BT_SET_TECH_PL_MAPPING_CORRECTION_With_RFChain((byte)FLAGS, rfChainId, technology, powerLevel, offsetValue);
                
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Get_Power_Level_Correction_Offset()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends one correction row for the given technology, power level and RF chain with a 0.0
        /// offset and flag value 0. Each argument is wrapped in a one-element array because the
        /// command takes parallel arrays. There is no null check and no exception handling, so the
        /// caller must have a connected dutInterface and must handle any failure.
        /// </summary>
        private void ResetPoutOffsetCal(byte techId, byte powerLevel, byte rfChain)
        {

            byte[] technology = { techId }; 
            byte[] writePowerLevel = { powerLevel };
            byte[] writeRfChain = { rfChain }; 
            float[] writeOffsetValue = { 0.0f }; 
            //   Send command
            dutInterface.BT_SET_TECH_PL_MAPPING_CORRECTION_With_RFChain(0, writeRfChain, technology, writePowerLevel, writeOffsetValue);
            
        }

        /// <summary>
        /// Deserializes the file into the BT type and copies each PoutCalibration Data row into the
        /// five output arrays at the same index. Tech strings map BR to 0, EDR to 1, LE to 2 and NA
        /// to 255, and any other text maps to 0, the same code as BR. For example, a row with Tech
        /// EDR, PL 4 and Offset 1.5 yields technology 1, powerLevel 4 and offsetValue 1.5 at its
        /// index. Only InvalidOperationException is handled here. A missing file throws from the
        /// StreamReader constructor straight to the caller.
        /// </summary>
        static bool ParseCalfile(string pOutCalibrationFilename, out uint[] channel, out byte[] technology, out byte[] powerLevel, out float[] offsetValue, out byte[] rfChainId)
        {
            BT currentCalFile = new BT();

            // Open the cal file
            StreamReader Reader = new StreamReader(pOutCalibrationFilename);

             // An InvalidOperationException from XmlSerializer means the XML does not match the BT
             // layout. It is caught below and turned into empty arrays and a false return.
             try
            {

                // Deserialize XML file contents
                XmlSerializer s = new XmlSerializer(typeof(BT));

                // DTD processing is prohibited and no resolver is set, so a file that declares a
                // DTD fails during Deserialize, and nothing external is fetched while reading.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                BT fileData = (BT)s.Deserialize(XmlReader.Create(Reader, settings));
                currentCalFile = fileData;

                // Close the cal file
                Reader.Close();

                // Lets get the size
                int calSize = currentCalFile.PoutCalibration.Data.Count;

                // Allocate arrays
                technology = new byte[calSize];
                // All five arrays share calSize. A file with no Data rows therefore gives
                // zero-length arrays and still returns true, and the caller then sends the command
                // with empty arrays.
                powerLevel = new byte[calSize];
                offsetValue = new float[calSize];
                channel = new uint[calSize];
                rfChainId = new byte[calSize];

                // Assign the values to the arrays
                for (int i = 0; i < calSize; i++)
                {
                    // The string switch is case-sensitive, so text such as "br" or "Edr" falls to
                    // the default and becomes 0.
                    switch (currentCalFile.PoutCalibration.Data[i].Tech)
                    {
                        case "BR":
                            technology[i] = (byte)PoutCalTechnology.BR;
                            break;
                        case "EDR":
                            technology[i] = (byte)PoutCalTechnology.EDR_2DH5;
                            break;
                        case "LE":
                            technology[i] = 2;
                            break;
                        case "NA":
                            // NA rows get 255, which lies outside the values PoutCalTechnology
                            // defines; the enum's own NA member is 5.
                            technology[i] = 255;
                            break;
                        default:
                            technology[i] = 0;
                            break;
                    }
                    channel[i] = currentCalFile.PoutCalibration.Data[i].Channel;
                    powerLevel[i] = currentCalFile.PoutCalibration.Data[i].PL;
                    offsetValue[i] = currentCalFile.PoutCalibration.Data[i].Offset;
                    rfChainId[i] = currentCalFile.PoutCalibration.Data[i].RFCHAIN;
                }
                return true;
            }
            catch (System.InvalidOperationException)
            {
                // The out parameters must still be assigned on the failure path, so they get empty
                // arrays here, and the false return tells the caller not to use them.
                int calSize = 0;
                technology = new byte[calSize];
                powerLevel = new byte[calSize];
                offsetValue = new float[calSize];
                channel = new uint[calSize];
                rfChainId = new byte[calSize];
                return false;
            }
             finally
            {
                //Close file
                Reader.Close();
            }
           
        }
        #endregion
        #region Measure_QHS_TX

        private int trimMaxCSR8811 = 63;
        private byte trimMaxQCA402x = 80;
        private byte trimMinQCA402x = 40;
        int deltaFromMaxStartPowerForLESensitivitySearch = 20;  // Default 20dB

        /// <summary>
        /// triggerLevel and maxRfdBLevel are passed to SetBTVSA in Measure_QHS_TX as the trigger
        /// level and the maximum expected RF level.
        /// </summary>
        double triggerLevel = -25;
        double maxRfdBLevel = 12;
        
        private string specANPathname = "DUTSpecANAmplifiedPath";

        private SAFrequencyUnit FrequencyUnits = SAFrequencyUnit.MHZ;

        double signalPowerForChEmulator = -40;
        int maxBTPacketLengthMilliSec = 4; // 4ms for DH5 and 3DH5
        int deltaFromMaxStartPowerForSensitivitySearch = 20;  // Default Sensitivity Power search -20dB

        /// <summary>
        /// Pairs a good power and a failed power with the BER, PER and packet counts recorded at
        /// each, plus a pass flag. The four error-counter fields are set to -999 when the
        /// constructor is called without them.
        /// </summary>
        private struct BER_SearchResultsNS
        {
            public double goodPower;
            public double failedPower;
            public double measuredBER;
            public double failedBER;
            public double measuredPER;
            public double failedPER;
            public double measuredPackets;
            public double failedPackets;
            public bool pass;
            public double hecErrors;
            public double crcErrors;
            public double accessErrors;
            public double totalRxPackets;

            public BER_SearchResultsNS(double good, double failed, double mBer, double fBer, bool pf, double mPackets, double fPackets, double mPER, double fPER, double hecErrors = -999, double crcErrors = -999, double accessErrors = -999, double totalRxPackets = -999)
            {
                goodPower = good;
                failedPower = failed;
                measuredBER = mBer;
                failedBER = fBer;
                pass = pf;
                measuredPackets = mPackets;
                failedPackets = fPackets;
                measuredPER = mPER;
                failedPER = fPER;
                this.hecErrors = hecErrors;
                this.crcErrors = crcErrors;
                this.accessErrors = accessErrors;
                this.totalRxPackets = totalRxPackets;
            }
        }

        /// <summary>
        /// Holds the same good and failed power pairing as BER_SearchResultsNS, but with PER
        /// figures only.
        /// </summary>
        private struct PER_SearchResults
        {
            public double goodPower;
            public double failedPower;
            public double measuredPER;
            public double failedPER;
            public bool pass;
            public PER_SearchResults(double good, double failed, double mPer, double fPer, bool pf)
            {
                goodPower = good;
                failedPower = failed;
                measuredPER = mPer;
                failedPER = fPer;
                pass = pf;
            }
        }

        public enum Waveform_parameter
        {
            BT_LE_PRBS9_37,
            BT_LE_PRBS9_255,
            BT_LE_10101010_37,
            BT_LE_11110000_37,
            BT_LE2M_PRBS9_37,
            BT_LE2M_PRBS9_255,
            BT_LE2M_10101010_37,
            BT_LE2M_11110000_37,
            BT_LELR8_11111111_37,
            BT_LELR8_11111111_255,
            BT_LELR2_11111111_37,
            BT_LELR2_11111111_255,
            BT_LELR8_PRBS9_37,
            BT_LELR8_PRBS9_255,
            BT_LELR2_PRBS9_37,
            BT_LELR2_PRBS9_255
        }

        bool allChannels = true;

        public struct RxListModePerRateResults
        {
            public double BER;
            public double PER;
        }
        
        int[] channelOffsetRefLevel = { 10, 0, 0, -8, -15 };

        int[] channelOffsetRefLevel_BR = { 5, -5, -5, -13, -20 }; // Account for loss in the isolator of -5dB and FW loss

        int[] channelOffsetAttenuation = { 15, 5, 5, 0, 0 };

        /// <summary>
        /// Presets the outputs to -999, so a failure before the measurement returns them at that
        /// value. Steps run in a set order. The switch path and the calibration path name come
        /// first, because the path-loss lookup reads BTStationCalPathName. The device is told to
        /// transmit before the tester is armed. The payload extension is set on the LE tester
        /// before QHS_MeasureTx runs. Every exception is caught and reported through errorMessage
        /// with a false return.
        /// </summary>
        [QTMTest(Description = @"QHS Tx Test
 TP/TRM-QHS-01 Output power
TP/TRM-QHS-03 Carrier frequency stability and modulation accuracy")]
        [QT.QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = QT.DisplayHints.NORMAL, Description = "TX Channel,only even channel in BLE", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QT.QTMParameter(ArgumentName = "DATA_RATE", DisplayHint = QT.DisplayHints.ENUM_LIST, Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_HS_2M", IOType = ParameterIOType.Input)]
        [QT.QTMParameter(ArgumentName = "OUTPUT_POWER_NOMINAL", DisplayHint = QT.DisplayHints.NORMAL, Description = "Nominal Tx power", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "dBm")]
        [QT.QTMParameter(ArgumentName = "OUTPUT_POWER_PEAK", DisplayHint = QT.DisplayHints.NORMAL, Description = "Peak Tx power", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "dBm")]

        
        [QT.QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = QT.DisplayHints.NORMAL, Description = "QHS payload length", DefaultValue = "35", IOType = ParameterIOType.Input)]
        [QT.QTMParameter(ArgumentName = "PACKET_PAYLOAD_TYPE", DisplayHint = QT.DisplayHints.NORMAL, Description = "TransmitPattern", DefaultValue = "PN_9", UnitOfMeasure = "NA", IOType = ParameterIOType.Input)]

        [QT.QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = QT.DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = RALNOZA.QTMDotNetKernelInterface.ParameterIOType.Input)]
        [QT.QTMParameter(ArgumentName = "DISABLE_HCI_RESET_BEFORE_TEST", DisplayHint = QT.DisplayHints.CHECK, Description = "If Yes, no DUT commands are sent to device", UnitOfMeasure = "", DefaultValue = "No", IOType = ParameterIOType.Input)]

        [QT.QTMParameter(ArgumentName = "POWER_LEVEL", DisplayHint = QT.DisplayHints.NORMAL, Description = "Array of ACP power values", IOType = ParameterIOType.Output, DefaultValue = "", LowerLimit = "-70,-70,-70,-70,-70,-70,-70", UpperLimit = "-30,-20,14,14,14,-20,-30", NumberOfElements = 7, UnitOfMeasure = "dBm")]
        [QT.QTMParameter(ArgumentName = "FREQUENCY", DisplayHint = QT.DisplayHints.NORMAL, Description = "Frequency for plotting", IOType = ParameterIOType.Output, DefaultValue = "")]

        [QT.QTMParameter(ArgumentName = "TX_POWER_LEVEL", DisplayHint = QT.DisplayHints.NORMAL, Description = "TX Power level (0-9)", DefaultValue = "9", IOType = ParameterIOType.Input)]
        

        [QT.QTMParameter(ArgumentName = "RMS_DEVM", DisplayHint = QT.DisplayHints.NORMAL, Description = "Average DEVM, Limit for 2DHx = 0.20 and for 3DHx = 0.13", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "", LowerLimit = "0", UpperLimit = "0.20")]
        [QT.QTMParameter(ArgumentName = "PEAK_DEVM", DisplayHint = QT.DisplayHints.NORMAL, Description = "Peak DEVM, Limit for 2DHx = 0.35 and for 3DHx = 0.25", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "", LowerLimit = "0", UpperLimit = "0.35")]
        [QT.QTMParameter(ArgumentName = "DEVM_99", DisplayHint = QT.DisplayHints.NORMAL, Description = "DEVM99, < 0.20 for DQPSK and <0.13 for 8PSK", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA", LowerLimit = "0", UpperLimit = "0.20")]
        [QT.QTMParameter(ArgumentName = "INITIAL_FREQUENCY_ERROR", DisplayHint = QT.DisplayHints.NORMAL, Description = "Initial frequency error (Omega_i)", IOType = ParameterIOType.Output, UpperLimit = "75", LowerLimit = "-75", UnitOfMeasure = "KHz")]
        [QT.QTMParameter(ArgumentName = "FREQUENCY_ERROR", DisplayHint = QT.DisplayHints.NORMAL, Description = "Frequency error (Omega_o)", IOType = ParameterIOType.Output, UpperLimit = "10", LowerLimit = "-10", UnitOfMeasure = "KHz")]
        [QT.QTMParameter(ArgumentName = "BLOCK_FREQUENCY_ERROR", DisplayHint = QT.DisplayHints.NORMAL, Description = "Overall frequency error (Omega_i_o)", IOType = ParameterIOType.Output, UpperLimit = "75", LowerLimit = "-75", UnitOfMeasure = "KHz")]

        [QT.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QT.DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool Measure_QHS_TX(int TX_CHANNEL, LePhyTypeEnum DATA_RATE, int TX_POWER_LEVEL, int PACKET_PAYLOAD_LENGTH, BT_LE_TransmittPatternPayload PACKET_PAYLOAD_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, bool DISABLE_HCI_RESET_BEFORE_TEST, out double[] POWER_LEVEL, out double[] FREQUENCY, out double OUTPUT_POWER_NOMINAL, out double OUTPUT_POWER_PEAK, out double PEAK_DEVM, out double RMS_DEVM, out double DEVM_99, out double INITIAL_FREQUENCY_ERROR, out double FREQUENCY_ERROR, out double BLOCK_FREQUENCY_ERROR, out string errorMessage)
        {
            errorMessage = "";
            OUTPUT_POWER_NOMINAL = -999;
            OUTPUT_POWER_PEAK = -999;
            RMS_DEVM = -999;
            PEAK_DEVM = -999;
            DEVM_99 = -999;
            INITIAL_FREQUENCY_ERROR = -999;
            FREQUENCY_ERROR = -999;
            BLOCK_FREQUENCY_ERROR = -999;
    
            // Stores DATA_RATE in the instance-level phyType, which keeps this value after the
            // test returns.
            phyType = DATA_RATE;

            // TX_CHANNEL arrives as a channel index and is doubled into a 2 MHz-step offset. For
            // example, index 5 becomes 10, and the analyzer is tuned to 2402 + 10 = 2412 MHz. The
            // device command and QHS_MeasureTx receive the doubled value as well.
            TX_CHANNEL *= 2;

            uint packetLengthBytes = (uint)PACKET_PAYLOAD_LENGTH;
            
            // POWER_LEVEL is replaced by the array QHS_MeasureTx returns. FREQUENCY is not passed
            // to that call, so it comes back as the seven-element array allocated here.
            int graphPoints = 7;
            POWER_LEVEL = new double[graphPoints];
            FREQUENCY = new double[graphPoints];
            int PointsPerSeries = graphPoints / 2;
           
            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);
               
                // With NONE the earlier BTStationCalPathName is kept, so the path loss comes from
                // whatever path a previous step set.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTTestSuiteCommon.BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }

                // DISABLE_HCI_RESET_BEFORE_TEST skips only the reset; the transmit command below
                // is still sent.
                if (!DISABLE_HCI_RESET_BEFORE_TEST)
                {
                    dutInterface.HCIReset();
                }

                // Starts the device transmitting on the doubled channel with the given payload
                // length, payload pattern, PHY and power level. This happens before the analyzer
                // is configured and the measurement is taken.
                dutInterface.BT_QHS_PROD_TEST_TX_Command(TX_CHANNEL, packetLengthBytes, PACKET_PAYLOAD_TYPE, DATA_RATE, 0, TX_POWER_LEVEL);

                // trigger timeout is the length of the QHS packet according to test plan
                BTTestSuiteCommon.BTTestBox_LE.SetBTVSA((double)(2402 + TX_CHANNEL), maxRfdBLevel, QTAStationCalMgr.GetPathLoss(BTTestSuiteCommon.BTStationCalPathName, (double)(2402 + TX_CHANNEL)), triggerLevel, triggerPreTimeout);

                BTTestSuiteCommon.BTTestBox_LE.SetLEPayloadExtension(PACKET_PAYLOAD_LENGTH);// set BTL scenario before QHS_MeasureTx if needed measure initial freq error

                BTTestSuiteCommon.BTTestBox_QHS.QHS_MeasureTx(TX_CHANNEL, (RALNOZA.TILib.WCNTester.LePhyTypeOptions)DATA_RATE, PACKET_PAYLOAD_LENGTH, out OUTPUT_POWER_NOMINAL, out OUTPUT_POWER_PEAK, out POWER_LEVEL, out RMS_DEVM, out PEAK_DEVM, out DEVM_99, out INITIAL_FREQUENCY_ERROR, out FREQUENCY_ERROR, out BLOCK_FREQUENCY_ERROR);

                // Only the nominal power is rounded, to three decimals, so 4.12345 becomes 4.123.
                // The other results are returned as measured.
                OUTPUT_POWER_NOMINAL = Math.Round(OUTPUT_POWER_NOMINAL, 3);

                return true;
            }

            catch (Exception x)
            {                
                SetAndPrintExceptionError(out errorMessage, x, "Measure_QHS_TX()");
                return false;
            }
        }

        #endregion
    }
}
