/*
 * Wraps an RF test commands control for LTE. The constructor builds the XAML tree, applies
 * technology-specific settings to rfTestCommandsCtrl, then hands it a SendMessage delegate.
 * Whatever that control sends is forwarded to the host's InitiateMessageSend. Panel messages and
 * incoming messages are received and ignored.
 */
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Messages;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Cellular.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE
{
    /// <summary>
    /// Interaction logic for LTERFTestSub1UserControl.xaml
    /// </summary>
    public partial class LTERFTestSub1UserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        public LTERFTestSub1UserControl()
        {
            // Runs first so that InitializeComponent has created rfTestCommandsCtrl before the
            // delegate is assigned to it.
            InitializeClassMembers();

            DelegateMessageSend sendMessageDelegate = new DelegateMessageSend(SendMessage);
            rfTestCommandsCtrl.MessageSendDelegate = sendMessageDelegate;
        }

        #region ICommunication Implementation

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        #endregion

        #region ISubscriber<PanelMessages> Implementation

        /// <summary>
        /// Always reports not handled, whatever the message type or data.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool handled = false;
            return handled;
        }

        #region OnMessage

        public void OnMessage(PanelMessages message)
        {

        }

        #endregion

        #endregion

        #region Instance Methods

        private void InitializeClassMembers()
        {
            // The child control must exist before ApplyTechnologySpecificSettings is called on it.
            InitializeComponent();

            rfTestCommandsCtrl.ApplyTechnologySpecificSettings();
        }
        #endregion

        #region SendMessage

        /// <summary>
        /// Invoked by rfTestCommandsCtrl. It relays unchanged to InitiateMessageSend, which throws
        /// NullReferenceException if the host has not assigned it yet.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }

        #endregion

    }
}
