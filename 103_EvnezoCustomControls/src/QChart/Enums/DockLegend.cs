namespace EVNEZO.CustomControls.QChart.Enums
{
    /// <summary>
    /// An enumeration type representing the Legend display options.
    /// </summary>
    public enum DockLegend
    {
        /// <summary>
        /// Side of the chart on which the legend is docked.
        /// </summary>
        Right,

        Left
    }
}
