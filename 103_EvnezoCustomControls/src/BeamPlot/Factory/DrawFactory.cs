/*
 * Builds the plot's drawable parts, an axis and a surface, each constructed from the caller's
 * factory manager.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Model;

namespace EVNEZO.CustomControls.BeamPlot.Factory
{
    public class DrawFactory : IDrawFactory
    {
        #region Members

        #endregion Members

        #region Construstor

        #endregion Construstor

        #region Properties

        #endregion Properties

        #region Methods
        public IDraw GetAxis(IFactoryManager factoryManager)
        {
            // The axis is exposed only as a general IDraw.
            return new Axis(factoryManager);
        }

        /// <summary>
        /// Unlike the axis, the surface keeps its own ISurface type.
        /// </summary>
        public ISurface GetSurface(IFactoryManager factoryManager)
        {
            return new Surface(factoryManager);
        }

        #endregion Methods
    }
}
