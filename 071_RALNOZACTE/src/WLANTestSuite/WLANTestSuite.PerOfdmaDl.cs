/*
 * Measures the downlink OFDMA receive packet error ratio of a WLAN DUT. A vector signal generator
 * sends a fixed number of packets at a set power, and the DUT's downlink receive report supplies
 * the good-packet count and RSSI. The test entry configures the DUT and the generator waveform
 * once, then either measures at a single power or runs a coarse and then a fine power search, each
 * of which calls the single-point measurement repeatedly. Shared state links them:
 * WlanTestSharedInfo.AdjFreq is set by the entry and added to every generator frequency, and
 * _rxCalTableLoaded selects how frequencies and path loss are applied. Within each point the
 * generator is armed before the DUT counters are reset and the burst is started.
 */
using System;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        #region per loop
        /// <summary>
        /// Measures PER at one generator power. Parameters are copied into locals so the
        /// wide-bandwidth remapping below changes only the generator setup. The DUT reset later
        /// still receives the caller's original channels and bonding state, and power compensation
        /// still uses the original bandwidth.
        /// </summary>
        private WLANTestSuite.ResultsPER IMMeasurePer_OfdmaDl(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyId, QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2 dutChainMask, QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2 dutChainMaskH, int numPkts, double powerLevel,
                    double dutChannel, double dutChannel2, uint dutRxChain, QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState dutCbState, uint phy165Mode, QC.QMSLPhone.Phone.WLAN_UniversalDataRate rate, QC.QMSLPhone.Phone.WLAN_UniversalRateBW dutRateBw, QC.QMSLPhone.Phone.WLAN_UniversalNSS nss, bool LDPC, bool STBC, int msecDelaybeforePktSend, uint vsgPortMask, uint[] portBonding, string prefixScpiStream = "")
        {
            var chainMask = dutChainMask;
            var chainMaskH = dutChainMaskH;
            var dutCh = dutChannel;
            var dutCh2 = dutChannel2;
            var dutCbs = dutCbState;
            var rateBw = dutRateBw;

            // set up VSG port mask
            if (!WlanTestSharedInfo.Vst165SinglePort
                && (rateBw == QC.QMSLPhone.Phone.WLAN_UniversalRateBW.WLAN_RATE_BW_160MHZ || rateBw == QC.QMSLPhone.Phone.WLAN_UniversalRateBW.WLAN_RATE_BW_165MHZ
                    || rateBw == QC.QMSLPhone.Phone.WLAN_UniversalRateBW.WLAN_RATE_BW_80_80_MHZ))
            {
                // When no upper chain mask is given, the lower mask is copied into the upper
                // nibble so both halves of the generator drive the same chains. For chainMask 0x3
                // the port mask becomes 0x33. This overwrites the vsgPortMask passed in, including
                // the single-port value 0x1.
                if (chainMaskH == 0)
                {
                    chainMaskH = chainMask;
                    vsgPortMask = ((uint)chainMaskH << 4) + (uint)chainMask;
                }
                // With no second centre given, the one wide channel is split into two segment
                // centres 42.5 below and above the given centre. For example, 5250 becomes 5207.5
                // and 5292.5. Both values are used only for generator frequencies.
                if (dutCh2 == 0)
                {
                    dutCh2 = dutCh + 42.5;
                    dutCh -= 42.5;
                }

                // Each wide bandwidth is replaced by a narrower value for generator setup: 160
                // maps to 80, 165 to 40, and 80+80 to 20. The enclosing condition admits only
                // these three, so the default branch is not reached.
                switch (rateBw)
                {
                    case QC.QMSLPhone.Phone.WLAN_UniversalRateBW.WLAN_RATE_BW_160MHZ:
                        rateBw = QC.QMSLPhone.Phone.WLAN_UniversalRateBW.WLAN_RATE_BW_80MHZ;
                        break;
                    case QC.QMSLPhone.Phone.WLAN_UniversalRateBW.WLAN_RATE_BW_165MHZ:
                        rateBw = QC.QMSLPhone.Phone.WLAN_UniversalRateBW.WLAN_RATE_BW_40MHZ;
                        break;
                    case QC.QMSLPhone.Phone.WLAN_UniversalRateBW.WLAN_RATE_BW_80_80_MHZ:
                        rateBw = QC.QMSLPhone.Phone.WLAN_UniversalRateBW.WLAN_RATE_BW_20MHZ;
                        break;
                    default:
                        break;
                }
                // Bonding states of the 80 MHz family are rewritten to the 20 MHz states with the
                // same position and direction, and other states pass through unchanged. The
                // rewritten state feeds the frequency shift lookup and the modulation setup, not
                // the DUT reset.
                switch (dutCbs)
                {
                    case QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CBSTATE_80MHZ_BELOW:
                        dutCbs = QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN5_CBSTATE_20MHZ_BELOW;
                        break;
                    case QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CBSTATE_80MHZ_2ND_20MHZ_BELOW:
                        dutCbs = QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN5_CBSTATE_20MHZ_2ND_20MHZ_BELOW;
                        break;
                    case QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CBSTATE_80MHZ_3RD_20MHZ_BELOW:
                        dutCbs = QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN5_CBSTATE_20MHZ_3RD_20MHZ_BELOW;
                        break;
                    case QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CBSTATE_80MHZ_4TH_20MHZ_BELOW:
                        dutCbs = QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN5_CBSTATE_20MHZ_4TH_20MHZ_BELOW;
                        break;
                    case QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CBSTATE_80MHZ_ABOVE:
                        dutCbs = QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN5_CBSTATE_20MHZ_ABOVE;
                        break;
                    case QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CBSTATE_80MHZ_2ND_20MHZ_ABOVE:
                        dutCbs = QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN5_CBSTATE_20MHZ_2ND_20MHZ_ABOVE;
                        break;
                    case QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CBSTATE_80MHZ_3RD_20MHZ_ABOVE:
                        dutCbs = QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN5_CBSTATE_20MHZ_3RD_20MHZ_ABOVE;
                        break;
                    case QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CBSTATE_80MHZ_4TH_20MHZ_ABOVE:
                        dutCbs = QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN5_CBSTATE_20MHZ_4TH_20MHZ_ABOVE;
                        break;
                    default:
                        break;
                }
            }

            // Defaults describe a run in which every packet was lost: PER 100, RSSI -999 and bad
            // count equal to numPkts. The one return path overwrites bad count, RSSI and PER from
            // the DUT report.
            WLANTestSuite.ResultsPER tempResults = new RALNOZA.CTE.WLANTestSuite.WLANTestSuite.ResultsPER();
            tempResults.NumberOfXmitPkts = numPkts;
            tempResults.PacketErrorRatio = 100;
            tempResults.rssi = -999;
            tempResults.NumberOfBadPkts = numPkts; // all bad packets on error

            // input to WLANTester includes frequency offset
            getWLANTestBox_MIMO();
            // There is one entry per generator port. GetFreq2 replaces this array through its out
            // parameter.
            double[] freq = new double[8];
            /**
             * @brief Channel bonding may shift the center frequency on demand of rx chainsMask configuration
            */
            double freqDiff2 = GetRxcbStateFreqShift2(dutCbs, rateBw);
            if (freqDiff2 != 0) {
                freqDiff2 = (freqDiff2 == -1 ? 0 : freqDiff2);
                // For one or two spatial streams only the two lowest port bits are kept, so 0x33
                // becomes 0x03. The reduced mask then drives the frequency plan and all generator
                // calls after it.
                if ((uint)nss <= 2) {
                    // VST3655 8x8 does not support 4SS anyway. VST6700 2x2 supports 2 ports only.
                    vsgPortMask = vsgPortMask & 3;
                }
                // For secondary bonding states the two segment centres are passed to GetFreq2 in
                // swapped order.
                if (cbStateSecondary(dutCbs)) {
                    GetFreq2(rateBw, dutCh2, dutCh, vsgPortMask, out freq, true);
                } else {
                    GetFreq2(rateBw, dutCh, dutCh2, vsgPortMask, out freq, true);
                }
            } else {
                GetFreq2(rateBw, dutCh, dutCh2, vsgPortMask, out freq, false);
            }
            // The shift is added to all eight entries, including ports outside the mask.
            for (int i = 0; i < freq.Length; i++) {
                freq[i] += freqDiff2;
            }

            // get path loss at each frequency (this is for gain compensation) -- determines power required
            double[] pathLoss;
            pathLoss = new double[8];

            // Every port starts at the requested power.
            double[] vsgPower = new double[8];
            for (int i = 0; i < 8; i++) {
                vsgPower[i] = powerLevel;
            }

            // Only the first min(8, RxCalPathName.Length) ports get a path loss added. With three
            // path names, ports 3 to 7 stay at powerLevel. When the cal table is loaded the loss
            // is taken as 0.
            for (int i = 0; i < Math.Min(8, RxCalPathName.Length); i++)
            {
                // The lookup uses the frequency before AdjFreq is added below, so station path
                // loss is indexed by the unadjusted frequency.
                pathLoss[i] = _rxCalTableLoaded ? 0 : RALNOZA.TestResource.QTAStationCalMgr.GetPathLoss(RxCalPathName[i], freq[i]);
                vsgPower[i] = powerLevel + pathLoss[i];
            }

            // add front-end compensation which is NOT used for external path loss cal
            for (int i = 0; i < freq.Length; i++) {
                // AdjFreq is shared state set by the test entry from cbState. It shifts the
                // generator frequencies only, not the path loss lookup above.
                freq[i] += WlanTestSharedInfo.AdjFreq;
            }

            // Without the cal table, the generator receives only freq[0] and a single LO. With it,
            // the generator receives the whole per-port frequency array. In both branches the port
            // mask's low and high nibbles are passed as the two chain masks for modulation.
            if (!_rxCalTableLoaded)
            {
                WLANTestBox_MIMO.VsgSetPortMask(vsgPortMask, freq[0], Compensate80p80VsgPower2(vsgPower, dutRateBw));
                SetVsgModulationPortMask(phyId, rate, rateBw, nss, (QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2)(vsgPortMask & 0xF), (QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2)((vsgPortMask >> 4) & 0xF), dutCbs);
                double[] lo = new double[] { freq[0] };
                RxGenerateWaveformFreqPowerInitiate(phyId, chainMask, chainMaskH, vsgPortMask, lo, Compensate80p80VsgPower2(vsgPower, dutRateBw), prefixScpiStream, 100);
            }
            else
            {
                WLANTestBox_MIMO.VsgSetPortMask(vsgPortMask, freq, Compensate80p80VsgPower2(vsgPower, dutRateBw));
                SetVsgModulationPortMask(phyId, rate, rateBw, nss, (QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2)(vsgPortMask & 0xF), (QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2)((vsgPortMask >> 4) & 0xF), dutCbs);
                RxGenerateWaveformFreqPowerInitiate(phyId, chainMask, chainMaskH, vsgPortMask, freq, Compensate80p80VsgPower2(vsgPower, dutRateBw), prefixScpiStream, 100);
            }

            // Warm-up runs only when the instrument capabilities require it. A false return aborts
            // the point with an exception.
            if (caps.needWarmupPacket && !SendWarmupPacket(vsgPortMask))
                throw new WLANCustomException("WLANTester VSG timeout while warming up.");

            // setup DUT
            WlanTestSharedInfo.Dut.SetNumPkts((uint)numPkts);
            // DUT counters are reset with the original, unremapped channels (truncated to uint)
            // and bonding state. This happens after the generator is armed and before the burst is
            // enabled, and the delay gives the DUT time to settle first.
            WlanTestSharedInfo.Dut.ResetRxPacketCounts2((uint)dutChannel, (uint)dutChannel2, dutCbState, phy165Mode, (int)dutRxChain, 0);
            System.Threading.Thread.Sleep(msecDelaybeforePktSend);
            ((RALNOZA.TILib.WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).SetVsgRfConfigureEnable(vsgPortMask, true, numPkts, ":WLAN");

            // capture results
            if (numPkts > 0)
            {
                // Results are read only after the generator reports the burst sent, and the
                // generator is disabled before the report is queried. A numPkts of zero or less
                // throws instead, which also keeps the PER division below from dividing by zero.
                if (WLANTestBox_MIMO.VSGSentDone())
                {
                    ((RALNOZA.TILib.WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).SetVsgRfConfigureEnable(vsgPortMask, false, 1, ":WLAN");
                    WlanTestSharedInfo.Dut.SetPhyId((WlanDutControl.PhyID)phyId);
                    uint totalPkt, goodPkt;
                    double rssi;
                    WlanTestSharedInfo.Dut.OfdmaGetDlRxReport((int)dutRxChain, out totalPkt, out goodPkt, out rssi);
                    // Bad packets are counted against the number requested. For 2000 sent and 1980
                    // good, bad is 20 and PER is 1.0 percent. Convert.ToInt32 rounds the RSSI to
                    // the nearest integer with ties to even, so -55.5 becomes -56.
                    tempResults.NumberOfBadPkts = numPkts - (int)goodPkt;
                    tempResults.rssi = Convert.ToInt32(rssi);
                    tempResults.PacketErrorRatio = ((double)tempResults.NumberOfBadPkts / ((double)numPkts)) * 100.0;
                }
                else
                    throw new WLANCustomException("WLANTester VSG timeout.");
            }
            else
                throw new WLANCustomException("WLANTester VSG timeout.");

            return tempResults;
        }
        
        /// <summary>
        /// Steps the generator power from startPower until one passing and one failing point have
        /// both been seen. It then returns the last passing and failing powers with pass set true.
        /// </summary>
        private WLANTestSuite.PER_SearchResults findPERpower_OfdmaDl(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyId, QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2 chainMask, QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2 chainMaskH, double startPower, double stopPower, double stepSize,
                int numPkts, double channelID, double channelID2, int rxChain, QC.QMSLPhone.Phone.WLAN_UniversalDataRate rate, QC.QMSLPhone.Phone.WLAN_UniversalRateBW rateBw, QC.QMSLPhone.Phone.WLAN_UniversalNSS nss, QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState, uint phy165Mode, bool LDPC, bool STBC, int msecDelaybeforePktSend, uint vsgPortMask, uint[] portBonding, string prefixScpiStream = "")
        {
            ResultsPER Results;
            ResultsPER goodResults = getEmptyResultsPER();
            ResultsPER badResults = getEmptyResultsPER();

            double goodPower = -999.99;
            double badPower = -999.99;
            bool foundGoodPower = false;
            bool foundBadPower = false;
            double powerLevel = startPower;
            // PER is compared against the upper limit of the "PER" parameter.
            double per = RALNOZA.QTMDotNetKernelInterface.QTMInfo.ParamUL("PER");

            // With startPower at or above stopPower, the window is [stopPower, startPower +
            // DEFAULT_spur_sweepTime] and direction is 1. Otherwise the window is [startPower,
            // stopPower] and direction is -1. A pass moves power by -direction*step and a fail by
            // +direction*step. Example: start -60, stop -90, step 2. Passes from -60 down to -72
            // and a fail at -74 give goodPower -72 and badPower -74.
            double upperLimit = startPower + DEFAULT_spur_sweepTime;
            double stopLimit = stopPower;
            double direction = 1;
            if (startPower < stopPower)
            {
                direction = -1;
                stopLimit = startPower;
                upperLimit = stopPower;
            }

        // The body runs at least once, even when startPower lies outside the window.
        do
        {
            // checkAbort runs before each point, so an abort stops the search between
            // measurements.
            checkAbort();
            
            // Channel values are cast to uint here, dropping any fraction.
            Results = IMMeasurePer_OfdmaDl(phyId, chainMask, chainMaskH, numPkts, powerLevel, (uint)channelID, (uint)channelID2, (uint)rxChain, cbState, phy165Mode, rate, rateBw, nss, LDPC, STBC, msecDelaybeforePktSend, vsgPortMask, portBonding, prefixScpiStream);

            // A PER equal to the limit counts as a fail.
            string result = (Results.PacketErrorRatio >= per) ? "Fail" : "Pass";
            // Writes one tab-separated row per point, in the column order of the header written by
            // PER_loop_OfdmaDl.
            RALNOZA.TestResource.QTALogMgr.Log(string.Format("{0:0}\t{1:0}\t{2:0}\t{3:0}\t{4:0}\t{5:0}\t{6:0.00}\t{7:0.00}\t{8:0}/{9:0}\t\t{10:0}\t", new object[] { chanId2FreqMhz((int)channelID), chanId2FreqMhz((int)channelID2),
                (uint)rate, (uint)rateBw, (uint)nss, rxChain, powerLevel, Results.PacketErrorRatio, Results.NumberOfBadPkts, Results.NumberOfXmitPkts, Results.rssi }) + result);

            // Power moves only while one side is still missing. Once both sides exist the method
            // returns below, so the reported good and bad powers are adjacent points one step
            // apart.
            if (result == "Pass")
            {
                foundGoodPower = true;
                goodPower = powerLevel;
                goodResults = Results;
                if (foundBadPower == false)
                    powerLevel = powerLevel - (direction * stepSize);
            }
            else
            {
                foundBadPower = true;
                badPower = powerLevel;
                badResults = Results;
                if (!foundGoodPower)
                    powerLevel = powerLevel + (direction * stepSize);
            }

            if (foundBadPower)
            {
                if (foundGoodPower)
                    return new WLANTestSuite.PER_SearchResults(goodPower, badPower, goodResults.PacketErrorRatio, badResults.PacketErrorRatio,
                                    goodResults.NumberOfXmitPkts, goodResults.NumberOfBadPkts, true, goodResults.rssi);
            }

            // A search that passed up to a bound with no fail is reported as not passed, with the
            // last good power on both sides.
            if (!foundBadPower && (powerLevel < stopLimit || powerLevel > upperLimit))
            {
                // The window check follows the step, so the power that left the window is logged
                // here but never measured.
                RALNOZA.TestResource.QTALogMgr.Error(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopLimit));
                return new WLANTestSuite.PER_SearchResults(goodPower, goodPower, goodResults.PacketErrorRatio, goodResults.PacketErrorRatio,
                                    goodResults.NumberOfXmitPkts, goodResults.NumberOfBadPkts, false, goodResults.rssi);
            }
        }
        while (powerLevel >= stopLimit && powerLevel <= upperLimit); 

        // Power left the bounds without a pass. The returned RSSI comes from
        // goodResults, which here is still the empty result.
        RALNOZA.TestResource.QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", upperLimit));
        // Both power fields carry the last failing power, and pass is false.
        return new WLANTestSuite.PER_SearchResults(badPower, badPower, badResults.PacketErrorRatio, badResults.PacketErrorRatio,
                                    badResults.NumberOfXmitPkts, badResults.NumberOfBadPkts, false, goodResults.rssi);


        } // findPERpower_OfdmaDl

        /// <summary>
        /// Runs a coarse search with coarseStepSize and coursePktCount. Only if it finds a
        /// pass/fail boundary does it start a fine search, and that fine result replaces the coarse
        /// one even when it reports pass false. A coarse search without a boundary is returned
        /// unchanged.
        /// </summary>
        private WLANTestSuite.PER_SearchResults PER_loop_OfdmaDl(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyId, QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2 chainMask, QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2 chainMaskH, double startPower, double
        stopPower, int coursePktCount, int finePktCount, double channel, double channel2, int rxChain, QC.QMSLPhone.Phone.WLAN_UniversalDataRate rate, QC.QMSLPhone.Phone.WLAN_UniversalRateBW rateBw, QC.QMSLPhone.Phone.WLAN_UniversalNSS nss, QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState, uint phy165Mode, double coarseStepSize, double fineStepSize, bool LDPC, bool STBC,
        int msecDelaybeforePktSend, uint vsgPortMask, uint[] portBonding, string prefixScpiStream = "")
        {
            RALNOZA.TestResource.QTALogMgr.Log(" ");
            // Header columns match the row format written by findPERpower_OfdmaDl.
            RALNOZA.TestResource.QTALogMgr.Log(string.Format("Freq\tFreq2\trate\trateBw\tNss\tchain\tPower\tPER\tBad/Total\trssi\tresult", new object[] { }));
            RALNOZA.TestResource.QTALogMgr.Log(string.Format("---------\t---------\t---------\t---------\t---------\t---------\t---------\t-------\t-----------\t\t-------\t---------", new object[] { }));

            WLANTestSuite.PER_SearchResults perSearchResults = findPERpower_OfdmaDl(phyId, chainMask, chainMaskH, startPower, stopPower, coarseStepSize, coursePktCount, channel, channel2,
                    rxChain, rate, rateBw, nss, cbState, phy165Mode, LDPC, STBC, msecDelaybeforePktSend, vsgPortMask, portBonding, prefixScpiStream);
            if (perSearchResults.pass == true)
            {
                // The fine search starts at the coarse goodPower and derives its own window and
                // direction from it and the same stopPower. With direction 1, its upper bound
                // becomes goodPower + DEFAULT_spur_sweepTime. Example: coarse goodPower -72, and
                // 0.5 dB steps pass at -72 and -72.5 and fail at -73, giving goodPower -72.5.
                perSearchResults = findPERpower_OfdmaDl(phyId, chainMask, chainMaskH, perSearchResults.goodPower, stopPower, fineStepSize, finePktCount, channel, channel2, rxChain, rate, rateBw,
                        nss, cbState, phy165Mode, LDPC, STBC, msecDelaybeforePktSend, vsgPortMask, portBonding, prefixScpiStream);
            }

            return perSearchResults;
        } // PER_loop_OfdmaDl
        #endregion

        #region qtag method
        
        /// <summary>
        /// Test entry. It combines the chain masks into a port mask, configures the DUT, MAC
        /// address and generator waveform once, then measures at one power or through the
        /// coarse/fine search. It reports PER, the power used, RSSI and their difference. It
        /// returns false only on an exception, or when the SCPI cast fails with the cal table
        /// loaded. A search that found no boundary still returns true.
        /// </summary>
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chainMask", "1", " ", " ", "", "Tx ChainMask for Phy A0, A1 or B to turn on")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("chainMaskH", "0", " ", " ", "", "Tx ChainMask for Phy A0 to turn on for both A0 and A1")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("antenna", "0", " ", " ", "", "antenna selection")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("LDPC", "false", " ", " ", "", "VSG Tx LDPC mode packets")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("STBC", "false", " ", " ", "", "VSG Tx STBC mode packets")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("vsgOnePort", "false", " ", " ", "", "VSG is one port")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("rxFilterMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "rxMacAddress", Description = "RX MAC Filter Address", DefaultValue = "010000C0FFEE", ParentName = "rxFilterMode")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("vsgGuardInterval", "LTF_Mode0_GI_800", " ", " ", "", "VSG long train field: 0|1|2|4. Guard interval in uSec: 0.0|0.4|0.8|1.6|3.2")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("rate", "RATE_6Mbps", " ", " ", "", "Data Rate")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("rateBw", "RateBW_CCK", " ", " ", "", "Data rate bandwidth")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("cbState", "None", " ", " ", "", "Channel Bonding State/Primay Channel")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("nss", "1", " ", " ", "", "Number of Spatial Stream")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("channel", "5180", " ", " ", "", "Center freqMHz or channel number of tx output")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("channel2", "0", " ", " ", "", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("startPower", "", " ", " ", "dBm", "PER Search Start Power")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("stopPower", "", " ", " ", "dBm", "PER Search Stop Power")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("msecDelaybeforePktSend", "1", " ", " ", "", "msec delay between DUT setup done and Packets send")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("coursePktCount", "2000", " ", " ", "", "number of packets for PER coarse search loop")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("finePktCount", "10000", " ", " ", "", "number of packets for PER fine search loop")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("coarseStepSize", "2.0", " ", " ", "dB", "step size for PER coarse search loop")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("fineStepSize", "0.5", " ", " ", "dB", "step size for PER fine search loop")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "rssi", Description = "RSSI at Per Power;", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanPerTest")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "PER", Description = "PER at Per Power; must define Upper Limit", LowerLimit = "0", UpperLimit = "10", TestList = "WlanPerTest")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "PerPower", Description = "Power at which reported PER is measured", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanPerTest")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "rssiPowerDelta", Description = "RSSI - PerPower;", LowerLimit = "-10", UpperLimit = "10", TestList = "WlanPerTest")]
        // PHY165 is a new Cbw. Applicable to 165MHz BW only.
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("phy165Mode", "0", " ", " ", "PHY Mode for 165MHz", "Applicable to 165MHz BW only", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.NORMAL)]
        // EMLSR PPDU type
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("ppduType", "0", " ", " ", "PPDU_TYPE", "The WLAN signal PLCP Protocol Data Unit (PPDU) type", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.NORMAL)]
        // EHT 320MHz & 2x160
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("dualCarrierModulation", "false", " ", " ", "state", "The WLAN signal dual sub-carrier modulation status flag", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        // ANI
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("enANI", "false", " ", " ", "state", "Enable ANI", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [RALNOZA.QTMDotNetKernelInterface.QTMTest]
        public bool WlanPerTest_OfdmaDl(
            double startPower,
            double stopPower,
            int coursePktCount, int finePktCount, double coarseStepSize, double fineStepSize, int msecDelaybeforePktSend,
            QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyId, double channel, double channel2,
            QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState, QC.QMSLPhone.Phone.WLAN_UniversalDataRate rate, QC.QMSLPhone.Phone.WLAN_UniversalRateBW rateBw, QC.QMSLPhone.Phone.WLAN_UniversalNSS nss,
            QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2 chainMask, QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2 chainMaskH, RALNOZA.CTE.WlanDutControl.AntennaSetting antenna,
            bool LDPC, bool STBC, bool vsgOnePort,
            QC.QMSLPhone.Phone.WLAN_Action rxFilterMode, string rxMacAddress,
            QC.QMSLPhone.Phone.WLAN_UniversalGuardInterval vsgGuardInterval,
            out double PER, out double PerPower, out int rssi, out int rssiPowerDelta, RALNOZA.TILib.WCNTester.PPDU_TYPE ppduType, bool dualCarrierModulation, bool enANI,
            RALNOZA.CTE.WlanDutControl.PHY165Mode phy165Mode)
        {
            // The upper chain mask goes into the high nibble, so chainMask 0x3 with chainMaskH 0x3
            // gives 0x33. vsgOnePort forces the port mask to 0x1, while the DUT mask keeps both
            // nibbles and is later passed as the receive chain.
            uint vsgPortMask = (vsgOnePort == false) ? ((uint)chainMask + ((uint)chainMaskH << 4)) : 0x1;
            uint dutChainMask = (uint)chainMask + ((uint)chainMaskH << 4);
            // Outputs are preset so an early false return leaves -999 for PER and PerPower and 0
            // for both RSSI values.
            PER = -999; PerPower = -999; rssi = 0; rssiPowerDelta = 0;
            errorMessage = "";

            // This must run before any measurement, because IMMeasurePer_OfdmaDl adds AdjFreq to
            // every generator frequency.
            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(cbState);

            //Clear the flags before starting the tone test for freq adjustment on WLAN Tester
            if (WLANTestBox is RALNOZA.TILib.WCNTester.IWCNTesterInterface_SCPI)
                ((RALNOZA.TILib.WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).RxGenerateWaveformClearFlags();

            try
            {
                // Start and stop are compensated for bandwidth here. The measurement separately
                // compensates its per-port powers with the same bandwidth. The single-point check
                // below compares these compensated values.
                startPower = Compensate80p80VsgPower2(startPower, rateBw);
                stopPower = Compensate80p80VsgPower2(stopPower, rateBw);
                // instrument initial setting
                WlanTestSharedInfo.Dut.SetUpRate2(3, (uint)phyId, (uint)rate, (uint)rateBw, (uint)nss, (uint)ppduType, dualCarrierModulation, enANI);
                WlanTestSharedInfo.Dut.SetUpRxFilterMode(rxFilterMode, rxMacAddress);
                WlanTestSharedInfo.Dut.SetUpAntenna(antenna);

                // dut mac address
                byte[] txaddr = new byte[6];
                byte[] bssid = new byte[6];

                getWLANTestBox_MIMO();

                try
                {
                    // The cast throws if the instrument lacks the SCPI interface. That ends the
                    // test with false only when the cal table is loaded; otherwise execution
                    // continues.
                    var temp = ((RALNOZA.TILib.WCNTester.IWCNTesterInterface_SCPI)WLANTestBox);
                }
                catch (System.Exception)
                {
                    if (_rxCalTableLoaded)
                    {
                        RALNOZA.TestResource.QTALogMgr.Error("WlanPerTest_OfdmaDl() failed: MIMO function is not support by this test instrument/library.\n");
                        return false;
                    }
                }

                // The DUT's receive address is copied into the generator only when the instrument
                // supports overriding it.
                if (caps.macAddressOverrideSupported)
                {
                    WlanTestSharedInfo.Dut.RetriveDutRxMacAddressBssid(out txaddr, out bssid);
                    WLANTestBox_MIMO.SetMacAddress1(txaddr);
                }

                // Port bonding stays as eight zeros unless a second channel is given.
                uint[] portBonding = new uint[8];
                if (channel2 != 0)
                {
                    GetPortBonding80p802(dutChainMask, rateBw, (uint)channel2, out portBonding);
                }

                // The waveform is configured once at a placeholder -40 dBm for the receive link.
                // Each measurement then sets its own frequency and power and reuses the
                // prefixScpiStream produced here. A false return becomes an exception that is
                // caught below.
                double dummySweepPower = -40.0;
                RALNOZA.TILib.WCNTester.LINK_DIRECTION linkControl = RALNOZA.TILib.WCNTester.LINK_DIRECTION.LINK_RX;    // This is a test for Rx sensitivity.
                if (!RxGenerateWaveformConfigure(phyId, channel, channel2, cbState, rate, rateBw, nss, (QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2)(vsgPortMask & 0xF), (QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2)((vsgPortMask >> 4) & 0xF), dummySweepPower, LDPC, STBC, vsgGuardInterval, linkControl, ppduType,
                                    dualCarrierModulation, false, out string prefixScpiStream, true))
                {
                    throw new RALNOZA.TILib.WCNTester.WCNCustomException("RxGenerateWaveformConfigure() failed");
                }

                // Equal start and stop powers mean a single measurement with finePktCount packets
                // at that power, with no search.
                if (startPower == stopPower)
                {
                    // do one round only
                    ResultsPER tempResults = IMMeasurePer_OfdmaDl(phyId, chainMask, chainMaskH, finePktCount, startPower, (uint)channel, (uint)channel2, (uint)dutChainMask, cbState, (uint)phy165Mode, rate, rateBw, nss, LDPC, STBC, msecDelaybeforePktSend, vsgPortMask, portBonding, prefixScpiStream);
                    PER = tempResults.PacketErrorRatio;
                    rssi = tempResults.rssi;
                    PerPower = startPower;
                }
                else
                {
                    // search range defined by start and stop values
                    WLANTestSuite.PER_SearchResults perSearchResults = PER_loop_OfdmaDl(phyId, chainMask, chainMaskH, startPower, stopPower, coursePktCount, finePktCount, channel, channel2, (int)dutChainMask, rate, rateBw, nss, cbState,
                                          (uint)phy165Mode, coarseStepSize, fineStepSize, LDPC, STBC, msecDelaybeforePktSend, vsgPortMask, portBonding, prefixScpiStream);
                    PER = perSearchResults.measuredPER;
                    rssi = perSearchResults.rssi;
                    PerPower = perSearchResults.goodPower;
                }
                // The (int) cast truncates toward zero. RSSI -70 with PerPower -72.5 gives -70 -
                // (-72) = 2.
                rssiPowerDelta = rssi - (int)PerPower;
            }
            catch (System.Exception e)
            {
                // Any exception from setup, waveform configuration or measurement, including
                // generator timeouts, is logged and reported as false. Outputs keep whatever was
                // assigned before the throw.
                LogError("WlanPerTest_OfdmaDl() failed: " + e.Message);
                return false;
            }

            return true;
        }

        #endregion
    }
}
