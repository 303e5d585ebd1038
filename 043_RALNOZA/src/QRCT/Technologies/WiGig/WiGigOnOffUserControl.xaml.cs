using System.Windows;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for WiGigOnOffUserControl.xaml
    /// </summary>
    public partial class WiGigOnOffUserControl : GenericQRCTBase
    {
        /// <summary>
        /// Variable for Power ON/OFF 
        /// </summary>
        private bool _isChecked;
        /// <summary>
        /// These fields cache the label texts shown by the two Label elements.
        /// </summary>
        private string _labelTxt;
        private string _checkBoxLabelTxt;

        /// <summary>
        /// Constructor
        /// </summary>
        public WiGigOnOffUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Property for QRCT to call when this control is clicked.
        /// </summary>
        /// <returns></returns>
        public string DisplayName
        {
            get { return "WiGig Temp"; }
        }

        /// <summary>
        /// Identifying which technology this control can be used with. Leave TECH_NONE if it can be used by any technology.
        /// </summary>
        /// <value></value>
        public string Technology
        {
            get {return "WIGIG";}
        }
        /// <summary>
        /// Identifies this control as a panel (if it affects the DUT Control panel) or a control tab control (if it exists as a tab on the QRCT Main Window).
        /// </summary>
        /// <value></value>
        public ApplicationConstants.ControlType ControlType
        {
            get {return ApplicationConstants.ControlType.Control;}
        }
        /// <summary>
        /// Function for QRCT to use to send messages to all active/loaded controls.
        /// </summary>
        /// <returns></returns>
        public override InitiateMessageSendDelegate InitiateMessageSend
        { get; set; }

        /// <summary>
        /// This function is called by the QRCT when any control has called "InitiateMessageSend". 
        /// This function will returns 'true' if it processed the message, 'false' otherwise.
        /// </summary>
        /// <returns></returns>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        /// <summary>
        ///  Property to check (or uncheck) the checkbox hosted on user control.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            // Writing CheckBox.IsChecked raises Checked or Unchecked, and those handlers set this
            // property again. The loop stops because WPF raises those events only when the value
            // actually changes.
            set
            {
                _isChecked = value;
                // This keeps the field and the visible checkbox in agreement whether the change
                // comes from code or from the user.
                CheckBox.IsChecked = _isChecked;
            }
        }

        /// <summary>
        /// Property to set the label text.
        /// </summary>
        public string LabelTxt
        {
            get { return _labelTxt; }
            set
            {
                _labelTxt = value;
                // Label.Content accepts any object. A null string leaves the label blank.
                Label.Content = _labelTxt;
            }
        }

        /// <summary>
        /// This property is used to set the text of the label beside the checkbox hosted on the usercontrol.
        /// </summary>
        public string CheckBoxLabelTxt
        {
            get { return _checkBoxLabelTxt; }
            set
            {
                _checkBoxLabelTxt = value;
                CheckBoxLabel.Content = _checkBoxLabelTxt;
            }
        }

        /// <summary>
        /// Sets the property IsChecked to true in case the check box is checked. In this case, we need it 
        /// to set the ON/OFF to ON.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_Checked(object sender, RoutedEventArgs e)
        {
            // This runs both for user clicks and when the IsChecked setter changes the checkbox.
            // The repeated assignment is harmless because it does not change the value.
            IsChecked = true;
        }

        /// <summary>
        /// Sets the value of IsChecked property to false in case the check box is unchecked. 
        /// In this case, we need it to set the ON/OFF to OFF.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_UnChecked(object sender, RoutedEventArgs e)
        {
            // This is the counterpart to checkBox_Checked and is reached both from user clicks and
            // from the setter.
            IsChecked = false;
        }

    }
}
