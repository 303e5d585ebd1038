/*
 * Hosts the shared CommonCtl element for the "Primary Cell" page and sets it to the plain LTE mode
 * ID. Outgoing messages from the shared element pass through InitiateMessageSend, and incoming
 * messages are answered with false.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    /// <summary>
    /// Interaction logic for LTEPCCUserControl.xaml
    /// </summary>
    public partial class LTEPCCUserControl : UserControl, ICommunication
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
        /// Forwards CommonCtl's messages to InitiateMessageSend. That property must be set before
        /// the first send, or the call throws NullReferenceException.
        /// </summary>
        private void SendMessage(ControlArea controlArea, String messageType, Object suppliedData) {
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }
        
        #region Constructor
        public LTEPCCUserControl()
        {
            // This runs before the lines below because it creates the CommonCtl element they
            // configure.
            InitializeComponent();
            DelegateMessageSend delegateMessageSend = new DelegateMessageSend(SendMessage);
            CommonCtl.MessageSendDelegate = delegateMessageSend;
            // The integer mode ID is set on both the control and its FrequencyAdjust part.
            CommonCtl.ModeID = Convert.ToInt32(Constants.QMSL_FTM_MODE_ID.LTE);
            CommonCtl.ParentControl = "Primary Cell";
            CommonCtl.FrequencyAdjust.ModeID = Convert.ToInt32(Constants.QMSL_FTM_MODE_ID.LTE);
        }
        #endregion

        delegate void DelegateMessageSend(ControlArea controlArea, String messageType, Object suppliedData);
    }
}
