/*
 * Converts an advertising SID field between its raw 32-bit value, an enum member, a display string
 * and a legend. Decoding only classifies the value as in range, reserved or invalid. The SID
 * number itself is therefore not carried by the enum, and the methods keep no state.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class AdvertisingSidInfo
    {
        /// <summary>
        /// Computes AdvertisingSid for 32-bit value read from bitstream: [31:0]
        /// </summary>
        public static AdvertisingSidEnum ValueToAdvertisingSid(uint value)
        {
            // Values 0 to 15 all map to one member, which keeps no trace of which SID was read.
            if (value <= 15) return AdvertisingSidEnum.Value_of_the_Advertising_SID_subfield_in_the_ADI_field_of_the_PDU;
            if (value >= 16 && value <= 255) return AdvertisingSidEnum.Reserved_for_future_use;
            return AdvertisingSidEnum.InvalidAdvertisingSidValue;
        }

        /// <summary>
        /// Computes 32-bit value, to be written to bitstream, from AdvertisingSid
        /// </summary>
        public static uint AdvertisingSidToValue(AdvertisingSidEnum enumItem)
        {
            // That member is always written as 0, so reading 9 and writing it back gives 0.
            // Reserved likewise always comes back as 16, and unmatched members give 0xFFFFFFFF.
            if (enumItem == AdvertisingSidEnum.Value_of_the_Advertising_SID_subfield_in_the_ADI_field_of_the_PDU) return 0;
            if (enumItem == AdvertisingSidEnum.Reserved_for_future_use) return 16;
            return 0xFFFFFFFF;
        }

        public static string AdvertisingSidToString(AdvertisingSidEnum enumItem)
        {
            if (enumItem == AdvertisingSidEnum.Value_of_the_Advertising_SID_subfield_in_the_ADI_field_of_the_PDU) return "Value of the Advertising SID subfield in the ADI field of the PDU";
            if (enumItem == AdvertisingSidEnum.Reserved_for_future_use) return "Reserved for future use.";
            return "Invalid AdvertisingSid Value";
        }

        /// <summary>
        /// The legend gives ranges, not single codes, matching the two members that decoding can
        /// yield below 256.
        /// </summary>
        public static string AdvertisingSidToDescription() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendLine("0x0-0xF = Value of the Advertising SID subfield in the ADI field of the PDU");
            builder.AppendLine("0x10-0xFF = Reserved for future use.");
            return builder.ToString();
        }
    }
}
