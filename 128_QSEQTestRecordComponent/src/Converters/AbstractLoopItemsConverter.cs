using QSEQCtrl.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace QSEQTestRecordComponent.Converters
{
    /// <summary>
    /// Gives an abstract loop node its Handover and Measure children, built as SectionItemsConverter
    /// builds them; any other node has none.
    /// </summary>
    class AbstractLoopItemsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var items = (List<object>)new SectionItemsConverter().Convert(new[] { value }, targetType, parameter, culture);
            return items.Count > 0 ? (items[0] as SectionTreeViewModel)?.Items : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
