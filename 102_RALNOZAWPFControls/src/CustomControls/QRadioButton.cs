using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// Radio button that picks up the QRadioButton style from the theme.
    /// </summary>
    public class QRadioButton : RadioButton
    {
        static QRadioButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QRadioButton), new FrameworkPropertyMetadata(typeof(QRadioButton)));
        }
    }
}
