/*
 * A TextBox subclass with its own default style key, plus two variants that differ from it only in
 * the Height and Padding their constructors set.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QTextBox : TextBox
    {
        static QTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QTextBox), new System.Windows.FrameworkPropertyMetadata(typeof(QTextBox)));
        }

        public QTextBox()
        {
        }
    }

    public class QTextBoxLarge : QTextBox
    {
        public QTextBoxLarge()
        {
            Customize();
        }
        private void Customize()
        {
            // A NaN Height means auto-sizing, so the large box grows with its content. The small
            // box is instead fixed at 17 units with no vertical padding.
            Height = double.NaN;
            Padding = new Thickness(8);
        }
    }

    public class QTextBoxSmall : QTextBox
    {
        public QTextBoxSmall()
        {
            Customize();

        }
        private void Customize()
        {
            Height = 17;
            Padding = new Thickness(6, 0, 6, 0);

        }
    }
}
