/*
 * This Tx control matches the Rx control except for its display name. It reports fixed "LTE"/TEST
 * metadata, holds a send delegate it never calls, and rejects every message. Construction only
 * loads the markup-defined UI.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular
{
    public partial class FTMRFCalTxUserControl : UserControl
    {
        public string DisplayName { get { return "FTM RF Cal Tx"; } }
        public string Technology { get { return "LTE"; } }
        public ApplicationConstants.ControlType ControlType { get { return ApplicationConstants.ControlType.TEST; } }

        public FTMRFCalTxUserControl()
        {
            this.InitializeClassMembers();
        }

        /// <summary>
        /// Nothing in this class invokes the delegate, so it stays null unless a caller assigns it.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        private void InitializeClassMembers()
        {
            //Default UI Binding
            this.InitializeComponent();
        }
    }
}
