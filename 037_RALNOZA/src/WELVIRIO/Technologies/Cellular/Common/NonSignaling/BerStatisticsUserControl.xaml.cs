/*
 * Resets and reads BER statistics on the target, using the request names held in the two buttons'
 * Tag values. A read fills one statistics output object whose fields back the total bits, bit
 * errors, BER and status text blocks. Both actions log the raw sent text, then the response or a
 * failure line, through the host's message delegate.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    public partial class BerStatisticsUserControl : UserControl
    {
        private Delegate messageSendDelegate = null;

        public Delegate MessageSendDelegate { set { this.messageSendDelegate = value; } }
        /// <summary>
        /// A single output object serves all four statistics text blocks, so one read supplies the
        /// values for all of them.
        /// </summary>
        private SeBerStatisticsOut SeBerStatisticsOut { get; set; }

        private void ns_Ber_Stats_Reset_Click(object sender, RoutedEventArgs e)
        {
            SetUpBerStatsReset();
        }

        private void ns_Ber_Stats_Get_Click(object sender, RoutedEventArgs e)
        {
            SetUpBerStatsGet();
        }

        public BerStatisticsUserControl()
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
            this.SeBerStatisticsOut = new SeBerStatisticsOut();

            tblBerStatsTotalBits.DataContext = this.SeBerStatisticsOut;
            tblBerStatsTotalBitErrors.DataContext = this.SeBerStatisticsOut;
            tblBerStatsBer.DataContext = this.SeBerStatisticsOut;
            tblBerStatsStatus.DataContext = this.SeBerStatisticsOut;
        }

        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] args = { controlArea, messageType, suppliedData };

            if (this.messageSendDelegate != null)
            {
                // With no delegate set, messages are dropped; DynamicInvoke needs the delegate to
                // take exactly these three arguments.
                messageSendDelegate.DynamicInvoke(args);
            }
        }

        private void SetUpBerStatsReset()
        {
            try
            {
                byte boolOut = 0;
                string sendData = string.Empty;
                string rsp = string.Empty;

                // Reset passes neither input nor output field lists, so only the raw request and
                // response strings come back through the ref arguments.
                boolOut = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnSeBerStatsReset.Tag.ToString(),
                                                                    ref sendData,
                                                                    ref rsp,
                                                                    null,
                                                                    null,
                                                                    null,
                                                                    null, false, false, false);
                //send & receive messages added to message list box
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sendData);

                // Only a return of exactly 1 counts as success; the SEND line is logged before
                // this check, so it appears even when the reset fails.
                if (boolOut == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + rsp);    
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + this.btnSeBerStatsReset.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + this.btnSeBerStatsReset.Tag.ToString());

                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", ex.Message);
                }
            }
        }

        private void SetUpBerStatsGet()
        {
            try
            {
                byte boolOut = 0;
                string sendData = string.Empty;
                string rsp = string.Empty;

                // No input fields are sent, and the reply is written into SeBerStatisticsOut in
                // the order given by its sorted field list.
                boolOut = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnSeBerStatsGet.Tag.ToString(),
                                                                    ref sendData, ref rsp, null, null,
                                                                    CommandObjectParser.GetSortedListFromCommandObject(this.SeBerStatisticsOut),
                                                                    this.SeBerStatisticsOut, false, false, false);
                //send & receive messages added to message list box
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sendData);

                if (boolOut == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + rsp); 
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + this.btnSeBerStatsGet.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                // When the call throws, the SEND line is skipped; only the failure line and, for
                // QMSL_CommandCenter errors, the library message are logged.
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + this.btnSeBerStatsGet.Tag.ToString());

                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", ex.Message);
                }
            }
        }
    }
}
