/*
 * PritaLioCore loads query and result plugins from the plugins folder, keeps one instance per
 * plugin name, and talks to them only through PritaLioMessage objects. Plugin events come back
 * through MessageFromPlugin and the status, log and show-message handlers, which re-raise them as
 * this class's own events or pass them to Logger. A report run goes like this: RunReport sends
 * IntializeResults to the result plugin and passes its Data on to the selected query plugin in a
 * GetData message. The query plugin later answers with ProcessCompleted, which is forwarded as
 * HandleResult. LoadPlugins must run before the methods that initialize, subscribe to, configure
 * or message plugins, because those only walk the two collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.PritaLio.PritaLioInterface;
using System.IO;

namespace RALNOZA.PritaLio.Core
{
    public class PritaLioCore
    {
        /// <summary>
        /// Filled only by LoadPlugins. Plugin names are unique within each list, and the lists are
        /// sorted by name as of the first load.
        /// </summary>
        private List<QueryPlugin> queryPluginColl = new List<QueryPlugin>();
        private List<ResultsPlugin> resultsPluginColl = new List<ResultsPlugin>();
        /// <summary>
        /// Shared store for plugin configurations. LoadPluginConfigurations reads
        /// CurrentPluginSettings from it and SavePluginConfigurations writes into it.
        /// </summary>
        private PluginSettingsManager pluginSettingsManager = new PluginSettingsManager();
        /// <summary>
        /// LoadPritaLioConfiguration replaces this whole object, so a reference taken from
        /// PritaLioConfiguration before a reload still points to the old instance.
        /// </summary>
        private PritaLioConfig pritaLioConfig = new PritaLioConfig();
        public PritaLioCore()
        {

        }
        /// <summary>
        /// Static, so one security configuration is shared by every PritaLioCore instance.
        /// </summary>
        private static PritaLioSecurityConfiguration securityConfig = new PritaLioSecurityConfiguration();
        public static PritaLioSecurityConfiguration SecurityConfig
        {
            get { return securityConfig; }
            set { securityConfig = value; }
        }
        /// <summary>
        /// These events, like OnShowMessage, are raised only when a handler is attached; with no
        /// subscriber the text is dropped.
        /// </summary>
        public event Action<string> OnQueryPluginWriteStatus;
        public event Action<string> OnResultPluginWriteStatus;
        public event Action<string> OnWritePritaLioStatus;
        /// <summary>
        /// The arguments are the message and the sender name. The sender name is empty for messages
        /// the core raises itself and is the plugin's name for messages forwarded from plugins.
        /// </summary>
        public event Action<string, string> OnShowMessage;
        /// <summary>
        /// Optional. WriteLog and StartNewLog do nothing while it is null.
        /// </summary>
        public ILogger Logger { get; set; }
        public PritaLioConfig PritaLioConfiguration
        {
            get { return this.pritaLioConfig; }
        }
        public PluginSettingsManager PluginSettingsMgr
        {
            get { return this.pluginSettingsManager; }
        }
        public List<QueryPlugin> QueryPluginColl { get { return this.queryPluginColl; } }
        public List<ResultsPlugin> ResultsPluginColl { get { return this.resultsPluginColl; } }
        /// <summary>
        /// Set to true only while handling CommandLineParameters with a "ResultPluginMessage"
        /// argument, and never reset in this class. Once set, every RunReport skips the query
        /// plugin.
        /// </summary>
        private bool ignoreQueryPluginProcess;
        public bool IgnoreQueryPluginProcess { get { return this.ignoreQueryPluginProcess; } }
        public void LoadPritaLioConfiguration()
        {
            // Replaces the whole config object, not individual values.
            pritaLioConfig = PritaLioConfig.Load();
            // The security file is read only in UI mode and only when PritaLioConfig.bin exists;
            // otherwise the static SecurityConfig keeps its current value and EnableFullPritalio is
            // not changed.
            if (Constants.PritaLioMode == PritaLioModes.UI)
            {
                var pathToFile = Path.Combine(Constants.ApplicationFolderPath, "PritaLioConfig.bin");
                if (File.Exists(pathToFile))
                {
                    SecurityConfig = PritaLioSecurityConfiguration.Load();
                    Constants.EnableFullPritalio = SecurityConfig.EnableFullPritaLio;
                }
            }
        }

        /// <summary>
        /// Plugins are added in name order and a name already in the list is skipped, so calling
        /// this again adds only new names. For exports named B, A and A, the list becomes [A, B].
        /// Because OrderBy is stable, the first exported A is the one kept.
        /// </summary>
        public void LoadPlugins()
        {
            var pluginLoader = new MefPluginLoader();
            pluginLoader.Load(Constants.PluginsFolderPath);
            var loadedQueryPlugins = pluginLoader.GetExportedValues<QueryPlugin>();
            var loadedResultPlugins = pluginLoader.GetExportedValues<ResultsPlugin>();
            foreach (var queryPlugin in loadedQueryPlugins.OrderBy(plugin => plugin.PluginName).ToList())
            {
                if (!queryPluginColl.Any(plugin => plugin.PluginName == queryPlugin.PluginName))
                {
                    queryPluginColl.Add(queryPlugin);
                }
            }
            foreach (var resultPlugin in loadedResultPlugins.OrderBy(plugin => plugin.PluginName).ToList())
            {
                if (!resultsPluginColl.Any(plugin => plugin.PluginName == resultPlugin.PluginName))
                {
                    resultsPluginColl.Add(resultPlugin);
                }
            }
        }

        /// <summary>
        /// One message instance is shared by every plugin. All query plugins receive it before any
        /// result plugin does.
        /// </summary>
        public void InitializePlugins()
        {
            var initializeMessage = new PritaLioMessage() { MessageType = PritaLioMessageType.Initialize };
            queryPluginColl.ForEach(queryPlugin => { queryPlugin.MessageFromPritaLio(initializeMessage); });
            resultsPluginColl.ForEach(resultPlugin => { resultPlugin.MessageFromPritaLio(initializeMessage); });
        }
        /// <summary>
        /// Each call attaches every handler again. Calling it twice would make each plugin event
        /// reach its handler twice.
        /// </summary>
        public void SubscribeToPluginMessages()
        {
            queryPluginColl.ForEach(queryPlugin =>
            {
                queryPlugin.OnMessageToPritaLio += MessageFromPlugin;
                queryPlugin.OnWriteLog += Plugin_OnWriteLog;
                queryPlugin.OnShowMessage += Plugin_OnShowMessage;
                queryPlugin.OnWriteStatus += QueryPlugin_OnWriteStatus;
            });
            resultsPluginColl.ForEach(resultPlugin =>
            {
                resultPlugin.OnMessageToPritaLio += MessageFromPlugin;
                resultPlugin.OnWriteLog += Plugin_OnWriteLog;
                resultPlugin.OnShowMessage += Plugin_OnShowMessage;
                resultPlugin.OnWriteStatus += ResultPlugin_OnWriteStatus;
            });
            // Help text is written with Console.WriteLine, so plugin help requests are hooked up
            // only in command-line mode.
            if (Constants.PritaLioMode == PritaLioModes.Command)
            {
                queryPluginColl.ForEach(queryPlugin =>
                {
                    queryPlugin.OnShowHelp += ShowHelp;
                });
                resultsPluginColl.ForEach(resultPlugin =>
                {
                    resultPlugin.OnShowHelp += ShowHelp;
                });
            }
        }

        /// <summary>
        /// The plugin's name becomes the sender name passed to OnShowMessage.
        /// </summary>
        void Plugin_OnShowMessage(PluginConfiguration pluginInfo, string message)
        {
            ShowMessage(message, pluginInfo.PluginName);
        }
        private void QueryPlugin_OnWriteStatus(PluginConfiguration pluginInfo, string message)
        {
            WriteQueryPritaLioStatus(message);
        }
        private void WriteQueryPritaLioStatus(string message)
        {
            if (OnQueryPluginWriteStatus != null)
            {
                OnQueryPluginWriteStatus(message);
            }
        }
        private void ResultPlugin_OnWriteStatus(PluginConfiguration pluginInfo, string message)
        {
            WriteResultPritaLioStatus(message);
        }
        private void WriteResultPritaLioStatus(string message)
        {
            if (OnResultPluginWriteStatus != null)
            {
                OnResultPluginWriteStatus(message);
            }
        }
        /// <summary>
        /// Central dispatcher for plugin-raised messages. A null message and any unlisted message
        /// type are ignored.
        /// </summary>
        private void MessageFromPlugin(PluginConfiguration pluginInfo, PritaLioMessage msg)
        {
            if (msg != null)
            {
                switch (msg.MessageType)
                {
                    // Results go to the first result plugin with CanProcessMessages, not to the
                    // one with IsSelected, together with the query's Arguments. If Data is null or
                    // no plugin can process, nothing is sent and no status is written.
                    case PritaLioMessageType.ProcessCompleted:
                        if (!msg.IsDataNull())
                        {
                            var resultPlugin = FindSelectedResultPlugin();
                            if (resultPlugin != null)
                            {
                                SendMessageToPlugin(resultPlugin, PritaLioMessageType.HandleResult, msg.GetDataInType<object>(), msg.Arguments);
                                WritePritaLioStatus("Generating report");
                            }
                        }
                        break;
                    // A plugin raising HandleResult starts a complete new report run.
                    case PritaLioMessageType.HandleResult:
                        this.RunReport();
                        break;
                    // Only marks the settings as changed; nothing is saved here.
                    case PritaLioMessageType.PluginSettingsModified:
                        this.pluginSettingsManager.IsCurrentPluginSettingsModified = true;
                        break;
                    // Each message names one plugin under the "PluginObject" key, which is read
                    // without a presence check whenever Arguments is set. A query plugin match is
                    // selected. A result plugin match is both selected and allowed to process
                    // messages.
                    case PritaLioMessageType.CommandLineParameters:
                        { if (msg.Arguments != null)
                            {
                                if (queryPluginColl.Any(plugin => plugin.PluginName == msg.Arguments["PluginObject"].ToString()))
                                {
                                    (queryPluginColl.Where(plugin => plugin.PluginName == msg.Arguments["PluginObject"].ToString()).First()).IsSelected = true;
                                }
                                if (resultsPluginColl.Any(plugin => plugin.PluginName == msg.Arguments["PluginObject"].ToString()))
                                {
                                    (resultsPluginColl.Where(plugin => plugin.PluginName == msg.Arguments["PluginObject"].ToString()).First()).IsSelected = true;
                                    (resultsPluginColl.Where(plugin => plugin.PluginName == msg.Arguments["PluginObject"].ToString()).First()).CanProcessMessages = true;
                                }
                                if (msg.Arguments.ContainsKey("ResultPluginMessage"))
                                {
                                    ignoreQueryPluginProcess = true;
                                }
                            }
                            // This check runs after every CommandLineParameters message, even one
                            // with null Arguments, so selections build up across messages.
                            // Example: two messages naming query plugins A and B leave two
                            // selected, and the second message triggers the error.
                            if (queryPluginColl.Count(qp => qp.IsSelected) > 1 || resultsPluginColl.Count(rp => rp.CanProcessMessages) > 1)
                            {
                                ShowMessage("More than one plugin parameters present, Please reenter");
                                if (Constants.PritaLioMode == PritaLioModes.Command)
                                {
                                    CommonFunctions.ClosePritaLioInCommandLineMode();
                                }
                            }
                            break; 
                        }
                    // In command-line mode bad arguments end the program after the message is
                    // shown, and so does the duplicate-plugin case above.
                    case PritaLioMessageType.InvalidCommandLineArguments:
                        ShowMessage("Error in processing command line Arguments");
                        if (Constants.PritaLioMode == PritaLioModes.Command)
                        {
                            CommonFunctions.ClosePritaLioInCommandLineMode();
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        private void WritePritaLioStatus(string message)
        {
            if (OnWritePritaLioStatus != null)
            {
                OnWritePritaLioStatus(message);
            }
        }
        /// <summary>
        /// The plugin information is not used; only the text and log type reach Logger.
        /// </summary>
        void Plugin_OnWriteLog(PluginConfiguration pluginInfo, string message, LogType logType = LogType.IMainLog)
        {
            WriteLog(message, logType);
        }
        public void WriteLog(string message, LogType logType)
        {
            if (Logger != null)
            {
                Logger.WriteLog(message, logType);
            }
        }
        /// <summary>
        /// The core's own help text is printed first. Each plugin then gets ShowCommandHelp and can
        /// reply through OnShowHelp, which is hooked up only in command-line mode.
        /// </summary>
        public void NotifyPluginsToShowCmdHelp()
        {
            ShowHelp(PritaLioCommandLineHelpString.CommandLineHelpFile);
            queryPluginColl.ForEach(queryPlugin => { queryPlugin.MessageFromPritaLio(new PritaLioMessage() { MessageType = PritaLioMessageType.ShowCommandHelp }); });
            resultsPluginColl.ForEach(resultPlugin => { resultPlugin.MessageFromPritaLio(new PritaLioMessage() { MessageType = PritaLioMessageType.ShowCommandHelp }); });
        }
        /// <summary>
        /// Null or empty help text is skipped. The leading newline separates each help block on the
        /// console.
        /// </summary>
        private void ShowHelp(string message)
        {
            if (String.IsNullOrEmpty(message) == false)
            {
                Console.WriteLine("\n" + message);
            }
        }
        public void LoadPluginSettingsFromConfigFile()
        {
            LoadPluginSettingsFromConfigFile(Constants.PluginSettingsMainConfigPath);
        }
        /// <summary>
        /// A missing file leaves the manager's current settings untouched, with no error or status.
        /// </summary>
        public void LoadPluginSettingsFromConfigFile(string pluginSettingsFilePath)
        {
            if (File.Exists(pluginSettingsFilePath))
            {
                pluginSettingsManager.LoadPluginSettings(pluginSettingsFilePath);
            }
        }
        /// <summary>
        /// Each plugin's Configuration is assigned before its LoadConfiguration message, so the
        /// plugin can read it while handling that message. "Loading sucessful" is written whatever
        /// the plugins did.
        /// </summary>
        public void LoadPluginConfigurations()
        {
            WritePritaLioStatus("Loading last saved plugin settings");
            queryPluginColl.ForEach(queryPlugin =>
            {
                queryPlugin.Configuration = pluginSettingsManager.CurrentPluginSettings.FindPluginConfiguration(queryPlugin.PluginName);
                queryPlugin.MessageFromPritaLio(new PritaLioMessage() { MessageType = PritaLioMessageType.LoadConfiguration });
            });
            resultsPluginColl.ForEach(resultPlugin =>
            {
                resultPlugin.Configuration = pluginSettingsManager.CurrentPluginSettings.FindPluginConfiguration(resultPlugin.PluginName);
                resultPlugin.MessageFromPritaLio(new PritaLioMessage() { MessageType = PritaLioMessageType.LoadConfiguration });
            });
            WritePritaLioStatus("Loading sucessful");
        }
        /// <summary>
        /// Returns the first plugin with IsSelected, or null if none is selected.
        /// </summary>
        public QueryPlugin GetSelectedQueryPlugin()
        {
            return queryPluginColl.Find(qp => qp.IsSelected == true);
        }
        /// <summary>
        /// Uses IsSelected, whereas report runs pick the result plugin by CanProcessMessages
        /// through FindSelectedResultPlugin. The two can return different plugins.
        /// </summary>
        public ResultsPlugin GetSelectedResultPlugin()
        {
            return resultsPluginColl.Find(rp => rp.IsSelected == true);
        }
        public void SendMessageToAllResultPlugins(PritaLioMessageType messageType, object data = null)
        {
            SendMessageToManyPlugins(resultsPluginColl, messageType, data);
        }
        public void SendMessageToAllQueryPlugins(PritaLioMessageType messageType, object data = null)
        {
            SendMessageToManyPlugins(queryPluginColl, messageType, data);
        }
        /// <summary>
        /// The typed plugin lists are passed in as IEnumerable&lt;BasePlugin&gt;. Each plugin is
        /// sent its own new message carrying the same data object.
        /// </summary>
        public void SendMessageToManyPlugins(IEnumerable<BasePlugin> basePluginCollection, PritaLioMessageType messageType, object data)
        {
            basePluginCollection.ForEach(basePlugin =>
            {
                SendMessageToPlugin(basePlugin, messageType, data);
            });
        }
        /// <summary>
        /// A fresh message is built per call. Arguments stays null unless a dictionary is supplied.
        /// </summary>
        public void SendMessageToPlugin(BasePlugin basePlugin, PritaLioMessageType messageType, object data, Dictionary<string, object> argument = null)
        {
            var message = new PritaLioMessage()
            {
                MessageType = messageType,
                Data = data,
                Arguments = argument
            };
            basePlugin.MessageFromPritaLio(message);
        }
        /// <summary>
        /// Ignores IsSelected and returns the first plugin allowed to process messages, in list
        /// order, or null.
        /// </summary>
        public ResultsPlugin FindSelectedResultPlugin()
        {
            return resultsPluginColl.FirstOrDefault(rp => rp.CanProcessMessages == true);
        }
        private void StopReportWithoutPlugins()
        {
            ShowMessage("No query or result plugin selected to run report");
            if (Constants.PritaLioMode == PritaLioModes.Command)
            {
                CommonFunctions.ClosePritaLioInCommandLineMode();
            }
        }
        /// <summary>
        /// In the normal path the result plugin handles IntializeResults first. Whatever it has put
        /// into that message's Data by the time the call returns is handed to the query plugin as
        /// GetData's Data. The query results arrive later as a ProcessCompleted message.
        /// </summary>
        public void RunReport()
        {
            WritePritaLioStatus("Starting report generation");
            if (this.IgnoreQueryPluginProcess)
            {
                // This path skips the query plugin entirely and sends HandleResult with no data;
                // when no plugin has CanProcessMessages the run stops with a message.
                var resultPlugin = FindSelectedResultPlugin();
                if (resultPlugin == null)
                {
                    StopReportWithoutPlugins();
                    return;
                }
                var msgResult = new PritaLioMessage() { MessageType = PritaLioMessageType.HandleResult };
                resultPlugin.MessageFromPritaLio(msgResult);
            }
            else
            {
                var msgResult = new PritaLioMessage() { MessageType = PritaLioMessageType.IntializeResults };
                var msgQuery = new PritaLioMessage() { MessageType = PritaLioMessageType.GetData };
                var queryPlugin = GetSelectedQueryPlugin();
                var resultPlugin = FindSelectedResultPlugin();
                if ((resultPlugin == null) || (queryPlugin == null))
                {
                    StopReportWithoutPlugins();
                    return;
                }
                // A new log is started only after both plugins are known to exist.
                StartNewLog();
                resultPlugin.MessageFromPritaLio(msgResult);
                {
                    msgQuery.Data = msgResult.GetDataInType<object>();
                    queryPlugin.MessageFromPritaLio(msgQuery);
                }
                // Written after the query plugin's MessageFromPritaLio call returns.
                WritePritaLioStatus("Getting query data");
            }
        }

        private void ShowMessage(string msg, string senderName = "")
        {
            if (OnShowMessage != null)
            {
                OnShowMessage(msg, senderName);
            }
        }
        private void StartNewLog()
        {
            if (Logger != null)
            {
                Logger.StartNewLog();
            }
        }
        /// <summary>
        /// Ensures one result plugin can receive query results. If none can and the list is not
        /// empty, the first is enabled, which is the alphabetically first after the initial load.
        /// An empty list changes nothing.
        /// </summary>
        public void SetResultPluginToProcessQueryMessage()
        {
            if (!resultsPluginColl.Any(resultPlugin => resultPlugin.CanProcessMessages) && (resultsPluginColl.Count > 0))
            {
                resultsPluginColl[0].CanProcessMessages = true;
            }
        }
        /// <summary>
        /// Static save of the current config object. It does not touch the security configuration.
        /// </summary>
        public void SavePritaLioConfiguration()
        {
            PritaLioConfig.Save(this.pritaLioConfig);
        }

        /// <summary>
        /// Every plugin gets its own ClosePlugin message, query plugins first.
        /// </summary>
        public void SendClosePluginMessage()
        {
            queryPluginColl.ForEach(queryPlugin => { queryPlugin.MessageFromPritaLio(new PritaLioMessage() { MessageType = PritaLioMessageType.ClosePlugin }); });
            resultsPluginColl.ForEach(resultPlugin => { resultPlugin.MessageFromPritaLio(new PritaLioMessage() { MessageType = PritaLioMessageType.ClosePlugin }); });
        }
        public void ResetPluginConfigurations()
        {
            // Each plugin resets itself on ResetConfiguration. The settings manager is not changed
            // here.
            queryPluginColl.ForEach(queryPlugin => { queryPlugin.MessageFromPritaLio(new PritaLioMessage() { MessageType = PritaLioMessageType.ResetConfiguration }); });
            resultsPluginColl.ForEach(resultPlugin => { resultPlugin.MessageFromPritaLio(new PritaLioMessage() { MessageType = PritaLioMessageType.ResetConfiguration }); });
        }
        /// <summary>
        /// StoreConfiguration is sent first so plugins write their state into their Configuration
        /// properties before those are collected, query plugins first. Nothing in this method
        /// writes a file.
        /// </summary>
        public void SavePluginConfigurations()
        {
            List<PluginConfiguration> newPluginConfigurations = new List<PluginConfiguration>();
            SendMessageToAllQueryPlugins(PritaLioMessageType.StoreConfiguration);
            SendMessageToAllResultPlugins(PritaLioMessageType.StoreConfiguration);
            queryPluginColl.ForEach(queryPlugin => { newPluginConfigurations.Add(queryPlugin.Configuration); });
            resultsPluginColl.ForEach(resultPlugin => { newPluginConfigurations.Add(resultPlugin.Configuration); });
            pluginSettingsManager.CurrentPluginSettings.UpdatePluginConfigurations(newPluginConfigurations);
        }
    }
}
