/*
 * Runs the program either by launching a separate UI executable or by producing a report from the
 * console. Main picks the mode from the arguments. In command-line mode it drives one shared
 * PritaLioCore through a fixed sequence: directories, console and log handlers, configuration,
 * then plugins loaded, initialized and subscribed. The arguments then either name a config file,
 * optionally with extra overrides sent only to the selected query and result plugins, or are sent
 * as overrides to every plugin. The run starts the report and then polls a shared flag once a
 * second until it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using RALNOZA.PritaLio.PritaLioInterface;
using RALNOZA.PritaLio.Core;
using System.Threading;


namespace QMinecmd
{
    /// <summary>
    /// This Project is added for PritaLio to run
    /// in Command Line mode 
    /// </summary>
    class PritaLioCmd
    {
        /// <summary>
        /// CommandLineModeOption
        /// </summary>
        public static string CommandLineModeOption = "-cmd";

        /// <summary>
        /// DatabaseServerOption
        /// </summary>
        public static string DatabaseServerOption = "-ds";
        /// <summary>
        /// DatabaseNameOption
        /// </summary>
        public static string DatabaseNameOption = "-db";
        /// <summary>
        /// Any of these anywhere in the arguments forces command-line mode, and that run prints the
        /// plugins' help and stops without running a report.
        /// </summary>
        static List<string> cmdHelpArgs = new List<string>() { "help", "-help", "/?" };
        /// <summary>
        /// Instaniated PritaLioCore Object
        /// </summary>
        static PritaLioCore appCore = new PritaLioCore();
        /// <summary>
        /// Both flags are set only by VerifyPritaLioConfigPresent and read in
        /// RunPritaLioInCommandLineMode. They start false and are only ever set to true.
        /// </summary>
        static bool isPritaLioConfigPresent = false;
        static bool isPritaLioConfigWithOverideParams = false;
        /// <summary>
        /// Main Method
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The mode must be set before the branch, because WritePritaLioStatus also reads it to
            // decide whether to print.
            SelectPritaLioMode(args);
            if (Constants.PritaLioMode == PritaLioModes.UIMode)
                StartPritaLioUI();
            else
                RunPritaLioInCommandLineMode(args);
        }

        private static void RunPritaLioInCommandLineMode(string[] cmdArguments)
        {
            string configFilePath =string.Empty;
            CommonFunctions.CreatePritaLioDirectories();
            // The logger and event handlers are attached before configuration and plugins load, so
            // messages raised during those calls reach the console and log.
            appCore.Logger = new TextLogger();
            appCore.OnWritePritaLioStatus += WritePritaLioStatus;
            appCore.OnQueryPluginWriteStatus += WritePritaLioStatus;
            appCore.OnResultPluginWriteStatus += WritePritaLioStatus;
            appCore.OnShowMessage += ShowMessage;
            appCore.LoadPritaLioConfiguration();
            CommonFunctions.CleanupTemporaryFolder();
            appCore.LoadPlugins();
            appCore.InitializePlugins();
            appCore.SubscribeToPluginMessages();
            //Check if help functionality is selected
            if (cmdHelpArgs.Any((c) => cmdArguments.Contains(c)))
            {
                // The help check comes after the plugins are loaded and initialized because the
                // help text is requested from the plugins themselves.
                appCore.NotifyPluginsToShowCmdHelp();
                CommonFunctions.ClosePritaLioInCommandLineMode();
                return;
            }
            WritePritaLioStatus("\nStarting Pritalio in Cmd Mode.....");
            VerifyPritaLioConfigPresent(cmdArguments);
            if (cmdArguments.Contains(DatabaseNameOption))
            {
                List<string> cmdDatabaseName = cmdArguments.ToList();
                // GetCommandLineValue receives the option, the argument list and the option's
                // index, and its result replaces the configured database name. The server option
                // below works the same way.
                appCore.PritaLioConfiguration.DatabaseName = CommonFunctions.GetCommandLineValue(DatabaseNameOption, cmdDatabaseName, cmdDatabaseName.IndexOf(DatabaseNameOption));
            }
            if (cmdArguments.Contains(DatabaseServerOption))
            {
                List<string> cmdDatabaseServerName = cmdArguments.ToList();
                appCore.PritaLioConfiguration.ServerName = CommonFunctions.GetCommandLineValue(DatabaseServerOption, cmdDatabaseServerName, cmdDatabaseServerName.IndexOf(DatabaseServerOption));
            }
           

            if (isPritaLioConfigPresent)
            {
                List<string> lstCmdArgs = cmdArguments.ToList();
                // The config file path is read from the position of the config-file option. Plugin
                // settings are loaded from it before plugin configurations.
                configFilePath = CommonFunctions.GetCommandLineValue(Constants.CommandLineModeConfigfileArg, lstCmdArgs, lstCmdArgs.IndexOf(Constants.CommandLineModeConfigfileArg));
                appCore.LoadPluginSettingsFromConfigFile(configFilePath);
                appCore.LoadPluginConfigurations();
                // Every query plugin receives the full raw argument array under the key "cmd".
                appCore.QueryPluginColl.ForEach(queryPlugin => queryPlugin.MessageFromPritaLio(new PritaLioMessage() { MessageType = PritaLioMessageType.CommandLineArgs, Arguments = new Dictionary<string, object>() { { "cmd", cmdArguments } } }));

                // At most one query plugin may stay selected. Example: with A, B and C where B and
                // C are selected, A becomes selected and B and C are cleared. With zero or one
                // selected, nothing changes.
                if (appCore.QueryPluginColl.FindAll(qp => qp.IsSelected).Count > 1)
                {
                    for (int i = 0; i < appCore.QueryPluginColl.Count; i++)
                    {
                        if (i == 0)
                            appCore.QueryPluginColl[i].IsSelected = true;
                        else
                            appCore.QueryPluginColl[i].IsSelected = false;
                    }
                }

                if (isPritaLioConfigWithOverideParams)
                {
                    PritaLioMessage overrideMSg = new PritaLioMessage() { MessageType = PritaLioMessageType.OverrideConfigCmdArgs };
                    overrideMSg.Arguments.Add("cmd", cmdArguments);
                    // Only the first selected query plugin gets the override message. If none is
                    // selected, no query plugin is sent it.
                    QueryPlugin plugin = appCore.QueryPluginColl.FirstOrDefault((qp) => qp.IsSelected);
                    if (plugin != null)
                    {
                        appCore.SendMessageToPlugin(plugin, PritaLioMessageType.OverrideConfigCmdArgs, overrideMSg.GetDataInType<object>(), overrideMSg.Arguments);
                    }

                    ResultsPlugin resultPlugin;
                    if (cmdArguments.Contains(Constants.CommandLineModeResultPlugin))
                    {
                       
                        // The result plugin is matched by name against the option's value. If a
                        // match is found, every result plugin stops processing messages except
                        // that one. If nothing matches, the processing flags stay unchanged and no
                        // result plugin gets the overrides.
                        resultPlugin = appCore.ResultsPluginColl.FirstOrDefault(rp => rp.PluginName == CommonFunctions.GetCommandLineValue(Constants.CommandLineModeResultPlugin,cmdArguments.ToList(),cmdArguments.ToList().IndexOf(Constants.CommandLineModeResultPlugin)));
                        if (resultPlugin != null)
                        {
                            appCore.ResultsPluginColl.ForEach((rp) => { rp.CanProcessMessages = false; });
                            resultPlugin.CanProcessMessages = true;
                        }
                    }
                    else
                    {
                        // Without a result-plugin option, the core's own choice of selected result
                        // plugin is used.
                        resultPlugin = appCore.FindSelectedResultPlugin();
                    }

                    if (resultPlugin != null)
                    {
                        appCore.SendMessageToPlugin(resultPlugin, PritaLioMessageType.OverrideConfigCmdArgs, overrideMSg.GetDataInType<object>(), overrideMSg.Arguments);
                    }
                }
            }
            else
            {
                // Without a config file, no settings file is loaded and LoadPluginConfigurations
                // is not called on this path.
                LoadPluginsWithCommandLineArgs(cmdArguments);
            }
            appCore.RunReport();
            // Blocks the main thread until CommonFunctions.ReportGenerated becomes true, checking
            // once a second. If it is never set, this loop does not end.
            while (!CommonFunctions.ReportGenerated)
            {
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Sets static flags read later by RunPritaLioInCommandLineMode; it only ever sets them to
        /// true.
        /// </summary>
        private static void VerifyPritaLioConfigPresent(string[] cmdLineArgs)
        {
            if (cmdLineArgs.Contains(Constants.CommandLineModeConfigfileArg))
            {
                isPritaLioConfigPresent = true;
                // Arguments beyond three count as override parameters. The config option, its
                // value and one more argument make three, so no overrides are flagged; a fourth
                // argument sets the flag.
                if (cmdLineArgs.Length > 3)
                {
                    isPritaLioConfigWithOverideParams = true;
                }
            }
        }

        /// <summary>
        /// Resolves PritaLioUI.exe relative to the current directory; a failed launch is reported on
        /// the console instead of ending the program with an exception.
        /// </summary>
        private static void StartPritaLioUI()
        {
            try
            {
                Process.Start("PritaLioUI.exe");
            }
            catch (Exception cmdExp)
            {
                Console.WriteLine("Error launching PritaLio UI:" + cmdExp.Message);
            }
        }

        private static void SelectPritaLioMode(string[] cmdLineArgs)
        {
            // The UI is chosen only when there are no arguments at all. Any arguments, even
            // unrecognized ones, select command-line mode.
            if (cmdLineArgs.Contains(CommandLineModeOption) || cmdHelpArgs.Any((c) => cmdLineArgs.Contains(c)))
                Constants.PritaLioMode = PritaLioModes.CommandLineMode;
            else if (cmdLineArgs.Length == 0)
                Constants.PritaLioMode = PritaLioModes.UIMode;
            else
                Constants.PritaLioMode = PritaLioModes.CommandLineMode;
        }

        static void WritePritaLioStatus(string message)
        {
            // Status text is printed only in command-line mode, with a leading blank line.
            if (Constants.PritaLioMode == PritaLioModes.CommandLineMode)
            {
                Console.WriteLine("\n" + message);
            }
        }

        static void ShowMessage(string message, string sender)
        {
            // Every message shown is printed and also logged as an error, whatever its content.
            Console.WriteLine(sender + " " + message);
            appCore.WriteLog(sender + " Error: " + message, LogType.Error);
        }

        static void LoadPluginsWithCommandLineArgs(string[] cmdLineArgs)
        {
            // A single message instance carrying the raw arguments is shared by all query and
            // result plugins.
            PritaLioMessage loadPluginsWithCommandLineArgsMessage = new PritaLioMessage() { MessageType = PritaLioMessageType.OverrideConfigCmdArgs };
            loadPluginsWithCommandLineArgsMessage.Arguments.Add("cmd", cmdLineArgs);
            appCore.QueryPluginColl.ForEach(queryPlugin => queryPlugin.MessageFromPritaLio(loadPluginsWithCommandLineArgsMessage));
            appCore.ResultsPluginColl.ForEach(resultPlugin => resultPlugin.MessageFromPritaLio(loadPluginsWithCommandLineArgsMessage));
        }
    }
}
