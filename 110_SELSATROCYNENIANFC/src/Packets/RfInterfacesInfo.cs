/*
 * Maps one-byte RF interface codes to RfInterfacesEnum members and back, and renders them as text.
 * ValueToRfInterfaces classifies a code, RfInterfacesToValue returns one code per member, and
 * RfInterfacesToString and RfInterfacesToDescription produce labels and a code table. The methods
 * are independent and keep no state.
 */
namespace SELSATRO.CYNENIA.NFC.Packets
{
    using System.Text;
    
    /// <summary>
    /// RF Interfaces Info For NFC CLT
    /// </summary>
    public static class RfInterfacesInfo
    {
        /// <summary>
        /// Value To RfInterfaces
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static RfInterfacesEnum ValueToRfInterfaces(uint value)
        {
            // Exact codes are tested before ranges; 0x1 returns FRAME_RF_INTERFACE.
            if (value == 0x0)
                return RfInterfacesEnum.NFCEE_DIRECT_RF_INTERFACE;
            if (value == 0x1)
                return RfInterfacesEnum.FRAME_RF_INTERFACE;
            if (value == 0x2)
                return RfInterfacesEnum.ISO_DEP_RF_INTERFACE;
            if (value == 0x3)
                return RfInterfacesEnum.NFC_DEP_RF_INTERFACE;
            // A range decodes to one member: 0x10 and 0xFF both give RFU, and 0x80 to 0xFE give
            // PROPRIETARY.
            if ((value >= 0x4) && (value <= 0x7F))
                return RfInterfacesEnum.RFU;
            if ((value >= 0x80) && (value <= 0xFE))
                return RfInterfacesEnum.PROPRIETARY;
            if (value == 0xFF)
                return RfInterfacesEnum.RFU;
            // Only values above 0xFF fall through to the invalid member.
            return RfInterfacesEnum.InvalidRfInterfacesValue;
        }
        
        /// <summary>
        /// RF Interfaces Description
        /// </summary>
        /// <returns></returns>
        public static string RfInterfacesToDescription()
        {
            // The text lists the same codes and ranges that ValueToRfInterfaces tests, in the same
            // order.
            StringBuilder sbDescription = new StringBuilder();
            sbDescription.AppendLine("0x0 = NFCEE_DIRECT_RF_INTERFACE");
            sbDescription.AppendLine("0x1 = FRAME_RF_INTERFACE");
            sbDescription.AppendLine("0x2 = ISO_DEP_RF_INTERFACE");
            sbDescription.AppendLine("0x3 = NFC_DEP_RF_INTERFACE");
            sbDescription.AppendLine("0x4-0x7F = RFU");
            sbDescription.AppendLine("0x80-0xFE = PROPRIETARY");
            sbDescription.AppendLine("0xFF = RFU");
            return sbDescription.ToString();
        }

        /// <summary>
        /// enum to value
        /// </summary>
        /// <param name="enumItem"></param>
        /// <returns></returns>
        public static uint RfInterfacesToValue(RfInterfacesEnum enumItem)
        {
            // Range members encode as the lowest code of their range, RFU as 0x4 and PROPRIETARY
            // as 0x80, so a decoded 0x9A re-encodes as 0x80.
            if (enumItem == RfInterfacesEnum.NFCEE_DIRECT_RF_INTERFACE)
                return 0x0;
            if (enumItem == RfInterfacesEnum.FRAME_RF_INTERFACE)
                return 0x1;
            if (enumItem == RfInterfacesEnum.ISO_DEP_RF_INTERFACE)
                return 0x2;
            if (enumItem == RfInterfacesEnum.NFC_DEP_RF_INTERFACE)
                return 0x3;
            if (enumItem == RfInterfacesEnum.RFU)
                return 0x4;
            if (enumItem == RfInterfacesEnum.PROPRIETARY)
                return 0x80;
            if (enumItem == RfInterfacesEnum.RFU)
                return 0xFF;
            // 0xFFFFFFFF is returned for a member with no code, such as InvalidRfInterfacesValue.
            return 0xFFFFFFFF;
        }

        /// <summary>
        /// Rf Interfaces To String
        /// </summary>
        /// <param name="enumItem"></param>
        /// <returns></returns>
        public static string RfInterfacesToString(RfInterfacesEnum enumItem)
        {
            // The labels equal the member names used in the description table.
            if (enumItem == RfInterfacesEnum.NFCEE_DIRECT_RF_INTERFACE)
                return "NFCEE_DIRECT_RF_INTERFACE";
            if (enumItem == RfInterfacesEnum.FRAME_RF_INTERFACE)
                return "FRAME_RF_INTERFACE";
            if (enumItem == RfInterfacesEnum.ISO_DEP_RF_INTERFACE)
                return "ISO_DEP_RF_INTERFACE";
            if (enumItem == RfInterfacesEnum.NFC_DEP_RF_INTERFACE)
                return "NFC_DEP_RF_INTERFACE";
            if (enumItem == RfInterfacesEnum.RFU)
                return "RFU";
            if (enumItem == RfInterfacesEnum.PROPRIETARY)
                return "PROPRIETARY";
            if (enumItem == RfInterfacesEnum.RFU)
                return "RFU";
            // Fallback for InvalidRfInterfacesValue or any unlisted member.
            return "Invalid RfInterfaces Value";
        }
    }
}
