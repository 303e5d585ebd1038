using System.Windows.Controls;

namespace RALNOZA.QRCT.UI.Windows.SettingsWindow
{
    /// <summary>
    /// Interaction logic for ConfigValues.xaml
    /// </summary>
    public partial class ConfigValues : UserControl
    {
        public ConfigValues()
        {
            InitializeComponent();
            // All settings tabs share the one SettingsWindowVM instance, so edits here show on
            // every tab.
            DataContext = SettingsWindowVM.SettingsWindowVMInstance;
        }

        /// <summary>
        ///To handle the context menu not allowed activity
        /// </summary>
        private void Kvp_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Marking the event handled suppresses the context menu on the kvp grid, so no menu
            // ever opens there.
            e.Handled = true;
        }
    }
}
