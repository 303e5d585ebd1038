/*
 * Builds the vertex utility, passing in the factory manager.
 */
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    public interface IVertexUtilityFactory
    {
        IVertexUtility GetVertexUtility(IFactoryManager factoryManager);
    }
}
