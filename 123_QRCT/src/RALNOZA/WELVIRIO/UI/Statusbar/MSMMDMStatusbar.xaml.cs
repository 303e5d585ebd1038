/*
 * Shows phone connection details in a status bar and polls the phone mode about once per second.
 * UpdateStatus changes fields of a status object that the text blocks are bound to. A one-shot
 * timer, re-armed on each tick, asks the target whether a phone is connected and what mode it is
 * in. Polling starts during construction, and each tick checks the polling setting and stops
 * polling when it is off. A change from disconnected to connected goes back through UpdateStatus,
 * which applies log settings on a background thread.
 */
using System;
using System.Windows.Controls;
using RALNOZA.QRCT.UI.Utilities;
using RALNOZA.QRCT.UI.Constants;

using RALNOZA.QRCT.ModuleLib.Targets;
using System.Windows.Threading;
using System.Threading;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.QMSL;
using System.ComponentModel;
using RALNOZA.QRCT.UI.Interfaces;

namespace RALNOZA.QRCT.UI.Statusbar
{
    /// <summary>
    /// Interaction logic for MSMMDMStatusbar.xaml
    /// </summary>
    public partial class MSMMDMStatusbar : UserControl
    {
        #region Members
        private IMainWindowControl m_parentControl;

        private MSMMDMStatusControlMembers StatusControlMembers { get; set; }
        /// <summary>
        /// StartPolling creates a new timer here on each call, and StopPolling disposes it.
        /// </summary>
        private Timer PhoneStatusTimer;
        private const int STATUS_POLLING_INTERVAL = 1000;
        #endregion

        #region Accessors

        /// <summary>
        /// Both UpdateStatus and the timer callback write this flag; the callback runs on a
        /// thread-pool thread.
        /// </summary>
        public bool IsPhoneConnected { get; private set; }

        #endregion

        #region Constructor

        public MSMMDMStatusbar(IMainWindowControl parentControl)
        {
            InitializeComponent();
            m_parentControl = parentControl;
            InitializeClassMembers();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Unknown keys are ignored. For the polling key, messageText is not read: only the
        /// configured StatusPollingEnabled setting decides whether polling starts or stops.
        /// </summary>
        public void UpdateStatus(string messageArea, string messageText)
        {

            switch (messageArea)
            {
                case "MSMMDM_ADD_COM_STATUS":
                    StatusControlMembers.ConnectedComPort = messageText;
                    break;

                case "MSMMDM_ADD_SW_BUILD":
                    StatusControlMembers.SwBuild = messageText;
                    break;


                case "MSMMDM_ADD_QMSL_LIBRARY_MODE":
                    StatusControlMembers.QmslLibraryMode = messageText;
                    break;

                case "MSMMDM_ADD_STATUS_POLLING":
                    if (RALNOZA.QRCT.ModuleLib.Constants.ConfigFactory.ConfigManager.Config.AppSettings.StatusPollingEnabled)
                        StartPolling();
                    else
                        StopPolling();
                    break;

                case "MSMMDM_ADD_PHONE_OPERATING_MODE":
                    StatusControlMembers.PhoneOperatingMode = messageText;
                    break;

                case "MSMMDM_ADD_PHONE_CONNECTED":
                    {
                        // Any text other than "true" or "false" (in any case) makes
                        // Convert.ToBoolean throw.
                        IsPhoneConnected = Convert.ToBoolean(messageText);
                        if (IsPhoneConnected)
                        {
                            BackgroundWorker worker = new BackgroundWorker();
                            worker.DoWork += worker_DoWork;
                            worker.RunWorkerAsync();
                        }
                    }
                    break;

                default:
                    break;
            }


        }
        private void InitializeClassMembers()
        {
            StatusControlMembers = new MSMMDMStatusControlMembers
            {
                ConnectedComPort = "COM: Disconnected",
                SwBuild = "---",
                QmslLibraryMode = "Connection Method: ---",
                StatusPolling = "Polling Status: Enabled",
                PhoneOperatingMode = "Mode: No Phone Connected",
            };

            this.tblComStatus.DataContext = StatusControlMembers;

            this.tblPhoneMode.DataContext = StatusControlMembers;

            this.tblSwBuild.DataContext = StatusControlMembers;

            this.tblStatusPolling.DataContext = StatusControlMembers;

            this.tblBootMode.DataContext = StatusControlMembers;

            // Polling starts as soon as the control is built, whatever the setting says. The first
            // tick stops it if the setting is off.
            StartPolling();
        }

        private void StartPolling()
        {
            try
            {
                TimerCallback cb = new TimerCallback(PhoneStatusTimerCb);
                // The due time is STATUS_POLLING_INTERVAL and the period is Timeout.Infinite, so
                // the timer fires once. PhoneStatusTimerCb schedules each later tick.
                PhoneStatusTimer = new Timer(cb, null, STATUS_POLLING_INTERVAL, Timeout.Infinite);
                StatusControlMembers.StatusPolling = "Polling Status: Enabled";
            }
            catch (Exception)
            {
                // A failure is reported to the activity area instead of being thrown to the
                // caller.
                m_parentControl.InitiateMessageSend(ControlArea.Activity,
                    "ADD_WELVIRIO_MESSAGE", "Failed to Enable Phone Status Polling");
            }
        }

        void StopPolling()
        {
            try
            {
                // After Dispose no further ticks run. The text changes to Disabled only if Dispose
                // returns normally.
                PhoneStatusTimer.Dispose();
                StatusControlMembers.StatusPolling = "Polling Status: Disabled";
            }
            catch (Exception)
            {
                m_parentControl.InitiateMessageSend(ControlArea.Activity,
                    "ADD_WELVIRIO_MESSAGE", "Failed to Disable Phone Status Polling");
            }
        }

        #endregion

        #region User Interface Event Handlers

        private void PhoneStatusTimerCb(object stateInfo)
        {
            string operatingMode = string.Empty;
            string newStatus = string.Empty;
            System.Reflection.MethodInfo MethodInfo = null;

            try
            {
                Type type = StatusControlMembers.GetType();
                // The method is looked up by name on every tick. The mode text is then written by
                // invoking it, not by setting PhoneOperatingMode directly.
                MethodInfo = type.GetMethod("SetPhoneStatus");

                // The timer is re-armed before any target calls, so a tick that later throws still
                // schedules the next one.
                PhoneStatusTimer.Change(STATUS_POLLING_INTERVAL, Timeout.Infinite);

                if (RALNOZA.QRCT.ModuleLib.Constants.ConfigFactory.ConfigManager.Config.AppSettings.StatusPollingEnabled)
                {
                    bool retValue = false;
                    // GetPhoneMode is called only when IsPhoneConnected reports a phone. Otherwise
                    // retValue stays false and the else branch shows no phone.
                    if (RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.MSMMDMTarget.IsPhoneConnected())
                        retValue = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.MSMMDMTarget.GetPhoneMode(ref operatingMode);

                    if (retValue)
                    {
                        newStatus = "Mode: " + operatingMode;
                        // The text is written only when it differs from what is shown. For
                        // example, mode "X" gives "Mode: X", and nothing is written if "Mode: X"
                        // is already displayed.
                        if (!newStatus.Equals(StatusControlMembers.PhoneOperatingMode))
                        {
                            MethodInfo.Invoke(StatusControlMembers, new object[] { newStatus });
                        }

                        // Runs only on the tick where the phone first appears. UpdateStatus then
                        // starts the background log-settings work once for that connection.
                        if (!IsPhoneConnected)
                        {
                            IsPhoneConnected = true;
                            UpdateStatus("MSMMDM_ADD_PHONE_CONNECTED", "true");
                        }

                    }
                    else
                    {
                        IsPhoneConnected = false;

                        newStatus = "Mode: No Phone Connected";
                        if (!newStatus.Equals(StatusControlMembers.PhoneOperatingMode))
                        {
                            MethodInfo.Invoke(StatusControlMembers, new object[] { newStatus });
                        }
                    }
                }
                else
                {
                    // UpdateStatus reads the same setting again, finds it off and calls
                    // StopPolling. The text "disable" is never read.
                    UpdateStatus("MSMMDM_ADD_STATUS_POLLING", "disable");
                }

            }
            catch (Exception)
            {
                // Any failure during a tick is treated as no phone connected.
                IsPhoneConnected = false;

                newStatus = "Mode: No Phone Connected";
                if (!newStatus.Equals(StatusControlMembers.PhoneOperatingMode))
                {
                    MethodInfo.Invoke(StatusControlMembers, new object[] { newStatus });
                }
            }
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            QMSLLogUtils.ApplyQMSLLogSettings();
        }

        #endregion

    }
}
