using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// Slider that picks up the QSlider style from the theme.
    /// </summary>
    public class QSlider : Slider
    {
        static QSlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QSlider), new FrameworkPropertyMetadata(typeof(QSlider)));
        }
    }
}
