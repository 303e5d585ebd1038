/*
 * Converts the country code field between its number, a CountryCodeEnum member and readable text.
 * CountryCodeToDescription returns the legend of codes as a multi-line string. Decoding and
 * encoding are separate static lookups with no shared state.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class CountryCodeInfo
    {
        public static CountryCodeEnum ValueToCountryCode(uint value)
        {
            // 0 and 1 map to named regions and 4 through 255 map to RESERVED. Every other number
            // returns InvalidCountryCodeValue.
            if (value == 0)//0x0
                return CountryCodeEnum.NorthAmerica_Europe_Japan;
            else if (value == 1)//0x1
                return CountryCodeEnum.France;
            else if (value >= 4 && value <= 255)///0x4-0xFF
                return CountryCodeEnum.RESERVED;
            else
                return CountryCodeEnum.InvalidCountryCodeValue;
        }//end of function

        public static uint CountryCodeToValue(CountryCodeEnum enumItem)
        {
            // RESERVED encodes as 4, the low end of its range, so decoding and then encoding 0x10
            // yields 4. Unlisted members give UInt32.MaxValue.
            if (enumItem == CountryCodeEnum.NorthAmerica_Europe_Japan)
                return 0;//0x0
            else if (enumItem == CountryCodeEnum.France)
                return 1;//0x1
            else if (enumItem == CountryCodeEnum.RESERVED)
                return 4;//0x4-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string CountryCodeToString(CountryCodeEnum enumItem)
        {
            if (enumItem == CountryCodeEnum.NorthAmerica_Europe_Japan)
                return "NorthAmerica_Europe_Japan";
            else if (enumItem == CountryCodeEnum.France)
                return "France";
            else if (enumItem == CountryCodeEnum.RESERVED)
                return "Reserved";
            else
                return "Invalid CountryCode Value";
        }//end of function

        public static string CountryCodeToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = NorthAmerica_Europe_Japan");
            sb.AppendLine("0x1 = France");
            sb.AppendLine("0x4-0xFF = Reserved");
            return sb.ToString();
        }//end of function
    }
}
