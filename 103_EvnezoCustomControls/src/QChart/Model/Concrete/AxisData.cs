namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    /// <summary>
    /// Model for axis data having min , max and interval values..
    /// </summary>
    public class AxisData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisData"/> class.
        /// </summary>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        /// <param name="interval">The interval.</param>
        public AxisData(double min, double max, int interval)
        {
            // The constructor takes min before max, which is the reverse of the CalculateAutoRange
            // parameter order.
            this.Min = min;
            this.Max = max;
            // Interval is a tick count, or -1 for an unprocessed raw range.
            this.Interval = interval;
        }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>The minimum for axis.</value>
        public double Min { get; set; }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>The maximum for axis.</value>
        public double Max { get; set; }

        /// <summary>
        /// Gets or sets the interval.
        /// </summary>
        /// <value>The interval for ticks.</value>
        public int Interval { get; set; }
    }
}
