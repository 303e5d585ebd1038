/*
 * Runs WLAN receive tests on a device under test (DUT). The public QTM test methods do one of
 * three things: hand off to the multi-chain _NxN routines, configure the DUT receiver, or compute
 * PER from packet counts. The private search path is PER_loop, then findPERpower, then
 * IMMeasurePer. PER_loop runs a coarse search and then a fine one. findPERpower steps the VSG
 * level until it has seen both a passing and a failing PER. IMMeasurePer programs the tester,
 * sends one burst and reads the DUT's receive counters. The shared _rxCalTableLoaded flag decides
 * whether station path loss is added to the requested levels.
 */
using System;
using System.Threading;

using QMSLPhone = QC.QMSLPhone;
using TestResource = RALNOZA.TestResource;
using QTMDotNetKernelInterface = RALNOZA.QTMDotNetKernelInterface;
using WCNTester = RALNOZA.TILib.WCNTester;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        /********************************************************************************************
        '   Main Public Test Methods
        '
        '   **IMPORTANT**  public should only be used for functions that IL will use.
        '
        *                                                                                            * 
        ********************************************************************************************/
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("startPower", "", " ", " ", "dBm", "PER Search Start Power")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("stopPower", "", " ", " ", "dBm", "PER Search Stop Power")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("channel", "7", " ", " ", "", "WLAN Channel or FreqMHz for QCxx & ARxx")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("rate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "WLAN Rate Enums")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("channelBonding", "none", " ", " ", "WLAN_Gen6_ChannelBondingState", "ChannelBondingState Enums")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("pktCount", "2000", " ", " ", "", "number of packets for PER sweep")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("stepSize", "0.5", " ", " ", "dB", "step size for PER search")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("rxChain", "2", " ", " ", "", "Rx chainMask of DUT to test")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("perLimit", "10", " ", " ", "", "PER limit to compute min and max passed power")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "msecDelaybeforePktSend", Description = "Delay in ms before packet send from VSG", DefaultValue = "0", UnitOfMeasure = "ms")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("rxFilterMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "rxMacAddress", Description = "RX MAC Filter Address", DefaultValue = "010000C0FFEE", ParentName = "rxFilterMode")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("LDPC", "false", " ", " ", "", "VSG Tx LDPC mode packets")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("STBC", "false", " ", " ", "", "VSG Tx STBC mode packets")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "allMeasuredPERs", Description = "Measured PER at various Per Power", LowerLimit = "0", UpperLimit = "10", UnitOfMeasure = "%", TestList = "WlanPerSweepTest")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "allPerPowers", Description = "Power at which reported PERs are measured", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dBm", TestList = "WlanPerSweepTest")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "allMeasuredRssi", Description = "RSSI at various PER powers;", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dBm", TestList = "WlanPerSweepTest")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "allRssiPowerDelta", Description = "allMeasuredRssi - allPerPowers;", LowerLimit = "-10", UpperLimit = "10", UnitOfMeasure = "dBm", TestList = "WlanPerSweepTest")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "minPassPerPower", Description = "Minimum power at which PER is lower than per Limit", LowerLimit = "-100", UpperLimit = "-65")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "maxPassPerPower", Description = "Maximum power at which PER is lower than per Limit", LowerLimit = "-10", UpperLimit = "0")]
        [RALNOZA.QTMDotNetKernelInterface.QTMTest]
        public bool WlanPerSweepTest(
                double startPower,
                double stopPower,
                uint channel,
                WCNTester.WLAN_RATE rate,
                QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState channelBonding,
                int pktCount,
                double stepSize,
                QMSLPhone.Phone.WLAN_CHAIN_MASK rxChain,
                double perLimit,
                out double[] allMeasuredPERs, 
                out double[] allPerPowers, 
                out int[] allMeasuredRssi,
                out double[] allRssiPowerDelta,
                out double minPassPerPower,
                out double maxPassPerPower,
                int msecDelaybeforePktSend = 0,
                QMSLPhone.Phone.WLAN_Action rxFilterMode = QMSLPhone.Phone.WLAN_Action.DISABLE,
                string rxMacAddress = "010000C0FFEE",
                bool LDPC = false,
                bool STBC = false )
        {
            // The flag is true exactly when no Rx cal table is loaded, and it is the last argument
            // of the _NxN call.
            bool _calTablePathLoss = _rxCalTableLoaded == false;
            // The argument order differs from this method's signature: LDPC, STBC and the delay
            // come before the out arrays. A fixed 0 and ANTENNA0 are also inserted before the
            // flag.
            return WlanPerSweepTest_NxN(startPower, stopPower, channel, rate, channelBonding, pktCount, stepSize, (int)rxChain, 
                perLimit, LDPC, STBC, msecDelaybeforePktSend, out allMeasuredPERs, out allPerPowers, out allMeasuredRssi,
                out allRssiPowerDelta, out minPassPerPower, out maxPassPerPower, rxFilterMode, rxMacAddress,0,WlanDutControl.AntennaSetting.ANTENNA0, _calTablePathLoss);
        }



        /// <summary>
        /// Returns the power of the last entry in list order whose PER is below perLimit. That is
        /// the lowest passing power only when the lists run from high to low power. Returns
        /// double.MaxValue when no entry passes or the lists are empty. Example: powers
        /// {-60,-70,-80} with PERs {0,2,50} and limit 10: index 2 fails and index 1 passes, so -70
        /// is returned.
        /// </summary>
        private double findMinPerPowerThatPassed(System.Collections.Generic.List<double> perPowerList, System.Collections.Generic.List<double> measuredPerList, double perLimit)
        {
            // ToArray gives copies, so the caller's lists are not changed.
            double[] perPowers = perPowerList.ToArray();
            double[] measuredPers = measuredPerList.ToArray();
            double minPerPowerThatPassed = double.MaxValue;
              // Powers and PERs pair by index, so lists of different length throw
              // WLANCustomException before any scan.
              if (perPowers.Length != measuredPers.Length)
                throw new WLANCustomException("Measured PER list and PER power list sizes don't match up!");

            // Scans backward from the last index.
            for (int i = measuredPers.Length - 1; i >= 0; i--)
            {
                // Comparing against double.MaxValue holds for any finite power, so in practice
                // only the PER test decides. A PER equal to the limit does not pass.
                if (perPowers[i] < minPerPowerThatPassed && measuredPers[i] < perLimit)
                    minPerPowerThatPassed = perPowers[i];

                // The scan stops at the first passing entry it meets, so entries before it are
                // never looked at.
                if (minPerPowerThatPassed != double.MaxValue)
                    break;
            }
            return minPerPowerThatPassed;
        }

        /// <summary>
        /// Returns the power of the first entry in list order whose PER is below perLimit. That is
        /// the highest passing power only when the lists run from high to low power. Returns
        /// double.MinValue when nothing passes or the lists are empty. Example: powers
        /// {-10,-20,-30} with PERs {40,5,3} and limit 10: index 0 fails and index 1 passes, so -20
        /// is returned.
        /// </summary>
        private double findMaxPerPowerThatPassed(System.Collections.Generic.List<double> perPowerList, System.Collections.Generic.List<double> measuredPerList, double perLimit)
        {
            double[] perPowers = perPowerList.ToArray();
            double[] measuredPers = measuredPerList.ToArray();
            double maxPerPowerThatPassed = double.MinValue;
            // Uses the same index-pairing rule as the minimum search, and a length mismatch throws
            // before scanning.
            if (perPowers.Length != measuredPers.Length)
                throw new WLANCustomException("Measured PER list and PER power list sizes don't match up!");

            for (int i = 0; i < measuredPers.Length; i++)
            {
                // The MinValue comparison holds for any finite power. The break ends the scan at
                // the first pass.
                if (perPowers[i] > maxPerPowerThatPassed && measuredPers[i] < perLimit)
                {
                    maxPerPowerThatPassed = perPowers[i];
                    break;
                }
            }
            return maxPerPowerThatPassed;
        }

        /**********************************************************************************************
        '
        '   This public function configures the DUT for reception of the test packets.
        '
        '   It will be used in conjunction with the WlanSendRxPacketsTest public function.
        '
        *                                                                                          * 
        **********************************************************************************************/
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("channel", "7", " ", " ", "", "WLAN Channel or FreqMHz for QCxx & ARxx")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("rxChain", "1", " ", " ", "", "Rx chainMask of DUT to test")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("channelBonding", "None", " ", " ", "WLAN_Gen6_ChannelBondingState", "WLAN_Gen6_ChannelBondingState Enums")]
        [RALNOZA.QTMDotNetKernelInterface.QTMTest]
        public bool SetupDUTRxParameters(uint channel, QMSLPhone.Phone.WLAN_CHAIN_MASK rxChain, QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState channelBonding)
        {
            // errorMessage is a shared field, and resetting it keeps text from an earlier test
            // from carrying over.
            errorMessage = "";
            try
            {
                // Channel, bonding state and the chain mask (as its integer value) reach the DUT
                // in a single call. Any exception from it is caught below.
                WlanTestSharedInfo.Dut.SetUpRx(channel, channelBonding, (int)rxChain);
            }
            catch (Exception ex)
            {
                // The exception message is logged and failure is reported as false instead of
                // being rethrown.
                LogError("InitWlanTester() failed: " + ex.Message);
                return false;
            }


            return true;
        }

        /********************************************************************************************
        '
        '   PER_loop
        '
        '       This function performs the greater search and a finer one.
        '
        *                                                                                            * 
        ********************************************************************************************/
        private PER_SearchResults PER_loop(double startPower,
                                          double stopPower,
                                          int coursePktCount,
                                          int finePktCount,
                                          int channel,
                                          int rxChain,
                                          WCNTester.WLAN_RATE dataRate,
                                          QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState,
                                          double coarseStepSize,
                                          double fineStepSize,
                                          int msecDelaybeforePktSend)
        {
            // Writes a blank line and a tab-separated header. The rows that findPERpower logs
            // later follow this same column order. String.Format with an empty argument array
            // returns the text unchanged.
            TestResource.QTALogMgr.Log(" ");
            TestResource.QTALogMgr.Log(String.Format("Freq\trate\tchain\tPower\tPER\tBad/Total\trssi\tresult", new object[] { }));
            TestResource.QTALogMgr.Log(String.Format("---------\t---------\t---------\t---------\t-------\t-----------\t\t-------\t---------", new object[] { }));

            PER_SearchResults results;
            // The coarse pass steps by coarseStepSize with coursePktCount packets per step,
            // starting at startPower and bounded by stopPower.
            results = findPERpower(startPower, stopPower, coarseStepSize, coursePktCount, channel, rxChain, dataRate, cbState, msecDelaybeforePktSend);

            // The fine pass runs only when the coarse pass succeeded. It restarts at the coarse
            // result's goodPower with the finer step and packet count, and its results replace the
            // coarse ones. A failed coarse result is returned as it is.
            if (results.pass)
                results = findPERpower(results.goodPower, stopPower, fineStepSize, finePktCount, channel, rxChain, dataRate, cbState, msecDelaybeforePktSend);

            return results;
        }


        /***********************************************************************************************
        '
        '   findPERpower
        '
        '       This function will find the min and max powers where the PER result still passes.
        '
        *                                                                                             * 
        ***********************************************************************************************/
        private PER_SearchResults findPERpower(double startPower,
                                              double stopPower,
                                              double stepSize,
                                              int numPkts,
                                              int channelID,
                                              int rxChain,
                                              WCNTester.WLAN_RATE dataRate,
                                              QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState,
                                              int msecDelaybeforePktSend)
        {
            ResultsPER perResults;
            // Both results start from getEmptyResultsPER, so a search that ends before a pass or a
            // fail still has a value to report.
            ResultsPER resultsPass = getEmptyResultsPER();
            ResultsPER resultsFail = getEmptyResultsPER();
            // -999.99 stays in passPower or failPower if that outcome is never measured before the
            // search ends.
            double passPower = -999.99;
            double failPower = -999.99;
            // Each flag is set on its first pass or fail and is never cleared. Together they end
            // the loop once both outcomes have been seen.
            bool lastCallPass = false;
            bool failHit = false;
            double currentPower = startPower;
            // The pass threshold is the upper limit configured for the QTM parameter named PER,
            // not an argument of this method.
            double perLimit = QTMDotNetKernelInterface.QTMInfo.ParamUL("PER");
            // These are the default bounds for a downward search (start at or above stop). The
            // range runs from stopPower up to startPower plus DEFAULT_spur_sweepTime.
            double searchLimit = startPower + DEFAULT_spur_sweepTime;
            double flipLimit = stopPower;
            // multFactor sets the direction. With 1, a pass lowers the power and a fail raises it.
            // With -1 both directions reverse.
            double multFactor = 1;
            // The loss is looked up once for the current path name and the channel's frequency in
            // MHz. IMMeasurePer adds it to every requested level. With a loaded cal table it is 0.
            double pathLoss = _rxCalTableLoaded ? 0 : TestResource.QTAStationCalMgr.GetPathLoss(RxCalPathName[WlanTestSharedInfo.PathNameIndex], chanId2FreqMhz(channelID));

            // For an upward search (start below stop) the direction flips and the range becomes
            // exactly startPower to stopPower.
            if (startPower < stopPower)
            {
                multFactor = -1;
                flipLimit = startPower;
                searchLimit = stopPower;
            }
            do
            {
                // Checks for a stop or abort request before every measurement. The exception it
                // throws leaves both the loop and this method.
                checkAbort();
                // Each step measures one burst of numPkts at currentPower through VSG port mask 1.
                perResults = IMMeasurePer(numPkts, currentPower, (uint)channelID, rxChain, cbState, pathLoss, dataRate, msecDelaybeforePktSend, 1);
                // A step passes only when PER is strictly below the limit.
                string result = (perResults.PacketErrorRatio < perLimit)
                                ? "Pass"
                                : "Fail";

                // For 80+80 rates the logged power is currentPower minus the tester's 80+80
                // offset. That matches the compensation applied to the VSG, but without the path
                // loss.
                TestResource.QTALogMgr.Log(String.Format("{0:0}\t{1:0}\t{2:0}\t{3:0.00}\t{4:0.0000}\t{5:0}/{6:0}\t\t{7:0}\t",
                                                chanId2FreqMhz(channelID),
                                                (uint)dataRate,
                                                (uint)rxChain,
                                                Compensate80p80VsgPower(currentPower, dataRate),
                                                perResults.PacketErrorRatio,
                                                perResults.NumberOfBadPkts,
                                                perResults.NumberOfXmitPkts,
                                                perResults.rssi) + result);
                // The branch compares against the string built above, so the two literals must
                // match.
                if (result == "Pass")
                {
                    lastCallPass = true;
                    passPower = currentPower;
                    resultsPass = perResults;
                    // Power steps only until the first fail. A pass after a fail ends the loop at
                    // the check below instead.
                    if (failHit == false)
                    {
                        currentPower -= multFactor * stepSize;
                    }
                }
                else
                {
                    failHit = true;
                    failPower = currentPower;
                    resultsFail = perResults;
                    // With multFactor 1, power rises only while no pass has been seen. After a
                    // pass, the first fail ends the loop.
                    if (lastCallPass == false)
                    {
                        currentPower += multFactor * stepSize;
                    }
                }

                // The loop exits once the limit is bracketed. Example: start -60, stop -90, step
                // 1. Passes from -60 down to -74 and then a fail at -75 give passPower -74 and
                // failPower -75.
                if (failHit == true && lastCallPass == true)
                    break;

                // The bounds are checked on the next power, before it is measured. If every step
                // so far passed, there is no fail to bracket with. Both powers then report the
                // last passing level and the result is marked as not passed.
                if (failHit == false && (currentPower < flipLimit || currentPower > searchLimit))
                {
                    TestResource.QTALogMgr.Error("Hit the stop Power with no PER test failures. Stop limit: " + string.Format("{0:0.00}", flipLimit));
                    return (new PER_SearchResults(passPower, passPower, resultsPass.PacketErrorRatio, resultsPass.PacketErrorRatio, resultsPass.NumberOfXmitPkts, resultsPass.NumberOfBadPkts, false, resultsPass.rssi));
                }
                // Passing power was never reached within the bounds; both powers report the
                // last failing level.
                if (currentPower < flipLimit || currentPower > searchLimit)
                {
                    TestResource.QTALogMgr.Error("Hit the " + "upper" + " Power limit with no PER test passes. Upper limit: " + string.Format("{0:0.00}", searchLimit));
                    return (new PER_SearchResults(failPower, failPower, resultsFail.PacketErrorRatio, resultsFail.PacketErrorRatio, resultsFail.NumberOfXmitPkts, resultsFail.NumberOfBadPkts, false, resultsPass.rssi));
                }
            } while (true);

            // This is reached only through the break, with passPower and failPower on either side
            // of the PER limit. Packet counts and rssi come from the passing step.
            return (new PER_SearchResults(passPower, failPower, resultsPass.PacketErrorRatio, resultsFail.PacketErrorRatio, resultsPass.NumberOfXmitPkts, resultsPass.NumberOfBadPkts, true, resultsPass.rssi));
        }



        /// <summary>
        /// Measures PER and RSSI for one burst. It sets the VSG to the channel frequency at
        /// powerLevel plus pathLoss (80+80 compensated), sends an optional warm-up packet, then
        /// sets the DUT packet count and resets its counters. It then sends numPkts packets and
        /// derives PER from the DUT's FCS-good count. Throws WLANCustomException if the VSG does
        /// not report a burst as sent.
        /// </summary>
        private ResultsPER IMMeasurePer(int numPkts,
                            double powerLevel,
                            uint channel,
                            int rxChain, QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState,
                            double pathLoss, WCNTester.WLAN_RATE dataRate,
                            int msecDelaybeforePktSend,
                            uint vsgPortMask)
        {
            // The result is preset to a complete failure: PER 100, every packet bad, rssi -999.
            ResultsPER resultsPER = new ResultsPER();
            resultsPER.NumberOfXmitPkts = numPkts;
            resultsPER.PacketErrorRatio = 100;
            resultsPER.rssi = -999;
            resultsPER.NumberOfBadPkts = numPkts;
            getWLANTestBox();
            // Turns off RF output on the port mask before the modulation and level are changed.
            WLANTestBox.VsgEnableRfPortMask(vsgPortMask, false, 1);
            WLANTestBox.SetVsgModulationPortMask(vsgPortMask, dataRate);

            // GetFreq assigns freqMHz through an out argument, so the four-element array created
            // here is replaced.
            double[] freqMHz = new double[4];
            GetFreq(channel, 0, rxChain, out freqMHz, false);

            /* taking care of the case here when loss cal table is not being used.
             * We cant pass list of freq. and single power level to SetVsgPortMask function
             */
            if (!_rxCalTableLoaded)
            {
                // Only freqMHz[0] is used in this branch, paired with the single compensated level
                // in a one-element array.
                double[] tmpPwr =  new double[]{(powerLevel + pathLoss)};
                WLANTestBox.VsgSetPortMask(vsgPortMask, freqMHz[0],
                    Compensate80p80VsgPower(tmpPwr, dataRate));
            }
            else
            {
                // With the cal table loaded, the whole frequency array goes to the tester along
                // with a one-element level array.
                WLANTestBox.VsgSetPortMask(vsgPortMask, freqMHz,
                                        Compensate80p80VsgPower(new double[] { powerLevel + pathLoss }, dataRate));
            }

            if (caps.needWarmupPacket)
            {
                //Send one pkt per WLAN center freq as a warm up for DPD to kick in:
                WLANTestBox.VsgEnableRfPortMask(vsgPortMask, true, 0);
                // The warm-up uses the same port mask and settings. A VSG that is not done after
                // 50 ms aborts the measurement with an exception.
                WLANTestBox.VsgEnableRfPortMask(vsgPortMask, true, 1);
                Thread.Sleep(50);
                if (!((WCNTester.IWCNTesterInterface_BT_WLAN)WLANTestBox).VSGSentDone())
                    throw new WLANCustomException("WLANTester VSG timeout.");
            }

            // The DUT is given the expected packet count before its counters are reset and the
            // burst starts.
            WlanTestSharedInfo.Dut.SetNumPkts((uint)numPkts);

            // For the DSSS/CCK PTRW rates, the bonding state passed to the DUT reset is replaced.
            // The 20 MHz PTRW rate range maps to PTRW120MHZ and the 10 MHz range to PTRW110MHZ.
            // Both tests compare enum integer values, so they depend on each group being
            // contiguous in WLAN_RATE. All other rates keep cbState.
            QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState ptrwDataRate = cbState;
            if ((int)dataRate >= (int)WCNTester.WLAN_RATE.RATE_DSSS_CCK_1_MBPS_PTRW_20MHz && (int)dataRate <= (int)WCNTester.WLAN_RATE.RATE_DSSS_CCK_11_MBPS_PTRW_20MHz)
                ptrwDataRate = QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.PTRW120MHZ;
            else if ((int)dataRate >= (int)WCNTester.WLAN_RATE.RATE_DSSS_CCK_1_MBPS_PTRW_10MHz && (int)dataRate <= (int)WCNTester.WLAN_RATE.RATE_DSSS_CCK_11_MBPS_PTRW_10MHz)
                ptrwDataRate = QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.PTRW110MHZ;
            // Counters are reset here, before the optional delay and the burst, and are read only
            // after the burst.
            WlanTestSharedInfo.Dut.ResetRxPacketCounts(channel, 0, ptrwDataRate, rxChain);
            // A delay of 0 makes this sleep return at once.
            Thread.Sleep(msecDelaybeforePktSend);
            WLANTestBox.VsgEnableRfPortMask(vsgPortMask, true, numPkts);
            
      
            // Waits a fixed 50 ms before asking whether the VSG has finished. If it has not, the
            // method throws instead of returning the preset failure.
            Thread.Sleep(50);
            if (((WCNTester.IWCNTesterInterface_BT_WLAN)WLANTestBox).VSGSentDone())
            {
                uint totalRxPackets, rxFcsGoodPackets, legacyRssi, htRssi;
                double RSSI;
                WlanTestSharedInfo.Dut.GetRxReport((int)rxChain, out totalRxPackets, out rxFcsGoodPackets, out legacyRssi, out htRssi, out RSSI);
                // The bad count is numPkts minus the FCS-good packets, and totalRxPackets is only
                // logged. Example: 2000 sent and 1900 good gives 100 bad and PER 5. More good
                // packets than numPkts makes the count negative, and numPkts of 0 with none good
                // gives a NaN PER.
                resultsPER.NumberOfBadPkts = numPkts - (int)rxFcsGoodPackets;
                // Convert.ToInt32 rounds the RSSI to the nearest integer, with halves going to the
                // even neighbour.
                resultsPER.rssi = Convert.ToInt32(RSSI);
                resultsPER.PacketErrorRatio = ((double)resultsPER.NumberOfBadPkts / numPkts) * 100;
                TestResource.QTALogMgr.Debug("RxTotalPckts: " + numPkts + "  totalPktCount: " + totalRxPackets + "  goodPktCount: " + rxFcsGoodPackets + "  rssiDbm: " + Convert.ToInt32(RSSI));
            }
            else
            {
                throw new WLANCustomException("WLANTester VSG timeout.");
            }
            return resultsPER;
        }

        /// <summary>
        /// Throws WLANCustomException when the QTM kernel reports any stop or abort message.
        /// Otherwise it returns true, which callers here ignore.
        /// </summary>
        private static bool checkAbort()
        {
            if (QTMDotNetKernelInterface.QTMInfo.CheckForAnyStopAbortMsg)
                throw new WLANCustomException("User Aborted test");

            return true;
        }

        /**********************************************************************************************
        '
        '   This public function measures the RSSI of test packets received by the DUT (Rx) only.
        '
        *                                                                                          * 
        **********************************************************************************************/
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("Power", "", " ", " ", "dBm", "PER Search Start Power")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("numPackets", "", " ", " ", "", "Number of packets to send")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("channel", "7", " ", " ", "", "WLAN Channel or FreqMHz for QCxx & ARxx")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("rxChain", "1", " ", " ", "", "RX Chain to test")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("rate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "WLAN Rate Enums")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("cbState", "none", " ", " ", "", "Channel Bonding State/Primay Channel")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("type", "Median", " ", " ", "", "Mesurement Type")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("numSamples", "", " ", " ", "", "Number of RSSI samples to measure")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("rxFilterMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "rxMacAddress", Description = "RX MAC Filter Address", DefaultValue = "010000C0FFEE", ParentName = "rxFilterMode")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("LDPC", "false", " ", " ", "", "VSG Tx LDPC mode packets")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("STBC", "false", " ", " ", "", "VSG Tx STBC mode packets")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "RSSI", Description = "Packet RSSI", UnitOfMeasure = "dBm")]
        [RALNOZA.QTMDotNetKernelInterface.QTMTest]
        public bool WlanRssiTest(
               double Power,
               int numPackets,
               uint channel,
               QMSLPhone.Phone.WLAN_CHAIN_MASK rxChain,
               WCNTester.WLAN_RATE rate,
               QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState,
               measType type,
               int numSamples,
               out double RSSI,
               QMSLPhone.Phone.WLAN_Action rxFilterMode = QMSLPhone.Phone.WLAN_Action.DISABLE,
               string rxMacAddress = "010000C0FFEE",
                bool LDPC = false,
                bool STBC = false)
        {
            // The flag is true only when no Rx cal table is loaded. The _NxN call also receives 1
            // after STBC, and 0 with ANTENNA0 after the MAC address.
            bool _calTablePathLoss = _rxCalTableLoaded == false;
            return WlanRssiTest_NxN(Power, numPackets, channel, rxChain, rate, cbState, type, numSamples, LDPC, STBC, 1, out RSSI, rxFilterMode, rxMacAddress, 0, WlanDutControl.AntennaSetting.ANTENNA0, _calTablePathLoss);
        }



        /**********************************************************************************************
        '
        '   This public function sends test packets from the Emulator to the DUT for testing.
        '
        '   Intended for Rx only tests.
        '
        *                                                                                          * 
        **********************************************************************************************/
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("Power", "", " ", " ", "dBm", "PER Search Start Power")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("numPackets", "", " ", " ", "", "Number of packets to send")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("channel", "7", " ", " ", "", "WLAN Channel or FreqMHz for QCxx & ARxx")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("rxChain", "1", " ", " ", "WLAN_CHAIN_MASK", "Rx Chain that the DUT is connected to")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("rate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "WLAN Rate Enums")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("cbState", "none", " ", " ", "", "Channel Bonding State/Primay Channel")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("LDPC", "false", " ", " ", "", "VSG Tx LDPC mode packets")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter("STBC", "false", " ", " ", "", "VSG Tx STBC mode packets")]
        [RALNOZA.QTMDotNetKernelInterface.QTMTest]
        public bool WlanSendRxPacketsTest(
               double Power,
               int numPackets,
               uint channel,
               WCNTester.WLAN_RATE rate,
               QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState,
                QMSLPhone.Phone.WLAN_CHAIN_MASK rxChain = QMSLPhone.Phone.WLAN_CHAIN_MASK.K0,   //made optional parameter so that it does not break any test case plan
                bool LDPC = false,
                bool STBC = false)
        {
            // Hands off with a fixed 0 before the flag. The flag is true only when no Rx cal table
            // is loaded.
            bool _calTablePathLoss = _rxCalTableLoaded == false;
            return WlanSendRxPacketsTest_NxN(Power, numPackets, channel, rxChain, rate, cbState, LDPC, STBC, 0, _calTablePathLoss);
        }



        /**********************************************************************************************
        '
        '   This public function calculates PER from a provided test for an RX only calibration.
        '
        *                                                                                          * 
        **********************************************************************************************/
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "NumberOfPacketsReceived", Description = "Number of packets received")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "ExpectedNumberOfPackets", Description = "Expected number of packets")]
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(ArgumentName = "PER", Description = "PER at Per Power; must define Upper Limit", LowerLimit = "0", UpperLimit = "10")]
        [RALNOZA.QTMDotNetKernelInterface.QTMTest]
        public bool WlanCalcPer(
                uint NumberOfPacketsReceived,
                uint ExpectedNumberOfPackets,
                out double PER)
        {
            // PER is preset to 100 so that it holds a failing value if the calculation throws.
            errorMessage = "";
            PER = 100;
            try
            {
                // PER is 100 minus the received percentage. Example: 1900 of 2000 gives 100 - 95 =
                // 5. Double division does not throw on zero, so an expected count of 0 gives
                // -Infinity, or NaN with none received, instead of reaching the catch. More
                // received than expected gives a negative PER.
                PER = 100 - Convert.ToDouble(NumberOfPacketsReceived) / Convert.ToDouble(ExpectedNumberOfPackets) * 100;
            }
            catch (Exception ex)
            {
                LogError("WlanSendRxPacketsTest() failed: " + ex.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// The input array itself is returned, not a copy, unless three things hold. The rate must
        /// lie in the VHT80+80 MCS0 to MCS9 enum range, the tester must use SCPI, and its 80+80
        /// offset must be non-zero. In that case a new array holds each level minus the offset.
        /// Example: an offset of 3 with {-70} gives {-73}.
        /// </summary>
        private double[] Compensate80p80VsgPower(double[] pwrs, WCNTester.WLAN_RATE dataRate)
        {
            // The rate range is tested first, so short-circuiting means the SCPI cast and query
            // run only for 80+80 rates.
            if (dataRate < WCNTester.WLAN_RATE.RATE_11AC_VHT80P80_MCS0 || dataRate > WCNTester.WLAN_RATE.RATE_11AC_VHT80P80_MCS9 ||
                !((WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                return pwrs;

            // The offset is queried again for every element in the loop below.
            if (((WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).Wlan80p80PowerOffsetDb() == 0)
                return pwrs;
            double[] compensatedPwrs = new double[pwrs.Length];
            for (int i = 0; i < compensatedPwrs.Length; i++)
                compensatedPwrs[i] = pwrs[i] - ((WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).Wlan80p80PowerOffsetDb();
            return compensatedPwrs;
        }

        /// <summary>
        /// Applies the same offset keyed on a universal rate bandwidth instead of a rate. Only the
        /// three 80+80 bandwidth values are adjusted. Any other bandwidth, SCPI being off or a zero
        /// offset returns the input array itself.
        /// </summary>
        private double[] Compensate80p80VsgPower2(double[] pwrs, QMSLPhone.Phone.WLAN_UniversalRateBW rateBw)
        {
            switch (rateBw)
            {
                case QMSLPhone.Phone.WLAN_UniversalRateBW._80MHz_80P80:
                case QMSLPhone.Phone.WLAN_UniversalRateBW._80MHz_80P80_Duplicated:
                case QMSLPhone.Phone.WLAN_UniversalRateBW._80MHz_80P80_160MHz:
                    // The break leaves the switch and reaches the unchanged return at the end.
                    if (((WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false) break;

                    if (((WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).Wlan80p80PowerOffsetDb() == 0)
                        return pwrs;
                    double[] compensatedPwrs = new double[pwrs.Length];
                    for (int i = 0; i < compensatedPwrs.Length; i++)
                        compensatedPwrs[i] = pwrs[i] - ((WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).Wlan80p80PowerOffsetDb();
                    return compensatedPwrs;
                default: break;
            }

            return pwrs;
        }

        /// <summary>
        /// Scalar form of the rate-based compensation, which findPERpower uses for the logged
        /// power. It subtracts the offset under the same three conditions as the array form.
        /// </summary>
        private double Compensate80p80VsgPower(double pwr, WCNTester.WLAN_RATE dataRate)
        {
            if (dataRate < WCNTester.WLAN_RATE.RATE_11AC_VHT80P80_MCS0 || dataRate > WCNTester.WLAN_RATE.RATE_11AC_VHT80P80_MCS9 ||
                !((WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                return pwr;

            if (((WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).Wlan80p80PowerOffsetDb() == 0)
                return pwr;
            return pwr - ((WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).Wlan80p80PowerOffsetDb();
        }

        /// <summary>
        /// Scalar form of the bandwidth-keyed compensation. Only the three 80+80 bandwidth values
        /// with SCPI enabled and a non-zero offset are changed.
        /// </summary>
        private double Compensate80p80VsgPower2(double pwr, QMSLPhone.Phone.WLAN_UniversalRateBW rateBw)
        {
            switch (rateBw)
            {
                case QMSLPhone.Phone.WLAN_UniversalRateBW._80MHz_80P80:
                case QMSLPhone.Phone.WLAN_UniversalRateBW._80MHz_80P80_Duplicated:
                case QMSLPhone.Phone.WLAN_UniversalRateBW._80MHz_80P80_160MHz:
                    if (((WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false) break;

                    if (((WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).Wlan80p80PowerOffsetDb() == 0)
                        return pwr;
                    return pwr - ((WCNTester.IWCNTesterInterface_SCPI)WLANTestBox).Wlan80p80PowerOffsetDb();
                default: break;
            }

            return pwr;
        }


        /// <summary>
        /// Maps a universal rate bandwidth to its width in MHz. The 20, 40, 80 and 160 MHz groups
        /// give 20, 40, 80 and 160, with _160MHz_80P80 counted as 160. Any value not listed,
        /// including the three _80MHz_80P80 variants, returns 0.
        /// </summary>
        private uint rxRateBW(QMSLPhone.Phone.WLAN_UniversalRateBW rateBw)
        {
            switch (rateBw)
            {
                case QMSLPhone.Phone.WLAN_UniversalRateBW._20MHz:
                case QMSLPhone.Phone.WLAN_UniversalRateBW._20MHz_Duplicated:
                case QMSLPhone.Phone.WLAN_UniversalRateBW._20MHz_VHT:
                    return 20;
                case QMSLPhone.Phone.WLAN_UniversalRateBW._40MHz:
                case QMSLPhone.Phone.WLAN_UniversalRateBW._40MHz_VHT:
                case QMSLPhone.Phone.WLAN_UniversalRateBW._40MHz_Duplicated:
                    return 40;
                case QMSLPhone.Phone.WLAN_UniversalRateBW._80MHz:
                case QMSLPhone.Phone.WLAN_UniversalRateBW._80MHz_Duplicated:
                    return 80;
                case QMSLPhone.Phone.WLAN_UniversalRateBW._160MHz:
                case QMSLPhone.Phone.WLAN_UniversalRateBW._160MHz_Duplicated:
                case QMSLPhone.Phone.WLAN_UniversalRateBW._160MHz_VHT:
                case QMSLPhone.Phone.WLAN_UniversalRateBW._160MHz_80P80:
                    return 160;
            }

            return 0;
        }
    }
}
