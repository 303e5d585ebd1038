/*
 * Converts an advertising PHY field between its raw 32-bit value, an enum member, a display string
 * and a multi-line legend. Codes 1 to 3 each have their own member. Code 0 and codes 4 through 255
 * share one reserved member, and anything above 255 is invalid. The methods are stateless and
 * independent of each other.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class AdvertisingPhyInfo
    {
        /// <summary>
        /// Computes AdvertisingPhy for 32-bit value read from bitstream: [31:0]
        /// </summary>
        public static AdvertisingPhyEnum ValueToAdvertisingPhy(uint value)
        {
            // Zero is not a PHY code here: it shares the reserved member with 4 to 255, which is
            // why the range test below starts at 4 rather than 0.
            if (value == 0) return AdvertisingPhyEnum.Reserved_for_future_use;
            if (value == 1) return AdvertisingPhyEnum.Advertiser_PHY_is_LE_1M;
            if (value == 2) return AdvertisingPhyEnum.Advertiser_PHY_is_LE_2M;
            if (value == 3) return AdvertisingPhyEnum.Advertiser_PHY_is_LE_Coded;
            if (value >= 4 && value <= 255) return AdvertisingPhyEnum.Reserved_for_future_use;
            return AdvertisingPhyEnum.InvalidAdvertisingPhyValue;
        }

        /// <summary>
        /// Computes 32-bit value, to be written to bitstream, from AdvertisingPhy
        /// </summary>
        public static uint AdvertisingPhyToValue(AdvertisingPhyEnum enumItem)
        {
            // Reserved is written as 0, not 4, so reading 7 decodes to reserved and writes back as
            // 0.
            if (enumItem == AdvertisingPhyEnum.Reserved_for_future_use) return 0;
            if (enumItem == AdvertisingPhyEnum.Advertiser_PHY_is_LE_1M) return 1;
            if (enumItem == AdvertisingPhyEnum.Advertiser_PHY_is_LE_2M) return 2;
            if (enumItem == AdvertisingPhyEnum.Advertiser_PHY_is_LE_Coded) return 3;
            // Anything unmatched, including the invalid member, becomes 0xFFFFFFFF, which decodes
            // back to invalid because it is above 255.
            return 0xFFFFFFFF;
        }

        public static string AdvertisingPhyToString(AdvertisingPhyEnum enumItem)
        {
            if (enumItem == AdvertisingPhyEnum.Reserved_for_future_use) return "Reserved for future use";
            if (enumItem == AdvertisingPhyEnum.Advertiser_PHY_is_LE_1M) return "Advertiser PHY is LE 1M";
            if (enumItem == AdvertisingPhyEnum.Advertiser_PHY_is_LE_2M) return "Advertiser PHY is LE 2M";
            if (enumItem == AdvertisingPhyEnum.Advertiser_PHY_is_LE_Coded) return "Advertiser PHY is LE Coded";
            return "Invalid AdvertisingPhy Value";
        }

        /// <summary>
        /// The legend shows 0x0 and 0x4-0xFF on separate lines even though both decode to one
        /// member. Its texts are literals kept apart from the string method's returns.
        /// </summary>
        public static string AdvertisingPhyToDescription() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendLine("0x0 = Reserved for future use");
            builder.AppendLine("0x1 = Advertiser PHY is LE 1M");
            builder.AppendLine("0x2 = Advertiser PHY is LE 2M");
            builder.AppendLine("0x3 = Advertiser PHY is LE Coded");
            builder.AppendLine("0x4-0xFF = Reserved for future use");
            return builder.ToString();
        }
    }
}
