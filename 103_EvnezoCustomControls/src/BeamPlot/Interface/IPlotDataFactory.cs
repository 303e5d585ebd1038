/*
 * Builds plot data from beam data, the factory manager and a vertex utility.
 */
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    public interface IPlotDataFactory
    {
        IPlotData GetPlotData(IBeamData beamData, IFactoryManager factoryManager, IVertexUtility vertexUtility);
    }
}
