/*
 * Converts an initiating filter policy field between its raw 32-bit value, an enum member, a
 * display string and a legend. Code 0 means the peer address type and peer address are used and
 * the white list is not. Code 1 means the reverse. Codes 2 to 255 are reserved, larger values are
 * invalid, and the methods keep no state.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class InitiatingFilterPolicyInfo
    {
        /// <summary>
        /// Computes InitiatingFilterPolicy for 32-bit value read from bitstream: [31:0]
        /// </summary>
        public static InitiatingFilterPolicyEnum ValueToInitiatingFilterPolicy(uint value)
        {
            // The member names spell out what happens to the peer address fields, while the
            // display strings only say whether the white list is enabled.
            if (value == 0) return InitiatingFilterPolicyEnum.White_list_is_not_used_to_determine_which_advertiser_to_connect_Peer_Address_Type_and_Peer_Address_shall_be_used;
            if (value == 1) return InitiatingFilterPolicyEnum.White_list_is_used_to_determine_which_advertiser_to_connect_Peer_Address_Type_and_Peer_Address_shall_be_ignored;
            // Only values up to 255 are treated as reserved. For example, 256 or 0xFFFFFFFF
            // decodes to the invalid member.
            if (value >= 2 && value <= 255) return InitiatingFilterPolicyEnum.RESERVED_FOR_FUTURE_USE;
            return InitiatingFilterPolicyEnum.InvalidInitiatingFilterPolicyValue;
        }

        /// <summary>
        /// Computes 32-bit value, to be written to bitstream, from InitiatingFilterPolicy
        /// </summary>
        public static uint InitiatingFilterPolicyToValue(InitiatingFilterPolicyEnum enumItem)
        {
            if (enumItem == InitiatingFilterPolicyEnum.White_list_is_not_used_to_determine_which_advertiser_to_connect_Peer_Address_Type_and_Peer_Address_shall_be_used) return 0;
            if (enumItem == InitiatingFilterPolicyEnum.White_list_is_used_to_determine_which_advertiser_to_connect_Peer_Address_Type_and_Peer_Address_shall_be_ignored) return 1;
            // Reserved is written as 2, so reading 5 and writing it back gives 2.
            if (enumItem == InitiatingFilterPolicyEnum.RESERVED_FOR_FUTURE_USE) return 2;
            return 0xFFFFFFFF;
        }

        /// <summary>
        /// An enum member not matched here, such as the invalid one, gets the fallback text rather
        /// than an exception.
        /// </summary>
        public static string InitiatingFilterPolicyToString(InitiatingFilterPolicyEnum enumItem)
        {
            if (enumItem == InitiatingFilterPolicyEnum.White_list_is_not_used_to_determine_which_advertiser_to_connect_Peer_Address_Type_and_Peer_Address_shall_be_used) return "White list is not enabled.";
            if (enumItem == InitiatingFilterPolicyEnum.White_list_is_used_to_determine_which_advertiser_to_connect_Peer_Address_Type_and_Peer_Address_shall_be_ignored) return "White list enabled.";
            if (enumItem == InitiatingFilterPolicyEnum.RESERVED_FOR_FUTURE_USE) return "Reserved for future use";
            return "Invalid InitiatingFilterPolicy Value";
        }

        /// <summary>
        /// Lists the two codes and the reserved range with the same short texts the string method
        /// returns, built as separate literals.
        /// </summary>
        public static string InitiatingFilterPolicyToDescription() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendLine("0x0 = White list is not enabled.");
            builder.AppendLine("0x1 = White list enabled.");
            builder.AppendLine("0x2-0xFF = Reserved for future use");
            return builder.ToString();
        }
    }
}
