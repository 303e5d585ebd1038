/*
 * Supplies fixed default drawing settings; every call builds a new DrawPrerequisites from the same
 * three values.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Enum;
using EVNEZO.CustomControls.BeamPlot.Model;

namespace EVNEZO.CustomControls.BeamPlot.Factory
{
    public class DrawPrerequisitesFactory : IDrawPrerequisitesFactory
    {
        #region Member
        
        #endregion Member

        #region Constructor
        
        #endregion Constructor

        #region Properties
        
        #endregion Properties

        #region Public Methods

        public IDrawPrerequisites GetDrawPrerequisites()
        {
            // Grid thickness is a double, so the literal carries the d suffix.
            var gridThickness = 5d;
            var drawMode = DrawMode.Surface;
            var colorMapMode = ColorMapMode.Jet;
            // Arguments go in the order thickness, draw mode, color map; changing a default means
            // editing the locals above.
            return new DrawPrerequisites(gridThickness, drawMode, colorMapMode);
        }

        #endregion Public Methods
    }
}
