/*
 * Code-behind for a settings user control: the constructor loads its XAML layout, and a
 * text-change handler keeps the end of the file path visible.
 */
using System.Windows;
using System.Windows.Controls;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.UI.Windows
{
    /// <summary>
    /// Interaction logic for NVDefinitionSettingsView.xaml
    /// </summary>
    public partial class NVDefinitionSettingsView : QUserControl
    {
        public NVDefinitionSettingsView()
        {
            InitializeComponent();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            
        }

        private void NvDefinitionFilePath_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox theTextBox = sender as TextBox;
            // When a path is wider than the box, this keeps its tail, such as the file name, in
            // view.
            theTextBox.ScrollToEnd();
        }
    }
}
