/*
 * Code-behind for a second WCDMA RF test panel with the same wiring as the first. The XAML loads
 * first, then technology-specific settings are applied to the embedded rfTestCommandsCtrl. The
 * child then receives a delegate that sends through SendMessage to the host-assigned
 * InitiateMessageSend. OnMessage ignores panel messages, and OnMessageRecieved returns false for
 * every message without using the supplied data.
 */
using System;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;

namespace RALNOZA.QRCT.Technologies.Cellular.WCDMA
{
    /// <summary>
    /// Interaction logic for WCDMARFTestSub1UserControl.xaml
    /// </summary>
    public partial class WCDMARFTestSub1UserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        #region Private Delegates
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);
        #endregion

        #region Third Party Interface Implementation
        public InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        public bool OnMessageRecieved(string messageType, Object suppliedData)
        {
            bool messageDispatched = false;

            return messageDispatched;
        }

        #endregion ThirdPartyInterfaceImplementation

        public WCDMARFTestSub1UserControl()
        {
            this.InitializeClassMembers();

            // The child control can only send after this assignment, and each send also needs
            // InitiateMessageSend to be set by the host.
            DelegateMessageSend messageSendDlg = new DelegateMessageSend(this.SendMessage);
            this.rfTestCommandsCtrl.MessageSendDelegate = messageSendDlg;
        }

        #region ISubscriber
        public void OnMessage(PanelMessages message)
        {

        }
        #endregion

        #region private member methods
        private void InitializeClassMembers()
        {
            InitializeComponent();

            this.rfTestCommandsCtrl.ApplyTechnologySpecificSettings();
        }

        /// <summary>
        /// Forwards all three arguments unchanged to the host delegate.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }
        #endregion private member methods
    }
}
