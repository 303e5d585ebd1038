/*
 * ComboBox subclass whose only change makes WPF look up its default style under the QComboBox type
 * key.
 */
using System.Windows;
using System.Windows.Controls;
namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QComboBox : ComboBox
    {
        #region Constructors
        static QComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QComboBox), new FrameworkPropertyMetadata(typeof(QComboBox)));
        }
        #endregion Constructors
    }
}
