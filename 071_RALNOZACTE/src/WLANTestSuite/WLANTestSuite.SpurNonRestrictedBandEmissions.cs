/*
 * Searches for the highest DUT transmit power at which spurious emissions in non-restricted bands
 * stay within a limit, across the enabled transmit chains.
 * WlanSpurTestNonRestrictedBandEmissions_NxN prepares the spectrum analyzer through the shared
 * SA_operationSettings and can estimate a reference level with the transmitter off. It then waits
 * for DPD and calls FindMaxPowerSpurComplianceAllSegments. That method builds the descending power
 * table spurSearchPowerArray and sets pivotIndex, which MeasureChannelPower and
 * FindCompliantPowerForSegment read, so it must run before them. FindCompliantPowerForSegment
 * bisects that table recursively and keeps its progress in the class fields pivotIndex,
 * lastPassSpurSearchIndex, lastFailSpurSearchIndex and lastPivotIndex.
 */
#region
using System;
using System.Threading;
using RALNOZA.TestResource;
using QC.QMSLPhone;
using static QC.QMSLPhone.Phone;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.QTMDotNetKernelInterface;
using System.Numerics;
#endregion

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        #region Method
        /// <summary>
        /// Runs the whole non-restricted-band spur test for the chains in chainMask. It returns
        /// true only when the search call succeeds, and false on a DPD timeout or a failed search.
        /// channel2 and measuredDutPeakPower2 matter only for 160 MHz rates, where the second 80
        /// MHz part is measured separately. txPowerStart is passed as the search's high bound and
        /// txPowerStop as its low bound; the callee swaps them if they are reversed, so either
        /// order works.
        /// </summary>
        private bool WlanSpurTestNonRestrictedBandEmissions_NxN(double channel,
            QC.QMSLPhone.Phone.WLAN_DataRate rate,
            QC.QMSLPhone.Phone.WLAN_CHAIN_MASK chainMask,
            double antennaGain,
            double arrayGain,
            double txPowerStop,
            double txPowerStart,
            double txPowerStep,
            double[] startScanFreq,
            double[] stopScanFreq,
            double spurPeakLimit,
            bool bAbsoluteLimit,
            bool AutoSpuriousMeasurementSettingsEnable,
            int spur_rbw,
            int spur_vbw,
            RALNOZA.TILib.SpectrumAnalyzer.DetectionTypeOption spur_detectionType,
            RALNOZA.TILib.SpectrumAnalyzer.TraceTypeOption spur_traceType,
            bool AutoSweepTimeEnable,
            double spur_sweepTime,
            double CP_sweepTime,
            bool AutoAttenuationEnable,
            double spur_attenuation,
            double spur_refLevel,
            double CP_attenuation,
            double CP_refLevel,
            bool AutoTraceAveragesEnable,
            int spur_traceAverages,
            int spur_finalTraceAverages,
            int CP_traceAverages,
            int CP_rbw,
            int CP_vbw,
            RALNOZA.TILib.SpectrumAnalyzer.DetectionTypeOption CP_detectorType,
            RALNOZA.TILib.SpectrumAnalyzer.TraceTypeOption CP_traceType,
            int dutTxSettlingDelay,
            string switchResourceName,
            string switchAutoConfigResourceName,
            string termType,
     out double[] dutTxPower,
     out double[] measuredDutPeakPower,        // for scanning first part (chain0 at 80M) of the VHT160
     out double[] measuredSpurPeakPower,
     out double[] measuredSpurPeakPowerFreq,
     out double combinedSpurPeakPower, // for scanning first part (chain0 at 80M) of the VHT160
            double channel2,     // for VHT rate 160
    out double[] measuredDutPeakPower2
        )   // for scanning second part (chain0 at 160M)
        {
            // Single-element -999 sentinels, so a false return before the search still leaves
            // recognizable values in every out array.
            measuredDutPeakPower = new double[] { -999 };
            measuredDutPeakPower2 = new double[] { -999 };
            measuredSpurPeakPower = new double[] { -999 };
            measuredSpurPeakPowerFreq = new double[] { -999 };
            dutTxPower = new double[] { -999 };

            // Takes the shorter of the two frequency lists, so 3 starts and 2 stops give 2. Lists
            // of different lengths are rejected later by FindMaxPowerSpurComplianceAllSegments
            // with an exception.
            int nRanges = startScanFreq.Length <= stopScanFreq.Length ? startScanFreq.Length : stopScanFreq.Length;
            double[] spurScanFreq = new double[nRanges];

            // Reset SA
            saHandle.Preset();
            // Fixed 5000 ms pause after the preset, before any setting is written; it adds five
            // seconds to every call.
            Thread.Sleep(5000);

            #region Spec analyzer settings

            // Copies every spurious-scan parameter into the shared SA_operationSettings, which the
            // measurement helpers receive later. The values stay in that field after this method
            // returns.
            SA_operationSettings.AutoSpuriousMeasurementSettingsEnable = AutoSpuriousMeasurementSettingsEnable;
            SA_operationSettings.spur_rbw = spur_rbw;
            SA_operationSettings.spur_vbw = spur_vbw;
            SA_operationSettings.spur_detectMode = spur_detectionType;
            SA_operationSettings.spur_traceType = spur_traceType;
            SA_operationSettings.spur_sweepTime = spur_sweepTime;
            SA_operationSettings.spur_attenuation = spur_attenuation;
            SA_operationSettings.spur_refLevel = spur_refLevel;
            SA_operationSettings.AutoSweepTimeEnable = AutoSweepTimeEnable;
            SA_operationSettings.AutoAttenuatonEnable = AutoAttenuationEnable;

            // Change Spectrum Analyzer Setting for Channel Power measurements
            SA_operationSettings.CP_rbw = CP_rbw;
            // Channel-power settings go into the same shared object and are used by
            // MeasureRmsPower through MeasureChannelPower.
            SA_operationSettings.CP_vbw = CP_vbw;
            SA_operationSettings.spur_traceAverages = spur_traceAverages;
            SA_operationSettings.spur_finalTraceAverages = spur_finalTraceAverages;
            SA_operationSettings.CP_traceAverages = CP_traceAverages;
            SA_operationSettings.CP_sweepTime = CP_sweepTime;
            SA_operationSettings.CP_attenuation = CP_attenuation;
            SA_operationSettings.CP_refLevel = CP_refLevel;
            SA_operationSettings.CP_sweepTime = CP_sweepTime;
            SA_operationSettings.CP_detectorType = CP_detectorType;
            SA_operationSettings.CP_traceType = CP_traceType;

            #endregion

            // Runs after every setting has been copied and before any measurement.
            checkSAHandle();

            // Arrays are sized by the number of set bits in the low byte of chainMask, so chains 0
            // and 1 give two entries. The search call replaces these arrays with its own outputs.
            int nChains = BitCount((byte)chainMask);
            measuredDutPeakPower = new double[nChains];
            measuredSpurPeakPower = new double[nChains];
            measuredSpurPeakPowerFreq = new double[nChains];
            dutTxPower = new double[nChains];

            #region Reference level estimation

            // With auto attenuation, the spur reference level comes from the spur limit instead of
            // spur_refLevel. The noise floor target is the limit minus 22, so spurPeakLimit -30
            // gives -52.
            if (AutoAttenuationEnable)
            {
                // Back-of-envelope estimation for desired SA attenuator and reference level
                double targetedNoiseFloor = spurPeakLimit - 15.0 - 7.0;

                // Caps the target from above: with a target of -52 and maxTargetedNoiseFloor -60,
                // -60 is used.
                if (targetedNoiseFloor > maxTargetedNoiseFloor)
                {
                    targetedNoiseFloor = maxTargetedNoiseFloor;
                }

                // Turn off transmitter to characterize input noise floor
                WlanTestSharedInfo.Dut.StopDutTx();

                // The noise floor is measured while the DUT transmitter is stopped, over the fixed
                // span startFreqForNoiseFloorEstimation to stopFreqForNoiseFloorEstimation. The
                // result overrides the spur_refLevel written above.
                SA_operationSettings.spur_refLevel = CalculateRefLevel(startFreqForNoiseFloorEstimation,
                                                                       stopFreqForNoiseFloorEstimation,
                                                                       targetedNoiseFloor);
            }

            // Transmission resumes on both paths, whether or not it was stopped above, so the DUT
            // is transmitting before the DPD wait and the search.
            WlanTestSharedInfo.Dut.ResumeDutTx();

            #endregion

            #region Wait for DPD completion

            // C# requires this out value to be assigned before any return, and the -999 sentinel
            // covers the timeout return below.
            combinedSpurPeakPower = -999.0;

            uint Complete = 0;
            uint timoutSec = 5;
            // Polls DPD status for up to 5000 counter units. The counter advances by
            // PER_VSG_TIMEOUT_SEC and the thread sleeps that many milliseconds each pass, so the
            // wait lasts about five seconds. A status of 1 or 2 ends the wait early.
            for (uint i = 0; i < (timoutSec * 1000); i += PER_VSG_TIMEOUT_SEC)
            {
                WlanTestSharedInfo.Dut.dpdComplete(out Complete);
                if (Complete == 1 || Complete == 2)
                {
                    break;
                }
                Thread.Sleep(PER_VSG_TIMEOUT_SEC);
            }
            // Only a final status of 0 counts as a timeout; any other value lets the test
            // continue.
            if (Complete == 0)
            {
                QTALogMgr.Error("WlanSpurTestNonRestrictedBandEmissions_NxN() failed: DPD calibration time out");
                return false;
            }

            #endregion
            double findResult = (-999.0);

            // The search outputs replace every array allocated above. spurScanFreq receives the
            // per-segment combined values held in combinedSpurPkPowerOnEverySegment.
            if (FindMaxPowerSpurComplianceAllSegments(txPowerStart, txPowerStop, txPowerStep, spurPeakLimit,
                bAbsoluteLimit, chainMask, antennaGain, arrayGain, channel, channel2, rate, startScanFreq,
                stopScanFreq, dutTxSettlingDelay,
                switchResourceName, switchAutoConfigResourceName, termType,
                out findResult, out dutTxPower, out measuredDutPeakPower, out measuredDutPeakPower2,
                out measuredSpurPeakPower, out measuredSpurPeakPowerFreq, out combinedSpurPeakPower, out spurScanFreq))    
            {
                return true;            
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// Checks the scan lists, builds the descending power table and the starting pivot, and
        /// prints the log table header. It then hands the index range 0 to finalSearchIndex to the
        /// search and returns that call's result. The table and pivotIndex are class fields read
        /// later by MeasureChannelPower and FindCompliantPowerForSegment.
        /// </summary>
        public bool FindMaxPowerSpurComplianceAllSegments(double powerRangeHigh,
            double powerRangeLow,
            double resolutionPowerSearch,
            double spurLimit,
            bool bAbsoluteLimit,
            QC.QMSLPhone.Phone.WLAN_CHAIN_MASK chainMask,
            double antennaGain,
            double arrayGain,
            double channel,
            double channel2,
            QC.QMSLPhone.Phone.WLAN_DataRate rate,
            double[] startScanFreq,
            double[] stopScanFreq,
            int dutTxSettlingDelay,
            string switchResourceName,
            string switchAutoConfigResourceName,
            string termType,
            out double compliancePower,
            out double[] dutTxPower,
            out double[] measuredDutPeakPower,                  // in ranges containing first part (chain0 at 80M) of the VHT160 test
            out double[] measuredDutPeakPower2,                 // in ranges containing second part (chain0 at 160M) of the VHT160 test
            out double[] measuredSpurPeakPower,
            out double[] measuredSpurPeakPowerFreq,
            out double combinedSpurPeakPower,
out double[] combinedSpurPkPowerOnEverySegment      // contains all segments
        )
        {
            // Every scalar and array output starts as a -999 sentinel;
            // combinedSpurPkPowerOnEverySegment is sized below instead.
            compliancePower = -999.0;
            measuredDutPeakPower = new double[] { -999 };
            measuredDutPeakPower2 = new double[] { -999 };    // second part of the chanWidth160
            measuredSpurPeakPower = new double[] { -999 };
            measuredSpurPeakPowerFreq = new double[] { -999 };
            dutTxPower = new double[] { -999 };
            combinedSpurPeakPower = -999.0;

            QTALogMgr.Log(string.Format("\nFindMaxPowerSpurComplianceAllSegments " +
                "highpwr:{0}, lowpwr:{1}", powerRangeHigh, powerRangeLow));

            // One entry per scan segment, sized from the shorter list before the length check
            // below.
            int nRanges = startScanFreq.Length <= stopScanFreq.Length ? startScanFreq.Length : stopScanFreq.Length;
            combinedSpurPkPowerOnEverySegment = new double[nRanges];

            if (startScanFreq.Length != stopScanFreq.Length)
            {
                // This exception and test termination will occur if the number of startScanFreq.
                // parameters does not equal the number of stopScanFreq parameters. If this exception emerges,
                // please check the table parameters, ensuring that the number of elements is consistent
                // throughout all StartFreq and StopFreq elements. If more than one STEP exists,
                // every one of those STEPs must have consistent StartFreq and StopFreq items.
                throw new WLANCustomException(string.Format("startScanFreq and stopScanFreq should have " +
                    "the same number of elements please check these params"));
            }
            #region Check powers
            double temp;
            // The bounds may arrive in either order, and after this swap powerRangeHigh is the
            // larger one; 10 and 20 become high 20 and low 10.
            if (powerRangeHigh < powerRangeLow)
            {
                temp = powerRangeHigh;
                powerRangeHigh = powerRangeLow;
                powerRangeLow = temp;
            }

            // The table size is the whole number of steps plus one: high 20, low 10 and step 3
            // give (int)3.33 + 1 = 4 entries. The low bound is included only when the span divides
            // evenly by the step, and the step is expected to be positive.
            spurSearchPowerArraySize = ((int)((powerRangeHigh - powerRangeLow) / resolutionPowerSearch)) + 1;
            spurSearchPowerArray = new double[spurSearchPowerArraySize];
            // The table is filled from the high end, so the example gives 20, 17, 14, 11. Index 0
            // is the highest power and larger indexes mean lower power, and the bisection depends
            // on this order.
            double pwrPointer = powerRangeHigh;
            for (int i = 0; i < spurSearchPowerArraySize; i++)
            {
                spurSearchPowerArray[i] = pwrPointer;
                pwrPointer -= resolutionPowerSearch;
            }

            // The middle index is the starting pivot, so 4 entries give index 2, which is 14 in
            // the example. MeasureChannelPower passes the entry at pivotIndex to MeasureRmsPower.
            pivotIndex = spurSearchPowerArraySize / 2;
            // Last valid index, which is the lowest power and the bottom of the search range.
            int finalSearchIndex = spurSearchPowerArraySize - 1;
            #endregion

            // Header for the tab-separated rows that FindCompliantPowerForSegment logs for each
            // chain and power step.
            QTALogMgr.Log(string.Format("---------\t---------\t---------\t---------\t" +
                "---------\t---------\t---------\t-----------\t---------\t-------"));
            QTALogMgr.Log(string.Format("Chain    \tCF       \tRate     \tPower    \tMeas     \t" +
                "StartF   \tEndF     \tPLoss    \tSpur     \tSpurF    "));
            QTALogMgr.Log(string.Format("---------\t---------\t---------\t---------\t---------\t" +
                "---------\t---------\t-----------\t---------\t-------"));

            #region Find Compliance Power

            // Passes indexes, not powers: 0 and finalSearchIndex span the whole table, and the
            // outputs go straight back to the caller.
            if (FindMaxPowerSpurComplianceAllSegments(0,
                finalSearchIndex, resolutionPowerSearch, spurLimit, bAbsoluteLimit, chainMask, antennaGain, arrayGain,
                channel, channel2, rate, startScanFreq, stopScanFreq, dutTxSettlingDelay,
                switchResourceName, switchAutoConfigResourceName, termType,
                out compliancePower, out dutTxPower, out measuredDutPeakPower, 
                out measuredDutPeakPower2, out measuredSpurPeakPower, out measuredSpurPeakPowerFreq,
                out combinedSpurPeakPower, out combinedSpurPkPowerOnEverySegment))
            {
                return true;
            }
            else
            {
                return false;
            }

            #endregion
        }

        #region SubFunction
        /// <summary>
        /// Returns one more than the position of the highest chain flag present, which is the array
        /// length needed to index every enabled chain. Chains 0 and 2 give 3, and no chain flag
        /// gives 0. The checks run from CHAIN7 downward, so the first match decides the result.
        /// </summary>
        private int MaxChain(QC.QMSLPhone.Phone.WLAN_CHAIN_MASK chainMask)
        {
            if ((int)(chainMask & WLAN_CHAIN_MASK.CHAIN7) != 0) return 8;
            else if ((int)(chainMask & WLAN_CHAIN_MASK.CHAIN6) != 0) return 7;
            else if ((int)(chainMask & WLAN_CHAIN_MASK.CHAIN5) != 0) return 6;
            else if ((int)(chainMask & WLAN_CHAIN_MASK.CHAIN4) != 0) return 5;
            else if ((int)(chainMask & WLAN_CHAIN_MASK.CHAIN3) != 0) return 4;
            else if ((int)(chainMask & WLAN_CHAIN_MASK.CHAIN2) != 0) return 3;
            else if ((int)(chainMask & WLAN_CHAIN_MASK.CHAIN1) != 0) return 2;
            else if ((int)(chainMask & WLAN_CHAIN_MASK.CHAIN0) != 0) return 1;
            else return 0;
        }

        /// <summary>
        /// Measures each enabled chain's channel power, adds path loss and rounds to 0.01. Below
        /// 160 MHz it measures one window covering the full bandwidth. At 160 MHz and above it
        /// measures two 80 MHz windows, one at channel and one at channel2, and stores the second
        /// in measuredDutOutputPower2. Both arrays have MaxChain entries, so chains that are not
        /// measured read 0.
        /// </summary>
        private void MeasureChannelPower(QC.QMSLPhone.Phone.WLAN_CHAIN_MASK chainMask,
            double channel,
            double channel2,
            QC.QMSLPhone.Phone.WLAN_DataRate rate,
            string switchResourceName,
            string switchAutoConfigResourceName,
            string termType,
            out double[] measuredDutOutputPower,
            out double[] measuredDutOutputPower2)
        {
            int maxChain = MaxChain(chainMask);
            int nChains = BitCount((byte)chainMask);

            // Channel numbers are converted to center frequencies in MHz, and the rate decides
            // dutBw, the bandwidth that is compared against 160.
            int channelCF = chanId2FreqMhz((int)channel);
            double dutBw = WlanTestSharedInfo.getBWFromWlanRate(rate);

            double[] pathLossDB = new double[maxChain];
            measuredDutOutputPower = new double[maxChain];
            measuredDutOutputPower2 = new double[maxChain];

            if (dutBw < 160)
            {
                // i counts enabled chains, and findEnabledChainIndexFromMask turns it into the
                // chain's position, so each result is stored at that position rather than at i.
                for (int i = 0; i < nChains; i++)
                {

                    int chainIndex = findEnabledChainIndexFromMask(chainMask, i);
                    // A zero here marks the chain as not 160 MHz; FindCompliantPowerForSegment
                    // combines a second half only when this value is above 0.
                    measuredDutOutputPower2[chainIndex] = 0; // This value should not change in this condition.

                    // Route RF to the VSA
                    Connect_SA(ref switchResourceName, ref switchAutoConfigResourceName, 0, chainIndex, termType);

                    // Rx channels: e.g. 1, 40, 68. Center freq in MHz
                    pathLossDB[chainIndex] = QTAStationCalMgr.GetPathLoss(spurPath[chainIndex], (double)channelCF);

                    // Symmetric window around the center: channelCF 5180 and dutBw 20 measure 5170
                    // to 5190.
                    MeasureRmsPower(channelCF,                                     // meausred bandwidth is symmetric.
                        channelCF - (double)(dutBw / 2),                        // meausred bandwidth: start
                        channelCF + (double)(dutBw / 2),                        // meausred bandwidth: stop
                        spurSearchPowerArray[pivotIndex],
                        pathLossDB[chainIndex],
                        SA_operationSettings,
                        out measuredDutOutputPower[chainIndex]);

                    // The raw reading is corrected by adding the chain's path loss, then rounded
                    // to two decimals.
                    measuredDutOutputPower[chainIndex] = Math.Round((measuredDutOutputPower[chainIndex] + pathLossDB[chainIndex]), 2);
                }
            }
            else
            {
                // Only bits 0 and 1 of chainMask are checked here, so at most two chains are
                // measured in this mode.
                for (int i = 0; i < 2; i++)    // only have two chains.
                {
                    if (((int)chainMask & (1 << i)) == (1 << i))
                    {
                        measuredDutOutputPower2[i] = 0; // This value should not change in this condition.
                        int chainIndex = findEnabledChainIndexFromMask(chainMask, i);

                        // Route RF to the VSA
                        Connect_SA(ref switchResourceName, ref switchAutoConfigResourceName, 0, chainIndex, termType);
                        QTALogMgr.Log("MeasureChannelPower--chainMask:" + chainMask + "   i:" + i + " chainIndex:" + chainIndex + " maxChain:" + maxChain + "    nChains:" + nChains + "    dutBw:" + dutBw + " rate:" + (int)rate);

                        int channelCF2 = chanId2FreqMhz((int)channel2);
                        QTALogMgr.Log("channelCF2:" + channelCF2 + "    channel2:" + channel2);
                        // A second center below 5000 MHz is treated as invalid. The method logs
                        // and returns, and the remaining entries stay at 0.
                        if (channelCF2 < 5000)
                        {
                            QTALogMgr.Error("channel2:" + channel2 + " error for VHT160 rate");
                            return;        // impossible since dutBw>=160 means VHT160.
                        }
                        #region chanWidth=160 Specific
                        // Each half is an 80 MHz window of center ±40, so 5250 gives 5210 to 5290.
                        double startF = channelCF - 40;
                        double stopF = channelCF + 40;
                        double startF2 = channelCF2 - 40;
                        double stopF2 = channelCF2 + 40;
                        // In this branch results and path loss are stored at i, the bit position,
                        // while the path-loss lookup uses chainIndex.
                        pathLossDB[i] = QTAStationCalMgr.GetPathLoss(spurPath[chainIndex], (double)channelCF);

                        MeasureRmsPower(channelCF,                                     // meausred bandwidth is symmetric.
                                        startF,                                  // meausred bandwidth: start
                                        stopF,                                   // meausred bandwidth: stop
                                        spurSearchPowerArray[pivotIndex],
                                        pathLossDB[i],
                                        SA_operationSettings,
                                        out measuredDutOutputPower[i]);

                        measuredDutOutputPower[i] = Math.Round((measuredDutOutputPower[i] + pathLossDB[i]), 2);
                        QTALogMgr.Log(string.Format("MeasureRmsPower-- channelCF:" + channelCF + "    startFreq:" + startF + "  stopFreq:" + stopF + "   measPwr:" + measuredDutOutputPower[i] + "  pathLossDB:" + pathLossDB[i]));
                        // The second half uses the spurPath entry two past the chain's own, taken
                        // at channelCF2. pathLossDB[i] is overwritten, so the log below shows the
                        // second-half loss.
                        pathLossDB[i] = QTAStationCalMgr.GetPathLoss(spurPath[chainIndex+2], (double)channelCF2);
                        MeasureRmsPower(channelCF2,                                     // meausred bandwidth is symmetric.
                                        startF2,                                  // meausred bandwidth: start
                                        stopF2,                                   // meausred bandwidth: stop
                                        spurSearchPowerArray[pivotIndex],
                                        pathLossDB[i],
                                        SA_operationSettings,
                                        out measuredDutOutputPower2[i]);

                        measuredDutOutputPower2[i] = Math.Round((measuredDutOutputPower2[i] + pathLossDB[i]), 2);
                        QTALogMgr.Log(string.Format("MeasureRmsPower-- channelCF2:" + channelCF2 + "    startFreq2:" + startF2 + "  stopFreq2:" + stopF2 + "   measPwr2:" + measuredDutOutputPower2[i] + "  pathLossDB:" + pathLossDB[i]));
                        #endregion
                    }
                }
            }

        } // MeasureChannelPower


        #region FindCompliantPowerForSegment

        /// <summary>
        /// Searches [startSearchIndex,endSearchIndex] for the highest power that meets the spur limit.
        /// </summary>
        /// <returns>index inside spurSearchPowerArray that is compliant among [startSearchIndex,endSearchIndex]</returns>

        private int FindCompliantPowerForSegment(QC.QMSLPhone.Phone.WLAN_CHAIN_MASK chainMask,
            int startSearchIndex,
            int endSearchIndex,
            double startScanFreq,
            double stopScanFreq,
            double channel,
            double channel2,
            QC.QMSLPhone.Phone.WLAN_DataRate rate,
            int dutTxSettlingDelay,
            double antennaGain,
            double arrayGain,
            double spurLimit,
            bool bAbsoluteLimit,
            string switchResourceName,
            string switchAutoConfigResourceName,
            string termType
            )
        {
            // One bisection step. It sets the DUT to the power at the range midpoint, scans the
            // segment from startScanFreq to stopScanFreq and decides pass or fail. On a pass it
            // recurses into the higher-power half and on a fail into the lower-power half. It
            // returns the final compliant index, or -999 if DPD does not complete.
            int maxChain = MaxChain(chainMask);
            int nChains = BitCount((byte)chainMask);
            double[] combinedSpurPeakPower = new double[maxChain];
            double[] spurPeakPower = new double[maxChain];
            // Midpoint index, so a range of 3 to 10 gives 6. pivotIndex is a class field, so
            // MeasureChannelPower called below reads this same value.
            pivotIndex = (startSearchIndex + endSearchIndex) / 2;

            // Kept in a field so every log row of this step shows the power that was set.
            lastPowerSetting = spurSearchPowerArray[pivotIndex];

            WlanTestSharedInfo.Dut.SetTxPower(spurSearchPowerArray[pivotIndex]);
            // Settling delay in milliseconds before anything is measured at the new power.
            Thread.Sleep(dutTxSettlingDelay);

            whileWaitCCAbusyFormaxRetryTimes(20);
            #region Wait for DPD completion

            uint Complete = 0;
            uint timoutSec = 5;
            // Same five-second DPD poll as in the test entry point; a final status of 0 returns
            // -999 instead of an index.
            for (uint i = 0; i < (timoutSec * 1000); i += PER_VSG_TIMEOUT_SEC)
            {
                WlanTestSharedInfo.Dut.dpdComplete(out Complete);
                if (Complete == 1 || Complete == 2)
                {
                    break;
                }
                Thread.Sleep(PER_VSG_TIMEOUT_SEC);
            }
            if (Complete == 0)
            {
                QTALogMgr.Error("FindCompliantPowerForSegment() failed: DPD calibration time out");
                return -999;
            }
            #endregion
            
            QTALogMgr.Log("FindCompliantPowerForSegment--start:" + startSearchIndex + " stop:" + endSearchIndex + " pivotIndex:" + pivotIndex +
                " SetTxPwr:" + lastPowerSetting + "   startFreq:" + startScanFreq + " stopFreq:" + stopScanFreq + "   bAbsoluteLimit:" + bAbsoluteLimit);

            // Rx channels: e.g. 1, 40, 68. Center freq in MHz
            int channelCF = chanId2FreqMhz((int)channel);
            double dutBw = WlanTestSharedInfo.getBWFromWlanRate(rate);

            double[] pathLossDB = new double[maxChain];
            // Relative mode measures channel power at this pivot into the class fields
            // measuredCurrentDutOutputPower and measuredCurrentDutOutputPower2. Absolute mode uses
            // spurLimit directly as combinedSpurPeakLimit.
            if (!bAbsoluteLimit)
            {
                MeasureChannelPower(chainMask, channel, channel2, rate, switchResourceName, switchAutoConfigResourceName, termType,
                    out measuredCurrentDutOutputPower, out measuredCurrentDutOutputPower2);
                
            }
            else
            {
                combinedSpurPeakLimit = spurLimit;
            }

            // Square matrices: row i is the chain whose own peak frequency is used, and column j
            // is the chain measured at that frequency. The diagonal holds each chain's own
            // full-segment scan.
            double[][] measuredSpurPeakPower = new double[maxChain][];
            double[][] measuredSpurPeakPowerFreq = new double[maxChain][];

            for (int i = 0; i < maxChain; i++)
            {
                measuredSpurPeakPower[i] = new double[maxChain];
                measuredSpurPeakPowerFreq[i] = new double[maxChain];
            }

            #region chain0=latestrx0+chain1=loopbackrx1workAsTx-1, totalChains = 2
            int totalTestRxChains = maxChain;

            // At 160 MHz only chain positions 0 and 1 are scanned, whatever maxChain is.
            if (dutBw == 160) totalTestRxChains = 2;    // VHT160: only 2 rx chains are loaded.
            #endregion
            QTALogMgr.Log("==============measure each chain's spurPeakPower and spurPeakPowerFreq==============");
            #region For each LoopbackRx  Power and Freq Measurement
            for (int i = 0; i < totalTestRxChains; i++)
            {
                // Here the bit position i is used directly as the chain index, unlike the
                // below-160 MHz path of MeasureChannelPower.
                if (((int)chainMask & (1 << i)) == (1 << i))   // for VHT160, the chainId is the chain index 0, 1 inside the two chains(0,1), 
                {
                    // not the chain index in the RFSwitch; since in the above load setware 2 chain, only 2 chain data are loaded.
                    int chainIndex = i;      // 0 for chain0, 1 for chain1; no need to perform findEnabledChainIndexFromMask().

                    // Route RF to the VSA
                    Connect_SA(ref switchResourceName, ref switchAutoConfigResourceName, 0, chainIndex, termType);
                    RefreshSAParameterForMeasureSpur();
                    // Scans the whole segment centered on its midpoint, so 30 to 1000 centers on
                    // 515.
                    MeasureSpur(0.5 * (startScanFreq + stopScanFreq), startScanFreq, stopScanFreq, out combinedSpurPeakPower[i],
                        out spurPeakPower[i], SAAbsolutePosition.ABSOLUTE, SAPositionOffset.CENTER, 0);

                    // The second MeasureSpur output is treated as the peak frequency. Dividing by
                    // 10e5 (one million) and rounding gives the value stored in
                    // measuredSpurPeakPowerFreq and used for the path-loss lookup, so 2412000000
                    // becomes 2412.
                    spurPeakPower[i] = Math.Round((spurPeakPower[i] / 10e5),2);
                    measuredSpurPeakPowerFreq[i][i] = spurPeakPower[i];
                    pathLossDB[i] = QTAStationCalMgr.GetPathLoss(spurPath[chainIndex], spurPeakPower[i]);
                    // The peak is corrected by the path loss at the spur frequency and rounded to
                    // two decimals, and the diagonal keeps a copy.
                    combinedSpurPeakPower[i] = Math.Round((combinedSpurPeakPower[i] + pathLossDB[i]), 2);
                    measuredSpurPeakPower[i][i] = combinedSpurPeakPower[i];


                    // Absolute rows print XX.XX in the measured-power column because no channel
                    // power was measured in that mode.
                    if (bAbsoluteLimit )
                    {
                        QTALogMgr.Log(String.Format("{0:0}\t{1:0.00}\t{2:0}\t{3:0.00}\tXX.XX\t{4:0.0}\t{5:0.0}\t{6:0.00}\t{7:0.00}\t{8:0.00}\t$$$",
                                     chainIndex, channelCF, (int)rate, lastPowerSetting, startScanFreq, stopScanFreq,
                                     pathLossDB[i], combinedSpurPeakPower[i], measuredSpurPeakPowerFreq[i][i]));
                    }
                    else
                    {
                        QTALogMgr.Log(String.Format("{0:0}\t{1:0.00}\t{2:0}\t{3:0.00}\t{4:0.0}\t{5:0.0}\t{6:0.00}\t{7:0.00}\t{8:0.00}\t{9:0.00}\t{10:0.00}\t$$$",
                                chainIndex, channelCF, (int)rate, lastPowerSetting, measuredCurrentDutOutputPower[i], startScanFreq, stopScanFreq,
                                pathLossDB[i], combinedSpurPeakPower[i], measuredSpurPeakPowerFreq[i][i], measuredCurrentDutOutputPower2[i]));
                    }
                }
            }
            #endregion

            #region  Double Check the SpurPeakLimit

            #region Check SpurPeakPower
            bool success = true;
            double coarseSumSpurPeakPower = 0;
            double maxSpurPeakPower = -999.0;

            // Fixed margin that sets the width of the undecided band on each side of the
            // gain-adjusted limit.
            double coarseCombinedSpurPeakPowerMargin = 2.0;
            bool runFullFindCompliancePower = false;

            // Combine all the spur results
            for (int i = 0; i < totalTestRxChains; i++)
            {
                if (((int)chainMask & (1 << i)) == (1 << i))
                {
                    // Sums the enabled chains' peaks in linear form as base^(x/base), with base
                    // DEFAULT_spur_sweepTime, and the next statement maps the sum back as
                    // base*log10. Chains outside the mask are skipped.
                    coarseSumSpurPeakPower += Math.Pow(DEFAULT_spur_sweepTime, combinedSpurPeakPower[i] / DEFAULT_spur_sweepTime);
                }
            }
            coarseSumSpurPeakPower = Math.Round((DEFAULT_spur_sweepTime * Math.Log10(coarseSumSpurPeakPower)),2);

            // This is a three-way coarse decision around the limit reduced by antenna and array
            // gain, using a ±2 dB margin. Clearly below passes without a fine measurement, at or
            // above the upper edge fails, and anything in between runs the fine per-frequency
            // measurement. Example: limit -30, antennaGain 2, arrayGain 3: below -37 passes, -33
            // or more fails, and -37 to -33 is measured finely. In relative mode the limit comes
            // from the channel power measured at this pivot, so each chain is checked below.
            if (bAbsoluteLimit && coarseSumSpurPeakPower < (combinedSpurPeakLimit - antennaGain - arrayGain - coarseCombinedSpurPeakPowerMargin))
            {
                QTALogMgr.Log("coarseCombinedSpurPeakPower=" + coarseSumSpurPeakPower +
                    " <  combinedSpurPeakLimit(" + combinedSpurPeakLimit + ") - antennaGain(" + antennaGain + ") - arrayGain(" + arrayGain +
                    ") - margin(" + coarseCombinedSpurPeakPowerMargin + ")=" + (combinedSpurPeakLimit - antennaGain - arrayGain - coarseCombinedSpurPeakPowerMargin));
            }
            else if (bAbsoluteLimit && coarseSumSpurPeakPower >= (combinedSpurPeakLimit - antennaGain - arrayGain + coarseCombinedSpurPeakPowerMargin))
            {
                QTALogMgr.Log("coarseCombinedSpurPeakPower=" + coarseSumSpurPeakPower +
                    " >=  combinedSpurPeakLimit(" + combinedSpurPeakLimit + ") - antennaGain(" + antennaGain + ") - arrayGain(" + arrayGain +
                    ") + margin(" + coarseCombinedSpurPeakPowerMargin + ")=" + (combinedSpurPeakLimit - antennaGain - arrayGain + coarseCombinedSpurPeakPowerMargin));
                success = false;
            }
            else
            {
                // In relative mode neither earlier branch can match, so execution always arrives
                // here and the fine checks run.
                runFullFindCompliancePower = true;
                QTALogMgr.Log("coarseCombinedSpurPeakPower=" + coarseSumSpurPeakPower +
                    " >  combinedSpurPeakLimit(" + combinedSpurPeakLimit + ") - antennaGain(" + antennaGain + ") - arrayGain(" + arrayGain +
                    ") - margin(" + coarseCombinedSpurPeakPowerMargin + ")=" + (combinedSpurPeakLimit - antennaGain - arrayGain - coarseCombinedSpurPeakPowerMargin));

                QTALogMgr.Log("coarseCombinedSpurPeakPower=" + coarseSumSpurPeakPower +
                    " <  combinedSpurPeakLimit(" + combinedSpurPeakLimit + ") - antennaGain(" + antennaGain + ") - arrayGain(" + arrayGain +
                    ") + margin(" + coarseCombinedSpurPeakPowerMargin + ")=" + (combinedSpurPeakLimit - antennaGain - arrayGain + coarseCombinedSpurPeakPowerMargin));

                // measurement, combine chainspurpower
                QTALogMgr.Log("==============measure other chain's spurPower and spurPowerFreq at each chain's spurPeakPowerFreq for fine measurement==============");

                #region For absolut limit
                // Absolute mode: every other chain j is re-measured at each enabled chain i's peak
                // frequency, then each row is summed and compared with the limit.
                if (bAbsoluteLimit)
                {
                    // For each LoopbackRx  Spurious Measurement
                    for (int i = 0; i < totalTestRxChains; i++)       // "i" is the chainIndex not the chain number(Id) since here is only 2 chain data and has been loaded; for VHT160, bitmask =1110000
                    {
                        if (((int)chainMask & (1 << i)) == (1 << i))
                        {
                            for (int j = 0; j < totalTestRxChains; j++)
                            {
                                // The j loop does not check chainMask, so every other position
                                // below totalTestRxChains is measured.
                                if (i != j)
                                {
                                    Connect_SA(ref switchResourceName, ref switchAutoConfigResourceName, 0, j, termType);

                                    // DELTA positioning with measuredSpurPeakPowerFreq[i][i] as
                                    // the reference reads chain j at chain i's peak frequency.
                                    MeasureSpur(0.5 * (startScanFreq + stopScanFreq), startScanFreq, stopScanFreq, out measuredSpurPeakPower[i][j], out measuredSpurPeakPowerFreq[i][j],
                                            SAAbsolutePosition.DELTA, SAPositionOffset.CENTER, measuredSpurPeakPowerFreq[i][i]);

                                    // pathLossDB[j] is the loss found for chain j at its own spur
                                    // frequency in the first scan, and it stays 0 for positions
                                    // that scan skipped.
                                    measuredSpurPeakPower[i][j] = Math.Round((measuredSpurPeakPower[i][j] + pathLossDB[j]), 2);
                                    measuredSpurPeakPowerFreq[i][j] = measuredSpurPeakPowerFreq[i][i];

                                    if (bAbsoluteLimit)
                                    {
                                        QTALogMgr.Log(String.Format("{0:0}\t{1:0.00}\t{2:0}\t{3:0.00}\tXX.XX\t{4:0.0}\t{5:0.0}\t{6:0.00}\t{7:0.00}\t{8:0.00}\t - **",
                                        j, channelCF, (int)rate, lastPowerSetting, startScanFreq, stopScanFreq,
                                        pathLossDB[j], measuredSpurPeakPower[i][j], measuredSpurPeakPowerFreq[i][j]));
                                    }
                                    else
                                    {
                                        QTALogMgr.Log(String.Format("{0:0}\t{1:0.00}\t{2:0}\t{3:0.00}\t{4:0.0}\t{5:0.0}\t{6:0.00}\t{7:0.00}\t{8:0.00}\t{9:0.00}\t{10:0.00}\t - **",
                                                    j, channelCF, (int)rate, lastPowerSetting, measuredCurrentDutOutputPower[i], startScanFreq, stopScanFreq,
                                                    pathLossDB[j], measuredSpurPeakPower[i][j], measuredSpurPeakPowerFreq[i][j], measuredCurrentDutOutputPower2[i]));
                                    }
                                }
                            }
                        }

                    }

                    #region Add separate chain SpurPeakPower

                    // Positions outside the mask keep -999. An enabled row sums every enabled
                    // column, including the diagonal, with the same base^(x/base) and base*log10
                    // form used for the coarse sum.
                    double[] eachChainCombinedSpurPeakPower = new double[maxChain];
                    for (int i = 0; i < totalTestRxChains; i++)     // where i is the chainIndex not the chain number.
                    {
                        eachChainCombinedSpurPeakPower[i] = -999.0;

                        if (((int)chainMask & (1 << i)) == (1 << i))
                        {
                            eachChainCombinedSpurPeakPower[i] = 0;
                            for (int j = 0; j < totalTestRxChains; j++)
                            {
                                if (((int)chainMask & (1 << j)) == (1 << j))
                                {
                                    eachChainCombinedSpurPeakPower[i] += Math.Pow(DEFAULT_spur_sweepTime,measuredSpurPeakPower[i][j] / DEFAULT_spur_sweepTime);
                                }
                            }
                            eachChainCombinedSpurPeakPower[i] = Math.Round((DEFAULT_spur_sweepTime * Math.Log10(eachChainCombinedSpurPeakPower[i])),2);
                            QTALogMgr.Log("combinedSpurPeakPower[" + i + "]=" + eachChainCombinedSpurPeakPower[i]);
                        }
                    }
                    #endregion
                    #region Check each chain's SpurPeakPower to inform algorithm
                    // Tracks the largest row sum for the logs and fails on the first sum at or
                    // above the limit minus antenna and array gain. With limit -30 and gains 2 and
                    // 3, -35 fails and -35.01 passes.
                    for (int i = 0; i < totalTestRxChains; i++)
                    {
                        if (((int)chainMask & (1 << i)) == (1 << i))
                        {
                            if (eachChainCombinedSpurPeakPower[i] > maxSpurPeakPower)
                            {
                                maxSpurPeakPower = eachChainCombinedSpurPeakPower[i];
                            }

                            if (eachChainCombinedSpurPeakPower[i] >= (combinedSpurPeakLimit - antennaGain - arrayGain))
                            {
                                success = false;
                                break;
                            }
                        }
                    }    // end of measurement
                    #endregion
                }
                #endregion
                #region FCC criteria

                else   // !bAbsoluteLimit
                {
                    // Relative mode checks each enabled chain against a limit derived from that
                    // chain's own channel power.
                    for (int i = 0; i < totalTestRxChains; i++)
                    {
                        if (((int)chainMask & (1 << i)) == (1 << i))
                        {
                            // A positive second-half power marks 160 MHz, and both halves are
                            // combined into one total before the limit is formed.
                            if (measuredCurrentDutOutputPower2[i] > 0) // for VHT160 purpose only
                            {
                                double totalPower = Math.Pow(DEFAULT_spur_sweepTime, measuredCurrentDutOutputPower[i] / DEFAULT_spur_sweepTime)
                                                    + Math.Pow(DEFAULT_spur_sweepTime, measuredCurrentDutOutputPower2[i] / DEFAULT_spur_sweepTime);
                                measuredCurrentDutOutputPower[i] = Math.Round((DEFAULT_spur_sweepTime * Math.Log10(totalPower)),2);
                            }


                            // The limit sits |spurLimit| below the chain's channel power, so
                            // spurLimit 30 and -30 behave the same. Channel power 15 with
                            // spurLimit -30 gives -15, and with gains 2 and 3 a peak of -20 or
                            // more fails. The field is overwritten for each chain.
                            combinedSpurPeakLimit = measuredCurrentDutOutputPower[i] - Math.Abs(spurLimit);
                            if (combinedSpurPeakPower[i] > maxSpurPeakPower)
                            {
                                maxSpurPeakPower = combinedSpurPeakPower[i];
                            }

                            if (combinedSpurPeakPower[i] >= (combinedSpurPeakLimit - antennaGain - arrayGain))
                            {
                                success = false;
                                QTALogMgr.Log(" SpurPeakPower=" + maxSpurPeakPower +
                                   " dB >= SpurPeakLimit=" + combinedSpurPeakLimit + " dB");

                                break;
                            }
                            QTALogMgr.Log(" SpurPeakPower=" + maxSpurPeakPower +
                                   " dB < SpurPeakLimit=" + combinedSpurPeakLimit + " dB");
                        }
                    }
                }
                #endregion
            }
            #endregion
            #endregion

            #region Check PassMatter
            if (success)
            {
                // save the last power data when a pass result hits.

                if (bAbsoluteLimit && runFullFindCompliancePower)
                {
                    QTALogMgr.Log(" CombinedSpurPeakPower=" + maxSpurPeakPower +
                        " dB < combinedSpurPeakLimit=" + combinedSpurPeakLimit + " dB - antennaGain=" +
                        antennaGain + " dB - arrayGain=" + arrayGain + " dB");
                }

                // Pass: the pivot becomes the last passing index. Smaller indexes are higher
                // powers, so the next range runs from start to pivot.
                lastPassSpurSearchIndex = pivotIndex;

                // Unless you are using close proximity to search compliance spur power. There will be a problem with some power with a little
                // bit higher than the last power. therefore, it need to double check it again.
                if ((lastPassSpurSearchIndex) >= (lastFailSpurSearchIndex))
                {
                    QTALogMgr.Log("lastPassSpurSearchIndex: " + lastPassSpurSearchIndex + " lastFailSpurSearchIndex:" + lastFailSpurSearchIndex + "##");
                    if (Math.Abs((lastPassSpurSearchIndex) - (lastFailSpurSearchIndex)) < 2)
                    {
                        return (lastPassSpurSearchIndex);
                    }
                }

                // The search also ends when the pivot repeats. For example, range 3 to 4 passes at
                // 3, the next call gets 3 to 3 and lands on 3 again.
                if (lastPivotIndex == pivotIndex)
                {
                    QTALogMgr.Log("lastPassSpurSearchIndex: " + lastPassSpurSearchIndex + " lastFailSpurSearchIndex:" + lastFailSpurSearchIndex + " lastPivotIndex:" + lastPivotIndex + "##");
                    return (lastPassSpurSearchIndex);
                }

                lastPivotIndex = pivotIndex;
    
                // The pivot stays inside the new range, so the search moves toward higher power
                // while this pass remains the answer if nothing higher passes.
                return (FindCompliantPowerForSegment(chainMask, startSearchIndex, pivotIndex, startScanFreq, stopScanFreq,
                                                     channel, channel2, rate, dutTxSettlingDelay,
                                                     antennaGain, arrayGain, spurLimit, bAbsoluteLimit,
                                                     switchResourceName, switchAutoConfigResourceName, termType));
            }
            #endregion

            #region Check FailsMatter
            else
            {
                if (bAbsoluteLimit && runFullFindCompliancePower)
                {
                    QTALogMgr.Log(" CombinedSpurPeakPower=" + maxSpurPeakPower +
                        " dB >= combinedSpurPeakLimit=" + combinedSpurPeakLimit + " dB - antennaGain=" +
                        antennaGain + " dB - arrayGain=" + arrayGain + " dB");
                }

                // Fail: only the fail index changes, and the last pass index is kept as the
                // current answer.
                lastFailSpurSearchIndex = pivotIndex;


                // Unless you are using close proximity to search compliance spur power. There will be a problem with some power with a little
                // bit higher than the last power. therefore, it need to double check it again.
                if ((lastPassSpurSearchIndex) >= (lastFailSpurSearchIndex))
                {
                    QTALogMgr.Log("lastPassSpurSearchIndex: " + lastPassSpurSearchIndex + " lastFailSpurSearchIndex:" + lastFailSpurSearchIndex);
                    if (Math.Abs((lastPassSpurSearchIndex) - (lastFailSpurSearchIndex)) < 2)
                    {
                        return (lastPassSpurSearchIndex);
                    }
                }

                // A repeated pivot ends the search and returns the last passing index.
                if (lastPivotIndex == pivotIndex)
                {
                    QTALogMgr.Log("lastPassSpurSearchIndex: " + lastPassSpurSearchIndex + " lastFailSpurSearchIndex:" + lastFailSpurSearchIndex + " lastPivotIndex:" + lastPivotIndex);
                    return (lastPassSpurSearchIndex);
                }

                lastPivotIndex = pivotIndex;

                // pivot + 1 leaves out the failing power, so a range of 0 to 10 that fails at 5
                // continues with 6 to 10, toward lower powers.
                return (FindCompliantPowerForSegment(chainMask, pivotIndex + 1, endSearchIndex, startScanFreq, stopScanFreq,
                                                     channel, channel2, rate, dutTxSettlingDelay,
                                                     antennaGain, arrayGain, spurLimit, bAbsoluteLimit,
                                                     switchResourceName, switchAutoConfigResourceName, termType));

            }
            #endregion
        }  // FindCompliantPowerForSegment
        #endregion

        #endregion
        #endregion
    }
}
