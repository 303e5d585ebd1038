/*
 * Runs a multi-chain WLAN transmit EVM test on a test instrument and returns per-chain quality
 * results plus a pass/fail flag. It first fills every output with -999, then derives the centre
 * and per-path RF frequencies from the channel, the second 80+80 channel, the bonding state and
 * the shared quarter-rate offset. The flag _txCalTableLoaded picks both the tester interface and
 * the path-loss handling. It measures NUM_EVM_AVG times and averages each present chain.
 * Optionally it packs the results of present chains to the front of each array. The method writes
 * the shared fields NUM_EVM_AVG, WlanTestSharedInfo.AdjFreq and errorMessage.
 */
using QC.QMSLPhone;
using RALNOZA.TestResource;
using RALNOZA.TILib;
using RALNOZA.TILib.WCNTester;
using RALNOZA.QTMDotNetKernelInterface;
using System;
using System.IO;

using RALNOZA.CTE.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        /// <summary>
        /// Each QTMParameter line gives a parameter or output name, a default, a lower and upper
        /// limit, a unit and a description. vsaTriggerLevel is declared as a four-element array.
        /// </summary>
        [QTMTest()]
        [QTMParameter("symbolClockError", "", "-999", "999", "ppm", "Symbol Clock Error")]
        [QTMParameter("chEstimationMethod", "preambleOnly", " ", " ", "", "Channel Estimation Option; preamble or full packet")]
        [QTMParameter("chainStreamSelection", "ChainOrStream.Stream", "stream", "chain", "", "EVM type: per stream or chain")]
        [QTMParameter("numAverages", "3", " ", " ", "", "Number of samples for averaging")]
        [QTMParameter("evm", "", "-100", "-25", "dB", "EVM")]
        [QTMParameter("amplErr", "", "-999", "999", "dB", "Amplitude imblance Error")]
        [QTMParameter("dataRateMB", "", "-999", "999", "Mbps", "Data Rate")]
        [QTMParameter("freqErr", "", "-20", "20", "", "Frequency Error")]
        [QTMParameter("phaseErr", "", "-999", "999", "degree", "Phase imblance Error")]
        [QTMParameter("avgTxPower", "", "6.5", "22", "dB", "Tx Avg Power")]
        [QTMParameter("avgTxPowerDelta", "", "-3", "3", "dB", "delta between requested and measured tx power")]
        [QTMParameter("loLeakage", "", "-120", "-15", "dBm", "LO Leakage")]
        [QTMParameter("phaseNoise", "", "-180", "180", "RMS", "phase Noise")]
        [QTMParameter("channel2", "0", " ", " ", "channel_or_MHz", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("cbState", "None", " ", " ", "", "Channel Bonding State/Primary Channel")]
        [QTMParameter("rate", "RATE_11A_54_MBPS", " ", " ", "", "Wifi Rate of Tx Signal")]
        [QTMParameter("channel", "1", " ", " ", "", "Center frequency of Tx signal")]
        [QTMParameter("powerLevel", "10.0", " ", " ", "", "Expected avg power level in dBm")]
        [QTMParameter("chainMask", "3", " ", " ", "", "Chain mask")]
        [QTMParameter("vsaTriggerLevel", "-20.0", " ", " ", "", "Offset of the vsaTriggerLevelDbm to the expected input power level", NumberOfElements = 4)]

        public bool WlanTxEvmTest_NxN(Phone.WLAN_DataRate rate,
                                      double channel,
                                      double powerLevel,
                                      Phone.WLAN_CHAIN_MASK chainMask,
                                      double[] vsaTriggerLevel,
                                      ChannelEstimationOption chEstimationMethod,
                                      ChainOrStream chainStreamSelection,
                                      int numAverages,
                                      out double[] evm,
                                      out double dataRateMB,
                                      out double[] amplErr,
                                      out double[] symbolClockError,
                                      out double[] freqErr,
                                      out double[] phaseErr,
                                      out double[] avgTxPower,
                                      out double[] avgTxPowerDelta,
                                      out double[] loLeakage,
                                      out double[] phaseNoise,
                                      uint channel2 = 0,
                                      Phone.WLAN_Gen6_ChannelBondingState cbState = Phone.WLAN_Gen6_ChannelBondingState.WLAN_CB_NONE)
        {
            //Local Variable Definitions
            NUM_EVM_AVG = numAverages;
            // numChains sizes every output array and sets how many low bits of chainMask the later
            // loops inspect. Bit i of the mask marks chain i as present.
            int numChains = getNumChains(chainMask);

            evm = new double[numChains];
            amplErr = new double[numChains];
            phaseErr = new double[numChains];
            symbolClockError = new double[numChains];
            freqErr = new double[numChains];
            phaseNoise = new double[numChains];
            avgTxPower = new double[numChains];
            avgTxPowerDelta = new double[numChains];
            loLeakage = new double[numChains];
            // -999 is the "no result" marker used throughout. Any output still at -999 after the
            // call was not measured or not averaged.
            dataRateMB = -999;

            // AdjFreq is shared state. It is set here from the bonding state and added later to
            // the centre frequency and to every per-path frequency.
            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(cbState);

            // Default is treated as PreambleOnly, so both tester calls always receive an explicit
            // option.
            if (chEstimationMethod == ChannelEstimationOption.Default)
            {
                chEstimationMethod = ChannelEstimationOption.PreambleOnly;
            }

            for (int i = 0; i < evm.Length; i++)
            {
                // Chains whose mask bit is clear keep -999 in every output, because the later
                // loops write only the slots of present chains.
                evm[i] = amplErr[i] = phaseErr[i] = symbolClockError[i] = freqErr[i] = phaseNoise[i] = avgTxPower[i] = avgTxPowerDelta[i] = loLeakage[i] = -999;
            }

            double[] measuredEvm = new double[numChains];
            // Raw results are stored as [chain, iteration], with one column per averaging pass.
            // These allocations happen before the try block, so a negative numAverages throws out
            // of the method instead of returning false.
            double[,] EVM = new double[numChains, NUM_EVM_AVG];

            double[,] avgTxPowerDeltaInternal = new double[numChains, NUM_EVM_AVG];
            double[] measuredTxPower = new double[numChains];

            double[,] FERR = new double[numChains, NUM_EVM_AVG];
            double[] FERRAvg = new double[numChains];
            double[,] AMPERR = new double[numChains, NUM_EVM_AVG];
            double[] AMPERRAvg = new double[numChains];
            double[,] phaseNoise_CSV_Log = new double[numChains, NUM_EVM_AVG];
            double[] PHOISEERRAvg = new double[numChains];
            double[,] PHASEERR = new double[numChains, NUM_EVM_AVG];
            double[] PHASEERRAvg = new double[numChains];
            double[,] symbClkErr = new double[numChains, NUM_EVM_AVG];
            double[] SYMBCLKERRAvg = new double[numChains];
            double[,] loLeakageNormdB_CSV_Log = new double[numChains, NUM_EVM_AVG];
            double[] LOLeakageAvg = new double[numChains];

            // errorMessage is cleared so that text from an earlier test is not reported with this
            // one.
            errorMessage = "";

            try
            {
                // Initialization and resource loading
                getWLANTestBox();

                // interfaces are needed to call the right version of the function as this one is overloaded in 2 different interfaces
                IWCNTesterInterface_WLAN WLANwTxTestBox = null;
                // Only one of these two references is set. The same _txCalTableLoaded test in the
                // measuring loop picks the branch that matches it.
                IWCNTesterInterface_SCPI WLANsTxTestBox = null;
                // If the instrument does not implement the needed interface, the cast throws
                // InvalidCastException. The method then logs the error and returns false before
                // anything is measured.
                try
                {
                    if (_txCalTableLoaded == false)
                    {
                        WLANwTxTestBox = (IWCNTesterInterface_WLAN)WLANTestBox;
                    }
                    else
                    {
                        WLANsTxTestBox = (IWCNTesterInterface_SCPI)WLANTestBox;
                    }
                }
                catch
                {
                    QTALogMgr.Error("WlanTxEvmTest_NxN() failed: MIMO function is not support by this test instrument/library.\n");
                    return false;
                }

                // The port mask for numChains is passed with false only when GetTxLoopbackVsgState
                // reports false. In loopback setups the generator ports are left as they are.
                if (GetTxLoopbackVsgState() == false)
                    WLANTestBox.VsgEnableRfPortMask(TotalPortMask(numChains), false, 1);

                // There are four fixed slots, one per RF path. Slots beyond TxCalPathName.Length
                // stay at 0 dB.
                double[] powerOffsetByPathdB = new double[4];

                // The channel is truncated to an int before conversion, so any fraction in the
                // channel value is ignored.
                double centerFrequencyMHz = chanId2FreqMhz((int)channel);
                double[] rfFrequencyChannels = new double[4];

                // A non-zero shift selects the bonded or 80+80 handling, which calls GetFreq with
                // true. A zero shift uses the plain path, which calls GetFreq with false.
                double txCbStateFreqShift = GetTxcbStateFreqShift(cbState, rate);
                if (txCbStateFreqShift != 0)
                    //sepcial treatment for 11ac80p80
                {
                    // When the shift is -1, the bonded branch is still taken, but 0 MHz is added
                    // to the path frequencies.
                    txCbStateFreqShift = (txCbStateFreqShift == -1) ? 0 : txCbStateFreqShift;    //zero is a correct value! so -1 is used to indicate CB_NONE. 

                    //To set VSG/VSA rfFrequency properly, we must consider only the contiguous channels.
                    if (txRateSS(rate) <= 2)
                    { chainMask &= (Phone.WLAN_CHAIN_MASK)(3); }
                    // For rates with at most two spatial streams, the mask was cut to bits 0 and
                    // 1, so a mask of 15 becomes 3. numChains is recomputed, but the output arrays
                    // keep the size they were given earlier.
                    numChains = getNumChains(chainMask);
                    // For a secondary bonding state, channel2 is passed as the first frequency and
                    // channel as the second. The otherwise branch uses the reverse order.
                    if (cbStateSecondary(cbState))
                        GetFreq((uint)chanId2FreqMhz((int)channel2), (uint)chanId2FreqMhz((int)channel), (int)chainMask, out rfFrequencyChannels, true);
                    else
                        GetFreq((uint)chanId2FreqMhz((int)channel), (uint)chanId2FreqMhz((int)channel2), (int)chainMask, out rfFrequencyChannels, true);
                }
                else
                {
                    GetFreq((uint)chanId2FreqMhz((int)channel), (uint)chanId2FreqMhz((int)channel2), (int)chainMask, out rfFrequencyChannels, false);
                }
                // The same bonding shift is added to every path frequency, including paths the
                // mask does not use.
                for (int i = 0; i < rfFrequencyChannels.Length; i++)
                {
                    rfFrequencyChannels[i] += txCbStateFreqShift;
                }
                for (int i = 0; i < TxCalPathName.Length; i++)
                {
                    // With a loaded cal table, the offsets stay at 0. Otherwise each path's
                    // station loss is looked up at that path's frequency. AdjFreq is not yet
                    // included at this point.
                    powerOffsetByPathdB[i] = _txCalTableLoaded ? 0 : QTAStationCalMgr.GetPathLoss(TxCalPathName[i], rfFrequencyChannels[i]);
                }
                // All zeros unless channel2 is non-zero. Only the port-mask measurement call uses
                // this value.
                uint[] portBonding = { 0, 0, 0, 0 };

                WLAN_RATE wlanRate;
                Phone.WLAN_Gen6_PHYDBG_PreambleRate preambleType;
                // Only wlanRate is used below. preambleType is filled but not read in this method.
                WlanTestSharedInfo.mapWlanRate(rate, false, out wlanRate, out preambleType, 0);

                // A non-zero channel2 marks an 80+80 test. The rate is then mapped to its 80+80
                // form, and port bonding is derived from the mask, rate and second channel.
                if (channel2 != 0)
                {
                    wlanRate = GetRate80p80(wlanRate);
                    GetPortBonding80p80((uint)chainMask, wlanRate, channel2, out portBonding);
                }

                // True means per-chain results, false means per-stream results. This flag also
                // decides whether EVM and power values are moved during compaction.
                bool chainOrStreamDependent = (chainStreamSelection == ChainOrStream.Chain);

                // The quarter-rate offset is applied after the path-loss lookup. The loss values
                // therefore belong to the frequencies without AdjFreq.
                centerFrequencyMHz += WlanTestSharedInfo.AdjFreq;
                for (int i = 0; i < rfFrequencyChannels.Length; i++)
                {
                    rfFrequencyChannels[i] += WlanTestSharedInfo.AdjFreq;
                }

                // measure all results for NUM_EVM_AVG iterations
                for (int iterstep = 0; iterstep < NUM_EVM_AVG; iterstep++)
                {
                    // The loaded-cal path uses the port-mask call with explicit per-path
                    // frequencies and port bonding. The other path uses the centre frequency with
                    // per-path power offsets.
                    if (_txCalTableLoaded == false)
                    {
                        WLANwTxTestBox.MeasureEVM(wlanRate,
                                                  centerFrequencyMHz, powerLevel,
                                                  convertPhoneChainMaskToTILib(chainMask), powerOffsetByPathdB,
                                                  vsaTriggerLevel, chEstimationMethod, false, // useTxCalAndRxLnaSettingsFromWlanFile
                                                  convertBoolToChainOrStream(chainOrStreamDependent),
                                                  out measuredEvm, out dataRateMB, out measuredTxPower);
                        // Quality metrics come from a separate call made after the measurement, so
                        // this call must follow MeasureEVM within the same pass.
                        WLANwTxTestBox.GetEVMTxQuality(out FERRAvg, out PHOISEERRAvg, out SYMBCLKERRAvg, out AMPERRAvg, out LOLeakageAvg, out PHASEERRAvg);
                    }
                    else
                    {
                        
                        // After the port-mask measurement, the object is cast to the WLAN
                        // interface to read quality metrics. If that cast fails, the outer catch
                        // returns false.
                        WLANsTxTestBox.MeasureEvmPortMask(convertPhoneChainMaskToTILib(chainMask), wlanRate, portBonding,rfFrequencyChannels,
                                                            powerLevel, vsaTriggerLevel, 1, chEstimationMethod, 
                                                            convertBoolToChainOrStream(chainOrStreamDependent),
                                                            out measuredEvm, out dataRateMB, out measuredTxPower);
                        ((IWCNTesterInterface_WLAN)WLANsTxTestBox).GetEVMTxQuality(out FERRAvg, out PHOISEERRAvg, out SYMBCLKERRAvg, out AMPERRAvg, out LOLeakageAvg, out PHASEERRAvg);
                    }

                    // The copy walks the mask one bit at a time. For example, mask 5 with
                    // numChains 3 stores chains 0 and 2 and skips chain 1.
                    int chainMaskTemp = (int)chainMask;
                    for (int i = 0; i < numChains; ++i)
                    {
                        if ((chainMaskTemp & 1) != 0) // ith chain was present
                        {
                            // EVM and power are guarded against shorter returned arrays and fall
                            // back to -999 when missing. The quality arrays are indexed by i
                            // directly.
                            EVM[i, iterstep] = (i < measuredEvm.Length) ? measuredEvm[i] : -999;
                            QTALogMgr.Debug("Iter: " + iterstep + ", Chain: " + i + ", Evm: " + EVM[i, iterstep]);

                            FERR[i, iterstep] = FERRAvg[i];
                            loLeakageNormdB_CSV_Log[i, iterstep] = LOLeakageAvg[i];
                            symbClkErr[i, iterstep] = SYMBCLKERRAvg[i];
                            AMPERR[i, iterstep] = AMPERRAvg[i];
                            PHASEERR[i, iterstep] = PHASEERRAvg[i];

                            avgTxPowerDeltaInternal[i, iterstep] = (i < measuredTxPower.Length) ? measuredTxPower[i] : -999;
                            QTALogMgr.Debug("Iter: " + iterstep + ", Chain: " + i + ", Pwr: " + avgTxPowerDeltaInternal[i, iterstep]);

                            phaseNoise_CSV_Log[i, iterstep] = PHOISEERRAvg[i];
                        }
                        chainMaskTemp = chainMaskTemp >> 1;
                    }
                }

                // average results
                double sum;
                double logSum;
                // One buffer is reused for each metric. Each inner loop overwrites all NUM_EVM_AVG
                // entries before the buffer is averaged.
                double[] singleMeasTrace = new double[NUM_EVM_AVG];
                int chainMaskTemp2 = (int)chainMask;
                for (int i = 0; i < numChains; ++i)
                {
                    if ((chainMaskTemp2 & 1) != 0) // ith chain was present
                    {
                        for (int k = 0; k < NUM_EVM_AVG; k++)
                        {
                            singleMeasTrace[k] = EVM[i, k];
                        }
                        // EVM is averaged with Log20, while power and amplitude error use Log10.
                        // Frequency, phase, symbol-clock, LO-leakage and phase-noise results use
                        // Linear. Only the mean output is kept; sum and logSum are discarded.
                        AverageTestResult(singleMeasTrace, NUM_EVM_AVG, AvgType.Log20, out evm[i], out sum, out logSum);

                        for (int k = 0; k < NUM_EVM_AVG; k++)
                        {
                            singleMeasTrace[k] = avgTxPowerDeltaInternal[i, k];
                        }
                        AverageTestResult(singleMeasTrace, NUM_EVM_AVG, AvgType.Log10, out avgTxPower[i], out sum, out logSum);

                        for (int k = 0; k < NUM_EVM_AVG; k++)
                        {
                            singleMeasTrace[k] = FERR[i, k];
                        }
                        AverageTestResult(singleMeasTrace, NUM_EVM_AVG, AvgType.Linear, out freqErr[i], out sum, out logSum);

                        for (int k = 0; k < NUM_EVM_AVG; k++)
                        {
                            singleMeasTrace[k] = AMPERR[i, k];
                        }
                        AverageTestResult(singleMeasTrace, NUM_EVM_AVG, AvgType.Log10, out amplErr[i], out sum, out logSum);

                        for (int k = 0; k < NUM_EVM_AVG; k++)
                        {
                            singleMeasTrace[k] = phaseNoise_CSV_Log[i, k];
                        }
                        AverageTestResult(singleMeasTrace, NUM_EVM_AVG, AvgType.Linear, out phaseNoise[i], out sum, out logSum);

                        for (int k = 0; k < NUM_EVM_AVG; k++)
                        {
                            singleMeasTrace[k] = PHASEERR[i, k];
                        }
                        AverageTestResult(singleMeasTrace, NUM_EVM_AVG, AvgType.Linear, out phaseErr[i], out sum, out logSum);

                        for (int k = 0; k < NUM_EVM_AVG; k++)
                        {
                            singleMeasTrace[k] = symbClkErr[i, k];
                        }
                        AverageTestResult(singleMeasTrace, NUM_EVM_AVG, AvgType.Linear, out symbolClockError[i], out sum, out logSum);

                        for (int k = 0; k < NUM_EVM_AVG; k++)
                        {
                            singleMeasTrace[k] = loLeakageNormdB_CSV_Log[i, k];
                        }
                        AverageTestResult(singleMeasTrace, NUM_EVM_AVG, AvgType.Linear, out loLeakage[i], out sum, out logSum);

                        for (int k = 0; k < NUM_EVM_AVG; k++)
                        {
                            singleMeasTrace[k] = phaseNoise_CSV_Log[i, k];
                        }
                        AverageTestResult(singleMeasTrace, NUM_EVM_AVG, AvgType.Linear, out phaseNoise[i], out sum, out logSum);


                    }
                    // This shift keeps bit 0 aligned with chain i, matching the bit walk used when
                    // the results were stored.
                    chainMaskTemp2 = chainMaskTemp2 >> 1;    // right-shift 1 bit for next chain


                }

                uint chainMask_w_uint = (uint)chainMask;
                for (int i = 0; i < numChains; ++i)
                {
                    // A delta is written only for present chains whose averaged power is a real
                    // reading. Values near ±999 are skipped, so absent or failed chains keep -999.
                    // For example, an average of 14.2 dBm with powerLevel 10 gives a delta of 4.2.
                    if (((chainMask_w_uint >> i) & 0x1) != 0 && Math.Abs(avgTxPower[i]) < 990)
                    {
                        avgTxPowerDelta[i] = avgTxPower[i] - powerLevel;
                    }
                }


                // When DisplayReformat is set, results of present chains are moved to consecutive
                // leading slots. For example, mask 2 moves chain 1's results to index 0, and j
                // ends as 1.
                if (WlanTestSharedInfo.DisplayReformat)
                {
                    int chainMaskTemp3 = (int)chainMask;
                    int j = 0;
                    for (int i = 0; i < numChains; ++i)
                    {
                        if ((chainMaskTemp3 & 1) == 1)// ith chain was present
                        {
                            if (i == j)
                            {
                                j++;
                            }
                            else // copy i-th result into j-th location
                            {
                                // In per-stream mode, EVM, power and delta are not moved. Their
                                // leading slots keep their own values before the arrays are
                                // truncated.
                                if (chainOrStreamDependent)
                                {
                                    evm[j] = evm[i];
                                    avgTxPower[j] = avgTxPower[i];
                                    avgTxPowerDelta[j] = avgTxPowerDelta[i];
                                }

                                amplErr[j] = amplErr[i];
                                symbolClockError[j] = symbolClockError[i];
                                freqErr[j] = freqErr[i];
                                phaseErr[j] = phaseErr[i];
                                loLeakage[j] = loLeakage[i];
                                phaseNoise[j] = phaseNoise[i];                            
                                j++;
                            }
                        }

                        chainMaskTemp3 >>= 1;
                    }

                    // truncate unused portion of arrays

                    Array.Resize(ref evm, j);
                    Array.Resize(ref amplErr, j);
                    Array.Resize(ref symbolClockError, j);
                    Array.Resize(ref freqErr, j);
                    Array.Resize(ref phaseErr, j);
                    Array.Resize(ref avgTxPower, j);
                    Array.Resize(ref avgTxPowerDelta, j);
                    Array.Resize(ref loLeakage, j);
                    Array.Resize(ref phaseNoise, j);
                }
                return true;
            }
            catch (Exception e)
            {
                // The out arrays were assigned before the try block, so on failure the caller
                // receives -999 values or partial averages along with false.
                LogError("WlanTxEvmTest_NxN() failed: " + e.Message);
                return false;
            }

        }
    }
}
