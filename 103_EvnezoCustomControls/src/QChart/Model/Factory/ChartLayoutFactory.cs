namespace EVNEZO.CustomControls.QChart.Model.Factory
{
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Model.Concrete;
    using EVNEZO.CustomControls.QCommunicator;

    /// <summary>
    /// Provides object of Chart Layout
    /// </summary>    
    public class ChartLayoutFactory : IChartLayoutFactory
    {
        /// <summary>
        /// Gets the chart layout.
        /// </summary>
        /// <param name="communicator">The <see cref="QCommunicatorBase"/></param>
        /// <returns>The <see cref="IChartLayout"/></returns>
        public IChartLayout GetChartLayout(QCommunicatorBase communicator)
        {
            // Returns a new layout object on each call.
            return new ChartLayout(communicator);
        }
    }
}
