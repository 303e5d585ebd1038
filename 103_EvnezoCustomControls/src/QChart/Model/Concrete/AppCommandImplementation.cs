/*
 * Turns chart load, resize and zoom events into messages broadcast on the shared communicator, so
 * subscribers react without holding a reference to the view.
 */
using System.Windows;

namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    using EVNEZO.CustomControls.QChart.Enums;
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QCommunicator;

    public class AppCommandImplementation : IAppCommandsImplementation
    {
        private QCommunicatorBase communicator;

        public AppCommandImplementation(QCommunicatorBase communicator)
        {
            this.communicator = communicator;
        }

        public void OnUserControlLoaded(RoutedEventArgs e)
        {
            this.communicator.Broadcast(BroadCastMessage.OnUserControlLoaded, e);
        }

        public void OnSizeChanged(SizeChangedEventArgs e)
        {
            // Only the new size is sent, not the event arguments, so subscribers get a Size
            // payload.
            this.communicator.Broadcast(BroadCastMessage.OnSizeChanged, e.NewSize);
        }

        public void OnZoomIn(object parameter)
        {
            // The command parameter is ignored; zoom in and zoom out both send the same fixed
            // value 20, and only the message tells them apart.
            this.communicator.Broadcast(BroadCastMessage.ZoomIn, 20);
        }

        public void OnZoomOut(object parameter)
        {
            this.communicator.Broadcast(BroadCastMessage.ZoomOut, 20);
        }

        public void OnResetCommand(object parameter)
        {
            this.communicator.Broadcast(BroadCastMessage.ZoomReset, null);
        }
    }
}
