/*
 * Shows QMSL text log messages read from the connected phone target and lets the user save, copy,
 * clear or filter them. A timer ticking once per second starts a BackgroundWorker. The worker
 * pulls the pending async text logs, keeps those whose log code passes the configured filter, and
 * adds them on the UI thread to an ActivityControlMembers instance that is the control's
 * DataContext. A separate play/stop button starts exporting the target's QMSL text log to a chosen
 * file, and its tooltip text serves as the start/stop state. The button is shown only while a
 * phone is connected.
 */
using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.UI.Controls;
using RALNOZA.QRCT.UI.Utilities;
using RALNOZA.QRCT.UI.Windows.SettingsWindow;
using RALNOZA.WPF.Controls.CustomControls;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Timers;

namespace RALNOZA.QRCT.UI
{
    public partial class QMSLLogControl : QUserControl, ICommunication
    {
        private ActivityControlMembers m_activityControlMembers;
        QMSLLogFilterViewModel m_qmslLogFilterViewModel;
        private System.Timers.Timer logTimer;
        /// <summary>
        /// Reads the target from TargetFactory on every access, so a replaced target is picked up
        /// without reinitialising the control.
        /// </summary>
        private static IMSMMDM MSMMDMTarget { get { return TargetFactory.Target.MSMMDMTarget; } }
        /// <summary>
        /// Order matters: InitializeComponent creates startQMSLlOG, and InitializeViewModel must
        /// create m_activityControlMembers before SetQMSLLogStartButton sets IsLoggingStarted on
        /// it.
        /// </summary>
        public QMSLLogControl()
        {
            QMSLLogUtils.qmslTextLogStarted += QmslTextLogStarted;
            ConfigFactory.ConfigManager.Config.AppSettings.PropertyChanged += AppSettings_PropertyChanged;
            InitializeComponent();
            InitializeViewModel();
            SetQMSLLogStartButton();
        }
        /// <summary>
        /// Reacts only to IsQMSLLogEnabled changes. When it becomes enabled with a phone connected,
        /// the log settings are applied and the polling timer is started. Without a phone, only a
        /// warning is logged.
        /// </summary>
        private void AppSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsQMSLLogEnabled"))
            {
                if (ConfigFactory.ConfigManager.Config.AppSettings.IsQMSLLogEnabled)
                {
                    if (MSMMDMTarget.IsPhoneConnected())
                    {
                        if (ConfigFactory.ConfigManager.Config.AppSettings.IsQMSLLogEnabled == true)
                        {
                            QMSLLogUtils.ApplyQMSLLogSettings();
                            StartQMSLLogging();
                        }
                        else
                        {
                            StopQMSLLogging();
                            MSMMDMTarget.DisableQMSLTextLog();
                            if (startQMSLlOG.ToolTip.ToString() == "Stop Exporting Logs")
                            {
                                LoggerFactory.Logger.LogMessage("QMSL log saving stopped", LogCategory.Info);
                            }
                        }
                    }
                    else
                    {
                        LoggerFactory.Logger.LogMessage("Phone not found, QMSL logging will work when phone is connected", LogCategory.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the export button to its start state whenever QMSLLogUtils raises
        /// qmslTextLogStarted.
        /// </summary>
        private void QmslTextLogStarted(object sender, EventArgs e)
        {
            SetQMSLLogStartButton();
        }

        public InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        /// <summary>
        /// Reports every message as undelivered; nothing sent through ICommunication is handled
        /// here.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool messageDelivered = false;
            return messageDelivered;
        }

        #region Events
        /// <summary>
        /// QMSL Log Save Button click event
        /// </summary>
        /// <param name="sender">Object parameter</param>
        /// <param name="e">Routed event argument</param>
        private void qmsl_Save_Click(object sender, RoutedEventArgs e)
        {
            // Saves the in-memory list, which is at most the retained cap. The same text is
            // written whichever filter extension is picked.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "Save QMSL Logs";
            sfd.Filter = "txt(*.txt)|*.txt|csv(*.csv)|*.csv|QMSLLOG(*.QMSLLOG)|*.QMSLLOG";
            sfd.AddExtension = true;

            if (sfd.ShowDialog() == true)
                File.WriteAllText(sfd.FileName, m_activityControlMembers.GetAllQMSLMessages());
        }
        /// <summary>
        /// QMSL Log Clear Button click event
        /// </summary>
        /// <param name="sender">Object parameter</param>
        /// <param name="e">Routed event argument</param>
        private void qmsl_Clear_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the bound collection empties the view only; an export already running to a
            // file is unaffected.
            m_activityControlMembers.QMSLMessages.Clear();
        }

        /// <summary>
        /// QMSL Log Copy Button click event
        /// </summary>
        /// <param name="sender">Object parameter</param>
        /// <param name="e">Routed event argument</param>
        private void qmsl_Copy_To_Clipboard_Click(object sender, RoutedEventArgs e)
        {
            // Passing true asks the clipboard to keep the text after the application exits.
            Clipboard.SetDataObject(m_activityControlMembers.GetAllQMSLMessages(), true);
        }

        /// <summary>
        /// Open QMSL Filter Window
        /// </summary>
        /// <param name="sender">Object parameter</param>
        /// <param name="e">Routed event argument</param>
        private void btnFilter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the settings window modally on its first tab with the QMSL filter section
                // open; any exception stops the polling timer.
                SettingsWindow settingsWindow = new SettingsWindow();
                settingsWindow.SetSelectedTabIndex(0);
                settingsWindow.SetQMSLFilterOpenState();
                settingsWindow.ShowDialog();
            }
            catch (Exception)
            {
                logTimer.Stop();
            }
        }

        /// <summary>
        /// Log Timer activity method
        /// </summary>
        /// <param name="source">Object parameter</param>
        /// <param name="e">Elapsed Event argument</param>
        private void OnTimedEvent(System.Object source, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, and each tick starts a new BackgroundWorker.
            // UI state is therefore read through the synchronous Dispatcher.Invoke and changed
            // through the asynchronous BeginInvoke.
            try
            {
                BackgroundWorker backgroundWorker = new BackgroundWorker();

                backgroundWorker.DoWork += (a, b) =>
                {
                    if (MSMMDMTarget.IsPhoneConnected())
                    {
                        if (GetQMSLLogButtonVisibility() == Visibility.Collapsed)
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                startQMSLlOG.Visibility = Visibility.Visible;
                            }));
                        }

                        // The count is read once, so logs arriving during the loop are collected
                        // on the next tick.
                        uint numAsyncTextLogs = MSMMDMTarget.GetNumAsyncTextLogs();
                        for (uint index = 0; index < numAsyncTextLogs; index++)
                        {
                            string messageText = MSMMDMTarget.GetQmslAsyncTextLog();
                            if (IsQualifiedQMSLLogString(messageText))
                                PopulateQMSLMessage(messageText);
                        }
                    }
                    else
                    {
                        // Without a phone no logs are read; only the export button is hidden.
                        if (GetQMSLLogButtonVisibility() == Visibility.Visible)
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                startQMSLlOG.Visibility = Visibility.Collapsed;
                            }));
                        }
                    }
                };

                backgroundWorker.RunWorkerAsync();
            }
            catch (Exception)
            {
                // This catch covers only creating and starting the worker. An exception inside
                // DoWork is captured by BackgroundWorker and does not reach here.
                logTimer.Stop();
            }
        }


        private void btnQMSLlOG_Click(object sender, RoutedEventArgs e)
        {
            // The tooltip string is the state flag. It must match exactly the text set in
            // SetQMSLLogStartButton and SetQMSLLogStopButton.
            if (startQMSLlOG.ToolTip.ToString() == "Start Exporting Logs")
            {
                SaveFileDialog sfd = new SaveFileDialog();

                sfd.Title = "Start saving QMSL Logs";
                sfd.Filter = "txt(*.txt)|*.txt|csv(*.csv)|*.csv|QMSLLOG(*.QMSLLOG)|*.QMSLLOG";
                sfd.AddExtension = true;

                // Cancelling the dialog leaves the button in its start state and enables nothing.
                if (sfd.ShowDialog() == true)
                {
                    SetQMSLLogStopButton();
                    EnableQMSLTextLog(sfd.FileName);
                }
            }
            else
            {
                // The stop branch does not change the button itself; it returns to its start state
                // through the qmslTextLogStarted handler.
                LoggerFactory.Logger.LogMessage("QMSL log saving stopped", LogCategory.Info);
                QMSLLogUtils.ApplyQMSLLogSettings();
            }
        }
        #endregion Events

        private void InitializeViewModel()
        {
            // XAML bindings resolve against this instance, so the messages and IsLoggingStarted
            // reach the view through it.
            m_activityControlMembers = new ActivityControlMembers();
            this.DataContext = m_activityControlMembers;
            m_qmslLogFilterViewModel = QMSLLogFilterViewModel.QMSLLogFilterInstance;

            // Polling starts at construction only when logging is enabled in the config; otherwise
            // the export button stays hidden.
            if (ConfigFactory.ConfigManager.Config.AppSettings.IsQMSLLogEnabled)
                StartQMSLLogging();
            else
                startQMSLlOG.Visibility = Visibility.Collapsed;
        }
        private void SetQMSLLogStartButton()
        {
            // The Play icon, the "Start Exporting Logs" tooltip and IsLoggingStarted = false
            // together form the idle state; SetQMSLLogStopButton sets the opposite three.
            startQMSLlOG.Content = new Play() { Height = 32, Width = 32, Padding = new Thickness(2) };
            startQMSLlOG.ToolTip = "Start Exporting Logs";
            m_activityControlMembers.IsLoggingStarted = false;
        }

        private void SetQMSLLogStopButton()
        {
            startQMSLlOG.Content = new Stop() { Height = 32, Width = 32, Padding = new Thickness(2) };
            startQMSLlOG.ToolTip = "Stop Exporting Logs";
            m_activityControlMembers.IsLoggingStarted = true;
        }

        private Visibility GetQMSLLogButtonVisibility()
        {
            // Synchronous invoke so that the background worker receives the current value from the
            // UI thread.
            return Application.Current.Dispatcher.Invoke(() => startQMSLlOG.Visibility);
        }

        private void EnableQMSLTextLog(string fileName)
        {
            try
            {
                // The exact string "0xFFFF" selects the overload without a mask. Any other mask
                // string goes through Convert.ToUInt32, and a conversion failure lands in the
                // catch and is logged as an error.
                if (ConfigFactory.ConfigManager.Config.AppSettings.QmslLogMask == "0xFFFF")
                {
                    MSMMDMTarget.EnableQMSLTextLog(fileName);
                }
                else
                {
                    MSMMDMTarget.EnableQMSLTextLog(fileName, Convert.ToUInt32(ConfigFactory.ConfigManager.Config.AppSettings.QmslLogMask));
                }
                LoggerFactory.Logger.LogMessage("QMSL log saving started at :" + fileName, LogCategory.Info);
                LoggerFactory.Logger.LogMessage("Click the stop button, when you want to stop saving QMSL logs", LogCategory.Info);
            }
            catch (Exception exc)
            {
                LoggerFactory.Logger.LogMessage("Saving QMSL log failed. " + exc.Message, LogCategory.Error);
            }
        }

        private void StartQMSLLogging()
        {
            // Elapsed repeats every 1000 ms until the timer is disposed.
            logTimer = new System.Timers.Timer();
            logTimer.Interval = 1000;
            logTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            logTimer.Start();
        }
        private void StopQMSLLogging()
        {
            startQMSLlOG.Visibility = Visibility.Collapsed;
            // Disposing the timer ends further ticks; the button is hidden until the next
            // connected-phone tick shows it.
            logTimer.Dispose();
        }

        private bool IsQualifiedQMSLLogString(string asyncTextLogs)
        {
            bool isQualifiedQMSLlog = false;

            if (!string.IsNullOrEmpty(asyncTextLogs))
            {
                // The limit of 3 keeps commas inside the text. For example, "t,5,a,b" gives "t",
                // "5" and "a,b", and "5" must be contained in QmslLogFilter. Null, empty or
                // comma-free input is rejected.
                string[] qmslLogTokens = asyncTextLogs.Split(new char[] { ',' }, 3);

                if (qmslLogTokens.Length > 1)
                    if (ConfigFactory.ConfigManager.Config.AppSettings.QmslLogFilter.Contains(qmslLogTokens[1]))
                        isQualifiedQMSLlog = true;
            }

            return isQualifiedQMSLlog;
        }

        internal void PopulateQMSLMessage(string messageText)
        {
            // Re-checked for each message, so logs polled after logging is disabled are dropped.
            if (ConfigFactory.ConfigManager.Config.AppSettings.IsQMSLLogEnabled)
            {
                // Invoke blocks the worker until the message is added, which keeps messages in
                // order. The count check avoids indexing an empty list, since AddQMSLMessage may
                // reject the text.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    m_activityControlMembers.AddQMSLMessage(messageText);
                    if (lsvQMSL.Items.Count > 0)
                        lsvQMSL.ScrollIntoView(lsvQMSL.Items[lsvQMSL.Items.Count - 1]);
                }));
            }
        }
    }
}
