/*
 * Converts the FEC required field among its number, a FecRequiredEnum member and text. Decoding
 * sorts a number into a named code, the reserved band or invalid. Encoding and the two text
 * methods work from the enum side.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class FecRequiredInfo
    {
        public static FecRequiredEnum ValueToFecRequired(uint value)
        {
            // 0 and 1 are named codes and 2 through 255 become RESERVED. A number such as 256
            // falls through to InvalidFecRequiredValue.
            if (value == 0)//0x0
                return FecRequiredEnum.FEC_is_not_required;
            else if (value == 1)//0x1
                return FecRequiredEnum.FEC_is_required;
            else if (value >= 2 && value <= 255)///0x2-0xFF
                return FecRequiredEnum.RESERVED;
            else
                return FecRequiredEnum.InvalidFecRequiredValue;
        }//end of function

        public static uint FecRequiredToValue(FecRequiredEnum enumItem)
        {
            // RESERVED always encodes as 2, so a reserved code like 0x7F does not survive a decode
            // and encode round trip. Unknown members give UInt32.MaxValue.
            if (enumItem == FecRequiredEnum.FEC_is_not_required)
                return 0;//0x0
            else if (enumItem == FecRequiredEnum.FEC_is_required)
                return 1;//0x1
            else if (enumItem == FecRequiredEnum.RESERVED)
                return 2;//0x2-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string FecRequiredToString(FecRequiredEnum enumItem)
        {
            if (enumItem == FecRequiredEnum.FEC_is_not_required)
                return "FEC_is_not_required";
            else if (enumItem == FecRequiredEnum.FEC_is_required)
                return "FEC_is_required";
            else if (enumItem == FecRequiredEnum.RESERVED)
                return "Reserved";
            else
                return "Invalid FecRequired Value";
        }//end of function

        public static string FecRequiredToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = FEC_is_not_required");
            sb.AppendLine("0x1 = FEC_is_required");
            sb.AppendLine("0x2-0xFF = Reserved");
            return sb.ToString();
        }//end of function
    }
}
