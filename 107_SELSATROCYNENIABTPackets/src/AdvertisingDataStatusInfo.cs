/*
 * Converts an advertising data status field between its raw 32-bit value, an enum member, a
 * display string and a multi-line legend. Decoding gives codes 0, 1 and 2 their own members. It
 * folds 3 through 255 into one reserved member and anything larger into an invalid member.
 * Encoding reverses the mapping. None of the methods keeps state, so they can be called in any
 * order.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class AdvertisingDataStatusInfo
    {
        /// <summary>
        /// Computes AdvertisingDataStatus for 32-bit value read from bitstream: [31:0]
        /// </summary>
        public static AdvertisingDataStatusEnum ValueToAdvertisingDataStatus(uint value)
        {
            // The checks run in order and each returns at once, so the first match decides the
            // result.
            if (value == 0) return AdvertisingDataStatusEnum.Data_complete;
            if (value == 1) return AdvertisingDataStatusEnum.Data_incomplete_more_data_to_come;
            if (value == 2) return AdvertisingDataStatusEnum.Data_incomplete_data_truncated_no_more_to_come;
            // Every value from 3 to 255 lands on the same member, so the exact reserved code is
            // lost. For example, 256 fails this test and gives the invalid member.
            if (value >= 3 && value <= 255) return AdvertisingDataStatusEnum.Reserved_for_future_use;
            return AdvertisingDataStatusEnum.InvalidAdvertisingDataStatusValue;
        }

        /// <summary>
        /// Computes 32-bit value, to be written to bitstream, from AdvertisingDataStatus
        /// </summary>
        public static uint AdvertisingDataStatusToValue(AdvertisingDataStatusEnum enumItem)
        {
            if (enumItem == AdvertisingDataStatusEnum.Data_complete) return 0;
            if (enumItem == AdvertisingDataStatusEnum.Data_incomplete_more_data_to_come) return 1;
            if (enumItem == AdvertisingDataStatusEnum.Data_incomplete_data_truncated_no_more_to_come) return 2;
            // Reserved is always written as 3, the lowest reserved code, so reading 200 and
            // writing it back gives 3.
            if (enumItem == AdvertisingDataStatusEnum.Reserved_for_future_use) return 3;
            // Because 0xFFFFFFFF is above 255, decoding it gives the invalid member again, so the
            // invalid case survives a round trip.
            return 0xFFFFFFFF;
        }

        public static string AdvertisingDataStatusToString(AdvertisingDataStatusEnum enumItem)
        {
            if (enumItem == AdvertisingDataStatusEnum.Data_complete) return "Data complete";
            if (enumItem == AdvertisingDataStatusEnum.Data_incomplete_more_data_to_come) return "Data incomplete, more data to come";
            if (enumItem == AdvertisingDataStatusEnum.Data_incomplete_data_truncated_no_more_to_come) return "Data incomplete, data truncated, no more to come";
            if (enumItem == AdvertisingDataStatusEnum.Reserved_for_future_use) return "Reserved for future use";
            return "Invalid AdvertisingDataStatus Value";
        }

        /// <summary>
        /// The legend is built from its own literals rather than from the string method, so its
        /// texts must be kept in step with those returns by hand.
        /// </summary>
        public static string AdvertisingDataStatusToDescription() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendLine("0x0 = Data complete");
            builder.AppendLine("0x1 = Data incomplete, more data to come");
            builder.AppendLine("0x2 = Data incomplete, data truncated, no more to come");
            builder.AppendLine("0x3-0xFF = Reserved for future use");
            return builder.ToString();
        }
    }
}
