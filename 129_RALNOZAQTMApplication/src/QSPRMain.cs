/*
 * Starts the desktop application: it begins XML trace logging, hooks exception handlers, parses
 * the command line, loads the workspace configuration, shows a splash screen, prepares the plugin
 * directory, then builds and runs QSPRApp. LoadWConfig reads Workspace.config from the config
 * directory beside the executable by XML deserialization. When that file is missing or fails to
 * load, it falls back to a default WorkspaceConfig, and it reports failure only when an exception
 * occurs. InitPluginDirectories creates the plugin folder and hands its path to PluginHandler
 * before the application object is built. Main returns QSPRMainWindow.ExitCode after a normal run,
 * -2 for bad arguments, and -1 after any caught exception.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using System.IO;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprShared.Config;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprShared.GlobalData;
using RALNOZA.QTMApplication.Plugin.Common;

namespace RALNOZA.QTMApplication
{
    public class QSPRMain
    {
        /// <summary>
        /// Main program entry
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                TraceMessage.StartXMLLogging();

                bool LoadWConfigFailed = false;
                // The handlers are registered before argument parsing and application creation, so
                // exceptions raised later on the UI thread or on other threads reach the custom
                // handler.
                CustomExceptionHandler ceh = new CustomExceptionHandler();
                Application.ThreadException += new ThreadExceptionEventHandler(ceh.OnUIThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ceh.OnThreadException);
                // This instance is replaced by LoadWConfig's out parameter, which assigns a config
                // on every path.
                WorkspaceConfig WConfig = new WorkspaceConfig();

                QTMArguments QtmArguments = new QTMArguments();
                bool Success = QtmArguments.Parse(args);
                // On a parse failure, usage is shown and -2 is returned before any configuration,
                // splash screen or UI is set up.
                if (!Success)
                {
                    QtmArguments.Usage();
                    return (-2);
                }

                TraceMessage.WriteAlways("RALNOZA.QTMApplication.QSPRMainWindow.StartApp.Main", "FeatureConfigInfo.ExportToStruct();");
                // The runtime feature config is published globally before the workspace config is
                // read.
                QTMInterface.GlobalInformation.RunTimeConfig = QSPRMainWindow.FeatureConfigInfo.ExportToStruct();
                TraceMessage.WriteAlways("RALNOZA.QTMApplication.QSPRMainWindow.StartApp.Main", "LoadWConfig()");
                //if loading the config failes LoadWConfig returns false
                if (!LoadWConfig(out WConfig))
                    LoadWConfigFailed = true;

                // Only an exception inside LoadWConfig sets this flag; a missing Workspace.config
                // silently uses defaults and shows no dialog.
                if (LoadWConfigFailed)
                {
                    AppMessageDialog.Show("Loading Workspace config failed. QSPR is using the defaults. Please re do the workspace changes from 'Options\\EditConfigurations'.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, 
                        DialogResult.OK, MessageDialogType.ERROR);
                }
                TraceMessage.WriteAlways("RALNOZA.QTMApplication.QSPRMainWindow.StartApp.Main", "QSPR Arguments " + String.Join(" ", args));
                TraceMessage.WriteAlways("RALNOZA.QTMApplication.QSPRMainWindow.StartApp.Main", "Automation mode set to " + GlobalStatus.AutomationMode.ToString());

                Analytics.SetupAnalytics();

                SplashScreen_External qsprSplashScreenExt; 
                // The external splash appears only when the workspace config does not suppress it
                // and the arguments ask for it; in every other case the built-in splash is called
                // with false.
                if (!WConfig.SuppressSpashScreen && QtmArguments.ShowSplashScreen)
                {
                    qsprSplashScreenExt = new SplashScreen_External();
                    qsprSplashScreenExt.ShowSplash();
                }
                else
                {
                    SplashScreen.ShowSplashScreen(false);
                }
                
                // This runs before QSPRApp is created, so PluginHandler.PluginDirectory is already
                // set when the app initializes.
                InitPluginDirectories();
                QSPRApp QSPRApp = new QSPRApp();

                // Arguments and config are assigned before InitializeComponent so that
                // initialization can see them.
                QSPRApp.QtmArguments = QtmArguments;
                QSPRApp.WConfig = WConfig;
                QSPRApp.InitializeComponent();
                QSPRApp.WPFTestTreeWindowCollection.ttdWpfTreeView._scheduler.GlobalStatus.ApplicationLoaded = true;
                QSPRApp.Run();
                // The analytics file is closed only after Run returns.
                Analytics.CloseAnalyticsFile();

                return QSPRMainWindow.ExitCode;

            }
            catch (System.Security.SecurityException secEx)
            {
                TraceMessage.WriteAlways("RALNOZA.QTMApplication.QTM", "Main Security Exception" + secEx.ToString(), TraceMessageType.ERROR);
                AppMessageDialog.Show("This application must be fully trusted to implement plugin functionality. Please run from a local drive.",
                                    "Insufficient Permissions", DialogResult.OK, MessageDialogType.CRITICAL);
            }
            catch (Exception ex)
            {
                TraceMessage.WriteAlways("RALNOZA.QTMApplication.QTM", "Main " + ex.ToString(), TraceMessageType.ERROR);
                AppMessageDialog.Show("ERROR: " + ex.ToString(), "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.CRITICAL);
            }

            // This line is reached only after one of the catch blocks has logged the error and
            // shown a dialog.
            return -1;
        }

        /// <summary>
        /// Load workspace config file. Optional. If not there use defaults and return false to indicate error.
        /// </summary>
        /// <returns></returns>
        private static bool LoadWConfig(out WorkspaceConfig WConfig)
        {
            TraceMessage.WriteAlways("RALNOZA.QTMApplication.QSPRMainWindow.StartApp", "LoadWConfig");

            FileStream fs = null;
            bool Success = true;
            WConfig = null;
            try
            {
                // The path resolves to the executable's folder, then ConfigDirectory, then
                // Workspace.config; for example, folder X and ConfigDirectory "Config" give
                // X\Config\Workspace.config.
                string ConfigFileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(QSPRMainWindow.FeatureConfigInfo.ConfigDirectory, "Workspace.config"));
                System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(WorkspaceConfig));
                if (File.Exists(ConfigFileName))
                {
                    // FileShare.Read lets other readers open the file while it is being
                    // deserialized.
                    fs = new FileStream(ConfigFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                    if (fs != null)
                    {
                        TraceMessage.WriteAlways("RALNOZA.QTMApplication.QSPRMainWindow.StartApp", "Loading config from " + ConfigFileName);
                        // If the XML is malformed or does not match WorkspaceConfig, Deserialize
                        // throws, and the catch below substitutes defaults and returns false.
                        WorkspaceConfig config = (WorkspaceConfig)xs.Deserialize(fs);
                        WConfig = config;
                        fs.Close();
                    }
                }
                else
                {
                    TraceMessage.WriteAlways("RALNOZA.QTMApplication.QSPRMainWindow.StartApp", "No config file found reverting to default config ");
                    WConfig = new WorkspaceConfig();
                }
            }
            catch (Exception ex)
            {
                WConfig = new WorkspaceConfig();
                Success = false;
                TraceMessage.WriteAlways("RALNOZA.QTMApplication.QSPRMainWindow.StartApp", "LoadWConfig " + ex.ToString(), TraceMessageType.ERROR);
            }
            finally
            {
                // This closes the stream when Deserialize throws before the Close above it runs;
                // closing an already closed FileStream has no effect.
                if (fs != null)
                    fs.Close();
            }

            return Success;
        }

        private static void InitPluginDirectories()
        {
            TraceMessage.Write("RALNOZA.QTMApplication.QTM", "InitPluginDirectories", TraceMessageType.INFORMATION);

            try
            {
                string PluginDir = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), QSPRMainWindow.FeatureConfigInfo.PluginsDirectory);

                // CreateDirectory returns without error when the folder already exists.
                Directory.CreateDirectory(PluginDir);

                PluginHandler.PluginDirectory = PluginDir;
            }
            catch (Exception ex)
            {
                // Errors are only traced here, and startup continues even though PluginDirectory
                // was not assigned by this method.
                TraceMessage.Write("RALNOZA.QTMApplication.QTM", "InitPluginDirectories " + ex.Message, TraceMessageType.ERROR);
            }
        }
    }
}
