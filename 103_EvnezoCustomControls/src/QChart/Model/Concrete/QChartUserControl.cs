using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Interface;
using EVNEZO.CustomControls.QCommunicator;
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    /// <summary>
    /// Requests view model creation on load until an Initialize message arrives, then sends the
    /// initial chart type.
    /// </summary>
    public class QChartUserControl
    {
        readonly QCommunicatorBase communicator;
        private bool initialised;
        public QChartUserControl(QCommunicatorBase communicator)
        {
            this.communicator = communicator;
            this.communicator.Subscribe(BroadCastMessage.OnUserControlLoaded, OnUserControlLoaded);
            this.communicator.Subscribe(BroadCastMessage.Initialize, OnInitialize);
        }


        /// <summary>
        /// Method to call the ViewModel Creater based on the USer Control loadded
        /// </summary>
        /// <param name="parameter">loaded event arguments</param>
        private void OnUserControlLoaded(object parameter)
        {
            // After Initialize, later Loaded events do not create the view model again.
            if (!initialised)
            {
                this.communicator.Broadcast(BroadCastMessage.CreateViewModel, null);
            }
        }

        /// <summary>
        /// Method to call the ViewModel Creater based on the USer Control loadded
        /// </summary>
        /// <param name="parameter">loaded event arguments</param>
        private void OnInitialize(object parameter)
        {
            initialised = true;
            // The Initialize payload is forwarded unchanged as the initial chart type.
            this.communicator.Broadcast(BroadCastMessage.SetInitialChartType, parameter);
        }
    }
}
