/*
 * Measures a Bluetooth receiver's sensitivity or maximum input level in non-signaling mode. A
 * signal generator sends a counted burst of packets at a set level, and the DUT's receive
 * statistics give BER and PER. When start and stop power are equal, the entry method measures one
 * point and logs its verdict. Otherwise it runs a coarse stepped search with BER_loop_packets and,
 * if that passes and the step sizes differ, a finer search from the coarse passing level. Every
 * point goes through SetPowerAndGetBERWithPacketsNum and GetBERWithSpecificNumber. The fields
 * rxTestType, globalBERLoopSign and berLoopEarlyExit carry test type, search direction and
 * limit-hit status between the methods.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;

using RALNOZA.CTE.BT;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.GenericInterface;
using RALNOZA.TestResource;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {

        #region Measure_Enhanced_Rx_Sensitivity
        /// <summary>
        /// BIT_ERROR_RATE (0.1) and PACKET_ERROR_RATE (50) carry UpperLimit values, and the methods
        /// below look up upper limits under these names with QTMInfo.ParamUL to judge each measured
        /// point.
        /// </summary>
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "NONE", Description = "RF Switch Path Type", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DefaultValue = "", Description = "error message from test", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DefaultValue = "BT_DH1", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DefaultValue = "0", Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_START", DefaultValue = "-70", UnitOfMeasure = "dBm", Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", DefaultValue = "-90", UnitOfMeasure = "dBm", Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DefaultValue = "500", Description = "Coarse number of packets required for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DefaultValue = "2000", Description = "Fine number of packets required for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_TEST_TYPE", DefaultValue = "Sensitivity", DisplayHint = DisplayHints.ENUM_LIST, Description = "RX Test Type", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RFChainEnabled", DefaultValue = "No", UnitOfMeasure = "", Description = "Plesae select RF Chain is enabled or not", DisplayHint = DisplayHints.YESNO, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TxChain", DefaultValue = "1", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select Tx ChainID ", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RxChain", DefaultValue = "1", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select Rx ChainID", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_LEVEL", UnitOfMeasure = "dBm", Description = "Sensitivity Power Level", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "RX_PACKETS", DefaultValue = "", Description = "Number of good packets received (Total packets received - packets received with access code errors)", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "BIT_ERROR_RATE", UpperLimit = "0.1", LowerLimit = "0", UnitOfMeasure = "%", DefaultValue = "", Description = "BER in percent", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", UpperLimit = "50", LowerLimit = "0", UnitOfMeasure = "%", DefaultValue = "", Description = "PER in percent", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PACKETS_ACCESS_ERRORS", UnitOfMeasure = "NA", DefaultValue = "", Description = "Number of packets received with access code errors", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PACKETS_HEC_ERRORS", UnitOfMeasure = "NA", DefaultValue = "", Description = "Number of packets received with good access code but with HEC errors", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PACKETS_CRC_ERRORS", UnitOfMeasure = "NA", DefaultValue = "", Description = "Number of packets received with good access code but with CRC errors", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "TOTAL_RX_PACKETS", UnitOfMeasure = "NA", DefaultValue = "", Description = "Total number of packets received (including access code errors)", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "DISABLE_HCI_RESET_AFTER_TEST", DefaultValue = "No", UnitOfMeasure = "", Description = "If Yes, no DUT commands are sent like HCI RESET after test is completed", DisplayHint = DisplayHints.YESNO, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ENABLE_TEST_WITHOUT_EXACT_PER_NO_RX_BURST_CONFIG", DefaultValue = "No", UnitOfMeasure = "", Description = "If Yes, RX BURST CONFIG will use 0, PER number will not be exact, if user wants exact PER number please make this parameter NO", DisplayHint = DisplayHints.YESNO, IOType = ParameterIOType.Input)]
        [QTMTest(Description = "RF/RCV/CA/BV-01/02/06/07/08/10 [Sensitivity, Max input and BER Floor Performance]")]
        public bool Measure_Enhanced_Rx_Sensitivity(out string errorMessage,
                                                    int RX_CHANNEL, double SEARCH_POWER_START, double SEARCH_POWER_STOP,
                                                    BlueTooth_PacketType PACKET_TYPE, int COARSE_NUM_PACKETS,
                                                    int NUMBER_OF_PACKETS, double POWER_RESOLUTION,
                                                    double POWER_RESOLUTION_COARSE, BTTestSuiteCommon.RxTestType RX_TEST_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
                                                    bool RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain, bool DISABLE_HCI_RESET_AFTER_TEST,
                                                    bool ENABLE_TEST_WITHOUT_EXACT_PER_NO_RX_BURST_CONFIG,
                                                    out double BIT_ERROR_RATE, out double RX_LEVEL, out int RX_PACKETS, out double PACKET_ERROR_RATE,
                                                    out int PACKETS_ACCESS_ERRORS, out int PACKETS_HEC_ERRORS, out int PACKETS_CRC_ERRORS, out int TOTAL_RX_PACKETS)
        {
            // Every output starts at -999, so a run that throws or stops before measuring reports
            // that value rather than leftovers.
            errorMessage = "";
            BIT_ERROR_RATE = -999.0;
            PACKET_ERROR_RATE = -999.0;
            RX_LEVEL = -999.0;
            RX_PACKETS = -999;
            PACKETS_CRC_ERRORS = -999;
            PACKETS_ACCESS_ERRORS = -999;
            PACKETS_HEC_ERRORS = -999;
            TOTAL_RX_PACKETS = -999;
            // Stored in a field because BER_loop_packets reads the test type from here, not from a
            // parameter, to choose its power bound and stop checks.
            rxTestType = RX_TEST_TYPE;
            if (BTTestSuiteCommon.BTTestBox_NonSignaling is IOptionalConfigInfo)
            {
                // Scans the tester's optional items for one named "LT ADDRESS" (compared in upper
                // case) and stops at the first match. Each non-matching item resets the value to
                // 0, so a missing entry gives 0, while an empty list leaves the field as it was.
                foreach (IOptionalConfigInfo_ItemInfo optionalConfigInfo_Item in (BTTestSuiteCommon.BTTestBox_NonSignaling as IOptionalConfigInfo).GetItemInfoList())
                {
                    if (optionalConfigInfo_Item.name.ToUpper() == "LT ADDRESS")
                    {
                        // This runs before the try block, so a default value that Byte.Parse
                        // rejects throws out of the method instead of being turned into
                        // errorMessage.
                        ltAddressToUse = Byte.Parse(optionalConfigInfo_Item.defaultValue.ToString());
                        break;
                    }
                    ltAddressToUse = 0;
                }
            }
            else
            {
                ltAddressToUse = 0;
            }

            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);
                // BTStationCalPathName selects the calibration path that GetPathLoss uses for
                // every generator level; with "NONE" the previously set name stays in effect.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }
                BTRxStatsChannel dutBtRxStats = new BTRxStatsChannel();
                if (BTTestBox_NonSignaling != null)
                {
                    BTTestBox_NonSignaling.VSGModulationSet((RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE, false);
                }
                QTALogMgr.Log(" ");
                QTALogMgr.Log(QTMInfo.CurrentTestName);

                QTALogMgr.Log(String.Format("RX Channel : {0}", RX_CHANNEL));
                // The column layout matches the per-point rows logged here and in
                // BER_loop_packets.
                QTALogMgr.Log(String.Format("Power\tBER%\t\tAccess Error/Total\tHEC Errors\tCRC Errors\tResult"));
                
                // Equal start and stop powers mean a single go/no-go measurement at that level,
                // with no search.
                if (SEARCH_POWER_START == SEARCH_POWER_STOP)
                {                    
                    // The reset comes first; chain selection and burst configuration are sent
                    // after it so the reset does not clear them.
                    dutInterface.HCIReset();
                    if (RFChainEnabled)
                    {
                        dutInterface.BT_SET_RF_CHAIN((byte)(int)TxChain, (byte)(int)RxChain);
                    }
                    if (ENABLE_TEST_WITHOUT_EXACT_PER_NO_RX_BURST_CONFIG)
                    {
                        // With the option on, the DUT gets a burst count of 0 instead of the
                        // expected packet count.
                        dutInterface.RXBurstConfig(0);
                    }
                    else
                    {
                        dutInterface.RXBurstConfig(NUMBER_OF_PACKETS);
                    }
                    SetPowerAndGetBERWithPacketsNum(PACKET_TYPE, SEARCH_POWER_START, NUMBER_OF_PACKETS, RX_CHANNEL, ref BIT_ERROR_RATE, ref dutBtRxStats);
                    // Both limits are read from the output parameters' upper limits, 0.1 % BER and
                    // 50 % PER by the attribute defaults.
                    double igBER = QTMInfo.ParamUL("BIT_ERROR_RATE");
                    double igPER = QTMInfo.ParamUL("PACKET_ERROR_RATE");
                    // BER is judged first, and PER is only checked when BER passes, so a point
                    // passes only when both are at or below their limits.
                    string Result = BIT_ERROR_RATE > igBER ? "Fail" : "Pass";
                    RX_LEVEL = SEARCH_POWER_START;
                    // Good packets exclude access-code failures, and PER is counted against the
                    // number sent. Example: 2000 sent, 1900 received, 100 with access errors gives
                    // 1800 good and PER = 200 / 2000 * 100 = 10 %.
                    RX_PACKETS = (int)(dutBtRxStats.packetReceived - dutBtRxStats.packetAccessError);
                    PACKET_ERROR_RATE = (double)(NUMBER_OF_PACKETS - RX_PACKETS) / (double)NUMBER_OF_PACKETS * 100;
                    PACKETS_HEC_ERRORS = (int)dutBtRxStats.hecError;
                    PACKETS_CRC_ERRORS = (int)dutBtRxStats.crcError;
                    PACKETS_ACCESS_ERRORS = (int)dutBtRxStats.packetAccessError;
                    TOTAL_RX_PACKETS = (int)dutBtRxStats.packetReceived;
                    if (Result == "Pass")
                    {
                        Result = PACKET_ERROR_RATE > igPER ? "Fail" : "Pass";
                    }
                    QTALogMgr.Log(String.Format("{0:0.00}\t{1:0.00000000}\t{2:0}/{3:0}\t\t\t{4}\t\t{5}\t\t", SEARCH_POWER_START, BIT_ERROR_RATE, dutBtRxStats.packetAccessError, dutBtRxStats.packetReceived, dutBtRxStats.hecError, dutBtRxStats.crcError) + Result);
                    // Returns true even when Result is "Fail"; the verdict appears only in the log
                    // line, while the outputs carry the measured numbers.
                    return true;
                }
                else
                {
                    // The sign sets which way the search steps after a pass: +1 lowers power for
                    // sensitivity, -1 raises it for max input.
                    if (RX_TEST_TYPE == BTTestSuiteCommon.RxTestType.Sensitivity)
                    {
                        globalBERLoopSign = 1;
                        if (SEARCH_POWER_START < SEARCH_POWER_STOP)
                        {
                            // Sensitivity searches downward, so start must be at or above stop,
                            // for example -70 to -90 dBm.
                            throw new BTException("For sensitivity test, start power needs to be bigger than stop power.");
                        }
                    }
                    else if (RX_TEST_TYPE == BTTestSuiteCommon.RxTestType.MaxInput)
                    {
                        globalBERLoopSign = -1;
                        if (SEARCH_POWER_START > SEARCH_POWER_STOP)
                        {
                            // Max input searches upward, so start must be at or below stop, for
                            // example -30 to -10 dBm.
                            throw new BTException("For max input test, start power needs to be smaller than stop power.");
                        }
                    }
                    else
                    {
                        throw new BTException("The receiver test type is not supported.");
                    }
                    // With equal step sizes the coarse search uses the fine packet count, and the
                    // check below skips the fine search, so one pass at full count is the whole
                    // search.
                    if (POWER_RESOLUTION == POWER_RESOLUTION_COARSE)
                    {
                        COARSE_NUM_PACKETS = NUMBER_OF_PACKETS;
                    }
                    // RX_PACKETS and PACKET_ERROR_RATE receive the values of the last point
                    // measured; they are replaced further down when a result is reported.
                    BER_SearchResultsNS coarseBERSearchResults = BER_loop_packets(PACKET_TYPE, SEARCH_POWER_START, SEARCH_POWER_STOP, COARSE_NUM_PACKETS,
                                                                RX_CHANNEL, POWER_RESOLUTION_COARSE, RFChainEnabled, TxChain, RxChain, ENABLE_TEST_WITHOUT_EXACT_PER_NO_RX_BURST_CONFIG, out RX_PACKETS, out PACKET_ERROR_RATE);
                    if (POWER_RESOLUTION != POWER_RESOLUTION_COARSE && coarseBERSearchResults.pass)
                    {
                        // The fine search restarts at the coarse passing level with the smaller
                        // step and full packet count. Example: a coarse pass at -84 and fail at
                        // -86 leads to fine points -84, -84.5, -85 and so on until the first
                        // failure.
                        coarseBERSearchResults = BER_loop_packets(PACKET_TYPE, coarseBERSearchResults.goodPower, SEARCH_POWER_STOP, NUMBER_OF_PACKETS,
                                                                    RX_CHANNEL, POWER_RESOLUTION, RFChainEnabled, TxChain, RxChain, ENABLE_TEST_WITHOUT_EXACT_PER_NO_RX_BURST_CONFIG, out RX_PACKETS, out PACKET_ERROR_RATE);
                    }
                    // Error counts are copied whether or not the search passed; they hold the
                    // statistics of the last passing point the search stored.
                    PACKETS_CRC_ERRORS = (int)coarseBERSearchResults.crcErrors;
                    PACKETS_HEC_ERRORS = (int)coarseBERSearchResults.hecErrors;
                    PACKETS_ACCESS_ERRORS = (int)coarseBERSearchResults.accessErrors;
                    TOTAL_RX_PACKETS = (int)coarseBERSearchResults.totalRxPackets;
                    if (coarseBERSearchResults.pass)
                    {
                        BIT_ERROR_RATE = coarseBERSearchResults.measuredBER;
                        RX_LEVEL = coarseBERSearchResults.goodPower;
                        RX_PACKETS = (int)coarseBERSearchResults.measuredPackets;
                        PACKET_ERROR_RATE = coarseBERSearchResults.measuredPER;
                        return true;
                    }
                    else
                    {
                        // A failed search that ended at the power bound still reports whatever the
                        // result held, and the flag is cleared so it does not carry into the next
                        // call.
                        if (berLoopEarlyExit)
                        {
                            BIT_ERROR_RATE = coarseBERSearchResults.measuredBER;
                            RX_LEVEL = coarseBERSearchResults.goodPower;
                            RX_PACKETS = (int)coarseBERSearchResults.measuredPackets;
                            PACKET_ERROR_RATE = coarseBERSearchResults.measuredPER;
                            berLoopEarlyExit = false;
                            return false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Abort requests, invalid test types and direction errors all end here as a false
                // return with errorMessage set.
                SetAndPrintExceptionError(out errorMessage, e, "Measure_Enhanced_Rx_Sensitivity()");
                return false;
            }
            finally
            {
                try
                {
                    // The VSG is always switched off. Its cleanup message fills errorMessage only when
                    // no earlier error is set, and cleanup does not change the return value.
                    string vsgErrorMessage;
                    TesterVsgEnable(out vsgErrorMessage, false, 0);
                    if (String.IsNullOrEmpty(errorMessage))
                    {
                        errorMessage = vsgErrorMessage;
                    }
                    // Unless disabled, the DUT's burst count is cleared and the DUT reset, so the
                    // next test starts without this test's RX configuration.
                    if (!DISABLE_HCI_RESET_AFTER_TEST)
                    {
                        dutInterface.RXBurstConfig(0);
                        dutInterface.HCIReset();
                    }
                }
                catch (Exception e)
                {
                    // An exception during cleanup overwrites any errorMessage set earlier,
                    // including one from the main body.
                    SetAndPrintExceptionError(out errorMessage, e, "Measure_Enhanced_Rx_Sensitivity()");
                }
            }
        }

        /// <summary>
        /// Steps the generator level and measures a point at each level until both a pass and a
        /// fail have been seen, or a bound is crossed. For sensitivity, passing points step down
        /// until the first fail, and the last pass is returned: -70 pass, -72 pass, -74 fail gives
        /// goodPower -72. Failing points step up until the first pass: -70 fail, -68 fail, -66 pass
        /// gives -66. Max input mirrors this. NumberofGoodPackets and PER return the last point's
        /// values.
        /// </summary>
        private BER_SearchResultsNS BER_loop_packets(BlueTooth_PacketType packetType, double startPower, double stopPower, int coursePktCount, int channel, double stepSize,
                                                        bool RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain, bool ENABLE_TEST_WITHOUT_EXACT_PER_NO_RX_BURST_CONFIG, out int NumberofGoodPackets, out double PER)
        {
            BER_SearchResultsNS berSearchResults = new BER_SearchResultsNS();
            NumberofGoodPackets = -999;
            berSearchResults.pass = false;
            double BER = -999.0;
            PER = -999.0;
            double maxPower;
            // Cleared at the start so the caller sees only this search's limit-hit status.
            berLoopEarlyExit = false;
            if (rxTestType == BTTestSuiteCommon.RxTestType.Sensitivity)
            {
                // maxPower bounds the step-back direction taken while no point has passed: above
                // the start for sensitivity and below it for max input, offset by
                // deltaFromMaxStartPowerForSensitivitySearch.
                maxPower = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            }
            else if (rxTestType == BTTestSuiteCommon.RxTestType.MaxInput)
            {
                maxPower = startPower + (deltaFromMaxStartPowerForSensitivitySearch * -1);
            }
            else
            {
                throw new BTException(String.Format("Invalid test type: {0}", rxTestType));
            }
            // The reset, chain selection and burst count are sent before the loop; inside the loop
            // only the reset and chain selection are repeated.
            dutInterface.HCIReset();
            if (RFChainEnabled)
            {
                dutInterface.BT_SET_RF_CHAIN((byte)(int)TxChain, (byte)(int)RxChain);
            }
            if (ENABLE_TEST_WITHOUT_EXACT_PER_NO_RX_BURST_CONFIG)
            {
                dutInterface.RXBurstConfig(0);
            }
            else
            {
                dutInterface.RXBurstConfig(coursePktCount);
            }
            // previousPointPassed records that some point passed, and lastPointUsedRXBurstConfig,
            // despite its name, records that some point failed. Neither is ever cleared, so the
            // loop returns on the first iteration where both are true.
            Boolean previousPointPassed = false;
            bool lastPointUsedRXBurstConfig = false;
            double currentPower = startPower;
            BTRxStatsChannel dutBtRxStats = new BTRxStatsChannel();
            double directionOfBERLoop = globalBERLoopSign;
            double igBER;
            double igPER;
            try
            {
                // Limits are looked up under "BER" and "PER" first, and under the long output
                // names when those lookups throw ArgumentException.
                igBER = QTMInfo.ParamUL("BER");
                igPER = QTMInfo.ParamUL("PER");
            }
            catch (System.ArgumentException)
            {
                igBER = QTMInfo.ParamUL("BIT_ERROR_RATE");
                igPER = QTMInfo.ParamUL("PACKET_ERROR_RATE");
            }

            while (true)
            {
                #region Check for stop/abort message
                // Checked before every point, so an abort ends the search as an exception that the
                // caller turns into a false return.
                if (QTMInfo.CheckForAnyStopAbortMsg) throw new BTException("User aborted the test");
                #endregion
                SetPowerAndGetBERWithPacketsNum(packetType, currentPower, coursePktCount, channel, ref BER, ref dutBtRxStats);
                dutInterface.HCIReset();
                if (RFChainEnabled)
                {
                    dutInterface.BT_SET_RF_CHAIN((byte)(int)TxChain, (byte)(int)RxChain);
                }
                // PER is measured against the requested packet count. For example, 500 sent with
                // 480 good gives (500 - 480) / 500 * 100 = 4 %.
                NumberofGoodPackets = (int)(dutBtRxStats.packetReceived - dutBtRxStats.packetAccessError);
                PER = (double)(coursePktCount - NumberofGoodPackets) / (double)coursePktCount * 100;
                string btrResult = BER > igBER ? "Fail" : "Pass";
                if (btrResult == "Pass")
                {
                    btrResult = PER > igPER ? "Fail" : "Pass";
                }
                QTALogMgr.Log(String.Format("{0:0.00}\t{1:0.00000000}\t{2:0}/{3:0}\t\t\t{4:0}\t\t{5:0}\t\t", currentPower, BER, dutBtRxStats.packetAccessError, dutBtRxStats.packetReceived, dutBtRxStats.hecError, dutBtRxStats.crcError) + btrResult);
                if (btrResult == "Pass")
                {
                    // Each pass overwrites the stored result, so after a run of passes it holds
                    // the last one, the one nearest the failing edge.
                    previousPointPassed = true;
                    berSearchResults.goodPower = currentPower;
                    berSearchResults.measuredBER = BER;
                    berSearchResults.pass = true;
                    berSearchResults.measuredPackets = NumberofGoodPackets;
                    berSearchResults.measuredPER = PER;
                    berSearchResults.hecErrors = dutBtRxStats.hecError;
                    berSearchResults.crcErrors = dutBtRxStats.crcError;
                    berSearchResults.accessErrors = dutBtRxStats.packetAccessError;
                    berSearchResults.totalRxPackets = dutBtRxStats.packetReceived;
                    // Power moves further only until the first failure. A pass seen after a
                    // failure keeps the level, and the return check below ends the search.
                    if (!lastPointUsedRXBurstConfig)
                    {
                        currentPower -= (directionOfBERLoop * stepSize);
                    }
                }
                else
                {
                    lastPointUsedRXBurstConfig = true;
                    // Failure details are kept alongside the last pass so the caller can see both
                    // sides of the edge.
                    berSearchResults.failedBER = BER;
                    berSearchResults.failedPower = currentPower;
                    berSearchResults.failedPackets = NumberofGoodPackets;
                    berSearchResults.failedPER = PER;
                    // Power steps back only while nothing has passed. After a pass, a failure
                    // marks the edge and ends the search.
                    if (!previousPointPassed)
                    {
                        currentPower += (directionOfBERLoop * stepSize);
                    }
                }
                // Both flags true means a pass and a fail have both been seen, so the stored pass
                // is the edge result.
                if (lastPointUsedRXBurstConfig)
                {
                    if (previousPointPassed)
                    {
                        return berSearchResults;
                    }
                }
                if (rxTestType == BTTestSuiteCommon.RxTestType.Sensitivity)
                {
                    // Falling below stop power means every point down to the limit passed. The
                    // search ends as a pass at the last level, for example stop -74 with passes at
                    // -70, -72 and -74 ends when power reaches -76.
                    if (currentPower < stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        // pass is true here even though no failure was seen; berLoopEarlyExit
                        // marks that the stop limit ended the search.
                        return new BER_SearchResultsNS(berSearchResults.goodPower, berSearchResults.failedPower, berSearchResults.measuredBER, berSearchResults.failedBER,
                                                    true, berSearchResults.measuredPackets, berSearchResults.failedPackets, berSearchResults.measuredPER, berSearchResults.failedPER,
                                                    berSearchResults.hecErrors, berSearchResults.crcErrors, berSearchResults.accessErrors, berSearchResults.totalRxPackets);
                    }
                    else if (currentPower > maxPower)
                    {
                        // Rising past maxPower means no level passed. The result is returned with
                        // pass false and only failure details filled by this search.
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", maxPower));
                        return new BER_SearchResultsNS(berSearchResults.goodPower, berSearchResults.failedPower, berSearchResults.measuredBER, berSearchResults.failedBER,
                                                    false, berSearchResults.measuredPackets, berSearchResults.failedPackets, berSearchResults.measuredPER, berSearchResults.failedPER,
                                                    berSearchResults.hecErrors, berSearchResults.crcErrors, berSearchResults.accessErrors, berSearchResults.totalRxPackets);
                    }
                }
                // Mirrors the sensitivity checks with the comparisons reversed, because max input
                // steps upward after passes and downward after failures.
                if (rxTestType == BTTestSuiteCommon.RxTestType.MaxInput)
                {
                    if (currentPower > stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new BER_SearchResultsNS(berSearchResults.goodPower, berSearchResults.failedPower, berSearchResults.measuredBER, berSearchResults.failedBER,
                                                    true, berSearchResults.measuredPackets, berSearchResults.failedPackets, berSearchResults.measuredPER, berSearchResults.failedPER,
                                                    berSearchResults.hecErrors, berSearchResults.crcErrors, berSearchResults.accessErrors, berSearchResults.totalRxPackets);
                    }
                    else if (currentPower < maxPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", maxPower));
                        return new BER_SearchResultsNS(berSearchResults.goodPower, berSearchResults.failedPower, berSearchResults.measuredBER, berSearchResults.failedBER,
                                                    false, berSearchResults.measuredPackets, berSearchResults.failedPackets, berSearchResults.measuredPER, berSearchResults.failedPER,
                                                    berSearchResults.hecErrors, berSearchResults.crcErrors, berSearchResults.accessErrors, berSearchResults.totalRxPackets);
                    }
                }
            }  // end of while true loop.

        }

		/// <summary>
		/// Measures one point. The generator frequency is 2402 + channel MHz, the Bluetooth channel
		/// grid, so channel 39 gives 2441 MHz. The level adds the path loss for the current
		/// calibration path, so a requested -70 dBm with 1.5 dB loss sets the generator to -68.5
		/// dBm.
		/// </summary>
		private void SetPowerAndGetBERWithPacketsNum(BlueTooth_PacketType packetType, double startPower, int coursePktCount, int channel, ref double BER,
															ref BTRxStatsChannel c)
		{
            ((IWCNTesterInterface_BT_WLAN)BTTestBox_NonSignaling).VSGSet(2402 + channel, startPower + GetPathLoss(BTStationCalPathName, channel));
			((IWCNTesterInterface_BT_WLAN)BTTestBox_NonSignaling).VSGEnableRF(false, 0);
			// The generator RF is turned off before the DUT starts receiving, so the counted burst
			// is sent only after the receiver is listening.
			DutStartRxBurst(channel, packetType);
			// A pause lets the DUT settle into receive mode before the generator sends
			// coursePktCount packets.
			Thread.Sleep(200);
			((IWCNTesterInterface_BT_WLAN)BTTestBox_NonSignaling).VSGEnableRF(true, coursePktCount);
			((IWCNTesterInterface_BT_WLAN)BTTestBox_NonSignaling).VSGSentDone();
			// A further pause after the send completes comes before the statistics are read.
			Thread.Sleep(200);
			// Reads statistics and computes BER into the caller's variables through ref, so
			// callers get both the BER and the raw counts.
			GetBERWithSpecificNumber(packetType, coursePktCount, ref BER, ref c);
		}
        /// <summary>
        /// NumberOfPackets is not used; BER comes only from packets the DUT reports as received.
        /// </summary>
        private void GetBERWithSpecificNumber(BlueTooth_PacketType PacketType, int NumberOfPackets, ref double BER, ref BTRxStatsChannel c)
		{
            // Replaces the caller's stats object with the DUT's counts for this burst.
            c = GetRxStats();
            // The packet length is in bytes and is multiplied by 8 below to get bits per packet.
            ushort packetLength = GetPacketLength(PacketType);
            
            // BER in percent = total bit errors / (packets received * bits per packet) * 100
            BER = (double)c.totalPacketBitErrors / (double)c.packetReceived / (double)(packetLength*8) * 100.0;

            // Rounding to 8 decimals matches the precision of the per-point log column.
            BER = Math.Round(BER, 8);
			
            // When every received packet failed its access code, including when none were received
            // and the division gave NaN, BER becomes 999 so the point fails any BER limit.
            if (c.packetAccessError == c.packetReceived)
			{
				BER = 999;
			}
		}
        #endregion


    }
}
