/*
 * Translates the scan enable field between its number, a ScanEnableEnum member and text. The four
 * named codes cover each combination of inquiry scan and page scan being on or off, and the rest
 * up to 255 is reserved. ValueToScanEnable and ScanEnableToValue decode and encode, and the two
 * string methods give a label or the legend. None of them share state.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class ScanEnableInfo
    {
        public static ScanEnableEnum ValueToScanEnable(uint value)
        {
            // Each of 0 through 3 is compared as a whole number, not tested bit by bit. 4 through
            // 255 give RESERVED and larger numbers give InvalidScanEnableValue. For example, 3
            // decodes to Inquiry_Scan_enabled_Page_Scan_enabled.
            if (value == 0)//0x0
                return ScanEnableEnum.No_Scans_enabled;
            else if (value == 1)//0x1
                return ScanEnableEnum.Inquiry_Scan_enabled_Page_Scan_disabled;
            else if (value == 2)//0x2
                return ScanEnableEnum.Inquiry_Scan_disabled_Page_Scan_enabled;
            else if (value == 3)//0x3
                return ScanEnableEnum.Inquiry_Scan_enabled_Page_Scan_enabled;
            else if (value >= 4 && value <= 255)///0x4-0xFF
                return ScanEnableEnum.RESERVED;
            else
                return ScanEnableEnum.InvalidScanEnableValue;
        }//end of function

        public static uint ScanEnableToValue(ScanEnableEnum enumItem)
        {
            // RESERVED encodes as 4, the start of its band, so 0x80 round-trips to 4. Unmatched
            // members return UInt32.MaxValue.
            if (enumItem == ScanEnableEnum.No_Scans_enabled)
                return 0;//0x0
            else if (enumItem == ScanEnableEnum.Inquiry_Scan_enabled_Page_Scan_disabled)
                return 1;//0x1
            else if (enumItem == ScanEnableEnum.Inquiry_Scan_disabled_Page_Scan_enabled)
                return 2;//0x2
            else if (enumItem == ScanEnableEnum.Inquiry_Scan_enabled_Page_Scan_enabled)
                return 3;//0x3
            else if (enumItem == ScanEnableEnum.RESERVED)
                return 4;//0x4-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string ScanEnableToString(ScanEnableEnum enumItem)
        {
            // Labels repeat the member names, and RESERVED is shown as Reserved.
            if (enumItem == ScanEnableEnum.No_Scans_enabled)
                return "No_Scans_enabled";
            else if (enumItem == ScanEnableEnum.Inquiry_Scan_enabled_Page_Scan_disabled)
                return "Inquiry_Scan_enabled_Page_Scan_disabled";
            else if (enumItem == ScanEnableEnum.Inquiry_Scan_disabled_Page_Scan_enabled)
                return "Inquiry_Scan_disabled_Page_Scan_enabled";
            else if (enumItem == ScanEnableEnum.Inquiry_Scan_enabled_Page_Scan_enabled)
                return "Inquiry_Scan_enabled_Page_Scan_enabled";
            else if (enumItem == ScanEnableEnum.RESERVED)
                return "Reserved";
            else
                return "Invalid ScanEnable Value";
        }//end of function

        public static string ScanEnableToDescription()
        {
            // Lists the four named codes and then the 0x4-0xFF reserved range, each on its own
            // newline-terminated line.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = No_Scans_enabled");
            sb.AppendLine("0x1 = Inquiry_Scan_enabled_Page_Scan_disabled");
            sb.AppendLine("0x2 = Inquiry_Scan_disabled_Page_Scan_enabled");
            sb.AppendLine("0x3 = Inquiry_Scan_enabled_Page_Scan_enabled");
            sb.AppendLine("0x4-0xFF = Reserved");
            return sb.ToString();
        }//end of function
    }
}
