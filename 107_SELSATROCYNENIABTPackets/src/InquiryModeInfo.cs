/*
 * Converts the inquiry mode field among its number, an InquiryModeEnum member and text. Incoming
 * numbers go through ValueToInquiryMode and members go through InquiryModeToValue. The string
 * methods give a member's label or the legend of all codes with their ranges. Each method is a
 * standalone if-else chain.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class InquiryModeInfo
    {
        public static InquiryModeEnum ValueToInquiryMode(uint value)
        {
            // Codes 0, 1 and 2 each pick a result format, 3 through 255 become RESERVED, and
            // anything larger returns InvalidInquiryModeValue. For example, 2 gives the
            // RSSI-or-extended format member.
            if (value == 0)//0x0
                return InquiryModeEnum.Standard_Inquiry_Result_event_format;
            else if (value == 1)//0x1
                return InquiryModeEnum.Inquiry_Result_format_with_RSSI;
            else if (value == 2)//0x2
                return InquiryModeEnum.Inquiry_Result_with_RSSI_format_or_Extended_Inquiry_Result_format;
            else if (value >= 3 && value <= 255)///0x3-0xFF
                return InquiryModeEnum.RESERVED;
            else
                return InquiryModeEnum.InvalidInquiryModeValue;
        }//end of function

        public static uint InquiryModeToValue(InquiryModeEnum enumItem)
        {
            // RESERVED is written as 3, so the reserved code that was read is not reproduced. The
            // invalid member and any unmatched one give UInt32.MaxValue.
            if (enumItem == InquiryModeEnum.Standard_Inquiry_Result_event_format)
                return 0;//0x0
            else if (enumItem == InquiryModeEnum.Inquiry_Result_format_with_RSSI)
                return 1;//0x1
            else if (enumItem == InquiryModeEnum.Inquiry_Result_with_RSSI_format_or_Extended_Inquiry_Result_format)
                return 2;//0x2
            else if (enumItem == InquiryModeEnum.RESERVED)
                return 3;//0x3-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string InquiryModeToString(InquiryModeEnum enumItem)
        {
            // Named members return their enum name as text, while RESERVED returns the mixed-case
            // word Reserved.
            if (enumItem == InquiryModeEnum.Standard_Inquiry_Result_event_format)
                return "Standard_Inquiry_Result_event_format";
            else if (enumItem == InquiryModeEnum.Inquiry_Result_format_with_RSSI)
                return "Inquiry_Result_format_with_RSSI";
            else if (enumItem == InquiryModeEnum.Inquiry_Result_with_RSSI_format_or_Extended_Inquiry_Result_format)
                return "Inquiry_Result_with_RSSI_format_or_Extended_Inquiry_Result_format";
            else if (enumItem == InquiryModeEnum.RESERVED)
                return "Reserved";
            else
                return "Invalid InquiryMode Value";
        }//end of function

        public static string InquiryModeToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = Standard_Inquiry_Result_event_format");
            sb.AppendLine("0x1 = Inquiry_Result_format_with_RSSI");
            sb.AppendLine("0x2 = Inquiry_Result_with_RSSI_format_or_Extended_Inquiry_Result_format");
            sb.AppendLine("0x3-0xFF = Reserved");
            return sb.ToString();
        }//end of function
    }
}
