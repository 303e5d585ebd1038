namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// The interface type captures the quantity of a data point carried as a <see cref="double"/> precision points.
    /// </summary>
    public interface IQChartPointData
    {
        /// <summary>
        /// Gets or sets the X Axis value in double precision.
        /// </summary>
        /// <value>The double precision X Axis value</value>
        double X { get; set; }

        /// <summary>
        /// Gets or sets the Y Axis value in double precision.
        /// </summary>
        /// <value>The double precision Y Axis value</value>
        double Y { get; set; }

        /// <summary>
        /// Gets or sets the index for the point.
        /// This is required in calculations for Heat value position index qualification.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        double Index { get; set; }
    }
}
