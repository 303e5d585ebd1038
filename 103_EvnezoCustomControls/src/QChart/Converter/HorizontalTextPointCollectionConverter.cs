/*
 * Produces the interval labels along the X axis by handing the chart settings and calibration
 * constants to LabelTextUtility.GenerateXAxisIntervalLabels once both bindings resolve and
 * ShowXGridInterval is true. Every other case returns an empty QInterval list, so the control
 * bound to it shows no labels.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Interface;
using EVNEZO.CustomControls.QChart.Model.Concrete;
using EVNEZO.CustomControls.QChart.Utility;
using EVNEZO.CustomControls.QChart.Constants;


namespace EVNEZO.CustomControls.QChart.Converter
{
    public class HorizontalTextPointCollectionConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var leftIntervalLabels = new List<QInterval>();
            IChartCalibrationConstants calibrationConstants = null;
            IChartInfrastructure chartInfra = null;
            // Binding order matters: values[0] is read as the chart settings and values[1] as the
            // calibration constants, and a value of another type counts as missing.
            if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
            {
                chartInfra = values[0] as IChartInfrastructure;
                // Labels depend on ShowXGridInterval alone, not on the flags that drive the grid
                // lines.
                if (chartInfra != null && chartInfra.ShowXGridInterval)
                {
                    if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
                    {
                        calibrationConstants = values[1] as IChartCalibrationConstants;
                    }
                    if (calibrationConstants != null && chartInfra != null)
                    {
                        leftIntervalLabels = LabelTextUtility.GenerateXAxisIntervalLabels(calibrationConstants, chartInfra);
                    }
                }
            }
            return leftIntervalLabels;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
