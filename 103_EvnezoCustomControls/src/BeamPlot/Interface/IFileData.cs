using System.Collections.Generic;
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for the File speafic data.
    /// </summary>
    public interface IFileData
    {
        /// <summary>
        /// Gets or sets the maximum value from the file.
        /// </summary>
        /// <value>
        /// A double nullable value.
        /// </value>
        double? MaxRange { get; set; }

        /// <summary>
        /// Gets or sets the minimum value from the file.
        /// </summary>
        /// <value>
        /// A double nullable value.
        /// </value>
        double? MinRange { get; set; }

        /// <summary>
        /// Gets or sets the name of the plot.
        /// </summary>
        /// <value>
        /// the name of the plot as a variable of string data type.
        /// </value>
        string PlotName { get; set; }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// the name of the file as a variable of string data type.
        /// </value>
        string FileName { get; set; }

        /// <summary>
        /// Gets or sets the points .
        /// </summary>
        /// <value>
        /// The points as a list of Sphecrical cords list.
        /// </value>
        List<ISphericalCords> Points { get; set; }
    }
}
