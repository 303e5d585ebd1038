/*
 * Hosts a set of query and results plugins loaded at startup from a plugins folder through MEF,
 * and passes messages between them and an optional main window. Startup creates the folders, loads
 * the app and security configuration, and reads a plugin settings file. It then discovers,
 * initializes and subscribes to the plugins, opens the window in UI mode, and pushes each plugin
 * its saved configuration. A report runs as a relay: the first results plugin able to process
 * messages prepares a data handler, the selected query plugin retrieves the data, and its
 * Completed message is forwarded back to that results plugin. Closing the window tells the plugins
 * to close, collects their configurations and saves the settings and app configuration.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using RALNOZA.PritaLio.PritaLioInterface;
using System.Collections.Generic;
using System.Windows.Markup;
using System.Windows.Threading;

namespace RALNOZA.PritaLio
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Starts as a default instance; LoadPritaLioConfiguration replaces it only when the
        /// security file is present.
        /// </summary>
        static PritaLioSecurityConfiguration securityConfig = new PritaLioSecurityConfiguration();

        /// <summary>
        /// Filled once by LoadPlugins in PluginName order with one entry per name; that order sets
        /// the order in which plugins receive broadcasts and decides which results plugin
        /// FindSelectedResultPlugin returns.
        /// </summary>
        List<QueryPlugin> queryPluginColl = new List<QueryPlugin>();
        List<ResultsPlugin> resultsPluginColl = new List<ResultsPlugin>();

        /// <summary>
        /// Holds the current plugin settings that each plugin's Configuration is looked up in and
        /// written back to; the main window gets this same instance.
        /// </summary>
        private PluginSettingsManager pluginSettingsManager = new PluginSettingsManager();
        /// <summary>
        /// Stays null until LoadMainWindow points it at the window, so StartNewLog and WriteLog do
        /// nothing outside UI mode.
        /// </summary>
        private ILogger logger;
        /// <summary>
        /// Only created in UI mode; every use here is guarded by a mode check or a null check.
        /// </summary>
        private MainWindow mainWindow;
        private PritaLioConfig pritaLioConfig = new PritaLioConfig();

        public static PritaLioSecurityConfiguration SecurityConfig
        {
            get { return App.securityConfig; }
            set { App.securityConfig = value; }
        }

        /// <summary>
        /// The status text written by LoadPluginConfigurations is only shown because the window
        /// already exists by then; WritePritaLioStatus drops messages while mainWindow is null.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            CreatePritaLioDirectories();
            LoadPritaLioConfiguration();

            // Exactly one argument is taken as a settings file path; no arguments, or more than
            // one, fall back to the default settings path.
            if (e.Args.Length == 1)
            {
                // there is a plugin. xml provided
                // Need to call this befpre initializing the plugins because each plugin loads their own configuration
                // during initialization
                LoadPluginSettingsFromConfigFile(e.Args[0]);
            }
            else
            {
                LoadPluginSettingsFromConfigFile();
            }

            LoadPlugins();
            // Initialize is sent before the event handlers are attached, so any message, log or
            // status event a plugin raises while initializing reaches no handler here.
            InitializePlugins();
            SubscribeToPluginMessages();

            if (Constants.PritaLioMode == PritaLioModes.UI)
            { LoadMainWindow(); }

            LoadPluginConfigurations();
        }

        private void LoadPritaLioConfiguration()
        {
            // Replaces the field's default instance with whatever PritaLioConfig.Load returns;
            // SavePritaLioConfiguration writes this instance back on close.
            this.pritaLioConfig = PritaLioConfig.Load();
            string securityConfigPath = Path.Combine(Constants.ApplicationFolderPath, "PritaLioConfig.bin");
            if (File.Exists(securityConfigPath))
            {
                // The security configuration is only replaced when the file exists; otherwise the
                // default instance created in the static field stays in use and EnableFullPritalio is
                // left unchanged.
                App.SecurityConfig = PritaLioSecurityConfiguration.Load();
                Constants.EnableFullPritalio = App.SecurityConfig.EnableFullPritaLio;
            }
        }

        /// <summary>
        /// Must run before LoadPlugins, because the DirectoryCatalog there is built over the
        /// plugins folder and needs it to exist.
        /// </summary>
        private void CreatePritaLioDirectories()
        {
            if (!Directory.Exists(Constants.PritaLioDataPath))
            { Directory.CreateDirectory(Constants.PritaLioDataPath); }

            if (!Directory.Exists(Constants.PluginsFolderPath))
            {
                Directory.CreateDirectory(Constants.PluginsFolderPath);
            }
        }

        private void LoadPluginConfigurations()
        {
            WritePritaLioStatus("Loading last saved plugin settings");

            // Each plugin's Configuration is set before the LoadSettings message, so the plugin
            // can apply the configuration it was just given when it handles that message.
            queryPluginColl.ForEach((queryPlugin) =>
            {
                queryPlugin.Configuration = this.pluginSettingsManager.CurrentPluginSettings.FindPluginConfiguration(queryPlugin.PluginName);

                queryPlugin.MessageFromPritaLio(new PritaLioMessage() { MessageType = PritaLioMessageType.LoadSettings });
            });

            resultsPluginColl.ForEach((resultPlugin) =>
               {
                   resultPlugin.Configuration = this.pluginSettingsManager.CurrentPluginSettings.FindPluginConfiguration(resultPlugin.PluginName);
                   resultPlugin.MessageFromPritaLio(new PritaLioMessage() { MessageType = PritaLioMessageType.LoadSettings });
               });

            WritePritaLioStatus("Loading sucessful");
        }

        private void LoadPluginSettingsFromConfigFile()
        {
            LoadPluginSettingsFromConfigFile(Constants.PluginSettingsMainConfigPath);
        }

        /// <summary>
        /// A missing file is skipped without any message, leaving whatever settings the manager
        /// already holds.
        /// </summary>
        private void LoadPluginSettingsFromConfigFile(string pluginSettingsFilePath)
        {
            if (File.Exists(pluginSettingsFilePath))
            { this.pluginSettingsManager.LoadPluginSettings(pluginSettingsFilePath); }
        }

        /// <summary>
        /// Both kinds of plugin share the message, log and message-box handlers; only the status
        /// handler differs, so each kind writes to its own status field on the window.
        /// </summary>
        private void SubscribeToPluginMessages()
        {
            queryPluginColl.ForEach((queryPlugin) =>
            {
                queryPlugin.OnMessageToPritaLio += MessageFromPlugin;
                queryPlugin.OnWriteLog += Plugin_OnWriteLog;
                queryPlugin.OnShowMessage += Plugin_OnShowMessage;
                queryPlugin.OnWriteStatus += QueryPlugin_OnWriteStatus;
            });

            resultsPluginColl.ForEach((resultPlugin) =>
                {
                    resultPlugin.OnMessageToPritaLio += MessageFromPlugin;
                    resultPlugin.OnWriteLog += Plugin_OnWriteLog;
                    resultPlugin.OnShowMessage += Plugin_OnShowMessage;
                    resultPlugin.OnWriteStatus += ResultPlugin_OnWriteStatus;
                });
        }

        /// <summary>
        /// The sending plugin's configuration is ignored; the latest message from any query plugin
        /// overwrites the previous one.
        /// </summary>
        private void QueryPlugin_OnWriteStatus(PluginConfiguration pluginInfo, string message)
        {
            if (Constants.PritaLioMode == PritaLioModes.UI)
            {
                this.mainWindow.QueryPluginStatusText = message;
            }
        }

        private void ResultPlugin_OnWriteStatus(PluginConfiguration pluginInfo, string message)
        {
            if (Constants.PritaLioMode == PritaLioModes.UI)
            {
                this.mainWindow.ResultPluginStatusText = message;
            }
        }

        private void Plugin_OnShowMessage(PluginConfiguration pluginInfo, string message)
        {
            ShowMessage(message, pluginInfo.PluginName);
        }

        /// <summary>
        /// Outside UI mode the message is dropped; an empty senderName gives a box with a blank
        /// caption.
        /// </summary>
        private void ShowMessage(string message, string senderName = "")
        {
            if (Constants.PritaLioMode == PritaLioModes.UI)
            {
                MessageBox.Show(message, senderName);
            }
        }

        /// <summary>
        /// The plugin's identity is not passed on; only the text and log type reach the logger.
        /// </summary>
        private void Plugin_OnWriteLog(PluginConfiguration pluginInfo, string message, LogType logType = LogType.Info)
        {
            WriteLog(message, logType);
        }

        private void StartNewLog()
        {
            if (this.logger != null)
            { this.logger.StartNewLog(); }
        }

        private void WriteLog(string message, LogType logType)
        {
            if (this.logger != null)
            { this.logger.WriteLog(message, logType); }
        }

        /// <summary>
        /// A null message is ignored, as is StatusUpdate; message types without a case here are
        /// also ignored.
        /// </summary>
        private void MessageFromPlugin(PluginConfiguration pluginInfo, PritaLioMessage msg)
        {
            if (msg != null)
            {
                switch (msg.MessageType)
                {
                    case PritaLioMessageType.StatusUpdate:
                        break;
                    case PritaLioMessageType.ConfigChanged:
                        // Marks the settings as modified; nothing is written until a save path
                        // runs.
                        pluginSettingsManager.IsCurrentPluginSettingsModified = true;
                        break;
                    case PritaLioMessageType.Completed:
                        // Completed with no data ends the relay silently, and no status is
                        // written.
                        if (!msg.IsDataNull())
                        {
                            // data exists
                            ResultsPlugin selectedResultPlugin = this.FindSelectedResultPlugin();
                            if (selectedResultPlugin != null)
                            {
                                // The query plugin's data and arguments go unchanged into a
                                // DataGeneric message to the first results plugin with
                                // CanProcessMessages, the same plugin RunReport set up.
                                SendMessageToPlugin(selectedResultPlugin, PritaLioMessageType.DataGeneric, msg.GetDataInType<object>(), (Dictionary<string, object>)msg.Arguments);

                                WritePritaLioStatus("Generating report");
                            }
                        }
                        break;
                    case PritaLioMessageType.DataGeneric:
                        // A DataGeneric message sent by a plugin starts a fresh run of the whole
                        // report relay.
                        RunReport();
                        break;
                }
            }
        }

        private void InitializePlugins()
        {
            // One message instance is reused for every plugin, so a change one plugin makes to it
            // is seen by the plugins after it.
            PritaLioMessage initializeMessage = new PritaLioMessage { MessageType = PritaLioMessageType.Initialize };

            queryPluginColl.ForEach((queryPlugin) => queryPlugin.MessageFromPritaLio(initializeMessage));

            resultsPluginColl.ForEach((resultPlugin) => resultPlugin.MessageFromPritaLio(initializeMessage));
        }

        private void LoadMainWindow()
        {
            this.mainWindow = new MainWindow();
            // Set before the plugin lists are filled and before Show, so code that reads
            // Constants.MainWindow gets this window from here on.
            Constants.MainWindow = this.mainWindow;
            InitializeMainWindowWithPlugins();
            this.mainWindow.OnRunReport += new MainWindow.RunReportEventHandler(mainWindow_OnRunReport);
            this.mainWindow.OnLoadPluginSettings += new Action<string>(mainWindow_OnLoadPluginSettings);
            this.mainWindow.OnNewPluginSettings += new MainWindow.NewPluginSettingsEventHandler(mainWindow_OnNewPluginSettings);
            this.mainWindow.OnResetPluginSettings += new MainWindow.ResetPluginSettingsEventHandler(mainWindow_OnResetPluginSettings);
            this.mainWindow.OnSavePluginSettings += new Action<string>(mainWindow_OnSavePluginSettings);
            this.mainWindow.PluginSettingsManager = pluginSettingsManager;
            this.mainWindow.OnMainWindowClosing += new Func<bool>(mainWindow_OnClosing);
            this.mainWindow.OnDatabaseChanged += new MainWindow.DatabaseChangedEventHandler(mainWindow_OnDatabaseChanged);

            this.mainWindow.Show();

            // The window doubles as the logger, which is why logging only works in UI mode.
            this.logger = this.mainWindow;
        }

        private void mainWindow_OnDatabaseChanged()
        {
            SendMessageToAllQueryPlugins(PritaLioMessageType.DatabaseChanged);
            SendMessageToAllResultPlugins(PritaLioMessageType.DatabaseChanged);
        }

        /// <summary>
        /// Order here is close, collect configurations, save plugin settings to the main config
        /// path, then save the app configuration; the return value is false.
        /// </summary>
        private bool mainWindow_OnClosing()
        {
            bool isReportRunning = false;

            SendClosePluginMessage();
            SavePluginConfigurations();

            SaveCurrentPluginSettings();
            SavePritaLioConfiguration();

            return isReportRunning;
        }

        private void SavePritaLioConfiguration()
        {
            PritaLioConfig.Save(pritaLioConfig);
        }

        private void mainWindow_OnSavePluginSettings(string filePath)
        {
            // Collecting configurations first makes the written file reflect each plugin's current
            // state rather than what was last loaded.
            SavePluginConfigurations();
            this.pluginSettingsManager.SaveCurrentPluginSettings(filePath);

            // Show message on the UI
            ShowMessage("Plugin settings have been saved to " + this.pluginSettingsManager.CurrentPluginSettings.FilePath, "PritaLio");
        }

        private void mainWindow_OnResetPluginSettings()
        {
            this.pluginSettingsManager.ResetCurrentPluginSettings();
            // After the manager resets its settings, each plugin gets ResetConfig to reset its own
            // state to match.
            ResetPluginConfigurations();
        }

        private void mainWindow_OnNewPluginSettings()
        {
            this.pluginSettingsManager.CreateNewPluginSettings();
            ResetPluginConfigurations();
        }

        private void mainWindow_OnLoadPluginSettings(string filePath)
        {
            // Loading a file alone does not change the plugins; LoadPluginConfigurations hands
            // each one its entry from the new settings.
            this.pluginSettingsManager.LoadPluginSettings(filePath);
            LoadPluginConfigurations();
        }

        private void InitializeMainWindowWithPlugins()
        {
            queryPluginColl.ForEach(queryPlugin => this.mainWindow.QueryPluginList.Add(queryPlugin));

            resultsPluginColl.ForEach(resultPlugin => this.mainWindow.ResultsPluginList.Add(resultPlugin));
        }

        private void mainWindow_OnRunReport(bool useSelectedResultPlugins)
        {
            // The flag is not passed on; RunReport picks its results plugin by itself.
            RunReport();
        }

        /// <summary>
        /// Needs both a query plugin with IsSelected and a results plugin with CanProcessMessages;
        /// if either is missing the user is told and nothing else happens, and no new log is
        /// started.
        /// </summary>
        public void RunReport()
        {
            WritePritaLioStatus("Starting report generation");

            PritaLioMessage setupReportMessage = new PritaLioMessage() { MessageType = PritaLioMessageType.DataHandler };
            PritaLioMessage getReportMessage = new PritaLioMessage { MessageType = PritaLioMessageType.DataRetrieval };

            QueryPlugin selectedQueryPlugin = GetSelectedQueryPlugin();
            ResultsPlugin selectedResultPlugin = this.FindSelectedResultPlugin();

            if (selectedResultPlugin == null || selectedQueryPlugin == null)
            {
                this.ShowMessage("No query or result plugin selected to run report", "");
                return;
            }

            this.StartNewLog();
            selectedResultPlugin.MessageFromPritaLio(setupReportMessage);
            // Relies on the results plugin having put its data into setupReportMessage while
            // handling it, since the same message object is read back right after the call.
            getReportMessage.Data = setupReportMessage.GetDataInType<object>();
            selectedQueryPlugin.MessageFromPritaLio(getReportMessage);

            // Only reports that the request was sent; the query result arrives later as a
            // Completed message through MessageFromPlugin.
            WritePritaLioStatus("Getting query data");
        }

        /// <summary>
        /// With true, every results plugin that can process messages is returned; with false, a
        /// one-element list holding the first IsSelected plugin, or a null element when none is
        /// selected.
        /// </summary>
        private IEnumerable<ResultsPlugin> GetSelectedResultPlugins(bool useSelectedResultPlugins)
        {
            if (useSelectedResultPlugins)
            {
                return resultsPluginColl.FindAll((resultPlugin) => resultPlugin.CanProcessMessages);
            }
            else
            {
                ResultsPlugin selectedResultPlugin = resultsPluginColl.Find((rp) => rp.IsSelected);
                return new List<ResultsPlugin>() { selectedResultPlugin };
            }
        }

        private ResultsPlugin FindSelectedResultPlugin()
        {
            // Picks by CanProcessMessages, not IsSelected, and returns the first match in name
            // order, or null when none can process messages.
            return this.resultsPluginColl.FirstOrDefault<ResultsPlugin>((rp) => rp.CanProcessMessages);
        }

        private QueryPlugin GetSelectedQueryPlugin()
        {
            // First query plugin in name order with IsSelected, or null when none is selected.
            return queryPluginColl.Find((qp) => qp.IsSelected);
        }

        private ResultsPlugin GetSelectedResultPlugin()
        {
            return resultsPluginColl.Find((rp) => rp.IsSelected);
        }

        private void SendMessageToAllResultPlugins(PritaLioMessageType messageType, object data = null)
        {
            SendMessageToManyPlugins(this.resultsPluginColl, messageType, data);
        }

        private void SendMessageToAllQueryPlugins(PritaLioMessageType messageType, object data = null)
        {
            SendMessageToManyPlugins(this.queryPluginColl, messageType, data);
        }

        private void SendMessageToManyPlugins(IEnumerable<BasePlugin> basePluginCollection, PritaLioMessageType messageType, object data)
        {
            basePluginCollection.ForEach((basePlugin) =>
            {
                SendMessageToPlugin(basePlugin, messageType, data);
            });
        }

        private void SendMessageToPlugin(BasePlugin basePlugin, PritaLioMessageType messageType, object data, Dictionary<string, object> argument = null)
        {
            // A fresh message is built for each plugin, unlike InitializePlugins, so plugins never
            // share one instance here.
            PritaLioMessage msg = new PritaLioMessage { MessageType = messageType, Data = data, Arguments = argument };
            basePlugin.MessageFromPritaLio(msg);
        }

        private void LoadPlugins()
        {
            // Only .dll files directly in the plugins folder are scanned for exports of the two
            // plugin types.
            DirectoryCatalog directoryCatalog = new DirectoryCatalog(Constants.PluginsFolderPath, "*.dll");

            var container = new CompositionContainer(directoryCatalog);
            var queryPlugins = container.GetExportedValues<QueryPlugin>();
            var resultPlugins = container.GetExportedValues<ResultsPlugin>();

            // Sorting before the name check keeps the first export of each name; exports named
            // Beta, Alpha, Beta give the list Alpha, Beta.
            queryPlugins.OrderBy(plugin => plugin.PluginName).ToList().ForEach((queryPlugin) =>
            {
                if (!queryPluginColl.Any(plugin => plugin.PluginName == queryPlugin.PluginName))
                    queryPluginColl.Add(queryPlugin);
            });

            resultPlugins.OrderBy(plugin => plugin.PluginName).ToList().ForEach((resultPlugin) =>
            {
                if (!resultsPluginColl.Any(plugin => plugin.PluginName == resultPlugin.PluginName))
                    resultsPluginColl.Add(resultPlugin);
            });
        }

        private void SendClosePluginMessage()
        {
            queryPluginColl.ForEach((queryPlugin) => queryPlugin.MessageFromPritaLio(new PritaLioMessage { MessageType = PritaLioMessageType.Close }));
            resultsPluginColl.ForEach((resultPlugin) => resultPlugin.MessageFromPritaLio(new PritaLioMessage { MessageType = PritaLioMessageType.Close }));
        }

        private void ResetPluginConfigurations()
        {
            queryPluginColl.ForEach((queryPlugin) => queryPlugin.MessageFromPritaLio(new PritaLioMessage { MessageType = PritaLioMessageType.ResetConfig }));

            resultsPluginColl.ForEach((resultPlugin) => resultPlugin.MessageFromPritaLio(new PritaLioMessage { MessageType = PritaLioMessageType.ResetConfig }));
        }

        private void SavePluginConfigurations()
        {
            List<PluginConfiguration> newPluginConfigurations = new List<PluginConfiguration>();

            // ConfigRequest asks each plugin to refresh its Configuration, which is read right
            // after the call, so the update has to happen while the message is being handled.
            SendMessageToAllQueryPlugins(PritaLioMessageType.ConfigRequest);
            SendMessageToAllResultPlugins(PritaLioMessageType.ConfigRequest);

            queryPluginColl.ForEach(queryPlugin => newPluginConfigurations.Add(queryPlugin.Configuration));
            resultsPluginColl.ForEach(resultPlugin => newPluginConfigurations.Add(resultPlugin.Configuration));

            // Query plugin configurations come first, then results ones, each in list order.
            this.pluginSettingsManager.CurrentPluginSettings.UpdatePluginConfigurations(newPluginConfigurations);
        }

        private void SaveCurrentPluginSettings()
        {
            this.pluginSettingsManager.SaveCurrentPluginSettings(Constants.PluginSettingsMainConfigPath);
        }

        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Shown only in UI mode; marking the exception handled keeps the dispatcher and
            // application running afterwards.
            ShowMessage("An unknown error has occurred. Please close current PritaLio30 and launch new PritaLio30 to generate report again." + Environment.NewLine + ExceptionToString(e.Exception));
            e.Handled = true;
        }

        /// <summary>
        /// Recurses down the inner-exception chain; an exception "A" with inner "B" yields "A",
        /// newline, "B", newline, since the final null adds an empty string.
        /// </summary>
        private string ExceptionToString(Exception ex)
        {
            if (ex != null)
            {
                return ex.Message + Environment.NewLine + ExceptionToString(ex.InnerException);
            }
            else
            { return ""; }
        }

        private void WritePritaLioStatus(string message)
        {
            // Both checks are needed because the window is only created partway through startup
            // and never outside UI mode.
            if (Constants.PritaLioMode == PritaLioModes.UI && this.mainWindow != null)
            {
                this.mainWindow.PritaLioStatusText = message;
            }
        }
    }
}
