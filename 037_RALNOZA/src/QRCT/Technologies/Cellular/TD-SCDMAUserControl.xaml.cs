/*
 * Code-behind for a WPF user control that identifies itself as TD-SCDMA and loads its XAML layout
 * when it is constructed. DisplayName and Technology both return the same literal, and ControlType
 * always reports Standard. The class stores a settable InitiateMessageSend delegate but never
 * calls it, and OnMessageRecieved returns false for every message type without using the supplied
 * data.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular
{
    /// <summary>
    /// Interaction logic for TD_SCDMAUserControl.xaml
    /// </summary>
    public partial class TD_SCDMAUserControl : UserControl
    {
        #region Public Members

        public string DisplayName
        {
            get
            {
                return "TD-SCDMA";
            }
        }

        public string Technology
        {
            get
            {
                return "TD-SCDMA";
            }
        }

        public ModuleLib.Constants.ApplicationConstants.ControlType ControlType
        {
            get
            {
                return ApplicationConstants.ControlType.Standard;
            }
        }
        #endregion

        /// <summary>
        /// Construction only runs InitializeClassMembers, which calls InitializeComponent to load
        /// the XAML.
        /// </summary>
        public TD_SCDMAUserControl()
        {
            this.InitializeClassMembers();
        }

        #region Third Party Interface Implementation

        public InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        public bool OnMessageRecieved(string messageType, Object suppliedData)
        {
            bool messageDispatched = false;

            return messageDispatched;
        }

        #endregion

        private void InitializeClassMembers()
        {
            InitializeComponent();
        }
    }
}
