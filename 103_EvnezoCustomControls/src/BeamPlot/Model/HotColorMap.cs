/*
 * Maps a value in 0–1 onto a black-to-red-to-yellow-to-white ramp. Red rises from 0 to 0.375,
 * green from 0.375 to 0.75 and blue from 0.75 to 1. Values outside 0–1 return black with alpha 0.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Utility;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class HotColorMap : IColorMap
    {
        public IQColor GetColor(double value)
        {
            IQColor qColor = new QColor(0, 0, 0, 0);

            if (value < 0 || value > 1) return qColor;

            double range = 1;

            if (value < (0.375)) 
                qColor.R = RangeUtility.Map(value, 0, 0.375, 0, range);
            else if (value < (0.75))
            {
                qColor.R = range;
                qColor.G = RangeUtility.Map(value, 0.375, 0.75, 0, range);
            }
            else
            {
                qColor.R = range;
                qColor.G = range;
                qColor.B = RangeUtility.Map(value, 0.75, 1, 0, range);
            }

            return qColor;
        }
    }
}
