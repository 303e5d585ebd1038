using System.Linq;
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.Technologies.WLAN.Controls.TX;
using RALNOZA.QRCT.Technologies.WLAN.Controls.RX;
using RALNOZA.QRCT.Technologies.WLAN.Controls.RX_REPORT;
using RALNOZA.QRCT.Technologies.WLAN.Controls.MAC_OTP;
using RALNOZA.QRCT.Technologies.WLAN.Controls.TX_REPORT;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Spectral_Scan;
using RALNOZA.QRCT.Technologies.WLAN.Controls.LoadDUT;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.MessageBus;

namespace RALNOZA.QRCT.Technologies.WLAN.MANUAL_SELECT_CHIP
{
    /// <summary>
    /// Interaction logic for WLAN_MAC_ADDRESS.xaml
    /// </summary>
    public partial class MAC_ADDRESS : UserControl,ICommunication, ISubscriber<PanelMessages>
    {
        /// <summary>
        /// Matches SendMessage so the MAC/OTP settings control can log without a reference to this
        /// panel.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Sends log messages from the hosted MAC/OTP control to the main window.
        /// </summary>
        public MAC_ADDRESS()
        {
            this.InitializeClassMembers();

            // This must run after InitializeComponent, which creates MACUserCtl from the XAML;
            // assigning earlier would fail on null.
            DelegateMessageSend delegateMessageSend = new DelegateMessageSend(SendMessage);
            MACUserCtl.LogMessageDelegate = delegateMessageSend;
      
        }

        /// <summary>
        /// To receive messages from the main window
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="suppliedData"></param>
        /// <returns></returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Always returns false, because no message type from the main window is handled here.
            return false;
        }

        /// <summary>
        /// To initialize the variable
        /// </summary>
        private void InitializeClassMembers()
        {
            this.InitializeComponent();
           
        }

        /// <summary>
        /// Called by all methods to send messages to other modules via module controller and main window
        /// </summary>
        /// <param name="controlArea"></param>
        /// <param name="messageType"></param>
        /// <param name="suppliedData"></param>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            // The host sets InitiateMessageSend, and if it is still null when a child logs, this
            // throws.
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }


        #region ISubscriber<PanelMessages> Members
        /// <summary>
        /// Method to receive messages from the Panel module
        /// </summary>
        /// <param name="message"></param>
        public void OnMessage(PanelMessages message)
        {

        }
        #endregion
    }
}
