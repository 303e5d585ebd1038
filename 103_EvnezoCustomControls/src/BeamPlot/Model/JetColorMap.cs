/*
 * Maps a value in 0–1 onto a blue-cyan-yellow-red ramp using five bands of width 0.125, 0.25,
 * 0.25, 0.25 and 0.125. A value outside 0–1 matches no band and returns black. Alpha is always 0.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Utility;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class JetColorMap : IColorMap
    {
        public IQColor GetColor(double value)
        {
            double red = 0;
            double green = 0;
            double blue = 0;

            double range = 1;

            // Blue starts at half range at 0 instead of rising from black.
            if (0 <= value && value < 0.125)        //Blue
                blue = RangeUtility.Map(value, 0, 0.125, 0.5 * range, range);
            else if (0.125 <= value && value < 0.375)   //Blue to Green
            {
                blue = range;
                green = RangeUtility.Map(value, 0.125, 0.375, 0, range);
            }
            else if (0.375 <= value && value < 0.625)
            {
                // In this middle band blue falls while red rises, and green stays full.
                blue = RangeUtility.Map(value, 0.375, 0.625, range, 0);
                green = range;
                red = RangeUtility.Map(value, 0.375, 0.625, 0, range);
            }
            else if (0.625 <= value && value < 0.875)
            {
                red = range;
                green = RangeUtility.Map(value, 0.625, 0.875, range, 0);
            }
            else if (0.875 <= value && value <= 1)
            {
                // Red fades back to half range at 1, mirroring the dark blue at the start.
                red = RangeUtility.Map(value, 0.875, 1, range, 0.5 * range);
            }

            return new QColor(red, green, blue, 0);
        }
    }
}
