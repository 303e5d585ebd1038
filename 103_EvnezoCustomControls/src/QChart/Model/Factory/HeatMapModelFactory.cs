namespace EVNEZO.CustomControls.QChart.Model.Factory
{
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Model.Concrete;
    using EVNEZO.CustomControls.QCommunicator;

    /// <summary>
    /// Lazily creates a single process-wide factory and a single heat map model.
    /// </summary>
    public class HeatMapModelFactory
    {
        /// <summary>
        /// The heat map model factory object
        /// </summary>
        private static readonly object heatMapModelFactoryObj = new object();

        /// <summary>
        /// The heat map model object
        /// </summary>
        private static readonly object heatMapModelObj = new object();

        /// <summary>
        /// The heat map model factory
        /// </summary>
        private static HeatMapModelFactory heatMapModelFactory;

        /// <summary>
        /// The heat map model
        /// </summary>
        private static HeatMapModel heatMapModel;

        /// <summary>
        /// The communicator the heat map model was built with
        /// </summary>
        private static QCommunicatorBase heatMapCommunicator;

        /// <summary>
        /// Prevents a default instance of the <see cref="HeatMapModelFactory"/> class from being created.
        /// </summary>
        private HeatMapModelFactory()
        {
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static HeatMapModelFactory Instance
        {
            get
            {
                lock (heatMapModelFactoryObj)
                {
                    if (heatMapModelFactory == null)
                    {
                        heatMapModelFactory = new HeatMapModelFactory();
                    }
                }

                return heatMapModelFactory;
            }
        }

        /// <summary>
        /// Gets the heat map.
        /// </summary>
        /// <returns></returns>
        public ChartModelBase GetHeatMap(QCommunicatorBase communicator)
        {
            lock (heatMapModelObj)
            {
                // The model is reused while callers pass the same communicator; a different
                // communicator gets a model built with that communicator.
                if (heatMapModel == null || !ReferenceEquals(heatMapCommunicator, communicator))
                {
                    heatMapModel = new HeatMapModel(communicator);
                    heatMapCommunicator = communicator;
                }

                return heatMapModel;
            }
        }
    }
}
