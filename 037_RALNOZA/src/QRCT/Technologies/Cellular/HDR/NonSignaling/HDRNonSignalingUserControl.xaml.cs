/*
 * Presents a WPF panel of HDR non-signaling test commands and sends each command to the target
 * when its button is clicked. The constructor builds one input object per command. It points the
 * matching text boxes and check boxes at that object through DataContext, fills each combo box
 * from a constant enum and sets the default selections. At click time a handler copies combo
 * selections and hex text fields into the object. It then passes the object, together with the
 * command name held in the button's Tag, to CallAPI. The SEND line, followed by a REC or Failed
 * line, is written to the log area through InitiateMessageSend, so that delegate must be assigned
 * before any button is used.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Helpers;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RxLevelOut = RALNOZA.QRCT.Technologies.Modem_Shared.RxLevelOut;

namespace RALNOZA.QRCT.Technologies.Cellular.HDR.NonSignaling
{
 public partial class HDRNonSignalingUserControl : ISubscriber<PanelMessages>, ICommunication
{
  /// <summary>
  /// Always returns false whatever messageType or suppliedData holds; neither argument is read.
  /// </summary>
  public bool OnMessageRecieved(string messageType, object suppliedData)
{
 bool status = false;
 return status;
}
  /// <summary>
  /// Assigned from outside this control. Every command method logs through it, including inside its
  /// catch block. If it is still null when a button is clicked, the resulting exception is not
  /// caught by the method's own handler and leaves the click handler.
  /// </summary>
  public InitiateMessageSendDelegate InitiateMessageSend { get; set; }
  public void OnMessage(PanelMessages message)
{

}
  /// <summary>
  /// Input object for the start command. It gets no Init call. Its two fields are written only in
  /// StartNS, from the dynamic-range and Tc combos, just before the call.
  /// </summary>
  private StartNSIn StartNSIn { get; set; }

    /// <summary>
    /// Dynamic-range selection. StartNS parses its string form as a byte, so the default "1"
    /// becomes byte 1. A value above 255 would raise OverflowException, which StartNS's catch block
    /// logs as a failure.
    /// </summary>
    private QComboBoxViewModel SetNsDynRange { get; set; }

    private QComboBoxViewModel SetNsTc { get; set; }

    /// <summary>
    /// Shared by the channel text box and the diversity check box through DataContext. The values
    /// those controls bind to live on the same instance that AcquirePilotChannel later sends.
    /// </summary>
    private AcquirePilotChannelIn AcquirePilotChannelIn { get; set; }

    /// <summary>
    /// Band class for pilot acquisition. It is filled from CDMA_Bands, the same enum as
    /// HardHandoffBandClass, but it is a separate view model, so the two selections change
    /// independently.
    /// </summary>
    private QComboBoxViewModel PilotChannelBandClass { get; set; }

    private QComboBoxViewModel PilotAcquireMode { get; set; }

    /// <summary>
    /// Bound to the ARQ check box and five text boxes. Demodulate sends it exactly as those
    /// bindings left it; no combo value is copied into it.
    /// </summary>
    private DemodulateIn DemodulateIn { get; set; }

    private HardHandoffExecuteIn HardHandoffExecuteIn { get; set; }

    /// <summary>
    /// Band class for hard handoff. HardHandoffExecute parses its string form as a UInt32.
    /// </summary>
    private QComboBoxViewModel HardHandoffBandClass { get; set; }

    /// <summary>
    /// Not bound to any control. PowerType and DB10 are set only inside ReversePower. DB10 is
    /// skipped when its text box is empty, so an empty box keeps whatever value the previous click
    /// stored.
    /// </summary>
    private ReversePowerIn ReversePowerIn { get; set; }

    private QComboBoxViewModel ReversePowerType { get; set; }

    /// <summary>
    /// Passed to CallAPI as the output pair in GetFWDStat. The total-packets, packet-errors and PER
    /// text blocks use this same instance as their DataContext.
    /// </summary>
    private FWDStatOut FWDStatOut { get; set; }

    private RxLevelIn RxLevelIn { get; set; }

    /// <summary>
    /// Uses the aliased Modem_Shared type. It is passed as the output pair in SetupRxLevel, and the
    /// AGC and dB10 text blocks are bound to it.
    /// </summary>
    private RxLevelOut RxLevelOut { get; set; }

    private QComboBoxViewModel RxLevelChain { get; set; }

    /// <summary>
    /// Bound to the six access-cycle, adjust, step and preamble text boxes. The four mask fields
    /// and the pattern field are instead parsed from hex text in ModulateRACHRACC.
    /// </summary>
    private RACCIn RACCIn { get; set; }

    /// <summary>
    /// Fed at click time by the DRCLockPrd, DRCLockLen and RABLength combos in DemodulateFLFLC,
    /// besides its five bound controls.
    /// </summary>
    private DemodulateFLIn DemodulateFLIn { get; set; }

    private QComboBoxViewModel DRCLockPrd { get; set; }

    private QComboBoxViewModel DRCLockLen { get; set; }

    private QComboBoxViewModel RABLength { get; set; }

    /// <summary>
    /// Bound to fifteen controls plus the 153K6 offset box. ModulateRACH sends it for both the RTCH
    /// button and the change-DRC button.
    /// </summary>
    private RTCCIn RTCCIn { get; set; }

    private QComboBoxViewModel AckMode { get; set; }

    /// <summary>
    /// Only the short-packet and multi-user check boxes feed it. It gets no Init call before
    /// binding.
    /// </summary>
    private ConfigureIn ConfigureIn { get; set; }

    /// <summary>
    /// Rev A access input. Its bound boxes include the access offset and the enhanced-access check
    /// box. ModulateRACHRevA overwrites its three combo fields and five hex fields at click time.
    /// </summary>
    private ModulateRACHIn ModulateRACHIn { get; set; }

    private QComboBoxViewModel PreambleLengthSlots { get; set; }

    private QComboBoxViewModel SectorAccessRateMax { get; set; }

    private QComboBoxViewModel TrmnlAccessRateMax { get; set; }

    /// <summary>
    /// Rev A reverse-traffic input. ModulateRTCH fills five byte fields from combos and five UInt32
    /// fields from hex text boxes before sending it.
    /// </summary>
    private ModulateRTCHIn ModulateRTCHIn { get; set; }

    private QComboBoxViewModel DRCLength { get; set; }

    private QComboBoxViewModel RPCStep { get; set; }

    private QComboBoxViewModel HiCapLoLatency { get; set; }

    private QComboBoxViewModel ARQMode { get; set; }

    private QComboBoxViewModel ACKMode { get; set; }

    /// <summary>
    /// Fed at click time by the DRCLockPrdFLC, DRCLockLenFLC and RABLengthFLC combos in
    /// btnDemodulateFL_Click.
    /// </summary>
    private RevADemodulateFLIn RevADemodulateFLIn { get; set; }

    private QComboBoxViewModel DRCLockPrdFLC { get; set; }

    private QComboBoxViewModel DRCLockLenFLC { get; set; }

    private QComboBoxViewModel RABLengthFLC { get; set; }

    /// <summary>
    /// Drives the cmbACKMode combo. Its selection becomes ModulateRTCHIn.AckMode in ModulateRTCH,
    /// and its default is "3".
    /// </summary>
    private QComboBoxViewModel RTCCACKMode { get; set; }

    /// <summary>
    /// Sets up every command object and combo box. It finishes by applying default selections,
    /// which the load and restore handlers repeat in part.
    /// </summary>
    public HDRNonSignalingUserControl()
        {
            // Must run first, because the named controls used below are created by it. Setting
            // DataContext before this line would dereference null fields.
            InitializeComponent();

            // No Init call and no control binding here. StartNS fills the fields from the combos.
            this.StartNSIn = new StartNSIn();

            // Each combo follows the same three steps: create a view model, load its items from a
            // constants enum, then make it the combo's DataContext. The selection is applied
            // later, at the end of the constructor.
            SetNsDynRange = new QComboBoxViewModel();
            SetNsDynRange.SetComboBoxDataContext<Constants.FtmCdma2000NsDr>();
            cmbSetNsDynRange.DataContext = SetNsDynRange;

            SetNsTc = new QComboBoxViewModel();
            SetNsTc.SetComboBoxDataContext<Constants.FtmCdma2000NsTc>();
            cmbSetNsTc.DataContext = SetNsTc;

            // Init runs before the object is assigned as DataContext, so the bound controls attach
            // to an already initialized instance.
            this.AcquirePilotChannelIn = new AcquirePilotChannelIn();
            this.AcquirePilotChannelIn.Init();

            // Both controls share one DataContext object, so their bindings read and write the
            // instance that AcquirePilotChannel sends.
            txbPilotChannelAcquireChannel.DataContext = this.AcquirePilotChannelIn;
            chkDiversityMode.DataContext = this.AcquirePilotChannelIn;

            PilotAcquireMode = new QComboBoxViewModel();
            PilotAcquireMode.SetComboBoxDataContext<Constants.HDR_PILOT_ACQ_MODE>();
            cmbPilotChannelAcquireMode.DataContext = PilotAcquireMode;

            // Init again precedes binding. All six DemodulateIn controls point at this one object.
            this.DemodulateIn = new DemodulateIn();
            this.DemodulateIn.Init();

            chkARQEnable.DataContext = this.DemodulateIn;
            txbDRCLockPrd.DataContext = this.DemodulateIn;
            txbDRCLockLen.DataContext = this.DemodulateIn;
            txbMACIndex.DataContext = this.DemodulateIn;
            txbRABLength.DataContext = this.DemodulateIn;
            txbRABOffset.DataContext = this.DemodulateIn;

            PilotChannelBandClass = new QComboBoxViewModel();
            PilotChannelBandClass.SetComboBoxDataContext<Constants.CDMA_Bands>();
            cmbPilotChannelBandClass.DataContext = PilotChannelBandClass;

            // Only the channel box and the RPC check box are bound here. HardHandoffExecute still
            // rereads both controls directly and overwrites the bound fields before sending.
            this.HardHandoffExecuteIn = new HardHandoffExecuteIn();

            txbHardHandoffChannel.DataContext = this.HardHandoffExecuteIn;
            chkHardHandoffRpcEnable.DataContext = this.HardHandoffExecuteIn;

            HardHandoffBandClass = new QComboBoxViewModel();
            HardHandoffBandClass.SetComboBoxDataContext<Constants.CDMA_Bands>();
            cmbHardHandoffBandClass.DataContext = HardHandoffBandClass;

            // Created without Init and with no bound controls. Its fields are set only in
            // ReversePower.
            ReversePowerIn = new ReversePowerIn();

            ReversePowerType = new QComboBoxViewModel();
            ReversePowerType.SetComboBoxDataContext<Constants.CDMA2000_NS_REV_POWER_TYPE>();
            cmbReversePowerType.DataContext = ReversePowerType;

            // The three statistics text blocks share this output object. They show whatever it
            // holds after GetFWDStat passes it to CallAPI.
            this.FWDStatOut = new FWDStatOut();

            tblTotalPackets.DataContext = this.FWDStatOut;
            tblPacketErrors.DataContext = this.FWDStatOut;
            tblPER.DataContext = this.FWDStatOut;

            // The input object carries only the chain selection. The output object is what the two
            // result text blocks are bound to.
            RxLevelIn = new RxLevelIn();
            RxLevelOut = new RxLevelOut();

            tblRxLevelAgc.DataContext = RxLevelOut;
            tblRxLeveldB10.DataContext = RxLevelOut;

            RxLevelChain = new QComboBoxViewModel();
            RxLevelChain.SetComboBoxDataContext<Constants.RxLevelChain>();
            cmbRxLevelChain.DataContext = RxLevelChain;

            // Init runs before binding, as with the other command inputs.
            this.RACCIn = new RACCIn();
            this.RACCIn.Init();

            // The mask and pattern boxes are set through Text rather than bound, because
            // ModulateRACHRACC parses them with base 16 at send time. Convert with base 16 accepts
            // the 0x prefix, so "0x0" parses to 0.
            txbACLCMaskIHi.Text = "0x0";
            txbACLCMaskILo.Text = "0x0";
            txbACLCMaskQHi.Text = "0x0";
            txbACLCMaskQLo.Text = "0x0";
            txbACTxPattern.Text = "0xaaaaaaaa";

            // The remaining access parameters bind to RACCIn, so only the five hex fields need
            // copying at click time.
            txbAccessCycleDuration.DataContext = this.RACCIn;
            txbOpenLoopAdjust.DataContext = this.RACCIn;
            txbProbeinitialAdjust.DataContext = this.RACCIn;
            txbProbeNumStep.DataContext = this.RACCIn;
            txbPowerStep.DataContext = this.RACCIn;
            txbPreambleLength.DataContext = this.RACCIn;

            this.DemodulateFLIn = new DemodulateFLIn();
            this.DemodulateFLIn.Init();

            // All five forward-link controls share DemodulateFLIn. The three lock and RAB combos
            // are copied into it separately in DemodulateFLFLC.
            txbDRCValue.DataContext = this.DemodulateFLIn;
            txbDRCCover.DataContext = this.DemodulateFLIn;
            chkARQEnableFLC.DataContext = this.DemodulateFLIn;
            txbMACIndexFLC.DataContext = this.DemodulateFLIn;
            txbRABOffsetFLC.DataContext = this.DemodulateFLIn;

            DRCLockPrd = new QComboBoxViewModel();
            DRCLockPrd.SetComboBoxDataContext<Constants.EVDO_DRC_LOCK_PERIOD>();
            cmbDRCLockPrd.DataContext = DRCLockPrd;

            DRCLockLen = new QComboBoxViewModel();
            DRCLockLen.SetComboBoxDataContext<Constants.EVDO_DRC_LOCK_LENGTH>();
            cmbDRCLockLen.DataContext = DRCLockLen;

            RABLength = new QComboBoxViewModel();
            RABLength.SetComboBoxDataContext<Constants.EVDO_RAB_LENGTH>();
            cmbRABLength.DataContext = RABLength;

            // Init precedes binding, so the sixteen bound RTCC controls start from the initialized
            // values.
            this.RTCCIn = new RTCCIn();
            this.RTCCIn.Init();

            txbAckGain.DataContext = this.RTCCIn;
            txbDataOffsetNom.DataContext = this.RTCCIn;
            txbDataOffset9K6.DataContext = this.RTCCIn;
            txbDataOffset19K2.DataContext = this.RTCCIn;
            txbDataOffset38K4.DataContext = this.RTCCIn;
            txbDataOffset76K8.DataContext = this.RTCCIn;
            txbDRCValueRTCC.DataContext = this.RTCCIn;
            txbDRCCoverRTCC.DataContext = this.RTCCIn;
            txbDRCGain.DataContext = this.RTCCIn;
            txbDRCLength.DataContext = this.RTCCIn;
            chkEnableDRCGating.DataContext = this.RTCCIn;
            txbFrameOffset.DataContext = this.RTCCIn;
            chkRPCEnable.DataContext = this.RTCCIn;
            txbRPCStep.DataContext = this.RTCCIn;
            txbRRI.DataContext = this.RTCCIn;

            // These six hex boxes are read back with base 16 in ModulateRACH. "0xff" in the
            // duty-cycle box parses to byte 255, while "0x100" would overflow a byte and be logged
            // as a failure by the catch block.
            txbRTCLCMaskIHi.Text = "0x0";
            txbRTCLCMaskILo.Text = "0x0";
            txbRTCLCMaskQHi.Text = "0x0";
            txbRTCLCMaskQLo.Text = "0x0";
            txbRTCTxPattern.Text = "0xaaaaaaaa";
            txbRTCTxDutyCycle.Text = "0xff";

            // This offset box is bound to RTCCIn like the other data offsets, even though it is
            // set after the hex text defaults.
            txbDataOffset153K6.DataContext = this.RTCCIn;

            AckMode = new QComboBoxViewModel();
            AckMode.SetComboBoxDataContext<Constants.EVDO_MAC_ACK_Mode_Enum>();
            cmbAckMode.DataContext = AckMode;

            // No Init here. The two check boxes bound below are the only inputs Configure sends.
            this.ConfigureIn = new ConfigureIn();

            chkShortPacketEnable.DataContext = this.ConfigureIn;
            chkMultiUserPktEnable.DataContext = this.ConfigureIn;

            // Init precedes the hex defaults and the bindings for the Rev A access group.
            this.ModulateRACHIn = new ModulateRACHIn();
            this.ModulateRACHIn.Init();

            // These Rev A access defaults differ from the Rev 0 ones above. Parsed with base 16,
            // "0x3ff" gives 1023, "0x3fe" gives 1022 and "0x1" gives 1.
            txbACLCMaskIHiRACC.Text = "0x3ff";
            txbACLCMaskILoRACC.Text = "0x0";
            txbACLCMaskQHiRACC.Text = "0x3fe";
            txbACLCMaskQLoRACC.Text = "0x1";
            txbACTxPatternRACC.Text = "0xaaaaaaaa";

            txbAccessCycleDurationRACC.DataContext = this.ModulateRACHIn;
            txbOpenLoopAdjustRACC.DataContext = this.ModulateRACHIn;
            txbProbeinitialAdjustRACC.DataContext = this.ModulateRACHIn;
            txbProbeNumStepRACC.DataContext = this.ModulateRACHIn;
            txbPowerStepRACC.DataContext = this.ModulateRACHIn;
            txbPreambleLengthRACC.DataContext = this.ModulateRACHIn;
            // The access offset binds to the same ModulateRACHIn as the other RACC boxes. The
            // enhanced-access check box is attached to it later in the constructor.
            txbAccessOffset.DataContext = this.ModulateRACHIn;

            // The three Rev A access combos are copied into ModulateRACHIn by ModulateRACHRevA.
            // The sector and terminal rate combos share one enum but have separate view models.
            PreambleLengthSlots = new QComboBoxViewModel();
            PreambleLengthSlots.SetComboBoxDataContext<Constants.EVDO_REVA_PREAMBLE_LENGTH>();
            cmbPreambleLengthSlots.DataContext = PreambleLengthSlots;

            SectorAccessRateMax = new QComboBoxViewModel();
            SectorAccessRateMax.SetComboBoxDataContext<Constants.EVDO_REVA_ACCESS_RATE>();
            cmbSectorAccessRateMax.DataContext = SectorAccessRateMax;

            TrmnlAccessRateMax = new QComboBoxViewModel();
            TrmnlAccessRateMax.SetComboBoxDataContext<Constants.EVDO_REVA_ACCESS_RATE>();
            cmbTrmnlAccessRateMax.DataContext = TrmnlAccessRateMax;

            // Init precedes binding for the eighteen Rev A reverse-traffic controls below.
            this.ModulateRTCHIn = new ModulateRTCHIn();
            this.ModulateRTCHIn.Init();

            txbRevbDRCValueRTCC.DataContext = this.ModulateRTCHIn;
            txbRevbDRCCoverRTCC.DataContext = this.ModulateRTCHIn;
            chkEnableDRCGatingRTCC.DataContext = this.ModulateRTCHIn;
            txbDSCGain.DataContext = this.ModulateRTCHIn;
            txbFrameOffsetRTCC.DataContext = this.ModulateRTCHIn;
            chkRPCEnableRTCC.DataContext = this.ModulateRTCHIn;
            txbRRIPayload.DataContext = this.ModulateRTCHIn;
            txbGainTransitionPoint.DataContext = this.ModulateRTCHIn;
            txbT2PPreTransition.DataContext = this.ModulateRTCHIn;
            txbT2PPostTransition.DataContext = this.ModulateRTCHIn;
            txbAuxPilotMinPayload.DataContext = this.ModulateRTCHIn;
            txbAuxPilotChanGain.DataContext = this.ModulateRTCHIn;
            txbRRICHPreTransistion.DataContext = this.ModulateRTCHIn;
            txbRRICHPostTransistion.DataContext = this.ModulateRTCHIn;
            txbDRCCHGain.DataContext = this.ModulateRTCHIn;
            txbDSCValue.DataContext = this.ModulateRTCHIn;
            txbDSCLength.DataContext = this.ModulateRTCHIn;
            txbACKCHGain.DataContext = this.ModulateRTCHIn;


            // These five combos feed ModulateRTCHIn's DRC length, RPC step, capacity, ARQ mode and
            // ack mode in ModulateRTCH.
            DRCLength = new QComboBoxViewModel();
            DRCLength.SetComboBoxDataContext<Constants.EVDO_REVA_DRC_LENGTH>();
            cmbDRCLength.DataContext = DRCLength;

            RPCStep = new QComboBoxViewModel();
            RPCStep.SetComboBoxDataContext<Constants.EVDO_REVA_RPC_STEP>();
            cmbRPCStep.DataContext = RPCStep;

            HiCapLoLatency = new QComboBoxViewModel();
            HiCapLoLatency.SetComboBoxDataContext<Constants.EVDO_REVA_CAPACITY>();
            cmbHiCapLoLatency.DataContext = HiCapLoLatency;

            ARQMode = new QComboBoxViewModel();
            ARQMode.SetComboBoxDataContext<Constants.EVDO_REVA_ARQ_MODE>();
            cmbARQMode.DataContext = ARQMode;

            // This view model is stored as RTCCACKMode but drives cmbACKMode. Its enum type
            // differs from the one AckMode uses.
            RTCCACKMode = new QComboBoxViewModel();
            RTCCACKMode.SetComboBoxDataContext<Constants.EVDO_ACK_Mode_Enum>();
            cmbACKMode.DataContext = RTCCACKMode;

            // Init precedes binding for the six Rev A forward-link controls.
            this.RevADemodulateFLIn = new RevADemodulateFLIn();
            this.RevADemodulateFLIn.Init();

            txbDRCValueFLC.DataContext = this.RevADemodulateFLIn;
            txbDRCCoverFLC.DataContext = this.RevADemodulateFLIn;
            txbRevbDSCValueFLC.DataContext = this.RevADemodulateFLIn;
            chkRevbARQEnableFLC.DataContext = this.RevADemodulateFLIn;
            txbRevbMACIndexFLC.DataContext = this.RevADemodulateFLIn;
            txbRevbRABOffsetFLC.DataContext = this.RevADemodulateFLIn;

            DRCLockPrdFLC = new QComboBoxViewModel();
            DRCLockPrdFLC.SetComboBoxDataContext<Constants.EVDO_DRC_LOCK_PERIOD>();
            cmbDRCLockPrdFLC.DataContext = DRCLockPrdFLC;

            // Uses the FLC variant of the lock-length enum, unlike DRCLockLen, and is attached to
            // cmbDRCLockLength.
            DRCLockLenFLC = new QComboBoxViewModel();
            DRCLockLenFLC.SetComboBoxDataContext<Constants.EVDO_DRC_LOCK_LENGTH_FLC>();
            cmbDRCLockLength.DataContext = DRCLockLenFLC;

            RABLengthFLC = new QComboBoxViewModel();
            RABLengthFLC.SetComboBoxDataContext<Constants.EVDO_RAB_LENGTH>();
            cmbRABLengthFLC.DataContext = RABLengthFLC;

            // Hex boxes for ModulateRTCH. They are parsed with base 16, so "0xaaaaaaaa" must fit
            // in a UInt32, which it does at eight hex digits.
            txbRTCTxPtn.Text = "0xaaaaaaaa";
            txbLCMICHANHi.Text = "0x0";
            txbLCMICHANLow.Text = "0x0";
            txbLCMQCHANHi.Text = "0x0";
            txbLCMQCHANLow.Text = "0x0";


            // Binds to the same ModulateRACHIn instance as the other RACC controls, so its value
            // travels with the Rev A access command.
            chkEnhancedAccessEnable.DataContext = this.ModulateRACHIn;

            // Selections are applied only after every combo is filled and bound. The same strings
            // reappear in LoadSystemConfiguration and in both restore handlers, so changing a
            // default means changing each copy.
            SetNsDynRange.ValueSelected = "1";
            SetNsTc.ValueSelected = "-73";
            PilotChannelBandClass.ValueSelected = "0";
            PilotAcquireMode.ValueSelected = "0";
            HardHandoffBandClass.ValueSelected = "0";

            // These selections are strings that match item values from the combo's enum. A value
            // absent from the list leaves the view model holding a string the send methods may not
            // parse.
            ReversePowerType.ValueSelected = "1";
            DRCLockPrd.ValueSelected = "1";
            DRCLockLen.ValueSelected = "1";
            RABLength.ValueSelected = "0";
            AckMode.ValueSelected = "2";
            PreambleLengthSlots.ValueSelected = "1";
            SectorAccessRateMax.ValueSelected = "0";
            TrmnlAccessRateMax.ValueSelected = "0";
            DRCLength.ValueSelected = "0";
            RPCStep.ValueSelected = "1";
            HiCapLoLatency.ValueSelected = "0";
            ARQMode.ValueSelected = "0";
            DRCLockPrdFLC.ValueSelected = "1";
            RTCCACKMode.ValueSelected = "3";
            DRCLockLenFLC.ValueSelected = "1";
            RABLengthFLC.ValueSelected = "0";
}
    /// <summary>
    /// Button handlers only forward to a method that does the work. This keeps each command path
    /// callable without a click event.
    /// </summary>
    private void evdo_Ns_Start_NS_Click(object sender, RoutedEventArgs e)
        {
            StartNS();
        }

        private void evdo_Ns_Stop_NS_Click(object sender, RoutedEventArgs e)
        {
            StopNS();
        }

        /// <summary>
        /// Parses the two combos into StartNSIn and then calls the target. Every outcome, success
        /// or otherwise, is reported only through the log.
        /// </summary>
        private void StartNS()
        {
            // Parsing errors, overflow and target exceptions are all handled by the catch below,
            // so a click never throws past this method unless logging itself fails.
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // Conversions happen before the call, so a bad selection throws here and no SEND
                // line is logged. An example is an unparsable string, which raises
                // FormatException.
                this.StartNSIn.NsDynRange = Convert.ToByte(SetNsDynRange.ToString());
                this.StartNSIn.NsTc = Convert.ToDouble(SetNsTc.ToString());

                // The command name comes from the button's Tag. The input pair is the sorted list
                // built from StartNSIn at call time, after the two assignments above, plus the
                // object itself. No output pair is passed.
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnStartNS.Tag.ToString(), ref outCommandString,
                    ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.StartNSIn), StartNSIn, null, null);

                // Logged before the result check, so a SEND line appears even when the target does
                // not return success.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                // Only a return of 1 counts as success. Any other byte, including the initial 0,
                // falls to the Failed line.
                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    // The trailing "()" marks a non-success return. The catch block's Failed line
                    // omits it, which lets the log distinguish a bad return from an exception.
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnStartNS.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                // The failure line is always logged. The exception text is added only when
                // ex.Source equals the command-center string, so other exceptions leave just the
                // command name in the log.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnStartNS.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Sends a command with no input object and uses the same logging pattern as StartNS.
        /// </summary>
        private void StopNS()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // Uses the CallAPI overload that takes only the command and the two ref strings,
                // so no parameters go with this command.
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnStopNS.Tag.ToString(), ref outCommandString,
                    ref responseString);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnStopNS.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnStopNS.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Each acquire button forwards to its own method, which follows the same send, log and
        /// catch pattern.
        /// </summary>
        private void hdr_Ns_Acquire_Pilot_Channel_Click(object sender, RoutedEventArgs e)
        {
            AcquirePilotChannel();
        }

        /// <summary>
        /// Copies the two combo selections into AcquirePilotChannelIn. The channel and diversity
        /// values already sit there through binding.
        /// </summary>
        private void AcquirePilotChannel()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // Band class and mode are parsed as UInt32. A negative string such as "-1" would
                // raise OverflowException and be logged by the catch block.
                this.AcquirePilotChannelIn.PilotBandClass = Convert.ToUInt32(PilotChannelBandClass.ToString());
                this.AcquirePilotChannelIn.PilotAcquireMode = Convert.ToUInt32(PilotAcquireMode.ToString());

                // The same instance bound to the channel box and diversity check box is sent, so
                // whatever those bindings last wrote is included.
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnAcquirePilotChannel.Tag.ToString(), ref outCommandString,
                    ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.AcquirePilotChannelIn), AcquirePilotChannelIn, null, null);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnAcquirePilotChannel.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnAcquirePilotChannel.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void hdr_Ns_Acquire_System_Time_Click(object sender, RoutedEventArgs e)
        {
            AcquireSystemTime();
        }

        /// <summary>
        /// Parameterless command: only the Tag name is sent, with no input or output object.
        /// </summary>
        private void AcquireSystemTime()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // As in StopNS, the short overload is used, so outCommandString and responseString
                // are the only data returned.
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnAcquireSystemTime.Tag.ToString(), ref outCommandString,
                    ref responseString);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnAcquireSystemTime.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnAcquireSystemTime.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void hdr_Ns_Measurement_logs_Click(object sender, RoutedEventArgs e)
        {
            MeasurementLogs();
        }

        /// <summary>
        /// Enables measurement logs with a parameterless call. Failure handling matches the other
        /// commands.
        /// </summary>
        private void MeasurementLogs()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // The command name is read from btnEnableMeasurementLogs' Tag, whichever control
                // raised the click.
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnEnableMeasurementLogs.Tag.ToString(), ref outCommandString,
                    ref responseString);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnEnableMeasurementLogs.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnEnableMeasurementLogs.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void btnDemodulate_Click(object sender, RoutedEventArgs e)
        {
            Demodulate();
        }

        /// <summary>
        /// Sends DemodulateIn exactly as its six bound controls left it. No combo value is copied
        /// here, unlike DemodulateFLFLC.
        /// </summary>
        private void Demodulate()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // The sorted list and the object are both passed, so the command's parameters come
                // from the bound values at click time.
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnDemodulate.Tag.ToString(), ref outCommandString,
                    ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.DemodulateIn), DemodulateIn, null, null);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnDemodulate.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnDemodulate.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void btnDeassignAllChannels_Click(object sender, RoutedEventArgs e)      //////////////////// System Configuration /////////////////////////
        {
            DeassignAllChannels();
        }

        /// <summary>
        /// Parameterless command; only the button's Tag name reaches the target.
        /// </summary>
        private void DeassignAllChannels()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnDeassignAllChannels.Tag.ToString(), ref outCommandString,
                    ref responseString);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnDeassignAllChannels.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnDeassignAllChannels.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void btnLoad_Click(object sender, RoutedEventArgs e)       //////////////////// System Loading /////////////////////////
        {
            LoadSystemConfiguration();
        }

        /// <summary>
        /// Makes no target call. It reinitializes two input objects and reapplies six default combo
        /// selections, matching the first six the constructor sets.
        /// </summary>
        private void LoadSystemConfiguration()
        {
            // Reinitialized first; DemodulateIn's bound controls reflect its values only as far as
            // its bindings update them.
            this.DemodulateIn.Init();

            // These strings must stay equal to the constructor defaults so that Load and a fresh
            // panel show the same state.
            SetNsDynRange.ValueSelected = "1";
            SetNsTc.ValueSelected = "-73";
            PilotChannelBandClass.ValueSelected = "0";
            PilotAcquireMode.ValueSelected = "0";
            HardHandoffBandClass.ValueSelected = "0";

            ReversePowerType.ValueSelected = "1";

            // Reinitialized last, after the band-class and mode selections. Those selections are
            // copied into it again only when AcquirePilotChannel runs.
            this.AcquirePilotChannelIn.Init();
        }

        private void btnHardHandoffExecute_Click(object sender, RoutedEventArgs e)
        {
            HardHandoffExecute();
        }

        /// <summary>
        /// Rereads the band combo, channel box and RPC check box directly and overwrites the bound
        /// fields before sending.
        /// </summary>
        private void HardHandoffExecute()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // The band string is parsed as UInt32. It is assigned before the channel because a
                // channel parse error aborts the rest of the method.
                this.HardHandoffExecuteIn.BandClass = Convert.ToUInt32(HardHandoffBandClass.ToString());
                // Parsed as UInt16, so "70000" raises OverflowException and an empty box raises
                // FormatException. Both are logged as failures with no SEND line.
                this.HardHandoffExecuteIn.Channel = Convert.ToUInt16(txbHardHandoffChannel.Text);
                // IsChecked is a nullable bool. Through Convert.ToByte(object), true gives 1,
                // false gives 0 and null gives 0.
                this.HardHandoffExecuteIn.RPCEnable = Convert.ToByte(chkHardHandoffRpcEnable.IsChecked);

                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnHardHandoffExecute.Tag.ToString(), ref outCommandString,
                    ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.HardHandoffExecuteIn), HardHandoffExecuteIn, null, null);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHardHandoffExecute.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHardHandoffExecute.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void btnReversePower_Click(object sender, RoutedEventArgs e)
        {
            ReversePower();
        }

        /// <summary>
        /// Sets the power type from the combo and, if the dB10 box has text, the DB10 field, then
        /// sends ReversePowerIn.
        /// </summary>
        private void ReversePower()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // The power type is parsed as a byte; the default selection "1" gives 1.
                ReversePowerIn.PowerType = Convert.ToByte(ReversePowerType.ToString());

                // An empty box skips the assignment, so DB10 keeps the previous click's value, or
                // its initial value on the first click.
                if (txbReversePowerdB10.Text != "")
                {
                    // Parsed as UInt32, so "-5" raises OverflowException and "abc" raises
                    // FormatException; the catch block logs either as a failure.
                    ReversePowerIn.DB10 = Convert.ToUInt32(txbReversePowerdB10.Text);
                }

                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnReversePower.Tag.ToString(), ref outCommandString,
                    ref responseString, CommandObjectParser.GetSortedListFromCommandObject(ReversePowerIn), ReversePowerIn, null, null);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnReversePower.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnReversePower.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void btnGetFWDStat_Click(object sender, RoutedEventArgs e)
        {
            GetFWDStat();
        }

        /// <summary>
        /// Queries forward-link statistics. Nothing is sent as input, and FWDStatOut is handed over
        /// as the output pair.
        /// </summary>
        private void GetFWDStat()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // Input arguments are null. The output sorted list and FWDStatOut occupy the last
                // two slots, and the three statistic text blocks are bound to that same object.
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnGetFWDStat.Tag.ToString(), ref outCommandString,
                    ref responseString, null, null, CommandObjectParser.GetSortedListFromCommandObject(this.FWDStatOut), this.FWDStatOut);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnGetFWDStat.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnGetFWDStat.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void btnRxLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupRxLevel();
        }

        /// <summary>
        /// Sends the chosen receive chain and receives the level into RxLevelOut, so this is the
        /// only command here that passes both input and output pairs.
        /// </summary>
        private void SetupRxLevel()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // The chain selection is parsed as a byte. A non-numeric selection throws before
                // the call and is logged as a failure.
                RxLevelIn.RxLevelChain = Convert.ToByte(RxLevelChain.ToString());

                // The input pair is RxLevelIn and the output pair is RxLevelOut, whose AGC and
                // dB10 text blocks show its fields.
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnRxLevel.Tag.ToString(), ref outCommandString,
                    ref responseString, CommandObjectParser.GetSortedListFromCommandObject(RxLevelIn), RxLevelIn, CommandObjectParser.GetSortedListFromCommandObject(RxLevelOut), RxLevelOut);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRxLevel.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRxLevel.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void btnModulateRTCH_Click(object sender, RoutedEventArgs e)       //////////////////// RTC Configuration/////////////////////////
        {
            ModulateRACH(btnModulateRTCH.Tag.ToString());
        }
        /// <summary>
        /// Shared by the RTCH button and the change-DRC button. Only the command name differs
        /// between them; both send the same RTCCIn built from the same controls.
        /// </summary>
        private void ModulateRACH(string command)
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // The five UInt32 fields are parsed from hex text with base 16. "0x0" gives 0, and
                // "0xaaaaaaaa" fits because it has eight hex digits.
                this.RTCCIn.RTCLC_MASK_I_HI = Convert.ToUInt32(txbRTCLCMaskIHi.Text, 16);
                this.RTCCIn.RTCLC_MASK_I_LO = Convert.ToUInt32(txbRTCLCMaskILo.Text, 16);
                this.RTCCIn.RTCLC_MASK_Q_HI = Convert.ToUInt32(txbRTCLCMaskQHi.Text, 16);
                this.RTCCIn.RTCLC_MASK_Q_LO = Convert.ToUInt32(txbRTCLCMaskQLo.Text, 16);
                this.RTCCIn.RTC_TXPATTERN = Convert.ToUInt32(txbRTCTxPattern.Text, 16);
                // The duty cycle is parsed as a byte with base 16, so only "0x0" through "0xff"
                // are accepted. "0x100" overflows and is logged by the catch block.
                this.RTCCIn.RTC_TXDUTY_CYCLE = Convert.ToByte(txbRTCTxDutyCycle.Text, 16);
                // The ack mode comes from the AckMode combo; its default "2" becomes byte 2.
                this.RTCCIn.ACKMODE = Convert.ToByte(AckMode.ToString());

                // Uses the command argument rather than a button's Tag, so the log lines below
                // name whichever command the caller passed.
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref outCommandString,
                    ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.RTCCIn), RTCCIn, null, null);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + command + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + command);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Passes its own Tag to ModulateRACH, which sends the same RTCCIn as the RTCH button.
        /// </summary>
        private void btnChangeDRC_Click(object sender, RoutedEventArgs e)     ////////////////////////////// Change DRC Data Rate //////////////
        {
            ModulateRACH(btnChangeDRC.Tag.ToString());
        }

        private void btnConfigure_Click(object sender, RoutedEventArgs e)
        {
            Configure();
        }

        /// <summary>
        /// Sends ConfigureIn, whose only inputs are the short-packet and multi-user check boxes
        /// bound in the constructor.
        /// </summary>
        private void Configure()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // No field is copied at click time, so the command carries the bound check-box
                // values as they stand.
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnConfigure.Tag.ToString(), ref outCommandString,
                    ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.ConfigureIn), ConfigureIn, null, null);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnConfigure.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnConfigure.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Does its work inline. It copies the three FLC combos into RevADemodulateFLIn and sends
        /// it under btnDemodulateFL's Tag.
        /// </summary>
        private void btnDemodulateFL_Click(object sender, RoutedEventArgs e)  ////////////////////////////// Forward Link Configuration /////////////////////////
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // Lock period, lock length and RAB length are parsed as bytes from the FLC combos.
                // With the defaults, "1", "1" and "0" give 1, 1 and 0.
                this.RevADemodulateFLIn.DRC_Lockperiod = Convert.ToByte(DRCLockPrdFLC.ToString());
                this.RevADemodulateFLIn.DRC_Locklength = Convert.ToByte(DRCLockLenFLC.ToString());
                this.RevADemodulateFLIn.RAB_Length = Convert.ToByte(RABLengthFLC.ToString());

                // Sends RevADemodulateFLIn. Its other fields come from the six Rev A forward-link
                // controls bound in the constructor.
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnDemodulateFL.Tag.ToString(), ref outCommandString,
                    ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.RevADemodulateFLIn), RevADemodulateFLIn, null, null);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnDemodulateFL.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnDemodulateFL.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void btnEnableNS_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnModulateRACH_Click_1(object sender, RoutedEventArgs e)
        {
        }

        private void btnRev0ModulateRACH_Click(object sender, RoutedEventArgs e)       //////////////////// RACH Configuration/////////////////////////
        {
            ModulateRACHRACC();
        }

        /// <summary>
        /// Copies the Rev 0 access hex boxes into RACCIn and sends it. The remaining access
        /// parameters come from the bound text boxes.
        /// </summary>
        private void ModulateRACHRACC()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // Each mask half and the pattern are parsed with base 16. A box holding text with
                // no hex digits raises FormatException and stops the send.
                this.RACCIn.ACLC_MASK_I_HI = Convert.ToUInt32(txbACLCMaskIHi.Text, 16);
                this.RACCIn.ACLC_MASK_I_LO = Convert.ToUInt32(txbACLCMaskILo.Text, 16);
                this.RACCIn.ACLC_MASK_Q_HI = Convert.ToUInt32(txbACLCMaskQHi.Text, 16);
                this.RACCIn.ACLC_MASK_Q_LO = Convert.ToUInt32(txbACLCMaskQLo.Text, 16);
                this.RACCIn.AC_TXPATTERN = Convert.ToUInt32(txbACTxPattern.Text, 16);

                // The command name comes from btnRev0ModulateRACH's Tag, and RACCIn is passed as
                // both the sorted list and the object.
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnRev0ModulateRACH.Tag.ToString(), ref outCommandString,
                    ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.RACCIn), RACCIn, null, null);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRev0ModulateRACH.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRev0ModulateRACH.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void btnDemodulateFLFLC_Click(object sender, RoutedEventArgs e)  ////////////////////////////// Forward Link Configuration /////////////////////////
        {
            DemodulateFLFLC();
        }

        /// <summary>
        /// Copies the non-FLC lock and RAB combos into DemodulateFLIn, then sends it under
        /// btnDemodulateFLFLC's Tag.
        /// </summary>
        private void DemodulateFLFLC()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // These three combos are distinct from the FLC ones used in btnDemodulateFL_Click,
                // so the two forward-link commands keep separate selections.
                this.DemodulateFLIn.DRC_Lockperiod = Convert.ToByte(DRCLockPrd.ToString());
                this.DemodulateFLIn.DRC_Locklength = Convert.ToByte(DRCLockLen.ToString());
                this.DemodulateFLIn.RAB_Length = Convert.ToByte(RABLength.ToString());

                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnDemodulateFLFLC.Tag.ToString(), ref outCommandString,
                    ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.DemodulateFLIn), DemodulateFLIn, null, null);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnDemodulateFLFLC.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnDemodulateFLFLC.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void btnRevbModulateRTCH_Click(object sender, RoutedEventArgs e)       //////////////////// RTC Configuration/////////////////////////
        {
            ModulateRTCH();
        }

        /// <summary>
        /// Copies five combo selections and five hex boxes into ModulateRTCHIn and sends it.
        /// </summary>
        private void ModulateRTCH()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // All five combo values are parsed as bytes. With the defaults "0", "1", "0", "0"
                // and "3", the fields become 0, 1, 0, 0 and 3.
                this.ModulateRTCHIn.DRC_Length = Convert.ToByte(DRCLength.ToString());
                this.ModulateRTCHIn.RPC_Step = Convert.ToByte(RPCStep.ToString());
                this.ModulateRTCHIn.HiCapLoLatency = Convert.ToByte(HiCapLoLatency.ToString());
                this.ModulateRTCHIn.ARQ_Mode = Convert.ToByte(ARQMode.ToString());
                this.ModulateRTCHIn.AckMode = Convert.ToByte(RTCCACKMode.ToString());

                // The pattern and the four long-code mask halves are parsed with base 16 into
                // UInt32. "0xaaaaaaaa" gives 2863311530.
                this.ModulateRTCHIn.RTC_TxPattern = Convert.ToUInt32(txbRTCTxPtn.Text, 16);
                this.ModulateRTCHIn.LCM_I_CHAN_HI = Convert.ToUInt32(txbLCMICHANHi.Text, 16);
                this.ModulateRTCHIn.LCM_I_CHAN_LOW = Convert.ToUInt32(txbLCMICHANLow.Text, 16);
                this.ModulateRTCHIn.LCM_Q_CHAN_HI = Convert.ToUInt32(txbLCMQCHANHi.Text, 16);
                this.ModulateRTCHIn.LCM_Q_CHAN_LOW = Convert.ToUInt32(txbLCMQCHANLow.Text, 16);

                // The command name is read from btnRevAModulateRTCH's Tag, even though
                // btnRevbModulateRTCH_Click is the handler that calls this method.
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnRevAModulateRTCH.Tag.ToString(), ref outCommandString,
                    ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.ModulateRTCHIn), ModulateRTCHIn, null, null);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRevAModulateRTCH.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRevAModulateRTCH.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void btnRevAModulateRACH_Click(object sender, RoutedEventArgs e)       //////////////////// RACH Configuration/////////////////////////
        {
            ModulateRACHRevA();
        }

        /// <summary>
        /// Copies the three Rev A access combos and five hex boxes into ModulateRACHIn, then sends
        /// it.
        /// </summary>
        private void ModulateRACHRevA()
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // Preamble length and the sector and terminal rate limits are parsed as bytes;
                // with the defaults "1", "0" and "0", the fields become 1, 0 and 0.
                this.ModulateRACHIn.PreambleLengthSlots = Convert.ToByte(PreambleLengthSlots.ToString());
                this.ModulateRACHIn.SectorAccessRateMax = Convert.ToByte(SectorAccessRateMax.ToString());
                this.ModulateRACHIn.TrmnlAccessRateMax = Convert.ToByte(TrmnlAccessRateMax.ToString());

                // The Rev A hex defaults parse as "0x3ff" to 1023, "0x0" to 0, "0x3fe" to 1022,
                // "0x1" to 1 and "0xaaaaaaaa" to 2863311530.
                this.ModulateRACHIn.ACLC_MASK_I_HI = Convert.ToUInt32(txbACLCMaskIHiRACC.Text, 16);
                this.ModulateRACHIn.ACLC_MASK_I_LO = Convert.ToUInt32(txbACLCMaskILoRACC.Text, 16);
                this.ModulateRACHIn.ACLC_MASK_Q_HI = Convert.ToUInt32(txbACLCMaskQHiRACC.Text, 16);
                this.ModulateRACHIn.ACLC_MASK_Q_LO = Convert.ToUInt32(txbACLCMaskQLoRACC.Text, 16);
                this.ModulateRACHIn.AC_TXPATTERN = Convert.ToUInt32(txbACTxPatternRACC.Text, 16);

                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnRevAModulateRACH.Tag.ToString(), ref outCommandString,
                    ref responseString, CommandObjectParser.GetSortedListFromCommandObject(this.ModulateRACHIn), ModulateRACHIn, null, null);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRevAModulateRACH.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRevAModulateRACH.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Sends a parameterless command named by btnSet's Tag, with the same logging and catch
        /// pattern as the other commands.
        /// </summary>
        private void btnSet_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte response = 0;
                string outCommandString = string.Empty;
                string responseString = string.Empty;

                // The short CallAPI overload is used, so no input or output object accompanies
                // this command.
                response = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSet.Tag.ToString(), ref outCommandString,
                    ref responseString);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + outCommandString);

                if (response == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSet.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSet.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Resets the Rev A group. It reinitializes its three input objects and reapplies the
        /// eleven Rev A combo defaults from the constructor, without touching any target.
        /// </summary>
        private void btnRestoreDefaultValues_Click(object sender, RoutedEventArgs e)
        {
            // The hex text boxes that feed ModulateRACHIn and ModulateRTCHIn are not rewritten
            // here; the Rev 0 restore handler resets those.
            this.ModulateRACHIn.Init();
            this.ModulateRTCHIn.Init();
            this.RevADemodulateFLIn.Init();

            // These strings must match the constructor's defaults for the same combos, or a
            // restore would differ from a fresh panel.
            PreambleLengthSlots.ValueSelected = "1";
            SectorAccessRateMax.ValueSelected = "0";
            TrmnlAccessRateMax.ValueSelected = "0";
            DRCLength.ValueSelected = "0";
            RPCStep.ValueSelected = "1";
            HiCapLoLatency.ValueSelected = "0";
            ARQMode.ValueSelected = "0";
            DRCLockPrdFLC.ValueSelected = "1";
            RTCCACKMode.ValueSelected = "3";
            DRCLockLenFLC.ValueSelected = "1";
            RABLengthFLC.ValueSelected = "0";
        }

        /// <summary>
        /// Resets the Rev 0 group and also rewrites every hex text box on the panel, including the
        /// Rev A access and RTC boxes.
        /// </summary>
        private void btnRev0RestoreDefaultValues_Click(object sender, RoutedEventArgs e)
        {
            // Reinitializes the three Rev 0 input objects. The text rewrites below cover the hex
            // fields, which are read from Text rather than through binding.
            this.RACCIn.Init();
            this.DemodulateFLIn.Init();
            this.RTCCIn.Init();

            // Rev 0 access and RTC hex defaults, identical to those the constructor sets.
            txbACLCMaskIHi.Text = "0x0";
            txbACLCMaskILo.Text = "0x0";
            txbACLCMaskQHi.Text = "0x0";
            txbACLCMaskQLo.Text = "0x0";
            txbACTxPattern.Text = "0xaaaaaaaa";

            txbRTCLCMaskIHi.Text = "0x0";
            txbRTCLCMaskILo.Text = "0x0";
            txbRTCLCMaskQHi.Text = "0x0";
            txbRTCLCMaskQLo.Text = "0x0";
            txbRTCTxPattern.Text = "0xaaaaaaaa";
            txbRTCTxDutyCycle.Text = "0xff";

            // Rev A access hex defaults, reset here as well. After this handler, "0x3ff" and
            // "0x3fe" are back in the mask boxes.
            txbACLCMaskIHiRACC.Text = "0x3ff";
            txbACLCMaskILoRACC.Text = "0x0";
            txbACLCMaskQHiRACC.Text = "0x3fe";
            txbACLCMaskQLoRACC.Text = "0x1";
            txbACTxPatternRACC.Text = "0xaaaaaaaa";

            // Rev A reverse-traffic hex boxes, also reset by this handler.
            txbRTCTxPtn.Text = "0xaaaaaaaa";
            txbLCMICHANHi.Text = "0x0";
            txbLCMICHANLow.Text = "0x0";
            txbLCMQCHANHi.Text = "0x0";
            txbLCMQCHANLow.Text = "0x0";

            // Restores the four Rev 0 combo defaults: lock period 1, lock length 1, RAB length 0
            // and ack mode 2.
            DRCLockPrd.ValueSelected = "1";
            DRCLockLen.ValueSelected = "1";
            RABLength.ValueSelected = "0";
            AckMode.ValueSelected = "2";
        }
}
}
