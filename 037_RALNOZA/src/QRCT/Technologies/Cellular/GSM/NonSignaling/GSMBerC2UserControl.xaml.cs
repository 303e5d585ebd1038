/*
 * Embeds a GSM non-signaling control and forwards each message it emits to the handler in
 * InitiateMessageSend. The constructor first loads the XAML, then applies the child's
 * technology-specific settings, and last hands the child a private delegate bound to SendMessage.
 * The message callbacks from ISubscriber and ICommunication take no action, and OnMessageRecieved
 * returns false for every input.
 */
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Cellular.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.Technologies.Cellular.GSM.NonSignaling;

namespace RALNOZA.QRCT.Technologies.Cellular.GSM.NonSignaling
{
    /// <summary>
    /// Interaction logic for GSMBerC2UserControl.xaml
    /// </summary>
    public partial class GSMBerC2UserControl : UserControl, ISubscriber<PanelMessages>,ICommunication
    {
        private delegate void DelegateMessageSend(ControlArea controlArea,
                                              string messageType,
                                              object suppliedData);

        public GSMBerC2UserControl()
        {
            // GSMNonSignalingUserCtl is assigned during InitializeComponent, so the lines below
            // would fail on a null field if this call came later.
            InitializeComponent();

           GSMNonSignalingUserCtl.ApplyTechnologySpecificSettings();

            DelegateMessageSend mySendDelegate = new DelegateMessageSend(this.SendMessage);
            this.GSMNonSignalingUserCtl.MessageSendDelegate = mySendDelegate;
        }

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // The result is false whatever messageType and suppliedData contain.
            bool retVal = false;

            return retVal;
        }

        public void OnMessage(PanelMessages message)
        {
           
        }

        private void SendMessage(ControlArea controlArea,
                                              string messageType,
                                              object suppliedData)
        {
            // Control area, type and payload are handed on unchanged, and the call throws if
            // InitiateMessageSend is still null.
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }
    }
}
