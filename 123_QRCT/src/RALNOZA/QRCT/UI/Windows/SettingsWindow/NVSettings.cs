/*
 * NV settings page bound to the shared SettingsWindowVM instance. The SecondaryNVFiles element
 * takes its content object directly from that view model's SecondaryNVFilesContent rather than
 * through a binding.
 */
using System.Windows.Controls;

namespace RALNOZA.QRCT.UI.Windows.SettingsWindow
{
    /// <summary>
    /// Interaction logic for NVSettings.xaml
    /// </summary>
    public partial class NVSettings : RALNOZA.WPF.Controls.CustomControls.QUserControl
    {
        public NVSettings()
        {
            InitializeComponent();
            DataContext = SettingsWindowVM.SettingsWindowVMInstance;
            SecondaryNVFiles.Content = SettingsWindowVM.SettingsWindowVMInstance.SecondaryNVFilesContent;
        }
    }
}
