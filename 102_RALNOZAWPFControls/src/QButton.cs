/*
 * Button subclass whose only change makes WPF look up its default style under the QButton type
 * key.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QButton : Button
    {
        #region Constructors
        static QButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QButton), new FrameworkPropertyMetadata(typeof(QButton)));
        }
        #endregion Constructors
    }
}
