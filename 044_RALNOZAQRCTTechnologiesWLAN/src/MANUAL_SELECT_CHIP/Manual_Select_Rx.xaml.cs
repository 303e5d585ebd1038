/*
 * Hosts RX control, RX report and spectral scan child controls under the "MANUAL SELECT CHIP"
 * technology, routing their log messages to the host and letting the user save or restore panel
 * state. The constructor builds the components and gives each child a delegate bound to
 * SendMessage, which forwards through InitiateMessageSend. Save and load touch only
 * rxControlUserCtl, so the report and spectral scan controls are not persisted.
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
    /// Interaction logic for WLAN_Manual_Select_Rx.xaml
    /// </summary>
    public partial class MANUAL_SELECT_RX : UserControl,ICommunication, ISubscriber<PanelMessages>
    {
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public string Technology
        {
            get
            {
                // Also serves as the file-name prefix in SavePanel_Click.
                return "MANUAL SELECT CHIP";
            }
        }
        public MANUAL_SELECT_RX()
        {
            // Has to come first, because the named child controls exist only after
            // InitializeComponent.
            this.InitializeClassMembers();

            DelegateMessageSend delegateMessageSend = new DelegateMessageSend(SendMessage);
            // The same delegate instance goes to all three children.
            rxControlUserCtl.LogMessageDelegate = delegateMessageSend;
            rxReportUserCtl.LogMessageDelegate = delegateMessageSend;
            SpectralScanUserCtl.LogMessageDelegate = delegateMessageSend;
        }

        /// <summary>
        /// To receive messages from the main window
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="suppliedData"></param>
        /// <returns></returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Always false, and the arguments are not read.
            return false;
        }

        private void SavePanel_Click(object sender, RoutedEventArgs e)
        {
        	PanelCollection currentPanelStatus = rxControlUserCtl.SavePanelState();
            PanelCollection pnl =new PanelCollection();
            pnl = currentPanelStatus;
            // The file name is built from Technology: "MANUAL SELECT CHIP" +
            // "_RX_WLAN_Panel_State.xml" gives "MANUAL SELECT CHIP_RX_WLAN_Panel_State.xml", which
            // contains spaces.
            PanelCollection.SavePanelCollectionToFile(Technology + "_RX_WLAN_Panel_State.xml",pnl);
        }
        
        private void LoadPanel_Click(object sender, RoutedEventArgs e)
        {
            // Takes no file name, so the loaded collection need not come from the file
            // SavePanel_Click wrote.
            PanelCollection pnl = PanelCollection.LoadPanelCollectinFromFile();

            // A null result leaves the RX control unchanged.
            if (pnl != null)
            {
                rxControlUserCtl.LoadPanelState(pnl);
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
            // The host must assign InitiateMessageSend before any child logs, because invoking an
            // unassigned delegate throws NullReferenceException.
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
