/*
 * Measures WLAN transmitter output on one or more chains through a WCN test instrument and reduces
 * repeated captures to per-chain statistics. WlanTxVerifyPowerTest_NxN measures average and peak
 * power at one programmed level. WlanTxEvmSweepTest_NxN steps the DUT power across a range,
 * measures EVM and power at each step, and picks the highest passing and failing settings against
 * an EVM limit. Both build a per-chain frequency list from the channel, second channel and bonding
 * state, derive per-chain path loss, add the shared AdjFreq offset, then call the plain WLAN or
 * the SCPI instrument interface depending on _txCalTableLoaded. Both write the shared NUM_EVM_AVG
 * field and WlanTestSharedInfo.AdjFreq before measuring, and report errors by returning false
 * instead of letting exceptions escape.
 */
using System;
using System.Linq;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TestResource;
using RALNOZA.TILib.WCNTester;

/// @brief Namespace for WLAN Test scripts
using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    /// @addtogroup WLAN_TESTS
    /// @{ <!-- BEGIN GROUP -->

    /// <class>WLANTestSuite</class>
    /// <summary>
    /// This class contains WLAN test functions.
    /// </summary>
    public partial class WLANTestSuite
    {

        // This potentially has a weird behaviour w.r.t. rx MCS sweep because mapWlanRate() runs differently depending on its mcsMode parameter
        /// @brief This test tests the transmitter of one or more chains of the device as a function of MCS or rate.
        /// @ingroup WLAN_TESTS
        /// @param <b>channel     [in]</b>  Center frequency of Tx signal.
        /// @param <b>rate        [in]</b>  Wifi Rate of Tx Signal.
        /// @param <b>powerLevel  [in]</b>  Programmed output power level.
        /// @param <b>chainMask   [in]</b>  Chain mask.
        /// @param <b>vsaTriggerLevel [in]</b>  Offset of the vsaTriggerLevelDbm to the expected input power level
        /// @param <b>cableLoss  [in]</b>  Path loss (from cable)
        /// @param <b>numAverages [in]</b>  Number of power averages
        /// @param <b>channel2    [in]</b>  Center freqMHz for non-contiguous 80+80Mhz only
        /// @param <b>cbState     [in]</b>  Channel Bonding State/Primary Channel
        /// @param <b>txPowerAvg  [out]</b>    Avg TX power
        /// @param <b>txPowerAvgDelta  [out]</b>   TX Power Accuracy (deviation of Avg TX power from expected value)
        /// @param <b>txPowerMax  [out]</b>    Maximum TX power
        /// @param <b>txPowerMin  [out]</b>    Minimum TX power
        /// @param <b>txPowerPeak  [out]</b>   Average Peak TX Power
        /// @param <b>txPowerPeakMax  [out]</b>    Maximum Peak TX Power
        /// @param <b>txPowerPeakMin  [out]</b>    Minimum Peak TX Power
        /// @b Function:
        /// This test tests the transmitter of one or more chains of the device at the channel, rate, programmed power
        /// level, and return the measured output power distribution. It uses the NxN WCNTester library support.
        [QTMTest]
        [QTMParameter("rate", "RATE_11A_54_MBPS", " ", " ",
            "", "Wifi Rate of Tx Signal")]
        [QTMParameter("channel", "1", " ", " ",
            "", "Center frequency of Tx signal")]
        [QTMParameter("powerLevel", "10.0", " ", " ",
            "", "Expected avg power level in dBm")]
        [QTMParameter("chainMask", "3", " ", " ",
            "", "Chain mask")]
        [QTMParameter("vsaTriggerLevel", "-20.0", " ", " ",
            "", "Offset of the vsaTriggerLevelDbm to the expected input power level", NumberOfElements = 4)]
        [QTMParameter("numAverages", "3", " ", " ",
            "", "Number of EVM averages")]

        [QTMParameter("txPowerAvg", "", "6.5", "22",
            "dBm", "Average TX Power")]
        [QTMParameter("txPowerAvgDelta", "", "-2", "2",
            "dB", "TX Power Accuracy")]
        [QTMParameter("txPowerMax", "", "0", "100",
            "dBm", "Maximum TX Power")]
        [QTMParameter("txPowerMin", "", "0", "100",
            "dBm", "Minimum TX Power")]
        [QTMParameter("txPowerPeak", "", "0", "100",
            "dBm", "Average Peak TX Power")]
        [QTMParameter("txPowerPeakMax", "", "0", "100",
            "dBm", "Maximum Peak TX Power")]
        [QTMParameter("txPowerPeakMin", "", "0", "100",
            "dBm", "Minimum Peak TX Power")]
        [QTMParameter("cableLoss", "", "0", "100",
            "dBm", "Path loss (from cable)")]
        [QTMParameter("channel2", "0", " ", " ", "channel_or_MHz",
            "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("cbState", "None", " ", " ", "",
            "Channel Bonding State/Primary Channel")]

        public bool WlanTxVerifyPowerTest_NxN(Phone.WLAN_DataRate rate, double channel, double powerLevel, Phone.WLAN_CHAIN_MASK chainMask, double[] vsaTriggerLevel,
            int numAverages, out double[] txPowerAvg, out double[] txPowerAvgDelta, out double[] txPowerMax, out double[] txPowerMin,
            out double[] txPowerPeak, out double[] txPowerPeakMax, out double[] txPowerPeakMin, out double[] cableLoss,
            uint channel2 = 0, Phone.WLAN_Gen6_ChannelBondingState cbState = Phone.WLAN_Gen6_ChannelBondingState.WLAN_TX_NONE)
        {
            // The chain count taken here sizes every output array; it is recomputed later if the
            // bonding branch narrows the mask, but the outputs keep this first size.
            int numTxChains = getNumChains(chainMask);

            txPowerAvg = new double[numTxChains];
            txPowerAvgDelta = new double[numTxChains];
            txPowerMax = new double[numTxChains];
            txPowerMin = new double[numTxChains];
            txPowerPeak = new double[numTxChains];
            txPowerPeakMax = new double[numTxChains];
            txPowerPeakMin = new double[numTxChains];
            cableLoss = new double[numTxChains];

            // AdjFreq is shared state in WlanTestSharedInfo; it is set once per call from cbState
            // and later added to every chain frequency after path loss has been looked up.
            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(cbState);

            for (int i = 0; i < numTxChains; i++)
            {
                // 999.99 marks a result that was never measured; the delta step further down uses
                // the 990 threshold to skip entries still holding this value.
                txPowerAvg[i] = txPowerAvgDelta[i] = txPowerMax[i] = txPowerMin[i] =
                    txPowerPeak[i] = txPowerPeakMax[i] = txPowerPeakMin[i] = cableLoss[i] = 999.99;
            }

            // NUM_EVM_AVG is a shared field, so the capture count chosen here also sizes the
            // per-iteration storage and drives the averaging loops below.
            NUM_EVM_AVG = numAverages;
            double[] avgPower = new double[numTxChains];
            double[] peakPower = new double[numTxChains];
            // Rows are chains and columns are capture iterations; each capture writes one column
            // and the aggregation step reads one row at a time.
            double[,] avgPwrStorage = new double[numTxChains, NUM_EVM_AVG];
            double[,] peakPwrStorage = new double[numTxChains, NUM_EVM_AVG];
            errorMessage = "";

            try
            {
                // Called before WLANTestBox is read, since both interface variables below are
                // taken from it.
                getWLANTestBox();

                IWCNTesterInterface_WLAN WLANTestBoxWCN = null;
                IWCNTesterInterface_SCPI WLANTestBox_SCPI = null;

                #region Parameter check
                // When a Tx cal table is loaded, the box must also implement the SCPI interface;
                // an explicit cast that fails throws InvalidCastException, which this catch turns
                // into a logged error and a false return.
                try
                {
                    if (_txCalTableLoaded == false)
                    {
                        //if tx Cal not loaded, user selected Mimo not loaded from a file, perform regular WLAN WCN method
                        WLANTestBoxWCN = WLANTestBox;
                    }
                    else
                    {
                        WLANTestBox_SCPI = (IWCNTesterInterface_SCPI)WLANTestBox;
                    }
                }
                catch
                {
                    QTALogMgr.Error("WlanTxVerifyPowerTest_NxN() failed: MIMO function is not support by this test instrument/library.\n");
                    return false;
                }

                // Skipped when the VSG serves as a Tx loopback source, because disabling its ports
                // would remove the loopback signal.
                if (GetTxLoopbackVsgState() == false)
                {
                    // If the VSG is used for TX loopback, the signal should not be disabled.
                    WLANTestBox.VsgEnableRfPortMask(TotalPortMask(numTxChains), false, 1);  // Turn off the digital input
                }

                #endregion
                #region get frequency list, apply pathloss for chains
                // Its return value is discarded; the frequencies actually used come from GetFreq
                // below.
                chanId2FreqMhz((int)channel);
                {
                    // This allocation is replaced by the array GetFreq returns through its out
                    // parameter.
                    double[] freqMhz = new double[WLAN_MAX_NUM_CHAINS];
                    uint[] calRateBW80p80 = new uint[WLAN_MAX_NUM_CHAINS];
                    WLAN_RATE wifiRate;
                    Phone.WLAN_Gen6_PHYDBG_PreambleRate preambleFormat;
                    #region Apply QTA cable cal model
                    // differs from chanId2FreqMhz except for 2.4GHz CH14
                    double outputTxChFreqMhz = GetTxcbStateFreqShift(cbState, rate);
                    // A nonzero shift selects the bonded path; a shift of -1 still takes that path
                    // but is turned into a zero offset on the next line.
                    if (outputTxChFreqMhz != 0)
                    {
                        outputTxChFreqMhz = (outputTxChFreqMhz == -1) ? 0 : outputTxChFreqMhz;
                        // Patch for 20Hz chain bonding mode. By this way we know only primary chain is selected
                        if (txRateSS(rate) <= 2)   // 1 ss and 2 ss rate
                        {
                            // For one- or two-stream rates only bits 0 and 1 survive; for example
                            // a mask of 7 becomes 3, and numTxChains is recounted from the
                            // narrowed mask.
                            chainMask &= (Phone.WLAN_CHAIN_MASK)3;     // Chain 0 & 1 only
                        }
                        numTxChains = getNumChains(chainMask);
                        // In the secondary bonding state the two channel arguments to GetFreq are
                        // passed in swapped order, so channel2 becomes the first frequency.
                        if (cbStateSecondary(cbState))
                        {
                            GetFreq((uint)chanId2FreqMhz((int)channel2), (uint)chanId2FreqMhz((int)channel), (int)chainMask, out freqMhz, true);
                        }
                        else
                        {
                            GetFreq((uint)chanId2FreqMhz((int)channel), (uint)chanId2FreqMhz((int)channel2), (int)chainMask, out freqMhz, true);
                        }
                    }
                    else
                    {
                        GetFreq((uint)chanId2FreqMhz((int)channel), (uint)chanId2FreqMhz((int)channel2), (int)chainMask, out freqMhz, false);
                    }
                    // The bonding shift is applied to every entry GetFreq produced, not just the
                    // chains in the mask.
                    for (int chainIndex = 0; chainIndex < freqMhz.Length; chainIndex++)
                    {
                        freqMhz[chainIndex] += outputTxChFreqMhz;
                    }

                    #endregion
                    #region get TI parameters: calRateBW80p80[], wifiRate, preambleFormat
                    // Stays all zeros unless channel2 is nonzero, in which case
                    // GetPortBonding80p80 fills it for the 80+80 case.
                    calRateBW80p80 = new uint[WLAN_MAX_NUM_CHAINS];
                    // The false argument selects one of mapWlanRate's two modes; preambleFormat is
                    // produced but not read afterwards in this method.
                    WlanTestSharedInfo.mapWlanRate(rate, false, out wifiRate, out preambleFormat);
                    if (channel2 != 0) // 80+80p
                    {
                        wifiRate = GetRate80p80(wifiRate);
                        GetPortBonding80p80((uint)chainMask, wifiRate, channel2, out calRateBW80p80);
                    }
                    #endregion
                    #region apply pathloss to VSA power measurement level
                    // Replaces the 999.99-filled cableLoss array with one sized by the possibly
                    // narrowed chain count; each entry is 0 when a cal table is loaded, otherwise
                    // the station path loss for that chain's cal path at its frequency.
                    cableLoss = new double[numTxChains];
                    for (int i = 0; i < numTxChains; i++)
                    {
                        cableLoss[i] =
                            _txCalTableLoaded ? 0 : TestResource.QTAStationCalMgr.GetPathLoss(TxCalPathName[i], freqMhz[i]);
                    }
                    #endregion

                    #region Add adjacent ADC filter attenuation to measured pathloss

                    // AdjFreq is added only after the path loss lookup, so path loss is taken at
                    // the unshifted frequency while the instrument is tuned to the shifted one.
                    for (int chainIndex = 0; chainIndex < freqMhz.Length; chainIndex++)
                    {
                        freqMhz[chainIndex] += WlanTestSharedInfo.AdjFreq;
                    }

                    #endregion

                    #region Call WlanTestBox
                    // Each pass is one full capture on all chains; the results are kept per
                    // iteration and only combined after the loop.
                    for (int j = 0; j < NUM_EVM_AVG; j++)
                    {
                        // The plain WLAN call receives only freqMhz[0], whereas the SCPI call
                        // receives the whole per-chain frequency array plus calRateBW80p80.
                        if (_txCalTableLoaded == false)
                        {
                            //perform regular WLAN WCN method
                            WLANTestBoxWCN.MeasurePower(
                                wifiRate,
                                freqMhz[0],
                                powerLevel,
                                convertPhoneChainMaskToTILib(chainMask),
                                TriggerType.VsaNoLoopback, // hard code for VsaNoLoopback for daughter board interface.
                                cableLoss,
                                vsaTriggerLevel,
                                false,
                                out avgPower,
                                out peakPower);
                        }
                        else
                        {
                            // The SCPI path takes the chain mask first and per-chain arrays, which
                            // lets each chain run at its own frequency and bonding setting.
                            WLANTestBox_SCPI.MeasurePower(
                            /*
                             DUT TX port mask to set or return the next TX port mask to determine object type.
                             For single-antenna call, this value should be derived from 1 << (input_channel -1);
                             For multi-antenna call, this value is hard code to all chain enabled.
                             TXPort mask is associated with the object type.
                            */
                                    convertPhoneChainMaskToTILib(chainMask),
                                    wifiRate,
                                    calRateBW80p80,
                                    freqMhz,
                                    powerLevel,
                                    TriggerType.VsaNoLoopback,
                                    cableLoss,
                                    vsaTriggerLevel,
                                    false,
                                    out avgPower,
                                    out peakPower);
                        }
                        // Copies this iteration's per-chain readings into column j of the storage
                        // matrices.
                        for (int i = 0; i < numTxChains; i++)
                        {
                            avgPwrStorage[i, j] = avgPower[i];
                            peakPwrStorage[i, j] = peakPower[i];
                        }
                        // Bit i of the shifted mask is paired with index i, so only chains whose
                        // mask bit is set are logged; unset chains are still stored above.
                        for (int i = 0, chainMask2 = (int)chainMask; i < numTxChains; i++, chainMask2 >>= 1)
                        {
                            if ((chainMask2 & 0x1) != 0)
                            {
                                QTALogMgr.Debug("Iter: " + j + ", Chain: " + i + ", Aver Pwr: " + avgPower[i]);
                                QTALogMgr.Debug("Iter: " + j + ", Chain: " + i + ", Peak Pwr: " + peakPower[i]);

                            }
                        }
                    }
                    #endregion
                }
                #endregion
                #region data aggregation across loop (NUM_EVM_AVG)
                {
                    // One scratch buffer is reused for both the average and the peak series of
                    // every chain.
                    double[] pwrMeas = new double[NUM_EVM_AVG];
                    for (int i = 0; i < numTxChains; i++)
                    {
                        //get the "average of the the measured average powers" and "average of the the measured peak powers" across the entire capture
                        for (int j = 0; j < NUM_EVM_AVG; j++)
                        {
                            pwrMeas[j] = avgPwrStorage[i, j];
                        }
                        // Reduces the iteration column of chain i with the Log10 averaging type
                        // into the average, maximum and minimum outputs; the peak series is
                        // reduced the same way below.
                        AverageTestResult(pwrMeas, NUM_EVM_AVG, AvgType.Log10,
                            out txPowerAvg[i], out txPowerMax[i], out txPowerMin[i]);
                        for (int j = 0; j < NUM_EVM_AVG; j++)
                        {
                            pwrMeas[j] = peakPwrStorage[i, j];
                        }
                        AverageTestResult(pwrMeas, NUM_EVM_AVG, AvgType.Log10,
                            out txPowerPeak[i], out txPowerPeakMax[i], out txPowerPeakMin[i]);
                    }
                }
                // The accuracy delta is measured minus programmed level; for example an average of
                // 12.3 dBm at powerLevel 10 gives 2.3 dB.
                for (int i = 0; i < numTxChains; i++)
                {
                    // normal effort calculation, do not update artificially high values
                    if (Math.Abs(txPowerAvg[i]) < 990)
                    {
                        // Entries whose average still magnitude-exceeds 990 keep the 999.99 marker
                        // instead of getting a delta.
                        txPowerAvgDelta[i] = txPowerAvg[i] - powerLevel;
                    }
                }
                #endregion
                #region reformat power result vectors if requested
                // Order of arrays required (sizes always match):
                //  txPowerAvg, txPowerAvgDelta, txPowerMax, txPowerMin, txPowerPeak, txPowerPeakMax, txPowerPeakMin, cableLoss
                if (WlanTestSharedInfo.DisplayReformat)
                {
                    // Compaction walks the mask bit by bit alongside i, moving entries of selected
                    // chains to the front in order.
                    int chainMask2 = (int)chainMask;
                    int j = 0;
                    // With chainMask 5 and three entries: i=0 bit set and i==j so j becomes 1; i=1
                    // bit clear; i=2 bit set so index 2 is copied to index 1 and j becomes 2,
                    // leaving two entries.
                    for (int i = 0; i < numTxChains; i++)
                    {
                        if ((chainMask2 & 0x1) == 1)
                        {
                            if (i == j)
                            {
                                // An entry already in its compacted position needs no copy; the
                                // mask is shifted here because continue skips the shift at the end
                                // of the loop body.
                                ++j;
                                chainMask2 >>= 1;
                                continue;
                            }
                            // rather than create 8 new arrays, only do work when necessary, i.e. 2 or 3 part masks. Move selected values to the front of array
                            txPowerAvg[j] = txPowerAvg[i]; // This measurement will not be changed, but here for consistency and completeness
                            txPowerAvgDelta[j] = txPowerAvgDelta[i];
                            txPowerMax[j] = txPowerMax[i];
                            txPowerMin[j] = txPowerMin[i];
                            txPowerPeak[j] = txPowerPeak[i];
                            txPowerPeakMax[j] = txPowerPeakMax[i];
                            txPowerPeakMin[j] = txPowerPeakMin[i];
                            cableLoss[j] = cableLoss[i];   // This pathloss won't be changed, but here for consistency and completeness
                            ++j;
                        }
                        chainMask2 >>= 1;
                    }

                    // Next, for all these arrays, resize so only print selected elements instead of all WLAN_MAX_NUM_CHAINS
                    Array.Resize(ref txPowerAvg, j);
                    // Every array is cut to j, the number of set mask bits met among the first
                    // numTxChains positions, so all eight outputs stay the same length.
                    Array.Resize(ref txPowerAvgDelta, j);
                    Array.Resize(ref txPowerMax, j);
                    Array.Resize(ref txPowerMin, j);
                    Array.Resize(ref txPowerPeak, j);
                    Array.Resize(ref txPowerPeakMax, j);
                    Array.Resize(ref txPowerPeakMin, j);
                    Array.Resize(ref cableLoss, j);
                }

                #endregion
                // True only means the sequence finished without an exception; no measured value is
                // compared against a limit in this method.
                return (true);
            }
            catch (Exception exc)
            {
                // Any exception from the instrument, path loss lookup or helpers ends the test
                // here with the message logged and a false result.
                LogError("WlanTxVerifyPowerTest_NxN() failed: " + exc.Message);
                return (false);
            }
        }

        /// @brief Stores the result of one step of the EVM Sweep test
        ///
        struct evmSweepTestRecord
        {
            /// <summary>
            /// Power the DUT was commanded to for this step, later compared to choose the highest
            /// passing and failing records.
            /// </summary>
            public double dutPowerSetting;
            /// <summary>
            /// Per-chain EVM averaged over the captures at this step; indexed by chain in the pass
            /// and fail classification.
            /// </summary>
            public double[] evm;
            /// <summary>
            /// Data rate value from the last capture of the step, not an average.
            /// </summary>
            public double evmDataMb;
            /// <summary>
            /// Per-chain measured power averaged over the step's captures; paired with evm to build
            /// the per-chain series after the sweep.
            /// </summary>
            public double[] measuredAveragePower;
        }

        /// <summary>
        /// Sweeps the DUT Tx power from startPower to stopPower, measures EVM and power on every
        /// chain at each step, then reports the highest commanded power where every chain is under
        /// evmLimit and the highest where one is not, plus per-chain EVM at a target power and
        /// maximum compliant power; returns whether any step passed.
        /// </summary>
        [QTMTest]
        [QTMParameter("stepSize", "1", " ", " ", "dB", "Step size for sweep")]
        [QTMParameter("startPower", "10", " ", " ", "dBm", "Start Power for sweep")]
        [QTMParameter("dutTxSettlingDelayMs", "0", " ", " ", "ms", "Delay in ms after set power for DUT for tx settling time")]
        [QTMParameter("channel", "1", " ", " ", "", "WLAN Channel")]
        [QTMParameter("rate", "1", " ", " ", "",
            "Wifi Rate of Tx Signal")]
        [QTMParameter("chainMask", "3", " ", " ", "",
            "Chain mask")]
        [QTMParameter("stopPower", "18", " ", " ", "dBm", "Stop Power for sweep")]
        [QTMParameter("targetPowerToComputeEVM", "1.0", " ", " ", "dBm",
            "TX Power to compute EVM")]
        
        [QTMParameter("chEstimationMethod", "preambleOnly", " ", " ", " ", "ChannelEstimationOption Enums")]
        [QTMParameter("chainStreamSelection", "Stream", " ", " ", " ", "EVM type: per stream or chain")]
        [QTMParameter("numAverages", "3", " ", " ", "unitless", "Number of EVM averages")]
        [QTMParameter("vsaTriggerLevel", "-20", " ", " ", "dBr",
            "Offset of the vsaTriggerLevelDbm to the expected input power level")]
        [QTMParameter("shortGuardInterval", "true", " ", " ", "unitless",
            "Guard Interval")]

        [QTMParameter("evmLimit", "-25.0", " ", " ", "", "Evm for compliant")]
        [QTMParameter("dutCommandedPower_LastFail", "", " ", " ", "dBm",
            "Programmed dut power input at last uncompliant setting")]
        [QTMParameter("measuredAverageChainPower_LastFail", "", " ", " ", "dBm",
            "Measured average output chain(s) power at last uncompliant setting")]
        [QTMParameter("EVM_LastFail", "", " ", " ", "",
            "Evm(s) at last uncompliant setting")]
        [QTMParameter("evmDataMb_LastFail", "", " ", " ", "",
            "Detected data rate at last uncompliant setting")]
        [QTMParameter("dutCommandedPower_Pass", "", " ", " ", "dBm",
            "Programmed dut power input at compliant setting")]
        [QTMParameter("measuredAverageChainPower_Pass", "", " ", " ", "dBm",
            "Measured average output chain(s) power at compliant setting")]
        [QTMParameter("EVM_Pass", "", " ", " ", "",
            "Evm(s) at compliant setting")]
        [QTMParameter("evmDataMb_Pass", "", " ", " ", "",
            "Detected data rate at compliant setting")]
        [QTMParameter("evmAtTargetPower", "-100", "-25", "dB",
            "Computed EVM at Target power (interpolated)")]
        [QTMParameter("maxChainPowerOnSweepEvmCompliant", "10", "18", "dBm",
            "Max power on the sweep of the chain(s) that is EVM compliant. " +
                      "i.e. It finds out max measured power after which the measured EVM transitioned evm limit")]

        [QTMParameter("maxPowerOnSweepEvmCompliant", "10", "18", "dBm",
            "Max power on the sweep of all chains that is EVM compliant.")]

        [QTMParameter("channel2", "0", " ", " ", "channel_or_MHz",
            "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("cbState", "None", " ", " ", "",
            "Channel Bonding State/Primary Channel")]
        public bool WlanTxEvmSweepTest_NxN(uint channel, Phone.WLAN_DataRate rate, Phone.WLAN_CHAIN_MASK chainMask, double startPower,
            double stopPower, double stepSize, double targetPowerToComputeEVM, ChannelEstimationOption chEstimationMethod,
            ChainOrStream chainStreamSelection, int numAverages, double[] vsaTriggerLevel, bool shortGuardInterval,
            double evmLimit, out double dutCommandedPower_LastFail, out double[] measuredAverageChainPower_LastFail, out double[] EVM_LastFail, out double evmDataMb_LastFail,
            out double dutCommandedPower_Pass, out double[] measuredAverageChainPower_Pass, out double[] EVM_Pass, out double evmDataMb_Pass,
            out double[] evmAtTargetPower, out double[] maxChainPowerOnSweepEvmCompliant, out double maxPowerOnSweepEvmCompliant,
            uint channel2 = 0, Phone.WLAN_Gen6_ChannelBondingState cbState = Phone.WLAN_Gen6_ChannelBondingState.WLAN_TX_NONE, int dutTxSettlingDelayMs = 0)
        {
            // The shared NUM_EVM_AVG field sizes the per-step storage matrices and the averaging
            // loops below.
            NUM_EVM_AVG = numAverages;
            // Receives the maximum and minimum outputs of AverageTestResult, which this test does
            // not use.
            double dummyOut = -999.0;
            evmDataMb_Pass = evmDataMb_LastFail = -999.0;
            dutCommandedPower_LastFail = dutCommandedPower_Pass = -999.0;

            int numTxChains = getNumChains(chainMask);

            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(cbState);

            // A method of none is replaced with previouslyProvided before it reaches the
            // instrument calls.
            if (chEstimationMethod == ChannelEstimationOption.none)
            {
                chEstimationMethod = ChannelEstimationOption.previouslyProvided;
            }
            // These per-chain outputs hold -999.0 unless a passing step is found and the per-chain
            // computation fills them.
            evmAtTargetPower = new double[numTxChains];
            maxChainPowerOnSweepEvmCompliant = new double[numTxChains];
            for (int i = 0; i < numTxChains; i++)
            {
                evmAtTargetPower[i] = maxChainPowerOnSweepEvmCompliant[i] = -999.0;
            }
            // Starts high so the minimum over chains can replace it; it stays 999.99 if no step
            // passes.
            maxPowerOnSweepEvmCompliant = 999.99;

            // One single-element placeholder array backs all four array outputs until a pass or
            // fail record replaces them.
            double[] avgChainPower = new double[1] { -999.0 };
            measuredAverageChainPower_LastFail = measuredAverageChainPower_Pass = avgChainPower;
            EVM_LastFail = EVM_Pass = avgChainPower;

            // Its return value is discarded; GetFreq below yields the frequencies used.
            chanId2FreqMhz((int)channel);

            #region get frequency list, apply pathloss for chains
            double[] freqMhz = new double[WLAN_MAX_NUM_CHAINS];
            double outputTxChFreqMhz = GetTxcbStateFreqShift(cbState, rate);
            if (outputTxChFreqMhz != 0)
            {
                // A shift of -1 keeps the bonded branch but contributes no frequency offset.
                outputTxChFreqMhz = (outputTxChFreqMhz == -1) ? 0 : outputTxChFreqMhz;
                // Patch for 20Hz chain bonding mode. By this way we know only primary chain is selected
                if (txRateSS(rate) <= 2)   // 1 ss and 2 ss rate
                {
                    // One- and two-stream rates keep only chains 0 and 1, and numTxChains is
                    // recounted from the narrowed mask, which then sizes every per-step array.
                    chainMask &= (Phone.WLAN_CHAIN_MASK)3;     // Chain 0 & 1 only
                }
                numTxChains = getNumChains(chainMask);
                // The secondary bonding state swaps which channel GetFreq treats as first.
                if (cbStateSecondary(cbState))
                {
                    GetFreq((uint)chanId2FreqMhz((int)channel2), (uint)chanId2FreqMhz((int)channel), (int)chainMask, out freqMhz, true);
                }
                else
                {
                    GetFreq((uint)chanId2FreqMhz((int)channel), (uint)chanId2FreqMhz((int)channel2), (int)chainMask, out freqMhz, true);
                }
            }
            else
            {
                GetFreq((uint)chanId2FreqMhz((int)channel), (uint)chanId2FreqMhz((int)channel2), (int)chainMask, out freqMhz, false);
            }
            for (int chainIndex = 0; chainIndex < freqMhz.Length; chainIndex++)
            {
                freqMhz[chainIndex] += outputTxChFreqMhz;
            }
            #endregion

            #region get TI parameters: calRateBW80p80[], wifiRate, preambleFormat
            uint[] calRateBW80p80 = new uint[WLAN_MAX_NUM_CHAINS];
            WLAN_RATE wifiRate;
            Phone.WLAN_Gen6_PHYDBG_PreambleRate preambleFormat;
            // The false argument chooses one of mapWlanRate's modes; preambleFormat is not read
            // afterwards.
            WlanTestSharedInfo.mapWlanRate(rate, false, out wifiRate, out preambleFormat);
            if (channel2 != 0) // 80+80p
            {
                wifiRate = GetRate80p80(wifiRate);
                // Only for 80+80 does calRateBW80p80 get filled; otherwise it is passed to the
                // SCPI call as zeros.
                GetPortBonding80p80((uint)chainMask, wifiRate, channel2, out calRateBW80p80);
            }
            #endregion

            #region apply pathloss to VSA power measurement level
            // Path loss is 0 when a cal table is loaded, otherwise the station path loss per chain
            // at the frequency before AdjFreq is added.
            double[] pathLoss = new double[numTxChains];
            for (int i = 0; i < numTxChains; i++)
            {
                pathLoss[i] =
                    _txCalTableLoaded ? 0 : TestResource.QTAStationCalMgr.GetPathLoss(TxCalPathName[i], freqMhz[i]);
            }
            #endregion

            try
            {
                // Called before WLANTestBox is read for the interface selection below.
                getWLANTestBox();

                IWCNTesterInterface_WLAN WLANTestBoxWCN = null;
                IWCNTesterInterface_SCPI WLANTestBox_SCPI = null;

                #region Parameter check
                try
                {
                    if (_txCalTableLoaded == false)
                    {
                        //if tx Cal not loaded, user selected Mimo not loaded from a file,  perform regular WLAN WCN method
                        WLANTestBoxWCN = WLANTestBox;
                    }
                    else
                    {
                        // The explicit cast throws when the box lacks the SCPI interface, and the
                        // catch reports that as unsupported MIMO and returns false.
                        WLANTestBox_SCPI = (IWCNTesterInterface_SCPI)WLANTestBox;
                    }
                }
                catch
                {
                    QTALogMgr.Error("WlanTxEvmSweepTest_NxN() failed: MIMO function is not support by this test instrument/library.\n");
                    return false;
                }
                #endregion
                #region sweep and determine minT and maxT, corresponding EVM and rates/modNames
                // A zero step would never move power toward stopPower; the exception is caught at
                // the end of the method and yields false.
                if (stepSize == 0)
                {
                    throw new WLANCustomException("Step size cannot be 0");
                }

                // The step sign is forced to point from start to stop: start 10, stop 18, step -1
                // becomes +1; start 18, stop 10, step 2 becomes -2. Equal start and stop take the
                // else branch and give a single step.
                if (startPower < stopPower)
                {
                    if (stepSize < 0)
                    {
                        stepSize = stepSize * -1;
                    }
                }
                else
                {
                    if (stepSize > 0)
                    {
                        stepSize = stepSize * -1;
                    }
                }

                //uses the frequency from OutputPower and adds the adjacent ADC filter attenuation to measured pathloss
                //needed to caclulate the path loss as before
                for (int chainIndex = 0; chainIndex < freqMhz.Length; chainIndex++)
                {
                    // This runs once before the sweep loop, so the adjacent offset is added a
                    // single time.
                    freqMhz[chainIndex] += WlanTestSharedInfo.AdjFreq;
                }

                // Power accumulates by repeated floating-point addition, so the last step lands
                // near, not exactly on, stopPower.
                double power = startPower;


                // One record is collected per power step; classification only starts after the
                // whole sweep has finished.
                System.Collections.Generic.List<evmSweepTestRecord> testRecordList = new System.Collections.Generic.List<evmSweepTestRecord>();
                // A single struct value is reused each step; List.Add stores a copy, and the
                // arrays it points to are freshly allocated per step.
                evmSweepTestRecord evmTestRecord = new evmSweepTestRecord();

                //use loop runs from smallest to largest power setting and store results in the measured average chain power result loop
                for (; ((stepSize > 0) && (power <= stopPower)) || ((stepSize < 0) && (power >= stopPower)); power += stepSize)
                {
                    // Commanding the new power level precedes the DPD wait, which holds off
                    // measurement until the DUT reports completion.
                    WlanTestSharedInfo.Dut.SetTxPower(power);

                    //monitor dpd complete event
                    uint dpdComplete = 0;
                    // Polls in sleeps of PER_VSG_TIMEOUT_SEC milliseconds until the status is 1 or
                    // 2, with the slices summing to under 4000 ms.
                    for (uint i = 0; i < 4000; i += PER_VSG_TIMEOUT_SEC)
                    {
                        WlanTestSharedInfo.Dut.dpdComplete(out dpdComplete);
                        if (dpdComplete == 1 || dpdComplete == 2)
                        {
                            break;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(PER_VSG_TIMEOUT_SEC);
                        }
                    }

                    // Only a final status of 0 aborts the sweep; other nonzero values left after
                    // the polling limit let the step continue.
                    if (dpdComplete == 0)
                    {
                        QTALogMgr.Error("WlanTxEvmSweepTest_NxN() failed: DPD calibration time out");
                        return false;
                    }
                    // Optional extra settling time after DPD completes; the default of 0 sleeps
                    // for no time.
                    System.Threading.Thread.Sleep(dutTxSettlingDelayMs);

                    // Overwritten by every capture, so the record keeps the value from the last
                    // capture of the step.
                    double evmDataMb = -999.0;

                    double[] evm = new double[numTxChains];
                    double[] avg_power = new double[numTxChains];
                    double[] chainEvm = new double[numTxChains];
                    double[] measuredAverageChainPower = new double[numTxChains];

                    // Per-step storage: rows are chains, columns are the NUM_EVM_AVG captures
                    // taken at this power.
                    double[,] evmStore = new double[numTxChains, NUM_EVM_AVG];
                    double[,] powerStore = new double[numTxChains, NUM_EVM_AVG];

                    //used to store the single result of the averages into which the function AverageTestResult stores
                    for (int i = 0; i < numTxChains; ++i)
                    {
                        // -999.0 initial values remain only if the averaging below does not
                        // overwrite them.
                        evm[i] = avg_power[i] = -999.0;
                    }

                    //For ASYM test, use Chain averaged EVM. Error handling will set chain average evm to NonContributing Chain evm.
                    bool averageChain = chainStreamSelection == ChainOrStream.Chain;

                    //*NOT iteration,* measurements that are averages
                    for (int j = 0; j < NUM_EVM_AVG; j++)
                    {
                        // The plain WLAN call gets only freqMhz[0] and the path loss array, while
                        // the SCPI call gets the per-chain frequency array and calRateBW80p80 but
                        // no path loss.
                        if (_txCalTableLoaded == false)
                        {
                            //perform regular WLAN WCN method
                            WLANTestBoxWCN.MeasureEVM(
                                    wifiRate,
                                    freqMhz[0],
                                    power,
                                    convertPhoneChainMaskToTILib(chainMask), //convert from Phone to TI Lib
                                    pathLoss,
                                    vsaTriggerLevel,
                                    chEstimationMethod,
                                    shortGuardInterval,
                                    convertBoolToChainOrStream(averageChain),
                                    out chainEvm,
                                    out evmDataMb,
                                    out measuredAverageChainPower);
                        }
                        else
                        {
                            //Provide MIMO support
                            WLANTestBox_SCPI.MeasureEvmPortMask(
                                    /*
                                    DUT TX port mask to set or return the next TX port mask to determine object type.
                                    For single-antenna call, this value should be derived from 1 << (input_channel -1);
                                    For multi-antenna call, this value is hard code to all chain enabled.
                                    TXPort mask is associated with the object type.
                                    */
                                    convertPhoneChainMaskToTILib(chainMask), 

                                    wifiRate,
                                    calRateBW80p80,
                                    freqMhz,
                                    power,
                                    vsaTriggerLevel,
                                    1,
                                    chEstimationMethod,
                                    convertBoolToChainOrStream(averageChain),
                                    out chainEvm,
                                    out evmDataMb,
                                    out measuredAverageChainPower);
                        }

                        //store x(index) = iteration, y(index) = chain, z(value) = EVM for all iterations
                        for (int k = 0; k < numTxChains; k++)
                        {
                            // If the instrument returns fewer entries than numTxChains, missing
                            // chains are filled with -999.0 instead of reading out of range.
                            evmStore[k, j] = k < chainEvm.Length ? chainEvm[k] : -999.0;
                            QTALogMgr.Debug("Iter: " + j + ", Chain: " + k + ", Evm: " + evmStore[k, j]);
                            powerStore[k, j] = k < measuredAverageChainPower.Length ? measuredAverageChainPower[k] : -999.0;
                            QTALogMgr.Debug("Iter: " + j + ", Chain: " + k + ", Pwr: " + powerStore[k, j]);
                        }
                    }

                    //do the statistical analysis of the evm of all iterations per chain
                    double[] listOfResults = new double[NUM_EVM_AVG];
                    // Each chain's captures are reduced separately: EVM with the Log20 averaging
                    // type and power with Log10, keeping only the average output.
                    for (int i = 0; i < numTxChains; ++i)
                    {
                        //get the "average of the the measured average powers" and "average of the the measured peak powers" across the entire capture
                        for (int j = 0; j < NUM_EVM_AVG; ++j)
                        {
                            listOfResults[j] = evmStore[i, j];
                        }
                        AverageTestResult(listOfResults, NUM_EVM_AVG, AvgType.Log20, out evm[i], out dummyOut,
                            out dummyOut);
                        for (int j = 0; j < NUM_EVM_AVG; ++j)
                        {
                            listOfResults[j] = powerStore[i, j];
                        }
                        AverageTestResult(listOfResults, NUM_EVM_AVG, AvgType.Log10, out avg_power[i],
                            out dummyOut, out dummyOut);
                    }
                    evmTestRecord.dutPowerSetting = power;
                    // The record stores references to this step's evm and avg_power arrays, which
                    // is sound because both are newly allocated each step.
                    evmTestRecord.evm = evm;
                    evmTestRecord.evmDataMb = evmDataMb;
                    evmTestRecord.measuredAveragePower = avg_power;
                    testRecordList.Add(evmTestRecord);
                    #region logging to file
                    // A header and a row are written per step, giving the commanded power followed
                    // by each chain's averaged power, then the EVM limit and each chain's EVM.
                    QTALogMgr.LogHeader(string.Format("Programmed Target Power\tMeasured average output power per chain"));
                    string summaryLog = String.Format("{0:0.00}\t\t\t\t", power);
                    for (int i = 0; i < numTxChains; ++i)
                    {
                        summaryLog += String.Format("{0:0.00}\t", avg_power[i]);
                    }
                    QTALogMgr.Log(summaryLog);

                    QTALogMgr.LogHeader(string.Format("evm Limit\tevm\t\t\t\t\t\tevmDataMb"));
                    string evmLog = String.Format("{0:0.00}\t\t", evmLimit);
                    for (int i = 0; i < numTxChains; ++i)
                    {
                        evmLog += String.Format("{0:0.00}\t", evm[i]);
                    }
                    QTALogMgr.Log(evmLog);
                    #endregion

                }
                // Default struct values; only the record types matching foundPass or foundFail are
                // copied to the outputs.
                evmSweepTestRecord evmResultAndPowerForPass = new evmSweepTestRecord();
                evmSweepTestRecord evmResultAndPowerForFailing = new evmSweepTestRecord();
                bool foundFail = false;
                bool foundPass = false;

                for (int idx = 0; idx < testRecordList.Count; idx++)
                {

                    // Stays true only when every chain's EVM is below evmLimit; any chain at or
                    // above the limit turns the step into a failing record.
                    bool anyChainExceeded = true;
                    for (int chain = 0; chain < numTxChains; ++chain)
                    {
                        if (testRecordList[idx].evm[chain] >= evmLimit)
                        {
                            anyChainExceeded = false;
                        }
                    }
                    if (anyChainExceeded == true)
                    {
                        // Among passing records seen so far, the one with the highest commanded
                        // power is kept.
                        if (foundPass == false || testRecordList[idx].dutPowerSetting > evmResultAndPowerForPass.dutPowerSetting)
                        {
                            evmResultAndPowerForPass = testRecordList[idx];
                            foundPass = true;
                        }
                    }
                    else
                    {
                        // Among failing records seen so far, the one with the highest commanded
                        // power is kept.
                        if (foundFail == false || testRecordList[idx].dutPowerSetting > evmResultAndPowerForFailing.dutPowerSetting)
                        {
                            evmResultAndPowerForFailing = testRecordList[idx];
                            foundFail = true;
                        }
                    }
                    // Scanning stops once one of each kind is seen, so later records are never
                    // compared; with steps 10 pass, 11 fail, 12 pass, the pass record stays at 10.
                    if (foundPass && foundFail)
                    {
                        break;
                    }
                }

                // Fail outputs stay at -999.0 and the placeholder array when no step failed.
                if (foundFail)
                {
                    dutCommandedPower_LastFail = evmResultAndPowerForFailing.dutPowerSetting;
                    measuredAverageChainPower_LastFail = evmResultAndPowerForFailing.measuredAveragePower;
                    EVM_LastFail = evmResultAndPowerForFailing.evm;
                    evmDataMb_LastFail = evmResultAndPowerForFailing.evmDataMb;
                }
                // Pass outputs, and the per-chain target EVM and compliant power figures, are
                // produced only when some step passed.
                if (foundPass)
                {
                    dutCommandedPower_Pass = evmResultAndPowerForPass.dutPowerSetting;
                    measuredAverageChainPower_Pass = evmResultAndPowerForPass.measuredAveragePower;
                    EVM_Pass = evmResultAndPowerForPass.evm;
                    evmDataMb_Pass = evmResultAndPowerForPass.evmDataMb;
                    #region start: Compute min and max power for testRecordList across stepSize sweep
                    // These two buffers are refilled for each chain, giving that chain's EVM and
                    // power series in sweep order.
                    double[] arrayOfEvm = new double[testRecordList.Count];
                    double[] arrayOfPower = new double[testRecordList.Count];
                    for (int chain = 0; chain < WLAN_MAX_NUM_CHAINS; ++chain)
                    {
                        // Only chains whose bit is set in the possibly narrowed mask get a series
                        // and a computed result.
                        if ((((int)chainMask >> chain) & 0x1) == 0x1)
                        {
                            for (int stepIdx = 0; stepIdx < testRecordList.Count; ++stepIdx)
                            {
                                arrayOfEvm[stepIdx] = testRecordList[stepIdx].evm[chain];
                                arrayOfPower[stepIdx] = testRecordList[stepIdx].measuredAveragePower[chain];
                            }
                            // Both helpers receive the chain's full EVM and measured power series,
                            // one with the target power and one with the EVM limit.
                            evmAtTargetPower[chain] = findEvmAtTargetPower(arrayOfEvm, arrayOfPower, targetPowerToComputeEVM);
                            maxChainPowerOnSweepEvmCompliant[chain] = findMaxPowerCompliantEVM(arrayOfEvm, arrayOfPower, evmLimit);
                            // The overall compliant power is the smallest of the per-chain values,
                            // so the weakest chain decides it.
                            if (maxChainPowerOnSweepEvmCompliant[chain] < maxPowerOnSweepEvmCompliant)
                            {
                                maxPowerOnSweepEvmCompliant = maxChainPowerOnSweepEvmCompliant[chain];
                            }
                        }
                    }
                    #endregion
                }
                
                #endregion
                // True exactly when at least one step had every chain below evmLimit, since
                // scanning cannot stop before a pass is found.
                return foundPass;
            }
            catch (Exception exc)
            {
                // Exceptions, including the zero step size error, are logged and reported as a
                // failed test.
                QTALogMgr.Error("WlanTxEvmSweepTest_NxN() failed: " + exc.Message);
                return false;
            }
        }
    }
}
