/*
 * Converts a 64-bit LE feature mask, with bits 0 to 35 defined, into a LeFeaturesEnumCollection
 * holding one SupportBitEnum per feature, and back again. It also renders a collection as labelled
 * text and writes out a fixed description of the bit layout. ValueToLeFeatures and
 * LeFeaturesToValue are inverse mappings over the same bit order. Both hand the per-bit conversion
 * to SupportBitInfo, which also supplies the text for the string and description forms. No state
 * is kept between calls. QlmFeaturesEnumCollection is a separate container of 22 SupportBitEnum
 * flags, and nothing here maps it to or from a bitmask.
 */
using System;
using System.IO;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Holds no fields, so each method depends only on its argument and SupportBitInfo, and calls
    /// need no particular order. All four methods walk the features in the same order, bit 0
    /// through bit 35. Adding or moving a feature means changing the mask and shift in
    /// ValueToLeFeatures, the shift in LeFeaturesToValue, the label in LeFeaturesToString and the
    /// "Bit n" entry in LeFeaturesToDescription, all at the same index.
    /// </summary>
    public static class LeFeaturesInfo
    {
        /// <summary>
        /// Each property is read by masking one bit, shifting it down to position 0 and narrowing
        /// it to UInt32, so SupportBitInfo.ValueToSupportBit is only ever passed 0 or 1. Bits 36 to
        /// 63 are never read and are dropped without error. Example: value 0x100000021 has bits 0,
        /// 5 and 32 set. LeEncryption, LeDataPacketLengthExtension and
        /// IsochronousChannelsHostSupport then get ValueToSupportBit(1), and the other 33 features
        /// get ValueToSupportBit(0).
        /// </summary>
        public static LeFeaturesEnumCollection ValueToLeFeatures(UInt64 value) {
            // Because value is UInt64, every mask, including those above bit 31, is applied in 64
            // bits. The UInt32 cast comes only after the shift, when the result is already 0 or 1,
            // so the narrowing never loses the bit.
            return new LeFeaturesEnumCollection() {
                LeEncryption = SupportBitInfo.ValueToSupportBit((UInt32)(value & 0x00000001)),
                ConnectionParametersRequestProcedure = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00000002) >> 1)),
                ExtendedRejectIndication = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00000004) >> 2)),
                SlaveInitiatedFeaturesExchange = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00000008) >> 3)),
                LePing = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00000010) >> 4)),
                LeDataPacketLengthExtension = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00000020) >> 5)),
                LlPrivacy = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00000040) >> 6)),
                ExtendedScannerFilterPolicies = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00000080) >> 7)),
                Le2mPhy = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00000100) >> 8)),
                StableModulationIndexTransmitter = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00000200) >> 9)),
                StableModulationIndexReceiver = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00000400) >> 10)),
                LeCodedPhy = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00000800) >> 11)),
                LeExtendedAdvertising = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00001000) >> 12)),
                LePeriodicAdvertising = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00002000) >> 13)),
                ChannelSelectionAlgorithm2 = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00004000) >> 14)),
                LePowerClass1 = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00008000) >> 15)),
                MinimumNumberOfUsedChannelsProcedure = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00010000) >> 16)),
                ConnectionSupplementalRequest = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00020000) >> 17)),
                ConnectionSupplementalResponse = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00040000) >> 18)),
                ConnectionlessSupplementalTransmitter = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00080000) >> 19)),
                ConnectionlessSupplementalReceiver = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00100000) >> 20)),
                AntennaSwitchingDuringSupplementalTransmissionAod = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00200000) >> 21)),
                AntennaSwitchingDuringSupplementalReceptionAoa = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00400000) >> 22)),
                ReceivingConstantToneExtensions = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x00800000) >> 23)),
                PeriodicAdvertisingSyncTransferSender = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x01000000) >> 24)),
                PeriodicAdvertisingSyncTransferRecipient = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x02000000) >> 25)),
                SleepClockAccuracyUpdates = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x04000000) >> 26)),
                RemotePublicKeyValidation = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x08000000) >> 27)),
                ConnectedIsochronousStreamMaster = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x10000000) >> 28)),
                ConnectedIsochronousStreamSlave = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x20000000) >> 29)),
                IsochronousBroadcaster = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x40000000) >> 30)),
                SynchronizedReceiver = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x80000000) >> 31)),
                IsochronousChannelsHostSupport = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x100000000) >> 32)),
                LePowerControlRequest = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x200000000) >> 33)),
                LePowerChangeIndication = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x400000000) >> 34)),
                LePathLossMonitoring = SupportBitInfo.ValueToSupportBit((UInt32)((value & 0x800000000) >> 35)),
            };
        }

        /// <summary>
        /// Rebuilds the bitmask by ORing each feature's SupportBitToValue result into its bit
        /// position. Since the terms are ORed and never masked, each converted value must be 0 or
        /// 1; anything wider would spill into the neighbouring features' bits. The result always
        /// has bits 36 to 63 clear. So ValueToLeFeatures followed by this method returns the input
        /// with any bits above 35 cleared, provided SupportBitInfo maps 0 and 1 back to themselves.
        /// </summary>
        public static UInt64 LeFeaturesToValue(LeFeaturesEnumCollection enumCollection) {
            // Starting from zero means a feature converting to 0 simply leaves its bit clear. No
            // step ever clears a bit, so the order of the ORs does not change the result.
            UInt64 value = 0;
            value |= SupportBitInfo.SupportBitToValue(enumCollection.LeEncryption);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.ConnectionParametersRequestProcedure) << 1);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.ExtendedRejectIndication) << 2);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.SlaveInitiatedFeaturesExchange) << 3);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.LePing) << 4);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.LeDataPacketLengthExtension) << 5);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.LlPrivacy) << 6);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.ExtendedScannerFilterPolicies) << 7);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.Le2mPhy) << 8);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.StableModulationIndexTransmitter) << 9);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.StableModulationIndexReceiver) << 10);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.LeCodedPhy) << 11);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.LeExtendedAdvertising) << 12);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.LePeriodicAdvertising) << 13);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.ChannelSelectionAlgorithm2) << 14);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.LePowerClass1) << 15);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.MinimumNumberOfUsedChannelsProcedure) << 16);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.ConnectionSupplementalRequest) << 17);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.ConnectionSupplementalResponse) << 18);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.ConnectionlessSupplementalTransmitter) << 19);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.ConnectionlessSupplementalReceiver) << 20);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.AntennaSwitchingDuringSupplementalTransmissionAod) << 21);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.AntennaSwitchingDuringSupplementalReceptionAoa) << 22);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.ReceivingConstantToneExtensions) << 23);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.PeriodicAdvertisingSyncTransferSender) << 24);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.PeriodicAdvertisingSyncTransferRecipient) << 25);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.SleepClockAccuracyUpdates) << 26);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.RemotePublicKeyValidation) << 27);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.ConnectedIsochronousStreamMaster) << 28);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.ConnectedIsochronousStreamSlave) << 29);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.IsochronousBroadcaster) << 30);
            value |= (SupportBitInfo.SupportBitToValue(enumCollection.SynchronizedReceiver) << 31);
            // The cast to UInt64 before the shift keeps bits 32 to 35 in the upper half. If the
            // value were shifted at 32-bit width, C# would take the shift count modulo 32. Then <<
            // 32 would act as << 0, putting IsochronousChannelsHostSupport on bit 0, and << 35
            // would land LePathLossMonitoring on bit 3.
            value |= ((UInt64)SupportBitInfo.SupportBitToValue(enumCollection.IsochronousChannelsHostSupport) << 32);
            value |= ((UInt64)SupportBitInfo.SupportBitToValue(enumCollection.LePowerControlRequest) << 33);
            value |= ((UInt64)SupportBitInfo.SupportBitToValue(enumCollection.LePowerChangeIndication) << 34);
            value |= ((UInt64)SupportBitInfo.SupportBitToValue(enumCollection.LePathLossMonitoring) << 35);
            // Example: if only LeEncryption and LePathLossMonitoring convert to 1, the result is 1
            // | (1 << 35) = 0x800000001.
            return value;
        }

        /// <summary>
        /// Builds one "Label: text" line per feature in bit order 0 to 35, taking the right-hand
        /// side from SupportBitInfo.SupportBitToString. Every line ends with a hard-coded "\r\n"
        /// whatever the platform. The output always has 36 lines, and only the break after the last
        /// one is removed before returning.
        /// </summary>
        public static string LeFeaturesToString(LeFeaturesEnumCollection enumCollection) {
            string text = "";

            // The labels are display text spelled out from the property names and repeated, word
            // for word, in LeFeaturesToDescription. Keep the two lists in step when a label
            // changes.
            text += "LE Encryption: " + SupportBitInfo.SupportBitToString(enumCollection.LeEncryption) + "\r\n";
            text += "Connection Parameters Request Procedure: " + SupportBitInfo.SupportBitToString(enumCollection.ConnectionParametersRequestProcedure) + "\r\n";
            text += "Extended Reject Indication: " + SupportBitInfo.SupportBitToString(enumCollection.ExtendedRejectIndication) + "\r\n";
            text += "Slave-initiated Features Exchange: " + SupportBitInfo.SupportBitToString(enumCollection.SlaveInitiatedFeaturesExchange) + "\r\n";
            text += "LE Ping: " + SupportBitInfo.SupportBitToString(enumCollection.LePing) + "\r\n";
            text += "LE Data Packet Length Extension: " + SupportBitInfo.SupportBitToString(enumCollection.LeDataPacketLengthExtension) + "\r\n";
            text += "LL Privacy: " + SupportBitInfo.SupportBitToString(enumCollection.LlPrivacy) + "\r\n";
            text += "Extended Scanner Filter Policies: " + SupportBitInfo.SupportBitToString(enumCollection.ExtendedScannerFilterPolicies) + "\r\n";
            text += "LE 2M PHY: " + SupportBitInfo.SupportBitToString(enumCollection.Le2mPhy) + "\r\n";
            text += "Stable Modulation Index - Transmitter: " + SupportBitInfo.SupportBitToString(enumCollection.StableModulationIndexTransmitter) + "\r\n";
            text += "Stable Modulation Index - Receiver: " + SupportBitInfo.SupportBitToString(enumCollection.StableModulationIndexReceiver) + "\r\n";
            text += "LE Coded PHY: " + SupportBitInfo.SupportBitToString(enumCollection.LeCodedPhy) + "\r\n";
            text += "LE Extended Advertising: " + SupportBitInfo.SupportBitToString(enumCollection.LeExtendedAdvertising) + "\r\n";
            text += "LE Periodic Advertising: " + SupportBitInfo.SupportBitToString(enumCollection.LePeriodicAdvertising) + "\r\n";
            text += "Channel Selection Algorithm 2: " + SupportBitInfo.SupportBitToString(enumCollection.ChannelSelectionAlgorithm2) + "\r\n";
            text += "LE Power Class 1: " + SupportBitInfo.SupportBitToString(enumCollection.LePowerClass1) + "\r\n";
            text += "Minimum Number of Used Channels Procedure: " + SupportBitInfo.SupportBitToString(enumCollection.MinimumNumberOfUsedChannelsProcedure) + "\r\n";
            text += "Connection Supplemental Request: " + SupportBitInfo.SupportBitToString(enumCollection.ConnectionSupplementalRequest) + "\r\n";
            text += "Connection Supplemental Response: " + SupportBitInfo.SupportBitToString(enumCollection.ConnectionSupplementalResponse) + "\r\n";
            text += "Connectionless Supplemental Transmitter: " + SupportBitInfo.SupportBitToString(enumCollection.ConnectionlessSupplementalTransmitter) + "\r\n";
            text += "Connectionless Supplemental Receiver: " + SupportBitInfo.SupportBitToString(enumCollection.ConnectionlessSupplementalReceiver) + "\r\n";
            text += "Antenna Switching During Supplemental Transmission AoD: " + SupportBitInfo.SupportBitToString(enumCollection.AntennaSwitchingDuringSupplementalTransmissionAod) + "\r\n";
            text += "Antenna Switching During Supplemental Reception AoA: " + SupportBitInfo.SupportBitToString(enumCollection.AntennaSwitchingDuringSupplementalReceptionAoa) + "\r\n";
            text += "Receiving Constant Tone Extensions: " + SupportBitInfo.SupportBitToString(enumCollection.ReceivingConstantToneExtensions) + "\r\n";
            text += "Periodic Advertising Sync Transfer Sender: " + SupportBitInfo.SupportBitToString(enumCollection.PeriodicAdvertisingSyncTransferSender) + "\r\n";
            text += "Periodic Advertising Sync Transfer Recipient: " + SupportBitInfo.SupportBitToString(enumCollection.PeriodicAdvertisingSyncTransferRecipient) + "\r\n";
            text += "Sleep Clock Accuracy Updates: " + SupportBitInfo.SupportBitToString(enumCollection.SleepClockAccuracyUpdates) + "\r\n";
            text += "Remote Public Key Validation: " + SupportBitInfo.SupportBitToString(enumCollection.RemotePublicKeyValidation) + "\r\n";
            text += "Connected Isochronous Stream Master: " + SupportBitInfo.SupportBitToString(enumCollection.ConnectedIsochronousStreamMaster) + "\r\n";
            text += "Connected Isochronous Stream Slave: " + SupportBitInfo.SupportBitToString(enumCollection.ConnectedIsochronousStreamSlave) + "\r\n";
            text += "Isochronous Broadcaster: " + SupportBitInfo.SupportBitToString(enumCollection.IsochronousBroadcaster) + "\r\n";
            text += "Synchronized Receiver: " + SupportBitInfo.SupportBitToString(enumCollection.SynchronizedReceiver) + "\r\n";
            // Bit 32 is the first feature above the low 32 bits. Its line is built like every
            // other, because this method reads the enum collection, not the raw mask, so no 64-bit
            // handling is needed here.
            text += "Isochronous Channels Host Support: " + SupportBitInfo.SupportBitToString(enumCollection.IsochronousChannelsHostSupport) + "\r\n";
            text += "LE Power Control Request: " + SupportBitInfo.SupportBitToString(enumCollection.LePowerControlRequest) + "\r\n";
            text += "LE Power Change Indication: " + SupportBitInfo.SupportBitToString(enumCollection.LePowerChangeIndication) + "\r\n";
            // After this last append, TrimEnd removes every trailing '\r' and '\n', not just one
            // pair. If SupportBitToString for this feature itself ended in line-break characters,
            // those are stripped too.
            text += "LE Path Loss Monitoring: " + SupportBitInfo.SupportBitToString(enumCollection.LePathLossMonitoring) + "\r\n";

            // Remove ending CRLF
            return text.TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// Takes no input and describes the layout rather than any particular value. For each of
        /// bits 0 to 35 it appends a "Bit n: name" line followed by whatever
        /// SupportBitInfo.SupportBitToDescription returns. It finishes with one line covering the
        /// reserved upper bits.
        /// </summary>
        public static string LeFeaturesToDescription() {
            // AppendLine ends each line with Environment.NewLine, so unlike LeFeaturesToString the
            // separator follows the platform. The returned text also keeps its final line break,
            // because nothing trims it.
            StringBuilder description = new StringBuilder();
            // Each "Bit n" number must match the shift used for the same feature elsewhere. For
            // example, LE 2M PHY is bit 8 here, mask 0x00000100 with >> 8 in ValueToLeFeatures,
            // and << 8 in LeFeaturesToValue.
            description.AppendLine("Bit 0: LE Encryption");
            // The same SupportBitToDescription text follows every bit entry, so it appears 36
            // times in the output. If that text already ends in a line break, AppendLine adds a
            // second one, leaving a blank line between entries.
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 1: Connection Parameters Request Procedure");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 2: Extended Reject Indication");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 3: Slave-initiated Features Exchange");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 4: LE Ping");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 5: LE Data Packet Length Extension");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 6: LL Privacy");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 7: Extended Scanner Filter Policies");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 8: LE 2M PHY");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 9: Stable Modulation Index - Transmitter");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 10: Stable Modulation Index - Receiver");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 11: LE Coded PHY");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 12: LE Extended Advertising");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 13: LE Periodic Advertising");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 14: Channel Selection Algorithm 2");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 15: LE Power Class 1");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 16: Minimum Number of Used Channels Procedure");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 17: Connection Supplemental Request");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 18: Connection Supplemental Response");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 19: Connectionless Supplemental Transmitter");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 20: Connectionless Supplemental Receiver");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 21: Antenna Switching During Supplemental Transmission AoD");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 22: Antenna Switching During Supplemental Reception AoA");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 23: Receiving Constant Tone Extensions");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 24: Periodic Advertising Sync Transfer Sender");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 25: Periodic Advertising Sync Transfer Recipient");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 26: Sleep Clock Accuracy Updates");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 27: Remote Public Key Validation");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 28: Connected Isochronous Stream Master");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 29: Connected Isochronous Stream Slave");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 30: Isochronous Broadcaster");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 31: Synchronized Receiver");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 32: Isochronous Channels Host Support");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 33: LE Power Control Request");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 34: LE Power Change Indication");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            description.AppendLine("Bit 35: LE Path Loss Monitoring");
            description.AppendLine(SupportBitInfo.SupportBitToDescription());
            // The reserved range is written high to low as 63-36. These are exactly the bits
            // ValueToLeFeatures never reads and LeFeaturesToValue always leaves at zero.
            description.AppendLine("Bits 63-36: Reserved for Future Use");
            return description.ToString();
        }
    }

    /// <summary>
    /// Plain container for 22 feature flags, each a SupportBitEnum field behind a property whose
    /// get and set do nothing but read or write it. Unlike the LE features, no bit positions,
    /// string form or description are defined for it here, so the declaration order of the fields
    /// implies no bit order. A new instance holds default(SupportBitEnum), the enum's zero value,
    /// in every field until a setter runs.
    /// </summary>
    public class QlmFeaturesEnumCollection
    {
        /// <summary>
        /// The backing fields are private and reached only through their matching properties. Since
        /// SupportBitEnum is an enum and so a value type, a getter hands back a copy, and changing
        /// that copy does not touch the object.
        /// </summary>
        private SupportBitEnum _SplitAcl;

        private SupportBitEnum _TwsEsco;

        private SupportBitEnum _EscoDtx;

        private SupportBitEnum _QhsClassicModeIncludigQhsP2PacketSupport;

        private SupportBitEnum _QhsP3PacketSupport;

        private SupportBitEnum _QhsP4PacketSupport;

        private SupportBitEnum _QhsP5PacketSupport;

        private SupportBitEnum _QhsP6PacketSupport;

        private SupportBitEnum _RealTimeSoftCombining;

        private SupportBitEnum _QhsClassicModeEscoPacketsWithoutMic;

        private SupportBitEnum _QhsClassicModeSeparateAclAndEscoNonces;

        private SupportBitEnum _AclShadowing;

        private SupportBitEnum _EscoShadowing;

        private SupportBitEnum _CsbBurstMode;

        private SupportBitEnum _NonDm1EncapsulatedPayloads;

        private SupportBitEnum _AclHandover;

        private SupportBitEnum _EscoHandover;

        private SupportBitEnum _TwsShadowingFastHandover;

        private SupportBitEnum _Qhs1p5SlotPacket;

        private SupportBitEnum _BroadcastRelay;

        private SupportBitEnum _AclDataTransferSyncFlag;

        private SupportBitEnum _QlmpExtendedOpcodes;

        /// <summary>
        /// Every property follows this pattern. The setter accepts any SupportBitEnum value,
        /// including a numeric value that matches no named member, because C# does not range-check
        /// enum assignments. Any check on allowed values has to happen where the collection is
        /// filled or read.
        /// </summary>
        public SupportBitEnum SplitAcl {
            get { return _SplitAcl; }
            set { _SplitAcl = value; }
        }

        public SupportBitEnum TwsEsco {
            get { return _TwsEsco; }
            set { _TwsEsco = value; }
        }

        public SupportBitEnum EscoDtx {
            get { return _EscoDtx; }
            set { _EscoDtx = value; }
        }

        public SupportBitEnum QhsClassicModeIncludigQhsP2PacketSupport {
            get { return _QhsClassicModeIncludigQhsP2PacketSupport; }
            set { _QhsClassicModeIncludigQhsP2PacketSupport = value; }
        }

        public SupportBitEnum QhsP3PacketSupport {
            get { return _QhsP3PacketSupport; }
            set { _QhsP3PacketSupport = value; }
        }

        public SupportBitEnum QhsP4PacketSupport {
            get { return _QhsP4PacketSupport; }
            set { _QhsP4PacketSupport = value; }
        }

        public SupportBitEnum QhsP5PacketSupport {
            get { return _QhsP5PacketSupport; }
            set { _QhsP5PacketSupport = value; }
        }

        public SupportBitEnum QhsP6PacketSupport {
            get { return _QhsP6PacketSupport; }
            set { _QhsP6PacketSupport = value; }
        }

        public SupportBitEnum RealTimeSoftCombining {
            get { return _RealTimeSoftCombining; }
            set { _RealTimeSoftCombining = value; }
        }

        public SupportBitEnum QhsClassicModeEscoPacketsWithoutMic {
            get { return _QhsClassicModeEscoPacketsWithoutMic; }
            set { _QhsClassicModeEscoPacketsWithoutMic = value; }
        }

        public SupportBitEnum QhsClassicModeSeparateAclAndEscoNonces {
            get { return _QhsClassicModeSeparateAclAndEscoNonces; }
            set { _QhsClassicModeSeparateAclAndEscoNonces = value; }
        }

        public SupportBitEnum AclShadowing {
            get { return _AclShadowing; }
            set { _AclShadowing = value; }
        }

        public SupportBitEnum EscoShadowing {
            get { return _EscoShadowing; }
            set { _EscoShadowing = value; }
        }

        public SupportBitEnum CsbBurstMode {
            get { return _CsbBurstMode; }
            set { _CsbBurstMode = value; }
        }

        public SupportBitEnum NonDm1EncapsulatedPayloads {
            get { return _NonDm1EncapsulatedPayloads; }
            set { _NonDm1EncapsulatedPayloads = value; }
        }

        public SupportBitEnum AclHandover {
            get { return _AclHandover; }
            set { _AclHandover = value; }
        }

        public SupportBitEnum EscoHandover {
            get { return _EscoHandover; }
            set { _EscoHandover = value; }
        }

        public SupportBitEnum TwsShadowingFastHandover {
            get { return _TwsShadowingFastHandover; }
            set { _TwsShadowingFastHandover = value; }
        }

        public SupportBitEnum Qhs1p5SlotPacket {
            get { return _Qhs1p5SlotPacket; }
            set { _Qhs1p5SlotPacket = value; }
        }

        public SupportBitEnum BroadcastRelay {
            get { return _BroadcastRelay; }
            set { _BroadcastRelay = value; }
        }

        public SupportBitEnum AclDataTransferSyncFlag {
            get { return _AclDataTransferSyncFlag; }
            set { _AclDataTransferSyncFlag = value; }
        }

        /// <summary>
        /// This is the last of the 22 flags. Like the others it carries no bit index, so code that
        /// packs this collection into a mask has to supply its own position for each property.
        /// </summary>
        public SupportBitEnum QlmpExtendedOpcodes {
            get { return _QlmpExtendedOpcodes; }
            set { _QlmpExtendedOpcodes = value; }
        }
    }

}
