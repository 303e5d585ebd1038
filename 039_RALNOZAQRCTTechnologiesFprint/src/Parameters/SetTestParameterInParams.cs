/*
 * Input for setting a test parameter: the parameter ID and then its value, in that order through
 * their Order attributes. A TextBox handler updates Value as the user types.
 */
using System;
using System.Linq;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Fprint.Parameters
{
    class SetTestParameterInParams
    {
        #region Public properties

        [Common.Order(1)]
        public UInt16 TestParameterID { get; set; }

        [Common.Order(2)]
        public UInt16 Value { get; set; }

        #endregion

        #region ctor

        public SetTestParameterInParams()
        {
            TestParameterID = 0;
            Value = 0;
        }

        #endregion


        #region functions

        public void TextChangedEventHandler(object sender, TextChangedEventArgs e)
        {
            UInt16 value;
            if (sender.GetType() == typeof(TextBox))
            {
                    // Text that does not parse as a number from 0 to 65535 keeps the previous
                    // Value; both "70000" and "abc" change nothing.
                    if (UInt16.TryParse(((TextBox)sender).Text, out value))
                    {
                        Value = value;
                    }
            }
        }

        #endregion
    }
}
