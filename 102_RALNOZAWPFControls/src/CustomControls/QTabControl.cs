/*
 * A TabControl subclass whose only change is re-keying its default style to its own type, so a
 * theme style keyed by QTabControl applies.
 */
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QTabControl : TabControl
    {
        static QTabControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QTabControl),
                new System.Windows.FrameworkPropertyMetadata(typeof(QTabControl)));
        }

        public QTabControl()
        {
           
        }

    }
}
