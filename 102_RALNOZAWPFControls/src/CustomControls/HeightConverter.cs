/*
 * Clamps a double height between bounds given in the parameter as "min~max" and returns half of
 * the result; binding back does nothing.
 */
using System;
using System.Windows.Data;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class HeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double height = (double)value;

            string[] strValues = parameter.ToString().Split('~');

            string val = strValues[0];

            string maxVal = strValues[1];

            double Min;
            bool bMin = double.TryParse(val, out Min);

            // An unparseable bound leaves the target untouched by returning DoNothing.
            if (!bMin)
                return Binding.DoNothing;

            double Max;
            bool BMax = double.TryParse(maxVal, out Max);

            if (!BMax)
                return Binding.DoNothing;

            // With "20~60", a height of 100 clamps to 60 and returns 30, while 10 rises to 20 and
            // returns 10.
            height = height > Min ? height : Min;
            height = height < Max ? height : Max;

            return height / 2;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
