/*
 * Maps the simultaneous LE host field between its number, a SimultaneousLeHostEnum member and
 * text. Only 0 has a named meaning, and the rest of the 0 to 255 range is reserved.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class SimultaneousLeHostInfo
    {
        public static SimultaneousLeHostEnum ValueToSimultaneousLeHost(uint value)
        {
            // 0 decodes to the disabled member and 1 through 255 all become RESERVED, so 1 is
            // reserved here. Numbers above 255 return InvalidSimultaneousLeHostValue.
            if (value == 0)//0x0
                return SimultaneousLeHostEnum.Simultaneous_LE_and_BR_EDR_to_Same_Device_Capable_Host_disabled;
            else if (value >= 1 && value <= 255)///0x1-0xFF
                return SimultaneousLeHostEnum.RESERVED;
            else
                return SimultaneousLeHostEnum.InvalidSimultaneousLeHostValue;
        }//end of function

        public static uint SimultaneousLeHostToValue(SimultaneousLeHostEnum enumItem)
        {
            // RESERVED encodes as 1, the lowest reserved code, so 0x20 round-trips to 1. Other
            // members give UInt32.MaxValue.
            if (enumItem == SimultaneousLeHostEnum.Simultaneous_LE_and_BR_EDR_to_Same_Device_Capable_Host_disabled)
                return 0;//0x0
            else if (enumItem == SimultaneousLeHostEnum.RESERVED)
                return 1;//0x1-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string SimultaneousLeHostToString(SimultaneousLeHostEnum enumItem)
        {
            if (enumItem == SimultaneousLeHostEnum.Simultaneous_LE_and_BR_EDR_to_Same_Device_Capable_Host_disabled)
                return "Simultaneous_LE_and_BR_EDR_to_Same_Device_Capable_Host_disabled";
            else if (enumItem == SimultaneousLeHostEnum.RESERVED)
                return "Reserved";
            else
                return "Invalid SimultaneousLeHost Value";
        }//end of function

        public static string SimultaneousLeHostToDescription()
        {
            // Builds a two-line legend: the single named code, then the 0x1-0xFF reserved range.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = Simultaneous_LE_and_BR_EDR_to_Same_Device_Capable_Host_disabled");
            sb.AppendLine("0x1-0xFF = Reserved");
            return sb.ToString();
        }//end of function
    }
}
