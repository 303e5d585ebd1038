/*
 * Decodes and encodes one-byte RF technology-and-mode codes against RfTechnologyAndModeEnum and
 * renders them as text. The byte splits into two halves: 0x00 to 0x7F are poll-mode codes and 0x80
 * to 0xFF are listen-mode codes. Each listen code for a named technology is its poll code plus
 * 0x80; for example, NFC_A passive poll is 0x0 and NFC_A passive listen is 0x80. Within each half,
 * the first seven codes are named, a middle span is RFU, and the top sixteen codes are
 * proprietary. The methods share no state, and the description text and the decode tests lay out
 * the same table.
 */
namespace SELSATRO.CYNENIA.NFC.Packets
{
    using System.Text;
    
    /// <summary>
    /// RF Technology Information For NFC CLT
    /// </summary>
    public static class RfTechnologyAndModeInfo
    {
        /// <summary>
        /// value to enum
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static RfTechnologyAndModeEnum ValueToRfTechnologyAndMode(uint value)
        {
            // Poll-mode codes are tested first; 0x2 returns NFC_F_PASSIVE_POLL_MODE.
            if (value == 0x0)
                return RfTechnologyAndModeEnum.NFC_A_PASSIVE_POLL_MODE;
            if (value == 0x1)
                return RfTechnologyAndModeEnum.NFC_B_PASSIVE_POLL_MODE;
            if (value == 0x2)
                return RfTechnologyAndModeEnum.NFC_F_PASSIVE_POLL_MODE;
            if (value == 0x3)
                return RfTechnologyAndModeEnum.NFC_A_ACTIVE_POLL_MODE_RFU;
            // 0x4 has no named technology and decodes as RFU on its own, as does 0x84 in the
            // listen half.
            if (value == 0x4)
                return RfTechnologyAndModeEnum.RFU;
            if (value == 0x5)
                return RfTechnologyAndModeEnum.NFC_F_ACTIVE_POLL_MODE_RFU;
            if (value == 0x6)
                return RfTechnologyAndModeEnum.NFC_15693_PASSIVE_POLL_MODE_RFU;
            // The RFU span ends at 0x6F, and the top sixteen poll codes, 0x70 to 0x7F, decode as
            // PROPRIETARY_IN_POLL_MODE.
            if ((value >= 0x7) && (value <= 0x6F))
                return RfTechnologyAndModeEnum.RFU;
            if ((value >= 0x70) && (value <= 0x7F))
                return RfTechnologyAndModeEnum.PROPRIETARY_IN_POLL_MODE;
            // Listen-mode codes start at 0x80 and mirror the poll codes; 0x81 is NFC_B passive
            // listen, matching poll code 0x1.
            if (value == 0x80)
                return RfTechnologyAndModeEnum.NFC_A_PASSIVE_LISTEN_MODE;
            if (value == 0x81)
                return RfTechnologyAndModeEnum.NFC_B_PASSIVE_LISTEN_MODE;
            if (value == 0x82)
                return RfTechnologyAndModeEnum.NFC_F_PASSIVE_LISTEN_MODE;
            if (value == 0x83)
                return RfTechnologyAndModeEnum.NFC_A_ACTIVE_LISTEN_MODE_RFU;
            if (value == 0x84)
                return RfTechnologyAndModeEnum.RFU;
            if (value == 0x85)
                return RfTechnologyAndModeEnum.NFC_F_ACTIVE_LISTEN_MODE_RFU;
            if (value == 0x86)
                return RfTechnologyAndModeEnum.NFC_15693_PASSIVE_LISTEN_MODE_RFU;
            // For example, 0xC0 falls in 0x87 to 0xEF and decodes as RFU, while 0xF5 decodes as
            // PROPRIETARY_IN_LISTEN_MODE.
            if ((value >= 0x87) && (value <= 0xEF))
                return RfTechnologyAndModeEnum.RFU;
            if ((value >= 0xF0) && (value <= 0xFF))
                return RfTechnologyAndModeEnum.PROPRIETARY_IN_LISTEN_MODE;
            // Every one-byte code matches a test above, so only values above 0xFF reach this line.
            return RfTechnologyAndModeEnum.InvalidRfTechnologyAndModeValue;
        }
        
        /// <summary>
        /// RF Technology And Mode Description
        /// </summary>
        /// <returns></returns>
        public static string RfTechnologyAndModeToDescription()
        {
            // Lists the poll half first and the listen half second, in the order that
            // ValueToRfTechnologyAndMode tests them.
            StringBuilder sbDescription = new StringBuilder();
            sbDescription.AppendLine("0x0 = NFC_A_PASSIVE_POLL_MODE");
            sbDescription.AppendLine("0x1 = NFC_B_PASSIVE_POLL_MODE");
            sbDescription.AppendLine("0x2 = NFC_F_PASSIVE_POLL_MODE");
            sbDescription.AppendLine("0x3 = NFC_A_ACTIVE_POLL_MODE_RFU");
            sbDescription.AppendLine("0x4 = RFU");
            sbDescription.AppendLine("0x5 = NFC_F_ACTIVE_POLL_MODE_RFU");
            sbDescription.AppendLine("0x6 = NFC_15693_PASSIVE_POLL_MODE_RFU");
            sbDescription.AppendLine("0x7-0x6F = RFU");
            sbDescription.AppendLine("0x70-0x7F = PROPRIETARY_IN_POLL_MODE");
            sbDescription.AppendLine("0x80 = NFC_A_PASSIVE_LISTEN_MODE");
            sbDescription.AppendLine("0x81 = NFC_B_PASSIVE_LISTEN_MODE");
            sbDescription.AppendLine("0x82 = NFC_F_PASSIVE_LISTEN_MODE");
            sbDescription.AppendLine("0x83 = NFC_A_ACTIVE_LISTEN_MODE_RFU");
            sbDescription.AppendLine("0x84 = RFU");
            sbDescription.AppendLine("0x85 = NFC_F_ACTIVE_LISTEN_MODE_RFU");
            sbDescription.AppendLine("0x86 = NFC_15693_PASSIVE_LISTEN_MODE_RFU");
            sbDescription.AppendLine("0x87-0xEF = RFU");
            sbDescription.AppendLine("0xF0-0xFF = PROPRIETARY_IN_LISTEN_MODE");
            return sbDescription.ToString();
        }

        /// <summary>
        /// enum to value
        /// </summary>
        /// <param name="enumItem"></param>
        /// <returns></returns>
        public static uint RfTechnologyAndModeToValue(RfTechnologyAndModeEnum enumItem)
        {
            // Each named member encodes as its single code, and each range member encodes as one
            // fixed code.
            if (enumItem == RfTechnologyAndModeEnum.NFC_A_PASSIVE_POLL_MODE)
                return 0x0;
            if (enumItem == RfTechnologyAndModeEnum.NFC_B_PASSIVE_POLL_MODE)
                return 0x1;
            if (enumItem == RfTechnologyAndModeEnum.NFC_F_PASSIVE_POLL_MODE)
                return 0x2;
            if (enumItem == RfTechnologyAndModeEnum.NFC_A_ACTIVE_POLL_MODE_RFU)
                return 0x3;
            // RFU matches here first and encodes as 0x4, whichever RFU code it was decoded from;
            // 0xC0 decodes as RFU and re-encodes as 0x4.
            if (enumItem == RfTechnologyAndModeEnum.RFU)
                return 0x4;
            if (enumItem == RfTechnologyAndModeEnum.NFC_F_ACTIVE_POLL_MODE_RFU)
                return 0x5;
            if (enumItem == RfTechnologyAndModeEnum.NFC_15693_PASSIVE_POLL_MODE_RFU)
                return 0x6;
            if (enumItem == RfTechnologyAndModeEnum.RFU)
                return 0x7;
            // Proprietary members encode as the start of their range, 0x70 for poll mode and 0xF0
            // for listen mode.
            if ( enumItem == RfTechnologyAndModeEnum.PROPRIETARY_IN_POLL_MODE)
                return 0x70;
            // Listen-mode members encode as the code of their poll counterpart plus 0x80.
            if (enumItem == RfTechnologyAndModeEnum.NFC_A_PASSIVE_LISTEN_MODE)
                return 0x80;
            if (enumItem == RfTechnologyAndModeEnum.NFC_B_PASSIVE_LISTEN_MODE)
                return 0x81;
            if (enumItem == RfTechnologyAndModeEnum.NFC_F_PASSIVE_LISTEN_MODE)
                return 0x82;
            if (enumItem == RfTechnologyAndModeEnum.NFC_A_ACTIVE_LISTEN_MODE_RFU)
                return 0x83;
            if (enumItem == RfTechnologyAndModeEnum.RFU)
                return 0x84;
            if (enumItem == RfTechnologyAndModeEnum.NFC_F_ACTIVE_LISTEN_MODE_RFU)
                return 0x85;
            if (enumItem == RfTechnologyAndModeEnum.NFC_15693_PASSIVE_LISTEN_MODE_RFU)
                return 0x86;
            if (enumItem == RfTechnologyAndModeEnum.RFU)
                return 0x87;
            if (enumItem == RfTechnologyAndModeEnum.PROPRIETARY_IN_LISTEN_MODE)
                return 0xF0;

            // InvalidRfTechnologyAndModeValue or any member not matched above gives 0xFFFFFFFF,
            // which is outside the one-byte code space.
            return 0xFFFFFFFF;
        }

        /// <summary>
        /// RF Technology And Mode To String
        /// </summary>
        /// <param name="enumItem"></param>
        /// <returns></returns>
        public static string RfTechnologyAndModeToString(RfTechnologyAndModeEnum enumItem)
        {
            // Each branch returns the member name as spelled in the enum and in the description
            // table.
            if (enumItem == RfTechnologyAndModeEnum.NFC_A_PASSIVE_POLL_MODE)
                return "NFC_A_PASSIVE_POLL_MODE";
            if (enumItem == RfTechnologyAndModeEnum.NFC_B_PASSIVE_POLL_MODE)
                return "NFC_B_PASSIVE_POLL_MODE";
            if (enumItem == RfTechnologyAndModeEnum.NFC_F_PASSIVE_POLL_MODE)
                return "NFC_F_PASSIVE_POLL_MODE";
            if (enumItem == RfTechnologyAndModeEnum.NFC_A_ACTIVE_POLL_MODE_RFU)
                return "NFC_A_ACTIVE_POLL_MODE_RFU";
            if (enumItem == RfTechnologyAndModeEnum.RFU)
                return "RFU";
            if (enumItem == RfTechnologyAndModeEnum.NFC_F_ACTIVE_POLL_MODE_RFU)
                return "NFC_F_ACTIVE_POLL_MODE_RFU";
            if (enumItem == RfTechnologyAndModeEnum.NFC_15693_PASSIVE_POLL_MODE_RFU)
                return "NFC_15693_PASSIVE_POLL_MODE_RFU";
            if (enumItem == RfTechnologyAndModeEnum.RFU)
                return "RFU";
            if ( enumItem == RfTechnologyAndModeEnum.PROPRIETARY_IN_POLL_MODE)
                return "PROPRIETARY_IN_POLL_MODE";
            if (enumItem == RfTechnologyAndModeEnum.NFC_A_PASSIVE_LISTEN_MODE)
                return "NFC_A_PASSIVE_LISTEN_MODE";
            if (enumItem == RfTechnologyAndModeEnum.NFC_B_PASSIVE_LISTEN_MODE)
                return "NFC_B_PASSIVE_LISTEN_MODE";
            if (enumItem == RfTechnologyAndModeEnum.NFC_F_PASSIVE_LISTEN_MODE)
                return "NFC_F_PASSIVE_LISTEN_MODE";
            if (enumItem == RfTechnologyAndModeEnum.NFC_A_ACTIVE_LISTEN_MODE_RFU)
                return "NFC_A_ACTIVE_LISTEN_MODE_RFU";
            if (enumItem == RfTechnologyAndModeEnum.RFU)
                return "RFU";
            if (enumItem == RfTechnologyAndModeEnum.NFC_F_ACTIVE_LISTEN_MODE_RFU)
                return "NFC_F_ACTIVE_LISTEN_MODE_RFU";
            if (enumItem == RfTechnologyAndModeEnum.NFC_15693_PASSIVE_LISTEN_MODE_RFU)
                return "NFC_15693_PASSIVE_LISTEN_MODE_RFU";
            if (enumItem == RfTechnologyAndModeEnum.RFU)
                return "RFU";
            if (enumItem == RfTechnologyAndModeEnum.PROPRIETARY_IN_LISTEN_MODE)
                return "PROPRIETARY_IN_LISTEN_MODE";
            // Fallback for InvalidRfTechnologyAndModeValue or any member not listed.
            return "Invalid RfTechnologyAndMode Value";
        }
    }
}
