/*
 * Exposes a Refresh flag that grid views bind to; HorziontalGridUpdate sets it to true each time a
 * YAxisGridUpdate message arrives on the shared communicator.
 */
using EVNEZO.CustomControls.QChart.Interface;
using EVNEZO.CustomControls.QCommunicator;
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    public class GridUpdate : NotifyChange, IGridUpdate
    {
        /// <summary>
        /// Protected so subclasses can subscribe to their own messages through the same
        /// communicator.
        /// </summary>
        protected bool refresh;
        protected QCommunicatorBase communicator;

        public GridUpdate(QCommunicatorBase communicator)
        {
            this.communicator = communicator;
        }

        public bool Refresh
        {
            get
            {
                return refresh;
            }
            set
            {
                // No change check: assigning true again still raises PropertyChanged, so each
                // repeated update reaches bindings.
                refresh = value;
                OnPropertyChanged("Refresh");
            }
        }
    }
    public class HorziontalGridUpdate : GridUpdate
    {
        public HorziontalGridUpdate(QCommunicatorBase communicator) : base(communicator)
        {
            this.communicator.Subscribe(Enums.BroadCastMessage.YAxisGridUpdate, OnHorizontalGridUpdate);
        }

        /// <summary>
        /// Method responsible for setting the  Refresh property
        /// </summary>
        /// <param name="parameter">Null from the send YAxisGridUpdate call</param>
        private void OnHorizontalGridUpdate(object parameter)
        {
            // The payload is ignored, and nothing in these classes sets Refresh back to false.
            Refresh = true;
        }
    }
}
