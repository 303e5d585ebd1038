/*
 * Converts the QLM feature set between a packed 64-bit mask and a QlmFeaturesEnumCollection, and
 * renders it as text, using its own bit layout. ValueToQlmFeatures masks and shifts bits 0 to 2, 4
 * to 16 and 18 to 23 down to single 0 or 1 values for SupportBitInfo.ValueToSupportBit.
 * QlmFeaturesToValue shifts each SupportBitInfo.SupportBitToValue result back into place.
 * QlmFeaturesToString and QlmFeaturesToDescription list the same fields, with the same labels and
 * bit order, as per-instance values and as a fixed legend. Bits 3 and 17 have no field in any of
 * the four methods, so adding one means changing all four together.
 */
#region Imports
using System;
using System.Text;
#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// The class has no fields, so its methods need no set-up and can be called in any order.
    /// </summary>
    public static class QlmFeaturesInfo
    {
        /// <summary>
        /// Bits 3, 17 and 24 to 63 of value are never read. For example, 0x10 sets
        /// QhsClassicModeIncludigQhsP2PacketSupport from bit 4 (0x10 &gt;&gt; 4 = 1), while 0x8
        /// (bit 3) and 0x20000 (bit 17) each produce the same collection as 0.
        /// </summary>
        public static QlmFeaturesEnumCollection ValueToQlmFeatures(UInt64 value)
        {
            // Each mask keeps one bit, and the shift equal to its position moves that bit down to
            // bit 0, so every argument to ValueToSupportBit is 0 or 1. The mask and the shift
            // count on a line must always name the same bit.
            return new QlmFeaturesEnumCollection()
            {
                SplitAcl = SupportBitInfo.ValueToSupportBit((uint)(value & 0x01)),
                TwsEsco = SupportBitInfo.ValueToSupportBit((uint)((value & 0x02) >> 1)),
                EscoDtx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x04) >> 2)),
                QhsClassicModeIncludigQhsP2PacketSupport = SupportBitInfo.ValueToSupportBit((uint)((value & 0x10) >> 4)),
                QhsP3PacketSupport = SupportBitInfo.ValueToSupportBit((uint)((value & 0x20) >> 5)),
                QhsP4PacketSupport = SupportBitInfo.ValueToSupportBit((uint)((value & 0x40) >> 6)),
                QhsP5PacketSupport = SupportBitInfo.ValueToSupportBit((uint)((value & 0x80) >> 7)),
                QhsP6PacketSupport = SupportBitInfo.ValueToSupportBit((uint)((value & 0x100) >> 8)),
                RealTimeSoftCombining = SupportBitInfo.ValueToSupportBit((uint)((value & 0x200) >> 9)),
                QhsClassicModeEscoPacketsWithoutMic = SupportBitInfo.ValueToSupportBit((uint)((value & 0x400) >> 10)),
                QhsClassicModeSeparateAclAndEscoNonces = SupportBitInfo.ValueToSupportBit((uint)((value & 0x800) >> 11)),
                AclShadowing = SupportBitInfo.ValueToSupportBit((uint)((value & 0x1000) >> 12)),
                EscoShadowing = SupportBitInfo.ValueToSupportBit((uint)((value & 0x2000) >> 13)),
                CsbBurstMode = SupportBitInfo.ValueToSupportBit((uint)((value & 0x4000) >> 14)),
                NonDm1EncapsulatedPayloads = SupportBitInfo.ValueToSupportBit((uint)((value & 0x8000) >> 15)),
                AclHandover = SupportBitInfo.ValueToSupportBit((uint)((value & 0x10000) >> 16)),
                EscoHandover = SupportBitInfo.ValueToSupportBit((uint)((value & 0x40000) >> 18)),
                TwsShadowingFastHandover = SupportBitInfo.ValueToSupportBit((uint)((value & 0x80000) >> 19)),
                Qhs1p5SlotPacket = SupportBitInfo.ValueToSupportBit((uint)((value & 0x100000) >> 20)),
                BroadcastRelay = SupportBitInfo.ValueToSupportBit((uint)((value & 0x200000) >> 21)),
                AclDataTransferSyncFlag = SupportBitInfo.ValueToSupportBit((uint)((value & 0x400000) >> 22)),
                QlmpExtendedOpcodes = SupportBitInfo.ValueToSupportBit((uint)((value & 0x800000) >> 23)),
            };
        }

        /// <summary>
        /// Packs the collection by OR-ing each SupportBitToValue result into its bit, widening it
        /// to UInt64 before the shift. No field is shifted to bit 3, bit 17 or above bit 23.
        /// </summary>
        public static UInt64 QlmFeaturesToValue(QlmFeaturesEnumCollection enumCollection)
        {
            // The value starts at 0 so that positions without a field come out clear. The first
            // field needs no shift, so it is OR-ed in without a cast.
            UInt64 value = 0;
            value |= SupportBitInfo.SupportBitToValue(enumCollection.SplitAcl);
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.TwsEsco) << 1;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.EscoDtx) << 2;
            // The shift count jumps from 2 to 4, leaving bit 3 unused, matching the read side.
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsClassicModeIncludigQhsP2PacketSupport) << 4;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsP3PacketSupport) << 5;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsP4PacketSupport) << 6;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsP5PacketSupport) << 7;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsP6PacketSupport) << 8;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.RealTimeSoftCombining) << 9;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsClassicModeEscoPacketsWithoutMic) << 10;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsClassicModeSeparateAclAndEscoNonces) << 11;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.AclShadowing) << 12;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.EscoShadowing) << 13;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.CsbBurstMode) << 14;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.NonDm1EncapsulatedPayloads) << 15;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.AclHandover) << 16;
            // The shift count jumps from 16 to 18, leaving bit 17 unused.
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.EscoHandover) << 18;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.TwsShadowingFastHandover) << 19;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.Qhs1p5SlotPacket) << 20;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.BroadcastRelay) << 21;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.AclDataTransferSyncFlag) << 22;
            // Bit 23 is the highest position this method writes.
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QlmpExtendedOpcodes) << 23;
            return value;
        }

        /// <summary>
        /// Returns one "Label: text" line per field in bit order, using
        /// SupportBitInfo.SupportBitToString for the value text. A null collection throws on the
        /// first property read.
        /// </summary>
        public static string QlmFeaturesToString(QlmFeaturesEnumCollection enumCollection)
        {
            // Every line, including the last, gets Environment.NewLine, so the final separator has
            // to be removed before returning.
            string s = "";
            s += "Split ACL: " + SupportBitInfo.SupportBitToString(enumCollection.SplitAcl) + Environment.NewLine;
            s += "TWS eSCO: " + SupportBitInfo.SupportBitToString(enumCollection.TwsEsco) + Environment.NewLine;
            s += "eSCO DTX: " + SupportBitInfo.SupportBitToString(enumCollection.EscoDtx) + Environment.NewLine;
            s += "QHS Classic Mode includig QHS-P2 packet support: " + SupportBitInfo.SupportBitToString(enumCollection.QhsClassicModeIncludigQhsP2PacketSupport) + Environment.NewLine;
            s += "QHS_P3 packet support: " + SupportBitInfo.SupportBitToString(enumCollection.QhsP3PacketSupport) + Environment.NewLine;
            s += "QHS_P4 packet support: " + SupportBitInfo.SupportBitToString(enumCollection.QhsP4PacketSupport) + Environment.NewLine;
            s += "QHS_P5 packet support: " + SupportBitInfo.SupportBitToString(enumCollection.QhsP5PacketSupport) + Environment.NewLine;
            s += "QHS_P6 packet support: " + SupportBitInfo.SupportBitToString(enumCollection.QhsP6PacketSupport) + Environment.NewLine;
            s += "Real Time Soft Combining: " + SupportBitInfo.SupportBitToString(enumCollection.RealTimeSoftCombining) + Environment.NewLine;
            s += "QHS Classic Mode eSCO packets without MIC: " + SupportBitInfo.SupportBitToString(enumCollection.QhsClassicModeEscoPacketsWithoutMic) + Environment.NewLine;
            s += "QHS Classic Mode Separate ACL and eSCO Nonces: " + SupportBitInfo.SupportBitToString(enumCollection.QhsClassicModeSeparateAclAndEscoNonces) + Environment.NewLine;
            s += "ACL Shadowing: " + SupportBitInfo.SupportBitToString(enumCollection.AclShadowing) + Environment.NewLine;
            s += "eSCO shadowing: " + SupportBitInfo.SupportBitToString(enumCollection.EscoShadowing) + Environment.NewLine;
            s += "CSB Burst Mode: " + SupportBitInfo.SupportBitToString(enumCollection.CsbBurstMode) + Environment.NewLine;
            s += "Non-DM1 Encapsulated Payloads: " + SupportBitInfo.SupportBitToString(enumCollection.NonDm1EncapsulatedPayloads) + Environment.NewLine;
            s += "ACL Handover: " + SupportBitInfo.SupportBitToString(enumCollection.AclHandover) + Environment.NewLine;
            s += "eSCO Handover: " + SupportBitInfo.SupportBitToString(enumCollection.EscoHandover) + Environment.NewLine;
            s += "TWS Shadowing Fast Handover: " + SupportBitInfo.SupportBitToString(enumCollection.TwsShadowingFastHandover) + Environment.NewLine;
            s += "QHS 1p5 Slot Packet: " + SupportBitInfo.SupportBitToString(enumCollection.Qhs1p5SlotPacket) + Environment.NewLine;
            s += "Broadcast Relay: " + SupportBitInfo.SupportBitToString(enumCollection.BroadcastRelay) + Environment.NewLine;
            s += "ACL Data Transfer SYNC Flag: " + SupportBitInfo.SupportBitToString(enumCollection.AclDataTransferSyncFlag) + Environment.NewLine;
            s += "QLMP extended opcodes: " + SupportBitInfo.SupportBitToString(enumCollection.QlmpExtendedOpcodes) + Environment.NewLine;
            // Trimming '\r' and '\n' drops the final separator under either line-ending
            // convention, leaving no trailing line break.
            return s.TrimEnd(new Char[] { '\r', '\n' });
        }

        /// <summary>
        /// Returns a fixed legend independent of any instance. For each defined bit it writes a
        /// "Bit n: label" line followed by SupportBitInfo.SupportBitToDescription(), with labels
        /// matching QlmFeaturesToString.
        /// </summary>
        public static string QlmFeaturesToDescription()
        {
            // AppendLine ends every entry with Environment.NewLine, and the result is not trimmed,
            // so unlike QlmFeaturesToString it ends with a line break.
            var sb = new StringBuilder();
            sb.AppendLine("Bit 0: Split ACL");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 1: TWS eSCO");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 2: eSCO DTX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            // The legend jumps from bit 2 to bit 4 because bit 3 has no field.
            sb.AppendLine("Bit 4: QHS Classic Mode includig QHS-P2 packet support");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 5: QHS_P3 packet support");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 6: QHS_P4 packet support");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 7: QHS_P5 packet support");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 8: QHS_P6 packet support");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 9: Real Time Soft Combining");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 10: QHS Classic Mode eSCO packets without MIC");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 11: QHS Classic Mode Separate ACL and eSCO Nonces");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 12: ACL Shadowing");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 13: eSCO shadowing");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 14: CSB Burst Mode");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 15: Non-DM1 Encapsulated Payloads");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 16: ACL Handover");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            // Bit 17 is skipped here for the same reason.
            sb.AppendLine("Bit 18: eSCO Handover");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 19: TWS Shadowing Fast Handover");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 20: QHS 1p5 Slot Packet");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 21: Broadcast Relay");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 22: ACL Data Transfer SYNC Flag");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 23: QLMP extended opcodes");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            // A single closing line covers the unused high bits, and no SupportBitToDescription
            // text follows it.
            sb.AppendLine("Bits 127-24: Reserved for Future Use");
            return sb.ToString();
        }
    }
}
