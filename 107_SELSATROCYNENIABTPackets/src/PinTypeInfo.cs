/*
 * Maps the PIN type field between its number, a PinTypeEnum member and text. Only 0 and 1 are
 * recognized, and there is no reserved band.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class PinTypeInfo
    {
        public static PinTypeEnum ValueToPinType(uint value)
        {
            // 0 gives Variable_PIN and 1 gives Fixed_PIN. Every other number, 2 included, returns
            // InvalidPinTypeValue, since no reserved range is defined here.
            if (value == 0)//0x0
                return PinTypeEnum.Variable_PIN;
            else if (value == 1)//0x1
                return PinTypeEnum.Fixed_PIN;
            else
                return PinTypeEnum.InvalidPinTypeValue;
        }//end of function

        public static uint PinTypeToValue(PinTypeEnum enumItem)
        {
            // Members other than the two PIN kinds, the invalid one included, encode as
            // UInt32.MaxValue.
            if (enumItem == PinTypeEnum.Variable_PIN)
                return 0;//0x0
            else if (enumItem == PinTypeEnum.Fixed_PIN)
                return 1;//0x1
            else
                return UInt32.MaxValue;
        }//end of function

        public static string PinTypeToString(PinTypeEnum enumItem)
        {
            if (enumItem == PinTypeEnum.Variable_PIN)
                return "Variable_PIN";
            else if (enumItem == PinTypeEnum.Fixed_PIN)
                return "Fixed_PIN";
            else
                return "Invalid PinType Value";
        }//end of function

        /// <summary>
        /// Builds a two-line legend, one line per recognized code.
        /// </summary>
        public static string PinTypeToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = Variable_PIN");
            sb.AppendLine("0x1 = Fixed_PIN");
            return sb.ToString();
        }//end of function
    }
}
