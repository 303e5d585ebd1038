using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.MMI.Controls.FTM_AP.TestRun;
using RALNOZA.QRCT.Technologies.MMI.Controls.FTM_AP.Utility;
using RALNOZA.QRCT.Technologies.MMI.Controls.FTM_AP.FileFolderEdit;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    /// <summary>
    /// Interaction logic for ftm_ap.xaml
    /// </summary>
    public partial class ftm_ap : UserControl, ICommunication
    {
        /// <summary>
        /// InitiateMessageSend: This delegate is used to send a message from the control. The message is in the format Key/Value pair to be sent to the <see cref="IModule"/> based on the Content property set on the control. 
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// OnMessageRecived: This is used to receive message from the UI framework.
        /// </summary>
        /// <param name="messageType">The identifier to distinguish what is the type of message being received.</param>
        /// <param name="suppliedData">The message can be any data type which the client can infer.</param>
        /// <returns>true : The message is successfully processed by the control. Status orb on the UI will be Blue.
        /// false : The message is not processed by the control. Status orb on the UI will be Red.
        /// </returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // No messages from the host are handled here. Returning false marks each one
            // unprocessed.
            return false;
        }

        private void InitializeClassMembers()
        {
            // This must run before the constructor touches UtilityCtl, TestRunCtrl or
            // FileEditorCtl, because those named panels are created here.
            InitializeComponent();
        }

        /// <summary>
        /// SendMessage: This is used to send a message from the control. The message is in the format Key/Value pair.
        /// </summary>
        /// <param name="controlArea">The area in the control in which the content in Key/Value message has to be displayed.</param>
        /// <param name="messageType">The identifier to distinguish what is the type of message being sent.</param>
        /// <param name="suppliedData">The message can be any data type which the client can infer.</param>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }

        public ftm_ap()
        {
            this.InitializeClassMembers(); 
            // All three panels share one delegate, so their log lines go through SendMessage to
            // the host's InitiateMessageSend. If the host has not set InitiateMessageSend before a
            // panel logs, the call throws.
            var del = new DelegateMessageSend(this.SendMessage);
            this.UtilityCtl.LogMessageDelegate = del;
            this.TestRunCtrl.LogMessageDelegate = del;            
            this.FileEditorCtl.LogMessageDelegate = del;
        }

        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);
    }

}
