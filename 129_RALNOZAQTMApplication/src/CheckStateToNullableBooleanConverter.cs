/*
 * Maps a WinForms CheckState to a nullable bool for a WPF binding, and back again. Checked is
 * true, Unchecked is false and Indeterminate is null. When the incoming value is not of the
 * expected type, each direction falls back to its third state, null or Indeterminate, so all three
 * states round-trip.
 */
using System;
using System.Windows.Data;
using System.Windows.Forms;

namespace RALNOZA.QTMApplication
{
    public class CheckStateToNullableBooleanConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool? booleanValue = null;
            
            if (value is CheckState)
            {
                CheckState state = (CheckState)value;

                if (state == CheckState.Checked)
                {
                    booleanValue = true;
                }
                else if (state == CheckState.Unchecked)
                {
                    booleanValue = false;
                }
                else if (state == CheckState.Indeterminate)
                {
                    booleanValue = null;
                }
            }

            return booleanValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CheckState state = CheckState.Indeterminate;

            // A boxed bool? that has a value is a boxed bool and passes this test. A null from the
            // binding fails the is test, so it skips this branch and returns the Indeterminate
            // default.
            if (value is bool?)
            {
                bool? booleanValue = (bool?)value;

                if (booleanValue.HasValue)
                {
                    if (booleanValue.Value)
                    {
                        state = CheckState.Checked;
                    }
                    else
                    {
                        state = CheckState.Unchecked;
                    }
                }
                else
                {
                    state = CheckState.Indeterminate;
                }
            }

            return state;
        }

        #endregion
    }
}
