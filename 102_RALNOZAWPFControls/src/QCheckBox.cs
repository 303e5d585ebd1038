/*
 * CheckBox subclass whose only change makes WPF look up its default style under the QCheckBox type
 * key.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QCheckBox : CheckBox
    {
        #region Constructors
        static QCheckBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QCheckBox), new FrameworkPropertyMetadata(typeof(QCheckBox)));
        }
        #endregion Constructors
    }
}
