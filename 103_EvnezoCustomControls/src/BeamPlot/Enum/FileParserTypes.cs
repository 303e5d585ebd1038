using System.ComponentModel;
namespace EVNEZO.CustomControls.BeamPlot.Enum
{
    /// <summary>
    /// The FileParserTypes is an enumeration type that represents the types of input file formats available.
    /// </summary>
    public enum FileParserTypes
    {
        /// <summary>
        /// The description doubles as a file dialog filter string of the form label|pattern.
        /// </summary>
        [Description("char data (*.csv)|*.csv")] Csv
    }
}
