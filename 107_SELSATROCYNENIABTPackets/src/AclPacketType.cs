/*
 * Converts a 16-bit field of independent flags into an AclPacketTypeEnumCollection and back, and
 * produces text forms for display. ValueToAclPacketType isolates each flag bit with a mask, shifts
 * it down to 0 or 1 and converts it through AssertBitInfo.ValueToAssertBit. AclPacketTypeToValue
 * runs the same twelve positions in reverse, shifting each AssertBitInfo.AssertBitToValue result
 * back into place and OR-ing it into the result. AclPacketTypeToString reads the same properties
 * one per line. AclPacketTypeToDescription returns a fixed bit layout that depends on no instance.
 * Bit 0, bits 5 to 7 and anything above bit 15 have no property, so decoding drops them and
 * encoding leaves them zero.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Holds one AssertBitEnum per mapped flag, twelve in all. It does no checking of its own, so
    /// any combination of values can be set, and each property keeps the enum's default until it is
    /// assigned.
    /// </summary>
    public class AclPacketTypeEnumCollection
    {
        private AssertBitEnum _TwoDh1MayNotBeUsed;
        public AssertBitEnum TwoDh1MayNotBeUsed
        {
            get { return _TwoDh1MayNotBeUsed; }
            set { _TwoDh1MayNotBeUsed = value; }
        }
        private AssertBitEnum _ThreeDh1MayNotBeUsed;
        public AssertBitEnum ThreeDh1MayNotBeUsed
        {
            get { return _ThreeDh1MayNotBeUsed; }
            set { _ThreeDh1MayNotBeUsed = value; }
        }
        private AssertBitEnum _Dm1MayBeUsed;
        public AssertBitEnum Dm1MayBeUsed
        {
            get { return _Dm1MayBeUsed; }
            set { _Dm1MayBeUsed = value; }
        }
        private AssertBitEnum _Dh1MayBeUsed;
        public AssertBitEnum Dh1MayBeUsed
        {
            get { return _Dh1MayBeUsed; }
            set { _Dh1MayBeUsed = value; }
        }
        private AssertBitEnum _TwoDh3MayNotBeUsed;
        public AssertBitEnum TwoDh3MayNotBeUsed
        {
            get { return _TwoDh3MayNotBeUsed; }
            set { _TwoDh3MayNotBeUsed = value; }
        }
        private AssertBitEnum _ThreeDh3MayNotBeUsed;
        public AssertBitEnum ThreeDh3MayNotBeUsed
        {
            get { return _ThreeDh3MayNotBeUsed; }
            set { _ThreeDh3MayNotBeUsed = value; }
        }
        private AssertBitEnum _Dm3MayBeUsed;
        public AssertBitEnum Dm3MayBeUsed
        {
            get { return _Dm3MayBeUsed; }
            set { _Dm3MayBeUsed = value; }
        }
        private AssertBitEnum _Dh3MayBeUsed;
        public AssertBitEnum Dh3MayBeUsed
        {
            get { return _Dh3MayBeUsed; }
            set { _Dh3MayBeUsed = value; }
        }
        private AssertBitEnum _TwoDh5MayNotBeUsed;
        public AssertBitEnum TwoDh5MayNotBeUsed
        {
            get { return _TwoDh5MayNotBeUsed; }
            set { _TwoDh5MayNotBeUsed = value; }
        }
        private AssertBitEnum _ThreeDh5MayNotBeUsed;
        public AssertBitEnum ThreeDh5MayNotBeUsed
        {
            get { return _ThreeDh5MayNotBeUsed; }
            set { _ThreeDh5MayNotBeUsed = value; }
        }
        private AssertBitEnum _Dm5MayBeUsed;
        public AssertBitEnum Dm5MayBeUsed
        {
            get { return _Dm5MayBeUsed; }
            set { _Dm5MayBeUsed = value; }
        }
        private AssertBitEnum _Dh5MayBeUsed;
        public AssertBitEnum Dh5MayBeUsed
        {
            get { return _Dh5MayBeUsed; }
            set { _Dh5MayBeUsed = value; }
        }
    }

    public static class AclPacketTypeInfo
    {
        /// <summary>
        /// Decodes each flag by masking its bit and shifting right by the same position, so every
        /// call to ValueToAssertBit receives only 0 or 1. For example, 0x0818 has bits 3, 4 and 11
        /// set, so Dm1MayBeUsed, Dh1MayBeUsed and Dh3MayBeUsed come from ValueToAssertBit(1) and
        /// the other nine come from ValueToAssertBit(0).
        /// </summary>
        public static AclPacketTypeEnumCollection ValueToAclPacketType(uint value)
        {
            return new AclPacketTypeEnumCollection
            {
                TwoDh1MayNotBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x2) >> 1),
                ThreeDh1MayNotBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x4) >> 2),
                Dm1MayBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x8) >> 3),
                Dh1MayBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x10) >> 4),
                TwoDh3MayNotBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x100) >> 8),
                ThreeDh3MayNotBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x200) >> 9),
                Dm3MayBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x400) >> 10),
                Dh3MayBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x800) >> 11),
                TwoDh5MayNotBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x1000) >> 12),
                ThreeDh5MayNotBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x2000) >> 13),
                Dm5MayBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x4000) >> 14),
                Dh5MayBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x8000) >> 15),
            };
        }

        /// <summary>
        /// Builds the field by OR-ing each flag into its own position. The shifts mirror the masks
        /// in ValueToAclPacketType, so a value with only mapped bits set comes back unchanged
        /// whenever AssertBitInfo's two conversions invert each other for 0 and 1.
        /// </summary>
        public static uint AclPacketTypeToValue(AclPacketTypeEnumCollection enumCollection)
        {
            // Starts from zero so that bit 0, bits 5 to 7 and everything above bit 15 stay clear.
            uint rVal = 0;
            // Each term lands on a single bit only while AssertBitToValue yields 0 or 1; a wider
            // result shifted left would also set the neighbouring flag positions.
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.TwoDh1MayNotBeUsed) << 1);
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.ThreeDh1MayNotBeUsed) << 2);
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.Dm1MayBeUsed) << 3);
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.Dh1MayBeUsed) << 4);
            // The shift jumps from 4 to 8 here and leaves bits 5 to 7 untouched, matching the gap
            // between the decoder's masks 0x10 and 0x100.
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.TwoDh3MayNotBeUsed) << 8);
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.ThreeDh3MayNotBeUsed) << 9);
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.Dm3MayBeUsed) << 10);
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.Dh3MayBeUsed) << 11);
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.TwoDh5MayNotBeUsed) << 12);
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.ThreeDh5MayNotBeUsed) << 13);
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.Dm5MayBeUsed) << 14);
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.Dh5MayBeUsed) << 15);
            return rVal;
        }

        /// <summary>
        /// Produces one labelled line per flag in ascending bit order, using AssertBitToString for
        /// each value. The labels are fixed text and do not change with the enum values.
        /// </summary>
        public static string AclPacketTypeToString(AclPacketTypeEnumCollection enumCollection)
        {
            string rString = "";
            rString = rString + "Two-DH1 may not be used: " + AssertBitInfo.AssertBitToString(enumCollection.TwoDh1MayNotBeUsed) + "\r\n";
            rString = rString + "Three-DH1 may not be used: " + AssertBitInfo.AssertBitToString(enumCollection.ThreeDh1MayNotBeUsed) + "\r\n";
            rString = rString + "DM1 may be used: " + AssertBitInfo.AssertBitToString(enumCollection.Dm1MayBeUsed) + "\r\n";
            rString = rString + "DH1 may be used: " + AssertBitInfo.AssertBitToString(enumCollection.Dh1MayBeUsed) + "\r\n";
            rString = rString + "Two-DH3 may not be used: " + AssertBitInfo.AssertBitToString(enumCollection.TwoDh3MayNotBeUsed) + "\r\n";
            rString = rString + "Three-DH3 may not be used: " + AssertBitInfo.AssertBitToString(enumCollection.ThreeDh3MayNotBeUsed) + "\r\n";
            rString = rString + "DM3 may be used: " + AssertBitInfo.AssertBitToString(enumCollection.Dm3MayBeUsed) + "\r\n";
            rString = rString + "DH3 may be used: " + AssertBitInfo.AssertBitToString(enumCollection.Dh3MayBeUsed) + "\r\n";
            rString = rString + "Two-DH5 may not be used: " + AssertBitInfo.AssertBitToString(enumCollection.TwoDh5MayNotBeUsed) + "\r\n";
            rString = rString + "Three-DH5 may not be used: " + AssertBitInfo.AssertBitToString(enumCollection.ThreeDh5MayNotBeUsed) + "\r\n";
            rString = rString + "DM5 may be used: " + AssertBitInfo.AssertBitToString(enumCollection.Dm5MayBeUsed) + "\r\n";
            rString = rString + "DH5 may be used: " + AssertBitInfo.AssertBitToString(enumCollection.Dh5MayBeUsed) + "\r\n";
            // Every line was ended with CR LF, so trimming removes only the final pair; the result
            // has no trailing line break, while the separators between lines remain.
            return rString.TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// Returns a static layout of the whole 16-bit field, naming the reserved ranges as well as
        /// the flags. AssertBitInfo's description of the possible values is placed after each flag
        /// line.
        /// </summary>
        public static string AclPacketTypeToDescription()
        {
            // AppendLine ends each line with Environment.NewLine, and unlike AclPacketTypeToString
            // the result is not trimmed, so it ends with a line break.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Bit 0: Reserved for future use");
            sb.AppendLine("Bit 1: Two-DH1 may not be used");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            sb.AppendLine("Bit 2: Three-DH1 may not be used");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            sb.AppendLine("Bit 3: DM1 may be used");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            sb.AppendLine("Bit 4: DH1 may be used");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            sb.AppendLine("Bits 7-5: Reserved for future use");
            sb.AppendLine("Bit 8: Two-DH3 may not be used");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            sb.AppendLine("Bit 9: Three-DH3 may not be used");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            sb.AppendLine("Bit 10: DM3 may be used");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            sb.AppendLine("Bit 11: DH3 may be used");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            sb.AppendLine("Bit 12: Two-DH5 may not be used");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            sb.AppendLine("Bit 13: Three-DH5 may not be used");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            sb.AppendLine("Bit 14: DM5 may be used");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            sb.AppendLine("Bit 15: DH5 may be used");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            return sb.ToString();
        }
    }
}
