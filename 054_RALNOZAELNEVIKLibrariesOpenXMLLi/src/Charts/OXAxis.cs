using DocumentFormat.OpenXml;
using System.Drawing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Spreadsheet;
using Drawing = DocumentFormat.OpenXml.Drawing;
using Color = DocumentFormat.OpenXml.Wordprocessing.Color;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;


namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    /// <summary>
    /// OXAxis is a class with a collection of public and internal properties that are
    /// shared by the chart axis classes.
    /// </summary>
    public class OXAxis
    {
        /// <summary>
        /// Shared axis settings used by the category and value axis classes.
        /// </summary>
        public int AxisId { get; set; }
        public string CrossBetween { get; set; }
        public string MaxAxisValue { get; set; }
        public string MinAxisValue { get; set; }
        internal string AxisPosition { get; set; }
        public bool ShowTitle { get; set; }
        public RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle.OXDisplayStyleProperties ChartStyleProperties { get; set; }
        /// <summary>
        /// The value where the other axis crosses this one.
        /// </summary>
        public double CrossesAt { get; set; }
    }
}
