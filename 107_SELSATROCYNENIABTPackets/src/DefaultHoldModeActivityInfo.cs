/*
 * Maps the default hold mode activity field between its number, a DefaultHoldModeActivityEnum
 * member and text, and only the code 0 is recognized. The value, enum and string methods are
 * independent lookups.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class DefaultHoldModeActivityInfo
    {
        public static DefaultHoldModeActivityEnum ValueToDefaultHoldModeActivity(uint value)
        {
            // Only 0 has a meaning here. Every other number, including 1, returns
            // InvalidDefaultHoldModeActivityValue rather than a reserved member.
            if (value == 0)//0x0
                return DefaultHoldModeActivityEnum.Maintain_current_Power_State;
            else
                return DefaultHoldModeActivityEnum.InvalidDefaultHoldModeActivityValue;
        }//end of function

        public static uint DefaultHoldModeActivityToValue(DefaultHoldModeActivityEnum enumItem)
        {
            // Any member other than Maintain_current_Power_State, the invalid one included,
            // encodes as UInt32.MaxValue.
            if (enumItem == DefaultHoldModeActivityEnum.Maintain_current_Power_State)
                return 0;//0x0
            else
                return UInt32.MaxValue;
        }//end of function

        public static string DefaultHoldModeActivityToString(DefaultHoldModeActivityEnum enumItem)
        {
            if (enumItem == DefaultHoldModeActivityEnum.Maintain_current_Power_State)
                return "Maintain current Power State";
            else
                return "Invalid DefaultHoldModeActivity Value";
        }//end of function

        public static string DefaultHoldModeActivityToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = Maintain current Power State");
            return sb.ToString();
        }//end of function
    }
}
