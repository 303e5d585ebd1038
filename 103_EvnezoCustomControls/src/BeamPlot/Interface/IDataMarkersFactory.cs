/*
 * Creates data markers from the factory manager passed in.
 */
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    public interface IDataMarkersFactory
    {
        IDataMarkers GetDataMarkers(IFactoryManager factoryManager);
    }
}
