/*
 * Hosts the GNSS test sub-controls and passes their outgoing messages to the host. The constructor
 * wraps sendMessage in one delegate and gives that same instance to each of the six sub-controls,
 * so every message they send goes through InitiateMessageSend. The host has to set that property
 * before any sub-control sends, because sendMessage calls it directly. Incoming messages are not
 * handled here.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.GNSS.Controls.common;
using RALNOZA.QRCT.Technologies.GNSS.Controls.MobileCN0;
using RALNOZA.QRCT.Technologies.GNSS.Controls.PrescribedDwell;
using RALNOZA.QRCT.Technologies.GNSS.Controls.SpecAn;
using RALNOZA.QRCT.Technologies.GNSS.Controls.SvTrack;
using RALNOZA.QRCT.Technologies.GNSS.Controls.XOFacCal;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.GNSS.Controls
{
    /// <summary>
    /// Interaction logic for gpsOneGen8UserControl.xaml
    /// </summary>
    public partial class gpsOneGen8UserControl : UserControl, ICommunication
    {
        public gpsOneGen8UserControl()
        {
            // The XAML must load first so that the named sub-controls exist before their delegates
            // are assigned below.
            InitializeClassMembers();

            // set the delegates
            DelegateMessageSend d = new DelegateMessageSend(sendMessage);
            gnssCommConfigUserCtl.LogMessageDelegate = d;
            gnssSpecAnCtl.LogMessageDelegate = d;
            gnssSvTrackCtl.LogMessageDelegate = d;
            gnssPDCtl.LogMessageDelegate = d;
	        gnssMbCN0Ctl.LogMessageDelegate = d;
            gnssXOFacCalCtl.LogMessageDelegate = d;
        }            

        /// <summary>
        /// Delegate point to the function that sends messages to ELBERIA/QCT
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Used for receiving messages from the engine
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Always returns false, so every message is reported as not handled.
            return false;
        }

        /// <summary>
        /// Initializes references to all the class members
        /// </summary>
        void InitializeClassMembers()
        {
            InitializeComponent();
        }
            
        void sendMessage(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea controlArea, string messageType, object suppliedData)
        {
            // Passes the control area, message type and data on unchanged.
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }

        private delegate void DelegateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea controlArea, string messageType, object suppliedData);
   }    
}
