/*
 * Converts the LE supported host field between its number, a LeSupportHostEnum member and text.
 * Decoding classifies a number, encoding reverses a member, and the string methods return a label
 * or the legend of codes. None of the methods share state.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class LeSupportHostInfo
    {
        public static LeSupportHostEnum ValueToLeSupportHost(uint value)
        {
            // 0 means disabled and 1 enabled. 2 through 255 become RESERVED, and 256 or above
            // returns InvalidLeSupportHostValue.
            if (value == 0)//0x0
                return LeSupportHostEnum.LE_Supported_Host_disabled;
            else if (value == 1)//0x1
                return LeSupportHostEnum.LE_Supported_Host_enabled;
            else if (value >= 2 && value <= 255)///0x2-0xFF
                return LeSupportHostEnum.RESERVED;
            else
                return LeSupportHostEnum.InvalidLeSupportHostValue;
        }//end of function

        public static uint LeSupportHostToValue(LeSupportHostEnum enumItem)
        {
            // RESERVED encodes as 2 regardless of which reserved code was read, so 0x33
            // round-trips to 2. Unmatched members yield UInt32.MaxValue.
            if (enumItem == LeSupportHostEnum.LE_Supported_Host_disabled)
                return 0;//0x0
            else if (enumItem == LeSupportHostEnum.LE_Supported_Host_enabled)
                return 1;//0x1
            else if (enumItem == LeSupportHostEnum.RESERVED)
                return 2;//0x2-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string LeSupportHostToString(LeSupportHostEnum enumItem)
        {
            if (enumItem == LeSupportHostEnum.LE_Supported_Host_disabled)
                return "LE_Supported_Host_disabled";
            else if (enumItem == LeSupportHostEnum.LE_Supported_Host_enabled)
                return "LE_Supported_Host_enabled";
            else if (enumItem == LeSupportHostEnum.RESERVED)
                return "Reserved";
            else
                return "Invalid LeSupportHost Value";
        }//end of function

        /// <summary>
        /// Builds a three-line legend covering both named codes and the reserved range.
        /// </summary>
        public static string LeSupportHostToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = LE_Supported_Host_disabled");
            sb.AppendLine("0x1 = LE_Supported_Host_enabled");
            sb.AppendLine("0x2-0xFF = Reserved");
            return sb.ToString();
        }//end of function
    }
}
