/*
 * Splits a 16-bit clock offset field into a 15-bit number and a one-bit validity flag, and
 * rebuilds the field from those parts. ValueToClockOffset masks bits 14 to 0 straight into
 * Bits162OfClknslaveClk and sends bit 15 through the nested ClockOffsetValidFlagInfo converter.
 * ClockOffsetToValue ORs the two parts back together. The string and description methods reuse the
 * same nested converter for the flag's text.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ClockOffsetEnumCollection
    {
        public enum ClockOffsetValidFlagEnum
        {
            Invalid_Clock_Offset = 0x0,
            Valid_Clock_Offset = 0x1,
            /// <summary>
            /// This member is not a bit value. ValueToClockOffsetValidFlag returns it for any input
            /// other than 0 or 1, and ClockOffsetValidFlagToValue maps it to uint.MaxValue.
            /// </summary>
            InvalidClockOffsetValidFlagValue = 0x2
        }

        /// <summary>
        /// Kept as a plain number with no range check. Decoding fills at most 15 bits, 0 to 0x7FFF,
        /// but the setter accepts any UInt32.
        /// </summary>
        private UInt32 _Bits162OfClknslaveClk;
        public UInt32 Bits162OfClknslaveClk
        {
            get { return _Bits162OfClknslaveClk; }
            set { _Bits162OfClknslaveClk = value; }
        }
        private ClockOffsetValidFlagEnum _ClockOffsetValidFlag;
        public ClockOffsetValidFlagEnum ClockOffsetValidFlag
        {
            get { return _ClockOffsetValidFlag; }
            set { _ClockOffsetValidFlag = value; }
        }

        public static class ClockOffsetValidFlagInfo
        {
            /// <summary>
            /// Converts UInt32 to ClockOffsetValidFlagEnum
            /// </summary>
            /// <param name="value">UInt32 representation of ClockOffsetValidFlagEnum</param>
            /// <returns>ClockOffsetValidFlagEnum</returns>
            public static ClockOffsetValidFlagEnum ValueToClockOffsetValidFlag(uint value)
            {
                // Only an exact 0 or 1 is recognised. Because ValueToClockOffset shifts a single
                // masked bit, it never passes anything else.
                if (value == 0x0)
                {
                    return ClockOffsetValidFlagEnum.Invalid_Clock_Offset;
                }
                else if (value == 0x1)
                {
                    return ClockOffsetValidFlagEnum.Valid_Clock_Offset;
                }
                else
                {
                    return ClockOffsetValidFlagEnum.InvalidClockOffsetValidFlagValue;
                }
            }

            /// <summary>
            /// Converts ClockOffsetValidFlagEnum to UInt32
            /// </summary>
            /// <param name="enumItem">ClockOffsetValidFlagEnum</param>
            /// <returns>UInt32 representation of ClockOffsetValidFlagEnum</returns>
            public static uint ClockOffsetValidFlagToValue(ClockOffsetValidFlagEnum enumItem)
            {
                if (enumItem == ClockOffsetValidFlagEnum.Invalid_Clock_Offset)
                {
                    return 0x0;
                }
                else if (enumItem == ClockOffsetValidFlagEnum.Valid_Clock_Offset)
                {
                    return 0x1;
                }
                else
                {
                    // Returned for the sentinel member and for any undefined enum value cast in.
                    return uint.MaxValue;
                }
            }

            /// <summary>
            /// Converts ClockOffsetValidFlagEnum to string
            /// </summary>
            /// <param name="enumItem">ClockOffsetValidFlagEnum</param>
            /// <returns>String representation of ClockOffsetValidFlagEnum</returns>
            public static string ClockOffsetValidFlagToString(ClockOffsetValidFlagEnum enumItem)
            {
                if (enumItem == ClockOffsetValidFlagEnum.Invalid_Clock_Offset)
                {
                    return "Invalid Clock Offset";
                }
                else if (enumItem == ClockOffsetValidFlagEnum.Valid_Clock_Offset)
                {
                    return "Valid Clock Offset";
                }
                else
                {
                    return "Invalid ClockOffsetValidFlag Value";
                }
            }

            /// <summary>
            /// Lists only the two real values; the sentinel member has no line.
            /// </summary>
            public static string ClockOffsetValidFlagToDescription()
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("0x0 = Invalid Clock Offset");
                sb.AppendLine("0x1 = Valid Clock Offset");
                return sb.ToString();
            }
        }
    }

    public static class ClockOffsetInfo
    {
        public static ClockOffsetEnumCollection ValueToClockOffset(uint value)
        {
            // Example: 0x8123 gives Bits162OfClknslaveClk = 0x123 (291) and, because bit 15 is
            // set, Valid_Clock_Offset. Bits 16 and above are masked out by both expressions and
            // are lost.
            return new ClockOffsetEnumCollection
            {
                Bits162OfClknslaveClk = value & 0x7FFF,
                ClockOffsetValidFlag = ClockOffsetEnumCollection.ClockOffsetValidFlagInfo.ValueToClockOffsetValidFlag((value & 0x8000) >> 15),
            };
        }

        public static uint ClockOffsetToValue(ClockOffsetEnumCollection enumCollection)
        {
            uint rVal = 0;
            // The number is OR-ed in without masking, so it must already fit in 15 bits; a larger
            // value would spill into bit 15 and above.
            rVal |= enumCollection.Bits162OfClknslaveClk;
            // For the sentinel flag the converter returns uint.MaxValue, and shifting that left by
            // 15 sets every bit from 15 to 31, giving 0xFFFF8000.
            rVal |= (ClockOffsetEnumCollection.ClockOffsetValidFlagInfo.ClockOffsetValidFlagToValue(enumCollection.ClockOffsetValidFlag) << 15);
            return rVal;
        }

        public static string ClockOffsetToString(ClockOffsetEnumCollection enumCollection)
        {
            string rString = "";
            // The number is written in decimal by string concatenation. The trailing CR LF is
            // trimmed on return, as in the other ToString methods.
            rString = rString + "Bits 16-2 of CLKNslave-CLK: " + enumCollection.Bits162OfClknslaveClk + "\r\n";
            rString = rString + "Clock_Offset_Valid_Flag: " + ClockOffsetEnumCollection.ClockOffsetValidFlagInfo.ClockOffsetValidFlagToString(enumCollection.ClockOffsetValidFlag) + "\r\n";
            return rString.TrimEnd(new char[] { '\r', '\n' });
        }

        public static string ClockOffsetToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Bits 14-0: Bits 16-2 of CLKNslave-CLK");
            sb.AppendLine("Bit 15: Clock_Offset_Valid_Flag");
            sb.AppendLine(ClockOffsetEnumCollection.ClockOffsetValidFlagInfo.ClockOffsetValidFlagToDescription());
            return sb.ToString();
        }
    }
}
