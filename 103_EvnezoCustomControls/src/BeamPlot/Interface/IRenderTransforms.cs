namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The RenderTransforms is an interface class  to provide functions for the surfacePlot to implement input funcitons from the mouse(Rotate,Zoom and Translate).
    /// </summary>
    public interface IRenderTransforms
    {
        /// <summary>
        /// Defines the event to be implemented when mouse performs the Rotate action.
        /// </summary>
        /// <param name="dx">The delta x, the change in x coordinates.</param>
        /// <param name="dy">The delta y, the change in y coordinates.</param>
        void OnRotation(double dx, double dy);

        /// <summary>
        /// Defines the event to be implemented when mouse performs the Translate action.
        /// </summary>
        /// <param name="dx">The delta x, the change in x coordinates.</param>
        /// <param name="dy">The delta y, the change in y coordinates.</param>
        void OnTranslate(double dx, double dy);

        /// <summary>
        /// Defines the event to be implemented when mouse performs the Zoom action.
        /// </summary>
        /// <param name="dx">The delta x, the change in x coordinates.</param>
        /// <param name="dy">The delta y, the change in y coordinates.</param>
        void OnZoom(double dx, double dy);

        /// <summary>
        /// Defines the events when surface plot is reset i.e on reload data or reset of zoom, rotatation and translate.
        /// </summary>
        void Reset();

        /// <summary>
        /// Gets the translation matrix for transfrom each pixel.
        /// </summary>
        /// <value>
        /// A float values matrix used for the pixel transformation.
        /// </value>
        float[] TranslateMatrix { get; }

        /// <summary>
        /// Gets the rotation matrix for transfrom each pixel.
        /// </summary>
        /// <value>
        /// A float values matrix used for the pixel transformation.
        /// </value>
        float[] RotateMatrix { get; }
    }
}
