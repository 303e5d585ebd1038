/*
 * Sends BER event status requests for one radio technology and logs each exchange. The host sets
 * Technology and then calls ApplyTechnologySpecificSettings, which stores the request names in the
 * two buttons' Tag values and loads the event list for the combo box. Reset sends the clear
 * request and fills the reset status object. Wait sends the chosen event type and timeout and
 * fills the wait status object. Each request logs the raw sent text, then the response or a
 * failure line, through the host's message delegate.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    public partial class BerEventStatusUserControl : UserControl
    {
        private Delegate messageSendDelegate = null;

        /// <summary>
        /// This value is read only in ApplyTechnologySpecificSettings, so changing it later has no
        /// effect until that method runs again.
        /// </summary>
        public string Technology { get; set; }
        public Delegate MessageSendDelegate { set { this.messageSendDelegate = value; } }

        /// <summary>
        /// Created only in ApplyTechnologySpecificSettings, so it is null until that method runs; a
        /// Wait click before then throws inside the try and is logged as a failure.
        /// </summary>
        public QComboBoxViewModel BerEvent { get; set; }
        private BerEventResetOut BerEventResetOut { get; set; }
        private BerEventWaitIn BerEventWaitIn { get; set; }
        private BerEventWaitOut BerEventWaitOut { get; set; }

        private void ber_Event_Status_Reset_Click(object sender, RoutedEventArgs e)
        {
            SetUpBerEventReset();
        }

        private void ber_Event_Status_Wait_Click(object sender, RoutedEventArgs e)
        {
            SetUpBerEventWait();
        }
        public BerEventStatusUserControl()
        {
            InitializeClassMembers();
        }

        /// <summary>
        /// Each call creates a new event model and rebinds the combo box to it.
        /// </summary>
        public void ApplyTechnologySpecificSettings()
        {
            this.BerEvent = new QComboBoxViewModel();

            // Prefixes the current title text, so a second call adds the prefix again: with
            // Technology "GSM", a title "X" becomes "GSM X" and then "GSM GSM X".
            tblBerEventTitle.Text = this.Technology + " " + tblBerEventTitle.Text;

            switch (this.Technology)
            {
                case "GSM":
                    this.btnBerEventStatusReset.Tag = "QLIB_FTM_GSM_BER_EVENT_STATUS_CLEAR_REQ";
                    this.btnBerEventStatusWait.Tag = "QLIB_FTM_GSM_BER_EVENT_STATUS_REQ";
                    this.BerEvent.SetComboBoxDataContext<Constants.BerEventGsm>();
                    break;
                case "EDGE":
                    this.btnBerEventStatusReset.Tag = "QLIB_FTM_EGPRS_BER_EVENT_STATUS_CLEAR_REQ";
                    this.btnBerEventStatusWait.Tag = "QLIB_FTM_EGPRS_BER_EVENT_STATUS_REQ";
                    this.BerEvent.SetComboBoxDataContext<Constants.BerEventEdge>();
                    break;
                case "HSDPA":
                    this.btnBerEventStatusReset.Tag = "QLIB_FTM_HSDPA_BLER_EVENT_STATUS_CLEAR_REQ";
                    this.btnBerEventStatusWait.Tag = "QLIB_FTM_HSDPA_BLER_EVENT_STATUS_REQ";
                    this.BerEvent.SetComboBoxDataContext<Constants.BerEventHsdpa>();
                    break;
                case "TDSCDMA":
                    this.btnBerEventStatusReset.Tag = "QLIB_FTM_TDSCDMA_BER_EVENT_STATUS_CLEAR_REQ";
                    this.btnBerEventStatusWait.Tag = "QLIB_FTM_TDSCDMA_BER_EVENT_STATUS_REQ";
                    this.BerEvent.SetComboBoxDataContext<Constants.BerEventTDSCDMA>();
                    break;
                // Any value not listed above, including null or an empty string, falls back to the
                // WCDMA requests and events; for example, "LTE" gets the WCDMA names.
                default:
                    this.btnBerEventStatusReset.Tag = "QLIB_FTM_WCDMA_BER_EVENT_STATUS_CLEAR_REQ";
                    this.btnBerEventStatusWait.Tag = "QLIB_FTM_WCDMA_BER_EVENT_STATUS_REQ";
                    this.BerEvent.SetComboBoxDataContext<Constants.BerEventWcdma>();
                    break;
            }

            // Select Ber Event
            cmbBerEvent.DataContext = this.BerEvent;
        }

        private void InitializeClassMembers()
        {
            InitializeComponent();
            BindControls();
        }

        private void BindControls()
        {
            //Out Parameters for Read Ber Event Status
            this.BerEventResetOut = new BerEventResetOut();
            tblBerEventResetStatus.DataContext = this.BerEventResetOut;
            this.BerEventResetOut.Init();

            // In Parameters for SetUp Ber Event Status Wait API
            this.BerEventWaitIn = new BerEventWaitIn();
            // The wait input gets no Init call, so its Timeout stays at its default of 0 unless
            // the text box binding sets it.
            txbBerEventTimeout.DataContext = this.BerEventWaitIn;

            //Out Parameters for Set Up Ber Event Status Wait API
            this.BerEventWaitOut = new BerEventWaitOut();
            tblBerEventWaitStatus.DataContext = this.BerEventWaitOut;
            this.BerEventWaitOut.Init();
        }
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] args = { controlArea, messageType, suppliedData };

            if (this.messageSendDelegate != null)
            {
                // With no delegate set, messages are dropped; the argument array must match the
                // delegate's parameter list for DynamicInvoke to succeed.
                messageSendDelegate.DynamicInvoke(args);
            }
        }

        private void SetUpBerEventReset()
        {
            try
            {
                byte boolOut = 0;
                string sendData = string.Empty;
                string rsp = string.Empty;

                // The request name comes from the button Tag chosen for the technology. No input
                // fields are sent, and sendData and rsp are passed by reference so the call can
                // return the raw request and response text.
                boolOut = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnBerEventStatusReset.Tag.ToString(),
                                                                    ref sendData,
                                                                    ref rsp,
                                                                    null, null,
                                                                    CommandObjectParser.GetSortedListFromCommandObject(this.BerEventResetOut),
                                                                    this.BerEventResetOut, false, false, false);
                //send & receive messages added to message list box
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sendData);

                // Only a return of exactly 1 counts as success here, and any other value logs a
                // failure line; the SEND line above is logged either way.
                if (boolOut == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + rsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + this.btnBerEventStatusReset.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + this.btnBerEventStatusReset.Tag.ToString());

                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", ex.Message);
                }
            }
        }

        private void SetUpBerEventWait()
        {
            try
            {
                byte boolOut = 0;

                // The selected event is parsed from the model's string form as a byte: text
                // outside 0 to 255 throws OverflowException, and non-numeric text throws
                // FormatException, both caught below.
                this.BerEventWaitIn.EventType = Convert.ToByte(BerEvent.ToString());
                string sendData = string.Empty;
                string rsp = string.Empty;

                // Event type and timeout are sent in their Order sequence, and the reply fields
                // are written into BerEventWaitOut, which backs the wait status text block.
                boolOut = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnBerEventStatusWait.Tag.ToString(),
                                                                    ref sendData, ref rsp,
                                                                    CommandObjectParser.GetSortedListFromCommandObject(this.BerEventWaitIn),
                                                                    this.BerEventWaitIn,
                                                                    CommandObjectParser.GetSortedListFromCommandObject(this.BerEventWaitOut),
                                                                    this.BerEventWaitOut, false, false, false);

                //send & receive messages added to message list box
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sendData);

                if (boolOut == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + rsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + this.btnBerEventStatusWait.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                // When the call throws, no SEND line is logged; only the failure line and, for
                // QMSL_CommandCenter errors, the library message appear.
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + this.btnBerEventStatusWait.Tag.ToString());

                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", ex.Message);
                }
            }
        }
    }
}
