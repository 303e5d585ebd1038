/*
 * Converts numeric product codes to ProductIdEnum members and back, turns members into display
 * text, and builds a printable table of the known codes. ValueToProductId and ProductIdToValue are
 * inverse lookups over the same sixteen codes, 1 through 15 plus 17, so a listed member passed
 * through ProductIdToValue and then ValueToProductId comes back unchanged. ProductIdToString and
 * ProductIdToDescription repeat those same entries as text. The class holds no state, so its
 * methods can be called in any order. Adding or changing a product means editing all four methods
 * together, otherwise the lookups and the listings no longer agree.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// ProductIdEnum Info
    /// </summary>
    public static class ProductIdInfo
    {
        /// <summary>
        /// ProductIdEnum value match.
        /// </summary>
        /// <param name="value">ProductId value.</param>
        /// <returns>ProductIdEnum.</returns>
        public static ProductIdEnum ValueToProductId(uint value)
        {
            // Each test is an exact equality and the first match returns, so the order of the
            // checks never changes the result. It only sets how many comparisons a code needs: 17
            // fails fifteen tests and matches on the sixteenth.
            if (value == 1)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_SIW_4000;  //0x1 = SYS_CFG_PROD_ARM_SIW_4000

            if (value == 2)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_SIW_4100;  //0x2 = SYS_CFG_PROD_ARM_SIW_4100

            if (value == 3)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_SIW_4120;  //0x3 = SYS_CFG_PROD_ARM_SIW_4120

            if (value == 4)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_BTS_4025;  //0x4 = SYS_CFG_PROD_ARM_BTS_4025

            if (value == 5)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_BTS_4054;  //0x5 = SYS_CFG_PROD_ARM_BTS_4054

            if (value == 6)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_BT_65;  //0x6 = SYS_CFG_PROD_ARM_BT_65

            if (value == 7)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_BT_6501;  //0x7 = SYS_CFG_PROD_ARM_BT_6501

            if (value == 8)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA6174;  //0x8 = SYS_CFG_PROD_ARM_BT_QCA6174

            if (value == 9)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA3685;  //0x9 = SYS_CFG_PROD_ARM_BT_QCA3685

            if (value == 10)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_BT_WCN3990;  //0xA = SYS_CFG_PROD_ARM_BT_WCN3990

            if (value == 11)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA4020;  //0xB = SYS_CFG_PROD_ARM_BT_QCA4020

            if (value == 12)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA9379;  //0xC = SYS_CFG_PROD_ARM_BT_QCA9379

            if (value == 13)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA6290;  //0xD = SYS_CFG_PROD_ARM_BT_QCA6290

            if (value == 14)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_BT_ZEAGLE;  //0xE = SYS_CFG_PROD_ARM_BT_ZEAGLE

            if (value == 15)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_BT_WCN3950;  //0xF = SYS_CFG_PROD_ARM_BT_WCN3950

            // Code 17 (0x11) comes straight after 15 and there is no branch for 16, so
            // ValueToProductId(16) falls through to the invalid member like any other unlisted
            // code.
            if (value == 17)
                 return ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCC5140;  //0x11 = SYS_CFG_PROD_ARM_BT_QCC5140

            // This sentinel is returned for 0, 16 and every value above 17, and no exception is
            // thrown. Callers must compare the result with InvalidProductIdValue before using it.
            return ProductIdEnum.InvalidProductIdValue;
        }

        /// <summary>
        /// ProductIdEnum as uint value.
        /// </summary>
        /// <param name="enumItem">ProductIdEnum item.</param>
        /// <returns>value.</returns>
        public static uint ProductIdToValue(ProductIdEnum enumItem)
        {
            // Each branch returns the same number that ValueToProductId accepts for that member.
            // For example, SYS_CFG_PROD_ARM_BT_QCA6174 yields 8, and 8 maps back to it.
            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_SIW_4000)
                return 1;  //0x1 = SYS_CFG_PROD_ARM_SIW_4000

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_SIW_4100)
                return 2;  //0x2 = SYS_CFG_PROD_ARM_SIW_4100

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_SIW_4120)
                return 3;  //0x3 = SYS_CFG_PROD_ARM_SIW_4120

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BTS_4025)
                return 4;  //0x4 = SYS_CFG_PROD_ARM_BTS_4025

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BTS_4054)
                return 5;  //0x5 = SYS_CFG_PROD_ARM_BTS_4054

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_65)
                return 6;  //0x6 = SYS_CFG_PROD_ARM_BT_65

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_6501)
                return 7;  //0x7 = SYS_CFG_PROD_ARM_BT_6501

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA6174)
                return 8;  //0x8 = SYS_CFG_PROD_ARM_BT_QCA6174

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA3685)
                return 9;  //0x9 = SYS_CFG_PROD_ARM_BT_QCA3685

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_WCN3990)
                return 10;  //0xA = SYS_CFG_PROD_ARM_BT_WCN3990

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA4020)
                return 11;  //0xB = SYS_CFG_PROD_ARM_BT_QCA4020

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA9379)
                return 12;  //0xC = SYS_CFG_PROD_ARM_BT_QCA9379

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA6290)
                return 13;  //0xD = SYS_CFG_PROD_ARM_BT_QCA6290

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_ZEAGLE)
                return 14;  //0xE = SYS_CFG_PROD_ARM_BT_ZEAGLE

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_WCN3950)
                return 15;  //0xF = SYS_CFG_PROD_ARM_BT_WCN3950

            // This is the only member whose code skips a step: it returns 17 rather than 16, which
            // matches its 0x11 label.
            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCC5140)
                return 17;  //0x11 = SYS_CFG_PROD_ARM_BT_QCC5140

            // InvalidProductIdValue, and any enum value without a branch here (including an
            // integer cast to ProductIdEnum), comes back as UInt32.MaxValue (4294967295).
            // ValueToProductId in turn maps that number to the invalid member, so the sentinels
            // round-trip to each other.
            return UInt32.MaxValue;
        }

        /// <summary>
        /// ProductIdEnum to string 
        /// </summary>
        /// <param name="enumItem">ProductIdEnum item.</param>
        /// <returns>string.</returns>
        public static string ProductIdToString(ProductIdEnum enumItem)
        {
            // The display text is exactly the member's identifier. Renaming a member leaves this
            // output unchanged until the matching string literal is edited as well.
            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_SIW_4000)
                 return "SYS_CFG_PROD_ARM_SIW_4000";  //0x1 = SYS_CFG_PROD_ARM_SIW_4000

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_SIW_4100)
                 return "SYS_CFG_PROD_ARM_SIW_4100";  //0x2 = SYS_CFG_PROD_ARM_SIW_4100

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_SIW_4120)
                 return "SYS_CFG_PROD_ARM_SIW_4120";  //0x3 = SYS_CFG_PROD_ARM_SIW_4120

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BTS_4025)
                 return "SYS_CFG_PROD_ARM_BTS_4025";  //0x4 = SYS_CFG_PROD_ARM_BTS_4025

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BTS_4054)
                 return "SYS_CFG_PROD_ARM_BTS_4054";  //0x5 = SYS_CFG_PROD_ARM_BTS_4054

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_65)
                 return "SYS_CFG_PROD_ARM_BT_65";  //0x6 = SYS_CFG_PROD_ARM_BT_65

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_6501)
                 return "SYS_CFG_PROD_ARM_BT_6501";  //0x7 = SYS_CFG_PROD_ARM_BT_6501

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA6174)
                 return "SYS_CFG_PROD_ARM_BT_QCA6174";  //0x8 = SYS_CFG_PROD_ARM_BT_QCA6174

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA3685)
                 return "SYS_CFG_PROD_ARM_BT_QCA3685";  //0x9 = SYS_CFG_PROD_ARM_BT_QCA3685

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_WCN3990)
                 return "SYS_CFG_PROD_ARM_BT_WCN3990";  //0xA = SYS_CFG_PROD_ARM_BT_WCN3990

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA4020)
                 return "SYS_CFG_PROD_ARM_BT_QCA4020";  //0xB = SYS_CFG_PROD_ARM_BT_QCA4020

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA9379)
                 return "SYS_CFG_PROD_ARM_BT_QCA9379";  //0xC = SYS_CFG_PROD_ARM_BT_QCA9379

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCA6290)
                 return "SYS_CFG_PROD_ARM_BT_QCA6290";  //0xD = SYS_CFG_PROD_ARM_BT_QCA6290

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_ZEAGLE)
                 return "SYS_CFG_PROD_ARM_BT_ZEAGLE";  //0xE = SYS_CFG_PROD_ARM_BT_ZEAGLE

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_WCN3950)
                 return "SYS_CFG_PROD_ARM_BT_WCN3950";  //0xF = SYS_CFG_PROD_ARM_BT_WCN3950

            if (enumItem == ProductIdEnum.SYS_CFG_PROD_ARM_BT_QCC5140)
                 return "SYS_CFG_PROD_ARM_BT_QCC5140";  //0x11 = SYS_CFG_PROD_ARM_BT_QCC5140

            // This fixed fallback text is returned for InvalidProductIdValue or any member not
            // listed above. The number behind the member does not appear in it, so unknown values
            // all display the same way.
            return "Invalid ProductId Value";
        }

        /// <summary>
        /// ProductIdEnum Descriptive strings.
        /// </summary>
        /// <returns>string.</returns>
        public static string ProductIdToDescription()
        {
            // A new StringBuilder is filled on every call and nothing is cached, so the text
            // reflects only the literals below.
            StringBuilder sb = new StringBuilder();
            // Each AppendLine adds one entry followed by Environment.NewLine, so sixteen lines are
            // produced, each of the form hex code, " = ", name, and the last one also ends with a
            // line break.
            sb.AppendLine(@"0x1 = SYS_CFG_PROD_ARM_SIW_4000");
            sb.AppendLine(@"0x2 = SYS_CFG_PROD_ARM_SIW_4100");
            sb.AppendLine(@"0x3 = SYS_CFG_PROD_ARM_SIW_4120");
            sb.AppendLine(@"0x4 = SYS_CFG_PROD_ARM_BTS_4025");
            sb.AppendLine(@"0x5 = SYS_CFG_PROD_ARM_BTS_4054");
            sb.AppendLine(@"0x6 = SYS_CFG_PROD_ARM_BT_65");
            sb.AppendLine(@"0x7 = SYS_CFG_PROD_ARM_BT_6501");
            sb.AppendLine(@"0x8 = SYS_CFG_PROD_ARM_BT_QCA6174");
            sb.AppendLine(@"0x9 = SYS_CFG_PROD_ARM_BT_QCA3685");
            sb.AppendLine(@"0xA = SYS_CFG_PROD_ARM_BT_WCN3990");
            sb.AppendLine(@"0xB = SYS_CFG_PROD_ARM_BT_QCA4020");
            sb.AppendLine(@"0xC = SYS_CFG_PROD_ARM_BT_QCA9379");
            sb.AppendLine(@"0xD = SYS_CFG_PROD_ARM_BT_QCA6290");
            sb.AppendLine(@"0xE = SYS_CFG_PROD_ARM_BT_ZEAGLE");
            sb.AppendLine(@"0xF = SYS_CFG_PROD_ARM_BT_WCN3950");
            // The entry is labelled 0x11, which is decimal 17, the number the lookups use. No 0x10
            // line appears, which matches the missing branch for 16 in ValueToProductId.
            sb.AppendLine(@"0x11 = SYS_CFG_PROD_ARM_BT_QCC5140");
            // The returned table lists codes only in this hand-written order. It is not generated
            // from the enum, so a member added to ProductIdEnum will not show here automatically.
            return sb.ToString();
        }
    }
}
