/*
 * Builds file data from optional range bounds, the spherical points, plot name and file name.
 */
using System.Collections.Generic;
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    public interface IFileDataFactory
    {
        IFileData GetFileData(double? maxRange, double? minRange, List<ISphericalCords> points, string plotName,
            string filename);
    }
}
