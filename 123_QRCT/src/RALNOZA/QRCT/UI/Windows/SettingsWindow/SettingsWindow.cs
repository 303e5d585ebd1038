/*
 * Settings dialog, owned by the main window, that hosts each settings page as a tab, with all
 * pages sharing the one SettingsWindowVM instance. Pages are built once in the constructor and
 * added in a fixed order; the NV tab is present only when an NV engine is available. Callers can
 * then pick a tab by index or open the QMSL filter through the view model.
 */
using RALNOZA.WPF.Controls.CustomControls;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.UI.Windows.SettingsWindow
{
    /// <summary>
    /// Interaction logic for SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : RALNOZA.WPF.Controls.CustomControls.QWindow
    {
        #region class member fields & properties

        private readonly CustomXMLSettings _customXMLSettings;
        private readonly LogsSettings _logsSettings;
        private readonly NVSettings _NVSettings;
        private readonly PreferencesSettings _preferencesSettings;
        private readonly ConfigValues _configSettings;
        private readonly SettingsWindowVM _settingsVM;

        #endregion class member fields & properties

        public SettingsWindow()
        {
            InitializeComponent();
            _settingsVM = SettingsWindowVM.SettingsWindowVMInstance;
            DataContext = _settingsVM;
            // Each page is created once here and kept in a field, so AddControl can recognize it
            // by reference.
            _customXMLSettings = new CustomXMLSettings();
            _logsSettings = new LogsSettings();
            _NVSettings = new NVSettings();
            _preferencesSettings = new PreferencesSettings();
            _configSettings = new ConfigValues();

            Owner = Application.Current.MainWindow;
            AddTabs();
        }

        #region private methods

        private void AddTabs()
        {
            AddControl(_logsSettings, "Logs");
            // Tab indices depend on this check. With the engine, Custom XML is index 2 and
            // Preferences is index 4; without it, they are 1 and 3.
            if (ModuleLib.RFConfig.RFConfigFactory.RFConfigController.IsEngineAvailable<ModuleLib.Interfaces.INVEngine>())
            {
                AddControl(_NVSettings, "NV");
            }
            AddControl(_customXMLSettings, "Custom XML");
            AddControl(_configSettings, "Config Values");
            AddControl(_preferencesSettings, "Preferences");

            // Each added tab selects itself, so the last one would be showing; this resets the
            // view to Logs.
            SettingsTabControl.SelectedIndex = 0;
        }

        private void AddControl(UserControl control, string header)
        {
            bool exists = false;
            // Matching is by reference to the page instance, so a page already present is selected
            // instead of being added again.
            foreach (TabItem item in SettingsTabControl.Items)
            {
                if (item.Content == control)
                {
                    item.IsSelected = true;
                    exists = true;
                    break;
                }
            }

            if (!exists)
            {
                TabItem item = new TabItem();
                item.Header = header;
                item.Content = control;
                item.IsSelected = true;
                SettingsTabControl.Items.Add(item);
            }
        }

        #endregion Private methods

        public void SetSelectedTabIndex(int index)
        {
            SettingsTabControl.SelectedIndex = index;
        }

        public void SetQMSLFilterOpenState()
        {
            // Show QMSL Filter Grid
            _settingsVM.ImgOpenFilterVisibility = true;
            _settingsVM.Filter_Click();
        }
    }
}
