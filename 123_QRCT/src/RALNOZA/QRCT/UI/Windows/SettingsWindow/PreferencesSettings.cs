/*
 * Preferences settings page whose bindings resolve against the shared SettingsWindowVM instance
 * used by the other settings pages.
 */
using System.Windows.Controls;

namespace RALNOZA.QRCT.UI.Windows.SettingsWindow
{
    /// <summary>
    /// Interaction logic for PreferencesSettings.xaml
    /// </summary>
    public partial class PreferencesSettings : RALNOZA.WPF.Controls.CustomControls.QUserControl
    {
        public PreferencesSettings()
        {
            InitializeComponent();
            DataContext = SettingsWindowVM.SettingsWindowVMInstance;
        }
    }
}
