/*
 * Translates between a one-byte coding format number, the CodingFormatEnum members that classify
 * it, short display labels and a full reference table in text. ValueToCodingFormat reads a number
 * into a member, CodingFormatToValue writes a member back out as a number, and
 * CodingFormatToString and CodingFormatToDescription turn the same classification into text for
 * display. The class is static with no fields, so the methods share no state and can be called in
 * any order. Each method holds its own copy of the same table, so a change to which number means
 * which format has to be made in all four to keep reads, writes and labels agreeing.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    //Util File
    public static class CodingFormatInfo
    {
        /// <summary>
        /// Classifies a raw number by walking an if/else chain from 0 upward and returning at the
        /// first equal test. The six numbers 0 through 5 each get their own member. The 249 numbers
        /// 6 through 254 all map to Reserved, 255 maps to Vendor_Specific, and any number above 255
        /// falls through to InvalidCodingFormatValue. Because the parameter is a uint, no negative
        /// input can arrive, so the final branch only catches values that do not fit in a byte. For
        /// example, 4 gives Linear_PCM, 200 gives Reserved, 255 gives Vendor_Specific and 256 gives
        /// InvalidCodingFormatValue.
        /// </summary>
        public static CodingFormatEnum ValueToCodingFormat(uint value)
        {
            // Up to 256 comparisons run before a result is found, so the cost grows with the
            // number. A value of 0 returns after one test, 255 after 256 tests, and anything
            // larger only after all 256 tests fail. Every Reserved branch returns the same member,
            // so the specific number in the 6 to 254 range is not kept in the result. A caller
            // that needs that number later has to hold on to the raw value itself, because it
            // cannot be rebuilt from the enum.
            if (value == 0)
                return CodingFormatEnum.uLaw;
            else if (value == 1)
                return CodingFormatEnum.Alaw;
            else if (value == 2)//CVSD
                return CodingFormatEnum.CVSD;
            else if (value == 3)
                return CodingFormatEnum.Transparent;
            else if (value == 4)
                return CodingFormatEnum.Linear_PCM;
            else if (value == 5)
                return CodingFormatEnum.mSBC;
            else if (value == 6)
                return CodingFormatEnum.Reserved;
            else if (value == 7)
                return CodingFormatEnum.Reserved;
            else if (value == 8)
                return CodingFormatEnum.Reserved;
            else if (value == 9)
                return CodingFormatEnum.Reserved;
            else if (value == 10)
                return CodingFormatEnum.Reserved;
            else if (value == 11)
                return CodingFormatEnum.Reserved;
            else if (value == 12)
                return CodingFormatEnum.Reserved;
            else if (value == 13)
                return CodingFormatEnum.Reserved;
            else if (value == 14)
                return CodingFormatEnum.Reserved;
            else if (value == 15)
                return CodingFormatEnum.Reserved;
            else if (value == 16)
                return CodingFormatEnum.Reserved;
            else if (value == 17)
                return CodingFormatEnum.Reserved;
            else if (value == 18)
                return CodingFormatEnum.Reserved;
            else if (value == 19)
                return CodingFormatEnum.Reserved;
            else if (value == 20)
                return CodingFormatEnum.Reserved;
            else if (value == 21)
                return CodingFormatEnum.Reserved;
            else if (value == 22)
                return CodingFormatEnum.Reserved;
            else if (value == 23)
                return CodingFormatEnum.Reserved;
            else if (value == 24)
                return CodingFormatEnum.Reserved;
            else if (value == 25)
                return CodingFormatEnum.Reserved;
            else if (value == 26)
                return CodingFormatEnum.Reserved;
            else if (value == 27)
                return CodingFormatEnum.Reserved;
            else if (value == 28)
                return CodingFormatEnum.Reserved;
            else if (value == 29)
                return CodingFormatEnum.Reserved;
            else if (value == 30)
                return CodingFormatEnum.Reserved;
            else if (value == 31)
                return CodingFormatEnum.Reserved;
            else if (value == 32)
                return CodingFormatEnum.Reserved;
            else if (value == 33)
                return CodingFormatEnum.Reserved;
            else if (value == 34)
                return CodingFormatEnum.Reserved;
            else if (value == 35)
                return CodingFormatEnum.Reserved;
            else if (value == 36)
                return CodingFormatEnum.Reserved;
            else if (value == 37)
                return CodingFormatEnum.Reserved;
            else if (value == 38)
                return CodingFormatEnum.Reserved;
            else if (value == 39)
                return CodingFormatEnum.Reserved;
            else if (value == 40)
                return CodingFormatEnum.Reserved;
            else if (value == 41)
                return CodingFormatEnum.Reserved;
            else if (value == 42)
                return CodingFormatEnum.Reserved;
            else if (value == 43)
                return CodingFormatEnum.Reserved;
            else if (value == 44)
                return CodingFormatEnum.Reserved;
            else if (value == 45)
                return CodingFormatEnum.Reserved;
            else if (value == 46)
                return CodingFormatEnum.Reserved;
            else if (value == 47)
                return CodingFormatEnum.Reserved;
            else if (value == 48)
                return CodingFormatEnum.Reserved;
            else if (value == 49)
                return CodingFormatEnum.Reserved;
            else if (value == 50)
                return CodingFormatEnum.Reserved;
            else if (value == 51)
                return CodingFormatEnum.Reserved;
            else if (value == 52)
                return CodingFormatEnum.Reserved;
            else if (value == 53)
                return CodingFormatEnum.Reserved;
            else if (value == 54)
                return CodingFormatEnum.Reserved;
            else if (value == 55)
                return CodingFormatEnum.Reserved;
            else if (value == 56)
                return CodingFormatEnum.Reserved;
            else if (value == 57)
                return CodingFormatEnum.Reserved;
            else if (value == 58)
                return CodingFormatEnum.Reserved;
            else if (value == 59)
                return CodingFormatEnum.Reserved;
            else if (value == 60)
                return CodingFormatEnum.Reserved;
            else if (value == 61)
                return CodingFormatEnum.Reserved;
            else if (value == 62)
                return CodingFormatEnum.Reserved;
            else if (value == 63)
                return CodingFormatEnum.Reserved;
            else if (value == 64)
                return CodingFormatEnum.Reserved;
            else if (value == 65)
                return CodingFormatEnum.Reserved;
            else if (value == 66)
                return CodingFormatEnum.Reserved;
            else if (value == 67)
                return CodingFormatEnum.Reserved;
            else if (value == 68)
                return CodingFormatEnum.Reserved;
            else if (value == 69)
                return CodingFormatEnum.Reserved;
            else if (value == 70)
                return CodingFormatEnum.Reserved;
            else if (value == 71)
                return CodingFormatEnum.Reserved;
            else if (value == 72)
                return CodingFormatEnum.Reserved;
            else if (value == 73)
                return CodingFormatEnum.Reserved;
            else if (value == 74)
                return CodingFormatEnum.Reserved;
            else if (value == 75)
                return CodingFormatEnum.Reserved;
            else if (value == 76)
                return CodingFormatEnum.Reserved;
            else if (value == 77)
                return CodingFormatEnum.Reserved;
            else if (value == 78)
                return CodingFormatEnum.Reserved;
            else if (value == 79)
                return CodingFormatEnum.Reserved;
            else if (value == 80)
                return CodingFormatEnum.Reserved;
            else if (value == 81)
                return CodingFormatEnum.Reserved;
            else if (value == 82)
                return CodingFormatEnum.Reserved;
            else if (value == 83)
                return CodingFormatEnum.Reserved;
            else if (value == 84)
                return CodingFormatEnum.Reserved;
            else if (value == 85)
                return CodingFormatEnum.Reserved;
            else if (value == 86)
                return CodingFormatEnum.Reserved;
            else if (value == 87)
                return CodingFormatEnum.Reserved;
            else if (value == 88)
                return CodingFormatEnum.Reserved;
            else if (value == 89)
                return CodingFormatEnum.Reserved;
            else if (value == 90)
                return CodingFormatEnum.Reserved;
            else if (value == 91)
                return CodingFormatEnum.Reserved;
            else if (value == 92)
                return CodingFormatEnum.Reserved;
            else if (value == 93)
                return CodingFormatEnum.Reserved;
            else if (value == 94)
                return CodingFormatEnum.Reserved;
            else if (value == 95)
                return CodingFormatEnum.Reserved;
            else if (value == 96)
                return CodingFormatEnum.Reserved;
            else if (value == 97)
                return CodingFormatEnum.Reserved;
            else if (value == 98)
                return CodingFormatEnum.Reserved;
            else if (value == 99)
                return CodingFormatEnum.Reserved;
            else if (value == 100)
                return CodingFormatEnum.Reserved;
            else if (value == 101)
                return CodingFormatEnum.Reserved;
            else if (value == 102)
                return CodingFormatEnum.Reserved;
            else if (value == 103)
                return CodingFormatEnum.Reserved;
            else if (value == 104)
                return CodingFormatEnum.Reserved;
            else if (value == 105)
                return CodingFormatEnum.Reserved;
            else if (value == 106)
                return CodingFormatEnum.Reserved;
            else if (value == 107)
                return CodingFormatEnum.Reserved;
            else if (value == 108)
                return CodingFormatEnum.Reserved;
            else if (value == 109)
                return CodingFormatEnum.Reserved;
            else if (value == 110)
                return CodingFormatEnum.Reserved;
            else if (value == 111)
                return CodingFormatEnum.Reserved;
            else if (value == 112)
                return CodingFormatEnum.Reserved;
            else if (value == 113)
                return CodingFormatEnum.Reserved;
            else if (value == 114)
                return CodingFormatEnum.Reserved;
            else if (value == 115)
                return CodingFormatEnum.Reserved;
            else if (value == 116)
                return CodingFormatEnum.Reserved;
            else if (value == 117)
                return CodingFormatEnum.Reserved;
            else if (value == 118)
                return CodingFormatEnum.Reserved;
            else if (value == 119)
                return CodingFormatEnum.Reserved;
            else if (value == 120)
                return CodingFormatEnum.Reserved;
            else if (value == 121)
                return CodingFormatEnum.Reserved;
            else if (value == 122)
                return CodingFormatEnum.Reserved;
            else if (value == 123)
                return CodingFormatEnum.Reserved;
            else if (value == 124)
                return CodingFormatEnum.Reserved;
            else if (value == 125)
                return CodingFormatEnum.Reserved;
            else if (value == 126)
                return CodingFormatEnum.Reserved;
            else if (value == 127)
                return CodingFormatEnum.Reserved;
            else if (value == 128)
                return CodingFormatEnum.Reserved;
            else if (value == 129)
                return CodingFormatEnum.Reserved;
            else if (value == 130)
                return CodingFormatEnum.Reserved;
            else if (value == 131)
                return CodingFormatEnum.Reserved;
            else if (value == 132)
                return CodingFormatEnum.Reserved;
            else if (value == 133)
                return CodingFormatEnum.Reserved;
            else if (value == 134)
                return CodingFormatEnum.Reserved;
            else if (value == 135)
                return CodingFormatEnum.Reserved;
            else if (value == 136)
                return CodingFormatEnum.Reserved;
            else if (value == 137)
                return CodingFormatEnum.Reserved;
            else if (value == 138)
                return CodingFormatEnum.Reserved;
            else if (value == 139)
                return CodingFormatEnum.Reserved;
            else if (value == 140)
                return CodingFormatEnum.Reserved;
            else if (value == 141)
                return CodingFormatEnum.Reserved;
            else if (value == 142)
                return CodingFormatEnum.Reserved;
            else if (value == 143)
                return CodingFormatEnum.Reserved;
            else if (value == 144)
                return CodingFormatEnum.Reserved;
            else if (value == 145)
                return CodingFormatEnum.Reserved;
            else if (value == 146)
                return CodingFormatEnum.Reserved;
            else if (value == 147)
                return CodingFormatEnum.Reserved;
            else if (value == 148)
                return CodingFormatEnum.Reserved;
            else if (value == 149)
                return CodingFormatEnum.Reserved;
            else if (value == 150)
                return CodingFormatEnum.Reserved;
            else if (value == 151)
                return CodingFormatEnum.Reserved;
            else if (value == 152)
                return CodingFormatEnum.Reserved;
            else if (value == 153)
                return CodingFormatEnum.Reserved;
            else if (value == 154)
                return CodingFormatEnum.Reserved;
            else if (value == 155)
                return CodingFormatEnum.Reserved;
            else if (value == 156)
                return CodingFormatEnum.Reserved;
            else if (value == 157)
                return CodingFormatEnum.Reserved;
            else if (value == 158)
                return CodingFormatEnum.Reserved;
            else if (value == 159)
                return CodingFormatEnum.Reserved;
            else if (value == 160)
                return CodingFormatEnum.Reserved;
            else if (value == 161)
                return CodingFormatEnum.Reserved;
            else if (value == 162)
                return CodingFormatEnum.Reserved;
            else if (value == 163)
                return CodingFormatEnum.Reserved;
            else if (value == 164)
                return CodingFormatEnum.Reserved;
            else if (value == 165)
                return CodingFormatEnum.Reserved;
            else if (value == 166)
                return CodingFormatEnum.Reserved;
            else if (value == 167)
                return CodingFormatEnum.Reserved;
            else if (value == 168)
                return CodingFormatEnum.Reserved;
            else if (value == 169)
                return CodingFormatEnum.Reserved;
            else if (value == 170)
                return CodingFormatEnum.Reserved;
            else if (value == 171)
                return CodingFormatEnum.Reserved;
            else if (value == 172)
                return CodingFormatEnum.Reserved;
            else if (value == 173)
                return CodingFormatEnum.Reserved;
            else if (value == 174)
                return CodingFormatEnum.Reserved;
            else if (value == 175)
                return CodingFormatEnum.Reserved;
            else if (value == 176)
                return CodingFormatEnum.Reserved;
            else if (value == 177)
                return CodingFormatEnum.Reserved;
            else if (value == 178)
                return CodingFormatEnum.Reserved;
            else if (value == 179)
                return CodingFormatEnum.Reserved;
            else if (value == 180)
                return CodingFormatEnum.Reserved;
            else if (value == 181)
                return CodingFormatEnum.Reserved;
            else if (value == 182)
                return CodingFormatEnum.Reserved;
            else if (value == 183)
                return CodingFormatEnum.Reserved;
            else if (value == 184)
                return CodingFormatEnum.Reserved;
            else if (value == 185)
                return CodingFormatEnum.Reserved;
            else if (value == 186)
                return CodingFormatEnum.Reserved;
            else if (value == 187)
                return CodingFormatEnum.Reserved;
            else if (value == 188)
                return CodingFormatEnum.Reserved;
            else if (value == 189)
                return CodingFormatEnum.Reserved;
            else if (value == 190)
                return CodingFormatEnum.Reserved;
            else if (value == 191)
                return CodingFormatEnum.Reserved;
            else if (value == 192)
                return CodingFormatEnum.Reserved;
            else if (value == 193)
                return CodingFormatEnum.Reserved;
            else if (value == 194)
                return CodingFormatEnum.Reserved;
            else if (value == 195)
                return CodingFormatEnum.Reserved;
            else if (value == 196)
                return CodingFormatEnum.Reserved;
            else if (value == 197)
                return CodingFormatEnum.Reserved;
            else if (value == 198)
                return CodingFormatEnum.Reserved;
            else if (value == 199)
                return CodingFormatEnum.Reserved;
            else if (value == 200)
                return CodingFormatEnum.Reserved;
            else if (value == 201)
                return CodingFormatEnum.Reserved;
            else if (value == 202)
                return CodingFormatEnum.Reserved;
            else if (value == 203)
                return CodingFormatEnum.Reserved;
            else if (value == 204)
                return CodingFormatEnum.Reserved;
            else if (value == 205)
                return CodingFormatEnum.Reserved;
            else if (value == 206)
                return CodingFormatEnum.Reserved;
            else if (value == 207)
                return CodingFormatEnum.Reserved;
            else if (value == 208)
                return CodingFormatEnum.Reserved;
            else if (value == 209)
                return CodingFormatEnum.Reserved;
            else if (value == 210)
                return CodingFormatEnum.Reserved;
            else if (value == 211)
                return CodingFormatEnum.Reserved;
            else if (value == 212)
                return CodingFormatEnum.Reserved;
            else if (value == 213)
                return CodingFormatEnum.Reserved;
            else if (value == 214)
                return CodingFormatEnum.Reserved;
            else if (value == 215)
                return CodingFormatEnum.Reserved;
            else if (value == 216)
                return CodingFormatEnum.Reserved;
            else if (value == 217)
                return CodingFormatEnum.Reserved;
            else if (value == 218)
                return CodingFormatEnum.Reserved;
            else if (value == 219)
                return CodingFormatEnum.Reserved;
            else if (value == 220)
                return CodingFormatEnum.Reserved;
            else if (value == 221)
                return CodingFormatEnum.Reserved;
            else if (value == 222)
                return CodingFormatEnum.Reserved;
            else if (value == 223)
                return CodingFormatEnum.Reserved;
            else if (value == 224)
                return CodingFormatEnum.Reserved;
            else if (value == 225)
                return CodingFormatEnum.Reserved;
            else if (value == 226)
                return CodingFormatEnum.Reserved;
            else if (value == 227)
                return CodingFormatEnum.Reserved;
            else if (value == 228)
                return CodingFormatEnum.Reserved;
            else if (value == 229)
                return CodingFormatEnum.Reserved;
            else if (value == 230)
                return CodingFormatEnum.Reserved;
            else if (value == 231)
                return CodingFormatEnum.Reserved;
            else if (value == 232)
                return CodingFormatEnum.Reserved;
            else if (value == 233)
                return CodingFormatEnum.Reserved;
            else if (value == 234)
                return CodingFormatEnum.Reserved;
            else if (value == 235)
                return CodingFormatEnum.Reserved;
            else if (value == 236)
                return CodingFormatEnum.Reserved;
            else if (value == 237)
                return CodingFormatEnum.Reserved;
            else if (value == 238)
                return CodingFormatEnum.Reserved;
            else if (value == 239)
                return CodingFormatEnum.Reserved;
            else if (value == 240)
                return CodingFormatEnum.Reserved;
            else if (value == 241)
                return CodingFormatEnum.Reserved;
            else if (value == 242)
                return CodingFormatEnum.Reserved;
            else if (value == 243)
                return CodingFormatEnum.Reserved;
            else if (value == 244)
                return CodingFormatEnum.Reserved;
            else if (value == 245)
                return CodingFormatEnum.Reserved;
            else if (value == 246)
                return CodingFormatEnum.Reserved;
            else if (value == 247)
                return CodingFormatEnum.Reserved;
            else if (value == 248)
                return CodingFormatEnum.Reserved;
            else if (value == 249)
                return CodingFormatEnum.Reserved;
            else if (value == 250)
                return CodingFormatEnum.Reserved;
            else if (value == 251)
                return CodingFormatEnum.Reserved;
            else if (value == 252)
                return CodingFormatEnum.Reserved;
            else if (value == 253)
                return CodingFormatEnum.Reserved;
            else if (value == 254)
                return CodingFormatEnum.Reserved;
            else if (value == 255)
                return CodingFormatEnum.Vendor_Specific;
            else return CodingFormatEnum.InvalidCodingFormatValue;
        }

        /// <summary>
        /// Reverses the classification, turning a member back into its number through a chain of
        /// equality tests. The six named formats return 0 through 5 and Vendor_Specific returns
        /// 255, matching the forward mapping, so for those members
        /// ValueToCodingFormat(CodingFormatToValue(x)) gives x back. Reserved always returns 6, the
        /// lowest number the forward mapping sends to Reserved. A value such as 200 that was read
        /// as Reserved therefore comes back out as 6, not 200.
        /// </summary>
        public static uint CodingFormatToValue(CodingFormatEnum enumItem)
        {
            // Any member not matched here reaches the last branch and yields uint.MaxValue,
            // 4294967295. This includes InvalidCodingFormatValue and any integer cast to
            // CodingFormatEnum that no branch names. That result lies outside the 0 to 255 range,
            // so passing it straight back into ValueToCodingFormat gives InvalidCodingFormatValue
            // again, and the invalid case survives a round trip in both directions. A caller
            // narrowing the result into a byte has to test for uint.MaxValue first, since an
            // unchecked narrowing of it gives 255, the Vendor_Specific number.
            if (enumItem == CodingFormatEnum.uLaw)
                return 0;
            else if (enumItem == CodingFormatEnum.Alaw)
                return 1;
            else if (enumItem == CodingFormatEnum.CVSD)
                return 2;
            else if (enumItem == CodingFormatEnum.Transparent)
                return 3;
            else if (enumItem == CodingFormatEnum.Linear_PCM)
                return 4;
            else if (enumItem == CodingFormatEnum.mSBC)
                return 5;
            else if (enumItem == CodingFormatEnum.Reserved)
                return 6;
            else if (enumItem == CodingFormatEnum.Vendor_Specific)
                return 255;
            else return uint.MaxValue;
        }

        /// <summary>
        /// Produces a short readable label for a member, one fixed string per branch, for places
        /// where a single name is shown rather than the whole table. The labels differ from the
        /// member names where the names use underscores or run letters together: Linear_PCM becomes
        /// "Linear PCM", Vendor_Specific becomes "Vendor Specific" and uLaw becomes "u-Law". These
        /// are the same strings CodingFormatToDescription places after each number, so a label
        /// shown from this method matches the wording of the reference table.
        /// </summary>
        public static String CodingFormatToString(CodingFormatEnum enumItem)
        {
            // As in CodingFormatToValue, a member no branch names, such as
            // InvalidCodingFormatValue, falls to the last branch and returns "Invalid CodingFormat
            // Value". The method therefore never returns null and never throws for an unknown
            // member. Combined with ValueToCodingFormat, a raw number can be labelled in two
            // steps: 3 gives Transparent and then "Transparent", 77 gives Reserved and then
            // "Reserved", and 300 gives InvalidCodingFormatValue and then "Invalid CodingFormat
            // Value".
            if (enumItem == CodingFormatEnum.uLaw)
                return "u-Law";
            else if (enumItem == CodingFormatEnum.Alaw)
                return "A-law";
            else if (enumItem == CodingFormatEnum.CVSD)
                return "CVSD";
            else if (enumItem == CodingFormatEnum.Transparent)
                return "Transparent";
            else if (enumItem == CodingFormatEnum.Linear_PCM)
                return "Linear PCM";
            else if (enumItem == CodingFormatEnum.mSBC)
                return "mSBC";
            else if (enumItem == CodingFormatEnum.Reserved)
                return "Reserved";
            else if (enumItem == CodingFormatEnum.Vendor_Specific)
                return "Vendor Specific";
            else return "Invalid CodingFormat Value";
        }

        /// <summary>
        /// Builds a reference table of every one-byte number and its meaning, with one line per
        /// number from 0x0 to 0xFF in ascending order, 256 lines in all. It takes no arguments and
        /// calls none of the other methods, so its output is the same on every call and depends
        /// only on the text written here. Each line is the hex number, " = ", then the label.
        /// Numbers are written in upper-case hex without leading zeros, so ten is "0xA" and sixteen
        /// is "0x10". AppendLine ends each line with Environment.NewLine, so the separator depends
        /// on the platform.
        /// </summary>
        public static String CodingFormatToDescription()
        {
            // A new StringBuilder is created for each call, so repeated or concurrent calls never
            // share a buffer. The whole table is assembled in this one object and turned into a
            // single string only at the end, instead of concatenating 256 separate strings.
            StringBuilder des = new StringBuilder();
            // The first six lines carry the labels CodingFormatToString returns for uLaw, Alaw,
            // CVSD, Transparent, Linear_PCM and mSBC. They appear in the same order as the numbers
            // ValueToCodingFormat assigns, so the line at zero-based position n gives the label
            // for number n.
            des.AppendLine("0x0 = u-Law");
            des.AppendLine("0x1 = A-law");
            des.AppendLine("0x2 = CVSD");
            des.AppendLine("0x3 = Transparent");
            des.AppendLine("0x4 = Linear PCM");
            // This line closes the run of named formats. The next number, 0x6, starts the Reserved
            // block; it matches the first Reserved branch in ValueToCodingFormat and the value 6
            // that CodingFormatToValue returns for Reserved.
            des.AppendLine("0x5 = mSBC");
            // From here down to 0xFE every line reads Reserved: 249 lines, one for each number
            // from 6 to 254 that the forward mapping sends to the single Reserved member. Listing
            // each number separately keeps the table one row per byte even though all these rows
            // share one label.
            des.AppendLine("0x6 = Reserved");
            des.AppendLine("0x7 = Reserved");
            des.AppendLine("0x8 = Reserved");
            des.AppendLine("0x9 = Reserved");
            // Hex digits above nine are written as upper-case letters, so ten appears as 0xA
            // rather than 0xa or 0x0A. Text that searches or parses this table has to match that
            // form.
            des.AppendLine("0xA = Reserved");
            des.AppendLine("0xB = Reserved");
            des.AppendLine("0xC = Reserved");
            des.AppendLine("0xD = Reserved");
            des.AppendLine("0xE = Reserved");
            des.AppendLine("0xF = Reserved");
            // Sixteen is the first number that needs two hex digits. From here on every entry has
            // two digits after 0x while the earlier ones had one, so the number column in the text
            // is not a fixed width.
            des.AppendLine("0x10 = Reserved");
            des.AppendLine("0x11 = Reserved");
            des.AppendLine("0x12 = Reserved");
            des.AppendLine("0x13 = Reserved");
            des.AppendLine("0x14 = Reserved");
            des.AppendLine("0x15 = Reserved");
            des.AppendLine("0x16 = Reserved");
            des.AppendLine("0x17 = Reserved");
            des.AppendLine("0x18 = Reserved");
            des.AppendLine("0x19 = Reserved");
            des.AppendLine("0x1A = Reserved");
            des.AppendLine("0x1B = Reserved");
            des.AppendLine("0x1C = Reserved");
            des.AppendLine("0x1D = Reserved");
            des.AppendLine("0x1E = Reserved");
            des.AppendLine("0x1F = Reserved");
            // Decimal 32. In the ValueToCodingFormat chain this number takes 33 comparisons to
            // reach its Reserved branch, one more than its value, just as its row sits at
            // zero-based position 32 here.
            des.AppendLine("0x20 = Reserved");
            des.AppendLine("0x21 = Reserved");
            des.AppendLine("0x22 = Reserved");
            des.AppendLine("0x23 = Reserved");
            des.AppendLine("0x24 = Reserved");
            des.AppendLine("0x25 = Reserved");
            des.AppendLine("0x26 = Reserved");
            des.AppendLine("0x27 = Reserved");
            des.AppendLine("0x28 = Reserved");
            des.AppendLine("0x29 = Reserved");
            des.AppendLine("0x2A = Reserved");
            des.AppendLine("0x2B = Reserved");
            des.AppendLine("0x2C = Reserved");
            des.AppendLine("0x2D = Reserved");
            des.AppendLine("0x2E = Reserved");
            des.AppendLine("0x2F = Reserved");
            des.AppendLine("0x30 = Reserved");
            des.AppendLine("0x31 = Reserved");
            des.AppendLine("0x32 = Reserved");
            des.AppendLine("0x33 = Reserved");
            des.AppendLine("0x34 = Reserved");
            des.AppendLine("0x35 = Reserved");
            des.AppendLine("0x36 = Reserved");
            des.AppendLine("0x37 = Reserved");
            des.AppendLine("0x38 = Reserved");
            des.AppendLine("0x39 = Reserved");
            des.AppendLine("0x3A = Reserved");
            des.AppendLine("0x3B = Reserved");
            des.AppendLine("0x3C = Reserved");
            des.AppendLine("0x3D = Reserved");
            des.AppendLine("0x3E = Reserved");
            des.AppendLine("0x3F = Reserved");
            // Decimal 64, a quarter of the way through the byte range. Like every row between 0x6
            // and 0xFE, it has no member of its own and comes back out of the enum as 6.
            des.AppendLine("0x40 = Reserved");
            des.AppendLine("0x41 = Reserved");
            des.AppendLine("0x42 = Reserved");
            des.AppendLine("0x43 = Reserved");
            des.AppendLine("0x44 = Reserved");
            des.AppendLine("0x45 = Reserved");
            des.AppendLine("0x46 = Reserved");
            des.AppendLine("0x47 = Reserved");
            des.AppendLine("0x48 = Reserved");
            des.AppendLine("0x49 = Reserved");
            des.AppendLine("0x4A = Reserved");
            des.AppendLine("0x4B = Reserved");
            des.AppendLine("0x4C = Reserved");
            des.AppendLine("0x4D = Reserved");
            des.AppendLine("0x4E = Reserved");
            des.AppendLine("0x4F = Reserved");
            des.AppendLine("0x50 = Reserved");
            des.AppendLine("0x51 = Reserved");
            des.AppendLine("0x52 = Reserved");
            des.AppendLine("0x53 = Reserved");
            des.AppendLine("0x54 = Reserved");
            des.AppendLine("0x55 = Reserved");
            des.AppendLine("0x56 = Reserved");
            des.AppendLine("0x57 = Reserved");
            des.AppendLine("0x58 = Reserved");
            des.AppendLine("0x59 = Reserved");
            des.AppendLine("0x5A = Reserved");
            des.AppendLine("0x5B = Reserved");
            des.AppendLine("0x5C = Reserved");
            des.AppendLine("0x5D = Reserved");
            des.AppendLine("0x5E = Reserved");
            des.AppendLine("0x5F = Reserved");
            des.AppendLine("0x60 = Reserved");
            des.AppendLine("0x61 = Reserved");
            des.AppendLine("0x62 = Reserved");
            des.AppendLine("0x63 = Reserved");
            des.AppendLine("0x64 = Reserved");
            des.AppendLine("0x65 = Reserved");
            des.AppendLine("0x66 = Reserved");
            des.AppendLine("0x67 = Reserved");
            des.AppendLine("0x68 = Reserved");
            des.AppendLine("0x69 = Reserved");
            des.AppendLine("0x6A = Reserved");
            des.AppendLine("0x6B = Reserved");
            des.AppendLine("0x6C = Reserved");
            des.AppendLine("0x6D = Reserved");
            des.AppendLine("0x6E = Reserved");
            des.AppendLine("0x6F = Reserved");
            des.AppendLine("0x70 = Reserved");
            des.AppendLine("0x71 = Reserved");
            des.AppendLine("0x72 = Reserved");
            des.AppendLine("0x73 = Reserved");
            des.AppendLine("0x74 = Reserved");
            des.AppendLine("0x75 = Reserved");
            des.AppendLine("0x76 = Reserved");
            des.AppendLine("0x77 = Reserved");
            des.AppendLine("0x78 = Reserved");
            des.AppendLine("0x79 = Reserved");
            des.AppendLine("0x7A = Reserved");
            des.AppendLine("0x7B = Reserved");
            des.AppendLine("0x7C = Reserved");
            des.AppendLine("0x7D = Reserved");
            des.AppendLine("0x7E = Reserved");
            des.AppendLine("0x7F = Reserved");
            // Decimal 128. This row starts the second half of the table: 128 rows come before it
            // and 128 rows, including this one, follow. All of them are Reserved until the last
            // row.
            des.AppendLine("0x80 = Reserved");
            des.AppendLine("0x81 = Reserved");
            des.AppendLine("0x82 = Reserved");
            des.AppendLine("0x83 = Reserved");
            des.AppendLine("0x84 = Reserved");
            des.AppendLine("0x85 = Reserved");
            des.AppendLine("0x86 = Reserved");
            des.AppendLine("0x87 = Reserved");
            des.AppendLine("0x88 = Reserved");
            des.AppendLine("0x89 = Reserved");
            des.AppendLine("0x8A = Reserved");
            des.AppendLine("0x8B = Reserved");
            des.AppendLine("0x8C = Reserved");
            des.AppendLine("0x8D = Reserved");
            des.AppendLine("0x8E = Reserved");
            des.AppendLine("0x8F = Reserved");
            des.AppendLine("0x90 = Reserved");
            des.AppendLine("0x91 = Reserved");
            des.AppendLine("0x92 = Reserved");
            des.AppendLine("0x93 = Reserved");
            des.AppendLine("0x94 = Reserved");
            des.AppendLine("0x95 = Reserved");
            des.AppendLine("0x96 = Reserved");
            des.AppendLine("0x97 = Reserved");
            des.AppendLine("0x98 = Reserved");
            des.AppendLine("0x99 = Reserved");
            des.AppendLine("0x9A = Reserved");
            des.AppendLine("0x9B = Reserved");
            des.AppendLine("0x9C = Reserved");
            des.AppendLine("0x9D = Reserved");
            des.AppendLine("0x9E = Reserved");
            des.AppendLine("0x9F = Reserved");
            // Decimal 160. Nothing in the class reads these rows at run time, since
            // ValueToCodingFormat and CodingFormatToString do not use this text. Editing a label
            // here therefore changes only what is displayed.
            des.AppendLine("0xA0 = Reserved");
            des.AppendLine("0xA1 = Reserved");
            des.AppendLine("0xA2 = Reserved");
            des.AppendLine("0xA3 = Reserved");
            des.AppendLine("0xA4 = Reserved");
            des.AppendLine("0xA5 = Reserved");
            des.AppendLine("0xA6 = Reserved");
            des.AppendLine("0xA7 = Reserved");
            des.AppendLine("0xA8 = Reserved");
            des.AppendLine("0xA9 = Reserved");
            des.AppendLine("0xAA = Reserved");
            des.AppendLine("0xAB = Reserved");
            des.AppendLine("0xAC = Reserved");
            des.AppendLine("0xAD = Reserved");
            des.AppendLine("0xAE = Reserved");
            des.AppendLine("0xAF = Reserved");
            des.AppendLine("0xB0 = Reserved");
            des.AppendLine("0xB1 = Reserved");
            des.AppendLine("0xB2 = Reserved");
            des.AppendLine("0xB3 = Reserved");
            des.AppendLine("0xB4 = Reserved");
            des.AppendLine("0xB5 = Reserved");
            des.AppendLine("0xB6 = Reserved");
            des.AppendLine("0xB7 = Reserved");
            des.AppendLine("0xB8 = Reserved");
            des.AppendLine("0xB9 = Reserved");
            des.AppendLine("0xBA = Reserved");
            des.AppendLine("0xBB = Reserved");
            des.AppendLine("0xBC = Reserved");
            des.AppendLine("0xBD = Reserved");
            des.AppendLine("0xBE = Reserved");
            des.AppendLine("0xBF = Reserved");
            // Decimal 192. The Reserved run continues unbroken, because neither the forward
            // mapping nor this text singles out any number between 6 and 254.
            des.AppendLine("0xC0 = Reserved");
            des.AppendLine("0xC1 = Reserved");
            des.AppendLine("0xC2 = Reserved");
            des.AppendLine("0xC3 = Reserved");
            des.AppendLine("0xC4 = Reserved");
            des.AppendLine("0xC5 = Reserved");
            des.AppendLine("0xC6 = Reserved");
            des.AppendLine("0xC7 = Reserved");
            des.AppendLine("0xC8 = Reserved");
            des.AppendLine("0xC9 = Reserved");
            des.AppendLine("0xCA = Reserved");
            des.AppendLine("0xCB = Reserved");
            des.AppendLine("0xCC = Reserved");
            des.AppendLine("0xCD = Reserved");
            des.AppendLine("0xCE = Reserved");
            des.AppendLine("0xCF = Reserved");
            des.AppendLine("0xD0 = Reserved");
            des.AppendLine("0xD1 = Reserved");
            des.AppendLine("0xD2 = Reserved");
            des.AppendLine("0xD3 = Reserved");
            des.AppendLine("0xD4 = Reserved");
            des.AppendLine("0xD5 = Reserved");
            des.AppendLine("0xD6 = Reserved");
            des.AppendLine("0xD7 = Reserved");
            des.AppendLine("0xD8 = Reserved");
            des.AppendLine("0xD9 = Reserved");
            des.AppendLine("0xDA = Reserved");
            des.AppendLine("0xDB = Reserved");
            des.AppendLine("0xDC = Reserved");
            des.AppendLine("0xDD = Reserved");
            des.AppendLine("0xDE = Reserved");
            des.AppendLine("0xDF = Reserved");
            // Decimal 224, where the last 32 rows begin. Through 0xFF, 31 of them are Reserved and
            // the final one is Vendor Specific.
            des.AppendLine("0xE0 = Reserved");
            des.AppendLine("0xE1 = Reserved");
            des.AppendLine("0xE2 = Reserved");
            des.AppendLine("0xE3 = Reserved");
            des.AppendLine("0xE4 = Reserved");
            des.AppendLine("0xE5 = Reserved");
            des.AppendLine("0xE6 = Reserved");
            des.AppendLine("0xE7 = Reserved");
            des.AppendLine("0xE8 = Reserved");
            des.AppendLine("0xE9 = Reserved");
            des.AppendLine("0xEA = Reserved");
            des.AppendLine("0xEB = Reserved");
            des.AppendLine("0xEC = Reserved");
            des.AppendLine("0xED = Reserved");
            des.AppendLine("0xEE = Reserved");
            des.AppendLine("0xEF = Reserved");
            des.AppendLine("0xF0 = Reserved");
            des.AppendLine("0xF1 = Reserved");
            des.AppendLine("0xF2 = Reserved");
            des.AppendLine("0xF3 = Reserved");
            des.AppendLine("0xF4 = Reserved");
            des.AppendLine("0xF5 = Reserved");
            des.AppendLine("0xF6 = Reserved");
            des.AppendLine("0xF7 = Reserved");
            des.AppendLine("0xF8 = Reserved");
            des.AppendLine("0xF9 = Reserved");
            des.AppendLine("0xFA = Reserved");
            des.AppendLine("0xFB = Reserved");
            des.AppendLine("0xFC = Reserved");
            des.AppendLine("0xFD = Reserved");
            // Decimal 254, the last Reserved number, matching the final Reserved branch of
            // ValueToCodingFormat. One step up is 255, the only number above 5 that has a member
            // of its own.
            des.AppendLine("0xFE = Reserved");
            // The last row pairs 0xFF, decimal 255, with the "Vendor Specific" label that
            // CodingFormatToString returns for Vendor_Specific. 255 is also the number
            // CodingFormatToValue writes for that member. No row covers numbers above 0xFF, since
            // they do not fit in a byte; ValueToCodingFormat reports them as
            // InvalidCodingFormatValue, which has no row here.
            des.AppendLine("0xFF = Vendor Specific");
            // The returned text ends with a line break after the 0xFF row, because AppendLine adds
            // one after every entry. Splitting it on Environment.NewLine with default options
            // therefore yields 256 entries followed by one empty trailing piece.
            return des.ToString();
        }

    }
}
