/*
 * Converts the page scan mode field among its number, a PageScanModeEnum member and display text.
 * Four codes have names, one mandatory and three optional, and the rest of the 0 to 255 range is
 * reserved. ValueToPageScanMode and PageScanModeToValue are the decoding and encoding lookups, and
 * the two string methods give a label or the full legend. None of them share state.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class PageScanModeInfo
    {
        public static PageScanModeEnum ValueToPageScanMode(uint value)
        {
            // 0 through 3 each pick a named mode, 4 through 255 become RESERVED, and numbers past
            // 255 return InvalidPageScanModeValue. For example, 2 gives
            // Optional_Page_Scan_Mode_II.
            if (value == 0)//0x0
                return PageScanModeEnum.Mandatory_Page_Scan_Mode;
            else if (value == 1)//0x1
                return PageScanModeEnum.Optional_Page_Scan_Mode_I;
            else if (value == 2)//0x2
                return PageScanModeEnum.Optional_Page_Scan_Mode_II;
            else if (value == 3)//0x3
                return PageScanModeEnum.Optional_Page_Scan_Mode_III;
            else if (value >= 4 && value <= 255)///0x4-0xFF
                return PageScanModeEnum.RESERVED;
            else
                return PageScanModeEnum.InvalidPageScanModeValue;
        }//end of function

        public static uint PageScanModeToValue(PageScanModeEnum enumItem)
        {
            // RESERVED encodes as 4, the first reserved code, so 0xA0 decoded and then encoded
            // comes back as 4. Members not listed give UInt32.MaxValue.
            if (enumItem == PageScanModeEnum.Mandatory_Page_Scan_Mode)
                return 0;//0x0
            else if (enumItem == PageScanModeEnum.Optional_Page_Scan_Mode_I)
                return 1;//0x1
            else if (enumItem == PageScanModeEnum.Optional_Page_Scan_Mode_II)
                return 2;//0x2
            else if (enumItem == PageScanModeEnum.Optional_Page_Scan_Mode_III)
                return 3;//0x3
            else if (enumItem == PageScanModeEnum.RESERVED)
                return 4;//0x4-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string PageScanModeToString(PageScanModeEnum enumItem)
        {
            if (enumItem == PageScanModeEnum.Mandatory_Page_Scan_Mode)
                return "Mandatory_Page_Scan_Mode";
            else if (enumItem == PageScanModeEnum.Optional_Page_Scan_Mode_I)
                return "Optional_Page_Scan_Mode_I";
            else if (enumItem == PageScanModeEnum.Optional_Page_Scan_Mode_II)
                return "Optional_Page_Scan_Mode_II";
            else if (enumItem == PageScanModeEnum.Optional_Page_Scan_Mode_III)
                return "Optional_Page_Scan_Mode_III";
            else if (enumItem == PageScanModeEnum.RESERVED)
                return "Reserved";
            else
                return "Invalid PageScanMode Value";
        }//end of function

        public static string PageScanModeToDescription()
        {
            // Writes one line per named code, followed by the 0x4-0xFF reserved range, and each
            // line ends with a newline.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = Mandatory_Page_Scan_Mode");
            sb.AppendLine("0x1 = Optional_Page_Scan_Mode_I");
            sb.AppendLine("0x2 = Optional_Page_Scan_Mode_II");
            sb.AppendLine("0x3 = Optional_Page_Scan_Mode_III");
            sb.AppendLine("0x4-0xFF = Reserved");
            return sb.ToString();
        }//end of function
    }
}
