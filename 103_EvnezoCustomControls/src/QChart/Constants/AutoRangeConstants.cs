namespace EVNEZO.CustomControls.QChart.Constants
{
    /// <summary>
    /// Auto Range Constants
    /// </summary>
    public class AutoRangeConstants
    {
        /// <summary>
        /// Maximum interval value
        /// </summary>
        public const int MaxGridInterval = 7;

        /// <summary>
        /// Minimum interval value
        /// </summary>
        public const int MinGridInterval = 2;
    }
}
