using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    /// <summary>
    /// This class is used to specify the minor grid lines of the chart.
    /// </summary>
    public class OXMinorGridLines
    {
        #region Properties

        /// <summary>
        /// The fill option for the minor grid lines.
        /// </summary>
        public OXFill MinorGridLinesFill { get; set; }

        /// <summary>
        /// The border option for the minor grid lines.
        /// </summary>
        public OXChartBorder MinorGridLinesBorder { get; set; } 

        #endregion
    }
}
