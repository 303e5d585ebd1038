/*
 * Holds the settings for a chart's outer area: title, border, fill, display style, and height and
 * width as doubles. It is a plain data holder with no behaviour of its own.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;

using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;


namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    public class OXChartArea
    {
        public OXTitle ChartTile { get; set; }
        public OXChartBorder ChartBorder { get; set; }
        public OXFill ChartFill { get; set; }
        public OXDisplayStyleProperties ChartStyleProperties { get; set; }

        //chart dimensions
        public double ChartHeight { get; set; }
        public double ChartWidth { get; set; }
    }
}
