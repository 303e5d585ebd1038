using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;

namespace RALNOZA.QRCT.Technologies.Cellular.Legacy
{
    /// <summary>
    /// Interaction logic for FTMRFVerification.xaml
    /// </summary>
    public partial class FTMRFVerification : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        #region Public Properties
        /// <summary>
        /// The parent must set this before any message is relayed, because SendMessage invokes it
        /// with no null check.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }
        #endregion


        /// <summary>
        /// Always returns false, whatever the message type or data, null included.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool returnStatus = false;
            return returnStatus;
        }

        #region MessageBusMessageEvents

        /// <summary>
        /// Entry Point for Messages published from the message bus.
        /// </summary>
        public void OnMessage(PanelMessages message)
        {
        }
        #endregion

        #region Message Sending Delegates

        /// <summary>
        /// Delegate Handler for relaying messages to the parent control.
        /// </summary>
        delegate void Dele_Message_Send(ControlArea controlArea, string messageType, object suppliedData);
        /// <summary>
        /// Method to relay messages to the parent control.
        /// </summary>

        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            // Hands all three arguments to the parent unchanged.
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for the panel control.
        /// </summary>
        public FTMRFVerification()
        {
            // Loads the XAML layout, which is an empty Grid.
            InitializeComponent();
            Dele_Message_Send dele_send_message = new Dele_Message_Send(SendMessage);

        }
        #endregion

    }
}
