namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// An interface capturing the chart calibration related method.
    /// Types implementing this interface would help in calibrating the graph in terms of drawing correct values
    /// on a given plot.
    /// </summary>
    public interface IChartCalibrator
    {
        /// <summary>
        /// Computes calibration attributes for a given chart.
        /// This method will deal with computing all related calibration attributes for a given chart type.
        /// Attributes computed and available for use subsequently, will be used by the <see cref="IChartCalculations"/>
        /// type to calculate necessary drawing co-ordinates and other attributes.
        /// </summary>
        void Compute(object arguments);
    }
}
