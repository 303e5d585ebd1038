/*
 * WPF control showing a diff page in a browser: on load it copies the path from its NvDiffWebVM
 * data context into the text box and opens it; the button opens whatever address was typed.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvDiff
{
    /// <summary>
    /// Interaction logic for NvDiffWebView.xaml
    /// </summary>
    public partial class NVDiffWebView : UserControl
    {
        public NVDiffWebView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            NvDiffWebVM vmNvDiffWebVM = this.DataContext as NvDiffWebVM;

            txtUrl.Text = vmNvDiffWebVM.UrlString; 
            diffBrowser.Source = new Uri("file://" + vmNvDiffWebVM.UrlString);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Uri uri;
            // Text that is not an absolute URI is ignored, leaving the current page.
            if (Uri.TryCreate(txtUrl.Text, UriKind.Absolute, out uri))
            {
                diffBrowser.Source = uri;
            }
        }
    }
}
