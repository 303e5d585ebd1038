/*
 * A WPF panel sends common FTM commands to the connected target and hosts a set of inter-tech
 * sub-controls that share one message route to the host. Each command button calls
 * TargetFactory.Target.MSMMDMTarget.CallAPI, which fills the SEND and REC strings by reference.
 * The SEND string and either REC or a failure line are then posted to the Log area through
 * InitiateMessageSend. The constructor builds the XAML tree and then gives each sub-control a
 * delegate that leads back to InitiateMessageSend, which the host must assign before any message
 * is sent. Panel state is saved to and loaded from one combined collection, a workflow combo box
 * shows or collapses groups of sub-controls, and a converter turns a bound value into a grid row
 * height.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System.Linq;
using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryTxInfo;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls
{
    /// <summary>
    /// Interaction logic for RFTestCommonCommandsControl.xaml
    /// </summary>
    public partial class RFTestCommonCommandsControl : RALNOZA.WPF.Controls.CustomControls.QUserControl,
        ISubscriber<PanelMessages>, ICommunication
    {

        /// <summary>
        /// Holds only the WorkFlow enum used by the workflow combo box.
        /// </summary>
        public class LocalEnums
        {
            /// <summary>
            /// Values are matched by position to cbWorkflow.SelectedIndex, so their order must
            /// follow the combo box items: index 1 casts to Show_IRAT and index 2 to
            /// Show_Antenna_Switch.
            /// </summary>
            public enum WorkFlow
            {
                Show_ALL = 0,
                Show_IRAT,
                Show_Antenna_Switch,
            }
        }

        #region Class Memebers

        /// <summary>
        /// Has the same shape as InitiateMessageSend, so an instance pointing at SendMessage can be
        /// handed to the sub-controls.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);
        /// <summary>
        /// Fixed at "Common" and used as the prefix of the saved panel file name.
        /// </summary>
        public string Technology
        {
            get { return "Common"; }
        }

        /// <summary>
        /// Shared by the enter and exit calibration handlers, which set State to 1 or 0 before
        /// sending it as the command's input object.
        /// </summary>
        private CalibrationStateIn CalibrationStateIn { get; set; }
        /// <summary>
        /// Passed in the output positions of the load NV call; the constructor sets ErrorCode to
        /// "---" before any call.
        /// </summary>
        private LoadRFNVOut LoadRFNVOut { get; set; }
        /// <summary>
        /// A second LoadRFNVOut instance, kept apart from LoadRFNVOut and used as the output object
        /// of the internal device calibration command.
        /// </summary>
        private LoadRFNVOut CalibrateOut { get; set; }

        /// <summary>
        /// Starts as Show_ALL and is replaced each time SetWorkflowConfiguration reads the combo
        /// box.
        /// </summary>
        private LocalEnums.WorkFlow CurrentWorkflow = LocalEnums.WorkFlow.Show_ALL;

        #endregion

        #region Initialization Methods

        public RFTestCommonCommandsControl()
        {
            // Must come first because it runs InitializeComponent; the named sub-controls used
            // below are null until then.
            InitializeClassMembers();

            // Hook out the message delegate in the inter-tech controls
            DelegateMessageSend delegateMessageSend = SendMessage;
			// Receives SendMessage rather than InitiateMessageSend. The host assigns
			// InitiateMessageSend after construction, and SendMessage reads it only when a message
			// is actually sent.
			QueryRecommendedRadioAllocationCtl.MessageSendDelegate = delegateMessageSend;
            MSIMConfigUserCtl.LogMessageDelegate = delegateMessageSend;
			QueryAssignRadioAllocationCtl.MessageSendDelegate = delegateMessageSend;
			QueryTxInfoCtl.MessageSendDelegate = delegateMessageSend;
			QueryTRMANTUserCtl.LogMessageDelegate = delegateMessageSend;
			QueryActiveClientAllocationCtl.MessageSendDelegate = delegateMessageSend;
			QueryIRATConfigureUserControl.MessageSendDelegate = delegateMessageSend;
			UnifiedENHThermUserControl.MessageSendDelegate = delegateMessageSend;
            TRMAntTechConfigUserControl.LogMessageDelegate = delegateMessageSend;

            // Init all members
            this.CalibrationStateIn = new CalibrationStateIn();
            // ErrorCode "---" is the value the output object holds until a call fills it.
            this.LoadRFNVOut = new LoadRFNVOut()
            {
                ErrorCode = "---",
            };
            this.CalibrateOut = new LoadRFNVOut()
            {
                ErrorCode = "---",
            };
        }

        #endregion

        #region ICommunication Members

        /// <summary>
        /// Assigned by the host. SendMessage and every button handler call it with no null check,
        /// so it must be set before a sub-control sends anything or a button is clicked.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        #endregion

        #region ISubscriber Members

        /// <summary>
        /// This method handle the message recieved from Panel Control
        /// </summary>
        /// <param name="messageType">Message key string (Operation name)</param>
        /// <param name="suppliedData">User-defined object</param>
        /// <returns>Returns 'True' to hold the message for future broadcast</returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Nothing sets this to true, so the method always returns false and no message is
            // held.
            bool holdMessage = false;

            return holdMessage;
        }

        /// <summary>
        /// Empty, so panel messages delivered to this subscriber have no effect.
        /// </summary>
        public void OnMessage(PanelMessages message)
        {
        }

        #endregion

        #region Private Methods

        private void InitializeClassMembers()
        {
            InitializeComponent();

            // Only four of the sub-controls receive ApplyTechnologySpecificSettings here.
            this.QueryRecommendedRadioAllocationCtl.ApplyTechnologySpecificSettings();

            this.QueryAssignRadioAllocationCtl.ApplyTechnologySpecificSettings();

            this.QueryTxInfoCtl.ApplyTechnologySpecificSettings();

            this.QueryActiveClientAllocationCtl.ApplyTechnologySpecificSettings();
        }

        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            // Forwards the three arguments unchanged, so every sub-control message reaches the
            // host exactly as it was sent.
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }

        #endregion


        /// <summary>
        /// Sets State to 1 and passes CalibrationStateIn both as a sorted parameter list and as the
        /// input object, with no output objects. SEND is always logged; REC is logged only when
        /// CallAPI returns 1, and any other return logs "Failed: QLIB_FTM_SET_CALIBRATION_STATE".
        /// </summary>
        private void btnEnterCalibrationState_Click(object sender, RoutedEventArgs e)
        {

            byte retval;
            string SEND = string.Empty;
            string REC = string.Empty;

            string currentCommand = "QLIB_FTM_SET_CALIBRATION_STATE";

            CalibrationStateIn.State = 1;
            retval =
                TargetFactory.Target.MSMMDMTarget.CallAPI(currentCommand, ref SEND, ref REC, CommandObjectParser.GetSortedListFromCommandObject(CalibrationStateIn),
                CalibrationStateIn, null, null, false, false, false);

            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + SEND);

            if (retval == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + REC);
            }
            else
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + currentCommand);
            }

        }

        /// <summary>
        /// Sends the same calibration state command as the enter handler, with State 0, and logs
        /// the result the same way.
        /// </summary>
        private void btnExitCalibrationState_Click(object sender, RoutedEventArgs e)
        {
            byte retval;
            string SEND = string.Empty;
            string REC = string.Empty;
            string currentCommand = "QLIB_FTM_SET_CALIBRATION_STATE";

            CalibrationStateIn.State = 0;
            retval =
                TargetFactory.Target.MSMMDMTarget.CallAPI(currentCommand, ref SEND, ref REC, CommandObjectParser.GetSortedListFromCommandObject(CalibrationStateIn),
                CalibrationStateIn, null, null, false, false, false);

            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + SEND);

            if (retval == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + REC);
            }
            else
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + currentCommand);
            }
        }

        /// <summary>
        /// Uses the short CallAPI overload with no input or output objects. The State reset to 0 on
        /// the shared object is not part of this call.
        /// </summary>
        private void btnExitRFMode_Click(object sender, RoutedEventArgs e)
        {
            byte retval;
            string SEND = string.Empty;
            string REC = string.Empty;
            string currentCommand = "QLIB_FTM_RF_MODE_EXIT";

            CalibrationStateIn.State = 0;
            retval =
                TargetFactory.Target.MSMMDMTarget.CallAPI(currentCommand, ref SEND, ref REC);

            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + SEND);

            if (retval == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + REC);
            }
            else
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + currentCommand);
            }
        }

        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            // Starts at 0 so that, when no phone is connected, the check below logs "Failed" with
            // no SEND line before it.
            byte retVal = 0;
            string SEND = string.Empty;
            string REC = string.Empty;

            string currentCommand = "QLIB_FTM_LOAD_RF_NV";

            try
            {
                // CallAPI is only attempted when the target reports a connected phone.
                if (TargetFactory.Target.MSMMDMTarget.IsPhoneConnected())
                {
                    // LoadRFNVOut goes in the output positions, so its fields come back from the
                    // target rather than being sent to it.
                    retVal = TargetFactory.Target.MSMMDMTarget.CallAPI(currentCommand, ref SEND, ref REC, null, null, CommandObjectParser.GetSortedListFromCommandObject(LoadRFNVOut),
                        LoadRFNVOut, false, false, false);

                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + SEND);
                }

                if (retVal == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + REC);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + currentCommand);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the connection check or the call are written to the logger as
                // errors instead of reaching the WPF dispatcher. No "Failed" line is posted to the
                // Log area in that case.
                LoggerFactory.Logger.LogMessage(ex.Message, LogCategory.Error);
            }
        }

        /// <summary>
        /// Works like the load handler but has no connection check and no try/catch, so an
        /// exception from CallAPI escapes this handler. CalibrateOut receives the output.
        /// </summary>
        private void btnCalibrate_Click(object sender, RoutedEventArgs e)
        {
            byte retVal;
            string SEND = string.Empty;
            string REC = string.Empty;
            string currentCommand = "QLIB_FTM_DO_INTERNAL_DEVICE_CAL";

            retVal = TargetFactory.Target.MSMMDMTarget.CallAPI(currentCommand, ref SEND, ref REC, null, null, CommandObjectParser.GetSortedListFromCommandObject(CalibrateOut),
                CalibrateOut, false, false, false);

            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + SEND);



            if (retVal == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + REC);
            }
            else
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + currentCommand);
            }
        }

        private void SavePanel_Click(object sender, RoutedEventArgs e)
        {
            // Seven sub-controls are saved; QueryTRMANTUserCtl, QueryActiveClientAllocationCtl and
            // TRMAntTechConfigUserControl are not part of the saved state.
            ModuleLib.Interfaces.PanelCollection collection1 = MSIMConfigUserCtl.SavePanelState();
            ModuleLib.Interfaces.PanelCollection collection2 = QueryRecommendedRadioAllocationCtl.SavePanelState();
            ModuleLib.Interfaces.PanelCollection collection3 = QueryAssignRadioAllocationCtl.SavePanelState();
            ModuleLib.Interfaces.PanelCollection collection4 = QueryTxInfoCtl.SavePanelState();
            ModuleLib.Interfaces.PanelCollection collection5 = QueryIRATConfigureUserControl.SavePanelState();
            ModuleLib.Interfaces.PanelCollection collection6 = UnifiedENHThermUserControl.SavePanelState();
            ModuleLib.Interfaces.PanelCollection collection7 = UnifiedENHThermV3UserControl.SavePanelState();

            ModuleLib.Interfaces.PanelCollection collection = new ModuleLib.Interfaces.PanelCollection();
            // Merges the collections with PanelCollection's + operator, starting from collection2.
            // The result replaces the empty collection created on the line above.
            collection = collection2 + collection1 +
                         collection3 +
                         collection4 +
                         collection5 +
                         collection6 + collection7;
            // With Technology fixed at "Common", the file name is "Common_FTM_RF_Panel_State.xml".
            ModuleLib.Interfaces.PanelCollection.SavePanelCollectionToFile(Technology + "_FTM_RF_Panel_State.xml", collection);
        }

        private void LoadPanel_Click(object sender, RoutedEventArgs e)
        {
            // Takes no file name. A null result means nothing was loaded, and every sub-control is
            // then left unchanged.
            ModuleLib.Interfaces.PanelCollection panelCollection1 = ModuleLib.Interfaces.PanelCollection.LoadPanelCollectinFromFile();

            if (panelCollection1 != null)
            {
                // Every sub-control receives the whole collection, so each one has to pick out its
                // own entries.
                MSIMConfigUserCtl.LoadPanelState(panelCollection1);
                QueryRecommendedRadioAllocationCtl.LoadPanelState(panelCollection1);
                QueryAssignRadioAllocationCtl.LoadPanelState(panelCollection1);
                QueryTxInfoCtl.LoadPanelState(panelCollection1);
                QueryIRATConfigureUserControl.LoadPanelState(panelCollection1);
                UnifiedENHThermUserControl.LoadPanelState(panelCollection1);
                UnifiedENHThermV3UserControl.LoadPanelState(panelCollection1);
            }
           
        }

        private void cbWorkflow_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns while wrapContainer is still null. This can happen while the XAML is
            // loading, if the combo box's first selection raises this event before later named
            // elements exist; without the guard SetWorkflowConfiguration would touch null
            // controls.
            if (wrapContainer == null)
                return;
            else
                SetWorkflowConfiguration();
        }

        private void SetWorkflowConfiguration()
        {

            // A SelectedIndex of -1 or above 2 gives a value outside the named ones, which goes to
            // the default branch and leaves visibility as it was.
            CurrentWorkflow = (LocalEnums.WorkFlow)this.cbWorkflow.SelectedIndex;


            switch (this.CurrentWorkflow)
            {
                // All ten sub-controls are made visible.
                case LocalEnums.WorkFlow.Show_ALL:

                    this.QueryRecommendedRadioAllocationCtl.Visibility = Visibility.Visible;

                    this.MSIMConfigUserCtl.Visibility = Visibility.Visible;

                    this.QueryAssignRadioAllocationCtl.Visibility = Visibility.Visible;

                    this.QueryTxInfoCtl.Visibility = Visibility.Visible;

                    this.QueryTRMANTUserCtl.Visibility = Visibility.Visible;

                    this.QueryActiveClientAllocationCtl.Visibility = Visibility.Visible;

                    this.QueryIRATConfigureUserControl.Visibility = Visibility.Visible;

                    this.UnifiedENHThermUserControl.Visibility = Visibility.Visible;

                    this.UnifiedENHThermV3UserControl.Visibility = Visibility.Visible;

                    this.TRMAntTechConfigUserControl.Visibility = Visibility.Visible;

                    break;
                // Only QueryIRATConfigureUserControl stays visible; the other nine are collapsed.
                case LocalEnums.WorkFlow.Show_IRAT:

                    this.QueryIRATConfigureUserControl.Visibility = Visibility.Visible;

                    this.QueryRecommendedRadioAllocationCtl.Visibility = Visibility.Collapsed;

                    this.MSIMConfigUserCtl.Visibility = Visibility.Collapsed;

                    this.QueryAssignRadioAllocationCtl.Visibility = Visibility.Collapsed;

                    this.QueryTxInfoCtl.Visibility = Visibility.Collapsed;

                    this.QueryTRMANTUserCtl.Visibility = Visibility.Collapsed;

                    this.QueryActiveClientAllocationCtl.Visibility = Visibility.Collapsed;

                    this.UnifiedENHThermUserControl.Visibility = Visibility.Collapsed;

                    this.UnifiedENHThermV3UserControl.Visibility = Visibility.Collapsed;

                    this.TRMAntTechConfigUserControl.Visibility = Visibility.Collapsed;

                    break;
                // Only QueryTRMANTUserCtl and TRMAntTechConfigUserControl stay visible; the other
                // eight are collapsed.
                case LocalEnums.WorkFlow.Show_Antenna_Switch:

                    this.QueryIRATConfigureUserControl.Visibility = Visibility.Collapsed;

                    this.QueryRecommendedRadioAllocationCtl.Visibility = Visibility.Collapsed;

                    this.MSIMConfigUserCtl.Visibility = Visibility.Collapsed;

                    this.QueryAssignRadioAllocationCtl.Visibility = Visibility.Collapsed;

                    this.QueryTxInfoCtl.Visibility = Visibility.Collapsed;

                    this.QueryActiveClientAllocationCtl.Visibility = Visibility.Collapsed;

                    this.UnifiedENHThermUserControl.Visibility = Visibility.Collapsed;

                    this.UnifiedENHThermV3UserControl.Visibility = Visibility.Collapsed;

                    this.QueryTRMANTUserCtl.Visibility = Visibility.Visible;

                    this.TRMAntTechConfigUserControl.Visibility = Visibility.Visible;

                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Turns a bound value into a row height. Any value other than null or
    /// DependencyProperty.UnsetValue gives a 1* star row; null or unset gives 0, which hides the
    /// row. For example, a bound string "A" yields 1*, and null yields a height of 0.
    /// </summary>
    public class SourceToGridHeight : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            GridLength source = new GridLength(0);

            if (value != DependencyProperty.UnsetValue && value != null)
            {
                source = new GridLength(1, GridUnitType.Star);
            }

            return source;

        }

        /// <summary>
        /// Always throws NotSupportedException, so this converter only works in one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
