namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// An interface capturing the layout dimensions of the chart and its scroll control.
    /// </summary>
    public interface IChartLayout
    {
        /// <summary>
        /// Gets or sets the height of the chart.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        double Height { get; set; }

        /// <summary>
        /// Gets or sets the width of the chart.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        double Width { get; set; }

        /// <summary>
        /// Gets or sets the height of the scroll control.
        /// </summary>
        /// <value>
        /// The scroll control height.
        /// </value>
        double ScrollControlHeight { get; set; }

        /// <summary>
        /// Gets or sets the width of the scroll control.
        /// </summary>
        /// <value>
        /// The scroll control width.
        /// </value>
        double ScrollControlWidth { get; set; }
    }
}
