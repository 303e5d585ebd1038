/*
 * Manages command panels as docked tabs. SHOW_COMMAND messages reach AddControlInTab, which
 * selects an existing tab or creates one; a new tab's panel is recorded in _currentlyOpenedPanels,
 * subscribed to the message bus and given the InitiateMessageSend delegate. Custom XML commands
 * are resolved through an ICustomXML implementation loaded by reflection from CustomXML.dll in the
 * application folder. The panel's file path is watched while it has a data context, and files
 * reported as changed are gathered and shown in a warning the next time the application is
 * activated. MAIN_WINDOW_CLOSED saves the display name and technology of every docked and floating
 * tab to the user configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.UI.Interfaces;
using System.IO;
using RALNOZA.QRCT.ModuleLib.Interfaces.CustomXML;
using System.Reflection;
using RALNOZA.QRCT.ModuleLib.Constants;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.UsageLogger;
using System.Windows.Threading;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using Evnezo.CustomControls.WindowDock;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.Utilities;

namespace RALNOZA.QRCT.UI
{
    /// <summary>
    /// Interaction logic for commandControl.xaml
    /// </summary>
    public partial class CommandControl : UserControl, IMainWindowControl, ICommunication
    {
        #region Globals
        /// <summary>
        /// Null until GetCustomXMLObject finds a type that implements ICustomXML. If the DLL is
        /// missing or has no such type it stays null, and each custom XML request tries loading
        /// again.
        /// </summary>
        private ICustomXML CustomXML;
        /// <summary>
        /// Resolved against the application base directory, not the current working directory.
        /// </summary>
        private string m_customXMLPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustomXML.dll");
        /// <summary>
        /// Maps the control shown in a tab to its command object. CurrentCommandPanel and
        /// UpdateOpenedTabsInConfig look tab content up here.
        /// </summary>
        private readonly Dictionary<UserControl, IQRCTControl> _currentlyOpenedPanels = new Dictionary<UserControl, IQRCTControl>();
        /// <summary>
        /// A set, so a file reported several times is listed once in the warning.
        /// </summary>
        private HashSet<string> _modifiedCustomXMLFiles = new HashSet<string>();
        private FileWatcher _watcher;
        #endregion

        #region Delegates
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }
        #endregion

        #region Constructors
        public CommandControl()
        {
            InitializeComponent();

            // The watcher callback only records the file path; the warning waits until the
            // application is activated.
            _watcher = new FileWatcher(file => _modifiedCustomXMLFiles.Add(file));
            Application.Current.Activated += Current_Activated;

            if (CustomXML == null)
            {
                GetCustomXMLObject();
            }
        }

        /// <summary>
        /// Shows the gathered list once and then clears it, so the same changes are not reported at
        /// the next activation.
        /// </summary>
        private void Current_Activated(object sender, EventArgs e)
        {
            if(_modifiedCustomXMLFiles.Any())
            {
                QMessageBox.Show($"Following Custom xml are modified. Please close and reopen to see new changes: \n{String.Join("\n", _modifiedCustomXMLFiles)}", "CustomXML Modified outside QRCT", QMessageBoxButton.OK, QMessageBoxImage.Warning);
                _modifiedCustomXMLFiles.Clear();
            }
        }
        #endregion

        #region Properties
        public ControlArea ControlArea
        {
            get 
            {
                return ControlArea.Command;
            }
        }

        public IQRCTControl CurrentCommandPanel
        {
            get
            {
                // Yields null when no tab is selected, when the content is not a UserControl, or
                // when the content was never recorded in _currentlyOpenedPanels.
                var tab = DockingManager.DocumentContainer.TabDocuments.SelectedItem as TabPage;
                var control = tab?.Content as UserControl;
                return control != null && _currentlyOpenedPanels.ContainsKey(control) ? _currentlyOpenedPanels[control] : null;
            }
        }

        public TabControl CommandTabsControl
        {
            get
            {
                return DockingManager.DocumentContainer.TabDocuments;
            }
        }

        internal IEnumerable<IQRCTControl> LoadedQRCTControls
        {
            get
            {
                // Dictionary.Values is a live view, so callers see panels added later.
                return _currentlyOpenedPanels.Values;
            }
        }
        #endregion

        #region EventHandlers
        /// <summary>
        /// IsMaximizeButtonClicked chooses the action: maximizing closes the navigation and
        /// activity areas, and restoring reopens both.
        /// </summary>
        private void commandPanel_ToggleChanged(object sender, RoutedEventArgs e)
        {
            if (pnlCommandDetails.IsMaximizeButtonClicked)
            {
                MaximizePanel();
            }
            else
            {
                RestorePanel();
            }
        }

        private void pnlCommandDetails_CloseEvent(object sender, System.Windows.RoutedEventArgs e)
        {
            InitiateMessageSend(ControlArea.Master, "CLOSE_COMMAND_WINDOW", null);
        }
        #endregion

        #region Interface Implementation
        /// <summary>
        /// Only SHOW_COMMAND returns true. MAIN_WINDOW_CLOSED saves the open tabs but still returns
        /// false.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool msgHandled = false;
            switch (messageType)
            {
                case "SHOW_COMMAND":
                    // The "as" cast gives null when the payload is not an
                    // IQRCTControlEx<UserControl>.
                    AddControlInTab(suppliedData as IQRCTControlEx<UserControl>);
                    msgHandled = true;
                    break;
                case "MAIN_WINDOW_CLOSED" :
                    UpdateOpenedTabsInConfig();
                    break;
            }

            return msgHandled;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Asks Master to open the command window before searching. Ordinary commands match a tab
        /// whose content is the same Control instance. Custom XML commands match only tabs whose
        /// content type is named CustomXMLPanel and which ICustomXML reports as already showing
        /// that command.
        /// </summary>
        private void AddControlInTab(IQRCTControlEx<UserControl> currCommand)
        {
            InitiateMessageSend(ControlArea.Master, "OPEN_COMMAND_WINDOW", null);
            bool isControlPresent = false;
            foreach (var tabPage in DockingManager.DocumentContainer.TabDocuments.Items)
            {
                if (currCommand.ControlType != ApplicationConstants.ControlType.CUSTOM_XML)
                {
                    if (((TabPage)tabPage).Content == currCommand.Control)
                    {
                        DockingManager.DocumentContainer.TabDocuments.SelectedItem = tabPage;
                        isControlPresent = true;
                        break;
                    }
                }
                else
                {
                    if (CustomXML == null)
                        GetCustomXMLObject();
                    if (((TabPage)tabPage).Content.GetType().Name == "CustomXMLPanel" && CustomXML.IsCustomXMLOpenedInTab(new List<object> { tabPage, currCommand }))
                    {
                        DockingManager.DocumentContainer.TabDocuments.SelectedItem = tabPage;
                        isControlPresent = true;
                        break;
                    }
                }
            }

            // A custom XML command is replaced by the control GetCustomXML builds from its
            // FilePath, even when a matching tab was found. If that returns null, an error is
            // logged and the method returns without creating a tab.
            if (currCommand.ControlType == ApplicationConstants.ControlType.CUSTOM_XML)
            {
                if (CustomXML == null)
                    GetCustomXMLObject();
                ICustomXMLControl customXML = (ICustomXMLControl)currCommand;
                string controlName = currCommand.DisplayName;
                currCommand = CustomXML.GetCustomXML(customXML.FilePath);
                if (currCommand == null)
                {
                    LoggerFactory.Logger.LogMessage($"Custom XML  '{controlName}', does not found!!!", LogCategory.Error);
                    return;
                }

                ((FrameworkElement)(object)currCommand).DataContextChanged += CommandControl_DataContextChanged;
            }
            if (!isControlPresent)
            {
                // Usage is tracked only when a new tab is created, not when an existing one is
                // selected.
                UsageLoggerFactory.Logger.TrackUsage(UsageInfoCreator.GetUsageInfo(currCommand));

                DockPane currTabPage = new DockPane()
                {
                    Header = new TabHeader()
                    {
                        HeaderLabel = currCommand.DisplayName
                    },
                    Content = currCommand.Control
                };

                DockingManager.DocumentContainer.AddDocument(currTabPage);
                MessageBusFactory.MessageBus.SubscribeMessages(currCommand.Control);

				// Overwrites an existing key so the map always points to the latest command object
				// for that control.
				if (!_currentlyOpenedPanels.ContainsKey(currCommand.Control))
                {
                    _currentlyOpenedPanels.Add(currCommand.Control, currCommand);
                }
                else
                {
                    _currentlyOpenedPanels[currCommand.Control] = currCommand;
                }

                ICommunication comm = currCommand.Control as ICommunication;
                // Panels that implement ICommunication get the same delegate, so their messages go
                // out through the same sender.
                if (comm != null) comm.InitiateMessageSend = InitiateMessageSend;
            }
            else
            {
                DockingManager.DocumentContainer.SelectDockPaneItem(currCommand.Control);
            }
        }

        /// <summary>
        /// A non-null data context subscribes the file under the display name, and a null one
        /// unsubscribes it. The sender must implement ICustomXMLControl, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private void CommandControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ICustomXMLControl ctl = (ICustomXMLControl)sender;
            if (e.NewValue != null)
            {
                _watcher.Subscribe(ctl.DisplayName, ctl.FilePath);
            }
            else
            {
                _watcher.Unsubscribe(ctl.DisplayName, ctl.FilePath);
            }
        }

        /// <summary>
        /// Rebuilds CommandTabs with docked documents first and floating windows after, turning
        /// each into a Tab by looking its content up in _currentlyOpenedPanels. The indexer throws
        /// KeyNotFoundException for content that was never recorded. Example: two docked tabs and
        /// one floating tab produce three entries in that order.
        /// </summary>
        private void UpdateOpenedTabsInConfig()
        {
            ConfigFactory.ConfigManager.Config.UserConfigurationSettings.CommandTabs.Clear();
            ConfigFactory.ConfigManager.Config.UserConfigurationSettings.CommandTabs = DockingManager?.DocumentContainer?.Documents
            ?.Select(a => _currentlyOpenedPanels[(UserControl)((TabPage)a).Content])
            ?.Select(a => new Tab() { DisplayName = a.DisplayName, Technology = a.Technology })
            ?.ToList();
            ConfigFactory.ConfigManager.Config.UserConfigurationSettings.CommandTabs.AddRange(DockingManager.DocumentContainer.FloatingWindows
            .Select(a => _currentlyOpenedPanels[(UserControl)a.Content])
            .Select(a => new Tab() { DisplayName = a.DisplayName, Technology = a.Technology }));
        }

        /// <summary>
        /// When GetTypes fails partway, ReflectionTypeLoadException.Types still holds the types
        /// that did load, with null entries for the failures, so the null filter lets the search go
        /// on. The first type found that implements ICustomXML is created through its public
        /// parameterless constructor.
        /// </summary>
        void GetCustomXMLObject()
        {
            if (File.Exists(m_customXMLPath))
            {
                Assembly dllFile = Assembly.LoadFile(m_customXMLPath);
                Type[] assemblies;
                try
                {
                    assemblies = dllFile.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    assemblies = ex.Types;
                }

                foreach (Type type in assemblies.Where(type => type != null))
                {
                    foreach (var face in type.GetInterfaces())
                    {
                        if (face.Equals(typeof(ICustomXML)))
                        {
                            CustomXML = (ICustomXML)Activator.CreateInstance(type);
                            return; // No need to continue once found
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the navigation message before the Master message; RestorePanel below sends the
        /// matching open messages in the same order.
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

        #endregion
    }
    }
