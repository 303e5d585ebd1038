/*
 * Converts one-byte NFCEE protocol and interface codes to and from NfceeProtocolsAndInterfacesEnum
 * and to text. Decoding tests exact codes 0x0 to 0x3 first, then the RFU and PROPRIETARY ranges.
 * Encoding returns one fixed code per member, and the string and description methods only format
 * names. The methods share no state, and decoding then encoding is lossy for ranges: 0x90 decodes
 * as PROPRIETARY and encodes back as 0x80.
 */
namespace SELSATRO.CYNENIA.NFC.Packets
{
    using System.Text;
    
    /// <summary>
    /// Nfcee Protocols And Interfaces Info For NFC CLT
    /// </summary>
    public static class NfceeProtocolsAndInterfacesInfo
    {
        /// <summary>
        /// value to enum
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static NfceeProtocolsAndInterfacesEnum ValueToNfceeProtocolsAndInterfaces(uint value)
        {
            // The first matching test wins; 0x2 yields TYPE_3_TAG_COMMAND_SET.
            if (value == 0x0)
                return NfceeProtocolsAndInterfacesEnum.ADPU;
            if (value == 0x1)
                return NfceeProtocolsAndInterfacesEnum.HCI_ACCESS;
            if (value == 0x2)
                return NfceeProtocolsAndInterfacesEnum.TYPE_3_TAG_COMMAND_SET;
            if (value == 0x3)
                return NfceeProtocolsAndInterfacesEnum.TRANSPARENT;
            // Codes 0x4 to 0x7F and the single code 0xFF all decode as RFU, so the result does not
            // tell the caller which one arrived.
            if ((value >= 0x4) && (value <= 0x7F))
                return NfceeProtocolsAndInterfacesEnum.RFU;
            if ((value >= 0x80) && (value <= 0xFE))
                return NfceeProtocolsAndInterfacesEnum.PROPRIETARY;
            if (value == 0xFF)
                return NfceeProtocolsAndInterfacesEnum.RFU;
            // Only values above 0xFF get here, for example 0x1FF.
            return NfceeProtocolsAndInterfacesEnum.InvalidNfceeProtocolsAndInterfacesValue;
        }
        
        /// <summary>
        /// Nfcee Protocols And Interfaces Description
        /// </summary>
        /// <returns></returns>
        public static string NfceeProtocolsAndInterfacesToDescription()
        {
            // Mirrors the tests in ValueToNfceeProtocolsAndInterfaces line for line, including the
            // spelling ADPU, and must be kept in step with them.
            StringBuilder sbDescription = new StringBuilder();
            sbDescription.AppendLine("0x0 = ADPU");
            sbDescription.AppendLine("0x1 = HCI_ACCESS");
            sbDescription.AppendLine("0x2 = TYPE_3_TAG_COMMAND_SET");
            sbDescription.AppendLine("0x3 = TRANSPARENT");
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
        public static uint NfceeProtocolsAndInterfacesToValue(NfceeProtocolsAndInterfacesEnum enumItem)
        {
            // Range members encode as the lowest code of their range, so RFU gives 0x4 and
            // PROPRIETARY gives 0x80.
            if (enumItem == NfceeProtocolsAndInterfacesEnum.ADPU)
                return 0x0;
            if (enumItem == NfceeProtocolsAndInterfacesEnum.HCI_ACCESS)
                return 0x1;
            if (enumItem == NfceeProtocolsAndInterfacesEnum.TYPE_3_TAG_COMMAND_SET)
                return 0x2;
            if (enumItem == NfceeProtocolsAndInterfacesEnum.TRANSPARENT)
                return 0x3;
            if (enumItem == NfceeProtocolsAndInterfacesEnum.RFU)
                return 0x4;
            if (enumItem == NfceeProtocolsAndInterfacesEnum.PROPRIETARY)
                return 0x80;
            if (enumItem == NfceeProtocolsAndInterfacesEnum.RFU)
                return 0xFF;
            // A member without a code, such as InvalidNfceeProtocolsAndInterfacesValue, returns
            // 0xFFFFFFFF, a value no one-byte field can hold.
            return 0xFFFFFFFF;
        }

        /// <summary>
        /// Protocols And Interfaces To String
        /// </summary>
        /// <param name="enumItem"></param>
        /// <returns></returns>
        public static string NfceeProtocolsAndInterfacesToString(NfceeProtocolsAndInterfacesEnum enumItem)
        {
            // Each string is the member name, matching the names in the description text.
            if (enumItem == NfceeProtocolsAndInterfacesEnum.ADPU)
                return "ADPU";
            if (enumItem == NfceeProtocolsAndInterfacesEnum.HCI_ACCESS)
                return "HCI_ACCESS";
            if (enumItem == NfceeProtocolsAndInterfacesEnum.TYPE_3_TAG_COMMAND_SET)
                return "TYPE_3_TAG_COMMAND_SET";
            if (enumItem == NfceeProtocolsAndInterfacesEnum.TRANSPARENT)
                return "TRANSPARENT";
            if (enumItem == NfceeProtocolsAndInterfacesEnum.RFU)
                return "RFU";
            if (enumItem == NfceeProtocolsAndInterfacesEnum.PROPRIETARY)
                return "PROPRIETARY";
            if (enumItem == NfceeProtocolsAndInterfacesEnum.RFU)
                return "RFU";
            // Returned for InvalidNfceeProtocolsAndInterfacesValue or any other member not listed
            // above.
            return "Invalid NfceeProtocolsAndInterfaces Value";
        }
    }
}
