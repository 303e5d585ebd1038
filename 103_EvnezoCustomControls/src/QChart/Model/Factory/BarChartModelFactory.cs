namespace EVNEZO.CustomControls.QChart.Model.Factory
{
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Model.Concrete;
    using EVNEZO.CustomControls.QCommunicator;

    /// <summary>
    /// Provides Bar chart
    /// </summary>
    public class BarChartModelFactory
    {
        /// <summary>
        /// The bar chart factory object
        /// </summary>
        private static readonly object barChartFactoryObj = new object();

        /// <summary>
        ///  The bar chart model object
        /// </summary>
        private static readonly object barChartModelObj = new object();

        /// <summary>
        /// The bar chart factory
        /// </summary>
        private static BarChartModelFactory barChartFactory;

        /// <summary>
        /// The bar chart model
        /// </summary>
        private static BarChartModel barChartModel;

        /// <summary>
        /// The communicator the bar chart model was built with
        /// </summary>
        private static QCommunicatorBase barChartCommunicator;

        /// <summary>
        /// Prevents a default instance of the <see cref="BarChartModelFactory"/> class from being created.
        /// </summary>
        private BarChartModelFactory()
        {
        }

        /// <summary>
        /// Gets the bar chart.
        /// </summary>
        /// <returns></returns>
        public ChartModelBase GetBarChart(QCommunicatorBase communicator)
        {
            // The bar model is reused while callers pass the same communicator; a different
            // communicator gets a model built with that communicator.
            lock (barChartModelObj)
            {
                if (barChartModel == null || !ReferenceEquals(barChartCommunicator, communicator))
                {
                    barChartModel = new BarChartModel(communicator);
                    barChartCommunicator = communicator;
                }

                return barChartModel;
            }
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static BarChartModelFactory Instance
        {
            get
            {
                // Every access takes the lock; there is no unlocked fast path as there is in
                // SeriesDefaultColorUtility.
                lock (barChartFactoryObj)
                {
                    if (barChartFactory == null)
                    {
                        barChartFactory = new BarChartModelFactory();
                    }
                }

                return barChartFactory;
            }
        }
    }
}
