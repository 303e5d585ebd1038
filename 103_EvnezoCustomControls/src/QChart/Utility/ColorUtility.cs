/*
 * Turns a color string, such as a "#AARRGGBB" hex code, into a WPF Brush using BrushConverter.
 */
using System.Windows.Media;

namespace EVNEZO.CustomControls.QChart.Utility
{
    public class ColorUtility
    {
        public static Brush GetBrushFromHex(string hexValue)
        {
            var converter = new BrushConverter();
            return (Brush)converter.ConvertFromString(hexValue);
        }
    }
}
