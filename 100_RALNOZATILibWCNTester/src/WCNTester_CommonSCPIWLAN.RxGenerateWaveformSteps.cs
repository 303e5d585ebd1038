/*
 * Builds the SCPI command chain that makes the tester's signal generator play a WLAN waveform
 * toward one or more DUT ports, starts that playback, and tracks per-PHY readiness in the shared
 * WlanConfigurationParameters flag arrays. RxGenerateWaveformConfigure resizes and defaults the
 * per-port parameter arrays, validates each active port, and sorts ports into bit masks by
 * standard class. It then emits one of three dialects: an ARB-file playback sequence, a short-form
 * OBVIRO chain, or a long-form chain carrying a DUT index. It marks its PHY configured, and
 * RxGenerateWaveformInitiate requires at least one such PHY, starts all configured DUT indices in
 * one call and flags their RSSI measurements valid. RxGenerateWaveformClearFlags resets both flag
 * arrays, so the working order is clear, configure each PHY, then initiate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// WLAN-related SCPI command implementation for common test client (Component Test PC).
    /// </summary>
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI,
        IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {        
        /// <summary>
        /// Resets every PHY at once by walking validConfigurationRx and clearing both flag arrays
        /// at the same index, so validMeasurementRx must be at least as long as
        /// validConfigurationRx. After this call RxGenerateWaveformInitiate throws until
        /// RxGenerateWaveformConfigure succeeds again for some PHY.
        /// </summary>
        public void RxGenerateWaveformClearFlags()
        {
            // Tracing happens only when the instance flag is on and the shared switch is at Info
            // level or above; both must be enabled to see this line.
            if (_scpiTraceEnabled)     Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] RxGenerateWaveformClearFlags(): called");

            // clear all related flags
            for (int phyIdx = 0; phyIdx < WlanConfigurationParameters.validConfigurationRx.Length; ++phyIdx)
            {
                // With this flag false the PHY is skipped by RxGenerateWaveformInitiate, which
                // only starts PHYs still marked configured.
                WlanConfigurationParameters.validConfigurationRx[phyIdx] = false;
                // Clearing the measurement flag as well marks any earlier RSSI result as stale;
                // only RxGenerateWaveformInitiate sets it true again.
                WlanConfigurationParameters.validMeasurementRx[phyIdx]   = false;
            }
        }

        /// <summary>
        /// Performs the configuration for RAW_DATA_INJECTION
        /// </summary>
        /// <param name="phyIdentifier">PHY number associated to RAW_DATA_INJECTION</param>
        /// <param name="dutPortMask"></param>
        /// <param name="wlanStandard">802.11a/b/g/n/ac etc</param>
        /// <param name="channelBandwidthHz">Rate21 set set as 2MHz</param>
        /// <param name="channelPortBonding">Port-bonding for 80+80</param>
        /// <param name="channelModulationCodingScheme">MCS OFDM 802.11a - 0-7; MCS 802.11ac/802.11ax/802.11n - 0-31 </param>
        /// <param name="channelStreamCount">1 - 4</param>
        /// <param name="channelGuardIntervalUsec">Guard interval, unit in micro second; 0.8,1.6,0.4 usec for 802.11ax; 0.4,0.8 usec for 802.11ac; 0.4,0.8 usec for 802.11n; 0.4,0.8 usec for 802.11a</param>
        /// <param name="channelLongTrainingFieldType">802.11ax field; 1,2,4 for 802.11ax</param>
        /// <param name="channelSpaceTimeBlockCoding">Enable STBC, 802.11ax,802.11ac, 802.11n</param>
        /// <param name="channelLinkDirection">Uplink or downlink, 802.11ax</param>
        /// <param name="channelPpduType">Rate21 set as SU</param>
        /// <param name="channelForwardErrorCorrection">LDPC or BCC</param>
        /// <param name="channelDualCarrierModulation">802.11ax DCM</param>
        /// <param name="channelPeDisambiguity">PE_DISAMBIGUITY BIT 0 to 4</param>
        /// <param name="ruPortMask">RU Port mask</param>
        /// <param name="ruChannelBandwidthHz">Bandwidth size; Rate21 set</param>
        /// <param name="ruTonePlan">Rate21 set as 26,52,106,242,484,996,2x996,4x996</param>
        /// <param name="ruRxMacAddress">Rx MAC address</param>
        /// <param name="ruAssociationIdentifier">Association ID</param>
        /// <param name="ruSpatialStreamCount">number of streams</param>
        /// <param name="ruForwardErrorCorrection">LDPC, BCC</param>
        /// <param name="ruModulationCodingScheme">MCS value</param>
        /// <param name="ruDualCarrierModulation">DCM- TRUE/FALSE</param>
        /// <param name="ruPowerBoostFactor">0 dB or 3 dB</param>
        /// <param name="ruPayloadLen">Payload Length</param>
        /// <param name="channelFreqHz">Frequency channel represented as a list</param>
        /// <param name="channelPowerLevelDbm">Power in Dbm for each channel</param>
        /// <param name="vsgPll">VSG payload length</param>
        /// <param name="vsgGap">VSG gap length</param>
        /// <param name="streamWithoutFreqPower">execute command with patameter that does not corresponding to setting frequency and power level</param>
        /// <returns>Command string</returns>
        /// <remarks>
        /// Note that exception may be thrown if certain configuration parameters 
        /// (wlanStandard, channelBandwidthHz and channelStreamCount) are mutually inclusive <br/>
        /// Refer to Programmers Reference
        /// </remarks>
        public string RxGenerateWaveformConfigure(int phyIdentifier, uint dutPortMask, WLAN_STANDARD[] wlanStandard, double[] channelBandwidthHz, uint[] channelPortBonding,
                                                          int[] channelModulationCodingScheme, int[] channelStreamCount, double[] channelGuardIntervalUsec,
                                                          int[] channelLongTrainingFieldType, bool[] channelSpaceTimeBlockCoding, LINK_DIRECTION[] channelLinkDirection,
                                                          PPDU_TYPE[] channelPpduType, FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection, 
                                                          bool[] channelDualCarrierModulation, bool[] channelPeDisambiguity, uint ruPortMask, double[] ruChannelBandwidthHz, 
                                                          string[] ruTonePlan, string[] ruRxMacAddress, uint[] ruAssociationIdentifier, int[] ruSpatialStreamCount, 
                                                          CodingType[] ruForwardErrorCorrection, int[] ruModulationCodingScheme, 
                                                          bool[] ruDualCarrierModulation, double[] ruPowerBoostFactor, int[] ruPayloadLen,
                                                          double[] channelFreqHz, double[] channelPowerLevelDbm,
                          int vsgPll, int vsgGap, bool streamWithoutFreqPower = false)
        {
            if (_scpiTraceEnabled)
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] RxGenerateWaveformConfigure(): called");

            // Everything, including the validation throws below, runs inside this try. A failure
            // before the flag reset further down leaves this PHY's validConfigurationRx as it was,
            // a failure after it leaves the flag false, and either way the caller sees a
            // WCNCustomException.
            try
            {
                // Local copy of the DUT port mask; bit i selects port slot i for every per-port
                // command built below.
                var dutMask = dutPortMask;
                // Resource-unit commands are emitted only when the RU port mask overlaps the DUT
                // port mask. For example, dutPortMask 0b0011 with ruPortMask 0b0100 gives 0 and no
                // RU commands, while ruPortMask 0b0010 gives 2 and enables them.
                var hasRu = (dutMask & ruPortMask) != 0;
                // maskCount is the number of port slots the loop below visits and the length the
                // channel arrays are brought to; slot i is tested against bit i of dutMask.
                var maskCount = MaskTotalCount(dutMask);

            // adjust the original arrays of parameters to those that are "exclusive" for certain WLAN Standard or Rate-21
                FillArrayElements(maskCount, ref wlanStandard);
                // Each array is passed by ref so FillArrayElements can replace it with one sized
                // for maskCount. Later code indexes all of these by port slot up to maskCount-1.
                // The RU arrays other than the tone plan are not passed here and are later used
                // with their own lengths.
                FillArrayElements(maskCount, ref channelBandwidthHz);
                FillArrayElements(maskCount, ref channelPortBonding);
                FillArrayElements(maskCount, ref channelModulationCodingScheme);
                FillArrayElements(maskCount, ref channelStreamCount);
                FillArrayElements(maskCount, ref channelGuardIntervalUsec);
                FillArrayElements(maskCount, ref channelLongTrainingFieldType);
                FillArrayElements(maskCount, ref channelSpaceTimeBlockCoding);
                FillArrayElements(maskCount, ref channelLinkDirection);
                FillArrayElements(maskCount, ref channelPpduType);
                FillArrayElements(maskCount, ref channelForwardErrorCorrection);
                FillArrayElements(maskCount, ref channelDualCarrierModulation);
                FillArrayElements(maskCount, ref channelPeDisambiguity);
                FillArrayElements(maskCount, ref channelFreqHz);
                FillArrayElements(maskCount, ref channelPowerLevelDbm);

                // Receives each slot's standard text from SetDefaultChannelWaveformValues and
                // becomes the value list of the STANdard command.
                var channelStandards = new string[maskCount];
                // Holds the combined port-bonding masks of 80+80 ports, packed from index 0 in the
                // order the ports are found rather than indexed by port slot.
                var channelPortBondings = new uint[maskCount];
                // Each of these is a bit mask over port slots: bit i is set when active port i
                // uses a standard of that class. For example, active CW ports 0 and 2 give
                // wlanStandard_0 = 0b101 = 5. The masks later decide which SCPI parameters are
                // emitted at all.
                uint wlanStandard_0 = 0, wlanStandard_B = 0, wlanStandard_A = 0, 
                    wlanStandard_11AX = 0, wlanStandard_OFDMA = 0, wlanStandard_80P80 = 0;
                // Next free index in channelPortBondings, which also counts the 80+80 ports seen
                // so far.
                uint adjacentChanCount = 0;
                // Kept as uint so the shifted masks combine with dutMask and the bonding values
                // without conversions.
                uint bit = 1;

                // Every slot, active or not, receives its defaults, but only slots whose bit is
                // set in dutMask are validated and classified. For dutMask 0b0101 and maskCount 3,
                // slots 0 and 2 are checked and slot 1 is only defaulted.
                for (int portIdx = 0; portIdx < maskCount; ++portIdx)
                {
                    // default any Rate21 or WLAN Standard dependent values
                    SetDefaultChannelWaveformValues(wlanStandard[portIdx], ref channelStandards[portIdx], 
                        ref channelBandwidthHz[portIdx], ref channelModulationCodingScheme[portIdx], ref channelStreamCount[portIdx], 
                        ref channelGuardIntervalUsec[portIdx], ref channelLongTrainingFieldType[portIdx], 
                        ref channelSpaceTimeBlockCoding[portIdx], ref channelForwardErrorCorrection[portIdx], 
                        ref channelDualCarrierModulation[portIdx], ref channelPeDisambiguity[portIdx]);
                    
                    // determine active port/standard usage
                    if ((dutMask >> portIdx & 1) != 0)
                    {                        
                        // Classification works on substrings of the upper-cased enum name, so one
                        // name can set bits in several masks. For example, a name containing both
                        // 11AX and OFDMA marks the port in wlanStandard_11AX and in
                        // wlanStandard_OFDMA.
                        var channelStandard = wlanStandard[portIdx].ToString().ToUpper();
                        
                        //Check whether the WLAN standard and channel bandwidth are configured valid
                        CheckWlanBandwidthError(wlanStandard[portIdx], 
                                                channelBandwidthHz[portIdx]); 

                        // The stream-count check receives the whole DUT mask, not just this port,
                        // so its outcome can depend on which other ports are active.
                        CheckMaskVsStreamCountError(dutMask, wlanStandard[portIdx], 
                                                channelStreamCount[portIdx]);

                        // Validation runs only for active ports and before any command text is
                        // built, so one invalid port aborts the whole call with nothing sent and
                        // no flag changed.
                        CheckWaveformVsStreamCountError(wlanStandard[portIdx], 
                                                        channelStreamCount[portIdx]);

                        // CW names feed wlanStandard_0 and names containing 11B_ feed
                        // wlanStandard_B. The exact name 11A, or a name containing 11A_, feeds
                        // wlanStandard_A, which keeps names such as 11AX or 11AC out of the 11a
                        // class.
                        if (channelStandard.Contains("CW"))
                            wlanStandard_0 |= bit << portIdx;
                        if (channelStandard.Contains("11B_"))
                            wlanStandard_B |= bit << portIdx;
                        //checked for "11A" and "11A_" standard 
                        if (channelStandard.Equals("11A")|| channelStandard.Contains("11A_"))
                            wlanStandard_A |= bit << portIdx;
                        if (channelStandard.Contains("11AX"))
                            wlanStandard_11AX |= bit << portIdx;
                        // OFDMA ports form the mask that later selects which slots carry an RU
                        // tone plan.
                        if (channelStandard.Contains("OFDMA"))
                            wlanStandard_OFDMA |= bit << portIdx;

                        // An 80+80 port must name a partner through channelPortBonding. The three
                        // checks below reject a missing partner, a port-plus-partner mask that
                        // MaskActiveCount counts as fewer than two, and a partner outside dutMask.
                        if (channelStandard.Contains("80P80"))
                        {
                            // For example, port 0 with bonding 0 fails here before the other
                            // checks run.
                            if (channelPortBonding[portIdx] == 0)
                                throw new WCNCustomException("RxGenerateWaveformConfigure() failed: the 80+80 rate must specify the port-bonding for port-mask "
                                    + (bit << portIdx));
                            // Port 0 (mask 1) with bonding 2 combines to 3, two ports; a bonding
                            // of 1 would combine to 1 again, a single port.
                            if (MaskActiveCount(bit << portIdx | channelPortBonding[portIdx]) < 2)
                                throw new WCNCustomException("RxGenerateWaveformConfigure() failed: the 80+80 rate must use TWO bonded ports; port-mask "
                                    + (bit << portIdx) + " port-bonding (" + (bit << portIdx | channelPortBonding[portIdx]) + ") is NOT two bonded ports");
                            // The bonding must lie fully inside dutMask. With dutMask 0b0011 and
                            // bonding 2, 3 & 2 = 2 passes; with dutMask 0b0101, 5 & 2 = 0 and the
                            // call fails.
                            if ((dutMask & channelPortBonding[portIdx]) != channelPortBonding[portIdx])
                                throw new WCNCustomException("RxGenerateWaveformConfigure() failed: the 80+80 rate portBonding (" + channelPortBonding[portIdx]
                                    + ") is NOT a subset of port mask (" + dutMask + ")");

                            // Recorded only after all three checks pass, so a rejected port never
                            // enters the PBON mask.
                            wlanStandard_80P80 |= bit << portIdx;

                            // Port 0 bonded to port 1 stores 3 at the next free index. Because the
                            // loop runs upward, the packed entries follow the set bits of
                            // wlanStandard_80P80 from low to high.
                            channelPortBondings[adjacentChanCount++] |= bit << portIdx | channelPortBonding[portIdx];
                        }
                        else
                        {
                            channelPortBonding[portIdx] = 0; // just in case a value is set for port-bonding, although channel bandwidth is NOT 80+80
                        }
                    }
                }

                // The tone-plan array is sized from the OFDMA ports rather than from maskCount,
                // because the RUTP command is built against the wlanStandard_OFDMA mask.
                var ruMaskCount = MaskTotalCount(wlanStandard_OFDMA);
                FillArrayElements(ruMaskCount, ref ruTonePlan);

            // set the VSG port mask
                SetVsgPortMask(dutMask, ":WLAN");

            // configure WLAN waveform playback from ARB file
                var command = new StringBuilder();
                // Three dialects follow, chosen by instance settings: the ARB-file branch when
                // _scpi2Cmw is set, otherwise the short form when _scpiForm is false and the long
                // form when it is true. Only the short and long forms use the per-port arrays; the
                // ARB branch reads slot 0 alone.
                if (_scpi2Cmw)
                {
                    // set ARB file path  
                    command.Append(":SOURce:GPRF:GEN:BBMode ARB;");
                    // The quoted path is opened here and closed after the file name is appended,
                    // so each standard branch below appends only the bare file name.
                    command.Append(":SOURce:GPRF:GEN:ARB:FILE \"C:\\ProgramData\\Rohde-Schwarz\\CMW\\Data\\waveform\\library1\\");

                    var channelStandard = wlanStandard[0].ToString().ToUpper();
                    // Bandwidth in whole MHz, truncated: 20e6 Hz gives 20 and 80e6 gives 80.
                    var bandwidth = (int) (channelBandwidthHz[0] / 1000000);
                    // Stays 0 unless the 11ac, 11ax or 11n branch copies the slot 0 MCS into it.
                    var mcs = 0;
                        // For 11a the MCS codes 10 to 17 choose the RATE06 through RATE54 files,
                        // one code per file in rising order.
                        if (channelStandard.Equals("11A")||channelStandard.Contains("11A_"))
                        {
                            switch (channelModulationCodingScheme[0])
                            {
                                case 10: 
                                    command.Append("WLAN_11a_RATE06_LEN1000.wv");
                                    break;
                                case 11: 
                                    command.Append("WLAN_11a_RATE09_LEN1000.wv");
                                    break;
                                case 12: 
                                    command.Append("WLAN_11a_RATE12_LEN1000.wv");
                                    break;
                                case 13: 
                                    command.Append("WLAN_11a_RATE18_LEN1000.wv");
                                    break;
                                case 14: 
                                    command.Append("WLAN_11a_RATE24_LEN1000.wv");
                                    break;
                                case 15: 
                                    command.Append("WLAN_11a_RATE36_LEN1000.wv");
                                    break;
                                case 16: 
                                    command.Append("WLAN_11a_RATE48_LEN1000.wv");
                                    break;
                                case 17: 
                                    command.Append("WLAN_11a_RATE54_LEN1000.wv");
                                    break;
                            }
                        }
                    // The 11a block above is a separate if. This chain tests 11AC before 11AX and
                    // 11N, and 11B last. For example, 11ac at 80 MHz with MCS 9 gives
                    // WLAN_11ac_VHT_BW80_MCS9_LEN1000.wv.
                    if (channelStandard.Contains("11AC"))
                    {
                        mcs = channelModulationCodingScheme[0];
                        command.Append("WLAN_11ac_VHT_BW");
                        command.Append(bandwidth.ToString());
                        command.Append("_MCS");
                        command.Append(mcs.ToString());
                        command.Append("_LEN1000.wv");
                    }
                    else if (channelStandard.Contains("11AX"))
                    {
                        // With 80 MHz, LTF type 2, guard interval 0.8 us and MCS 7, the name
                        // becomes WLAN_11ax_HE_SU_BW80_2xLTF_GI08_MCS7_LEN4096_LDPC.wv.
                        mcs = channelModulationCodingScheme[0];
                        command.Append("WLAN_11ax_HE_SU_BW");
                        command.Append(bandwidth.ToString());
                        command.Append("_");
                        command.Append(channelLongTrainingFieldType[0].ToString());
                        command.Append("xLTF_GI");
                        // Guard interval in tenths of a microsecond, padded to two digits: 0.8 us
                        // gives 8 and is written as 08, while 3.2 us gives 32.
                        var gi = (int) (channelGuardIntervalUsec[0] * 10);
                        command.Append(gi.ToString("D" + 2));
                        command.Append("_MCS");
                        command.Append(mcs.ToString());
                        command.Append("_LEN4096_LDPC.wv");
                    }
                    else if (channelStandard.Contains("11N"))
                    {
                        // For example, 40 MHz with MCS 3 gives
                        // WLAN_11n_HT_MF_BW40_MCS3_LEN1024.wv.
                        mcs = channelModulationCodingScheme[0];
                        command.Append("WLAN_11n_HT_MF_BW");
                        command.Append(bandwidth.ToString());
                        command.Append("_MCS");
                        command.Append(mcs.ToString());
                        command.Append("_LEN1024.wv");
                    }
                    else if (channelStandard.Contains("11B"))
                    {
                        // 11b files are chosen by exact enum name, each short or long variant of a
                        // rate mapping to one file; bandwidth and MCS play no part here.
                        if (channelStandard.Equals("RATE_11B_SHORT_11_MBPS"))
                            command.Append("WLAN_11b_SHORT_RATE11_LEN1024.wv");
                        else if (channelStandard.Equals("RATE_11B_SHORT_5_5_MBPS"))
                            command.Append("WLAN_11b_SHORT_RATE05_5_LEN1024.wv");
                        else if (channelStandard.Equals("RATE_11B_SHORT_2_MBPS"))
                            command.Append("WLAN_11b_SHORT_RATE02_LEN1024.wv");
                        else if (channelStandard.Equals("RATE_11B_LONG_11_MBPS"))
                            command.Append("WLAN_11b_LONG_RATE11_LEN1024.wv");
                        else if (channelStandard.Equals("RATE_11B_LONG_5_5_MBPS"))
                            command.Append("WLAN_11b_LONG_RATE05_5_LEN1024.wv");
                        else if (channelStandard.Equals("RATE_11B_LONG_2_MBPS"))
                            command.Append("WLAN_11b_LONG_RATE02_LEN1024.wv");
                        else if (channelStandard.Equals("RATE_11B_LONG_1_MBPS"))
                            command.Append("WLAN_11b_LONG_RATE01_LEN1024.wv");
                    }
                    // Closes the quoted ARB path before the trigger command is chained on.
                    command.Append("\"");
                    command.Append(_scpiConcatenationToken);

                    // trigger playback
                    command.Append(":TRIGger:GPRF:GEN:ARB:MANual:EXECute");
                }
                else if (!_scpiForm)
                {
                    // use legacy short-form implementation
                    command.Append(":OBVIRO:WLAN:SOUR:PAR:STAN");
                    // In short form each header ends with _scpiPmas before the space and the value
                    // list; the long form below appends :PMASk plus _scpiDutIndex instead.
                    command.Append(_scpiPmas);
                    command.Append(" ");
                    // STANdard is sent in every short-form call, carrying the channelStandards
                    // text for the bits set in dutMask.
                    AppendBitMaskTextParameters(command, dutMask, channelStandards);

                    command.Append(_scpiConcatenationToken);
                    command.Append(":OBVIRO:WLAN:SOUR:FREQ:BWID");
                    command.Append(_scpiPmas);
                    command.Append(" ");
                    AppendBitMaskParameters(command, dutMask, channelBandwidthHz);

                    // Each block ends with the concatenation token, so the next optional block can
                    // begin directly and a skipped block leaves no gap in the chain.
                    command.Append(_scpiConcatenationToken);
                    // PBON is sent only when at least one active port uses 80+80, carrying the
                    // packed bonding masks as its values.
                    if (wlanStandard_80P80 != 0)
                    {
                        command.Append(":OBVIRO:WLAN:SOUR:PBON");
                        command.Append(_scpiPmas);
                        command.Append(" ");
                        AppendActiveMaskParameters(command, wlanStandard_80P80, channelPortBondings);

                        command.Append(_scpiConcatenationToken);
                    }

                    // these parameters are not applicable for CW/T because of uncertainty from simulator for MCS, GINT, NSS etc. 
                    // as well as DCM, FEC, STBC and MinBW
                    if (wlanStandard_0 == 0)
                    {
                        // The condition is tested on the combined masks, so any active 11b or 11a
                        // port removes MCS for all ports. For example, dutMask 0b0011 with an 11b
                        // port 0 and an 11ax port 1 sends no MCS at all.
                        if (wlanStandard_B == 0 && wlanStandard_A == 0)
                        {
                            command.Append(":OBVIRO:WLAN:SOUR:MCS");
                            command.Append(_scpiPmas);
                            command.Append(" ");
                            AppendBitMaskParameters(command, dutMask, channelModulationCodingScheme);

                            command.Append(_scpiConcatenationToken);
                        } 
                        
                        // NSS and GINT are sent for every non-CW configuration, even when 11a or
                        // 11b ports are present.
                        command.Append(":OBVIRO:WLAN:SOUR:NSS");
                        command.Append(_scpiPmas);
                        command.Append(" ");
                        AppendBitMaskParameters(command, dutMask, channelStreamCount);

                        command.Append(_scpiConcatenationToken);
                        command.Append(":OBVIRO:WLAN:SOUR:GINT");
                        command.Append(_scpiPmas);
                        command.Append(" ");
                        AppendBitMaskParameters(command, dutMask, channelGuardIntervalUsec);

                        command.Append(_scpiConcatenationToken);
                        // LTF type is sent only when some active port is 11ax, but it then carries
                        // values for all ports in dutMask.
                        if (wlanStandard_11AX != 0)
                        {
                            command.Append(":OBVIRO:WLAN:SOUR:LTFT");
                            command.Append(_scpiPmas);
                            command.Append(" ");
                            AppendBitMaskParameters(command, dutMask, channelLongTrainingFieldType);

                            command.Append(_scpiConcatenationToken);
                        }
                        command.Append(":OBVIRO:WLAN:SOUR:LINK");
                        command.Append(_scpiPmas);
                        command.Append(" ");
                        AppendBitMaskParameters(command, dutMask, channelLinkDirection);

                        command.Append(_scpiConcatenationToken);
                        // This block does not end with the token. Each later block starts with one
                        // instead, so the chain stays separated whether or not FEC is sent.
                        command.Append(":OBVIRO:WLAN:SOUR:PPDU");
                        command.Append(_scpiPmas);
                        command.Append(" ");
                        AppendBitMaskParameters(command, dutMask, channelPpduType);

                        // FEC and STBC share the 11a/11b exclusion used for MCS; DCM additionally
                        // needs an 11ax port.
                        if (wlanStandard_B == 0 && wlanStandard_A == 0)
                        {
                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOUR:FEC");
                            command.Append(_scpiPmas);
                            command.Append(" ");
                            AppendBitMaskParameters(command, dutMask, channelForwardErrorCorrection);

                            if (wlanStandard_11AX != 0)
                            {
                                command.Append(_scpiConcatenationToken);
                                command.Append(":OBVIRO:WLAN:SOUR:DCM");
                                command.Append(_scpiPmas);
                                command.Append(" ");
                                AppendBitMaskParameters(command, dutMask, channelDualCarrierModulation);
                            }

                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOUR:STBC");
                            command.Append(_scpiPmas);
                            command.Append(" ");
                            AppendBitMaskParameters(command, dutMask, channelSpaceTimeBlockCoding);
                        }

                        // RU values use ruPortMask and each RU array's own length rather than
                        // maskCount, since those arrays were not resized above; only the tone plan
                        // is tied to the OFDMA port mask.
                        if (hasRu)
                        {
                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOUR:RUTP");
                            command.Append(_scpiPmas);
                            command.Append(" ");
                            // Tone plans are listed against the OFDMA mask rather than dutMask, so
                            // only OFDMA ports get values. For dutMask 0b0011 with only port 1
                            // OFDMA, the mask used is 0b0010.
                            AppendBitMaskTextParameters(command, wlanStandard_OFDMA, ruTonePlan);

                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOUR:RUN:MACA");
                            command.Append(_scpiPmas);
                            command.Append(" ");
                            AppendMaskCountTextParameters(command, ruPortMask, ruRxMacAddress.Length, ruRxMacAddress);

                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOUR:RUN:MCS");
                            command.Append(_scpiPmas);
                            command.Append(" ");
                            AppendMaskCountParameters(command, ruPortMask, ruModulationCodingScheme.Length, ruModulationCodingScheme);

                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOUR:RUN:NSS");
                            command.Append(_scpiPmas);
                            command.Append(" ");
                            AppendMaskCountParameters(command, ruPortMask, ruSpatialStreamCount.Length, ruSpatialStreamCount);

                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOUR:RUN:FEC");
                            command.Append(_scpiPmas);
                            command.Append(" ");
                            AppendMaskCountParameters(command, ruPortMask, ruForwardErrorCorrection.Length, ruForwardErrorCorrection);

                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOUR:RUN:DCM");
                            command.Append(_scpiPmas);
                            command.Append(" ");
                            AppendMaskCountParameters(command, ruPortMask, ruDualCarrierModulation.Length, ruDualCarrierModulation);

                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOUR:RUN:POW:BOOS");
                            command.Append(_scpiPmas);
                            command.Append(" ");
                            AppendMaskCountParameters(command, ruPortMask, ruPowerBoostFactor.Length, ruPowerBoostFactor);

                            command.Append(_scpiConcatenationToken);
                            // Association IDs are sent only when the first entry is positive. The
                            // count passed is ruModulationCodingScheme.Length, not the length of
                            // ruAssociationIdentifier.
                            if (ruAssociationIdentifier[0] > 0)
                            {
                                command.Append(":OBVIRO:WLAN:SOUR:RUN:AID");
                                command.Append(_scpiPmas);
                                command.Append(" ");
                                AppendMaskCountParameters(command, ruPortMask, ruModulationCodingScheme.Length, ruAssociationIdentifier);

                                command.Append(_scpiConcatenationToken);
                            }

                            // Payload length is likewise sent only when its first entry is
                            // positive, this time with its own length as the count. The long form
                            // below has no AID or payload-length commands.
                            if(ruPayloadLen[0] > 0)
                            {
                                command.Append(":OBVIRO:WLAN:SOUR:RUN:PLL");
                                command.Append(_scpiPmas);
                                command.Append(" ");
                                AppendMaskCountParameters(command, ruPortMask, ruPayloadLen.Length, ruPayloadLen);

                                command.Append(_scpiConcatenationToken);
                            }
                        }
                    }

                    // do configure frequency and power only if explicitly requested
                    if (!streamWithoutFreqPower)
                    {
                        // Frequency and power come last so they can be left out as one unit when
                        // streamWithoutFreqPower is true.
                        command.Append(_scpiConcatenationToken);
                        command.Append(":OBVIRO:WLAN:SOUR:FREQ");
                        command.Append(_scpiPmas);
                        command.Append(" ");
                        AppendBitMaskParameters(command, dutMask, channelFreqHz);

                        command.Append(_scpiConcatenationToken);
                        command.Append(":OBVIRO:WLAN:SOUR:POW");
                        command.Append(_scpiPmas);
                        command.Append(" ");
                        AppendBitMaskParameters(command, dutMask, channelPowerLevelDbm);
                    }

                    // The VSG payload-length and gap commands depend only on the slot 0 standard
                    // and need both values non-zero. For example, vsgPll 1000 with vsgGap 0 sends
                    // neither command.
                    var channelStandard = wlanStandard[0].ToString().ToUpper();
                    if (vsgPll != 0 && vsgGap != 0 &&
                        (channelStandard.Contains("11AX") || channelStandard.Contains("11AC") || channelStandard.Contains("11N")))
                    {
                        command.Append(_scpiConcatenationToken);
                        command.Append(":OBVIRO:WLAN:SOUR:WAVE:PLL:PMAS");
                        command.Append(_scpiDutIndex);
                        // The value list is a fixed mask of 1 followed by the number.
                        command.Append(" 1,");
                        command.Append(vsgPll.ToString());
                        command.Append(_scpiConcatenationToken);
                        command.Append(":OBVIRO:WLAN:SOUR:WAVE:GAP:PMAS");
                        command.Append(_scpiDutIndex);
                        command.Append(" 1,");
                        command.Append(vsgGap.ToString());
                    }
                }
                else // _scpiForm == true
                {
                    // use SCPI long form with DUT index
                    command.Append(":OBVIRO:WLAN:SOURce:PARameters:STANdard:PMASk");
                    // Long form puts :PMASk in the header and then appends the DUT index, where
                    // the short form appends _scpiPmas.
                    command.Append(_scpiDutIndex);
                    command.Append(" ");
                    AppendBitMaskTextParameters(command, dutMask, channelStandards);

                    command.Append(_scpiConcatenationToken);
                    command.Append(":OBVIRO:WLAN:SOURce:FREQuency:BWIDth:PMASk");
                    command.Append(_scpiDutIndex);
                    command.Append(" ");
                    AppendBitMaskParameters(command, dutMask, channelBandwidthHz);

                    command.Append(_scpiConcatenationToken);
                    if (wlanStandard_80P80 != 0)
                    {
                        command.Append(":OBVIRO:WLAN:SOURce:PBONd:PMASk");
                        command.Append(_scpiDutIndex);
                        command.Append(" ");
                        AppendActiveMaskParameters(command, wlanStandard_80P80, channelPortBondings);

                        command.Append(_scpiConcatenationToken);
                    }

                    // these parameters are not applicable for CW/T because of uncertainty from simulator for MCS, GINT, NSS etc. 
                    // as well as DCM, FEC, STBC and MinBW
                    if (wlanStandard_0 == 0)
                    {
                        // Same inclusion rules as the short form: a CW port suppresses all
                        // modulation blocks, 11a or 11b ports suppress MCS, FEC, DCM and STBC, and
                        // 11ax ports enable LTF type and DCM.
                        if (wlanStandard_B == 0 && wlanStandard_A == 0)
                        {
                            command.Append(":OBVIRO:WLAN:SOURce:FBWidth:MCS:PMASk");
                            command.Append(_scpiDutIndex);
                            command.Append(" ");
                            AppendBitMaskParameters(command, dutMask, channelModulationCodingScheme);

                            command.Append(_scpiConcatenationToken);
                        }

                        command.Append(":OBVIRO:WLAN:SOURce:FBWidth:NSS:PMASk");
                        command.Append(_scpiDutIndex);
                        command.Append(" ");
                        AppendBitMaskParameters(command, dutMask, channelStreamCount);
                        
                        command.Append(_scpiConcatenationToken);
                        command.Append(":OBVIRO:WLAN:SOURce:GINTerval:PMASk");
                        command.Append(_scpiDutIndex);
                        command.Append(" ");
                        AppendBitMaskParameters(command, dutMask, channelGuardIntervalUsec);

                        command.Append(_scpiConcatenationToken);
                        if (wlanStandard_11AX != 0)
                        {
                            command.Append(":OBVIRO:WLAN:SOURce:LTFType:PMASk");
                            command.Append(_scpiDutIndex);
                            command.Append(" ");
                            AppendBitMaskParameters(command, dutMask, channelLongTrainingFieldType);

                            command.Append(_scpiConcatenationToken);
                        }
                        command.Append(":OBVIRO:WLAN:SOURce:LINK:PMASk");
                        command.Append(_scpiDutIndex);
                        command.Append(" ");
                        AppendBitMaskParameters(command, dutMask, channelLinkDirection);

                        command.Append(_scpiConcatenationToken);
                        command.Append(":OBVIRO:WLAN:SOURce:PPDU:PMASk");
                        command.Append(_scpiDutIndex);
                        command.Append(" ");
                        AppendBitMaskParameters(command, dutMask, channelPpduType);
                        
                        if (wlanStandard_B == 0 && wlanStandard_A == 0)
                        {
                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOURce:FBWidth:FEC:PMASk");
                            command.Append(_scpiDutIndex);
                            command.Append(" ");
                            AppendBitMaskParameters(command, dutMask, channelForwardErrorCorrection);
                            
                            if (wlanStandard_11AX != 0)
                            {
                                command.Append(_scpiConcatenationToken);
                                command.Append(":OBVIRO:WLAN:SOURce:FBWidth:DCM:PMASk");
                                command.Append(_scpiDutIndex);
                                command.Append(" ");
                                AppendBitMaskParameters(command, dutMask, channelDualCarrierModulation);
                            }

                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOURce:FBWidth:STBC:PMASk");
                            command.Append(_scpiDutIndex);
                            command.Append(" ");
                            AppendBitMaskParameters(command, dutMask, channelSpaceTimeBlockCoding);
                        }

                        // In long form the RU blocks end with power boost.
                        if (hasRu)
                        {
                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOURce:RUTPlan:PMASk");
                            command.Append(_scpiDutIndex);
                            command.Append(" ");
                            AppendBitMaskTextParameters(command, wlanStandard_OFDMA, ruTonePlan);

                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOURce:RUNit:MACAddress:PMASk");
                            command.Append(_scpiDutIndex);
                            command.Append(" ");
                            AppendMaskCountTextParameters(command, ruPortMask, ruRxMacAddress.Length, ruRxMacAddress);

                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOURce:RUNit:MCS:PMASk");
                            command.Append(_scpiDutIndex);
                            command.Append(" ");
                            AppendMaskCountParameters(command, ruPortMask, ruModulationCodingScheme.Length, ruModulationCodingScheme);

                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOURce:RUNit:NSS:PMASk");
                            command.Append(_scpiDutIndex);
                            command.Append(" ");
                            AppendMaskCountParameters(command, ruPortMask, ruSpatialStreamCount.Length, ruSpatialStreamCount);

                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOURce:RUNit:FEC:PMASk");
                            command.Append(_scpiDutIndex);
                            command.Append(" ");
                            AppendMaskCountParameters(command, ruPortMask, ruForwardErrorCorrection.Length, ruForwardErrorCorrection);

                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOURce:RUNit:DCM:PMASk");
                            command.Append(_scpiDutIndex);
                            command.Append(" ");
                            AppendMaskCountParameters(command, ruPortMask, ruDualCarrierModulation.Length, ruDualCarrierModulation);

                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOURce:RUNit:POWer:BOOSt:PMASk");
                            command.Append(_scpiDutIndex);
                            command.Append(" ");
                            AppendMaskCountParameters(command, ruPortMask, ruPowerBoostFactor.Length, ruPowerBoostFactor);
                        }
                    }
                    // do configure channel frequency and power level only if explicitly requested
                    if (!streamWithoutFreqPower)
                    {
                        command.Append(_scpiConcatenationToken);
                        command.Append(":OBVIRO:WLAN:SOURce:FREQuency:CENTer:PMASk");
                        command.Append(_scpiDutIndex);
                        command.Append(" ");
                        AppendBitMaskParameters(command, dutMask, channelFreqHz);

                        command.Append(_scpiConcatenationToken);
                        command.Append(":OBVIRO:WLAN:SOURce:POWer:LEVel:PMASk");
                        command.Append(_scpiDutIndex);
                        command.Append(" ");
                        AppendBitMaskParameters(command, dutMask, channelPowerLevelDbm);
                    }

                    var channelStandard = wlanStandard[0].ToString().ToUpper();
                    // Same VSG condition as in the short form, split into two ifs; only the header
                    // text differs.
                    if (vsgPll != 0 && vsgGap != 0)
                    {
                        if (channelStandard.Contains("11AX") || channelStandard.Contains("11AC") || channelStandard.Contains("11N"))
                        {
                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOUR:WAVE:PLL:PMASk");
                            command.Append(_scpiDutIndex);
                            command.Append(" 1,");
                            command.Append(vsgPll.ToString());
                            command.Append(_scpiConcatenationToken);
                            command.Append(":OBVIRO:WLAN:SOUR:WAVE:GAP:PMASk");
                            command.Append(_scpiDutIndex);
                            command.Append(" 1,");
                            command.Append(vsgGap.ToString());
                        }
                    }
                }
                            
            //clear configuration flags as early as possible
                WlanConfigurationParameters.validConfigurationRx[phyIdentifier] = false;
                // Both flags drop before sending, so if SendCommand throws, the PHY stays
                // unconfigured and RxGenerateWaveformInitiate will not start it. phyIdentifier
                // must be a valid index into both arrays, or the call fails here.
                WlanConfigurationParameters.validMeasurementRx[phyIdentifier] = false;

                // With streamWithoutFreqPower true the assembled text is only returned, not sent,
                // yet the PHY is still marked configured below.
                if (!streamWithoutFreqPower)
                {
                    SendCommand(command);                
                }

            //mark a valid configuration for later RxGenerateWaveformInitiate
                WlanConfigurationParameters.validConfigurationRx[phyIdentifier] = true;

                // Returns the full chained command text whether or not it was sent.
                return command.ToString();
            }
            catch (Exception ex)
            {
                // The wrapper uses ex.ToString(), so the message carries the inner exception's
                // type, message and stack trace, including those of the validation exceptions
                // thrown above.
                throw new WCNCustomException("RxGenerateWaveformConfigure() failed: " + ex);
            }
        }

        /// <summary>
        /// Performs the pending SCPI command to commence the RAW_DATA_INJECTION
        /// for the specified PHY
        /// - As a prerequisite, method RxGenerateWaveformConfigure must had been performed
        ///   to configure the specified PHY
        /// </summary>
        public void RxGenerateWaveformInitiate()
        {
            if (_scpiTraceEnabled)     Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] RxGenerateWaveformInitiate(): called");

            // consolidate all configured DUT indices to a single command
            var phyCount = WlanConfigurationParameters.validConfigurationRx.Length;
            // The first pass only checks whether any PHY is configured; no flag changes before
            // this check.
            var isConfigured = false;
            for (int phyIdx = 0; phyIdx < phyCount; ++phyIdx)
                if (WlanConfigurationParameters.validConfigurationRx[phyIdx])
                {
                    isConfigured = true;
                    break;
                }

            // Failing here leaves every measurement flag as it was.
            if (!isConfigured)
                throw new WCNCustomException("RxGenerateWaveformInitiate() failed: NO configuration to initiate");

            // The second pass collects, in PHY order, the DUT index and the PHY number of each
            // configured PHY. For example, PHYs 0 and 2 configured with phyDutIndex {1, 1, 2} give
            // dutIndexList {1, 2} and phyList {0, 2}.
            var dutIndexList = new List<int>();
            var phyList = new List<int>();
            for (int phyIdx = 0; phyIdx < phyCount; ++phyIdx)
            {
                if (WlanConfigurationParameters.validConfigurationRx[phyIdx])
                {
                    dutIndexList.Add(WlanConfigurationParameters.phyDutIndex[phyIdx]);
                    phyList.Add(phyIdx);
                }
            }
            // Arrays are taken so the DUT indices go to VsgInitiateDutIndexList in one piece and
            // the PHY numbers can be walked before and after that call.
            var dutIndexArray = dutIndexList.ToArray();
            var phyArray = phyList.ToArray();

            // clear all related flags as early as possible
            phyCount = phyArray.Length;
            for (int phyIdx = 0; phyIdx < phyCount; ++phyIdx)
            {
                // Measurement flags of the PHYs being started drop first, so a failure in
                // VsgInitiateDutIndexList leaves them false. validConfigurationRx is not cleared,
                // so a later call starts the same PHYs again.
                WlanConfigurationParameters.validMeasurementRx[phyArray[phyIdx]] = false;
            }

            // All configured DUT indices are started in a single call rather than one call per
            // PHY.
            VsgInitiateDutIndexList(dutIndexArray);

            // set flags to indicate available RSSI measurement
            phyCount = phyArray.Length;
            for (int phyIdx = 0; phyIdx < phyCount; ++phyIdx)
            {
                // Only after the start call returns do the started PHYs report a usable RSSI
                // measurement; PHYs that were not configured keep their flags unchanged.
                WlanConfigurationParameters.validMeasurementRx[phyArray[phyIdx]] = true;
            }            
        }
    }
}
