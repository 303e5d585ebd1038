using EVNEZO.CustomControls.BeamPlot.Enum;
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    ///     The interface class for File Parser Factory to get a reference to File Parser.
    /// </summary>
    public interface IFileParserFactory
    {
        /// <summary>
        /// The factory manager is passed in so the parser can create its data objects.
        /// </summary>
        IFileParser GetParser(FileParserTypes fileType, IFactoryManager factoryManager);
    }
}
