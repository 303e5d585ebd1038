using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// Whole-number entry that picks up the QNumericUpDown style from the theme; IntValue is the
    /// number it holds.
    /// </summary>
    public class QNumericUpDown : Control
    {
        public static readonly DependencyProperty IntValueProperty =
            DependencyProperty.Register("IntValue", typeof(int), typeof(QNumericUpDown), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        static QNumericUpDown()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QNumericUpDown), new FrameworkPropertyMetadata(typeof(QNumericUpDown)));
        }

        public int IntValue
        {
            get { return (int)GetValue(IntValueProperty); }
            set { SetValue(IntValueProperty, value); }
        }
    }
}
