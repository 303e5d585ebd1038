/*
 * Runs the main window's toolbar: a target combo box, settings and window-toggle buttons, and a
 * container that shows one technology-specific toolbar at a time. The combo box is filled when a
 * "POPULATE_TARGETS" message arrives. It is enabled once the module controller reports finished
 * creation with at least one module loaded, and at that point the target saved in user
 * configuration is selected once. Each selection change publishes a TargetChanged message and
 * notifies the selection and status bar areas through InitiateMessageSend. It also swaps the
 * toolbar in the container and applies library modes from app settings. On "MAIN_WINDOW_CLOSED"
 * the current choice is saved back to configuration, and master or navigation state messages
 * update the UIPanelState visibility flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages;
using RALNOZA.QRCT.ModuleLib.Module;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.UI.Interfaces;
using RALNOZA.QRCT.UI.Toolbar;
using RALNOZA.QRCT.UI.Windows.SettingsWindow;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.UI
{
    /// <summary>
    ///     Interaction logic for ToolbarControl.xaml
    /// </summary>
    public partial class ToolbarControl : QUserControl, IMainWindowControl, ICommunication
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ToolbarControl()
        {
            InitializeComponent();
            // Subscribed in the constructor so that a module creation finishing after construction
            // can still enable the combo box and restore the saved target.
            ModuleFactory.ModuleController.ModuleCreationCompleted += ModuleController_ModuleCreationCompleted;
        }
        #endregion

        #region Private Varaibles
        /// <summary>
        /// Each target toolbar is built the first time its target is chosen and then cached, so
        /// switching away and back shows the same instance with its state intact.
        /// </summary>
        private MSMMDMToolbar m_msmMDMToolbar = null;
        private APQToolbar m_apqToolbar = null;
        private AccessPointToolbar m_acessPointToolbar = null;
        private QDLToolbar m_qdlToolbar = null;
        private UDTBluetoothToolbar m_udtBluetoothToolbar = null;
        private UDTWiGigToolbar m_wiGigToolbar = null;
        /// <summary>
        /// Limits the restore from configuration to the first completed module creation, so later
        /// completions don't override a choice the user has made.
        /// </summary>
        private bool _isUpdatedFromCOnfiguration = false;
        #endregion

        #region Public Properties
        /// <summary>
        ///     The Area of this control in the application
        /// </summary>
        public ControlArea ControlArea => ControlArea.Toolbar;

        #region Toolbar Items 
        #region Toolbar Item Settings
        /// <summary>
        /// Handles mouse click on the Settings toolbar item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void click_Settings_Toolbar(object sender, System.Windows.RoutedEventArgs e)
        {
            // ShowDialog blocks until the settings window closes.
            SettingsWindow w = new SettingsWindow();
            w.ShowDialog();
        }
        #endregion
        #endregion

        /// <summary>
        /// The toolbar switch and notifications happen first, then each library mode setting is
        /// parsed. A setting string that isn't a QmslLibraryMode name leaves that target's current
        /// mode unchanged.
        /// </summary>
        private void target_selection_changed(object sender, SelectionChangedEventArgs e)
        {
            SetSelectedTarget(cmbTarget.SelectedItem.ToString());
            // The same out variable is reused by all three parses; each assignment only runs when
            // its own parse succeeded.
            if (Enum.TryParse(ConfigFactory.ConfigManager.Config.AppSettings.MSMMDMLibraryMode, out QmslLibraryMode libraryMode))
            {
                TargetFactory.Target.MSMMDMTarget.LibraryMode = libraryMode;
            }

            if (Enum.TryParse(ConfigFactory.ConfigManager.Config.AppSettings.APQLibraryMode, out libraryMode))
            {
                TargetFactory.Target.APQTarget.LibraryMode = libraryMode;
            }

            if (Enum.TryParse(ConfigFactory.ConfigManager.Config.AppSettings.QDLLibraryMode, out libraryMode))
            {
                TargetFactory.Target.QDLTarget.LibraryMode = libraryMode;
            }
        }

        #endregion

        #region Events Handler
        /// <summary>
        ///     Callback for Module Created event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModuleController_ModuleCreationCompleted(object sender, ModulesCreatedEventArgs e)
        {
            // When no module loaded, the combo box is not enabled here and no saved target is
            // applied.
            if (e.IsAnyModuleLoaded)
            {
                cmbTarget.IsEnabled = true;
                SetTargetSelection();
            }
        }
        #endregion

        #region IMainWindowControl

        /// <summary>
        /// Assigned by the host window and invoked here without a null check, so it must be set
        /// before a target is selected or a toggle button is clicked.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; } = null;

        /// <summary>
        ///     A method to receive the message from the publisher.
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="suppliedData"></param>
        /// <returns></returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool returnValue = false;
            // Only the two state messages return true. Populate, window-closed and unknown message
            // types return false.
            switch (messageType)
            {
                case "POPULATE_TARGETS":
                    PopulateTargets();
                    break;
                case "MAIN_WINDOW_CLOSED":
                    UpdateTargetSelection();
                    break;
                case "MASTER_CONTROL_STATE":
                    MasterToolbarStateUpdate(suppliedData);
                    returnValue = true;
                    break;
                case "NAVIGATION_CONTROL_STATE":
                    NavigationToolbarStateUpdate(suppliedData);
                    returnValue = true;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        ///     Method to fill the Target combo box with the possible Targets
        /// </summary>
        private void PopulateTargets()
        {
            var targetArray = ModuleFactory.ModuleController.GetPossibleTarges();
            foreach (ApplicationConstants.QRCTTargetType target in targetArray)
            {
                // The items are the enum values themselves, so SelectedItem.ToString() later
                // yields enum member names that Enum.Parse in SetSelectedTarget accepts.
                cmbTarget.Items.Add((ApplicationConstants.QRCTTargetType)Enum.Parse(typeof(ApplicationConstants.QRCTTargetType), target.ToString()));
            }

            //Registering Selection change event for the Target combo box
            //This should be registered only once
            cmbTarget.SelectionChanged += target_selection_changed;
        }

        /// <summary>
        ///     Updates the target type selection
        /// </summary>
        private void UpdateTargetSelection()
        {
            // With nothing selected the stored target becomes null, which SetTargetSelection skips
            // on the next start instead of parsing.
            ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Target = cmbTarget.SelectedItem?.ToString();
        }

        /// <summary>
        ///     method to set selection for the Target from configuraion
        /// </summary>
        private void SetTargetSelection()
        {
            // The flag is set even when no target was saved, so the restore is tried only once per
            // control.
            if (!_isUpdatedFromCOnfiguration)
            {
                if (!string.IsNullOrEmpty(ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Target))
                {
                    // Setting SelectedItem raises SelectionChanged, which runs
                    // target_selection_changed if PopulateTargets has already hooked it. A stored
                    // name that isn't a QRCTTargetType member makes Enum.Parse throw, and nothing
                    // in this method catches it.
                    cmbTarget.SelectedItem = (ApplicationConstants.QRCTTargetType)Enum.Parse(typeof(ApplicationConstants.QRCTTargetType), ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Target);
                }
                _isUpdatedFromCOnfiguration = true;
            }
        }

        /// <summary>
        /// Method SetSelectedTarget sets the Target selected in the form 
        /// </summary>
        /// <param name="selectedTarget"></param>
        private void SetSelectedTarget(string selectedTarget)
        {
            // Any exception from parsing, publishing, notifying or building a toolbar is caught
            // and reported to the activity area as a single failure message.
            try
            {
                ApplicationConstants.QRCTTargetType enumValue = (ApplicationConstants.QRCTTargetType)Enum.Parse(typeof(ApplicationConstants.QRCTTargetType), selectedTarget);
                // Other subscribers learn of the change through the message bus, while the
                // selection and status bar areas get direct messages carrying the same enum value.
                MessageBusFactory.MessageBus.PublishMessage(new TargetChanged(enumValue));

                InitiateMessageSend.Invoke(ControlArea.Selection, "SELECTION_POPULATE_CATEGORIES_FOR_TARGET", enumValue);
                InitiateMessageSend.Invoke(ControlArea.Statusbar, "SHOW_STATUSBAR_FOR_TECHNOLOGY", enumValue);

                // Clearing first keeps at most one target toolbar in the container. The GNSS and
                // Automotive cases, and the default case, leave it empty.
                spnlToolbarContainer.Children.Clear();

                //check if toolbar is created or not
                switch (enumValue)
                {
                    case ApplicationConstants.QRCTTargetType.TargetType_MSM:
                        SetMSMMDMTarget(enumValue);
                        break;

                    case ApplicationConstants.QRCTTargetType.TargetType_APQ:
                        SetAPQTarget(enumValue);
                        break;

                    case ApplicationConstants.QRCTTargetType.TargetType_AccessPoint:
                        if (m_acessPointToolbar == null)
                        {
                            m_acessPointToolbar = new AccessPointToolbar(this);
                        }
                        spnlToolbarContainer.Children.Add(m_acessPointToolbar);
                        break;

                    // No toolbar is added for this target, so the container stays empty.
                    case ApplicationConstants.QRCTTargetType.TargetType_GNSS:
                        break;

                    case ApplicationConstants.QRCTTargetType.TargetType_Automotive:
                        break;

                    case ApplicationConstants.QRCTTargetType.TargetType_QDL:
                        SetQDLTarget();

                        break;

                    case ApplicationConstants.QRCTTargetType.TargetType_Bluetooth:
                        if (m_udtBluetoothToolbar == null)
                        {
                            m_udtBluetoothToolbar = new UDTBluetoothToolbar(this);
                        }
                        spnlToolbarContainer.Children.Add(m_udtBluetoothToolbar);
                        break;
                    case ApplicationConstants.QRCTTargetType.TargetType_WiGig:
                        if (m_wiGigToolbar == null)
                        {
                            m_wiGigToolbar = new UDTWiGigToolbar(this);
                        }
                        spnlToolbarContainer.Children.Add(m_wiGigToolbar);
                        break;

                    default:
                        // Reached for enum values that have no case above; only a message is
                        // logged.
                        InitiateMessageSend.Invoke(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Invalid Choice for Set Target Type");
                        break;
                }
            }
            catch (Exception)
            {
                InitiateMessageSend.Invoke(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Failed: Setting current Target Type");
            }
        }

        private void SetMSMMDMTarget(ApplicationConstants.QRCTTargetType enumValue)
        {
            if (m_msmMDMToolbar == null)
            {
                m_msmMDMToolbar = new MSMMDMToolbar(this);
            }
            spnlToolbarContainer.Children.Add(m_msmMDMToolbar);
            // The target type is passed as the enum's numeric value in string form. A success
            // message is logged only when the call returns true, and a false result produces no
            // message at all.
            if (TargetFactory.Target.MSMMDMTarget.SetTargetType(((int)ApplicationConstants.QRCTTargetType.TargetType_MSM).ToString()))
            {
                InitiateMessageSend.Invoke(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Success: QLIB_SetTargetType(" + enumValue.ToString() + ")");
            }
        }

        private void SetAPQTarget(ApplicationConstants.QRCTTargetType enumValue)
        {
            if (m_apqToolbar == null)
            {
                m_apqToolbar = new APQToolbar(this);
            }
            spnlToolbarContainer.Children.Add(m_apqToolbar);
            // The APQ target is also set through MSMMDMTarget, with the APQ numeric value as a
            // string. Its library mode, by contrast, is applied to APQTarget in
            // target_selection_changed.
            if (TargetFactory.Target.MSMMDMTarget.SetTargetType(((int)ApplicationConstants.QRCTTargetType.TargetType_APQ).ToString()))
            {
                InitiateMessageSend.Invoke(ControlArea.Activity, "ADD_QRCT_MESSAGE", "Success: QLIB_SetTargetType(" + enumValue.ToString() + ")");
            }
        }

        /// <summary>
        /// Unlike the MSM and APQ paths, QDL makes no SetTargetType call and logs no success
        /// message.
        /// </summary>
        private void SetQDLTarget()
        {
            if (m_qdlToolbar == null)
            {
                m_qdlToolbar = new QDLToolbar(this);
            }
            spnlToolbarContainer.Children.Add(m_qdlToolbar);
        }

        /// <summary>
        ///     Handles mouse click on Toggle Command Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toggle_Commands_From_Toolbar(object sender, RoutedEventArgs e)
        {
            // The toggle request carries no data. The visibility flags in this file change only
            // when a MASTER_CONTROL_STATE message comes back.
            InitiateMessageSend.Invoke(ControlArea.Master, "TOGGLE_COMMAND_WINDOW", null);
        }

        /// <summary>
        ///     Handles mouse click on Toggle Log Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toggle_Logs_From_Toolbar(object sender, RoutedEventArgs e)
        {
            InitiateMessageSend.Invoke(ControlArea.Master, "TOGGLE_LOG_WINDOW", null);
        }

        /// <summary>
        ///     Handles mouse click on Toggle Activity Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toggle_Activity_From_Toolbar(object sender, RoutedEventArgs e)
        {
            InitiateMessageSend.Invoke(ControlArea.Master, "TOGGLE_ACTIVITY_WINDOW", null);
        }

        /// <summary>
        ///     Handles mouse click on Toggle RF Configuration Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toggle_RFC_From_Toolbar(object sender, RoutedEventArgs e)
        {
            InitiateMessageSend.Invoke(ControlArea.Master, "TOGGLE_RFCONFIG_WINDOW", null);
        }
        #endregion

        #region private methods
        /// <summary>
        ///     The Masters shared the toolbar's state publish one based on ControlArea the UI control is present.
        /// </summary>
        /// <param name="suppliedData">An object collection that has all the control visiblility details</param>
        private void MasterToolbarStateUpdate(object suppliedData)
        {
            // A payload that isn't a MasterControlState, including null, is ignored, yet
            // OnMessageRecieved still returns true for this message.
            if (!(suppliedData is MasterControlState state))
                return;
            UIPanelState.IsCommandPanelVisible = state.IsCommandVisible;
            UIPanelState.IsLogsPanelVisible = state.IsLogVisible;
            UIPanelState.IsRFConfigPanelVisible = state.IsRFConfigVisible;
            UIPanelState.IsActivityPanelVisible = state.IsActivityVisible;
        }

        /// <summary>
        ///     The Masters shared the toolbar's state publish one based on ControlArea the UI control is present.
        /// </summary>
        /// <param name="suppliedData">An object collection that has all the control visiblility details</param>
        private void NavigationToolbarStateUpdate(object suppliedData)
        {
            // As with the master state, a payload of any other type or null is ignored, and the
            // message is still reported as handled.
            if (!(suppliedData is NavigationControlState state))
                return;
            UIPanelState.IsNavigationPanelVisible = state.IsNavigationControlVisible;
        }

        #endregion
    }
}
