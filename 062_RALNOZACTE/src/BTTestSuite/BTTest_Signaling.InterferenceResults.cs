/*
 * Measures a Bluetooth receiver's bit, packet and lost-packet error rates while a CW signal
 * generator, a modulated signal generator, or both inject interference, for four signaling RX test
 * types. The method first checks that the ARB option, waveform name and packet type fit the chosen
 * test, picks the interferer modulation, reads the upper limits and prepares the tester through
 * SetupRxSensitivity. With equal start and stop power it measures once at that power, split into
 * runs of 10000 packets when more packets are asked for; otherwise it runs a coarse and then an
 * optional fine BlockingBER_loop search between the two powers. It writes the shared field
 * globalBERLoopSign before measuring, reads berLoopGoodLPR, berLoopEarlyExit and
 * berLoopEarlyExitWithStartPowerLower after a search, and clears the exit flags it acts on. The
 * results come back through out parameters, and any value that is not measured stays at -999.
 */
using System;
using RALNOZA.TestResource;
using QC.QMSLPhone;
using RALNOZA.TILib.WCNTester;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.CTE.BT;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_Signaling : BTTestSuiteCommon
    {
        #region BT Signaling Tests

        /// <summary>
        /// Returns true when a single-power measurement finishes or a search passes, and false when
        /// a search fails. It throws WCNCustomException on an unsupported test setup, a failed
        /// tester setup or a lost connection. InterferenLevel holds the interferer power in dBm, or
        /// the carrier-to-interference ratio for C2I.
        /// </summary>
        protected bool ComputeInterferenceResults(SignalingRxTestType signalingrxTestType, BTARBOptionType btARBOptionType,
                                                   BTPacketType PACKET_TYPE, string ARBFileName, int NumberOfBTConnecttionAttempts, int RX_CHANNEL, int TX_CHANNEL, double SEARCH_POWER_MIN,
                                                   double SEARCH_POWER_MAX, double POWER_RESOLUTION, double POWER_RESOLUTION_COARSE,
                                                   double VSGARBFrequency, double CW_INTERFERER_CHANNEL, bool DIRTY_TX, double RX_LEVEL,
                                                   bool HOPPING, double DefaultTxPower, int COARSE_NUM_PACKETS, int NUMBER_OF_PACKETS,
                                                   out double BIT_ERROR_RATE, out double PACKET_ERROR_RATE, out double LOST_PACKET_RATE, out double InterferenLevel)
        {
            // GFSK is the default, so a test type outside the four handled cases keeps GFSK and
            // leaves globalBERLoopSign unchanged.
            InterferenceType interferenceType = InterferenceType.GFSK;
            // -999 marks a result that was not measured. The exit paths below overwrite it only
            // when they have a value to report.
            BIT_ERROR_RATE = -999;
            PACKET_ERROR_RATE = -999;
            LOST_PACKET_RATE = -999;
            InterferenLevel = -999;

            switch (signalingrxTestType)
            {
                // CW blocking accepts only the Custom ARB option. Any other option is rejected
                // before any instrument is touched.
                case SignalingRxTestType.CWBlockingPerformance:
                    if (btARBOptionType != BTARBOptionType.Custom)
                    {
                        throw new WCNCustomException("Modulated Blocking Performance must be provided with custom waveform name.");
                    }
                    interferenceType = InterferenceType.GFSK;
                    globalBERLoopSign = -1;
                    break;

                // Modulated blocking needs the Waveform option and a non-empty ARB file name. A
                // null ARBFileName would throw NullReferenceException at the Equals call.
                case SignalingRxTestType.ModBlockingPerformance:
                    if (btARBOptionType != BTARBOptionType.Waveform)
                    {
                        throw new WCNCustomException("Modulated Blocking Performance must select test type as waveform.");
                    }

                    if (ARBFileName.Equals(""))
                    {
                        throw new WCNCustomException("Modulated Blocking Performance must be provided with custom waveform name.");
                    }
                    interferenceType = InterferenceType.GFSK;
                    globalBERLoopSign = -1;
                    break;

                // For C2I the interferer modulation depends on the packet type and on whether the
                // modulated generator sits on the receive channel. Packet types other than the
                // seven listed are rejected.
                case SignalingRxTestType.C2IPerformance:
                    globalBERLoopSign = -1;
                    if (PACKET_TYPE == BTPacketType.BT_DH1)
                    {
                        interferenceType = InterferenceType.GFSK;
                    }
                    else if (PACKET_TYPE == BTPacketType.BT_2_DH1 ||
                        PACKET_TYPE == BTPacketType.BT_2_DH3 ||
                        PACKET_TYPE == BTPacketType.BT_2_DH5)
                    {
                        // Bluetooth channel k is at 2402 + k MHz. For example, RX_CHANNEL 39 gives
                        // 2441, and a generator at 2441.0 (or 2441.7, since the cast truncates)
                        // counts as co-channel and gets the same π/4-DQPSK modulation as the
                        // packets. Any other frequency falls back to GFSK.
                        if ((int)VSGARBFrequency == RX_CHANNEL + 2402)
                        {
                            interferenceType = InterferenceType.Pi4DQPSK_2DH5;
                        }
                        else
                        {
                            interferenceType = InterferenceType.GFSK;
                        }
                    }
                    else if (PACKET_TYPE == BTPacketType.BT_3_DH1 ||
                        PACKET_TYPE == BTPacketType.BT_3_DH3 ||
                        PACKET_TYPE == BTPacketType.BT_3_DH5)
                    {
                        // The same co-channel check as above, choosing 8DPSK for the 3-DH packet
                        // family.
                        if ((int)VSGARBFrequency == RX_CHANNEL + 2402)
                        {
                            interferenceType = InterferenceType.DPSK_8_3DH5;
                        }
                        else
                        {
                            interferenceType = InterferenceType.GFSK;
                        }
                    }
                    else
                    {
                        throw new WCNCustomException("C2I Performance doesn't support current packet type. Support packet type: DH1,2DH1,2DH3,2DH5,3DH1,3DH3,3DH5.");
                    }
                    break;

                // Intermodulation is restricted to DH1 packets and always uses a GFSK modulated
                // interferer.
                case SignalingRxTestType.IntermodulationPerformance:
                    if (PACKET_TYPE != BTPacketType.BT_DH1)
                    {
                        throw new WCNCustomException("Intermodulation Performance only support DH1.");
                    }
                    interferenceType = InterferenceType.GFSK;
                    globalBERLoopSign = -1;
                    break;

            }

            // Upper limits for BER, PER and lost-packet rate come from the test parameters and are
            // handed to the tester setup. They are not compared here.
            double ber_limit = QTMInfo.ParamUL("BIT_ERROR_RATE");
            double fer_limit = QTMInfo.ParamUL("PACKET_ERROR_RATE");
            double lpr_limit = QTMInfo.ParamUL("LOST_PACKET_RATE");

            QTALogMgr.Log(" ");
            QTALogMgr.Log(String.Format("RX Channel : {0}", RX_CHANNEL));
            // The CW frequency is logged only for the test types that drive the CW generator, and
            // the modulated frequency only for those that drive the modulated generator.
            // Intermodulation uses both generators, so it logs both.
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance ||
                signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                QTALogMgr.Log(String.Format("CW SG Frequency : {0} MHz", CW_INTERFERER_CHANNEL));
            if (signalingrxTestType == SignalingRxTestType.C2IPerformance ||
                signalingrxTestType == SignalingRxTestType.IntermodulationPerformance ||
                signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                QTALogMgr.Log(String.Format("Mod SG Frequency : {0} MHz", VSGARBFrequency));
            QTALogMgr.Log(String.Format("Power\tBER%\tReceived/Sent\t\tPER%\tLPR%\tresult", new object[0]));
            QTALogMgr.Log(String.Format("---------\t------\t---------------\t\t----------\t------", new object[0]));

            // The tester setup takes at most 10000 packets. For example, a request of 25000 is set
            // up as 10000 here and then measured as two runs further down.
            int PACKETS_TO_SEND = -999;
            if (NUMBER_OF_PACKETS > 10000)
            {
                PACKETS_TO_SEND = 10000;
            }
            else
            {
                PACKETS_TO_SEND = NUMBER_OF_PACKETS;
            }

            // Setup uses the clamped packet count and the station path loss at TX_CHANNEL. A false
            // return skips all measurement and throws at the end of the method.
            if (BTTestBox_Signaling.SetupRxSensitivity(RX_CHANNEL, TX_CHANNEL, PACKET_TYPE, DIRTY_TX, HOPPING, DefaultTxPower, PACKETS_TO_SEND, GetPathLoss(BTStationCalPathName, TX_CHANNEL), RX_LEVEL, ber_limit, fer_limit, lpr_limit))
            {
                GFSKSensitivityResults gfsk_res = new GFSKSensitivityResults();

                //Go/No-Go mode or Single Power mode with Packet numbers not greater than 10000...
                if (SEARCH_POWER_MIN == SEARCH_POWER_MAX)
                {
                    // Exactly 10000 packets goes to the multi-run branch, where it becomes a
                    // single run of 10000.
                    if (NUMBER_OF_PACKETS < 10000)
                    {
                        //sig gen setup for each measurement...
                        //legacy bt
                        if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance ||
                            signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                        {
                            // The CW generator is set to the interferer frequency. Its amplitude
                            // is the wanted level at the receiver plus the path-loss value for
                            // that frequency. For example, -30 dBm with a path loss of 5 gives a
                            // setting of -25.
                            SGDevice.SetFrequency(CW_INTERFERER_CHANNEL, SGFrequencyUnits.MHz);
                            SGDevice.SetAmplitude(SEARCH_POWER_MIN + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, CW_INTERFERER_CHANNEL));
                            // Any exception from turning modulation off is discarded, so the CW
                            // tone is still enabled when that call fails.
                            try
                            {
                                SGDevice.EnableModulation(false);
                            }
                            catch (Exception)
                            {
                           
                            }
                            SGDevice.EnableRFOutput(true);
                        }

                        //bt sig..
                        if (signalingrxTestType == SignalingRxTestType.C2IPerformance ||
                            signalingrxTestType == SignalingRxTestType.IntermodulationPerformance ||
                            signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                        {
                            // The modulated generator is compensated the same way, using the
                            // modulated path's loss at VSGARBFrequency. The modulation is loaded
                            // before the RF output is switched on.
                            SGModDevice.SetFrequency(VSGARBFrequency, SGFrequencyUnits.MHz);
                            SGModDevice.SetAmplitude(SEARCH_POWER_MIN + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, VSGARBFrequency));
                            // The LE_1M_PHY argument is passed for every test type handled here.
                            SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType, LePhyTypeEnum.LE_1M_PHY);
                            SGModDevice.EnableRFOutput(true);
                        }

                        // A connection is made only when the link is down. If it is still down
                        // after the given number of attempts, the test aborts with an exception.
                        if (!BTTestBox_Signaling.IsConnected())
                        {
                            BTTestBox_Signaling.MakeBTConnection(DefaultTxPower, "", NumberOfBTConnecttionAttempts, GetPathLoss(BTStationCalPathName, TX_CHANNEL));

                            if (!BTTestBox_Signaling.IsConnected())
                            {
                                throw new WCNCustomException("Can't make BT conncetion to BT Tester!");
                            }
                        }
                        // The measurement runs at RX_LEVEL with the full NUMBER_OF_PACKETS, which
                        // here is below 10000.
                        BTTestBox_Signaling.MeasureGFSK_BER_FER(RX_LEVEL, NUMBER_OF_PACKETS, out gfsk_res);

                        //sig gen close
                        if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance ||
                            signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                        {
                            // After the measurement the generators are set to the turn-off
                            // amplitude and their outputs are disabled, so nothing is left
                            // transmitting when the method returns.
                            SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                            SGDevice.EnableRFOutput(false);
                        }

                        //bt sig close
                        if (signalingrxTestType == SignalingRxTestType.C2IPerformance ||
                            signalingrxTestType == SignalingRxTestType.IntermodulationPerformance ||
                            signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                        {
                            SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                            SGModDevice.EnableRFOutput(false);
                        }

                        // The pass/fail text comes from the tester's own verdict in gfsk_res, not
                        // from the limits read above.
                        string pass_fail_result = gfsk_res.passFail ? "Pass" : "Fail";
                        QTALogMgr.Log(
                            String.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t\t\t{4:0.00}\t{5:0.00}\t",
                            SEARCH_POWER_MIN, gfsk_res.OverallBER, gfsk_res.pktsReceived,
                            gfsk_res.pktsSent, gfsk_res.OverallFER, gfsk_res.LPR) + pass_fail_result);

                        // The tester's rates are rounded to five decimal places before they are
                        // returned.
                        BIT_ERROR_RATE = Math.Round(gfsk_res.OverallBER, 5);
                        PACKET_ERROR_RATE = Math.Round(gfsk_res.OverallFER, 5);
                        LOST_PACKET_RATE = Math.Round(gfsk_res.LPR, 5);
                        // Blocking and intermodulation report the interferer power itself. C2I
                        // overwrites it with RX_LEVEL minus that power; for example, RX_LEVEL -60
                        // with an interferer at -70 reports 10.
                        if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                        {
                            InterferenLevel = SEARCH_POWER_MIN;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                        {
                            InterferenLevel = SEARCH_POWER_MIN;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                        {
                            InterferenLevel = SEARCH_POWER_MIN;
                            InterferenLevel = RX_LEVEL - SEARCH_POWER_MIN;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                        {
                            InterferenLevel = SEARCH_POWER_MIN;
                        }
                        

                        return true;
                    }
                    else
                    {
                        //send more than 10000 packets in one measurement loop...
                        BIT_ERROR_RATE = 0;
                        // The accumulators start at zero rather than -999 so the per-run rates can
                        // be summed.
                        PACKET_ERROR_RATE = 0;
                        LOST_PACKET_RATE = 0;
                        // Integer division sets the run count. For example, 25000 packets gives 2
                        // runs of 10000, and 10000 gives 1 run.
                        int LOOP_NUMBER = NUMBER_OF_PACKETS / 10000;

                        for (int i = 0; i < LOOP_NUMBER; i++)
                        {
                            // Each run measures exactly 10000 packets. The log line below uses
                            // this value to show the running total.
                            NUMBER_OF_PACKETS = 10000;
                            //sig gen setup for each measurement...
                            //legacy bt
                            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance ||
                            signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                            {
                                // The CW generator is set up inside the loop with the same
                                // frequency and compensated amplitude as in the single-run path.
                                SGDevice.SetFrequency(CW_INTERFERER_CHANNEL, SGFrequencyUnits.MHz);
                                SGDevice.SetAmplitude(SEARCH_POWER_MIN + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, CW_INTERFERER_CHANNEL));
                                try
                                {
                                    SGDevice.EnableModulation(false);
                                }
                                catch (Exception)
                                {

                                }
                                SGDevice.EnableRFOutput(true);
                            }

                            //bt sig..
                            if (signalingrxTestType == SignalingRxTestType.C2IPerformance ||
                                signalingrxTestType == SignalingRxTestType.IntermodulationPerformance ||
                                signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                            {
                                // The modulated generator is reloaded on every run in the same
                                // order: frequency, amplitude, modulation, then output.
                                SGModDevice.SetFrequency(VSGARBFrequency, SGFrequencyUnits.MHz);
                                SGModDevice.SetAmplitude(SEARCH_POWER_MIN + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, VSGARBFrequency));
                                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType, LePhyTypeEnum.LE_1M_PHY);

                                SGModDevice.EnableRFOutput(true);
                            }


                            // A dropped link is reconnected before each run. If reconnection
                            // fails, the loop aborts with an exception.
                            if (!BTTestBox_Signaling.IsConnected())
                            {
                                BTTestBox_Signaling.MakeBTConnection(DefaultTxPower, "", NumberOfBTConnecttionAttempts, GetPathLoss(BTStationCalPathName, TX_CHANNEL));


                                if (!BTTestBox_Signaling.IsConnected())
                                {
                                    throw new WCNCustomException("Can't make BT conncetion to BT Tester!");
                                }
                            }

                            // Each run here measures at RX_LEVEL and re-arms the
                            // generators, because they are switched off at the end of every run.
                            BTTestBox_Signaling.MeasureGFSK_BER_FER(RX_LEVEL, NUMBER_OF_PACKETS, out gfsk_res);

                            // The CW output is disabled after each run, along with a turn-off
                            // amplitude setting.
                            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance ||
                                signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                            {
                                SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                                SGDevice.EnableRFOutput(false);
                            }

                            //bt sig close
                            if (signalingrxTestType == SignalingRxTestType.C2IPerformance ||
                                signalingrxTestType == SignalingRxTestType.IntermodulationPerformance ||
                                signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                            {
                                // The modulated generator is set to the turn-off amplitude and its
                                // output is disabled after each run.
                                SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                                SGModDevice.EnableRFOutput(false);
                            }

                            string pass_fail_result = gfsk_res.passFail ? "Pass" : "Fail";



                            // The running total is 10000 times the number of runs so far. For
                            // example, the second run logs 20000.
                            QTALogMgr.Log(String.Format("Total packets: {0} : ", NUMBER_OF_PACKETS * (i + 1)));

                            QTALogMgr.Log(
                        String.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t\t\t{4:0.00}\t{5:0.00}\t",
                        SEARCH_POWER_MIN, gfsk_res.OverallBER, gfsk_res.pktsReceived,
                        gfsk_res.pktsSent, gfsk_res.OverallFER, gfsk_res.LPR) + pass_fail_result);

                            // Per-run rates are summed here and divided by the run count after the
                            // loop.
                            BIT_ERROR_RATE = BIT_ERROR_RATE + gfsk_res.OverallBER;
                            PACKET_ERROR_RATE = PACKET_ERROR_RATE + gfsk_res.OverallFER;
                            LOST_PACKET_RATE = LOST_PACKET_RATE + gfsk_res.LPR;

                        }

                        // Every run has the same packet count, so the mean of the per-run rates is
                        // the overall rate. For example, runs at 0.1 and 0.3 average to 0.2.
                        BIT_ERROR_RATE = BIT_ERROR_RATE / LOOP_NUMBER;

                        BIT_ERROR_RATE = Math.Round(BIT_ERROR_RATE, 5);
                        PACKET_ERROR_RATE = PACKET_ERROR_RATE / LOOP_NUMBER;
                        PACKET_ERROR_RATE = Math.Round(PACKET_ERROR_RATE, 5);
                        LOST_PACKET_RATE = LOST_PACKET_RATE / LOOP_NUMBER;
                        LOST_PACKET_RATE = Math.Round(LOST_PACKET_RATE, 5);


                        // The summary line logs the averaged BER and FER, and the LPR field of the
                        // last run's result.
                        QTALogMgr.Log(
                        String.Format("\nPower : {0:0.00}\t BER% : {1:0.0000}\t FER% : {2:0.00}\t LPR% : {3:0.00}\t",
                        SEARCH_POWER_MIN, BIT_ERROR_RATE, PACKET_ERROR_RATE, gfsk_res.LPR));

                        // The interference level is reported the same way as in the single-run
                        // path, with C2I given as RX_LEVEL minus the interferer power.
                        if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                        {
                            InterferenLevel = SEARCH_POWER_MIN;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                        {
                            InterferenLevel = SEARCH_POWER_MIN;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                        {
                            InterferenLevel = SEARCH_POWER_MIN;
                            InterferenLevel = RX_LEVEL - SEARCH_POWER_MIN;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                        {
                            InterferenLevel = SEARCH_POWER_MIN;
                        }

                        return true;
                    }

                }
                //sweep mode...
                else
                {
                    // A search only works with at most 10000 packets per point, for both the
                    // coarse and the fine pass, so larger requests must use equal start and stop
                    // powers.
                    if (NUMBER_OF_PACKETS > 10000 || COARSE_NUM_PACKETS > 10000)
                    {
                        throw new WCNCustomException("Packets greater than 10000 is only supported in GoNoGo mode (Make StartPower = StopPower)");
                    }

                    // Only the intermodulation test sets both frequencies, the modulated one first
                    // and the CW one second. All other test types leave the second at -999.
                    double CRITICAL_PATH_FREQ = -999;
                    double CRITICAL_PATH_FREQ2 = -999;

                    //legacy bt
                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                    {
                        CRITICAL_PATH_FREQ = CW_INTERFERER_CHANNEL;
                    }
                    else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        CRITICAL_PATH_FREQ = VSGARBFrequency;
                    }
                    else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                    {
                        CRITICAL_PATH_FREQ = VSGARBFrequency;
                    }
                    else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                    {
                        CRITICAL_PATH_FREQ = VSGARBFrequency;
                        CRITICAL_PATH_FREQ2 = CW_INTERFERER_CHANNEL;
                    }

                    // When both resolutions are equal, the coarse pass uses the full packet count
                    // and is the only pass, because the fine pass below is skipped.
                    if (POWER_RESOLUTION == POWER_RESOLUTION_COARSE)
                    {
                        COARSE_NUM_PACKETS = NUMBER_OF_PACKETS;
                    }

                    // The coarse pass searches from SEARCH_POWER_MIN to SEARCH_POWER_MAX in
                    // POWER_RESOLUTION_COARSE steps, measuring COARSE_NUM_PACKETS at RX_LEVEL for
                    // each point.
                    BER_SearchResults interference_res = BlockingBER_loop(CRITICAL_PATH_FREQ, CRITICAL_PATH_FREQ2, RX_LEVEL,
                                SEARCH_POWER_MIN, SEARCH_POWER_MAX, COARSE_NUM_PACKETS, POWER_RESOLUTION_COARSE, DefaultTxPower, "", NumberOfBTConnecttionAttempts, TX_CHANNEL);

                    if (POWER_RESOLUTION != POWER_RESOLUTION_COARSE)
                    {
                        // The fine pass runs only when the coarse pass passed below the stop
                        // power. It restarts at the coarse goodPower with the fine step and full
                        // packets; for example, coarse steps of 2 returning -30 with a stop of -20
                        // lead to a fine search from -30 to -20 in 0.5 steps.
                        if (interference_res.pass &&
                            interference_res.goodPower < SEARCH_POWER_MAX)
                        {
                            interference_res = BlockingBER_loop(CRITICAL_PATH_FREQ, CRITICAL_PATH_FREQ2, RX_LEVEL,
                                interference_res.goodPower, SEARCH_POWER_MAX, NUMBER_OF_PACKETS, POWER_RESOLUTION, DefaultTxPower, "", NumberOfBTConnecttionAttempts, TX_CHANNEL);
                        }
                    }

                    // On a pass, BER and FER come from the search result, while the lost-packet
                    // rate comes from the shared berLoopGoodLPR field.
                    if (interference_res.pass)
                    {
                        BIT_ERROR_RATE = Math.Round(interference_res.measuredBER, 5);
                        PACKET_ERROR_RATE = Math.Round(interference_res.measuredFER, 5);
                        LOST_PACKET_RATE = Math.Round(berLoopGoodLPR, 5);
                        if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                        {
                            InterferenLevel = interference_res.goodPower;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                        {
                            InterferenLevel = interference_res.goodPower;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                        {
                            InterferenLevel = interference_res.goodPower;
                            InterferenLevel = RX_LEVEL - interference_res.goodPower;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                        {
                            InterferenLevel = interference_res.goodPower;
                        }
                        
                       
                        return true;

                    }
                    else
                    {
                        // When both exit flags are set, the failed-point BER and FER are returned
                        // with -999 for the lost-packet rate and the level. Both flags are cleared
                        // so the next call starts with them false.
                        if (berLoopEarlyExit && berLoopEarlyExitWithStartPowerLower)
                        {
                            BIT_ERROR_RATE = Math.Round(interference_res.failedBER, 5);
                            PACKET_ERROR_RATE = Math.Round(interference_res.failedFER, 5);
                            LOST_PACKET_RATE = -999;
                            InterferenLevel = -999;
                            berLoopEarlyExit = false;
                            berLoopEarlyExitWithStartPowerLower = false;
                            return false;
                        }
                        else if (berLoopEarlyExit)
                        {
                            BIT_ERROR_RATE = Math.Round(interference_res.measuredBER, 5);
                            PACKET_ERROR_RATE = Math.Round(interference_res.measuredFER, 5);
                            LOST_PACKET_RATE = Math.Round(berLoopGoodLPR, 5);
                            InterferenLevel = interference_res.goodPower;
                            berLoopEarlyExit = false;
                            return false;
                        }
                        // A failed search without an early exit leaves every output at -999.
                        return false;
                    }

                }
            }
            else
            {
                // A failed tester setup becomes an exception tagged with the current test name, so
                // no result values are returned.
                string errMsg = QTMInfo.CurrentTestName + ":Failed to setup ReceiverPerformance";
                throw new WCNCustomException(errMsg);
            }


        }
        #endregion
    }

}
