/*
 * Translates one device-side WLAN test setup (PHY, channel, rate, bandwidth, streams, chain masks
 * and coding options) into per-port waveform arrays for the SCPI tester. A bonded 165 MHz request
 * may first be rewritten as 80+80. The tester's port counts then build a port mask that sizes
 * every output array. One set of scalar settings is derived from the rate and bandwidth and
 * checked against the channel bonding state. Those settings are copied to every port, and an 80+80
 * request without caller bonding then splits the ports between two segment frequencies in bonded
 * pairs. Warnings let conversion continue; only "failed" paths return false.
 */
using Microsoft.Win32;
using static QC.QMSLPhone.Phone;
using RALNOZA.TILib;
using RALNOZA.TILib.WCNTester;
using System;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Text.RegularExpressions;
using System.Dynamic;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        /// <summary>
        /// Returns true with the outputs filled, or false after logging a "failed" message. That
        /// happens for an unsupported rate and bandwidth pair, an unsupported bonding state, an odd
        /// active port count for 80+80, or chain masks that do not pair. Each output array holds
        /// one element per port counted from the DUT port mask, so index i describes port i. The
        /// by-value parameters channel, channel2, chainMaskH, rateBw and cbState are reassigned
        /// inside, which changes only the local copies.
        /// </summary>
        private bool ConvertDutToScpiChannelWaveformParameters(
           WLAN_UniversalPhyID phyId,
           double channel,
           double channel2,
           WLAN_Gen6_ChannelBondingState cbState,
           WLAN_UniversalDataRate rate,
           WLAN_UniversalRateBW rateBw,
           WLAN_UniversalNSS nss,
           WLAN_CHAIN_MASK2 chainMask,
           WLAN_CHAIN_MASK2 chainMaskH,
           UInt32 chainPortBonding,
           double powerLevel,
           bool ldpcRate,
           bool stbcMode,
           WLAN_UniversalGuardInterval ltfMode,
           LINK_DIRECTION direction,
           PPDU_TYPE ppdu,
           bool dcm,
           bool peDisambiguity,
           out UInt32 dutPortMask,
           out WLAN_STANDARD[] wlanStandard,
           out double[] channelBandwidthMhz,
           out UInt32[] channelPortBonding,
           out int[] channelModulationCodingScheme,
           out int[] channelStreamCount,
           out double[] channelGuardIntervalUsec,
           out int[] channelLongTrainingFieldType,
           out bool[] channelSpaceTimeBlockCoding,
           out LINK_DIRECTION[] channelLinkDirection,
           out PPDU_TYPE[] channelPpduType,
           out FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection,
           out bool[] channelDualCarrierModulation,
           out bool[] channelPeDisambiguity,
           out double[] channelFreqMhz,
           out double[] channelPowerLevelDbm)
        {
            // Scalar settings computed once and copied to each port at the end; every case of the
            // rate switch must assign all of them or return, because the copy loop reads them all.
            int dutPhysicalPorts;
            int dutActivePorts;
            int dutPortCount;
            int portCount;
            WLAN_STANDARD standard;
            double bandwidthMhz;
            UInt32 portBonding;
            int modulationCodingScheme;
            int streamCount;
            double guardIntervalUsec;
            int longTrainingFieldType;
            bool spaceTimeBlockCoding;
            LINK_DIRECTION linkDirection;
            PPDU_TYPE ppduType;
            FORWARD_ERROR_CORRECTION forwardErrorCorrection;
            bool dualCarrierModulation;
            // Guard interval in tenths of a microsecond despite the name, for example 0.8 µs
            // becomes 8 and 3.2 µs becomes 32, so the switch statements below can match exact
            // integers instead of doubles.
            int axGuardIntervalIntNanoSec;

            // With the shared single-port flag set, 165 MHz requests skip this rewrite and keep
            // bandwidth 165, which the bonding-state check near the end then expects for states
            // such as aTn and axTqos.
            if (!WlanTestSharedInfo.Vst165SinglePort)
            {
                // transform bonded 165 MHz bandwidth into non-bonded 80+80 MHz bandwidth
                if (rateBw == WLAN_UniversalRateBW.Rate165MHz5GHz ||
                    rateBw == WLAN_UniversalRateBW.Rate165MHzAcDynamic ||
                    rateBw == WLAN_UniversalRateBW.Rate165MHz11AxTonePlan)
                {
                    // An empty upper chain mask is filled from the lower one so the second segment
                    // uses the same chains; the port mask built below then has matching halves,
                    // which the upper-half pairing at the end requires for every active lower
                    // port.
                    if (chainMaskH == 0)
                    {
                        chainMaskH = chainMask;
                    }
                    // Without an explicit second centre, the single 165-wide centre is split into
                    // two centres 85 apart: channel 5530 becomes 5487.5 and channel2 becomes
                    // 5572.5. The order matters because channel2 must be computed from the
                    // unmodified channel.
                    if (channel2 == 0)
                    {
                        channel2 = channel + 42.5;
                        channel -= 42.5;
                    }
                    // Each 165 MHz variant maps to the 80+80 variant of the same family, so the
                    // rate switch below takes its 80+80 path and the final pairing step sees
                    // "80P80" in the rate name.
                    switch (rateBw)
                    {
                        case (WLAN_UniversalRateBW.Rate165MHz5GHz):
                            rateBw = WLAN_UniversalRateBW.Rate80P80MHz5GHz;
                            break;
                        case (WLAN_UniversalRateBW.Rate165MHzAcDynamic):
                            rateBw = WLAN_UniversalRateBW.Rate80P80MHzAcDynamic;
                            break;
                        case (WLAN_UniversalRateBW.Rate165MHz11AxTonePlan):
                            rateBw = WLAN_UniversalRateBW.Rate80P80MHz11AxTonePlan;
                            break;
                    }
                    // Bonding states tied to 165 MHz become their 80 or 80+80 counterparts, so the
                    // later bonding-state check compares them with the 80 MHz bandwidth the
                    // rewritten rate produces; states not listed here stay as they are.
                    switch (cbState)
                    {
                        case WLAN_Gen6_ChannelBondingState.aTn:
                            cbState = WLAN_Gen6_ChannelBondingState.a80;
                            break;
                        case WLAN_Gen6_ChannelBondingState.nTac:
                            cbState = WLAN_Gen6_ChannelBondingState.n80;
                            break;
                        case WLAN_Gen6_ChannelBondingState.acTax:
                            cbState = WLAN_Gen6_ChannelBondingState.ac80;
                            break;
                        case WLAN_Gen6_ChannelBondingState.a80P80Tn:
                            cbState = WLAN_Gen6_ChannelBondingState.a80P80;
                            break;
                        case WLAN_Gen6_ChannelBondingState.n80P80Tac:
                            cbState = WLAN_Gen6_ChannelBondingState.n80P80;
                            break;
                        case WLAN_Gen6_ChannelBondingState.ac80P80Tax:
                            cbState = WLAN_Gen6_ChannelBondingState.ac80P80;
                            break;
                        case WLAN_Gen6_ChannelBondingState.axTqos:
                            cbState = WLAN_Gen6_ChannelBondingState.ax80;
                            break;
                        case WLAN_Gen6_ChannelBondingState.ax80P80Tqos:
                            cbState = WLAN_Gen6_ChannelBondingState.ax80P80;
                            break;
                    }
                }
            }

            /* determine DUT port mask*/
            ((IWCNTesterInterface_SCPI)WLANTestBox).GetPhyPortCount((int)phyId, (uint)chainMask, (uint)chainMaskH, out dutPhysicalPorts,
                                        out dutActivePorts, out dutPortCount);
            // When the tester reports dutPortCount equal to the physical port count, only the
            // lower chain mask is used; otherwise the upper mask is placed above the physical
            // ports. Example: 4 physical ports, chainMask 0x3, chainMaskH 0x3 and a reported count
            // of 8 give (0x3 << 4) | 0x3 = 0x33.
            dutPortMask = (dutPortCount == dutPhysicalPorts) ? (uint)chainMask : (((uint)chainMaskH) << dutPhysicalPorts) | (uint)chainMask;

            /* Allocate based on physical port count*/
            int portCountActive = MaskActiveCount(dutPortMask, out portCount);
            // portCount from MaskActiveCount sizes every output array, while the returned
            // portCountActive is read only by the even-count check of the 80+80 step. The arrays
            // are created before any return, so every path leaves the out parameters assigned, as
            // C# requires. On a false return before the copy loop, they hold default values.
            wlanStandard = new WLAN_STANDARD[portCount];
            channelBandwidthMhz = new double[portCount];
            channelPortBonding = new UInt32[portCount];
            channelModulationCodingScheme = new int[portCount];
            channelStreamCount = new int[portCount];
            channelGuardIntervalUsec = new double[portCount];
            channelLongTrainingFieldType = new int[portCount];
            channelSpaceTimeBlockCoding = new bool[portCount];
            channelLinkDirection = new LINK_DIRECTION[portCount];
            channelPpduType = new PPDU_TYPE[portCount];
            channelForwardErrorCorrection = new FORWARD_ERROR_CORRECTION[portCount];
            channelDualCarrierModulation = new bool[portCount];
            channelPeDisambiguity = new bool[portCount];
            channelFreqMhz = new double[portCount];
            channelPowerLevelDbm = new double[portCount];

            // A rate of -1 means no rate is selected. The rateBw switch is skipped and
            // placeholders are used: standard and FEC are -1, bandwidth is 0 and the MCS is 999,
            // the same value the legacy and tone-plan paths set. A bandwidth of 0 matches no size
            // in the bonding-state check, so every listed state except aTse logs a warning there.
            if (rate == ((WLAN_UniversalDataRate)(-1)))
            {
                standard = (WLAN_STANDARD)(-1);
                bandwidthMhz = 0;
                portBonding = 0;
                modulationCodingScheme = 999;
                streamCount = 1;
                guardIntervalUsec = 0.0;
                longTrainingFieldType = 0;
                spaceTimeBlockCoding = false;
                linkDirection = direction;
                ppduType = 0;
                forwardErrorCorrection = (FORWARD_ERROR_CORRECTION)(-1);
                dualCarrierModulation = false;
            }
            else
            {
                // rateBw here may already be the 80+80 value written by the 165 MHz rewrite. Each
                // case must set all the scalar locals, and a rateBw with no case fails.
                switch (rateBw)
                {
                    // Legacy 20 MHz rates map one-to-one to fixed standards; any other rate, MCS
                    // values included, makes the method fail.
                    case (WLAN_UniversalRateBW.Rate20MHz5GHz):
                        switch (rate)
                        {
                            // valid rate-parameter assemblies in order of rate
                            case (WLAN_UniversalDataRate.Rate6):
                                standard = WLAN_STANDARD.g6_23p4;
                                break;
                            case (WLAN_UniversalDataRate.Rate9):
                                standard = WLAN_STANDARD.g9_23p4;
                                break;
                            case (WLAN_UniversalDataRate.Rate12):
                                standard = WLAN_STANDARD.g12_23p4;
                                break;
                            case (WLAN_UniversalDataRate.Rate18):
                                standard = WLAN_STANDARD.g18_23p4;
                                break;
                            case (WLAN_UniversalDataRate.Rate24):
                                standard = WLAN_STANDARD.g24_23p4;
                                break;
                            case (WLAN_UniversalDataRate.Rate36):
                                standard = WLAN_STANDARD.g36_23p4;
                                break;
                            case (WLAN_UniversalDataRate.Rate48):
                                standard = WLAN_STANDARD.g48_23p4;
                                break;
                            default:
                                LogError("ConvertDutToScpiChannelWaveformParameters() failed: the '" + rateBw +
                                         "' does not support '" + rate + "'");
                                return false;
                        }
                        // This path has fixed settings: bandwidth recorded as 22, a guard interval
                        // of 0.8, BCC coding and one stream. The caller's stbcMode, dcm, nss and
                        // ppdu are ignored.
                        bandwidthMhz = 22;
                        portBonding = 0;
                        modulationCodingScheme = 999;
                        streamCount = 1;
                        guardIntervalUsec = 0.8;
                        longTrainingFieldType = 0;
                        spaceTimeBlockCoding = false;
                        linkDirection = direction;
                        ppduType = 0;
                        forwardErrorCorrection = FORWARD_ERROR_CORRECTION.BCC;
                        dualCarrierModulation = false;
                        break;

                    // Each tone-plan rate, with or without DCM, selects its own standard; MCS
                    // rates fail on this path.
                    case (WLAN_UniversalRateBW.Rate20MHzOfdmTonePlan):
                        switch (rate)
                        {
                            // valid rate-parameter assemblies in order of rate
                            case (WLAN_UniversalDataRate.Rate_4X_TonePlan):
                                standard = WLAN_STANDARD.axTonePlan4X;
                                break;
                            case (WLAN_UniversalDataRate.Rate_2X_TonePlan):
                                standard = WLAN_STANDARD.axTonePlan2X;
                                break;
                            case (WLAN_UniversalDataRate.Rate_One_By_Two_TonePlan):
                                standard = WLAN_STANDARD.axTonePlanOneByTwo;
                                break;
                            case (WLAN_UniversalDataRate.Rate_One_By_Four_TonePlan):
                                standard = WLAN_STANDARD.axTonePlanOneByFour;
                                break;
                            case (WLAN_UniversalDataRate.Rate_4X_TonePlan_Dcm):
                                standard = WLAN_STANDARD.axTonePlan4XDcm;
                                break;
                            case (WLAN_UniversalDataRate.Rate_2X_TonePlan_Dcm):
                                standard = WLAN_STANDARD.axTonePlan2XDcm;
                                break;
                            case (WLAN_UniversalDataRate.Rate_One_By_Two_TonePlan_Dcm):
                                standard = WLAN_STANDARD.axTonePlanOneByTwoDcm;
                                break;
                            case (WLAN_UniversalDataRate.Rate_One_By_Four_TonePlan_Dcm):
                                standard = WLAN_STANDARD.axTonePlanOneByFourDcm;
                                break;
                            default:
                                LogError("ConvertDutToScpiChannelWaveformParameters() failed: the '" + rateBw +
                                         "' does not support '" + rate + "'");
                                return false;
                        }
                        // Bandwidth starts at 20, and the half and quarter tone states narrow it
                        // to 10 and 5. Both the guard interval checks below and the final
                        // bonding-state check read the narrowed value.
                        bandwidthMhz = 20;
                        if (cbState == WLAN_Gen6_ChannelBondingState.axToneHalf)
                        {
                            bandwidthMhz = 10;
                        }
                        if (cbState == WLAN_Gen6_ChannelBondingState.axToneQuarter)
                        {
                            bandwidthMhz = 5;
                        }
                        portBonding = 0;
                        modulationCodingScheme = 999;
                        streamCount = 1;
                        // GetAxLtfMode supplies the guard interval in microseconds and the LTF
                        // type through its out argument. Only warnings follow: 20 MHz expects 0.8,
                        // half rate 1.6 and quarter rate 3.2. For example, 1.6 µs at 20 MHz gives
                        // 16, not 8, and the log reports 1600.
                        guardIntervalUsec = GetAxLtfMode(ltfMode, out longTrainingFieldType);
                        axGuardIntervalIntNanoSec = (int)(guardIntervalUsec * 10);
                        if ((bandwidthMhz == 20) && (axGuardIntervalIntNanoSec != 8))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' guard interval should be '800'; NOT '" +
                                     (guardIntervalUsec * 1000) + "'");
                        }

                        if (bandwidthMhz == 10 && (axGuardIntervalIntNanoSec != 16))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' for HALF Rate the guard interval should be '1600'; NOT '" +
                                     (guardIntervalUsec * 1000) + "'");
                        }
                        if (bandwidthMhz == 5 && (axGuardIntervalIntNanoSec != 32))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' for QUARTER Rate the guard interval should be '3200'; NOT '" +
                                     (guardIntervalUsec * 1000) + "'");
                        }
                        // A nonzero LTF type is reported but kept unchanged on this path.
                        if (longTrainingFieldType != 0)
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' long training field type should be '0'; NOT '" + longTrainingFieldType + "'");
                        }
                        // STBC comes from the caller here, but the PPDU type is forced to 0 and
                        // DCM to false regardless of the ppdu and dcm arguments.
                        spaceTimeBlockCoding = stbcMode;
                        linkDirection = direction;
                        ppduType = 0;
                        forwardErrorCorrection = FORWARD_ERROR_CORRECTION.BCC;
                        dualCarrierModulation = false;
                        break;
                    // Both 8-bit widths share the ax20 standard. Only the 20 MHz width can be
                    // narrowed by the half or quarter tone states, so a 40 MHz request keeps 40
                    // whatever the bonding state.
                    case (WLAN_UniversalRateBW.Rate20MHz8Bit):
                    case (WLAN_UniversalRateBW.Rate40MHz8Bit):
                        standard = WLAN_STANDARD.ax20;
                        bandwidthMhz = (rateBw == WLAN_UniversalRateBW.Rate20MHz8Bit) ? 20 : 40;
                        if (bandwidthMhz == 20 && cbState == WLAN_Gen6_ChannelBondingState.axToneHalf)
                        {
                            bandwidthMhz = 10;
                        }
                        if (bandwidthMhz == 20 && cbState == WLAN_Gen6_ChannelBondingState.axToneQuarter)
                        {
                            bandwidthMhz = 5;
                        }
                        portBonding = 0;
                        // An MCS outside MCS0 to MCS7 is only logged; the number is still parsed
                        // from the enum name on the next step.
                        if ((rate < WLAN_UniversalDataRate.MCS0) || (WLAN_UniversalDataRate.MCS7 < rate))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' modulation coding scheme should be between '" + WLAN_UniversalDataRate.MCS0 + "' and '" +
                                     WLAN_UniversalDataRate.MCS7 + "' inclusive; NOT '" + rate + "'");
                        }
                        // The trailing digits of the enum name become the MCS index, so MCS7 gives
                        // 7. A name without trailing digits gives an empty match, and int.Parse
                        // then throws FormatException.
                        modulationCodingScheme = int.Parse(Regex.Match(rate.ToString(), @"\d+$").Value);
                        // The range check relies on the enum's declared order; streamCount takes
                        // the enum's numeric value directly.
                        if ((nss < WLAN_UniversalNSS.oneSS) || (WLAN_UniversalNSS.fourSS < nss))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' number of spatial streams should be between '" + WLAN_UniversalNSS.oneSS + "' and '" +
                                     WLAN_UniversalNSS.fourSS + "' inclusive; NOT '" + nss + "'");
                        }
                        streamCount = (int)nss;
                        // Guard interval rules for this path: 0.4 or 0.8 µs at 20 or 40 MHz, 1.6
                        // at half rate and 3.2 at quarter rate. Each mismatch only logs.
                        guardIntervalUsec = GetAxLtfMode(ltfMode, out longTrainingFieldType);
                        axGuardIntervalIntNanoSec = (int)(guardIntervalUsec * 10);
                        if ((bandwidthMhz == 20) || (bandwidthMhz == 40))
                        {
                            switch (axGuardIntervalIntNanoSec)
                            {
                                case (4):
                                case (8):
                                    break;
                                default:
                                    LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                             "' guard interval should be either '400' or '800'; NOT '" +
                                             (guardIntervalUsec * 1000) + "'");
                                    break;
                            }
                        }
                        if (bandwidthMhz == 10 && (axGuardIntervalIntNanoSec != 16))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' for HALF Rate the guard interval should be '1600'; NOT '" +
                                     (guardIntervalUsec * 1000) + "'");
                        }
                        if (bandwidthMhz == 5 && (axGuardIntervalIntNanoSec != 32))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' for QUARTER Rate the guard interval should be '3200'; NOT '" +
                                     (guardIntervalUsec * 1000) + "'");
                        }
                        // As on the tone-plan path, a nonzero LTF type is logged and kept.
                        if (longTrainingFieldType != 0)
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' long training field type should be '0'; NOT '" + longTrainingFieldType + "'");
                        }
                        spaceTimeBlockCoding = stbcMode;
                        linkDirection = direction;
                        // Only HE_SU and HE_ER_SU are expected. Any other PPDU type logs a warning
                        // and is still passed to the tester.
                        if ((ppdu != PPDU_TYPE.GEN6_PHY_TYPE_HE_SU) && (ppdu != PPDU_TYPE.GEN6_PHY_TYPE_HE_ER_SU))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' PPDU type should be either '" + PPDU_TYPE.GEN6_PHY_TYPE_HE_SU + "' or '" + PPDU_TYPE.GEN6_PHY_TYPE_HE_ER_SU +
                                     "'; NOT '" + ppdu + "'");
                        }
                        ppduType = ppdu;
                        // LDPC is chosen when ldpcRate is set, otherwise BCC; DCM is forced off on
                        // this path.
                        forwardErrorCorrection = ldpcRate ? FORWARD_ERROR_CORRECTION.LDPC : FORWARD_ERROR_CORRECTION.BCC;
                        dualCarrierModulation = false;
                        break;
                    // The 11ax tone-plan widths all use ax80, except the 80+80 width, which uses
                    // ax80P80. The 165 variant reaches this case only with the single-port flag
                    // set, because otherwise it was rewritten to 80+80 above.
                    case (WLAN_UniversalRateBW.Rate20MHz11AxTonePlan):
                    case (WLAN_UniversalRateBW.Rate40MHz11AxTonePlan):
                    case (WLAN_UniversalRateBW.Rate80MHz11AxTonePlan):
                    case (WLAN_UniversalRateBW.Rate80P80MHz11AxTonePlan):
                    case (WLAN_UniversalRateBW.Rate160MHz11AxTonePlan):
                    case (WLAN_UniversalRateBW.Rate165MHz11AxTonePlan):
                        standard = rateBw.ToString().Contains("80P80") ? WLAN_STANDARD.ax80P80 : WLAN_STANDARD.ax80;
                        switch (rateBw)
                        {
                            case WLAN_UniversalRateBW.Rate165MHz11AxTonePlan:
                                bandwidthMhz = 165;
                                break;
                            case WLAN_UniversalRateBW.Rate160MHz11AxTonePlan:
                                bandwidthMhz = 160;
                                break;
                            case WLAN_UniversalRateBW.Rate40MHz11AxTonePlan:
                                bandwidthMhz = 40;
                                break;
                            case WLAN_UniversalRateBW.Rate20MHz11AxTonePlan:
                                bandwidthMhz = 20;
                                break;
                            // Only the 80 and 80+80 widths fall to this default, so the 80+80 rate
                            // is recorded with bandwidth 80.
                            default:
                                bandwidthMhz = 80;
                                break;
                        }
                        if (bandwidthMhz == 20 && cbState == WLAN_Gen6_ChannelBondingState.axToneHalf)
                        {
                            bandwidthMhz = 10;
                        }
                        if (bandwidthMhz == 20 && cbState == WLAN_Gen6_ChannelBondingState.axToneQuarter)
                        {
                            bandwidthMhz = 5;
                        }
                        // This is the only path that takes the caller's chainPortBonding. A
                        // nonzero value skips the 80+80 port pairing at the end and leaves that
                        // bonding on every port.
                        portBonding = chainPortBonding;
                        // An MCS outside MCS0 to MCS13 logs a warning; on this path the stream
                        // count may range from oneSS to eightSS.
                        if ((rate < WLAN_UniversalDataRate.MCS0) || (WLAN_UniversalDataRate.MCS13 < rate))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' modulation coding scheme should be between '" + WLAN_UniversalDataRate.MCS0 + "' and '" +
                                     WLAN_UniversalDataRate.MCS11 + "' inclusive; NOT '" + rate + "'");
                        }
                        modulationCodingScheme = int.Parse(Regex.Match(rate.ToString(), @"\d+$").Value);
                        if ((nss < WLAN_UniversalNSS.oneSS) || (WLAN_UniversalNSS.eightSS < nss))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' number of spatial streams should be between '" + WLAN_UniversalNSS.oneSS + "' and '" +
                                     WLAN_UniversalNSS.eightSS + "' inclusive; NOT '" + nss + "'");
                        }
                        streamCount = (int)nss;
                        guardIntervalUsec = GetAxLtfMode(ltfMode, out longTrainingFieldType);
                        axGuardIntervalIntNanoSec = (int)(guardIntervalUsec * 10);
                        // At 20, 40 and 80 MHz, only 0.4 or 0.8 µs pass without a warning. The 160
                        // and 165 MHz widths get no guard interval check, while narrowed 10 and 5
                        // MHz need 1.6 and 3.2.
                        if ((bandwidthMhz == 20) || (bandwidthMhz == 40) || (bandwidthMhz == 80))
                        {
                            switch (axGuardIntervalIntNanoSec)
                            {
                                case (4):
                                case (8):
                                    break;
                                default:
                                    LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                             "' guard interval should be either '400' or '800'; NOT '" +
                                             (guardIntervalUsec * 1000) + "'");
                                    break;
                            }
                        }
                        if (bandwidthMhz == 10 && (axGuardIntervalIntNanoSec != 16))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' for HALF Rate the guard interval should be '1600'; NOT '" +
                                     (guardIntervalUsec * 1000) + "'");
                        }
                        if (bandwidthMhz == 5 && (axGuardIntervalIntNanoSec != 32))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' for QUARTER Rate the guard interval should be '3200'; NOT '" +
                                     (guardIntervalUsec * 1000) + "'");
                        }
                        if (longTrainingFieldType != 0)
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' long training field type should be '0'; NOT '" + longTrainingFieldType + "'");
                        }
                        // Unlike the other ax paths, the LTF type is reset to 0 after the warning,
                        // so this path always hands the tester 0.
                        longTrainingFieldType = 0;
                        spaceTimeBlockCoding = stbcMode;
                        linkDirection = direction;
                        if ((ppdu != PPDU_TYPE.GEN6_PHY_TYPE_HE_SU) && (ppdu != PPDU_TYPE.GEN6_PHY_TYPE_HE_ER_SU))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' PPDU type should be either '" + PPDU_TYPE.GEN6_PHY_TYPE_HE_SU + "' or '" + PPDU_TYPE.GEN6_PHY_TYPE_HE_ER_SU +
                                     "'; NOT '" + ppdu + "'");
                        }
                        ppduType = ppdu;
                        forwardErrorCorrection = ldpcRate ? FORWARD_ERROR_CORRECTION.LDPC : FORWARD_ERROR_CORRECTION.BCC;
                        dualCarrierModulation = false;
                        break;
                    case (WLAN_UniversalRateBW.Rate20MHz11Ac5GHz):
                    case (WLAN_UniversalRateBW.Rate40MHz5GHz):
                    case (WLAN_UniversalRateBW.Rate80MHz5GHz):
                    case (WLAN_UniversalRateBW.Rate80P80MHz5GHz):
                    case (WLAN_UniversalRateBW.Rate160MHz5GHz):
                    case (WLAN_UniversalRateBW.Rate165MHz5GHz):
                        // The ac widths pick ac80P80 for the 80+80 variant and ac80 for every
                        // other width, by matching the uppercased enum name.
                        string rateBwUppercase = rateBw.ToString().ToUpper();
                        standard = rateBwUppercase.Contains("80P80") ? WLAN_STANDARD.ac80P80 : WLAN_STANDARD.ac80;
                        switch (rateBw)
                        {
                            case WLAN_UniversalRateBW.Rate165MHz5GHz:
                                bandwidthMhz = 165;
                                break;
                            case WLAN_UniversalRateBW.Rate160MHz5GHz:
                                bandwidthMhz = 160;
                                break;
                            case WLAN_UniversalRateBW.Rate40MHz5GHz:
                                bandwidthMhz = 40;
                                break;
                            case WLAN_UniversalRateBW.Rate20MHz11Ac5GHz:
                                bandwidthMhz = 20;
                                break;
                            default:
                                bandwidthMhz = 80;
                                break;
                        }
                        if (bandwidthMhz == 20 && cbState == WLAN_Gen6_ChannelBondingState.axToneHalf)
                        {
                            bandwidthMhz = 10;
                        }
                        if (bandwidthMhz == 20 && cbState == WLAN_Gen6_ChannelBondingState.axToneQuarter)
                        {
                            bandwidthMhz = 5;
                        }
                        // Bonding is always 0 here, so an 80+80 ac request always goes through the
                        // port pairing at the end.
                        portBonding = 0;
                        if ((rate < WLAN_UniversalDataRate.MCS0) || (WLAN_UniversalDataRate.MCS13 < rate))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' modulation coding scheme should be between '" + WLAN_UniversalDataRate.MCS0 + "' and '" +
                                     WLAN_UniversalDataRate.MCS11 + "' inclusive; NOT '" + rate + "'");
                        }
                        modulationCodingScheme = int.Parse(Regex.Match(rate.ToString(), @"\d+$").Value);
                        if ((nss < WLAN_UniversalNSS.oneSS) || (WLAN_UniversalNSS.eightSS < nss))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' number of spatial streams should be between '" + WLAN_UniversalNSS.oneSS + "' and '" +
                                     WLAN_UniversalNSS.eightSS + "' inclusive; NOT '" + nss + "'");
                        }
                        streamCount = (int)nss;
                        guardIntervalUsec = GetAxLtfMode(ltfMode, out longTrainingFieldType);
                        axGuardIntervalIntNanoSec = (int)(guardIntervalUsec * 10);
                        // From 20 to 160 MHz, any of 0.4, 0.8, 1.6 or 3.2 µs passes, and a 165 MHz
                        // width is not checked. The LTF type from GetAxLtfMode is passed through
                        // without a check on this path.
                        if ((bandwidthMhz == 20) || (bandwidthMhz == 40) || (bandwidthMhz == 80) || (bandwidthMhz == 160))
                        {
                            switch (axGuardIntervalIntNanoSec)
                            {
                                case (4):
                                case (8):
                                case (16):
                                case (32):
                                    break;
                                default:
                                    LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                             "' guard interval should be either '400', '800', '1600' or '3200'; NOT '" +
                                             (guardIntervalUsec * 1000) + "'");
                                    break;
                            }
                        }
                        if (bandwidthMhz == 10 && (axGuardIntervalIntNanoSec != 16))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' for HALF Rate the guard interval should be '1600'; NOT '" +
                                     (guardIntervalUsec * 1000) + "'");
                        }
                        if (bandwidthMhz == 5 && (axGuardIntervalIntNanoSec != 32))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' for QUARTER Rate the guard interval should be '3200'; NOT '" +
                                     (guardIntervalUsec * 1000) + "'");
                        }
                        // Unlike the ax paths, the caller's PPDU type and DCM flag are used as
                        // given, without checks.
                        spaceTimeBlockCoding = stbcMode;
                        linkDirection = direction;
                        ppduType = ppdu;
                        forwardErrorCorrection = ldpcRate ? FORWARD_ERROR_CORRECTION.LDPC : FORWARD_ERROR_CORRECTION.BCC;
                        dualCarrierModulation = dcm;
                        break;
                    // The dynamic ac widths mirror the ac case but select the _Dynamic standards.
                    // They never apply the half or quarter narrowing and check the guard interval
                    // at every width, 165 included.
                    case (WLAN_UniversalRateBW.Rate20MHzAcDynamic):
                    case (WLAN_UniversalRateBW.Rate40MHzAcDynamic):
                    case (WLAN_UniversalRateBW.Rate80MHzAcDynamic):
                    case (WLAN_UniversalRateBW.Rate80P80MHzAcDynamic):
                    case (WLAN_UniversalRateBW.Rate160MHzAcDynamic):
                    case (WLAN_UniversalRateBW.Rate165MHzAcDynamic):
                        string rateBw2Uppercase = rateBw.ToString().ToUpper();
                        standard = rateBw2Uppercase.Contains("80P80") ? WLAN_STANDARD.ac80P80_Dynamic : WLAN_STANDARD.ac80_Dynamic;
                        switch (rateBw)
                        {
                            case WLAN_UniversalRateBW.Rate165MHzAcDynamic:
                                bandwidthMhz = 165;
                                break;
                            case WLAN_UniversalRateBW.Rate160MHzAcDynamic:
                                bandwidthMhz = 160;
                                break;
                            case WLAN_UniversalRateBW.Rate40MHzAcDynamic:
                                bandwidthMhz = 40;
                                break;
                            case WLAN_UniversalRateBW.Rate20MHzAcDynamic:
                                bandwidthMhz = 20;
                                break;
                            default:
                                bandwidthMhz = 80;
                                break;
                        }
                        portBonding = 0;
                        if ((rate < WLAN_UniversalDataRate.MCS0) || (WLAN_UniversalDataRate.MCS13 < rate))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' modulation coding scheme should be between '" + WLAN_UniversalDataRate.MCS0 + "' and '" +
                                     WLAN_UniversalDataRate.MCS11 + "' inclusive; NOT '" + rate + "'");
                        }
                        modulationCodingScheme = int.Parse(Regex.Match(rate.ToString(), @"\d+$").Value);
                        if ((nss < WLAN_UniversalNSS.oneSS) || (WLAN_UniversalNSS.eightSS < nss))
                        {
                            LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                     "' number of spatial streams should be between '" + WLAN_UniversalNSS.oneSS + "' and '" +
                                     WLAN_UniversalNSS.eightSS + "' inclusive; NOT '" + nss + "'");
                        }
                        streamCount = (int)nss;
                        guardIntervalUsec = GetAxLtfMode(ltfMode, out longTrainingFieldType);
                        axGuardIntervalIntNanoSec = (int)(guardIntervalUsec * 10);
                        switch (axGuardIntervalIntNanoSec)
                        {
                            case (4):
                            case (8):
                            case (16):
                            case (32):
                                break;
                            default:
                                LogError("ConvertDutToScpiChannelWaveformParameters() warning: the '" + rateBw +
                                         "' guard interval should be either '400', '800', '1600' or '3200'; NOT '" +
                                         (guardIntervalUsec * 1000) + "'");
                                break;
                        }
                        spaceTimeBlockCoding = stbcMode;
                        linkDirection = direction;
                        ppduType = ppdu;
                        forwardErrorCorrection = ldpcRate ? FORWARD_ERROR_CORRECTION.LDPC : FORWARD_ERROR_CORRECTION.BCC;
                        dualCarrierModulation = dcm;
                        break;
                    default:
                        LogError("ConvertDutToScpiChannelWaveformParameters() failed: '" + rateBw + "' is NOT supported");
                        return false;
                }
            }

            // The bonding state, possibly rewritten by the 165 MHz step, is checked against the
            // bandwidth the rate produced. Mismatches only log warnings; only a state missing from
            // every case returns false. The int casts are exact because every bandwidth set above
            // is a whole number.
            switch (cbState)
            {
                // aTse is checked by rate rather than bandwidth: with a real rate it expects the
                // legacy 20 MHz rate, whose recorded bandwidth is 22.
                case WLAN_Gen6_ChannelBondingState.aTse:
                    if ((rate != (WLAN_UniversalDataRate)(-1)) && (rateBw != WLAN_UniversalRateBW.Rate20MHz5GHz))
                    {
                        LogError("ConvertDutToScpiChannelWaveformParameters() warning: the cbState (" + cbState +
                                 ") does not support the '" + rateBw + "' bandwidth (" + (int)bandwidthMhz + ")");
                    }
                    break;
                case WLAN_Gen6_ChannelBondingState.nTse:
                    if ((int)bandwidthMhz != 20)
                    {
                        LogError("ConvertDutToScpiChannelWaveformParameters() warning: the cbState (" + cbState +
                                 ") does not support the '" + rateBw + "' bandwidth (" + (int)bandwidthMhz + ")");
                    }
                    break;
                case WLAN_Gen6_ChannelBondingState.nSe40:
                case WLAN_Gen6_ChannelBondingState.acSe40:
                    if ((int)bandwidthMhz != 40)
                    {
                        LogError("ConvertDutToScpiChannelWaveformParameters() warning: the cbState (" + cbState +
                                 ") does not support the '" + rateBw + "' bandwidth (" + (int)bandwidthMhz + ")");
                    }
                    break;
                case WLAN_Gen6_ChannelBondingState.nSei80:
                case WLAN_Gen6_ChannelBondingState.nTsei:
                case WLAN_Gen6_ChannelBondingState.acTse:
                case WLAN_Gen6_ChannelBondingState.acSei80:
                case WLAN_Gen6_ChannelBondingState.acTsei:
                case WLAN_Gen6_ChannelBondingState.acSeicb:
                case WLAN_Gen6_ChannelBondingState.axSe:
                    if ((int)bandwidthMhz != 80)
                    {
                        LogError("ConvertDutToScpiChannelWaveformParameters() warning: the cbState (" + cbState +
                                 ") does not support the '" + rateBw + "' bandwidth (" + (int)bandwidthMhz + ")");
                    }
                    break;
                // These 80+80 states need an 80+80 rate name and a bandwidth of 80 or 160. The two
                // checks log separately, so one request can produce two warnings.
                case WLAN_Gen6_ChannelBondingState.nSei80P80:
                case WLAN_Gen6_ChannelBondingState.a80:
                case WLAN_Gen6_ChannelBondingState.n80:
                case WLAN_Gen6_ChannelBondingState.ac80:
                case WLAN_Gen6_ChannelBondingState.a80P80:
                case WLAN_Gen6_ChannelBondingState.n80P80:
                case WLAN_Gen6_ChannelBondingState.ac80P80:
                case WLAN_Gen6_ChannelBondingState.ax80:
                case WLAN_Gen6_ChannelBondingState.ax80P80:
                    if (!rateBw.ToString().ToUpper().Contains("80P80"))
                    {
                        LogError("ConvertDutToScpiChannelWaveformParameters() warning: the cbState (" + cbState +
                                 ") does not support the '" + rateBw + "'");
                    }
                    if (((int)bandwidthMhz != 80) && ((int)bandwidthMhz != 160))
                    {
                        LogError("ConvertDutToScpiChannelWaveformParameters() warning: the cbState (" + cbState +
                                 ") does not support the '" + rateBw + "' bandwidth (" + (int)bandwidthMhz + ")");
                    }
                    break;
                case WLAN_Gen6_ChannelBondingState.acSei160:
                case WLAN_Gen6_ChannelBondingState.acSeicb160:
                case WLAN_Gen6_ChannelBondingState.acTsei160:
                case WLAN_Gen6_ChannelBondingState.axSei160:
                case WLAN_Gen6_ChannelBondingState.axSeicb160:
                case WLAN_Gen6_ChannelBondingState.axTsei160:
                case WLAN_Gen6_ChannelBondingState.axTqos160:
                case WLAN_Gen6_ChannelBondingState.nSei160:
                case WLAN_Gen6_ChannelBondingState.nTsei160:
                    if ((int)bandwidthMhz != 160)
                    {
                        LogError("ConvertDutToScpiChannelWaveformParameters() warning: the cbState (" + cbState +
                                 ") does not support the '" + rateBw + "' bandwidth (" + (int)bandwidthMhz + ")");
                    }
                    break;
                // These 165-linked states arrive unchanged only when the rewrite was skipped,
                // either because the single-port flag is set or because the rate was not 165 wide;
                // they then expect bandwidth 165.
                case WLAN_Gen6_ChannelBondingState.tacReg:
                case WLAN_Gen6_ChannelBondingState.aTn:
                case WLAN_Gen6_ChannelBondingState.nTac:
                case WLAN_Gen6_ChannelBondingState.acTax:
                case WLAN_Gen6_ChannelBondingState.a80P80Tn:
                case WLAN_Gen6_ChannelBondingState.n80P80Tac:
                case WLAN_Gen6_ChannelBondingState.ac80P80Tax:
                case WLAN_Gen6_ChannelBondingState.axTqos:
                case WLAN_Gen6_ChannelBondingState.ax80P80Tqos:
                    if ((int)bandwidthMhz != 165)
                    {
                        LogError("ConvertDutToScpiChannelWaveformParameters() warning: the cbState (" + cbState +
                                 ") does not support the '" + rateBw + "' bandwidth (" + (int)bandwidthMhz + ")");
                    }
                    break;
                // The half and quarter tone states expect the narrowed 10 and 5 MHz computed in
                // the rate switch.
                case (WLAN_Gen6_ChannelBondingState.axToneHalf):
                    if ((int)bandwidthMhz != 10)
                    {
                        LogError("ConvertDutToScpiChannelWaveformParameters() warning: the cbState (" + cbState +
                                 ") does not support the '" + rateBw + "' bandwidth (" + (int)bandwidthMhz + ")");
                    }
                    break;
                case (WLAN_Gen6_ChannelBondingState.axToneQuarter):
                    if ((int)bandwidthMhz != 5)
                    {
                        LogError("ConvertDutToScpiChannelWaveformParameters() warning: the cbState (" + cbState +
                                 ") does not support the '" + rateBw + "' bandwidth (" + (int)bandwidthMhz + ")");
                    }
                    break;
                default:
                    LogError("ConvertDutToScpiChannelWaveformParameters() failed: the cbState (" + cbState + ") is NOT supported");
                    return false;
            }

            // Every port gets the same settings, including the base channel as its frequency; the
            // 80+80 step below then overrides frequency and bonding per port.
            for (int i = 0; i < portCount; i++)
            {
                wlanStandard[i] = standard;
                channelBandwidthMhz[i] = bandwidthMhz;
                channelPortBonding[i] = portBonding;
                channelModulationCodingScheme[i] = modulationCodingScheme;
                channelStreamCount[i] = streamCount;
                channelGuardIntervalUsec[i] = guardIntervalUsec;
                channelLongTrainingFieldType[i] = longTrainingFieldType;
                channelSpaceTimeBlockCoding[i] = spaceTimeBlockCoding;
                channelLinkDirection[i] = linkDirection;
                channelPpduType[i] = ppduType;
                channelForwardErrorCorrection[i] = forwardErrorCorrection;
                channelDualCarrierModulation[i] = dualCarrierModulation;
                channelPeDisambiguity[i] = peDisambiguity;
                channelFreqMhz[i] = channel;
                channelPowerLevelDbm[i] = powerLevel;
            }

            /* perform 80+80 next to or subchannel transforms*/
            if (rateBw.ToString().ToUpper().Contains("80P80") && (portBonding == 0))
            {
                // Pairing runs only for 80+80 rate names with zero bonding, which includes
                // rewritten 165 MHz requests. Each pair needs one port on each segment, so an odd
                // number of active ports fails, even though the arrays were already filled.
                if ((portCountActive % 2) != 0)
                {
                    LogError("ConvertDutToScpiChannelWaveformParameters() failed: the rate (" + rateBw + ") MUST have an even number of active ports");
                    return false;
                }
                // Bit i of a bonding mask stands for port i, and both ports of a pair receive the
                // same two-bit mask.
                const UInt32 MASK_BIT = (UInt32)0x1;
                UInt32 bondingMask = 0;
                // A mask below 1 << dutPhysicalPorts has no upper-half bits, so both segments
                // share the physical ports. With 4 physical ports, 0xF is below 0x10 and takes
                // this branch, while 0x33 takes the upper-half branch.
                if (dutPortMask < (MASK_BIT << dutPhysicalPorts))
                {
                    switch (dutPortMask)
                    {
                        // Four ports: 0 and 1 stay on channel, 2 and 3 move to channel2, port 0
                        // pairs with 2 (mask 0x5) and port 1 pairs with 3 (mask 0xA).
                        case (0x000F):
                            channelFreqMhz[0] = channel;
                            channelFreqMhz[1] = channel;
                            channelFreqMhz[2] = channel2;
                            channelFreqMhz[3] = channel2;
                            channelPortBonding[0] = (MASK_BIT << 0) | (MASK_BIT << 2);
                            channelPortBonding[1] = (MASK_BIT << 1) | (MASK_BIT << 3);
                            channelPortBonding[2] = (MASK_BIT << 0) | (MASK_BIT << 2);
                            channelPortBonding[3] = (MASK_BIT << 1) | (MASK_BIT << 3);
                            break;

                        // Eight ports: the lower four stay on channel and the upper four move to
                        // channel2, with port k paired with k + 4. For example, ports 1 and 5 both
                        // get mask 0x22.
                        case (0x00FF):
                            channelFreqMhz[0] = channel;
                            channelFreqMhz[1] = channel;
                            channelFreqMhz[2] = channel;
                            channelFreqMhz[3] = channel;
                            channelFreqMhz[4] = channel2;
                            channelFreqMhz[5] = channel2;
                            channelFreqMhz[6] = channel2;
                            channelFreqMhz[7] = channel2;
                            channelPortBonding[0] = (MASK_BIT << 0) | (MASK_BIT << 4);
                            channelPortBonding[1] = (MASK_BIT << 1) | (MASK_BIT << 5);
                            channelPortBonding[2] = (MASK_BIT << 2) | (MASK_BIT << 6);
                            channelPortBonding[3] = (MASK_BIT << 3) | (MASK_BIT << 7);
                            channelPortBonding[4] = (MASK_BIT << 0) | (MASK_BIT << 4);
                            channelPortBonding[5] = (MASK_BIT << 1) | (MASK_BIT << 5);
                            channelPortBonding[6] = (MASK_BIT << 2) | (MASK_BIT << 6);
                            channelPortBonding[7] = (MASK_BIT << 3) | (MASK_BIT << 7);
                            break;

                        // Other masks pair active ports in order. The first, third and so on stay
                        // on channel and start a bonding mask; the next active port moves to
                        // channel2 and completes it. With mask 0x5, port 0 starts 0x1 and port 2
                        // completes it to 0x5, so both get 0x5. Inactive ports keep the copied
                        // values.
                        default:
                            int firstB0Channel = 0;
                            int nextToB0Counted = 0;
                            for (int i = 0; i < portCount; i++)
                            {
                                if (((MASK_BIT << i) & ((UInt32)dutPortMask)) != 0)
                                {
                                    if ((nextToB0Counted++ % 2) == 0)
                                    {
                                        channelFreqMhz[i] = channel;
                                        bondingMask = MASK_BIT << i;
                                        firstB0Channel = i;
                                    }
                                    else
                                    {
                                        channelFreqMhz[i] = channel2;
                                        bondingMask |= MASK_BIT << i;
                                        channelPortBonding[firstB0Channel] = bondingMask;
                                        channelPortBonding[i] = bondingMask;

                                    }
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // Upper-half bits are present, so each lower port i pairs with port i +
                    // dutPhysicalPorts. Only the frequency and bonding arrays are recreated, at
                    // twice the physical count; the other outputs keep their portCount length and
                    // copied values.
                    channelFreqMhz = new double[dutPhysicalPorts + dutPhysicalPorts];
                    channelPortBonding = new UInt32[dutPhysicalPorts + dutPhysicalPorts];

                    // Each active lower port must have its upper twin active, or the method fails.
                    // With 4 physical ports and mask 0x33, ports 0 and 4 get 0x11, 1 and 5 get
                    // 0x22, and 2/6 and 3/7 get 0. Every lower slot gets channel and every upper
                    // slot gets channel2.
                    for (int i = 0, j = dutPhysicalPorts; i < dutPhysicalPorts; i++)
                    {
                        if (((MASK_BIT << i) & ((UInt32)dutPortMask)) != 0)
                        {
                            if (((MASK_BIT << j) & ((UInt32)dutPortMask)) == 0)
                            {
                                LogError("ConvertDutToScpiChannelWaveformParameters() failed: the chainMask (" + (uint)chainMask +
                                         ") MUST be the same as chainMaskH (" + (uint)chainMaskH + ")");
                                return false;
                            }
                            else
                            {
                                channelPortBonding[i] = ((MASK_BIT << j) | (MASK_BIT << i));
                            }
                        }
                        else
                        {
                            channelPortBonding[i] = 0;
                        }
                        channelFreqMhz[i] = channel;
                        channelFreqMhz[j] = channel2;
                        channelPortBonding[j] = channelPortBonding[i];
                        j++;
                    }
                }
            }

            // Reached after a supported conversion, possibly with warnings logged along the way.
            return true;
        }
    }
}
