/*
 * Hosts the WCDMA non-signaling test panel: it builds the UI, binds combo-box view models and
 * input records to named controls, and gives its child controls a delegate that routes commands
 * and log text through SendMessage to the host-assigned InitiateMessageSend. The Setup RMC and
 * Handover buttons copy combo selections into SetupRmcIn or WCDMAHandoverIn as bytes, call the
 * target's CallAPI with the button Tag as the command name, and log the sent command and then
 * either the response or a failure line. Save Panel reads each section's current UI values into
 * input records, flattens them into numbered property pairs and writes one named panel per record
 * to an XML file. Load Panel reads such a collection and pushes the values back into the controls
 * by the same numeric keys. InitializeComponent must run before any named control is touched, and
 * InitiateMessageSend must be set before anything is sent or logged.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Collections.Generic;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.NonSignaling.S11Magnitude;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.WPF.Controls;
using Constants = RALNOZA.QRCT.Technologies.Cellular.Constants;

namespace RALNOZA.QRCT.Technologies.Cellular.WCDMA.NonSignaling
{
    public partial class WCDMANonSignalingUserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        /// <summary>
        /// Derived from the enum member name, so it reads "WCDMA"; it names the save file and is
        /// parsed as an S11MagTechnology member when saving.
        /// </summary>
        public string Technology
        {
            get
            {
                return Constants.WirelessTechnology.WCDMA.ToString();
            }
        }

        #region Setup RMC members

        /// <summary>
        /// Combo view models for the Setup RMC tab; each one's ToString text is parsed as a byte
        /// before a send or save, and its ValueSelected is set when a panel is loaded.
        /// </summary>
        QComboBoxViewModel RmcType
        { get; set; }
        QComboBoxViewModel UlPcaType
        { get; set; }
        QComboBoxViewModel UlTpcStepSize
        { get; set; }

        /// <summary>
        /// Shared DataContext of every Setup RMC text box, so typed values land here directly,
        /// while the three combo selections are copied in only just before a send or a save.
        /// </summary>
        SetupRmcIn SetupRmcIn
        { get; set; }

        #endregion

        #region Handover members

        /// <summary>
        /// Handover tab view models, kept apart from the Setup RMC ones so the two tabs hold
        /// independent selections even where they use the same enum.
        /// </summary>
        QComboBoxViewModel HandoverRmcType
        { get; set; }
        QComboBoxViewModel HandoverUlPcaType
        { get; set; }
        QComboBoxViewModel HandoverUlTpcStepSize
        { get; set; }
        QComboBoxViewModel HandoverN312
        { get; set; }
        QComboBoxViewModel HandoverN313
        { get; set; }
        QComboBoxViewModel HandoverN315
        { get; set; }

        /// <summary>
        /// DataContext of the Handover text boxes; SetUpHandover and SavePanelState fill its six
        /// combo-driven members before using it.
        /// </summary>
        HandoverIn WCDMAHandoverIn
        { get; set; }

        #endregion

        #region Common members

        /// <summary>
        /// In this class these records are written only by SavePanelState, which fills them from
        /// the child controls' current values and then serializes them.
        /// </summary>
        TestCallModeIn TestCallModeIn
        { get; set; }
        UlTfcsConfigIn UlTfcsConfigIn
        { get; set; }
        DlTfcsConfigIn DlTfcsConfigIn
        { get; set; }
        StartBerSessionIn StartBerSessionIn
        { get; set; }
        TxAgcPowerOverrideIn TxAgcPowerOverrideIn
        { get; set; }
        HsScchConfigureIn HsScchConfigureIn
        { get; set; }
        HsDpcchConfigureIn HsDpcchConfigureIn
        { get; set; }
        HsDschConfigureIn HsDschConfigureIn
        { get; set; }
        SingleEndedBerIn SingleEndedBerIn
        { get; set; }
        BerEventWaitIn BerEventWaitIn
        { get; set; }
        TpcIn TpcIn
        { get; set; }
        S11MagIn S11MagIn
        { get; set; }
        RxLevelIn RxLevelIn
        { get; set; }
        HsPdschConfigureIn HsPdschConfigureIn
        { get; set; }

        #endregion

        /// <summary>
        /// Setup RMC button handler; all work and error logging happen in SetUpRMC.
        /// </summary>
        private void wcdma_Ns_Setup_Rmc_Click(object sender, RoutedEventArgs e)
        {

            SetUpRMC(); 
        }

        /// <summary>
        /// Handover button handler; all work and error logging happen in SetUpHandover.
        /// </summary>
        private void wcdma_Ns_Handover_Click(object sender, RoutedEventArgs e)
        {
            SetUpHandover();
        }

        /// <summary>
        /// InitializeClassMembers runs first because the child controls given a delegate below
        /// exist only after InitializeComponent has built the XAML tree.
        /// </summary>
        public WCDMANonSignalingUserControl()
        {
            InitializeClassMembers();

            // The delegate points at SendMessage, not at InitiateMessageSend itself, so the host
            // can assign InitiateMessageSend after construction and children still reach it.
            DelegateMessageSend aSendMessageDelegate = new DelegateMessageSend(SendMessage);
           
            //delegate instances of form "NonSignalingUserControl" for sending/receiving of commands/responses/errors from MSM
            TestCallModeUserCtl.MessageSendDelegate = aSendMessageDelegate;
            TfcsConfigUserCtl.MessageSendDelegate = aSendMessageDelegate;

            // BER session, pilot acquisition and statistics children share the same delegate, so
            // all their traffic goes out through one host callback.
            StartBerSessionUserCtl.MessageSendDelegate = aSendMessageDelegate;
            AcquirePilotUserCtl.MessageSendDelegate = aSendMessageDelegate;
            StopBerSessionUserCtl.MessageSendDelegate = aSendMessageDelegate;

            TxAgcPowerOverrideUserCtl.MessageSendDelegate = aSendMessageDelegate;
            HSDPAUserCtl.MessageSendDelegate = aSendMessageDelegate;
            RxLevelUserCtl.MessageSendDelegate = aSendMessageDelegate;
            SeBerUserCtl.MessageSendDelegate = aSendMessageDelegate;
            BerStatisticsUserCtl.MessageSendDelegate = aSendMessageDelegate;

            WCDMABerEventUserCtl.MessageSendDelegate = aSendMessageDelegate;
            HSDPABerEventUserCtl.MessageSendDelegate = aSendMessageDelegate;
            TPCUserCtl.MessageSendDelegate = aSendMessageDelegate;
            RSCPUserCtl.MessageSendDelegate = aSendMessageDelegate;
        }

        /// <summary>
        /// Assigned by the host; SendMessage and every log line in this class call it directly, so
        /// it must be set before any button is clicked or any child sends.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Returns false for every message type; host messages are not acted on in this control.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool status = false;

            //this is used to recieve messages posted by the host.

            return status;
        }

        /// <summary>
        /// Message-bus panel messages arrive here; the body does nothing with them.
        /// </summary>
        public void OnMessage(PanelMessages message)
        {
            //this is used to recieve messages posted over the message bus.
        }

        #region Initialization helpers

        /// <summary>
        /// Order matters: binding below assigns DataContext to named elements that
        /// InitializeComponent creates.
        /// </summary>
        private void InitializeClassMembers()
        {
            this.InitializeComponent();
            //databinding settings
            BindWcdmaNsControls();
        }

        /// <summary>
        /// Creates the Setup RMC and Handover records and view models, wires them to their
        /// controls, applies child technology settings, and creates the common input records used
        /// when saving.
        /// </summary>
        private void BindWcdmaNsControls()
        {
            #region Setup RMC set

            // Init runs before the object becomes any text box's DataContext, so the boxes bind to
            // the already initialized record.
            SetupRmcIn = new SetupRmcIn();
            SetupRmcIn.Init();
            RmcType = new QComboBoxViewModel();
            // The combo is populated from the enum type given as the type argument; its selection
            // is later read back through ToString and converted to a byte.
            RmcType.SetComboBoxDataContext<Constants.FtmWcdmaBerRmcType>();
            cmbRmcType.DataContext = RmcType;

            // Several text boxes share one DataContext; each box's binding path in the XAML picks
            // which member of SetupRmcIn it edits.
            txbMaxTxPower.DataContext = SetupRmcIn;
            txbUlDpchScrCode.DataContext = SetupRmcIn;

            UlPcaType = new QComboBoxViewModel();
            UlPcaType.SetComboBoxDataContext<Constants.FtmWcdmaBerPcaType>();
            cmbUlPcaType.DataContext = UlPcaType;

            UlTpcStepSize = new QComboBoxViewModel();
            UlTpcStepSize.SetComboBoxDataContext<Constants.FtmWcdmaBerStepSize>();
            cmbTpcStepSize.DataContext = UlTpcStepSize;

            txbDlCpichScrCode.DataContext = SetupRmcIn;
            txbDlChannelCode.DataContext = SetupRmcIn;
            txbDpcchGainF.DataContext = SetupRmcIn;
            txbDpdchGainF.DataContext = SetupRmcIn;
            txbDlChannel.DataContext = SetupRmcIn;

            #endregion

            #region Handover set

            // Same pattern as the Setup RMC set, but with its own record and view models so values
            // on the two tabs do not overwrite each other.
            WCDMAHandoverIn = new HandoverIn();
            WCDMAHandoverIn.Init();

            HandoverRmcType = new QComboBoxViewModel();
            HandoverRmcType.SetComboBoxDataContext<Constants.FtmWcdmaBerRmcType>();
            cmbHandoverRmcType.DataContext = HandoverRmcType;

            txbHandoverMaxTxPower.DataContext = WCDMAHandoverIn;
            txbHandoverUlDpchScrCode.DataContext = WCDMAHandoverIn;

            HandoverUlPcaType = new QComboBoxViewModel();
            HandoverUlPcaType.SetComboBoxDataContext<Constants.FtmWcdmaBerPcaType>();
            cmbHandoverUlPcaType.DataContext = HandoverUlPcaType;

            HandoverUlTpcStepSize = new QComboBoxViewModel();
            HandoverUlTpcStepSize.SetComboBoxDataContext<Constants.FtmWcdmaBerStepSize>();
            cmbHandoverUlTpcStepSize.DataContext = HandoverUlTpcStepSize;

            txbHandoverCpichScrCode.DataContext = WCDMAHandoverIn;
            txbHandoverDlChannelCode.DataContext = WCDMAHandoverIn;
            txbHandoverDpcchGainF.DataContext = WCDMAHandoverIn;
            txbHandoverDpdchGainF.DataContext = WCDMAHandoverIn;
            txbHandoverDpcchPowerOffset.DataContext = WCDMAHandoverIn;

            // The N312, N313 and N315 combos exist only on the Handover tab and feed the matching
            // byte members of WCDMAHandoverIn.
            HandoverN312 = new QComboBoxViewModel();
            HandoverN312.SetComboBoxDataContext<Constants.FtmWcdmaBerN312>();
            cmbHandoverN312.DataContext = HandoverN312;

            HandoverN313 = new QComboBoxViewModel();
            HandoverN313.SetComboBoxDataContext<Constants.FtmWcdmaBerN313>();
            cmbHandoverN313.DataContext = HandoverN313;

            HandoverN315 = new QComboBoxViewModel();
            HandoverN315.SetComboBoxDataContext<Constants.FtmWcdmaBerN315>();
            cmbHandoverN315.DataContext = HandoverN315;

            txbHandoverT312.DataContext = WCDMAHandoverIn;
            txbHandoverT313.DataContext = WCDMAHandoverIn;
            txbHandoverDlChannel.DataContext = WCDMAHandoverIn;

            #endregion

            // Each child adjusts itself for WCDMA; the pilot control is the only one here given an
            // argument.
            this.StartBerSessionUserCtl.ApplyTechnologySpecificSettings();
            this.AcquirePilotUserCtl.ApplyTechnologySpecificSettings(10562);

            this.StopBerSessionUserCtl.ApplyTechnologySpecificSettings();
            this.TxAgcPowerOverrideUserCtl.ApplyTechnologySpecificSettings();

            this.WCDMABerEventUserCtl.ApplyTechnologySpecificSettings();
            this.HSDPABerEventUserCtl.ApplyTechnologySpecificSettings();

            // S11MagCtrl exposes LogMessageDelegate instead of MessageSendDelegate, so it gets its
            // own delegate, which also ends in SendMessage.
            DelegateMessageSend aSendMessageDelegate = new DelegateMessageSend(SendMessage);
            S11MagCtrl.LogMessageDelegate = aSendMessageDelegate;

            // Fresh records for the common sections; they are filled from the child controls only
            // when SavePanelState runs.
            TestCallModeIn = new TestCallModeIn();
            UlTfcsConfigIn = new UlTfcsConfigIn();
            DlTfcsConfigIn = new DlTfcsConfigIn();
            StartBerSessionIn = new StartBerSessionIn();
            TxAgcPowerOverrideIn = new TxAgcPowerOverrideIn();
            HsScchConfigureIn = new HsScchConfigureIn();
            HsDpcchConfigureIn = new HsDpcchConfigureIn();
            HsDschConfigureIn = new HsDschConfigureIn();
            SingleEndedBerIn = new SingleEndedBerIn();
            BerEventWaitIn = new BerEventWaitIn();
            TpcIn = new TpcIn();
            S11MagIn = new S11MagIn();
            HsPdschConfigureIn = new HsPdschConfigureIn();
            RxLevelIn = new RxLevelIn();
        }

        /// <summary>
        /// Adapter with the DelegateMessageSend signature; it reads InitiateMessageSend at call
        /// time, so a later reassignment by the host takes effect for all children.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }

        #endregion

        #region Helper functions

        /// <summary>
        /// Builds and sends the Setup RMC command: copies combo selections into SetupRmcIn,
        /// flattens it into a sorted parameter list, calls the target, then logs the sent text and
        /// the reply or a failure.
        /// </summary>
        private void SetUpRMC()
        {
            try
            {
                // Holds CallAPI's return code; only Constants.MSMResponse counts as success below.
                byte rspPacketReceived = 0;
                //Setup RMC
                if (!string.IsNullOrEmpty(RmcType.ToString()))
                    SetupRmcIn.RmcType = Convert.ToByte(RmcType.ToString());

                // An empty combo text skips the copy and keeps the record's earlier value;
                // non-numeric text or a value above 255 throws inside Convert.ToByte and lands in
                // the catch below.
                if (!string.IsNullOrEmpty(UlPcaType.ToString()))
                    SetupRmcIn.UlPcaType = Convert.ToByte(UlPcaType.ToString());

                if (!string.IsNullOrEmpty(UlTpcStepSize.ToString()))
                    SetupRmcIn.UlTpcSize = Convert.ToByte(UlTpcStepSize.ToString());
                // Both strings are filled by CallAPI through ref, giving the exact text that was
                // sent and received for the log.
                string command = string.Empty;
                string response = string.Empty;

                // The command name comes from the button's Tag set in XAML; the record is passed
                // twice, once as a sorted parameter list and once as the object itself.
                rspPacketReceived = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSetupRmc.Tag.ToString(), ref command, ref response,
                    CommandObjectParser.GetSortedListFromCommandObject(SetupRmcIn)
                    , SetupRmcIn);
                // The sent command is logged before the result is checked, so it appears even when
                // the call then reports failure.
                this.InitiateMessageSend(ControlArea.Log, Constants.ADD_WELVIRIO_MESSAGE_LOGPANEL, (Constants.MESSAGETYPE_SEND + command));
                if (rspPacketReceived == Constants.MSMResponse)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.ADD_WELVIRIO_MESSAGE_LOGPANEL, (Constants.MESSAGETYPE_RECEIVED + response));
                }
                else
                {
                    // Any return code other than MSMResponse is logged as a failure naming the
                    // command from the button Tag.
                    this.InitiateMessageSend(ControlArea.Log, Constants.ADD_WELVIRIO_MESSAGE_LOGPANEL, ("Failed: " + btnSetupRmc.Tag.ToString()));
                }
            }

            catch (Exception err)
            {
                // Every exception, including byte conversion errors, logs the failure line; the
                // exception text is added only when its Source equals QMSL_COMMAND_CENTER.
                this.InitiateMessageSend(ControlArea.Log, Constants.ADD_WELVIRIO_MESSAGE_LOGPANEL, ("Failed: " + btnSetupRmc.Tag.ToString()));
                if (err.Source.Equals(Constants.QMSL_COMMAND_CENTER))
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.ADD_WELVIRIO_MESSAGE_LOGPANEL, (err.Message));
                }
            }
        }

        /// <summary>
        /// Same flow as SetUpRMC for the Handover command, with six combo selections copied into
        /// WCDMAHandoverIn before the call.
        /// </summary>
        private void SetUpHandover()
        {
            try
            {
                byte rspPacketReceived = 0;
                // Each copy is skipped on empty text and keeps the earlier value; bad or
                // out-of-range text, such as "256", throws and is handled by the catch below.
                if (!string.IsNullOrEmpty(HandoverRmcType.ToString()))
                    WCDMAHandoverIn.RmcType = Convert.ToByte(HandoverRmcType.ToString());

                if (!string.IsNullOrEmpty(HandoverUlPcaType.ToString()))
                    WCDMAHandoverIn.UlPcaType = Convert.ToByte(HandoverUlPcaType.ToString());

                if (!string.IsNullOrEmpty(HandoverUlTpcStepSize.ToString()))
                    WCDMAHandoverIn.ULTpsStepSize = Convert.ToByte(HandoverUlTpcStepSize.ToString());
                if (!string.IsNullOrEmpty(HandoverN312.ToString()))
                    WCDMAHandoverIn.N312 = Convert.ToByte(HandoverN312.ToString());

                if (!string.IsNullOrEmpty(HandoverN313.ToString()))
                    WCDMAHandoverIn.N313 = Convert.ToByte(HandoverN313.ToString());

                if (!string.IsNullOrEmpty(HandoverN315.ToString()))
                    WCDMAHandoverIn.N315 = Convert.ToByte(HandoverN315.ToString());
                string command = string.Empty;
                string response = string.Empty;

                // Command name is the Handover button's Tag; parameters come from the sorted list
                // built from WCDMAHandoverIn.
                rspPacketReceived = TargetFactory.Target.MSMMDMTarget.CallAPI(btnWCDMAHandover.Tag.ToString(), ref command, ref response,
                    CommandObjectParser.GetSortedListFromCommandObject(WCDMAHandoverIn)
                    , WCDMAHandoverIn);
                this.InitiateMessageSend(ControlArea.Log, Constants.ADD_WELVIRIO_MESSAGE_LOGPANEL, (Constants.MESSAGETYPE_SEND + command));
                if (rspPacketReceived == Constants.MSMResponse)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.ADD_WELVIRIO_MESSAGE_LOGPANEL, (Constants.MESSAGETYPE_RECEIVED + response));
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.ADD_WELVIRIO_MESSAGE_LOGPANEL, ("Failed: " + btnWCDMAHandover.Tag.ToString()));
                }
            }

            catch (Exception err)
            {
                // Same rule as in SetUpRMC: failure is always logged, the exception message only
                // for the QMSL command-center source.
                this.InitiateMessageSend(ControlArea.Log, Constants.ADD_WELVIRIO_MESSAGE_LOGPANEL, ("Failed: " + btnWCDMAHandover.Tag.ToString()));
                if (err.Source.Equals(Constants.QMSL_COMMAND_CENTER))
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.ADD_WELVIRIO_MESSAGE_LOGPANEL, (err.Message));
                }
            }
        }

        #endregion

        #region Panel Save Load

        /// <summary>
        /// Only FormatException and OverflowException are caught by the filter and logged; any
        /// other exception from saving or writing the file propagates out of the handler.
        /// </summary>
        private void SavePanel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PanelCollection pc = SavePanelState();
                // File name is the technology plus a fixed suffix, giving
                // "WCDMA_FTM_NS_Panel_State.xml".
                PanelCollection.SavePanelCollectionToFile((Technology + "_FTM_NS_Panel_State.xml"), pc);
            }
            catch (Exception err) when (err is FormatException || err is OverflowException)
            {
                // A typical case is a text box holding "300" for a byte field, which raises
                // OverflowException during SavePanelState.
                this.InitiateMessageSend(ControlArea.Log, Constants.ADD_WELVIRIO_MESSAGE_LOGPANEL, ("Failed: Save Panel: " + err.Message));
            }
        }

        /// <summary>
        /// LoadPanelCollectinFromFile takes no file name, and a null result means nothing was
        /// loaded, so the panel is left unchanged.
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
        /// Reads every section's current UI state into its input record, turns each record into
        /// lists of numbered property pairs, and appends them as panels named after the record
        /// type; LoadPanelState reads back the same names and numeric keys.
        /// </summary>
        public PanelCollection SavePanelState()
        {
            // Passed by ref to every PrepareRfDebugCommandByteArray_V3 call and shared across
            // them; this method never reads its value.
            int supplierrflag = 0;
            PanelCollection p = new PanelCollection();
            // Scratch list reused by every section: each inner list becomes one panel in
            // AppendProperties, and it is cleared after each section so entries do not carry into
            // the next panel.
            List<List<PropertySet>> ssList = new List<List<PropertySet>>();

            //SetupRmcIn
            if (RmcType.ToString() != null) this.SetupRmcIn.RmcType = Convert.ToByte(RmcType.ToString());
            // These checks skip only null; an empty selection text reaches Convert.ToByte and
            // raises FormatException, which SavePanel_Click catches and logs, ending the save.
            if (UlPcaType.ToString() != null) this.SetupRmcIn.UlPcaType = Convert.ToByte(UlPcaType.ToString());
            if (UlTpcStepSize.ToString() != null) this.SetupRmcIn.UlTpcSize = Convert.ToByte(UlTpcStepSize.ToString());
            // Converts the record's members into PropertySet entries in ssList; the entries'
            // PropType numbers become the keys LoadPanelState reads.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<SetupRmcIn>(ssList, this.SetupRmcIn, ref supplierrflag);
            AppendProperties(p, ssList, typeof(SetupRmcIn));
            ssList.Clear();

            //HandoverIn
            if (HandoverRmcType.ToString() != null) WCDMAHandoverIn.RmcType = Convert.ToByte(HandoverRmcType.ToString());
            if (HandoverUlPcaType.ToString() != null) WCDMAHandoverIn.UlPcaType = Convert.ToByte(HandoverUlPcaType.ToString());
            if (HandoverUlTpcStepSize.ToString() != null) WCDMAHandoverIn.ULTpsStepSize = Convert.ToByte(HandoverUlTpcStepSize.ToString());
            if (HandoverN312.ToString() != null) WCDMAHandoverIn.N312 = Convert.ToByte(HandoverN312.ToString());
            if (HandoverN313.ToString() != null) WCDMAHandoverIn.N313 = Convert.ToByte(HandoverN313.ToString());
            if (HandoverN315.ToString() != null) WCDMAHandoverIn.N315 = Convert.ToByte(HandoverN315.ToString());
            // Handover record is serialized only after its six combo selections are copied in, so
            // the file reflects the combos and not stale values.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<HandoverIn>(ssList, WCDMAHandoverIn, ref supplierrflag);
            AppendProperties(p, ssList, typeof(HandoverIn));
            ssList.Clear();

            //TestCallModeIn
            ssList.Clear();
            // Only the call mode is taken from the child control; the record is then serialized
            // like the others.
            if (TestCallModeUserCtl.TestCallMode.ToString() != null) TestCallModeIn.CallMode = Convert.ToByte(TestCallModeUserCtl.TestCallMode.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<TestCallModeIn>(ssList, TestCallModeIn, ref supplierrflag);
            AppendProperties(p, ssList, typeof(TestCallModeIn));
            ssList.Clear();

            //UlTfcsConfigIn
            if (TfcsConfigUserCtl.ULTfcsConfig.ToString() != null) UlTfcsConfigIn.UplinkTfcs = Convert.ToByte(TfcsConfigUserCtl.ULTfcsConfig.ToString());
            // DlTfcsConfigIn is filled here, but the panel below is built by hand from the two
            // combos rather than from either record.
            if (TfcsConfigUserCtl.DLTfcsConfig.ToString() != null) DlTfcsConfigIn.DownlinkTfcs = Convert.ToByte(TfcsConfigUserCtl.DLTfcsConfig.ToString());
            // Index 0 exists only because ssList was just cleared and this list added; both
            // entries below go into it.
            ssList.Add(new List<PropertySet>());
            PropertySet s = new PropertySet();
            // Key 1 carries the uplink TFCS value and key 2 the downlink value, matching how
            // LoadPanelState reads the UlTfcsConfigIn panel.
            s.PropType = Convert.ToUInt32(1);
            // When the selection box shows an empty string, PropValue is not set and keeps
            // whatever it held before.
            if (TfcsConfigUserCtl.cmbUlTfcs.SelectionBoxItem.ToString() != "") s.PropValue = Convert.ToInt64(((QComboBoxItem)(TfcsConfigUserCtl.cmbUlTfcs.SelectionBoxItem)).ValueMember);
            ssList[0].Add(s);
            s.PropType = Convert.ToUInt32(2);
            if (TfcsConfigUserCtl.cmbDlTfcs.SelectionBoxItem.ToString() != "") s.PropValue = Convert.ToInt64(((QComboBoxItem)(TfcsConfigUserCtl.cmbDlTfcs.SelectionBoxItem)).ValueMember);
            ssList[0].Add(s);
            // Both directions are stored under the single panel name "UlTfcsConfigIn".
            AppendProperties(p, ssList, typeof(UlTfcsConfigIn));
            ssList.Clear();

            //StartBerSessionIn
            StartBerSessionIn.TimeOut = Convert.ToUInt32(StartBerSessionUserCtl.txbStartBerSession.Text);
            // TimeOut comes straight from the text box through Convert.ToUInt32; text such as
            // "abc" raises FormatException and stops the save.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<StartBerSessionIn>(ssList, StartBerSessionIn, ref supplierrflag);
            AppendProperties(p, ssList, typeof(StartBerSessionIn));
            ssList.Clear();

            //TxAgcPowerOverrideIn
            TxAgcPowerOverrideIn.OnOff = Convert.ToByte(TxAgcPowerOverrideUserCtl.chkTxAgcOverride.IsChecked);
            // Convert.ToByte on the checkbox's bool? gives 1 when checked and 0 when unchecked or
            // indeterminate; the power text must fit UInt16, so "70000" overflows.
            TxAgcPowerOverrideIn.Power = Convert.ToUInt16(TxAgcPowerOverrideUserCtl.txbUlPower.Text);
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<TxAgcPowerOverrideIn>(ssList, TxAgcPowerOverrideIn, ref supplierrflag);
            AppendProperties(p, ssList, typeof(TxAgcPowerOverrideIn));
            ssList.Clear();

            //HsScchConfigureIn
            HsScchConfigureIn.Code1 = Convert.ToByte(HSDPAUserCtl.txbHsScchCode1.Text);
            // Each HS-SCCH code text must parse as a byte; NumCodes comes from a combo selection
            // instead of a text box.
            HsScchConfigureIn.Code2 = Convert.ToByte(HSDPAUserCtl.txbHsScchCode2.Text);
            HsScchConfigureIn.Code3 = Convert.ToByte(HSDPAUserCtl.txbHsScchCode3.Text);
            HsScchConfigureIn.Code4 = Convert.ToByte(HSDPAUserCtl.txbHsScchCode4.Text);
            HsScchConfigureIn.NumCodes = Convert.ToByte(HSDPAUserCtl.HsScchNumCodes.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<HsScchConfigureIn>(ssList, HsScchConfigureIn, ref supplierrflag);
            AppendProperties(p, ssList, typeof(HsScchConfigureIn));
            ssList.Clear();

            //HsDpcchConfigureIn
            HsDpcchConfigureIn.CpichPowerOffset = Convert.ToByte(HSDPAUserCtl.txbHsCpichPowerOffset.Text);
            // All seven HS-DPCCH fields are parsed from text boxes as bytes, so any value above
            // 255 stops the save with OverflowException.
            HsDpcchConfigureIn.CqiFeedbackCycle = Convert.ToByte(HSDPAUserCtl.txbHsCqiFeedbackCycle.Text);
            HsDpcchConfigureIn.CqiRepeatFactor = Convert.ToByte(HSDPAUserCtl.txbHsCqiRepeatFactor.Text);
            HsDpcchConfigureIn.DeltaCqi = Convert.ToByte(HSDPAUserCtl.txbDeltaCqi.Text);
            HsDpcchConfigureIn.DeltaAck = Convert.ToByte(HSDPAUserCtl.txbHsDeltaAck.Text);
            HsDpcchConfigureIn.DeltaNack = Convert.ToByte(HSDPAUserCtl.txbDeltaNack.Text);
            HsDpcchConfigureIn.AckNackRepeatFactor = Convert.ToByte(HSDPAUserCtl.txbAckNackRepeatFactor.Text);
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<HsDpcchConfigureIn>(ssList, HsDpcchConfigureIn, ref supplierrflag);
            AppendProperties(p, ssList, typeof(HsDpcchConfigureIn));
            ssList.Clear();

            //HsPdschConfigureIn
            HsPdschConfigureIn.RadiolinkPsc = Convert.ToByte(HSDPAUserCtl.txbHsPdschRadiolinkPsc.Text);
            // Only the radio-link PSC is taken from the UI for this record.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<HsPdschConfigureIn>(ssList, HsPdschConfigureIn, ref supplierrflag);
            AppendProperties(p, ssList, typeof(HsPdschConfigureIn));
            ssList.Clear();

            //HsDschConfigureIn
            HsDschConfigureIn.HRnti = Convert.ToUInt16(HSDPAUserCtl.txbHsDschRnti.Text);
            // HRnti is the only 16-bit field here; the rest are bytes from combos, plus the
            // partition-valid checkbox converted to 1 or 0.
            HsDschConfigureIn.NumHarqProcesses = Convert.ToByte(HSDPAUserCtl.HsDschNumProcesses.ToString());
            HsDschConfigureIn.MemPartitionValid = Convert.ToByte(HSDPAUserCtl.chkHsDschMemPartitionValid.IsChecked);
            HsDschConfigureIn.Partition0 = Convert.ToByte(HSDPAUserCtl.HsDschPartition0.ToString());
            HsDschConfigureIn.Partition1 = Convert.ToByte(HSDPAUserCtl.HsDschPartition1.ToString());
            HsDschConfigureIn.Partition2 = Convert.ToByte(HSDPAUserCtl.HsDschPartition2.ToString());
            HsDschConfigureIn.Partition3 = Convert.ToByte(HSDPAUserCtl.HsDschPartition3.ToString());
            HsDschConfigureIn.Partition4 = Convert.ToByte(HSDPAUserCtl.HsDschPartition4.ToString());
            HsDschConfigureIn.Partition5 = Convert.ToByte(HSDPAUserCtl.HsDschPartition5.ToString());
            HsDschConfigureIn.Partition6 = Convert.ToByte(HSDPAUserCtl.HsDschPartition6.ToString());
            HsDschConfigureIn.Partition7 = Convert.ToByte(HSDPAUserCtl.HsDschPartition7.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<HsDschConfigureIn>(ssList, HsDschConfigureIn, ref supplierrflag);
            AppendProperties(p, ssList, typeof(HsDschConfigureIn));
            ssList.Clear();

            //SingleEndedBerIn
            if (SeBerUserCtl.SingleEndedBerNumReports.ToString() != null) SingleEndedBerIn.NumReports = Convert.ToByte(SeBerUserCtl.SingleEndedBerNumReports.ToString());
            // Combo-driven fields are guarded against null only, while the two threshold text
            // boxes and the invert checkbox are converted unconditionally.
            if (SeBerUserCtl.SingleEndedBerPnType.ToString() != null) SingleEndedBerIn.PnType = Convert.ToByte(SeBerUserCtl.SingleEndedBerPnType.ToString());
            if (SeBerUserCtl.SingleEndedBerLoopbackType.ToString() != null) SingleEndedBerIn.Loopback = Convert.ToByte(SeBerUserCtl.SingleEndedBerLoopbackType.ToString());
            if (SeBerUserCtl.SingleEndedBerMCS.ToString() != null) SingleEndedBerIn.Mcs = Convert.ToByte(SeBerUserCtl.SingleEndedBerMCS.ToString());
            SingleEndedBerIn.AcqThreshold = Convert.ToUInt16(SeBerUserCtl.txbSingleEndedBerAcqThreshold.Text);
            SingleEndedBerIn.AcqLostThreshold = Convert.ToUInt16(SeBerUserCtl.txbSingleEndedBerAcqLostThreshold.Text);
            // Checked gives InvertPn 1, unchecked or indeterminate gives 0.
            SingleEndedBerIn.InvertPn = Convert.ToByte(SeBerUserCtl.chkSingleEndedBerInvertPnStream.IsChecked);
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<SingleEndedBerIn>(ssList, SingleEndedBerIn, ref supplierrflag);
            AppendProperties(p, ssList, typeof(SingleEndedBerIn));
            ssList.Clear();

            //BerEventWait
            if (WCDMABerEventUserCtl.BerEvent.ToString() != null) BerEventWaitIn.EventType = Convert.ToByte(WCDMABerEventUserCtl.BerEvent.ToString());
            // Only the WCDMA BER event control feeds the record; the HSDPA event values are
            // appended by hand below.
            BerEventWaitIn.Timeout = Convert.ToUInt16(WCDMABerEventUserCtl.txbBerEventTimeout.Text);
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<BerEventWaitIn>(ssList, BerEventWaitIn, ref supplierrflag);
            // The appended entries go into ssList[0], so the HSDPA event pair shares a list with
            // the WCDMA event entries when the preparation call has added one.
            ssList.Add(new List<PropertySet>());
            s = new PropertySet();
            // Keys 3 and 4 carry the HSDPA event type and timeout; LoadPanelState reads them from
            // the BerEventWaitIn panel into HSDPABerEventUserCtl.
            s.PropType = Convert.ToUInt32(3);
            if (HSDPABerEventUserCtl.cmbBerEvent.SelectionBoxItem.ToString() != "") s.PropValue = Convert.ToInt64(((QComboBoxItem)(HSDPABerEventUserCtl.cmbBerEvent.SelectionBoxItem)).ValueMember);
            ssList[0].Add(s);
            s.PropType = Convert.ToUInt32(4);
            // The HSDPA timeout text is converted to Int64 with no guard, so empty text raises
            // FormatException and aborts the save.
            s.PropValue = Convert.ToInt64(HSDPABerEventUserCtl.txbBerEventTimeout.Text);
            ssList[0].Add(s);
            AppendProperties(p, ssList, typeof(BerEventWaitIn));
            ssList.Clear();

            //TPCUserControl
            if (TPCUserCtl.TpcOverride.ToString() != null) TpcIn.Override = Convert.ToByte(TPCUserCtl.TpcOverride.ToString());
            // Override and up/down pattern both come from TPC combo selections, each skipped only
            // when its text is null.
            if (TPCUserCtl.TpcUpDown.ToString() != null) TpcIn.Pattern = Convert.ToByte(TPCUserCtl.TpcUpDown.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<TpcIn>(ssList, TpcIn, ref supplierrflag);
            AppendProperties(p, ssList, typeof(TpcIn));
            ssList.Clear();

            //S11 Magnitude 
            if (S11MagCtrl.Carrier != null) S11MagIn.Carrier = Convert.ToByte(S11MagCtrl.Carrier.ToString());
            // Enum.Parse needs an S11MagTechnology member named like Technology; the parsed member
            // is then stored as its underlying byte value.
            S11MagIn.Technology = Convert.ToByte(Enum.Parse(typeof(Constants.S11MagTechnology), Technology));
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<S11MagIn>(ssList, S11MagIn, ref supplierrflag);
            AppendProperties(p, ssList, typeof(S11MagIn));
            ssList.Clear();

            //RxLevel
            RxLevelIn.RxLevelChain = Convert.ToByte(RxLevelUserCtl.RxLevelChain.ToString());
            // The receive chain is taken from a combo selection and converted without a guard.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<RxLevelIn>(ssList, RxLevelIn, ref supplierrflag);
            AppendProperties(p, ssList, typeof(RxLevelIn));
            ssList.Clear();

            // Returned even if some sections produced no panels, since AppendProperties adds
            // nothing for an empty list.
            return p;
        }

        /// <summary>
        /// Applies a saved collection section by section, each only when its panel exists, mapping
        /// fixed numeric keys to controls or record members; returns true whenever it completes,
        /// and conversion errors are not caught here.
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {
            //load setting files before constructing the ui objects from file contents.
            panel ssp = pc.GetPanel("SetupRmcIn");
            if (null != ssp)
            {
                // Keys are the PropType numbers written on save: 1 RMC type, 2 max Tx power, 3 UL
                // DPCH scrambling code, 4 PCA type, 5 TPC step, 6 DL CPICH scrambling code, 7 DL
                // channel code.
                RmcType.ValueSelected = ssp.GetValue("1");
                // These conversions are unguarded: a null value converts to 0, while an empty
                // string raises FormatException to the caller.
                this.SetupRmcIn.MaxTxPower = Convert.ToByte(ssp.GetValue("2"));
                this.SetupRmcIn.UlDpchScrCode = Convert.ToUInt32(ssp.GetValue("3"));
                this.SetupRmcIn.DlCpichScrCode = Convert.ToUInt16(ssp.GetValue("6"));
                this.SetupRmcIn.DlChannelCode = Convert.ToUInt16(ssp.GetValue("7"));
                UlPcaType.ValueSelected = ssp.GetValue("4");
                UlTpcStepSize.ValueSelected = ssp.GetValue("5");
            }

            // Unlike the Setup RMC block, each Handover key is checked for null or empty first, so
            // a missing key leaves the current value in place.
            ssp = pc.GetPanel("HandoverIn");
            if (null != ssp)
            {
                if (!String.IsNullOrEmpty(ssp.GetValue("1")))
                {
                    HandoverRmcType.ValueSelected = ssp.GetValue("1");
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("4")))
                {
                    HandoverUlPcaType.ValueSelected = ssp.GetValue("4");
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("5")))
                {
                    HandoverUlTpcStepSize.ValueSelected = ssp.GetValue("5");
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("2")))
                {
                    // Max Tx power is converted as Int32 here, whereas the Setup RMC block
                    // converts the same key as a byte.
                    WCDMAHandoverIn.MaxTxPower = Convert.ToInt32(ssp.GetValue("2"));
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("3")))
                {
                    WCDMAHandoverIn.UlDpchScrCode = Convert.ToUInt32(ssp.GetValue("3"));
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("6")))
                {
                    WCDMAHandoverIn.DlCpischScrCode = Convert.ToUInt16(ssp.GetValue("6"));
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("7")))
                {
                    WCDMAHandoverIn.DlChannelCode = Convert.ToUInt16(ssp.GetValue("7"));
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("8")))
                {
                    WCDMAHandoverIn.DpcchGainF = Convert.ToByte(ssp.GetValue("8"));
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("9")))
                {
                    WCDMAHandoverIn.DpdchGainF = Convert.ToByte(ssp.GetValue("9"));
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("10")))
                {
                    WCDMAHandoverIn.DpcchPowerOffset = Convert.ToInt32(ssp.GetValue("10"));
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("11")))
                {
                    HandoverN312.ValueSelected = ssp.GetValue("11");
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("12")))
                {
                    HandoverN313.ValueSelected = ssp.GetValue("12");
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("13")))
                {
                    HandoverN315.ValueSelected = ssp.GetValue("13");
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("14")))
                {
                    WCDMAHandoverIn.T312 = Convert.ToByte(ssp.GetValue("14"));
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("15")))
                {
                    WCDMAHandoverIn.T313 = Convert.ToByte(ssp.GetValue("15"));
                }
                if (!String.IsNullOrEmpty(ssp.GetValue("16")))
                {
                    WCDMAHandoverIn.DlChannel = Convert.ToUInt16(ssp.GetValue("16"));
                }
            }

            #region Common

            // Key 1 restores the call mode selection on the child control, not on TestCallModeIn.
            ssp = pc.GetPanel("TestCallModeIn");
            if (null != ssp)
            {
                TestCallModeUserCtl.TestCallMode.ValueSelected = ssp.GetValue("1");
            }

            // Uplink and downlink TFCS both come from this one panel, keys 1 and 2, matching the
            // hand-built pair written on save.
            ssp = pc.GetPanel("UlTfcsConfigIn");
            if (null != ssp)
            {
                TfcsConfigUserCtl.ULTfcsConfig.ValueSelected = ssp.GetValue("1");
                TfcsConfigUserCtl.DLTfcsConfig.ValueSelected = ssp.GetValue("2");
            }

            ssp = pc.GetPanel("StartBerSessionIn");
            if (null != ssp)
            {
                // Values for text-box fields are assigned as raw strings, so they are checked only
                // on the next save or send.
                StartBerSessionUserCtl.txbStartBerSession.Text = ssp.GetValue("1");
            }

            ssp = pc.GetPanel("TxAgcPowerOverrideIn");
            if (null != ssp)
            {
                // Stored flags are numeric text: "1" becomes checked, "0" unchecked; any nonzero
                // number counts as checked, and a null value converts to 0.
                TxAgcPowerOverrideUserCtl.chkTxAgcOverride.IsChecked = Convert.ToBoolean(Convert.ToInt32(ssp.GetValue("1")));
                TxAgcPowerOverrideUserCtl.txbUlPower.Text = ssp.GetValue("2");
            }

            ssp = pc.GetPanel("HsScchConfigureIn");
            if (null != ssp)
            {
                // Key 1 is the number of HS-SCCH codes, keys 2 to 5 the four code values.
                HSDPAUserCtl.HsScchNumCodes.ValueSelected = ssp.GetValue("1");
                HSDPAUserCtl.txbHsScchCode1.Text = ssp.GetValue("2");
                HSDPAUserCtl.txbHsScchCode2.Text = ssp.GetValue("3");
                HSDPAUserCtl.txbHsScchCode3.Text = ssp.GetValue("4");
                HSDPAUserCtl.txbHsScchCode4.Text = ssp.GetValue("5");
            }

            ssp = pc.GetPanel("HsDpcchConfigureIn");
            if (null != ssp)
            {
                HSDPAUserCtl.txbHsCpichPowerOffset.Text = ssp.GetValue("1");
                HSDPAUserCtl.txbHsCqiFeedbackCycle.Text = ssp.GetValue("2");
                HSDPAUserCtl.txbHsCqiRepeatFactor.Text = ssp.GetValue("3");
                HSDPAUserCtl.txbDeltaCqi.Text = ssp.GetValue("4");
                HSDPAUserCtl.txbHsDeltaAck.Text = ssp.GetValue("5");
                HSDPAUserCtl.txbDeltaNack.Text = ssp.GetValue("6");
                HSDPAUserCtl.txbAckNackRepeatFactor.Text = ssp.GetValue("7");
            }

            ssp = pc.GetPanel("HsPdschConfigureIn");
            if (null != ssp)
            {
                HSDPAUserCtl.txbHsPdschRadiolinkPsc.Text = ssp.GetValue("1");
            }

            ssp = pc.GetPanel("HsDpcchConfigureIn");
            if (null != ssp)
            {
                HSDPAUserCtl.txbHsCpichPowerOffset.Text = ssp.GetValue("1");
                HSDPAUserCtl.txbHsCqiFeedbackCycle.Text = ssp.GetValue("2");
                HSDPAUserCtl.txbHsCqiRepeatFactor.Text = ssp.GetValue("3");
                HSDPAUserCtl.txbDeltaCqi.Text = ssp.GetValue("4");
                HSDPAUserCtl.txbHsDeltaAck.Text = ssp.GetValue("5");
                HSDPAUserCtl.txbDeltaNack.Text = ssp.GetValue("6");
                HSDPAUserCtl.txbAckNackRepeatFactor.Text = ssp.GetValue("7");
            }

            // Key 1 is the H-RNTI, 2 the HARQ process count, 3 the partition-valid flag, and keys
            // 4 to 11 partitions 0 to 7 in order.
            ssp = pc.GetPanel("HsDschConfigureIn");
            if (null != ssp)
            {

                HSDPAUserCtl.txbHsDschRnti.Text = ssp.GetValue("1");
                HSDPAUserCtl.HsDschNumProcesses.ValueSelected = ssp.GetValue("2");
                HSDPAUserCtl.chkHsDschMemPartitionValid.IsChecked = Convert.ToBoolean(Convert.ToInt32(ssp.GetValue("3")));
                HSDPAUserCtl.HsDschPartition0.ValueSelected = ssp.GetValue("4");
                HSDPAUserCtl.HsDschPartition1.ValueSelected = ssp.GetValue("5");
                HSDPAUserCtl.HsDschPartition2.ValueSelected = ssp.GetValue("6");
                HSDPAUserCtl.HsDschPartition3.ValueSelected = ssp.GetValue("7");
                HSDPAUserCtl.HsDschPartition4.ValueSelected = ssp.GetValue("8");
                HSDPAUserCtl.HsDschPartition5.ValueSelected = ssp.GetValue("9");
                HSDPAUserCtl.HsDschPartition6.ValueSelected = ssp.GetValue("10");
                HSDPAUserCtl.HsDschPartition7.ValueSelected = ssp.GetValue("11");
            }

            // These fixed keys must match the numbering used when the record was saved, because
            // the loader uses no field names.
            ssp = pc.GetPanel("SingleEndedBerIn");
            if (null != ssp)
            {
                SeBerUserCtl.SingleEndedBerNumReports.ValueSelected = ssp.GetValue("1");
                SeBerUserCtl.SingleEndedBerPnType.ValueSelected = ssp.GetValue("2");
                SeBerUserCtl.chkSingleEndedBerInvertPnStream.IsChecked = Convert.ToBoolean(Convert.ToInt32(ssp.GetValue("3")));
                SeBerUserCtl.txbSingleEndedBerAcqThreshold.Text = ssp.GetValue("4");
                SeBerUserCtl.txbSingleEndedBerAcqLostThreshold.Text = ssp.GetValue("5");
                SeBerUserCtl.SingleEndedBerLoopbackType.ValueSelected = ssp.GetValue("6");
                SeBerUserCtl.SingleEndedBerMCS.ValueSelected = ssp.GetValue("7");
            }

            // One panel restores two controls: keys 1 and 2 go to the WCDMA BER event control,
            // keys 3 and 4 to the HSDPA one.
            ssp = pc.GetPanel("BerEventWaitIn");
            if (null != ssp)
            {
                WCDMABerEventUserCtl.BerEvent.ValueSelected = ssp.GetValue("1");
                WCDMABerEventUserCtl.txbBerEventTimeout.Text = ssp.GetValue("2");

                HSDPABerEventUserCtl.BerEvent.ValueSelected = ssp.GetValue("3");
                HSDPABerEventUserCtl.txbBerEventTimeout.Text = ssp.GetValue("4");
            }

            ssp = pc.GetPanel("TpcIn");
            if (null != ssp)
            {
                // Both TPC values are combo selections restored by value text.
                TPCUserCtl.TpcOverride.ValueSelected = ssp.GetValue("1");
                TPCUserCtl.TpcUpDown.ValueSelected = ssp.GetValue("2");
            }

            ssp = pc.GetPanel("S11MagIn");
            if (null != ssp)
            {
                // Enum.Parse also accepts numeric text, so a stored byte such as "2" maps back to
                // the S11MagTechnology member with that value.
                S11MagCtrl.Technology = (Constants.S11MagTechnology)Enum.Parse(typeof(Constants.S11MagTechnology), ssp.GetValue("1"));
                S11MagCtrl.Carrier.ValueSelected = ssp.GetValue("2");
            }

            ssp = pc.GetPanel("RxLevelIn");
            if (null != ssp)
            {
                // Restores only the receive-chain selection; RxLevelIn itself is not touched.
                RxLevelUserCtl.RxLevelChain.ValueSelected = ssp.GetValue("1");
            }

            #endregion

            // Reached only if every present section applied without an exception.
            return true;

        }

        /// <summary>
        /// Turns each inner property list into one panel named after the record type and adds it to
        /// the collection; an empty outer list adds no panel, and several inner lists add several
        /// panels with the same name.
        /// </summary>
        private void AppendProperties(PanelCollection pc, List<List<PropertySet>> propertyList, Type type)
        {
            for (int k = 0; k < propertyList.Count; k++)
            {
                List<PropertySet> ps = propertyList[k];
                // The name comes from type.Name, for example "SetupRmcIn", which is the string
                // LoadPanelState later passes to GetPanel.
                panel p = new panel(type.Name);
                for (int i = 0; i < ps.Count; i++)
                    p.Add_UIData(ps[i].PropType.ToString(), ps[i].PropValue.ToString());
                pc.Add_Panel(p);
            }
        }

        #endregion
    }
}
