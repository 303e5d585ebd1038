using System;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Utilities;


namespace RALNOZA.QRCT.Technologies.WLAN.MANUAL_SELECT_CHIP
{
    /// <summary>
    /// Interaction logic for wlan_gen6_ptt_nv.xaml
    /// </summary>
    public partial class GEN6_PTT_NV : UserControl, ICommunication
    {
        delegate void DelegateMessageSend(ControlArea controlArea, String messageType, object suppliedData);

        /// <summary>
        /// InitializeComponent must run first, because it assigns nvControlUserCtl. The field is
        /// null before that call.
        /// </summary>
        public GEN6_PTT_NV()
        {
            InitializeComponent();
            InitializeClassMembers();

            // The inner control's log messages are routed through SendMessage to the host.
            DelegateMessageSend delegateMessage = new DelegateMessageSend(SendMessage);
            nvControlUserCtl.LogMessageDelegate = delegateMessage;

        }

        /// <summary>
        /// This is a delegate method of QRCT.exe.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        /// <summary>
        /// Whenever other module, or supplied control sends a message that has to be received by this module
        /// then, that message is recieved here.
        /// In this method process the request and call related control.
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="suppliedData"></param>
        /// <returns></returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {

            // This panel handles no incoming message, so it always returns false.
            return false;
        }

        private void InitializeClassMembers()
        {

        }

        void SendMessage(ControlArea controlArea, String messageType, Object suppliedData)
        {

            // The host must set InitiateMessageSend before the inner control sends anything. While
            // the property is null, this call throws.
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }

    }
}
