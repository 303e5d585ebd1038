/*
 * Hosts log views as document tabs in a docking manager and records which tabs are open. Messages
 * drive it: "SHOW_LOGS" asks the master area to open the log window, then adds or reselects a tab
 * for the supplied control. "MAIN_WINDOW_CLOSED" writes the open tabs into the user configuration.
 * The dictionary links each hosted control to its source, so saving can recover each tab's display
 * name and technology. Toggle and close events on the chart panel are forwarded as messages to the
 * navigation and master areas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Evnezo.CustomControls.WindowDock;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.UsageLogger;
using RALNOZA.QRCT.UI.Interfaces;

namespace RALNOZA.QRCT.UI
{
    /// <summary>
    /// Interaction logic for LogControl.xaml
    /// </summary>
    public partial class LogControl : UserControl, IMainWindowControl
    {
        /// <summary>
        /// Keyed by the hosted UserControl instance. UpdateOpenedTabsInConfig looks up every docked
        /// and floating document here, so each document it reads needs an entry.
        /// </summary>
        private readonly Dictionary<UserControl, IQRCTControl> _currentlyOpenedPanels = new Dictionary<UserControl, IQRCTControl>();

        public LogControl()
        {
            InitializeComponent();
        }

        public ControlArea ControlArea
        {
            get { return ControlArea.Log; }
        }

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Returns true only for "SHOW_LOGS". "MAIN_WINDOW_CLOSED" is handled but still returns
        /// false, as do unknown message types.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            switch (messageType)
            {
                case "SHOW_LOGS":
                    AddControlInTab(suppliedData as IQRCTControlEx<UserControl>);
                    return true;

                case "MAIN_WINDOW_CLOSED":
                    UpdateOpenedTabsInConfig();
                    break;
            }

            return false;
        }

        private async void AddControlInTab(IQRCTControlEx<UserControl> control)
        {
            // The open-window message is awaited first, so the Render-priority BeginInvoke that
            // adds the tab is queued only after that message was sent on the UI thread.
            await Task.Run(() => Dispatcher.Invoke(() => InitiateMessageSend(ControlArea.Master, "OPEN_LOG_WINDOW", null)));
            var currentTask = Dispatcher.BeginInvoke(new Action(() =>
            {
                AddControl(control);
            }), System.Windows.Threading.DispatcherPriority.Render);
        }

        /// <summary>
        /// Tabs are matched by reference to the same control instance. A match is only selected,
        /// with no usage logged and no new pane created.
        /// </summary>
        private void AddControl(IQRCTControlEx<UserControl> currLog)
        {
            bool IsAlreadyOpened = false;

            foreach (var alreadyOpenedTab in DockingManager.DocumentContainer.TabDocuments.Items)
            {
                if ((alreadyOpenedTab as TabPage).Content == currLog.Control)
                {
                    DockingManager.DocumentContainer.TabDocuments.SelectedItem = alreadyOpenedTab;
                    IsAlreadyOpened = true;
                    break;
                }
            }

            if (!IsAlreadyOpened)
            {
                UsageLoggerFactory.Logger.TrackUsage(UsageInfoCreator.GetUsageInfo(currLog));

                DockPane newDockPane = new DockPane()
                {
                    Header =
                        new TabHeader()
                        {
                            HeaderLabel = currLog.DisplayName,
                        },
                    Content = currLog.Control
                };

                DockingManager.DocumentContainer.AddDocument(newDockPane);

                // If the control is already registered, the stored source is replaced with the one
                // just supplied for that control.
                if (!_currentlyOpenedPanels.ContainsKey(currLog.Control))
                {
                    _currentlyOpenedPanels.Add(currLog.Control, currLog);
                }
                else
                {
                    _currentlyOpenedPanels[currLog.Control] = currLog;
                }

                // Controls implementing ICommunication receive this control's send delegate so
                // they can message other areas themselves.
                var messagingControl = currLog.Control as ICommunication;

                if (messagingControl != null)
                    messagingControl.InitiateMessageSend = InitiateMessageSend;
            }
        }

        /// <summary>
        /// Saved order is docked documents first, then floating windows. Each entry copies
        /// DisplayName and Technology from the source stored in the dictionary.
        /// </summary>
        private void UpdateOpenedTabsInConfig()
        {
            ConfigFactory.ConfigManager.Config.UserConfigurationSettings.LogTabs.Clear();
            // Clear empties the old list object, and the assignment then replaces it with a new
            // list, so any other holder of the old list sees it empty.
            ConfigFactory.ConfigManager.Config.UserConfigurationSettings.LogTabs
                = DockingManager?.DocumentContainer?.Documents
                .Select(a => _currentlyOpenedPanels[(a as TabPage).Content as UserControl])
                .Select(a => new Tab() { DisplayName = a.DisplayName, Technology = a.Technology }).ToList();

            List<Tab> logTabs = ConfigFactory.ConfigManager.Config.UserConfigurationSettings.LogTabs;
            logTabs.AddRange(DockingManager.DocumentContainer.FloatingWindows.Select(a => _currentlyOpenedPanels[(a as ContentControl).Content as UserControl])
                .Select(a => new Tab() { DisplayName = a.DisplayName, Technology = a.Technology }));
        }

        /// <summary>
        /// Frees screen space for the chart panel by closing the navigation panel and the activity
        /// window. RestorePanel reopens both.
        /// </summary>
        private void MaximizePanel()
        {
            InitiateMessageSend(ControlArea.Navigation, "CLOSE_NAVIGATION_PANEL", null);
            InitiateMessageSend(ControlArea.Master, "CLOSE_ACTIVITY_WINDOW", null);
        }

        private void RestorePanel()
        {
            InitiateMessageSend(ControlArea.Navigation, "OPEN_NAVIGATION_PANEL", null);
            InitiateMessageSend(ControlArea.Master, "OPEN_ACTIVITY_WINDOW", null);
        }

        private void pnlCharts_OnToggleChanged(object sender, RoutedEventArgs e)
        {
            // Reads the panel's state after the toggle. A set flag means the panel was just
            // maximized.
            if (pnlCharts.IsMaximizeButtonClicked)
            {
                MaximizePanel();
            }
            else
            {
                RestorePanel();
            }
        }

        private void pnlCharts_CloseEvent(object sender, RoutedEventArgs e)
        {
            // Only asks the master area to close the log window. The tab registrations in the
            // dictionary are left as they are.
            InitiateMessageSend(ControlArea.Master, "CLOSE_LOG_WINDOW", null);
        }
    }
}
