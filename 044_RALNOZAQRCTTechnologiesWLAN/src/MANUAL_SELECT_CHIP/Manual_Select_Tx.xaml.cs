/*
 * Hosts a TX control and a TX report control under the "MANUAL SELECT CHIP" technology, forwarding
 * their log messages to the host and letting the user save or restore panel state. The constructor
 * builds the components, then gives both children one delegate bound to SendMessage, which passes
 * calls on to InitiateMessageSend. Only txControlUserCtl takes part in save and load, so the
 * report control's state is not stored. Incoming messages are ignored.
 */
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
    /// Interaction logic for WLAN_Manual_Select_Tx.xaml
    /// </summary>
    public partial class MANUAL_SELECT_TX : UserControl, ICommunication, ISubscriber<PanelMessages>
    {
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public string Technology
        {
            get
            {
                // Used as the prefix of the saved file name.
                return "MANUAL SELECT CHIP";
            }
        }

        public MANUAL_SELECT_TX()
        {
            // Runs first, since txControlUserCtl and txReportUserCtl are created only by
            // InitializeComponent.
            this.InitializeClassMembers();

            DelegateMessageSend delegateMessageSend = new DelegateMessageSend(SendMessage);
            // Both children share this one delegate instance.
            txControlUserCtl.LogMessageDelegate = delegateMessageSend;
            txReportUserCtl.LogMessageDelegate = delegateMessageSend;
        }

        /// <summary>
        /// To receive messages from the main window
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="suppliedData"></param>
        /// <returns></returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Returns false for every message and ignores both arguments.
            return false;
        }

        private void SavePanel_Click(object sender, RoutedEventArgs e)
        {
            PanelCollection currentPanelStatus = txControlUserCtl.SavePanelState();
            PanelCollection pnl = new PanelCollection();
            pnl = currentPanelStatus;
            // Produces "MANUAL SELECT CHIP_TX_WLAN_Panel_State.xml", where the _TX_ part keeps it
            // apart from the RX panel's file under the same Technology string.
            PanelCollection.SavePanelCollectionToFile(Technology + "_TX_WLAN_Panel_State.xml", pnl);
        }

        private void LoadPanel_Click(object sender, RoutedEventArgs e)
        {
            // No file name is passed, so what is loaded is not tied to the name SavePanel_Click
            // used.
            PanelCollection pnl = PanelCollection.LoadPanelCollectinFromFile();

            // When null comes back, the TX control keeps its current state.
            if (pnl != null)
            {
                txControlUserCtl.LoadPanelState(pnl);
            }
        }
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
            // Needs InitiateMessageSend assigned by the host first, because calling an unassigned
            // delegate throws NullReferenceException.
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
