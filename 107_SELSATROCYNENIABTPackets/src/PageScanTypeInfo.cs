/*
 * Converts the page scan type field between its number, a PageScanTypeEnum member and display
 * text, and gives a legend of all codes. The decoding, encoding and text methods share no state
 * and can be called in any order.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class PageScanTypeInfo
    {
        public static PageScanTypeEnum ValueToPageScanType(uint value)
        {
            // 0 is the mandatory standard scan and 1 the optional interlaced scan. 2 through 255
            // become RESERVED and values above that become InvalidPageScanTypeValue.
            if (value == 0)//0x0
                return PageScanTypeEnum.Mandatory_Standard_Scan;
            else if (value == 1)//0x1
                return PageScanTypeEnum.Optional_Interlaced_Scan;
            else if (value >= 2 && value <= 255)///0x2-0xFF
                return PageScanTypeEnum.RESERVED;
            else
                return PageScanTypeEnum.InvalidPageScanTypeValue;
        }//end of function

        public static uint PageScanTypeToValue(PageScanTypeEnum enumItem)
        {
            // RESERVED always encodes as 2, so reading 0xEE and encoding the result gives 2. Any
            // other member returns UInt32.MaxValue.
            if (enumItem == PageScanTypeEnum.Mandatory_Standard_Scan)
                return 0;//0x0
            else if (enumItem == PageScanTypeEnum.Optional_Interlaced_Scan)
                return 1;//0x1
            else if (enumItem == PageScanTypeEnum.RESERVED)
                return 2;//0x2-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string PageScanTypeToString(PageScanTypeEnum enumItem)
        {
            if (enumItem == PageScanTypeEnum.Mandatory_Standard_Scan)
                return "Mandatory_Standard_Scan";
            else if (enumItem == PageScanTypeEnum.Optional_Interlaced_Scan)
                return "Optional_Interlaced_Scan";
            else if (enumItem == PageScanTypeEnum.RESERVED)
                return "Reserved";
            else
                return "Invalid PageScanType Value";
        }//end of function

        public static string PageScanTypeToDescription()
        {
            // Builds three legend lines, one per code or range, each ending with a newline.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = Mandatory_Standard_Scan");
            sb.AppendLine("0x1 = Optional_Interlaced_Scan");
            sb.AppendLine("0x2-0xFF = Reserved");
            return sb.ToString();
        }//end of function
    }
}
