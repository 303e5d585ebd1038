/*
 * Builds a data marker item from a cartesian position and spherical coordinates.
 */
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    public interface IDataMarkerItemFactory
    {
        IDataMarkerItem GetIDataMarkerItem(IVertex position, ISphericalCords sphericalCords);
    }
}
