namespace RALNOZA.QRCT.Technologies.Cellular.TD_SCDMA
{
    using System.Windows.Controls;
    using RALNOZA.QRCT.ModuleLib.Interfaces;
    using RALNOZA.QRCT.ModuleLib.MessageBus;
    using RALNOZA.QRCT.ModuleLib.Messages.Panel;

    /// <summary>
    /// Interaction logic for TDSCDMARFTestSub1UserControl.xaml.
    /// </summary>
    public partial class TD_SCDMARFTestSub1UserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TD_SCDMARFTestSub1UserControl"/> class.
        /// </summary>
        public TD_SCDMARFTestSub1UserControl()
        {
            // Must come before the delegate wiring, since rfTestCommandsCtrl is null until
            // InitializeComponent has run.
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
            // Nothing changes this value, so the panel always returns false.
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
            // Depends on InitializeComponent having created rfTestCommandsCtrl on the line above.
            this.rfTestCommandsCtrl.ApplyTechnologySpecificSettings();            
        }
        
        /// <summary>
        /// Outgoing commands go straight to InitiateMessageSend with the same area, type and data;
        /// the host must assign it before the control sends.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }
    }
}
