/*
 * Maps a two-valued direction code to DirectionEnum and back, and gives labels and a legend, where
 * 0x0 means host to controller and 0x1 means controller to host.
 */
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class DirectionInfo
    {
        public static DirectionEnum ValueToDirection(uint value)
        {
            switch (value)
            {
                case 0x0: return DirectionEnum.Input;
                case 0x1: return DirectionEnum.Output;
                // Any value other than 0 or 1, such as 0x2, decodes to InvalidDirectionValue.
                default:  return DirectionEnum.InvalidDirectionValue;
            }//switch
        }//ValueToDirection

        public static uint DirectionToValue(DirectionEnum enumItem)
        {
            switch (enumItem)
            {
                case DirectionEnum.Input:   return 0x0;
                case DirectionEnum.Output:  return 0x1;
                // Members without a case, including InvalidDirectionValue, encode as 0xffffffff,
                // which lies outside the two valid codes.
                default:                    return 0xffffffff;
            }//switch
        }//DirectionToValue

        public static string DirectionToString(DirectionEnum enumItem)
        {
            switch (enumItem)
            {
                case DirectionEnum.Input:   return "Host to Controller";
                case DirectionEnum.Output:  return "Controller to Host";
                default:                    return "Invalid Direction Value";
            }//switch
        }//DirectionToString

        public static string DirectionToDescription()
        {
            // The legend text repeats the DirectionToString labels and must be kept in step with
            // them by hand.
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("0x0 = Host to Controller");
            builder.AppendLine("0x1 = Controller to Host");
            return builder.ToString();
        }//DirectionToDescription
    }//DirectionInfo
}//SELSATRO.CYNENIA.BT.Packets
