/*
 * Turns chart calibration constants into the pixel bounds of the plotted data area, returning X,
 * Y, Width or Height as chosen by the converter parameter. Convert builds the data-space corners
 * (XMin, YMax) and (XMax, YMin) from CalculatedAxisData and hands them to DataPointToCanvasPoint,
 * which applies each axis's correction offset and scaling factor. When the bound value is null,
 * unset or not an IChartCalibrationConstants, Binding.DoNothing leaves the binding target
 * unchanged.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Interface;
using EVNEZO.CustomControls.QChart.Model.Concrete;

namespace EVNEZO.CustomControls.QChart.Converter
{
    public class BorderRectangleConverter : IValueConverter
    {
        public object Convert(object values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            IChartCalibrationConstants chartConstants = null;
            if (values != null && values != DependencyProperty.UnsetValue)
            {
                chartConstants = values as IChartCalibrationConstants;
            }
            if (chartConstants != null)
            {
                var convertedValue = DataPointToCanvasPoint(new Point(chartConstants.CalculatedAxisData[Axis.X].Min, chartConstants.CalculatedAxisData[Axis.Y].Max), new Point(chartConstants.CalculatedAxisData[Axis.X].Max, chartConstants.CalculatedAxisData[Axis.Y].Min), chartConstants);
                // The parameter is matched case-insensitively against "x", "y", "width" and
                // "height"; any other text falls through to Binding.DoNothing.
                switch (parameter.ToString().ToLower())
                {
                    case "x":
                        return convertedValue.X;
                    case "y":
                        return convertedValue.Y;
                    case "width":
                        return convertedValue.Width;
                    case "height":
                        return convertedValue.Height;
                }
            }
            return Binding.DoNothing;
        }

        /// <summary>
        /// Write-back is ignored; Binding.DoNothing leaves the source untouched.
        /// </summary>
        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        /// <summary>
        /// Method to convert the data points set in the chart to a location in the chart.
        /// Syntax – CanvasPoint = (DataPoint – DataCorrectionOffset ) * DataScalingFactor
        /// Where DataScalingFactor = Pixels per Unit/DataCorrectionOffset
        /// </summary>
        /// <param name="startPoint">zero value maximum Point as a Start Point</param>
        /// <param name="endPoint">zero value minimum Point as an End Point</param>
        /// <param name="chartConstants">chartConstants with all the values</param>
        /// <returns>a RectangleCollection with X,Y,Height and Width with Red color brush</returns>
        private static RectangleCollection DataPointToCanvasPoint(Point startPoint, Point endPoint, Interface.IChartCalibrationConstants chartConstants)
        {
            double startPointX = (startPoint.X - chartConstants.XCorrectionOffset) * chartConstants.XScalingFactor;
            double startPointY = (startPoint.Y - chartConstants.YCorrectionOffset) * chartConstants.YScalingFactor;

            // The span on each axis is taken as an absolute difference, so the rectangle size is
            // the same whichever corner is passed first.
            double differenceX = endPoint.X > startPoint.X ? endPoint.X - startPoint.X : startPoint.X - endPoint.X;
            double differenceY = endPoint.Y > startPoint.Y ? endPoint.Y - startPoint.Y : startPoint.Y - endPoint.Y;
            double width = (differenceX) * chartConstants.XScalingFactor;
            double height = (differenceY) * chartConstants.YScalingFactor;
            // Example with both offsets 0, XScalingFactor 20, YScalingFactor 10 and data range X
            // 0..10, Y 0..5: startPointX is 0 and width 200, so X is 0; startPointY is 50 and
            // height 50, and because the end Y is lower the edge moves back by the height, giving
            // Y 0.
            double xCoordinate = endPoint.X > startPoint.X ? startPointX : startPointX - width;
            double yCoordinate = endPoint.Y > startPoint.Y ? startPointY : startPointY - height;
            return new RectangleCollection(xCoordinate, yCoordinate, height, width, Brushes.Red);
        }
    }
}
