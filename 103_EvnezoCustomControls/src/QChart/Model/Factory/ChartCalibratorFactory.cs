namespace EVNEZO.CustomControls.QChart.Model.Factory
{
    /// <summary>
    /// Provides an instance of Chart calibrator
    /// </summary>
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Model.Concrete;

    /// <summary>
    /// ChartCalibrator Factory class.
    /// </summary>
    public class ChartCalibratorFactory
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <returns>The IChartCalibrator</returns>
        public IChartCalibrator GetInstance()
        {
            // Returns a new calibrator on each call; nothing is shared.
            return new ChartCalibrator();
        }
    }
}
