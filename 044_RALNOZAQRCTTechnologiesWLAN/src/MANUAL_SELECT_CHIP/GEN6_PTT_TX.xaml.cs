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
    /// Interaction logic for WLAN_GEN6_PTT_TX.xaml
    /// </summary>
    public partial class GEN6_PTT_TX : UserControl,ICommunication
    {
        /// <summary>
        /// Same signature as SendMessage, so the hosted control can log without holding a reference
        /// to this panel.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Sends log output from the GEN6 PTT transmit control to the main window.
        /// </summary>
        public GEN6_PTT_TX()
        {
            this.InitializeClassMembers();

            // InitializeComponent must run first because txControlUserCtl stays null until the
            // XAML is loaded.
            DelegateMessageSend delegateMessageSend = new DelegateMessageSend(SendMessage);
            txControlUserCtl.LogMessageDelegate = delegateMessageSend;
      
        }

        /// <summary>
        /// To receive messages from the main window
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="suppliedData"></param>
        /// <returns></returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Always returns false, since this panel acts on no message from the main window.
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
            // The host must set InitiateMessageSend before any child logs, or this call throws.
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }
    }
}
