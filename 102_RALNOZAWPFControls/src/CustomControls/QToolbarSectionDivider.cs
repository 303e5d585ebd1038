/*
 * A Separator subclass that only re-keys its default style to its own type, so toolbar section
 * dividers can be styled apart from plain separators and menu dividers.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// Toolbar section divider
    /// </summary>
    public class QToolbarSectionDivider : Separator
    {
        static QToolbarSectionDivider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QToolbarSectionDivider), new FrameworkPropertyMetadata(typeof(QToolbarSectionDivider)));
        }
    }
}
