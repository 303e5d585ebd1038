/*
 * Library-wide defaults for row height, column width, font and border. OXChartBorder reads the
 * border size and colour from here in its field initializers. The fields are static but not
 * readonly, so any assignment inside the assembly changes the defaults for all later readers.
 */
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
using DocumentFormat.OpenXml;
using Data = DocumentFormat.OpenXml.Spreadsheet;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using DocumentFormat.OpenXml.Packaging;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Common
{
    static class Constants
    {
        //Default row height and col width
        internal static string DefaultRowHeight ="11.25";
        /// <summary>
        /// Height and width are kept as strings.
        /// </summary>
        internal static string DefaultColWidth = "9.35";

        //Default Font properties
        internal static double DefaultFontSize = 11;
        internal static System.Drawing.Color DefaultFontColor= System.Drawing.Color.Black;
        internal static string DefaultFontName = "Arial";

        //Default border properteis
        internal static double DefaultBorderSize=1;
        internal static System.Drawing.Color DefaultBorderColor = System.Drawing.Color.Black;

        
    }
}
