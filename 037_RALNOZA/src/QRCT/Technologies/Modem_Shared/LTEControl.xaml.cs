/*
 * Hosts the shared CommonControl element for the "Secondary Cell" page and sets it to the LTE_C3
 * mode ID. Messages that the shared element sends go out through InitiateMessageSend, and incoming
 * messages get a false reply.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    /// <summary>
    /// Interaction logic for LTESCC1UserControl.xaml
    /// </summary>
    public partial class LTESCC1UserControl : System.Windows.Controls.UserControl, ICommunication
    {
        System.Delegate messageSendDelegate;
        
        public System.Delegate MessageSendDelegate
        {
            set { messageSendDelegate = value; }
        }

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool status = false;

            return status;
        }

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Relays CommonControl's outgoing messages to InitiateMessageSend. The owner must assign
        /// that property first, or invoking it throws NullReferenceException.
        /// </summary>
        private void SendMessage(ControlArea controlArea, String messageType, Object suppliedData) {
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }
        
        #region Constructor
        public LTESCC1UserControl()
        {
            // This must come first because the named CommonControl element only exists after the
            // XAML is loaded here.
            InitializeComponent();
            DelegateMessageSend delegateMessageSend = new DelegateMessageSend(SendMessage);
            this.CommonControl.MessageSendDelegate = delegateMessageSend;
            // The same integer mode ID goes to both the control and its FrequencyAdjust part, so
            // the two stay on one mode.
            this.CommonControl.ModeID = Convert.ToInt32(Constants.QMSL_FTM_MODE_ID.LTE_C3);
            this.CommonControl.ParentControl = "Secondary Cell";
            this.CommonControl.FrequencyAdjust.ModeID = Convert.ToInt32(Constants.QMSL_FTM_MODE_ID.LTE_C3);
        }
        #endregion

        delegate void DelegateMessageSend(ControlArea controlArea, String messageType, Object suppliedData);
    }
}
