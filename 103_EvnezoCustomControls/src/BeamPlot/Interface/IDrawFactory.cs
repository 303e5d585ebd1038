/*
 * Provides the axis as a plain drawable and the settable surface.
 */
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    public interface IDrawFactory
    {
        IDraw GetAxis(IFactoryManager factoryManager);

        ISurface GetSurface(IFactoryManager factoryManager);
    }
}
