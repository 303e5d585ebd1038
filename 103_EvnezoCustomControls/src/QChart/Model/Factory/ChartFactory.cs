namespace EVNEZO.CustomControls.QChart.Model.Factory
{
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Model.Concrete;
    using EVNEZO.CustomControls.QCommunicator;

    /// <summary>
    /// Chart Factory class.
    /// </summary>
    public class ChartFactory : IChartFactory
    {
        /// <summary>
        /// The communicator used for communication between View model.
        /// </summary>
        private QCommunicatorBase communicator;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartFactory"/> class.
        /// </summary>
        /// <param name="communicator">The communicator.</param>
        public ChartFactory(QCommunicatorBase communicator)
        {
            // The communicator passed in here is given to every chart this factory creates.
            this.communicator = communicator;
        }

        /// <summary>
        /// Gets the chart.
        /// </summary>
        /// <returns>The IChart object</returns>
        public IChart GetChart()
        {
            return new Chart(this.communicator);
        }
    }
}
