using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// WiGigRfFunctionsUserControl is the UserControl for switching WiGig run states.
    /// </summary>
    public partial class WiGigRfFunctionsUserControl : GenericQRCTBase
    {
        #region Constructor
        /// <summary>
        /// Parameter less constructor
        /// </summary>
        public WiGigRfFunctionsUserControl()
        {
            // Builds the combo box and buttons from the XAML and hooks up the three Click
            // handlers. Nothing else is set up here.
            InitializeComponent();
        }

        #endregion Constructor

        /// <summary>
        /// Gets the name of the user control which be displayed on the UI.
        /// </summary>
        public string DisplayName
        {
            // A fixed label. It differs from the temperature panel's label, while both panels
            // report the same Technology and ControlType.
            get { return "WiGig Mode Switch"; }
        }

        /// <summary>
        /// Gets only technology type for the user control. 
        /// </summary>
        public string Technology
        {
            get { return "WIGIG"; }
        }

        /// <summary>
        /// Gets control type of the user control. It is used to show different user controls on the UI.
        /// </summary>
        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.COMMON; }
        }

        /// <summary>
        /// Delegate and object to send message from any User Control to Execution Manager.
        /// </summary>
        public override InitiateMessageSendDelegate InitiateMessageSend
        {
            // A plain auto-property: the control stores whatever delegate the host assigns and
            // never calls it itself.
            get;
            set;
        }

        /// <summary>
        /// OnMessageRecieved 
        /// </summary>
        /// <param name="messageType">string</param>
        /// <param name="suppliedData">object</param>
        /// <returns>bool</returns>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Returns false for every message type and never reads suppliedData, so this panel
            // acts on no incoming message.
            return false;
        }
        /// <summary>
        /// Raised on a Run Fast State click. The control does not read the run state combo box, so
        /// a subscriber that needs the chosen state must get it some other way.
        /// </summary>
        public event EventHandler RunFastStateClick;
        /// <summary>
        /// Raised on a Correlator click, with empty EventArgs and this control as sender.
        /// </summary>
        public event EventHandler CorrelatorClicked;
        /// <summary>
        /// Raised on a Refresh click. The name differs from the other two events, so check the
        /// spelling when subscribing.
        /// </summary>
        public event EventHandler RefreshClickEvent;
        
        private void RunFastState_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber the click does nothing; the sender passed on is this control, not
            // the button.
            if (RunFastStateClick != null)
                RunFastStateClick(this, new EventArgs());
        }

        private void CorrelatorClick_Click(object sender, RoutedEventArgs e)
        {
            if (CorrelatorClicked != null)
                CorrelatorClicked(this, new EventArgs());
        }

        private void RefreshClick_Click(object sender, RoutedEventArgs e)
        {
            if (RefreshClickEvent != null)
                RefreshClickEvent(this, new EventArgs());
        }
    }
} 
