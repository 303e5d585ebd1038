namespace EVNEZO.CustomControls.QChart.Model.Factory
{
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Model.Concrete;
    using EVNEZO.CustomControls.QCommunicator;

    /// <summary>
    /// Provides Line chart
    /// </summary>
    public class LineChartModelFactory
    {
        /// <summary>
        /// The line chart factory object
        /// </summary>
        private static readonly object lineChartFactoryObj = new object();

        /// <summary>
        /// The line chart model object
        /// </summary>
        private static readonly object lineChartModelObj = new object();

        /// <summary>
        /// The line chart factory
        /// </summary>
        private static LineChartModelFactory lineChartFactory;

        /// <summary>
        /// The line chart model
        /// </summary>
        private static LineChartModel lineChartModel;

        /// <summary>
        /// The communicator the line chart model was built with
        /// </summary>
        private static QCommunicatorBase lineChartCommunicator;

        /// <summary>
        /// Prevents a default instance of the <see cref="LineChartModelFactory"/> class from being created.
        /// </summary>
        private LineChartModelFactory()
        {
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static LineChartModelFactory Instance
        {
            get
            {
                lock (lineChartFactoryObj)
                {
                    if (lineChartFactory == null)
                    {
                        lineChartFactory = new LineChartModelFactory();
                    }
                }

                return lineChartFactory;
            }
        }

        /// <summary>
        /// Gets the line chart.
        /// </summary>
        /// <returns></returns>
        public ChartModelBase GetLineChart(QCommunicatorBase communicator)
        {
            lock (lineChartModelObj)
            {
                // The line model is reused while callers pass the same communicator;
                // a different communicator gets a model built with that communicator.
                if (lineChartModel == null || !ReferenceEquals(lineChartCommunicator, communicator))
                {
                    lineChartModel = new LineChartModel(communicator);
                    lineChartCommunicator = communicator;
                }

                return lineChartModel;
            }
        }
    }
}
