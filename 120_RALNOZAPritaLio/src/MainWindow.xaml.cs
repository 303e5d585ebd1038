/*
 * Code-behind for the main window, which also serves as its own binding source: status texts,
 * plugin collections, database details and the recent-files list are properties that raise
 * PropertyChanged. Command handlers for new, open, close, save and reset do not touch settings
 * files themselves; they raise events for a subscriber to handle, then read PluginSettingsManager
 * to refresh the title and status. PluginSettingsManager must be assigned before any settings
 * command or the window's closing runs, because those paths dereference it without a null check.
 * The recent-files list is loaded in the constructor and written back on close only when closing
 * is not cancelled. Logging is forwarded to OutputLogger, and layout buttons resize the two plugin
 * panes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using RALNOZA.PritaLio.PritaLioInterface;
using RALNOZA.Tools;

namespace RALNOZA.PritaLio
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged, ILogger
    {
        /// <summary>
        /// Load and save both combine this name with CommonFunctions.PritaLioDataPath, so they
        /// always read and write the same file.
        /// </summary>
        const string mainWindowConfigFilename = "PritaLioMainWindow.config";

        /// <summary>
        /// Writes only the recent-files list, into PritaLioDataPath next to the other PritaLio data.
        /// </summary>
        protected virtual void SaveMainWindowConfiguration()
        {
            string filepath = System.IO.Path.Combine(CommonFunctions.PritaLioDataPath, mainWindowConfigFilename);
            CommonFunctions.Serialize<RecentFileCollection>(filepath, this.RecentPritaLioSettingsFilePathCollection);
        }

        /// <summary>
        /// Restores the recent-files list. A missing or zero-length file leaves the property
        /// untouched, so the lazy getter later supplies an empty list. Any exception from reading
        /// or deserializing is swallowed, so a bad file never stops the window from opening.
        /// </summary>
        protected virtual void LoadMainWindowConfiguration()
        {
            string filepath = System.IO.Path.Combine(CommonFunctions.PritaLioDataPath, mainWindowConfigFilename);
            try
            {
                // The length check keeps an empty file from reaching Deserialize; the whole file
                // is read just to get that length.
                if (System.IO.File.Exists(filepath) && System.IO.File.ReadAllBytes(filepath).Length > 0)
                    RecentPritaLioSettingsFilePathCollection = CommonFunctions.Deserialize<RecentFileCollection>(filepath);
            }
            catch (Exception)
            {
                if (RecentPritaLioSettingsFilePathCollection == null)
                    RecentPritaLioSettingsFilePathCollection = new RecentFileCollection();
            }
        }

        /// <summary>
        /// Raised with false by CommandBinding_RunReport and with true by
        /// CommandBinding_RunSelectedReport.
        /// </summary>
        public delegate void RunReportEventHandler(bool useSelectedResultPlugins);
        public event RunReportEventHandler OnRunReport;
        public event Action<string> OnSavePluginSettings;
        public delegate void NewPluginSettingsEventHandler();
        public event NewPluginSettingsEventHandler OnNewPluginSettings;
        public delegate void ResetPluginSettingsEventHandler();
        public event ResetPluginSettingsEventHandler OnResetPluginSettings;
        public event Action<string> OnLoadPluginSettings;
        /// <summary>
        /// The handler's return value becomes CancelEventArgs.Cancel in MainWindow_Closing, so
        /// returning true keeps the window open. With several subscribers, only the last handler's
        /// result counts.
        /// </summary>
        public event Func<bool> OnMainWindowClosing;
        public delegate void DatabaseChangedEventHandler();
        /// <summary>
        /// Raised after PritaLioGlobalInformation has taken the new values and before the four
        /// database properties report their changes.
        /// </summary>
        public event DatabaseChangedEventHandler OnDatabaseChanged;

        /// <summary>
        /// Starts as an empty collection, so bindings see a non-null list until the property is
        /// replaced.
        /// </summary>
        QueryPluginCollection queryPluginList = new QueryPluginCollection();

        string queryPluginStatusText = "Query plugins loaded";

        public string QueryPluginStatusText
        {
            get
            {
                return queryPluginStatusText;
            }
            set
            {
                // An unchanged value returns early, so bindings are not refreshed for nothing; the
                // other setters in this class follow the same pattern.
                if (queryPluginStatusText == value) return;
                queryPluginStatusText = value;
                OnPropertyChanged("QueryPluginStatusText");
            }
        }

        string resultPluginStatusText = "Result Plugins loaded";

        public string ResultPluginStatusText
        {
            get
            {
                return resultPluginStatusText;
            }
            set
            {
                if (resultPluginStatusText == value) return;
                resultPluginStatusText = value;
                OnPropertyChanged("ResultPluginStatusText");
            }
        }

        string pritaLioStatusText = "PritaLio ready";

        public string PritaLioStatusText
        {
            get
            {
                return pritaLioStatusText;
            }
            set
            {
                if (pritaLioStatusText == value) return;
                pritaLioStatusText = value;
                OnPropertyChanged("PritaLioStatusText");
            }
        }

        /// <summary>
        /// These four read-through properties raise no change notifications of their own.
        /// CommandBinding_ChangeDatabase raises them after it updates PritaLioGlobalInformation.
        /// </summary>
        public string ServerName
        {
            get
            {
                return PritaLioGlobalInformation.ServerName;
            }
        }

        public string DatabaseName
        {
            get
            {
                return PritaLioGlobalInformation.DatabaseName;
            }
        }

        public string ServerDescription
        {
            get
            {
                return PritaLioGlobalInformation.ServerDescription;
            }
        }

        public string DatabaseDescription
        {
            get
            {
                return PritaLioGlobalInformation.DatabaseDescription;
            }
        }

        /// <summary>
        /// Stays null until the getter first runs or LoadMainWindowConfiguration assigns a list.
        /// </summary>
        RecentFileCollection recentPritaLioSettingsFilePathCollection;

        public RecentFileCollection RecentPritaLioSettingsFilePathCollection
        {
            get
            {
                // This lazy creation means the getter never returns null. It does not raise
                // PropertyChanged, because the instance is new and nothing is bound to the old
                // null.
                if (recentPritaLioSettingsFilePathCollection == null)
                    recentPritaLioSettingsFilePathCollection = new RecentFileCollection();
                return recentPritaLioSettingsFilePathCollection;
            }
            set
            {
                if (recentPritaLioSettingsFilePathCollection == value) return;
                recentPritaLioSettingsFilePathCollection = value;
                OnPropertyChanged("RecentPritaLioSettingsFilePathCollection");
            }
        }



        public QueryPluginCollection QueryPluginList
        {
            get
            {
                return queryPluginList;
            }
            set
            {
                if (queryPluginList == value) return;
                queryPluginList = value;
                OnPropertyChanged("QueryPluginList");
            }
        }

        string mainWindowTitle = "PritaLio";

        public string MainWindowTitle
        {
            get
            {
                return mainWindowTitle;
            }
            set
            {
                if (mainWindowTitle == value) return;
                // The stored title always gets a "PritaLio: " prefix, so setting "C:\r.pritalio" shows
                // "PritaLio: C:\r.pritalio".
                mainWindowTitle = "PritaLio: " + value;
                OnPropertyChanged("MainWindowTitle");
            }
        }

        ResultPluginCollection resultsPluginList = new ResultPluginCollection();

        public ResultPluginCollection ResultsPluginList
        {
            get
            {
                return resultsPluginList;
            }
            set
            {
                if (resultsPluginList == value) return;
                resultsPluginList = value;
                OnPropertyChanged("ResultsPluginList");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a handler that unsubscribes between the check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
        {
            // The XAML elements must exist before anything else runs. The recent list is loaded
            // next so it is ready for binding. The log window is created here, but its tabs only
            // get their ItemsSource in Window_Loaded.
            InitializeComponent();
            LoadMainWindowConfiguration();
            outputLogWindow = new OutputLogWindow();
        }

        void About_Click(object sender, RoutedEventArgs e)
        {
            About about = new About();
            about.Owner = this;
            about.ShowDialog();
        }

        void Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        void CommandBinding_RunReport(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The status is set before the event is raised, so report handlers run with
            // "Generating report" already showing.
            WritePritaLioStatus("Generating report");
            if (OnRunReport != null)
                OnRunReport(false);
        }

        void WritePritaLioStatus(string statusText)
        {
            PritaLioStatusText = statusText;
        }

        /// <summary>
        /// A non-blank string command parameter is loaded directly; anything else opens a
        /// single-select file dialog. Unsaved changes are offered for saving first, because loading
        /// replaces the current settings.
        /// </summary>
        void CommandBinding_OpenPluginSettings(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            string filepath = e.Parameter as string;
            CheckUnsavedPluginSettings();
            List<string> filesList = new List<string>();
            if (string.IsNullOrWhiteSpace(filepath))
                OpenFilesDialog(filesList, ".pritalio", "PritaLio plugin settings files (*.pritalio)|*.pritalio", false);
            else
                filesList.Add(filepath);

            // With single select, the list holds 0 entries after a cancel or 1 after a choice. A
            // direct path also gives 1.
            if (filesList.Count == 1)
            {
                if (OnLoadPluginSettings != null)
                    OnLoadPluginSettings(filesList[0]);
            }
            // The title is refreshed even after a cancelled dialog; it then shows the unchanged
            // current file.
            UpdateMainWindowTitle();
            if (filesList.Count == 1)
            {
                WritePritaLioStatus("Loaded plugin settings");
                // The path joins the recent list only after the load event has been raised.
                RecentPritaLioSettingsFilePathCollection.Add(new RecentFileItem() { FilePath = filesList[0] });
            }
        }

        /// <summary>
        /// Appends the chosen paths to the caller's list. A cancelled or closed dialog leaves the
        /// list unchanged.
        /// </summary>
        void OpenFilesDialog(List<string> filesList, string extension, string filter, bool selectMultipleFiles)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            // Default file extension
            dlg.AddExtension = true;
            dlg.DefaultExt = extension;

            // Filter files by extension 
            dlg.Filter = filter;

            //Multiselect
            dlg.Multiselect = selectMultipleFiles;

            // Show open file dialog box 
            bool? result = dlg.ShowDialog();

            // Process open file dialog box results 
            if (result == true)
            {
                filesList.AddRange(dlg.FileNames);
            }
        }

        /// <summary>
        /// Returns the chosen path, or null when the user cancels.
        /// </summary>
        string SaveFileDialog(string extension, string filter)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            // Default file extension
            dlg.AddExtension = true;
            dlg.DefaultExt = extension;

            // Filter files by extension 
            dlg.Filter = filter;

            // Show save file dialog box 
            bool? result = dlg.ShowDialog();

            // Process save file dialog box results 
            if (result == true)
            {
                return dlg.FileName;
            }
            return null;
        }

        /// <summary>
        /// Closing is handled the same way as New: unsaved changes are offered for saving, then
        /// OnNewPluginSettings replaces the current settings.
        /// </summary>
        void CommandBinding_ClosePluginSettings(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            CheckUnsavedPluginSettings();
            if (this.OnNewPluginSettings != null)
                OnNewPluginSettings();
            UpdateMainWindowTitle();
        }

        /// <summary>
        /// Builds the title from the current file path, adding " * " when modified. For example, a
        /// modified "C:\r.pritalio" gives "PritaLio: C:\r.pritalio * " after the setter's prefix.
        /// PluginSettingsManager and its CurrentPluginSettings must both be non-null.
        /// </summary>
        void UpdateMainWindowTitle()
        {
            if (this.PluginSettingsManager.IsCurrentPluginSettingsModified)
                MainWindowTitle = this.PluginSettingsManager.CurrentPluginSettings.FilePath + " * ";
            else
                MainWindowTitle = this.PluginSettingsManager.CurrentPluginSettings.FilePath;
        }

        void CommandBinding_NewPluginSettings(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            CheckUnsavedPluginSettings();
            if (this.OnNewPluginSettings != null)
                OnNewPluginSettings();
            UpdateMainWindowTitle();
        }

        /// <summary>
        /// Reuses the current path when there is one and asks for a path only when it is null or
        /// empty. CheckUnsavedPluginSettings calls this with null sender and args, which is fine
        /// because neither is read.
        /// </summary>
        void CommandBinding_SavePluginSettings(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            string filepath = null;
            if (string.IsNullOrEmpty(this.PluginSettingsManager.CurrentPluginSettings.FilePath))
                filepath = SaveFileDialog(".pritalio", "PritaLio plugin settings files (*.pritalio)|*.pritalio");
            else
                filepath = this.PluginSettingsManager.CurrentPluginSettings.FilePath;
            if (!string.IsNullOrWhiteSpace(filepath))
            {
                if (OnSavePluginSettings != null)
                    OnSavePluginSettings(filepath);
                UpdateMainWindowTitle();
            }

            // Repeats the blank-path test so that a cancelled dialog adds no status message and no
            // recent-file entry.
            if (!string.IsNullOrWhiteSpace(filepath))
            {
                WritePritaLioStatus("Saved plugin settings");
                RecentPritaLioSettingsFilePathCollection.Add(new RecentFileItem() { FilePath = filepath });
            }
        }

        /// <summary>
        /// Always asks for a path, even when the settings already have one, so the settings can be
        /// saved under a new name.
        /// </summary>
        void CommandBinding_SaveAsPluginSettings(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            string filepath = SaveFileDialog(".pritalio", "PritaLio PluginSettings files (*.pritalio)|*.pritalio");
            if (!string.IsNullOrEmpty(filepath))
                OnSavePluginSettings(filepath);
            UpdateMainWindowTitle();

            if (!string.IsNullOrWhiteSpace(filepath))
            {
                WritePritaLioStatus("Saved plugin settings");
                RecentPritaLioSettingsFilePathCollection.Add(new RecentFileItem() { FilePath = filepath });
            }

        }

        void CommandBinding_ResetPluginSettings(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Only Yes resets; No, Cancel and closing the box all leave the settings unchanged.
            if (MessageBox.Show("Are you sure you want to reset all plugin settings to their default?", "PritaLio", MessageBoxButton.YesNoCancel) == MessageBoxResult.Yes)
            {
                if (OnResetPluginSettings != null)
                    OnResetPluginSettings();
                WritePritaLioStatus("Reset plugin settings");
            }

        }

        PluginSettingsManager pluginSettingsManager;
        public PluginSettingsManager PluginSettingsManager
        {
            get { return pluginSettingsManager; }
            // The value must not be null, because the next line subscribes to its event. The
            // subscription keeps the title in step with edits made outside this window.
            set
            {
                pluginSettingsManager = value;
                pluginSettingsManager.OnPluginSettingsModified += new PluginSettingsManager.PluginSettingsModifiedHandler(pluginSettingsManager_OnPluginSettingsModified);
            }
        }

        void pluginSettingsManager_OnPluginSettingsModified()
        {
            // Settings with no file path yet do not update the title when modified.
            if (!string.IsNullOrEmpty(this.PluginSettingsManager.CurrentPluginSettings.FilePath))
                UpdateMainWindowTitle();
        }

        /// <summary>
        /// Created once in the constructor and reused for every ShowDialog call; MainWindow_Closing
        /// calls Exit on it.
        /// </summary>
        OutputLogWindow outputLogWindow;

        #region ILogger Members

        public void StartNewLog()
        {
            OutputLogger.OutputCollection.StartNewLog();

            // After a new log is started, the tab for the last item in OutputCollection is
            // selected.
            outputLogWindow.tabControlOutput.SelectedItem = OutputLogger.OutputCollection[OutputLogger.OutputCollection.Count - 1];

        }

        public void WriteLog(string message, LogType logType)
        {
            OutputLogger.OutputCollection.WriteLogMessageToCurrentLog(message);
        }

        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The log tabs are bound here, once the main window has loaded.
            outputLogWindow.tabControlOutput.ItemsSource = OutputLogger.OutputCollection;
        }

        private void ResultPluginMinize_Click(object sender, RoutedEventArgs e)
        {
            MinimizeResultPlugin();
        }

        #region Layout methods

        /// <summary>
        /// The result pane shrinks to Auto height and collapses, and the query pane takes all the
        /// Star space. The splitter row goes to zero height, so the panes cannot be dragged in this
        /// state.
        /// </summary>
        private void MinimizeResultPlugin()
        {
            resultPluginRowDefinition.Height = new GridLength(1, GridUnitType.Auto);
            queryPluginRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            resultPluginTabControl.Visibility = System.Windows.Visibility.Collapsed;
            queryPluginTabControl.Visibility = System.Windows.Visibility.Visible;
            pluginGridSplitterRowDefinition.Height = new GridLength(0);
        }

        /// <summary>
        /// Mirror of MinimizeResultPlugin: the query pane collapses and the result pane fills the
        /// space.
        /// </summary>
        private void MinimizeQueryPlugin()
        {
            queryPluginRowDefinition.Height = new GridLength(1, GridUnitType.Auto);
            resultPluginRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            queryPluginTabControl.Visibility = System.Windows.Visibility.Collapsed;
            resultPluginTabControl.Visibility = System.Windows.Visibility.Visible;
            pluginGridSplitterRowDefinition.Height = new GridLength(0);
        }

        /// <summary>
        /// Both panes become 1* rows, which gives equal halves, and the splitter row returns to 5
        /// units so it can be dragged again.
        /// </summary>
        private void RestoreLayout()
        {
            resultPluginRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            queryPluginRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            resultPluginTabControl.Visibility = System.Windows.Visibility.Visible;
            queryPluginTabControl.Visibility = System.Windows.Visibility.Visible;
            pluginGridSplitterRowDefinition.Height = new GridLength(5);
        }

        #endregion

        /// <summary>
        /// Maximizing one pane is done by minimizing the other; QueryPluginMaximize_Click does the
        /// same the other way round.
        /// </summary>
        private void ResultPluginMaximize_Click(object sender, RoutedEventArgs e)
        {
            MinimizeQueryPlugin();
        }

        private void ResultPluginRestore_Click(object sender, RoutedEventArgs e)
        {
            RestoreLayout();
        }

        private void QueryPluginMinimize_Click(object sender, RoutedEventArgs e)
        {
            MinimizeQueryPlugin();
        }

        private void QueryPluginRestore_Click(object sender, RoutedEventArgs e)
        {
            RestoreLayout();
        }

        private void QueryPluginMaximize_Click(object sender, RoutedEventArgs e)
        {
            MinimizeResultPlugin();
        }

        private void CommandBinding_RunSelectedReport(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (OnRunReport != null)
                OnRunReport(true);
        }

        /// <summary>
        /// Ends every process matching each of the three names, one call per name.
        /// </summary>
        private void KillAll_Click(object sender, RoutedEventArgs e)
        {
            CommonFunctions.KillProcess("EXCEL");
            CommonFunctions.KillProcess("POWERPNT");
            CommonFunctions.KillProcess("DataMiner");
        }

        private void KillExcel_Click(object sender, RoutedEventArgs e)
        {
            CommonFunctions.KillProcess("EXCEL");
        }

        private void KillPPT_Click(object sender, RoutedEventArgs e)
        {
            CommonFunctions.KillProcess("POWERPNT");
        }

        private void KillDataMiner_Click(object sender, RoutedEventArgs e)
        {
            CommonFunctions.KillProcess("DataMiner");
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            CommonFunctions.LaunchEmailClient("http://intranet.example/tools/PritaLio/Lists/PritaLioHelp/AllItems.aspx");
        }

        private void Bug_Click(object sender, RoutedEventArgs e)
        {
            CommonFunctions.LaunchEmailClient("mailto:pritalio.help@example.com");
        }

        private void CommandLineHelp_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help file through the shell with its associated program; when the file is
            // missing, the user is told to reinstall.
            if (System.IO.File.Exists(Constants.CommandLineHelpFilePath))
            {
                System.Diagnostics.Process.Start(Constants.CommandLineHelpFilePath);
            }
            else
            {
                MessageBox.Show("PritaLio command line help file cannot be found. Please reinstall PritaLio.");
            }
        }

        /// <summary>
        /// Order matters. The unsaved-settings prompt comes first, then a subscriber may cancel,
        /// and only a close that is not cancelled saves the recent list and exits the log window.
        /// The save prompt therefore appears even if closing is later cancelled.
        /// </summary>
        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CheckUnsavedPluginSettings();
            if (OnMainWindowClosing != null)
                e.Cancel = OnMainWindowClosing();
            if (!e.Cancel)
            {
                SaveMainWindowConfiguration();
                outputLogWindow.Exit();
            }
        }

        /// <summary>
        /// The prompt appears only when the settings are modified and already have a file path.
        /// Modified settings with no path trigger no prompt here.
        /// </summary>
        void CheckUnsavedPluginSettings()
        {
            if (PluginSettingsManager.IsCurrentPluginSettingsModified)
                if (!string.IsNullOrEmpty(this.PluginSettingsManager.CurrentPluginSettings.FilePath))
                    if (MessageBox.Show("Plugin Settings have been modified. Do you want to save them?", "PritaLio", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        CommandBinding_SavePluginSettings(null, null);
        }

        /// <summary>
        /// The save command stays disabled until a manager is assigned, and after that it follows
        /// the modified flag.
        /// </summary>
        private void SavePluginSettingsCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            if (PluginSettingsManager != null)
                e.CanExecute = PluginSettingsManager.IsCurrentPluginSettingsModified;
            else
                e.CanExecute = false;
        }

        /// <summary>
        /// The database dialog is filled with the current server and database. On OK, four values
        /// are copied into PritaLioGlobalInformation, OnDatabaseChanged is raised, and then the
        /// bound properties are notified. If any step throws, the message box appears and the later
        /// steps are skipped, but any values already copied stay in the globals.
        /// </summary>
        private void CommandBinding_ChangeDatabase(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            DatabaseOptions databaseOptions = new DatabaseOptions();
            databaseOptions.ServerName = PritaLioGlobalInformation.ServerName;
            databaseOptions.DatabaseName = PritaLioGlobalInformation.DatabaseName;
            // This dialog is a Windows Forms dialog, so its result is compared with
            // System.Windows.Forms.DialogResult rather than a WPF bool?.
            if (System.Windows.Forms.DialogResult.OK == databaseOptions.ShowDialog())
            {
                try
                {
                    PritaLioGlobalInformation.ServerName = databaseOptions.ServerName;
                    PritaLioGlobalInformation.DatabaseName = databaseOptions.DatabaseName;
                    PritaLioGlobalInformation.ServerDescription = databaseOptions.ServerDescription;
                    PritaLioGlobalInformation.DatabaseDescription = databaseOptions.DatabaseDescription;
                    if (this.OnDatabaseChanged != null)
                        this.OnDatabaseChanged();
                    OnPropertyChanged("ServerName");
                    OnPropertyChanged("DatabaseName");
                    OnPropertyChanged("ServerDescription");
                    OnPropertyChanged("DatabaseDescription");
                }
                catch (Exception exception)
                {
                    MessageBox.Show("There was an issue connecting to the database: " + exception.Message);
                }
            }
        }

        private void OpenOutputLogButton_Click(object sender, RoutedEventArgs e)
        {
            // The owner is set before each modal show, so the log window opens over this window
            // and blocks it until closed.
            outputLogWindow.Owner = this;
            outputLogWindow.ShowDialog();
        }
    }
}
