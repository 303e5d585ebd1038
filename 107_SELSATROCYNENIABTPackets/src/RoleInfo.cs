/*
 * Converts a connection role field between its raw 32-bit value, an enum member, a display string
 * and a legend. Code 0 is master and 1 is slave. Codes 2 to 255 are reserved, and larger values
 * are invalid.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class RoleInfo
    {
        /// <summary>
        /// Computes Role for 32-bit value read from bitstream: [31:0]
        /// </summary>
        public static RoleEnum ValueToRole(uint value)
        {
            if (value == 0) return RoleEnum.Connection_is_master;
            if (value == 1) return RoleEnum.Connection_is_slave;
            // All reserved codes share one member, so 9 decodes to reserved and is encoded back as
            // 2.
            if (value >= 2 && value <= 255) return RoleEnum.RESERVED_FOR_FUTURE_USE;
            return RoleEnum.InvalidRoleValue;
        }

        /// <summary>
        /// Computes 32-bit value, to be written to bitstream, from Role
        /// </summary>
        public static uint RoleToValue(RoleEnum enumItem)
        {
            if (enumItem == RoleEnum.Connection_is_master) return 0;
            if (enumItem == RoleEnum.Connection_is_slave) return 1;
            if (enumItem == RoleEnum.RESERVED_FOR_FUTURE_USE) return 2;
            // 0xFFFFFFFF is above 255, so decoding it gives the invalid member again, and that
            // case survives a round trip.
            return 0xFFFFFFFF;
        }

        public static string RoleToString(RoleEnum enumItem)
        {
            if (enumItem == RoleEnum.Connection_is_master) return "Connection is master";
            if (enumItem == RoleEnum.Connection_is_slave) return "Connection is slave";
            if (enumItem == RoleEnum.RESERVED_FOR_FUTURE_USE) return "Reserved for future use";
            return "Invalid Role Value";
        }

        /// <summary>
        /// The legend lines are literals that mirror the string method's returns with their hex
        /// codes added.
        /// </summary>
        public static string RoleToDescription() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendLine("0x0 = Connection is master");
            builder.AppendLine("0x1 = Connection is slave");
            builder.AppendLine("0x2-0xFF = Reserved for future use");
            return builder.ToString();
        }
    }
}
