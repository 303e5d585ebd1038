/*
 * Hosts three child controls for settings under the "LEGACY CHIP" technology and passes their log
 * messages outward. The constructor builds the components, then gives each child one delegate
 * bound to SendMessage, which forwards every call to whatever InitiateMessageSend the host
 * assigned. Incoming messages are accepted but have no effect.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.Technologies.WLAN.Controls.MAC_OTP;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.MessageBus;


namespace RALNOZA.QRCT.Technologies.WLAN.LEGACY_CHIP
{
    /// <summary>
    /// Interaction logic for WLAN_Legacy_Init_MAC.xaml
    /// </summary>
    public partial class LEGACY_INIT_MAC : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        /// <summary>
        /// Same signature as SendMessage, so a single instance can be shared by every child control
        /// below.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public string DisplayName
        {
            get
            {
                return "MAC/Other Settings";
            }
        }

        public string Technology
        {
            get
            {
                return "LEGACY CHIP";
            }
        }

        public ApplicationConstants.ControlType ControlType
        {
            get
            {
                return ApplicationConstants.ControlType.Configuration;
            }
        }

        public LEGACY_INIT_MAC()
        {
            // Must run before the next lines, because the named child controls are created by
            // InitializeComponent and are null until then.
            this.InitializeClassMembers();

            DelegateMessageSend delegateMessageSend = new DelegateMessageSend(SendMessage);
            // All three children get the same delegate instance, so their messages reach the host
            // through one path.
            AR6004_SelfInit_Ctl.LogMessageDelegate = delegateMessageSend;
            AR6004_MAC_Ctl.LogMessageDelegate = delegateMessageSend;
            AR6003Ctl.LogMessageDelegate = delegateMessageSend;
        }

        /// <summary>
        /// To receive messages from the main window
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="suppliedData"></param>
        /// <returns></returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Always reports false and never reads its arguments.
            return false;
        }

        #region ISubscriber<PanelMessages> Members
        public void OnMessage(PanelMessages message)
        {

        }
        #endregion ISubscriber<PanelMessages> Members

        /// <summary>
        /// To initialize the variable
        /// </summary>
        private void InitializeClassMembers()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Called by all methods to send messages to other modules via module controller and main window
        /// </summary>
        /// <param name="controlArea"></param>
        /// <param name="messageType"></param>
        /// <param name="suppliedData"></param>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            // The host must set InitiateMessageSend before any child logs, because invoking an
            // unassigned delegate throws NullReferenceException.
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }
    }
}
