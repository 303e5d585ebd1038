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

namespace RALNOZA.QRCT.Technologies.WLAN.LEGACY_CHIP
{
    /// <summary>
    /// Interaction logic for WLAN_Legacy_Rx.xaml
    /// </summary>
    public partial class LEGACY_RX : UserControl,ICommunication, ISubscriber<PanelMessages>
    {
        /// <summary>
        /// Matches SendMessage so the legacy receive controls can log without a reference to this
        /// panel.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Both the legacy receive control and its report send log messages to the main window.
        /// </summary>
        public LEGACY_RX()
        {
            this.InitializeClassMembers();

            // This must follow InitializeComponent, which creates rxControlUserCtl and
            // rxReportUserCtl from the XAML.
            DelegateMessageSend delegateMessageSend = new DelegateMessageSend(SendMessage);
            rxControlUserCtl.LogMessageDelegate = delegateMessageSend;
            rxReportUserCtl.LogMessageDelegate = delegateMessageSend;
        }

        /// <summary>
        /// To receive messages from the main window
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="suppliedData"></param>
        /// <returns></returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Always returns false, so no main window message is acted on.
            return false;
        }

        /// <summary>
        /// To initialize the variable
        /// </summary>
        private void InitializeClassMembers()
        {
            // Loads the XAML, and the constructor needs this first.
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
            // The host must set InitiateMessageSend before any child logs, or this throws.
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
