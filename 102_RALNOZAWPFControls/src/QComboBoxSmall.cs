/*
 * QComboBox fixed at a height of 17 with 6-unit side padding, set locally so they override style
 * values.
 */
using System.Windows;

namespace RALNOZA.WPF.Controls.CustomControls
{

    public class QComboBoxSmall : QComboBox
    {
        public QComboBoxSmall()
        {
            Customize();
        }
        private void Customize()
        {
            Height = 17;
            Padding = new Thickness(6, 0, 6, 0);
        }

    }
}
