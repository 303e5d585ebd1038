namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// An interface definition to capture functions and related abilities to zoom a graphical representation.
    /// </summary>
    public interface IZoom
    {
        /// <summary>
        /// Gets or sets the zoom factor for the chart.
        /// The zoom factor is responsible for exactly defining the amount of zoom that has to be kept in
        /// consideration while calculations go through.
        /// </summary>
        /// <value>
        /// The zoom factor.
        /// </value>
        int ZoomFactor { get; set; }

        /// <summary>
        /// To be invoked by the user when to zoom the chart.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        void OnZoomIn(object parameter);

        /// <summary>
        /// To be invoked by the user when to zoom-out the chart.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        void OnZoomOut(object parameter);

        /// <summary>
        /// To be invoked by the user when to restore the chart to its default state.
        /// </summary>
        void OnZoomReset(object parameter);
    }
}
