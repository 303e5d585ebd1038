/*
 * A TextBlock subclass with its own default style key. It starts at font size 12 and dims to half
 * opacity while disabled. The constructor sets the size and subscribes to IsEnabledChanged, whose
 * handler resets Opacity on every change.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QTextBlock : TextBlock
    {
        static QTextBlock()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QTextBlock), new System.Windows.FrameworkPropertyMetadata(typeof(QTextBlock)));
        }

        public QTextBlock()
        {
           Customize();
            this.IsEnabledChanged += QTextBlock_IsEnabled;
        }

        private void Customize()
        {          
            FontSize = 12;
        }

        private void QTextBlock_IsEnabled(object sender, DependencyPropertyChangedEventArgs e)
        {
            QTextBlock textBlock = sender as QTextBlock;
            if (textBlock == null)
                return;

            // Opacity is set on both branches, so enabling the block again restores full opacity.
            // Any Opacity set elsewhere is overwritten each time IsEnabled changes.
            if (textBlock.IsEnabled)
                textBlock.Opacity = 1;
            else
                textBlock.Opacity = 0.5;

        }
    }
}
