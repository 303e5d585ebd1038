using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for RfPage.xaml
    /// </summary>
    public partial class RfPage : GenericQRCTBase
    {
        /// <summary>
        /// These are public delegate fields rather than events. Assigning with "=" replaces any
        /// earlier subscriber, while "+=" adds one.
        /// </summary>
        public EventHandler SelectRfModuleEvent;
        public EventHandler RunScriptsEvent;
        public EventHandler LoadEvent;
        public EventHandler SaveEvent;
        public EventHandler TempUnitsEvent;

        /// <summary>
        /// This holds the text of the selected combo item, taken from ToString on that item.
        /// </summary>
        private string selectedModuleType;
        private bool _massiveSelect;

        /// <summary>
        /// Initializes a new instance of the <see cref="RfPage"/> class.
        /// </summary>
        public RfPage()
        {
            // This must run before MassiveSelect is set, because the setter writes to
            // MassiveCheckBox.
            InitializeComponent();

        }

        /// <summary>
        /// Gets display name of the module
        /// </summary>
        public string DisplayName
        {
            get
            {
                return "WiGig Rf Page";
            }
        }

        /// <summary>
        /// Gets technology of the module
        /// </summary>
        public string Technology
        {
            get
            {
                return "WIGIG";
            }
        }

        /// <summary>
        /// Gets control type of the module
        /// </summary>
        public RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.ControlType ControlType
        {
            get
            {
                return ApplicationConstants.ControlType.Binded;
            }
        }

        /// <summary>Gets or sets the initiate message sender delegate.</summary>
        /// <value>The initiate message send.</value>
        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>Called when [message recieved].</summary>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="suppliedData">The supplied data.</param>
        /// <returns></returns>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Like DebugPage, this page always returns false and handles no host messages.
            return false;
        }

        /// <summary>
        /// Gets or sets the selected module type.
        /// </summary>
        /// <value>
        /// The selected module type.
        /// </value>
        public string SelectedModuleType
        {
            get
            {
                return selectedModuleType;
            }
            // Setting this does not change the combo box selection. Only the field is updated.
            set
            {
                this.selectedModuleType = value;
            }
        }

        /// <summary>
        /// Gets or sets the massive select.
        /// </summary>
        /// <value>
        /// The massive select.
        /// </value>
        public bool MassiveSelect
        {
            get
            {
                return _massiveSelect;
            }
            // Setting IsChecked fires the checkbox handlers, which set this property again with
            // the same value. IsChecked is then already at that value, so no further Checked or
            // Unchecked event is raised and the loop stops after one round.
            set
            {
                this._massiveSelect = value;
                this.MassiveCheckBox.IsChecked = _massiveSelect;
            }
        }

        private void tbWMIcommand_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void WiGigRfSwitchUserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void MimezoControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void FalconControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void SelectModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The field is updated before the event is raised, so subscribers reading
            // SelectedModuleType see the new module.
            this.selectedModuleType = this.SelectModule.SelectedItem.ToString();
            if (this.SelectRfModuleEvent != null)
            {
                this.SelectRfModuleEvent(this, new EventArgs());
            }
        }

        private void ModeSwitch_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void LoadButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.LoadEvent != null)
            {
                this.LoadEvent(this, new EventArgs());
            }
        }

        private void SaveButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.SaveEvent != null)
            {
                this.SaveEvent(this, new EventArgs());
            }
        }

        private void ScriptsButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.RunScriptsEvent != null)
            {
                this.RunScriptsEvent(this, new EventArgs());
            }
        }

        private void RfSelect_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Loaded can fire again whenever the control is re-added to the visual tree. Each
            // time, the temperature unit goes back to Celsius.
            this.RfSelect.RF_Tab_CelciusRadioButton.IsChecked = true;
        }

        private void MassiveCheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Checked and Unchecked keep MassiveSelect in step with the checkbox. No event is
            // raised, so consumers must poll the property.
            this.MassiveSelect = true;
        }

        private void MassiveCheckBox_UnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.MassiveSelect = false;
        }
    }
}
