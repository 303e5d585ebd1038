/*
 * Configures a signal generator to play a WLAN waveform on the ports chosen by dutPortMask, then
 * reports the instrument's error queues through errorQueue. The per-port arrays are first padded
 * to the port count and given default values. Each selected port is then checked and sorted by its
 * standard into bit masks (CW, 11b, legacy 11a, 11ax, OFDMA, 80+80 bonded), and those masks decide
 * which settings go into one concatenated SCPI string. That string takes one of three dialects: an
 * ARB-file form when _scpi2Cmw is set, short QCOM mnemonics, or long QCOM mnemonics. Every path
 * clears the Rx validity flags for phyIdentifier before sending and sets them again only if the
 * post-test error check passes. Any exception is rethrown as WCNCustomException after whatever
 * error-queue entries were collected have been copied into errorQueue.
 */
using System;
using System.Text;
using System.Diagnostics;


namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPIWLAN
    {
        public void RxGenerateWaveform(
            int phyIdentifier,
            uint dutPortMask,
            WLAN_STANDARD[] wlanStandard,
            double[] channelBandwidthHz,
            uint[] channelPortBonding,
            int[] channelModulationCodingScheme,
            int[] channelStreamCount,
            double[] channelGuardIntervalUsec,
            int[] channelLongTrainingFieldType,
            bool[] channelSpaceTimeBlockCoding,
            LINK_DIRECTION[] channelLinkDirection,
            PPDU_TYPE[] channelPpduType,
            FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection,
            bool[] channelDualCarrierModulation,
            bool[] channelPeDisambiguity,
            uint ruPortMask,
            double[] ruChannelBandwidthHz,
            string[] ruTonePlan,
            string[] ruRxMacAddress,
             uint[] ruAssociationIdentifier,
            int[] ruSpatialStreamCount,
            CodingType[] ruForwardErrorCorrection,
            int[] ruModulationCodingScheme,
            bool[] ruDualCarrierModulation,
            double[] ruPowerBoostFactor,
            int[] ruPayloadLen,
            double[] channelFreqHz,
            double[] channelPowerLevelDbm,
            int[] vsgSweepCount,
            int vsgPll,
            int vsgGap,
            out string[] errorQueue)
        {
            // The trace line is written only when both the instance flag and the trace switch's
            // Info level allow it.
            if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] RxGenerateWaveform(): called");
            // Both queues start as empty arrays, not null, so the catch block can read their
            // Length even when an exception is thrown before either is filled by the instrument
            // calls.
            string[] preTestErrorQueue = new string[0];
            string[] postTestErrorQueue = new string[0];
            try
            {
                // dutPortMask is worked through a local copy; bit n selects port n, and every
                // later per-port test shifts this mask by the array index.
                uint portMask = dutPortMask;
                // loadRu is true when any DUT port is also named in ruPortMask. For example,
                // dutPortMask 0x3 with ruPortMask 0x2 gives 0x2 > 0, so the RU commands are added;
                // ruPortMask 0x4 gives 0 and they are skipped.
                bool loadRu = (portMask & ruPortMask) > 0;
                // portCount sets the size of every per-port array and the loop bound below, so
                // only bits 0..portCount-1 of portMask are ever examined.
                int portCount = MaskTotalCount(portMask);
                // The arrays are passed by ref so the helper can replace them. The loop and the
                // command builders read indexes 0..portCount-1 of each one, so after these calls
                // each must hold at least portCount entries. The RU arrays other than ruTonePlan
                // are not padded here and are read as given.
                FillArrayElements(portCount, ref wlanStandard, null);
                FillArrayElements(portCount, ref channelBandwidthHz, null);
                FillArrayElements(portCount, ref channelPortBonding, null);
                FillArrayElements(portCount, ref channelModulationCodingScheme, null);
                FillArrayElements(portCount, ref channelStreamCount, null);
                FillArrayElements(portCount, ref channelGuardIntervalUsec, null);
                FillArrayElements(portCount, ref channelLongTrainingFieldType, null);
                FillArrayElements(portCount, ref channelSpaceTimeBlockCoding, null);
                FillArrayElements(portCount, ref channelLinkDirection, null);
                FillArrayElements(portCount, ref channelPpduType, null);
                FillArrayElements(portCount, ref channelForwardErrorCorrection, null);
                FillArrayElements(portCount, ref channelDualCarrierModulation, null);
                FillArrayElements(portCount, ref channelPeDisambiguity, null);
                FillArrayElements(portCount, ref channelFreqHz, null);
                FillArrayElements(portCount, ref channelPowerLevelDbm, null);
                FillArrayElements(portCount, ref vsgSweepCount, null);

                // wlanStandardText is filled per port by SetDefaultChannelWaveformValues and later
                // sent as the standard parameter. wlanStandard is still used for all substring
                // classification below.
                string[] wlanStandardText = new string[portCount];
                // channelActivePortMask is a compacted list, not indexed by port. Slot k holds the
                // combined mask of the k-th 80+80 port found, in ascending port order, together
                // with its bonding partner.
                uint[] channelActivePortMask = new uint[portCount];
                // Each category mask collects the bit of every selected port whose standard name
                // matches that category. A port can land in several masks, because the tests below
                // are independent substring checks and not an either/or choice.
                uint waveformCwPortMask = 0x00;
                uint waveformDsscPortMask = 0x00;
                uint waveformOfdmPortMask = 0x00;
                uint waveformOfdmaPortMask = 0x00;
                uint waveformForeignPortMask = 0x00;
                uint waveformBondedPortMask = 0x00;
                uint singlePortMask = 0x01; // so that (0x0001 << index) can be used
                // next counts the 80+80 ports found so far and is the write position into
                // channelActivePortMask. It only advances inside the 80P80 branch.
                for (int index = 0, next = 0; index < portCount; index++)
                {
                    // Defaults are applied at every index, including ports whose bit is clear in
                    // portMask, before the selection test. Any value this call changes through ref
                    // is what the command builders send later.
                    SetDefaultChannelWaveformValues(
                        wlanStandard[index],
                        ref wlanStandardText[index],
                        ref channelBandwidthHz[index],
                        ref channelModulationCodingScheme[index],
                        ref channelStreamCount[index],
                        ref channelGuardIntervalUsec[index],
                        ref channelLongTrainingFieldType[index],
                        ref channelSpaceTimeBlockCoding[index],
                        ref channelForwardErrorCorrection[index],
                        ref channelDualCarrierModulation[index],
                        ref channelPeDisambiguity[index]);

                    // Only ports selected in portMask are validated and classified. For example,
                    // portMask 0x5 at index 1 gives (0x5 >> 1) & 1 = 0, so port 1 keeps its
                    // defaults but joins no mask.
                    if (((portMask >> index) & 0x01) != 0x00)
                    {
                        // The enum name is upper-cased so the substring tests below can use fixed
                        // upper-case fragments.
                        string standardText = wlanStandard[index].ToString().ToUpper();
                        // These checks run only for selected ports. Any exception they raise skips
                        // the rest of the method and is wrapped by the catch block.
                        CheckWlanBandwidthError(wlanStandard[index], channelBandwidthHz[index]);
                        CheckMaskVsStreamCountError(portMask, wlanStandard[index], channelStreamCount[index]);
                        CheckWaveformVsStreamCountError(wlanStandard[index], channelStreamCount[index]);
                        // singlePortMask << index turns the loop index into this port's bit. For
                        // example, index 2 gives 0x4.
                        if (standardText.Contains("CW")) waveformCwPortMask |= (singlePortMask << index);
                        if (standardText.Contains("11B_")) waveformDsscPortMask |= (singlePortMask << index);
                        // The exact "11A" match or the "11A_" fragment keeps 11ac and 11ax names
                        // out of this mask. "11AC_" contains "11A" but not "11A_".
                        if (standardText.Equals("11A") || standardText.Contains("11A_")) waveformOfdmPortMask |= (singlePortMask << index);
                        // A name with "11AX" that also contains "OFDMA" sets both this bit and the
                        // bit in the next mask.
                        if (standardText.Contains("11AX")) waveformOfdmaPortMask |= (singlePortMask << index);
                        // The OFDMA mask sizes ruTonePlan and selects the ports that get the RU
                        // tone-plan command.
                        if (standardText.Contains("OFDMA")) waveformForeignPortMask |= (singlePortMask << index);
                        // An 80+80 port needs a partner port. Its bonding value is a port mask
                        // that must be non-zero, form two ports together with this port, and lie
                        // inside portMask. A port that fails any of these raises an exception
                        // before anything is sent.
                        if (standardText.Contains("80P80"))
                        {
                            if (channelPortBonding[index] == 0x00) throw new WCNCustomException("RxGenerateWaveform() failed: the 80+80 rate must specify the port-bonding for port-mask " + (singlePortMask << index));
                            // The count is taken over this port's bit ORed with its bonding mask.
                            // A bonding value equal to the port's own bit leaves the OR unchanged,
                            // so it does not produce a second port.
                            if (MaskActiveCount((singlePortMask << index) | channelPortBonding[index]) < 2) throw new WCNCustomException("RxGenerateWaveform() failed: the 80+80 rate must use TWO bonded ports; port-mask " + (singlePortMask << index) + " port-bonding (" + ((singlePortMask << index) | channelPortBonding[index]) + ") is NOT two bonded ports");
                            // Subset test: (portMask & bonding) must equal bonding. For example,
                            // portMask 0x3 with bonding 0x4 gives 0x0, not 0x4, so it throws.
                            if ((portMask & channelPortBonding[index]) != channelPortBonding[index]) throw new WCNCustomException("RxGenerateWaveform() failed: the 80+80 rate portBonding (" + channelPortBonding[index] + ") is NOT a subset of port mask (" + portMask + ")");
                            // Only the 80+80 port itself is added to the bonded mask. Its partner
                            // appears only through the combined value stored in
                            // channelActivePortMask.
                            waveformBondedPortMask |= (singlePortMask << index);
                            // Example: portMask 0x5, port 0 is 80+80 with bonding 0x4. Slot 0
                            // becomes 0x1 | 0x4 = 0x5 and next becomes 1.
                            channelActivePortMask[next++] |= ((singlePortMask << index) | channelPortBonding[index]); // ordered
                        }
                        else channelPortBonding[index] = 0x00;
                    }
                }
                // The RU tone-plan array is padded to the number of OFDMA ports, not to portCount.
                int ruCount = MaskTotalCount(waveformForeignPortMask);
                FillArrayElements(ruCount, ref ruTonePlan, null);

                // The generator's port selection is applied, and its error queue read, before any
                // waveform command is built. Its entries become the first part of errorQueue.
                SetVsgPortMask(portMask, "RxGenerateWaveform PRE-TEST", out preTestErrorQueue, ":WLAN");

                // All settings are appended to this one builder and joined with
                // _scpiConcatenationToken. The instrument receives them as a single concatenated
                // command.
                StringBuilder txCommand = new StringBuilder();
                // The ARB-file path uses only index 0 of each array, whatever portMask holds. It
                // loads a stored waveform file chosen by the standard, MCS, bandwidth and GI, then
                // finishes and returns without reaching the QCOM builders.
                if (_scpi2Cmw)
                {
                    txCommand.Append(":SOURce:GPRF:GEN:BBMode ARB;");
                    // The opening quote of the file path is closed after the file name has been
                    // appended by one of the standard branches below.
                    txCommand.Append(":SOURce:GPRF:GEN:ARB:FILE \"C:\\ProgramData\\Rohde-Schwarz\\CMW\\Data\\waveform\\library1\\");
                    string standardText = wlanStandard[0].ToString().ToUpper();
                    // Bandwidth is turned into whole MHz by integer truncation. For example,
                    // 80000000 Hz gives 80, which is written into the file name as BW80.
                    int bwidth = (int)(channelBandwidthHz[0] / 1000000);
                    int mcsValue = 0;
                    // This test is separate from the else-if chain below. A legacy 11a name picks
                    // its file here, and the chain adds nothing for it unless the name also
                    // contains one of the chain's fragments.
                    if (standardText.Equals("11A") || standardText.Contains("11A_"))
                    {
                        // For legacy 11a, the MCS values 10 through 17 select the rate files in
                        // rising order. Any other value appends no file name.
                        switch (channelModulationCodingScheme[0])
                        {
                            case 10: txCommand.Append("WLAN_11a_RATE06_LEN1000.wv"); break;
                            case 11: txCommand.Append("WLAN_11a_RATE09_LEN1000.wv"); break;
                            case 12: txCommand.Append("WLAN_11a_RATE12_LEN1000.wv"); break;
                            case 13: txCommand.Append("WLAN_11a_RATE18_LEN1000.wv"); break;
                            case 14: txCommand.Append("WLAN_11a_RATE24_LEN1000.wv"); break;
                            case 15: txCommand.Append("WLAN_11a_RATE36_LEN1000.wv"); break;
                            case 16: txCommand.Append("WLAN_11a_RATE48_LEN1000.wv"); break;
                            case 17: txCommand.Append("WLAN_11a_RATE54_LEN1000.wv"); break;
                        }
                    }
                    // Only the first matching fragment of 11AC, 11AX, 11N, 11B adds a name, so the
                    // order of these tests matters.
                    if (standardText.Contains("11AC"))
                    {
                        mcsValue = channelModulationCodingScheme[0];
                        txCommand.Append("WLAN_11ac_VHT_BW"); txCommand.Append(bwidth.ToString()); txCommand.Append("_MCS"); txCommand.Append(mcsValue.ToString()); txCommand.Append("_LEN1000.wv");
                    }
                    else if (standardText.Contains("11AX"))
                    {
                        mcsValue = channelModulationCodingScheme[0];
                        txCommand.Append("WLAN_11ax_HE_SU_BW"); txCommand.Append(bwidth.ToString()); txCommand.Append("_");
                        // The LTF type is written as a number followed by "xLTF". For example, 2
                        // gives "2xLTF".
                        txCommand.Append(channelLongTrainingFieldType[0].ToString()); txCommand.Append("xLTF_GI");
                        // The guard interval in microseconds is scaled by ten and truncated. For
                        // example, 0.8 gives 8, written as "08" by D2, and 3.2 gives 32.
                        int xGi = (int)(channelGuardIntervalUsec[0] * 10);
                        txCommand.Append(xGi.ToString("D2"));
                        txCommand.Append("_MCS"); txCommand.Append(mcsValue.ToString()); txCommand.Append("_LEN4096_LDPC.wv");
                    }
                    else if (standardText.Contains("11N"))
                    {
                        mcsValue = channelModulationCodingScheme[0];
                        txCommand.Append("WLAN_11n_HT_MF_BW"); txCommand.Append(bwidth.ToString()); txCommand.Append("_MCS"); txCommand.Append(mcsValue.ToString());
                        txCommand.Append("_LEN1024.wv");
                    }
                    else if (standardText.Contains("11B"))
                    {
                        // For 11b, the MCS values 0 to 3 pick long-preamble rates and 4 to 6 pick
                        // short-preamble rates. Other values append no file name.
                        switch (channelModulationCodingScheme[0])
                        {
                            case 0: txCommand.Append("WLAN_11b_LONG_RATE01_LEN1024.wv"); break;
                            case 1: txCommand.Append("WLAN_11b_LONG_RATE02_LEN1024.wv"); break;
                            case 2: txCommand.Append("WLAN_11b_LONG_RATE05_5_LEN1024.wv"); break;
                            case 3: txCommand.Append("WLAN_11b_LONG_RATE11_LEN1024.wv"); break;
                            case 4: txCommand.Append("WLAN_11b_SHORT_RATE02_LEN1024.wv"); break;
                            case 5: txCommand.Append("WLAN_11b_SHORT_RATE05_5_LEN1024.wv"); break;
                            case 6: txCommand.Append("WLAN_11b_SHORT_RATE11_LEN1024.wv"); break;
                        }
                    }
                    // This closes the quoted file path. The manual ARB trigger, frequency and
                    // level commands follow, each joined by the concatenation token.
                    txCommand.Append("\"");
                    txCommand.Append(_scpiConcatenationToken);
                    txCommand.Append(":TRIGger:GPRF:GEN:ARB:MANual:EXECute");
                    txCommand.Append(_scpiConcatenationToken);
                    txCommand.Append(":SOURce:GPRF:GEN:RFSettings:FREQuency ");
                    // Frequency and level come from port 0 only and are written with the default
                    // double-to-string formatting.
                    txCommand.Append(channelFreqHz[0].ToString());
                    txCommand.Append(_scpiConcatenationToken);
                    txCommand.Append(":SOURce:GPRF:GEN:RFSettings:LEVel ");
                    txCommand.Append(channelPowerLevelDbm[0].ToString());
                    // The Rx configuration and measurement flags for this PHY are cleared before
                    // sending, so they stay false if the send or the error check fails or throws.
                    WlanConfigurationParameters.validConfigurationRx[phyIdentifier] = false;
                    WlanConfigurationParameters.validMeasurementRx[phyIdentifier] = false;
                    // The built command is handed over together with portMask, an enable value of
                    // true and the first port's sweep count.
                    SetVsgRfConfigureEnable(txCommand, portMask, true, vsgSweepCount[0], ":WLAN");
                    // The wait for operation complete happens only when a positive sweep count was
                    // requested. Zero or negative counts skip it.
                    if (vsgSweepCount[0] > 0) QueryWlanOperationComplete();
                    // An empty command is sent, so this call only collects the post-test error
                    // queue. It returns true when an error is present, judging by its use below.
                    bool error = SendCommandGetErrorQueue(new StringBuilder(), "RxGenerateWaveform POST-TEST", out postTestErrorQueue, 5000, ":WLAN");
                    // The pre-test entries come first and the post-test entries follow. For
                    // example, 2 pre and 1 post give a 3-element array with the post entry at
                    // index 2.
                    int preTestErrorQueueLength = preTestErrorQueue.Length;
                    errorQueue = new string[preTestErrorQueueLength + postTestErrorQueue.Length];
                    Array.Copy(preTestErrorQueue, 0, errorQueue, 0, preTestErrorQueueLength);
                    Array.Copy(postTestErrorQueue, 0, errorQueue, preTestErrorQueueLength, postTestErrorQueue.Length);
                    // Both validity flags are set again only when the post-test check reports no
                    // error.
                    if (!error)
                    {
                        WlanConfigurationParameters.validConfigurationRx[phyIdentifier] = true;
                        WlanConfigurationParameters.validMeasurementRx[phyIdentifier] = true;
                    }
                    // Returning here keeps the CMW path from also running the QCOM builders and
                    // the second send below.
                    return;
                }

                // Both QCOM dialects send the same settings in the same order. This branch uses
                // short mnemonics with the _scpiPmas suffix, and the else branch uses long
                // mnemonics ending in PMASk followed by _scpiDutIndex.
                if (!_scpiForm)
                {
                    txCommand.Append(":QCOM:WLAN:SOUR:PAR:STAN");
                    txCommand.Append(_scpiPmas);
                    txCommand.Append(" ");
                    // The standard text and the bandwidth are sent for every selected port,
                    // whatever its category.
                    AppendBitMaskTextParameters(txCommand, portMask, wlanStandardText);
                    txCommand.Append(_scpiConcatenationToken);
                    txCommand.Append(":QCOM:WLAN:SOUR:FREQ:BWID");
                    txCommand.Append(_scpiPmas);
                    txCommand.Append(" ");
                    AppendBitMaskParameters(txCommand, portMask, channelBandwidthHz);
                    txCommand.Append(_scpiConcatenationToken);
                    // The port-bonding command is sent only if at least one 80+80 port was found.
                    // Its values are the compacted combined masks, taken in ascending port order.
                    if (waveformBondedPortMask != 0x00)
                    {
                        txCommand.Append(":QCOM:WLAN:SOUR:PBON");
                        txCommand.Append(_scpiPmas);
                        txCommand.Append(" ");
                        AppendActiveMaskParameters(txCommand, waveformBondedPortMask, channelActivePortMask);
                        txCommand.Append(_scpiConcatenationToken);
                    }
                    // If any selected port is CW, all modulation, coding and RU settings are left
                    // out for every port, and only frequency and power follow.
                    if (waveformCwPortMask == 0x00)
                    {
                        // MCS is sent only when no selected port is 11b or legacy 11a. One such
                        // port suppresses MCS for all ports in the mask.
                        if ((waveformDsscPortMask == 0x00) && (waveformOfdmPortMask == 0x00))
                        {
                            txCommand.Append(":QCOM:WLAN:SOUR:MCS");
                            txCommand.Append(_scpiPmas);
                            txCommand.Append(" ");
                            AppendBitMaskParameters(txCommand, portMask, channelModulationCodingScheme);
                            txCommand.Append(_scpiConcatenationToken);
                        }
                        // Stream count and guard interval are sent whenever no port is CW.
                        txCommand.Append(":QCOM:WLAN:SOUR:NSS");
                        txCommand.Append(_scpiPmas);
                        txCommand.Append(" ");
                        AppendBitMaskParameters(txCommand, portMask, channelStreamCount);
                        txCommand.Append(_scpiConcatenationToken);
                        txCommand.Append(":QCOM:WLAN:SOUR:GINT");
                        txCommand.Append(_scpiPmas);
                        txCommand.Append(" ");
                        AppendBitMaskParameters(txCommand, portMask, channelGuardIntervalUsec);
                        txCommand.Append(_scpiConcatenationToken);
                        // The LTF type is sent only when at least one port is 11ax. When sent, it
                        // carries values for every port in portMask.
                        if (waveformOfdmaPortMask != 0x00)
                        {
                            txCommand.Append(":QCOM:WLAN:SOUR:LTFT");
                            txCommand.Append(_scpiPmas);
                            txCommand.Append(" ");
                            AppendBitMaskParameters(txCommand, portMask, channelLongTrainingFieldType);
                            txCommand.Append(_scpiConcatenationToken);
                        }
                        txCommand.Append(":QCOM:WLAN:SOUR:LINK");
                        txCommand.Append(_scpiPmas);
                        txCommand.Append(" ");
                        AppendBitMaskParameters(txCommand, portMask, channelLinkDirection);
                        txCommand.Append(_scpiConcatenationToken);
                        txCommand.Append(":QCOM:WLAN:SOUR:PPDU");
                        txCommand.Append(_scpiPmas);
                        txCommand.Append(" ");
                        AppendBitMaskParameters(txCommand, portMask, channelPpduType);
                        txCommand.Append(_scpiConcatenationToken);
                        // FEC and STBC share the MCS condition. DCM additionally needs an 11ax
                        // port.
                        if ((waveformDsscPortMask == 0x00) && (waveformOfdmPortMask == 0x00))
                        {
                            txCommand.Append(":QCOM:WLAN:SOUR:FEC");
                            txCommand.Append(_scpiPmas);
                            txCommand.Append(" ");
                            AppendBitMaskParameters(txCommand, portMask, channelForwardErrorCorrection);
                            txCommand.Append(_scpiConcatenationToken);
                            if (waveformOfdmaPortMask != 0x00)
                            {
                                txCommand.Append(":QCOM:WLAN:SOUR:DCM");
                                txCommand.Append(_scpiPmas);
                                txCommand.Append(" ");
                                AppendBitMaskParameters(txCommand, portMask, channelDualCarrierModulation);
                                txCommand.Append(_scpiConcatenationToken);
                            }
                            txCommand.Append(":QCOM:WLAN:SOUR:STBC");
                            txCommand.Append(_scpiPmas);
                            txCommand.Append(" ");
                            AppendBitMaskParameters(txCommand, portMask, channelSpaceTimeBlockCoding);
                            txCommand.Append(_scpiConcatenationToken);
                        }
                        // RU settings are sent only when ruPortMask overlaps the DUT ports. The
                        // tone plan is addressed by the OFDMA port mask, and the per-unit values
                        // by ruPortMask with a count taken from an array length.
                        if (loadRu)
                        {
                            txCommand.Append(":QCOM:WLAN:SOUR:RUTP");
                            txCommand.Append(_scpiPmas);
                            txCommand.Append(" ");
                            // ruTonePlan was padded to the OFDMA port count, which matches the
                            // mask used to address it here.
                            AppendBitMaskTextParameters(txCommand, waveformForeignPortMask, ruTonePlan);
                            txCommand.Append(_scpiConcatenationToken);
                            txCommand.Append(":QCOM:WLAN:SOUR:RUN:MACA");
                            txCommand.Append(_scpiPmas);
                            txCommand.Append(" ");
                            AppendMaskCountTextParameters(txCommand, ruPortMask, ruRxMacAddress.Length, ruRxMacAddress);
                            txCommand.Append(_scpiConcatenationToken);
                            txCommand.Append(":QCOM:WLAN:SOUR:RUN:MCS");
                            txCommand.Append(_scpiPmas);
                            txCommand.Append(" ");
                            AppendMaskCountParameters(txCommand, ruPortMask, ruModulationCodingScheme.Length, ruModulationCodingScheme);
                            txCommand.Append(_scpiConcatenationToken);
                            txCommand.Append(":QCOM:WLAN:SOUR:RUN:NSS");
                            txCommand.Append(_scpiPmas);
                            txCommand.Append(" ");
                            AppendMaskCountParameters(txCommand, ruPortMask, ruSpatialStreamCount.Length, ruSpatialStreamCount);
                            txCommand.Append(_scpiConcatenationToken);
                            txCommand.Append(":QCOM:WLAN:SOUR:RUN:FEC");
                            txCommand.Append(_scpiPmas);
                            txCommand.Append(" ");
                            AppendMaskCountParameters(txCommand, ruPortMask, ruForwardErrorCorrection.Length, ruForwardErrorCorrection);
                            txCommand.Append(_scpiConcatenationToken);
                            txCommand.Append(":QCOM:WLAN:SOUR:RUN:DCM");
                            txCommand.Append(_scpiPmas);
                            txCommand.Append(" ");
                            AppendMaskCountParameters(txCommand, ruPortMask, ruDualCarrierModulation.Length, ruDualCarrierModulation);
                            txCommand.Append(_scpiConcatenationToken);
                            txCommand.Append(":QCOM:WLAN:SOUR:RUN:POW:BOOS");
                            txCommand.Append(_scpiPmas);
                            txCommand.Append(" ");
                            AppendMaskCountParameters(txCommand, ruPortMask, ruPowerBoostFactor.Length, ruPowerBoostFactor);
                            txCommand.Append(_scpiConcatenationToken);
                            // The association ID and payload length commands are optional. Each is
                            // included only when its first array element is positive, so the array
                            // must hold at least one element whenever this block runs.
                            if(ruAssociationIdentifier[0] > 0)
                            {
                                txCommand.Append(":QCOM:WLAN:SOUR:RUN:AID");
                                txCommand.Append(_scpiPmas);
                                txCommand.Append(" ");
                                AppendMaskCountParameters(txCommand, ruPortMask, ruModulationCodingScheme.Length, ruAssociationIdentifier);
                                txCommand.Append(_scpiConcatenationToken);
                            }
                            if (ruPayloadLen[0] > 0)
                            {
                                txCommand.Append(":QCOM:WLAN:SOUR:RUN:PLL");
                                txCommand.Append(_scpiPmas);
                                txCommand.Append(" ");
                                AppendMaskCountParameters(txCommand, ruPortMask, ruPayloadLen.Length, ruPayloadLen);
                                txCommand.Append(_scpiConcatenationToken);
                            }
                        }
                    }
                    // Centre frequency and power level are always sent for every selected port,
                    // including CW ports.
                    txCommand.Append(":QCOM:WLAN:SOUR:FREQ");
                    txCommand.Append(_scpiPmas);
                    txCommand.Append(" ");
                    AppendBitMaskParameters(txCommand, portMask, channelFreqHz);
                    txCommand.Append(_scpiConcatenationToken);
                    txCommand.Append(":QCOM:WLAN:SOUR:POW");
                    txCommand.Append(_scpiPmas);
                    txCommand.Append(" ");
                    AppendBitMaskParameters(txCommand, portMask, channelPowerLevelDbm);
                    // The waveform PLL and gap settings depend only on port 0's standard. Both
                    // vsgPll and vsgGap must be non-zero, and the standard must contain 11AX, 11AC
                    // or 11N.
                    string standardText = wlanStandard[0].ToString().ToUpper();
                    if (vsgPll !=0 && vsgGap !=0 && (standardText.Contains("11AX") || standardText.Contains("11AC") || standardText.Contains("11N")) )
                    {
                        txCommand.Append(_scpiConcatenationToken);
                        txCommand.Append(":QCOM:WLAN:SOUR:WAVE:PLL:PMAS");
                        txCommand.Append(_scpiDutIndex);
                        // Each command carries a literal "1," before the value, followed by the
                        // PLL or gap number.
                        txCommand.Append(" 1,");
                        txCommand.Append(vsgPll.ToString());
                        txCommand.Append(_scpiConcatenationToken);
                        txCommand.Append(":QCOM:WLAN:SOUR:WAVE:GAP:PMAS");
                        txCommand.Append(_scpiDutIndex);
                        txCommand.Append(" 1,");
                        txCommand.Append(vsgGap.ToString());
                    }
                }
                else
                {
                    // The long-form branch addresses each command with PMASk plus _scpiDutIndex,
                    // mirroring the short-form sequence above.
                    txCommand.Append(":QCOM:WLAN:SOURce:PARameters:STANdard:PMASk");
                    txCommand.Append(_scpiDutIndex);
                    txCommand.Append(" ");
                    AppendBitMaskTextParameters(txCommand, portMask, wlanStandardText);
                    txCommand.Append(_scpiConcatenationToken);
                    txCommand.Append(":QCOM:WLAN:SOURce:FREQuency:BWIDth:PMASk");
                    txCommand.Append(_scpiDutIndex);
                    txCommand.Append(" ");
                    AppendBitMaskParameters(txCommand, portMask, channelBandwidthHz);
                    txCommand.Append(_scpiConcatenationToken);
                    // As in the short form, bonding is sent only when an 80+80 port exists, using
                    // the compacted channelActivePortMask list.
                    if (waveformBondedPortMask != 0x00)
                    {
                        txCommand.Append(":QCOM:WLAN:SOURce:PBONd:PMASk");
                        txCommand.Append(_scpiDutIndex);
                        txCommand.Append(" ");
                        AppendActiveMaskParameters(txCommand, waveformBondedPortMask, channelActivePortMask);
                        txCommand.Append(_scpiConcatenationToken);
                    }
                    // A single CW port in the mask drops every modulation and RU setting for all
                    // ports.
                    if (waveformCwPortMask == 0x00)
                    {
                        // 11b or legacy 11a ports suppress MCS here, and FEC, DCM and STBC further
                        // down.
                        if ((waveformDsscPortMask == 0x00) && (waveformOfdmPortMask == 0x00))
                        {
                            txCommand.Append(":QCOM:WLAN:SOURce:FBWidth:MCS:PMASk");
                            txCommand.Append(_scpiDutIndex);
                            txCommand.Append(" ");
                            AppendBitMaskParameters(txCommand, portMask, channelModulationCodingScheme);
                            txCommand.Append(_scpiConcatenationToken);
                        }
                        txCommand.Append(":QCOM:WLAN:SOURce:FBWidth:NSS:PMASk");
                        txCommand.Append(_scpiDutIndex);
                        txCommand.Append(" ");
                        AppendBitMaskParameters(txCommand, portMask, channelStreamCount);
                        txCommand.Append(_scpiConcatenationToken);
                        txCommand.Append(":QCOM:WLAN:SOURce:GINTerval:PMASk");
                        txCommand.Append(_scpiDutIndex);
                        txCommand.Append(" ");
                        AppendBitMaskParameters(txCommand, portMask, channelGuardIntervalUsec);
                        txCommand.Append(_scpiConcatenationToken);
                        // The LTF type is sent only when an 11ax port is present.
                        if (waveformOfdmaPortMask != 0x00)
                        {
                            txCommand.Append(":QCOM:WLAN:SOURce:LTFType:PMASk");
                            txCommand.Append(_scpiDutIndex);
                            txCommand.Append(" ");
                            AppendBitMaskParameters(txCommand, portMask, channelLongTrainingFieldType);
                            txCommand.Append(_scpiConcatenationToken);
                        }
                        txCommand.Append(":QCOM:WLAN:SOURce:LINK:PMASk");
                        txCommand.Append(_scpiDutIndex);
                        txCommand.Append(" ");
                        AppendBitMaskParameters(txCommand, portMask, channelLinkDirection);
                        txCommand.Append(_scpiConcatenationToken);
                        txCommand.Append(":QCOM:WLAN:SOURce:PPDU:PMASk");
                        txCommand.Append(_scpiDutIndex);
                        txCommand.Append(" ");
                        AppendBitMaskParameters(txCommand, portMask, channelPpduType);
                        txCommand.Append(_scpiConcatenationToken);
                        if ((waveformDsscPortMask == 0x00) && (waveformOfdmPortMask == 0x00))
                        {
                            txCommand.Append(":QCOM:WLAN:SOURce:FBWidth:FEC:PMASk");
                            txCommand.Append(_scpiDutIndex);
                            txCommand.Append(" ");
                            AppendBitMaskParameters(txCommand, portMask, channelForwardErrorCorrection);
                            txCommand.Append(_scpiConcatenationToken);
                            if (waveformOfdmaPortMask != 0x00)
                            {
                                txCommand.Append(":QCOM:WLAN:SOURce:FBWidth:DCM:PMASk");
                                txCommand.Append(_scpiDutIndex);
                                txCommand.Append(" ");
                                AppendBitMaskParameters(txCommand, portMask, channelDualCarrierModulation);
                                txCommand.Append(_scpiConcatenationToken);
                            }
                            txCommand.Append(":QCOM:WLAN:SOURce:FBWidth:STBC:PMASk");
                            txCommand.Append(_scpiDutIndex);
                            txCommand.Append(" ");
                            AppendBitMaskParameters(txCommand, portMask, channelSpaceTimeBlockCoding);
                            txCommand.Append(_scpiConcatenationToken);
                        }
                        // RU parameters use the same gating and the same array-length counts as in
                        // the short form.
                        if (loadRu)
                        {
                            txCommand.Append(":QCOM:WLAN:SOURce:RUTPlan:PMASk");
                            txCommand.Append(_scpiDutIndex);
                            txCommand.Append(" ");
                            AppendBitMaskTextParameters(txCommand, waveformForeignPortMask, ruTonePlan);
                            txCommand.Append(_scpiConcatenationToken);
                            txCommand.Append(":QCOM:WLAN:SOURce:RUNit:MACAddress:PMASk");
                            txCommand.Append(_scpiDutIndex);
                            txCommand.Append(" ");
                            AppendMaskCountTextParameters(txCommand, ruPortMask, ruRxMacAddress.Length, ruRxMacAddress);
                            txCommand.Append(_scpiConcatenationToken);
                            txCommand.Append(":QCOM:WLAN:SOURce:RUNit:MCS:PMASk");
                            txCommand.Append(_scpiDutIndex);
                            txCommand.Append(" ");
                            AppendMaskCountParameters(txCommand, ruPortMask, ruModulationCodingScheme.Length, ruModulationCodingScheme);
                            txCommand.Append(_scpiConcatenationToken);
                            txCommand.Append(":QCOM:WLAN:SOURce:RUNit:NSS:PMASk");
                            txCommand.Append(_scpiDutIndex);
                            txCommand.Append(" ");
                            AppendMaskCountParameters(txCommand, ruPortMask, ruSpatialStreamCount.Length, ruSpatialStreamCount);
                            txCommand.Append(_scpiConcatenationToken);
                            txCommand.Append(":QCOM:WLAN:SOURce:RUNit:FEC:PMASk");
                            txCommand.Append(_scpiDutIndex);
                            txCommand.Append(" ");
                            AppendMaskCountParameters(txCommand, ruPortMask, ruForwardErrorCorrection.Length, ruForwardErrorCorrection);
                            txCommand.Append(_scpiConcatenationToken);
                            txCommand.Append(":QCOM:WLAN:SOURce:RUNit:DCM:PMASk");
                            txCommand.Append(_scpiDutIndex);
                            txCommand.Append(" ");
                            AppendMaskCountParameters(txCommand, ruPortMask, ruDualCarrierModulation.Length, ruDualCarrierModulation);
                            txCommand.Append(_scpiConcatenationToken);
                            txCommand.Append(":QCOM:WLAN:SOURce:RUNit:POWer:BOOSt:PMASk");
                            txCommand.Append(_scpiDutIndex);
                            txCommand.Append(" ");
                            AppendMaskCountParameters(txCommand, ruPortMask, ruPowerBoostFactor.Length, ruPowerBoostFactor);
                            txCommand.Append(_scpiConcatenationToken);
                            // As in the short form, AID and payload length are added only when the
                            // first element of each array is positive.
                            if (ruAssociationIdentifier[0] > 0)
                            {
                                txCommand.Append(":QCOM:WLAN:SOUR:RUN:AID");
                                txCommand.Append(_scpiPmas);
                                txCommand.Append(" ");
                                AppendMaskCountParameters(txCommand, ruPortMask, ruModulationCodingScheme.Length, ruAssociationIdentifier);
                                txCommand.Append(_scpiConcatenationToken);
                            }
                            if (ruPayloadLen[0] > 0)
                            {
                                txCommand.Append(":QCOM:WLAN:SOUR:RUN:PLL");
                                txCommand.Append(_scpiPmas);
                                txCommand.Append(" ");
                                AppendMaskCountParameters(txCommand, ruPortMask, ruPayloadLen.Length, ruPayloadLen);
                                txCommand.Append(_scpiConcatenationToken);
                            }
                        }
                    }
                    // Frequency and power are sent in all cases and end the main sequence.
                    txCommand.Append(":QCOM:WLAN:SOURce:FREQuency:CENTer:PMASk");
                    txCommand.Append(_scpiDutIndex);
                    txCommand.Append(" ");
                    AppendBitMaskParameters(txCommand, portMask, channelFreqHz);
                    txCommand.Append(_scpiConcatenationToken);
                    txCommand.Append(":QCOM:WLAN:SOURce:POWer:LEVel:PMASk");
                    txCommand.Append(_scpiDutIndex);
                    txCommand.Append(" ");
                    AppendBitMaskParameters(txCommand, portMask, channelPowerLevelDbm);
                    // PLL and gap are appended only when both values are non-zero and port 0's
                    // standard is 11AX, 11AC or 11N. The concatenation token is added first
                    // because the power command above ends without one.
                    string standardText = wlanStandard[0].ToString().ToUpper();
                    if (vsgPll != 0 && vsgGap != 0)
                    {
                        if (standardText.Contains("11AX") || standardText.Contains("11AC") || standardText.Contains("11N"))
                        {
                            txCommand.Append(_scpiConcatenationToken);
                            txCommand.Append(":QCOM:WLAN:SOUR:WAVE:PLL:PMASk");
                            txCommand.Append(_scpiDutIndex);
                            txCommand.Append(" 1,");
                            txCommand.Append(vsgPll.ToString());
                            txCommand.Append(_scpiConcatenationToken);
                            txCommand.Append(":QCOM:WLAN:SOUR:WAVE:GAP:PMASk");
                            txCommand.Append(_scpiDutIndex);
                            txCommand.Append(" 1,");
                            txCommand.Append(vsgGap.ToString());
                        }
                    }
                }
                // The validity flags are cleared before sending, so a failed or interrupted send
                // leaves this PHY marked invalid.
                WlanConfigurationParameters.validConfigurationRx[phyIdentifier] = false;
                WlanConfigurationParameters.validMeasurementRx[phyIdentifier] = false;
                // The full command is sent with the first port's sweep count. A completion query
                // follows only when that count is positive.
                SetVsgRfConfigureEnable(txCommand, portMask, true, vsgSweepCount[0], ":WLAN");
                if(vsgSweepCount[0] > 0 ) QueryWlanOperationComplete();
                // The empty command only collects the post-test errors, which are appended after
                // the pre-test entries in errorQueue.
                bool error2 = SendCommandGetErrorQueue(new StringBuilder(), "RxGenerateWaveform POST-TEST", out postTestErrorQueue, 5000, ":WLAN");
                int preTestErrorQueueLength2 = preTestErrorQueue.Length;
                errorQueue = new string[preTestErrorQueueLength2 + postTestErrorQueue.Length];
                Array.Copy(preTestErrorQueue, 0, errorQueue, 0, preTestErrorQueueLength2);
                Array.Copy(postTestErrorQueue, 0, errorQueue, preTestErrorQueueLength2, postTestErrorQueue.Length);
                // The flags become true again only when the post-test check reports no error.
                if (!error2)
                {
                    WlanConfigurationParameters.validConfigurationRx[phyIdentifier] = true;
                    WlanConfigurationParameters.validMeasurementRx[phyIdentifier] = true;
                }
            }
            catch (Exception e)
            {
                // errorQueue is an out parameter, so a caller that catches the rethrown exception
                // still sees what was assigned here. The post-test entries are merged only when
                // the pre-test queue is non-empty.
                if (preTestErrorQueue.Length > 0)
                {
                    // postTestErrorQueue may be null or empty if the exception happened before the
                    // post-test call or inside it. In that case the pre-test entries are returned
                    // unchanged.
                    if ((postTestErrorQueue == null) || (postTestErrorQueue.Length == 0)) errorQueue = preTestErrorQueue;
                    else
                    {
                        int preTestErrorQueueLength = preTestErrorQueue.Length;
                        errorQueue = new string[preTestErrorQueueLength + postTestErrorQueue.Length];
                        Array.Copy(preTestErrorQueue, 0, errorQueue, 0, preTestErrorQueueLength);
                        Array.Copy(postTestErrorQueue, 0, errorQueue, preTestErrorQueueLength, postTestErrorQueue.Length);
                    }
                }
                else errorQueue = new string[0];
                // The original exception's full text, from its ToString, is embedded in the
                // message of the new exception.
                throw new WCNCustomException("RxGenerateWaveform() failed: " + e);
            }
        }

    }
}
