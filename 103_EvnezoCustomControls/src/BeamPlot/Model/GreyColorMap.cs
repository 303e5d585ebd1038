/*
 * Maps a value to a grey with equal red, green and blue. The value is mapped from 0–1 onto
 * 0–range, and alpha is always 0.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Utility;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class GreyColorMap : IColorMap
    {
        public IQColor GetColor(double value)
        {
            double range = 1;
            double mappedValue = 
                RangeUtility.Map(value, 0, 1, 0, range);

            return new QColor(mappedValue, mappedValue, mappedValue, 0);
        }
    }
}
