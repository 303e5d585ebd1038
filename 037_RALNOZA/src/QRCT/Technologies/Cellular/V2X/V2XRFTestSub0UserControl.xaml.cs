/*
 * Hosts a V2X RF test commands child control and relays each message it sends to whatever delegate
 * is set in InitiateMessageSend; incoming panel messages and requests are not acted on.
 */
namespace RALNOZA.QRCT.Technologies.Cellular.V2X
{
    using System.Windows.Controls;
    using RALNOZA.QRCT.ModuleLib.Interfaces;
    using RALNOZA.QRCT.ModuleLib.MessageBus;
    using RALNOZA.QRCT.ModuleLib.Messages.Panel;

    
    /// <summary>
    /// Interaction logic for V2XRFTestSub0UserControl.xaml
    /// </summary>
    public partial class V2XRFTestSub0UserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);
        
        public V2XRFTestSub0UserControl()
        {
            this.InitializeClassMembers();
            // InitializeClassMembers must run first, because InitializeComponent creates
            // rfTestCommandsCtrl from the XAML before its delegate is assigned here.
            DelegateMessageSend messageSend = new DelegateMessageSend(this.SendMessage);
            this.rfTestCommandsCtrl.MessageSendDelegate = messageSend;
        }    

        /// <summary>
        /// Must be set before the child control sends anything, since SendMessage invokes it
        /// without a null check.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Every request is reported as unhandled.
            bool msgHandled = false;
            
            return msgHandled;
        }

        public void OnMessage(PanelMessages message)
        {
        }

        private void InitializeClassMembers()
        {
            this.InitializeComponent();
            this.rfTestCommandsCtrl.ApplyTechnologySpecificSettings();
        }
        
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }
    }
}
