using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    /// <summary>
    /// This class sets the major grid lines for the chart.
    /// </summary>
    public class OXMajorGridLines
    {
        #region Properties

        /// <summary>
        /// The fill option for the major grid line.
        /// </summary>
        public OXFill MajorGridLinesFill { get; set; }
        /// <summary>
        /// The border option for the major grid line.
        /// </summary>
        public OXChartBorder MajorGridLinesBorder { get; set; } 

        #endregion
    }
}
