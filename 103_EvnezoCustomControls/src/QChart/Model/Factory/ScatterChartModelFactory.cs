namespace EVNEZO.CustomControls.QChart.Model.Factory
{
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Model.Concrete;
    using EVNEZO.CustomControls.QCommunicator;

    /// <summary>
    /// Provides Scatter chart
    /// </summary>
    public class ScatterChartModelFactory
    {
        /// <summary>
        /// The scatter chart factory object
        /// </summary>
        private static readonly object scatterChartFactoryObj = new object();

        /// <summary>
        /// The scatter chart model object
        /// </summary>
        private static readonly object scatterChartModelObj = new object();

        /// <summary>
        /// The scatter chart factory
        /// </summary>
        private static ScatterChartModelFactory scatterChartFactory;

        /// <summary>
        /// The scatter chart model
        /// </summary>
        private static ScatterChartModel scatterChartModel;

        /// <summary>
        /// The communicator the scatter chart model was built with
        /// </summary>
        private static QCommunicatorBase scatterChartCommunicator;

        /// <summary>
        /// Prevents a default instance of the <see cref="ScatterChartModelFactory"/> class from being created.
        /// </summary>
        private ScatterChartModelFactory()
        {
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static ScatterChartModelFactory Instance
        {
            get
            {
                lock (scatterChartFactoryObj)
                {
                    if (scatterChartFactory == null)
                    {
                        scatterChartFactory = new ScatterChartModelFactory();
                    }
                }

                return scatterChartFactory;
            }
        }

        /// <summary>
        /// Gets the scatter chart.
        /// </summary>
        /// <returns></returns>
        public ChartModelBase GetScatterChart(QCommunicatorBase communicator)
        {
            lock (scatterChartModelObj)
            {
                // The scatter model is reused while callers pass the same communicator;
                // a different communicator gets a model built with that communicator.
                if (scatterChartModel == null || !ReferenceEquals(scatterChartCommunicator, communicator))
                {
                    scatterChartModel = new ScatterChartModel(communicator);
                    scatterChartCommunicator = communicator;
                }

                return scatterChartModel;
            }
        }
    }
}
