/*
 * Holds the chart model currently shown and answers two communicator messages. SetChartModel
 * stores a new model and broadcasts RequestCalculate. SetCurrentChartModel replies by broadcasting
 * GetCurrentChartModel with the stored model.
 */
namespace EVNEZO.CustomControls.QChart.ViewModel
{
    using Enums;
    using Model.Concrete;
    using QCommunicator;

    public class QGraphControlViewmodel : NotifyChange
    {
        private ChartModelBase currentChartModel;
        private readonly QCommunicatorBase communicator;
        private ChartModelCore chartModelCore;


        public QGraphControlViewmodel(QCommunicatorBase communicator)
        {
            this.communicator = communicator;

            this.communicator.Subscribe(BroadCastMessage.SetChartModel, SetCurrentModel);
            this.communicator.Subscribe(BroadCastMessage.SetCurrentChartModel, SetCurrentChartModel);

            ChartModelCore = new ChartModelCore(this.communicator);
        }

        public ChartModelCore ChartModelCore
        {
            get => chartModelCore;
            set
            {
                chartModelCore = value;
                OnPropertyChanged("ChartModelCore");
            }
        }

        public ChartModelBase CurrentChartModel
        {
            get => currentChartModel;
            set
            {
                if (currentChartModel != value)
                {
                    currentChartModel = value;
                    OnPropertyChanged("CurrentChartModel");
                }
            }
        }

        private void SetCurrentModel(object parameter)
        {
            // A parameter that is not a ChartModelBase stores null. RequestCalculate is broadcast
            // even when the model is unchanged and the setter raised no notification.
            CurrentChartModel = parameter as ChartModelBase;
            communicator.Broadcast(BroadCastMessage.RequestCalculate, null);
        }

        /// <summary>
        /// The parameter is ignored. The reply carries null until a model has been set.
        /// </summary>
        private void SetCurrentChartModel(object parameter)
        {
            communicator.Broadcast(BroadCastMessage.GetCurrentChartModel, CurrentChartModel);
        }
    }
}
