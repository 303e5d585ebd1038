/*
 * Converts between a payload-type code and IsoPayloadtypeEnum in both directions, turns a member
 * into a label, and builds a legend of the three valid codes. Codes 0x0, 0x1 and 0x2 pass through
 * ValueToIsoPayloadtype and IsoPayloadtypeToValue and come back unchanged, while every other input
 * meets a sentinel.
 */
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class IsoPayloadtypeInfo
    {
        public static IsoPayloadtypeEnum ValueToIsoPayloadtype(uint value)
        {
            switch (value)
            {
                case 0x0: return IsoPayloadtypeEnum.Zero_Length;
                case 0x1: return IsoPayloadtypeEnum.Variable_Length;
                case 0x2: return IsoPayloadtypeEnum.Max_Length;
                // Any value from 0x3 upward decodes to InvalidIsoPayloadtypeValue rather than
                // throwing.
                default:  return IsoPayloadtypeEnum.InvalidIsoPayloadtypeValue;
            }//switch
        }//ValueToIsoPayloadtype

        public static uint IsoPayloadtypeToValue(IsoPayloadtypeEnum enumItem)
        {
            switch (enumItem)
            {
                case IsoPayloadtypeEnum.Zero_Length:      return 0x0;
                case IsoPayloadtypeEnum.Variable_Length:  return 0x1;
                case IsoPayloadtypeEnum.Max_Length:       return 0x2;
                // InvalidIsoPayloadtypeValue and any other member without a case encode as
                // 0xffffffff, which decodes back to InvalidIsoPayloadtypeValue.
                default:                                  return 0xffffffff;
            }//switch
        }//IsoPayloadtypeToValue

        public static string IsoPayloadtypeToString(IsoPayloadtypeEnum enumItem)
        {
            switch (enumItem)
            {
                case IsoPayloadtypeEnum.Zero_Length:      return "Zero length payload";
                case IsoPayloadtypeEnum.Variable_Length:  return "Variable length payload";
                case IsoPayloadtypeEnum.Max_Length:       return "Maximum length payload";
                default:                                  return "Invalid IsoPayloadtype Value";
            }//switch
        }//IsoPayloadtypeToString

        public static string IsoPayloadtypeToDescription()
        {
            // The legend lines are written out literally, so a label change in
            // IsoPayloadtypeToString also needs the matching line here changed.
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("0x0 = Zero length payload");
            builder.AppendLine("0x1 = Variable length payload");
            builder.AppendLine("0x2 = Maximum length payload");
            return builder.ToString();
        }//IsoPayloadtypeToDescription
    }//IsoPayloadtypeInfo
}//SELSATRO.CYNENIA.BT.Packets
