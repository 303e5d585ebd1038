using DocumentFormat.OpenXml;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    /// <summary>
    /// OXChartSeries is the abstract class to object of type OXBarChartSeries.
    /// 
    /// CategoryAxisReference - Reference to the category axis data
    /// 
    /// Header text for a chart series.
    /// SeriesTextReference - Reference to the series label
    /// SeriesTextValue - Literal series label
    /// 
    /// ValueAxisReference - Reference to the column data values
    /// 
    /// Add Marker options
    /// OXMarker MarkerOptions
    /// 
    /// SeriesTypes SeriesType
    /// </summary>
    public abstract class OXChartSeries
    {
        /// <summary>
        /// Border colour and size for the series bars.
        /// </summary>
        public RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle.OXChartBorder DataSeries { get; set; }

        /// <summary>
        /// Chooses whether the series is written on the primary or the secondary pass.
        /// </summary>
        public OXSeriesTypes SeriesType { get; set; }
        public string CategoryAxisReference { get; set; }
        public string SeriesTextReference { get; set; }
        /// <summary>
        /// When set, this literal label is used in place of SeriesTextReference.
        /// </summary>
        public string SeriesTextValue { get; set; }
        public string ValueAxisReference { get; set; }

        public OXMarker MarkerOptions { get; set; }
        public string ChartSeriesType { get; set; }

        /// <summary>
        /// Public string that can be set to data type a data value as
        ///  text, date, etc.
        /// </summary>
        public string SeriesDataType { get; set; }

        /// <summary>
        /// Write a chart series
        /// </summary>
        /// <param name="internalChartSeries"></param>
        /// <param name="categoryAxisData"></param>
        /// <param name="idx"></param>
        /// <param name="seriesTypeCount"></param>
        /// <param name="pointCount"></param>
        /// <param name="ow"></param>
        internal virtual void ConstructChartSeries(OXChartSeries internalChartSeries, string categoryAxisData, int idx, int seriesTypeCount, int pointCount, OpenXmlWriter ow)
        {
        }
    }
}
