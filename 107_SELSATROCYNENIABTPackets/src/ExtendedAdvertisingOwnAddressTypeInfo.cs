/*
 * Converts the own address type used by extended advertising between its raw 32-bit value, an enum
 * member, a display string and a legend. Codes 0 and 1 select a public or random device address.
 * Codes 2 and 3 select a resolvable private address, each with a different fallback. Codes 4 to
 * 255 fold into one reserved member, and larger values are invalid. Every method is stateless, and
 * decoding and encoding are inverse only for codes 0 to 4.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class ExtendedAdvertisingOwnAddressTypeInfo
    {
        /// <summary>
        /// Computes ExtendedAdvertisingOwnAddressType for 32-bit value read from bitstream: [31:0]
        /// </summary>
        public static ExtendedAdvertisingOwnAddressTypeEnum ValueToExtendedAdvertisingOwnAddressType(uint value)
        {
            if (value == 0) return ExtendedAdvertisingOwnAddressTypeEnum.Public_Device_Address;
            if (value == 1) return ExtendedAdvertisingOwnAddressTypeEnum.Random_Device_Address;
            // Codes 2 and 3 differ only in the address used when the resolving list has no
            // matching entry. Code 2 falls back to the public address, and code 3 to the random
            // address from LE_Set_Advertising_Random_Address.
            if (value == 2) return ExtendedAdvertisingOwnAddressTypeEnum.Resolvable_Private_Address_OR_Public_Address;
            if (value == 3) return ExtendedAdvertisingOwnAddressTypeEnum.Resolvable_Private_Address_OR_LE_Set_Advertising_Random_Address;
            // A value such as 300 fails this test and decodes to the invalid member rather than to
            // reserved.
            if (value >= 4 && value <= 255) return ExtendedAdvertisingOwnAddressTypeEnum.Reserved_for_future_use;
            return ExtendedAdvertisingOwnAddressTypeEnum.InvalidExtendedAdvertisingOwnAddressTypeValue;
        }

        /// <summary>
        /// Computes 32-bit value, to be written to bitstream, from ExtendedAdvertisingOwnAddressType
        /// </summary>
        public static uint ExtendedAdvertisingOwnAddressTypeToValue(ExtendedAdvertisingOwnAddressTypeEnum enumItem)
        {
            if (enumItem == ExtendedAdvertisingOwnAddressTypeEnum.Public_Device_Address) return 0;
            if (enumItem == ExtendedAdvertisingOwnAddressTypeEnum.Random_Device_Address) return 1;
            if (enumItem == ExtendedAdvertisingOwnAddressTypeEnum.Resolvable_Private_Address_OR_Public_Address) return 2;
            if (enumItem == ExtendedAdvertisingOwnAddressTypeEnum.Resolvable_Private_Address_OR_LE_Set_Advertising_Random_Address) return 3;
            // Reserved is written as 4, the first reserved code, so any reserved value read in,
            // such as 90, is written out as 4.
            if (enumItem == ExtendedAdvertisingOwnAddressTypeEnum.Reserved_for_future_use) return 4;
            // Because 0xFFFFFFFF is above 255, it decodes back to the invalid member, so that case
            // survives a round trip.
            return 0xFFFFFFFF;
        }

        public static string ExtendedAdvertisingOwnAddressTypeToString(ExtendedAdvertisingOwnAddressTypeEnum enumItem)
        {
            // Only code 0 carries the "(default)" marker, and the legend's first line matches it.
            if (enumItem == ExtendedAdvertisingOwnAddressTypeEnum.Public_Device_Address) return "Public Device Address (default)";
            if (enumItem == ExtendedAdvertisingOwnAddressTypeEnum.Random_Device_Address) return "Random Device Address";
            // For codes 2 and 3 the display string is the full explanatory sentence rather than a
            // short label, so it is as long as the legend line.
            if (enumItem == ExtendedAdvertisingOwnAddressTypeEnum.Resolvable_Private_Address_OR_Public_Address) return "Controller generates the Resolvable Private Address based on the local IRK from the resolving list. If the resolving list contains no matching entry, use the public address.";
            if (enumItem == ExtendedAdvertisingOwnAddressTypeEnum.Resolvable_Private_Address_OR_LE_Set_Advertising_Random_Address) return "Controller generates the Resolvable Private Address based on the local IRK from the resolving list. If the resolving list contains no matching entry, use the random address from LE_Set_Advertising_Random_Address.";
            if (enumItem == ExtendedAdvertisingOwnAddressTypeEnum.Reserved_for_future_use) return "Reserved for future use";
            return "Invalid ExtendedAdvertisingOwnAddressType Value";
        }

        /// <summary>
        /// The legend repeats the string method's texts literally instead of calling it, so a
        /// wording change must be copied to both places.
        /// </summary>
        public static string ExtendedAdvertisingOwnAddressTypeToDescription() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendLine("0x0 = Public Device Address (default)");
            builder.AppendLine("0x1 = Random Device Address");
            builder.AppendLine("0x2 = Controller generates the Resolvable Private Address based on the local IRK from the resolving list. If the resolving list contains no matching entry, use the public address.");
            builder.AppendLine("0x3 = Controller generates the Resolvable Private Address based on the local IRK from the resolving list. If the resolving list contains no matching entry, use the random address from LE_Set_Advertising_Random_Address.");
            builder.AppendLine("0x4-0xFF = Reserved for future use");
            return builder.ToString();
        }
    }
}
