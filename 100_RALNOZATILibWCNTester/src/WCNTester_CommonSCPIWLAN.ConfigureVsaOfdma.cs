using System;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using System.Globalization;

namespace RALNOZA.TILib.WCNTester
{
    // WCNTester_CommonSCPIWLAN: partial class for WLAN tester class:
    // - Contains methods corresponding to SCPI commands required WLAN specific DUT measurements.

    public partial class WCNTester_CommonSCPIWLAN
    {
        // ConfigureVsaWlanOfdmaMeasurement(): Configures one or more DUT configured for the OFDMA mode VSA measurements using the spec'd SCPI.
        // Parameters (default values); use arrays because different ports can have different configurations (e.g. bandwidth, MCS rate, # of streams):
        // - commands: create these ports using the DUT SCPI command syntax, send them just before the measurement SCPI command sequence;
        // - additionalCommands: create these ports using the DUT SCPI command syntax, send them after the waveform parameter commands;
        // - dutTxPortMask: use a mask to specify 1 or more VSA TX measurement ports (specifies which arrays ports get selected).
        // - wlanStandard: WLAN standard at this port (e.g. WLAN_STANDARD.WLAN_802_11b_1TX:1 = 802.11b rate);
        // - ruPortMask: use a mask to specify 1 or more DUT payload ports (if 0, no payload arrays ports are accessed);
        // - channelBandwidthHz: interface channel bandwidth Hz for DUT 1 (e.g. 2e7, 40e6);
        // - channelPortBonding: interface channel port bonding bit mask for two channel bonding ports, zeroes if no bonding exists;
        // - channelModulationCodingScheme: interface MCS at this port (e.g. 11a, 11b strings or HT/VHT/OFDMA numbers);
        // - channelStreamCount: stream count for this port (e.g. HT 0, 1 for legacy, HT/VHT numeric);
        // - channelGaurdIntervalUsec: guard interval for 11n/11ac ports, usec (e.g. 2.0, 2.5, 3.2, 3.3 uSec, 0 indicates n/a);
        // - channelLongTrainingFieldType: OFDM LTF type, 11n/11ac/OFDMA ports only (e.g. 0 indicates n/a);
        // - channelSpaceTimeBlockCoding: 11n/11ac ports STBC, set port(s) to true to enable;
        // - channelLinkDirection: indicates direction (e.g. LINK_DIRECTION.UP means UL);
        // - channelPpduType: indicates PPDU type (e.g. PPDU_TYPE.PPDU_HE);
        // - channelForwardErrorCorrection: indicates FEC type, 11ax (e.g. FORWARD_ERROR_CORRECTION.LDPC);
        // - channelDualCarrierModulation: set port(s) to true to enable DCM, 11ax ports only;
        // - channelPeDisambiguity: for 11ax ports only, defaults to All offs;
        // - channelPreFecPad: for 11ax SMI ports only, 0x0-0x7 allowed if 0 keeps CMW default (e.g. channelPreFecPad = null);
        // - channelLdpcExtraSymbol: 0 verifies OFF (e.g. channelLdpcExtraSymbol = null);
        // - channelPacketExt: 0 verifies OFF (e.g. channelPacketExt = null);
        // - ruTonePlan: enter tone plan, e.g. '26 1 11 ...';
        // - ruTxMacAddress: enter MAC address, e.g. check the setup (derived from the SCPI configuration on the DUT menu);
        // - ruAssociationIdentifier: enter AID, uint, e.g. (derived from the SCPI configuration on the DUT menu);
        // - ruSpatialStreamCount: array of NSS for each PPDU port;
        // - ruForwardErrorCorrection: array of FEC for each PPDU port;
        // - ruModulationCodingScheme: MCS for each PPDU port;
        // - ruDualCarrierModulation: array of true or false for each PPDU port indicating DCM;
        // - ruPowerBoostFactor: specifies the RU port boost power, dB;
        // - ruPayloadLen: RU port length;
        // - ruPacketExt: RU verification of packet extension (zero indicates OFF);
        // - channelFreqHz: RF frequency for channel;
        // - channelPowerLevelDbm: RF average power level for PPDU, dBm;
        // - vsaTriggerLevelOffsetDbr: power level setting bounded by ((channelPowerLevelDbm - 10) < vsaTriggerLevelDbr < 0 dBr) (e.g. test hardware noise floor based);
        // - vsaAverages: VSA (test hardware) average count, zero indicates OFF for all ports;
        // - txPowerClass11p: specifies the SEMASK power class for 11p frames;
        // - vsaRefLevelHeadspaceDbr: RF set to power level setting = ((channelPowerLevelDbm - 10) < hwRfPowerLevelDbm < (channelPowerLevelDbm + 30)).
        private void ConfigureVsaWlanOfdmaMeasurement(
            StringBuilder commands, StringBuilder additionalCommands, uint dutTxPortMask, WLAN_STANDARD[] wlanStandard,
            double[] channelBandwidthHz, uint[] channelPortBonding, int[] channelModulationCodingScheme, int[] channelStreamCount,
            double[] channelGuardIntervalUsec, int[] channelLongTrainingFieldType, bool[] channelSpaceTimeBlockCoding, LINK_DIRECTION[] channelLinkDirection,
            PPDU_TYPE[] channelPpduType, FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection, bool[] channelDualCarrierModulation, bool[] channelPeDisambiguity,
            int[] channelPreFecPad, int[] channelLdpcExtraSymbol, int[] channelPacketExt,
            uint ruPortMask, string[] ruTonePlan, string[] ruTxMacAddress, uint[] ruAssociationIdentifier,
            int[] ruSpatialStreamCount, CodingType[] ruForwardErrorCorrection, int[] ruModulationCodingScheme, bool[] ruDualCarrierModulation,
            double[] ruPowerBoostFactor, int[] ruPayloadLen, int[] ruPacketExt,
            double[] channelFreqHz, double[] channelPowerLevelDbm, double[] vsaTriggerLevelOffsetDbr, int[] vsaAverages,
            WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p, params double[] vsaRefLevelHeadspaceDbr
            )
        {
            if (_scpiTraceEnabled)
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ConfigureVsaWlanOfdmaMeasurement(): called");
            UInt32 portMask = dutTxPortMask;
            // This is true only when at least one RU port is also a DUT port; it gates the RU and
            // SMI padding commands further down.
            bool measureRuPorts = ((portMask & ruPortMask) != 0x0);
            // A zero port mask would select no ports, so the call fails before any array is
            // checked or filled.
            if (portMask == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: No specified DUT ports, port mask = zero (0)");
            }
            if (wlanStandard == null || wlanStandard.Length == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: wlanStandard array size = zero (0)");
            }
            if (channelBandwidthHz == null || channelBandwidthHz.Length == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: channelBandwidthHz array size = zero (0)");
            }
            if (channelPortBonding == null || channelPortBonding.Length == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: channelPortBonding array size = zero (0)");
            }
            if (channelModulationCodingScheme == null || channelModulationCodingScheme.Length == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: channelModulationCodingScheme array size = zero (0)");
            }
            if (channelStreamCount == null || channelStreamCount.Length == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: channelStreamCount array size = zero (0)");
            }
            if (channelLinkDirection == null || channelLinkDirection.Length == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: channelLinkDirection array size = zero (0)");
            }
            if (channelPpduType == null || channelPpduType.Length == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: channelPpduType array size = zero (0)");
            }
            if (channelForwardErrorCorrection == null || channelForwardErrorCorrection.Length == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: channelForwardErrorCorrection array size = zero (0)");
            }
            if (channelDualCarrierModulation == null || channelDualCarrierModulation.Length == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: channelDualCarrierModulation array size = zero (0)");
            }
            // The RU arrays are required only when an RU port mask is given; with a zero RU mask
            // they are never checked here.
            if (ruPortMask != 0)
            {
                if (ruTonePlan == null || ruTonePlan.Length == 0)
                {
                    throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: ruTonePlan array size = zero (0)");
                }
                if (ruTxMacAddress == null || ruTxMacAddress.Length == 0)
                {
                    throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: ruTxMacAddress array size = zero (0)");
                }
                if (ruSpatialStreamCount == null || ruSpatialStreamCount.Length == 0)
                {
                    throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: ruSpatialStreamCount array size = zero (0)");
                }
                if (ruForwardErrorCorrection == null || ruForwardErrorCorrection.Length == 0)
                {
                    throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: ruForwardErrorCorrection array size = zero (0)");
                }
                if (ruModulationCodingScheme == null || ruModulationCodingScheme.Length == 0)
                {
                    throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: ruModulationCodingScheme array size = zero (0)");
                }
                if (ruDualCarrierModulation == null || ruDualCarrierModulation.Length == 0)
                {
                    throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: ruDualCarrierModulation array size = zero (0)");
                }
                if (ruPowerBoostFactor == null || ruPowerBoostFactor.Length == 0)
                {
                    throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: ruPowerBoostFactor array size = zero (0)");
                }
            }
            if (channelFreqHz == null || channelFreqHz.Length == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: channelFreqHz array size = zero (0)");
            }
            if (channelPowerLevelDbm == null || channelPowerLevelDbm.Length == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: channelPowerLevelDbm array size = zero (0)");
            }
            if (vsaTriggerLevelOffsetDbr == null || vsaTriggerLevelOffsetDbr.Length == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: vsaTriggerLevelOffsetDbr array size = zero (0)");
            }
            if (vsaAverages == null || vsaAverages.Length == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: vsaAverages array size = zero (0)");
            }
            if (txPowerClass11p == null || txPowerClass11p.Length == 0)
            {
                throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: txPowerClass11p array size = zero (0)");
            }
            // Only the first standard is tested here; the per-port 80+80 and 11p rules are applied
            // again for every active port in the loop below.
            if (wlanStandard[0].ToString().ToUpper().Contains("80P80"))
            {
                if (channelPortBonding == null || channelPortBonding.Length == 0)
                {
                    throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: channelPortBonding array size = zero (0)");
                }
            }
            if (wlanStandard[0].ToString().ToUpper().Contains("11P_"))
            {
                if (txPowerClass11p == null || txPowerClass11p.Length == 0)
                {
                    throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: powerClass11p array size = zero (0)");
                }
            }

            int maskActiveCount, wlanStandard80P80Index, wlanStandardP11Index;
            // Every per-port array is sized to this count, so arrays shorter than the mask are
            // padded by the fill calls and each port index can be read directly.
            int maskTotalCount = MaskTotalCount(portMask);
            FillArrayElements(maskTotalCount, ref wlanStandard, null);
            base.FillArrayElements(maskTotalCount, ref channelBandwidthHz, null);
            base.FillArrayElements(maskTotalCount, ref channelPortBonding, null);
            base.FillArrayElements(maskTotalCount, ref channelModulationCodingScheme, null);
            base.FillArrayElements(maskTotalCount, ref channelStreamCount, null);
            base.FillArrayElements(maskTotalCount, ref channelGuardIntervalUsec, null);
            base.FillArrayElements(maskTotalCount, ref channelLongTrainingFieldType, null);
            base.FillArrayElements(maskTotalCount, ref channelSpaceTimeBlockCoding, null);
            FillArrayElements(maskTotalCount, ref channelLinkDirection, null);
            FillArrayElements(maskTotalCount, ref channelPpduType, null);
            FillArrayElements(maskTotalCount, ref channelForwardErrorCorrection, null);
            base.FillArrayElements(maskTotalCount, ref channelDualCarrierModulation, null);
            // The optional SMI arrays are filled only when the caller supplied values; a null or
            // empty array is left as it is, and the matching command is skipped later.
            if (channelPreFecPad != null && channelPreFecPad.Length > 0)
            {
                base.FillArrayElements(maskTotalCount, ref channelPreFecPad, null);
            }
            if (channelLdpcExtraSymbol != null && channelLdpcExtraSymbol.Length > 0)
            {
                base.FillArrayElements(maskTotalCount, ref channelLdpcExtraSymbol, null);
            }
            if (channelPacketExt != null && channelPacketExt.Length > 0)
            {
                base.FillArrayElements(maskTotalCount, ref channelPacketExt, null);
            }
            if (channelPeDisambiguity != null && channelPeDisambiguity.Length > 0)
            {
                base.FillArrayElements(maskTotalCount, ref channelPeDisambiguity, null);
            }
            else
            {
                channelPeDisambiguity = new bool[maskTotalCount]; // defaults to all off
            }
            base.FillArrayElements(maskTotalCount, ref channelFreqHz, null);
            base.FillArrayElements(maskTotalCount, ref channelPowerLevelDbm, null);
            base.FillArrayElements(maskTotalCount, ref vsaTriggerLevelOffsetDbr, null);
            base.FillArrayElements(maskTotalCount, ref vsaAverages, null);
            FillArrayElements(maskTotalCount, ref txPowerClass11p, null);

            // fill the reference level headspace with the instance default where not specified:
            base.FillArrayElements(maskTotalCount, ref vsaRefLevelHeadspaceDbr, _vsaRefLevelHeadspaceDbr);

            // compute internal arrays of instrument settings for this measurement:
            string[] wlanStandardString = new string[maskTotalCount];
            double[] hwRfPowerLevelDbm = new double[maskTotalCount];
            double[] hwRfTriggerLevelDbm = new double[maskTotalCount];
            UInt32[] channelPairPortBonding = new UInt32[maskTotalCount];
            WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11pTemp = new WLAN_P_TRANSMIT_POWER_CLASS[maskTotalCount];
            UInt32 portMaskDsss = 0x0; UInt32 portMask11abg = 0x0; UInt32 portMaskOfdma = 0x0; UInt32 portMaskOfdmaMu = 0x0; UInt32 portMaskOfdma80p80 = 0x0; UInt32 portMask11p = 0x0;
            UInt32 portBit = 0x1; wlanStandard80P80Index = 0; wlanStandardP11Index = 0;
            string testString;

            // pre-calculate the external Hardware settings and internal variables:
            for (int i = 0; i < maskTotalCount; i++)
            {
                // The reference level is the expected channel power plus the headspace, so a 15
                // dBm channel with 10 dB headspace gives 25 dBm; a positive headspace deliberately
                // sets the level above the expected power.
                hwRfPowerLevelDbm[i] = channelPowerLevelDbm[i] + vsaRefLevelHeadspaceDbr[i]; // ok to exceed nominal when factor is positive
                // The trigger level is the channel power plus the offset, capped at
                // _vsaTriggerLevelMaxDbm; for example 15 dBm with a -12 dBr offset gives 3 dBm
                // unless the cap is lower.
                hwRfTriggerLevelDbm[i] = Math.Min(_vsaTriggerLevelMaxDbm, (channelPowerLevelDbm[i] + vsaTriggerLevelOffsetDbr[i]));
                // An average count of zero or less is raised to 1, so every port always sends an
                // average count of at least one.
                vsaAverages[i] = Math.Max(vsaAverages[i], 1);
                // This runs for every array slot, active or not, so each slot of the filled arrays
                // gets its waveform defaults and a standard string before any command is built
                // from them.
                SetDefaultChannelWaveformValues(wlanStandard[i], ref wlanStandardString[i], ref channelBandwidthHz[i], ref channelModulationCodingScheme[i],
                    ref channelStreamCount[i], ref channelGuardIntervalUsec[i], ref channelLongTrainingFieldType[i], ref channelSpaceTimeBlockCoding[i],
                    ref channelForwardErrorCorrection[i], ref channelDualCarrierModulation[i], ref channelPeDisambiguity[i]);
                // build the waveform port masks of the active ports, collect the 80P80 port bonding and the 11p power classes:
                if (((portMask >> i) & 0x1) != 0)
                {
                    testString = wlanStandard[i].ToString().ToUpper();
                    // Each active port is checked for bandwidth, stream count against the port
                    // mask, and stream count against the waveform before any command is built, so
                    // a bad combination fails before anything is sent.
                    CheckWlanBandwidthError(wlanStandard[i], channelBandwidthHz[i]);
                    CheckMaskVsStreamCountError(portMask, wlanStandard[i], channelStreamCount[i]);
                    CheckWaveformVsStreamCountError(wlanStandard[i], channelStreamCount[i]);
                    // A port can match more than one of these tests, so one port can fall into
                    // several waveform masks at once; each test sets only this port's bit.
                    if (testString.Contains("11B_")) { portMaskDsss |= (portBit << i); }
                    // The plain "11A" standard and names containing "11A_" are counted, but other
                    // names that only start with "11A", such as 11AC or 11AX, are not.
                    if (testString.Equals("11A") || testString.Contains("11A_")) { portMask11abg |= (portBit << i); }
                    if (testString.Contains("11AX")) { portMaskOfdma |= (portBit << i); }
                    if (testString.Contains("OFDMA")) { portMaskOfdmaMu |= (portBit << i); }
                    if (testString.Contains("80P80"))
                    {
                        // An 80+80 port must name its bonding partner; a zero bonding mask is
                        // rejected here.
                        if (channelPortBonding[i] == 0)
                            throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: the 80+80 rate must specify the port-bonding for port-mask " + (portBit << i));
                        // The port's own bit is combined with its bonding mask, so the pair must
                        // name at least one port other than this one; for example port bit 0x1
                        // with bonding 0x1 counts as one port and is rejected, while 0x1 with 0x2
                        // gives 0x3 and passes.
                        if (MaskActiveCount(((UInt32)(portBit << i)) | channelPortBonding[i]) < 2)
                            throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: the 80+80 rate must use TWO bonded ports; port-mask " + (portBit << i) + " port-bonding (" + ((UInt32)(portBit << i) | channelPortBonding[i]) + ") is NOT two bonded ports");
                        // Every bonded port must also be in the DUT port mask; for example bonding
                        // 0x4 with port mask 0x3 gives 0x0, which is not 0x4, and is rejected.
                        if ((portMask & channelPortBonding[i]) != channelPortBonding[i])
                            throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: the 80+80 rate portBonding (" + channelPortBonding[i] + ") is NOT a subset of port mask (" + portMask + ")");
                        portMaskOfdma80p80 |= (portBit << i);
                        // The bonding pairs are packed from slot zero in the order the 80+80 ports
                        // are found, not by port index, so the list lines up with the set bits of
                        // portMaskOfdma80p80 when it is sent as active-mask parameters.
                        channelPairPortBonding[wlanStandard80P80Index++] |= ((UInt32)(portBit << i) | channelPortBonding[i]);
                    }
                    else
                    {
                        // A bonding value on a port that is not 80+80 is cleared, so only 80+80
                        // ports carry a bonding mask forward.
                        channelPortBonding[i] = 0; // not 80P80
                    }
                    if (testString.Contains("11P_"))
                    {
                        // An 11p port needs a power class at its own index; the check stops an
                        // index past the end of the class array.
                        if (txPowerClass11p.Length <= i)
                            throw new WCNCustomException("ConfigureVsaWlanOfdmaMeasurement() failed: the 11P rate must specify the power-mask-class for port-mask " + (portBit << i));
                        portMask11p |= (portBit << i);
                        // The 11p power classes are packed from slot zero in order of the 11p
                        // ports, so they line up with the set bits of portMask11p when sent as
                        // active-mask parameters.
                        txPowerClass11pTemp[wlanStandardP11Index++] = txPowerClass11p[i];
                    }
                }
            }
            // The tone plan array is sized by the number of OFDMA multi-user ports, not by the DUT
            // port count, because it is sent against portMaskOfdmaMu.
            int maskTotalCountOfdma = MaskTotalCount(portMaskOfdmaMu);
            // Without this fill the tone plan array could be shorter than the multi-user mask and
            // the tone-plan command would lack entries.
            base.FillArrayElements(maskTotalCountOfdma, ref ruTonePlan, null); // otherwise may be zero

            // ------------------------ CONFIGURE TEST -------------------------

            // special SCPI guard case to eliminate concatenation errors:
            if (commands != null && commands.Length != 0 && commands[commands.Length - 1] != WCNTester_CommonSCPICommon._scpiConcatenationToken)
            {
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
            }

            // This dialect sends settings for the first port only; every value below is read from
            // index zero and the other ports are ignored.
            if (_scpi2Cmw)
            {
                // create a temp for the SMIMO logic:
                maskActiveCount = channelStreamCount[0];  // because only 1st port used, forced singleton path
                if (maskActiveCount == 0)
                {
                    // A stream count of zero is treated as one stream, so legacy rates use SISO
                    // mode.
                    maskActiveCount = 1; // because zero indicates legacy rate
                }
                testString = wlanStandard[0].ToString().ToUpper();

                // set parameter (non-probe-able): EHE11 (EHT), HEOFdm (HE), VHTofdm (VHT), HTofdm (HT), DSSS (11b), LOFDm (non-HT OFDM).
                if (testString.ToUpper().Contains("11AX"))
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:STANdard HEOFdm;"); // sets 11ax rate
                }
                else if (testString.ToUpper().Contains("11AC"))
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:STANdard VHTofdm;"); // sets 11ac rate
                }
                else if (testString.ToUpper().Contains("11N"))
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:STANdard HTofdm;"); // sets 11n rate
                }
                else if (testString.ToUpper().Contains("11B"))
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:STANdard DSSS;"); // sets 11b rate
                }
                else
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:STANdard LOFDm;"); // sets 11a,g rate
                }

                // set parameter (non-probe-able): TX transmission mode SISO or SMIMo (e.g. 11n MCS16-31, 11ac rates (VHT), 11ax rates (HE), etc.):
                if (maskActiveCount == 1)
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:RMODe SISO;");
                }
                else
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:RMODe SMIMo;");
                }

                // set parameter (non-probe-able): PPDU bandwidth per channel assignment (always a 20 MHz CBW by default, 20-320 MHz allowed), must be outside VSA measurement:
                if (channelBandwidthHz[0] == 20e6)
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:BWIDth BW20mhz;");
                }
                else if (channelBandwidthHz[0] == 40e6)
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:BWIDth BW40mhz;");
                }
                else if (channelBandwidthHz[0] == 80e6)
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:BWIDth BW80mhz;");
                }
                else
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:BWIDth BW20mhz;"); // warning, 11b, 11a, 11g are not valid
                }

                // set parameter (non-probe-able): PPDU burst type (VHT, HT Mixed for 11n):
                if (testString.ToUpper().Contains("11N")) // are not valid for 11b, 11a, 11g, 11ac, 11ax
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:BTYPe MIXed;");
                }

                // set parameter (non-probe-able): measure on exception ON:
                commands.Append(":CONFigure:WLAN:MEAS1:MEValuation:MOEXception ON;");

                // set parameter (non-probe-able): RF frequency (e.g. 5.2 5.8 GHz):
                commands.Append(":CONFigure:WLAN:MEAS1:RFSettings:FREQuency ");
                // The frequency is written with the invariant culture, so its text does not
                // depend on the current culture's number format.
                commands.Append(channelFreqHz[0].ToString(CultureInfo.InvariantCulture));
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);

                // set parameter (non-probe-able): Port RF level (do NOT exceed the setting by more than 3 dB above hw max rated level, avoid compression at max rated input level):
                commands.Append(":CONFigure:WLAN:MEAS1:RFSettings:ENPower ");
                // This is the reference level computed in the loop, channel power plus headspace,
                // for the first port only.
                commands.Append(hwRfPowerLevelDbm[0].ToString(CultureInfo.InvariantCulture));
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);

                // set parameter (non-probe-able): Measurement overall power trigger level (this is the signal sensing level, allow trigger on signal higher than expected power (+7dB) down to lowest level that detects successfully):
                commands.Append(":TRIGger:WLAN:MEAS1:MEValuation:THReshold ");
                // This is the capped trigger level computed in the loop, for the first port only.
                commands.Append(hwRfTriggerLevelDbm[0].ToString(CultureInfo.InvariantCulture));
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);

                // turn ON desired measurements for the burst type (e.g. SHORt, LONG, for non-HT, HT has 3 and VHT has 4, you can select 1-8 depending on non-HT or 11n otherwise the CMW will generate an error if you've selected more than 2 for non-HT).
                commands.Append(":CONFigure:WLAN:MEAS1:MEValuation:SCOunt:MODulation 1;");

                // turn ON desired measurements for burst type (e.g. SHORt, LONG, for non-HT, HT has 3 and VHT has 4, you can select 1-8 depending on non-HT or 11n otherwise the CMW will generate an error if you've selected more than 2 for non-HT).
                commands.Append(":CONFigure:WLAN:MEAS1:MEValuation:SCOunt:TSMask 1;");
            }
            else if (!_scpiForm)
            { // LTE standard format (single array element, all groups follow, semicolon separated, all ports receive SCPI command):
                commands.Append(":OBVIRO:WLAN:SENS:PAR:STAN"); commands.Append(_scpiPmas); commands.Append(" ");
                AppendBitMaskTextParameters(commands, portMask, wlanStandardString);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENS:FREQ:BWID"); commands.Append(_scpiPmas); commands.Append(" ");
                base.AppendBitMaskParameters(commands, portMask, channelBandwidthHz);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                // Port bonding is sent only when at least one 80+80 port exists, and only for
                // those ports, using the packed bonding list.
                if (portMaskOfdma80p80 != 0x0)
                {
                    commands.Append(":OBVIRO:WLAN:SENS:PBON"); commands.Append(_scpiPmas); commands.Append(" ");
                    base.AppendActiveMaskParameters(commands, portMaskOfdma80p80, channelPairPortBonding);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                }
                // MCS is sent only when no DSSS or 11a port is active; one such port suppresses
                // MCS for every port in the mask.
                if (portMaskDsss == 0x0 && portMask11abg == 0x0)
                {
                    commands.Append(":OBVIRO:WLAN:SENS:MCS"); commands.Append(_scpiPmas); commands.Append(" ");
                    base.AppendBitMaskParameters(commands, portMask, channelModulationCodingScheme);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                }
                commands.Append(":OBVIRO:WLAN:SENS:NSS"); commands.Append(_scpiPmas); commands.Append(" ");
                base.AppendBitMaskParameters(commands, portMask, channelStreamCount);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENS:GINT"); commands.Append(_scpiPmas); commands.Append(" ");
                base.AppendBitMaskParameters(commands, portMask, channelGuardIntervalUsec);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                // The LTF type is sent only when at least one 11ax port is active, but then it is
                // sent for every port in the mask.
                if (portMaskOfdma != 0x0)
                {
                    commands.Append(":OBVIRO:WLAN:SENS:LTFT"); commands.Append(_scpiPmas); commands.Append(" ");
                    base.AppendBitMaskParameters(commands, portMask, channelLongTrainingFieldType);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                }
                commands.Append(":OBVIRO:WLAN:SENS:LINK"); commands.Append(_scpiPmas); commands.Append(" ");
                AppendBitMaskParameters(commands, portMask, channelLinkDirection);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENS:PPDU"); commands.Append(_scpiPmas); commands.Append(" ");
                AppendBitMaskParameters(commands, portMask, channelPpduType);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                // FEC and the 11ax settings nested under it are sent only when no DSSS or 11a port
                // is active.
                if (portMaskDsss == 0x0 && portMask11abg == 0x0)
                {
                    commands.Append(":OBVIRO:WLAN:SENS:FEC"); commands.Append(_scpiPmas); commands.Append(" ");
                    AppendBitMaskParameters(commands, portMask, channelForwardErrorCorrection);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    if (portMaskOfdma != 0x0)
                    {
                        commands.Append(":OBVIRO:WLAN:SENS:DCM"); commands.Append(_scpiPmas); commands.Append(" ");
                        base.AppendBitMaskParameters(commands, portMask, channelDualCarrierModulation);
                        commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                        // The SMI padding settings are sent only when an RU port overlaps the DUT
                        // ports and the caller supplied that array.
                        if (measureRuPorts)
                        {
                            // 11ax or 11be SMI ports will use non-default values for the v2021.6.0 partial feature set (UL OFDMA disabled, SMI frame extension disabled):
                            if (channelPreFecPad != null && channelPreFecPad.Length > 0)
                            {
                                commands.Append(":OBVIRO:WLAN:SENS:PFP"); commands.Append(_scpiPmas); commands.Append(" ");
                                base.AppendBitMaskParameters(commands, portMask, channelPreFecPad);
                                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                            }
                            if (channelLdpcExtraSymbol != null && channelLdpcExtraSymbol.Length > 0)
                            {
                                commands.Append(":OBVIRO:WLAN:SENS:LES"); commands.Append(_scpiPmas); commands.Append(" ");
                                base.AppendBitMaskParameters(commands, portMask, channelLdpcExtraSymbol);
                                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                            }
                            if (channelPacketExt != null && channelPacketExt.Length > 0)
                            {
                                commands.Append(":OBVIRO:WLAN:SENS:PKE"); commands.Append(_scpiPmas); commands.Append(" ");
                                base.AppendBitMaskParameters(commands, portMask, channelPacketExt);
                                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                            }
                        }
                    }
                }
                // The caller's extra commands go after the waveform settings and before the 11p
                // class, RU and RF settings.
                if (additionalCommands != null && additionalCommands.Length != 0)
                {
                    // special SCPI guard case to eliminate concatenation errors:
                    if (additionalCommands[0] == WCNTester_CommonSCPICommon._scpiConcatenationToken)
                    {
                        // Remove works on the caller's StringBuilder itself, so the caller's
                        // additional commands lose the leading token too.
                        additionalCommands = additionalCommands.Remove(0, 1);
                    }
                    commands.Append(additionalCommands);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                }
                // The 11p spectrum-mask class is sent only for 11p ports, using the classes packed
                // in port order.
                if (portMask11p != 0x0)
                {
                    commands.Append(":OBVIRO:WLAN:SENS:SMASk:CLAS:PMASk"); commands.Append(_scpiPmas); commands.Append(" ");
                    base.AppendActiveMaskParameters(commands, portMask11p, GetSmaskPowerClassStrings(txPowerClass11pTemp));
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                }
                if (measureRuPorts)
                {
                    commands.Append(":OBVIRO:WLAN:SENS:RUTP"); commands.Append(_scpiPmas); commands.Append(" ");
                    // The tone plan goes to the OFDMA multi-user ports only, not to the whole DUT
                    // mask.
                    AppendBitMaskTextParameters(commands, portMaskOfdmaMu, ruTonePlan);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENS:RUN:MACA"); commands.Append(_scpiPmas); commands.Append(" ");
                    // The RU settings are sent against the RU port mask with the array length as
                    // the count, so each RU array is sent with as many entries as it holds.
                    AppendMaskCountTextParameters(commands, ruPortMask, ruTxMacAddress.Length, ruTxMacAddress);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENS:RUN:MCS"); commands.Append(_scpiPmas); commands.Append(" ");
                    base.AppendMaskCountParameters(commands, ruPortMask, ruModulationCodingScheme.Length, ruModulationCodingScheme);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENS:RUN:NSS"); commands.Append(_scpiPmas); commands.Append(" ");
                    base.AppendMaskCountParameters(commands, ruPortMask, ruSpatialStreamCount.Length, ruSpatialStreamCount);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENS:RUN:FEC"); commands.Append(_scpiPmas); commands.Append(" ");
                    AppendMaskCountParameters(commands, ruPortMask, ruForwardErrorCorrection.Length, ruForwardErrorCorrection);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENS:RUN:DCM"); commands.Append(_scpiPmas); commands.Append(" ");
                    base.AppendMaskCountParameters(commands, ruPortMask, ruDualCarrierModulation.Length, ruDualCarrierModulation);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENS:RUN:POW:BOOS"); commands.Append(_scpiPmas); commands.Append(" ");
                    base.AppendMaskCountParameters(commands, ruPortMask, ruPowerBoostFactor.Length, ruPowerBoostFactor);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    // The payload length is sent only when the caller gave at least one entry.
                    if (ruPayloadLen != null && ruPayloadLen.Length > 0)
                    {
                        // 11ax or 11be SMI ports will use non-default values for the v2021.6.0 partial feature set (UL OFDMA disabled, SMI frame extension disabled):
                        commands.Append(":OBVIRO:WLAN:SENS:RUN:PLL"); commands.Append(_scpiPmas); commands.Append(" ");
                        base.AppendMaskCountParameters(commands, ruPortMask, ruPayloadLen.Length, ruPayloadLen);
                        commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    }
                }
                commands.Append(":OBVIRO:WLAN:SENS:FREQ"); commands.Append(_scpiPmas); commands.Append(" ");
                base.AppendBitMaskParameters(commands, portMask, channelFreqHz);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENS:POW:REF"); commands.Append(_scpiPmas); commands.Append(" ");
                base.AppendBitMaskParameters(commands, portMask, hwRfPowerLevelDbm);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENS:TRIG:LEV"); commands.Append(_scpiPmas); commands.Append(" ");
                base.AppendBitMaskParameters(commands, portMask, hwRfTriggerLevelDbm);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENS:AVER:COUN"); commands.Append(_scpiPmas); commands.Append(" ");
                // The last command is left without a concatenation token; the sending call takes
                // the text as it stands.
                base.AppendBitMaskParameters(commands, portMask, vsaAverages);
            }
            else
            { // 5G/WLAN standard format (multiple array elements, multi-DUT, channel separated, aka indexed, no semicolons, limits exceeded readily on some parsers):
                commands.Append(":OBVIRO:WLAN:SENSe:PARameters:STANdard:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                AppendBitMaskTextParameters(commands, portMask, wlanStandardString);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENSe:FREQuency:BWIDth:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                base.AppendBitMaskParameters(commands, portMask, channelBandwidthHz);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                if (portMaskOfdma80p80 != 0x0)
                {
                    // This bonding command takes the DUT index suffix, as the other commands in
                    // this dialect do.
                    commands.Append(":OBVIRO:WLAN:SENSe:PBONd:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                    base.AppendActiveMaskParameters(commands, portMaskOfdma80p80, channelPairPortBonding);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                }
                if (portMaskDsss == 0x0 && portMask11abg == 0x0)
                {
                    commands.Append(":OBVIRO:WLAN:SENSe:FBWidth:MCS:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                    base.AppendBitMaskParameters(commands, portMask, channelModulationCodingScheme);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                }
                commands.Append(":OBVIRO:WLAN:SENSe:FBWidth:NSS:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                base.AppendBitMaskParameters(commands, portMask, channelStreamCount);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENSe:GINTerval:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                base.AppendBitMaskParameters(commands, portMask, channelGuardIntervalUsec);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                if (portMaskOfdma != 0x0)
                {
                    commands.Append(":OBVIRO:WLAN:SENSe:LTFType:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                    base.AppendBitMaskParameters(commands, portMask, channelLongTrainingFieldType);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                }
                commands.Append(":OBVIRO:WLAN:SENSe:LINK:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                AppendBitMaskParameters(commands, portMask, channelLinkDirection);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENSe:PPDU:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                AppendBitMaskParameters(commands, portMask, channelPpduType);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                if (portMaskDsss == 0x0 && portMask11abg == 0x0)
                {
                    commands.Append(":OBVIRO:WLAN:SENSe:FBWidth:FEC:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                    AppendBitMaskParameters(commands, portMask, channelForwardErrorCorrection);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    if (portMaskOfdma != 0x0)
                    {
                        commands.Append(":OBVIRO:WLAN:SENSe:FBWidth:DCM:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                        base.AppendBitMaskParameters(commands, portMask, channelDualCarrierModulation);
                        commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    }
                }
                // As in the other dialect, a leading concatenation token is dropped from the
                // caller's extra commands, and the caller's StringBuilder is changed.
                if (additionalCommands != null && additionalCommands.Length != 0)
                {
                    // special SCPI guard case to eliminate concatenation errors:
                    if (additionalCommands[0] == WCNTester_CommonSCPICommon._scpiConcatenationToken)
                    {
                        additionalCommands = additionalCommands.Remove(0, 1);
                    }
                    commands.Append(additionalCommands);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                }
                if (portMask11p != 0x0)
                {
                    commands.Append(":OBVIRO:WLAN:SENSe:SMASk:CLASs:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                    base.AppendActiveMaskParameters(commands, portMask11p, GetSmaskPowerClassStrings(txPowerClass11pTemp));
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                }
                if (measureRuPorts)
                {
                    commands.Append(":OBVIRO:WLAN:SENSe:RUTPlan:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                    AppendBitMaskTextParameters(commands, portMaskOfdmaMu, ruTonePlan);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENSe:RUNit:MACAddress:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                    AppendMaskCountTextParameters(commands, ruPortMask, ruTxMacAddress.Length, ruTxMacAddress);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENSe:RUNit:MCS:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                    base.AppendMaskCountParameters(commands, ruPortMask, ruModulationCodingScheme.Length, ruModulationCodingScheme);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENSe:RUNit:NSS:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                    base.AppendMaskCountParameters(commands, ruPortMask, ruSpatialStreamCount.Length, ruSpatialStreamCount);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENSe:RUNit:FEC:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                    AppendMaskCountParameters(commands, ruPortMask, ruForwardErrorCorrection.Length, ruForwardErrorCorrection);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENSe:RUNit:DCM:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                    base.AppendMaskCountParameters(commands, ruPortMask, ruDualCarrierModulation.Length, ruDualCarrierModulation);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    commands.Append(":OBVIRO:WLAN:SENSe:RUNit:POWer:BOOSt:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                    base.AppendMaskCountParameters(commands, ruPortMask, ruPowerBoostFactor.Length, ruPowerBoostFactor);
                    commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                }
                commands.Append(":OBVIRO:WLAN:SENSe:FREQuency:CENTer:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                base.AppendBitMaskParameters(commands, portMask, channelFreqHz);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENSe:POWer:REFerence:LEVel:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                base.AppendBitMaskParameters(commands, portMask, hwRfPowerLevelDbm);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENSe:TRIGger:LEVel:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                base.AppendBitMaskParameters(commands, portMask, hwRfTriggerLevelDbm);
                commands.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                commands.Append(":OBVIRO:WLAN:SENSe:AVERage:COUNt:PMASk"); commands.Append(_scpiDutIndex); commands.Append(" ");
                base.AppendBitMaskParameters(commands, portMask, vsaAverages);
            }
            // The longer trace timeout is set only while this command block is sent and checked,
            // and then the default timeout is put back.
            streamInterface.IOTimeout = _ioTimeoutReadTrace;
            // The timeout passed to the error check is the same trace timeout in milliseconds;
            // ":WLAN" is passed as the third argument.
            SendCommandCheckForError(commands, (long)_ioTimeoutReadTrace.TotalMilliseconds, ":WLAN");
            // If the send throws, this line is not reached and the trace timeout stays set.
            streamInterface.IOTimeout = _ioTimeoutDefault;
        }
    }
}
