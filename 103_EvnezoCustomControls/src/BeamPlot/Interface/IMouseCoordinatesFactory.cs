namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    ///     The interface class for Mouse Coordinates Factory to get a reference to Mouse Coordinates
    /// </summary>
    public interface IMouseCoordinatesFactory
    {
        /// <summary>
        /// Returns the holder for the start and current mouse positions of a drag.
        /// </summary>
        IMouseCoordinates GetMouseCoordinates();
    }
}
