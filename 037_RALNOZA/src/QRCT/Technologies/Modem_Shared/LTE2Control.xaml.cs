/*
 * Hosts the shared CommonCtl element for the "Secondary Cell2" page and sets it to the LTE_C5 mode
 * ID. Messages that the shared element sends are routed out through InitiateMessageSend. Incoming
 * messages are answered with false and not acted on.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    /// <summary>
    /// Interaction logic for LTESCC2UserControl.xaml
    /// </summary>
    public partial class LTESCC2UserControl : UserControl, ICommunication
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
        /// Passes messages raised by CommonCtl on to InitiateMessageSend. That property must be set
        /// before the shared control sends anything, or this call throws NullReferenceException.
        /// </summary>
        private void SendMessage(ControlArea controlArea, String messageType, Object suppliedData) {
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }
        
        #region Constructor
        public LTESCC2UserControl()
        {
            // This must run first because it creates the XAML-named CommonCtl element that every
            // following line configures.
            InitializeComponent();
            DelegateMessageSend delegateMessageSend = new DelegateMessageSend(SendMessage);
            CommonCtl.MessageSendDelegate = delegateMessageSend;
            // The enum value is converted to its underlying integer.
            CommonCtl.ModeID = Convert.ToInt32(Constants.QMSL_FTM_MODE_ID.LTE_C5);
            CommonCtl.ParentControl = "Secondary Cell2";
            CommonCtl.FrequencyAdjust.ModeID = Convert.ToInt32(Constants.QMSL_FTM_MODE_ID.LTE_C5);
        }
        #endregion

        delegate void DelegateMessageSend(ControlArea controlArea, String messageType, Object suppliedData);
    }
}
