using EVNEZO.CustomControls.QCommunicator;
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    public class VerticalGridUpdate : GridUpdate
    {
        public VerticalGridUpdate(QCommunicatorBase communicator) : base(communicator)
        {
            // Vertical grid lines follow the X axis, so this listens to XAxisGridUpdate.
            this.communicator.Subscribe(Enums.BroadCastMessage.XAxisGridUpdate, OnVerticalGridUpdate);
        }

        /// <summary>
        /// Method responsible for setting the  Refresh property
        /// </summary>
        /// <param name="parameter">Null from the send XAxisGridUpdate call</param>
        private void OnVerticalGridUpdate(object parameter)
        {
            Refresh = true;
        }

    }
}
