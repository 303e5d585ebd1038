using System.Windows;
namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// An Interface class to define the commands to be executed for each possible user action.
    /// </summary>
    public interface IAppCommandsImplementation
    {
        /// <summary>
        /// The event is thrown once the user control is loaded.Various things initializations are made here
        /// </summary>
        void OnUserControlLoaded(RoutedEventArgs e);

        /// <summary>
        /// The event is thrown when the size of the user control changes.
        /// </summary>
        void OnSizeChanged(SizeChangedEventArgs e);

        /// <summary>
        /// To be invoked by the user when to zoom the chart.
        /// </summary>
        void OnZoomIn(object zoomInFactor);

        /// <summary>
        /// To be invoked by the user when to zoom-out the chart.
        /// </summary>
        void OnZoomOut(object zoomOutFactor);

        /// <summary>
        /// To be invoked by the user when to restore the chart to its default state.
        /// </summary>
        void OnResetCommand(object parameter);
    }
}
