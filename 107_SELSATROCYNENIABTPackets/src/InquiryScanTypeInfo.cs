/*
 * Maps the inquiry scan type field between its number, an InquiryScanTypeEnum member and readable
 * text, and also gives a multi-line legend of the codes. The four static methods are independent
 * lookups with no shared state.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class InquiryScanTypeInfo
    {
        public static InquiryScanTypeEnum ValueToInquiryScanType(uint value)
        {
            // 0 is a standard scan and 1 an interlaced scan. 2 through 255 decode as RESERVED and
            // larger numbers as InvalidInquiryScanTypeValue.
            if (value == 0)//0x0
                return InquiryScanTypeEnum.Standard_Scan;
            else if (value == 1)//0x1
                return InquiryScanTypeEnum.Interlaced_Scan;
            else if (value >= 2 && value <= 255)///0x2-0xFF
                return InquiryScanTypeEnum.RESERVED;
            else
                return InquiryScanTypeEnum.InvalidInquiryScanTypeValue;
        }//end of function

        public static uint InquiryScanTypeToValue(InquiryScanTypeEnum enumItem)
        {
            // RESERVED becomes 2 when encoded, so 0xFF decoded and encoded again yields 2.
            // Unmatched members return UInt32.MaxValue, which ValueToInquiryScanType would decode
            // as the invalid member.
            if (enumItem == InquiryScanTypeEnum.Standard_Scan)
                return 0;//0x0
            else if (enumItem == InquiryScanTypeEnum.Interlaced_Scan)
                return 1;//0x1
            else if (enumItem == InquiryScanTypeEnum.RESERVED)
                return 2;//0x2-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string InquiryScanTypeToString(InquiryScanTypeEnum enumItem)
        {
            if (enumItem == InquiryScanTypeEnum.Standard_Scan)
                return "Standard_Scan";
            else if (enumItem == InquiryScanTypeEnum.Interlaced_Scan)
                return "Interlaced_Scan";
            else if (enumItem == InquiryScanTypeEnum.RESERVED)
                return "Reserved";
            else
                return "Invalid InquiryScanType Value";
        }//end of function

        public static string InquiryScanTypeToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = Standard_Scan");
            sb.AppendLine("0x1 = Interlaced_Scan");
            sb.AppendLine("0x2-0xFF = Reserved");
            return sb.ToString();
        }//end of function
    }
}
