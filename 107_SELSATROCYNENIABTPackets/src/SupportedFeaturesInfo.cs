/*
 * Converts a 64-bit feature mask to and from a SupportedFeaturesEnumCollection, and renders the
 * collection or the layout as text. ValueToSupportedFeatures masks and shifts each defined bit,
 * plus the three-bit field at bits 20–22, into SupportBitInfo or FlowControlLagInfo converters.
 * SupportedFeaturesToValue runs the reverse converters and ORs the shifted results back into a
 * ulong. The string and description methods walk the same positions in the same ascending order
 * and label each one. No state is shared, so the only coupling between the four methods is the
 * bit-position table each one repeats.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Stateless helpers: each method takes its input as an argument and returns a new value, so
    /// the methods can be called in any order. The bit positions are written out separately in all
    /// four methods, so moving or adding a field means editing each of them.
    /// </summary>
    public static class SupportedFeaturesInfo
    {
        /// <summary>
        /// Decodes a raw mask into a new collection on every call and never modifies the input.
        /// Reserved bits 24, 34, 50, 55 and 59–62 have no property and are never read, so their
        /// contents are dropped. For example, 0x0000000001000000 (bit 24 only) decodes to the same
        /// collection as 0, and SupportedFeaturesToValue of that collection returns 0.
        /// </summary>
        public static SupportedFeaturesEnumCollection ValueToSupportedFeatures(ulong value)
        {
            // Each initializer line isolates one bit with a mask and shifts it down to 0 or 1
            // before passing it to SupportBitInfo.ValueToSupportBit. For value 0x5, bit 0 gives 1
            // for ThreeSlotPackets, bit 1 gives 0 for FiveSlotPackets, and (0x5 & 0x4) >> 2 = 1
            // for Encryption. FlowControlLag instead reads bits 20–22 as one number from 0 to 7:
            // for 0x300000, (0x300000 & 0x700000) >> 20 = 3. The uint casts lose nothing, because
            // every shifted result is at most 7.
            SupportedFeaturesEnumCollection obj = new SupportedFeaturesEnumCollection
            {
                // Bit 00
                ThreeSlotPackets = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000000001) >> 0)),
                // Bit 01
                FiveSlotPackets = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000000002) >> 1)),
                // Bit 02
                Encryption = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000000004) >> 2)),
                // Bit 03
                SlotOffset = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000000008) >> 3)),
                // Bit 04
                TimingAccuracy = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000000010) >> 4)),
                // Bit 05
                RoleSwitch = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000000020) >> 5)),
                // Bit 06
                HoldMode = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000000040) >> 6)),
                // Bit 07
                SniffMode = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000000080) >> 7)),
                // Bit 08
                ParkState = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000000100) >> 8)),
                // Bit 09
                PowerControlRequests = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000000200) >> 9)),
                // Bit 10
                ChannelQualityDrivenDataRate = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000000400) >> 10)),
                // Bit 11
                ScoLink = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000000800) >> 11)),
                // Bit 12
                Hv2Packets = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000001000) >> 12)),
                // Bit 13
                Hv3Packets = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000002000) >> 13)),
                // Bit 14
                ULawLogSynchronousData = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000004000) >> 14)),
                // Bit 15
                ALawLogSynchronousData = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000008000) >> 15)),
                // Bit 16
                CvsdSynchronousData = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000010000) >> 16)),
                // Bit 17
                PagingParameterNegotiation = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000020000) >> 17)),
                // Bit 18
                PowerControl = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000040000) >> 18)),
                // Bit 19
                TransparentSynchronousData = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000080000) >> 19)),
                // Bit 20-22
                FlowControlLag = SupportedFeaturesEnumCollection.FlowControlLagInfo.ValueToFlowControlLag((uint)((value & 0x0000000000700000) >> 20)),
                // Bit 23
                BroadcastEncryption = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000000800000) >> 23)),
                // Bit 24 is Reserved
                // Bit 25
                EnhancedDataRateAcl2MbpsMode = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000002000000) >> 25)),
                // Bit 26
                EnhancedDataRateAcl3MbpsMode = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000004000000) >> 26)),
                // Bit 27
                EnhancedInquiryScan = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000008000000) >> 27)),
                // Bit 28
                InterlacedInquiryScan = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000010000000) >> 28)),
                // Bit 29
                InterlacedPageScan = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000020000000) >> 29)),
                // Bit 30
                RssiWithInquiryResults = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000040000000) >> 30)),
                // Bit 31
                ExtendedScoLinkEv3Packets = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000080000000) >> 31)),
                // Bit 32
                Ev4Packets = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000100000000) >> 32)),
                // Bit 33
                Ev5Packets = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000200000000) >> 33)),
                // Bit 34 is Reserved
                // Bit 35
                AfhCapableSlave = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000000800000000) >> 35)),
                // Bit 36
                AfhClassificationSlave = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000001000000000) >> 36)),
                // Bit 37
                BrEdrNotSupported = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000002000000000) >> 37)),
                // Bit 38
                LeSupportedController = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000004000000000) >> 38)),
                // Bit 39
                ThreeSlotEnhancedDataRateAclPackets = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000008000000000) >> 39)),
                // Bit 40
                FiveSlotEnhancedDataRateAclPackets = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000010000000000) >> 40)),
                // Bit 41
                SniffSubrating = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000020000000000) >> 41)),
                // Bit 42
                PauseEncryption = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000040000000000) >> 42)),
                // Bit 43
                AfhCapableMaster = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000080000000000) >> 43)),
                // Bit 44
                AfhClassificationMaster = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000100000000000) >> 44)),
                // Bit 45
                EnhancedDataRateEsco2MbpsMode = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000200000000000) >> 45)),
                // Bit 46
                EnhancedDataRateEsco3MbpsMode = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000400000000000) >> 46)),
                // Bit 47
                ThreeSlotEnhancedDataRateEscoPackets = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0000800000000000) >> 47)),
                // Bit 48
                ExtendedInquiryResponse = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0001000000000000) >> 48)),
                // Bit 49
                SimultaneousLeAndBrEdrToSameDeviceCapableController = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0002000000000000) >> 49)),
                // Bit 50 is Reserved
                // Bit 51
                SecureSimplePairing = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0008000000000000) >> 51)),
                // Bit 52
                EncapsulatedPdu = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0010000000000000) >> 52)),
                // Bit 53
                ErroneousDataReporting = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0020000000000000) >> 53)),
                // Bit 54
                NonFlushablePacketBoundaryFlag = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0040000000000000) >> 54)),
                // Bit 55 is Reserved
                // Bit 56
                LinkSupervisionTimeoutChangedEvent = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0100000000000000) >> 56)),
                // Bit 57
                InquiryTxPowerLevel = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0200000000000000) >> 57)),
                // Bit 58
                EnhancedPowerControl = SupportBitInfo.ValueToSupportBit((uint)((value & 0x0400000000000000) >> 58)),
                // Bit 59-62 are Reserved
                // Bit 63
                ExtendedFeatures = SupportBitInfo.ValueToSupportBit((uint)((value & 0x8000000000000000) >> 63)),
            };
            // Re-encoding this collection with SupportedFeaturesToValue gives back the original
            // mask with its reserved bits cleared.
            return obj;
        }

        /// <summary>
        /// Encodes the collection into a mask. It starts from zero and ORs in each field's
        /// converted value, shifted to the position ValueToSupportedFeatures reads that field from.
        /// It relies on SupportBitToValue giving 0 or 1 and FlowControlLagToValue giving 0–7,
        /// because OR can only set bits and a larger result would spill into neighbouring fields. A
        /// null collection throws NullReferenceException on the first property read.
        /// </summary>
        public static ulong SupportedFeaturesToValue(SupportedFeaturesEnumCollection enumCollection)
        {
            // Starting from zero means any position no step writes, including each reserved bit,
            // comes out clear. Because every step only ORs, the order of the steps does not change
            // the result.
            ulong value = 0;
            // Scratch value reused for every field. It is overwritten before each use, so nothing
            // carries over from one bit to the next.
            ulong shifted_val;

            // Bit 00
            value |= SupportBitInfo.SupportBitToValue(enumCollection.ThreeSlotPackets);
            // Bit 01
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.FiveSlotPackets) << 1;
            // Worked case: if ThreeSlotPackets and FiveSlotPackets both convert to 1, value is now
            // 1 | (1 << 1) = 0x3.
            value |= shifted_val;
            // Bit 02
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.Encryption) << 2;
            // Continuing the example, an Encryption value of 1 adds 1 << 2 = 0x4, giving 0x7,
            // while a value of 0 leaves 0x3.
            value |= shifted_val;
            // Bit 03
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.SlotOffset) << 3;
            value |= shifted_val;
            // Bit 04
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.TimingAccuracy) << 4;
            value |= shifted_val;
            // Bit 05
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.RoleSwitch) << 5;
            value |= shifted_val;
            // Bit 06
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.HoldMode) << 6;
            value |= shifted_val;
            // Bit 07
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.SniffMode) << 7;
            value |= shifted_val;
            // Bit 08
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.ParkState) << 8;
            value |= shifted_val;
            // Bit 09
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.PowerControlRequests) << 9;
            value |= shifted_val;
            // Bit 10
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.ChannelQualityDrivenDataRate) << 10;
            value |= shifted_val;
            // Bit 11
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.ScoLink) << 11;
            value |= shifted_val;
            // Bit 12
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.Hv2Packets) << 12;
            value |= shifted_val;
            // Bit 13
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.Hv3Packets) << 13;
            value |= shifted_val;
            // Bit 14
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.ULawLogSynchronousData) << 14;
            value |= shifted_val;
            // Bit 15
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.ALawLogSynchronousData) << 15;
            value |= shifted_val;
            // Bit 16
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.CvsdSynchronousData) << 16;
            value |= shifted_val;
            // Bit 17
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.PagingParameterNegotiation) << 17;
            value |= shifted_val;
            // Bit 18
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.PowerControl) << 18;
            value |= shifted_val;
            // Bit 19
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.TransparentSynchronousData) << 19;
            value |= shifted_val;
            // Bit 20-22
            shifted_val = SupportedFeaturesEnumCollection.FlowControlLagInfo.FlowControlLagToValue(enumCollection.FlowControlLag) << 20;
            // Unlike the one-bit fields, flow control lag spans three bits. A converted value of 5
            // becomes 5 << 20 = 0x500000, which sets bits 20 and 22. Anything above 7 would reach
            // bit 23, which BroadcastEncryption sets next.
            value |= shifted_val;
            // Bit 23
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.BroadcastEncryption) << 23;
            value |= shifted_val;
            // Bit 24 is Reserved
            // Bit 25
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.EnhancedDataRateAcl2MbpsMode) << 25;
            // No step writes bit 24, so the shift jumps here from 23 to 25 and that reserved
            // position stays zero.
            value |= shifted_val;
            // Bit 26
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.EnhancedDataRateAcl3MbpsMode) << 26;
            value |= shifted_val;
            // Bit 27
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.EnhancedInquiryScan) << 27;
            value |= shifted_val;
            // Bit 28
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.InterlacedInquiryScan) << 28;
            value |= shifted_val;
            // Bit 29
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.InterlacedPageScan) << 29;
            value |= shifted_val;
            // Bit 30
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.RssiWithInquiryResults) << 30;
            value |= shifted_val;
            // Bit 31
            shifted_val = SupportBitInfo.SupportBitToValue(enumCollection.ExtendedScoLinkEv3Packets) << 31;
            // Bit 31 is the highest position shifted without a ulong cast on its left operand.
            value |= shifted_val;
            // Bit 32
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.Ev4Packets) << 32;
            // The step above casts to ulong before shifting, and so does every step from bit 32
            // on. C# takes the shift count modulo 32 for 32-bit operands, so without a 64-bit left
            // operand, << 32 would act as << 0 and set bit 0 instead.
            value |= shifted_val;
            // Bit 33
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.Ev5Packets) << 33;
            value |= shifted_val;
            // Bit 34 is Reserved
            // Bit 35
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.AfhCapableSlave) << 35;
            // Reserved bit 34 is skipped, so the shift goes from 33 straight to 35.
            value |= shifted_val;
            // Bit 36
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.AfhClassificationSlave) << 36;
            value |= shifted_val;
            // Bit 37
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.BrEdrNotSupported) << 37;
            value |= shifted_val;
            // Bit 38
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.LeSupportedController) << 38;
            value |= shifted_val;
            // Bit 39
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.ThreeSlotEnhancedDataRateAclPackets) << 39;
            value |= shifted_val;
            // Bit 40
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.FiveSlotEnhancedDataRateAclPackets) << 40;
            value |= shifted_val;
            // Bit 41
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.SniffSubrating) << 41;
            value |= shifted_val;
            // Bit 42
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.PauseEncryption) << 42;
            value |= shifted_val;
            // Bit 43
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.AfhCapableMaster) << 43;
            value |= shifted_val;
            // Bit 44
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.AfhClassificationMaster) << 44;
            value |= shifted_val;
            // Bit 45
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.EnhancedDataRateEsco2MbpsMode) << 45;
            value |= shifted_val;
            // Bit 46
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.EnhancedDataRateEsco3MbpsMode) << 46;
            value |= shifted_val;
            // Bit 47
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.ThreeSlotEnhancedDataRateEscoPackets) << 47;
            value |= shifted_val;
            // Bit 48
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.ExtendedInquiryResponse) << 48;
            value |= shifted_val;
            // Bit 49
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.SimultaneousLeAndBrEdrToSameDeviceCapableController) << 49;
            value |= shifted_val;
            // Bit 50 is Reserved
            // Bit 51
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.SecureSimplePairing) << 51;
            // Reserved bit 50 is skipped, and no step shifts by 50.
            value |= shifted_val;
            // Bit 52
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.EncapsulatedPdu) << 52;
            value |= shifted_val;
            // Bit 53
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.ErroneousDataReporting) << 53;
            value |= shifted_val;
            // Bit 54
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.NonFlushablePacketBoundaryFlag) << 54;
            value |= shifted_val;
            // Bit 55 is Reserved
            // Bit 56
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.LinkSupervisionTimeoutChangedEvent) << 56;
            // Reserved bit 55 is skipped, and the shift goes from 54 to 56.
            value |= shifted_val;
            // Bit 57
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.InquiryTxPowerLevel) << 57;
            value |= shifted_val;
            // Bit 58
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.EnhancedPowerControl) << 58;
            value |= shifted_val;
            // Bit 59-62 are Reserved
            // Bit 63
            shifted_val = (ulong)SupportBitInfo.SupportBitToValue(enumCollection.ExtendedFeatures) << 63;
            // 1 << 63 is 0x8000000000000000, the top bit of the ulong, which only the 64-bit cast
            // can reach. Bits 59–62 are never set, so even a collection with every field supported
            // leaves them zero.
            value |= shifted_val;

            // The result holds only the positions written above, which are exactly the positions
            // ValueToSupportedFeatures reads.
            return value;
        }

        /// <summary>
        /// Builds a human-readable listing: one "Label: text" line per field in ascending bit
        /// order, each ending in \r\n, with SupportBitToString or FlowControlLagToString supplying
        /// the right-hand side. Reserved bits get no line. A null collection throws
        /// NullReferenceException on the first property read.
        /// </summary>
        public static string SupportedFeaturesToString(SupportedFeaturesEnumCollection enumCollection)
        {
            // Grows by concatenation, and each += creates a new string; with 54 fixed lines the
            // cost stays small and bounded.
            string strVal = "";
            // The labels are literal text, separate from the property names, so renaming a
            // property leaves the output unchanged.
            strVal += "Three slot packets: " + SupportBitInfo.SupportBitToString(enumCollection.ThreeSlotPackets) + "\r\n";
            strVal += "Five slot packets: " + SupportBitInfo.SupportBitToString(enumCollection.FiveSlotPackets) + "\r\n";
            strVal += "Encryption: " + SupportBitInfo.SupportBitToString(enumCollection.Encryption) + "\r\n";
            strVal += "Slot offset: " + SupportBitInfo.SupportBitToString(enumCollection.SlotOffset) + "\r\n";
            strVal += "Timing accuracy: " + SupportBitInfo.SupportBitToString(enumCollection.TimingAccuracy) + "\r\n";
            strVal += "Role switch: " + SupportBitInfo.SupportBitToString(enumCollection.RoleSwitch) + "\r\n";
            strVal += "Hold mode: " + SupportBitInfo.SupportBitToString(enumCollection.HoldMode) + "\r\n";
            strVal += "Sniff mode: " + SupportBitInfo.SupportBitToString(enumCollection.SniffMode) + "\r\n";
            strVal += "Park state: " + SupportBitInfo.SupportBitToString(enumCollection.ParkState) + "\r\n";
            strVal += "Power control requests: " + SupportBitInfo.SupportBitToString(enumCollection.PowerControlRequests) + "\r\n";
            strVal += "Channel quality driven data rate: " + SupportBitInfo.SupportBitToString(enumCollection.ChannelQualityDrivenDataRate) + "\r\n";
            strVal += "SCO link: " + SupportBitInfo.SupportBitToString(enumCollection.ScoLink) + "\r\n";
            strVal += "HV2 packets: " + SupportBitInfo.SupportBitToString(enumCollection.Hv2Packets) + "\r\n";
            strVal += "HV3 packets: " + SupportBitInfo.SupportBitToString(enumCollection.Hv3Packets) + "\r\n";
            strVal += "u-law log synchronous data: " + SupportBitInfo.SupportBitToString(enumCollection.ULawLogSynchronousData) + "\r\n";
            strVal += "A-law log synchronous data: " + SupportBitInfo.SupportBitToString(enumCollection.ALawLogSynchronousData) + "\r\n";
            strVal += "CVSD synchronous data: " + SupportBitInfo.SupportBitToString(enumCollection.CvsdSynchronousData) + "\r\n";
            strVal += "Paging parameter negotiation: " + SupportBitInfo.SupportBitToString(enumCollection.PagingParameterNegotiation) + "\r\n";
            strVal += "Power control: " + SupportBitInfo.SupportBitToString(enumCollection.PowerControl) + "\r\n";
            strVal += "Transparent synchronous data: " + SupportBitInfo.SupportBitToString(enumCollection.TransparentSynchronousData) + "\r\n";
            // This is the only line that uses the three-bit converter's text instead of
            // SupportBitToString. It sits between bit 19 and bit 23, matching its place in the
            // mask.
            strVal += "Flow control lag: " + SupportedFeaturesEnumCollection.FlowControlLagInfo.FlowControlLagToString(enumCollection.FlowControlLag) + "\r\n";
            strVal += "Broadcast Encryption: " + SupportBitInfo.SupportBitToString(enumCollection.BroadcastEncryption) + "\r\n";
            // No line for reserved bit 24 appears between broadcast encryption and this entry, and
            // the same holds for bits 34, 50, 55 and 59–62 further down.
            strVal += "Enhanced Data Rate ACL 2 Mbps mode: " + SupportBitInfo.SupportBitToString(enumCollection.EnhancedDataRateAcl2MbpsMode) + "\r\n";
            strVal += "Enhanced Data Rate ACL 3 Mbps mode: " + SupportBitInfo.SupportBitToString(enumCollection.EnhancedDataRateAcl3MbpsMode) + "\r\n";
            strVal += "Enhanced inquiry scan: " + SupportBitInfo.SupportBitToString(enumCollection.EnhancedInquiryScan) + "\r\n";
            strVal += "Interlaced inquiry scan: " + SupportBitInfo.SupportBitToString(enumCollection.InterlacedInquiryScan) + "\r\n";
            strVal += "Interlaced page scan: " + SupportBitInfo.SupportBitToString(enumCollection.InterlacedPageScan) + "\r\n";
            strVal += "RSSI with inquiry results: " + SupportBitInfo.SupportBitToString(enumCollection.RssiWithInquiryResults) + "\r\n";
            strVal += "Extended SCO link EV3 packets: " + SupportBitInfo.SupportBitToString(enumCollection.ExtendedScoLinkEv3Packets) + "\r\n";
            strVal += "EV4 packets: " + SupportBitInfo.SupportBitToString(enumCollection.Ev4Packets) + "\r\n";
            strVal += "EV5 packets: " + SupportBitInfo.SupportBitToString(enumCollection.Ev5Packets) + "\r\n";
            strVal += "AFH capable slave: " + SupportBitInfo.SupportBitToString(enumCollection.AfhCapableSlave) + "\r\n";
            strVal += "AFH classification slave: " + SupportBitInfo.SupportBitToString(enumCollection.AfhClassificationSlave) + "\r\n";
            strVal += "BR EDR Not Supported: " + SupportBitInfo.SupportBitToString(enumCollection.BrEdrNotSupported) + "\r\n";
            strVal += "LE Supported Controller: " + SupportBitInfo.SupportBitToString(enumCollection.LeSupportedController) + "\r\n";
            strVal += "Three-slot Enhanced Data Rate ACL packets: " + SupportBitInfo.SupportBitToString(enumCollection.ThreeSlotEnhancedDataRateAclPackets) + "\r\n";
            strVal += "Five-slot Enhanced Data Rate ACL packets: " + SupportBitInfo.SupportBitToString(enumCollection.FiveSlotEnhancedDataRateAclPackets) + "\r\n";
            strVal += "Sniff subrating: " + SupportBitInfo.SupportBitToString(enumCollection.SniffSubrating) + "\r\n";
            strVal += "Pause encryption: " + SupportBitInfo.SupportBitToString(enumCollection.PauseEncryption) + "\r\n";
            strVal += "AFH capable master: " + SupportBitInfo.SupportBitToString(enumCollection.AfhCapableMaster) + "\r\n";
            strVal += "AFH classification master: " + SupportBitInfo.SupportBitToString(enumCollection.AfhClassificationMaster) + "\r\n";
            strVal += "Enhanced Data Rate eSCO 2 Mbps mode: " + SupportBitInfo.SupportBitToString(enumCollection.EnhancedDataRateEsco2MbpsMode) + "\r\n";
            strVal += "Enhanced Data Rate eSCO 3 Mbps mode: " + SupportBitInfo.SupportBitToString(enumCollection.EnhancedDataRateEsco3MbpsMode) + "\r\n";
            strVal += "Three-slot Enhanced Data Rate eSCO packets: " + SupportBitInfo.SupportBitToString(enumCollection.ThreeSlotEnhancedDataRateEscoPackets) + "\r\n";
            strVal += "Extended Inquiry Response: " + SupportBitInfo.SupportBitToString(enumCollection.ExtendedInquiryResponse) + "\r\n";
            strVal += "Simultaneous LE and BR EDR to Same Device Capable Controller: " + SupportBitInfo.SupportBitToString(enumCollection.SimultaneousLeAndBrEdrToSameDeviceCapableController) + "\r\n";
            strVal += "Secure Simple Pairing: " + SupportBitInfo.SupportBitToString(enumCollection.SecureSimplePairing) + "\r\n";
            strVal += "Encapsulated PDU: " + SupportBitInfo.SupportBitToString(enumCollection.EncapsulatedPdu) + "\r\n";
            strVal += "Erroneous Data Reporting: " + SupportBitInfo.SupportBitToString(enumCollection.ErroneousDataReporting) + "\r\n";
            strVal += "Non-flushable Packet Boundary Flag: " + SupportBitInfo.SupportBitToString(enumCollection.NonFlushablePacketBoundaryFlag) + "\r\n";
            strVal += "Link Supervision Timeout Changed Event: " + SupportBitInfo.SupportBitToString(enumCollection.LinkSupervisionTimeoutChangedEvent) + "\r\n";
            strVal += "Inquiry TX Power Level: " + SupportBitInfo.SupportBitToString(enumCollection.InquiryTxPowerLevel) + "\r\n";
            strVal += "Enhanced Power Control: " + SupportBitInfo.SupportBitToString(enumCollection.EnhancedPowerControl) + "\r\n";
            // The last line also ends with \r\n, which the trim below removes.
            strVal += "Extended features: " + SupportBitInfo.SupportBitToString(enumCollection.ExtendedFeatures) + "\r\n";
            // TrimEnd removes every trailing '\r' and '\n', not just one pair, so the result never
            // ends with a line break. If the final converter text itself ended in line breaks,
            // those are stripped too. For example, "...Extended features: X\r\n" comes back as
            // "...Extended features: X".
            return strVal.TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// Produces fixed reference text for the mask layout: one "Bit n: label" line per position,
        /// followed by the converter's generic description for that field type. It takes no input,
        /// so repeated calls give the same text as long as the converter descriptions do not
        /// change. Unlike SupportedFeaturesToString, it lists the reserved positions and keeps its
        /// trailing line break.
        /// </summary>
        public static string SupportedFeaturesToDescription()
        {
            // AppendLine ends each entry with Environment.NewLine, so line endings here follow the
            // platform, whereas SupportedFeaturesToString always uses \r\n.
            StringBuilder sb = new StringBuilder();

            // Every one-bit field is followed by the same SupportBitToDescription text, repeated
            // once per bit rather than once overall.
            sb.AppendLine("Bit 0: Three slot packets");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 1: Five slot packets");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 2: Encryption");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 3: Slot offset");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 4: Timing accuracy");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 5: Role switch");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 6: Hold mode");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 7: Sniff mode");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 8: Park state");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 9: Power control requests");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 10: Channel quality driven data rate");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 11: SCO link");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 12: HV2 packets");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 13: HV3 packets");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 14: u-law log synchronous data");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 15: A-law log synchronous data");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 16: CVSD synchronous data");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 17: Paging parameter negotiation");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 18: Power control");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 19: Transparent synchronous data");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            // The three-bit field is labelled high bit first (22-20) and is followed by
            // FlowControlLagToDescription instead of the one-bit description.
            sb.AppendLine("Bits 22-20: Flow control lag");
            sb.AppendLine(SupportedFeaturesEnumCollection.FlowControlLagInfo.FlowControlLagToDescription());

            sb.AppendLine("Bit 23: Broadcast Encryption");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            // Reserved positions get a header line only, with no description after it, as do bits
            // 34, 50 and 55 below.
            sb.AppendLine("Bit 24: Reserved");

            sb.AppendLine("Bit 25: Enhanced Data Rate ACL 2 Mbps mode");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 26: Enhanced Data Rate ACL 3 Mbps mode");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 27: Enhanced inquiry scan");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 28: Interlaced inquiry scan");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 29: Interlaced page scan");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 30: RSSI with inquiry results");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 31: Extended SCO link EV3 packets");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            // From here on the positions above 31 are only label text, so this method needs none
            // of the 64-bit care the encoder takes.
            sb.AppendLine("Bit 32: EV4 packets");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 33: EV5 packets");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 34: Reserved");

            sb.AppendLine("Bit 35: AFH capable slave");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 36: AFH classification slave");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 37: BR EDR Not Supported");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 38: LE Supported Controller");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 39: Three-slot Enhanced Data Rate ACL packets");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 40: Five-slot Enhanced Data Rate ACL packets");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 41: Sniff subrating");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 42: Pause encryption");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 43: AFH capable master");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 44: AFH classification master");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 45: Enhanced Data Rate eSCO 2 Mbps mode");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 46: Enhanced Data Rate eSCO 3 Mbps mode");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 47: Three-slot Enhanced Data Rate eSCO packets");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 48: Extended Inquiry Response");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 49: Simultaneous LE and BR EDR to Same Device Capable Controller");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 50: Reserved");

            sb.AppendLine("Bit 51: Secure Simple Pairing");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 52: Encapsulated PDU");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 53: Erroneous Data Reporting");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 54: Non-flushable Packet Boundary Flag");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 55: Reserved");

            sb.AppendLine("Bit 56: Link Supervision Timeout Changed Event");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 57: Inquiry TX Power Level");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            sb.AppendLine("Bit 58: Enhanced Power Control");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            // Bits 59–62 share a single reserved entry, written high bit first.
            sb.AppendLine("Bits 62-59: Reserved");

            sb.AppendLine("Bit 63: Extended features");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());

            // The returned text ends with the line break from the last AppendLine and is not
            // trimmed.
            return sb.ToString();
        }
    }
}
