using System;
using static QC.QMSLPhone.Phone;
using RALNOZA.TestResource;
using RALNOZA.TILib.WCNTester;
using System.Threading;
using RALNOZA.QTMDotNetKernelInterface;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    /// <summary>
    /// Top tests for WLAN instrument control
    /// </summary>
    public partial class WLANTestSuite
    {
        /// <summary>
        /// WLAN Tx segmented mask sweep power test.
        /// </summary>
        /// <param name="channel">Test channel</param>
        /// <param name="chainMask">Chain mask</param>
        /// <param name="startPower">Start power in dBm</param>
        /// <param name="stopPower">Stop power in dBm</param>
        /// <param name="stepSize">Step size in dBm</param>
        /// <param name="vsaTriggerLevel">Offset of the vsaTriggerLevelDbm to the expected input power level</param>
        /// <param name="rate">WLAN data rate</param>
        /// <param name="shortGuardInterval">True to use short guard interval, false otherwise.</param>
        /// <param name="dutTxSettlingDelayMs">The delay in ms after set power for DUT for tx settling time</param>
        /// <param name="txPowerClass11p">The tx power class for 11p signals, ignored otherwise.</param>
        /// <param name="maskLimitTableName">The name of the user defined mask limit table</param>
        /// <param name="marginLimits">The required mask margin max deviation limits</param>
        /// <param name="maskPass">True if the measured mask passes, false otherwise.</param>
        /// <param name="passSetting">The DUT power level that passes the mask at fine sweep resolution</param>
        /// <param name="needFineSweep">Does this power sweep also require a fine power sweep to find the highest power to pass the mask</param>
        /// <param name="channel2">Center freqMHz for non-contiguous 80+80Mhz only</param>
        /// <param name="cbState">Channel Bonding State/Primary Channel</param>
        /// <param name="cckRemoveInBandSegments">Mask margins returned: False (default) = All of the margin segments are returned , True = only the transition bound margins and floor bound margins are returned</param>
        /// <returns>Returns success of test</returns>
        public int WlanTxMaskSweepTest_PowerSweep(uint channel, WLAN_CHAIN_MASK chainMask, double startPower, double stopPower, double stepSize, double[] vsaTriggerLevel, WLAN_DataRate rate, bool shortGuardInterval, int dutTxSettlingDelayMs, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p, string[] maskLimitTableName, double marginLimits, out bool maskPass, out maskSweepTestRecord passSetting, out bool needFineSweep, uint channel2 = 0, WLAN_Gen6_ChannelBondingState cbState = WLAN_Gen6_ChannelBondingState.None, bool cckRemoveInBandSegments = false)
        {
            int retVal = 0;
            int numChains = getNumChains(chainMask);
            // Checked against the requested mask, before bonded rates may reduce the chain count
            // below.
            if (numChains > TxCalPathName.Length ){
                throw new WLANCustomException("Not all chain has a valid path loss specified.");
            }
           
            int chFreqMHz = chanId2FreqMhz((int) channel); // Get transmission frequency in MHz for 11a/b/g. Get frequency in Hz for 11p.
            double[] freqMHz = new double[4];
            double bwShift = GetTxcbStateFreqShift(cbState, rate);
            if (bwShift != 0)
            {
                // A shift of -1 still selects the bonded frequency path, but contributes no
                // offset.
                bwShift = (bwShift == -1) ? 0 : bwShift;
                // Rates with at most two spatial streams are limited to the chains in Path0Chain1.
                // numChains is recomputed, so the path-loss and per-chain arrays match the reduced
                // mask.
                if (txRateSS(rate) <= 2)
                    chainMask &= WLAN_CHAIN_MASK.Path0Chain1;
                numChains = getNumChains(chainMask);
                if (cbStateSecondary(cbState))
                    GetFreq((uint)chanId2FreqMhz((int)channel2), (uint)chFreqMHz, (int)chainMask, out freqMHz, true);
                else
                    GetFreq((uint)chFreqMHz, (uint)chanId2FreqMhz((int)channel2), (int)chainMask, out freqMHz, true);
            }
            else
                GetFreq((uint)chFreqMHz, (uint)chanId2FreqMhz((int)channel2), (int)chainMask, out freqMHz, false);
            // The bonding shift is applied to all four entries, including any that the chain mask
            // leaves unused.
            for (int i = 0; i < freqMHz.Length; i++)
                freqMHz[i] += bwShift;

            uint[] chan_fine = new uint[4] { 0, 0, 0, 0 };

            TILib.WCNTester.WLAN_RATE tilibRate;
            WLAN_Gen6_PHYDBG_PreambleRate phyDbgRate;
            WlanTestSharedInfo.mapWlanRate(rate, shortGuardInterval, out tilibRate, out phyDbgRate);
            if (channel2 != 0)
            {
                tilibRate = GetRate80p80(tilibRate);
                GetPortBonding80p80((uint)chainMask, tilibRate, channel2, out chan_fine);
            }

            double[] pathLoss = new double[numChains];
            for (int i = 0; i < numChains; i++)
            {
                // With a loaded Tx cal table, path loss is left at 0 and is not looked up per
                // path.
                pathLoss[i] = _txCalTableLoaded ? 0 : QTAStationCalMgr.GetPathLoss(this.TxCalPathName[i], freqMHz[i]);
            }

            passSetting = new maskSweepTestRecord();
            maskPass = true;
            needFineSweep = false;

            try
            {
                getWLANTestBox();

                IWCNTesterInterface_WLAN pWT_WLAN = null;
                IWCNTesterInterface_SCPI pWT_SCPI = null;
                try
                {
                    // The cast throws if the instrument lacks the SCPI interface. The catch below
                    // then logs and returns 0.
                    if (!_txCalTableLoaded)
                        pWT_WLAN = WLANTestBox;
                    else
                        pWT_SCPI = (IWCNTesterInterface_SCPI)WLANTestBox;
                }
                catch
                {
                    QTALogMgr.Error("WlanTxMaskSweepTest_PowerSweep() failed: MIMO function is not support by this test instrument/library.\n");
                    return retVal;
                }

                if (startPower < stopPower)
                {
                    if (stepSize < 0) stepSize = -stepSize;
                    // Ascending sweep: the pass record starts one step below startPower. If the
                    // very first step already fails, the fine sweep then starts from there. For
                    // example, start 15 and step 1 give 14.
                    passSetting.dutPowerSetting = startPower - stepSize; // in case 1st exceed will be at startPower
                }
                else
                {
                    if (stepSize > 0) stepSize = -stepSize;
                    // Descending sweep: the pass record starts at startPower. A pass at the first
                    // step is then recognised by the equality test further down, and no fine sweep
                    // is requested.
                    passSetting.dutPowerSetting = startPower; // in case 1st exceed will be at startPower
                }

                // print out table header
                if (commandedTxPowerList.Count == 0)
                {
                    if (numChains == 1)
                        QTALogMgr.Log(string.Format("TGTPwr\tMeasPwr/Chain\tMaskPass/chain\tViolation%/chain"));
                    else if (numChains == 2)
                        QTALogMgr.Log(string.Format("TGTPwr\tMeasPwr/Chain\t\tMaskPass/chain\t\tViolation%/chain"));
                    else if (numChains == 3)
                        QTALogMgr.Log(string.Format("TGTPwr\tMeasPwr/Chain\t\t\tMaskPass/chain\t\tViolation%/chain"));
                    else
                        QTALogMgr.Log(string.Format("TGTPwr\tMeasPwr/Chain\t\t\t\tMaskPass/chain\t\t\tViolation%/chain"));
                }

                // The frequency adjustment is added only after path loss has been looked up. Path
                // loss therefore uses the unadjusted frequencies.
                for (int i = 0; i < freqMHz.Length; i++)
                    freqMHz[i] += WlanTestSharedInfo.AdjFreq;

                // The loop has no condition of its own. It ends only through the break and return
                // statements in the direction checks below.
                for (double dutPowerSetting = startPower; ; dutPowerSetting += stepSize)
                {
                    WlanTestSharedInfo.Dut.SetTxPower(dutPowerSetting);

                    uint dpdState = 0;
                    // Poll the DPD state in increments of PER_VSG_TIMEOUT_SEC, up to
                    // dutTxSettlingDelayMs. A state of 1 or 2 ends polling early. The state is
                    // polled at least once, even with a delay of 0.
                    for (uint i = 0; i == 0 || i < dutTxSettlingDelayMs; i += PER_VSG_TIMEOUT_SEC)
                    {
                        WlanTestSharedInfo.Dut.dpdComplete(out dpdState);
                        if (dpdState == 1 || dpdState == 2)
                            break;
                        Thread.Sleep(PER_VSG_TIMEOUT_SEC);
                    }
                    if (dpdState == 0)
                    {
                        QTALogMgr.Error("WlanTxMaskSweepTest_PowerSweep() failed: DPD calibration time out");
                        return retVal;
                    }
                    // The full settling delay is applied after DPD completes, regardless of how
                    // long polling took.
                    Thread.Sleep(dutTxSettlingDelayMs);

                    maskSweepTestRecord measRecord = new maskSweepTestRecord();
                    if (!_txCalTableLoaded)
                    {
                        pWT_WLAN.MeasureMask(tilibRate, freqMHz[0], dutPowerSetting, convertPhoneChainMaskToTILib(chainMask), pathLoss, vsaTriggerLevel, shortGuardInterval,
                            txPowerClass11p, out measRecord.violationPct, out measRecord.measuredAveragePower, out measRecord.margins, out measRecord.marginFreqs);
                    }
                    else
                    {
                        pWT_SCPI.MeasureMask(convertPhoneChainMaskToTILib(chainMask), tilibRate, chan_fine, freqMHz, dutPowerSetting, pathLoss, vsaTriggerLevel, shortGuardInterval,
                            txPowerClass11p, maskLimitTableName, out measRecord.violationPct, out measRecord.measuredAveragePower, out measRecord.margins, out measRecord.marginFreqs,
                            cckRemoveInBandSegments);
                    }
                    measRecord.dutPowerSetting = dutPowerSetting;
                    // The list accumulates across the coarse and fine sweeps. The caller clears it
                    // once, so the header is printed only before the first measurement.
                    commandedTxPowerList.Add(Math.Round(dutPowerSetting, 3));

                    string tempRecord = string.Format("{0:0.00}\t", dutPowerSetting);
                    for (int i = 0; i < numChains; i++)
                    {
                        // clip minimum measure power at -99
                        if (measRecord.measuredAveragePower[i] < -99.0)
                        {
                            // Very low or missing readings are floored at -99 dBm for the log and
                            // for the reported power.
                            measRecord.measuredAveragePower[i] = -99.0;
                        }
                        tempRecord += string.Format("\t{0:0.00}", measRecord.measuredAveragePower[i]);
                    }

                    tempRecord += string.Format("\t");
                    measRecord.maskPass = new bool[numChains];
                    // Reset for every power step. The overall result is the AND of all chains at
                    // this step only.
                    maskPass = true;

                    for (int i = 0; i < numChains; i++)
                    {
                        measRecord.maskPass[i] = true;
                        for (int j = 0; j < measRecord.margins[i].Length; j++)
                        {
                            // A segment fails when its margin falls below marginLimits, and
                            // equality passes. For example, with a limit of 2 dB, a margin of 1.5
                            // fails and a margin of 2.0 passes.
                            if (measRecord.margins[i][j] - marginLimits < 0)
                                measRecord.maskPass[i] = false;
                        }
                        tempRecord += string.Format("\t{0}", measRecord.maskPass[i]);
                        maskPass = maskPass && measRecord.maskPass[i];
                    }
                    tempRecord += string.Format("\t");

                    for (int i = 0; i < numChains; i++)
                    {
                        tempRecord += string.Format("\t{0:0.00}", measRecord.violationPct[i]);
                    }
                    QTALogMgr.Log(tempRecord);

                    // Keeps the most recent passing measurement. In an ascending sweep this is the
                    // highest passing level reached.
                    if (maskPass)
                        passSetting = measRecord;

                    // Check if sweeping towards lower or higher power?
                    if (Math.Sign(stepSize) < 0)
                    {
                        if (maskPass)
                        {
                            // In a descending sweep, a pass at the first level means nothing
                            // higher was tried, so there is nothing to refine.
                            if (passSetting.dutPowerSetting == startPower)
                            {
                                needFineSweep = false;
                                break;
                            }
                            else
                            {
                                needFineSweep = true;
                                // stepSize is negative here, so this moves the reported setting
                                // back up one coarse step above the first passing level. For
                                // example, with start 25 and step -1, a first pass at 22 reports
                                // 23. The fine sweep then descends from 23 to locate the passing
                                // edge.
                                passSetting.dutPowerSetting -= stepSize;
                                break;
                            }
                        }
                        else
                        {
                            // A descending sweep that reaches stopPower without any pass returns
                            // -1. The caller reports this as failing all ranges.
                            if (dutPowerSetting <= stopPower)
                            {
                                QTALogMgr.Error("WlanTxMaskSweepTest_PowerSweep() failed: Cannot find highest power level to pass the mask. Please shift center freq or extend the sweep range");
                                needFineSweep = false;
                                return -1;
                            }
                        }
                    }
                    else
                    {
                        if (maskPass)
                        {
                            // An ascending sweep that is still passing at or beyond stopPower ends
                            // with that level as the result, and no fine sweep.
                            if (dutPowerSetting >= stopPower)
                            {
                                needFineSweep = false;
                                break;
                            }
                        }
                        else
                        {
                            // The first failure in an ascending sweep ends it. passSetting still
                            // holds the last passing level, from which the fine sweep starts.
                            needFineSweep = true;
                            break;
                        }
                    }
                }
                // 1 means a result was reached. -1 means no pass in a descending sweep, and 0
                // means an instrument, DPD or exception failure.
                return 1;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanTxMaskSweepTest_PowerSweep() failed: " + e.Message);
            }

            return 0;
        }

        /// <summary>
        /// Measurement of the WLAN segmented mask with power sweep.
        /// </summary>
        /// <param name="channel">Test channel</param>
        /// <param name="chainMask">Chain mask</param>
        /// <param name="startPower">Start power in dBm</param>
        /// <param name="stopPower">Stop power in dBm</param>
        /// <param name="stepSize">Step size in dBm</param>
        /// <param name="fineStepSize">Fine step size in dB</param>
        /// <param name="vsaTriggerLevel">Offset of the vsaTriggerLevelDbm to the expected input power level</param>
        /// <param name="rate">WLAN data rate</param>
        /// <param name="shortGuardInterval">True to use short guard interval, false otherwise.</param>
        /// <param name="dutTxSettlingDelayMs">The delay in ms after set power for DUT for tx settling time</param>
        /// <param name="txPowerClass11p">The tx power class for 11p signals, ignored otherwise.</param>
        /// <param name="maskLimitTableName">The name of the user defined mask limit table</param>
        /// <param name="marginLimits">The required mask margin max deviation limits</param>
        /// <param name="violationPct">Mask violation percentage for each chain</param>
        /// <param name="measPower">Measured power for each chain for last passed mask</param>
        /// <param name="margin1">The segment margins for chain 0 for last passed mask</param>
        /// <param name="freq_at_margin1">The segment frequency offsets for chain 0 for last passed mask. </param>
        /// <param name="margin2">The segment margins for chain 1 for last passed mask</param>
        /// <param name="freq_at_margin2">The segment frequency offsets for chain 1 for last passed mask. </param>
        /// <param name="margin3">The segment margins for chain 2 for last passed mask</param>
        /// <param name="freq_at_margin3">The segment frequency offsets for chain 2 for last passed mask. </param>
        /// <param name="margin4">The segment margins for chain 3 for last passed mask</param>
        /// <param name="freq_at_margin4">The segment frequency offsets for chain 3 for last passed mask. </param>
        /// <param name="commandedTxPower">Tx power for last passed mask</param>
        /// <param name="channel2">Center freqMHz for non-contiguous 80+80Mhz only</param>
        /// <param name="cbState">Channel Bonding State/Primary Channel</param>
        /// <param name="cckRemoveInBandSegments">Mask margins returned: False (default) = All of the margin segments are returned , True = only the transition bound margins and floor bound margins are returned</param>
        /// <returns>true = mask test passed, false = mask test failed</returns>
        [QTMParameter("maskLimitTableName", "", " ", " ", "name", "The name of the user defined mask limit table", NumberOfElements = 4)]
        [QTMParameter("dutTxSettlingDelayMs", "0", " ", " ", "ms", "Delay in ms after set power for DUT for tx settling time")]
        [QTMParameter("marginLimits", "0", " ", " ", "dB", "Mask tolerate margin limit")]
        [QTMParameter("violationPct", "", "0,0,0,0", "0.5,0.5,0.5,0.5", "%", "Percentage of the mask violation points for each chain")]
        [QTMParameter("measPower", "", "0,0,0,0", "30,30,30,30", "dBm", "Measured power for last passed mask of each chain")]
        [QTMParameter("margin", "", "0,0,0,0,0,0,0,0", "100,100,100,100,100,100,100,100", "dBr", "Mask segment margin for last passed mask of each chain")]
        [QTMParameter("freq_at_margin", "", "-200,-200,-200,-200,-200,-200,-200,-200", "200,200,200,200,200,200,200,200", "Hz", "Freq at mask segment margin for last passed mask of each chain")]
        [QTMParameter("commandedTxPower", "", "0,0,0,0", "30,30,30,30", "dBm", "Tx power for last passed mask of each chain")]
        [QTMParameter("channel2", "0", " ", " ", "channel_or_MHz", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("cbState", "0", " ", " ", "", "Channel Bonding State/Primary Channel", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("cckRemoveInBandSegments", "0", " ", " ", "boolean", "Mask margins returned: False (default) = All of the margin segments are returned , True = only the transition bound margins and floor bound margins are returned", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("txPowerClass11p", "0", " ", " ", "enum", "Transmit Power class for 802.11p")]
        [QTMTest]
        [QTMParameter("channel", "1", " ", " ", "", "WLAN Channel")]
        [QTMParameter("startPower", "15", " ", " ", "dBm", "Start Power for sweep")]
        [QTMParameter("stopPower", "25", " ", " ", "dBm", "Stop Power for sweep")]
        [QTMParameter("stepSize", "1", " ", " ", "dB", "Step size for sweep")]
        [QTMParameter("chainMask", "3", " ", " ", "", "Chain mask")]
        [QTMParameter("fineStepSize", "0.5", " ", " ", "dB", "Fine step size for sweep")]
        [QTMParameter("vsaTriggerLevel", "-20", " ", " ", "dBr", "Offset of the vsaTriggerLevelDbm to the expected input power level")]
        [QTMParameter("rate", "RATE_11A_54_MBPS", " ", " ", "WLAN_MODE", "WLAN Mode Enums")]
        [QTMParameter("shortGuardInterval", "true", " ", " ", "unitless", "Guard Interval")]
        public bool WlanTxMaskSweepTest_NxN(uint channel, WLAN_CHAIN_MASK chainMask, double startPower, double stopPower, double stepSize, double fineStepSize, double[] vsaTriggerLevel, WLAN_DataRate rate, bool shortGuardInterval, int dutTxSettlingDelayMs, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
            double marginLimits, out double[] violationPct, out double[] measPower, out double[] margin1, out double[] freq_at_margin1, out double[] margin2, out double[] freq_at_margin2,
            out double[] margin3, out double[] freq_at_margin3, out double[] margin4, out double[] freq_at_margin4,
            out double commandedTxPower, uint channel2 = 0, string[] maskLimitTableName = null, WLAN_Gen6_ChannelBondingState cbState = WLAN_Gen6_ChannelBondingState.None, bool cckRemoveInBandSegments = false)
        {
            // Initialization
            int numChains = getNumChains(chainMask);
            // Overwritten once a sweep succeeds. It is -999 when the sweep fails, and -99 when no
            // passing record exists.
            commandedTxPower = startPower;
            measPower = new double[numChains]; // chain 0 .. n
            violationPct = new double[numChains];
            // The outputs hold 8 segments per chain. Each chain's margin array must not be longer,
            // because the copy below runs to margins[0].Length.
            int i, maxNumSegments = 8;
            // Set before the sweeps, because PowerSweep adds AdjFreq to every measurement
            // frequency.
            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(cbState);

            for (i = 0; i < numChains; i++)
            {
                measPower[i] = -999;
                violationPct[i] = -999;
            }
            //chain 0
            margin1 = new double[maxNumSegments]; // maximum of 8 segments in a mask
            freq_at_margin1 = new double[maxNumSegments];
            //chain 1
            margin2 = new double[maxNumSegments]; // maximum of 8 segments in a mask
            freq_at_margin2 = new double[maxNumSegments];
            //chain 2
            margin3 = new double[maxNumSegments]; // maximum of 8 segments in a mask
            freq_at_margin3 = new double[maxNumSegments];
            //chain 3
            margin4 = new double[maxNumSegments]; // maximum of 8 segments in a mask
            freq_at_margin4 = new double[maxNumSegments];

            for (i = 0; i < maxNumSegments; i++)
            {
                margin1[i] = 0;
                freq_at_margin1[i] = 0;
                margin2[i] = 0;
                freq_at_margin2[i] = 0;
                margin3[i] = 0;
                freq_at_margin3[i] = 0;
                margin4[i] = 0;
                freq_at_margin4[i] = 0;

            }

            // Clearing here makes the first sweep print the table header. It also keeps the
            // history of earlier test calls out of this run.
            commandedTxPowerList.Clear();

            //First perform coarse power sweep
            bool maskPass = false;     // don't really need this data
            maskSweepTestRecord passSetting = new maskSweepTestRecord();
            bool needFineSweep;
            int retVal = 0;

            try
            {
                if (maskLimitTableName == null)
                {
                    // A null table name becomes a single empty entry, so the SCPI measurement
                    // always receives an array.
                    maskLimitTableName = new string[] { "" };
                }
                retVal = WlanTxMaskSweepTest_PowerSweep(channel, chainMask, startPower, stopPower, stepSize, vsaTriggerLevel, rate, shortGuardInterval,
                    dutTxSettlingDelayMs, txPowerClass11p, maskLimitTableName, marginLimits, out maskPass, out passSetting, out needFineSweep, channel2, cbState, cckRemoveInBandSegments);

                if (retVal == 1)
                {
                    // if stopPower == startPower, no FineSweep
                    if (stopPower == startPower) needFineSweep = false;
                    if (needFineSweep)
                    {
                        //set startPower to what passed and do a fine mask power sweep iff the mask failed at the start power.
                        startPower = passSetting.dutPowerSetting;
                        retVal = WlanTxMaskSweepTest_PowerSweep(channel, chainMask, startPower, stopPower, fineStepSize, vsaTriggerLevel, rate, shortGuardInterval,
                            dutTxSettlingDelayMs, txPowerClass11p, maskLimitTableName, marginLimits, out maskPass, out passSetting, out needFineSweep, channel2, cbState, cckRemoveInBandSegments);
                    }

                    commandedTxPower = passSetting.dutPowerSetting;

                    // A default record carries no measured power. This happens when neither sweep
                    // recorded a passing step.
                    if (passSetting.measuredAveragePower == null)
                    {
                        QTALogMgr.Error("WlanTxMaskSweepTest_NxN() mask failed to sweep all power ranges, please lower your sweep power level.");
                        commandedTxPower = -99;
                        return (false);
                    }

                    // Uses the requested chain mask. A bonded rate may have reduced the chains
                    // actually measured.
                    int getnumchains = getNumChains(chainMask);

                    // for chain0 ... chain3
                    for (i = 0; i < getnumchains; i++)
                    {
                        measPower[i] = passSetting.measuredAveragePower[i];
                        violationPct[i] = passSetting.violationPct[i];
                    }

                    // for n segments
                    for (i = 0; i < passSetting.margins[0].Length; i++)
                    {
                        //chain0 - power in dBm and variance in MHz
                        margin1[i] = passSetting.margins[0][i]; // in dB
                        freq_at_margin1[i] = passSetting.marginFreqs[0][i];
                        if (getnumchains > 1)
                        {
                            //chain1 - power in dBm and variance in MHz
                            margin2[i] = passSetting.margins[1][i]; // in dB
                            freq_at_margin2[i] = passSetting.marginFreqs[1][i];

                            if (getnumchains > 2)
                            {
                                //chain2 - power in dBm and variance in MHz
                                margin3[i] = passSetting.margins[2][i]; // in dB
                                freq_at_margin3[i] = passSetting.marginFreqs[2][i];

                                if (getnumchains > 3)
                                {
                                    //chain3 - power in dBm and variance in MHz
                                    margin4[i] = passSetting.margins[3][i]; // in dB
                                    freq_at_margin4[i] = passSetting.marginFreqs[3][i];
                                }
                            }
                        }
                    }
                }
                else
                {
                    // -999 marks a failed sweep, as distinct from -99, which marks a sweep that
                    // found no passing record.
                    commandedTxPower = -999;
                    if (retVal == 0)
                        QTALogMgr.Error("WlanTxMaskSweepTest_NxN() mask failed.");
                    else
                        QTALogMgr.Error("WlanTxMaskSweepTest_NxN() mask failed all sweep power ranges, please lower your sweep power level.");

                    return (false);
                }
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanTxMaskSweepTest_NxN() failed: " + ex.Message);
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Measure the WLAN spectrum flatness and LO leakage at a given power level
        /// </summary>
        /// <param name="rate">The rate.</param>
        /// <param name="channel">The channel.</param>
        /// <param name="powerLevel">The power level.</param>
        /// <param name="chainMask">The chain mask.</param>
        /// <param name="vsaTriggerLevel">The vsa trigger level.</param>
        /// <param name="chEstimationMethod">The ch estimation method.</param>
        /// <param name="spectrumPower">The spectrum power.</param>
        /// <param name="carrierNumber_1">The carrier number_1.</param>
        /// <param name="carrierNumber_2">The carrier number_2.</param>
        /// <param name="carrierNumber_3">The carrier number_3.</param>
        /// <param name="carrierNumber_4">The carrier number_4.</param>
        /// <param name="flatnessMargin_1">The flatness margin_1.</param>
        /// <param name="flatnessMargin_2">The flatness margin_2.</param>
        /// <param name="flatnessMargin_3">The flatness margin_3.</param>
        /// <param name="flatnessMargin_4">The flatness margin_4.</param>
        /// <param name="loLeakage">The lo leakage.</param>
        /// <param name="channel2">The channel2.</param>
        /// <param name="cbState">State of the cb.</param>
        /// <returns></returns>
        [QTMParameter("vsaTriggerLevel", "-20.0", " ", " ", "", "Offset of the vsaTriggerLevelDbm to the expected input power level", NumberOfElements = 4)]
        [QTMParameter("cbState", "None", " ", " ", "", "Channel Bonding State/Primary Channel")]
        [QTMTest]
        [QTMParameter("rate", "RATE_11A_54_MBPS", " ", " ", "", "Wifi Rate of Tx Signal")]
        [QTMParameter("channel", "1", " ", " ", "", "Center frequency of Tx signal")]
        [QTMParameter("powerLevel", "10.0", " ", " ", "", "Expected avg power level in dBm")]
        [QTMParameter("chainMask", "3", " ", " ", "", "Chain mask")]
        [QTMParameter("spectrumPower", "", " ", " ", "", "Spectrum Power")]
        [QTMParameter("chEstimationMethod", "preambleOnly", " ", " ", "", "Channel Estimation Option; preamble or full packet")]
        [QTMParameter("carrierNumber", "", " ", " ", "", "Carrier Number")]
        [QTMParameter("flatnessMargin", "", " ", " ", "", "Flatness Margin")]
        [QTMParameter("loLeakage", "", " ", " ", "", "LoLeakage")]
        [QTMParameter("channel2", "0", " ", " ", "channel_or_MHz", "Center freqMHz for non-contiguous 80+80Mhz only")]
        public bool MeasureSpectrum_NxN(WLAN_DataRate rate, double channel, double powerLevel, WLAN_CHAIN_MASK chainMask, double[] vsaTriggerLevel,
ChannelEstimationOption chEstimationMethod, out double[] spectrumPower,
            out int[] carrierNumber_1, out int[] carrierNumber_2, out int[] carrierNumber_3, out int[] carrierNumber_4,
            out double[] flatnessMargin_1, out double[] flatnessMargin_2, out double[] flatnessMargin_3, out double[] flatnessMargin_4, out double[] loLeakage, uint channel2 = 0, WLAN_Gen6_ChannelBondingState cbState = WLAN_Gen6_ChannelBondingState.None)
        {
            int numChains = getNumChains(chainMask);
            spectrumPower = new double[numChains];
            int[] status = new int[numChains];
            double[] flatnessMargin = new double[numChains];
            loLeakage = new double[(numChains)];
            // Single-element -999 placeholders are left in place for chains that are not measured.
            carrierNumber_1 = new int[] { -999 };
            carrierNumber_2 = new int[] { -999 };
            carrierNumber_3 = new int[] { -999 };
            carrierNumber_4 = new int[] { -999 };
            flatnessMargin_1 = new double[] { -999 };
            flatnessMargin_2 = new double[] { -999 };
            flatnessMargin_3 = new double[] { -999 };
            flatnessMargin_4 = new double[] { -999 };
            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(cbState);

            // An unspecified estimation method falls back to preamble-only. chEstimationMethod is
            // not passed on to the measurement calls below.
            if (chEstimationMethod == ChannelEstimationOption._unspecified) chEstimationMethod = ChannelEstimationOption.preambleOnly;

            double[] src_vsaTriggerLevel = new double[numChains];

            for (int i = 0; i < numChains; i++)
            {
                // Only the first numChains trigger levels are copied. vsaTriggerLevel must hold at
                // least that many.
                src_vsaTriggerLevel[i] = vsaTriggerLevel[i];
            }

            getWLANTestBox();
            IWCNTesterInterface_WLAN pWT_WLAN = null;
            IWCNTesterInterface_SCPI pWT_SCPI = null;
            try
            {
                if (!_txCalTableLoaded)
                    pWT_WLAN = WLANTestBox;
                else
                    pWT_SCPI = (IWCNTesterInterface_SCPI)WLANTestBox;
            }
            catch
            {
                QTALogMgr.Error("MeasureSpectrum_NxN() failed: MIMO function is not support by this test instrument/library.\n");
                return false;
            }

            uint[] chan_fine = new uint[4] { 0, 0, 0, 0 };

            TILib.WCNTester.WLAN_RATE tilibRate;
            WLAN_Gen6_PHYDBG_PreambleRate phyDbgRate;
            // The spectrum measurement always maps the rate with the short guard interval off.
            WlanTestSharedInfo.mapWlanRate(rate, false, out tilibRate, out phyDbgRate);
            if (channel2 != 0)
            {
                tilibRate = GetRate80p80(tilibRate);
                GetPortBonding80p80((uint)chainMask, tilibRate, channel2, out chan_fine);
            }

            int chFreqMHz = chanId2FreqMhz((int)channel); // Get transmission frequency in MHz for 11a/b/g. Get frequency in Hz for 11p.
            double[] freqMHz = new double[4];
            double bwShift = GetTxcbStateFreqShift(cbState, rate);
            if (bwShift != 0)
            {
                bwShift = (bwShift == -1) ? 0 : bwShift;
                if (txRateSS(rate) <= 2)
                    chainMask &= WLAN_CHAIN_MASK.Path0Chain1;
                numChains = getNumChains(chainMask);
                if (cbStateSecondary(cbState))
                    GetFreq((uint)chanId2FreqMhz((int)channel2), (uint)chFreqMHz, (int)chainMask, out freqMHz, true);
                else
                    GetFreq((uint)chFreqMHz, (uint)chanId2FreqMhz((int)channel2), (int)chainMask, out freqMHz, true);
            }
            else
                GetFreq((uint)chFreqMHz, (uint)chanId2FreqMhz((int)channel2), (int)chainMask, out freqMHz, false);
            for (int i = 0; i < freqMHz.Length; i++)
                freqMHz[i] += bwShift;

            double[] pathLoss = new double[numChains];
            for (int i = 0; i < numChains; i++)
            {
                // Same rule as the mask sweep: path loss is 0 when the Tx cal table is loaded.
                pathLoss[i] = _txCalTableLoaded ? 0 : QTAStationCalMgr.GetPathLoss(this.TxCalPathName[i], freqMHz[i]);
            }

            // Applied after the path-loss lookup, so path loss uses the unadjusted frequency.
            for (int i = 0; i < freqMHz.Length; i++)
                freqMHz[i] += WlanTestSharedInfo.AdjFreq;

            try
            {
                if (!_txCalTableLoaded)
                    pWT_WLAN.MeasureSpectrum(tilibRate, freqMHz[0], powerLevel, convertPhoneChainMaskToTILib(chainMask), pathLoss,
                        src_vsaTriggerLevel, false, out spectrumPower, out status, out flatnessMargin, out loLeakage);
                else
                    pWT_SCPI.MeasureSpectrum(convertPhoneChainMaskToTILib(chainMask), tilibRate, chan_fine, freqMHz, powerLevel, pathLoss,
                        src_vsaTriggerLevel, false, out spectrumPower, out status, out flatnessMargin, out loLeakage);

                // for n chains
                for (int i = 0; i < numChains; i++)
                {
                    // The loop index maps onto the Chains values. Per-chain status is reported as
                    // the carrier number output.
                    switch ((Chains)i)
                    {
                        case Chains.Chain0:
                            // Each chain fills only element 0 of its output array.
                            carrierNumber_1[0] = status[i];
                            flatnessMargin_1[0] = flatnessMargin[i];
                            break;
                        case Chains.Chain1:
                            carrierNumber_2[0] = status[i];
                            flatnessMargin_2[0] = flatnessMargin[i];
                            break;
                        case Chains.Chain2:
                            carrierNumber_3[0] = status[i];
                            flatnessMargin_3[0] = flatnessMargin[i];
                            break;
                        case Chains.Chain3:
                            carrierNumber_4[0] = status[i];
                            flatnessMargin_4[0] = flatnessMargin[i];
                            break;
                        default:
                            break;
                    }
                }


                return (true);
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("MeasureSpectrum_NxN() failed: " + ex.Message);
                return (false);
            }
        }
    }
}
