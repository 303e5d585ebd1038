/*
 * Creates data marker items, pairing a vertex position with spherical coordinates in a new
 * DataMarkerItem.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Model;

namespace EVNEZO.CustomControls.BeamPlot.Factory
{
    public class DataMarkerItemFactory : IDataMarkerItemFactory
    {
        #region Members

        #endregion Members

        #region Constructor

        #endregion Constructor

        #region Properties

        #endregion Properties

        #region Methods

        public IDataMarkerItem GetIDataMarkerItem(IVertex position,ISphericalCords sphericalCords)
        {
            // Each call yields a fresh instance typed as IDataMarkerItem; nothing is cached.
            return new DataMarkerItem(position, sphericalCords);
        }

        #endregion Methods
    }
}
