/*
 * Lets the user poll a BER event log on the target and clear its status. Checking the enable box
 * arms a one-shot thread-pool timer. Each tick calls the configured get API with the chosen
 * loopback type and bit count, then re-arms itself while the armed flag stays set. Unchecking
 * clears that flag under the same lock. The clear button calls the configured clear API and then a
 * fixed EGPRS clear call, and all failures are reported through the host's message delegate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;

using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    public partial class BerEventLogUserControl : UserControl
    {
        /// <summary>
        /// Host-supplied callback that receives the control area, message type and data; while it
        /// is null, every status and error message from this control is dropped.
        /// </summary>
        private Delegate messageSendDelegate = null;
        private const string EGPRS_BER_CLEAR_STATUS = "QLIB_FTM_EGPRS_BER_ClearStatus";
       
        /// <summary>
        /// Names of the target APIs for reading the log and clearing status; if either is empty
        /// when used, the call throws an argument exception that is caught and reported as a
        /// failure.
        /// </summary>
        public string GetFunctionName { get; set; }
        public string ClearFunctionName { get; set; }

        private Timer LogTimer { get; set; }
        private QComboBoxViewModel LoopbackTypeModel { get; set; }
        private BerEventLogEnableIn BerEventLogIn { get; set; }
        private BerEventLogEnableOut BerEventLogOut { get; set; }
        private BerEventLogEnableModel BerEventLogViewModel { get; set; }
        private BerEventLogClearStatusIn BerEventLogClearStatusIn { get; set; }
        /// <summary>
        /// Delay in milliseconds between the end of one poll and the start of the next.
        /// </summary>
        private const int LOG_TIMER_INTERVAL = 500;
        /// <summary>
        /// Guards logTimerArmed and every LogTimer.Change call, so the UI thread and the timer
        /// callback cannot interleave arming and disarming.
        /// </summary>
        private readonly object logTimerLock = new object();
        private bool logTimerArmed = false;
        public Delegate MessageSendDelegate { set { this.messageSendDelegate = value; } }

        private void ber_Event_Log_Enable_Checked(object sender, RoutedEventArgs e)
        {
            // Check changes raised before the control is loaded are ignored and do not start
            // polling.
            if (!this.IsLoaded) return;
            lock (logTimerLock)
            {
                logTimerArmed = true;
                // A period of -1 makes the timer one-shot: it fires once after 500 ms, and the
                // callback decides whether to schedule the next tick.
                LogTimer.Change(LOG_TIMER_INTERVAL, -1);
            }
        }

        private void ber_Event_Log_Enable_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!this.IsLoaded) return;
            // Infinite due time stops polling, and a callback already running does not re-arm the
            // timer when it finishes.
            lock (logTimerLock)
            {
                logTimerArmed = false;
                LogTimer.Change(-1, -1);
            }
        }
       
        private void ber_Event_Log_Clear_Status_Click(object sender, RoutedEventArgs e)
        {
            SetUpClearStatus();
        }

        public BerEventLogUserControl()
        {
            InitializeClassMembers();
        }

        private void InitializeClassMembers()
        {
            InitializeComponent();
            BindControls();
        }

        private void BindControls()
        {
            // Loopback Type
            LoopbackTypeModel = new QComboBoxViewModel();
            LoopbackTypeModel.SetComboBoxDataContext<Constants.SeBerLoopbackType>();
            cmbLoopbackType.DataContext = LoopbackTypeModel;

            // In Parameters
            BerEventLogIn = new BerEventLogEnableIn();
            BerEventLogIn.Init();
            txbNumBits.DataContext = BerEventLogIn;

            //Out Parameters
            BerEventLogOut = new BerEventLogEnableOut();
            BerEventLogOut.Init();
            txbLogView.DataContext = BerEventLogOut;

            //View Model
            BerEventLogViewModel = new BerEventLogEnableModel();
            chkEnableLogging.DataContext = BerEventLogViewModel;

            //Get Log Timer
            this.BerEventLogClearStatusIn = new BerEventLogClearStatusIn();
            TimerCallback callback = new TimerCallback(LogTimer_Callback);
            // The timer is created disarmed, with infinite due time and period, so no poll runs
            // until the enable box is checked.
            LogTimer = new Timer(callback, null, Timeout.Infinite, Timeout.Infinite);
        }

        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] args = { controlArea, messageType, suppliedData };

            if (this.messageSendDelegate != null)
            {
                // DynamicInvoke passes the three values positionally, so the delegate must take
                // exactly these parameters in this order or the call throws.
                messageSendDelegate.DynamicInvoke(args);
            }
        }

        private void LogTimer_Callback(object obj)
        {
            // The poll runs before re-arming, so ticks never overlap and the 500 ms gap is counted
            // from the end of each call; a slow call simply delays the next tick.
            SetUpLog();
            lock (logTimerLock)
            {
                // SetUpLog catches its own errors and never clears this flag itself, so after a
                // failure polling goes on every 500 ms until the Unchecked handler clears it.
                if (logTimerArmed)
                {
                    LogTimer.Change(LOG_TIMER_INTERVAL, -1);
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread from the timer, not on the UI thread.
        /// </summary>
        private void SetUpLog()
        {
            try
            {
                // Throwing here goes straight to the catch block, which resets EnableLogging and
                // reports the failure.
                if (string.IsNullOrEmpty(GetFunctionName))
                {
                    throw new ArgumentNullException("GetFunctionName cannot be null");
                }

                // The selected loopback type is taken from the combo model's string form and
                // parsed as a number; non-numeric text throws FormatException and is handled like
                // any other failure.
                BerEventLogIn.LoopbackType = Convert.ToUInt32(LoopbackTypeModel.ToString());

                // A bit count of zero is rejected before any target call is made.
                if (BerEventLogIn.NumBits == 0)
                    throw new System.ArgumentException("Num Bits needs to be greater than zero");

                // The input object is sent through its sorted field list, and the results are
                // written into BerEventLogOut, the object bound to the log view.
                byte boolOut = TargetFactory.Target.MSMMDMTarget.CallAPI(GetFunctionName, CommandObjectParser.GetSortedListFromCommandObject(BerEventLogIn), BerEventLogIn,
                                                                         CommandObjectParser.GetSortedListFromCommandObject(BerEventLogOut), BerEventLogOut, false, false, false);

                // A return of 0 means the call failed; any other value is treated as success and
                // logs nothing.
                if (boolOut == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + GetFunctionName + "()");
                }
            }
            catch (Exception ex)
            {
                // Any exception sets the enable model's value to 0, but the armed flag is left as
                // it is.
                this.BerEventLogViewModel.EnableLogging = 0;
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + GetFunctionName + "()");

                // The extra library message is added only for exceptions whose Source is
                // QMSL_CommandCenter.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", ex.Message);
                }
            }
        }

        private void SetUpClearStatus()
        {
            byte boolOut = 0;
            try
            {
                if (string.IsNullOrEmpty(ClearFunctionName))
                {
                    throw new ArgumentNullException("ClearFunctionName is null");
                }

                this.BerEventLogClearStatusIn.LoopbackType = Convert.ToUInt32(LoopbackTypeModel.ToString());

                // A 0 from the configured clear call is kept in boolOut, and the second call below
                // still runs.
                boolOut = TargetFactory.Target.MSMMDMTarget.CallAPI(ClearFunctionName,
                                                                    CommandObjectParser.GetSortedListFromCommandObject(this.BerEventLogClearStatusIn),
                                                                    this.BerEventLogClearStatusIn, null, null, false, false, false);

                //intentionally API members not passed below...
                boolOut &= TargetFactory.Target.MSMMDMTarget.CallAPI(BerEventLogUserControl.EGPRS_BER_CLEAR_STATUS, null, null, null, null, false, false, false);

                // The bitwise AND gives 0 if either call returned 0: 1 & 0 gives 0 and the message
                // is logged, while 1 & 1 gives 1 and nothing is logged.
                if (boolOut == 0)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed to clear status");
                }
            }
            catch (Exception ex)
            {
                this.BerEventLogViewModel.EnableLogging = 0;
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed to clear status");

                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", ex.Message);
                }
            }
        }
    }
}
