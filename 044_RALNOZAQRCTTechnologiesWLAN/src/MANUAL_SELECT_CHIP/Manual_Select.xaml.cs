using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Win32;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.WLAN.Controls.TX;
using RALNOZA.QRCT.Technologies.WLAN.Controls.RX;
using RALNOZA.QRCT.Technologies.WLAN.Controls.RX_REPORT;
using RALNOZA.QRCT.Technologies.WLAN.Controls.TX_REPORT;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Spectral_Scan;
using RALNOZA.QRCT.Technologies.WLAN.Controls.LoadDUT;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.MessageBus;

namespace RALNOZA.QRCT.Technologies.WLAN.MANUAL_SELECT_CHIP
{
    /// <summary>
    /// Interaction logic for WLAN_Manual_Select.xaml
    /// </summary>
    public partial class MANUAL_SELECT : UserControl,ICommunication, ISubscriber<PanelMessages>
    {
        /// <summary>
        /// Matches SendMessage so the device loading control can log through this panel.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Hosts only the device loading control and forwards its log messages.
        /// </summary>
        public MANUAL_SELECT()
        {
            this.InitializeClassMembers();

            // This must follow InitializeComponent, which creates LoadDUTUserCtl; before that the
            // field is null.
            DelegateMessageSend delegateMessageSend = new DelegateMessageSend(SendMessage);
            LoadDUTUserCtl.LogMessageDelegate = delegateMessageSend;
      
        }

        /// <summary>
        /// To receive messages from the main window
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="suppliedData"></param>
        /// <returns></returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Always returns false, so messages from the main window are not acted on here.
            return false;
        }

        /// <summary>
        /// To initialize the variable
        /// </summary>
        private void InitializeClassMembers()
        {
            // Loads the XAML and creates the named child controls, and the constructor relies on
            // this running first.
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
            // Assumes the host has already set InitiateMessageSend, since a null delegate throws
            // here.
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
