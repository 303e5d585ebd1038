/*
 * Converts a packed integer of packet-type flags to and from a collection of ten per-bit
 * assertions, and renders that collection as text. Decoding masks and shifts bits 0 through 9 into
 * separate properties, each passed through AssertBitInfo. Encoding uses the same bit positions in
 * reverse, so when a flag moves, both methods must change together. The two text methods do not
 * use any raw value: one prints the current state of each flag, the other prints a fixed legend of
 * bit positions. No state is kept between calls.
 */
using System;
using System.Linq;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// The EnhancedSynchronousPacketTypeInfo class contains methods to handle EnhancedSynchronousPacketType by using EnhancedSynchronousPacketTypeEnumCollection class.
    /// </summary>
    public static class EnhancedSynchronousPacketTypeInfo
    {
        /// <summary>
        /// This method converts the given value to an EnhancedSynchronousPacketTypeEnumCollection.
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>The converted EnhancedSynchronousPacketTypeEnumCollection</returns>
        public static EnhancedSynchronousPacketTypeEnumCollection ValueToEnhancedSynchronousPacketType(uint value)
        {
            // Each flag is isolated with its mask and shifted down to bit 0, so ValueToAssertBit
            // always receives 0 or 1. For example, value 0x209 has bits 0, 3 and 9 set, so
            // Hv1MayBeUsed, Ev3MayBeUsed and ThreeEv5ShallNotBeUsed are built from 1 and the other
            // seven from 0. Bits 10 and above are never read, so 0x400 decodes exactly like 0.
            return new EnhancedSynchronousPacketTypeEnumCollection()
            {
                Hv1MayBeUsed = AssertBitInfo.ValueToAssertBit(value & 0x00000001),
                Hv2MayBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x00000002) >> 1),
                Hv3MayBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x00000004) >> 2),
                Ev3MayBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x00000008) >> 3),
                Ev4MayBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x00000010) >> 4),
                Ev5MayBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x00000020) >> 5),
                TwoEv3ShallNotBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x00000040) >> 6),
                ThreeEv3ShallNotBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x00000080) >> 7),
                TwoEv5ShallNotBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x00000100) >> 8),
                ThreeEv5ShallNotBeUsed = AssertBitInfo.ValueToAssertBit((value & 0x00000200) >> 9)
            };
        }

        /// <summary>
        /// This method converts the given EnhancedSynchronousPacketTypeEnumCollection to its value.
        /// </summary>
        /// <param name="enumCollection">The value to convert</param>
        /// <returns>The converted value</returns>
        public static uint EnhancedSynchronousPacketTypeToValue(EnhancedSynchronousPacketTypeEnumCollection enumCollection)
        {
            // Starts from zero and ORs each flag into the bit its decoding mask reads, from bit 0
            // for Hv1MayBeUsed up to bit 9 for ThreeEv5ShallNotBeUsed. A null enumCollection
            // throws NullReferenceException at the first property read.
            uint value = 0;
            value |= AssertBitInfo.AssertBitToValue(enumCollection.Hv1MayBeUsed);
            value |= AssertBitInfo.AssertBitToValue(enumCollection.Hv2MayBeUsed) << 1;
            value |= AssertBitInfo.AssertBitToValue(enumCollection.Hv3MayBeUsed) << 2;
            value |= AssertBitInfo.AssertBitToValue(enumCollection.Ev3MayBeUsed) << 3;
            value |= AssertBitInfo.AssertBitToValue(enumCollection.Ev4MayBeUsed) << 4;
            value |= AssertBitInfo.AssertBitToValue(enumCollection.Ev5MayBeUsed) << 5;
            value |= AssertBitInfo.AssertBitToValue(enumCollection.TwoEv3ShallNotBeUsed) << 6;
            value |= AssertBitInfo.AssertBitToValue(enumCollection.ThreeEv3ShallNotBeUsed) << 7;
            value |= AssertBitInfo.AssertBitToValue(enumCollection.TwoEv5ShallNotBeUsed) << 8;
            value |= AssertBitInfo.AssertBitToValue(enumCollection.ThreeEv5ShallNotBeUsed) << 9;
            return value;
        }

        /// <summary>
        /// This method returns a string containing the value of each variable of enumCollection
        /// </summary>
        /// <param name="enumCollection">collection of enums to extract values from</param>
        /// <returns>formatted string containing variable values</returns>
        public static string EnhancedSynchronousPacketTypeToString(EnhancedSynchronousPacketTypeEnumCollection enumCollection)
        {
            // Builds one labelled line per flag in bit order, each ending in CR LF. The labels are
            // fixed text; only the value after each colon comes from AssertBitToString.
            String returnString = "";
            returnString = returnString + "HV1 may be used: " + AssertBitInfo.AssertBitToString(enumCollection.Hv1MayBeUsed) + "\r\n";
            returnString = returnString + "HV2 may be used: " + AssertBitInfo.AssertBitToString(enumCollection.Hv2MayBeUsed) + "\r\n";
            returnString = returnString + "HV3 may be used: " + AssertBitInfo.AssertBitToString(enumCollection.Hv3MayBeUsed) + "\r\n";
            returnString = returnString + "EV3 may be used: " + AssertBitInfo.AssertBitToString(enumCollection.Ev3MayBeUsed) + "\r\n";
            returnString = returnString + "EV4 may be used: " + AssertBitInfo.AssertBitToString(enumCollection.Ev4MayBeUsed) + "\r\n";
            returnString = returnString + "EV5 may be used: " + AssertBitInfo.AssertBitToString(enumCollection.Ev5MayBeUsed) + "\r\n";
            returnString = returnString + "Two-EV3 shall not be used: " + AssertBitInfo.AssertBitToString(enumCollection.TwoEv3ShallNotBeUsed) + "\r\n";
            returnString = returnString + "Three-EV3 shall not be used: " + AssertBitInfo.AssertBitToString(enumCollection.ThreeEv3ShallNotBeUsed) + "\r\n";
            returnString = returnString + "Two-EV5 shall not be used: " + AssertBitInfo.AssertBitToString(enumCollection.TwoEv5ShallNotBeUsed) + "\r\n";
            returnString = returnString + "Three-EV5 shall not be used: " + AssertBitInfo.AssertBitToString(enumCollection.ThreeEv5ShallNotBeUsed) + "\r\n";
            // TrimEnd strips trailing CR and LF characters, so the last separator is dropped and
            // the result does not end with a line break, while the lines in between keep theirs.
            return returnString.TrimEnd('\r', '\n');
        }

        /// <summary>
        /// This method returns the description of each variable in enum EnhancedSynchronousPacketType
        /// </summary>
        /// <returns>description of enum EnhancedSynchronousPacketType</returns>
        public static string EnhancedSynchronousPacketTypeToDescription()
        {
            // Produces a fixed legend that depends on no input. Each bit label is followed by the
            // shared AssertBitToDescription text, so that text appears ten times.
            StringBuilder tempStringBuilder = new StringBuilder();
            tempStringBuilder.AppendLine("Bit 0: HV1 may be used");
            tempStringBuilder.AppendLine(AssertBitInfo.AssertBitToDescription());
            tempStringBuilder.AppendLine("Bit 1: HV2 may be used");
            tempStringBuilder.AppendLine(AssertBitInfo.AssertBitToDescription());
            tempStringBuilder.AppendLine("Bit 2: HV3 may be used");
            tempStringBuilder.AppendLine(AssertBitInfo.AssertBitToDescription());
            tempStringBuilder.AppendLine("Bit 3: EV3 may be used");
            tempStringBuilder.AppendLine(AssertBitInfo.AssertBitToDescription());
            tempStringBuilder.AppendLine("Bit 4: EV4 may be used");
            tempStringBuilder.AppendLine(AssertBitInfo.AssertBitToDescription());
            tempStringBuilder.AppendLine("Bit 5: EV5 may be used");
            tempStringBuilder.AppendLine(AssertBitInfo.AssertBitToDescription());
            tempStringBuilder.AppendLine("Bit 6: Two-EV3 shall not be used");
            tempStringBuilder.AppendLine(AssertBitInfo.AssertBitToDescription());
            tempStringBuilder.AppendLine("Bit 7: Three-EV3 shall not be used");
            tempStringBuilder.AppendLine(AssertBitInfo.AssertBitToDescription());
            tempStringBuilder.AppendLine("Bit 8: Two-EV5 shall not be used");
            tempStringBuilder.AppendLine(AssertBitInfo.AssertBitToDescription());
            tempStringBuilder.AppendLine("Bit 9: Three-EV5 shall not be used");
            tempStringBuilder.AppendLine(AssertBitInfo.AssertBitToDescription());
            // The reserved line closes the legend. Unlike the ToString method, this result keeps
            // its trailing line break, and AppendLine ends lines with Environment.NewLine rather
            // than a hard-coded CR LF.
            tempStringBuilder.AppendLine("Bits 15-10: Reserved for future use");
            return tempStringBuilder.ToString();
        }
    }
}
