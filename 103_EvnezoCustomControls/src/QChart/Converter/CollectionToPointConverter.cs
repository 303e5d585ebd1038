/*
 * Turns a bound collection of RectangleCollection items into a WPF PointCollection, one point per
 * item taken from its X and Y, for shapes that draw a polyline or polygon from points.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using EVNEZO.CustomControls.QChart.Constants;
using EVNEZO.CustomControls.QChart.Interface;
using EVNEZO.CustomControls.QChart.Model.Concrete;
using EVNEZO.CustomControls.QChart.Utility;

namespace EVNEZO.CustomControls.QChart.Converter
{
    public class CollectionToPointConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var calibratedValues = value as ObservableCollection<RectangleCollection>;
            var myCollection = new PointCollection();
            // All serves only as a loop here: the lambda adds each item's point and returns true,
            // so enumeration never stops early and every item is visited.
            calibratedValues.All(item =>
            {
                myCollection.Add(new Point(item.X, item.Y));
                return true;
            });
            return myCollection;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
