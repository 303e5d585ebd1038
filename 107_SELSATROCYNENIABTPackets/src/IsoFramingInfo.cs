using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// IsoFramingEnum Info
    /// </summary>
    public static class IsoFramingInfo
    {
        /// <summary>
        /// IsoFramingEnum value match.
        /// </summary>
        /// <param name="value">IsoFraming value.</param>
        /// <returns>IsoFramingEnum.</returns>
        public static IsoFramingEnum ValueToIsoFraming(uint value)
        {
            // Only 0 and 1 are valid framing codes; every other value returns
            // InvalidIsoFramingValue.
            if (value == 0)
                 return IsoFramingEnum.Unframed;  //0x0 = Unframed

            if (value == 1)
                 return IsoFramingEnum.Framed;  //0x1 = Framed

            // Reached for any value other than 0 or 1.
            return IsoFramingEnum.InvalidIsoFramingValue;
        }

        /// <summary>
        /// IsoFramingEnum as uint value.
        /// </summary>
        /// <param name="enumItem">IsoFramingEnum item.</param>
        /// <returns>value.</returns>
        public static uint IsoFramingToValue(IsoFramingEnum enumItem)
        {
            // Inverse of ValueToIsoFraming; the two must agree so a round trip keeps the code.
            if (enumItem == IsoFramingEnum.Unframed)
                return 0;  //0x0 = Unframed

            if (enumItem == IsoFramingEnum.Framed)
                return 1;  //0x1 = Framed

            // UInt32.MaxValue marks an item with no framing code and must not be sent as one.
            return UInt32.MaxValue;
        }

        /// <summary>
        /// IsoFramingEnum to string 
        /// </summary>
        /// <param name="enumItem">IsoFramingEnum item.</param>
        /// <returns>string.</returns>
        public static string IsoFramingToString(IsoFramingEnum enumItem)
        {
            if (enumItem == IsoFramingEnum.Unframed)
                 return "Unframed";  //0x0 = Unframed

            if (enumItem == IsoFramingEnum.Framed)
                 return "Framed";  //0x1 = Framed

            return "Invalid IsoFraming Value";
        }

        /// <summary>
        /// IsoFramingEnum Descriptive strings.
        /// </summary>
        /// <returns>string.</returns>
        public static string IsoFramingToDescription()
        {
            // Table text must match the labels returned by IsoFramingToString.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(@"0x0 = Unframed");
            sb.AppendLine(@"0x1 = Framed");
            return sb.ToString();
        }
    }
}
