/*
 * Hosts the application's main shell window and routes text messages between its child panels by
 * control area. The constructor builds the logs processor, loads the XAML components, shows the
 * splash screen and hands each child control the window's routing method. When the window loads,
 * it fills in targets, restores the saved window size, checks which data engines are present, sets
 * the language and binds hotkeys. After the first render, it opens a file named on the command
 * line and creates the log folder. Closing saves the window geometry, tells the panels, writes the
 * config and shuts the application down.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using RALNOZA.QRCT.ModuleLib.Utilities;
using RALNOZA.QRCT.UI.Constants;
using RALNOZA.QRCT.UI.Events;
using RALNOZA.QRCT.UI.Instruments;
using RALNOZA.QRCT.UI.Interfaces;
using RALNOZA.QRCT.UI.Logs;
using RALNOZA.QRCT.UI.Windows.SettingsWindow;
using static RALNOZA.WPF.Controls.CustomControls.QAboutWindow;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.UI.Messages;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using System.Globalization;
using System.Windows.Controls;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.ShortcutManager;
using System.Windows.Input;
using System.Reflection;
using System.Diagnostics;
using ToolsManagement;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages;
using List = System.Collections.Generic.List<string>;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.UI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : QWindow
    {
        #region Member Variables

        /// <summary>
        /// Routing table for InitiateMessageSend, filled in InitializeCommunicationOnMainWindow;
        /// its order decides which control answers when two share a ControlArea.
        /// </summary>
        List<IMainWindowControl> m_mainWindowControlList;
        /// <summary>
        /// Assigned once in the constructor and exposed read-only through LogsProcessor.
        /// </summary>
        readonly LogsProcessor logsProcessor;

        #endregion Member Variables

        #region Properties
        public LogsProcessor LogsProcessor
        {
            get { return logsProcessor; }
        }
        #endregion Properties

        #region Constructor

        public MainWindow()
        {
            logsProcessor = new LogsProcessor(LoggerFactory.Logger, new LogsControlVM());
            InitializeClassMembers();
            // Loaded fires before ContentRendered, so targets, size, language and hotkeys are set
            // before any startup file is opened.
            Loaded += MainWindow_Loaded;
            ContentRendered += MainWindow_ContentRendered;
            ProgressBarManager.Instance.ProgressChanged += _progressBar_ProgressChanged;
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// IsRunning drives both the indeterminate animation and the row height: a 4 px strip while
        /// work runs, and a 0 px row when idle so the hidden bar takes no space.
        /// </summary>
        private void _progressBar_ProgressChanged(object sender, ProgressBarEventArgs e)
        {
            pbStatus.IsIndeterminate = e.IsRunning;
            if (e.IsRunning)
            {
                pbStatus.Visibility = Visibility.Visible;
                pbRow.Height = new GridLength(4);
            }
            else
            {
                pbStatus.Visibility = Visibility.Hidden;
                pbRow.Height = new GridLength(0);
            }
        }

        /// <summary>
        /// Runs after the first render, so a file opened from the command line is handled once the
        /// window and its panels are visible.
        /// </summary>
        private void MainWindow_ContentRendered(object sender, EventArgs e)
        {
            (Application.Current as App).IsMainWindowLaunched = true;
            CheckForStartUpFile();
            CheckForBaseFolders();
        }

        /// <summary>
        /// Targets are populated through the toolbar first, and the engine check then opens or
        /// closes the platform configuration panel.
        /// </summary>
        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            PopulateTargets();
            SetUserConfigValues();
            CheckDataEnginesAvailability();
            ShowUpdteMenu();
            SetLanguageFromConfig();
            RegisterHotKeys();
        }

        #endregion Events

        #region Public Methods

        /// <summary>
        /// Delivers the message only to the first control in m_mainWindowControlList whose
        /// ControlArea matches; the break stops later controls of the same area, and a message with
        /// no matching area is dropped without notice. Each child control gets this method as a
        /// delegate, so panels can message one another through the window.
        /// </summary>
        public void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            foreach (IMainWindowControl mainWindowControl in m_mainWindowControlList)
            {
                if (mainWindowControl.ControlArea.Equals(controlArea))
                {
                    mainWindowControl.OnMessageRecieved(messageType, suppliedData);
                    break;
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        private void InitializeClassMembers()
        {
            InitializeComponent();
            // A nonzero splash status shows an error box and then ends the process with exit code
            // 1, skipping CloseApplication and its config save.
            int StatusVal = SplashLibrary.LaunchSplash("Talvavan Radio Control Toolkit v4.0",
                                                   "WELVIRIO4.png",
                                                   true,
                                                   "",
                                                   false,
                                                   0);

            if (StatusVal != 0)
            {
                MessageBox.Show("Setup Error. Please Contact Talvavan Tools Support");
                Environment.Exit(1);
            }

            // Must come after InitializeComponent, because the named child controls it collects
            // are created by that call.
            InitializeCommunicationOnMainWindow();
            

        }

        /// <summary>
        /// Failure to create the folder is only logged, and startup continues.
        /// </summary>
        private void CheckForBaseFolders()
        {
            try
            {
                if (!Directory.Exists(ConfigFactory.ConfigManager.Config.AppSettings.QMSLLogFolder))
                {
                    Directory.CreateDirectory(ConfigFactory.ConfigManager.Config.AppSettings.QMSLLogFolder);
                }
            }
            catch (Exception)
            {
                LoggerFactory.Logger.LogMessage("Error occurred while Create WELVIRIO Logs Directory", LogCategory.Error);
            }
        }

        private void CheckForStartUpFile()
        {
            // Element 0 is the program path, so index 1 is the first user argument; for example,
            // "app.exe C:\x.qcn" opens x.qcn, and any further arguments are ignored.
            string[] commanLineArgs = Environment.GetCommandLineArgs();
            if (commanLineArgs.Length >= 2)
            {
                {
                    FileInfo fileInfo = new FileInfo(commanLineArgs[1]);
                    HandleFileInfo(fileInfo);
                }
            }
        }

        private void HandleFileInfo(FileInfo fileInfo)
        {
            if (fileInfo.Exists)
            {
                // The extension is lower-cased, so "Setup.QCN" and "setup.qcn" take the same NV
                // branch.
                switch (fileInfo.Extension.ToLower())
                {
                    case ".pfc":
                        HandlePFCFileOpen(fileInfo);
                        break;
                    case ".xqcn":
                    case ".qcn":
                        HandleNVFileOpen(fileInfo);
                        break;
                    case ".rfxml":
                        HandleRFCFileOpen(fileInfo);
                        break;
                    default:
                        // Any other existing file is only logged, and nothing is opened.
                        LoggerFactory.Logger.LogMessage("This feature supports only pfc, qcn, xqcn and rfxml file types. For other file types, try opening from Platform Configuration Toolbar", LogCategory.Error);
                        break;
                }
            }
            else
            {
                LoggerFactory.Logger.LogMessage("File does not exist", LogCategory.Error);
                return;
            }
        }

        /// <summary>
        /// When no engine is available, the navigation panel is closed and the selection launcher
        /// is hidden; otherwise only the panel is opened.
        /// </summary>
        private void CheckDataEnginesAvailability()
        {
            RFConfigController rfconfigcontroller = RFConfigFactory.RFConfigController;
            if (!(rfconfigcontroller.IsAnyDataEngineAvailable()))
            {
                InitiateMessageSend(ControlArea.Navigation, "CLOSE_PLATFORM_CONFIGURATION_PANEL", null);
                InitiateMessageSend(ControlArea.Selection, "HIDE_NAVIGATION_LAUNCHER", null);
            }
            else
            {
                InitiateMessageSend(ControlArea.Navigation, "OPEN_PLATFORM_CONFIGURATION_PANEL", null);
            }
        }

        /// <summary>
        /// Both checks must pass for the update menu to appear; otherwise it keeps its XAML
        /// visibility. The relative path resolves against the current working directory.
        /// </summary>
        private void ShowUpdteMenu()
        {
            if (File.Exists("VersionControlClient.dll"))
                if (AppUtilities.ValidateMachineOnOBVIRONetwork())
                {
                    mnuHelpUpdate.Visibility = Visibility.Visible;
                }
        }

        private void InitializeCommunicationOnMainWindow()
        {
            // Each entry must implement IMainWindowControl; the toolbar is first, so it answers
            // before any later control with the same area.
            m_mainWindowControlList = new List<IMainWindowControl>();
            m_mainWindowControlList.Add(ToolbarCtrl);
            m_mainWindowControlList.Add(NavigationCtrl.SelectionCtrl);
            m_mainWindowControlList.Add(MasterCtrl);
            m_mainWindowControlList.Add(MasterCtrl.CommandCtrl);
            m_mainWindowControlList.Add(MasterCtrl.LogCtrl);
            m_mainWindowControlList.Add(MasterCtrl.ActivityCtrl);
            m_mainWindowControlList.Add(StatusCtrl);
            m_mainWindowControlList.Add(MasterCtrl.rfConfigCtrl);
            m_mainWindowControlList.Add(NavigationCtrl);
            m_mainWindowControlList.Add(NavigationCtrl.PlatformConfigurationPanel);

            foreach (IMainWindowControl control in m_mainWindowControlList)
            {
                // Wires every listed control to the window's router so its outgoing messages reach
                // the right panel.
                control.InitiateMessageSend = InitiateMessageSend;
            }
        }

        private void SetUserConfigValues()
        {
            // The stored int maps onto the WindowState enum (0 Normal, 1 Minimized, 2 Maximized);
            // height and width are applied only when the window is not maximized, so a maximized
            // start keeps its full-screen size.
            WindowState = (WindowState)ConfigFactory.ConfigManager.Config.UserConfigurationSettings.WindowState;
            if (WindowState != WindowState.Maximized)
            {
                Height = ConfigFactory.ConfigManager.Config.UserConfigurationSettings.WindowHeight;
                Width = ConfigFactory.ConfigManager.Config.UserConfigurationSettings.WindowWidth;
            }
        }

        private void PopulateTargets()
        {
            InitiateMessageSend(ControlArea.Toolbar, "POPULATE_TARGETS", null);
        }

        /// <summary>
        /// Gathers top-level DLL paths from the Modules and RFConfig subfolders when they exist,
        /// then always from the base directory; duplicates are not removed.
        /// </summary>
        private List<string> GetAllAssemblies()
        {
            // The using alias makes List mean List<string> here.
            List assemblyList = new List();
            if (Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Modules")))
            {
                foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Modules"), "*.dll"))
                {
                    assemblyList.Add(file);
                }
            }
            if (Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RFConfig")))
            {
                foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RFConfig"), "*.dll"))
                {
                    assemblyList.Add(file);
                }
            }
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                assemblyList.Add(file);
            }
            return assemblyList;
        }

        /// <summary>
        /// Geometry is written first, so it reaches the config even if a later notification throws.
        /// Any exception goes to the Windows Application event log, and the finally block always
        /// saves the config, publishes the exit message and shuts the application down.
        /// </summary>
        private void CloseApplication()
        {
            try
            {
                ConfigFactory.ConfigManager.Config.UserConfigurationSettings.WindowHeight = Height;
                ConfigFactory.ConfigManager.Config.UserConfigurationSettings.WindowWidth = Width;
                ConfigFactory.ConfigManager.Config.UserConfigurationSettings.WindowState = (int)WindowState;
                InitiateMessageSend(ControlArea.Toolbar, "MAIN_WINDOW_CLOSED", null);
                InitiateMessageSend(ControlArea.PlatformConfigurationPanel, "MAIN_WINDOW_CLOSED", null);
                InitiateMessageSend(ControlArea.Log, "MAIN_WINDOW_CLOSED", null);
                InitiateMessageSend(ControlArea.Statusbar, "MAIN_WINDOW_CLOSED", null);
                // The disconnect runs only when an MSMMDM target exists.
                if (TargetFactory.Target.MSMMDMTarget != null)
                {
                    TargetFactory.Target.MSMMDMTarget.DisconnectAllServers();
                }
            }
            catch (Exception ex)
            {
                using (EventLog eventLog = new EventLog("Application"))
                {
                    eventLog.Source = "Application";
                    eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
                }
            }
            finally
            {
                ConfigFactory.ConfigManager.UpdateConfigFile();
                MessageBusFactory.MessageBus.PublishMessage(new QRCT_ApplicationExit());
                Application.Current.Shutdown();
            }
        }

        private void HandlePFCFileOpen(FileInfo fileInfo)
        {
            // Each file handler checks its engines on a new controller and publishes the path
            // string as given to FileInfo, so the platform configuration side opens the file.
            RFConfigController rfconfigcontroller = new RFConfigController();
            if (rfconfigcontroller.IsEngineAvailable<INVEngine>() == true)
            {
                MessageBusFactory.MessageBus.PublishMessage(new OnLaunchPlatformConfigurationWithPFCFile(fileInfo.ToString()));
            }
            else
            {
                LoggerFactory.Logger.LogMessage("NV Engine not present. could not open PFC file", LogCategory.Error);
            }
        }

        private void HandleNVFileOpen(FileInfo fileInfo)
        {
            RFConfigController rfconfigcontroller = new RFConfigController();
            if (rfconfigcontroller.IsEngineAvailable<INVEngine>() == true)
            {
                MessageBusFactory.MessageBus.PublishMessage(new OnLaunchPlatformConfigurationWithNVFile(fileInfo.ToString()));
            }
            else
            {
                LoggerFactory.Logger.LogMessage("NV Engine not present. could not open NV file", LogCategory.Error);
            }
        }

        private void HandleRFCFileOpen(FileInfo fileInfo)
        {
            RFConfigController rfconfigcontroller = new RFConfigController();
            // All six engines are required for .rfxml; if any one is missing, the error is logged
            // and nothing is published.
            if ((rfconfigcontroller.IsEngineAvailable<IRFCEngine>() == true) &&
                (rfconfigcontroller.IsEngineAvailable<IPlatformGPIOEngine>() == true) &&
                (rfconfigcontroller.IsEngineAvailable<IPlaftorm_LTE_Timing>() == true) &&
                (rfconfigcontroller.IsEngineAvailable<ImmW_Antenna_Module>() == true) &&
                (rfconfigcontroller.IsEngineAvailable<IPlaftorm_NR5G_Timing>() == true) &&
                (rfconfigcontroller.IsEngineAvailable<IResources_Allocation>() == true))
            {
                MessageBusFactory.MessageBus.PublishMessage(new OnLaunchPlatformConfigurationWithRFCFile(fileInfo.ToString()));
            }
            else
            {
                LoggerFactory.Logger.LogMessage("RFC ENgine is not present. Could not open .rfxml file", LogCategory.Error);
            }
        }

        private void SetLanguageFromConfig()
        {
            try
            {
                // The configured language name is looked up in ApplicationConstants.Languages to
                // get a culture name. A missing key or a bad culture name throws, and the catch
                // then falls back to the "English" entry.
                LocalizationHelper.ChangeCulture(new CultureInfo(ApplicationConstants.Languages[ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Language]));
            }
            catch (Exception)
            {
                LocalizationHelper.ChangeCulture(new CultureInfo(ApplicationConstants.Languages["English"]));
            }
        }

        private void RegisterHotKeys()
        {
            // A shortcut with its own action binds to that action directly. A shortcut without one
            // binds to RegisteredKeyPressed and passes its gesture as the CommandParameter, so
            // ShortcutManager can dispatch by key and modifiers.
            foreach (ShortcutConfiguration config in ShortcutManager.Instance.ShortcutConfigurations)
            {
                InputBinding ib = null;
                if (config.ShortcutAction != null)
                {
                    ib = new InputBinding(new KeyCommand(config.ShortcutAction), config.Gesture);
                }
                else
                {
                    ib = new InputBinding(new KeyCommand(RegisteredKeyPressed), config.Gesture);
                    ib.CommandParameter = config.Gesture;
                }
                InputBindings.Add(ib);
            }
        }

        private void RegisteredKeyPressed(object param)
        {
            // A parameter that is not a KeyGesture is ignored.
            KeyGesture gesture = param as KeyGesture;
            if(gesture!=null)
                ShortcutManager.Instance.InvokeAction(gesture.Key, gesture.Modifiers);
        }
        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// Cancel is left unset, so the window closes after the config is saved and the panels are
        /// notified.
        /// </summary>
        private void main_window_close(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CloseApplication();
        }

        private void menu_File_Exit_Click(object sender, RoutedEventArgs e)
        {
            // Saves the state and shuts down through CloseApplication, then closes the window.
            CloseApplication();
            Close();
        }

        /// <summary>
        /// Each view toggle goes to the Master area, which shows or hides the matching pane.
        /// </summary>
        private void menu_View_Commands_Click(object sender, RoutedEventArgs e)
        {
            InitiateMessageSend(ControlArea.Master, "TOGGLE_COMMAND_WINDOW", null);
        }

        private void menu_View_Logs_Click(object sender, RoutedEventArgs e)
        {
            InitiateMessageSend(ControlArea.Master, "TOGGLE_LOG_WINDOW", null);
        }

        private void menu_View_RFConfig_Click(object sender, RoutedEventArgs e)
        {
            InitiateMessageSend(ControlArea.Master, "TOGGLE_RFCONFIG_WINDOW", null);
        }

        private void menu_View_Activity_Click(object sender, RoutedEventArgs e)
        {
            InitiateMessageSend(ControlArea.Master, "TOGGLE_ACTIVITY_WINDOW", null);
        }

        private void menu_View_Navigation_Click(object sender, RoutedEventArgs e)
        {
            InitiateMessageSend(ControlArea.Navigation, "TOGGLE_NAVIGATION_PANEL", null);
        }
        /// <summary>
        /// Opens settings modally, so the main window waits until the dialog closes.
        /// </summary>
        private void menu_Settings_Settings_Click(object sender, RoutedEventArgs e)
        {
            SettingsWindow Window = new SettingsWindow();
            Window.ShowDialog();
        }

        private void menu_Help_Update_Click(object sender, RoutedEventArgs e)
        {
            // Opens the update page in the default browser through the shell.
            System.Diagnostics.Process.Start("https://build.example/job/WELVIRIO4-Internal-Installer/");
        }

        private void menu_Help_About_Click(object sender, RoutedEventArgs e)
        {
            // Adds one Subsystem per DLL from GetAllAssemblies, named from its file version
            // resource; a DLL without that resource gives null name and version.
            List<Subsystem> subSystems = new List<Subsystem>();
            foreach (string eachAssemblyPath in GetAllAssemblies())
            {
                FileVersionInfo fielVersionInfo = FileVersionInfo.GetVersionInfo(eachAssemblyPath);
                Subsystem eachSubsystem = new Subsystem()
                {
                    Name = fielVersionInfo.ProductName,
                    Version = fielVersionInfo.ProductVersion
                };
                subSystems.Add(eachSubsystem);
            }

            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(executingAssembly.Location);
            FileInfo fileInfo = new FileInfo(executingAssembly.Location);

            QAboutWindow Window = new QAboutWindow();
            Window.WindowTitle = "About " + fileVersion.FileDescription;
            Window.ProductDescription = fileVersion.FileDescription + "\r\n" +
                                        "Version " + fileVersion.ProductVersion + "\r\n" +
                                        fileVersion.LegalCopyright + "\r\n" +
                                        "Last Modified " + fileInfo.LastWriteTime.ToString();

            Window.ImagePath = @"/../App.ico";
            Window.Subsystems = subSystems;
            Window.DetailHidden = true;
            // Setting Owner keeps the About dialog above the main window while it is open.
            Window.Owner = this;
            Window.ShowDialog();
        }

        /// <summary>
        /// Empty handler, so the splitter drag has no extra effect.
        /// </summary>
        private void Verticalsplitter_drag_completed(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Only the first dropped file is opened, through the same extension switch used for
        /// command-line files; any other dropped files are ignored.
        /// </summary>
        private void OnFileDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (fileNames != null && fileNames.Any())
                {
                    FileInfo fileInfo = new FileInfo(fileNames[0]);
                    HandleFileInfo(fileInfo);
                }
            }
        }
        #endregion Event Handlers
    }
}
