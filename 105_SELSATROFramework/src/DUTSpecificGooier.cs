/*
 * Provides the DUT "Config" menu, which holds three mutually exclusive sleep mode items and a
 * dialog for snoop file and live logging. Each handler first calls DUTSpecificAPI, then records
 * the choice as a string in the shared CommonConfigSettings. GetConfiguration and SetConfiguration
 * persist the sleep option and the live import file names. The dialog handler compares the new
 * values with the stored flags and file name, so it applies only what changed. Shutdown saves the
 * recorded snoop file before the base shutdown. BuildDropDownMenu must run, through the base
 * Startup, before the dialog is opened, because it creates the dialog object.
 */
using System;
using System.Text;
using System.Windows.Forms;
namespace SELSATRO.Framework
{
        public class DUTSpecificGooier : GooierBase, IConfigurable
        {
            #region menu text constants

            protected const string menuTextSleepMode = "Sleep Mode";
            protected const string menuTextSetSleepModeNone = "Sleep Mode: None";
            protected const string menuTextSetSleepModeInBandNormal = "Sleep Mode: In Band, Normal";
            protected const string menuTextSetSleepModeInBandAlwaysAwake = "Sleep Mode: In Band, Always Awake";
            protected const string menuTextSnoopLogs = "Snoop Log Config";

            #endregion

            #region user control gui elements

            #region configuration drop down menu

            /// <summary>
            /// Submenu that holds the three sleep mode items and is added to the Config menu.
            /// </summary>
            protected readonly ToolStripMenuItem sleepModeMenu = new ToolStripMenuItem(menuTextSleepMode);

            private Configurer configurer;

            private DUTSpecificAPI dutSpecificAPI;

            private CommonConfigSettings commonConfigSettings;

            protected ToolStripItem setSleepModeNoneItem;

            protected ToolStripItem setSleepModeInBandNormalItem;

            protected ToolStripItem setSleepModeInBandAlwaysAwakeItem;

            /// <summary>
            /// Last applied snoop file state; the dialog's new values are compared against these
            /// three fields.
            /// </summary>
            string snoopLogFileName;
            bool fileLoggingEnabled;
            bool liveLoggingEnabled;
            /// <summary>
            /// Live import file names are filled from the dialog or from SetConfiguration and are
            /// passed to the API on each live logging change.
            /// </summary>
            protected string SnoopLiveImportDllFileName = "";
            protected string SnoopLiveImportIniFileName = "";
            SnoopLiveLoggingConfig snoopLoggingConfig;
            protected ToolStripItem SnoopLogConfig;
            protected readonly ToolStripMenuItem snoopLogsMenu = new ToolStripMenuItem(menuTextSnoopLogs);
            protected readonly ToolStripMenuItem snoopStaticLogsMenu;
            private string technologyName;



            #endregion

        #endregion

            public DUTSpecificGooier(string technologyName, Logger logger, Configurer configurer, DUTSpecificAPI dutSpecificAPI, CommonConfigSettings commonConfigSettings)
                : base(technologyName, logger)
            {
                this.configurer = configurer;
                this.dutSpecificAPI = dutSpecificAPI;
                this.commonConfigSettings = commonConfigSettings;
            }

            protected override void BuildDropDownMenu()
            {
                dropDownMenu.Text = "Config";
                AddDropDownMenuItems();
                // The dialog is created once and reused, so it keeps its values between openings.
                snoopLoggingConfig = new SnoopLiveLoggingConfig();
            }

            protected void AddDropDownMenuItems()
            {
                // None starts checked, which matches the "NONE" default in CommonConfigSettings.
                // The Checked cast relies on the menu's dropdown creating menu items.
                setSleepModeNoneItem = sleepModeMenu.DropDownItems.Add(menuTextSetSleepModeNone, null, SleepModeNoneHandler);
                ((ToolStripMenuItem)setSleepModeNoneItem).Checked = true;
                setSleepModeInBandAlwaysAwakeItem = sleepModeMenu.DropDownItems.Add(menuTextSetSleepModeInBandAlwaysAwake, null, SleepModeInBandAlwaysAwakeHandler);
                setSleepModeInBandNormalItem = sleepModeMenu.DropDownItems.Add(menuTextSetSleepModeInBandNormal, null, SleepModeInBandNormalHandler);
                dropDownMenu.DropDownItems.Add(sleepModeMenu);

                SnoopLogConfig = new ToolStripMenuItem(menuTextSnoopLogs, null, OpenSnoopLogConfig);
                dropDownMenu.DropDownItems.Add(SnoopLogConfig);
            }          

            /// <summary>
            /// SaveSnoopLogs ignores a null or empty name, so nothing is written if file logging
            /// was never configured.
            /// </summary>
            public override void Shutdown()
            {
                SaveSnoopLogs(snoopLogFileName);
                base.Shutdown();

            }

            private void OpenSnoopLogConfig(object sender, EventArgs e)
            {               
                logger.Enqueue(new LogMessage(LogMessageType.Info, "Configure Snoop live log on host"));
                // Prefills the dialog with the current live import files so it shows them.
                snoopLoggingConfig.LiveImportDllFile = SnoopLiveImportDllFileName;
                snoopLoggingConfig.LiveImportIniFile = SnoopLiveImportIniFileName;
                snoopLoggingConfig.ShowDialog();
                // A cancelled dialog leaves all logging state unchanged.
                if (snoopLoggingConfig.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    SnoopLiveImportDllFileName = snoopLoggingConfig.LiveImportDllFile;
                    SnoopLiveImportIniFileName = snoopLoggingConfig.LiveImportIniFile;
                    if (snoopLoggingConfig.FileLoggingEnabled)
                    {
                        if (!fileLoggingEnabled)
                        {
                            // Turning file logging on records the chosen name before enabling.
                            snoopLogFileName = snoopLoggingConfig.SnoopLogFileName;
                            EnableSnoopLogging(true, snoopLogFileName);
                        }
                        else if (snoopLoggingConfig.SnoopLogFileName != snoopLogFileName)
                        {
                            // When the file changes while logging is on, the current capture is
                            // saved under the old name before logging restarts.
                            SaveSnoopLogs(snoopLogFileName);
                            // The newly chosen name is passed, since snoopLogFileName is updated
                            // only below.
                            EnableSnoopLogging(true, snoopLoggingConfig.SnoopLogFileName);
                        }
                    }
                    else if (fileLoggingEnabled)
                    {
                        // Turning file logging off passes an empty name, so no per-technology
                        // names are derived.
                        EnableSnoopLogging(false, "");
                    }
                    // Recorded after applying, so the next dialog result is compared against these
                    // values.
                    fileLoggingEnabled = snoopLoggingConfig.FileLoggingEnabled;
                    snoopLogFileName = snoopLoggingConfig.SnoopLogFileName;
                    // Live logging follows the same pattern: the API is called only when the on or
                    // off state actually changes.
                    if (snoopLoggingConfig.LiveLoggingEnabled)
                    {
                        if (!liveLoggingEnabled)
                        {
                            EnableLiveLogging(true);
                        }
                    }
                    else if (liveLoggingEnabled)
                    {
                        EnableLiveLogging(false);
                    }
                    liveLoggingEnabled = snoopLoggingConfig.LiveLoggingEnabled;

                }



            }

            /// <summary>
            /// The settings string is updated only after the API call returns, so a failed change
            /// leaves SnoopLiveLog at its previous value.
            /// </summary>
            private void EnableLiveLogging(bool enable)
            {
                if (!enable)
                {
                    try
                    {
                        dutSpecificAPI.SetSnoopLiveLogMode(false, SnoopLiveImportDllFileName, SnoopLiveImportIniFileName);
                        logger.NotifyObserver(new LogMessage(LogMessageType.Info, string.Format("BT Snoop Live Logging Disabled")));
                        commonConfigSettings.SnoopLiveLog = "false";
                    }
                    catch (Exception ex)
                    {

                        MessageBox.Show("Failed to disable live logging." + ex.Message);
                    }

                }

                else
                {
                    try
                    {
                        dutSpecificAPI.SetSnoopLiveLogMode(true, SnoopLiveImportDllFileName, SnoopLiveImportIniFileName);
                        logger.NotifyObserver(new LogMessage(LogMessageType.Info, string.Format("BT Snoop Live Logging Enabled")));
                        commonConfigSettings.SnoopLiveLog = "true";
                    }
                    catch (AppNotReadyException snoopLogNotReadyException)
                    {
                        MessageBox.Show(snoopLogNotReadyException.Message, "Warning: Frontline tool not ready", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    catch (FrontlineOccupiedException snoopLogOccupiedException)
                    {
                        MessageBox.Show(snoopLogOccupiedException.Message, "Warning: Frontline tool already connected to another instance", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Failed to start live logging." + ex.Message, "Warning: Unable to start live logging", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }

            /// <summary>
            /// Any failure is logged and shown, and SnoopLog keeps its previous value because the
            /// assignment follows the API call.
            /// </summary>
            private void EnableSnoopLogging(bool enabled, string filename = "")
            {
                try
                {
                    if (!enabled)
                    {           
                        logger.Enqueue(new LogMessage(LogMessageType.Info, "Snoop log disabled on host"));
                        dutSpecificAPI.SetSnoopLogMode(false, "");
                        commonConfigSettings.SnoopLog = "false";
                    }
                    else
                    {                   
                        // DUTSpecificAPI derives a separate file per technology from this name.
                        dutSpecificAPI.SetSnoopLogMode(true, filename);
                        commonConfigSettings.SnoopLog = "true";
                        logger.Enqueue(new LogMessage(LogMessageType.Info, "Snoop log enabled on host"));
                    }
                }
                catch (Exception ex)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
                    MessageBoxes.ShowErrorBox("Error setting in Snoop Log");

                }
            }

            /// <summary>
            /// This parameter shadows the field, so callers choose which name is saved, for example
            /// the old name before a file change.
            /// </summary>
            private void SaveSnoopLogs(string snoopLogFileName)
            {
                if (!string.IsNullOrEmpty(snoopLogFileName))
                {
                    try
                    {
                        if (dutSpecificAPI.SaveSnooploginfile(snoopLogFileName))
                        {
                            logger.Enqueue(new LogMessage(LogMessageType.Info, "Snoop log successfully saved: " + snoopLogFileName));
                        }
                        else
                        {
                            // A false result means no technology saved a log, and it is logged at
                            // Info level rather than as an error.
                            logger.Enqueue(new LogMessage(LogMessageType.Info, "Error saving Snoop log"));
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
                        MessageBoxes.ShowErrorBox("Error in saving Snoop Log");
                    }
                }
            }

            private void ClearSnoopLogs(object sender, EventArgs e)
            {
                try
                {
                    dutSpecificAPI.ClearSnoopLog();
                }
                catch (Exception ex)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
                    MessageBoxes.ShowErrorBox("Error in clear Snoop Log");
                }
            }

            /// <summary>
            /// If SetSleepMode throws, the check marks and the saved option stay unchanged, because
            /// they are set only after the call succeeds.
            /// </summary>
            private void SleepModeNoneHandler(object sender, EventArgs e)
            {
                try
                {
                    logger.Enqueue(new LogMessage(LogMessageType.Info, "Setting sleep mode on host to none"));
                    dutSpecificAPI.SetSleepMode(ConnectionSpecificProtocolInfo.SleepModeState.NONE);
                    ((ToolStripMenuItem)setSleepModeNoneItem).Checked = true;
                    ((ToolStripMenuItem)setSleepModeInBandAlwaysAwakeItem).Checked = false;
                    ((ToolStripMenuItem)setSleepModeInBandNormalItem).Checked = false;
                   
                    // "NONE", "ALWAYS_AWAKE" and "IN_BAND_SLEEP" are the values that
                    // SetConfiguration matches on.
                    commonConfigSettings.SleepModeOption = "NONE";
                
                }
                catch (Exception ex)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
                    MessageBoxes.ShowErrorBox("Error setting sleep mode");                    
                }
            }

            /// <summary>
            /// Same sequence as the None handler, selecting in-band always awake.
            /// </summary>
            private void SleepModeInBandAlwaysAwakeHandler(object sender, EventArgs e)
            {
                try
                {
                    logger.Enqueue(new LogMessage(LogMessageType.Info, "Setting sleep mode on host to in band, always awake"));
                    dutSpecificAPI.SetSleepMode(ConnectionSpecificProtocolInfo.SleepModeState.IN_BAND_ALWAYS_AWAKE);
                    ((ToolStripMenuItem)setSleepModeNoneItem).Checked = false;
                    ((ToolStripMenuItem)setSleepModeInBandAlwaysAwakeItem).Checked = true;
                    ((ToolStripMenuItem)setSleepModeInBandNormalItem).Checked = false;
                    
                    commonConfigSettings.SleepModeOption = "ALWAYS_AWAKE";
                }
                catch (Exception ex)
                {

                    logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
                    MessageBoxes.ShowErrorBox("Error setting sleep mode");
                }
            }

            /// <summary>
            /// Same sequence as the None handler, selecting in-band normal handling.
            /// </summary>
            private void SleepModeInBandNormalHandler(object sender, EventArgs e)
            {

                try
                {
                    logger.Enqueue(new LogMessage(LogMessageType.Info, "Setting sleep mode on host to in band, normal"));
                    dutSpecificAPI.SetSleepMode(ConnectionSpecificProtocolInfo.SleepModeState.IN_BAND_NORMAL_HANDLING);
                    ((ToolStripMenuItem)setSleepModeNoneItem).Checked = false;
                    ((ToolStripMenuItem)setSleepModeInBandAlwaysAwakeItem).Checked = false;
                    ((ToolStripMenuItem)setSleepModeInBandNormalItem).Checked = true;
                    
                    commonConfigSettings.SleepModeOption = "IN_BAND_SLEEP";
                }
                catch (Exception ex)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
                    MessageBoxes.ShowErrorBox("Error setting sleep mode");
                }
            }

            /// <summary>
            /// Writes into the base's configuration object and returns it. Only the sleep option
            /// and the live import paths are stored; the file and live logging on/off states are
            /// not.
            /// </summary>
            public Configuration GetConfiguration()
            {
                configuration.SetString("SleepModeOption", commonConfigSettings.SleepModeOption);
                configuration.SetString("BTSnoop_LiveImportDLL", SnoopLiveImportDllFileName);
                configuration.SetString("BTSnoop_LiveImportIni", SnoopLiveImportIniFileName);
                return configuration;
            }

            public void SetConfiguration(Configuration configuration)
            {
                // A missing key defaults to "NONE". An unrecognised value is kept in the settings,
                // but no handler runs, so the API and menu keep their current state. The handlers
                // are called with null EventArgs and set the option again.
                commonConfigSettings.SleepModeOption = configuration.GetString("SleepModeOption", "NONE");
                if (commonConfigSettings.SleepModeOption == "NONE")
                {
                    SleepModeNoneHandler(this, null);
                }
                else if (commonConfigSettings.SleepModeOption == "ALWAYS_AWAKE")
                {
                    SleepModeInBandAlwaysAwakeHandler(this, null);
                }
                else if (commonConfigSettings.SleepModeOption == "IN_BAND_SLEEP")
                {
                    SleepModeInBandNormalHandler(this, null);
                }               
                // Live logging is not started here; it starts only when enabled through the
                // dialog.
                SnoopLiveImportDllFileName = configuration.GetString("BTSnoop_LiveImportDLL", "");
                SnoopLiveImportIniFileName = configuration.GetString("BTSnoop_LiveImportIni", "");
            }
        }
}
