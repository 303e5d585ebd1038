namespace EVNEZO.CustomControls.QChart.Model.Factory
{
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Model.Concrete;
    using EVNEZO.CustomControls.QCommunicator;

    /// <summary>
    /// Provides Chart Calculation object
    /// </summary>
    public class ChartCalFactory : IChartCalculationsFactory
    {
        /// <summary>
        /// Gets the calculation object.
        /// </summary>
        /// <param name="communicator">The <see cref="QCommunicatorBase"/></param>
        /// <param name="chartInfra">The <see cref="IChartInfrastructure"/></param>
        /// <param name="chartLayout">The <see cref="IChartLayout"/></param>
        /// <returns>The <see cref="IChartCalculations"/></returns>
        public IChartCalculations GetChartCalculations(QCommunicatorBase communicator, IChartInfrastructure chartInfra, IChartLayout chartLayout)
        {
            // Returns a new calculations object on each call, built from the given infrastructure
            // and layout.
            return new ChartCalculations(communicator, chartInfra, chartLayout);
        }
    }
}
