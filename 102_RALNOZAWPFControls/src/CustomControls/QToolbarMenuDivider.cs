/*
 * A Separator subclass that only re-keys its default style to its own type, so menu dividers can
 * get a theme style distinct from plain separators.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// Toolbar Menu Divider
    /// </summary>
    public class QToolbarMenuDivider : Separator
    {
        static QToolbarMenuDivider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QToolbarMenuDivider), new FrameworkPropertyMetadata(typeof(QToolbarMenuDivider)));
        }
    }
}
