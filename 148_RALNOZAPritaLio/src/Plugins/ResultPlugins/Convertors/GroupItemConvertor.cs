/*
 * Wraps bound values into GroupItem objects named by the comma-separated converter parameter. The
 * single-value form pairs one value with one name. The multi-value form matches several values to
 * names by position.
 */
#region Using Statement

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Data;
using RALNOZA.PritaLio.Utilities;

#endregion Using Statement

namespace RALNOZA.PritaLio.Plugins.ResultPlugins.Convertors
{
    /// <summary>
    /// Summary description for GroupItemConvertor.
    /// </summary>
    public class GroupItemConvertor : IMultiValueConverter, IValueConverter
    {
        #region IValueConverter Members


        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<GroupItem> items = new List<GroupItem>();
            string[] groupNames = GetGroupNames(parameter);
            // Needs a string parameter holding exactly one name, such as "Results"; a parameter
            // with commas yields null instead of a list.
            if (groupNames.Length == 1)
            {
                items.Add(CreateGroupItem(value, groupNames[0]));
                return items;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<GroupItem> items = new List<GroupItem>();
            // Without a string parameter the result is an empty list.
            if (parameter is string)
            {
                var groupNames = GetGroupNames(parameter);
                for (int i = 0; i < values.Length; i++)
                {
                    // Unset values are skipped but the index still advances, keeping names
                    // aligned: values a, unset, c with "X,Y,Z" give groups X and Z. There must be
                    // at least as many names as values.
                    if (values[i] != System.Windows.DependencyProperty.UnsetValue)
                    {
                        items.Add(CreateGroupItem(values[i], groupNames[i]));
                    }
                }
            }

            return items;
        }

        private static string[] GetGroupNames(object parameter)
        {
            return (parameter as string).Split(new char[] { ',' });
        }

        private static GroupItem CreateGroupItem(object values, string groupName)
        {
            IEnumerable targetValues = values as IEnumerable;
            // A non-enumerable value becomes a one-item list so Items can always be enumerated; a
            // string is already enumerable and is kept as is, enumerating as characters.
            if (!(values is IEnumerable)) targetValues = new List<object>() { values };
            IEnumerable value = targetValues;
            GroupItem item = new GroupItem() { GroupName = groupName, Items = value };
            return item;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
