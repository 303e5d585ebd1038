/*
 * Holds one data marker: a vertex position paired with its spherical coordinates. Both are set by
 * the constructor and can be replaced later through the public setters.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class DataMarkerItem : IDataMarkerItem
    {
        #region Constructor
        public DataMarkerItem(IVertex position, ISphericalCords sphericalCords)
        {
            this.Position = position;
            this.SphericalCords = sphericalCords;
        }
        #endregion

        #region Public Properties
        public IVertex Position {get; set;}
        public ISphericalCords SphericalCords {get; set;}
        #endregion
    }
}
