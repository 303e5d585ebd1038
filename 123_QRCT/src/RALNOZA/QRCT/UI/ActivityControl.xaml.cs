/*
 * Hosts the log views as tabs in the docking manager and routes incoming log text to them. The
 * constructor builds the QMSL and QRCT log views; when ModuleController.IsInternalBuild is true it
 * also builds the F3 view and registers an F3 key shortcut that brings that view forward. On
 * Loaded each view is queued onto the dispatcher to become a tab. OnMessageRecieved takes string
 * payloads: QRCT text is shortened and passed to LoggerFactory.Logger, and QMSL text goes to the
 * QMSL view. AddControl serves both the Loaded path and the shortcut, so asking for a view that is
 * already shown just selects its tab.
 */
using System;
using RALNOZA.WPF.Controls.CustomControls;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.UI.Interfaces;
using System.Windows.Input;
using RALNOZA.QRCT.ModuleLib.ShortcutManager;
using RALNOZA.QRCT.UI.Logs;
using RALNOZA.QRCT.ModuleLib.Module;
using RALNOZA.QRCT.ModuleLib.Logs;

namespace RALNOZA.QRCT.UI
{
    /// <summary>
    /// Interaction logic for ActivityControl.xaml
    /// </summary>
    public partial class ActivityControl : QUserControl, IMainWindowControl, ICommunication
    {
        #region Globals
        /// <summary>
        /// Created once per instance and reused, so AddControl's reference comparison against tab
        /// content can find its existing tab.
        /// </summary>
        private readonly QMSLLogControl _qmslLogs;
        private readonly LogsControlView _qrctLogs;
        /// <summary>
        /// Stays null outside internal builds; the Loaded handler checks for null before adding the
        /// F3 tab.
        /// </summary>
        private readonly F3Message _f3Logs;
        /// <summary>
        /// Mapped onto LogCategory.Info or LogCategory.Error in PopulateQRCTMessage.
        /// </summary>
        private enum LogType { Info, Error };
        /// <summary>
        /// Character limit for QRCT text. Longer text is cut to this many characters and "..." is
        /// appended, so a logged message is at most 259 characters.
        /// </summary>
        private int MAX_QRCT_LOG_LENGTH = 256;
        #endregion

        #region Delegates
        /// <summary>
        /// Assigned by the owner and invoked without a null check, so it must be set before the
        /// close button is used.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }
        #endregion

        #region Constructor

        public ActivityControl()
        {
            InitializeComponent();
            _qmslLogs = new QMSLLogControl();
            _qrctLogs = new LogsControlView();
            if (ModuleController.IsInternalBuild)
            {
                _f3Logs = new F3Message();

                // The shortcut calls AddControl directly rather than through the dispatcher, so
                // pressing F3 selects the F3 tab if it exists and creates it otherwise.
                ShortcutManager.Instance.RegisterShortcut(new ShortcutConfiguration(Key.F3, ModifierKeys.None, () => AddControl(_f3Logs, "F3")));
            }
            
            // Tab creation waits for Loaded instead of running in the constructor.
            this.Loaded += ActivityControl_Loaded;
        }

        #endregion

        #region Properties
        public ControlArea ControlArea
        {
            get { return ControlArea.Activity; }
        }

        #endregion

        #region EventHandlers
        private void pnlActivity_CloseEvent(object sender, System.Windows.RoutedEventArgs e)
        {
            InitiateMessageSend(ControlArea.Master, "CLOSE_ACTIVITY_WINDOW", null);
        }

        /// <summary>
        /// The three BeginInvoke calls share one priority and run in queue order, so the tabs are
        /// created as F3 (when present), then QMSL, then QRCT.
        /// </summary>
        private void ActivityControl_Loaded(object sender, RoutedEventArgs e)
        {
			if (_f3Logs != null)
            {
                AddControlInTab(_f3Logs, "F3");
            }
            AddControlInTab(_qmslLogs, "QMSL");
            AddControlInTab(_qrctLogs, "QRCT");
        }
        #endregion

        #region Interface Implementation
        /// <summary>
        /// Returns true only when the message type matches and the payload's exact runtime type is
        /// string; ADD_F3_MESSAGE is reported as handled without reading its payload, and unknown
        /// types return false.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool msgHandled = false;
            switch (messageType)
            {
                case "ADD_QRCT_MESSAGE":
                    if (suppliedData.GetType().Equals(typeof(string)))
                    {
                        PopulateQRCTMessage(suppliedData as string, LogType.Info);
                        msgHandled = true;
                    }
                    break;

                case "ADD_QRCT_ERROR_MESSAGE":
                    if (suppliedData.GetType().Equals(typeof(string)))
                    {
                        PopulateQRCTMessage(suppliedData as string, LogType.Error);
                        msgHandled = true;
                    }
                   break;

                case "ADD_QMSL_MESSAGE":
                    if (suppliedData.GetType().Equals(typeof(string)))
                    {
                        _qmslLogs.PopulateQMSLMessage(suppliedData as string);
                        msgHandled = true;
                    }
                    break;

                case "ADD_F3_MESSAGE":
                    msgHandled = true;
                    break;
            }
            return msgHandled;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Example: a 300-character message is logged as its first 256 characters followed by
        /// "...", while text of 256 characters or fewer passes through unchanged. The text goes to
        /// LoggerFactory.Logger rather than straight to the QRCT view.
        /// </summary>
        private void PopulateQRCTMessage(string messageText, LogType currType)
        {
            if (messageText.Length > MAX_QRCT_LOG_LENGTH)
            {
                messageText = messageText.Substring(0, MAX_QRCT_LOG_LENGTH) + "...";
            }

            switch (currType)
            {
                case LogType.Info:
                    LoggerFactory.Logger.LogMessage(messageText, LogCategory.Info);
                    break;

                case LogType.Error:
                    LoggerFactory.Logger.LogMessage(messageText, LogCategory.Error);
                    break;
            }
        }

        /// <summary>
        /// Queues AddControl at Render priority and returns at once, so the tab does not exist yet
        /// when this method returns.
        /// </summary>
        private void AddControlInTab(UserControl control, string header)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                AddControl(control, header);
            }), DispatcherPriority.Render);
        }
        /// <summary>
        /// Compares each tab's Content with the control by reference and selects the first match.
        /// Every item is cast to TabPage, so the document container must hold only TabPage items.
        /// </summary>
        private void AddControl(UserControl control, string header)
        {
            bool isControlPresent = false;

            foreach (var tabPage in DockingManager.DocumentContainer.TabDocuments.Items)
            {
                if (((Evnezo.CustomControls.WindowDock.TabPage)tabPage).Content == control)
                {
                    DockingManager.DocumentContainer.TabDocuments.SelectedItem = tabPage;
                    isControlPresent = true;
                    break;
                }
            }

            if (!isControlPresent)
            {
                // CanClose is false, so the user cannot close a log tab.
                Evnezo.CustomControls.WindowDock.DockPane currTabPage = new Evnezo.CustomControls.WindowDock.DockPane()
                {
                    Header = new Evnezo.CustomControls.WindowDock.TabHeader()
                    {
                        HeaderLabel = header
                    },
                    CanClose = false,
                    Content = control
                };

                DockingManager.DocumentContainer.AddDocument(currTabPage);
            }
        }

        #endregion
    }
}
