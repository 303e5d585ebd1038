namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The IQColor to represent a LinearGradientBrush color.
    /// </summary>
    public interface IQColor
    {
        /// <summary>
        /// Gets or sets the R value of the color .
        /// </summary>
        /// <value>
        /// The double value representing the R value of the color.
        /// </value>
        double R { get; set; }

        /// <summary>
        /// Gets or sets the G value of the color .
        /// </summary>
        /// <value>
        /// The double value representing the G value of the color.
        /// </value>
        double G { get; set; }

        /// <summary>
        /// Gets or sets the B value of the color .
        /// </summary>
        /// <value>
        /// The double value representing the B value of the color.
        /// </value>
        double B { get; set; }

        /// <summary>
        /// Gets or sets the A value of the color .
        /// </summary>
        /// <value>
        /// The double value representing the A value of the color.
        /// </value>
        double A { get; set; }
    }
}
