namespace RALNOZA.QRCT.Technologies.Cellular.TD_SCDMA
{
    using System.Windows.Controls;
    using RALNOZA.QRCT.ModuleLib.Interfaces;
    using RALNOZA.QRCT.ModuleLib.MessageBus;
    using RALNOZA.QRCT.ModuleLib.Messages.Panel;

    /// <summary>
    /// Interaction logic for TDSCDMARFTestSub0UserControl.xaml.
    /// </summary>
    public partial class TD_SCDMARFTestSub0UserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TD_SCDMARFTestSub0UserControl"/> class.
        /// </summary>
        public TD_SCDMARFTestSub0UserControl()
        {
            // Must run first: rfTestCommandsCtrl is only assigned inside InitializeComponent, so
            // wiring the delegate earlier would dereference null.
            this.InitializeClassMembers();
            DelegateMessageSend messageSend = new DelegateMessageSend(this.SendMessage);
            this.rfTestCommandsCtrl.MessageSendDelegate = messageSend;
        }    

        /// <summary>
        /// Gets or sets InitiateMessageSend.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// This method is called to indicate a message has been recieved requesting 
        /// the module retrieve supplied data.
        /// </summary>
        /// <param name="messageType">Request message type.</param>
        /// <param name="suppliedData">Supplied data.</param>
        /// <returns>True if message handled else false</returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Stays false on every path, so this panel never claims a message.
            bool msgHandled = false;
            
            return msgHandled;
        }

        /// <summary>
        /// This is the method to receive a message subscribed to.
        /// </summary>
        /// <param name="message">Message received.</param>
        public void OnMessage(PanelMessages message)
        {
        }

        private void InitializeClassMembers()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because it acts on the control that call creates.
            this.rfTestCommandsCtrl.ApplyTechnologySpecificSettings();            
        }
        
        /// <summary>
        /// Every message from the commands control reaches the host through InitiateMessageSend
        /// unchanged; the host must set that property before the control sends.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }
    }
}
