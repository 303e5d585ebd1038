/*
 * Hosts the cellular RF test panels (radio configure, Rx and Tx measure, Tx control, IQ capture,
 * path info and cal path) and copies the shared technology, subscription and sub-technology into
 * each of them. A host sets Technology, Subscription, SubTechnology and MessageSendDelegate, then
 * calls ApplyTechnologySpecificSettings. That call sets up every child and routes the children's
 * log messages through InitiateMessageSend to the host's delegate. When the modem target reports a
 * device, the decoded modem family writes a recommendation and selects a workflow, whose handler
 * switches row visibility and workflow flags on the children. Choosing a sub type re-runs the
 * initializers with isSubValueUpdated set, and Save and Load move the state of five panels to and
 * from one XML file.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.IQCapture;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RxMeasure;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxControl;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure;
using RALNOZA.QRCT.Technologies.Modem_Shared.RFPathInformation;
using RALNOZA.QRCT.Technologies.Modem_Shared.TxRxCalPathInfo;
using RALNOZA.WPF.Controls.CustomControls;
using System.IO;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls
{
    /// <summary>
    /// Interaction logic for RFTestCommandsControl.xaml
    /// </summary>
    public partial class RFTestCommandsControl : UserControl
    {
        #region Declaration

        /// <summary>
        /// Values 0 to 3 are compared with cboRFTestViews.SelectedIndex, so their order must match
        /// the order of that combo's items; the device handler also selects items by these
        /// positions.
        /// </summary>
        public enum WorkFlow
        {
            AT_ALL_Commands,
            HE_ALL_Commands,
            HI_10_Commands,
            HI_20_Above_Commands
        };

        /// <summary>
        /// Defaults to LTE; the sub-type handler overwrites it with LTE or V2X. The value reaches
        /// the children only when an initializer copies it, so changing it later does not update
        /// them by itself.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty =
                        DependencyProperty.Register("Technology", typeof(Constants.Technology), typeof(RFTestCommandsControl),
                                                    new PropertyMetadata(Constants.Technology.LTE));

        public Constants.Technology Technology
        {
            get { return (Constants.Technology) GetValue(TechnologyProperty); }
            set { SetValue(TechnologyProperty, value); }
        }

        /// <summary>
        /// Defaults to 0; the sub-type handler sets it to 0, 1 or 2 for Sub0, Sub1 and Sub2.
        /// </summary>
        public static readonly DependencyProperty SubscriptionProperty =
            DependencyProperty.Register("Subscription", typeof (int), typeof (RFTestCommandsControl),
                                        new PropertyMetadata(0));

        public int Subscription
        {
            get { return (int) GetValue(SubscriptionProperty); }
            set { SetValue(SubscriptionProperty, value); }
        }

        /// <summary>
        /// Used by the full setup path of the initializers. When it equals 1, it also shows the
        /// sub-type combo and refills it on each workflow change. The sub-type handler never
        /// changes it.
        /// </summary>
        private int subTechnology;

        public int SubTechnology
        {
            get { return subTechnology; }
            set { subTechnology = value; }
        }

        /// <summary>
        /// Stored as an untyped Delegate and called late-bound from InitiateMessageSend, so it must
        /// accept (ControlArea, string, object) or the call throws at run time; while it is null,
        /// messages are dropped.
        /// </summary>
        Delegate messageSendDelegate;
        /// <summary>
        /// Write-only, and it can be set before or after ApplyTechnologySpecificSettings, because
        /// the children hold InitiateMessageSend, which reads this field at each call.
        /// </summary>
        public Delegate MessageSendDelegate
        {
            set { messageSendDelegate = value; }
        }

        #endregion

        #region Contructor

        public RFTestCommandsControl()
        {
            // InitializeComponent must come first, because the device handler below writes to
            // tbRecWorkFlow and cboRFTestViews.
            InitializeComponent();
            TargetFactory.Target.MSMMDMTarget.DeviceChanged += MSMMDMTarget_DeviceChanged;
            // A COMPortNo other than -1 means a device is already known, so the recommendation is
            // shown now instead of waiting for the next DeviceChanged event.
            if (TargetFactory.Target.MSMMDMTarget.COMPortNo != -1)
            {
                MSMMDMTarget_DeviceChanged(TargetFactory.Target.MSMMDMTarget.MPSS_SWBuildID);
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Each check decodes the build ID again and the checks are independent ifs. Setting
        /// cboRFTestViews.SelectedIndex raises cboRFTestViews_SelectionChanged, so a recognised
        /// family also switches the child panels to that workflow.
        /// </summary>
        void MSMMDMTarget_DeviceChanged(string MPSSStringID)
        {
            if (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.AT)
            {
                tbRecWorkFlow.Text = "Based on MPSS ID: " + MPSSStringID + " . Please select HI.1.0's workflow";
                cboRFTestViews.SelectedIndex = 2;
            }
            if (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.HI20AndAbove)
            {
                tbRecWorkFlow.Text = "Based on MPSS ID: " + MPSSStringID + " . Please select HI.2.0 or above workflow";
                cboRFTestViews.SelectedIndex = 3;
            }
            if (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.HE)
            {
                tbRecWorkFlow.Text = "Based on MPSS ID: " + MPSSStringID + " . Please select HE's workflow";
                cboRFTestViews.SelectedIndex = 1;
            }
            if (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.AT)
            {
                tbRecWorkFlow.Text = "Based on MPSS ID: " + MPSSStringID + " . Please select AT's workflow";
                cboRFTestViews.SelectedIndex = 0;
            }
            // These families only get a warning text; the workflow that was already selected stays
            // selected.
            if (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.CE ||
                TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.TH ||
                TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.TA ||
                TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.JO ||
                TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.BO ||
                TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.TR ||
                TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.DPM ||
                TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.DI ||
                TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.CT ||
                TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.HA)
                tbRecWorkFlow.Text = "Based on MPSS ID: " + MPSSStringID +
                                     " . You should not use the commands on this panel!";
            // UNKNOWN also keeps the current selection, and a family matched by none of these
            // checks leaves tbRecWorkFlow unchanged.
            if (TargetFactory.Target.MSMMDMTarget.DecodeMPSSString(MPSSStringID) == ModemFamily.UNKNOWN)
                tbRecWorkFlow.Text = "Cannot decode MPSS ID: " + MPSSStringID + " . The command may not be supported on your modem target.";
        }

        private void SavePanel_Click(object sender, RoutedEventArgs e)
        {
            // Each of these five panels supplies its own collection; the path info and cal path
            // panels are not part of the saved state.
            PanelCollection radioConfigPanel = radioConfigureUserCtl.SavePanelState();
            PanelCollection rxMeasPanel = rxMeasureUserCtl.SavePanelState();
            PanelCollection txControlPanel = txControlUserCtl.SavePanelState();
            PanelCollection txMeasPanel = txMeasureUserCtl.SavePanelState();
            PanelCollection iqCapPanel = iqCaptureUserCtl.SavePanelState();
            PanelCollection fTMRFPanel = new PanelCollection();
            // The + operator of PanelCollection joins the five collections into the single one
            // that is written out.
            fTMRFPanel = radioConfigPanel + rxMeasPanel + txControlPanel + txMeasPanel + iqCapPanel;
            // The file name is the technology's enum name plus a fixed suffix, e.g. LTE gives
            // "LTE_FTM_RF_Panel_State.xml". As a relative path, it resolves against the process's
            // current directory.
            PanelCollection.SavePanelCollectionToFile(Technology + "_FTM_RF_Panel_State.xml", fTMRFPanel);
        }

        private void LoadPanel_Click(object sender, RoutedEventArgs e)
        {
            // Any exception from loading or from a panel's LoadPanelState is swallowed. Panels
            // updated before the failing one keep their new state.
            try
            {
                // Unlike saving, no file name is passed here; a null result leaves every panel
                // unchanged.
                PanelCollection radioConfigPanel = PanelCollection.LoadPanelCollectinFromFile();
                if (radioConfigPanel != null)
                {
                    // The whole combined collection goes to each of the five panels, mirroring how
                    // saving joined their collections into one.
                    radioConfigureUserCtl.LoadPanelState(radioConfigPanel);
                    rxMeasureUserCtl.LoadPanelState(radioConfigPanel);
                    txControlUserCtl.LoadPanelState(radioConfigPanel);
                    txMeasureUserCtl.LoadPanelState(radioConfigPanel);
                    iqCaptureUserCtl.LoadPanelState(radioConfigPanel);
                }

            }
            catch (Exception)
            {

            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Call only after Technology, Subscription and SubTechnology are set, because each
        /// initializer copies them into its child at that moment. Outside the sub-type handler
        /// isSubValueUpdated is false, so every child gets its full technology setup and log
        /// delegate.
        /// </summary>
        public void ApplyTechnologySpecificSettings()
        {
            InitializeRFPathInfoUserControl();
            InitializeRadioConfigureUserControl();
            InitializeRxMeasureUserControl();
            InitializeTxControlUserControl();
            InitializeTxMeasureUserControl();
            InitializeIQCaptureUserControl();
            InitializeTxRxCalPathInfoUserControl();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Always does the full setup, including when it is called from the sub-type handler with
        /// the new subscription.
        /// </summary>
        private void InitializeRFPathInfoUserControl()
        {
            rfPathInfoUserCtl.Subscription = Subscription;
            // Converts between two distinct Technology enums by numeric cast, so it relies on both
            // enums giving each technology the same underlying value.
            rfPathInfoUserCtl.Technology = (RALNOZA.QRCT.Technologies.Modem_Shared.Constants.Technology)Technology;
            rfPathInfoUserCtl.ApplyTechnologySpecificSettings();
            // The child receives InitiateMessageSend rather than the host's delegate, so its
            // messages pass through this control and pick up whatever host delegate is current.
            DelegateLogMessageSend messageSendDelegate = InitiateMessageSend;
            rfPathInfoUserCtl.LogMessageDelegate = messageSendDelegate;
        }

        private void InitializeRadioConfigureUserControl()
        {
            radioConfigureUserCtl.Subscription = Subscription;
            radioConfigureUserCtl.Technology = Technology;
            // During a sub-type change only the three values are updated. The child's
            // ApplyTechnologySpecificSettings and log delegate are skipped, so it keeps the setup
            // from the last full run.
            if (isSubValueUpdated)
            {
                // SubTech (1 for Sub0 and Sub1, 0 for Sub2) takes the place of the SubTechnology
                // field here.
                radioConfigureUserCtl.SubTechnology = SubTech;
            }
            else
            {
                radioConfigureUserCtl.SubTechnology = subTechnology;
                radioConfigureUserCtl.ApplyTechnologySpecificSettings();
                DelegateLogMessageSend messageSendDelegate = InitiateMessageSend;
                radioConfigureUserCtl.LogMessageDelegate = messageSendDelegate;
            }
        }

        private void InitializeRxMeasureUserControl()
        {
            rxMeasureUserCtl.Subscription = Subscription;
            rxMeasureUserCtl.Technology = Technology;
            // Same split between the sub-type update and the full setup as in the radio configure
            // initializer.
            if (isSubValueUpdated)
            {
                rxMeasureUserCtl.SubTechnology = SubTech;
            }
            else
            {
                rxMeasureUserCtl.SubTechnology = subTechnology;
                rxMeasureUserCtl.ApplyTechnologySpecificSettings();
                DelegateLogMessageSend messageSendDelegate = InitiateMessageSend;
                rxMeasureUserCtl.LogMessageDelegate = messageSendDelegate;
            }

        }

        private void InitializeTxControlUserControl()
        {
            txControlUserCtl.Subscription = Subscription;
            txControlUserCtl.Technology = Technology;
            // Same split as the radio configure initializer: fields only during a sub-type change,
            // full setup otherwise.
            if (isSubValueUpdated)
            {
                txControlUserCtl.SubTechnology = SubTech;
            }
            else
            {
                txControlUserCtl.SubTechnology = subTechnology;
                txControlUserCtl.ApplyTechnologySpecificSettings();
                DelegateLogMessageSend messageSendDelegate = InitiateMessageSend;
                txControlUserCtl.LogMessageDelegate = messageSendDelegate;
            }
        }

        private void InitializeTxMeasureUserControl()
        {
            txMeasureUserCtl.Subscription = Subscription;
            txMeasureUserCtl.Technology = Technology;
            // Same split as the other three measure and control initializers.
            if (isSubValueUpdated)
            {
                txMeasureUserCtl.SubTechnology = SubTech;
            }
            else
            {
                txMeasureUserCtl.SubTechnology = subTechnology;
                txMeasureUserCtl.ApplyTechnologySpecificSettings();
                DelegateLogMessageSend messageSendDelegate = InitiateMessageSend;
                txMeasureUserCtl.LogMessageDelegate = messageSendDelegate;
            }
        }

        private void InitializeIQCaptureUserControl()
        {
            iqCaptureUserCtl.Subscription = Subscription;
            iqCaptureUserCtl.Technology = Technology;
            // Unlike the four initializers above, this child is set up in full every time,
            // including during a sub-type change.
            iqCaptureUserCtl.ApplyTechnologySpecificSettings();
            DelegateLogMessageSend messageSendDelegate = InitiateMessageSend;
            iqCaptureUserCtl.LogMessageDelegate = messageSendDelegate;
        }

        private void InitializeTxRxCalPathInfoUserControl()
        {
            // Only six technologies are mapped here. Any other value, such as V2X from Sub2,
            // leaves the child's previous technology in place before its setup runs.
            if (Technology == Constants.Technology.LTE)
                txrxCalPathUserCtrl.Technology = RALNOZA.QRCT.Technologies.Modem_Shared.Constants.TxRxCalPathInfoTechnology.LTE;
            if (Technology == Constants.Technology.WCDMA)
                txrxCalPathUserCtrl.Technology =
                    RALNOZA.QRCT.Technologies.Modem_Shared.Constants.TxRxCalPathInfoTechnology.WCDMA;
            if (Technology == Constants.Technology.CDMA)
                txrxCalPathUserCtrl.Technology = RALNOZA.QRCT.Technologies.Modem_Shared.Constants.TxRxCalPathInfoTechnology.CDMA;
            if (Technology == Constants.Technology.GSM)
                txrxCalPathUserCtrl.Technology = RALNOZA.QRCT.Technologies.Modem_Shared.Constants.TxRxCalPathInfoTechnology.GSM;
            if (Technology == Constants.Technology.TD_SCDMA)
                txrxCalPathUserCtrl.Technology = RALNOZA.QRCT.Technologies.Modem_Shared.Constants.TxRxCalPathInfoTechnology.TD_SCDMA;
            if (Technology == Constants.Technology.HDR)
                txrxCalPathUserCtrl.Technology = RALNOZA.QRCT.Technologies.Modem_Shared.Constants.TxRxCalPathInfoTechnology.HDR;
            txrxCalPathUserCtrl.ApplyTechnologySpecificSettings();
            DelegateLogMessageSend messageSendDelegate = InitiateMessageSend;
            txrxCalPathUserCtrl.LogMessageDelegate = messageSendDelegate;
        }

        /// <summary>
        /// This is the delegate type the children's LogMessageDelegate is assigned from; its three
        /// parameters are forwarded below in the same order.
        /// </summary>
        private delegate void DelegateLogMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // DynamicInvoke takes the arguments as an object array in parameter order and checks
            // them against the target's parameters only at run time.
            object[] args = new object[3];
            args[0] = controlArea;
            args[1] = messageType;
            args[2] = suppliedData;

            if (messageSendDelegate != null)
            {
                messageSendDelegate.DynamicInvoke(args);
            }
        }

        /// <summary>
        /// An index of -1 (no selection) matches no branch, but the sub-type visibility at the end
        /// still runs.
        /// </summary>
        private void cboRFTestViews_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cboRFTestViews.SelectedIndex == (int)WorkFlow.AT_ALL_Commands)
            {
                WrapATGetPathInfo.Visibility = Visibility.Visible;
                WrapHEGetPathInfo.Visibility = Visibility.Collapsed;
                radioConfigureUserCtl.IsHEWorkFlow = false;
                radioConfigureUserCtl.IsHI20AndAboveWorkFlow = false;
                txMeasureUserCtl.IsHEWorkFlow = false;
                if (subTechnology == 1)
                {
                    // Clearing and refilling the items, then selecting index 0, raises
                    // cboSubTypes_SelectionChanged. For AT this selects Sub0, which gives LTE with
                    // subscription 0 and re-runs the child initializers.
                    cboSubTypes.Items.Clear();
                    cboSubTypes.Items.Add("Sub0");
                    cboSubTypes.Items.Add("Sub1");
                    cboSubTypes.SelectedIndex = 0;
                }
                // Both "show" and "hide" PLL rows call ToggleExpand, which collapses every Tx and
                // Rx section of the radio configuration, so each workflow switch starts collapsed.
                HidePLLIdRows();
                HideSEMOBWRows();
                radioConfigureUserCtl.ClearNonATWorkflowProperties();
            }
            else if (cboRFTestViews.SelectedIndex == (int)WorkFlow.HE_ALL_Commands)
            {
                WrapATGetPathInfo.Visibility = Visibility.Collapsed;
                WrapHEGetPathInfo.Visibility = Visibility.Visible;
                radioConfigureUserCtl.IsHEWorkFlow = true;
                radioConfigureUserCtl.IsHI20AndAboveWorkFlow = false;
                txMeasureUserCtl.IsHEWorkFlow = true;
                if (subTechnology == 1)
                {
                    // Here Sub2 is the only choice, so the sub-type handler switches Technology to
                    // V2X and Subscription to 2.
                    cboSubTypes.Items.Clear();
                    cboSubTypes.Items.Add("Sub2");
                    cboSubTypes.SelectedIndex = 0;
                }
                ShowPLLIdRows();
                ShowSEMOBWRows();
                radioConfigureUserCtl.ClearNonHEWorkflowProperties();
            }
            else if (cboRFTestViews.SelectedIndex == (int)WorkFlow.HI_10_Commands)
            {
                // Sets the same flags, rows and sub types as the HE branch above.
                WrapATGetPathInfo.Visibility = Visibility.Collapsed;
                WrapHEGetPathInfo.Visibility = Visibility.Visible;
                radioConfigureUserCtl.IsHEWorkFlow = true;
                radioConfigureUserCtl.IsHI20AndAboveWorkFlow = false;
                txMeasureUserCtl.IsHEWorkFlow = true;
                if (subTechnology == 1)
                {
                    cboSubTypes.Items.Clear();
                    cboSubTypes.Items.Add("Sub2");
                    cboSubTypes.SelectedIndex = 0;
                }
                ShowPLLIdRows();
                ShowSEMOBWRows();
                radioConfigureUserCtl.ClearNonHEWorkflowProperties();
            }
            else if (cboRFTestViews.SelectedIndex == (int)WorkFlow.HI_20_Above_Commands)
            {
                // Radio configure gets the HI 2.0 flag instead of the HE flag, while Tx measure
                // still gets IsHEWorkFlow set to true.
                WrapATGetPathInfo.Visibility = Visibility.Collapsed;
                WrapHEGetPathInfo.Visibility = Visibility.Visible;
                radioConfigureUserCtl.IsHEWorkFlow = false;
                radioConfigureUserCtl.IsHI20AndAboveWorkFlow = true;
                txMeasureUserCtl.IsHEWorkFlow = true;
                if (subTechnology == 1)
                {
                    cboSubTypes.Items.Clear();
                    cboSubTypes.Items.Add("Sub2");
                    cboSubTypes.SelectedIndex = 0;
                }
                ShowPLLIdRows();
                ShowSEMOBWRows();
            }
            // Visibility follows the SubTechnology field, not the selected workflow.
            if (subTechnology == 1)
            {
                tblSubType.Visibility = Visibility.Visible;
                cboSubTypes.Visibility = Visibility.Visible;
            }
            else
            {
                tblSubType.Visibility = Visibility.Collapsed;
                cboSubTypes.Visibility = Visibility.Collapsed;
            }
        }

        private void ShowPLLIdRows()
        {
            // ToggleExpand does not flip: it collapses every section, whatever was shown before.
            radioConfigureUserCtl.ToggleExpand();
        }

        private void HidePLLIdRows()
        {
            radioConfigureUserCtl.ToggleExpand();
        }

        /// <summary>
        /// Passing true shows the Tx measure panel's SEMOBW fields; HideSEMOBWRows passes false to
        /// hide them.
        /// </summary>
        private void ShowSEMOBWRows()
        {
            txMeasureUserCtl.HideShowSEMOBWFields(true);
        }

        private void HideSEMOBWRows()
        {
            txMeasureUserCtl.HideShowSEMOBWFields(false);
        }

        #endregion

        /// <summary>
        /// Set only by the sub-type handler, and read by the initializers only while
        /// isSubValueUpdated is true.
        /// </summary>
        public int SubTech { get; set; }

        /// <summary>
        /// True only while cboSubTypes_SelectionChanged runs its initializers. It is reset at the
        /// end even when nothing was selected, so later full setups use the SubTechnology field
        /// again.
        /// </summary>
        bool isSubValueUpdated = false;
        private void cboSubTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the items raises this handler with no selection; this check skips
            // re-initialising in that case.
            if (cboSubTypes.SelectedItem != null)
            {
                isSubValueUpdated = true;
                // Item text other than the three known names changes none of the values, but the
                // initializers below still run with the current ones.
                if (cboSubTypes.SelectedItem.ToString() == "Sub0")
                {
                    Technology = Constants.Technology.LTE;
                    SubTech = 1;
                    Subscription = 0;
                }
                else if (cboSubTypes.SelectedItem.ToString() == "Sub1")
                {
                    Technology = Constants.Technology.LTE;
                    SubTech = 1;
                    Subscription = 1;
                }
                else if (cboSubTypes.SelectedItem.ToString() == "Sub2")
                {
                    Technology = Constants.Technology.V2X;
                    SubTech = 0;
                    Subscription = 2;
                }
                // With isSubValueUpdated true, these four only update their fields; the IQ capture
                // and path-info controls are set up again with the new subscription.
                InitializeRadioConfigureUserControl();
                InitializeRxMeasureUserControl();
                InitializeTxControlUserControl();
                InitializeTxMeasureUserControl();
                InitializeRFPathInfoUserControl();
                InitializeIQCaptureUserControl();
            }
            isSubValueUpdated = false;
        }

        /// <summary>
        /// Use the method to create required directrory for WELVIRIO log.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RFTestCommandsControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Create Directory
            Directory.CreateDirectory("C:\\Talvavan\\ELBERIA\\WELVIRIO\\Logs");
            //Default hide
            HidePLLIdRows();
            // The Loaded event puts both row groups in their hidden state.
            HideSEMOBWRows();

            // Subscribes to DeviceChanged and repeats the constructor's check, so the
            // recommendation is refreshed whenever the control is loaded.
            TargetFactory.Target.MSMMDMTarget.DeviceChanged += MSMMDMTarget_DeviceChanged;
            if (TargetFactory.Target.MSMMDMTarget.COMPortNo != -1)
            {
                MSMMDMTarget_DeviceChanged(TargetFactory.Target.MSMMDMTarget.MPSS_SWBuildID);
            }
        }
    }
}
