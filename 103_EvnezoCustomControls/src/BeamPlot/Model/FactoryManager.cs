/*
 * Creates one instance of each factory used by the beam plot and the 3D control and exposes them
 * through read-only properties. Consumers such as DataMarkers and VertexUtility take their
 * factories from a manager passed to them instead of constructing their own. All twenty-one
 * factories are built eagerly in the constructor using parameterless constructors. The setters are
 * private, so the set cannot change after construction, and every holder of the same manager
 * shares the same factory objects.
 */
using EVNEZO.CustomControls.BeamPlot.Factory;
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.Q3DControl.Interface;
using EVNEZO.CustomControls.Q3DControl.Factory;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class FactoryManager : IFactoryManager
    {
        /// <summary>
        /// Each property is assigned exactly once here. A property added to the class without a
        /// matching line here would stay null.
        /// </summary>
        public FactoryManager()
        {
            this.BeamDataFactory = new BeamDataFactory();
            this.BeamImageUtilityFactory = new BeamImageUtilityFactory();
            this.ColorMapFactory = new ColorMapFactory();
            this.DataMarkersFactory = new DataMarkersFactory();
            this.DataMarkerItemFactory = new DataMarkerItemFactory();
            this.DrawFactory = new DrawFactory();
            this.DrawPrerequisitesFactory = new DrawPrerequisitesFactory();
            this.FileBrowserFactory = new FileBrowserFactory();
            this.FileDataFactory = new FileDataFactory();
            this.FileParserFactory = new FileParserFactory();
            this.MatrixUtilityFactory = new MatrixUtilityFactory();
            this.MouseCoordinatesFactory = new MouseCoordinatesFactory();
            this.PerspectiveSettingsFactory = new PerspectiveSettingsFactory();
            this.PlotDataFactory = new PlotDataFactory();
            this.RadiatedPowerFactory = new RadiatedPowerFactory();
            this.RenderTransformsFactory = new RenderTransformsFactory();
            this.ShaderFactory = new ShaderFactory();
            this.ShaderUtilityFactory = new ShaderUtilityFactory();
            this.SphericalCordsFactory = new SphericalCordsFactory();
            this.VertexFactory = new VertexFactory();
            this.VertexUtilityFactory = new VertexUtilityFactory();
        }

        /// <summary>
        /// Properties are typed by interface, so the constructor above is the only place that names
        /// a concrete factory type.
        /// </summary>
        public IBeamDataFactory BeamDataFactory { get; private set; }
        public IBeamImageUtilityFactory BeamImageUtilityFactory { get; private set; }
        public IColorMapFactory ColorMapFactory { get; private set; }
        public IDataMarkersFactory DataMarkersFactory { get; private set; }
        public IDataMarkerItemFactory DataMarkerItemFactory { get; private set; }
        public IDrawFactory DrawFactory { get; private set; }
        public IDrawPrerequisitesFactory DrawPrerequisitesFactory { get; private set; }
        public IFileBrowserFactory FileBrowserFactory { get; private set; }
        public IFileDataFactory FileDataFactory { get; private set; }
        public IFileParserFactory FileParserFactory { get; private set; }
        public IMatrixUtilityFactory MatrixUtilityFactory { get; private set; }
        public IMouseCoordinatesFactory MouseCoordinatesFactory { get; private set; }
        public IPerspectiveSettingsFactory PerspectiveSettingsFactory { get; private set; }
        public IPlotDataFactory PlotDataFactory { get; private set; }
        public IRadiatedPowerFactory RadiatedPowerFactory { get; private set; }
        public IRenderTransformsFactory RenderTransformsFactory { get; private set; }
        public IShaderFactory ShaderFactory { get; private set; }
        public IShaderUtilityFactory ShaderUtilityFactory { get; private set; }
        public ISphericalCordsFactory SphericalCordsFactory { get; private set; }
        /// <summary>
        /// This one VertexFactory instance is what DataMarkers and VertexUtility receive when they
        /// are built from this manager.
        /// </summary>
        public IVertexFactory VertexFactory { get; private set; }
        public IVertexUtilityFactory VertexUtilityFactory { get; private set;}
    }
}
