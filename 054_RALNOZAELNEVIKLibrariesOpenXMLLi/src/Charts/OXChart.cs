using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    /// <summary>
    /// Each OpenXML Chart object must inherit off this class.
    /// OXChart is an abstract class.
    /// 
    /// External API :
    /// 
    /// Legend ChartLegend
    /// 
    /// string ChartTitle
    /// 
    /// OXChartPosition LineChartPosition
    /// 
    /// List data sources for primary and secondary as the case may be
    /// Dictionary<int, object> DataSource
    /// </summary>
    public abstract class OXChart
    {
        public OXLegend ChartLegend { get; set; }

        /// <summary>
        /// This is a master chart title.
        /// </summary>
        public string ChartTitle { get; set; }

        public OXChartPosition LineChartPosition { get; set; }

        /// <summary>
        /// Keys are ints, which per the summary select the primary or secondary data source.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, object> DataSource { get; set; }

        /// <summary>
        /// Finish the internal xml content for the chart
        /// </summary>
        /// <param name="ow"></param>
        /// <param name="chartObj"></param>
        /// <param name="isSecondary">
        /// Set this to either true or false based on if it is a primary or 
        ///secondary axis chart config
        /// </param>
        internal virtual void ConstructChartPart(OpenXmlWriter ow, OXChart chartObj, bool isSecondary=false)
        {
        }
    }
}
