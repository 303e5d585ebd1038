using System.Windows.Media;
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for BeamImageUtility helper to save the graph oof the plot.
    /// </summary>
    public interface IBeamImageUtility
    {
        /// <summary>
        /// To save the Graph image from the surface plot.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="imgSource">The image source reprsenting the graph of the surface plot.</param>
        void Save(string filePath, ImageSource imgSource);
    }
}
