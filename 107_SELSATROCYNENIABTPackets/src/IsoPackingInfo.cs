using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// IsoPackingEnum Info
    /// </summary>
    public static class IsoPackingInfo
    {
        /// <summary>
        /// IsoPackingEnum value match.
        /// </summary>
        /// <param name="value">IsoPacking value.</param>
        /// <returns>IsoPackingEnum.</returns>
        public static IsoPackingEnum ValueToIsoPacking(uint value)
        {
            // Only 0 and 1 are valid packing codes; every other value, even 2, is invalid.
            if (value == 0)
                 return IsoPackingEnum.Sequential;  //0x0 = Sequential

            if (value == 1)
                 return IsoPackingEnum.Interleaved;  //0x1 = Interleaved

            // Reached for any value other than 0 or 1.
            return IsoPackingEnum.InvalidIsoPackingValue;
        }

        /// <summary>
        /// IsoPackingEnum as uint value.
        /// </summary>
        /// <param name="enumItem">IsoPackingEnum item.</param>
        /// <returns>value.</returns>
        public static uint IsoPackingToValue(IsoPackingEnum enumItem)
        {
            // Exact inverse of ValueToIsoPacking, so value to enum to value returns the same 0 or
            // 1.
            if (enumItem == IsoPackingEnum.Sequential)
                return 0;  //0x0 = Sequential

            if (enumItem == IsoPackingEnum.Interleaved)
                return 1;  //0x1 = Interleaved

            // UInt32.MaxValue marks an item with no packing code, including the invalid item.
            return UInt32.MaxValue;
        }

        /// <summary>
        /// IsoPackingEnum to string 
        /// </summary>
        /// <param name="enumItem">IsoPackingEnum item.</param>
        /// <returns>string.</returns>
        public static string IsoPackingToString(IsoPackingEnum enumItem)
        {
            if (enumItem == IsoPackingEnum.Sequential)
                 return "Sequential";  //0x0 = Sequential

            if (enumItem == IsoPackingEnum.Interleaved)
                 return "Interleaved";  //0x1 = Interleaved

            return "Invalid IsoPacking Value";
        }

        /// <summary>
        /// IsoPackingEnum Descriptive strings.
        /// </summary>
        /// <returns>string.</returns>
        public static string IsoPackingToDescription()
        {
            // Kept by hand in step with the two codes handled above.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(@"0x0 = Sequential");
            sb.AppendLine(@"0x1 = Interleaved");
            return sb.ToString();
        }
    }
}
