/*
 * Converts the QLL feature set between a packed 64-bit mask and a QllFeaturesEnumCollection, and
 * renders it as text. ValueToQllFeatures masks and shifts each of bits 0 to 20 and 22 to 24 down
 * to a single 0 or 1 and passes it to SupportBitInfo.ValueToSupportBit. QllFeaturesToValue
 * reverses this with SupportBitInfo.SupportBitToValue and left shifts. QllFeaturesToString prints
 * one labelled line per field of a collection, while QllFeaturesToDescription prints a fixed
 * bit-by-bit legend that takes no input. All four methods use the same bit order, so a change to
 * one mapping has to be repeated in the others.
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
    public static class QllFeaturesInfo
    {
        /// <summary>
        /// Bits 21 and 25 to 63 of value are never masked, so they are dropped. For example,
        /// 0x100001 sets QhsP2Tx from bit 0 and RealTimeSoftCombining from bit 20 (0x100000
        /// &gt;&gt; 20 = 1), while 0x200000 yields the same collection as 0.
        /// </summary>
        public static QllFeaturesEnumCollection ValueToQllFeatures(UInt64 value)
        {
            // Each initializer isolates one bit with an AND and shifts it down to position 0, so
            // ValueToSupportBit only ever receives 0 or 1. The cast to uint is therefore lossless.
            // The mask and the shift count on a line must name the same bit.
            return new QllFeaturesEnumCollection()
            {
                QhsP2Tx = SupportBitInfo.ValueToSupportBit((uint)(value & 0x01)),
                QhsP3Tx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x02) >> 1)),
                QhsP4Tx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x04) >> 2)),
                QhsP5Tx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x08) >> 3)),
                QhsP6Tx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x10) >> 4)),
                QhsP2Rx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x20) >> 5)),
                QhsP3Rx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x40) >> 6)),
                QhsP4Rx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x80) >> 7)),
                QhsP5Rx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x100) >> 8)),
                QhsP6Rx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x200) >> 9)),
                QhsF2Tx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x400) >> 10)),
                QhsF3Tx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x800) >> 11)),
                QhsF4Tx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x1000) >> 12)),
                QhsF5Tx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x2000) >> 13)),
                QhsF6Tx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x4000) >> 14)),
                QhsF2Rx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x8000) >> 15)),
                QhsF3Rx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x10000) >> 16)),
                QhsF4Rx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x20000) >> 17)),
                QhsF5Rx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x40000) >> 18)),
                QhsF6Rx = SupportBitInfo.ValueToSupportBit((uint)((value & 0x80000) >> 19)),
                RealTimeSoftCombining = SupportBitInfo.ValueToSupportBit((uint)((value & 0x100000) >> 20)),
                ExtendedIsoChannels = SupportBitInfo.ValueToSupportBit((uint)((value & 0x400000) >> 22)),
                ExtendedIsoalAwareHost = SupportBitInfo.ValueToSupportBit((uint)((value & 0x800000) >> 23)),
                LeEmptyDataPacketHardAlign = SupportBitInfo.ValueToSupportBit((uint)((value & 0x1000000) >> 24)),
            };
        }

        /// <summary>
        /// Builds the mask by OR-ing each field's SupportBitToValue result into its own position.
        /// No field is shifted to bit 21 or above bit 24.
        /// </summary>
        public static UInt64 QllFeaturesToValue(QllFeaturesEnumCollection enumCollection)
        {
            // The value starts at 0 so that every position no field writes comes out clear. The
            // ORs may run in any order, because each uses a different shift.
            UInt64 value = 0;
            value |= SupportBitInfo.SupportBitToValue(enumCollection.QhsP2Tx);
            // The cast to UInt64 binds tighter than <<, so the widening happens before the shift
            // and the shift is done in 64 bits.
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsP3Tx) << 1;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsP4Tx) << 2;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsP5Tx) << 3;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsP6Tx) << 4;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsP2Rx) << 5;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsP3Rx) << 6;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsP4Rx) << 7;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsP5Rx) << 8;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsP6Rx) << 9;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsF2Tx) << 10;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsF3Tx) << 11;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsF4Tx) << 12;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsF5Tx) << 13;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsF6Tx) << 14;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsF2Rx) << 15;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsF3Rx) << 16;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsF4Rx) << 17;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsF5Rx) << 18;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.QhsF6Rx) << 19;
            // After shift 20 the next shift is 22, because bit 21 has no field, matching
            // ValueToQllFeatures.
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.RealTimeSoftCombining) << 20;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.ExtendedIsoChannels) << 22;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.ExtendedIsoalAwareHost) << 23;
            value |= (UInt64)SupportBitInfo.SupportBitToValue(enumCollection.LeEmptyDataPacketHardAlign) << 24;
            return value;
        }

        /// <summary>
        /// Returns one "Label: text" line per field, in bit order from QHS_P2 TX to LE Empty Data
        /// Packet Hard Align, with the value text supplied by SupportBitInfo.SupportBitToString. A
        /// null collection throws on the first property read.
        /// </summary>
        public static string QllFeaturesToString(QllFeaturesEnumCollection enumCollection)
        {
            // The string is built by repeated concatenation, with Environment.NewLine appended
            // after every line, including the last.
            string s = "";
            s += "QHS_P2 TX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsP2Tx) + Environment.NewLine;
            s += "QHS_P3 TX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsP3Tx) + Environment.NewLine;
            s += "QHS_P4 TX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsP4Tx) + Environment.NewLine;
            s += "QHS_P5 TX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsP5Tx) + Environment.NewLine;
            s += "QHS_P6 TX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsP6Tx) + Environment.NewLine;
            s += "QHS_P2 RX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsP2Rx) + Environment.NewLine;
            s += "QHS_P3 RX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsP3Rx) + Environment.NewLine;
            s += "QHS_P4 RX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsP4Rx) + Environment.NewLine;
            s += "QHS_P5 RX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsP5Rx) + Environment.NewLine;
            s += "QHS_P6 RX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsP6Rx) + Environment.NewLine;
            s += "QHS_F2 TX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsF2Tx) + Environment.NewLine;
            s += "QHS_F3 TX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsF3Tx) + Environment.NewLine;
            s += "QHS_F4 TX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsF4Tx) + Environment.NewLine;
            s += "QHS_F5 TX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsF5Tx) + Environment.NewLine;
            s += "QHS_F6 TX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsF6Tx) + Environment.NewLine;
            s += "QHS_F2 RX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsF2Rx) + Environment.NewLine;
            s += "QHS_F3 RX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsF3Rx) + Environment.NewLine;
            s += "QHS_F4 RX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsF4Rx) + Environment.NewLine;
            s += "QHS_F5 RX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsF5Rx) + Environment.NewLine;
            s += "QHS_F6 RX: " + SupportBitInfo.SupportBitToString(enumCollection.QhsF6Rx) + Environment.NewLine;
            s += "Real Time Soft Combining: " + SupportBitInfo.SupportBitToString(enumCollection.RealTimeSoftCombining) + Environment.NewLine;
            s += "Extended ISO Channels: " + SupportBitInfo.SupportBitToString(enumCollection.ExtendedIsoChannels) + Environment.NewLine;
            s += "Extended ISOAL Aware Host: " + SupportBitInfo.SupportBitToString(enumCollection.ExtendedIsoalAwareHost) + Environment.NewLine;
            s += "LE Empty Data Packet Hard Align: " + SupportBitInfo.SupportBitToString(enumCollection.LeEmptyDataPacketHardAlign) + Environment.NewLine;
            // Trimming both '\r' and '\n' removes the final separator whether NewLine is "\r\n" or
            // "\n", so the result has no trailing line break. It would also strip any CR or LF
            // that ends the last SupportBitToString text.
            return s.TrimEnd(new Char[] { '\r', '\n' });
        }

        /// <summary>
        /// Returns a fixed legend unrelated to any collection. For each defined bit it writes a
        /// "Bit n: label" line followed by the SupportBitInfo.SupportBitToDescription() text, using
        /// the same order and labels as QllFeaturesToString.
        /// </summary>
        public static string QllFeaturesToDescription()
        {
            // AppendLine adds Environment.NewLine after each entry, and unlike QllFeaturesToString
            // the result is never trimmed, so it ends with a line break.
            var sb = new StringBuilder();
            sb.AppendLine("Bit 0: QHS_P2 TX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 1: QHS_P3 TX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 2: QHS_P4 TX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 3: QHS_P5 TX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 4: QHS_P6 TX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 5: QHS_P2 RX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 6: QHS_P3 RX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 7: QHS_P4 RX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 8: QHS_P5 RX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 9: QHS_P6 RX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 10: QHS_F2 TX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 11: QHS_F3 TX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 12: QHS_F4 TX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 13: QHS_F5 TX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 14: QHS_F6 TX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 15: QHS_F2 RX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 16: QHS_F3 RX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 17: QHS_F4 RX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 18: QHS_F5 RX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 19: QHS_F6 RX");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 20: Real Time Soft Combining");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            // Bit 21 is skipped here as well, so the legend jumps from bit 20 to bit 22.
            sb.AppendLine("Bit 22: Extended ISO Channels");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 23: Extended ISOAL Aware Host");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            sb.AppendLine("Bit 24: LE Empty Data Packet Hard Align");
            sb.AppendLine(SupportBitInfo.SupportBitToDescription());
            // A single closing line covers every unused upper bit of the 64-bit mask, and no
            // SupportBitToDescription text follows it.
            sb.AppendLine("Bits 63-25: Reserved for Future Use");
            return sb.ToString();
        }
    }
}
