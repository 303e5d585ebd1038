/*
 * Custom XML settings page bound to the shared SettingsWindowVM instance, so it sees the same
 * state as the other settings pages.
 */
using System.Windows.Controls;

namespace RALNOZA.QRCT.UI.Windows.SettingsWindow
{
    /// <summary>
    /// Interaction logic for CustomXMLSettings.xaml
    /// </summary>
    public partial class CustomXMLSettings : RALNOZA.WPF.Controls.CustomControls.QUserControl
    {
        public CustomXMLSettings()
        {
            InitializeComponent();
            DataContext = SettingsWindowVM.SettingsWindowVMInstance;
        }
    }
}
