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
    /// WiGigTempUserControl is the UserControl showing WiGig baseband and RF temperature data.
    /// </summary>
    public partial class WiGigTempUserControl : GenericQRCTBase
    {
        #region Constructor
        /// <summary>
        /// Parameter less constructor
        /// </summary>
        public WiGigTempUserControl()
        {
            // Builds the BB and RF labels and the Start button from the XAML. No readout is filled
            // in at construction.
            InitializeComponent();
        }

        #endregion Constructor

        /// <summary>
        /// Gets the name of the user control which be displayed on the UI.
        /// </summary>
        public string DisplayName
        {
            get { return "WiGig Temp"; }
        }

        /// <summary>
        /// Gets only technology type for the user control. 
        /// </summary>
        public string Technology
        {
            // The same technology string as the mode switch panel, so both panels fall under one
            // technology.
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
            // Stored for the host. This control never calls it.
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
            // Returns false for every message type. The BB and RF labels keep their XAML text
            // because no message updates them here.
            return false;
        }
        private void TempPlay_Click(object sender, RoutedEventArgs e)
        {

        }
    }
} 
