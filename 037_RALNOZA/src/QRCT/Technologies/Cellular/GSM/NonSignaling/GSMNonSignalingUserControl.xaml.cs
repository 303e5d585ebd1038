/*
 * Drives a WPF panel for GSM and EGPRS non-signaling tests. Each button handler copies combo-box
 * selections into a bound command object, sends one named command through
 * TargetFactory.Target.MSMMDMTarget.CallAPI, and logs the sent and received bytes through
 * InitiateMessageSend to the delegate the host supplies. The GSM traffic-channel commands first
 * send FTM_SET_MODE_ID with the mode named by ModeID and combine that status with the command's
 * status; the EGPRS, Rx level, reorder-bits and chain commands send only their own command. The
 * constructor hands one logging delegate to the child user controls and the ChannelHelper, and
 * BindGSMControls makes each command object the DataContext of its text blocks and combo boxes.
 * SavePanelState and LoadPanelState round-trip these settings through a PanelCollection stored as
 * an XML file.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling;
using RALNOZA.QRCT.Technologies.Cellular.Controls.NonSignaling.S11Magnitude;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

using RALNOZA.QRCT.ModuleLib.Helpers;
namespace RALNOZA.QRCT.Technologies.Cellular.GSM.NonSignaling
{
    /// <summary>
    /// Interaction logic for GSMNonSignalingUserControl.xaml
    /// </summary>
    public partial class GSMNonSignalingUserControl : UserControl
    {
        /// <summary>
        /// Holds the mode as a string, defaulting to the name of QMSL_FTM_MODE_ID.GSM_BER. The
        /// set-mode steps pass it to Enum.Parse, so it must be a member name or numeric value of
        /// that enum. Any other text makes Enum.Parse throw, and the calling handler logs that as a
        /// failed command.
        /// </summary>
        public static readonly DependencyProperty ModeIDProperty =
            DependencyProperty.Register("ModeID", typeof(string), typeof(GSMNonSignalingUserControl), new PropertyMetadata(Constants.QMSL_FTM_MODE_ID.GSM_BER.ToString()));
        /// <summary>
        /// Signature of the logging callback: target area, message type and payload.
        /// InitiateMessageSend matches it, so one instance of this delegate can be handed to every
        /// child control.
        /// </summary>
        private delegate void DelegateLogMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea controlArea, string messageType, Object suppliedData);
        /// <summary>
        /// Host-supplied callback that receives every log message. It is null until
        /// MessageSendDelegate is assigned, and while it is null InitiateMessageSend drops messages
        /// without error.
        /// </summary>
        private Delegate messageSendDelegate;
        public string ModeID
        {
            get { return GetValue(ModeIDProperty).ToString(); }
            set { SetValue(ModeIDProperty, value); }
        }
        /// <summary>
        /// Always returns "GSM". SavePanel_Click uses it as the prefix of the saved file name, and
        /// SavePanelState parses it into Constants.S11MagTechnology.
        /// </summary>
        public string Technology
        { get { return Constants.Technology.GSM.ToString(); } }

        /// <summary>
        /// Write-only. The host assigns it after construction, and from then on all messages from
        /// this control and its children reach the host through it.
        /// </summary>
        public Delegate MessageSendDelegate
        {
            set { messageSendDelegate = value; }
        }

        /// <summary>
        /// InitializeClassMembers must run first because it calls InitializeComponent, which
        /// creates the named child controls such as StartGSMBerSessionUserCtl. Assigning their
        /// delegates before that call would dereference null fields. A single
        /// DelegateLogMessageSend instance wraps InitiateMessageSend, so every child logs through
        /// this control.
        /// </summary>
        public GSMNonSignalingUserControl()
        {
            InitializeClassMembers();
            DelegateLogMessageSend dLogMessageSend = new DelegateLogMessageSend(InitiateMessageSend);
            StartGSMBerSessionUserCtl.MessageSendDelegate = dLogMessageSend;
            GsmAssignBcchUserCtl.MessageSendDelegate = dLogMessageSend;
            GSMBerEventUserCtl.MessageSendDelegate = dLogMessageSend;
            StopBerSessionUserCtl.MessageSendDelegate = dLogMessageSend;
            EgprsAssignBcchUserCtl.MessageSendDelegate = dLogMessageSend;
            SeBerUserCtl.MessageSendDelegate = dLogMessageSend;
            BerStatisticsUserCtl.MessageSendDelegate = dLogMessageSend;
            EDGEBerEventUserCtl.MessageSendDelegate = dLogMessageSend;
            S11MagCtrl.LogMessageDelegate = dLogMessageSend;
            // S11MagIn and BerEventWaitIn are not bound to any element. SavePanelState fills them
            // from the child controls only when the panel is saved.
            S11MagIn = new S11MagIn();
            BerEventWaitIn = new BerEventWaitIn();
            // One FreqOut object backs both the Tx and Rx UHF text blocks. The handover handler
            // refills it through ChannelHelper, and the bindings then show the new frequencies.
            FreqOut = new FreqOut();
            this.tblTxUHF.DataContext = FreqOut;
            this.tblRxUHF.DataContext = FreqOut;
            // The helper gets the same logging delegate, so its conversion messages appear in the
            // same log as the commands.
            ChannelHelper = new ChannelHelper();
            ChannelHelper.MessageSendDelegate = dLogMessageSend;
            // Keeps a separate FreqOut for the downlink TBF so that its frequencies do not
            // overwrite the handover frequencies shown in tblTxUHF and tblRxUHF.
            DlFreqOut = new FreqOut();
            this.tblDlTxUHF.DataContext = DlFreqOut;
            this.tblDlRxUHF.DataContext = DlFreqOut;

        }

        /// <summary>
        /// Pushes the current ModeID into the three BCCH and BER-session children. ModeID is read
        /// at the moment of the call, so this method must run again after ModeID changes, or the
        /// children keep the old mode. The two BER event controls apply their own settings.
        /// </summary>
        public void ApplyTechnologySpecificSettings()
        {
            GsmAssignBcchUserCtl.Init(ModeID, 32);
            EgprsAssignBcchUserCtl.Init(ModeID, 32);
            StartGSMBerSessionUserCtl.Init(ModeID, 32);
            GSMBerEventUserCtl.ApplyTechnologySpecificSettings();
            EDGEBerEventUserCtl.ApplyTechnologySpecificSettings();
        }

        /// <summary>
        /// The In objects hold command inputs and the Out objects receive replies. Both serve as
        /// DataContext for the panel's elements. Each QComboBoxViewModel holds a selection whose
        /// ToString text is later parsed into a number with Convert.ToByte or Convert.ToUInt16.
        /// </summary>
        private FTMSetModeID FTMSetModeID { get; set; }
        private GetLevelRxOut GetLevelRxOut { get; set; }
        private QComboBoxViewModel AssignTchSlot { get; set; }
        private QComboBoxViewModel AssignTchLbType { get; set; }
        private QComboBoxViewModel AssignTchMode { get; set; }
        private AssignTchIn AssignTchIn { get; set; }
        private QComboBoxViewModel HandoverBand { get; set; }
        private QComboBoxViewModel HandoverSlot { get; set; }
        private QComboBoxViewModel HandoverLoopbackType { get; set; }
        private QComboBoxViewModel HandoverMode { get; set; }
        private HandoverIn HandoverIn { get; set; }
        private QComboBoxViewModel ConfigureLoopbackType { get; set; }
        private ConfigureLoopbackIn ConfigureLoopbackIn { get; set; }
        private QComboBoxViewModel DlTbfBand { get; set; }
        private QComboBoxViewModel DlTbfSlot1 { get; set; }
        private QComboBoxViewModel DlTbfSlot2 { get; set; }
        private ConfigureDlTbfIn ConfigureDlTbfIn { get; set; }
        private GetEgprsLevelRxOut GetEgprsLevelRxOut { get; set; }
        private QComboBoxViewModel UlTbfSlot1 { get; set; }
        private QComboBoxViewModel UlTbfSlot2 { get; set; }
        private ConfigureUlTbfIn ConfigureUlTbfIn { get; set; }
        private SeBerReorderBitsIn SeBerReorderBitsIn { get; set; }
        private GSMRxLevelOut GSMRxLevelOut { get; set; }
        private S11MagIn S11MagIn { get; set; }
        private SingleEndedBerIn SingleEndedBerIn { get; set; }
        private AssignBcchIn AssignBcchIn { get; set; }
        private StartBerSessionIn StartBerSessionIn { get; set; }
        private BerEventWaitIn BerEventWaitIn { get; set; }
        private NSChainIn NSChainIn { get; set; }
        private NSChainOut NSChainOut { get; set; }
        private QComboBoxViewModel NSChain { get; set; }
        private FreqOut FreqOut { get; set; }
        private FreqOut DlFreqOut { get; set; }
        private ChannelHelper ChannelHelper { get; set; }

        /// <summary>
        /// Each button handler below only forwards to a SetUp method. The button's Tag holds the
        /// command name that is sent to the target and quoted in failure messages.
        /// </summary>
        private void gsm_Ns_Get_Level_Rx_Click(object sender, RoutedEventArgs e)
        {
            SetUpGetLevelRx();
        }

        private void gsm_Ns_Release_Tch_Click(object sender, RoutedEventArgs e)
        {
            SetUpReleaseTch();
        }

        private void gsm_Ns_Assign_Tch_Click(object sender, RoutedEventArgs e)
        {
            SetUpAssignTch();
        }

        private void gsm_Ns_Handover_Click(object sender, RoutedEventArgs e)
        {
            SetUpHandover();
            // Runs after SetUpHandover, which catches and logs its own errors, so the
            // channel-to-frequency conversion still happens when the handover command failed. It
            // uses the selected band and the channel bound from txbHandoverArfcn, and writes into
            // FreqOut.
            ChannelHelper.ConvertChannelToFrequency(Constants.Technology.GSM, HandoverBand.ToString(), HandoverIn.Channel, FreqOut, true);
        }

        private void gsm_Ns_Configure_Loopback_Click(object sender, RoutedEventArgs e)
        {
            SetUpConfigureLoopbackType();
        }


        private void egprs_Ns_Get_Level_Rx_Click(object sender, RoutedEventArgs e)
        {
            SetUpGetEgprsLevelRx();
        }

        private void egprs_Ns_Dl_Tbf_Configure_Click(object sender, RoutedEventArgs e)
        {
            SetUpConfigureDlTbf();
            // Converts the downlink channel into DlFreqOut, which is shown in tblDlTxUHF and
            // tblDlRxUHF. As with handover, this runs even when the configure command failed.
            ChannelHelper.ConvertChannelToFrequency(Constants.Technology.GSM, DlTbfBand.ToString(), ConfigureDlTbfIn.DlChannel, DlFreqOut, true);
        }

        private void egprs_Ns_Ul_Tbf_Configure_Click(object sender, RoutedEventArgs e)
        {
            SetUpConfigureUlTbf();
        }

        private void egprs_Ns_Srb_Loopback_Click(object sender, RoutedEventArgs e)
        {
            SetUpSrbLoopback();
        }

        private void egprs_Ns_Release_All_Tbf_Click(object sender, RoutedEventArgs e)
        {
            SetUpReleaseAllTbfs();
        }

        private void gsm_Ns_Single_Ended_Ber_Reorder_Bits_Click(object sender, RoutedEventArgs e)
        {
            SetUpReorderBits();
        }

        private void gsm_Ns_Rx_Level_Click(object sender, RoutedEventArgs e)
        {
            SetUpGsmRxLevel();
        }

        /// <summary>
        /// This method saves all the panel control data to a panel collection object and then writes that to a file.
        /// Each component will provide enough information to populate the respective control in the panel.
        /// </summary>
        private void SavePanel_Click(object sender, RoutedEventArgs e)
        {
            // With Technology fixed to "GSM", the file written is GSM_FTM_NS_Panel_State.xml. The
            // filter catches and logs only FormatException and OverflowException, the errors
            // Convert raises while parsing control text in SavePanelState. Any other exception
            // leaves this handler.
            try
            {
                RALNOZA.QRCT.ModuleLib.Interfaces.PanelCollection pc = SavePanelState();
                RALNOZA.QRCT.ModuleLib.Interfaces.PanelCollection.SavePanelCollectionToFile(Technology + "_FTM_NS_Panel_State.xml", pc);
            }
            catch (Exception err) when (err is FormatException || err is OverflowException)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: Save Panel: " + err.Message);
            }
        }

        /// <summary>
        /// This method will load all panel collection values to the respective controls on the panel.
        /// </summary>
        private void LoadPanel_Click(object sender, RoutedEventArgs e)
        {
            // A null result means no collection was loaded, and the controls keep their current
            // values.
            PanelCollection pc = RALNOZA.QRCT.ModuleLib.Interfaces.PanelCollection.LoadPanelCollectinFromFile();
            if (pc != null)
            {
                LoadPanelState(pc);
            }
        }
        private void gsm_Ns_Chain_Select_Click(object sender, RoutedEventArgs e)
        {
            GetRxChain();
        }

        private void power_unit_changed(object sender, UnitSelectionEventArgs e)
        {
            try
            {
                TextDropDown unitSelection = sender as TextDropDown;
                if (unitConvPRxPower == unitSelection)
                    this.ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), "PRx Power");
                else if (unitConvDRxPower == unitSelection)
                    this.ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), "DRx Power");
            }
            catch (Exception)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed to change Rx Measure unit");
            }
        }

        private void InitializeClassMembers()
        {
            // InitializeComponent must come before BindGSMControls, because binding assigns
            // DataContext on elements that only exist once the XAML has loaded.
            InitializeComponent();
            BindGSMControls();
        }

        /// <summary>
        /// Creates each command object and sets it as the DataContext of its elements, so XAML
        /// bindings read and write its properties directly. Each combo box view model is filled
        /// from an enum through SetComboBoxDataContext, and the SetUp methods later parse its
        /// selection back into a number.
        /// </summary>
        private void BindGSMControls()
        {
            this.FTMSetModeID = new FTMSetModeID();
            this.GetLevelRxOut = new GetLevelRxOut();

            // Both reply text blocks share GetLevelRxOut, so they refresh together when
            // SetUpGetLevelRx fills it.
            this.tblRxLevelFull.DataContext = this.GetLevelRxOut;
            this.tblRxBranenoFull.DataContext = this.GetLevelRxOut;

            this.AssignTchIn = new AssignTchIn();
            this.AssignTchSlot = new QComboBoxViewModel();
            this.AssignTchSlot.SetComboBoxDataContext<Constants.FtmGsmBerTchSlot>();
            this.cmbTchSlot.DataContext = this.AssignTchSlot;

            this.AssignTchLbType = new QComboBoxViewModel();
            this.AssignTchLbType.SetComboBoxDataContext<Constants.FtmGsmBerTchLoopbackType>();
            this.cmbTchLbType.DataContext = this.AssignTchLbType;

            this.AssignTchMode = new QComboBoxViewModel();
            this.AssignTchMode.SetComboBoxDataContext<Constants.FtmGsmBerTchMode>();
            this.cmbTchMode.DataContext = this.AssignTchMode;

            this.HandoverIn = new HandoverIn();
            // Init runs before the object becomes a DataContext, so the channel, TSC and power
            // level text boxes show initialized values from the start. ConfigureDlTbfIn and
            // ConfigureUlTbfIn follow the same order below.
            this.HandoverIn.Init();
            this.txbHandoverArfcn.DataContext = this.HandoverIn;

            this.HandoverBand = new QComboBoxViewModel();
            this.HandoverBand.SetComboBoxDataContext<Constants.FtmGsmBerDcchBand>();
            this.cmbHandoverBand.DataContext = this.HandoverBand;

            this.HandoverSlot = new QComboBoxViewModel();
            this.HandoverSlot.SetComboBoxDataContext<Constants.FtmGsmBerTchSlot>();
            this.cmbHandoverSlot.DataContext = this.HandoverSlot;

            this.HandoverLoopbackType = new QComboBoxViewModel();
            this.HandoverLoopbackType.SetComboBoxDataContext<Constants.FtmGsmBerTchLoopbackType>();
            this.cmbHandoverLbType.DataContext = this.HandoverLoopbackType;

            this.txbHandoverTsc.DataContext = this.HandoverIn;

            this.HandoverMode = new QComboBoxViewModel();
            this.HandoverMode.SetComboBoxDataContext<Constants.FtmGsmBerTchMode>();
            this.cmbHandoverMode.DataContext = this.HandoverMode;

            this.txbHandoverPowerLevel.DataContext = this.HandoverIn;

            this.ConfigureLoopbackIn = new ConfigureLoopbackIn();
            this.ConfigureLoopbackType = new QComboBoxViewModel();
            this.ConfigureLoopbackType.SetComboBoxDataContext<Constants.FtmGsmBerTchLoopbackType>();
            this.cmbConfigureLbType.DataContext = this.ConfigureLoopbackType;

            this.ConfigureDlTbfIn = new ConfigureDlTbfIn();
            this.ConfigureDlTbfIn.Init();
            this.txbEgprsDlTsc.DataContext = this.ConfigureDlTbfIn;
            this.txbEgprsDlTfi.DataContext = this.ConfigureDlTbfIn;
            this.txbEgprsDlArfcn.DataContext = this.ConfigureDlTbfIn;

            this.DlTbfBand = new QComboBoxViewModel();
            this.DlTbfBand.SetComboBoxDataContext<Constants.FtmGsmBerDcchBand>();
            this.cmbEgprsDlBand.DataContext = this.DlTbfBand;

            // The slot-active check boxes bind to ConfigureDlTbfIn, while the slot numbers come
            // from separate combo view models. SetUpConfigureDlTbf copies those view models into
            // the command object before sending.
            this.chkDlSlotOneActive.DataContext = this.ConfigureDlTbfIn;
            this.DlTbfSlot1 = new QComboBoxViewModel();
            this.DlTbfSlot1.SetComboBoxDataContext<Constants.FtmGsmBerTchSlot>();
            this.cmbDlSlotOne.DataContext = this.DlTbfSlot1;

            this.chkDlSlotTwoActive.DataContext = this.ConfigureDlTbfIn;
            this.DlTbfSlot2 = new QComboBoxViewModel();
            this.DlTbfSlot2.SetComboBoxDataContext<Constants.FtmGsmBerTchSlot>();
            this.cmbDlSlotTwo.DataContext = this.DlTbfSlot2;

            this.GetEgprsLevelRxOut = new GetEgprsLevelRxOut();
            this.tblRxLevelAvg.DataContext = this.GetEgprsLevelRxOut;

            this.ConfigureUlTbfIn = new ConfigureUlTbfIn();
            this.ConfigureUlTbfIn.Init();
            this.txbEgprsUlTsc.DataContext = this.ConfigureUlTbfIn;
            this.txbEgprsUlUsf.DataContext = this.ConfigureUlTbfIn;
            this.txbEgprsUlGamma.DataContext = this.ConfigureUlTbfIn;

            this.chkUlSlotOneActive.DataContext = this.ConfigureUlTbfIn;
            this.UlTbfSlot1 = new QComboBoxViewModel();
            this.UlTbfSlot1.SetComboBoxDataContext<Constants.FtmGsmBerTchSlot>();
            this.cmbUlSlotOne.DataContext = this.UlTbfSlot1;

            this.chkUlSlotTwoActive.DataContext = this.ConfigureUlTbfIn;
            this.UlTbfSlot2 = new QComboBoxViewModel();
            this.UlTbfSlot2.SetComboBoxDataContext<Constants.FtmGsmBerTchSlot>();
            this.cmbUlSlotTwo.DataContext = this.UlTbfSlot2;

            this.SeBerReorderBitsIn = new SeBerReorderBitsIn();
            this.chkSingleEndedBerReorderBits.DataContext = this.SeBerReorderBitsIn;

            this.GSMRxLevelOut = new GSMRxLevelOut();
            // All four Rx level text blocks share GSMRxLevelOut. The unit conversion methods
            // rescale its PRxdBm and DRxdBm values in place.
            this.tblPRxRssi.DataContext = this.GSMRxLevelOut;
            this.tblPRxdBm.DataContext = this.GSMRxLevelOut;
            this.tblDRxRssi.DataContext = this.GSMRxLevelOut;
            this.tblDRxdBm.DataContext = this.GSMRxLevelOut;

            // Maps each display unit to the multiplier applied to the current reading when the
            // user switches to it. For example, a reading of -1200 shown as dBm16 becomes -1200 ×
            // 0.0625 = -75 on switching to dBm, and -75 × 16 = -1200 on switching back.
            Dictionary<string, double> PRxPowerUnitPrefixes = new Dictionary<string, double>() { { "dBm", 0.0625 }, { "dBm16", 16 } };
            this.unitConvPRxPower.InitializeControls<string, double>(PRxPowerUnitPrefixes, 0);
            this.unitConvPRxPower.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(power_unit_changed);

            // DRx gets its own dictionary instance, so each drop-down is initialized with separate
            // data even though the values are the same.
            Dictionary<string, double> DRxPowerUnitPrefixes = new Dictionary<string, double>() { { "dBm", 0.0625 }, { "dBm16", 16 } };
            this.unitConvDRxPower.InitializeControls<string, double>(DRxPowerUnitPrefixes, 0);
            this.unitConvDRxPower.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(power_unit_changed);
            // These command objects have no bound elements here. SavePanelState fills them from
            // the child controls and LoadPanelState restores them.
            this.SingleEndedBerIn = new SingleEndedBerIn();
            this.AssignBcchIn = new AssignBcchIn();
            this.StartBerSessionIn = new StartBerSessionIn();
            this.NSChainIn = new NSChainIn();
            this.NSChain = new QComboBoxViewModel();
            this.NSChain.SetComboBoxDataContext<Constants.GSMNSChain>();
            this.cmbRxChain.DataContext = this.NSChain;
            this.NSChainOut = new NSChainOut();
            // NSChainOut is initialized before it becomes the DataContext of tblStatus, so the
            // status text has a starting value before any chain query.
            this.NSChainOut.Init();
            this.tblStatus.DataContext = NSChainOut;
        }

        #region Operation

        /// <summary>
        /// Packs the three arguments into an object array because DynamicInvoke takes its arguments
        /// that way. The array order must match the host delegate's parameters, or DynamicInvoke
        /// throws. With no delegate assigned, nothing is logged.
        /// </summary>
        private void InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea controlArea, string messageType, Object suppliedData)
        {
            Object[] myArray = new object[3];
            myArray[0] = controlArea;
            myArray[1] = messageType;
            myArray[2] = suppliedData;

            if (messageSendDelegate != null)
                messageSendDelegate.DynamicInvoke(myArray);
        }

        /// <summary>
        /// Sends FTM_SET_MODE_ID, then the Get Level Rx command, whose reply fills GetLevelRxOut.
        /// An empty ModeID raises ArgumentNullException, which the catch below turns into a failure
        /// message before anything is sent.
        /// </summary>
        private void SetUpGetLevelRx()
        {
            try
            {
                byte targetStatusRequest = 0;

                if (string.IsNullOrEmpty(ModeID)) throw new ArgumentNullException("ModeID cannot be null");

                #region Set Mode

                String sendBytes = string.Empty;
                String recBytes = string.Empty;

                //FTM_SET_MODE_ID
                targetStatusRequest = this.FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref sendBytes, ref recBytes);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);

                #endregion

                // Both strings are reset so the second exchange starts from empty text, and the
                // set-mode bytes already logged are not shown again.
                sendBytes = string.Empty;
                recBytes = string.Empty;

                // The result is ANDed with the set-mode status, so success needs both calls to
                // return 1. For example, 1 & 0 gives 0, and the reply is not logged. The output
                // object is filled by the call and feeds the Rx Level and Rx Braneno text blocks
                // through binding.
                targetStatusRequest &= TargetFactory.Target.MSMMDMTarget.CallAPI((string)this.btnGetLevelRx.Tag, ref sendBytes, ref recBytes, null, null, CommandObjectParser.GetSortedListFromCommandObject(this.GetLevelRxOut), this.GetLevelRxOut, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);

                // Received bytes are logged only when the combined status equals 1. Any other
                // value logs the command name as failed.
                if (targetStatusRequest == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnGetLevelRx.Tag);
                }

            }
            catch (Exception ex)
            {
                // Every exception logs the command name as failed. The exception text is added
                // only when its Source is QMSL_CommandCenter, so errors from parsing or from this
                // code appear only as the generic failure line.
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnGetLevelRx.Tag);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, ex.Message);
            }
        }

        /// <summary>
        /// Follows the same set-mode-then-command sequence as SetUpGetLevelRx. Release TCH has no
        /// input or output object, so all four list and object arguments are null.
        /// </summary>
        private void SetUpReleaseTch()
        {
            try
            {
                byte targetStatusRequest = 0;

                if (string.IsNullOrEmpty(ModeID)) throw new ArgumentNullException("ModeID cannot be null");
                #region Set Mode
                string sendBytes = string.Empty;
                string recBytes = string.Empty;

                //FTM_SET_MODE_ID
                targetStatusRequest = this.FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref sendBytes, ref recBytes);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);
                #endregion
                sendBytes = string.Empty;
                recBytes = string.Empty;

                targetStatusRequest &= TargetFactory.Target.MSMMDMTarget.CallAPI((string)this.btnReleaseTch.Tag, ref sendBytes, ref recBytes, null, null, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);

                if (targetStatusRequest == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnReleaseTch.Tag);
                }

            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnReleaseTch.Tag);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, ex.Message);
            }
        }

        /// <summary>
        /// Sends FTM_SET_MODE_ID, then Assign TCH with the loopback type, TCH mode and slot taken
        /// from the three combo boxes. Loopback type is parsed as UInt16 and the other two as Byte;
        /// a non-numeric or out-of-range selection throws after set-mode has already been sent, and
        /// the catch logs it.
        /// </summary>
        private void SetUpAssignTch()
        {
            try
            {
                byte targetStatusRequest = 0;

                if (string.IsNullOrEmpty(ModeID)) throw new ArgumentNullException("ModeID cannot be null");

                #region Set Mode

                String sendBytes = string.Empty;
                String recBytes = string.Empty;

                //FTM_SET_MODE_ID
                targetStatusRequest = this.FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref sendBytes, ref recBytes);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);

                #endregion

                sendBytes = string.Empty;
                recBytes = string.Empty;

                // The selections are copied here instead of through binding, so AssignTchIn only
                // reflects the combo boxes after this point or after SavePanelState.
                this.AssignTchIn.LoopbackType = Convert.ToUInt16(this.AssignTchLbType.ToString());
                this.AssignTchIn.TchMode = Convert.ToByte(this.AssignTchMode.ToString());
                this.AssignTchIn.TchSlot = Convert.ToByte(this.AssignTchSlot.ToString());

                targetStatusRequest &= TargetFactory.Target.MSMMDMTarget.CallAPI((string)this.btnAssignTch.Tag, ref sendBytes, ref recBytes, CommandObjectParser.GetSortedListFromCommandObject(this.AssignTchIn), this.AssignTchIn, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);

                if (targetStatusRequest == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnAssignTch.Tag);
                }

            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnAssignTch.Tag);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, ex.Message);
            }
        }

        /// <summary>
        /// Sends FTM_SET_MODE_ID, then Handover. Band, slot, loopback type and mode come from combo
        /// boxes, while channel, TSC and power level are already in HandoverIn through the text box
        /// bindings.
        /// </summary>
        private void SetUpHandover()
        {
            try
            {
                byte targetStatusRequest = 0;

                if (string.IsNullOrEmpty(ModeID)) throw new ArgumentNullException("ModeID cannot be null");

                #region Set Mode

                String sendBytes = string.Empty;
                String recBytes = string.Empty;

                //FTM_SET_MODE_ID
                targetStatusRequest = this.FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref sendBytes, ref recBytes);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);

                #endregion

                sendBytes = string.Empty;
                recBytes = string.Empty;

                // Each conversion can throw on non-numeric text or values above 255. The catch
                // logs that, and gsm_Ns_Handover_Click still goes on to convert the channel to
                // frequencies.
                this.HandoverIn.Band = Convert.ToByte(this.HandoverBand.ToString());
                this.HandoverIn.Slot = Convert.ToByte(this.HandoverSlot.ToString());
                this.HandoverIn.LoopbackType = Convert.ToByte(this.HandoverLoopbackType.ToString());
                this.HandoverIn.Mode = Convert.ToByte(this.HandoverMode.ToString());

                targetStatusRequest &= TargetFactory.Target.MSMMDMTarget.CallAPI((string)this.btnGSMHandover.Tag, ref sendBytes, ref recBytes, CommandObjectParser.GetSortedListFromCommandObject(this.HandoverIn), this.HandoverIn, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);

                if (targetStatusRequest == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnGSMHandover.Tag);
                }

            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnGSMHandover.Tag);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, ex.Message);
            }
        }

        /// <summary>
        /// Sends FTM_SET_MODE_ID, then Configure Loopback with the type from cmbConfigureLbType,
        /// parsed as UInt16.
        /// </summary>
        private void SetUpConfigureLoopbackType()
        {
            try
            {
                byte targetStatusRequest = 0;

                if (string.IsNullOrEmpty(ModeID)) throw new ArgumentNullException("ModeID cannot be null");

                #region Set Mode

                String sendBytes = string.Empty;
                String recBytes = string.Empty;

                //FTM_SET_MODE_ID
                targetStatusRequest = this.FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID), ModeID), ref sendBytes, ref recBytes);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);
                #endregion

                sendBytes = string.Empty;
                recBytes = string.Empty;

                this.ConfigureLoopbackIn.LoopbackType = Convert.ToUInt16(this.ConfigureLoopbackType.ToString());

                targetStatusRequest &= TargetFactory.Target.MSMMDMTarget.CallAPI((string)this.btnConfigureLoopback.Tag, ref sendBytes, ref recBytes, CommandObjectParser.GetSortedListFromCommandObject(this.ConfigureLoopbackIn), this.ConfigureLoopbackIn, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);

                if (targetStatusRequest == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnConfigureLoopback.Tag);
                }

            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnConfigureLoopback.Tag);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, ex.Message);
            }
        }

        /// <summary>
        /// Unlike the GSM traffic-channel commands, this sends no set-mode first, so the status is
        /// the Configure DL TBF result alone. Band and slot numbers come from combo boxes. TSC,
        /// TFI, channel and slot-active flags come from bindings on ConfigureDlTbfIn.
        /// </summary>
        private void SetUpConfigureDlTbf()
        {
            try
            {
                byte targetStatusRequest = 0;
                string sendBytes = string.Empty;
                string recBytes = string.Empty;

                this.ConfigureDlTbfIn.DlBand = Convert.ToByte(this.DlTbfBand.ToString());
                this.ConfigureDlTbfIn.SlotOneNum = Convert.ToByte(this.DlTbfSlot1.ToString());
                this.ConfigureDlTbfIn.SlotTwoNum = Convert.ToByte(this.DlTbfSlot2.ToString());

                targetStatusRequest = TargetFactory.Target.MSMMDMTarget.CallAPI((string)this.btnConfigureDlTbf.Tag, ref sendBytes, ref recBytes, CommandObjectParser.GetSortedListFromCommandObject(this.ConfigureDlTbfIn), this.ConfigureDlTbfIn, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);

                if (targetStatusRequest == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnConfigureDlTbf.Tag);
                }
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnConfigureDlTbf.Tag);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, ex.Message);
            }
        }

        /// <summary>
        /// Output-only command: the reply fills GetEgprsLevelRxOut, which tblRxLevelAvg shows
        /// through binding. No set-mode is sent first.
        /// </summary>
        private void SetUpGetEgprsLevelRx()
        {
            try
            {
                byte targetStatusRequest = 0;
                string sendBytes = string.Empty;
                string recBytes = string.Empty;

                targetStatusRequest = TargetFactory.Target.MSMMDMTarget.CallAPI((string)this.btnGetEgprsRx.Tag, ref sendBytes, ref recBytes, null, null, CommandObjectParser.GetSortedListFromCommandObject(this.GetEgprsLevelRxOut), this.GetEgprsLevelRxOut, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);

                if (targetStatusRequest == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnGetEgprsRx.Tag);
                }

            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnGetEgprsRx.Tag);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, ex.Message);
            }
        }

        /// <summary>
        /// Sends Configure UL TBF with the two slot numbers copied from combo boxes. TSC, USF,
        /// gamma and slot-active flags are already in ConfigureUlTbfIn through bindings. No
        /// set-mode is sent first.
        /// </summary>
        private void SetUpConfigureUlTbf()
        {
            try
            {
                byte targetStatusRequest = 0;
                string sendBytes = string.Empty;
                string recBytes = string.Empty;

                this.ConfigureUlTbfIn.SlotOneNum = Convert.ToByte(this.UlTbfSlot1.ToString());
                this.ConfigureUlTbfIn.SlotTwoNum = Convert.ToByte(this.UlTbfSlot2.ToString());

                targetStatusRequest = TargetFactory.Target.MSMMDMTarget.CallAPI((string)this.btnConfigureUlTbf.Tag, ref sendBytes, ref recBytes, CommandObjectParser.GetSortedListFromCommandObject(this.ConfigureUlTbfIn), this.ConfigureUlTbfIn, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);

                if (targetStatusRequest == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnConfigureUlTbf.Tag);
                }
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnConfigureUlTbf.Tag);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, ex.Message);
            }
        }

        /// <summary>
        /// Sends the SRB loopback command with no input or output data and reports only the status.
        /// </summary>
        private void SetUpSrbLoopback()
        {
            try
            {
                byte targetStatusRequest = 0;
                string sendBytes = string.Empty;
                string recBytes = string.Empty;

                targetStatusRequest = TargetFactory.Target.MSMMDMTarget.CallAPI((string)this.btnSrbLoopback.Tag, ref sendBytes, ref recBytes, null, null, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);

                if (targetStatusRequest == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnSrbLoopback.Tag);
                }
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnSrbLoopback.Tag);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, ex.Message);
            }
        }

        /// <summary>
        /// Sends the release-all-TBF command with no data. Its success or failure is reported the
        /// same way as the others.
        /// </summary>
        private void SetUpReleaseAllTbfs()
        {
            try
            {
                byte targetStatusRequest = 0;
                string sendBytes = string.Empty;
                string recBytes = string.Empty;

                targetStatusRequest = TargetFactory.Target.MSMMDMTarget.CallAPI((string)this.btnReleaseAllTbf.Tag, ref sendBytes, ref recBytes, null, null, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);

                if (targetStatusRequest == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnReleaseAllTbf.Tag);
                }
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnReleaseAllTbf.Tag);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, ex.Message);
            }
        }

        /// <summary>
        /// Sends the reorder-bits flag that chkSingleEndedBerReorderBits writes into
        /// SeBerReorderBitsIn through binding.
        /// </summary>
        private void SetUpReorderBits()
        {
            try
            {
                byte targetStatusRequest = 0;
                string sendBytes = string.Empty;
                string recBytes = string.Empty;

                targetStatusRequest = TargetFactory.Target.MSMMDMTarget.CallAPI((string)this.btnSingleEndedBERReorderBits.Tag, ref sendBytes, ref recBytes, CommandObjectParser.GetSortedListFromCommandObject(this.SeBerReorderBitsIn), this.SeBerReorderBitsIn, null, null, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);

                if (targetStatusRequest == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnSingleEndedBERReorderBits.Tag);
                }
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnSingleEndedBERReorderBits.Tag);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, ex.Message);
            }
        }

        /// <summary>
        /// The reply fills GSMRxLevelOut with raw PRx and DRx readings. Only on success does
        /// ParseGsmRxLevelOutput rescale them to the unit each drop-down currently shows.
        /// </summary>
        private void SetUpGsmRxLevel()
        {
            try
            {
                byte targetStatusRequest = 0;
                string sendBytes = string.Empty;
                string recBytes = string.Empty;

                targetStatusRequest = TargetFactory.Target.MSMMDMTarget.CallAPI((string)this.btnGsmRxLevel.Tag, ref sendBytes, ref recBytes, null, null, CommandObjectParser.GetSortedListFromCommandObject(this.GSMRxLevelOut), this.GSMRxLevelOut, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);

                if (targetStatusRequest == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);

                    ParseGsmRxLevelOutput();
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnGsmRxLevel.Tag);
                }
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnGsmRxLevel.Tag);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, ex.Message);
            }
        }

        /// <summary>
        /// Reads each drop-down's txbDisplay text by name. When it is "dBm", the raw reading is
        /// multiplied by 0.0625; otherwise it stays in its received scale. The short cast drops the
        /// fraction toward zero, so a raw -1201 gives -75.0625, stored as -75.
        /// </summary>
        private void ParseGsmRxLevelOutput()
        {
            if (((TextBlock)this.unitConvPRxPower.FindName("txbDisplay")).Text == "dBm")
            {
                this.GSMRxLevelOut.PRxdBm = (short)(this.GSMRxLevelOut.PRxdBm * 0.0625);
            }
            if (((TextBlock)this.unitConvDRxPower.FindName("txbDisplay")).Text == "dBm")
            {
                this.GSMRxLevelOut.DRxdBm = (short)(this.GSMRxLevelOut.DRxdBm * 0.0625);
            }
        }

        /// <summary>
        /// Rescales the value already stored, not the raw reply. Any label other than "PRx Power"
        /// scales DRx. Because each step truncates to short, switching back does not restore lost
        /// fractions: -1201 becomes -75 in dBm, then -1200 in dBm16.
        /// </summary>
        private void ConvertRxMeasureUnits(double multiplier, string rxMeasUnitType)
        {
            try
            {
                if (rxMeasUnitType.Equals("PRx Power"))
                    this.GSMRxLevelOut.PRxdBm = (short)(this.GSMRxLevelOut.PRxdBm * multiplier);
                else
                    this.GSMRxLevelOut.DRxdBm = (short)(this.GSMRxLevelOut.DRxdBm * multiplier);
            }
            catch (Exception)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed to change Rx Measure unit for: " + rxMeasUnitType.ToString());
            }
        }

        /// <summary>
        /// Turns each inner list into one panel named after the given type, with one entry per
        /// PropertySet keyed by the text of its PropType. LoadPanelState finds panels by these type
        /// names and reads entries by these keys.
        /// </summary>
        private void AppendProperties(PanelCollection pc, List<List<PropertySet>> propertyList, Type type)
        {
            for (int x = 0; x < propertyList.Count; x++)
            {
                List<PropertySet> list = propertyList[x];
                panel newPanel = new panel(type.Name);
                for (int y = 0; y < list.Count; y++)
                {
                    newPanel.Add_UIData(list[y].PropType.ToString(), list[y].PropValue.ToString());
                }
                pc.Add_Panel(newPanel);
            }
        }

        #endregion

        #region PanelOperation

        /// <summary>
        /// Builds one panel per command object in a fixed order. First it copies the current combo
        /// and text box values into each object, then PrepareRfDebugCommandByteArray_V3 turns the
        /// object into property lists. The same commandIter is passed by reference to every call,
        /// and myList is cleared after each block so each block's lists are appended only once.
        /// </summary>
        public PanelCollection SavePanelState()
        {
            int commandIter = 0;
            PanelCollection myPanelCollection = new PanelCollection();
            List<List<PropertySet>> myList = new List<List<PropertySet>>();

            // A selection is copied only when its ToString is not null. Convert.ToByte throws
            // FormatException or OverflowException on bad text, and SavePanel_Click catches and
            // logs those.
            if (this.AssignTchSlot.ToString() != null) this.AssignTchIn.TchSlot = Convert.ToByte(this.AssignTchSlot.ToString());
            if (this.AssignTchLbType.ToString() != null) this.AssignTchIn.LoopbackType = Convert.ToByte(this.AssignTchLbType.ToString());
            if (this.AssignTchMode.ToString() != null) this.AssignTchIn.TchMode = Convert.ToByte(this.AssignTchMode.ToString());

            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<AssignTchIn>(myList, this.AssignTchIn, ref commandIter);
            AppendProperties(myPanelCollection, myList, typeof(AssignTchIn));

            myList.Clear();

            if (this.HandoverBand.ToString() != null) this.HandoverIn.Band = Convert.ToByte(this.HandoverBand.ToString());
            if (this.HandoverSlot.ToString() != null) this.HandoverIn.Slot = Convert.ToByte(this.HandoverSlot.ToString());
            if (this.HandoverLoopbackType.ToString() != null) this.HandoverIn.LoopbackType = Convert.ToByte(this.HandoverLoopbackType.ToString());
            if (this.HandoverMode.ToString() != null) this.HandoverIn.Mode = Convert.ToByte(this.HandoverMode.ToString());

            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<HandoverIn>(myList, this.HandoverIn, ref commandIter);
            AppendProperties(myPanelCollection, myList, typeof(HandoverIn));

            myList.Clear();

            // This copy has no null check, unlike the blocks around it.
            this.ConfigureLoopbackIn.LoopbackType = Convert.ToByte(this.ConfigureLoopbackType.ToString());

            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<ConfigureLoopbackIn>(myList, this.ConfigureLoopbackIn, ref commandIter);
            AppendProperties(myPanelCollection, myList, typeof(ConfigureLoopbackIn));

            myList.Clear();

            if (this.DlTbfBand.ToString() != null) this.ConfigureDlTbfIn.DlBand = Convert.ToByte(this.DlTbfBand.ToString());
            if (this.DlTbfSlot1.ToString() != null) this.ConfigureDlTbfIn.SlotOneNum = Convert.ToByte(this.DlTbfSlot1.ToString());
            if (this.DlTbfSlot2.ToString() != null) this.ConfigureDlTbfIn.SlotTwoNum = Convert.ToByte(this.DlTbfSlot2.ToString());

            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<ConfigureDlTbfIn>(myList, this.ConfigureDlTbfIn, ref commandIter);
            AppendProperties(myPanelCollection, myList, typeof(ConfigureDlTbfIn));

            myList.Clear();

            if (this.UlTbfSlot1.ToString() != null) this.ConfigureUlTbfIn.SlotOneNum = Convert.ToByte(this.UlTbfSlot1.ToString());
            if (this.UlTbfSlot2.ToString() != null) this.ConfigureUlTbfIn.SlotTwoNum = Convert.ToByte(this.UlTbfSlot2.ToString());

            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<ConfigureUlTbfIn>(myList, this.ConfigureUlTbfIn, ref commandIter);
            AppendProperties(myPanelCollection, myList, typeof(ConfigureUlTbfIn));

            myList.Clear();

            // The carrier is copied only when the S11 control has one. Technology is stored as the
            // numeric value of the S11MagTechnology member parsed from "GSM".
            if (this.S11MagCtrl.Carrier != null) S11MagIn.Carrier = Convert.ToByte(this.S11MagCtrl.Carrier.ToString());
            S11MagIn.Technology = Convert.ToByte((Constants.S11MagTechnology)Enum.Parse(typeof(Constants.S11MagTechnology), Technology));
 
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<RALNOZA.QRCT.Technologies.Cellular.Controls.NonSignaling.S11Magnitude.S11MagIn>(myList, S11MagIn, ref commandIter);
            AppendProperties(myPanelCollection, myList, typeof(RALNOZA.QRCT.Technologies.Cellular.Controls.NonSignaling.S11Magnitude.S11MagIn));            

            myList.Clear();



            // Number of reports, PN type, loopback and MCS come from the SE BER control's combo
            // view models, and both thresholds are parsed from its text boxes as UInt16.
            if (this.SeBerUserCtl.SingleEndedBerNumReports.ToString() != null) SingleEndedBerIn.NumReports = Convert.ToByte(this.SeBerUserCtl.SingleEndedBerNumReports.ToString());
            if (this.SeBerUserCtl.SingleEndedBerPnType.ToString() != null) SingleEndedBerIn.PnType = Convert.ToByte(this.SeBerUserCtl.SingleEndedBerPnType.ToString());
            if (this.SeBerUserCtl.SingleEndedBerLoopbackType.ToString() != null) SingleEndedBerIn.Loopback = Convert.ToByte(this.SeBerUserCtl.SingleEndedBerLoopbackType.ToString());
            if (this.SeBerUserCtl.SingleEndedBerMCS.ToString() != null) SingleEndedBerIn.Mcs = Convert.ToByte(this.SeBerUserCtl.SingleEndedBerMCS.ToString());

            SingleEndedBerIn.AcqThreshold = Convert.ToUInt16(this.SeBerUserCtl.txbSingleEndedBerAcqThreshold.Text);
            SingleEndedBerIn.AcqLostThreshold = Convert.ToUInt16(this.SeBerUserCtl.txbSingleEndedBerAcqLostThreshold.Text);
            // IsChecked is a bool?; Convert.ToByte maps true to 1, false to 0 and null to 0.
            SingleEndedBerIn.InvertPn = Convert.ToByte(this.SeBerUserCtl.chkSingleEndedBerInvertPnStream.IsChecked);

            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<SingleEndedBerIn>(myList, SingleEndedBerIn, ref commandIter);
            AppendProperties(myPanelCollection, myList, typeof(SingleEndedBerIn));

            myList.Clear();

            // Saves the GSM BCCH band and ARFCN before the EGPRS values are appended to the same
            // list.
            if (this.GsmAssignBcchUserCtl.AssignBand.ToString() != null) this.AssignBcchIn.AssignBand = Convert.ToByte(this.GsmAssignBcchUserCtl.AssignBand.ToString());
            this.AssignBcchIn.AssignChannel = Convert.ToUInt16(this.GsmAssignBcchUserCtl.txbArfcn.Text);

            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<AssignBcchIn>(myList, this.AssignBcchIn, ref commandIter);

            PropertySet propSet;
            propSet = new PropertySet();
            // The EGPRS band is appended to the first AssignBcchIn list only when its combo box
            // shows a selection; its numeric value is read from the QComboBoxItem's ValueMember.
            // myList[0] requires the prepare call above to have produced at least one list.
            if (this.EgprsAssignBcchUserCtl.cmbBcchBand.SelectionBoxItem.ToString() != "")
            {
                propSet.PropType = (uint)EnFTMGetRFConfigurationParams.RF_CONFIGURATION_BANDCLASS;

                propSet.PropValue = Convert.ToInt64(((QComboBoxItem)EgprsAssignBcchUserCtl.cmbBcchBand.SelectionBoxItem).ValueMember);
                myList[0].Add(propSet);
            }
            // The EGPRS ARFCN is always appended, parsed with Convert.ToInt64, so an empty text
            // box throws FormatException here.
            propSet = new PropertySet();
            propSet.PropType = (uint)EnFTMGetRFConfigurationParams.RF_CONFIGURATION_CHANNEL;
            propSet.PropValue = Convert.ToInt64(this.EgprsAssignBcchUserCtl.txbArfcn.Text);
            myList[0].Add(propSet);
            
            AppendProperties(myPanelCollection, myList, typeof(AssignBcchIn));
            myList.Clear();

            // The BER session timeout is taken from the child's text box as UInt32.
            this.StartBerSessionIn.TimeOut = Convert.ToUInt32(this.StartGSMBerSessionUserCtl.txbStartBerSession.Text);

            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<StartBerSessionIn>(myList, this.StartBerSessionIn, ref commandIter);
            AppendProperties(myPanelCollection, myList, typeof(StartBerSessionIn));

            myList.Clear();

            // SeBerReorderBitsIn is already kept current by its check box binding, so it needs no
            // copy before saving.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<SeBerReorderBitsIn>(myList, this.SeBerReorderBitsIn, ref commandIter);
            AppendProperties(myPanelCollection, myList, typeof(SeBerReorderBitsIn));

            myList.Clear();

            myList.Clear();

            // The GSM BER event type and timeout come from GSMBerEventUserCtl and are saved under
            // the BerEventWaitIn panel name.
            if (this.GSMBerEventUserCtl.BerEvent.ToString() != null) this.BerEventWaitIn.EventType = Convert.ToByte(this.GSMBerEventUserCtl.BerEvent.ToString());
            this.BerEventWaitIn.Timeout = Convert.ToUInt16(this.GSMBerEventUserCtl.txbBerEventTimeout.Text);

            RFTestUtilities.PrepareRfDebugCommandByteArray_V3<BerEventWaitIn>(myList, this.BerEventWaitIn, ref commandIter);

            // The EDGE event selection and timeout are appended to the first BerEventWaitIn list,
            // so both controls' settings are saved under one panel name.
            myList.Add(new List<PropertySet>());
            propSet = new PropertySet();
            propSet.PropType = (uint)EnFTMGetRFConfigurationParams.RF_CONFIGURATION_BANDCLASS;
            if (this.EDGEBerEventUserCtl.cmbBerEvent.SelectionBoxItem.ToString() != "")
                propSet.PropValue = Convert.ToInt64(((QComboBoxItem)EDGEBerEventUserCtl.cmbBerEvent.SelectionBoxItem).ValueMember);
            myList[0].Add(propSet);
            propSet.PropType = (uint)EnFTMGetRFConfigurationParams.RF_CONFIGURATION_CHANNEL;
            propSet.PropValue = Convert.ToInt64(this.EDGEBerEventUserCtl.txbBerEventTimeout.Text);
            myList[0].Add(propSet);

            AppendProperties(myPanelCollection, myList, typeof(BerEventWaitIn));

            myList.Clear();



            return myPanelCollection;
        }

        /// <summary>
        /// Looks up each panel by type name and skips any that is absent. It reads entries by the
        /// numeric keys that SavePanelState wrote. Setting ValueSelected updates a combo box, and
        /// setting a bound object's property updates its text box. It returns true whenever it
        /// completes, while a failed Convert throws out of the method.
        /// </summary>
        public Boolean LoadPanelState(PanelCollection pc)
        {
            panel currentPanel = null;

            currentPanel = pc.GetPanel("AssignTchIn");
            if (currentPanel != null)
            {
                // The key order follows the AssignTchIn properties as saved: loopback type, slot,
                // then mode.
                this.AssignTchLbType.ValueSelected = currentPanel.GetValue("1");
                this.AssignTchSlot.ValueSelected = currentPanel.GetValue("2");
                this.AssignTchMode.ValueSelected = currentPanel.GetValue("3");
            }

            currentPanel = pc.GetPanel("HandoverIn");
            if (currentPanel != null)
            {
                // Only the handover block checks each entry for empty text first. A missing value
                // here leaves the current setting in place, while the other blocks assign whatever
                // GetValue returns.
                if (!string.IsNullOrEmpty(currentPanel.GetValue("1")))
                {
                    this.HandoverIn.Channel = Convert.ToUInt16(currentPanel.GetValue("1"));
                }
                if (!string.IsNullOrEmpty(currentPanel.GetValue("4")))
                {
                    this.HandoverSlot.ValueSelected = currentPanel.GetValue("4");
                }
                if (!string.IsNullOrEmpty(currentPanel.GetValue("5")))
                {
                    this.HandoverMode.ValueSelected = currentPanel.GetValue("5");
                }
                if (!string.IsNullOrEmpty(currentPanel.GetValue("2")))
                {
                    this.HandoverBand.ValueSelected = currentPanel.GetValue("2");
                }
                if (!string.IsNullOrEmpty(currentPanel.GetValue("3")))
                {
                    this.HandoverIn.Tsc = Convert.ToByte(currentPanel.GetValue("3"));
                }
                if (!string.IsNullOrEmpty(currentPanel.GetValue("6")))
                {
                    this.HandoverIn.PowerLevel = Convert.ToByte(currentPanel.GetValue("6"));
                }
                if (!string.IsNullOrEmpty(currentPanel.GetValue("7")))
                {
                    this.HandoverLoopbackType.ValueSelected = currentPanel.GetValue("7");
                }
            }
            currentPanel = pc.GetPanel("ConfigureLoopbackIn");
            if (currentPanel != null)
            {
                this.ConfigureLoopbackType.ValueSelected = currentPanel.GetValue("1");
            }

            currentPanel = pc.GetPanel("ConfigureDlTbfIn");
            if (currentPanel != null)
            {
                // Keys 1 to 3 fill TSC, TFI and channel, which the text boxes show through
                // binding. Slot numbers are under keys 6 and 8, with their active flags under 5
                // and 7.
                this.ConfigureDlTbfIn.DLTsc = Convert.ToByte(currentPanel.GetValue("1"));
                this.ConfigureDlTbfIn.DlTfi = Convert.ToByte(currentPanel.GetValue("2"));
                this.ConfigureDlTbfIn.DlChannel = Convert.ToUInt16(currentPanel.GetValue("3"));
                this.DlTbfBand.ValueSelected = currentPanel.GetValue("4");
                this.DlTbfSlot1.ValueSelected = currentPanel.GetValue("6");
                this.DlTbfSlot2.ValueSelected = currentPanel.GetValue("8");
                this.ConfigureDlTbfIn.SlotOneActive = Convert.ToByte(currentPanel.GetValue("5"));
                this.ConfigureDlTbfIn.SlotTwoActive = Convert.ToByte(currentPanel.GetValue("7"));
            }

            currentPanel = pc.GetPanel("ConfigureUlTbfIn");
            if (currentPanel != null)
            {
                // For the uplink, each slot's active flag precedes its number: keys 4 and 6 are
                // flags, 5 and 7 are slot numbers.
                this.ConfigureUlTbfIn.UlTsc = Convert.ToByte(currentPanel.GetValue("1"));
                this.ConfigureUlTbfIn.UlUsf = Convert.ToByte(currentPanel.GetValue("2"));
                this.ConfigureUlTbfIn.UlGamma = Convert.ToByte(currentPanel.GetValue("3"));
                this.ConfigureUlTbfIn.SlotOneActive = Convert.ToByte(currentPanel.GetValue("4"));
                this.ConfigureUlTbfIn.SlotTwoActive = Convert.ToByte(currentPanel.GetValue("6"));
                this.UlTbfSlot1.ValueSelected = currentPanel.GetValue("5");
                this.UlTbfSlot2.ValueSelected = currentPanel.GetValue("7");
            }

            currentPanel = pc.GetPanel("SingleEndedBerIn");
            if (currentPanel != null)
            {
                this.SeBerUserCtl.SingleEndedBerNumReports.ValueSelected = currentPanel.GetValue("1");
                this.SeBerUserCtl.SingleEndedBerPnType.ValueSelected = currentPanel.GetValue("2");
                // The saved flag is text such as "1" or "0"; it is parsed to Int32 and then to
                // bool to set the check box.
                this.SeBerUserCtl.chkSingleEndedBerInvertPnStream.IsChecked = Convert.ToBoolean(Convert.ToInt32(currentPanel.GetValue("3")));
                this.SeBerUserCtl.txbSingleEndedBerAcqThreshold.Text = currentPanel.GetValue("4");
                this.SeBerUserCtl.txbSingleEndedBerAcqLostThreshold.Text = currentPanel.GetValue("5");
                this.SeBerUserCtl.SingleEndedBerLoopbackType.ValueSelected = currentPanel.GetValue("6");
                this.SeBerUserCtl.SingleEndedBerMCS.ValueSelected = currentPanel.GetValue("7");
            }

            currentPanel = pc.GetPanel("AssignBcchIn");
            if (currentPanel != null)
            {
                // The GSM channel is restored into AssignBcchIn, while the EGPRS band and ARFCN go
                // straight to EgprsAssignBcchUserCtl's controls.
                this.AssignBcchIn.AssignChannel = Convert.ToUInt16(currentPanel.GetValue("1"));
                this.GsmAssignBcchUserCtl.AssignBand.ValueSelected = currentPanel.GetValue("2");
                this.EgprsAssignBcchUserCtl.AssignBand.ValueSelected = currentPanel.GetValue("3");
                this.EgprsAssignBcchUserCtl.txbArfcn.Text = currentPanel.GetValue("4");
                
            }

            currentPanel = pc.GetPanel("StartBerSessionIn");
            if (currentPanel != null)
            {
                // The timeout is restored into StartBerSessionIn only; the child's text box is not
                // updated here.
                this.StartBerSessionIn.TimeOut = Convert.ToUInt32(currentPanel.GetValue("1"));
            }

            currentPanel = pc.GetPanel("S11MagIn");
            if (currentPanel != null)
            {                
                // Enum.Parse accepts the numeric text that SavePanelState wrote with
                // Convert.ToByte, as well as member names.
                this.S11MagCtrl.Technology = (Constants.S11MagTechnology)Enum.Parse(typeof(Constants.S11MagTechnology), currentPanel.GetValue("1"));
                this.S11MagCtrl.Carrier.ValueSelected = currentPanel.GetValue("2"); 
            }

            currentPanel = pc.GetPanel("BerEventWaitIn");
            if (currentPanel != null)
            {
                // Keys 1 and 2 hold the GSM BER event and timeout; keys 3 and 4 hold the EDGE ones
                // appended during save.
                this.GSMBerEventUserCtl.BerEvent.ValueSelected = currentPanel.GetValue("1");
                this.GSMBerEventUserCtl.txbBerEventTimeout.Text = currentPanel.GetValue("2");
                this.EDGEBerEventUserCtl.BerEvent.ValueSelected = currentPanel.GetValue("3");
                this.EDGEBerEventUserCtl.txbBerEventTimeout.Text = currentPanel.GetValue("4");
            }

            currentPanel = pc.GetPanel("SeBerReorderBitsIn");
            if (currentPanel != null)
            {
                // Setting ReorderBits updates chkSingleEndedBerReorderBits through its binding.
                this.SeBerReorderBitsIn.ReorderBits = Convert.ToUInt16(currentPanel.GetValue("1"));
            }


            return true;
        }

        /// <summary>
        /// Sends the selected Rx chain type and fills NSChainOut from the reply; tblStatus shows
        /// the result through binding. No set-mode is sent first, and a non-numeric chain selection
        /// throws before sending and is logged as failure.
        /// </summary>
        private void GetRxChain()
        {
            try
            {
                byte targetStatusRequest = 0;
                string sendBytes = string.Empty;
                string recBytes = string.Empty;

                this.NSChainIn.ChainType = Convert.ToByte(this.NSChain.ToString());
                targetStatusRequest = TargetFactory.Target.MSMMDMTarget.CallAPI((string)this.btnGsmNsChain.Tag, ref sendBytes, ref recBytes, CommandObjectParser.GetSortedListFromCommandObject(this.NSChainIn), this.NSChainIn, CommandObjectParser.GetSortedListFromCommandObject(this.NSChainOut), this.NSChainOut, false, false, false);

                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "SEND: " + sendBytes);

                if (targetStatusRequest == 1)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "REC: " + recBytes);
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnGsmNsChain.Tag);
                }
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, "Failed: " + (string)this.btnGsmNsChain.Tag);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    this.InitiateMessageSend(ControlArea.Log, Constants.InternalActions.AddMessage, ex.Message);
            }
        }
        #endregion
    }
}
