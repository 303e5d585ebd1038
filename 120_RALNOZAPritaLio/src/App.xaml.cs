using System;
using System.Linq;
using System.Windows;
using System.Collections.Generic;

using RALNOZA.PritaLio.Core;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Core of PritaLio. 
        /// </summary>
        private PritaLioCore appCore = new PritaLioCore();

        /// <summary>
        /// The Main user interface window of PritaLio.
        /// </summary>
        MainWindow mainWindow = null;

        /// <summary>
        /// store PritaLio 3.0 security config
        /// </summary>
        public static PritaLioSecurityConfiguration SecurityConfig
        {
            // This is a static pass-through, so every App instance and the core share one security
            // configuration.
            get
            {
                return RALNOZA.PritaLio.Core.PritaLioCore.SecurityConfig;
            }
            set
            {
                RALNOZA.PritaLio.Core.PritaLioCore.SecurityConfig = value;
            }
        }

        /// <summary>
        /// Handles the Startup event of the Application control.
        /// PritaLio application startup event handler
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.StartupEventArgs"/> instance containing the event data.</param>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            //First step init methods
            PritaLioInterface.CommonFunctions.CreatePritaLioDirectories();
            #region Event Registrations

            // Handlers are registered before any loading, so status and messages raised during
            // configuration and plugin loading are not lost.
            appCore.OnQueryPluginWriteStatus += QueryPluginWriteStatus;
            appCore.OnResultPluginWriteStatus += ResultPluginWriteStatus;
            appCore.OnShowMessage += ShowMessage;
            #endregion

            // The PritaLio configuration is loaded before plugin settings and plugins.
            appCore.LoadPritaLioConfiguration();
            #region Loading Plugin Configuration

            // A single argument is used only if it contains ".config". Any other single argument
            // loads no settings file here, and zero or several arguments load the default settings
            // file.
            if (e.Args.Length == 1)
            {
                if (e.Args[0].Contains(".config"))
                {
                    appCore.LoadPluginSettingsFromConfigFile(e.Args[0]);
                }
            }
            else
            {
                appCore.LoadPluginSettingsFromConfigFile();
            }
            #endregion

            // Plugins must be loaded, then initialized, then subscribed, before the main window
            // lists them.
            appCore.LoadPlugins();
            appCore.InitializePlugins();
            appCore.SubscribeToPluginMessages();
            // The window is created after the plugin collections are filled, because
            // InitializeMainWindowWithPlugins copies them in once.
            LoadMainWindow();
            #region Loading plugin Configurations

            // Plugin configurations are applied only after the window exists and holds the
            // plugins.
            appCore.LoadPluginConfigurations();
            #endregion

			
			appCore.SetResultPluginToProcessQueryMessage();
            // The temporary folder is cleaned up last, after plugins and the window are set up.
            PritaLioInterface.CommonFunctions.CleanupTemporaryFolder();
        }

        /// <summary>
        /// Handles the message to query plugin
        /// </summary>
        /// <param name="message">The message.</param>
        private void QueryPluginWriteStatus(string message)
        {
            // The status handlers dereference mainWindow, which is assigned only in
            // LoadMainWindow.
            if (mainWindow != null)
                mainWindow.QueryPluginStatusText = message;
        }

        /// <summary>
        /// Handles the message to result plugin.
        /// </summary>
        /// <param name="message">The message.</param>
        private void ResultPluginWriteStatus(string message)
        {
            if (mainWindow != null)
                mainWindow.ResultPluginStatusText = message;
        }

        /// <summary>
        /// Shows the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        private void ShowMessage(string message, string senderName="")
        {
            MessageBox.Show(message, senderName);
        }

        /// <summary>
        /// Initializes and Loads the PritaLio Window with plugin defaults/settings.
        /// </summary>
        private void LoadMainWindow()
        {
            mainWindow = new MainWindow();
            // The window is published through Constants before plugins are added, so other code
            // can reach it.
            Constants.MainWindow = this.mainWindow;
            
            InitializeMainWindowWithPlugins();

			#region Register Events To Main Window
            
            // The events are wired after the plugin lists are filled, and before Show, so user
            // actions are handled from the first frame.
            mainWindow.OnRunReport += mainWindow_OnRunReport;
            mainWindow.OnLoadPluginSettings += mainWindow_OnLoadPluginSettings;
            mainWindow.OnNewPluginSettings += mainWindow_OnNewPluginSettings;
            mainWindow.OnResetPluginSettings += mainWindow_OnResetPluginSettings;
            mainWindow.OnSavePluginSettings += mainWindow_OnSavePluginSettings;
            mainWindow.PluginSettingsManager = appCore.PluginSettingsMgr;
            mainWindow.OnMainWindowClosing += mainWindow_OnClosing;
            mainWindow.OnDatabaseChanged += mainWindow_OnDatabaseChanged;

            #endregion
			
			#region Run the main window
            mainWindow.Show();
            #endregion

            // The window becomes the core's logger only after it is shown.
            appCore.Logger = mainWindow;
        }

        void mainWindow_OnDatabaseChanged()
        {            
            appCore.SendMessageToAllQueryPlugins(PritaLioMessageType.DatabaseChanged, null);
            appCore.SendMessageToAllResultPlugins(PritaLioMessageType.DatabaseChanged, null);
        }

        /// <summary>
        /// PritaLio Window closing event.
        /// Save Plugin Settings before closing PritaLio
        /// </summary>
        /// <returns></returns>
        private bool mainWindow_OnClosing()
        {
            // This is always false, so closing is never cancelled here.
            bool cancel = false;

            //send close message to plugins
            appCore.SendClosePluginMessage();
            appCore.SavePluginConfigurations();
            SaveCurrentPluginSettings();
            //save PritaLio configuration
            appCore.SavePritaLioConfiguration();

            return (cancel);
        }

        /// <summary>
        /// Handles the OnSavePluginSettings event of the mainWindow control.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        void mainWindow_OnSavePluginSettings(string filePath)
        {
            // Plugin configurations are pushed into the current settings before they are written
            // to filePath.
            appCore.SavePluginConfigurations();
            appCore.PluginSettingsMgr.SaveCurrentPluginSettings(filePath);
            // The message reports the settings manager's current file path after saving.
            ShowMessage(String.Format("Plugin settings have been saved to {0}", appCore.PluginSettingsMgr.CurrentPluginSettings.FilePath), "PritaLio");          
        }

        /// <summary>
        /// Handles the OnResetPluginSettings event of the mainWindow control.
        /// PritaLio partial window event to reset the default plugin settings.
        /// </summary>
        void mainWindow_OnResetPluginSettings()
        {
            // The current settings are reset or replaced first, then the plugin configurations are
            // reset to match.
            appCore.PluginSettingsMgr.ResetCurrentPluginSettings();
            appCore.ResetPluginConfigurations();          
        }

        /// <summary>
        /// Handles the OnNewPluginSettings event of the mainWindow control.
        /// PritaLio partial window event to create a new plugin settings.
        /// </summary>
        void mainWindow_OnNewPluginSettings()
        {
            appCore.PluginSettingsMgr.CreateNewPluginSettings();
            appCore.ResetPluginConfigurations();           
        }

        /// <summary>
        /// Handles the OnLoadPluginSettings event of the mainWindow control.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        void mainWindow_OnLoadPluginSettings(string filePath)
        {
            // The settings file is loaded before the plugin configurations, so plugins read the
            // newly loaded values.
            appCore.PluginSettingsMgr.LoadPluginSettings(filePath);

            appCore.LoadPluginConfigurations();
        }

        /// <summary>
        /// Initializes the PritaLio user interface with plugins.
        /// </summary>
        private void InitializeMainWindowWithPlugins()
        {
            // Plugins are copied into the window's lists in collection order, once, during window
            // creation.
            appCore.QueryPluginColl.ForEach(
                queryPlugin =>
                {
                    mainWindow.QueryPluginList.Add(queryPlugin);
                });

            appCore.ResultsPluginColl.ForEach(
                resultPlugin =>
                {
                    mainWindow.ResultsPluginList.Add(resultPlugin);
                });
        }

        /// <summary>
        /// Handles the RunReport event of the mainWindow control.
        /// Event to run the reports using result plugins.
        /// </summary>
        void mainWindow_OnRunReport(bool useSelectedResultPlugins)
        {
            appCore.RunReport();
        }

        /// <summary>
        /// Gets the selected result plugins.
        /// </summary>
        /// <param name="useSelectedResultPlugins">if set to <c>true</c> [use selected result plugins].</param>
        /// <returns></returns>
        private IEnumerable<ResultsPlugin> GetSelectedResultPlugins(bool useSelectedResultPlugins)
        {
            if (useSelectedResultPlugins)
            {
                return appCore.ResultsPluginColl.FindAll((resultPlugin) => resultPlugin.CanProcessMessages);
            }
            else
            {
                ResultsPlugin currentSelectedPlugin = appCore.ResultsPluginColl.Find(rp => rp.IsSelected == true);

                return (new List<ResultsPlugin> { currentSelectedPlugin });
            }
        }

        /// <summary>
        /// Saves the current plugin settings.
        /// </summary>
        private void SaveCurrentPluginSettings()
        {
            //save last plugin settings being used, stored in main plugin settings file configuration.
            appCore.PluginSettingsMgr.SaveCurrentPluginSettings(Constants.PluginSettingsMainConfigPath);
        }

        /// <summary>
        /// Handles the ExceptionUnknownApp event of the app control.
        /// Main application uncaught exceptions handler
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Threading.DispatcherUnhandledExceptionEventArgs"/> instance containing the event data.</param>
        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // The exception is reported and then marked handled, so the application keeps running
            // instead of terminating.
            ShowMessage("An unknown error has occurred. Please close current PritaLio30 and launch new PritaLio30 to generate report again." + Environment.NewLine + ExceptionToString(e.Exception), "");
            e.Handled = true;
        }

        /// <summary>
        /// Convert exception and inner exception to string
        /// </summary>
        /// <param name="ex">Exception</param>
        /// <returns>all exception details as a string</returns>
        private string ExceptionToString(Exception ex)
        {
            // This recurses down the inner-exception chain, one message per line. A null exception
            // gives an empty string.
            if (ex != null)
                return ex.Message + Environment.NewLine + ExceptionToString(ex.InnerException);
            else
                return "";
        }

        /// <summary>
        /// Writes the PritaLio status to Main PritaLio window.
        /// </summary>
        /// <param name="message">The message.</param>
        private void WritePritaLioStatus(string message)
        {
            // The status is written only in GUI mode, and only once the main window exists.
            if (Constants.PritaLioMode == PritaLioModes.GUIMode)
            {
                if (mainWindow != null)
                {
                    mainWindow.PritaLioStatusText = message;
                }
            }
        }
    }
}
