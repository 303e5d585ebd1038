namespace EVNEZO.CustomControls.QChart.Constants
{
    /// <summary>
    /// ChartLayoutConstants contains the member variables, Legendwidth, legendheight, margin
    /// </summary>
    public class ChartLayoutConstants
    {
        /// <summary>
        /// LegendWidth indicates the width of the legend
        /// </summary>
        public const int LegendWidth = 100;

        /// <summary>
        /// LegendWidthIncludingMargin indicates the width of the legend including margin
        /// </summary>
        public const int LegendWidthIncludingMargin = 110;

        /// <summary>
        /// ApartFromCanvasHeight indicates the height apart from canvas
        /// </summary>
        public const int ApartFromCanvasHeight = 29;

        /// <summary>
        /// ApartFromCanvasWidth indicates the width apart from canvas
        /// </summary>
        public const int ApartFromCanvasWidth = 37;

        /// <summary>
        /// YAxisIntervalLabelsXMargin indicates the label slant width
        /// </summary>
        public const int YAxisIntervalLabelsXMargin = 60;

        /// <summary>
        /// YAxisIntervalLabelsYMargin indicates the label slant height
        /// </summary>
        public const int YAxisIntervalLabelsYMargin = 15;

        /// <summary>
        /// XAxisIntervalLabelsXMargin indicates the label horizontal height
        /// </summary>
        public const int XAxisIntervalLabelsXMargin = 23;

        /// <summary>
        /// XAxisIntervalLabelsYMargin indicates the label horizontal height
        /// </summary>
        public const int XAxisIntervalLabelsYMargin = 23;

        /// <summary>
        /// Contains Left and Right margin for Attributes
        /// </summary>
        public const int YMarginTotal = 38;

        /// <summary>
        /// Contains Top and bottom margin for Attributes
        /// </summary>
        public const int XMarginTotal = 83;
    }
}
