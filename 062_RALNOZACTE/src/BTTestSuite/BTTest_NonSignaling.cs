/*
 * Bluetooth non-signaling production tests, written as QTM test methods that each return true or
 * false and put any caught exception text into errorMessage. GPRF_MeasurePower and the SCPI
 * methods talk straight to the BTTestBox_NonSignaling tester. The RSSI and SG_ tests drive a
 * separate signal generator, which RxAGC_SetupCharacterizationRSSI must first load into the shared
 * SGDevice and CWSGCalPathName. CSR8811_RxSensitivity finds the power at which the DUT's bit error
 * rate stops meeting its limit. It does this with a coarse and then a fine power sweep, and
 * SetCSRPowerAndGetBERWithPacketsNum performs each single BER measurement.
 */
using System;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.IO;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.SignalGenerator;

using RALNOZA.CTE.BT;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        private int trimMinCSR8811 = 51;
        private bool earlyExitForMultiStage;
        private bool useChannelEmulator = false;
        private bool skipHCIReset = false;
        private byte ltAddressToUse = 1;
        private bool acpOptimized;

        #region GPRF functions

        [QTMTest(Description = "This test gives average CW output power using GPRF interface. Capture duration is 1ms")]
        [QTMParameter(ArgumentName = "POWER_AVERAGE", Description = "AVERAGE POWER in dBm", DefaultValue = "0", IOType = ParameterIOType.Output, UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "CHANNEL", Description = " CHANNEL (0 -78)", DefaultValue = "0", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "EXPECTED_NOM_POWER", Description = "Expected Power in dBm, Min & Max value is limited to as per the Equipment", DefaultValue = "12", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "NUMBER_OF_SAMPLES", Description = "Number of samples/statistics", DefaultValue = "10", UnitOfMeasure = "NA")]
        public bool GPRF_MeasurePower(out string errorMessage, double CHANNEL, double EXPECTED_NOM_POWER, int NUMBER_OF_SAMPLES, out double POWER_AVERAGE)
        {
            // The outputs are set first so that a failed call reports 0 dBm and an error message
            // rather than leaving them undefined.
            errorMessage = "";
            POWER_AVERAGE = 0;
            // The channel becomes a frequency as 2402 + CHANNEL MHz, so channel 10 means 2412 MHz.
            // The station path loss for that same frequency is passed in, so the tester corrects
            // the reading to the power at the DUT.
            try
            {
                ((IWCNTesterInterface_GPRF)BTTestBox_NonSignaling).SetGPRFVSA((2402 + CHANNEL), EXPECTED_NOM_POWER, TestResource.QTAStationCalMgr.GetPathLoss(BTStationCalPathName, (2402 + CHANNEL)), NUMBER_OF_SAMPLES);

                POWER_AVERAGE = ((IWCNTesterInterface_GPRF)BTTestBox_NonSignaling).Measure_OutputPower_GPRF();
                // Rounding to three decimals keeps the logged value short, for example 11.23456
                // becomes 11.235.
                POWER_AVERAGE = Math.Round(POWER_AVERAGE, 3);
                return true;
            }
            catch (Exception ec)
            {
                // Any tester or calibration failure ends up here, so the caller sees false plus
                // the message and never an exception.
                SetAndPrintExceptionError(out errorMessage, ec, "GPRF_MeasurePower()");
                return false;
            }
        }
        #endregion

        #region RSSI Calibration APIs

        /// <summary>
        /// QTMTest to collect RSSI curve for VSG power changes from PowerTable
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "RFLeveldBm", Description = "RF power level of the signal generator", DefaultValue = "-90")]
        [QTMParameter(ArgumentName = "Delta", Description = "RSSI delta from signal generator power in dB", UnitOfMeasure = "dB", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test sets the Sig gen with various parameters and gets RSSI values from device. This test requires RxAGC_SetupCharacterizationRSSI test before running this test")]
        [QTMParameter(ArgumentName = "RSSIdBm", Description = "RSSI value in dBm", UnitOfMeasure = "dBm", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "RxChannel", Description = "Rx channel", UnitOfMeasure = "", DefaultValue = "39")]
        [QTMParameter(ArgumentName = "NumberOfSamplesForRSSI", Description = "NumberOfSamplesForRSSI 0-255", UnitOfMeasure = "", DefaultValue = "255")]
        [QTMParameter(ArgumentName = "SleepAfterVSGONms", Description = "Sleep in ms after VSG is turned on", UnitOfMeasure = "ms", DefaultValue = "0")]
        public bool RxAGC_CharacterizationRSSI(double RFLeveldBm, byte RxChannel, int NumberOfSamplesForRSSI, out string errorMessage, out short RSSIdBm, int SleepAfterVSGONms, out double Delta)
        {
            errorMessage = "";
            // -999 marks "no reading" if the method fails before the DUT answers.
            RSSIdBm = -999;
            Delta = 0;
            try
            {
                // The generator is tuned to the channel's centre frequency, so RxChannel 39 means
                // 2441 MHz.
                SGDevice.SetFrequency(2402 + RxChannel, SGFrequencyUnits.MHz);
                // The path loss is added so that the level reaching the DUT equals RFLeveldBm. For
                // example, -90 dBm with 5 dB loss sets the generator to -85 dBm. GetPathLoss takes
                // the channel number here, not the frequency.
                SGDevice.SetAmplitude(RFLeveldBm + GetPathLoss(CWSGCalPathName, RxChannel));
                SGDevice.EnableRFOutput(true); //turns on Rx transmit
                // This gives the signal time to settle before the DUT averages its samples; 0
                // skips the wait.
                Thread.Sleep(SleepAfterVSGONms);
                RSSIdBm = dutInterface.GetRSSI(RxChannel, NumberOfSamplesForRSSI);
                // Delta is positive when the DUT under-reads. For example, -90 dBm applied and -92
                // dBm reported gives a Delta of 2 dB.
                Delta = RFLeveldBm - RSSIdBm;
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, QTMInfo.CurrentTestName);
                return false;
            }
            finally
            {
                // The finally block turns the carrier off on both success and failure. The null
                // check covers runs where the setup test never assigned a generator.
                if (SGDevice != null)
                    SGDevice.EnableRFOutput(false); //turns off Rx transmit
            }
        }

        /// <summary>
        ///  QTM test to setup the Sig Gen prievous to running RxAGC_CharacterizationRSSI
        /// </summary>
        [QTMTest(Description = "This test is required for RxAGC_CharacterizationRSSI")]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "InstrumentConfigFile", DisplayHint = DisplayHints.FILE, Description = "Instrument config file with signal generator config details", DefaultValue = @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WCNTesterConfig.xml")]
        [QTMParameter(ArgumentName = "StationCalibrationFilename", DisplayHint = DisplayHints.FILE, Description = "Station calibration file for path from signal generator to DUT", DefaultValue = @"C:\Talvavan\WCN\ProdTests\StationCal\QTA_CalDataFile.xml")]
        [QTMParameter(ArgumentName = "Pathname", Description = "Pathname from SIG GEN to DUT, default = BTPath", DefaultValue = "BTPath")]
        [QTMParameter(ArgumentName = "ResourceID", Description = "resource ID of signal generator in the instrument config file", DefaultValue = "")]
        [QTMParameter(ArgumentName = "ResetSG", DisplayHint = DisplayHints.CHECK, Description = "true= resets SIG GEN", DefaultValue = "True")]
        public bool RxAGC_SetupCharacterizationRSSI(out string errorMessage, string InstrumentConfigFile, string StationCalibrationFilename, string Pathname, string ResourceID, bool ResetSG)
        {
            errorMessage = "";
            try
            {
                // Both files are checked before anything is assigned, so a missing calibration
                // file leaves the previous station calibration in place.
                if (!File.Exists(StationCalibrationFilename))
                    throw new BTException(string.Format("Failed to find station calibration file at : {0}", StationCalibrationFilename));
                TestResource.QTAStationCalMgr.StationCalDataFileName = StationCalibrationFilename;
                // The path name is stored for later use by RxAGC_CharacterizationRSSI and
                // SG_SetFrequencyPowerEnable when they look up path loss.
                CWSGCalPathName = Pathname;
                if (!File.Exists(InstrumentConfigFile))
                    throw new BTException(string.Format("Failed to find instrument config file at : {0}", InstrumentConfigFile));
                RALNOZA.TILib.ResourceManager.ResourceManager.ConfigFileName = InstrumentConfigFile;
                // The cast uses 'as', so a resource that is not an ISignalGenerator leaves
                // SGDevice null and is not rejected here.
                SGDevice = RALNOZA.TILib.ResourceManager.ResourceManager.GetAnInstrument(ResourceID, this) as ISignalGenerator;
                if (ResetSG)
                    SGDevice.Reset();
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, QTMInfo.CurrentTestName);
                return false;
            }
        }

        /// <summary>
        /// QTM test to set the Sig Gen frequency, power and enable it
        /// </summary>
        [QTMTest(Description = "This test sets the Sig generator frequency, power and enables CW RF")]
        [QTMParameter(ArgumentName = "RFLeveldBm", Description = "RF power level of the signal generator", DefaultValue = "-90")]
        [QTMParameter(ArgumentName = "Frequency", Description = "RF frequency MHz", UnitOfMeasure = "MHz", DefaultValue = "2402")]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool SG_SetFrequencyPowerEnable(double RFLeveldBm, int Frequency, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // Unlike the RSSI test, this method takes a frequency in MHz, so the path loss is
                // looked up by frequency through GetPathLossWithFrequency.
                SGDevice.SetFrequency(Frequency, SGFrequencyUnits.MHz);
                SGDevice.SetAmplitude(RFLeveldBm + GetPathLossWithFrequency(CWSGCalPathName, Frequency));
                // The output stays on after this test returns; SG_EnableRFOutput with Enable false
                // is the way to turn it off.
                SGDevice.EnableRFOutput(true); //turns on Rx transmit
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, QTMInfo.CurrentTestName);
                return false;
            }
        }

        /// <summary>
        /// QTM test to enable RF output from the signal generator
        /// </summary>
        [QTMTest(Description = "This test enables/disable RF output")]
        [QTMParameter(ArgumentName = "Enable", DisplayHint = DisplayHints.YESNO, Description = "enables RF is yes, disables if No", UnitOfMeasure = "", DefaultValue = "No")]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool SG_EnableRFOutput(bool Enable, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // This depends on SGDevice having been set by RxAGC_SetupCharacterizationRSSI.
                SGDevice.EnableRFOutput(Enable);//turns on Rx transmit
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, QTMInfo.CurrentTestName);
                return false;
            }
        }

        #endregion
        #region Basic Types

        [QTMParameter(ArgumentName = "responseTimeoutMsec", Description = "response timeout in milliseconds", DefaultValue = "500", UnitOfMeasure = "ms", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "query", DefaultValue = "*IDN?", UnitOfMeasure = "SCPI_text", Description = "The SCPI query to send to the instrument")]
        [QTMParameter(ArgumentName = "response", DefaultValue = "", UnitOfMeasure = "text", Description = "The SCPI response to the instrument query", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "Send a SCPI query to the instrument and return the response")]
        public bool ScpiQueryInstrument(string query, long responseTimeoutMsec, out string response, out string errorMessage)
        {
            // Both outputs are cleared so that a timeout or a failure never returns text left over
            // from an earlier call.
            response = ""; // init
            errorMessage = ""; // init
            // This function assumes that each instrument reponse ends with "\n"
            string trailingToken = "\\n";

            // A query must contain '?'
            if (!query.Contains("?"))
            {
                // The check is outside the try block, so a query without '?' throws to the caller
                // instead of returning false with a message.
                throw new WCNCustomException("A query must contain a query character '?': " + query);
            }

            try
            {
                // Send query to instrument
                ((RALNOZA.TILib.Instrument.StreamInstrument)BTTestBox_NonSignaling).WriteString(query);

                // Receive response service, and concatenate the response if the instrument sends mutiple chunks of resposnse
                // Note that each chuck does NOT necessarily end with "\n"
                // We assume that the instrument will always ends hits response with "\n"
                // This is a blocking call
                Stopwatch sw = Stopwatch.StartNew();
                string responseChunk = "";
                // Chunks are read until one contains the terminator or the timeout passes. The
                // terminator is the text \n that the interfaces hand over for a line end. Every
                // chunk is appended to response.
                while (sw.ElapsedMilliseconds <= responseTimeoutMsec)
                {
                    responseChunk = ((RALNOZA.TILib.Instrument.StreamInstrument)BTTestBox_NonSignaling).ReadString();
                    // Chunks are joined in the order they arrive, so a reply split over several
                    // reads comes back as one string, terminator included.
                    response = response + responseChunk;
                    if (responseChunk.Contains(trailingToken))
                    {
                        sw.Stop();
                        // Get out of the inner while loop here - a valid response has been received
                        return true;
                    }
                }
                sw.Stop();
                // A timeout is logged and the method returns false with an error message.
                TestResource.QTALogMgr.Log("[SCPI] Failed ReceiveQuery() timeout " + sw.ElapsedMilliseconds + " milliseconds");
                errorMessage = "ScpiQueryInstrument() timeout " + sw.ElapsedMilliseconds + " milliseconds";
                return false;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ScpiQueryInstrument() failed");
                return false;
            }
            return true;
        }

        [QTMTest(Description = "Send the SCPI command(s) to send to the instrument, separated by the scpiConcatenationToken(;)")]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "commands", DefaultValue = "", UnitOfMeasure = "SCPI_text", Description = "Send the SCPI command(s) to send to the instrument, separated by the scpiConcatenationToken(;)")]
        public bool ScpiSendCommand(string commands, out string errorMessage)
        {
            errorMessage = ""; // init

            // As in ScpiQueryInstrument, this rejection is outside the try block and reaches the
            // caller as an exception.
            if (commands.Contains("?"))
            {
                throw new WCNCustomException("A command can NOT contain a query character '?': " + commands);
            }

            // Send commands to instrument
            try
            {
                ((RALNOZA.TILib.Instrument.StreamInstrument)BTTestBox_NonSignaling).WriteString(commands);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ScpiSendCommand() failed");
                return false;
            }
            return true;
        }

        #endregion
        #region CSR8811

        [QTMParameter(ArgumentName = "StartPowerdBm", Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm")]
        [QTMTest(Description = "Rx Sensitivity test for CSR8811 target")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1")]
        [QTMParameter(ArgumentName = "BER", Description = "BER in percent", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "%", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "RxChannel", Description = "Rx Channel (0-79)", DefaultValue = "0")]
        [QTMParameter(ArgumentName = "RxSensitivityPowerdBm", Description = "Sensitivity Power Level", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "StopPowerdBm", Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "CoarseNumberOfPackets", Description = "Coarse number of packets required for test", DefaultValue = "100")]
        [QTMParameter(ArgumentName = "FineNumberOfPackets", Description = "Fine number of packets required for test", DefaultValue = "1000")]
        [QTMParameter(ArgumentName = "coarseStepSize", Description = "step size for BER coarse search loop", DefaultValue = "2.0", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "fineStepSize", Description = "step size for BER fine search loop", DefaultValue = "0.5", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "ReceiverTestType", DisplayHint = DisplayHints.ENUM_LIST, Description = "RX Test Type", DefaultValue = "Sensitivity")]
        public bool CSR8811_RxSensitivity(out string errorMessage, int RxChannel,
            double StartPowerdBm, double StopPowerdBm, BT_DUT.CSRPacketType PacketType,
            int CoarseNumberOfPackets, int FineNumberOfPackets,
            out double BER, out double RxSensitivityPowerdBm, double fineStepSize,
            double coarseStepSize, RxTestType ReceiverTestType
          )
        {
            errorMessage = "";
            // BER, PER and the sensitivity power start at -999 so that a failure which returns
            // early can be told apart from a real measurement.
            BER = -999;
            double PER = -999;
            RxSensitivityPowerdBm = -999;
            // The test type is kept in a class field so that the search helpers can read it during
            // this run.
            rxTestType = ReceiverTestType;

            try
            {
                CSR_BTRxStats stats = new CSR_BTRxStats();

                //Set user defined packet type
                BTPacketType modulation = BTPacketType.BT_DH1;
                // Each DUT packet type is matched to the tester's waveform of the same type. Any
                // value not listed keeps the BT_DH1 default.
                switch (PacketType)
                {
                    case BT_DUT.CSRPacketType.BT_DH1:
                        modulation = BTPacketType.BT_DH1;
                        break;
                    case BT_DUT.CSRPacketType.BT_DH3:
                        modulation = BTPacketType.BT_DH3;
                        break;
                    case BT_DUT.CSRPacketType.BT_DH5:
                        modulation = BTPacketType.BT_DH5;
                        break;
                    case BT_DUT.CSRPacketType.BT2_DH1:
                        modulation = BTPacketType.BT_2_DH1;
                        break;
                    case BT_DUT.CSRPacketType.BT2_DH3:
                        modulation = BTPacketType.BT_2_DH3;
                        break;
                    case BT_DUT.CSRPacketType.BT2_DH5:
                        modulation = BTPacketType.BT_2_DH5;
                        break;
                    case BT_DUT.CSRPacketType.BT3_DH1:
                        modulation = BTPacketType.BT_3_DH1;
                        break;
                    case BT_DUT.CSRPacketType.BT3_DH3:
                        modulation = BTPacketType.BT_3_DH3;
                        break;
                    case BT_DUT.CSRPacketType.BT3_DH5:
                        modulation = BTPacketType.BT_3_DH5;
                        break;
                }
                if (BTTestBox_NonSignaling != null)
                    BTTestBox_NonSignaling.VSGModulationSet(modulation, false);

                TestResource.QTALogMgr.Log(" ");
                TestResource.QTALogMgr.Log(string.Format("RX Channel : {0}", RxChannel));
                TestResource.QTALogMgr.Log(string.Format("Power\tBER\t\tTotalBitsReceived\tResult"));

                // When start and stop powers are equal, one BER measurement is made with the fine
                // packet count and no search is run. The Pass/Fail verdict is only logged, and the
                // method returns true either way.
                if (StartPowerdBm == StopPowerdBm)
                {
                    dutInterface.CSR8811_WarmReset();
                    //only one BER test
                    SetCSRPowerAndGetBERWithPacketsNum(PacketType, StartPowerdBm, FineNumberOfPackets, (2402 + RxChannel), ref BER, ref stats);
                    // The BER limit is the test's own upper limit for the BER output, 0.1 % by
                    // default, so BER 0.05 logs Pass and 0.2 logs Fail.
                    double berSpec = QTMInfo.ParamUL("BER");
                    string result = BER > berSpec ? "Fail" : "Pass";

                    PER = stats.PER;
                    // At 90 % PER or more, the bit count is too small for the BER figure to be
                    // meaningful, so the run is logged as Fail whatever its BER.
                    if (PER >= 90.0)
                    {
                        result = "Fail";
                        TestResource.QTALogMgr.Log("PER% > 90");
                    }

                    TestResource.QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.00000000}\t{2:0}\t", StartPowerdBm, BER, stats.totalBitsReceived) + "\t" + result);
                    RxSensitivityPowerdBm = StartPowerdBm;
                    return true;
                }

                // The sweep direction follows from the test type. A sensitivity search steps power
                // down, for example from -70 to -90 dBm. A max-input search steps it up. The
                // shared sign tells the loop which way to go.
                if (ReceiverTestType == RxTestType.Sensitivity)
                {
                    globalBERLoopSign = 1;
                    if (StartPowerdBm < StopPowerdBm)
                        throw new BTException("For sensitivity test, start power needs to be bigger than stop power.");
                }
                else if (ReceiverTestType == RxTestType.MaxInput)
                {
                    globalBERLoopSign = -1;
                    if (StartPowerdBm > StopPowerdBm)
                        throw new BTException("For max input test, start power needs to be smaller than stop power.");
                }
                else
                {
                    throw new BTException("The receiver test type is not supported.");
                }

                // When both step sizes are equal, the coarse pass already uses the fine packet
                // count and the fine pass below is skipped.
                if (fineStepSize == coarseStepSize)//we dont not need second loop if intial and modified loops are of same size
                    CoarseNumberOfPackets = FineNumberOfPackets;

                // The coarse pass covers the whole range quickly with fewer packets.
                BER_SearchResultsNS results1 = BER_loop_packets_CSR(PacketType, StartPowerdBm, StopPowerdBm, CoarseNumberOfPackets, (2402 + RxChannel), coarseStepSize, out PER);
                if ((fineStepSize != coarseStepSize) && results1.pass == true)
                {
                    // The fine pass restarts from the last power the coarse pass found good and
                    // sweeps toward the same stop power with smaller steps and more packets.
                    results1 = BER_loop_packets_CSR(PacketType, results1.goodPower, StopPowerdBm, FineNumberOfPackets, (2402 + RxChannel), fineStepSize, out PER);
                }

                if (results1.pass)
                {
                    BER = results1.measuredBER; RxSensitivityPowerdBm = results1.goodPower; PER = results1.measuredPER;
                    return true;
                }

                // The early-exit flag is shared with the loop helper. Its results are still copied
                // out for reporting, and the flag is cleared so that the next call starts fresh.
                if (berLoopEarlyExit == true)
                {
                    BER = results1.measuredBER; RxSensitivityPowerdBm = results1.goodPower; PER = results1.measuredPER;
                    berLoopEarlyExit = false;
                    return false;
                }

                return false;
            }
            catch (Exception ec)
            {
                SetAndPrintExceptionError(out errorMessage, ec, "Measure_RxSensitivity()");
                return false;
            }
            finally
            {
                // Cleanup runs on every exit path. It stops the tester's signal and warm-resets
                // the DUT so that the next test starts from a known state. Failures here are
                // logged and do not throw.
                try
                {
                    TesterVsgEnable(out errorMessage, false, 0);
                    dutInterface.CSR8811_WarmReset();
                }
                catch (Exception ec)
                {
                    SetAndPrintExceptionError(out errorMessage, ec, "Measure_RxSensitivity()");
                }
            }
        }

        /// <summary>
        /// The enum's numeric value is sent as the firmware's packet-type code, together with the
        /// payload length that matches it.
        /// </summary>
        private static void SetCSRPacketType(BT_DUT.CSRPacketType PacketType)
        {
            //Get appropiate packet length to pass to the firmware
            ushort PacketLength = GetCSRPacketLength(PacketType);

            dutInterface.CSR8811_SetPacketType((ushort)PacketType, PacketLength);
        }

        /// <summary>
        /// The table gives the Bluetooth maximum user payload in bytes for each basic-rate and EDR
        /// packet type. Unknown types fall back to the DH1 length of 27.
        /// </summary>
        private static ushort GetCSRPacketLength(BT_DUT.CSRPacketType PacketType)
        {
            ushort Result = 27; //default = 1DH1

            switch (PacketType)
            {
                case BT_DUT.CSRPacketType.BT_DH1:
                    Result = 27; break;
                case BT_DUT.CSRPacketType.BT_DH3:
                    Result = 183; break;
                case BT_DUT.CSRPacketType.BT_DH5:
                    Result = 339; break;
                case BT_DUT.CSRPacketType.BT2_DH1:
                    Result = 54; break;
                case BT_DUT.CSRPacketType.BT2_DH3:
                    Result = 367; break;
                case BT_DUT.CSRPacketType.BT2_DH5:
                    Result = 679; break;
                case BT_DUT.CSRPacketType.BT3_DH1:
                    Result = 83; break;
                case BT_DUT.CSRPacketType.BT3_DH3:
                    Result = 552; break;
                case BT_DUT.CSRPacketType.BT3_DH5:
                    Result = 1021; break;

            }
            return Result;
        }

        private void SetCSRPowerAndGetBERWithPacketsNum(BT_DUT.CSRPacketType packetType, double startPower, int coursePktCount, int rxFreq, ref double BER, ref CSR_BTRxStats c)
        {
            ((IWCNTesterInterface_BT_WLAN)BTTestBox_NonSignaling).VSGSet(rxFreq, startPower + GetPathLoss(BTStationCalPathName, rxFreq - 2402));

            ((IWCNTesterInterface_BT_WLAN)BTTestBox_NonSignaling).VSGEnableRF(false, 0);

            // The DUT is set to the address the tester's waveform uses, so that it accepts those
            // packets.
            byte[] deviceAddress = BTTestBox_NonSignaling.GetWaveformBluetoothAddress();

            byte[] reverseByteArray = new byte[3];
            // The first three address bytes are passed in reverse order, so bytes {b0, b1, b2}
            // become {b2, b1, b0}. Byte 3 is passed on its own.
            for (int i = 0; i < 3; i++)
            {
                reverseByteArray[i] = deviceAddress[2 - i];
            }

            SetCSRPacketType(packetType);
            dutInterface.CSR8811_SET_BD_ADDR(deviceAddress[3], reverseByteArray);
            // The receiver is armed for exactly the number of packets the VSG is about to send.
            dutInterface.CSR8811_Rx_BER_ON((ushort)rxFreq, (ushort)coursePktCount);

            ((IWCNTesterInterface_BT_WLAN)BTTestBox_NonSignaling).VSGEnableRF(true, coursePktCount);
            ((IWCNTesterInterface_BT_WLAN)BTTestBox_NonSignaling).VSGSentDone();
            // VSGSentDone is called before the DUT's statistics are read, so the counters cover
            // the full burst.
            ulong bitsInError, totalTransmit;
            dutInterface.CSR8811_Get_Rx_Stats(out bitsInError, out totalTransmit);
            c = new CSR_BTRxStats();
            c.bitsInError = bitsInError;
            c.totalBitsReceived = totalTransmit;
            // BER is a percentage of received bits. For example, 50 error bits out of 21600 gives
            // about 0.23 %. If no bits arrive at all, the double division yields NaN or infinity
            // rather than throwing.
            BER = (double)((double)(c.bitsInError * 100.0) / (double)c.totalBitsReceived);
            c.BER = BER;

            int packetLength = GetCSRPacketLength(packetType);
            // The number of received packets is worked out from the bit count by integer division,
            // which drops any partial packet. With DH1 at 27 bytes (216 bits), 19440 bits means 90
            // packets.
            int receivedPacketNum = (int)c.totalBitsReceived / (packetLength * 8);
            // PER is the share of sent packets that were missed. For example, 100 sent and 90
            // received gives 10 %.
            c.PER = 100.0 * ((double)coursePktCount - (double)receivedPacketNum) / (double)coursePktCount;
        }

        #endregion
    }
}
