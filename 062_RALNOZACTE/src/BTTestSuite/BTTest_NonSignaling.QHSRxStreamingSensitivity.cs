namespace RALNOZA.CTE.BTTestSuite
{
    using System;
    using RALNOZA.CTE.BT;
    using RALNOZA.TestResource;
    using RALNOZA.TILib.WCNTester;
    using RALNOZA.QTMDotNetKernelInterface;
    using System.IO;

    /// <summary>
    /// Non-Signaling BT TestSuite class
    /// </summary>
	public partial class BTTest_NonSignaling : BTTestSuiteCommon
	{
        #region RX test cases
        /// <summary>
        /// TP/RCV-QHS-02 Receiver streaming sensitivity
        /// </summary>
        /// <param name="RX_CHANNEL">RX channel</param>
        /// <param name="SWITCHBOX_PATH">Selects the RF path to use for testing</param>
        /// <param name="SEARCH_POWER_START">Start Power when search through the power level</param>
        /// <param name="SEARCH_POWER_STOP">End Power when search through the power level, must differ from the start power</param>
        /// <param name="NUMBER_OF_PACKETS_PER_STAGE">Packets per stage, for example 780:1500:3000:4500:6000</param>
        /// <param name="PACKETS_IN_ERROR_PER_STAGE">Allowed packets in error per stage, for example 0:1:3:9:15</param>
        /// <param name="PACKET_ERROR_RATE">Packet Error Rate in percentage, 30.8% if packet integrity is off</param>
        /// <param name="RX_LEVEL">Sensitivity Power Level</param>
        /// <param name="POWER_RESOLUTION">step size for PER fine search loop</param>
        /// <param name="POWER_RESOLUTION_COARSE">step size for BER coarse search loop</param>
        /// <param name="PACKET_INTEGRITY">Enable Packet Integrity</param>
        /// <param name="DIRTY_TX">Use Dirty Tx for DUT</param>
        /// <param name="DATA_RATE">PHY options</param>
        /// <param name="USE_STABLE_MODULATION">Use stable modulation index</param>
        /// <param name="errorMessage">Error string from exception</param>
        /// <param name="PACKET_PAYLOAD_LENGTH">LE Payload length extension</param>
        /// <returns>True if a passing sensitivity level was found</returns>
        [QTMTest(Description = "TP/RCV-QHS-02 Receiver streaming sensitivity")]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, Description = "RX channel (0-39),BLE channels (0=2402 MHZ, 39=2480MHz)", DefaultValue = "0", IOType = QTMDotNetKernelInterface.ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = QTMDotNetKernelInterface.DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = QTMDotNetKernelInterface.ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_START", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = QTMDotNetKernelInterface.ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = QTMDotNetKernelInterface.ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS_PER_STAGE", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, Description = "Number of packets per stage", DefaultValue = "760:1500:3000:4500:6000", IOType = QTMDotNetKernelInterface.ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKETS_IN_ERROR_PER_STAGE", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, Description = "Allowed packets in error per stage", DefaultValue = "0:3:13:24:36", IOType = QTMDotNetKernelInterface.ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for PER fine search loop")]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, Description = "PER in percent, if packet integrity is on, the limit would be 50% to 65.4%", DefaultValue = "", IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "%", UpperLimit = "30.8", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, Description = "Sensitivity Power Level", UnitOfMeasure = "dBm", UpperLimit = "-70", LowerLimit = "-70", IOType = QTMDotNetKernelInterface.ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PACKET_INTEGRITY", DisplayHint = QTMDotNetKernelInterface.DisplayHints.CHECK, Description = "LE packet integrity is on or off,not valid if using waveforms", DefaultValue = "False", IOType = QTMDotNetKernelInterface.ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.CHECK, Description = "Dirty mode,not valid if using waveforms", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DATA_RATE", DisplayHint = QTMDotNetKernelInterface.DisplayHints.ENUM_LIST, Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY", IOType = QTMDotNetKernelInterface.ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "USE_STABLE_MODULATION", DisplayHint = QTMDotNetKernelInterface.DisplayHints.CHECK, Description = "Use stable modulation index", UnitOfMeasure = "", DefaultValue = "No", IOType = QTMDotNetKernelInterface.ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, Description = "LE Payload length extension", DefaultValue = "37", IOType = QTMDotNetKernelInterface.ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = QTMDotNetKernelInterface.ParameterIOType.Output)]
        
	    public bool Measure_QHS_Rx_Streaming_Sensitivity(
            int RX_CHANNEL, 
            BTPathType SWITCHBOX_PATH, 
            double SEARCH_POWER_START,
            double SEARCH_POWER_STOP,
	        string NUMBER_OF_PACKETS_PER_STAGE,
            string PACKETS_IN_ERROR_PER_STAGE,
            out double PACKET_ERROR_RATE, 
            out double RX_LEVEL, 
            double POWER_RESOLUTION, 
            double POWER_RESOLUTION_COARSE,
            bool PACKET_INTEGRITY, 
            bool DIRTY_TX, 
            LePhyTypeEnum DATA_RATE,
            bool USE_STABLE_MODULATION,
            out string errorMessage,
            int PACKET_PAYLOAD_LENGTH = 37
            )
		{
            // -999 marks the outputs as not measured. The outputs keep this value when the search
            // fails before any pass, or when an exception is thrown.
            PACKET_ERROR_RATE = -999;
            RX_LEVEL = -999;
            errorMessage = "";
            string testScriptPath = "";

            try
            {
                // This field is set by the PER loop when the final-stage limit is exceeded. It
                // would otherwise carry over from an earlier run and end the stages early.
                earlyExitForMultiStage = false; // reset variable on each execution.

                RxTestType rxTestType = RxTestType.Sensitivity;
                /*
                 * IsQTISCPIDirty and isQTISCPIPER are needed because the VSG and DUT Packet counts work differently,
                 * if in QTISCPI only mode and these are enabled the number of packets are multiplied accordingly
                 */
                phyType = DATA_RATE;
                // The PER loop and the tester helpers read these fields, not parameters.
                this.rxTestType = rxTestType;
                bool isQTISCPIDirty = false, isQTISCPIPER = false;

                // Parse the packets strings
                string[] numberOfPacketsString = NUMBER_OF_PACKETS_PER_STAGE.Split(new char[] { ':' });
                string[] errInPacketsString = PACKETS_IN_ERROR_PER_STAGE.Split(new char[] { ':' });

                // Each stage pairs a packet count with an allowed-error count, so both lists must
                // have the same length. An empty string still splits into one item, which then
                // fails to parse and ends in the catch below.
                if (numberOfPacketsString.Length != errInPacketsString.Length)
                {
                    throw new BTException(
                        "Number of items in NUMBER_OF_PACKETS_PER_STAGE and PACKETS_IN_ERROR_PER_STAGE does not match");
                }

                // The last item is the error limit applied to every stage through the PER loop.
                // Any stage that exceeds it stops the multi-stage search.
                Int32 finalStagePacketErr = Int32.Parse(errInPacketsString[errInPacketsString.Length - 1]);

                ushort fPackets = 0;
                ushort cPackets = 0;
                RX_CHANNEL = RX_CHANNEL * 2; // BT channel representation in tester is in groups of 2. one channel valid, next not valid.

                // setup switch to correct path
                SetRFSwitchPath(SWITCHBOX_PATH);
                // With NONE, the cal path name from an earlier test is kept.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                if (BTTestBox_LE != null)
                    BTTestBox_LE.SetLEPhyMode((RALNOZA.TILib.WCNTester.LePhyTypeOptions)phyType);

                if (BTTestBox_LE != null)
                {
                    if (DIRTY_TX)
                    {
                        BTTestBox_LE.SetLEDirtyOrClean(true, out isQTISCPIDirty);
                    }
                    else
                    {
                        BTTestBox_LE.SetLEDirtyOrClean(false, out isQTISCPIDirty);
                    }

                    if (PACKET_INTEGRITY)
                    {
                        BTTestBox_LE.SetPERIntegrity(true, out isQTISCPIPER);
                    }
                    else
                    {
                        BTTestBox_LE.SetPERIntegrity(false, out isQTISCPIPER);
                    }

                    BTTestBox_LE.SetLEStableModulation(USE_STABLE_MODULATION);
                    BTTestBox_LE.SetLEPayloadExtension(PACKET_PAYLOAD_LENGTH);

                    // change waveform and modulation here:
                    BTTestBox_LE.VSGLoadWaveform(testScriptPath); 
                }


                // RF is switched off before the first stage. The PER loop sets the level it needs
                // for each step.
                BTTestBox_LE.VSGEnableRF(false, 1);

                QTALogMgr.Log(" ");
                QTALogMgr.Log(string.Format("RX Channel : {0}", RX_CHANNEL));

                QTALogMgr.Log(string.Format("Power\tPER%\t\tBad/Total\tResult", "Power", "PER%", "Bad/Total", "Result"));
                QTALogMgr.Log(string.Format("---------\t------\t\t--------------\t---------",
                                            "---------", "------", "--------------", "---------"));

                // Each stage starts from the last good level of the stage before, because
                // SEARCH_POWER_START is moved further down.
                for (int stage = 0; stage < errInPacketsString.Length; stage++)
                {
                    fPackets = ushort.Parse(numberOfPacketsString[stage]);
                    cPackets = ushort.Parse(numberOfPacketsString[stage]);

                    if (isQTISCPIPER)
                    {

                        // With packet integrity, the tester count is doubled later, so the stage
                        // count is halved here first. For example, 760 becomes 380. An odd count
                        // loses one packet to integer division.
                        fPackets = (ushort)(fPackets / 2);
                        cPackets = (ushort)(cPackets / 2);
                    }

                    // This index is 1 for stable modulation and 0 otherwise. It is reset to 0 in
                    // finally.
                    modulationIndexForRxTests = USE_STABLE_MODULATION ? 1 : 0;

                    // In dirty mode, the tester count is multiplied by 20 later, so each count is
                    // raised to at least 20 and divided by 20 first. For example, 760 gives 38,
                    // and 30 gives 1, which is counted back as 20. If integrity halving also ran,
                    // 760 gives 380 and then 19.
                    if (isQTISCPIDirty)
                    {
                        if (cPackets < 20)
                        {
                            QTALogMgr.Log(
                                string.Format("Minimum Coarse Number of packets must be 20"));
                            cPackets = 20;
                        }

                        if (fPackets < 20)
                        {
                            QTALogMgr.Log(string.Format("Minimum Fine Number of packets must be 20"));
                            fPackets = 20;
                        }

                        fPackets = (ushort)(fPackets / 20);
                        cPackets = (ushort)(cPackets / 20);
                    }
                    

                    // Only the JTAG DUT is given the packet count directly, and here it gets the
                    // fine count.
                    if (dutInterface is BTDUT_JTAG)
                    {
                        ((BTDUT_JTAG)dutInterface).SetNumPackets(fPackets);
                        ((BTDUT_JTAG)dutInterface).SetPayloadLength(PACKET_PAYLOAD_LENGTH);
                    }

                    ushort handle;
                    // Any LE test still running on the DUT is ended before the stage begins.
                    dutInterface.BT_LE_Test_End(out handle);

                    // very start and stop power cannot be same, will get into an infinite loop of producing good power and bad power levels
                    // Later stages may start at the stop power that an earlier stage passed at.
                    if (stage == 0 && SEARCH_POWER_START == SEARCH_POWER_STOP)
                    {
                        throw new BTException("Start and Stop search power cannot be same for this test");
                    }
                    else if (rxTestType == RxTestType.Sensitivity)
                    {
                        globalBERLoopSign = 1; //sensitivity refers to MIN input level, -70 dBm

                        if (SEARCH_POWER_START < SEARCH_POWER_STOP)
                        {
                            throw new Exception("For sensitivity test, start power needs to be bigger than stop power.");
                        }

                    }
                    else if (rxTestType == RxTestType.MaxInput)
                    {
                        globalBERLoopSign = -1;

                        if (SEARCH_POWER_START > SEARCH_POWER_STOP)
                        {
                            throw new Exception("For max input test, start power needs to be smaller than stop power.");
                        }
                    }
                    else
                    {
                        throw new Exception("The receiver test type is not supported.");
                    }

                    // With equal step sizes, the coarse pass is the only pass, so it uses the fine
                    // packet count.
                    if (POWER_RESOLUTION == POWER_RESOLUTION_COARSE)
                    {
                        cPackets = fPackets;
                    }

                    PER_SearchResults coarseResults = PER_loop_Multi_Stage(
                        isQTISCPIDirty,
                        isQTISCPIPER,
                        rxTestType,
                        SEARCH_POWER_START,
                        SEARCH_POWER_STOP,
                        cPackets,
                        RX_CHANNEL,
                        POWER_RESOLUTION_COARSE,
                        Int16.Parse(errInPacketsString[stage]),
                        finalStagePacketErr);

                    // The fine search starts from the coarse good level and uses the finer step,
                    // and it runs only when coarse found a pass. Its result replaces the coarse
                    // one.
                    if (POWER_RESOLUTION != POWER_RESOLUTION_COARSE && coarseResults.pass)
                    {
                        PER_SearchResults fineResults = PER_loop_Multi_Stage(
                            isQTISCPIDirty,
                            isQTISCPIPER,
                            rxTestType,
                            coarseResults.goodPower,
                            SEARCH_POWER_STOP,
                            fPackets,
                            RX_CHANNEL,
                            POWER_RESOLUTION,
                            Int16.Parse(errInPacketsString[stage]),
                            finalStagePacketErr);

                        coarseResults = fineResults;
                    }

                    if (coarseResults.pass)
                    {
                        PACKET_ERROR_RATE = coarseResults.measuredPER;
                        RX_LEVEL = coarseResults.goodPower;
                        // The next stage starts at the level that passed here, with more packets.
                        SEARCH_POWER_START = RX_LEVEL;

                        // A pass on the last stage ends the test with a pass. On an earlier stage,
                        // the loop goes on unless the final-stage limit was already exceeded.
                        if (stage == errInPacketsString.Length - 1)
                        {
                            // most likely this is the last stage of the search.
                            return true;
                        }
                        else if (earlyExitForMultiStage == false)
                        {
                            // continue to next stage for progressive BER
                            continue;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // coarseResults.pass != true

                        if (berLoopEarlyExit)
                        {
                            // graceful exit from DUT not sending reports, think this is good, because RX is bad.
                            PACKET_ERROR_RATE = coarseResults.measuredPER;
                            // The fail path still reports the last good power and PER seen, if
                            // there were any. The flag is cleared so later calls start clean.
                            RX_LEVEL = coarseResults.goodPower;
                            berLoopEarlyExit = false;
                            return false;
                        }
                        else if (earlyExitForMultiStage == true)
                        {
                            /* early exit for multi-stage packet error rate search,
                             * skip throwing exception, because already logged
                            **/
                            break;
                        }
                    }

                }
                
                // This is reached after the multi-stage break, or when a stage failed without
                // either early-exit flag being set.
                return false;
            }
            catch (Exception exc)
            {
                SetAndPrintExceptionError(out errorMessage, exc, "Measure_LE_RxSensitivity()");
                return false;
            }
            finally
            {
                // This runs on every exit path. It turns the VSG off and puts the PHY and
                // modulation back to the defaults that other tests expect. A failure in this
                // cleanup replaces errorMessage, so it can hide an earlier error.
                try
                {
                    /* do not cache anything here that can blow up,
                     * clean up to ensure no tests depend on LE RX test, 
                     * TX test is a starting point for everything
                     */
                    string errorMessageLocal = "";
                    TesterLEVsgEnable(out errorMessageLocal, false, 0);
                    phyType = LePhyTypeEnum.LE_1M_PHY;
                    modulationIndexForRxTests = 0;
                    // Any cleanup message is added after the test error, never in its place.
                    errorMessage = errorMessage + errorMessageLocal;
                }
                catch (Exception exc)
                {
                    SetAndPrintExceptionError(out errorMessage, exc, "Measure_LE_RxSensitivity() in finally");  
                }
            }
		}

        /// <summary>
        /// Run the Packet Error Rate loop to find a good or bad power level, applies to all RX tests
        /// </summary>
        /// <param name="isQTISCPIDirty">Tester is in dirty mode, packet count is multiplied by 20</param>
        /// <param name="isQTISCPIPER">Tester uses packet integrity, packet count is multiplied by 2</param>
        /// <param name="rxTestType">Sensitivity or max input test</param>
        /// <param name="startPower">Power level to start the search from</param>
        /// <param name="stopPower">Power level at which the search stops</param>
        /// <param name="numofPackets">Number of packets sent per power level</param>
        /// <param name="channel">RX channel</param>
        /// <param name="stepSize">Power step size</param>
        /// <param name="perLimit">Allowed packets in error for a passing power level</param>
        /// <param name="maxAllowedPacketsInError">Allowed packets in error for the final stage</param>
        /// <returns>Search results with good and failed power levels</returns>
        PER_SearchResults PER_loop_Multi_Stage(
            bool isQTISCPIDirty,
            bool isQTISCPIPER,
            RxTestType rxTestType,
            double startPower,
            double stopPower,
            ushort numofPackets,
            int channel,
            double stepSize,
            double perLimit,
            int maxAllowedPacketsInError)
        {
            // This keeps numofPackets unchanged when neither tester mode is on.
            ushort countedPackets = numofPackets;

            PER_SearchResults searchResults = new PER_SearchResults();
            searchResults.pass = false;

            double per = -999;
            // The flag is cleared on every call. After a call, it only shows how that call ended.
            berLoopEarlyExit = false;

            /* First, determine where the lowest power level is for PER search.
             * This value should be set be to atleast equal to minimum achievable sensitivity(with a little buffer)
             * If start power point does not meet the minimum sensitivity, then PER search takes a huge hit in runtime.
             * Different technologies(BT legacy vs LE) have different tolerance from max input requirements.
             * */
            double lowestPowerLevelToTest = startPower + deltaFromMaxStartPowerForLESensitivitySearch;

            if (rxTestType == RxTestType.Sensitivity)
            {
                // For sensitivity this is the highest power the search may climb to, start plus
                // the configured delta. Going above it with no pass ends the search as a fail.
                lowestPowerLevelToTest = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            }
            else if (rxTestType == RxTestType.MaxInput)
            {
                lowestPowerLevelToTest = startPower + (deltaFromMaxStartPowerForSensitivitySearch*(-1));
            }
            else
            {
                throw new BTException(string.Format("Invalid test type: {0}", rxTestType));
            }

            // The DUT packet count is set again here, because this call may use the coarse count
            // while the stage set the fine one.
            if (dutInterface is BTDUT_JTAG)
            {
                ((BTDUT_JTAG)dutInterface).SetNumPackets(numofPackets);
            }

            bool foundPass = false;
            bool foundFail = false;
            double power = startPower;
            // For sensitivity the sign is 1, so a passing level steps power down and a failing
            // level steps it up. With start -70 and step 2, passes go -70, -72, -74 until the
            // first fail. After that the power no longer moves in that direction.
            double perLoopSign = globalBERLoopSign;
            ushort packetsInError = 0;

            while (true)
            {
                // The abort check runs once per power level, so an abort takes effect between
                // measurements and never in the middle of one.
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    throw new BTException("User aborted the test");
                }

                // The RX command is sent again at every power level, before the tester is set up
                // for that level.
                SendLE_RxCommand(channel);

                // setup the test softbox to SG
                SetupTesterForRxSensitivityLE(channel, power, numofPackets);


                
                // The DUT was asked for numofPackets, but the tester sends packets in groups. This
                // scales the count back up, so GetPER and the limits work on the number actually
                // sent. For example, 38 asked in dirty mode gives 760 counted.
                if (isQTISCPIDirty)
                {
                    countedPackets = (ushort)(numofPackets * 20);
                }
                // Only one multiplier applies, and dirty mode takes precedence when both are on,
                // as the tester then plays the dirty waveform. For example, 19 gives 380 counted.
                else if (isQTISCPIPER)
                {
                    countedPackets = (ushort)(numofPackets * 2);
                }

                // get the DUT PER
                GetPER(countedPackets, ref per, ref packetsInError); 

                // The value checked here is countedPackets minus the count GetPER returned. If it
                // is above the final-stage limit, the attempt counts as a fail for the whole
                // multi-stage search, whatever the per-stage limit of this call is.
                string result = (countedPackets - packetsInError > maxAllowedPacketsInError) ? "Fail" : "Pass";

                if (result == "Fail")
                {
                    // tell the search to exit the stage loop if stage fails.
                    earlyExitForMultiStage = true;
                }

                // This is the same difference, checked against the limit of this stage. This
                // result alone steers the power search. A level can pass here and still set
                // earlyExitForMultiStage above, when the stage limit is looser than the
                // final-stage limit.
                string per_result = (countedPackets - packetsInError) > perLimit ? "Fail" : "Pass";
                

                string s = string.Format("{0:0.00}\t{1:0.0000}\t\t{2:0}/{3:0}\t\t",
                                            power, per, countedPackets - packetsInError, countedPackets) + per_result;
                QTALogMgr.Log(s);

                if (per_result == "Pass")
                {
                    // good power found
                    foundPass = true;
                    searchResults.goodPower = power;
                    searchResults.measuredPER = per;
                    searchResults.pass = true;
                    if (!foundFail)
                    {
                        // Power moves only while no fail has been seen yet. Once both a pass and a
                        // fail exist, the method returns before power is used again.
                        power = power - (perLoopSign * stepSize);
                    }
                }
                else if (per_result == "Fail")
                {
                    // bad power found
                    foundFail = true;
                    searchResults.failedPER = per;
                    searchResults.failedPower = power;
                    if (!foundPass)
                    {
                        power = power + (perLoopSign * stepSize);
                    }
                }

                // return if good and bad power levels have been found
                if (foundFail == true || foundPass == true)
                {
                    // This returns only when both a passing and a failing level have been seen.
                    // goodPower and failedPower are then one step apart, in the order they were
                    // found.
                    if (foundFail == true && foundPass == true)
                    {
                        return searchResults;
                    }
                }

                // this is hitting the exit criteria at start or stop power level
                if (rxTestType == RxTestType.Sensitivity)
                {
                    // The search went below the stop power and never saw a failure. The result is
                    // returned with pass set to true, keeping the last good level, and
                    // berLoopEarlyExit is raised.
                    if (power < stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));

                        return (new PER_SearchResults(
                            searchResults.goodPower,
                            searchResults.failedPower,
                            searchResults.measuredPER,
                            searchResults.failedPER,
                            true)); // stop early due to looking no signal present mode
                    }
                    // this is hitting the exit criteria at start or stop power level
                    else if (power > lowestPowerLevelToTest)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", lowestPowerLevelToTest));
                        return new PER_SearchResults(
                            searchResults.goodPower,
                            searchResults.failedPower,
                            searchResults.measuredPER,
                            searchResults.failedPER,
                            false); // stop early due to non-compliance, no signal present
                    }
                }
                else if (rxTestType == RxTestType.MaxInput)
                {
                    // this is hitting the exit criteria at start or stop power level
                    if (power > stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));

                        return (new PER_SearchResults(
                            searchResults.goodPower,
                            searchResults.failedPower,
                            searchResults.measuredPER,
                            searchResults.failedPER,
                            true)); // stop early due to looking no signal present mode
                    }
                    // this is hitting the exit criteria at start or stop power level
                    else if (power < lowestPowerLevelToTest)
                    {
                        // For max input, going below the lower bound leaves the loop. The fail
                        // result after the loop is then returned.
                        break;
                    }
                }
            }

            berLoopEarlyExit = true;
            QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", lowestPowerLevelToTest));
            return new PER_SearchResults(
                searchResults.goodPower,
                searchResults.failedPower,
                searchResults.measuredPER,
                searchResults.failedPER,
                false); // stop early due to non-compliance, no signal present
        }

        #endregion
	}
}
