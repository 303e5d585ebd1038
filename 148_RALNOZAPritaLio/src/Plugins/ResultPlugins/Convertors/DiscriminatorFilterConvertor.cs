/*
 * Multi-value binding converter that turns each bound list of discriminators into text and joins
 * those texts into one filter string with OR.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Collections;
using RALNOZA.PritaLio.Utilities;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;

#endregion Using Statements

namespace RALNOZA.PritaLio.Plugins.ResultPlugins.Convertors
{
    /// <summary>
    /// Summary description for DiscriminatorFilterConvertor.
    /// </summary>
    public class DiscriminatorFilterConvertor : IMultiValueConverter
    {
        #region IMultiValueConverter Members


        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var discriminators = new List<string>();
            for (int i = 0; i < values.Length; i++)
            {
                // Values that are not discriminator sequences are skipped, as are sequences whose
                // text is empty; texts A and B give "A OR B", and no usable value gives an empty
                // string.
                if (values[i] is IEnumerable<Discriminator>)
                {
                    var val = values[i] as IEnumerable<Discriminator>;
                    var str = CommonMethods.DiscriminatorArrayToString(val);
                    if (!string.IsNullOrEmpty(str))
                        discriminators.Add(str);
                }
            }
            return string.Join(" OR ", discriminators.ToArray());
        }

        /// <summary>
        /// One-way only: converting back throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
