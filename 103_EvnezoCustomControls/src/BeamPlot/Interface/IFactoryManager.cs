/*
 * Gathers the beam plot factories behind one interface, each exposed through a getter only.
 * Several factory methods take this manager back as an argument: those for data markers,
 * drawables, file parsers, plot data, radiated power and vertex utilities.
 */
using EVNEZO.CustomControls.Q3DControl.Interface;
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// Using factory design pattern to create objects at run-time.
    /// </summary>
    public interface IFactoryManager
    {
        IBeamDataFactory BeamDataFactory { get; }

        IBeamImageUtilityFactory BeamImageUtilityFactory { get; }

        IColorMapFactory ColorMapFactory { get; }

        IDataMarkersFactory DataMarkersFactory { get; }

        IDrawPrerequisitesFactory DrawPrerequisitesFactory { get; }

        IDrawFactory DrawFactory { get; }

        IFileBrowserFactory FileBrowserFactory { get; }

        IFileDataFactory FileDataFactory { get; }

        IDataMarkerItemFactory DataMarkerItemFactory { get; }

        IFileParserFactory FileParserFactory { get; }

        IMatrixUtilityFactory MatrixUtilityFactory { get; }

        IMouseCoordinatesFactory MouseCoordinatesFactory { get; }

        /// <summary>
        /// Perspective settings come from the Q3DControl interfaces, hence the extra using
        /// directive.
        /// </summary>
        IPerspectiveSettingsFactory PerspectiveSettingsFactory { get; }

        IPlotDataFactory PlotDataFactory { get; }

        IRadiatedPowerFactory RadiatedPowerFactory { get; }

        IRenderTransformsFactory RenderTransformsFactory { get; }

        IShaderFactory ShaderFactory { get; }

        IShaderUtilityFactory ShaderUtilityFactory { get; }

        ISphericalCordsFactory SphericalCordsFactory { get; }

        IVertexFactory VertexFactory { get; }

        IVertexUtilityFactory VertexUtilityFactory { get; }
    }
}
