/*
 * Finds, for a WLAN receiver under test, the signal power at which its packet error ratio (PER)
 * crosses the limit held in the "PER" test parameter. PER_loop_NxN2 runs findPERpower_NxN2 twice:
 * a coarse sweep, then, if that brackets the limit, a fine sweep starting from the coarse passing
 * power. Each sweep step calls a measurement routine (IMMeasurePer_NxN or IMMeasurePer_NxN2) that
 * configures the tester's signal generator ports, sends a burst of packets and reads the DUT's
 * receive counters. GetFreq and GetFreq2 build the per-port frequency arrays those routines feed
 * to the generator. Both measurement routines depend on the shared tester object from
 * getWLANTestBox_MIMO and on WlanTestSharedInfo for the DUT handle, the frequency trim and the
 * PS-mode switch.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Threading;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using QC.QMSLPhone;
using static QC.QMSLPhone.Phone;
using RALNOZA.CTE.WlanDutControl;
using RALNOZA.CTE;
using RALNOZA.TILib.WCNTester;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    /// <summary>
    /// Interface to all wlan measurement tests
    /// </summary>
    public partial class WLANTestSuite
    {
        //Private Functions:
        //Find Power Level
        //Vary power up or down until pass/fail condition is met
        //if fail, increase power by PerPwrSearchStepSize
        //if not, decrease power by PerPwrSearchStepSize
        //until pass and fail or X pwr steps, fail due to exhausting
        private PER_SearchResults PER_loop_NxN2(WLAN_UniversalPhyID phyId, WLAN_CHAIN_MASK2 chainMask,  WLAN_CHAIN_MASK2 chainMaskH, double startPower, double stopPower, int coursePktCount, int finePktCount, double channel, 
            double channel2, int rxChain, WLAN_UniversalDataRate rate, WLAN_UniversalRateBW rateBw, WLAN_UniversalNSS nss, WLAN_Gen6_ChannelBondingState cbState, uint phy165Mode, double coarseStepSize, double fineStepSize, bool LDPC, bool STBC, int msecDelaybeforePktSend, uint vsgPortMask, uint[] portBonding, string prefixScpiStream = "")
        {
            //Print the header
            QTALogMgr.Log(" ");
            // The header columns match the row format written by findPERpower_NxN2, which adds the
            // rateBw and Nss columns.
            QTALogMgr.Log(string.Format("Freq\tFreq2\trate\trateBw\tNss\tchain\tPower\tPER\tBad/Total\trssi\tresult", ""));
            QTALogMgr.Log(string.Format("---------\t---------\t---------\t---------\t---------\t---------\t---------\t-------\t-----------\t\t-------\t---------", ""));
            
            // The coarse pass uses coarseStepSize and coursePktCount, so it covers the range
            // quickly with fewer packets per level.
            PER_SearchResults returnStruct;
            //Coarse adjustment to the power hitting the PER target
            returnStruct = findPERpower_NxN2(phyId, chainMask, chainMaskH, startPower, stopPower, coarseStepSize,
                                             coursePktCount, channel, channel2, rxChain, rate, rateBw, nss, cbState, phy165Mode, LDPC, STBC, msecDelaybeforePktSend, vsgPortMask, portBonding, prefixScpiStream);

            //if we have any kind of successful results
            if (returnStruct.pass)
            {
                //Fine adjustment to the power hitting the PER target
                returnStruct = findPERpower_NxN2(phyId, chainMask, chainMaskH, returnStruct.goodPower, stopPower, fineStepSize,
                                                 finePktCount, channel, channel2, rxChain, rate, rateBw, nss, cbState, phy165Mode, LDPC, STBC, msecDelaybeforePktSend, vsgPortMask, portBonding, prefixScpiStream);
            }

            // If the coarse pass found no pass/fail pair, its result (pass=false) is returned and
            // the fine pass never runs; otherwise the fine pass result replaces it completely.
            return returnStruct;
        }

        /// <summary>
        /// Steps the power from startPower one stepSize at a time, measuring PER at each level,
        /// until one passing level and one failing level have both been seen, then reports the last
        /// of each. Passing levels move the power one way and failing levels the other, so the
        /// sweep walks toward the boundary from whichever side it starts on.
        /// </summary>
        private PER_SearchResults findPERpower_NxN(double startPower, double stopPower, double stepSize,
                                                      int numPkts, int channelID, int channelID2, int rxChain, WLAN_RATE dataRate, WLAN_Gen6_ChannelBondingState cbState, bool LDPC, bool STBC, int msecDelaybeforePktSend, uint vsgPortMask, uint[] portBonding)
        {

            ResultsPER interResults;
            ResultsPER goodResults = getEmptyResultsPER();
            ResultsPER badResults = getEmptyResultsPER();
            // -999.99 stays as the reported power when no level of that kind was ever measured.
            double goodPower = -999.99;
            double badPower = -999.99;
            Boolean testPass = false;
            Boolean testFail = false;
            double localPower = startPower;
            // A level passes only when its PER is strictly below this limit; a PER equal to the
            // limit counts as a fail.
            Double PER_limit = System.Convert.ToDouble(QTMInfo.ParamUL("PER"));
            double start_power_limit = stopPower;
            // By default the sweep is bounded below by stopPower and above by startPower plus
            // DEFAULT_spur_sweepTime, so a failing start can step upward past startPower until
            // that upper bound.
            double stop_power_limit = startPower + DEFAULT_spur_sweepTime;
            // With sign +1 a pass lowers the power and a fail raises it; sign -1 reverses both
            // moves.
            double searchDirectionSign = 1.0;

            //establish which direction we are moving on the power axis
            //and set up the plimit values accordingly
            if (startPower < stopPower)
            {
                // When startPower is below stopPower the bounds become exactly [startPower,
                // stopPower] and the moves flip, so a pass now raises the power.
                searchDirectionSign = -1.0;
                start_power_limit = startPower;
                stop_power_limit = stopPower;
            }

            //Loop until pass and fail or exhaust due to limit
            do
            {
                // checkAbort runs once per level, before each measurement, so an abort takes
                // effect between measurements.
                checkAbort();
                //Measure packet error on this power level
                interResults = IMMeasurePer_NxN(numPkts, localPower, (uint)channelID, (uint)channelID2, rxChain,
                                               cbState, dataRate, LDPC, STBC, msecDelaybeforePktSend, vsgPortMask, portBonding);

                //Check for pass/fail conditions
                string temp_PassFail = (interResults.PacketErrorRatio < PER_limit) ? "Pass" : "Fail";

                //print results
                QTALogMgr.Log(
                    string.Format("{0:0}\t{1:0}\t{2:0}\t{3:0}\t{4:0.00}\t{5:0.00}\t{6:0}/{7:0}\t\t{8:0}\t",
                    chanId2FreqMhz(channelID), chanId2FreqMhz(channelID2), (uint)dataRate, rxChain, localPower, interResults.PacketErrorRatio, interResults.NumberOfBadPkts, interResults.NumberOfXmitPkts, interResults.rssi)
                    + temp_PassFail);

                // Only the latest pass and the latest fail are kept, so after the break goodPower
                // and badPower are adjacent levels one step apart.
                if (temp_PassFail == "Pass")
                {
                    testPass = true;
                    goodPower = localPower;
                    goodResults = interResults;
                    //If we have not had any failures then we need to keep moving along the power axis
                    if (!testFail)
                    {
                        // Example with sign +1, start -60, step 2: passes at -60, -62, -64 move on
                        // to -66; the first fail there sets testFail and the loop breaks with good
                        // -64, bad -66.
                        localPower -= searchDirectionSign * stepSize;
                    }
                }
                else
                {
                    testFail = true;
                    badPower = localPower;
                    badResults = interResults;
                    //If we have not had any passes then we need to keep moving along the power axis
                    if (!testPass)
                    {
                        // A failing start climbs the other way until the first pass, e.g. fail at
                        // -60 moves to -58; if -58 passes, the pair is -58 good and -60 bad.
                        localPower += searchDirectionSign * stepSize;
                    }
                }

                //once we have both a pass and a fail the search is done
                if (testFail && testPass)
                {
                    // The break skips the bounds check below, so a bracketed result is returned
                    // even when the last step reached a bound.
                    break;
                }

                //if we have reached the stop power without both a pass and a fail, that is an error
                if (!testFail && (localPower < start_power_limit || localPower > stop_power_limit))
                {
                    // This is reached when every level up to a bound passed. goodPower is then
                    // reported as both the good and bad power, with pass false.
                    QTALogMgr.Error(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", start_power_limit));
                    // Because every level passed, goodResults holds the last measured level, which
                    // is the one just inside the bound.
                    return new PER_SearchResults(goodPower, goodPower, goodResults.PacketErrorRatio, goodResults.PacketErrorRatio, goodResults.NumberOfXmitPkts, goodResults.NumberOfBadPkts, false, goodResults.rssi);
                }

            }
                while (localPower >= start_power_limit && localPower <= stop_power_limit);

                //If we never both passed and failed, that is an error
                if (!testPass || !testFail)
                {
                    QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", stop_power_limit));
                    // This is reached when the loop left through a bound without a pass.
                    // goodResults still holds the empty record from getEmptyResultsPER, so its
                    // rssi is the value reported here.
                    return new PER_SearchResults(badPower, badPower, (badResults).PacketErrorRatio, (badResults).PacketErrorRatio, (badResults).NumberOfXmitPkts, (badResults).NumberOfBadPkts, false, goodResults.rssi);
                }
                //If we passed then we pass and hooray
                else
                {
                    // On success the packet counts and rssi come from the passing level, while the
                    // failing level contributes only its power and PER.
                    return new PER_SearchResults(goodPower, badPower, goodResults.PacketErrorRatio, badResults.PacketErrorRatio, goodResults.NumberOfXmitPkts, goodResults.NumberOfBadPkts, true, goodResults.rssi);
                }
        }

        /// <summary>
        /// Same search as findPERpower_NxN, but each level is measured with IMMeasurePer_NxN2,
        /// which takes the universal rate, bandwidth, stream count and chain masks, and the log row
        /// includes rateBw and nss.
        /// </summary>
        private PER_SearchResults findPERpower_NxN2(WLAN_UniversalPhyID phyId, WLAN_CHAIN_MASK2 chainMask, WLAN_CHAIN_MASK2 chainMaskH,
            double startPower, double stopPower, double stepSize,
            int numPkts, double channelID, double channelID2, int rxChain, WLAN_UniversalDataRate rate, WLAN_UniversalRateBW rateBw, WLAN_UniversalNSS nss, WLAN_Gen6_ChannelBondingState cbState, uint phy165Mode, bool LDPC, bool STBC, int msecDelaybeforePktSend, uint vsgPortMask, uint[] portBonding, string prefixScpiStream = "")
        {

            ResultsPER interResults;
            ResultsPER goodResults = getEmptyResultsPER();
            ResultsPER badResults = getEmptyResultsPER();
            double goodPower = -999.99;
            double badPower = -999.99;
            Boolean testPass = false;
            Boolean testFail = false;
            double localPower = startPower;
            // The limit is read again on every call, so the coarse and fine passes of
            // PER_loop_NxN2 each read it themselves.
            Double PER_limit = System.Convert.ToDouble(QTMInfo.ParamUL("PER"));
            double start_power_limit = stopPower;
            // The same bound and direction rules as findPERpower_NxN apply: by default [stopPower,
            // startPower + DEFAULT_spur_sweepTime] with passes lowering the power, or [startPower,
            // stopPower] with the moves reversed when startPower is below stopPower.
            double stop_power_limit = startPower + DEFAULT_spur_sweepTime;
            double searchDirectionSign = 1.0;

            //establish which direction we are moving on the power axis
            //and set up the plimit values accordingly
            if (startPower < stopPower)
            {
                searchDirectionSign = -1.0;
                start_power_limit = startPower;
                stop_power_limit = stopPower;
            }

            //Loop until pass and fail or exhaust due to limit
            do
            {
                // The do-while always measures startPower once, even when it lies outside the
                // computed bounds.
                checkAbort();
                //Measure packet error on this power level
                interResults = IMMeasurePer_NxN2(phyId, chainMask,chainMaskH,numPkts, localPower, channelID, channelID2, (uint)rxChain,
                                               cbState, phy165Mode, rate, rateBw, nss, LDPC, STBC, msecDelaybeforePktSend, vsgPortMask, portBonding, prefixScpiStream);

                //Check for pass/fail conditions
                string temp_PassFail = (interResults.PacketErrorRatio < PER_limit) ? "Pass" : "Fail";

                //print results
                QTALogMgr.Log(
                    string.Format("{0:0}\t{1:0}\t{2:0}\t{3:0}\t{4:0}\t{5:0}\t{6:0.00}\t{7:0.00}\t{8:0}/{9:0}\t\t{10:0}\t",
                    chanId2FreqMhz((int)channelID), chanId2FreqMhz((int)channelID2), (uint)rate, (uint)rateBw, (uint)nss, rxChain, localPower, interResults.PacketErrorRatio, interResults.NumberOfBadPkts, interResults.NumberOfXmitPkts, interResults.rssi)
                    + temp_PassFail);

                // In the fine pass of PER_loop_NxN2 the start is the coarse good power, so that
                // first level normally passes and the sweep steps on from there by fineStepSize.
                if (temp_PassFail == "Pass")
                {
                    testPass = true;
                    goodPower = localPower;
                    goodResults = interResults;
                    //If we have not had any failures then we need to keep moving along the power axis
                    if (!testFail)
                    {
                        // Once a fail has been seen the power is not moved on a pass; the break
                        // below ends the loop instead.
                        localPower -= searchDirectionSign * stepSize;
                    }
                }
                else
                {
                    testFail = true;
                    badPower = localPower;
                    badResults = interResults;
                    //If we have not had any passes then we need to keep moving along the power axis
                    if (!testPass)
                    {
                        // Only failures before the first pass move the power, so a failing start
                        // walks until it either passes or leaves the upper bound.
                        localPower += searchDirectionSign * stepSize;
                    }
                }

                //once we have both a pass and a fail the search is done
                if (testFail && testPass)
                {
                    // Leaving through the break is the only way to reach the pass=true return
                    // below.
                    break;
                }

                //if we have reached the stop power without both a pass and a fail, that is an error
                if (!testFail && (localPower < start_power_limit || localPower > stop_power_limit))
                {
                    QTALogMgr.Error(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", start_power_limit));
                    // Every level passed up to a bound, so there is no failing boundary.
                    // pass=false, and goodPower fills both power slots.
                    return new PER_SearchResults(goodPower, goodPower, goodResults.PacketErrorRatio, goodResults.PacketErrorRatio, goodResults.NumberOfXmitPkts, goodResults.NumberOfBadPkts, false, goodResults.rssi);
                }

            }
            while (localPower >= start_power_limit && localPower <= stop_power_limit);

            //If we passed and failed then we pass and hooray
            if (testPass && testFail)
            {
                // Both flags true means the loop ended through the break, and the returned pair
                // brackets the PER limit.
                return new PER_SearchResults(goodPower, badPower, goodResults.PacketErrorRatio, badResults.PacketErrorRatio, goodResults.NumberOfXmitPkts, goodResults.NumberOfBadPkts, true, goodResults.rssi);
            }
            //If we never passed, that is an error
            else
            {
                // This branch is reached only when the loop ran out of bounds after failures with
                // no pass, since the all-pass case returned earlier; goodResults is still the
                // empty record, so its rssi is reported.
                QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", stop_power_limit));
                return new PER_SearchResults(badPower, badPower, (badResults).PacketErrorRatio, (badResults).PacketErrorRatio, (badResults).NumberOfXmitPkts, (badResults).NumberOfBadPkts, false, goodResults.rssi);
            }
        }

        /// <summary>
        /// Sends a short burst on the given ports before the measured burst and reports whether the
        /// tester confirmed it was sent.
        /// </summary>
        private Boolean SendWarmupPacket(uint vsgPortMask)
        {
            // The ports are first enabled with a count of 0 and then with a count of 2, in that
            // order.
            WLANTestBox_MIMO.VsgEnableRfPortMask(vsgPortMask, true, 0);
            WLANTestBox_MIMO.VsgEnableRfPortMask(vsgPortMask, true, 2);

            // Polls VSGSentDone at most three times with a 10 ms sleep after each miss, so it
            // gives up after about 30 ms of sleeping and returns false.
            for (int i = 0; i < 3; i++)
            {
                if (WLANTestBox_MIMO.VSGSentDone()) { return true; }
                Thread.Sleep(10);   //10 ms increments
            }
            return false;
        }

        /// <summary>
        /// Builds four per-chain center frequencies from channel IDs, starting with every chain on
        /// the primary channel and moving some chains onto channel2 according to the rxChain mask
        /// value.
        /// </summary>
        private void GetFreq(uint channel, uint channel2, int rxChain, out double[] channelFreqMhz, bool legacy = false)
        {
            // The out array is always replaced by a fresh 4-entry array, so callers get no content
            // from any array they pass in.
            channelFreqMhz = new double[4];

            for (int i = 0; i < 4; i++)
            {
                channelFreqMhz[i] = chanId2FreqMhz((int)channel);
            }

            // A zero channel2 or legacy=true leaves all four entries on the primary channel,
            // whatever rxChain is.
            if (channel2 != 0 && !legacy)
            {
                switch (rxChain)
                {
                    //2 streams/Primary Sec 40
                    case 3:
                        // Only the exact mask values listed are handled; any other rxChain, such
                        // as 7, falls to default and keeps all chains on the primary channel.
                        channelFreqMhz[1] = chanId2FreqMhz((int)channel2);
                        break;
                    //2 streams/Primary Sec 20
                    case 5:
                        channelFreqMhz[2] = chanId2FreqMhz((int)channel2);
                        break;
                    //2 streams/Primary Sec 20
                    case 10:
                        channelFreqMhz[3] = chanId2FreqMhz((int)channel2);
                        break;
                    //3 streams/Primary Sec 20  
                    case 6:
                        channelFreqMhz[2] = chanId2FreqMhz((int)channel2);
                        break;
                    //3 streams/Primary Sec 20
                    case 9:
                        channelFreqMhz[3] = chanId2FreqMhz((int)channel2);
                        break;
                    //4 streams  Sec 20
                    case 15:
                        // Example: rxChain 15 with channels A and B gives [f(A), f(A), f(B),
                        // f(B)].
                        channelFreqMhz[2] = chanId2FreqMhz((int)channel2);
                        channelFreqMhz[3] = chanId2FreqMhz((int)channel2);
                        break;
                    default:
                        break;
                }
            } 
        }

        /// <summary>
        /// Builds eight per-port frequencies from a port bit mask: bit i set puts a value in entry
        /// i, and entries whose bit is clear stay 0. The channel arguments are copied in directly,
        /// without chanId2FreqMhz.
        /// </summary>
        private void GetFreq2(WLAN_UniversalRateBW rateBw, double channel, double channel2, uint rxChain, out double[] channelFreqMhz, bool legacy = false)
        {
            uint maxStreams;
            channelFreqMhz = new double[8];

            // The 80P80 case is detected by the text of the enum name. For masks 5, 10 and 15 it
            // fills entries 0-1 with channel and 2-3 with channel2 regardless of which bits are
            // set, and returns with entries 4-7 left at 0.
            if (rateBw.ToString().Contains("80P80"))
            {
                switch (rxChain)
                {
                    case 5:
                    case 10:            
                    case 15: //full chain
                        channelFreqMhz[0] = channel;
                        channelFreqMhz[1] = channel;
                        channelFreqMhz[2] = channel2;
                        channelFreqMhz[3] = channel2;
                        return;
                }
            }

            // With a second segment in use, the low four bits select channel and the high four
            // bits select channel2; otherwise all eight bits select channel.
            maxStreams = (uint)((channel2 != 0 && !legacy) ? 4 : 8);

            // Example: rxChain 0x33 with channel2 nonzero gives [c, c, 0, 0, c2, c2, 0, 0]; with
            // legacy=true the same mask gives [c, c, 0, 0, c, c, 0, 0].
            for (uint i = 0, mask= 0x1; i < maxStreams; i++, mask<<=1)
            {
                if ((rxChain & mask) != 0)
                    channelFreqMhz[i] = channel;
            }

            
            // Mask bits above bit 7 are never read in either mode.
            if (maxStreams == 4)
            {
                for (uint i = 4, mask = 0x10; i < 8; i++, mask<<=1)
                {
                    if ((rxChain & mask) != 0)
                        channelFreqMhz[i] = channel2;
                }
            }
        }
        
        /// <summary>
        /// Measures PER at one power level with the legacy data-rate types, over at most four
        /// generator chains. It returns 100% PER, every packet counted bad and rssi -999 unless the
        /// tester confirms the burst was sent, and it throws if the burst was not confirmed.
        /// </summary>
        private ResultsPER IMMeasurePer_NxN(int numPkts, double powerLevel, uint channel,
            uint channel2, int rxChain, WLAN_Gen6_ChannelBondingState cbState, WLAN_RATE dataRate, bool LDPC, bool STBC, int msecDelaybeforePktSend, uint vsgPortMask, uint[] portBonding)
        {

            // These defaults are what the caller sees if the DUT report is never read.
            ResultsPER returnResults = new ResultsPER();
            returnResults.NumberOfXmitPkts = numPkts;
            returnResults.PacketErrorRatio = 100;
            returnResults.rssi = -999;
            returnResults.NumberOfBadPkts = numPkts;
            double[] channelFreqMhz = new double[4]; // up to 4 chains - one center frequency per chain
            double[] channelPowerLoss = new double[4];
            double[] channelPowerdBm = new double[4];

            getWLANTestBox_MIMO();
            // The shift value -1 is handled as its own case: it selects the legacy frequency
            // layout below but adds no offset.
            double rxcbStateFreqShift = GetRxcbStateFreqShift(cbState, dataRate);

            if (rxcbStateFreqShift != 0)
            {
                // After this line a shift of -1 has become 0, so the loop below adds nothing in
                // that case.
                rxcbStateFreqShift = (rxcbStateFreqShift == -1) ? 0 : rxcbStateFreqShift;

                // For rates with two or fewer spatial streams only generator ports 0 and 1 stay
                // enabled, e.g. mask 0xF becomes 0x3.
                if (rxRateSS(dataRate) <= 2)
                {
                    vsgPortMask &= 3u;
                }

                // For a secondary bonding state the channels are swapped. Because legacy=true
                // makes GetFreq ignore its second channel, all four chains then sit on channel2's
                // frequency.
                if (cbStateSecondary(cbState))
                {
                    GetFreq(channel2, channel, rxChain, out channelFreqMhz, true);
                }
                else
                {
                    GetFreq(channel, channel2, rxChain, out channelFreqMhz, true);
                }
            }
            else
            {
                GetFreq(channel, channel2, rxChain, out channelFreqMhz);
            }

            // The shift is applied after the layout is built, so every chain moves by the same
            // amount.
            for (int i = 0; i < channelFreqMhz.Length; i++ )
                channelFreqMhz[i] = channelFreqMhz[i] + rxcbStateFreqShift;



            // Look up RX path loss for each chain
            for (int i = 0; i < Math.Min(4, RxCalPathName.Length); i++)
            {
                // When an RX cal table is loaded no station path loss is added here; otherwise
                // each chain's loss is looked up at that chain's own frequency, before the AdjFreq
                // trim below is applied.
                channelPowerLoss[i] = (_rxCalTableLoaded == true) ? 0 : QTAStationCalMgr.GetPathLoss(RxCalPathName[i], channelFreqMhz[i]);
                channelPowerdBm[i] = powerLevel + channelPowerLoss[i];
            }

            // VSG Configuration
            WLANTestBox_MIMO.VsgEnableRfPortMask(vsgPortMask, false, 1);
            // The ports are disabled before modulation and level are reprogrammed, so nothing is
            // transmitted while the settings change.
            WLANTestBox_MIMO.SetVsgModulationModePortMask(vsgPortMask, LDPC, convertBoolToStbcEnable(STBC));

            for (int i = 0; i < channelFreqMhz.Length; i++)
            {
                // The AdjFreq trim goes only to the frequencies sent to the generator; the
                // path-loss lookups above used the untrimmed values.
                channelFreqMhz[i] = channelFreqMhz[i] + WlanTestSharedInfo.AdjFreq;
            }

            // Without a cal table a single frequency, that of chain 0, is programmed for all
            // ports; with one, each port gets its own frequency and the modulation setup includes
            // portBonding.
            if (_rxCalTableLoaded == false)
            {
                WLANTestBox_MIMO.SetVsgModulationPortMask(vsgPortMask, dataRate);
                WLANTestBox_MIMO.VsgSetPortMask(vsgPortMask, channelFreqMhz[0], Compensate80p80VsgPower(channelPowerdBm, dataRate));
            }
            else
            {
                ((IWCNTesterInterface_SCPI)WLANTestBox).SetVsgModulationPortMask(vsgPortMask, dataRate, portBonding);
                WLANTestBox_MIMO.VsgSetPortMask(vsgPortMask, channelFreqMhz, Compensate80p80VsgPower(channelPowerdBm, dataRate));
            }

            //Cal waveform to non-trigger on first packet - pre-entry fire of VSG since we are using the same trigger line
            //VSG EQ Calibration burst now needs to be sent twice - different from 4x4 cal VSG
            if (caps.needWarmupPacket && !SendWarmupPacket(vsgPortMask))
            {
                throw new WLANCustomException("WLANTester VSG timeout while warming up.");
            }

            // The DUT's packet count and counters are reset before the burst so the report
            // afterwards counts only this burst.
            WlanTestSharedInfo.Dut.SetNumPkts((uint)numPkts);
            WlanTestSharedInfo.Dut.ResetRxPacketCounts(channel, channel2, cbState, rxChain);

            // The delay runs after the DUT reset and before the generator starts sending.
            Thread.Sleep(msecDelaybeforePktSend);
            // The burst is started even when numPkts is 0, but a count of zero or less then ends
            // in the timeout exception below.
            WLANTestBox_MIMO.VsgEnableRfPortMask(vsgPortMask, true, numPkts);
            // The numPkts > 0 guard also keeps the PER division below from dividing by zero.
            if (numPkts > 0)
            {

            if (WLANTestBox_MIMO.VSGSentDone())
            {
                WLANTestBox_MIMO.VsgEnableRfPortMask(vsgPortMask, false, 1);

                UInt32 receivedPackets = 0;
                UInt32 totalPackets, rxLength, goodPackets, txAborts;
                double rssDbm;
                WlanTestSharedInfo.Dut.GetRxReport(rxChain, out totalPackets, out goodPackets, out rxLength, out txAborts, out rssDbm);
                receivedPackets = goodPackets;
                // Bad packets are numPkts minus the DUT's good count, so the DUT's own total is
                // only logged; e.g. 1000 sent with 985 good gives 15 bad.
                returnResults.NumberOfBadPkts = (int)numPkts - (int)receivedPackets;
                // Convert.ToInt32 rounds the RSSI to the nearest integer, with halves going to the
                // even neighbour.
                returnResults.rssi = Convert.ToInt32(rssDbm);

                // Continuing the example, 15 / 1000 * 100 gives a PER of 1.5, as a percentage
                // compared directly against the PER limit.
                returnResults.PacketErrorRatio = (double)((returnResults.NumberOfBadPkts) / (double)numPkts) * 100.0;
                QTALogMgr.Debug("rxChainMask : " + rxChain + "  RxTotalPckts: " + numPkts + "  totalPktCount: " + totalPackets + "  goodPktCount: " + goodPackets + "  rssiDbm: " + Convert.ToInt32(rssDbm));
            }
            else
            {
                throw new WLANCustomException("WLANTester VSG timeout.");
            }

            }
            else
            {
                // This exception is thrown when numPkts is zero or negative, not only when the
                // generator fails to finish.
                throw new WLANCustomException("WLANTester VSG timeout.");
            }
            return returnResults;
        }
        
        /// <summary>
        /// Measures PER at one power level for the universal PHY types over up to eight generator
        /// ports, using chain-mask nibbles and SCPI streams. It returns the same defaults as
        /// IMMeasurePer_NxN unless the burst is confirmed, and it also fills the per-chain EVM and
        /// pilot EVM.
        /// </summary>
        private ResultsPER IMMeasurePer_NxN2(WLAN_UniversalPhyID phyId,  WLAN_CHAIN_MASK2 dutChainMask, WLAN_CHAIN_MASK2 dutChainMaskH,
           int numPkts, double powerLevel, double dutChannel, double dutChannel2, uint dutRxChain, WLAN_Gen6_ChannelBondingState dutCbState, uint phy165Mode, WLAN_UniversalDataRate rate, WLAN_UniversalRateBW dutRateBw, WLAN_UniversalNSS nss, bool LDPC, bool STBC, int msecDelaybeforePktSend, uint vsgPortMask,
           uint[] portBonding, string prefixScpiStream = "")
        {
            // These locals can be rewritten for the generator side, while the DUT reset, the
            // modulation setup's bonding state and the power compensation keep using the original
            // dut* parameters.
            WLAN_CHAIN_MASK2 chainMask = dutChainMask;
            WLAN_CHAIN_MASK2 chainMaskH = dutChainMaskH;
            double channel = dutChannel;
            double channel2 = dutChannel2;
            WLAN_Gen6_ChannelBondingState cbState = dutCbState;
            WLAN_UniversalRateBW rateBw = dutRateBw;

            // When Vst165SinglePort is false, 160, 160_20 and 80P80 requests are rewritten as two
            // narrower segments. As a result GetFreq2's 80P80 branch is reached from here only
            // when Vst165SinglePort is true.
            if (!WlanTestSharedInfo.Vst165SinglePort)
            {
                //override configs for VST RX which uses single port
                if (rateBw == WLAN_UniversalRateBW.BW_160
                    || rateBw == WLAN_UniversalRateBW.BW_160_20
                    || rateBw == WLAN_UniversalRateBW.BW_80P80)
                {
                    //push mask to 4 LSB
                    if (chainMaskH == WLAN_CHAIN_MASK2.RF_CHAIN_NONE)
                    {
                        chainMaskH = chainMask;
                        // The low chain mask is mirrored into the high nibble, e.g. chainMask 0x3
                        // gives vsgPortMask 0x33. An explicit chainMaskH leaves the caller's
                        // vsgPortMask unchanged.
                        vsgPortMask = ((uint)chainMaskH << 4) | ((uint)chainMask);
                    }

                    if (channel2 == 0)
                    {
                        // A missing second channel is derived by splitting the first into two
                        // values 85 apart around it, e.g. 5250 becomes 5207.5 and 5292.5.
                        channel2 = channel + 42.5;  //assume 40 for now
                        channel -= 42.5;    //outside upper edge of band
                    }

                    // Each wide bandwidth maps to a single narrower per-segment bandwidth; other
                    // bandwidths are left unchanged.
                    switch (rateBw)
                    {
                        case WLAN_UniversalRateBW.BW_160:
                            rateBw = WLAN_UniversalRateBW.BW_40;
                            break;
                        case WLAN_UniversalRateBW.BW_160_20:
                            rateBw = WLAN_UniversalRateBW.BW_20;
                            break;
                        case WLAN_UniversalRateBW.BW_80P80:
                            rateBw = WLAN_UniversalRateBW.BW_80;
                            break;
                    }

                    // Only the nine 80+80 bonding states are remapped; any other state is passed
                    // on unchanged.
                    switch (cbState)
                    {
                        case WLAN_Gen6_ChannelBondingState.EHT_BW_80_Plus_80_CHAN_LOW_LOW:
                            cbState = WLAN_Gen6_ChannelBondingState.EHT_SSEG_NON_AP_40;
                            break;
                        case WLAN_Gen6_ChannelBondingState.EHT_BW_80_Plus_80_CHAN_LOW_MID:
                            cbState = WLAN_Gen6_ChannelBondingState.EHT_SSEG_NON_AP_40_20;
                            break;
                        case WLAN_Gen6_ChannelBondingState.EHT_BW_80_Plus_80_CHAN_LOW_HIGH:
                            cbState = WLAN_Gen6_ChannelBondingState.EHT_SSEG_NON_AP_20_40_20;
                            break;
                        case WLAN_Gen6_ChannelBondingState.EHT_BW_80_Plus_80_CHAN_MID_LOW:
                            cbState = WLAN_Gen6_ChannelBondingState.EHT_SSEG_NON_AP_20_40;
                            break;
                        case WLAN_Gen6_ChannelBondingState.EHT_BW_80_Plus_80_CHAN_MID_MID:
                            cbState = WLAN_Gen6_ChannelBondingState.EHT_SSEG_NON_AP_20_SSEG_20;
                            break;
                        case WLAN_Gen6_ChannelBondingState.EHT_BW_80_Plus_80_CHAN_MID_HIGH:
                            cbState = WLAN_Gen6_ChannelBondingState.EHT_SSEG_NON_AP_40_20;
                            break;
                        case WLAN_Gen6_ChannelBondingState.EHT_BW_80_Plus_80_CHAN_HIGH_LOW:
                            cbState = WLAN_Gen6_ChannelBondingState.EHT_SSEG_NON_AP_40_20_20;
                            break;
                        case WLAN_Gen6_ChannelBondingState.EHT_BW_80_Plus_80_CHAN_HIGH_MID:
                            cbState = WLAN_Gen6_ChannelBondingState.EHT_SSEG_NON_AP_20_20_40;
                            break;
                        case WLAN_Gen6_ChannelBondingState.EHT_BW_80_Plus_80_CHAN_HIGH_HIGH:
                            cbState = WLAN_Gen6_ChannelBondingState.EHT_SSEG_NON_AP_40;
                            break;
                    }
                }
            }

            // The same failure defaults as IMMeasurePer_NxN apply: 100% PER, rssi -999 and all
            // packets bad.
            ResultsPER returnResults = new ResultsPER();
            returnResults.NumberOfXmitPkts = numPkts;
            returnResults.PacketErrorRatio = 100;
            returnResults.rssi = -999;
            returnResults.NumberOfBadPkts = numPkts;
            getWLANTestBox_MIMO();
            double[] channelFreqMhz = new double[8]; // up to 8 chains - one center frequency per chain

            // The shift is computed from the possibly rewritten bonding state and bandwidth, not
            // from the DUT's values.
            double rxcbStateFreqShift = GetRxcbStateFreqShift2(cbState, rateBw);

            if (rxcbStateFreqShift != 0)
            {
                // As in IMMeasurePer_NxN, -1 selects the legacy layout with no added offset.
                rxcbStateFreqShift = (rxcbStateFreqShift == -1) ? 0 : rxcbStateFreqShift;

                // Masking to 3 also clears any upper-nibble ports, so a mirrored 0x33 becomes 0x3.
                if ((uint)nss <= 2)
                {
                    vsgPortMask &= 3u;
                }

                // The port mask, not dutRxChain, selects which frequency entries are filled. With
                // legacy=true all set bits get the first channel argument, which is channel2 when
                // the state is secondary.
                if (cbStateSecondary(cbState))
                {
                    GetFreq2(rateBw, channel2, channel, vsgPortMask, out channelFreqMhz, true);
                }
                else
                {
                    GetFreq2(rateBw, channel, channel2, vsgPortMask, out channelFreqMhz, true);
                }
            }
            else
            {
                GetFreq2(rateBw, channel, channel2, vsgPortMask, out channelFreqMhz);
            }

            // Entries for unused ports are 0 and also receive the shift, so the array stays fully
            // populated.
            for (int i = 0; i < channelFreqMhz.Length; i++)
                channelFreqMhz[i] = channelFreqMhz[i] + rxcbStateFreqShift;


            // Look up RX path loss for each chain
            double[] loss = new double[8];
            double[] channelPowerdBmDemand = new double[8];

            // Prefilling with powerLevel means ports beyond the named cal paths get the requested
            // level with no loss added.
            for (int i = 0; i < 8; i++)
            {
                channelPowerdBmDemand[i] = powerLevel;
            }

            // A loaded cal table makes every loss 0 here, leaving the demand at powerLevel for all
            // ports.
            for (int i = 0; i < Math.Min(8, RxCalPathName.Length); i++)
            {
                loss[i] = (_rxCalTableLoaded == true) ? 0 : QTAStationCalMgr.GetPathLoss(RxCalPathName[i], channelFreqMhz[i]);
                channelPowerdBmDemand[i] = powerLevel + loss[i];
            }

            // VSG Configuration

            for (int i = 0; i < channelFreqMhz.Length; i++)
            {
                // The trim is applied after the path-loss lookups, so the loss values use the
                // untrimmed frequencies.
                channelFreqMhz[i] = channelFreqMhz[i] + WlanTestSharedInfo.AdjFreq;
            }


            // Both branches program frequency and level first, then modulation, then start
            // waveform generation; they differ only in passing one shared frequency or all eight.
            if (_rxCalTableLoaded == false)
            {
                // Power compensation uses the caller's original bandwidth, not the narrowed one,
                // while modulation uses the narrowed rateBw.
                WLANTestBox_MIMO.VsgSetPortMask(vsgPortMask, channelFreqMhz[0], Compensate80p80VsgPower2(channelPowerdBmDemand, dutRateBw));
                SetVsgModulationPortMask(phyId, rate, rateBw, nss,
                    (WLAN_CHAIN_MASK2)((int)(vsgPortMask & 0xF)), (WLAN_CHAIN_MASK2)((int)((vsgPortMask >> 4) & 0xF)), dutCbState);
                // Without a cal table the waveform is started on chain 0's frequency only.
                double[] FreqMhzOut = new double[] { channelFreqMhz[0] };
                RxGenerateWaveformFreqPowerInitiate(phyId, chainMask, chainMaskH, vsgPortMask, FreqMhzOut, Compensate80p80VsgPower2(channelPowerdBmDemand, dutRateBw), prefixScpiStream);
            }
            else
            {
                WLANTestBox_MIMO.VsgSetPortMask(vsgPortMask, channelFreqMhz, Compensate80p80VsgPower2(channelPowerdBmDemand, dutRateBw));
                SetVsgModulationPortMask(phyId, rate, rateBw, nss,
                    (WLAN_CHAIN_MASK2)((int)(vsgPortMask & 0xF)), (WLAN_CHAIN_MASK2)((int)((vsgPortMask >> 4) & 0xF)), dutCbState);
                RxGenerateWaveformFreqPowerInitiate(phyId, chainMask, chainMaskH, vsgPortMask, channelFreqMhz, Compensate80p80VsgPower2(channelPowerdBmDemand, dutRateBw), prefixScpiStream);
            }

            //Cal waveform to non-trigger on first packet - pre-entry fire of VSG since we are using the same trigger line
            if (caps.needWarmupPacket && !SendWarmupPacket(vsgPortMask))
            {
                throw new WLANCustomException("WLANTester VSG timeout while warming up.");
            }

            // The DUT is reset with its original channels, bonding state and chain, not the
            // generator-side rewrites; the channels are cast to uint, so any fraction is dropped.
            WlanTestSharedInfo.Dut.SetNumPkts((uint)numPkts);
            WlanTestSharedInfo.Dut.ResetRxPacketCounts2((uint)dutChannel, (uint)dutChannel2, dutCbState, phy165Mode, (int)dutRxChain, 0);

            // In PS mode the DUT's PS-mode receive setup runs after the usual delay and is
            // followed by a further sleep of PER_VSG_TIMEOUT_SEC milliseconds before sending.
            if (WlanTestSharedInfo.perPsMode)
            {
                Thread.Sleep(msecDelaybeforePktSend);
                WlanTestSharedInfo.SetupRx2PSMode((WlanDutControl.PhyID)phyId, true, DEFAULT_spur_rbw);  
                //wait for psd to be ready - use slit time    
                Thread.Sleep(PER_VSG_TIMEOUT_SEC);
            }
            else
            {
                Thread.Sleep(msecDelaybeforePktSend);
            }

            ((IWCNTesterInterface_SCPI)WLANTestBox).SetVsgRfConfigureEnable(vsgPortMask, true, numPkts, prefixScpiStream);

            // As in IMMeasurePer_NxN, a zero or negative count ends in the timeout exception, and
            // the guard keeps the PER division away from zero.
            if (numPkts > 0)
            {

            // Sending is started and disabled through the SCPI interface with the given prefix
            // stream, but completion is checked through WLANTestBox_MIMO.
            if (WLANTestBox_MIMO.VSGSentDone())
            {
                ((IWCNTesterInterface_SCPI)WLANTestBox).SetVsgRfConfigureEnable(vsgPortMask, false, 1, prefixScpiStream);
                
                UInt32 totalPackets, rxLength, receivedPackets = 0, txAborts;
                double rssDbm;
                int[] evm = new int[8];
                int[] pilotEvm = new int[8];
                int phyMode;
                
                if (WlanTestSharedInfo.perPsMode)
                {
                    UInt32 extendedDurationInMs = 0;
                    double psd = 0;
                    int rssi = 0;
                    
                    // In PS mode the packet counts and RSSI come from the PS-mode report; the DUT
                    // report below supplies only EVM, pilot EVM and phy mode.
                    WlanTestSharedInfo.GetRxReport2PSMode(out totalPackets, out receivedPackets, out rssi);
                    // The second value is subtracted from the report's total before use, e.g. a
                    // total of 1000 and 10 gives receivedPackets 990.
                    receivedPackets = totalPackets - receivedPackets;   //we get # passed PKT, so need to convert to bad packet - just flip for dut.GetRxReport call
                    rssDbm = rssi;
                    WlanTestSharedInfo.Dut.SetPhyId((RALNOZA.CTE.WlanDutControl.PhyID)phyId);
                    // This call overwrites totalPackets, and its good-count and RSSI slots go to
                    // unused locals, so receivedPackets and rssDbm keep the PS-mode values.
                    WlanTestSharedInfo.Dut.GetRxReport((int)dutRxChain, out totalPackets, out extendedDurationInMs, out rxLength, out txAborts, out psd, out evm, out pilotEvm, out phyMode);
                }
                else
                {
                    WlanTestSharedInfo.Dut.SetPhyId((RALNOZA.CTE.WlanDutControl.PhyID)phyId);
                    WlanTestSharedInfo.Dut.GetRxReport((int)dutRxChain, out totalPackets, out receivedPackets, out rxLength, out txAborts, out rssDbm, out evm, out pilotEvm, out phyMode);
                }

                // With numPkts 1000 and receivedPackets 990 this gives 10 bad packets and, below,
                // a PER of 1.0 percent.
                returnResults.NumberOfBadPkts = (int)numPkts - (int)receivedPackets;
                returnResults.rssi = Convert.ToInt32(rssDbm);

                returnResults.PacketErrorRatio = (double)((returnResults.NumberOfBadPkts) / (double)numPkts) * 100.0;
                // The EVM arrays come back from the DUT call as out values, so they must hold at
                // least eight entries or these reads throw.
                returnResults.evm0 = evm[0];
                returnResults.evm1 = evm[1];
                returnResults.evm2 = evm[2];
                returnResults.evm3 = evm[3];
                returnResults.evm4 = evm[4];
                returnResults.evm5 = evm[5];
                returnResults.evm6 = evm[6];
                returnResults.evm7 = evm[7];

                returnResults.pilotevm0 = pilotEvm[0];
                returnResults.pilotevm1 = pilotEvm[1];
                returnResults.pilotevm2 = pilotEvm[2];
                returnResults.pilotevm3 = pilotEvm[3];
                returnResults.pilotevm4 = pilotEvm[4];
                returnResults.pilotevm5 = pilotEvm[5];
                returnResults.pilotevm6 = pilotEvm[6];
                returnResults.pilotevm7 = pilotEvm[7];
               
                // In PS mode totalPackets here is the DUT report's value, not the PS-mode total.
                QTALogMgr.Debug("rxChainMask : " + dutRxChain + "  RxTotalPckts: " + numPkts + "  totalPktCount: " + totalPackets + "  goodPktCount: " + receivedPackets + "  rssiDbm: " + Convert.ToInt32(rssDbm));
                QTALogMgr.Debug("pilotEvm0 : " + returnResults.pilotevm0 + "pilotEvm1 : " + returnResults.pilotevm1 + "pilotEvm2 : " + returnResults.pilotevm2 + "pilotEvm3 : " + returnResults.pilotevm3 + "pilotEvm4 : " + returnResults.pilotevm4 + "pilotEvm5 : " + returnResults.pilotevm5 + "pilotEvm6 : " + returnResults.pilotevm6 + "pilotEvm7 : " + returnResults.pilotevm7);
            }
            else
            {
                throw new WLANCustomException("WLANTester VSG timeout.");
            }

            }
            else
            {
                // Both timeout paths throw instead of returning the 100% PER defaults, so the
                // search loop never records them as a fail.
                throw new WLANCustomException("WLANTester VSG timeout.");
            }
            // Reached only after a confirmed burst, so the counts, RSSI and EVM fields all hold
            // measured values.
            return returnResults;
        }

    }
}
