/*
 * Converts the simple pairing mode field between its number, a SimplePairingModeEnum member and
 * text. Decoding, encoding, the single label and the code legend are separate static lookups with
 * no shared state.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class SimplePairingModeInfo
    {
        public static SimplePairingModeEnum ValueToSimplePairingMode(uint value)
        {
            // 0 means not set and 1 enabled. 2 through 255 map to RESERVED, and anything larger
            // returns InvalidSimplePairingModeValue.
            if (value == 0)//0x0
                return SimplePairingModeEnum.Simple_Pairing_not_set;
            else if (value == 1)//0x1
                return SimplePairingModeEnum.Simple_pairing_enabled;
            else if (value >= 2 && value <= 255)///0x2-0xFF
                return SimplePairingModeEnum.RESERVED;
            else
                return SimplePairingModeEnum.InvalidSimplePairingModeValue;
        }//end of function

        public static uint SimplePairingModeToValue(SimplePairingModeEnum enumItem)
        {
            // RESERVED encodes as 2, so a read code of 0x55 comes back out as 2. Members that are
            // not matched, including the invalid one, give UInt32.MaxValue.
            if (enumItem == SimplePairingModeEnum.Simple_Pairing_not_set)
                return 0;//0x0
            else if (enumItem == SimplePairingModeEnum.Simple_pairing_enabled)
                return 1;//0x1
            else if (enumItem == SimplePairingModeEnum.RESERVED)
                return 2;//0x2-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string SimplePairingModeToString(SimplePairingModeEnum enumItem)
        {
            // Labels reuse the member names and keep their mixed capitalization, and RESERVED is
            // shown as Reserved.
            if (enumItem == SimplePairingModeEnum.Simple_Pairing_not_set)
                return "Simple_Pairing_not_set";
            else if (enumItem == SimplePairingModeEnum.Simple_pairing_enabled)
                return "Simple_pairing_enabled";
            else if (enumItem == SimplePairingModeEnum.RESERVED)
                return "Reserved";
            else
                return "Invalid SimplePairingMode Value";
        }//end of function

        public static string SimplePairingModeToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = Simple_Pairing_not_set");
            sb.AppendLine("0x1 = Simple_pairing_enabled");
            sb.AppendLine("0x2-0xFF = Reserved");
            return sb.ToString();
        }//end of function
    }
}
