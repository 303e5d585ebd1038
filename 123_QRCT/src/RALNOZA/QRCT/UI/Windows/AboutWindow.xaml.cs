/*
 * Shows the About dialog as a QWindow whose content comes from its XAML; the code only loads that
 * markup in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

using RALNOZA.WPF.Controls;
using RALNOZA.WPF.Controls.CustomControls;
using System.Windows.Forms;

namespace RALNOZA.QRCT.UI.Windows
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : QWindow
    {
        public AboutWindow()
        {
            InitializeComponent();
        }

        private void UpdateProductVersion()
        {
        }
    }
}
