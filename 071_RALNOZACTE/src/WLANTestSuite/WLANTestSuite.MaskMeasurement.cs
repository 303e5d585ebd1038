/*
 * Mask-measurement tests for multi-chain WLAN transmit run the spectral-mask measurement on a test
 * instrument and report pass/fail, violation percentage and margins for each chain. Each test
 * first sets the shared quarter-rate frequency offset from the bonding state and picks the
 * instrument interface. A loaded Tx cal table selects the SCPI interface; otherwise the plain WLAN
 * interface is used. The test then builds per-chain centre frequencies and path-loss offsets,
 * calls MeasureMask, and maps the results onto fixed per-chain outputs. A display flag set by
 * WlanDisplayReformat is read later by MeasureMask_NxN, so that setting carries over between
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using QC.QMSLPhone;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.InterfaceDefinitions;
using System.Numerics;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {

        #region Tx TESTS
        /// <summary>
        /// Runs a spectral-mask measurement on the chains in chainMask and returns true unless the
        /// interface cast or any later step throws. Results are per chain: pass flags, violation
        /// percentage, the worst margin and its frequency on each side of the carrier, and up to
        /// four copied spectrum, mask and frequency traces.
        /// </summary>
        [QTMParameter("spectrumTrace_3", "", " ", " ", "", "Spectrum Trace chain 3")]
        [QTMParameter("frequencyList_3", "", " ", " ", "", "Frequency List chain 3")]
        [QTMParameter("spectrumTrace_4", "", " ", " ", "", "Spectrum Trace chain 4")]
        [QTMParameter("spectralMaskTrace_4", "", " ", " ", "", "Spectrum Mask Trace chain 4")]
        [QTMParameter("frequencyList_4", "", " ", " ", "", "Frequency List chain 4")]
        [QTMParameter("channel2", "0", " ", " ", "channel_or_MHz", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("maskLimitTableName", "", " ", " ", "name", "Name of the mask limit table", NumberOfElements = 4)]
        [QTMParameter("cbState", "None", " ", " ", "", "Channel Bonding State/Primary Channel")]
        [QTMParameter("rate", "RATE_11A_54_MBPS", " ", " ", "", "Wifi Rate of Tx Signal")]
        [QTMParameter("channel", "1", " ", " ", "", "Center frequency of Tx signal")]
        [QTMParameter("powerLevel", "10.0", " ", " ", "", "Expected avg power level in dBm")]
        [QTMParameter("chainMask", "3", " ", " ", "", "Chain mask")]
        [QTMParameter("pathLossDB", "0.0", " ", " ", "", "path loss in dB")]
        [QTMParameter("vsaTriggerLevel", "-20.0", " ", " ", "", "Offset of the vsaTriggerLevelDbm to the expected input power level", NumberOfElements = 4)]
        [QTMParameter("txPowerClass11p", "0", " ", " ", "", "Transmit Power class for 802.11p")]
        [QTMParameter("maskPass", "", " ", " ", "", "Mask pass/fail")]
        [QTMParameter("violationPct", "", " ", " ", "", "Violation Percentage")]
        [QTMParameter("freq_at_margin_positive", "", " ", " ", "", "Frequency at Margin Positive")]
        [QTMParameter("freq_at_margin_negative", "", " ", " ", "", "Frequency at Margin Negative")]
        [QTMParameter("spectrumTrace_1", "", " ", " ", "", "Spectrum Trace chain 1")]
        [QTMParameter("spectralMaskTrace_1", "", " ", " ", "", "Spectrum Mask Trace chain 1")]
        [QTMParameter("frequencyList_1", "", " ", " ", "", "Frequency List chain 1")]
        [QTMParameter("spectrumTrace_2", "", " ", " ", "", "Spectrum Trace chain 2")]
        [QTMParameter("spectralMaskTrace_2", "", " ", " ", "", "Spectrum Mask Trace chain 2")]
        [QTMParameter("frequencyList_2", "", " ", " ", "", "Frequency List chain 2")]
        [QTMTest]
        [QTMParameter("spectralMaskTrace_3", "", " ", " ", "", "Spectrum Mask Trace chain 3")]
        public bool MeasureMask_NxN(Phone.WLAN_DataRate rate, double channel, double powerLevel, Phone.WLAN_CHAIN_MASK chainMask, double [] vsaTriggerLevel, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
                                    out Boolean[] maskPass, out double[] violationPct, out double[] freq_at_margin_positive, out double[] freq_at_margin_negative, out double[] margin_db_positive, out double[] margin_db_negative,
                                    out double[] spectrumTrace_1, out double[] spectralMaskTrace_1, out double[] frequencyList_1,
                                    out double[] spectrumTrace_2, out double[] spectralMaskTrace_2, out double[] frequencyList_2,
                                    out double[] spectrumTrace_3, out double[] spectralMaskTrace_3, out double[] frequencyList_3,
                                    out double[] spectrumTrace_4, out double[] spectralMaskTrace_4, 
                                    out double[] frequencyList_4, 
                                    uint channel2 = 0, string[] maskLimitTableName = null, Phone.WLAN_Gen6_ChannelBondingState cbState = Phone.WLAN_Gen6_ChannelBondingState.CBS_NONE)
        {
            // Stays 0 on success and becomes 1 in the catch; the return value is result == 0.
            int result = 0;
            // Taken before any narrowing of chainMask below, so the pass/fail bit test uses the
            // mask as requested.
            uint channelPortMask = (uint)chainMask;
            // Sizes the per-chain outputs, which keep this size even if numChains is reduced later
            // for low-stream rates.
            int numChains = getNumChains(chainMask);

            // Shared state: every entry of freq_list gets this offset added later, after the
            // path-loss lookup.
            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(cbState);

            // Every slot starts false or 0, so a chain that is never written reports fail with
            // zero values.
            maskPass = new Boolean[numChains];
            violationPct = new double[numChains];
            freq_at_margin_positive = new double[numChains];
            freq_at_margin_negative = new double[numChains];
            margin_db_positive = new double[numChains];
            margin_db_negative = new double[numChains];

            // The first slot of maskTrace and maskTraceFreqList is filled by GetSpectrumTrace on
            // the plain interface path.
            double[][] specTrace = new double[numChains][];
            double[][] maskTrace = new double[numChains][];
            double[][] maskTraceFreqList = new double[numChains][];
            // Replaced by the second out value of MeasureMask.
            double[] freqList = new double[1] { 0 };
            double[][] freqMargins = new double[numChains][];
            double[][] marginDBs = new double[numChains][];

            double[] vsaTriggerLevelDbm = new double[numChains];
            for (int i = 0; i < vsaTriggerLevelDbm.Length && i < vsaTriggerLevel.Length; i++)
                vsaTriggerLevelDbm[i] = vsaTriggerLevel[i];
            for (int i = vsaTriggerLevel.Length; i < numChains; i++)
                vsaTriggerLevelDbm[i] = vsaTriggerLevel[vsaTriggerLevel.Length - 1];

            // Single-zero placeholders give each trace output a defined value when the instrument
            // returns no trace for that chain.
            spectrumTrace_1 = new double[1] { 0 };
            spectrumTrace_2 = new double[1] { 0 };
            spectrumTrace_3 = new double[1] { 0 };
            spectrumTrace_4 = new double[1] { 0 };
            spectralMaskTrace_1 = new double[1] { 0 };
            spectralMaskTrace_2 = new double[1] { 0 };
            spectralMaskTrace_3 = new double[1] { 0 };
            spectralMaskTrace_4 = new double[1] { 0 };
            frequencyList_1 = new double[1] { 0 };
            frequencyList_2 = new double[1] { 0 };
            frequencyList_3 = new double[1] { 0 };
            frequencyList_4 = new double[1] { 0 };

            // getWLANTestBox runs before the interface is chosen, and the choice below reads
            // this.WLANTestBox.
            getWLANTestBox();
            IWCNTesterInterface_WLAN WLANTestBoxTemp = null;
            IWCNTesterInterface_SCPI WLANTestBoxSCPI = null;
            try
            {
                // With a Tx cal table loaded the box must also implement IWCNTesterInterface_SCPI;
                // a failed cast lands in the catch.
                if (!_txCalTableLoaded)
                    WLANTestBoxTemp = this.WLANTestBox;
                else
                    WLANTestBoxSCPI = (IWCNTesterInterface_SCPI) this.WLANTestBox;
            }
            catch
            {
                // The method returns false here, before any measurement and without setting
                // result.
                QTALogMgr.Error("MeasureMask_NxN() failed: MIMO function is not support by this test instrument/library.\n");
                return false;
            }

            chanId2FreqMhz((int)channel);

            double[] freq_list = new double[4];

            // A return of 0 means no bonding adjustment, so the frequencies come straight from
            // channel and channel2. Any nonzero value sends the code down the bonded path.
            double tones_adj = GetTxcbStateFreqShift(cbState, rate);
            if (tones_adj != 0)
            {
                // -1 marks the bonded path with no frequency shift. For example, -1 becomes 0 and
                // still selects the bonded GetFreq call, while 2.5 is kept and added to every
                // frequency.
                tones_adj = tones_adj == -1 ? 0 : tones_adj;

                // For rates with at most two spatial streams, only the 2x2 chain bits are kept
                // before the frequencies are computed.
                if (txRateSS(rate) <= 2) { chainMask = chainMask & Phone.WLAN_CHAIN_MASK.CBM_2X2_BITMASK; }
                // numChains is recomputed from the narrowed mask and bounds the margin search and
                // pass loop. The output arrays above keep their earlier length.
                numChains = getNumChains(chainMask);

                // When the bonding state is secondary, the two channels are swapped in the GetFreq
                // call.
                if (cbStateSecondary(cbState))
                    GetFreq((uint)chanId2FreqMhz((int)channel2), (uint)chanId2FreqMhz((int)channel), (int)chainMask, out freq_list, true);
                else
                    GetFreq((uint)chanId2FreqMhz((int)channel), (uint)chanId2FreqMhz((int)channel2), (int)chainMask, out freq_list, true);
            }
            else
                GetFreq((uint)chanId2FreqMhz((int)channel), (uint)chanId2FreqMhz((int)channel2), (int)chainMask, out freq_list, false);

            // The bonding shift is added to all four slots, whether or not the chain is active.
            for (int i = 0; i < freq_list.Length; i++)
            { freq_list[i] += tones_adj; }

            // All zeros unless the 80+80 branch below fills it, and only the SCPI MeasureMask
            // receives it.
            uint[] txPathId = new uint[4];

            WLAN_RATE rate2;
            Phone.WLAN_Gen6_PHYDBG_PreambleRate phyRatePreamble;
            // Converts the phone rate enum to the instrument's WLAN_RATE; the preamble output is
            // not used in this method.
            WlanTestSharedInfo.mapWlanRate(rate, false, out rate2, out phyRatePreamble);

            // A nonzero channel2 marks non-contiguous 80+80 operation. The rate is remapped and
            // per-chain Tx path ids are derived for the SCPI call.
            if (channel2 != 0)
            {
                rate2 = GetRate80p80(rate2);
                GetPortBonding80p80((uint)chainMask, rate2, channel2, out txPathId);
            }

            // One path-loss value per chain, indexed the same as TxCalPathName and freq_list.
            double[] thisChainMaskTxCalOffset = new double[numChains];
            for (int i = 0; i < thisChainMaskTxCalOffset.Length; i++)
            {
                // With a loaded cal table the offset is 0; otherwise station calibration supplies
                // the loss at this chain's frequency. The lookup uses the frequency before AdjFreq
                // is added.
                thisChainMaskTxCalOffset[i] = _txCalTableLoaded ? 0 : QTAStationCalMgr.GetPathLoss(TxCalPathName[i], freq_list[i]);
            }

            // The quarter-rate offset is applied last, so it reaches the instrument without
            // affecting the path-loss lookup.
            for (int i = 0; i < freq_list.Length; i++)
            { freq_list[i] += WlanTestSharedInfo.AdjFreq; }

            try
            {
                // The plain interface measures at freq_list[0] only and returns its results
                // through the same out variables as the SCPI call.
                if (!_txCalTableLoaded)
                    WLANTestBoxTemp.MeasureMask(rate2, freq_list[0], powerLevel, convertPhoneChainMaskToTILib(chainMask), thisChainMaskTxCalOffset, vsaTriggerLevel, false, txPowerClass11p,
                                                out violationPct, out freqList, out marginDBs, out freqMargins);
                else
                {
                    // A null table name becomes a one-element array holding an empty name before
                    // it is passed to the instrument.
                    if (maskLimitTableName == null) { maskLimitTableName = new string[] { "" }; }
                    // The SCPI call takes the full per-chain frequency list, the Tx path ids and
                    // the mask table names. Its last argument is false, so in-band segment removal
                    // is not requested.
                    WLANTestBoxSCPI.MeasureMask(convertPhoneChainMaskToTILib(chainMask), rate2, txPathId, freq_list, powerLevel, thisChainMaskTxCalOffset, vsaTriggerLevel, false, txPowerClass11p,
                       maskLimitTableName, out violationPct, out freqList, out marginDBs, out freqMargins, false);
                    MaskActiveCount((uint)chainMask, out result);
                }

                // Reduces each chain's margin list to the smallest margin on the negative-offset
                // side and on the non-negative side. The out arrays are replaced with arrays of
                // the current numChains length.
                FindPositiveAndNegativeWorstCaseMaskMargins(numChains, freqMargins, marginDBs, out freq_at_margin_positive, out freq_at_margin_negative, out margin_db_positive, out margin_db_negative);

                // Bits are read from the unnarrowed channelPortMask, so a chain outside the
                // requested mask fails even if the instrument reported a value for it.
                for (int i = 0; i < numChains; i++)
                {
                    // Shift binds tighter than &, so this tests bit i. A chain passes only when
                    // violationPct is 0 or negative.
                    if ((channelPortMask >> i & 1U) > 0U)
                        maskPass[i] = violationPct[i] > 0 ? false : true;
                    else
                        maskPass[i] = false;
                }

                if (!_txCalTableLoaded)
                {
                    // On this interface one mask trace and one frequency list are returned for all
                    // chains, stored in slot 0.
                    WLANTestBoxTemp.GetSpectrumTrace(out specTrace, out maskTraceFreqList[0], out maskTrace[0]);
                    if ((specTrace.Length > 0) &&
                        specTrace[0] != null)
                    {
                        CopyDoubleArray(specTrace[0], out spectrumTrace_1);
                        // Every chain copies the same mask trace and frequency list from slot 0.
                        CopyDoubleArray(maskTrace[0], out spectralMaskTrace_1);
                        CopyDoubleArray(maskTraceFreqList[0], out frequencyList_1);
                    }
                    // A chain's trace is copied only when the instrument returned at least that
                    // many traces and that entry is non-null.
                    if ((specTrace.Length > 1) &&
                        specTrace[1] != null)
                    {
                        CopyDoubleArray(specTrace[1], out spectrumTrace_2);
                        CopyDoubleArray(maskTrace[0], out spectralMaskTrace_2);
                        CopyDoubleArray(maskTraceFreqList[0], out frequencyList_2);
                    }
                    if ((specTrace.Length > 2) &&
                        specTrace[2] != null)
                    {
                        CopyDoubleArray(specTrace[2], out spectrumTrace_3);
                        CopyDoubleArray(maskTrace[0], out spectralMaskTrace_3);
                        CopyDoubleArray(maskTraceFreqList[0], out frequencyList_3);
                    }
                    if ((specTrace.Length > 3) &&
                        specTrace[3] != null)
                    {
                        CopyDoubleArray(specTrace[3], out spectrumTrace_4);
                        CopyDoubleArray(maskTrace[0], out spectralMaskTrace_4);
                        CopyDoubleArray(maskTraceFreqList[0], out frequencyList_4);
                    }
                }
                else
                {
                    // The SCPI interface returns separate power, mask and frequency traces for
                    // each chain in the mask.
                    WLANTestBoxSCPI.GetSpectralMaskTraces((uint)chainMask, out double[][] spectralPowerTraces,
                                                                           out double[][] spectralMaskTraceFreqList,
                                                                           out double[][] spectralMaskTraces);
                    // Lengths are logged before copying; a null inner trace throws here and is
                    // handled by the catch below.
                    QTALogMgr.Debug("spectralPowerTraces.Length: " + spectralPowerTraces.Length);
                    for (int i = 0; i < spectralPowerTraces.Length; i++)
                    {
                        QTALogMgr.Debug("spectralPowerTraces[" + i + "].Length: " + spectralPowerTraces[i].Length);
                    }
                    // Slots are filled in array order, so slot k goes to output k+1 whatever bits
                    // are set in chainMask.
                    if (spectralPowerTraces.Length > 0)
                    {
                        CopyDoubleArray(spectralPowerTraces[0], out spectrumTrace_1);
                        CopyDoubleArray(spectralMaskTraces[0], out spectralMaskTrace_1);
                        CopyDoubleArray(spectralMaskTraceFreqList[0], out frequencyList_1);
                    }
                    if (spectralPowerTraces.Length > 1)
                    {
                        CopyDoubleArray(spectralPowerTraces[1], out spectrumTrace_2);
                        CopyDoubleArray(spectralMaskTraces[1], out spectralMaskTrace_2);
                        CopyDoubleArray(spectralMaskTraceFreqList[1], out frequencyList_2);
                    }
                    if (spectralPowerTraces.Length > 2)
                    {
                        CopyDoubleArray(spectralPowerTraces[2], out spectrumTrace_3);
                        CopyDoubleArray(spectralMaskTraces[2], out spectralMaskTrace_3);
                        CopyDoubleArray(spectralMaskTraceFreqList[2], out frequencyList_3);
                    }
                    if (spectralPowerTraces.Length > 3)
                    {
                        CopyDoubleArray(spectralPowerTraces[3], out spectrumTrace_4);
                        CopyDoubleArray(spectralMaskTraces[3], out spectralMaskTrace_4);
                        CopyDoubleArray(spectralMaskTraceFreqList[3], out frequencyList_4);
                    }
                }

                // When reformat is on, the per-chain scalar results are packed so that active
                // chains come first, and the arrays are shortened to that count. Trace outputs are
                // not packed.
                if (WlanTestSharedInfo.DisplayReformat == true)
                {
                    // Uses chainMask after any 2x2 narrowing, unlike the pass loop, which uses
                    // channelPortMask.
                    int mask = (int)chainMask;
                    int j = 0;
                    for (int i = 0; i < numChains; i++)
                    {
                        if ((mask & 0x1) == 1)
                        {
                            // Example with mask 0b101 and numChains 3: slot 0 stays, slot 1 is
                            // skipped, and slot 2 moves into slot 1. The arrays then shrink to
                            // length 2.
                            if (i != j)
                            {
                                maskPass[j] = maskPass[i];
                                violationPct[j] = violationPct[i];
                                freq_at_margin_positive[j] = freq_at_margin_positive[i];
                                freq_at_margin_negative[j] = freq_at_margin_negative[i];
                                margin_db_positive[j] = margin_db_positive[i];
                                margin_db_negative[j] = margin_db_negative[i];
                            }
                            j++;
                        }
                        // Shifting right each pass means bit 0 of mask always holds the bit for
                        // chain i.
                        mask = mask >> 1;
                    }
                    // Array.Resize replaces each out array with a new one of length j, the count
                    // of set bits among the first numChains bits.
                    Array.Resize(ref maskPass, j);
                    Array.Resize(ref violationPct, j);
                    Array.Resize(ref freq_at_margin_positive, j);
                    Array.Resize(ref freq_at_margin_negative, j);
                    Array.Resize(ref margin_db_positive, j);
                    Array.Resize(ref margin_db_negative, j);
                }

                // Reaching this line means no step threw, so the method reports success.
                result = 0;
            }
            catch (Exception ex)
            {
                // Any exception from the instrument, the margin search or the copies is logged
                // with its message and makes the method return false.
                QTALogMgr.Error("MeasureMask_NxN() failed: " + ex.Message);
                result = 1;
            }

            return result == 0;
        }

        /// <summary>
        /// Finds each chain's worst, meaning smallest, mask margin separately for segments below
        /// and above the carrier, along with the frequency where it occurs. Each margins[i] must be
        /// at least as long as margin_freqs[i]. A null chain entry throws.
        /// </summary>
        private static void FindPositiveAndNegativeWorstCaseMaskMargins(int numChains, double[][] margin_freqs, double[][] margins, out double[] freq_at_margin_positive, out double[] freq_at_margin_negative, out double[] margin_db_positive, out double[] margin_db_negative)
        {
            freq_at_margin_positive = new double[numChains];
            freq_at_margin_negative = new double[numChains];
            margin_db_positive = new double[numChains];
            margin_db_negative = new double[numChains];
            for (int i = 0; i < numChains; i++)
            {
                // 999 is the starting value, so a side with no segments reports 999 dB at
                // frequency 0.
                margin_db_positive[i] = 999;
                margin_db_negative[i] = 999;

                for (int j = 0; j < margin_freqs[i].Length; j++)
                {
                    // Negative frequency offsets go to the negative side; 0 and above go to the
                    // positive side. Example: freqs {-10, -5, 5, 12} with margins {3.2, 1.1, 4.0,
                    // 2.5} gives 1.1 at -5 and 2.5 at 12.
                    if (margin_freqs[i][j] < 0)
                    {
                        if (margin_db_negative[i] > margins[i][j])
                        {
                            margin_db_negative[i] = margins[i][j];
                            freq_at_margin_negative[i] = margin_freqs[i][j];
                        }
                    }
                    else
                    {
                        // The comparison is strict, so on equal margins the first frequency found
                        // is kept.
                        if (margin_db_positive[i] > margins[i][j])
                        {
                            margin_db_positive[i] = margins[i][j];
                            freq_at_margin_positive[i] = margin_freqs[i][j];
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Measures the mask on up to four chains and returns each active chain's segment margins
        /// and segment frequencies, along with violation percentages and pass flags. It also
        /// returns the commanded and measured power. Per-chain outputs always have four slots,
        /// indexed by chain bit.
        /// </summary>
        [QTMParameter("measuredPower", "", " ", " ", "", "Measured Power Level")]
        [QTMParameter("spectrumMaskMarginFreqVector_3", "", " ", " ", "", "Mask Segment Frequencies of Chain 3")]
        [QTMParameter("spectrumMaskMarginVector_4", "", " ", " ", "", "Mask Segment Margins of Chain 4")]
        [QTMParameter("spectrumMaskMarginFreqVector_2", "", " ", " ", "", "Mask Segment Frequencies of Chain 2")]
        [QTMParameter("rate", "14", " ", " ", "", "Wifi Rate of Tx Signal", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("channel", "1", " ", " ", "", "Center frequency of Tx signal")]
        [QTMParameter("powerLevel", "10.0", " ", " ", "", "Expected avg power level in dBm")]
        [QTMParameter("chainMask", "3", " ", " ", "", "Chain mask", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("pathLossDB", "0.0", " ", " ", "", "path loss in dB")]
        [QTMParameter("vsaTriggerLevel", "-20.0", " ", " ", "", "Offset of the vsaTriggerLevelDbm to the expected input power level", NumberOfElements = 4)]
        [QTMParameter("txPowerClass11p", "0", " ", " ", "", "Transmit Power class for 802.11p", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("maskPass", "", " ", " ", "", "Mask pass/fail")]
        [QTMParameter("violationPct", "", " ", " ", "", "Violation Percentage")]
        [QTMParameter("spectrumMaskMarginVector_1", "", " ", " ", "", "Mask Segment Margins of Chain 1")]
        [QTMParameter("spectrumMaskMarginFreqVector_1", "", " ", " ", "", "Mask Segment Frequencies of Chain 1")]
        [QTMParameter("spectrumMaskMarginVector_2", "", " ", " ", "", "Mask Segment Margins of Chain 2")]
        [QTMTest]
        [QTMParameter("spectrumMaskMarginVector_3", "", " ", " ", "", "Mask Segment Margins of Chain 3")]
        [QTMParameter("cbState", "0", " ", " ", "", "Channel Bonding State/Primary Channel", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("channel2", "0", " ", " ", "channel_or_MHz", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("maskLimitTableName", "", " ", " ", "name", "Name of the mask limit table", NumberOfElements = 4)]
        [QTMParameter("spectrumMaskMarginFreqVector_4", "", " ", " ", "", "Mask Segment Frequencies of Chain 4")]
        [QTMParameter("cckRemoveInBandSegments", "0", " ", " ", "boolean", "Mask margins returned: False (default) = All of the margin segments are returned , True = only the transition bound margins and floor bound margins are returned", DisplayHint = DisplayHints.CHECK)]
        [QTMParameter("commandedPower", "", " ", " ", "", "Transmitted Power Level"
           )]
        public Boolean WlanMeasureMaskSegments_NxN(Phone.WLAN_DataRate rate,
                                                  Double channel,
                                                  Double[] powerLevel,
                                                  Phone.WLAN_CHAIN_MASK chainMask,
                                                  Double[] vsaTriggerLevel,
                                                  WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
                                                  out Boolean[] maskPass,
                                                  out Double[] violationPct,
                                                  out Double[] spectrumMaskMarginVector_1,
                                                  out Double[] spectrumMaskMarginVector_2,
                                                  out Double[] spectrumMaskMarginVector_3,
                                                  out Double[] spectrumMaskMarginVector_4,
                                                  out Double[] spectrumMaskMarginFreqVector_1,
                                                  out Double[] spectrumMaskMarginFreqVector_2,
                                                  out Double[] spectrumMaskMarginFreqVector_3,
                                                  out Double[] spectrumMaskMarginFreqVector_4,
                                                  uint channel2,
                                                  String [] maskLimitTableName,
                                                  Phone.WLAN_Gen6_ChannelBondingState cbState,
                                                  out double[] commandedPower,
                                                  out double[] measuredPower,
                                                  Boolean cckRemoveInBandSegments = false)
        {
            // The following try fills four slots, so a vsaTriggerLevel with more than four
            // entries, or none, throws there and the method returns false.
            Double[] vsaTriggerLevelDbm = new Double[4];
            // A chain keeps false unless its bit is set and its violation is exactly 0.
            maskPass = new Boolean[4] { false, false, false, false };
            violationPct = new Double[4] { 0, 0, 0, 0 };

            // Same shared quarter-rate offset as in MeasureMask_NxN, added to freq_list below
            // after the path-loss lookup.
            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(cbState);

            // Defaults for chains whose bit is clear are overwritten with null in the try block
            // below, once the instrument returns.
            spectrumMaskMarginVector_1 = new Double[1] { 0 };
            spectrumMaskMarginVector_2 = new Double[1] { 0 };
            spectrumMaskMarginVector_3 = new Double[1] { 0 };
            spectrumMaskMarginVector_4 = new Double[1] { 0 };
            spectrumMaskMarginFreqVector_1 = new Double[1] { 0 };
            spectrumMaskMarginFreqVector_2 = new Double[1] { 0 };
            spectrumMaskMarginFreqVector_3 = new Double[1] { 0 };
            spectrumMaskMarginFreqVector_4 = new Double[1] { 0 };
            commandedPower = new Double[1] { 0 };
            measuredPower = new Double[1] { 0 };

            getWLANTestBox();
            IWCNTesterInterface_WLAN WLANTestBoxTemp = null;
            IWCNTesterInterface_SCPI WLANTestBoxSCPI = null;
            // Interface choice as in MeasureMask_NxN: a loaded Tx cal table requires the SCPI
            // interface, and a failed cast returns false.
            try
            {
                if (!_txCalTableLoaded)
                    WLANTestBoxTemp = this.WLANTestBox;
                else
                    WLANTestBoxSCPI = (IWCNTesterInterface_SCPI) this.WLANTestBox;
            }
            catch
            {
                QTALogMgr.Error("WlanMeasureMaskSegments_NxN() failed: MIMO function is not support by this test instrument/library.\n");
                return false;
            }

            try
            {
                for (Int32 i = 0; i < vsaTriggerLevel.Length; i++)
                    vsaTriggerLevelDbm[i] = vsaTriggerLevel[i];
                for (Int32 i = vsaTriggerLevel.Length; i < 4; i++)
                    vsaTriggerLevelDbm[i] = vsaTriggerLevel[vsaTriggerLevel.Length - 1];
            }
            catch
            {
                QTALogMgr.Error("WlanMeasureMaskSegments_NxN() failed: MIMO function is not support by this test instrument/library.\n");
                return false;
            }
            Double[][] outputMaskMarginsDb;
            Double[][] outputMaskMarginFreqsMhz;

            chanId2FreqMhz((int)channel);

            double[] freq_list = new double[4];

            // Same bonding shift handling as MeasureMask_NxN: 0 means no shift, -1 means the
            // bonded path with no shift, and other values are added to every frequency.
            double tones_adj = GetTxcbStateFreqShift(cbState, rate);
            if (tones_adj != 0)
            {
                tones_adj = tones_adj == -1 ? 0 : tones_adj;

                // Narrowing to 2x2 here also changes channelPortMask and the chain bits tested
                // below, because both are read from chainMask afterwards.
                if (txRateSS(rate) <= 2) { chainMask = chainMask & Phone.WLAN_CHAIN_MASK.CBM_2X2_BITMASK; }

                if (cbStateSecondary(cbState))
                    GetFreq((uint)chanId2FreqMhz((int)channel2), (uint)chanId2FreqMhz((int)channel), (int)chainMask, out freq_list, true);
                else
                    GetFreq((uint)chanId2FreqMhz((int)channel), (uint)chanId2FreqMhz((int)channel2), (int)chainMask, out freq_list, true);
            }
            else
                GetFreq((uint)chanId2FreqMhz((int)channel), (uint)chanId2FreqMhz((int)channel2), (int)chainMask, out freq_list, false);

            for (int i = 0; i < freq_list.Length; i++)
            { freq_list[i] += tones_adj; }

            uint[] txPathId = new uint[4];

            WLAN_RATE rate2;
            Phone.WLAN_Gen6_PHYDBG_PreambleRate phyRatePreamble;
            WlanTestSharedInfo.mapWlanRate(rate, false, out rate2, out phyRatePreamble);

            if (channel2 != 0)
            {
                rate2 = GetRate80p80(rate2);
                GetPortBonding80p80((uint)chainMask, rate2, channel2, out txPathId);
            }

            // Four fixed slots; the loop bound comes from TxCalPathName, and with a loaded cal
            // table every offset is 0.
            double[] thisChainMaskTxCalOffset = new double[4];
            for (int i = 0; i < TxCalPathName.Length; i++)
            {
                thisChainMaskTxCalOffset[i] = _txCalTableLoaded ? 0 : QTAStationCalMgr.GetPathLoss(TxCalPathName[i], freq_list[i]);
            }
            
            // Applied after the path-loss lookup, so the offsets use the unshifted frequencies.
            for (int i = 0; i < freq_list.Length; i++)
            { freq_list[i] += WlanTestSharedInfo.AdjFreq; }

            try
            {
                int numChains;
                // Read from the possibly narrowed chainMask, unlike in MeasureMask_NxN.
                uint channelPortMask = (uint)chainMask;
                // The count from MaskActiveCount bounds the pass/fail loop below.
                MaskActiveCount(channelPortMask, out numChains);

                Double[] CmdPwr = new Double[1];

                // Only powerLevel[0] is sent as the expected power, and the second out value lands
                // in CmdPwr.
                if (!_txCalTableLoaded)
                    WLANTestBoxTemp.MeasureMask(rate2, freq_list[0], powerLevel[0], convertPhoneChainMaskToTILib(chainMask), thisChainMaskTxCalOffset, vsaTriggerLevel, false, txPowerClass11p,
                                                out violationPct, out CmdPwr, out outputMaskMarginsDb, out outputMaskMarginFreqsMhz);
                else
                {
                    // A null table name becomes a one-element array with an empty name.
                    if (maskLimitTableName == null) { maskLimitTableName = new string[] { "" }; }
                    // Only the SCPI call receives cckRemoveInBandSegments, which selects whether
                    // in-band margin segments are returned.
                    WLANTestBoxSCPI.MeasureMask(convertPhoneChainMaskToTILib(chainMask), rate2, txPathId, freq_list, powerLevel[0], thisChainMaskTxCalOffset, vsaTriggerLevel, false, txPowerClass11p,
                       maskLimitTableName, out violationPct, out CmdPwr, out outputMaskMarginsDb, out outputMaskMarginFreqsMhz, cckRemoveInBandSegments);
                }
                // The caller's powerLevel array is returned as the same reference, with no copy
                // made.
                commandedPower = powerLevel;
                // Measured power is the array the instrument filled through MeasureMask's second
                // out argument.
                measuredPower = CmdPwr;

                // Each bit of chainMask picks that chain's margin and frequency arrays by fixed
                // index; a clear bit sets both outputs to null. The arrays are taken directly from
                // the instrument results, not copied.
                if ((((int)chainMask) & 1) == 1)
                {
                    spectrumMaskMarginVector_1 = outputMaskMarginsDb[0];
                    spectrumMaskMarginFreqVector_1 = outputMaskMarginFreqsMhz[0];
                }
                else
                    spectrumMaskMarginVector_1 = spectrumMaskMarginFreqVector_1 = null;
                if ((((int)chainMask) & 2) == 2)
                {
                    spectrumMaskMarginVector_2 = outputMaskMarginsDb[1];
                    spectrumMaskMarginFreqVector_2 = outputMaskMarginFreqsMhz[1];
                }
                else
                    spectrumMaskMarginVector_2 = spectrumMaskMarginFreqVector_2 = null;
                if ((((int)chainMask) & 4) == 4)
                {
                    spectrumMaskMarginVector_3 = outputMaskMarginsDb[2];
                    spectrumMaskMarginFreqVector_3 = outputMaskMarginFreqsMhz[2];
                }
                else
                    spectrumMaskMarginVector_3 = spectrumMaskMarginFreqVector_3 = null;
                if ((((int)chainMask) & 8) == 8)
                {
                    spectrumMaskMarginVector_4 = outputMaskMarginsDb[3];
                    spectrumMaskMarginFreqVector_4 = outputMaskMarginFreqsMhz[3];
                }
                else
                    spectrumMaskMarginVector_4 = spectrumMaskMarginFreqVector_4 = null;

                // Only chains with a set bit are updated; the rest keep their initial false.
                for (int i = 0; i < numChains; i++)
                {
                    // Bit i of the port mask decides whether chain i is judged; any nonzero
                    // violation, including a negative one, fails the chain.
                    if ((channelPortMask >> i & 1U) > 0U)
                        maskPass[i] = violationPct[i] == 0 ? true : false;
                }
            }
            catch (Exception ex)
            {
                // Any exception during the measurement or result mapping is logged and returns
                // false. The out parameters keep whatever values they held at that point.
                QTALogMgr.Error("WlanMeasureMaskSegments_NxN() failed: " + ex.Message);
                return false;
            }
            // Success
            return true;
        }

        /// <summary>
        /// Sets the shared display flag. Later MeasureMask_NxN runs read it to decide whether
        /// per-chain results are packed to active chains only.
        /// </summary>
        [QTMParameter("reformat", "true", " ", " ", "", "Output display reformat")]
        [QTMTest]
        public void WlanDisplayReformat(Boolean reformat)
        {
            WlanTestSharedInfo.DisplayReformat = reformat;
        }



        /// <summary>
        /// Makes an independent copy the same length as source, so the outputs do not share storage
        /// with the instrument arrays. A null source throws NullReferenceException.
        /// </summary>
        private void CopyDoubleArray(double[] source, out double[] destination)
        {
            Int32 size = source.GetLength(0);
            destination = new Double[size];
            source.CopyTo(destination, 0);
        }

        /// <summary>
        /// Integer counterpart of CopyDoubleArray, with the same length and null behaviour.
        /// </summary>
        private void CopyIntArray(Int32[] source, out Int32[] destination)
        {
            Int32 size = source.GetLength(0);
            destination = new Int32[size];
            source.CopyTo(destination, 0);
        }

        /// <summary>
        /// Maps a chain-mask value to the number of chains used to size result arrays. Only the
        /// listed values give 1, 2 or 3.
        /// </summary>
        int getNumChains(Phone.WLAN_CHAIN_MASK chainMask)
        {
            switch (chainMask)
            {
                case Phone.WLAN_CHAIN_MASK.CBM_1:
                    return 1;
                case Phone.WLAN_CHAIN_MASK.CBM_2:
                case Phone.WLAN_CHAIN_MASK.CBM_2X2_BITMASK:
                    return 2;
                case Phone.WLAN_CHAIN_MASK.CBM_3:
                case Phone.WLAN_CHAIN_MASK.CBM_3_2_def1:
                case Phone.WLAN_CHAIN_MASK.CBM_3_2_def2:
                case Phone.WLAN_CHAIN_MASK.CBM_3X3_BITMASK_def1:
                    return 3;
                case Phone.WLAN_CHAIN_MASK.CBM_4X4_BITMASK:
                    return 4;
                // Every unlisted value, including CBM_4 and the 4_2 variants, counts as four
                // chains.
                default:
                    return 4;
            }
        }

        /// <summary>
        /// Maps the phone chain-mask enum to the instrument library's ChainMask member of the same
        /// name.
        /// </summary>
        ChainMask convertPhoneChainMaskToTILib(Phone.WLAN_CHAIN_MASK inMask)
        {
            switch (inMask)
            {
                case Phone.WLAN_CHAIN_MASK.CBM_1:
                    return ChainMask.CBM_1;
                case Phone.WLAN_CHAIN_MASK.CBM_2:
                    return ChainMask.CBM_2;
                case Phone.WLAN_CHAIN_MASK.CBM_3:
                    return ChainMask.CBM_3;
                case Phone.WLAN_CHAIN_MASK.CBM_4:
                    return ChainMask.CBM_4;
                case Phone.WLAN_CHAIN_MASK.CBM_2X2_BITMASK:
                    return ChainMask.CBM_2X2_BITMASK;
                case Phone.WLAN_CHAIN_MASK.CBM_3_2_def1:
                    return ChainMask.CBM_3_2_def1;
                case Phone.WLAN_CHAIN_MASK.CBM_4_2_def1:
                    return ChainMask.CBM_4_2_def1;
                case Phone.WLAN_CHAIN_MASK.CBM_3_2_def2:
                    return ChainMask.CBM_3_2_def2;
                case Phone.WLAN_CHAIN_MASK.CBM_4_2_def2:
                    return ChainMask.CBM_4_2_def2;
                case Phone.WLAN_CHAIN_MASK.CBM_4_2_def3:
                    return ChainMask.CBM_4_2_def3;
                case Phone.WLAN_CHAIN_MASK.CBM_3X3_BITMASK_def1:
                    return ChainMask.CBM_3X3_BITMASK_def1;
                case Phone.WLAN_CHAIN_MASK.CBM_3X3_BITMASK_def2:
                    return ChainMask.CBM_3X3_BITMASK_def2;
                case Phone.WLAN_CHAIN_MASK.CBM_3X3_BITMASK_def3:
                    return ChainMask.CBM_3X3_BITMASK_def3;
                case Phone.WLAN_CHAIN_MASK.CBM_3X3_BITMASK_def4:
                    return ChainMask.CBM_3X3_BITMASK_def4;
                case Phone.WLAN_CHAIN_MASK.CBM_4X4_BITMASK:
                    return ChainMask.CBM_4X4_BITMASK;
                // Any value without a matching case is sent to the instrument as a single chain,
                // CBM_1.
                default:
                    return ChainMask.CBM_1;
            }
        }

    }
}
