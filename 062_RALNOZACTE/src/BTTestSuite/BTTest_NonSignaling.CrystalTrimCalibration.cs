/*
 * Finds a receiver's power threshold and calibrates a crystal trim setting for two kinds of device
 * under test. The two receive loops step the power one step at a time until one pass and one fail
 * have been seen, then report both powers. They also set the shared flag berLoopEarlyExit when the
 * search runs past a power limit first. Each calibration test sets the shared bounds for a trim or
 * cap value and bisects between them on the averaged frequency error. It then writes the winning
 * value to a file. CSR8811_SET_PSKEY_ANA_FTRIM reads the first line of the text file written by
 * the FTRIM calibration, so that calibration must run first.
 */
using System;
using System.IO;
using System.Threading;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.CTE.BT;

// Helper namespaces

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        #region Helpers
        /// <summary>
        /// Steps the source power in fixed increments until one BER pass and one BER fail have been
        /// seen, and returns the last passing and failing powers. PER receives the last measured
        /// PER. While only passes have been seen, the power moves by -globalBERLoopSign*stepSize.
        /// While only fails have been seen, it moves by +globalBERLoopSign*stepSize. Example with
        /// sign 1, step 1 and start -80: a pass at -80 leads to -81, a pass there leads to -82, and
        /// a fail at -82 ends the loop with goodPower -81 and failedPower -82.
        /// </summary>
        private BER_SearchResultsNS BER_loop_packets_CSR(BT_DUT.CSRPacketType packetType, double startPower, double stopPower, int coursePktCount, int rxFreq, double stepSize, out double PER)
        {
           // pass stays false until at least one reading meets the limits, so a search that exits
           // early before any pass reports false.
           BER_SearchResultsNS results = new BER_SearchResultsNS();
            results.pass = false;
            double BER = -999;
            PER = -999;

            // Only Sensitivity and MaxInput reach the loop. Every other rxTestType throws below,
            // before any device call.
            double upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch;

            // Shared flag that callers can read after the call. It is cleared at every call, so it
            // only reflects the latest search.
            berLoopEarlyExit = false;

            if (rxTestType == RxTestType.Sensitivity)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            }
            else if (rxTestType == RxTestType.MaxInput)
            {
                // For MaxInput the limit lies below startPower. Example: start -10 with a delta of
                // 5 gives -15, and the loop gives up if the power drops under it.
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else
            {
               throw new BTException(string.Format("Invalid test type: {0}", rxTestType));

            }

            // The device is reset once before the first reading and again after every reading, so
            // each measurement starts from a reset device.
            dutInterface.CSR8811_WarmReset();

            // passFlag and failFlag only ever go from false to true. Once both are set, the loop
            // ends.
            bool passFlag = false;
            bool failFlag = false;
            double currentPower = startPower;
            CSR_BTRxStats csrRxStats = new CSR_BTRxStats();
            double minorLoopSign = globalBERLoopSign;

            // Upper limit of the "BER" parameter. A BER above it is a fail, and a BER equal to it
            // is still a pass.
            double BERlimit = QTMInfo.ParamUL("BER");

            while (true)
            {
                // check stop/abort
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    throw new BTException("User aborted the test");
                }

                // Fills BER and csrRxStats by ref for this power and packet count. PER is read
                // from the stats right after.
                SetCSRPowerAndGetBERWithPacketsNum(packetType, currentPower, coursePktCount, rxFreq, ref BER, ref csrRxStats);
            
                dutInterface.CSR8811_WarmReset();

                //logging
                string limitValCompResult = string.Empty; ;
                if (BER > BERlimit)
                {
                    limitValCompResult = "Fail";
                }
                else
                {
                    limitValCompResult = "Pass";
                }
                PER = csrRxStats.PER;
                // A PER of 90 or more turns a BER pass into a fail.
                if (PER >= 90)
                {
                    limitValCompResult = "Fail";
                    QTALogMgr.Log("PER% > 90");

                }
                // Log row: power, BER to eight decimals, bits received, then the verdict.
                QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.00000000}\t{2:0}\t", currentPower, BER, csrRxStats.totalBitsReceived) + "\t" + limitValCompResult);

                if (limitValCompResult == "Pass")
                {

                    passFlag = true;
                    results.goodPower = currentPower;
                    results.measuredBER = BER;
                    results.pass = true;
                    results.measuredPER = PER;
                    
                    // The power only moves while failFlag is false, so after the first fail a
                    // later pass completes the bracket instead of stepping again.
                    if (failFlag == false)
                    {
                        currentPower -= minorLoopSign * stepSize;
                    }
                }
                else
                {
                    // The fail branch also overwrites the failed fields each time, so they hold
                    // the latest failing reading.
                    failFlag = true;
                    results.failedBER = BER;
                    results.failedPower = currentPower;
                    results.failedPER = PER;
                    
                    if (passFlag == false)
                    {
                        currentPower += minorLoopSign * stepSize;
                    }
                }
                ////////////////////////////////////////////

                if ((failFlag == true) && (passFlag == true))
                {
                    // The bracket is complete, and results holds the latest pass and the latest
                    // fail.
                    break;
                }
                        
                // The limit checks run after the power has been stepped, so they compare against
                // the next power to try, not the one just measured. The returned result is rebuilt
                // with -999 in its last four fields.
                if ((rxTestType == RxTestType.Sensitivity))
                {
                    // check for limits reached in case we stop at a limit
                    if (currentPower < stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the stop Power with no BER test failures. Stop limit: {0:0.00}", stopPower));
                        // This early exit reports pass as true, because every reading so far
                        // passed. Example: with stopPower -95, a next power of -96 ends the search
                        // here.
                        return new BER_SearchResultsNS(results.goodPower, results.failedPower, results.measuredBER, results.failedBER, true ,results.measuredPackets, results.failedPackets, results.measuredPER, results.failedPER,-999,-999,-999,-999);
                    }
                    else if (currentPower > upperPowerLimit)
                    {
                        // No pass has been found before the power rose past startPower plus the
                        // delta, so the result reports pass as false.
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the {0} Power limit with no BER test passes. Upper limit: {1:0.00}", "upper", upperPowerLimit));
                        return new BER_SearchResultsNS(results.goodPower, results.failedPower, results.measuredBER, results.failedBER, false,results.measuredPackets, results.failedPackets, results.measuredPER, results.failedPER, -999, -999, -999, -999);
                    }
                }
                else if (rxTestType == RxTestType.MaxInput)
                {
                    // check for limits reached in case we stop at a limit
                    if (currentPower > stopPower)
                    {
                        // For MaxInput the direction is reversed. Climbing past stopPower with
                        // only passes returns pass as true.
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the stop Power with no BER test failures. Stop limit: {0:0.00}", stopPower));
                        return new BER_SearchResultsNS(results.goodPower, results.failedPower, results.measuredBER, results.failedBER, true, results.measuredPackets, results.failedPackets, results.measuredPER, results.failedPER, -999, -999, -999, -999);
                    }
                    else if (currentPower < upperPowerLimit)
                    {
                        // Falling below the lowered limit without a pass returns pass as false.
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", upperPowerLimit));

                        return new BER_SearchResultsNS(results.goodPower, results.failedPower, results.measuredBER, results.failedBER, false, results.measuredPackets, results.failedPackets, results.measuredPER, results.failedPER, -999, -999, -999, -999);
                    }
                }

                /////////////
            }

            // Reached only through the break, after both a pass and a fail have been recorded.
            return results;
        }

        /// <summary>
        /// Sets the analyzer and the transmitter to the same channel and bisects FTrim over 0..63.
        /// It then overwrites CalibrationFileName with the chosen value as one text line. It
        /// returns false with errorMessage set on any exception, and in that case FTrimValue keeps
        /// -999 unless the search already finished.
        /// </summary>
        [QTMParameter(ArgumentName = "NumberOfAverages", DisplayHint = DisplayHints.NORMAL, Description = "Number of TX measurements (averages)", DefaultValue = "5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]        
        [QTMParameter(ArgumentName = "FTrimValue", DisplayHint = DisplayHints.NORMAL, Description = "FTrim value", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "", LowerLimit = "0", UpperLimit = "63")]
        [QTMParameter(ArgumentName = "CalibrationFileName", DisplayHint = DisplayHints.FILE, Description = "File to save XTAL FTRIM calibration data", DefaultValue = @"C:\TALVAVAN\WCN\ProdTests\refDesigns\boardData\bt_xtal.txt")]
        [QTMTest(Description = "Runs XTAL FTRIM calibration")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool CSR8811_XTAL_FTRIM_Calibration(out string errorMessage, int TxChannel, int NumberOfAverages, string CalibrationFileName, out int FTrimValue)
        {
            
            errorMessage = "";
            FTrimValue = -999;

            // A count of zero or less is raised to 1. BinarySearch takes this many readings.
            if (NumberOfAverages <= 0)
            {
                NumberOfAverages = 1;
            }

            try
            {
                // The channel maps to 2402 + TxChannel MHz. For example, channel 10 is 2412 MHz.
                // The path loss for that channel is passed as external attenuation.
                BTTestBox_NonSignaling.SetBTVSA(rfFreqMHz: 2402 + TxChannel, expectedPowerLeveldB: maxRfdBLevel, externalAttenuation: GetPathLoss(BTStationCalPathName, TxChannel), triggerLevelDb: triggerLevel, triggerPreTime: triggerPreTimeout);
                    
                dutInterface.CSR8811_WarmReset();

                // Starts transmitting on the same frequency the analyzer was set to, so each
                // measurement in the search reads this carrier.
                dutInterface.CSR8811_Tx_Data_ON((ushort)(2402 + TxChannel), 6, 4);

                QTALogMgr.Log("======Starting XTAL FTRIM Calibration======");
                QTALogMgr.Log(string.Format("FTrim\tFrequency Error(KHz)"));
                QTALogMgr.Log(string.Format("---------\t-----------------------"));

                //search
                trimMaxCSR8811 = 63;
                // BinarySearch reads and narrows these shared bounds, so they must be reset before
                // every call.
                trimMinCSR8811 = 0;
                BinarySearch(TxChannel, NumberOfAverages, ref FTrimValue);

                QTALogMgr.Log("======Finished XTAL FTRIM Calibration======");


                QTALogMgr.Log(string.Format("======Writing XTAL FTRIM Calibration to calibration file: {0}======", CalibrationFileName));                

                // The file is opened with append set to false, so any earlier content is replaced
                // by the single trim value.
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(CalibrationFileName, false))
                {
                      file.WriteLine(FTrimValue);                    
                      file.Close();
                }

             return true;

            }
            catch (Exception e)
            {
                // Fills errorMessage from the exception and reports failure instead of rethrowing.
                SetAndPrintExceptionError(out errorMessage, e, "CSR8811_XTAL_FTRIM_Calibration()");
                return false;
            }
            
        }


        /// <summary>
        /// Reads the first line of CalibrationFileName as an unsigned 16-bit trim value and places
        /// it in a fixed HCI command sent to the device. It returns false on a missing file, an
        /// empty file or an unparsable line, because the throw is caught below.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "Set trim value for CSR8811")]
        [QTMParameter(ArgumentName = "CalibrationFileName", DisplayHint = DisplayHints.FILE, Description = "File to get the trim value from", DefaultValue = @"C:\TALVAVAN\WCN\ProdTests\refDesigns\boardData\bt_xtal.txt")]
        public bool CSR8811_SET_PSKEY_ANA_FTRIM(out string errorMessage, string CalibrationFileName)
        {
            errorMessage = "";
            try
            {
                // The 32 is overwritten by TryParse whether or not parsing succeeds.
                ushort trimValue = 32;

                using (System.IO.StreamReader file = new System.IO.StreamReader(CalibrationFileName))
                {
                    string line = file.ReadLine();
                    // ReadLine returns null for an empty file, TryParse fails on null, and that
                    // path reaches the throw.
                    if (!ushort.TryParse(line, out trimValue))
                    {
                        throw new Exception("Failed to get trim value from calibration file");
                    }
                    
                }
                
                // Fixed command bytes. Only index 21 changes from call to call.
                byte[] CSR8811_ANA_FTRIM = new byte[] 
                   {(1), (0), (252), (19), 0xC2, (2), 0, (9), 0, (3), 0, (3),0x70, 0, 0, 0xF6, 
                    (1), (1), 0, 0, 0, 0, 0}; 
                // Only the low byte of the parsed value is stored at index 21.
                CSR8811_ANA_FTRIM[21] = (byte)trimValue;
                byte[] WriteBytes = CSR8811_ANA_FTRIM;
                // WriteBytes refers to the same array, so it carries the trim value written at
                // index 21.
                dutInterface.SendHCICommands(WriteBytes);

                Thread.Sleep(200);


                return true;

            }
            catch (Exception e)
            {               
                // The exception is swallowed here, and errorMessage keeps the empty string set at
                // the start.
                return false;
            }
        }
        //Trim to a value.  FTRIM to smallest value which has lowest absolute frequency error
        private void BinarySearch(int txChannel, int numberOfAverages, ref int FTrimValue)
        {
            // finalFTrim holds the trim with the smallest absolute averaged error seen so far. It
            // is returned instead of the last midpoint tried.
            int finalFTrim = 31;
            int newFTrim = 31;
            double avgFreqStart = 0;
            // Any real first average is below 9999, so the first tried trim always becomes the
            // first candidate.
            double smallestFreqError = 9999;
            double initialFs;
            // The search stops when a new midpoint equals the previous one. Example: with bounds
            // 39..43, midpoint 41 sets max to 41 if its error is negative. The next midpoint, 40,
            // sets min to 40 if its error is zero or more. The next midpoint is 40 again, so the
            // search stops.
            int oldFTrim = 0;
            while (true)
            {    
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    throw new BTException("Test aborted by user");
                }

                // Integer midpoint of the shared bounds. With bounds 0..63 the first trim tried is
                // 31.
                newFTrim = (trimMinCSR8811 + trimMaxCSR8811) / 2;
                if (oldFTrim == newFTrim)
                {
                    FTrimValue = finalFTrim;
                    return;
                }
                oldFTrim = newFTrim;

                // The new trim is applied before the frequency readings, so every reading in the
                // loop below belongs to this trim.
                dutInterface.CSR8811_ConfigXtalFTrim((ushort)newFTrim);

                // The sum and the valid count are reset for each trim, so readings never carry
                // over between trims.
                avgFreqStart = 0;
                int validCount = 0;
                for (int iteration = 0; iteration < numberOfAverages; iteration++)
                {
                    double fs;
                    //average the frequency error from a few measurements
                    BTTestBox_NonSignaling.MeasurePowerAndInitialCarrierFrequencyTolerance(txChannel, BTPacketType.BT_Longest, out initialFs, out fs);                                        
                   
                    // A -999 reading is left out of the sum and out of the divisor below.
                    if (fs != -999)
                    {
                        // Each reading is divided by 1000 and rounded to three decimals, matching
                        // the kHz column in the log.
                        avgFreqStart = avgFreqStart + Math.Round(fs / 1000, 3);
                        validCount++;
                    }
                }

                // If every reading came back as -999, the search stops with an exception instead
                // of dividing by zero.
                if (validCount == 0)
                {
                    throw new BTException(string.Format("No valid frequency measurement at FTrim {0}", newFTrim));
                }

                // Example: readings of 4200 and 3800 give 4.2 and 3.8, which average to 4.0.
                avgFreqStart = avgFreqStart / validCount;

                // A tie keeps the earlier trim, because the comparison is strict.
                if (Math.Abs(avgFreqStart) < smallestFreqError)
                {
                    smallestFreqError = Math.Abs(avgFreqStart);
                    finalFTrim = newFTrim;
                }
            
               QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.00}",newFTrim.ToString(), avgFreqStart.ToString()));

                // The sign of the error picks the half that is kept. A negative error moves the
                // upper bound down to this trim, and zero or a positive error moves the lower
                // bound up to it.
                if (avgFreqStart < 0)
                {
                    trimMaxCSR8811 = newFTrim;
                }
                else
                {
                    trimMinCSR8811 = newFTrim;
                }
               
            }
        }

        /// <summary>
        /// Starts an LE transmit test and bisects the cap value between StartValue and StopValue.
        /// It writes the result as two identical bytes to a binary file, and also returns it as a
        /// byte and as a hex string. On exceptions it returns false with errorMessage set, and the
        /// outputs keep 0 and "-999" unless the search already finished.
        /// </summary>
        [QTMParameter(ArgumentName = "CapValueDecimal", DisplayHint = DisplayHints.NORMAL, Description = "Cap Value Decimal", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "", LowerLimit = "0", UpperLimit = "127")]
        [QTMParameter(ArgumentName = "CapValueHex", DisplayHint = DisplayHints.NORMAL, Description = "Cap Value Hex", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78),even only", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "Performs crystal calibration for QCA402x chip and saves data to a binary file")]
        [QTMParameter(ArgumentName = "NumberOfAverages", DisplayHint = DisplayHints.NORMAL, Description = "Number of TX measurements (averages)", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "CalibrationFileName", Description = "Complete path to file where calibration data will be saved", DisplayHint = DisplayHints.FILE, DefaultValue = @"C:\TALVAVAN\WCN\ProdTests\refDesigns\boardData\bt_xtal.bin")]
        [QTMParameter(ArgumentName = "StartValue", DisplayHint = DisplayHints.NORMAL, Description = "Start seed value in decimal", DefaultValue = "40", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "StopValue", DisplayHint = DisplayHints.NORMAL, Description = "Stop seed value in decimal", DefaultValue = "80", IOType = ParameterIOType.Input)]
        public bool CyrstalCalibration_QCA402x(out string errorMessage, int TxChannel, byte StartValue, byte StopValue, int NumberOfAverages, string CalibrationFileName, out byte CapValueDecimal, out string CapValueHex)
        {

            errorMessage = "";
            CapValueDecimal = 0;
            CapValueHex = "-999";

            // A count of zero or less is raised to 1. BinarySearchQCA4020x takes this many
            // readings.
            if (NumberOfAverages <= 0)
            {
                NumberOfAverages = 1;
            }

            try
            {
                // Uses the same channel-to-frequency mapping as the FTRIM calibration: 2402 +
                // TxChannel MHz, with the path loss for that channel.
                BTTestBox_NonSignaling.SetBTVSA(rfFreqMHz: 2402 + TxChannel, expectedPowerLeveldB: maxRfdBLevel, externalAttenuation: GetPathLoss(BTStationCalPathName, TxChannel), triggerLevelDb: triggerLevel, triggerPreTime: triggerPreTimeout);

                //START THE TX TEST
                ushort numPackets = 0;
                // Ends any LE test already running before a new transmit starts. The returned
                // packet count is not used.
                dutInterface.BT_LE_Test_End(out numPackets);
                // Starts the LE transmit with an alternating-bit payload on TxChannel. This
                // carrier is what each measurement in the search reads.
                dutInterface.BT_LE_TX_Command(TxChannel, 0xFF, BT_LE_TransmittPatternPayload.Alternating_Bits_10101010);              

                QTALogMgr.Log("======Starting Crystal Calibration======");
                QTALogMgr.Log(string.Format("Cap Value\tFrequency Error(KHz)"));
                QTALogMgr.Log(string.Format("---------------\t-----------------------"));

                //search
                trimMaxQCA402x = StopValue;
                // BinarySearchQCA4020x narrows these shared bounds, so they are reset from the
                // inputs before each call.
                trimMinQCA402x = StartValue;
                BinarySearchQCA4020x(TxChannel, NumberOfAverages, ref CapValueDecimal);
                // Uppercase hex without padding. For example, 59 becomes "3B".
                CapValueHex = CapValueDecimal.ToString("X");
                
                QTALogMgr.Log("======Finished XTAL FTRIM Calibration======");

                QTALogMgr.Log(string.Format("======Writing Cap Value to calibration file: {0}======", CalibrationFileName));
                // Parsing the hex string back in base 16 gives the same byte. For example, "3B"
                // becomes 0x3B, and both bytes of the file hold it.
                byte[] writeBytes = new byte[2];
                writeBytes[0] = Convert.ToByte(CapValueHex, 16);
                writeBytes[1] = Convert.ToByte(CapValueHex, 16);
                File.WriteAllBytes(CalibrationFileName, writeBytes);  
                

                return true;

            }
            catch (Exception e)
            {
                // Fills errorMessage from the exception and reports failure instead of rethrowing.
                SetAndPrintExceptionError(out errorMessage, e, "CyrstalCalibration_QCA402x()");
                return false;
            }

        }

        //Trim to a value.  FTRIM to smallest value which has lowest absolute frequency error
        private void BinarySearchQCA4020x(int txChannel, int numberOfAverages, ref byte FTrimValue)
        {
            // Starts at the midpoint of the bounds. With StartValue 40 and StopValue 80, both
            // values start at 60.
            byte finalFTrim = (byte)((trimMaxQCA402x + trimMinQCA402x) / 2);
            byte newFTrim = (byte)((trimMaxQCA402x + trimMinQCA402x) / 2);
            double avgFreqStart = 0;
            double smallestFreqError = 9999;
            // The search ends when a new midpoint repeats the previous one, and then returns the
            // trim with the smallest absolute averaged error.
            byte oldFTrim = 0;
            while (true)
            {
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    throw new BTException("Test aborted by user");
                }
                // The sum of two bytes is computed as an int before halving, so the midpoint
                // cannot overflow before the cast.
                newFTrim = (byte)((trimMinQCA402x + trimMaxQCA402x) / 2);
                if (oldFTrim == newFTrim)
                {
                    FTrimValue = finalFTrim;
                    return;
                }
                oldFTrim = newFTrim;

                // The cap value is applied before the readings, so the average below describes
                // this value only.
                dutInterface.Set_ConfigXtalFTrim(newFTrim);

                avgFreqStart = 0;
                int validCount = 0;
                for (int iteration = 0; iteration < numberOfAverages; iteration++)
                {
                    double powerMeas = 0, fe_kHz = 0, delta_fe_kHz = 0, initXcorr = 0;
                    // Starts at -999 so that a reading the measurement leaves unchanged is counted
                    // as invalid.
                    double deltaFe_kHz = -999;
                    //average the frequency error from a few measurements
                    BTTestBox_NonSignaling.LE_MeasureDeltaF2CarrierFrequencyAndDrift(txChannel, out fe_kHz, out deltaFe_kHz, out initXcorr, out powerMeas, out delta_fe_kHz, phyType: LePhyTypeOptions.LE_1M_PHY);

                    // The value is initialized to -999 and skipped if it is still -999, both in the
                    // sum and in the divisor below.
                    if (deltaFe_kHz != -999)
                    {
                        // These readings are already in kHz, so unlike the FTRIM search they are
                        // only rounded to three decimals.
                        avgFreqStart = avgFreqStart + Math.Round(deltaFe_kHz, 3);
                        validCount++;
                    }
                }

                if (validCount == 0)
                {
                    throw new BTException(string.Format("No valid frequency measurement at cap value {0}", newFTrim));
                }

                // Example: readings of -1.5 and -2.5 average to -2.0, so the upper bound moves
                // down to this value.
                avgFreqStart = avgFreqStart / validCount;

                // A tie keeps the earlier value, because the comparison is strict.
                if (Math.Abs(avgFreqStart) < smallestFreqError)
                {
                    smallestFreqError = Math.Abs(avgFreqStart);
                    finalFTrim = newFTrim;
                }

                QTALogMgr.Log(string.Format("{0:0.00}\t\t{1:0.00}", newFTrim.ToString(), avgFreqStart.ToString()));

                // A negative average lowers the upper bound, and zero or a positive average raises
                // the lower bound.
                if (avgFreqStart < 0)
                {
                    trimMaxQCA402x = newFTrim;
                }
                else
                {
                    trimMinQCA402x = newFTrim;
                }

            }
        }

        /// <summary>
        /// Steps the interferer power until one pass and one fail on LE packet error rate have been
        /// seen. Each step sets the interferer, sends numOfPackets from the tester at testerpower
        /// and reads back the received count. It accepts only the four supported interference test
        /// types, and it turns the generators and the tester output off after a completed bracket.
        /// </summary>
        private BER_SearchResults LE_BER_loop(double frequency, double frequency2, double testerpower, double startPower, double stopPower, int numOfPackets, double stepSize, int RxChannel, double PERLimitPercent, string waveformKey)
        {
            // pass stays false until some step meets the PER limit.
            BER_SearchResults results = new BER_SearchResults();
            results.pass = false;
            double upperPowerLimit;

            // Shared flag that callers can read. It is set when the search stops at a limit
            // instead of at a bracket.
            berLoopEarlyExit = false;

            // All four supported types use the same limit, startPower minus the delta. Any other
            // type throws before any instrument is touched.
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }

            else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance )
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else if ( signalingrxTestType == SignalingRxTestType.C2IPerformance)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else if ( signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else
            {
                throw new WCNCustomException(string.Format("Invalid test type: {0}", signalingrxTestType));
            }

            // sig gen setup
               
            bool passFlag = false;
            bool failFlag = false;
            double currentPower = startPower;

            // While only passes have been seen, the power moves by -globalBERLoopSign*stepSize.
            // While only fails have been seen, it moves by +globalBERLoopSign*stepSize.
            double minorLoopSign = globalBERLoopSign;

            // The interferers are tuned and enabled once before the loop, and only their
            // amplitudes change per step.
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
            {
                SGDevice.SetFrequency(frequency, SGFrequencyUnits.MHz);
                SGDevice.EnableRFOutput(true);
            }

            if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
            {
                SGModDevice.SetFrequency(frequency, SGFrequencyUnits.MHz);
                SGModDevice.EnableRFOutput(true);

                //set modulation for sg
                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType, phyType);
            }

            if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
            {
                SGModDevice.SetFrequency(frequency, SGFrequencyUnits.MHz);
                SGModDevice.EnableRFOutput(true);

                //set modulation for sg
                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType, phyType);
            }

            // Intermodulation uses both generators: the modulated one at frequency and the CW one
            // at frequency2.
            if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
            {
                SGModDevice.SetFrequency(frequency, SGFrequencyUnits.MHz);
                SGModDevice.EnableRFOutput(true);

                //set modulation for sg
                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType, phyType);

                //1st tone turn on
                SGDevice.SetFrequency(frequency2, SGFrequencyUnits.MHz);
                SGDevice.EnableRFOutput(true);
            }


            // Each pass through the loop measures one power level.
            while (true)
            {
                // check stop/abort
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    // On abort, each generator in use is set to the turn-off amplitude, the
                    // modulated one also has ARB disabled, and RF is switched off. The exception
                    // is thrown only after that.
                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                    {
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGDevice.EnableRFOutput(false);
                    }

                    if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGModDevice.DMOD_EnableARB(false);
                        SGModDevice.EnableRFOutput(false);
                    }

                   if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                    {
                       SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                       SGModDevice.DMOD_EnableARB(false);
                      SGModDevice.EnableRFOutput(false);
                    }

                   if ( signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                   {
                       SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                       SGDevice.EnableRFOutput(false);
                       SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                       SGModDevice.DMOD_EnableARB(false);
                       SGModDevice.EnableRFOutput(false);
                   }
                   throw new BTException("User aborted the test");
                }

                //Power for the interferance source
                if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                {
                    // currentPower is the level wanted after the path. The path loss for this
                    // frequency is added, so a currentPower of -30 with a 2 dB loss sets the
                    // generator to -28.
                    SGDevice.SetAmplitude((currentPower) + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, frequency));
                }
                else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                {
                    SGModDevice.SetAmplitude((currentPower) + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, frequency));
                }
                if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                {
                    SGModDevice.SetAmplitude((currentPower) + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, frequency));
                }
                
                if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                {
                    SGModDevice.SetAmplitude((currentPower) + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, frequency));
                    SGDevice.SetAmplitude((currentPower) + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, frequency2));
                }


                // The device is put into LE receive on RxChannel before the tester sends, so the
                // sent packets can be counted.
                SendLE_RxCommand(RxChannel);

                // Load VSG file
               
               
                BTTestBox_LE.VSGLoadWaveform(waveformKey);

                // The tester frequency is 2402 + RxChannel MHz, and its level is testerpower plus
                // the path loss for that channel.
                BTTestBox_LE.VSGSet(2402 + RxChannel, testerpower + GetPathLoss(BTStationCalPathName, RxChannel));               
                // Sends numOfPackets packets. VSGSentDone waits for the burst before the device
                // count is read.
                BTTestBox_LE.VSGEnableRF(true, numOfPackets);

                BTTestBox_LE.VSGSentDone();
               
                ushort numRxPackets = 0;
                // Ending the receive test returns the number of packets the device received.
                dutInterface.BT_LE_Test_End(out numRxPackets);

                // Example: 1500 sent and 1470 received give 30/1500*100, which is 2.0%.
                double FER = (((double)(numOfPackets - numRxPackets) / numOfPackets) * 100);

                //check the FER%
                string limitValCompResult = string.Empty; ;
                // A FER equal to the limit still passes.
                if (FER > PERLimitPercent)
                {
                    limitValCompResult = "Fail";
                }
                else
                {
                    limitValCompResult = "Pass";
                }

                QTALogMgr.Log(string.Format("{0:0.00}\t{1:0}/{2:0}\t\t\t{3:0.00}\t", currentPower, numRxPackets, numOfPackets, FER) + limitValCompResult);

                // The BER fields are fixed at 0 here, and FER carries the verdict.
                if (limitValCompResult == "Pass")
                {

                    passFlag = true;
                    results.goodPower = currentPower;
                    results.measuredBER = 0;
                    results.measuredFER = FER;
                    results.pass = true;
                    // The power only moves while failFlag is false, so the first pass after a fail
                    // ends the bracket.
                    if (failFlag == false)
                    {
                        currentPower -= minorLoopSign * stepSize;
                    }
                }
                else
                {
                    failFlag = true;
                    results.failedBER = 0;
                    results.failedFER = FER;
                    results.failedPower = currentPower;
                    // The power keeps stepping after fails only until the first pass.
                    if (passFlag == false)
                    {
                        currentPower += minorLoopSign * stepSize;
                    }
                }

                

                // Both a pass and a fail have been seen, so the loop ends and the outputs are
                // switched off below.
                if ((failFlag == true) && (passFlag == true))
                {
                    break;
                }


                // check for limits reached in case we stop at a limit

                if (currentPower > stopPower)
                {
                    // Climbing past stopPower with only passes returns a result with pass set to
                    // true.
                    berLoopEarlyExit = true;
                    QTALogMgr.Log(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                    return new BER_SearchResults(results.goodPower, results.failedPower, results.measuredBER, results.failedBER, results.measuredFER, results.failedFER, true);
                }


                // Falling below startPower minus the delta without a pass returns a result with
                // pass set to false.
                if (currentPower < upperPowerLimit)
                {
                    berLoopEarlyExit = true;
                    QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", upperPowerLimit));
                    return new BER_SearchResults(results.goodPower, results.failedPower, results.measuredBER, results.failedBER, results.measuredFER, results.failedFER, false);
                }
                /////////////
                
            }

            // The outputs switched off match the generators enabled before the loop for each test
            // type.
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
            {
                SGDevice.EnableRFOutput(false);
            }
            else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
            {
                SGModDevice.EnableRFOutput(false);
            }

            else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
            {
                SGModDevice.EnableRFOutput(false);
            }
            else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
            {
                SGDevice.EnableRFOutput(false);
                SGModDevice.EnableRFOutput(false);
            }
            
             // Switches the tester output off after the last burst.
             BTTestBox_LE.VSGEnableRF(false, numOfPackets);
            

            // Holds the latest pass and the latest fail of the bracket.
            return results;
        }
        #endregion
    }
}
