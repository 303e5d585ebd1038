/*
 * Maps a value linearly from one range to another. For example, 5 in the range 0..10 mapped to
 * 100..200 gives 150.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;

namespace EVNEZO.CustomControls.BeamPlot.Utility
{
    public class RangeUtility
    {
        public static double Map(double value, double currentMin, double currentMax, double newMin, double newMax)
        {
            return newMin + (newMax - newMin) * (value - currentMin) / (currentMax - currentMin);
        }
    }
}
