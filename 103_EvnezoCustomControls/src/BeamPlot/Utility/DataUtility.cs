/*
 * DataUtility is declared with no fields, properties or methods.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Model;

namespace EVNEZO.CustomControls.BeamPlot.Utility
{
    public class DataUtility
    {
    }
}
