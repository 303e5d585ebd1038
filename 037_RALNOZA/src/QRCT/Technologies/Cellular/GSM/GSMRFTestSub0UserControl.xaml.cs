/*
 * Hosts an RF test command control and relays every message it raises to whichever handler is
 * assigned to InitiateMessageSend. The child control calls back through a private delegate bound
 * to SendMessage, which forwards the control area, message type and data unchanged. Incoming
 * traffic arrives through OnMessageRecieved and OnMessage, but neither acts on it.
 */
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.Technologies.Cellular.Controls;
using RALNOZA.QRCT.ModuleLib.MessageBus;


namespace RALNOZA.QRCT.Technologies.Cellular.GSM
{
    /// <summary>
    /// Interaction logic for GSMRFTestSub0UserControl.xaml
    /// </summary>
    public partial class GSMRFTestSub0UserControl : UserControl, ISubscriber<PanelMessages>,ICommunication
    {
        private delegate void DelegateMessageSend(ControlArea controlArea,
                                              string messageType,
                                              object suppliedData);

        public GSMRFTestSub0UserControl ()
        {
            // This runs before the delegate wiring below because rfTestCommandsCtrl, a XAML-named
            // element, is only assigned inside InitializeComponent.
            this.InitializeClassMembers();

            DelegateMessageSend mySendDelegate = new DelegateMessageSend(this.SendMessage);
            this.rfTestCommandsCtrl.MessageSendDelegate = mySendDelegate;
        }

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool retVal = false;

            return retVal;
        }

        public void OnMessage(PanelMessages message)
        {
            
        }

        private void InitializeClassMembers()
        {
            InitializeComponent();

            this.rfTestCommandsCtrl.ApplyTechnologySpecificSettings();
        }

        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            // InitiateMessageSend must be assigned before the child control sends anything,
            // because invoking a null delegate throws NullReferenceException.
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }
    }
}
