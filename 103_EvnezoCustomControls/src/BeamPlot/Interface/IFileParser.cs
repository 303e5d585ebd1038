using System.Collections.Generic;
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for file parsers.
    /// </summary>
    public interface IFileParser
    {
        /// <summary>
        /// To parse a file to get the file specific proerties and return a list of Beam data objects.
        /// </summary>
        /// <param name="filepath">The full path of a file.</param>
        /// <returns>Returns a list of Beam data object with each beam data corresponding to each file.</returns>
        List<IBeamData> Parse(string filepath);
    }
}
