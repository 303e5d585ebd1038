/*
 * Creates the DataMarkers collection object from a factory manager supplied by the caller.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Model;

namespace EVNEZO.CustomControls.BeamPlot.Factory
{
    public class DataMarkersFactory : IDataMarkersFactory
    {
        #region Members

        #endregion Members

        #region Construtor

        #endregion Construtor

        #region Properties

        #endregion Properties

        #region Methods

        public IDataMarkers GetDataMarkers(IFactoryManager factoryManager)
        {
            // The given manager is passed straight through; this factory holds no state, so calls
            // are independent.
            return new DataMarkers(factoryManager);
        }

        #endregion Methods

    }
}
