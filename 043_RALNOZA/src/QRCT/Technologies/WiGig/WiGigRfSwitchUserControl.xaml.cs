namespace RALNOZA.QRCT.Technologies.WiGig
{
    using System;
    using System.Xaml;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using RALNOZA.QRCT.ModuleLib.Constants;
    using RALNOZA.QRCT.ModuleLib.Interfaces;

    /// <summary>
    /// WiGig RF Switch
    /// </summary>
    public partial class WiGigRfSwitchUserControl : GenericQRCTBase
    {
        #region Vars
        public event EventHandler SelectTxClickEvent;
        public event EventHandler SelectRxClickEvent;
        public event EventHandler SelectPwdnClickEvent;

        /// <summary>
        /// Starts as "Pwdn", so RfMode reports power-down until a click is accepted.
        /// </summary>
        private string _rfMode = "Pwdn";
#endregion

#region Properties
        public string DisplayName
        {
            get
            {
                return "WiGig RF Select";
            }
        }
        #endregion


        #region Properties

        /// <summary>
        /// Gets the technology.
        /// </summary>
        public string Technology
        {
            get { return "WIGIG"; }
        }
        /// <summary>
        /// Gets the control type.
        /// </summary>
        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.TECHNOLOGY; }
        }

        /// <summary>
        /// Gets or sets the sender to send message.
        /// </summary>
        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Method to be called when any control receives a message and has subscribed.
        /// </summary>
        /// <param name="messageType">type of message</param>
        /// <param name="suppliedData">Data supplied by the message.</param>
        /// <returns>Status</returns>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        /// <summary>
        /// Holds one of "Tx", "Rx" or "Pwdn" when set by the buttons. The setter accepts any string
        /// and raises no event.
        /// </summary>
        public string RfMode
        {
            get
            {
                return _rfMode;
            }
            set
            {
                _rfMode = value;
            }
        }

#endregion
#region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WiGigRfSwitchUserControl" /> class.
        /// </summary>
        public WiGigRfSwitchUserControl()
        {
            this.InitializeComponent();
        }
        #endregion
#region Events handler

        /// <summary>
        /// Event Handler for Tx button clicked.
        /// </summary>
        /// <param name="sender">sender images</param>
        /// <param name="e">Event arguements</param>
        public void RF_SelectTxButton_Click(object sender, RoutedEventArgs e)
        {
            // RfMode changes only when someone has subscribed. With no subscriber the click is
            // ignored and the previous mode is kept.
            if (SelectTxClickEvent != null)
            {
                // The mode is set before the event is raised, so a handler reading RfMode sees the
                // new value.
                RfMode = "Tx";
                SelectTxClickEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Event Handler for Rx button clicked.
        /// </summary>
        /// <param name="sender">sender images</param>
        /// <param name="e">Event arguements</param>
        public void RF_SelectRxButton_Click(object sender, RoutedEventArgs e)
        {
            // RfMode changes only when someone has subscribed. With no subscriber the click is
            // ignored and the previous mode is kept.
            if (SelectRxClickEvent != null)
            {
                // The mode is set before the event is raised, so a handler reading RfMode sees the
                // new value.
                RfMode = "Rx";
                SelectRxClickEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Event Handler for Pwdn button clicked.
        /// </summary>
        /// <param name="sender">sender images</param>
        /// <param name="e">Event arguements</param>
        public void RF_SelectPwdnButton_Click(object sender, RoutedEventArgs e)
        {
            // RfMode changes only when someone has subscribed. With no subscriber the click is
            // ignored and the previous mode is kept.
            if (SelectPwdnClickEvent != null)
            {
                // The mode is set before the event is raised, so a handler reading RfMode sees the
                // new value.
                RfMode = "Pwdn";
                SelectPwdnClickEvent(this, new EventArgs());
            }
        }
#endregion

    }
}
