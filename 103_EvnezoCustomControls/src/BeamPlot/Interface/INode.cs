namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for node classes used in the linked list to hold the points. 
    /// </summary>
    public interface INode
    {
        /// <summary>
        /// Gets or sets the identifier of the point.
        /// </summary>
        /// <value>
        /// The int identifier value.
        /// </value>
        int Id { get; set; }

        /// <summary>
        /// Gets or sets the X-coordinate of a point.
        /// </summary>
        /// <value>
        /// The double value to indicate the X-coordinate of a point.
        /// </value>
        double X { get; set; }

        /// <summary>
        /// Gets or sets the Y-coordinate of a point.
        /// </summary>
        /// <value>
        /// The double  value to indicate the Y-coordinate of a point.
        /// </value>
        double Y { get; set; }

        /// <summary>
        /// Gets or sets the index of a particualr point .
        /// </summary>
        /// <value>
        /// An int value to indicate the index of a particular point.
        /// </value>
        int Index { get; set; }

        /// <summary>
        /// Gets or sets the removed parameter to check if the sutface Plot point has been reomoved.
        /// </summary>
        /// <value>
        /// A boolean value to check if the surface plot point has been removed.
        /// </value>
        bool Removed { get; set; }

        /// <summary>
        /// Gets or sets the Next node of a particular node.
        /// </summary>
        /// <value>
        /// The node value of the next node of a particualar node.
        /// </value>
        INode Next { get; set; }

        /// <summary>
        /// Gets or sets the Previous node of a particular node.
        /// </summary>
        /// <value>
        /// THe node value of the previous node of a particualr node.
        /// </value>
        INode Previous { get; set; }
    }
}
