/*
 * Hosts an LTE CA combo capability query and reports fixed identity values: a generic control
 * type, a display name and "LTE" as technology. SetTarget passes a target byte straight to the
 * embedded query. Outgoing messages go through SendMessage to the InitiateMessageSend delegate
 * that the host assigns. Incoming messages are never handled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Messages;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE
{
    /// <summary>
    /// Interaction logic for LTECAComboHelperUserControl.xaml
    /// </summary>
    public partial class LTECAComboHelperUserControl : UserControl
    {
        private delegate void DelegateMessageSend(ControlArea controlArea,
                                                  string messageType,
                                                  object suppliedData);

        public LTECAComboHelperUserControl()
        {
            InitializeComponent();

            DelegateMessageSend sendMessageDelegate = new DelegateMessageSend(SendMessage);
        }

        /// <summary>
        /// Sets which target is required for the query by the control
        /// </summary>
        /// <param name="target">Byte value representing the target device</param>
        public void SetTarget(byte target)
        {
            // Forwards the target to the query element that InitializeComponent creates. This
            // control keeps no target value of its own.
            caComboCapabilityQuery.SetTarget(target);
        }

        #region IControl Implementation

        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.Generic; }
        }

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public string DisplayName { get { return ("LTE CA Combo Helper"); } }

        public string Technology { get { return "LTE"; } }

        /// <summary>
        /// Always returns false, so the caller treats every incoming message as not handled by this
        /// control.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool handled = false;

            return handled;
        }

        #endregion

        #region SendMessage

        /// <summary>
        /// Relays the message unchanged to the host's delegate. The host must assign
        /// InitiateMessageSend first, because invoking it while it is null throws
        /// NullReferenceException.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }

        #endregion
    }
}
