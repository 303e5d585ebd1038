namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for holding the start and  current cooordinates of mouse.
    /// </summary>
    public interface IMouseCoordinates
    {
        /// <summary>
        /// Clears Mouse Input.
        /// </summary>
        void Clear();

        /// <summary>
        /// Gets or sets the start mouse cords.
        /// </summary>
        /// <value>
        /// The start cords.
        /// </value>
        ICoordinates StartCords { get; set; }

        /// <summary>
        /// Gets or sets the current mouse cords.
        /// </summary>
        /// <value>
        /// The current cords.
        /// </value>
        ICoordinates CurrentCords { get; set; }

        /// <summary>
        /// Gets or sets the in drag to check if the mouse is being dragged.
        /// </summary>
        /// <value>
        /// A boolean value to check if the mouse is being dragged.
        /// </value>
        bool InDrag { get; set; }
    }
}
