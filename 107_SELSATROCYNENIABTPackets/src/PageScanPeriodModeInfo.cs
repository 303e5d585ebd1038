/*
 * Maps the page scan period mode field between its number, a PageScanPeriodModeEnum member and
 * text, with the three named codes labelled P0, P1 and P2. Decoding, encoding and the label and
 * legend methods are independent static lookups.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class PageScanPeriodModeInfo
    {
        public static PageScanPeriodModeEnum ValueToPageScanPeriodMode(uint value)
        {
            // Each of 0, 1 and 2 maps to the matching P member, 3 through 255 map to RESERVED, and
            // anything higher returns InvalidPageScanPeriodModeValue.
            if (value == 0)//0x0
                return PageScanPeriodModeEnum.P0;
            else if (value == 1)//0x1
                return PageScanPeriodModeEnum.P1;
            else if (value == 2)//0x2
                return PageScanPeriodModeEnum.P2;
            else if (value >= 3 && value <= 255)///0x3-0xFF
                return PageScanPeriodModeEnum.RESERVED;
            else
                return PageScanPeriodModeEnum.InvalidPageScanPeriodModeValue;
        }//end of function

        public static uint PageScanPeriodModeToValue(PageScanPeriodModeEnum enumItem)
        {
            // RESERVED encodes as 3, so a read value of 0x10 round-trips to 3. Unknown members
            // return UInt32.MaxValue.
            if (enumItem == PageScanPeriodModeEnum.P0)
                return 0;//0x0
            else if (enumItem == PageScanPeriodModeEnum.P1)
                return 1;//0x1
            else if (enumItem == PageScanPeriodModeEnum.P2)
                return 2;//0x2
            else if (enumItem == PageScanPeriodModeEnum.RESERVED)
                return 3;//0x3-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string PageScanPeriodModeToString(PageScanPeriodModeEnum enumItem)
        {
            // Labels equal the member names for P0 to P2, and the reserved member is shown as
            // Reserved.
            if (enumItem == PageScanPeriodModeEnum.P0)
                return "P0";
            else if (enumItem == PageScanPeriodModeEnum.P1)
                return "P1";
            else if (enumItem == PageScanPeriodModeEnum.P2)
                return "P2";
            else if (enumItem == PageScanPeriodModeEnum.RESERVED)
                return "Reserved";
            else
                return "Invalid PageScanPeriodMode Value";
        }//end of function

        public static string PageScanPeriodModeToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = P0");
            sb.AppendLine("0x1 = P1");
            sb.AppendLine("0x2 = P2");
            sb.AppendLine("0x3-0xFF = Reserved");
            return sb.ToString();
        }//end of function
    }
}
