/*
 * Drives a Bluetooth tester and a device under test for non-signaling RF checks. EnableVSGWithCW
 * makes the tester's signal generator play either a CW tone or a packet waveform (BR/EDR, or LE
 * through a separate LE tester object). BER_loop searches for the generator power where the
 * device's bit error rate crosses the BER limit. It calls SetPowerAndGetBER, which in turn calls
 * GetRxStats and GetBER. Measure_ACP_All_Channels starts a device transmit burst and reads
 * adjacent-channel power across 79 channels. The methods share the tester objects, dutInterface
 * and BTStationCalPathName. Each one converts a channel index to 2402 + channel MHz and adds the
 * GetPathLoss value for that channel to the requested level.
 */
namespace RALNOZA.CTE.BTTestSuite
{
    using RALNOZA.TILib.WCNTester;
    using System;
    using System.Linq;
    using RALNOZA.QTMDotNetKernelInterface;
    using RALNOZA.TestResource;
    using System.IO;
    using System.Threading;
    using System.Diagnostics;
    using QC.QMSLPhone;
    using RALNOZA.CTE.BT;

    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        #region NonSignaling Tests CW Parameters

        //Please do not change the order of below parameters.

        [RALNOZA.QTMDotNetKernelInterface.QTMTest(Description = "Play waveform on non-signaling tester")]

        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "RX_CHANNEL",
            Description = "RX channel (0-78)",
            DefaultValue = "0")]

        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "RX_LEVEL",
                                             Description = "RX power from VSG",
                                             DefaultValue = "-70", UnitOfMeasure = "dBm")]

        [QTMParameter(ArgumentName = "TRANSMIT_TYPE",
            ParentName = "BREDR_MOD_Params",
            DisplayHint = DisplayHints.ENUM_LIST,
            Description = "Bluetooth Packet Transmit type ARB, CW",
            DefaultValue = "ARB")]

        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "NUMBER_OF_PACKETS",
                                                                Description = "Number of packets (0 = continuous) for CW it will be set as 0",
                                                                DefaultValue = "200")]

        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage",
            Description = "error message from test", DefaultValue = "", IOType = RALNOZA.QTMDotNetKernelInterface.ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "PACKET_TYPE", ParentName = "BREDR_MOD_Enabled",
            DisplayHint = DisplayHints.ENUM_LIST,
            Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1")]

        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "WAIT_VSG_SENT",
            Description = "True if want to wait until VSG is sent done, or False if dont want to wait while VSG is sending the packets", DefaultValue = "True")]
        
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "LEPHY_MOD_Enabled", DisplayHint = DisplayHints.CHECK,
             Description = "Please select LE PHY specific parameters,if it is enabled ", DefaultValue = "NO", IOType = RALNOZA.QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA")]

        [QTMParameter(ArgumentName = "DATA_RATE", ParentName = "LEPHY_MOD_Enabled",
            DisplayHint = DisplayHints.ENUM_LIST,
            Description = "LEPHY options", UnitOfMeasure = "",
            DefaultValue = "LE_1M_PHY")]

        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", ParentName = "LEPHY_MOD_Enabled",
                                                           Description = "LE Payload length extension",
                                                           DefaultValue = "37")]

        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "BREDR_MOD_Enabled", DisplayHint = DisplayHints.CHECK,
             Description = "Please select BR EDR specific parameters, if it is enabled", DefaultValue = "NO", IOType = RALNOZA.QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA")]
        #endregion
        public bool EnableVSGWithCW(out string errorMessage, int RX_CHANNEL, int RX_LEVEL, TransmitType TRANSMIT_TYPE, int NUMBER_OF_PACKETS, bool BREDR_MOD_Enabled, BlueTooth_PacketType PACKET_TYPE, bool LEPHY_MOD_Enabled, LePhyTypeEnum DATA_RATE, int PACKET_PAYLOAD_LENGTH, bool WAIT_VSG_SENT)
        {
            //Outputs
            errorMessage = "";
            // Every exception, including the validation throws below, is caught here and turned
            // into errorMessage plus a false return. The finally block runs on every path,
            // including the early return from the CW branch.
            try
            {
                // The ifs are nested, so only the case where both flags are true throws. When
                // neither flag is set and the type is ARB, neither ARB branch below matches, and
                // the method returns true without configuring the generator.
                if (BREDR_MOD_Enabled == true)
                    if (LEPHY_MOD_Enabled == true)
                    {
                        throw new BTException("Both mode BR/EDR & LEPHY are enabled , plesae enable one mode at a time");                     
                    }
            

                // The non-signaling tester is checked before any generator call. BTTestBox_LE is
                // checked only inside the LE branch, because only that branch uses it.
                if (BTTestBox_NonSignaling == null)
                {
                    throw new BTException("BTTestBox NonSignaling is NULL, please initialize the tester");
                }

                // A packet count of 0 means continuous output, so there is no end of transmission
                // to wait for. For example, ARB with 0 packets and WAIT_VSG_SENT true skips the
                // polling loops.
                if (NUMBER_OF_PACKETS == 0)
                {
                    WAIT_VSG_SENT = false;
                }

                // The CW branch runs regardless of the BR/EDR and LE flags; those flags only
                // choose between the two ARB branches.
                if (TRANSMIT_TYPE == TransmitType.CW)
                {
                    // Resetting the local count to 0 gives continuous output. The finally block
                    // reads this same variable, so it skips its disable call, and the CW tone is
                    // still on when the method returns.
                    NUMBER_OF_PACKETS = 0;
                    // The literal 99 is cast to BTPacketType and handed to VSGModulationSet as the
                    // modulation selection for the CW case.
                    int pType = 99;
                    BTTestBox_NonSignaling.VSGModulationSet((BTPacketType)pType, false);
                    // For example, RX_CHANNEL 0 gives 2402 and RX_CHANNEL 78 gives 2480. A
                    // RX_LEVEL of -70 with a GetPathLoss result of 3 is set as -67.
                    BTTestBox_NonSignaling.VSGSet(2402 + RX_CHANNEL, RX_LEVEL + GetPathLoss(BTStationCalPathName, RX_CHANNEL));
                    // RF is switched off and then on again, so the output restarts with the
                    // modulation and level set just above.
                    BTTestBox_NonSignaling.VSGEnableRF(false, NUMBER_OF_PACKETS);
                    BTTestBox_NonSignaling.VSGEnableRF(true, NUMBER_OF_PACKETS);
                    return true;
                }
                else
                {
                    // PACKET_TYPE is cast straight to the tester's BTPacketType. The cast relies
                    // on the numeric values of the two enums matching.
                    if (TRANSMIT_TYPE == TransmitType.ARB && BREDR_MOD_Enabled == true)
                    {
                        BTTestBox_NonSignaling.VSGModulationSet((RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE, false);
                        BTTestBox_NonSignaling.VSGSet(2402 + RX_CHANNEL, RX_LEVEL + GetPathLoss(BTStationCalPathName, RX_CHANNEL));
                        // RF is disabled first with count 0, then enabled with the requested
                        // packet count, so the burst starts from the new settings.
                        BTTestBox_NonSignaling.VSGEnableRF(false, 0);
                        BTTestBox_NonSignaling.VSGEnableRF(true, NUMBER_OF_PACKETS);

                        // The loop polls VSGSentDone with no delay and no time limit. It leaves
                        // only when the tester reports done or the call throws, and a throw lands
                        // in the catch below.
                        if (WAIT_VSG_SENT && NUMBER_OF_PACKETS != 0)
                        {
                            bool Wait = true;
                            while (Wait)
                            {
                                if (BTTestBox_NonSignaling.VSGSentDone())
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else if (TRANSMIT_TYPE == TransmitType.ARB && LEPHY_MOD_Enabled == true)
                    {
                        // The LE branch drives BTTestBox_LE instead of the non-signaling box, so
                        // it needs its own null check.
                        if (BTTestBox_LE == null)
                        {
                            throw new BTException("BTTestBox_LE is NULL, please initialize the tester");
                        }
                        // DATA_RATE is cast to the tester's LePhyTypeOptions, which relies on the
                        // two enums sharing numeric values. The PHY mode and payload extension are
                        // set before the waveform is loaded and the level is set.
                        BTTestBox_LE.SetLEPhyMode((RALNOZA.TILib.WCNTester.LePhyTypeOptions)DATA_RATE);
                        BTTestBox_LE.SetLEPayloadExtension(PACKET_PAYLOAD_LENGTH);
                        BTTestBox_LE.VSGLoadWaveform("");
                        // The frequency and level follow the same rule as the BR/EDR branch, but
                        // are applied to the LE tester.
                        BTTestBox_LE.VSGSet(2402 + RX_CHANNEL, RX_LEVEL + GetPathLoss(BTStationCalPathName, RX_CHANNEL));
                        BTTestBox_LE.VSGEnableRF(false, 0);
                        BTTestBox_LE.VSGEnableRF(true, NUMBER_OF_PACKETS);

                        // This is the same polling wait as the BR/EDR branch, but it queries the
                        // LE tester.
                        if (WAIT_VSG_SENT && NUMBER_OF_PACKETS != 0)
                        {
                            bool Wait = true;
                            while (Wait)
                            {
                                if (BTTestBox_LE.VSGSentDone())
                                {
                                    break;
                                }
                            }
                        }
                    }
               }
               
                // This line is reached after either ARB branch, and also when the type is ARB and
                // neither mode flag is set.
                return true;
            }

            catch (Exception e)
            {
                // errorMessage is replaced with the exception text. The finally block then runs
                // and may append to it.
                SetAndPrintExceptionError(out errorMessage, e, "EnableVSGWithCW()");
                return false;
            }
            finally
            {
                // The disable step runs only when the final packet count is non-zero, which means
                // an ARB burst. It always disables BTTestBox_NonSignaling, even after the LE
                // branch. When WAIT_VSG_SENT is false, it switches RF off right after the enable
                // call.
                try
                {
                    string vsgEnableErrMsg = "";
                    // This check reads the local count after the CW branch and the continuous case
                    // may have changed it, so continuous output is left running.
                    if (NUMBER_OF_PACKETS != 0)
                    {
                        // TesterVsgEnable catches its own exceptions and reports them through
                        // vsgEnableErrMsg. That text is appended, and the return value chosen
                        // above is kept.
                        TesterVsgEnable(out vsgEnableErrMsg, false, 0);
                        errorMessage = errorMessage + vsgEnableErrMsg;
                    }
                }
                catch (Exception finally_e)
                {
                    // Unlike the append above, this call replaces errorMessage with the new
                    // exception text. The method's return value is unaffected.
                    SetAndPrintExceptionError(out errorMessage, finally_e, "EnableVSGWithCW()");
                }
            }
        }

        /// <summary>
        /// The search walks power in steps of stepSize. After each pass it moves by
        /// -multiple*stepSize until a fail has been seen; after each fail it moves by
        /// +multiple*stepSize until a pass has been seen. It stops once both have occurred.
        /// Example, Sensitivity with multiple +1, start -70, step 1: -70 passes and moves to -71,
        /// -71 passes and moves to -72, -72 fails, and the loop breaks with goodPower -71 and
        /// failedPower -72.
        /// </summary>
        private BER_SearchResultsNS BER_loop(BlueTooth_PacketType packetType,
                                                    double startPower,
                                                    double stopPower,
                                                    int coursePktCount,
                                                    int channel,
                                                    double stepSize)
        {
            // conv gathers the latest passing and the latest failing measurement. Its pass flag
            // stays false until some point passes.
            BER_SearchResultsNS conv = new BER_SearchResultsNS();
            conv.pass = false;

            // -999 is only a starting value; SetPowerAndGetBER overwrites it before it is first
            // compared.
            double lastBER = -999;
            // This value is always replaced in the branches below, or the method throws.
            double oppositeEndOfBoundary = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            // berLoopEarlyExit is shared state. It is cleared here and set only when a power limit
            // ends the search, so callers can tell that case apart from a normal finish.
            berLoopEarlyExit = false;

            if (rxTestType == RxTestType.Sensitivity)
            {
                // For Sensitivity the opposite boundary is above the start. For example, start -70
                // with a delta of 10 gives -60.
                oppositeEndOfBoundary = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            }
            else if (rxTestType == RxTestType.MaxInput)
            {
                // For MaxInput the boundary is mirrored below the start. For example, start -10
                // with a delta of 10 gives -20.
                oppositeEndOfBoundary = startPower + (deltaFromMaxStartPowerForSensitivitySearch * -1);
            }
            else
            {
                // Any other test type throws before any power is set or any measurement is made.
                throw new BTException(string.Format("Invalid test type: {0}", rxTestType));
            }

            bool passedPoint = false;
            bool failedPoint = false;
            double currPower = startPower;

            // This first reading is overwritten by SetPowerAndGetBER on the first pass through the
            // loop.
            BTRxStatsChannel rxStats = GetRxStats();

            // +1 to go down in power, -1 to go up power
            double multiple = globalBERLoopSign;

            // plim is the upper BER limit. A point fails only when its BER is strictly greater, so
            // a BER equal to the limit passes. GetBER's 999 value fails against any limit below
            // 999.
            double plim = QTMInfo.ParamUL("BER");

            while (true)
            {
                // check to see if can exit
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    // Abort is checked once per power step. GetBER also checks it while it waits.
                    throw new BTException("User aborted the test");
                }

                // Set power, block time (based on packets & packet length) and get stats
                SetPowerAndGetBER(packetType, currPower, coursePktCount, channel, ref lastBER, ref rxStats);

                string status;

                status = (lastBER > plim) ? "Fail" : "Pass";

                // Each step logs one tab-separated row: power, BER, access errors over received
                // packets, then the status.
                QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.00000000}\t{2:0}/{3:0}\t\t", currPower, lastBER, rxStats.packetAccessError, rxStats.packetReceived) + status);

                if (status == "Pass")
                {
                    // Set the flags
                    passedPoint = true;

                    // Update the results object
                    conv.goodPower = currPower;
                    // These fields always describe the most recent passing power, so after several
                    // passes only the last one is kept.
                    conv.measuredBER = lastBER;
                    conv.totalRxPackets = rxStats.packetReceived;
                    conv.hecErrors = rxStats.hecError;
                    conv.crcErrors = rxStats.crcError;
                    conv.accessErrors = rxStats.packetAccessError;
                    conv.pass = true;

                    // Modify the power only if haven't hit a bad power yet
                    if (failedPoint == false)
                    {
                        // The power moves only while no fail has been seen. Once a fail has
                        // occurred, the next pass ends the loop through the check below.
                        currPower -= (multiple * stepSize);
                    }
                }
                else
                {
                    // Set flags
                    failedPoint = true;

                    // Update the results object
                    conv.failedBER = lastBER;
                    // These fields keep the most recent failing power. They stay at their defaults
                    // if the search never fails.
                    conv.failedPower = currPower;

                    // Set back in the other direction if haven't hit a passing power yet
                    if (passedPoint == false)
                    {
                        // The power moves back only while no pass has been seen. Once a pass has
                        // occurred, this fail ends the loop.
                        currPower += ((multiple * stepSize));
                    }
                }

                // Moved the checks below the movement on purpose
                if (failedPoint && passedPoint)
                {
                    // search complete
                    break;
                }

                // check to see if limits hit
                if (rxTestType == RxTestType.Sensitivity)
                {
                    // The limits are compared against the power for the next step, which the code
                    // above has already computed. Example: with stop -90, a pass at -90 steps to
                    // -91, which is below -90, so the method returns pass true with goodPower -90.
                    if (currPower < stopPower)
                    {
                        // This return builds a new result that copies conv's fields but forces
                        // pass to true. The packet and PER fields are never set in this method, so
                        // they carry conv's defaults.
                        berLoopEarlyExit = true;

                        QTALogMgr.Error(String.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));

                        return new BER_SearchResultsNS(conv.goodPower,
                                                                       conv.failedPower,
                                                                       conv.measuredBER,
                                                                       conv.failedBER,
                                                                       true,
                                                                       conv.measuredPackets,
                                                                       conv.failedPackets,
                                                                       conv.measuredPER,
                                                                       conv.failedPER,
                                                                       conv.hecErrors,
                                                                       conv.crcErrors,
                                                                       conv.accessErrors,
                                                                       conv.totalRxPackets);
                    }
                    else if (currPower > oppositeEndOfBoundary)
                    {
                        // Failing repeatedly moves the power up past the opposite boundary. The
                        // result is returned with pass forced to false.
                        berLoopEarlyExit = true;

                        QTALogMgr.Error(String.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", oppositeEndOfBoundary));

                        return new BER_SearchResultsNS(conv.goodPower,
                                                                       conv.failedPower,
                                                                       conv.measuredBER,
                                                                       conv.failedBER,
                                                                       false,
                                                                       conv.measuredPackets,
                                                                       conv.failedPackets,
                                                                       conv.measuredPER,
                                                                       conv.failedPER,
                                                                       conv.hecErrors,
                                                                       conv.crcErrors,
                                                                       conv.accessErrors,
                                                                       conv.totalRxPackets);
                    }
                }
                else if (rxTestType == RxTestType.MaxInput)
                {
                    // The MaxInput branch mirrors Sensitivity: passes push the power up toward
                    // stopPower, and going beyond it returns pass true.
                    if (currPower > stopPower)
                    {
                        berLoopEarlyExit = true;

                        QTALogMgr.Error(String.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));

                        return new BER_SearchResultsNS(conv.goodPower,
                                                                       conv.failedPower,
                                                                       conv.measuredBER,
                                                                       conv.failedBER,
                                                                       true,
                                                                       conv.measuredPackets,
                                                                       conv.failedPackets,
                                                                       conv.measuredPER,
                                                                       conv.failedPER,
                                                                       conv.hecErrors,
                                                                       conv.crcErrors,
                                                                       conv.accessErrors,
                                                                       conv.totalRxPackets);
                    }
                    else if (currPower < oppositeEndOfBoundary)
                    {
                        // Failures in the MaxInput search push the power below the lower boundary,
                        // which returns pass false.
                        berLoopEarlyExit = true;

                        QTALogMgr.Error(String.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", oppositeEndOfBoundary));

                        return new BER_SearchResultsNS(conv.goodPower,
                                                                       conv.failedPower,
                                                                       conv.measuredBER,
                                                                       conv.failedBER,
                                                                       false,
                                                                       conv.measuredPackets,
                                                                       conv.failedPackets,
                                                                       conv.measuredPER,
                                                                       conv.failedPER,
                                                                       conv.hecErrors,
                                                                       conv.crcErrors,
                                                                       conv.accessErrors,
                                                                       conv.totalRxPackets);
                    }
                }
            }

            // This line is reached only through the break. At that point conv holds both the last
            // pass and the last fail, and conv.pass is true.
            return conv;
        }

        /// <summary>
        /// The device's stats are read once here after the generator has settled, and GetBER then
        /// reads them again after its wait. The ref parameters return the BER and the stats from
        /// that final reading.
        /// </summary>
        private void SetPowerAndGetBER(BlueTooth_PacketType packetType, double startPower, int coursePktCount, int channel, ref double BER, ref BTRxStatsChannel c)
        {
            // Set the VSG
            BTTestBox_NonSignaling.VSGSet(2402 + channel, startPower + GetPathLoss(BTStationCalPathName, channel));
            // The two 150 ms sleeps add a fixed 300 ms to every power step of BER_loop, on top of
            // GetBER's wait.
            Thread.Sleep(150);

            // Get the BER
            c = GetRxStats();
            Thread.Sleep(150);

            // The reading taken above is replaced inside GetBER, so c ends up holding only the
            // post-wait statistics.
            GetBER(packetType, coursePktCount, ref BER, ref c);
        }

        /// <summary>
        /// Block the thread for a time proportional to the packet length and number of packets and then calculate the BER.
        /// </summary>
        /// <param name="PacketType"></param>
        /// <param name="NumberOfPackets"></param>
        /// <param name="BER"></param>
        private void GetBER(BlueTooth_PacketType PacketType, int NumberOfPackets, ref double BER, ref BTRxStatsChannel c)
        {
            // The wait lasts NumberOfPackets * maxBTPacketLengthMilliSec milliseconds. For
            // example, 500 packets at 2 ms waits about 1000 ms. It is a busy loop that polls
            // abort, and because of the <= test it checks at least once even for 0 packets.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            do
            {
                // check to see if can exit
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    throw new BTException("User aborted the test");
                }
            }
            while (sw.ElapsedMilliseconds <= (NumberOfPackets * maxBTPacketLengthMilliSec));

            // Get a BER reading
            c = GetRxStats();

            ushort packetLength = GetPacketLength(PacketType);
            // The result is a percentage of bits. For example, 3 bit errors over 100 packets of
            // length 27 gives 3 / (100 * 216) * 100 = 0.013888..., which rounds below to
            // 0.01388889.
            BER = ((double)c.totalPacketBitErrors / ((double)c.packetReceived * (((double)packetLength * (double)8))) * 100);

            // Round off the BER value
            BER = Math.Round(BER, 8);
            // When every received packet is an access error, the BER is set to 999 so it fails any
            // ordinary limit. This includes 0 received with 0 errors, where the division above
            // would not give a number.
            if (c.packetAccessError == c.packetReceived)
            {
                BER = 999;
            }
        }

        /// <summary>
        /// The tester's waveform address is passed to the device together with ltAddressToUse, so
        /// the device receives packets aimed at that address. This method always returns true, and
        /// any exception propagates to the caller.
        /// </summary>
        private bool DutStartRxBurst(int rxChannel, BlueTooth_PacketType packetType)
        {
            // get the address
            byte[] addr = BTTestBox_NonSignaling.GetWaveformBluetoothAddress();

            // set the dut rx
            dutInterface.StartRXBurst(rxChannel, addr,
                                                packetType, ltAddressToUse);
            
            // give the DUT time to settle
            Thread.Sleep(200);

            return true;
        }

        /// <summary>
        /// The HCI reset is skipped when the shared skipHCIReset flag is set. Counting the sleep in
        /// DutStartRxBurst, this setup waits 400 ms in total.
        /// </summary>
        private void SetupRxSensitivityFirstTime(int rxChannel, BlueTooth_PacketType packetType)
        {
            if (skipHCIReset == false)
            {
                dutInterface.HCIReset();
            }

            DutStartRxBurst(rxChannel, packetType);

            Thread.Sleep(200);
        }

        /// <summary>
        /// This wrapper turns any exception from VSGEnableRF into errorMessage plus a false return.
        /// The finally block of EnableVSGWithCW relies on that.
        /// </summary>
        private bool TesterVsgEnable(out string errorMessage, bool enable, int numberOfFramesZeroForContinuous)
        {
            errorMessage = "";

            try
            {
                BTTestBox_NonSignaling.VSGEnableRF(enable, numberOfFramesZeroForContinuous);
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "Tester_VSGEnable()");
                return false;
            }
        }

        /// <summary>
        /// The counters from the first five entries returned by the device are summed into a single
        /// record. RSSI is averaged instead of summed.
        /// </summary>
        private BTRxStatsChannel GetRxStats()
        {
            BTRxStatsChannel[] statsArr = new BTRxStatsChannel[5];
            // The out parameter replaces the array allocated above. The loop reads indices 0 to 4,
            // so the device must return at least five entries.
            dutInterface.GetRxStats(out statsArr);

            BTRxStatsChannel c = new BTRxStatsChannel();
            int rssiTotal = 0;

            DebugMessage.Write(debugWindowName, "===================RX Stats====================\n\n");

            for (int i = 0; i < 5; ++i)
            {
                c.packetReceived += statsArr[i].packetReceived;
                c.packetAccessError += statsArr[i].packetAccessError;
                c.crcError += statsArr[i].crcError;
                c.firstHalfBitErrors += statsArr[i].firstHalfBitErrors;
                c.hecError += statsArr[i].hecError;
                c.lastHalfBitErrors += statsArr[i].lastHalfBitErrors;
                c.totalPacketBitErrors += statsArr[i].totalPacketBitErrors;
                rssiTotal += statsArr[i].rssiReading;
            }

            // Integer division truncates toward zero. For example, RSSI values -40, -41, -41, -42
            // and -43 sum to -207, and -207 / 5 gives -41.
            rssiTotal /= 5;
            c.rssiReading = rssiTotal;

            DebugMessage.Write(debugWindowName, String.Format("Total Packets Received : {0}", c.packetReceived));
            DebugMessage.Write(debugWindowName, String.Format("Total Access Errors : {0}", c.packetAccessError));
            DebugMessage.Write(debugWindowName, String.Format("Total CRC errors : {0}", c.crcError));
            DebugMessage.Write(debugWindowName, String.Format("Total HEC errors : {0}", c.hecError));
            DebugMessage.Write(debugWindowName, String.Format("Total Last Half Bit Errors : {0}", c.lastHalfBitErrors));
            DebugMessage.Write(debugWindowName, String.Format("Total Packet Bit Errors : {0}", c.totalPacketBitErrors));
            DebugMessage.Write(debugWindowName, String.Format("RSSI : {0}", c.rssiReading));

            return c;
        }

        /// <summary>
        /// Setup the tester for the sensitvity test
        /// </summary>
        /// <param name="rxChannel"></param>
        private void SetupTesterForRxSensitivity(int rxChannel, double powerdBm)
        {
            // set the tester
           
            BTTestBox_NonSignaling.VSGSet(2402 + rxChannel, powerdBm + GetPathLoss(BTStationCalPathName, rxChannel));

            // Here the level is set and RF is left off with count 0. The overload below enables RF
            // instead.
            BTTestBox_NonSignaling.VSGEnableRF(false, 0);
        }

        /// <summary>
        /// Setup the tester for the sensitvity test
        /// </summary>
        /// <param name="rxChannel"></param>
        private void SetupTesterForRxSensitivity(int rxChannel, double powerdBm, int numOfPackets)
        {
            // set the tester
            BTTestBox_NonSignaling.VSGSet(2402 + rxChannel, powerdBm + GetPathLoss(BTStationCalPathName, rxChannel));

            // Enable RF with packets
            BTTestBox_NonSignaling.VSGEnableRF(true, numOfPackets + 200);
        }
        /// <summary>
        /// RF/TRM/CA/BV-06-C [Output Spectrum - Adjacent Channel Power] measurement of ACP for all channels.
        /// </summary>
        /// <param name="CHANNEL_MODE">LOW = 2405 MHz(n=3), MID = 2441 MHz(n=39), HIGH = 2477 MHz(n=75)</param>
        /// <param name="PACKET_TYPE">Bluetooth Packet Type</param>
        /// <param name="PACKET_PAYLOAD_TYPE">Bluetooth transmit pattern</param>
        /// <param name="TX_POWER_LEVEL">Bluetooth Power Level (WCN36x0/WCN2243 = 0-9, AR3002 = 0-7</param>
        /// <param name="BLUETOOTH_ADDRESS">Bluetooth Address, comma separated, example = BD,35,9C,BD,35,9C</param>
        /// <param name="HOPPING">All Tx non-signaling tests require hopping OFF, Enable hoppig is used for Out of Band emissions test</param>
        /// <param name="POWER_LEVELS">Array of power values</param>
        /// <param name="FREQUENCY">Array of frequencies corresponding to power values in POWER_LEVELS</param>
        [QTMTest(Description = "RF/TRM/CA/BV-06-C [Output Spectrum - Adjacent Channel Power] measurement of ACP for all channels.")]
        [QTMParameter(ArgumentName = "TxChain", DisplayHint = DisplayHints.ENUM_LIST,
                                                Description = "Select Tx ChainID ", DefaultValue = "1")]

        [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.ENUM_LIST,
            Description = "All Tx non-signaling tests require hopping OFF, Enable hoppig is used for Out of Band emissions test",
            DefaultValue = "Off", UnitOfMeasure = "NA")]

        [QTMParameter(ArgumentName = "SWITCHBOX_PATH",
            DisplayHint = DisplayHints.ENUM_LIST,
            Description = "RF Switch Path Type", DefaultValue = "NONE")]

        [QTMParameter(ArgumentName = "PACKET_TYPE",
            DisplayHint = DisplayHints.ENUM_LIST,
            Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1")]

        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_TYPE",
                     Description = "Bluetooth transmit pattern", DefaultValue = "PSEUDO_RANDOM", UnitOfMeasure = "NA")]
        
        [QTMParameter(ArgumentName = "TX_POWER_LEVEL",
                                                Description = "Bluetooth Power Level (WCN36x0/WCN2243 = 0-9, AR3002 = 0-7",
                                                DefaultValue = "9", IOType = RALNOZA.QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA")]
        
        [QTMParameter(ArgumentName = "BLUETOOTH_ADDRESS",
                                                Description = "Bluetooth Address, comma separated, example = BD,35,9C,BD,35,9C",
                                                DefaultValue = "BD,35,9C,BD,35,9C", UnitOfMeasure = "NA")]
        
        [QTMParameter(ArgumentName = "RFChainEnabled",
            Description = "Plesae select RF Chain is enabled or not", DefaultValue = "No", UnitOfMeasure = "",
            DisplayHint = DisplayHints.CHECK)]
        
        [QTMParameter(ArgumentName = "RxChain", DisplayHint = DisplayHints.ENUM_LIST,
                                                Description = "Select Rx ChainID",
                                                DefaultValue = "1")]

        [QTMParameter(ArgumentName = "CHANNEL_MODE", DisplayHint = DisplayHints.ENUM_LIST,
            Description = "LOW = 2405 MHz(n=3), MID = 2441 MHz(n=39), HIGH = 2477 MHz(n=75)", DefaultValue = "0")]

        [QTMParameter(ArgumentName = "POWER_LEVELS",
            Description = "Array of power values", IOType = ParameterIOType.Output, DefaultValue = "", UnitOfMeasure = "dBm")]

        [QTMParameter(ArgumentName = "FREQUENCY",
            Description = "Array of frequencies corresponding to power values in POWER_LEVELS", IOType = ParameterIOType.Output, DefaultValue = "")]

        [QTMParameter(ArgumentName = "errorMessage", 
      Description = "error message from test", DefaultValue = "", IOType = RALNOZA.QTMDotNetKernelInterface.ParameterIOType.Output)]

        public bool Measure_ACP_All_Channels(ACPChannelMode CHANNEL_MODE,
                                             BlueTooth_PacketType PACKET_TYPE,
                                             BlueTooth_TransmittPatternPayload PACKET_PAYLOAD_TYPE,
                                             Byte TX_POWER_LEVEL,                             
                                             string BLUETOOTH_ADDRESS,
                                            
                                             bool HOPPING,                                                                                                           
                                             RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
                                             Boolean RFChainEnabled,
                                             VSRFChainID TxChain,
                                             VSRFChainID RxChain,
                                             out double[] POWER_LEVELS,
                                             out double[] FREQUENCY,
                                             out string errorMessage)

        {
            //Ouput Varibles
            errorMessage = "";

            int channel = 0;
            // Index i corresponds to 2402 + i MHz, so index 0 is 2402 and index 78 is 2480.
            int NUMBER_OF_CHANNELS = 79;//# of channels optimized for measurement is 79.
            POWER_LEVELS =  new double[NUMBER_OF_CHANNELS]; //Power Level Initialization
            FREQUENCY = new double[NUMBER_OF_CHANNELS]; //Frequency Level Intialization

            //set all channel powers and frequencies to -999 
            for (int i = 0; i < NUMBER_OF_CHANNELS; i++)
            {
                // -999 marks a channel with no reading. POWER_LEVELS is later passed as out to
                // MeasureACPAllChannels, so the fill remains only if the method fails before that
                // call.
                POWER_LEVELS[i] = -999;
                FREQUENCY[i] = 2402 + i;
            }

            // These channel indexes give 2405, 2441 and 2477 MHz. Any other CHANNEL_MODE value
            // leaves channel 0, which is 2402 MHz.
            switch (CHANNEL_MODE)
            {
                case ACPChannelMode.LOW:
                    channel = 3;
                    break;

                case ACPChannelMode.MID:
                    channel = 39;
                    break;

                case ACPChannelMode.HIGH:
                    channel = 75;
                    break;
            }

            try
            {
                // Set the Rf Switch
                SetRFSwitchPath(SWITCHBOX_PATH);
                // The shared path name changes only when a switch path is chosen. Later
                // GetPathLoss calls in the other methods then use the new name.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString(); //path select for position
                }

                // This check comes after the switch is set, and it returns false without throwing,
                // so the catch below is not involved.
                if (dutInterface == null)//Check Non-Zero
                {                   
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                     return false;
                }

                // The reset comes before the RF chain selection and the burst start, so both are
                // applied to a freshly reset device.
                dutInterface.HCIReset();//Reset Device                 

                if (RFChainEnabled) //Condition to check RF ChainID 
                {
                   
                    // The chain IDs are cast to bytes and sent only when RFChainEnabled is true.
                    // Otherwise the device keeps its default chain after the reset.
                    dutInterface.BT_SET_RF_CHAIN((Byte)TxChain, (Byte)RxChain);                    
                }

                byte[] Bluetooth_address;
                // The address text is parsed inside the try block, so a parse failure is reported
                // through errorMessage.
                Bluetooth_address = ParseBluetoothAddress(BLUETOOTH_ADDRESS);

                //Tx BURST                
                dutInterface.StartTXBurst(channel, PACKET_TYPE, PACKET_PAYLOAD_TYPE, TX_POWER_LEVEL, Bluetooth_address, HOPPING);                
               
                //Set up the VSA
                BTTestBox_NonSignaling.SetBTVSA(2402 + channel, maxRfdBLevel, GetPathLoss(BTStationCalPathName, channel), triggerLevel, triggerPreTimeout);
                
                //Measure ACP for all 79 channels
                BTTestBox_NonSignaling.MeasureACPAllChannels((RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE, out POWER_LEVELS);               

                // The device's transmit burst is still running at this return. Nothing in this
                // method stops it.
                return true;
            }
            catch (Exception e)
            {
                // Exceptions from the switch, the device or the tester all end here, and the
                // method returns false.
                SetAndPrintExceptionError(out errorMessage, e, "Measure_ACP_All_Channels()");
                return false;
            }
        }

    }
}
