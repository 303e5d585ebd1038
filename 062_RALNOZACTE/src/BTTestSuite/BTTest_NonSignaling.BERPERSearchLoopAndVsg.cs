using System;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TestResource;
using RALNOZA.CTE.BT;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        #region Goodput Test
        #region SEARCH LOOP
        /// <summary>
        /// Start the BER Search loop with parameters defined from above
        /// </summary>
        /// <returns>
        ///   TRUE = means sensitivity parameters has been found.
        ///   FALSE = means we had to abort the search for other reasons related to equipment failures.
        /// </returns>
        private BER_SearchResults NS_BER_loop(BlueTooth_PacketType PacketType,
                              double jammer1frequency, double jammer2frequency,
                              double testerpower,
                              double startPower, double stopPower,
                              int numOfPackets,
                              double stepSize,
                              int RxChannel,
                              double BERLimitPercent,
                              double PERLimitPercent,
                              double LPRLimitPercent,
            bool RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain,
            out double LPRPercent)
        {
            BER_SearchResults sensitivityParams = new BER_SearchResults();
            BTRxStatsChannel RxStatReport = new BTRxStatsChannel();

            sensitivityParams.pass = false;

            double start_power_hciSetpower = -999;

            // Reset the inside loop exit variable to false
            berLoopEarlyExit = false;

            bool passTestFlag = false;
            bool failTestFlag = false;
            double currentPowerLevel = startPower;
            // The step sign comes from globalBERLoopSign, so which way "down" goes depends on that
            // value; each step moves by sign times stepSize.
            double currentPowerdelta = (double)globalBERLoopSign;

            double measuredBER = -999;
            double measuredPER = -999;
            LPRPercent = -999;
            double measuredLPR = -999;

            /// Compute the new min values of searchPointBER..x to search for our sensitivity point: we want the
            /// next search point to be within our common start and stop range, but minus the delta.
            /// Then, we need to assign that value to this "next searchpoints var"
            if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
            {
                // All four test types take the same lower bound: startPower minus
                // deltaFromMaxStartPowerForSensitivitySearch. Example: startPower -70 and a delta
                // of 20 give a floor of -90. The loop stops once the level drops below it.
                start_power_hciSetpower = startPower + (deltaFromMaxStartPowerForSensitivitySearch * -1);
            }
            else if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
            {
                start_power_hciSetpower = startPower + (deltaFromMaxStartPowerForSensitivitySearch * -1);
            }
            else if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
            {
                start_power_hciSetpower = startPower + (deltaFromMaxStartPowerForSensitivitySearch * -1);
            }
            else if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
            {
                start_power_hciSetpower = startPower + (deltaFromMaxStartPowerForSensitivitySearch * -1);
            }
            else
            {
                // Any other test type stops the test here, before any generator is turned on.
                throw new WCNCustomException(String.Format("Invalid test type: {0}", rxTestType));
            }

            //Turn on the jammer1 on the Sig gen
            if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
            {
                // For Sensitivity the CW generator carries jammer1; the modulated generator is not
                // used.
                SGDevice.SetFrequency(jammer1frequency, SGFrequencyUnits.Hz);
                SGDevice.EnableRFOutput(true);
            }

            //Setup for Non Signaling ModBlocking
            if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
            {
                ((ISignalGenerator)SGModDevice).SetFrequency(jammer1frequency, SGFrequencyUnits.Hz);
                ((ISignalGenerator)SGModDevice).EnableRFOutput(true);    //Turn on RF

                //Set up SG modulation
                SetSGModulationType(nonsignalingrxTestType, interferenceType, btARBOptionType, LePhyTypeEnum.LE_1M_PHY);
            }

            //Setup for Non Signaling C2I
            if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
            {
                ((ISignalGenerator)SGModDevice).SetFrequency(jammer1frequency, SGFrequencyUnits.Hz);
                ((ISignalGenerator)SGModDevice).EnableRFOutput(true);    //Turn on RF

                //Set up SG modulation
                SetSGModulationType(nonsignalingrxTestType, interferenceType, btARBOptionType, LePhyTypeEnum.LE_1M_PHY);
            }

            //Setup for Non Signaling Intermodulation
            if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
            {
                ((ISignalGenerator)SGModDevice).SetFrequency(jammer1frequency, SGFrequencyUnits.Hz);
                ((ISignalGenerator)SGModDevice).EnableRFOutput(true);    //Turn on RF

                //Set up SG modulation
                SetSGModulationType(nonsignalingrxTestType, interferenceType, btARBOptionType, LePhyTypeEnum.LE_1M_PHY);

                // Intermodulation needs two jammers: the modulated generator on jammer1 and the CW
                // generator on jammer2.
                SGDevice.SetFrequency(jammer2frequency, SGFrequencyUnits.Hz);
                SGDevice.EnableRFOutput(true);
            }

            // The DUT is set up for the burst length once, before the loop; each step reuses this
            // packet count.
            dutInterface.RXBurstConfig(numOfPackets);

            //Start the BER search loop
            do
            {
                //Checking for user abort message from Qtime
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    //Added code to shut off the Sig Gens
                    TurnOffEquipWhenUserAbort();
                }

                //Set the Sig gens amplitude value
                if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
                {
                    // The level is set at the port of the device; path loss for the jammer
                    // frequency is added so the generator output makes up for the cable and
                    // fixture loss.
                    SGDevice.SetAmplitude(currentPowerLevel + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, jammer1frequency));
                }
                //Setup for Non Signaling ModBlocking
                else if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                {
                    ((ISignalGenerator)SGModDevice).SetAmplitude(currentPowerLevel + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, jammer1frequency));
                }
                //Setup for Non Signaling C2I
                else if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
                {
                    ((ISignalGenerator)SGModDevice).SetAmplitude(currentPowerLevel + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, jammer1frequency));
                }
                //Setup for Non Signaling Intermodulation
                else if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                {
                    ((ISignalGenerator)SGModDevice).SetAmplitude(currentPowerLevel + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, jammer1frequency));
                    // For intermodulation both generators follow the same swept level, each with
                    // the path loss at its own frequency.
                    SGDevice.SetAmplitude(currentPowerLevel + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, jammer2frequency));
                }

                //Non-Sig the DUT
                //Enable VSG,Set frey,Set power next
                SetPowerAndGetBERPERWithPacketsNum(PacketType, testerpower, numOfPackets, RxChannel,
                    RFChainEnabled, TxChain, RxChain,
                    ref measuredBER, ref measuredPER, ref measuredLPR, ref RxStatReport);

                // Check the BER,PER results from TC
                string passfail = ((measuredBER > BERLimitPercent) || (measuredPER > PERLimitPercent)
                    || (measuredLPR > LPRLimitPercent))
                    ? "Fail"
                    : "Pass";

                // Print the results in the QT GUI box
                QTALogMgr.Log(string.Format("{0:0.00}\t{1:0}/{2:0}\t\t\t{3:0.00}\t",
                    /*0*/ currentPowerLevel,
                    /*1*/ RxStatReport.packetReceived,
                    /*2*/ numOfPackets,
                    /*3*/ measuredBER)
                    + passfail);

                //PARAMETER DEFINITIONS FOR THE INTERNAL FLAGS AND WHAT THEY SHOW RESPECIVELY !!!
                //LOGIC PARAMETER: passFlag = If passFlag is true, we went above the minimum operating power and started to "fine search" for our
                //                            sensitivity point. The "fine search point" being if we have true, then we will loop below our minumpoint
                //                            to find where the waveform fails or we hit the overr limit set for BER and stop the search.
                //
                //                            passFlag also logicly show that we havent passed the particular sensitivty point limit for the BER hence
                //                            we then determine which way our search point is going.  If it is false we keep going upward to get above
                //                            the BER limit set by the user, and then we move on to finely searching from that point towards lower powers.
                //
                //LOGIC PARAMETER: failFlag = If failFlag is true, we went below the minimum operating power and started to " fine search" for our
                //                            sensitivity point. The "fine search point" being if we have true, then we will loop below BER limit to
                //                            get above the BER test limit. This also logicly show that we havent passed the particular sensitivty point
                //                            limit for BER hence we then determine which way our search point is going. If false we keep going down to
                //                            find the minimum operating power, then move on to finely tune our search above the minum.                      


                //RESULTS IF WE PASS THE CURRENT BER LIMIT
                if (passfail == "Pass")
                {
                    passTestFlag = true;
                    sensitivityParams.goodPower = currentPowerLevel;
                    sensitivityParams.measuredBER = measuredBER;
                    sensitivityParams.measuredFER = measuredPER;
                    LPRPercent = measuredLPR;
                    sensitivityParams.pass = true;

                    //Determine if we are going to fail or pass
                    //If we are passing and we had previously failed, then we never will want to jump again
                    //back below the failure point unless we changed the overall path for the Good/Bad sensitivity points.
                    //If fail test flag is false, then we can go DOWN in the current power level.
                    //else random bad things happen when the power level is out of bounds
                    if (failTestFlag == false)
                    {
                        // Step down only while no failure has been seen. Once the search has
                        // crossed from fail to pass it must not move again, or it would bounce
                        // between the two points instead of stopping on the pair.
                        currentPowerLevel = currentPowerLevel - (currentPowerdelta * stepSize);
                    }
                }
                //RESULTS IF WE FAIL THE CURRENT BER LIMIT
                else
                {
                    failTestFlag = true;
                    sensitivityParams.failedBER = 0.0;
                    sensitivityParams.failedFER = 0.0;
                    sensitivityParams.failedPower = currentPowerLevel;

                    //Determine if we are going to FAIL or PASS
                    //If we are failing and we had previously passed, then we will never want to jump back above the pass point
                    //unless we change the overall path for the Good/Bad sensitivty points.
                    //If pass test flag is false, then we can go UP in the current power level
                    //else random bad things happen when the power level is out of bounds
                    if (passTestFlag == false)
                    {
                        // Step up only while no pass has been seen; after a pass followed by a
                        // failure the level is held and the loop ends on the check below.
                        currentPowerLevel = currentPowerLevel + (currentPowerdelta * stepSize);
                    }

                }

                //Determine if we met our sensitivity parameters.
                //If we passed our test, and we passed our minimum sensitivity operating point, then
                //tell the algorithm we are finished and return this info out.
                if ((passTestFlag == true) && (failTestFlag == true))
                {
                    // A pass and a fail have both been seen, so goodPower and failedPower now
                    // bracket the sensitivity point and the search is done. This exit, like the
                    // early exits, reaches the code that turns off the generators and the
                    // tester.
                    break;
                }

                // Chcek if our power level has reached or exceeded the stopping Power limit, so we can hault the test suite
                if (currentPowerLevel > stopPower)
                {
                    // This will send an early exit trigger, to tell us our power level has gone out of bounds.
                    berLoopEarlyExit = true;
                    QTALogMgr.Log(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                    // The early exits still reach the shutdown code below, so the generators and
                    // tester are turned off; the last argument marks this as an early exit with
                    // the level above stopPower.
                    sensitivityParams = new BER_SearchResults(sensitivityParams.goodPower, sensitivityParams.failedPower,
                        sensitivityParams.measuredBER, sensitivityParams.failedBER,
                        sensitivityParams.measuredFER, sensitivityParams.failedFER, true);//earlyExit = true
                    break;
                    //Here we earlyExit because we hit the end of our power range before we found a good point.
                }
                //Determine if we are at our search limit, meaning we hit our start power range for the search, and never
                //found our BER fail conditions.
                //Compute the new min values of searchPoint's BER..x to search for our sensitivity point: we want the
                //next search point to be within our common start and stop range, but minus the delta
                //Then, we need to assign that value to this "next searchpoints var"
                else if (currentPowerLevel < start_power_hciSetpower)
                {
                    // This will send an early exit trigger, to tell us our power level has gone out of bounds.
                    berLoopEarlyExit = true;
                    QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", start_power_hciSetpower));
                    // The level fell below the lower bound without any failure. The result carries
                    // false in the early-exit slot, unlike the stopPower exit.
                    sensitivityParams = new BER_SearchResults(sensitivityParams.goodPower, sensitivityParams.failedPower,
                        sensitivityParams.measuredBER, sensitivityParams.failedBER,
                        sensitivityParams.measuredFER, sensitivityParams.failedFER, false);
                    break;
                    //Here we earlyExit because we hit the beginning of our power range before we found a good point.
                }
            } while (currentPowerLevel >= start_power_hciSetpower); //Go until we are outside of our power level bounds
        #endregion

            // Turn off Sig gens
            if ((nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance))
            {
                SGDevice.EnableRFOutput(false);
            }
            //Turn off the SG Mod
            else if ((nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance))
            {
                ((ISignalGenerator)SGModDevice).EnableRFOutput(false);
            }
            //Turn off the SG Mod
            else if ((nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance))
            {
                ((ISignalGenerator)SGModDevice).EnableRFOutput(false);

            }
            //Turn off the SG Mod and the jammer 1 on sig gen
            else if ((nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance))
            {
                SGDevice.EnableRFOutput(false);
                ((ISignalGenerator)SGModDevice).EnableRFOutput(false);

            }

            //Turn off the BT tester
            BTTestBox_NonSignaling.VSGEnableRF(false, 0);

            return sensitivityParams;
        }
        #endregion

        /// These are the BER test functions only for setting power and reading back the BER/PER/LPR Stuff
        #region SPECIFIC BER TEST FUNCTIONS     

        /// <summary>
        /// Sets up the waveform for TX burst near by gap startPower
        /// </summary>
        /// <param name="startPower">level for initial HCI check</param>
        /// <param name="BER">float returned for test limit analysis, set by reference</param>
        /// <param name="PER">FLOAT returned for test limit analysis, set by reference</param>
        private void SetPowerAndGetBERPERWithPacketsNum(BlueTooth_PacketType packetType, double startPower, int coursePktCount,
            int channel,
            bool RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain,
            ref double BER, ref double PER, ref double LPR,
            ref BTRxStatsChannel c)
        {
            // Set waveform properties and turn on Rf
            BTTestBox_NonSignaling.VSGSet(2402 + channel, (startPower + GetPathLoss(BTStationCalPathName, channel)));

            // RF is turned off right after the level is set so that no packets go out until the
            // DUT has been reset and put into receive.
            BTTestBox_NonSignaling.VSGEnableRF(false, 0);

            /// Move the following HCI reset and RX stats BEFORE enabling 
            /// the VSG, so that DUT is in 'Rx' mode before Burst Tx 
            /// begins.  This will reduce the risk of losing last few 
            /// packets at the end of the test suite that are not well
            /// received by the DUT, which could result in BER variation
            /// in subsequent Tx test using same suite.

            // Ensure DUT in default mode
            dutInterface.HCIReset();

            // Set RF chain id
            if (RFChainEnabled)
            {
                // The RF chain must be set after HCIReset, since the reset returns the DUT to its
                // default mode.
                dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);
            }

            /// Move the following Thread.Sleep() before DUT Rx 
            /// to make sure DUT in Rx before Burst tx beginning
            System.Threading.Thread.Sleep(200);
            // The sleeps before and after starting receive give the DUT time to settle and be
            // listening before the burst starts.
            DutStartRxBurst(channel, packetType);
            System.Threading.Thread.Sleep(200);

            // send RF and wait for it to finish
            BTTestBox_NonSignaling.VSGEnableRF(true, coursePktCount);
            // The RX stats are read only after the tester reports the burst has been sent, so the
            // counts cover the whole burst.
            BTTestBox_NonSignaling.VSGSentDone();

            // get BER and PER
            GetBERPERWithSpecificNumber(packetType, coursePktCount, ref BER, ref PER, ref LPR, ref c);
        }

        /// <summary>
        /// Query DUT for RxStats
        /// Compute the BER from the FMHCI results
        /// </summary>
        private void GetBERPERWithSpecificNumber(BlueTooth_PacketType PacketType,
            int NumberOfPackets, ref double BER, ref double PER, ref double LPR,
            ref BTRxStatsChannel c)
        {
            // c is replaced with fresh stats for this step; the caller logs its packetReceived.
            c = GetRxStats();
            ushort packetLength = GetPacketLength(PacketType);
            // BER is bit errors per received packet divided by the packet's bits, as a percent.
            // Example: 40 bit errors over 100 received packets of 27 bytes gives (40/100)/216*100
            // = 0.185%. If no packets were received the division by zero gives NaN or infinity
            // rather than an exception, and the all-access-error check below then replaces it with
            // 999.
            BER = (((double)c.totalPacketBitErrors / (double)c.packetReceived) / (packetLength * 8)) * 100.0;
            BER = Math.Round(BER, 8);

            // When every received packet had an access error there are no usable bits, so BER is
            // forced to 999, far above any limit, to make the step count as a failure.
            if (c.packetAccessError == c.packetReceived)
            {
                BER = 999;
            }


            //PER percent
            int numOfPacketsGood = (int)(c.packetReceived - c.packetAccessError);
            // PER is counted against the packets sent, not the packets received, so lost packets
            // count as errors too. Example: 200 sent, 190 received, 5 access errors gives 185 good
            // and (200-185)/200*100 = 7.5%.
            PER = (((double)(NumberOfPackets - numOfPacketsGood)) / NumberOfPackets) * 100;

            // LPR percent
            LPR = (((double)(NumberOfPackets - c.packetReceived)) / NumberOfPackets) * 100;
        }

        #endregion //BER SPECIFIC 

        /// <summary>
        /// Always throws after shutting the equipment down, so a user abort in the search loop
        /// never returns to it.
        /// </summary>
        private void TurnOffEquipWhenUserAbort()
        {
            //Turn off the sig gens
            //Added code to shut off the Sig Gens effectively on the user abort
            if ((nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance))
            {
                // The amplitude is set to the off level before RF is disabled, and the same order
                // is used for each generator on abort.
                SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                SGDevice.EnableRFOutput(false);
            }
            //Turn off the SG Mod
            if ((nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance))
            {
                ((ISignalGenerator)SGModDevice).SetAmplitude(sigGenTurnOffAmplitudeLevel);
                // The ARB playback on the modulated generator is stopped as well as its RF output.
                SGModDevice.DMOD_EnableARB(false);
                ((ISignalGenerator)SGModDevice).EnableRFOutput(false);
            }
            //Turn off the SG Mod
            if ((nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance))
            {
                ((ISignalGenerator)SGModDevice).SetAmplitude(sigGenTurnOffAmplitudeLevel);
                SGModDevice.DMOD_EnableARB(false);
                ((ISignalGenerator)SGModDevice).EnableRFOutput(false);

            }
            //Turn off the SG Mod and the jammer 1 on sig gen
            if ((nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance))
            {
                // Intermodulation uses both generators, so both are shut down.
                SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                SGDevice.EnableRFOutput(false);
                ((ISignalGenerator)SGModDevice).SetAmplitude(sigGenTurnOffAmplitudeLevel);
                SGModDevice.DMOD_EnableARB(false);
                ((ISignalGenerator)SGModDevice).EnableRFOutput(false);
            }

            // Throw exception to stop the test
            throw new BTException("User aborted the test");
        }

        #region VSG Board
        /// <param name="RX_CHANNEL"> RX Channel 0-78; which is equivalent to 2402-2480 MHz</param>
        /// <param name="PACKET_TYPE"> Bluetooth BR/EDR packet type</param>
        /// <param name="NUMBER_OF_PACKETS">Number of packets the VSG generates. 0 = continuous waveform</param>
        /// <param name="RX_LEVEL">RX power from VSG</param>
        [QTMTest(Description = "Start Rx waveform at non-signaling box")]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets (0 = continuous)", DefaultValue = "200", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "RX power from VSG", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1")]
        public bool StartRxWaveform(out string errorMessage, int RX_CHANNEL, BlueTooth_PacketType PACKET_TYPE, int NUMBER_OF_PACKETS, int RX_LEVEL)
        {
            errorMessage = "";
            try
            {
                ///Important Note on this new code integration and why we are changing the modulation & waveform type
                ///If we set the Modulation Type and the waveform using the current code line below on the NonSignaling Test Box
                ///this will load the waveform "BT_DH1_CHIRP" and set the other parequisite parameters needed to play the playwaveform function later in the code.
                ///
                ///Without load the below code line of BTTestBox_NonSignaling.VSGModulationSet(PACKET_TYPE, false) from over within the "StartRxWaveform" funtion, the "PlayWaveform" function
                ///will not work and the VSG will not transmit the waveform and we will see no tones.
                if (BTTestBox_NonSignaling != null)
                {
                    //Turn on and Load the Waveform for DH1 CHIRP
                    BTTestBox_NonSignaling.VSGModulationSet((RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE, false);
                }

                // The classic channel number maps to frequency as 2402 + channel MHz, for example
                // channel 39 is 2441 MHz. Path loss is looked up by channel number.
                BTTestBox_NonSignaling.VSGSet(2402 + RX_CHANNEL, RX_LEVEL + GetPathLoss(BTStationCalPathName, RX_CHANNEL));

                // don't send any packets while configuring
                BTTestBox_NonSignaling.VSGEnableRF(false, NUMBER_OF_PACKETS);

                // actually start sending
                BTTestBox_NonSignaling.VSGEnableRF(true, NUMBER_OF_PACKETS);

                //CONTINUOUS SHOULD NEVER EVER JOIN!!, IF YOU GIVE A NUMBER OF PACKET ITS SHOULD JOIN
                //BESIDES, WE DONT EVER HAVE A CASE WHERE CONTINUOUS NEEDS TO JOIN THE THREAD OR ELSE
                //WE WILL NEVER SEE THE TONES !!!

                if (NUMBER_OF_PACKETS != 0)
                {
                    // With a finite packet count this waits until the burst is sent. With a count
                    // of zero the waveform runs without stopping, so the wait is skipped and the
                    // call returns while it keeps playing.
                    bool flag = true;

                    while (flag)
                    {
                        // This keeps polling with no delay and no timeout until the tester reports
                        // that it is done.
                        if (BTTestBox_NonSignaling.VSGSentDone() == true)
                            break;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "StartRxWaveform()");
                return false;
            }//catch (Exception e)
        }//public bool StartRxWaveform(out string errorMessage, int RX_CHANNEL, BlueTooth_PacketType PACKET_TYPE, int NUMBER_OF_PACKETS, int RX_LEVEL)
        #endregion

        #region VSG Board -LE
        [QTMTest(Description = "Play waveform on LE non-signaling tester")]
        [QTMParameter(ArgumentName = "RX_FREQUENCY", DisplayHint = DisplayHints.NORMAL, Description = "RxFreq (2402-2480)", DefaultValue = "2402", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets (0 = continuous)", DefaultValue = "200", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "RX power from VSG", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = DisplayHints.NORMAL, Description = "LE Payload length extension", DefaultValue = "37", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "WAVEFORM_KEY", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth waveformKey Type", DefaultValue = "BT_LE_PRBS9_37")]
        [QTMParameter(ArgumentName = "PHY_MOD_Params", DisplayHint = DisplayHints.NORMAL, Description = "PHY specific parameters", DefaultValue = "", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "DATA_RATE", ParentName = "PHY_MOD_Params", DisplayHint = DisplayHints.ENUM_LIST, Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY")]
        [QTMParameter(ArgumentName = "WAIT_VSG_SENT", DisplayHint = DisplayHints.NORMAL, Description = "True if want to wait until VSG is sent done, or False if dont want to wait while VSG is sending the packets", DefaultValue = "True", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool EnableBLEVSG(out string errorMessage, int RX_FREQUENCY, Waveform_parameter WAVEFORM_KEY, int NUMBER_OF_PACKETS, int RX_LEVEL, int PACKET_PAYLOAD_LENGTH, string PHY_MOD_Params, LePhyTypeEnum DATA_RATE, bool WAIT_VSG_SENT)
        {
            errorMessage = "";
            try
            {
                BTTestBox_LE.SetLEPhyMode((RALNOZA.TILib.WCNTester.LePhyTypeOptions)DATA_RATE);
                BTTestBox_LE.SetLEPayloadExtension(PACKET_PAYLOAD_LENGTH);
                BTTestBox_LE.VSGLoadWaveform((WAVEFORM_KEY).ToString());
                // LE takes a frequency in MHz, while path loss is looked up by channel offset from
                // 2402. For example 2440 MHz maps to index 38.
                BTTestBox_LE.VSGSet(RX_FREQUENCY, RX_LEVEL + GetPathLoss(BTStationCalPathName, RX_FREQUENCY - 2402));
                BTTestBox_LE.VSGEnableRF(true, NUMBER_OF_PACKETS);

                // The wait only happens for a finite burst and only when the caller asks for it.
                if (WAIT_VSG_SENT && NUMBER_OF_PACKETS != 0)
                {
                    // The first call's result is thrown away; the loop below keeps polling until
                    // it returns true.
                    BTTestBox_LE.VSGSentDone();
                    while (BTTestBox_LE.VSGSentDone() != true) { }
                }

                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "EnableBLEVSG()");
                return false;
            }//catch (Exception e)
        }
        #endregion

        #region VSG OFF
        /// <returns>True if function successful</returns>
        [QTMTest(Description = "Turn VSG off at non-signaling box")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool TurnVSGOff(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // The tester is turned off with a packet count of zero; errors are passed back
                // through errorMessage.
                return TesterVsgEnable(out errorMessage, false, 0);
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "TurnVSGOff()");
                return false;
            }//catch (Exception e)
        }//public bool TurnVSGOff(out string errorMessage)
        #endregion
    }
}
