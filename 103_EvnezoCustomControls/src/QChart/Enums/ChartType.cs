namespace EVNEZO.CustomControls.QChart.Enums
{
    /// <summary>
    /// An enumeration type to capture the chart types that are available for drawing.
    /// Given a chart type, a connected consumer would know which chart to draw and how.
    /// </summary>
    public enum ChartType
    {
        /// <summary>
        /// Selects the chart model that is drawn for the data.
        /// </summary>
        Line,
        Scatter,
        Bar,
        HeatMap,
        Unknown
    }
}
