using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// Toolbar button that picks up the QToolbarItem style from the theme; Text is the caption its
    /// template shows beside the Content (an icon).
    /// </summary>
    public class QToolbarItem : Button
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(QToolbarItem));

        static QToolbarItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QToolbarItem), new FrameworkPropertyMetadata(typeof(QToolbarItem)));
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
