namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    using EVNEZO.CustomControls.QChart.Enums;
    using EVNEZO.CustomControls.QCommunicator;

    /// <summary>
    /// Sets the Bar chart parameters
    /// </summary>
    public class BarChartModel : ChartModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BarChartModel" /> class.
        /// </summary>
        public BarChartModel(QCommunicatorBase communicator)
            : base(communicator)
        {
            // Sets the chart type to Bar.
            this.Chart = ChartType.Bar;
        }
    }
}
