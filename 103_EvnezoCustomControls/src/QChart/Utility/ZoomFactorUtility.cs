namespace EVNEZO.CustomControls.QChart.Utility
{
    /// <summary>
    /// Zoom factor utility.
    /// </summary>
    public static class ZoomFactorUtility
    {
        /// <summary>
        /// Gets the percentage.
        /// </summary>
        /// <returns>The percentage.</returns>
        /// <param name="zoomFactor">Zoom factor.</param>
        public static int GetPercentage(int zoomFactor)
        {
            // Example: a zoom factor of 0 gives 100 and 5 gives 150; each step is 10 percentage
            // points.
            return (zoomFactor + 10) * 10;
        }
    }
}
