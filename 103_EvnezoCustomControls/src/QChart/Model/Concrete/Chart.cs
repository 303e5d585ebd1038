/*
 * Holds a chart model and the calibration constants it is drawn with, and raises a property-change
 * notification when either is replaced by a different instance. Draw stores the passed constants
 * and then calls the model's own Draw with them.
 */
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QCommunicator;
    /// <summary>
    /// Chart Class
    /// </summary>
    public class Chart : NotifyChange, IChart
    {
        private QCommunicatorBase communicator;
        /// <summary>
        /// Kept as dynamic so that the Draw call below is bound at run time to whatever object was
        /// assigned through ChartModel, which exposes it only as object.
        /// </summary>
        private dynamic chartModel;
        private IChartCalibrationConstants chartConstants;

        public Chart(QCommunicatorBase communicator)
        {
            this.communicator = communicator;
        }

        /// <summary>
        /// Chart Model
        /// </summary>
        public object ChartModel
        {
            get
            {
                return this.chartModel;
            }

            set
            {
                // This is a reference comparison, so assigning the same instance again raises no
                // notification.
                if (this.chartModel != value)
                {
                    this.chartModel = value;
                    this.OnPropertyChanged("ChartModel");
                }
            }
        }

        /// <summary>
        /// Chart constants
        /// </summary>
        public IChartCalibrationConstants ChartConstants
        {
            get
            {
                return this.chartConstants;
            }

            set
            {
                if (this.chartConstants != value)
                {
                    this.chartConstants = value;
                    this.OnPropertyChanged("ChartConstants");
                }
            }
        }

        /// <summary>
        /// Draw the Chart
        /// </summary>
        public void Draw(object para)
        {
            // If para is not a ChartCalibrationConstants, the as cast yields null, and null
            // becomes ChartConstants and is what the model receives.
            this.ChartConstants = para as ChartCalibrationConstants;
            // ChartModel must already hold an object with a Draw method that takes one argument,
            // because the dynamic call is bound only when this line runs.
            this.chartModel.Draw(this.chartConstants);
        }

        private void SetChartModel(object para)
        {
        }
    }
}
