using System;
using System.Windows.Data;
using System.Windows.Controls;
using EVNEZO.CustomControls.QChart.Constants;

namespace EVNEZO.CustomControls.QChart.Converter
{
    /// <summary>
    /// Converts Enum to dock
    /// </summary>
    public class EnumToDockConverter : IValueConverter
    {
        /// <summary>
        /// Convert method override
        /// </summary>
        /// <param name="value">Input of dynamic type</param>
        /// <param name="targetType">Target Type</param>
        /// <param name="parameter">Target Type</param>
        /// <param name="culture">Unused Parameter</param>
        /// <returns>Returns an object of type Dock</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Left is the fallback when the value or parameter is null or the parameter is not
            // recognised.
            var dock = Dock.Left;

            if ((value != null) && (parameter != null))
            {
                // A non-null value that is not a DockLegend throws on this cast.
                var dockLegend = (Enums.DockLegend)value;
                var actualObject = parameter as string;
                if (actualObject != null)
                {
                    // "Legend" docks the legend on the chosen side.
                    if (actualObject.Equals("Legend", StringComparison.OrdinalIgnoreCase))
                    {
                        if (dockLegend == Enums.DockLegend.Left)
                        {
                            dock = Dock.Left;
                        }
                        else if (dockLegend == Enums.DockLegend.Right)
                        {
                            dock = Dock.Right;
                        }
                    }
                    else if (actualObject.Equals("Chart", StringComparison.OrdinalIgnoreCase))
                    {
                        if (dockLegend == Enums.DockLegend.Left)
                        {
                            dock = Dock.Right;
                        }
                        else if (dockLegend == Enums.DockLegend.Right)
                        {
                            dock = Dock.Left;
                        }
                    }
                }
            }

            return dock;
        }

        /// <summary>
        /// ConvertBack method override
        /// </summary>
        /// <param name="value">Returns an object of type Enum DockLegend</param>
        /// <param name="targetType">Target Type</param>
        /// <param name="parameter">Target Type</param>
        /// <param name="culture">Unused Parameter</param>
        /// <returns>Returns an object of type Enum DockLegend</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
