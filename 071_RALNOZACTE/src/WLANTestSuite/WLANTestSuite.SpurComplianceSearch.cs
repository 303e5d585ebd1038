/*
 * Searches for the highest DUT transmit power whose spurious emissions stay within the limit over
 * every scan segment, then confirms that power with a final measurement. The first phase calls
 * FindCompliantPowerForSegment once per segment, and each segment's result becomes the start index
 * for the next, so the index can only be kept or moved further along spurSearchPowerArray. The
 * second phase sets the chosen power, waits for DPD, and measures channel power and spur power on
 * every segment. If the worst segment fails the combined limit, it steps to the next array entry
 * and repeats until it passes or the array ends. The search shares state with the rest of the
 * class: lastPassSpurSearchIndex, lastFailSpurSearchIndex, lastPivotIndex, SA_operationSettings
 * and the measuredFinal fields.
 */
using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using QC.QMSLPhone;
    using RALNOZA.TestResource;
    using QTMDotNetKernelInterface;

    /// <summary>
    /// Manages all shared/common functions for the WLAN methods
    /// </summary>
    public partial class WLANTestSuite
    {
        public bool FindMaxPowerSpurComplianceAllSegments(int startSearchIndex, int endSearchIndex, 
                                                          double resolutionPowerSearch, double spurLimit, 
                                                          bool bAbsoluteLimit, Phone.WLAN_CHAIN_MASK chainMask,
                                                          double antennaGain, double arrayGain, 
                                                          double channel, double channel2, Phone.WLAN_DataRate rate,
                                                          double[] startScanFreq, double[] stopScanFreq,
                                                          int dutTxSettlingDelay, string switchResourceName,
                                                          string switchAutoConfigResourceName, string termType,
                                                          out double compliancePower, out double[] dutTxPower, 
                                                          out double[] measuredDutPeakPower, out double[] measuredDutPeakPower2,
                                                          out double[] measuredSpurPeakPower,
                                                          out double[] measuredSpurPeakPowerFreq, 
                                                          out double combinedSpurPeakPower,
                                                          out double[] combinedSpurPkPowerOnEverySegment)
        {
            // Set on each final-measurement pass to the spurSearchPowerArray index being verified.
            int indexForMaxPower;

            // -999 marks every output as not measured, so a caller gets these values on any early
            // return or failed search.
            compliancePower = -999;
            measuredDutPeakPower = new double[] { -999 };
            measuredDutPeakPower2 = new double[] { -999 };
            measuredSpurPeakPower = new double[] { -999 };
            measuredSpurPeakPowerFreq = new double[] { -999 };
            dutTxPower = new double[] { -999 };

            combinedSpurPeakPower = -999;

            // for consideration of segment and freqencyMask
            int minFreqList = startScanFreq.Length <= stopScanFreq.Length ? startScanFreq.Length : stopScanFreq.Length;            
            // Sized from the shorter array, but the length check below throws unless both arrays
            // have the same length, so in practice this is the segment count.
            combinedSpurPkPowerOnEverySegment = new double[minFreqList];
            double[] spurPeakFreqOnEverySegment = new double[minFreqList];

            QTALogMgr.Log("FindMaxPowerSpurComplianceAllSegments, start" + startSearchIndex.ToString() + ", stop" + endSearchIndex.ToString());

            // Runs after the arrays above are allocated but before any hardware is touched.
            if (startScanFreq.Length != stopScanFreq.Length)
            {
                throw new WLANCustomException(String.Format("startScanFreq and stopScanFreq should have the same number of elements please check these params"));
            }

            int currSegment = 0;

            // Stays at -999 if there are no segments, so the fallback below then picks the index.
            int highestCompliantIndex = -999;
            // Resets the search bookkeeping shared with FindCompliantPowerForSegment, so nothing
            // carries over from a previous call.
            this.lastPassSpurSearchIndex = -1;
            this.lastFailSpurSearchIndex = -1;
            this.lastPivotIndex = -99;

            // iterate all segments to find highest compliant Index
            while (currSegment < startScanFreq.Length)
            {
                // Assigns and tests in one step: a result of 0 or more means this segment has a
                // compliant index, and a negative result ends the segment loop.
                if ((highestCompliantIndex = FindCompliantPowerForSegment((Phone.WLAN_CHAIN_MASK)chainMask,
                                                                          startSearchIndex, endSearchIndex,
                                                                          startScanFreq[currSegment],
                                                                          stopScanFreq[currSegment],
                                                                          channel, channel2,
                                                                          rate, dutTxSettlingDelay,
                                                                          antennaGain, arrayGain,
                                                                          spurLimit, bAbsoluteLimit,
                                                                          switchResourceName, switchAutoConfigResourceName, termType))
                                                                          >= 0)
                {
                    QTALogMgr.Log("startSearchIndex: " + startSearchIndex + " endSearchIndex:" + endSearchIndex + " FindCompliantPowerForSegment out");
                    // Each segment searches only from the previous segment's compliant index, so
                    // the final index is compliant for all segments searched. For example, if
                    // segment 0 gives 3 and segment 1 gives 5, the result is 5.
                    startSearchIndex = highestCompliantIndex;
                    this.lastPivotIndex = -99;
                    currSegment++;
                }
                else
                {
                    QTALogMgr.Log("No compliant power found");
                    break;
                }
            }

            // Reached when a segment found no compliant index, or when there were no segments. The
            // choice of fallback depends on the lastPivotIndex left by the segment search.
            if (highestCompliantIndex < 0)
            {
                QTALogMgr.Log("highestCompliantIndex:" + highestCompliantIndex + "recursive failed to found passSprIndex.");

                // lastPivotIndex is reset to -99 after each successful segment, so unless the
                // search updated it, this branch picks endSearchIndex.
                if (lastPivotIndex <= endSearchIndex)
                {
                    highestCompliantIndex = endSearchIndex;
                }
                else
                {
                    highestCompliantIndex = 0;
                }
            }


            QTALogMgr.Log("highestCompliantIndex:" + highestCompliantIndex + "  spurSearchPowerArraySize:" + spurSearchPowerArraySize);

            // Guards the array access below. With a negative or too large index the method logs
            // and returns false.
            if (highestCompliantIndex >= 0 && highestCompliantIndex < spurSearchPowerArraySize)
            {
                bool bTestpass = false;
                // Only used in the log message for the peak segment.
                int maxFreqList = minFreqList;

                QTALogMgr.Log("\n*************** Perform Final Measurement ********************");

                // Each pass verifies one array entry, and the pass either breaks or moves the
                // index forward. The loop therefore runs at most spurSearchPowerArraySize -
                // highestCompliantIndex times.
                while (true)
                {
                    indexForMaxPower = highestCompliantIndex;
                    compliancePower = spurSearchPowerArray[indexForMaxPower];

                    QTALogMgr.Log("\nhighestCompliantIndex:" + highestCompliantIndex + "  Pwr:" + compliancePower);

                    WlanTestSharedInfo.Dut.SetTxPower(compliancePower);
                    // Lets the DUT output settle at the new power before DPD is polled.
                    Thread.Sleep(dutTxSettlingDelay);

                    // wait for DPD completion at this power level
                    uint DPDStatus = 0;

                    uint DPD_TIMEOUT_SEC = 5;
                    // Polls dpdComplete every PER_VSG_TIMEOUT_SEC milliseconds until the total
                    // reaches 5000. A status of 1 or 2 ends the wait early.
                    for (uint i = 0; i < (DPD_TIMEOUT_SEC * 1000); i += PER_VSG_TIMEOUT_SEC)
                    {
                        WlanTestSharedInfo.Dut.dpdComplete(out DPDStatus);
                        if (DPDStatus == 1 || DPDStatus == 2)
                        {
                            break;
                        }
                        Thread.Sleep(PER_VSG_TIMEOUT_SEC);
                    }

                    // Only a status still at 0 after polling counts as a DPD timeout. This aborts
                    // with false and leaves the spur outputs at -999.
                    if (DPDStatus == 0)
                    {
                        QTALogMgr.Error("FindMaxPowerSpurComplianceAllSegments() failed: DPD calibration time out");
                        return false;
                    }

                    // Changes the shared analyzer settings to the final averaging count. The
                    // measurements that follow, and any later use of SA_operationSettings, see
                    // this value.
                    SA_operationSettings.spur_traceAverages = SA_operationSettings.spur_finalTraceAverages;
                    // Stores the results in class fields as well, so the out arrays below are
                    // those same array objects.
                    MeasureChannelPower(chainMask, channel, channel2, rate, switchResourceName, switchAutoConfigResourceName, termType, out this.measuredFinalDutOutputPower, out this.measuredFinalDutOutputPower2);
                    measuredDutPeakPower = this.measuredFinalDutOutputPower;
                    measuredDutPeakPower2 = this.measuredFinalDutOutputPower2;

                    // Converts the channel to a center frequency, which the spur measurement takes
                    // as a reference.
                    int channelFreq = chanId2FreqMhz((int)channel);

                    double[][] finalMeasSpurPkPwr = new double[minFreqList][];    // spur points of the highestCompliantIndex
                    double[][] finalMeasSpurPkPwrFreq = new double[minFreqList][]; // spur points of the highestCompliantIndex
                    int spurSegmentCounter = 0;

                    // measure the spur power on every segment
                    for (spurSegmentCounter = 0; spurSegmentCounter < minFreqList; spurSegmentCounter++)
                    {
                        // dutTxPower is overwritten by every segment's call, so it ends up holding
                        // the last segment's value.
                        combinedSpurPkPowerOnEverySegment[spurSegmentCounter] = MeasureSpurPowerAcrossChains(startScanFreq[spurSegmentCounter], stopScanFreq[spurSegmentCounter], switchResourceName, switchAutoConfigResourceName, termType, rate, compliancePower, channelFreq, chainMask, ref SA_operationSettings, spurLimit, bAbsoluteLimit, antennaGain, arrayGain, out dutTxPower, out finalMeasSpurPkPwr[spurSegmentCounter], out finalMeasSpurPkPwrFreq[spurSegmentCounter], out spurPeakFreqOnEverySegment[spurSegmentCounter]);
                    }

                    // find peak spur segment
                    List<double> combinedSpurPkPowerSortList = new List<double>(combinedSpurPkPowerOnEverySegment);
                    // Sorted ascending, so the last element is the highest combined spur power
                    // among all segments.
                    combinedSpurPkPowerSortList.Sort();
                    // For a list built from an array, Capacity equals the element count, so this
                    // reads the largest value. Array.IndexOf returns the first match, so ties go
                    // to the lowest segment. Example: [-50, -42, -47] sorts to [-50, -47, -42],
                    // and -42 maps back to segment 1.
                    int CombinedSpurPowerMaxIndex = Array.IndexOf(combinedSpurPkPowerOnEverySegment, combinedSpurPkPowerSortList[combinedSpurPkPowerSortList.Capacity - 1]);
                    QTALogMgr.Log(String.Format("Peak segment found on startScanFreq[{0}] = {1} stopScanFreq[{0}] = {2}    maxFreqList:{3}", CombinedSpurPowerMaxIndex, startScanFreq[CombinedSpurPowerMaxIndex], stopScanFreq[CombinedSpurPowerMaxIndex], maxFreqList));

                    // update the measuredSpurPowerPt and frequency which has the highest measured spur power (point / frequency) acoss segments
                    measuredSpurPeakPower = finalMeasSpurPkPwr[CombinedSpurPowerMaxIndex];
                    // The reported spur points come only from the worst segment, not from all
                    // segments.
                    measuredSpurPeakPowerFreq = finalMeasSpurPkPwrFreq[CombinedSpurPowerMaxIndex];
                    combinedSpurPeakPower = combinedSpurPkPowerOnEverySegment[CombinedSpurPowerMaxIndex];

                    // Compares against the class field combinedSpurPeakLimit, not the spurLimit
                    // parameter. Example: a limit of -30 with antennaGain 3 and arrayGain 2 gives
                    // a threshold of -35, so -36 passes while -35 fails, because the test is
                    // strict.
                    if (combinedSpurPeakPower < combinedSpurPeakLimit - antennaGain - arrayGain)      // combine spurLimit and AntennaGain to compare with measuredSpurPeakPower
                    {
                        QTALogMgr.Log("Final CombinedSpurPeakPower=" + combinedSpurPeakPower + " dB at SpurFrequency "
                                      + String.Format("{0:0.00} ", spurPeakFreqOnEverySegment[CombinedSpurPowerMaxIndex])
                                      + "MHz < combinedSpurPeakLimit=" + combinedSpurPeakLimit + " dB - antennaGain=" + antennaGain + " dB - arrayGain=" + arrayGain + " dB");
                        bTestpass = true;
                        break;
                    }
                    else   // continue check segments by segments 
                    {
                        QTALogMgr.Log("Final CombinedSpurPeakPower=" + combinedSpurPeakPower + " dB at SpurFrequency " 
                                      + String.Format("{0:0.00} ", startScanFreq[CombinedSpurPowerMaxIndex]) + "MHz to " + String.Format("{0:0.00} ", stopScanFreq[CombinedSpurPowerMaxIndex])
                                      + "MHz  >= combinedSpurPeakLimit=" + combinedSpurPeakLimit + " dB - antennaGain="
                                      + antennaGain + " dB - arrayGain=" + arrayGain + " dB");

                        // Reduce Target Power For Next Trial
                        highestCompliantIndex = highestCompliantIndex + 1;

                        // Once every later array entry has been tried without passing, the test
                        // fails. compliancePower and the measured outputs keep the values from the
                        // last pass.
                        if (highestCompliantIndex >= spurSearchPowerArraySize)
                        {
                            QTALogMgr.Log("---------------- Final Result Fail Spur Compliance Check ---------------");
                            bTestpass = false;
                            break;
                        }
                        else
                        {
                            QTALogMgr.Log("---------------- Final Result Fail Spur Reduce power ---------------");
                        }
                    }    // end if in CombinedSPurPeakPower <= SpurLimit
                }    // end while (true)

                // True only when the combined spur peak passed. The outputs hold that pass's
                // measurements.
                return bTestpass; // find the spur peak of segment with the highest spur power        
            }    // end if of highestCompliantIndex < spurSearchPowerArraySize

            QTALogMgr.Log("--------- No Compliant Found --------------");

            // Reached only when the index chosen above lies outside spurSearchPowerArray.
            return false;
        }


        /// <summary>
        /// Transmit Rate BandWidth
        /// </summary>
        uint txRateBW(Phone.WLAN_DataRate rate)
        {
            // Maps the integer value of the rate enum to a bandwidth of 20, 40, 80 or 160 through
            // fixed contiguous ranges checked in order. Example: a rate whose value is 50 falls in
            // 48 to 57 and returns 80.
            int cur_rate = (int)rate;

            if (cur_rate >= 12 && cur_rate <= 19) return 20;
            if (cur_rate >= 20 && cur_rate <= 27) return 40;
            if (cur_rate >= 28 && cur_rate <= 37) return 20;
            if (cur_rate >= 38 && cur_rate <= 47) return 40;
            if (cur_rate >= 48 && cur_rate <= 57) return 80;
            if (cur_rate >= 58 && cur_rate <= 65) return 20;
            if (cur_rate >= 66 && cur_rate <= 73) return 40;
            if (cur_rate >= 74 && cur_rate <= 83) return 20;
            if (cur_rate >= 84 && cur_rate <= 93) return 40;
            if (cur_rate >= 94 && cur_rate <= 103) return 80;
            if (cur_rate >= 104 && cur_rate <= 119) return 40;
            if (cur_rate >= 120 && cur_rate <= 129) return 20;
            if (cur_rate >= 130 && cur_rate <= 139) return 40;
            if (cur_rate >= 140 && cur_rate <= 149) return 80;
            if (cur_rate >= 150 && cur_rate <= 159) return 20;
            if (cur_rate >= 160 && cur_rate <= 169) return 40;
            if (cur_rate >= 170 && cur_rate <= 179) return 80;
            // Values 200 through 219 match no range and fall through to 0.
            if (cur_rate >= 180 && cur_rate <= 199) return 160;
            if (cur_rate >= 220 && cur_rate <= 227) return 20;
            if (cur_rate >= 228 && cur_rate <= 235) return 40;

            // Values below 12, above 235, or in any gap between the ranges return 0, so callers
            // must treat 0 as an unknown bandwidth.
            return 0U;
        }
    }
}
