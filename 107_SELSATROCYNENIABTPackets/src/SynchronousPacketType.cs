/*
 * Decodes and encodes three flags held in bits 5, 6 and 7 of a 16-bit field as a
 * SynchronousPacketTypeEnumCollection of AssertBitEnum values, using the same mask, shift and
 * convert pattern as AclPacketTypeInfo. Only these three bits are read or written; the rest of the
 * field is ignored on decode and left zero on encode.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SynchronousPacketTypeEnumCollection
    {
        private AssertBitEnum _Hv1;
        public AssertBitEnum Hv1
        {
            get { return _Hv1; }
            set { _Hv1 = value; }
        }
        private AssertBitEnum _Hv2;
        public AssertBitEnum Hv2
        {
            get { return _Hv2; }
            set { _Hv2 = value; }
        }
        private AssertBitEnum _Hv3;
        public AssertBitEnum Hv3
        {
            get { return _Hv3; }
            set { _Hv3 = value; }
        }
    }

    public static class SynchronousPacketTypeInfo
    {
        /// <summary>
        /// Example: 0x00A0 has bits 5 and 7 set, so Hv1 and Hv3 come from ValueToAssertBit(1) and
        /// Hv2 comes from ValueToAssertBit(0).
        /// </summary>
        public static SynchronousPacketTypeEnumCollection ValueToSynchronousPacketType(uint value)
        {
            return new SynchronousPacketTypeEnumCollection
            {
                Hv1 = AssertBitInfo.ValueToAssertBit((value & 0x20) >> 5),
                Hv2 = AssertBitInfo.ValueToAssertBit((value & 0x40) >> 6),
                Hv3 = AssertBitInfo.ValueToAssertBit((value & 0x80) >> 7),
            };
        }

        /// <summary>
        /// Rebuilds the field from bits 5 to 7 only, and each bit is correct only while
        /// AssertBitToValue gives 0 or 1. So 0x00A0 comes back as 0x00A0 when the two AssertBitInfo
        /// conversions invert each other.
        /// </summary>
        public static uint SynchronousPacketTypeToValue(SynchronousPacketTypeEnumCollection enumCollection)
        {
            uint rVal = 0;
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.Hv1) << 5);
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.Hv2) << 6);
            rVal |= (AssertBitInfo.AssertBitToValue(enumCollection.Hv3) << 7);
            return rVal;
        }

        public static string SynchronousPacketTypeToString(SynchronousPacketTypeEnumCollection enumCollection)
        {
            string rString = "";
            rString = rString + "HV1: " + AssertBitInfo.AssertBitToString(enumCollection.Hv1) + "\r\n";
            rString = rString + "HV2: " + AssertBitInfo.AssertBitToString(enumCollection.Hv2) + "\r\n";
            rString = rString + "HV3: " + AssertBitInfo.AssertBitToString(enumCollection.Hv3) + "\r\n";
            return rString.TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// The static layout describes bits 4 to 0 and bits 15 to 8 as reserved, matching the
        /// positions the two converters never touch.
        /// </summary>
        public static string SynchronousPacketTypeToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Bits 4-0: Reserved for future use");
            sb.AppendLine("Bit 5: HV1");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            sb.AppendLine("Bit 6: HV2");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            sb.AppendLine("Bit 7: HV3");
            sb.AppendLine(AssertBitInfo.AssertBitToDescription());
            sb.AppendLine("Bits 15-8: Reserved for future use");
            return sb.ToString();
        }
    }
}
