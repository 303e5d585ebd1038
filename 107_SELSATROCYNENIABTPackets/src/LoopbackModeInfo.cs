/*
 * Translates the loopback mode field between its number, a LoopbackModeEnum member and text.
 * ValueToLoopbackMode decodes numbers and LoopbackModeToValue encodes members.
 * LoopbackModeToString and LoopbackModeToDescription supply a label or the code legend. The
 * methods are pure lookups with no shared state.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class LoopbackModeInfo
    {
        public static LoopbackModeEnum ValueToLoopbackMode(uint value)
        {
            // 0 means no loopback, 1 local and 2 remote. 3 through 255 decode as RESERVED and
            // larger numbers as InvalidLoopbackModeValue.
            if (value == 0)//0x0
                return LoopbackModeEnum.No_Loopback_mode_enabled;
            else if (value == 1)//0x1
                return LoopbackModeEnum.Enable_Local_Loopback;
            else if (value == 2)//0x2
                return LoopbackModeEnum.Enable_Remote_Loopback;
            else if (value >= 3 && value <= 255)///0x3-0xFF
                return LoopbackModeEnum.RESERVED;
            else
                return LoopbackModeEnum.InvalidLoopbackModeValue;
        }//end of function

        public static uint LoopbackModeToValue(LoopbackModeEnum enumItem)
        {
            // RESERVED always encodes as 3, so reading 0x90 and encoding the result gives 3. Any
            // unmatched member, the invalid one included, gives UInt32.MaxValue.
            if (enumItem == LoopbackModeEnum.No_Loopback_mode_enabled)
                return 0;//0x0
            else if (enumItem == LoopbackModeEnum.Enable_Local_Loopback)
                return 1;//0x1
            else if (enumItem == LoopbackModeEnum.Enable_Remote_Loopback)
                return 2;//0x2
            else if (enumItem == LoopbackModeEnum.RESERVED)
                return 3;//0x3-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string LoopbackModeToString(LoopbackModeEnum enumItem)
        {
            // Named members return their enum name as text, and RESERVED returns Reserved.
            if (enumItem == LoopbackModeEnum.No_Loopback_mode_enabled)
                return "No_Loopback_mode_enabled";
            else if (enumItem == LoopbackModeEnum.Enable_Local_Loopback)
                return "Enable_Local_Loopback";
            else if (enumItem == LoopbackModeEnum.Enable_Remote_Loopback)
                return "Enable_Remote_Loopback";
            else if (enumItem == LoopbackModeEnum.RESERVED)
                return "Reserved";
            else
                return "Invalid LoopbackMode Value";
        }//end of function

        public static string LoopbackModeToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = No_Loopback_mode_enabled");
            sb.AppendLine("0x1 = Enable_Local_Loopback");
            sb.AppendLine("0x2 = Enable_Remote_Loopback");
            sb.AppendLine("0x3-0xFF = Reserved");
            return sb.ToString();
        }//end of function
    }
}
