/*
 * Translates a numeric packet-type code to a DbfwPacketTypeEnum member, turns that member back
 * into its code, gives each member a display label, and builds a multi-line legend of every
 * recognised code. ValueToDbfwPacketType and DbfwPacketTypeToValue are inverses over the eleven
 * listed codes, so decoding and then encoding returns the same number. Unrecognised input falls to
 * a sentinel in each direction: InvalidDbfwPacketTypeValue, 0xffffffff or an invalid-value label.
 * The three switches and the legend each hold their own copy of the table, so a new code must be
 * added in all four places.
 */
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class DbfwPacketTypeInfo
    {
        /// <summary>
        /// Accepts only 0x0–0x4, 0x8–0xB, 0xE and 0xF. The gaps 0x5–0x7 and 0xC–0xD, and anything
        /// above 0xF, decode to InvalidDbfwPacketTypeValue. Several members cover two packet names,
        /// and the code alone does not choose between them here.
        /// </summary>
        public static DbfwPacketTypeEnum ValueToDbfwPacketType(uint value)
        {
            switch (value)
            {
                case 0x0: return DbfwPacketTypeEnum.NULL;
                case 0x1: return DbfwPacketTypeEnum.POLL;
                case 0x2: return DbfwPacketTypeEnum.FHS;
                case 0x3: return DbfwPacketTypeEnum.DM1;
                case 0x4: return DbfwPacketTypeEnum.DH1_OR_2DH1;
                case 0x8: return DbfwPacketTypeEnum.EDR_3DH1;
                case 0x9: return DbfwPacketTypeEnum.AUX1;
                case 0xA: return DbfwPacketTypeEnum.DM3_OR_2DH3;
                case 0xB: return DbfwPacketTypeEnum.DH3_OR_3DH3;
                case 0xE: return DbfwPacketTypeEnum.DM5_OR_2DH5;
                case 0xF: return DbfwPacketTypeEnum.DH5_OR_3DH5;
                default:  return DbfwPacketTypeEnum.InvalidDbfwPacketTypeValue;
            }//switch
        }//ValueToDbfwPacketType

        /// <summary>
        /// This is the reverse of ValueToDbfwPacketType: for example, DM3_OR_2DH3 gives 0xA, which
        /// decodes back to DM3_OR_2DH3.
        /// </summary>
        public static uint DbfwPacketTypeToValue(DbfwPacketTypeEnum enumItem)
        {
            switch (enumItem)
            {
                case DbfwPacketTypeEnum.NULL:            return 0x0;
                case DbfwPacketTypeEnum.POLL:            return 0x1;
                case DbfwPacketTypeEnum.FHS:             return 0x2;
                case DbfwPacketTypeEnum.DM1:             return 0x3;
                case DbfwPacketTypeEnum.DH1_OR_2DH1:     return 0x4;
                case DbfwPacketTypeEnum.EDR_3DH1:        return 0x8;
                case DbfwPacketTypeEnum.AUX1:            return 0x9;
                case DbfwPacketTypeEnum.DM3_OR_2DH3:     return 0xA;
                case DbfwPacketTypeEnum.DH3_OR_3DH3:     return 0xB;
                case DbfwPacketTypeEnum.DM5_OR_2DH5:     return 0xE;
                case DbfwPacketTypeEnum.DH5_OR_3DH5:     return 0xF;
                // Any member without a case, including InvalidDbfwPacketTypeValue itself, yields
                // 0xffffffff, which ValueToDbfwPacketType maps back to InvalidDbfwPacketTypeValue.
                default:                                 return 0xffffffff;
            }//switch
        }//DbfwPacketTypeToValue

        public static string DbfwPacketTypeToString(DbfwPacketTypeEnum enumItem)
        {
            switch (enumItem)
            {
                case DbfwPacketTypeEnum.NULL:            return "NULL";
                case DbfwPacketTypeEnum.POLL:            return "POLL";
                case DbfwPacketTypeEnum.FHS:             return "FHS";
                case DbfwPacketTypeEnum.DM1:             return "DM1";
                case DbfwPacketTypeEnum.DH1_OR_2DH1:     return "DH1 for BR or 2DH1 for EDR";
                case DbfwPacketTypeEnum.EDR_3DH1:        return "3DH1";
                case DbfwPacketTypeEnum.AUX1:            return "AUX1";
                case DbfwPacketTypeEnum.DM3_OR_2DH3:     return "DM3 for BR or 2DH3 for EDR";
                case DbfwPacketTypeEnum.DH3_OR_3DH3:     return "DH3 for BR or 3DH3 for EDR";
                case DbfwPacketTypeEnum.DM5_OR_2DH5:     return "DM5 for BR or 2DH5 for EDR";
                case DbfwPacketTypeEnum.DH5_OR_3DH5:     return "DH5 for BR or 3DH5 for EDR";
                default:                                 return "Invalid DbfwPacketType Value";
            }//switch
        }//DbfwPacketTypeToString

        /// <summary>
        /// The legend lines are literal text, not built from the switches above. Each label matches
        /// DbfwPacketTypeToString for the same code, and each line ends with the newline that
        /// AppendLine adds.
        /// </summary>
        public static string DbfwPacketTypeToDescription()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("0x0 = NULL");
            builder.AppendLine("0x1 = POLL");
            builder.AppendLine("0x2 = FHS");
            builder.AppendLine("0x3 = DM1");
            builder.AppendLine("0x4 = DH1 for BR or 2DH1 for EDR");
            builder.AppendLine("0x8 = 3DH1");
            builder.AppendLine("0x9 = AUX1");
            builder.AppendLine("0xA = DM3 for BR or 2DH3 for EDR");
            builder.AppendLine("0xB = DH3 for BR or 3DH3 for EDR");
            builder.AppendLine("0xE = DM5 for BR or 2DH5 for EDR");
            builder.AppendLine("0xF = DH5 for BR or 3DH5 for EDR");
            return builder.ToString();
        }//DbfwPacketTypeToDescription
    }//DbfwPacketTypeInfo
}//SELSATRO.CYNENIA.BT.Packets
