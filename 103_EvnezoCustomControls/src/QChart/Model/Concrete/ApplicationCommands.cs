/*
 * Exposes the chart's load, resize, zoom and reset actions as ICommand properties for binding.
 * Each property forwards to the matching method on the IAppCommandsImplementation passed in, which
 * decides what happens.
 */
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    using System.Windows;
    using System.Windows.Input;
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QCommunicator;

    public class ApplicationCommands : IApplicationCommands
    {
        private IAppCommandsImplementation commandsImplementation;
        private QCommunicatorBase communicator;

        public ApplicationCommands(QCommunicatorBase communicator, IAppCommandsImplementation commandsImplementation)
        {
            this.communicator = communicator;
            this.commandsImplementation = commandsImplementation;
        }

        /// <summary>
        /// Each get builds a new RelayCommand around the implementation method, so every read of
        /// the property returns a distinct command object.
        /// </summary>
        public ICommand UserControlLoadedCommand
        {
            get { return new RelayCommand<RoutedEventArgs>(this.commandsImplementation.OnUserControlLoaded, null); }
        }

        public ICommand SizeChanged
        {
            // This property has no Command suffix, unlike the others, so bindings must use the
            // exact name SizeChanged.
            get { return new RelayCommand<SizeChangedEventArgs>(this.commandsImplementation.OnSizeChanged, null); }
        }

        public ICommand ZoomInCommand
        {
            get { return new RelayCommand<object>(this.commandsImplementation.OnZoomIn, null); }
        }

        public ICommand ZoomOutCommand
        {
            get { return new RelayCommand<object>(this.commandsImplementation.OnZoomOut, null); }
        }

        public ICommand ResetCommand
        {
            get { return new RelayCommand<object>(this.commandsImplementation.OnResetCommand, null); }
        }
    }
}
