/*
 * F3 log settings page. Its bindings resolve against the F3LogSetting member of the shared
 * SettingsWindowVM instance rather than against the view model itself.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.UI.Windows.SettingsWindow
{
    /// <summary>
    /// Interaction logic for F3LogSettings.xaml
    /// </summary>
    public partial class F3LogSettings : RALNOZA.WPF.Controls.CustomControls.QUserControl
    {
        public F3LogSettings()
        {
            InitializeComponent();
            DataContext = SettingsWindowVM.SettingsWindowVMInstance.F3LogSetting;
        }
    }
}
