/*
 * Static helpers that find a control by grid row and column through ControlFactory, cast it to the
 * expected type, and then clear or set its content. Every ComboBox change goes through
 * SetComboBoxValue(ComboBox, int), which moves the change onto the control's dispatcher thread
 * when called from any other thread. The generic overloads first turn an enum member name into a
 * position index. A direct cast throws InvalidCastException if the cell holds a non-null control
 * of another type.
 */
using System;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using System.Windows;
using System.Windows.Threading;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech
{
    public static class ControlUtils
    {
        public static void ClearTextBox(Grid grd, int row, int col)
        {
            var tb = (TextBox)ControlFactory.GetControlFromGrid(grd, row, col);
            tb.Text = "";
            // Keyboard focus moves to the cleared box so the user can type into it at once.
            tb.Focus();
        }

        public static void ClearComboBox(Grid grd, int row, int col)
        {
            var cb = (ComboBox)ControlFactory.GetControlFromGrid(grd, row, col);
            // In WPF, index -1 clears the selection, so no item stays chosen.
            SetComboBoxValue(cb, -1);
        }

        public static void ClearCheckBox(Grid grd, int row, int col)
        {
            var cb = (CheckBox)ControlFactory.GetControlFromGrid(grd, row, col);
            cb.IsChecked = false;
            cb.Focus();
        }

        public static void SetComboBoxValue(Grid grd, int row, int col, int value)
        {
            var cb = (ComboBox)ControlFactory.GetControlFromGrid(grd, row, col);

            SetComboBoxValue(cb, value);
        }

        public static void SetComboBoxValue(ComboBox cb, int value)
        {
            // CheckAccess is true only on the thread that owns the control, and there the index is
            // set at once.
            if (cb.Dispatcher.CheckAccess())
            {
                cb.SelectedIndex = value;
            }
            else
            {
                SetComboBoxValueCB d = new SetComboBoxValueCB(SetComboBoxValue);
                Dispatcher disp = cb.Dispatcher;
                // From any other thread the call is queued on the control's dispatcher, and this
                // method returns before the selection changes, so SelectedIndex read right after
                // may still hold the old value.
                disp.BeginInvoke(d, new object[] { cb, value });
            }
        }

        private delegate void SetComboBoxValueCB(ComboBox cb, int value);

        /// <summary>
        /// Provides generic function to set the selected value in ComboBox
        /// </summary>
        /// <param name="combo">ComboBox</param>
        /// <param name="selectedValue">Value to be selected in ComboBox</param>
        public static void SetComboBoxValue<T>(ComboBox combo, string selectedValue)
        {
            // Enum.Parse throws on a name that T lacks. The index is the member's position in
            // Enum.GetValues, which is sorted by underlying value, so the combo items must be
            // listed in that order. Example: for members A=0, B=5, C=2 the order is A, C, B, so
            // "B" selects index 2.
            T enumTemp = (T)Enum.Parse(typeof(T), selectedValue);
            int temp = Array.IndexOf(Enum.GetValues(enumTemp.GetType()), enumTemp);
            SetComboBoxValue(combo, Convert.ToInt32(temp));
        }


        /// <summary>
        /// Provides generic function to set the selected value in ComboBox based on Grid Row and Col
        /// </summary>
        /// <param name="grd">Grid holding the ComboBox</param>
        /// <param name="row">Grid row of the ComboBox</param>
        /// <param name="col">Grid column of the ComboBox</param>
        /// <param name="selectedValue">Value to be selected in ComboBox</param>

        public static void SetComboBoxValue<T>(Grid grd,int row,int col, string selectedValue)
        {
            // Same enum-to-index mapping as the overload above, applied to the ComboBox fetched
            // from the grid cell.
            var combo = (ComboBox)ControlFactory.GetControlFromGrid(grd, row, col);
            T enumTemp = (T)Enum.Parse(typeof(T), selectedValue);
            int temp = Array.IndexOf(Enum.GetValues(enumTemp.GetType()), enumTemp);
            SetComboBoxValue(combo, Convert.ToInt32(temp));
        }

        public static void SetTextBox(Grid grd, int row, int col, string text)
        {
            var tb = (TextBox)ControlFactory.GetControlFromGrid(grd, row, col);
            tb.Text = text;
            tb.Focus();
        }

        public static void SetTextBlock(Grid grd, int row, int col, string text)
        {
            var tb = (TextBlock)ControlFactory.GetControlFromGrid(grd, row, col);
            // Unlike SetTextBox, this does not change focus.
            tb.Text = text;
        }
        
    }
}
