using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// Scroll viewer that picks up the QScrollViewer style from the theme.
    /// </summary>
    public class QScrollViewer : ScrollViewer
    {
        static QScrollViewer()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QScrollViewer), new FrameworkPropertyMetadata(typeof(QScrollViewer)));
        }
    }
}
