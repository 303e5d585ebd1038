/*
 * Logs settings page bound to the shared SettingsWindowVM instance. It limits typed input in its
 * numeric fields to digits and shows the F3 expander only in internal builds.
 */
using RALNOZA.QRCT.ModuleLib.Module;
using RALNOZA.QRCT.UI.Utilities;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RALNOZA.QRCT.UI.Windows.SettingsWindow
{
    /// <summary>
    /// Interaction logic for LogsSettings.xaml
    /// </summary>
    public partial class LogsSettings : RALNOZA.WPF.Controls.CustomControls.QUserControl
    {
        private void number_Validation_Preview_Text_Input(object sender, TextCompositionEventArgs e)
        {
            // Any typed text containing a non-digit is marked handled and dropped; for example,
            // "7" passes while "-" or "a" is blocked.
            Regex reg = new Regex("[^0-9]+");
            e.Handled = reg.IsMatch(e.Text);
        }

        public LogsSettings()
        {
            InitializeComponent();
            DataContext = SettingsWindowVM.SettingsWindowVMInstance;

            if (ModuleController.IsInternalBuild)
            {
                f3Expander.Visibility = Visibility.Visible;
            }
        }
    }
}
