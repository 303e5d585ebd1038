/*
 * An ItemsControl subclass that only points its default style key at its own type, so its look
 * comes from a theme style keyed by QToolbar.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// Toolbar
    /// </summary>
    public class QToolbar : ItemsControl
    {
        static QToolbar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QToolbar), new FrameworkPropertyMetadata(typeof(QToolbar)));
        }
    }
}
