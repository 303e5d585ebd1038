/*
 * Drives receiver tests on a WPAN 15.4 device. It tunes a shared tester and optional CW or ARB
 * jammer generators, asks the DUT to start a receive test and sends a counted burst of packets. It
 * then reads the DUT's receive counters and derives lost-packet, packet-error and bit-error
 * percentages from them. Channels map to frequency as 2405 + (channel − 11) × 5, and every
 * generator level is the requested level plus the station path loss for that path and frequency.
 * The two BER loop methods repeat that measurement while stepping the power until they have seen
 * one passing and one failing level or leave the allowed range. The instruments and DUT object are
 * static and shared by every instance and derived test, while the search settings and the
 * early-exit flag belong to each instance.
 */
using System;
using RALNOZA.TILib.WCNTester;
using System.Xml.Serialization;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.TestResource;



namespace RALNOZA.CTE.WPAN_15p4TestSuite
{
    public class Common
    {
        /// <summary>
        /// Passed to SetVSA together with triggerLevel each time the analyzer is tuned.
        /// </summary>
        protected const double triggerPreTimeout = 0.00001;

        /// <summary>
        /// Set false at the start of each BER loop and true when a loop returns because it crossed
        /// a power bound instead of bracketing a pass and a fail.
        /// </summary>
        protected bool berLoopEarlyExit;
        /// <summary>
        /// Static, so the DUT object made active by the derived class's activation logic is the one
        /// every measurement here talks to.
        /// </summary>
        protected static IWPAN15p4DUT dutInterface;
        protected static IWCNTesterInterface_WPAN_15p4 WPANTestBox;
        protected static ISignalGenerator_arb ARBDevice;
        protected static ISignalGenerator SGDevice;
        /// <summary>
        /// Name of the waveform the ARB generator selects from its memory for C2I jammer runs.
        /// </summary>
        protected string interfereWaveformName = "";

        private static string instrumentConfigFile;
        public static string InstrumentConfigFile
        {
            get
            {
                return instrumentConfigFile;
            }
            set
            {
                instrumentConfigFile = value;
            }
        }

        /// <summary>
        /// The path-name properties below are names handed to QTAStationCalMgr.GetPathLoss to look
        /// up the loss of each signal path.
        /// </summary>
        private static string stationCalibrationFile = @"C:\TALVAVAN\WCN\ProdTests\StationCal\QTA_CalDataFile.xml";
        public static string StationCalibrationFile
        {
            get
            {
                return stationCalibrationFile;
            }
            set
            {
                stationCalibrationFile = value;
            }
        }

        private static string wpan15p4StationCalPathName = "WPAN15p4Path";
        public static string WPAN15p4StationCalPathName
        {
            get
            {
                return wpan15p4StationCalPathName;
            }
            set
            {
                wpan15p4StationCalPathName = value;
            }
        }

        #region CW/ARB
        /// <summary>
        /// Calibration path whose loss is added to the CW generator level in Blocking runs.
        /// </summary>
        private static string wpan_CW_SG_StationCalPathName = "15p4_CWSGPath";
        public static string WPAN_CW_SG_StationCalPathName
        {
            get
            {
                return wpan_CW_SG_StationCalPathName;
            }
            set
            {
                wpan_CW_SG_StationCalPathName = value;
            }
        }

        /// <summary>
        /// Calibration path whose loss is added to the ARB generator level in C2I runs.
        /// </summary>
        private static string wpan_ARB_SG_StationCalPathName = "15p4_ARBSGPath";
        public static string WPAN_ARB_SG_StationCalPathName
        {
            get
            {
                return wpan_ARB_SG_StationCalPathName;
            }
            set
            {
                wpan_ARB_SG_StationCalPathName = value;
            }
        }
        #endregion

        /// <summary>
        /// Converts the channel to a frequency before the lookup: channel 11 gives 2405, channel 15
        /// gives 2425 and channel 26 gives 2480.
        /// </summary>
        protected double GetWPANPathLoss(string pathname, int channel)
        {
            return TestResource.QTAStationCalMgr.GetPathLoss(pathname, (double)(2405 + (channel - 11) * 5));
        }

        protected double GetPathLoss(string pathname, double freq)
        {
            return TestResource.QTAStationCalMgr.GetPathLoss(pathname, freq);
        }                

        /// <summary>
        /// Reference level given to SetVSA on every tune; it is public and static, so a change
        /// affects every later test.
        /// </summary>
        public static double maxRfdBLevel = 21;

        /// <summary>
        /// Tunes the analyzer to the channel frequency and compensates for the WPAN path loss at
        /// that same channel.
        /// </summary>
        protected void SetVSAChannel(int TxChannel)
        {
            WPANTestBox.SetVSA((double)(2405 + (TxChannel - 11) * 5), maxRfdBLevel, GetWPANPathLoss(WPAN15p4StationCalPathName, TxChannel),
                triggerLevel, triggerPreTimeout);
        }

        /// <summary>
        /// Rounds to three decimals using Math.Round's default rule, which sends exact midpoints to
        /// the even digit.
        /// </summary>
        protected double RoundDouble(double item)
        {
            return Math.Round(item, 3);
        }


        /// <summary>
        /// The generator level is the wanted DUT power plus path loss, so −90 dBm wanted with 12 dB
        /// of loss sets −78. RF is left off so that a later step decides when packets go out.
        /// </summary>
        protected void SetupTesterForRxSensitivity(int rxChannel, double powerdBm)
        {
            WPANTestBox.VSGSet((double)(2405 + (rxChannel - 11) * 5), powerdBm + GetWPANPathLoss(WPAN15p4StationCalPathName, rxChannel));

            //default to off
            WPANTestBox.VSGEnableRF(false, 0);
        }



        /// <summary>
        /// Takes one measurement at startPower. It sets the generator with RF off, asks the DUT to
        /// start its receive test, pauses, sends packetCount packets, waits for the send to finish,
        /// pauses again and then reads the counters.
        /// </summary>
        protected void SetPowerAndGetBERWithPacketsNum(WPAN_15p4_PacketType packetType, double startPower, int packetCount, int channel, 
            ref double LPR, ref double PER, ref double BER, ref RxStats rxStats, RxBurstFlagOptions flagOption, int payloadLength)
        {
            WPANTestBox.VSGSet((double)(2405 + (channel - 11) * 5), startPower + GetWPANPathLoss(WPAN15p4StationCalPathName, channel));
            WPANTestBox.VSGEnableRF(false, 0);
            // The receive request comes before RF is enabled, so no packet leaves the generator
            // before the DUT has been asked to receive.
            dutInterface.VS_RxTestRequest(channel, packetType, payloadLength, flagOption);
            System.Threading.Thread.Sleep(200);
            WPANTestBox.VSGEnableRF(true, packetCount);
            WPANTestBox.VSGSentDone();

            System.Threading.Thread.Sleep(200);
            GetBERWithSpecificNumber(packetType, packetCount, ref BER, ref rxStats);

            // LPR counts packets never received, and PER counts packets not received intact. For
            // example, 1000 sent, 980 received and 10 of those with errors gives an LPR of 2% and
            // a PER of (1000 − 970) / 1000 = 3%.
            int lostPackets = packetCount - (int)(rxStats.packetCount);
            LPR = ((double)lostPackets / (double)packetCount) * 100;
            PER = ((double)(packetCount - (int)(rxStats.packetCount - rxStats.packetErrorCount)) / (double)packetCount) * 100;

        }

        protected void GetBERWithPacketsNum(ref double BER, ref RxStats rxStats)
        {
            GetBER(ref BER, ref rxStats);
        }

        /// <summary>
        /// Works like SetPowerAndGetBERWithPacketsNum, but startPower is the jammer level. Blocking
        /// sets the CW generator and C2I sets the ARB generator at jammerFreq, each with its own
        /// path loss, while the wanted signal stays at referencePowerLevel. Other test types set no
        /// jammer and only run the measurement.
        /// </summary>
        protected void SetPowerAndJammerAndGetBERWithPacketsNum(WPAN_15p4_PacketType packetType, double startPower, int packetCount, int channel, RxTestType testType,
           double jammerFreq, double referencePowerLevel, ref double LPR, ref double PER, ref double BER, ref RxStats rxStats, RxBurstFlagOptions flagOption, int payloadLength)
        {
            if (testType == RxTestType.Blocking)
            {
                if (SGDevice != null)
                {
                    SGDevice.SetFrequency(jammerFreq, SGFrequencyUnits.MHz);
                    SGDevice.SetAmplitude(startPower + GetPathLoss(WPAN_CW_SG_StationCalPathName, jammerFreq));
                    SGDevice.EnableRFOutput(true);
                }
                else
                {
                    // Blocking needs SGDevice and C2I needs ARBDevice; a missing generator ends
                    // the step with an exception before the DUT is asked to receive.
                    throw new WPAN_15p4Exception("CW Jammer is not initialized. Run Initialize_CW_ARB_SignalGenerators test");
                }
            }
            else if (testType == RxTestType.C2I)
            {
                if (ARBDevice != null)
                {
                    ARBDevice.SetFrequency(jammerFreq, SGFrequencyUnits.MHz);
                    ARBDevice.SetAmplitude(startPower + GetPathLoss(WPAN_ARB_SG_StationCalPathName, jammerFreq));
                    // Selects the stored interference waveform before modulation, ARB playback and
                    // RF output are turned on.
                    ARBDevice.SelectWaveformFromMemory(interfereWaveformName);
                    ARBDevice.EnableModulation(true);
                    ARBDevice.SetARBOn(true);
                    ARBDevice.EnableRFOutput(true);
                }
                else
                {
                    throw new WPAN_15p4Exception("CW Jammer is not initialized. Run Initialize_CW_ARB_SignalGenerators test");
                }
            }

            // The wanted signal uses the WPAN path at the channel frequency, so between loop steps
            // only the jammer level changes.
            WPANTestBox.VSGSet((double)(2405 + (channel - 11) * 5), referencePowerLevel + GetWPANPathLoss(WPAN15p4StationCalPathName, channel));

            WPANTestBox.VSGEnableRF(false, 0);
            dutInterface.VS_RxTestRequest(channel, packetType, payloadLength, flagOption);
            System.Threading.Thread.Sleep(200);
            WPANTestBox.VSGEnableRF(true, packetCount);
            WPANTestBox.VSGSentDone();

            System.Threading.Thread.Sleep(200);

            GetBERWithSpecificNumber(packetType, packetCount, ref BER, ref rxStats);

            int lostPackets = packetCount - (int)(rxStats.packetCount);
            LPR = ((double)lostPackets / (double)packetCount) * 100;
            PER = ((double)(packetCount - (int)(rxStats.packetCount - rxStats.packetErrorCount)) / (double)packetCount) * 100;
        }




        /// <summary>
        /// BER is 100 × bit errors / (packets × 8 × 20); for example, 40 bit errors over 100
        /// packets gives 4000 / 16000 = 0.25%. With a packet count of zero the division runs in
        /// double and yields infinity or NaN instead of throwing.
        /// </summary>
        protected void GetBERWithSpecificNumber(WPAN_15p4_PacketType PacketType, int NumberOfPackets, ref double BER, ref RxStats stats)
        {
            stats = GetRxStats();
            BER = 100.0 * (stats.bitErrorCount / (((double)stats.packetCount) * 8 * 20.0));
        }

        protected void GetBER(ref double BER, ref RxStats stats)
        {
            stats = GetRxStats();
            BER = 100.0 * (stats.bitErrorCount / (((double)stats.packetCount) * 8 * 20.0));
        }

        /// <summary>
        /// Reads the counters from the currently active DUT and writes each one to the debug log
        /// before returning them.
        /// </summary>
        protected RxStats GetRxStats()
        {
            RxStats stats = new RxStats();
            dutInterface.GetRxStats(out stats);

            QTALogMgr.Debug("===================RX Stats====================");
            QTALogMgr.Debug(string.Format("Packet Count : {0}", stats.packetCount));
            QTALogMgr.Debug(string.Format("Packet Error Count : {0}", stats.packetErrorCount));
            QTALogMgr.Debug(string.Format("Bit Error Count : {0}", stats.bitErrorCount));
            QTALogMgr.Debug(string.Format("RSSI : {0}", stats.rssi));
            return stats;
        }

        /// <summary>
        /// Returns the stop/abort flag; the BER loops query QTMInfo directly on each step and throw
        /// instead.
        /// </summary>
        protected bool CheckForQSPRAbortOrStop()
        {
            return (QTMInfo.CheckForAnyStopAbortMsg);
        }

        #region BER Loop
        /// <summary>
        /// Result of a power search: the last passing level with its BER, LPR and PER, the last
        /// failing level with its values, and whether the search ended as a pass.
        /// </summary>
        protected struct BER_SearchResultsNS
        {
            public double goodPower;
            public double failedPower;

            public double measuredBER;
            public double failedBER;

            public double measuredLPR;
            public double failedLPR;

            public double measuredPER;
            public double failedPER;

            public bool pass;
            public BER_SearchResultsNS(double good, double failed, double mBer, double fBer, bool pf, double mLPR, double fLPR, double mPER, double fPER)
            {
                goodPower = good;
                failedPower = failed;

                measuredBER = mBer;
                failedBER = fBer;

                measuredPER = mPER;
                failedPER = fPER;

                measuredLPR = mLPR;
                failedLPR = fLPR;

                pass = pf;
            }
        }

        public enum RxTestType
        {
            Sensitivity,
            MaxInput,
            C2I,
            Blocking
        };

        /// <summary>
        /// Width of the search window beyond startPower: Sensitivity gives up above startPower +
        /// 20, and the other types give up below startPower − 20.
        /// </summary>
        protected int deltaFromMaxStartPowerForSensitivitySearch = 20;
        protected double triggerLevel = -25;
        protected RxTestType rxTestType;
        /// <summary>
        /// Direction of each step: with 1, a pass lowers the power and a fail raises it; −1
        /// reverses both.
        /// </summary>
        protected int globalBERLoopSign = 1;
        
        /// <summary>
        /// Measures at curPower and keeps stepping by stepSize. It moves away from a pass until a
        /// fail appears, or toward a pass until one appears, and stops at the first pass/fail pair.
        /// For example, with sign 1, a start of −95 and a step of 1, if −95 to −98 pass and −99
        /// fails, then goodPower is −98 and failedPower is −99.
        /// </summary>
        protected BER_SearchResultsNS BER_loop_packets(WPAN_15p4_PacketType packetType, double startPower, double stopPower,
            int coursePktCount, int channel, double stepSize, out int NumberofGoodPackets, out double PER, int payloadLength, RxBurstFlagOptions flagOptions)
        {
            BER_SearchResultsNS results = new BER_SearchResultsNS();
            // The −999 values mark outputs that no passing measurement has overwritten yet.
            NumberofGoodPackets = -999;
            results.pass = false;

            double BER = -999;
            double LPR = -999;

            #region limits
            PER = -999;

            // The limits come from the current test's parameters. Each check below is lower ≤
            // value < upper, so a value equal to its upper limit fails.
            double upperBerLimit = QTMInfo.ParamUL("BER");
            double lowerBerLimit = QTMInfo.ParamLL("BER");

            double upperPERLimit = QTMInfo.ParamUL("PER");
            double lowerPERLimit = QTMInfo.ParamLL("PER");

            double upperLPRLimit = QTMInfo.ParamUL("LPR");
            double lowerLPRLimit = QTMInfo.ParamLL("LPR");
            #endregion

            bool parmrspass = false;


            double upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch;

            berLoopEarlyExit = false;
            // Any other test type throws here, before the DUT is asked to start a receive test.
            if (rxTestType == RxTestType.Sensitivity)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            }
            else if (rxTestType == RxTestType.MaxInput)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else
            {
                throw new WPAN_15p4Exception(string.Format("Invalid test type: {0}", rxTestType));
            }

            // This request is made once here, and each step repeats it inside
            // SetPowerAndGetBERWithPacketsNum.
            dutInterface.VS_RxTestRequest(channel, packetType, payloadLength, flagOptions);

            bool foundPass = false;
            bool foundFail = false;

            double curPower = startPower;
            RxStats packetStats = new RxStats();

            #region Hardcode BER Loop Search Direction
            int sign = globalBERLoopSign;
            #endregion
            while (true)
            {
                // Checked before every step, so a stop or abort ends the search with an exception
                // rather than a result.
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    throw new WPAN_15p4Exception("User aborted the test");
                }

                SetPowerAndGetBERWithPacketsNum(packetType, curPower, coursePktCount, channel, ref LPR, ref PER, ref BER, ref packetStats, flagOptions, payloadLength);

                if ((lowerLPRLimit <= LPR && upperLPRLimit > LPR) && (upperBerLimit > BER && lowerBerLimit <= BER) && (lowerPERLimit <= PER && upperPERLimit > PER))
                {
                    parmrspass = true;
                }
                else
                {
                    parmrspass = false;
                }

                string pf = (parmrspass == false) ? "Fail" : "Pass";

                QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.00000}%\t{2:0}/{3:0}\t\t{4:0.00}%\t{5:0.00}%\t", curPower, BER, packetStats.packetErrorCount, packetStats.packetCount,LPR,PER) + pf);

                // A pass overwrites the best-so-far level, BER, LPR, PER and good-packet count.
                if (pf == "Pass")
                {
                    foundPass = true;

                    results.goodPower = curPower;
                    results.measuredBER = BER;
                    results.pass = true;
                    results.measuredLPR = LPR;
                    results.measuredPER = PER;
                    NumberofGoodPackets = (int)(packetStats.packetCount - packetStats.packetErrorCount);

                    // The step is taken only while no fail has been seen; once both have been
                    // seen, the loop breaks before any bound is checked.
                    if (!foundFail)
                    {
                        curPower -= (sign * stepSize);
                    }
                }
                else
                {
                    // Only the failed BER and power are recorded here, so failedLPR and failedPER
                    // keep their default of zero in this method's results.
                    foundFail = true;
                    results.failedBER = BER;
                    results.failedPower = curPower;

                    if (!foundPass)
                    {
                        curPower += (sign * stepSize);
                    }
                }

                if (foundFail && foundPass)
                {
                    break;
                }

                // Bounds are tested after the step, against a level that has not been measured
                // yet. For example, with a stop of −105 and every level passing, after −105 passes
                // curPower becomes −106 and the search returns a pass with goodPower −105.
                if (rxTestType == RxTestType.Sensitivity)
                {
                    if (curPower < stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new BER_SearchResultsNS(results.goodPower, results.failedPower, results.measuredBER, results.failedBER, true, results.measuredLPR, results.failedLPR, results.measuredPER, results.failedPER);
                    }

                    // When the search starts on a fail and never passes, then with a start of −95,
                    // after −75 fails curPower becomes −74, which is above startPower + 20, and a
                    // failed result is returned.
                    if (curPower > upperPowerLimit)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", upperPowerLimit));
                        return new BER_SearchResultsNS(results.goodPower, results.failedPower, results.measuredBER, results.failedBER, false, results.measuredLPR, results.failedLPR, results.measuredPER, results.failedPER);
                    }
                }

                // For MaxInput the exits are mirrored: above stopPower returns a pass and below
                // startPower − 20 returns a fail.
                if (rxTestType == RxTestType.MaxInput)
                {
                    if (curPower > stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new BER_SearchResultsNS(results.goodPower, results.failedPower, results.measuredBER, results.failedBER, true, results.measuredLPR, results.failedLPR, results.measuredPER, results.failedPER);
                    }

                    if (curPower < upperPowerLimit)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", upperPowerLimit));
                        return new BER_SearchResultsNS(results.goodPower, results.failedPower, results.measuredBER, results.failedBER, false, results.measuredLPR, results.failedLPR, results.measuredPER, results.failedPER);
                    }
                }
            }
            // Reached only through the break, with results.pass still true from the last pass.
            return results;
        }

        /// <summary>
        /// Runs the same search as BER_loop_packets, but each step varies the jammer level through
        /// SetPowerAndJammerAndGetBERWithPacketsNum while the wanted signal stays at
        /// referenceLevel. A fail here also records its PER and LPR.
        /// </summary>
        protected BER_SearchResultsNS BER_loop_WithJammer(WPAN_15p4_PacketType packetType, double startPower, double stopPower,
            int coursePktCount, int channel, double referenceLevel, double jammerFreq, double stepSize, out int NumberofGoodPackets, out double PER, int payloadLength, RxBurstFlagOptions flagOptions)
        {
            BER_SearchResultsNS results = new BER_SearchResultsNS();
            NumberofGoodPackets = -999;
            results.pass = false;

            double BER = -999;
            double LPR = -999;

            #region limits
            PER = -999;

            double upperBerLimit = QTMInfo.ParamUL("BER");
            double lowerBerLimit = QTMInfo.ParamLL("BER");

            double upperPERLimit = QTMInfo.ParamUL("PER");
            double lowerPERLimit = QTMInfo.ParamLL("PER");

            double upperLPRLimit = QTMInfo.ParamUL("LPR");
            double lowerLPRLimit = QTMInfo.ParamLL("LPR");
            #endregion

            bool parmrspass = false;


            double upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch;

            berLoopEarlyExit = false;
            if (rxTestType == RxTestType.Sensitivity)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            }
            else if (rxTestType == RxTestType.MaxInput)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else if (rxTestType == RxTestType.C2I)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else if (rxTestType == RxTestType.Blocking)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else
            {
                throw new WPAN_15p4Exception(string.Format("Invalid test type: {0}", rxTestType));
            }

            dutInterface.VS_RxTestRequest(channel, packetType, payloadLength, flagOptions);

            bool foundPass = false;
            bool foundFail = false;

            double curPower = startPower;
            RxStats packetStats = new RxStats();

            #region Hardcode BER Loop Search Direction
            int sign = globalBERLoopSign;
            #endregion
            while (true)
            {
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    throw new WPAN_15p4Exception("User aborted the test");
                }

                SetPowerAndJammerAndGetBERWithPacketsNum(packetType, curPower, coursePktCount, channel, rxTestType, jammerFreq, referenceLevel, ref LPR, ref PER, ref BER, ref packetStats, flagOptions, payloadLength);

                if ((lowerLPRLimit <= LPR && upperLPRLimit > LPR) && (upperBerLimit > BER && lowerBerLimit <= BER) && (lowerPERLimit <= PER && upperPERLimit > PER))
                {
                    parmrspass = true;
                }
                else
                {
                    parmrspass = false;
                }

                string pf = (parmrspass == false) ? "Fail" : "Pass";

                QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.00000}%\t{2:0}/{3:0}\t\t{4:0.00}%\t{5:0.00}%\t", curPower, BER, packetStats.packetErrorCount, packetStats.packetCount, LPR, PER) + pf);

                if (pf == "Pass")
                {
                    foundPass = true;

                    results.goodPower = curPower;
                    results.measuredBER = BER;
                    results.pass = true;
                    results.measuredLPR = LPR;
                    results.measuredPER = PER;
                    NumberofGoodPackets = (int)(packetStats.packetCount - packetStats.packetErrorCount);

                    if (!foundFail)
                    {
                        curPower -= (sign * stepSize);
                    }
                }
                else
                {
                    foundFail = true;
                    results.failedBER = BER;
                    results.failedPower = curPower;
                    results.failedPER = PER;
                    results.failedLPR = LPR;

                    if (!foundPass)
                    {
                        curPower += (sign * stepSize);
                    }
                }

                if (foundFail && foundPass)
                {
                    break;
                }

                if (rxTestType == RxTestType.Sensitivity)
                {
                    if (curPower < stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new BER_SearchResultsNS(results.goodPower, results.failedPower, results.measuredBER, results.failedBER, true, results.measuredLPR, results.failedLPR, results.measuredPER, results.failedPER);
                    }

                    if (curPower > upperPowerLimit)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", upperPowerLimit));
                        return new BER_SearchResultsNS(results.goodPower, results.failedPower, results.measuredBER, results.failedBER, false, results.measuredLPR, results.failedLPR, results.measuredPER, results.failedPER);
                    }
                }

                // C2I and Blocking use the same mirrored exits and the same startPower − 20 window
                // as MaxInput.
                if (rxTestType == RxTestType.MaxInput
                    || rxTestType == RxTestType.C2I || rxTestType == RxTestType.Blocking)
                {
                    if (curPower > stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new BER_SearchResultsNS(results.goodPower, results.failedPower, results.measuredBER, results.failedBER, true, results.measuredLPR, results.failedLPR, results.measuredPER, results.failedPER);
                    }

                    if (curPower < upperPowerLimit)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", upperPowerLimit));
                        return new BER_SearchResultsNS(results.goodPower, results.failedPower, results.measuredBER, results.failedBER, false, results.measuredLPR, results.failedLPR, results.measuredPER, results.failedPER);
                    }
                }
            }
            return results;
        }


        #endregion
    }
}
