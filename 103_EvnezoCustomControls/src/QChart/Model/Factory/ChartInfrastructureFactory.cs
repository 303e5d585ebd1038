namespace EVNEZO.CustomControls.QChart.Model.Factory
{
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Model.Concrete;
    using EVNEZO.CustomControls.QCommunicator;

    /// <summary>
    /// Provides object of Chart Infrastructure
    /// </summary>
    public class ChartInfrastructureFactory : IChartInfrastructureFactory
    {
        /// <summary>
        /// Gets the chart infrastructure.
        /// </summary>
        /// <param name="communicator">The <see cref="QCommunicatorBase" />.</param>
        /// <returns>The <see cref="IChartInfrastructure"/> object.</returns>
        public IChartInfrastructure GetChartInfrastructure(QCommunicatorBase communicator)
        {
            // Returns a new infrastructure object on each call.
            return new ChartInfrastructure(communicator);
        }
    }
}
