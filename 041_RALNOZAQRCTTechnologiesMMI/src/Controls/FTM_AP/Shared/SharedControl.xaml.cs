/*
 * A WPF user control that builds its layout from XAML when constructed; a private helper reads a
 * path from the Tag of the btnListFiles button.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.MMI.Controls.FTM_AP.Shared
{
    public partial class SharedControl : UserControl
    {
        public SharedControl()
        {
            // This must run first, because named elements such as btnListFiles stay null until it
            // returns.
            InitializeComponent();
        }

        private void DisplayDir_Click(object sender, RoutedEventArgs e)
        {
        }

        private void EraseAll_Click(object sender, RoutedEventArgs e)
        {
        }
 
        private void DisplayDir()
        {
            // Tag holds an object; if no value was set, calling ToString here throws.
            string path = btnListFiles.Tag.ToString();
        }
    }
}
