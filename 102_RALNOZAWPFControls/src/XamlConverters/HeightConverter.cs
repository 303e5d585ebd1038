/*
 * Binding converter that clamps a double height between bounds given as a "min~max" converter
 * parameter and returns half of the clamped value. If either bound fails to parse, the binding
 * target keeps its current value. ConvertBack never writes back to the source.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace RALNOZA.WPF.Controls.XamlConverters
{
    public class HeightConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double returnValue = (double)value;
            string[] heights = parameter.ToString().Split('~');
            string minStr = heights[0];
            string maxStr = heights[1];

            double min;
            if (!double.TryParse(minStr, out min))
            {
                return System.Windows.Data.Binding.DoNothing;
            } 

            double max;
            if (!double.TryParse(maxStr, out max))
            {
                return System.Windows.Data.Binding.DoNothing;
            } 

            // Example: the value 500 with the parameter "100~400" clamps to 400 and returns 200.
            // The value 50 rises to 100 and returns 50.
            returnValue = returnValue > min ? returnValue : min;
            returnValue = returnValue < max ? returnValue : max;

            return returnValue/2;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }
    }
}
