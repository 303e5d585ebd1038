/*
 * Code-behind for a WCDMA RF test panel that hosts an rfTestCommandsCtrl child and forwards the
 * child's outgoing messages to the hosting application. After the XAML loads, technology-specific
 * settings are applied to the child. The child then receives a delegate that routes its sends
 * through SendMessage to the InitiateMessageSend delegate assigned by the host. Incoming panel
 * messages and OnMessageRecieved calls are accepted but not acted on, and OnMessageRecieved
 * returns false.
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
    /// Interaction logic for WCDMARFTestSub0UserControl.xaml
    /// </summary>
    public partial class WCDMARFTestSub0UserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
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

        public WCDMARFTestSub0UserControl()
        {
            this.InitializeClassMembers();

            // The child sends through this delegate, so InitiateMessageSend must be assigned
            // before the child sends anything.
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
        /// Passes the control area, message type and data unchanged to the host's delegate.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }
        #endregion private member methods
    }
}
