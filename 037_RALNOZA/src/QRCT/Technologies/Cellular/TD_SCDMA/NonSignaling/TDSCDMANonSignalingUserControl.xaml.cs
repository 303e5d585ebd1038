/*
 * Provides the TD-SCDMA non-signaling test panel. Construction builds the XAML controls and binds
 * combo-box view models and command input objects to them. It also hands every child control a
 * delegate that routes its messages through the host-supplied InitiateMessageSend. The Drop All,
 * Setup RMC and Handover buttons copy the combo selections into their command objects and call the
 * target API named by each button's Tag. Each button logs the sent request and then either the
 * response or a failure line. Save and Load turn every section's inputs into a PanelCollection of
 * panels and back again; each panel is keyed by command type name, and its values are keyed by
 * property numbers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Threading;
using RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling;
using RALNOZA.QRCT.Technologies.Cellular.Controls.NonSignaling.S11Magnitude;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.Technologies.Cellular.TD_SCDMA.NonSignaling
{
    /// <summary>
    /// Interaction logic for TDSCDMANonSignalingUserControl.xaml
    /// </summary>
    public partial class TDSCDMANonSignalingUserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        #region User Control Properties

        /// <summary>
        /// Fixed technology name. The save file name is built from it, and SavePanelState strips
        /// the hyphen to get "TDSCDMA", which it parses into Constants.S11MagTechnology.
        /// </summary>
        public String Technology
        {
            get { return "TD-SCDMA"; }
        }

        /// <summary>
        /// View model for cmbRmcType. SetUpRmc and SavePanelState pass its ToString() text to
        /// Convert.ToByte, so the selected value must be numeric text from 0 to 255.
        /// </summary>
        private QComboBoxViewModel RmcType
        {
            get;
            set;
        }

        private QComboBoxViewModel UlTpcStepSize
        {
            get;
            set;
        }

        /// <summary>
        /// Command object behind the DL slot, UL slot and max Tx power text boxes. The RMC type and
        /// UL TPC step size are copied into it from the combo view models only when the command is
        /// sent or the panel is saved.
        /// </summary>
        private SetupRmcIn SetupRmcIn
        {
            get;
            set;
        }

        /// <summary>
        /// Handover counterpart of RmcType, bound to cmbHandoverRmcType and read the same way at
        /// send and save time.
        /// </summary>
        private QComboBoxViewModel HandoverRmcType
        {
            get;
            set;
        }

        /// <summary>
        /// Handover counterpart of UlTpcStepSize. Its value lands in
        /// TDSCDMAHandoverIn.ULTpsStepSize.
        /// </summary>
        private QComboBoxViewModel HandoverUlTpcStepSize
        {
            get;
            set;
        }

        /// <summary>
        /// Command object for the handover section, bound to four text boxes. It is saved and
        /// loaded under the panel name "HandoverIn", which is its type name rather than this
        /// property's name.
        /// </summary>
        private HandoverIn TDSCDMAHandoverIn
        {
            get;
            set;
        }

        /// <summary>
        /// Receives the uplink TFCS selection in SavePanelState. The saved TFCS panel itself is
        /// built by hand from the combo boxes rather than from this object.
        /// </summary>
        private UlTfcsConfigIn UlTfcsConfigIn
        {
            get;
            set;
        }

        private DlTfcsConfigIn DlTfcsConfigIn
        {
            get;
            set;
        }

        /// <summary>
        /// The command objects from here on are created empty in BindTDSCDMAControls. Only
        /// SavePanelState fills them from the child controls, right before flattening each one.
        /// </summary>
        private StartBerSessionIn StartBerSessionIn
        {
            get;
            set;
        }

        private TxAgcPowerOverrideIn TxAgcPowerOverrideIn
        {
            get;
            set;
        }

        private HsScchConfigureIn HsScchConfigureIn
        {
            get;
            set;
        }

        private HsDpcchConfigureIn HsDpcchConfigureIn
        {
            get;
            set;
        }

        private HsDschConfigureIn HsDschConfigureIn
        {
            get;
            set;
        }

        private SingleEndedBerIn SingleEndedBerIn
        {
            get;
            set;
        }

        private BerEventWaitIn BerEventWaitIn
        {
            get;
            set;
        }

        private TpcIn TpcIn
        {
            get;
            set;
        }

        /// <summary>
        /// Filled in SavePanelState with the S11 carrier and the numeric value of this panel's
        /// technology enum.
        /// </summary>
        private S11MagIn S11MagIn
        {
            get;
            set;
        }

        private AcquirePilotIn AcquirePilotIn
        {
            get;
            set;
        }

        private RxLevelIn RxLevelIn
        {
            get;
            set;
        }
        /// <summary>
        /// Holds only the HS-PDSCH radio link PSC taken from HSDPAUserCtl when the panel is saved.
        /// </summary>
        private HsPdschConfigureIn HsPdschConfigureIn
        {
            get;
            set;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public TDSCDMANonSignalingUserControl()
        {
            // Initialize the class menbers
            this.InitializeClassMembers();

            // Set delegate message
            DelegateMessageSend delageDelegateMessageSend = new DelegateMessageSend(this.SendMessage);
            // Each child control gets the same delegate instance. Their messages pass through
            // SendMessage to InitiateMessageSend, so the host must assign InitiateMessageSend
            // before any child control sends. These named controls exist only because
            // InitializeClassMembers has already run InitializeComponent.
            this.TfcsConfigUserCtl.MessageSendDelegate = delageDelegateMessageSend;
            this.StartBerSessionUserCtl.MessageSendDelegate = delageDelegateMessageSend;
            this.AcquirePilotUserCtl.MessageSendDelegate = delageDelegateMessageSend;
            this.StopBerSessionUserCtl.MessageSendDelegate = delageDelegateMessageSend;
            this.TxAgcPowerOverrideUserCtl.MessageSendDelegate = delageDelegateMessageSend;
            this.HSDPAUserCtl.MessageSendDelegate = delageDelegateMessageSend;
            this.RxLevelUserCtl.MessageSendDelegate = delageDelegateMessageSend;
            this.SeBerUserCtl.MessageSendDelegate = delageDelegateMessageSend;
            this.BerStatisticsUserCtl.MessageSendDelegate = delageDelegateMessageSend;
            this.TDSCDMABerEventUserCtl.MessageSendDelegate = delageDelegateMessageSend;
            this.HSDPABerEventUserCtl.MessageSendDelegate = delageDelegateMessageSend;
            this.TPCUserCtl.MessageSendDelegate = delageDelegateMessageSend;
            this.RSCPUserCtl.MessageSendDelegate = delageDelegateMessageSend;
        }

        #endregion

        #region RFTestDriver Text Boxes Button Methods

        /// <summary>
        /// drop all button clicked event handler.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void tdscdma_ns_Drop_All_Click(object sender, RoutedEventArgs e)
        {
            // Drop All takes no parameters. SetUpDropAll does the call and the logging.
            this.SetUpDropAll();
        }

        /// <summary>
        /// setup rmc button clicked event handler.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void tdscdma_Ns_Setup_Rmc_Click(object sender, RoutedEventArgs e)
        {
            // SetUpRmc sends the RMC setup using the current text box and combo values.
            this.SetUpRmc();
        }

        /// <summary>
        /// handover button clicked event handler.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void tdscdma_Ns_Handover_Click(object sender, RoutedEventArgs e)
        {
            // SetUpHandover sends the handover command using the handover section's values.
            this.SetUpHandover();
        }

        #endregion

        #region ICommunictions Methods

        /// <summary>
        /// Host-supplied sink for log and panel messages. Every logging path here invokes it
        /// without a null check, so it must be set before any button is clicked or any child
        /// control sends.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Always returns false; incoming messages are neither inspected nor acted on.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool bRetVal = false;

            return bRetVal;
        }

        #endregion

        #region Subscription methods

        /// <summary>
        /// Panel messages from the subscription are accepted and ignored.
        /// </summary>
        public void OnMessage(PanelMessages message)
        {
        }

        #endregion

        #region TD_SCDMA Non Signaling methods

        /// <summary>
        /// Initializes the class variables.
        /// </summary>
        private void InitializeClassMembers()
        {
            // InitializeComponent must run first, because it creates the named controls that
            // BindTDSCDMAControls and the constructor touch.
            this.InitializeComponent();
            this.BindTDSCDMAControls();
        }

        /// <summary>
        /// Binds the TD-SCDMA controls with their data.
        /// </summary>
        private void BindTDSCDMAControls()
        {
            // SetupRmcIn is created and initialised before the three text boxes take it as
            // DataContext. Their edits therefore go straight into this object, while the combo
            // values join it only at send or save time.
            this.SetupRmcIn = new SetupRmcIn();
            this.SetupRmcIn.Init();

            this.RmcType = new QComboBoxViewModel();
            // The combo's entries are filled from the Constants.FtmTdscdmaBerRmcType enum type.
            this.RmcType.SetComboBoxDataContext<Constants.FtmTdscdmaBerRmcType>();
            this.cmbRmcType.DataContext = this.RmcType;
            this.txbDlSlot.DataContext = this.SetupRmcIn;
            this.txbUlSlot.DataContext = this.SetupRmcIn;
            this.txbMaxTxPower.DataContext = this.SetupRmcIn;
            this.UlTpcStepSize = new QComboBoxViewModel();
            this.UlTpcStepSize.SetComboBoxDataContext<Constants.FtmTdscdmaBerPcaStepSize>();
            this.cmbTpcStepSize.DataContext = this.UlTpcStepSize;

            // The handover section mirrors the RMC setup: its own command object, two combo view
            // models from the same enum types, and four text boxes bound to TDSCDMAHandoverIn.
            this.TDSCDMAHandoverIn = new HandoverIn();
            this.TDSCDMAHandoverIn.Init();
            this.HandoverRmcType = new QComboBoxViewModel();
            this.HandoverRmcType.SetComboBoxDataContext<Constants.FtmTdscdmaBerRmcType>();
            this.cmbHandoverRmcType.DataContext = this.HandoverRmcType;
            this.HandoverUlTpcStepSize = new QComboBoxViewModel();
            this.HandoverUlTpcStepSize.SetComboBoxDataContext<Constants.FtmTdscdmaBerPcaStepSize>();
            this.cmbHandoverUlTpcStepSize.DataContext = this.HandoverUlTpcStepSize;
            this.txbHandoverDlSlot.DataContext = this.TDSCDMAHandoverIn;
            this.txbHandoverUlSlot.DataContext = this.TDSCDMAHandoverIn;
            this.txbHandoverMaxTxPower.DataContext = this.TDSCDMAHandoverIn;
            this.txbHandoverDlChannel.DataContext = this.TDSCDMAHandoverIn;

            // Each shared child control applies its TD-SCDMA-specific settings. Only
            // AcquirePilotUserCtl takes an argument.
            this.StartBerSessionUserCtl.ApplyTechnologySpecificSettings();
            this.AcquirePilotUserCtl.ApplyTechnologySpecificSettings(10055);
            this.StopBerSessionUserCtl.ApplyTechnologySpecificSettings();
            this.TxAgcPowerOverrideUserCtl.ApplyTechnologySpecificSettings();
            this.TDSCDMABerEventUserCtl.ApplyTechnologySpecificSettings();
            this.HSDPABerEventUserCtl.ApplyTechnologySpecificSettings();

            // S11MagCtrl gets its own delegate instance to SendMessage through LogMessageDelegate
            // rather than MessageSendDelegate.
            DelegateMessageSend delageDelegateMessageSend = new DelegateMessageSend(this.SendMessage);
            this.S11MagCtrl.LogMessageDelegate = delageDelegateMessageSend;


            // These objects start with default field values. Nothing binds to them; SavePanelState
            // overwrites the fields it uses before flattening each one.
            this.UlTfcsConfigIn = new UlTfcsConfigIn();
            this.DlTfcsConfigIn = new DlTfcsConfigIn();
            this.StartBerSessionIn = new StartBerSessionIn();
            this.TxAgcPowerOverrideIn = new TxAgcPowerOverrideIn();
            this.HsScchConfigureIn = new HsScchConfigureIn();
            this.HsDpcchConfigureIn = new HsDpcchConfigureIn();
            this.HsDschConfigureIn = new HsDschConfigureIn();
            this.SingleEndedBerIn = new SingleEndedBerIn();
            this.BerEventWaitIn = new BerEventWaitIn();
            this.TpcIn = new TpcIn();
            this.S11MagIn = new S11MagIn();
            this.AcquirePilotIn = new AcquirePilotIn();
            this.RxLevelIn = new RxLevelIn();
            this.HsPdschConfigureIn = new HsPdschConfigureIn();
        }

        /// <summary>
        /// Adapter with the DelegateMessageSend signature, so child controls can send through the
        /// host. It forwards all three arguments unchanged.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }

        /// <summary>
        /// Drop all method.
        /// </summary>
        private void SetUpDropAll()
        {
            // Runs the API named by btnDropAll.Tag with no parameter list. CallAPI fills the
            // request and response strings through ref. The request is always logged, then "REC:"
            // plus the response on success, or "Failed:" plus the command name otherwise.
            try
            {
                // The failed status is only a starting value; CallAPI's return replaces it before
                // it is tested.
                byte opStatus = Constants.RFDEVICE_FAILED_STATUS;
                string requestApiResponse = string.Empty;
                string responseApiResponse = string.Empty;

                opStatus = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnDropAll.Tag.ToString(),
                                                                     ref requestApiResponse,
                                                                     ref responseApiResponse);

                // The request is logged before the status check, so it appears even when the call
                // fails.
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + requestApiResponse);

                if (opStatus == Constants.RFDEVICE_SUCCESS_STATUS)
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseApiResponse);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnDropAll.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnDropAll.Tag.ToString());
                // Every exception logs the "Failed:" line. The exception's own message is added
                // only when its Source is "QMSL_CommandCenter".
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Setup RMC method.
        /// </summary>
        private void SetUpRmc()
        {
            try
            {
                byte opStatus = Constants.RFDEVICE_FAILED_STATUS;
                // Combo selections are converted to bytes here. For example, a selected value of
                // "2" gives RmcType = 2. A value of "300" throws OverflowException and non-numeric
                // text throws FormatException; both reach the catch below and are logged as
                // "Failed:" with the button's Tag.
                this.SetupRmcIn.RmcType = Convert.ToByte(this.RmcType.ToString());
                this.SetupRmcIn.UlTpcSize = Convert.ToByte(this.UlTpcStepSize.ToString());
                string requestApiResponse = string.Empty;
                string responseApiResponse = string.Empty;
                // The parameter list comes from CommandObjectParser, which sorts the command
                // object's fields. The object itself is passed along with it.
                opStatus = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnSetupRmc.Tag.ToString(),
                                                             ref requestApiResponse,
                                                             ref responseApiResponse,
                                                             CommandObjectParser.GetSortedListFromCommandObject(this.SetupRmcIn),
                                                             this.SetupRmcIn);

                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + requestApiResponse);

                if (opStatus == Constants.RFDEVICE_SUCCESS_STATUS)
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseApiResponse);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetupRmc.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetupRmc.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Setup Handover.
        /// </summary>
        private void SetUpHandover()
        {
            try
            {
                byte opStatus = Constants.RFDEVICE_FAILED_STATUS;
                // Same flow as SetUpRmc, but reading the handover combos into TDSCDMAHandoverIn.
                // The step size goes into the field named ULTpsStepSize.
                this.TDSCDMAHandoverIn.RmcType = Convert.ToByte(this.HandoverRmcType.ToString());
                this.TDSCDMAHandoverIn.ULTpsStepSize = Convert.ToByte(this.HandoverUlTpcStepSize.ToString());
                string requestApiResponse = string.Empty;
                string responseApiResponse = string.Empty;
                // The command name comes from btnTDSCDMAHandover.Tag. The same Tag text is used in
                // the "Failed:" log lines below.
                opStatus = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnTDSCDMAHandover.Tag.ToString(),
                                                                     ref requestApiResponse,
                                                                     ref responseApiResponse,
                                                                     CommandObjectParser.GetSortedListFromCommandObject(this.TDSCDMAHandoverIn),
                                                                     this.TDSCDMAHandoverIn);

                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + requestApiResponse);

                if (opStatus == Constants.RFDEVICE_SUCCESS_STATUS)
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseApiResponse);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnTDSCDMAHandover.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnTDSCDMAHandover.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        #endregion

        #region save load panel

        /// <summary>
        /// Writes the panel state to "TD-SCDMA_FTM_NS_Panel_State.xml", a name built from
        /// Technology. Only FormatException and OverflowException are caught and logged. These come
        /// from text boxes or combos whose text cannot be converted, for example an empty timeout
        /// box. Any other exception leaves this handler uncaught.
        /// </summary>
        private void SavePanel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PanelCollection pc = SavePanelState();
                PanelCollection.SavePanelCollectionToFile(Technology + "_FTM_NS_Panel_State.xml", pc);
            }
            catch (Exception err) when (err is FormatException || err is OverflowException)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: Save Panel: " + err.Message);
            }
        }

        /// <summary>
        /// A null collection from LoadPanelCollectinFromFile leaves the panel unchanged. Exceptions
        /// thrown inside LoadPanelState are not caught here.
        /// </summary>
        private void LoadPanel_Click(object sender, RoutedEventArgs e)
        {
            PanelCollection pc = PanelCollection.LoadPanelCollectinFromFile();
            if (null != pc)
            {
                LoadPanelState(pc);
            }
        }

        /// <summary>
        /// Builds one panel per command section, in a fixed order, named by the command type. For
        /// each section it fills the command object from the controls, flattens it with
        /// PrepareRfDebugCommandByteArray_V3 into rfCommandList, and turns each inner list into a
        /// panel via AppendProperties. The list is cleared before the next section. initialSize is
        /// passed by ref and keeps accumulating across all sections.
        /// </summary>
        public PanelCollection SavePanelState()
        {
            int initialSize = 0;
            PanelCollection pcreturn = new PanelCollection();
            List<List<PropertySet>> rfCommandList = new List<List<PropertySet>>();

            // The channel text must parse as a UInt16 from 0 to 65535. Otherwise a FormatException
            // or OverflowException surfaces in SavePanel_Click.
            AcquirePilotIn.Channel = Convert.ToUInt16(this.AcquirePilotUserCtl.txbAcqPilotRFChannel.Text);
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(rfCommandList, AcquirePilotIn, ref initialSize);

            AppendProperties(pcreturn, rfCommandList, typeof(AcquirePilotIn));
            rfCommandList.Clear();


            if (RmcType.ToString() != null) this.SetupRmcIn.RmcType = Convert.ToByte(RmcType.ToString());
            if (UlTpcStepSize.ToString() != null) this.SetupRmcIn.UlTpcSize = Convert.ToByte(UlTpcStepSize.ToString());

            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(rfCommandList, SetupRmcIn, ref initialSize);
            AppendProperties(pcreturn, rfCommandList, typeof(SetupRmcIn));
            rfCommandList.Clear();

            if (HandoverRmcType.ToString() != null) TDSCDMAHandoverIn.RmcType = Convert.ToByte(HandoverRmcType.ToString());
            if (HandoverUlTpcStepSize.ToString() != null)TDSCDMAHandoverIn.ULTpsStepSize = Convert.ToByte(HandoverUlTpcStepSize.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(rfCommandList, TDSCDMAHandoverIn, ref initialSize);
            // Saved under typeof(HandoverIn).Name, which is the "HandoverIn" key that
            // LoadPanelState looks up.
            AppendProperties(pcreturn, rfCommandList, typeof(HandoverIn));
            rfCommandList.Clear();

            rfCommandList.Clear();

            // The selected TFCS values are copied into the two command objects.
            if (TfcsConfigUserCtl.ULTfcsConfig.ToString() != null) UlTfcsConfigIn.UplinkTfcs = Convert.ToByte(TfcsConfigUserCtl.ULTfcsConfig.ToString());
            if (TfcsConfigUserCtl.DLTfcsConfig.ToString() != null) this.DlTfcsConfigIn.DownlinkTfcs = Convert.ToByte(TfcsConfigUserCtl.DLTfcsConfig.ToString());
            // The TFCS panel is built by hand instead of through
            // PrepareRfDebugCommandByteArray_V3. rfCommandList was just cleared, so index 0 below
            // is this new inner list.
            rfCommandList.Add(new List<PropertySet>());
            PropertySet propertySet = new PropertySet();
            propertySet.PropType = 1;
            // Key 1 takes the uplink combo's selected ValueMember, but only when the selection box
            // shows non-empty text. The selected item must be a QComboBoxItem for the cast to
            // succeed.
            if (TfcsConfigUserCtl.cmbUlTfcs.SelectionBoxItem.ToString() != "") propertySet.PropValue = Convert.ToInt64(((QComboBoxItem)TfcsConfigUserCtl.cmbUlTfcs.SelectionBoxItem).ValueMember);
            rfCommandList[0].Add(propertySet);
            // Key 2 is the downlink selection. LoadPanelState reads keys 1 and 2 of the
            // "UlTfcsConfigIn" panel back into the UL and DL TFCS combos.
            propertySet.PropType = 2;
            if (TfcsConfigUserCtl.cmbDlTfcs.SelectionBoxItem.ToString() != "")propertySet.PropValue = Convert.ToInt64(((QComboBoxItem)TfcsConfigUserCtl.cmbDlTfcs.SelectionBoxItem).ValueMember);
            rfCommandList[0].Add(propertySet);
            AppendProperties(pcreturn, rfCommandList, typeof(UlTfcsConfigIn));
            rfCommandList.Clear();

            // The start BER session timeout is read as a UInt32.
            this.StartBerSessionIn.TimeOut = Convert.ToUInt32(StartBerSessionUserCtl.txbStartBerSession.Text);
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(rfCommandList, StartBerSessionIn, ref initialSize);
            AppendProperties(pcreturn, rfCommandList, typeof(StartBerSessionIn));
            rfCommandList.Clear();

            // IsChecked is a nullable bool boxed into Convert.ToByte(object), so checked gives 1
            // and unchecked gives 0. LoadPanelState reverses this with ToInt32 followed by
            // ToBoolean.
            this.TxAgcPowerOverrideIn.OnOff = Convert.ToByte(TxAgcPowerOverrideUserCtl.chkTxAgcOverride.IsChecked);
            this.TxAgcPowerOverrideIn.Power = Convert.ToUInt16(TxAgcPowerOverrideUserCtl.txbUlPower.Text);
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(rfCommandList, TxAgcPowerOverrideIn, ref initialSize);
            AppendProperties(pcreturn, rfCommandList, typeof(TxAgcPowerOverrideIn));
            rfCommandList.Clear();

            // LoadPanelState expects key 1 of this panel to hold the code count and keys 2 to 5
            // the four codes. The property numbering produced for HsScchConfigureIn has to line up
            // with that.
            this.HsScchConfigureIn.Code1 = Convert.ToByte(HSDPAUserCtl.txbHsScchCode1.Text);
            this.HsScchConfigureIn.Code2 = Convert.ToByte(HSDPAUserCtl.txbHsScchCode2.Text);
            this.HsScchConfigureIn.Code3 = Convert.ToByte(HSDPAUserCtl.txbHsScchCode3.Text);
            this.HsScchConfigureIn.Code4 = Convert.ToByte(HSDPAUserCtl.txbHsScchCode4.Text);
            this.HsScchConfigureIn.NumCodes = Convert.ToByte(HSDPAUserCtl.HsScchNumCodes.ToString());

            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(rfCommandList, HsScchConfigureIn, ref initialSize);
            AppendProperties(pcreturn, rfCommandList, typeof(HsScchConfigureIn));
            rfCommandList.Clear();

            // The seven HS-DPCCH values are each converted to a byte. LoadPanelState maps keys 1
            // to 7 back onto the same text boxes in this order.
            this.HsDpcchConfigureIn.CpichPowerOffset = Convert.ToByte(HSDPAUserCtl.txbHsCpichPowerOffset.Text);
            this.HsDpcchConfigureIn.CqiFeedbackCycle = Convert.ToByte(HSDPAUserCtl.txbHsCqiFeedbackCycle.Text);
            this.HsDpcchConfigureIn.CqiRepeatFactor = Convert.ToByte(HSDPAUserCtl.txbHsCqiRepeatFactor.Text);
            this.HsDpcchConfigureIn.DeltaCqi = Convert.ToByte(HSDPAUserCtl.txbDeltaCqi.Text);
            this.HsDpcchConfigureIn.DeltaAck = Convert.ToByte(HSDPAUserCtl.txbHsDeltaAck.Text);
            this.HsDpcchConfigureIn.DeltaNack = Convert.ToByte(HSDPAUserCtl.txbDeltaNack.Text);
            this.HsDpcchConfigureIn.AckNackRepeatFactor = Convert.ToByte(HSDPAUserCtl.txbAckNackRepeatFactor.Text);
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(rfCommandList, HsDpcchConfigureIn, ref initialSize);
            AppendProperties(pcreturn, rfCommandList, typeof(HsDpcchConfigureIn));
            rfCommandList.Clear();


            this.HsPdschConfigureIn.RadiolinkPsc = Convert.ToByte(HSDPAUserCtl.txbHsPdschRadiolinkPsc.Text);
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(rfCommandList, HsPdschConfigureIn, ref initialSize);
            AppendProperties(pcreturn, rfCommandList, typeof(HsPdschConfigureIn));
            rfCommandList.Clear();

            // The H-RNTI is a UInt16, while the process count, the partition-valid flag and the
            // eight partition selections are bytes. LoadPanelState reads them as keys 1 to 11.
            this.HsDschConfigureIn.HRnti = Convert.ToUInt16(HSDPAUserCtl.txbHsDschRnti.Text);
            this.HsDschConfigureIn.NumHarqProcesses = Convert.ToByte(HSDPAUserCtl.HsDschNumProcesses.ToString());
            this.HsDschConfigureIn.MemPartitionValid = Convert.ToByte(HSDPAUserCtl.chkHsDschMemPartitionValid.IsChecked);
            this.HsDschConfigureIn.Partition0 = Convert.ToByte(HSDPAUserCtl.HsDschPartition0.ToString());
            this.HsDschConfigureIn.Partition1 = Convert.ToByte(HSDPAUserCtl.HsDschPartition1.ToString());
            this.HsDschConfigureIn.Partition2 = Convert.ToByte(HSDPAUserCtl.HsDschPartition2.ToString());
            this.HsDschConfigureIn.Partition3 = Convert.ToByte(HSDPAUserCtl.HsDschPartition3.ToString());
            this.HsDschConfigureIn.Partition4 = Convert.ToByte(HSDPAUserCtl.HsDschPartition4.ToString());
            this.HsDschConfigureIn.Partition5 = Convert.ToByte(HSDPAUserCtl.HsDschPartition5.ToString());
            this.HsDschConfigureIn.Partition6 = Convert.ToByte(HSDPAUserCtl.HsDschPartition6.ToString());
            this.HsDschConfigureIn.Partition7 = Convert.ToByte(HSDPAUserCtl.HsDschPartition7.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(rfCommandList, HsDschConfigureIn, ref initialSize);
            AppendProperties(pcreturn, rfCommandList, typeof(HsDschConfigureIn));
            rfCommandList.Clear();

            // The four combo selections are converted only when their ToString() is not null. The
            // thresholds and the invert-PN check box are always converted.
            if (SeBerUserCtl.SingleEndedBerNumReports.ToString() != null) this.SingleEndedBerIn.NumReports = Convert.ToByte(SeBerUserCtl.SingleEndedBerNumReports.ToString());
            if (SeBerUserCtl.SingleEndedBerPnType.ToString() != null) this.SingleEndedBerIn.PnType = Convert.ToByte(SeBerUserCtl.SingleEndedBerPnType.ToString());
            if (SeBerUserCtl.SingleEndedBerLoopbackType.ToString() != null) this.SingleEndedBerIn.Loopback = Convert.ToByte(SeBerUserCtl.SingleEndedBerLoopbackType.ToString());
            if (SeBerUserCtl.SingleEndedBerMCS.ToString() != null) this.SingleEndedBerIn.Mcs = Convert.ToByte(SeBerUserCtl.SingleEndedBerMCS.ToString());
            this.SingleEndedBerIn.AcqThreshold = Convert.ToUInt16(SeBerUserCtl.txbSingleEndedBerAcqThreshold.Text);
            this.SingleEndedBerIn.AcqLostThreshold = Convert.ToUInt16(SeBerUserCtl.txbSingleEndedBerAcqLostThreshold.Text);
            this.SingleEndedBerIn.InvertPn = Convert.ToByte(SeBerUserCtl.chkSingleEndedBerInvertPnStream.IsChecked);
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(rfCommandList, SingleEndedBerIn, ref initialSize);
            AppendProperties(pcreturn, rfCommandList, typeof(SingleEndedBerIn));
            rfCommandList.Clear();


            // The TD-SCDMA BER event control supplies the event type and a UInt16 timeout for the
            // flattened BerEventWaitIn object.
            if (TDSCDMABerEventUserCtl.BerEvent.ToString() != null) this.BerEventWaitIn.EventType = Convert.ToByte(TDSCDMABerEventUserCtl.BerEvent.ToString());
            this.BerEventWaitIn.Timeout = Convert.ToUInt16(TDSCDMABerEventUserCtl.txbBerEventTimeout.Text);
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(rfCommandList, BerEventWaitIn, ref initialSize);

           
            // rfCommandList is not cleared after the flattening above. Index 0 below is therefore
            // the first inner list already present, or this new list if none was added. The HSDPA
            // event values go there under keys 3 and 4, which LoadPanelState reads from the
            // "BerEventWaitIn" panel for HSDPABerEventUserCtl.
            rfCommandList.Add(new List<PropertySet>());
            propertySet = new PropertySet();
            propertySet.PropType = 3;
            if (HSDPABerEventUserCtl.cmbBerEvent.SelectionBoxItem.ToString() != "") propertySet.PropValue = Convert.ToInt64(((QComboBoxItem)HSDPABerEventUserCtl.cmbBerEvent.SelectionBoxItem).ValueMember);
            rfCommandList[0].Add(propertySet);
            propertySet.PropType = 4;
            // The HSDPA timeout text is converted unconditionally, so an empty box throws
            // FormatException.
            propertySet.PropValue= Convert.ToInt64(HSDPABerEventUserCtl.txbBerEventTimeout.Text);
            rfCommandList[0].Add(propertySet);
            AppendProperties(pcreturn, rfCommandList, typeof(BerEventWaitIn));
            rfCommandList.Clear();

            
            if (TPCUserCtl.TpcOverride.ToString() != null) this.TpcIn.Override = Convert.ToByte(TPCUserCtl.TpcOverride.ToString());
            if (TPCUserCtl.TpcUpDown.ToString() != null)  this.TpcIn.Pattern = Convert.ToByte(TPCUserCtl.TpcUpDown.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(rfCommandList, TpcIn, ref initialSize);
            AppendProperties(pcreturn, rfCommandList, typeof(TpcIn));
            rfCommandList.Clear();

            // The carrier is taken from S11MagCtrl, and the technology is computed rather than
            // read from the control. "TD-SCDMA" becomes "TDSCDMA", which is parsed as a
            // Constants.S11MagTechnology member and stored as its byte value. A missing member
            // would throw ArgumentException, which SavePanel_Click does not catch.
            if (S11MagCtrl.Carrier != null) this.S11MagIn.Carrier = Convert.ToByte(S11MagCtrl.Carrier.ToString());
            this.S11MagIn.Technology = Convert.ToByte(Enum.Parse(typeof(Constants.S11MagTechnology), this.Technology.Replace("-", "")));
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(rfCommandList, S11MagIn, ref initialSize);
            AppendProperties(pcreturn, rfCommandList, typeof(S11MagIn));
            rfCommandList.Clear();

            // RxLevelIn is the last section. The list is not cleared afterwards because it goes
            // out of scope on return.
            this.RxLevelIn.RxLevelChain = Convert.ToByte(this.RxLevelUserCtl.RxLevelChain.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(rfCommandList, RxLevelIn, ref initialSize);
            AppendProperties(pcreturn, rfCommandList, typeof(RxLevelIn));

            return pcreturn;
        }

        /// <summary>
        /// Looks up each section's panel by command type name and skips sections whose panel is
        /// missing. Within a panel, values are fetched by the same numeric keys SavePanelState
        /// wrote. Only the HandoverIn section checks each value for null or empty before use.
        /// Conversion errors propagate to the caller, and the method returns true whenever it
        /// completes.
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {
            RALNOZA.QRCT.ModuleLib.Interfaces.panel pl;

            pl = pc.GetPanel("AcquirePilotIn");
            if (pl != null)
            {
                AcquirePilotUserCtl.txbAcqPilotRFChannel.Text = pl.GetValue("1");
            }

            pl = pc.GetPanel("SetupRmcIn");
            if (pl != null)
            {
                // Combo selections are restored by setting ValueSelected to the stored text. Slot
                // and power values are written into the bound SetupRmcIn object rather than into
                // the text boxes.
                this.RmcType.ValueSelected = (pl.GetValue("1"));
                this.SetupRmcIn.DlSlot = Convert.ToByte(pl.GetValue("2"));
                this.SetupRmcIn.UlSlot = Convert.ToByte(pl.GetValue("3"));
                this.SetupRmcIn.MaxTxPower = Convert.ToByte(pl.GetValue("4"));
                this.UlTpcStepSize.ValueSelected = pl.GetValue("5");
            }

            pl = pc.GetPanel("HandoverIn");
            if (pl != null)
            {
                // Handover keys are 1 for RMC type, 2 for DL slot, 3 for UL slot, 4 for max Tx
                // power, 5 for UL TPC step size and 6 for DL channel. An empty key leaves the
                // current value as it is.
                if (!string.IsNullOrEmpty(pl.GetValue("1")))
                {
                    this.HandoverRmcType.ValueSelected = pl.GetValue("1");
                }
                if (!string.IsNullOrEmpty(pl.GetValue("4")))
                {
                    this.TDSCDMAHandoverIn.MaxTxPower = Convert.ToByte(pl.GetValue("4"));
                }
                if (!string.IsNullOrEmpty(pl.GetValue("5")))
                {
                    this.HandoverUlTpcStepSize.ValueSelected = pl.GetValue("5");
                }
                if (!string.IsNullOrEmpty(pl.GetValue("6")))
                {
                    this.TDSCDMAHandoverIn.DlChannel = Convert.ToUInt16(pl.GetValue("6"));
                }
                if (!string.IsNullOrEmpty(pl.GetValue("2")))
                {
                    this.TDSCDMAHandoverIn.DlSlot = Convert.ToByte(pl.GetValue("2"));
                }
                if (!string.IsNullOrEmpty(pl.GetValue("3")))
                {
                    this.TDSCDMAHandoverIn.UlSlot = Convert.ToByte(pl.GetValue("3"));
                }
            }

            pl = pc.GetPanel("UlTfcsConfigIn");
            if (pl != null)
            {
                TfcsConfigUserCtl.ULTfcsConfig.ValueSelected = pl.GetValue("1");
                TfcsConfigUserCtl.DLTfcsConfig.ValueSelected = pl.GetValue("2");
            }

            pl = pc.GetPanel("StartBerSessionIn");
            if ( pl != null )
            {
                StartBerSessionUserCtl.txbStartBerSession.Text = pl.GetValue("1");
            }

            pl = pc.GetPanel("TxAgcPowerOverrideIn");
            if (pl != null)
            {
                // Stored "1" or "0" becomes checked or unchecked. Non-numeric text throws
                // FormatException.
                TxAgcPowerOverrideUserCtl.chkTxAgcOverride.IsChecked = Convert.ToBoolean(Convert.ToInt32(pl.GetValue("1")));
                TxAgcPowerOverrideUserCtl.txbUlPower.Text = pl.GetValue("2");
            }

            pl = pc.GetPanel("HsScchConfigureIn");
            if (pl != null)
            {
                // Key 1 is the HS-SCCH code count and keys 2 to 5 are the four codes, matching the
                // save layout.
                HSDPAUserCtl.HsScchNumCodes.ValueSelected = pl.GetValue("1");
                HSDPAUserCtl.txbHsScchCode1.Text = pl.GetValue("2");
                HSDPAUserCtl.txbHsScchCode2.Text = pl.GetValue("3");
                HSDPAUserCtl.txbHsScchCode3.Text = pl.GetValue("4");
                HSDPAUserCtl.txbHsScchCode4.Text = pl.GetValue("5");
            }

            pl = pc.GetPanel("HsDpcchConfigureIn");
            if (pl != null)
            {
                HSDPAUserCtl.txbHsCpichPowerOffset.Text = pl.GetValue("1");
                HSDPAUserCtl.txbHsCqiFeedbackCycle.Text = pl.GetValue("2");
                HSDPAUserCtl.txbHsCqiRepeatFactor.Text = pl.GetValue("3");
                HSDPAUserCtl.txbDeltaCqi.Text = pl.GetValue("4");
                HSDPAUserCtl.txbHsDeltaAck.Text = pl.GetValue("5");
                HSDPAUserCtl.txbDeltaNack.Text = pl.GetValue("6");
                HSDPAUserCtl.txbAckNackRepeatFactor.Text = pl.GetValue("7");
            }
            
            pl = pc.GetPanel("HsDpcchConfigureIn");
            if (pl != null)
            {
                HSDPAUserCtl.txbHsCpichPowerOffset.Text = pl.GetValue("1");
                HSDPAUserCtl.txbHsCqiFeedbackCycle.Text = pl.GetValue("2");
                HSDPAUserCtl.txbHsCqiRepeatFactor.Text = pl.GetValue("3");
                HSDPAUserCtl.txbDeltaCqi.Text = pl.GetValue("4");
                HSDPAUserCtl.txbHsDeltaAck.Text = pl.GetValue("5");
                HSDPAUserCtl.txbDeltaNack.Text = pl.GetValue("6");
                HSDPAUserCtl.txbAckNackRepeatFactor.Text = pl.GetValue("7");
            }
            
            pl = pc.GetPanel("HsDschConfigureIn");
            if (pl != null)
            {
                HSDPAUserCtl.txbHsDschRnti.Text = pl.GetValue("1");
                HSDPAUserCtl.HsDschNumProcesses.ValueSelected = pl.GetValue("2");
                // Key 3 restores the memory-partition-valid check box from its 0 or 1 form. Keys 4
                // to 11 restore partitions 0 to 7.
                HSDPAUserCtl.chkHsDschMemPartitionValid.IsChecked = Convert.ToBoolean(Convert.ToInt32(pl.GetValue("3")));
                HSDPAUserCtl.HsDschPartition0.ValueSelected = pl.GetValue("4");
                HSDPAUserCtl.HsDschPartition1.ValueSelected = pl.GetValue("5");
                HSDPAUserCtl.HsDschPartition2.ValueSelected = pl.GetValue("6");
                HSDPAUserCtl.HsDschPartition3.ValueSelected = pl.GetValue("7");
                HSDPAUserCtl.HsDschPartition4.ValueSelected = pl.GetValue("8");
                HSDPAUserCtl.HsDschPartition5.ValueSelected = pl.GetValue("9");
                HSDPAUserCtl.HsDschPartition6.ValueSelected = pl.GetValue("10");
                HSDPAUserCtl.HsDschPartition7.ValueSelected = pl.GetValue("11");
            }

            pl = pc.GetPanel("SingleEndedBerIn");
            if (pl != null)
            {
                // The order of keys differs from the order of assignments in SavePanelState. Key 3
                // is the invert-PN flag, and keys 6 and 7 are loopback type and MCS.
                SeBerUserCtl.SingleEndedBerNumReports.ValueSelected = pl.GetValue("1");
                SeBerUserCtl.SingleEndedBerPnType.ValueSelected = pl.GetValue("2");
                SeBerUserCtl.chkSingleEndedBerInvertPnStream.IsChecked = Convert.ToBoolean(Convert.ToInt32(pl.GetValue("3")));
                SeBerUserCtl.txbSingleEndedBerAcqThreshold.Text = pl.GetValue("4");
                SeBerUserCtl.txbSingleEndedBerAcqLostThreshold.Text = pl.GetValue("5");
                SeBerUserCtl.SingleEndedBerLoopbackType.ValueSelected = pl.GetValue("6");
                SeBerUserCtl.SingleEndedBerMCS.ValueSelected = pl.GetValue("7");
            }

            pl = pc.GetPanel("BerEventWaitIn");
            if (pl != null)
            {
                // One panel holds both BER event sections: keys 1 and 2 for the TD-SCDMA control,
                // keys 3 and 4 for the HSDPA control.
                TDSCDMABerEventUserCtl.BerEvent.ValueSelected = pl.GetValue("1");
                TDSCDMABerEventUserCtl.txbBerEventTimeout.Text = pl.GetValue("2");
                HSDPABerEventUserCtl.BerEvent.ValueSelected = pl.GetValue("3");
                HSDPABerEventUserCtl.txbBerEventTimeout.Text = pl.GetValue("4");
            }

            pl = pc.GetPanel("TpcIn");
            if (pl != null)
            {
                TPCUserCtl.TpcOverride.ValueSelected = pl.GetValue("1");
                TPCUserCtl.TpcUpDown.ValueSelected = pl.GetValue("2");
            }

            pl = pc.GetPanel("S11MagIn");
            if (pl != null)
            {
                // Enum.Parse accepts either a member name or its numeric text, so the saved byte
                // value round-trips into S11MagCtrl.Technology.
                this.S11MagCtrl.Technology = (Constants.S11MagTechnology)Enum.Parse(typeof(Constants.S11MagTechnology), pl.GetValue("1"));
                this.S11MagCtrl.Carrier.ValueSelected = pl.GetValue("2");
            }

            pl = pc.GetPanel("RxLevelIn");
            if (pl != null)
            {
                this.RxLevelUserCtl.RxLevelChain.ValueSelected = pl.GetValue("1");
            }
            pl = pc.GetPanel("HsPdschConfigureIn");
            if (pl != null)
            {
                HSDPAUserCtl.txbHsPdschRadiolinkPsc.Text = pl.GetValue("1");
            }
            return true;
        }
        
        /// <summary>
        /// Turns each inner list of rfCommandList into one panel named type.Name. Each PropertySet
        /// becomes a key/value pair of PropType text and PropValue text. An empty outer list adds
        /// no panel. For example, [[{1,5},{2,3}]] with typeof(TpcIn) adds one panel "TpcIn" with
        /// "1"→"5" and "2"→"3".
        /// </summary>
        private void AppendProperties(PanelCollection pc, List<List<PropertySet>> propertyList, Type type)
        {
            int i, j;
	        
            for ( i =0 ; i < propertyList.Count; i++ )
	        {
                List<PropertySet> lst = propertyList[i];

                panel tmppanel = new panel(type.Name);
                for (j = 0; j < lst.Count; j++)
                {
                    tmppanel.Add_UIData(Convert.ToString(lst[j].PropType), Convert.ToString(lst[j].PropValue));
                }
                pc.Add_Panel(tmppanel);
            }
        }

        #endregion

        /// <summary>
        /// Delegate type matching SendMessage. The constructor and BindTDSCDMAControls build
        /// instances of it to hand to the child controls.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);
    }
}
