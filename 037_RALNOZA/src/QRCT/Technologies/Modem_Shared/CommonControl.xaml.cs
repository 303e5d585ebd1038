/*
 * Hosts a set of test-mode controls for a modem: each button switches the target into a mode ID
 * and then sends one named command through TargetFactory.Target.MSMMDMTarget.CallAPI. The
 * constructor creates the in and out command objects and combo view models and sets them as
 * DataContext on the text boxes and text blocks, so values typed by the user and values the target
 * returns live in those shared objects. Click handlers either read the bound input objects
 * directly or first copy a combo selection into an unbound input object, then log the exchange.
 * Each command's request, reply and failure text goes to the log area through InitiateMessageSend,
 * which forwards to whatever delegate the host assigned to MessageSendDelegate. Every handler sets
 * the mode ID before its command, and the UL channel handler makes a second call that turns the
 * channel into frequencies.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using FTMSetModeID = RALNOZA.QRCT.Technologies.Cellular.Common.FTMSetModeID;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    public partial class CommonControl : System.Windows.Controls.UserControl
    {

        /// <summary>
        /// Builds every command object and view model before any click can happen, so the handlers
        /// can use them without null checks. Output objects get Init() before binding, so their
        /// text blocks start from an initialised state rather than an untouched instance.
        /// </summary>
        public CommonControl()
        {
            InitializeComponent();
            // Mode-setting helper shared by all handlers; each click calls it before its own
            // command.
            FTMSetModeID = new FTMSetModeID();

            // Setting DataContext lets the element's bindings resolve against this object, so what
            // the user types into the NS box lands in NSIn, which btnSetNS_Click later serialises.
            NSIn = new NSIn();
            txbNSValue.DataContext = NSIn;

            TxPowerIn = new TxPowerIn();
            chkEnable.DataContext = TxPowerIn;
            txbTxPower.DataContext = TxPowerIn;

            // The primary LNA pair: the expected DL level comes in through LNAStateIn, and the LNA
            // state the target returns is written into LNAStateOut and shown in tblLNAState.
            LNAStateIn = new LNAStateIn();
            txbExpectedDLLevel.DataContext = LNAStateIn;
            LNAStateOut = new LNAStateOut();
            LNAStateOut.Init();
            tblLNAState.DataContext = LNAStateOut;

            // A separate LNA pair for the secondary path, so primary and secondary readings never
            // overwrite each other.
            SecondaryLNAStateIn = new LNAStateIn();
            SecondaryLNAStateOut = new LNAStateOut();
            SecondaryLNAStateOut.Init();
            txbSecondaryExpectedDLLevel.DataContext = SecondaryLNAStateIn;
            tblSecondaryLNAState.DataContext = SecondaryLNAStateOut;

            // One RxLevelOut feeds two text blocks, the AGC value and the dB10 value, so a single
            // Rx level call refreshes both.
            RxLevelOut = new RxLevelOut();
            RxLevelOut.Init();
            tblRxLevelAgc.DataContext = RxLevelOut;
            tblRxLeveldB10.DataContext = RxLevelOut;

            SecondaryRxLevelOut = new RxLevelOut();
            SecondaryRxLevelOut.Init();
            tblSecondaryRxLevelAgc.DataContext = SecondaryRxLevelOut;
            tblSecondaryRxLeveldB10.DataContext = SecondaryRxLevelOut;

            // ModulationIn is not bound to any element; btnModulation_Click fills it from the
            // Modulation combo just before sending. The combo items come from the
            // Constants.TxModulation enum.
            ModulationIn = new ModulationIn();
            Modulation = new QComboBoxViewModel();
            Modulation.SetComboBoxDataContext<Constants.TxModulation>();
            cmbModulation.DataContext = Modulation;

            // SecChain lists Constants.TxAction values; ChainIn is filled from it at click time in
            // btnSetSecondaryChain_Click.
            SecChain = new QComboBoxViewModel();
            SecChain.SetComboBoxDataContext<Constants.TxAction>();
            cmbSecChain.DataContext = SecChain;
            ChainIn = new ChainIn();

            // TxWaveformIn supplies the PUSCH and PUCCH RB counts and the PUSCH start RB index
            // through bindings, while its Waveform field is set from the combo on click.
            TxWaveformIn = new TxWaveformIn();
            tblPuschRBS.DataContext = TxWaveformIn;
            tblPucchRBS.DataContext = TxWaveformIn;
            tblPuschStartRBIndex.DataContext = TxWaveformIn;
            Waveform = new QComboBoxViewModel();
            Waveform.SetComboBoxDataContext<Constants.LteTxWaveform>();
            cmbWaveform.DataContext = Waveform;

            // Hands SendMessage to the child FrequencyAdjust control, so its log messages pass
            // through this control's InitiateMessageSend and reach the same host delegate.
            DelegateMessageSend messageSendFromToSubUserControl = SendMessage;
            FrequencyAdjust.MessageSendDelegate = messageSendFromToSubUserControl;

            // Filled by the carrier index command's response and shown as an error code in
            // tblTxCarrierErrorCode.
            CarrierIndexOut = new CarrierIndexOut();
            CarrierIndexOut.Init();
            tblTxCarrierErrorCode.DataContext = CarrierIndexOut;

            // Band and bandwidth combos are populated from their enums; the Tx and Rx bandwidth
            // combos share the Constants.Bandwidth list but keep separate selections.
            RFBand = new QComboBoxViewModel();
            RFBand.SetComboBoxDataContext<Constants.LTERFBand>();
            cmbRFBand.DataContext = RFBand;
            TxBandWidth = new QComboBoxViewModel();
            TxBandWidth.SetComboBoxDataContext<Constants.Bandwidth>();
            cmbTxBandwidth.DataContext = TxBandWidth;
            RxBandWidth = new QComboBoxViewModel();
            RxBandWidth.SetComboBoxDataContext<Constants.Bandwidth>();
            cmbRxBandwidth.DataContext = RxBandWidth;

            // Of these, only ChannelIn and FreqOut get bound below; RFBandIn, BandWidthIn and
            // FreqIn are filled in code from combo selections or from ChannelIn at click time.
            RFBandIn = new RFBandIn();
            BandWidthIn = new BandWidthIn();
            ChannelIn = new ChannelIn();
            FreqIn = new FreqIn();
            FreqOut = new FreqOut();

            // The UL channel the user types is read from ChannelIn, and both the Tx and Rx
            // frequency blocks display the same FreqOut object filled by
            // Helper_CalculateFrequency.
            txbUlChannel.DataContext = ChannelIn;
            tblTxUHF.DataContext = FreqOut;
            tblRxUHF.DataContext = FreqOut;
        }

        #region "MessageSend Implementation Details"
        /// <summary>
        /// Signature that both SendMessage and the host's delegate have to match: area, message
        /// type, and a payload.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);
        /// <summary>
        /// Stored as a plain Delegate and called late-bound, so any delegate whose parameters
        /// accept (ControlArea, string, object) works; one with a different parameter list fails
        /// only when a message is sent, when DynamicInvoke throws.
        /// </summary>
        private Delegate messageSendDelegate;
        /// <summary>
        /// Write-only; the host sets it after construction. Until it is set, every log message from
        /// this control and from FrequencyAdjust is dropped.
        /// </summary>
        public Delegate MessageSendDelegate { set { messageSendDelegate = value; } }

        /// <summary>
        /// Packs the three arguments into an object array in parameter order, because DynamicInvoke
        /// takes its arguments that way.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            Object[] messageData = new Object[] { controlArea, messageType, suppliedData };
            // A null delegate means no host is listening; the message is discarded silently
            // instead of throwing.
            if (messageSendDelegate != null)
            {
                messageSendDelegate.DynamicInvoke(messageData);
            }
        }

        /// <summary>
        /// Bound to DelegateMessageSend in the constructor and given to FrequencyAdjust; it adds
        /// nothing of its own and only forwards to InitiateMessageSend.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, Object suppliedData)
        {
            this.InitiateMessageSend(controlArea, messageType, suppliedData);
        }
        #endregion

        #region Control Properties
        /// <summary>
        /// Integer cast to Constants.QMSL_FTM_MODE_ID in every handler that does not choose its own
        /// mode; the cast does not check that the value is a defined member of the enum.
        /// </summary>
        public int ModeID { get; set; }
        /// <summary>
        /// Compared by exact string in the secondary handlers: "Secondary Cell" and "Secondary
        /// Cell2" choose specific mode IDs and any other value falls back to LTE_RX1. It must be
        /// set before those buttons are clicked, because Equals is called on it.
        /// </summary>
        public string ParentControl { get; set; }
        #endregion

        /// <summary>
        /// Created once in the constructor and reused by every handler.
        /// </summary>
        private FTMSetModeID FTMSetModeID { get; set; }
        /// <summary>
        /// Sends the NS value: sets the mode from ModeID, then issues the command named by the
        /// button's Tag with NSIn as input and no output object.
        /// </summary>
        private void btnSetNS_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte status = 0;
                string txBuffer = string.Empty;
                string rxBuffer = string.Empty;

                // The status from setting the mode is overwritten by the next call without being
                // checked, so the command is sent even if setting the mode failed; the only trace
                // is the logged SEND/REC pair.
                status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref txBuffer, ref rxBuffer);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

                txBuffer = string.Empty;
                rxBuffer = string.Empty;
                // CallAPI takes the command name, ref request and reply buffers, then an input
                // field list with its object, then an output field list with its object. Nulls in
                // the output pair mean the target's reply fills no object.
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                    btnSetNS.Tag.ToString(),
                    ref txBuffer,
                    ref rxBuffer,
                    CommandObjectParser.GetSortedListFromCommandObject(NSIn),
                    NSIn,
                    null,
                    null,
                    false);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
                // A status of 1 counts as success and logs the reply; any other value logs
                // "Failed: " with the command name. The SEND line is logged in both cases.
                if (status == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
                }
                else
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetNS.Tag.ToString());
            }
            catch (Exception qmslException)
            {
                // An exception anywhere in the try block, including setting the mode, ends in the
                // same "Failed:" line as a non-1 status.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetNS.Tag.ToString());
                // The exception text is added to the log only when its Source is
                // "QMSL_CommandCenter"; other exceptions leave just the "Failed:" line.
                if (qmslException.Source.Equals("QMSL_CommandCenter"))
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", qmslException.Message);
            }
        }

        private NSIn NSIn { get; set; }
        private TxPowerIn TxPowerIn { get; set; }
        /// <summary>
        /// Same sequence as the NS handler, with TxPowerIn, bound to the enable check box and the
        /// power text box, as the only input.
        /// </summary>
        private void btnSetTxPower_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte status = 0;
                string txBuffer = string.Empty;
                string rxBuffer = string.Empty;

                status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref txBuffer, ref rxBuffer);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

                txBuffer = string.Empty;
                rxBuffer = string.Empty;
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                    btnSetTxPower.Tag.ToString(),
                    ref txBuffer,
                    ref rxBuffer,
                    CommandObjectParser.GetSortedListFromCommandObject(TxPowerIn),
                    TxPowerIn,
                    null,
                    null,
                    false);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
                if (status == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
                }
                else
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetTxPower.Tag.ToString());
            }
            catch (Exception qmslException)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetTxPower.Tag.ToString());
                if (qmslException.Source.Equals("QMSL_CommandCenter"))
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", qmslException.Message);
            }
        }
        private LNAStateIn LNAStateIn { get; set; }
        private LNAStateOut LNAStateOut { get; set; }
        /// <summary>
        /// Sends the expected DL level and receives the LNA state: LNAStateIn goes in, and the
        /// reply fills LNAStateOut, which tblLNAState displays.
        /// </summary>
        private void btnSetLNAState_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte status = 0;
                string txBuffer = string.Empty;
                string rxBuffer = string.Empty;

                status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref txBuffer, ref rxBuffer);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

                txBuffer = string.Empty;
                rxBuffer = string.Empty;
                // This call passes both an input pair and an output pair, so it sends the bound
                // expected level and writes the returned fields into LNAStateOut.
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                    btnSetLNAState.Tag.ToString(),
                    ref txBuffer,
                    ref rxBuffer,
                    CommandObjectParser.GetSortedListFromCommandObject(LNAStateIn),
                    LNAStateIn,
                    CommandObjectParser.GetSortedListFromCommandObject(LNAStateOut),
                    LNAStateOut,
                    false);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
                if (status == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
                }
                else
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetLNAState.Tag.ToString());
            }
            catch (Exception qmslException)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetLNAState.Tag.ToString());
                if (qmslException.Source.Equals("QMSL_CommandCenter"))
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", qmslException.Message);
            }
        }

        private LNAStateIn SecondaryLNAStateIn { get; set; }
        private LNAStateOut SecondaryLNAStateOut { get; set; }
        /// <summary>
        /// The secondary-path counterpart of the LNA state handler. It picks the mode from
        /// ParentControl instead of ModeID and uses the secondary in and out objects, so results
        /// appear in tblSecondaryLNAState.
        /// </summary>
        private void btnSecondarySetLNAState_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte status = 0;
                string txBuffer = string.Empty;
                string rxBuffer = string.Empty;

                // Mode choice by host: for example, ParentControl "Secondary Cell2" selects
                // LTE_C6, "Secondary Cell" selects LTE_C4, and a primary host such as an empty
                // string falls through to LTE_RX1.
                if (ParentControl.Equals("Secondary Cell"))
                {
                    status = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.LTE_C4, ref txBuffer, ref rxBuffer);
                }
                else if (ParentControl.Equals("Secondary Cell2"))
                {
                    status = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.LTE_C6, ref txBuffer, ref rxBuffer);
                }
                else
                {
                    status = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.LTE_RX1, ref txBuffer, ref rxBuffer);
                }
                
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

                txBuffer = string.Empty;
                rxBuffer = string.Empty;
                // The command name is read from btnSetLNAState's Tag; only the mode and the
                // objects passed differ from the primary handler.
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                    btnSetLNAState.Tag.ToString(),
                    ref txBuffer,
                    ref rxBuffer,
                    CommandObjectParser.GetSortedListFromCommandObject(SecondaryLNAStateIn),
                    SecondaryLNAStateIn,
                    CommandObjectParser.GetSortedListFromCommandObject(SecondaryLNAStateOut),
                    SecondaryLNAStateOut,
                    false);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
                if (status == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
                }
                else
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetLNAState.Tag.ToString());
            }
            catch (Exception qmslException)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetLNAState.Tag.ToString());
                if (qmslException.Source.Equals("QMSL_CommandCenter"))
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", qmslException.Message);
            }
        }

        private RxLevelOut RxLevelOut { get; set; }
        /// <summary>
        /// Reads the Rx level with no input. The reply fills RxLevelOut, which refreshes both the
        /// AGC and the dB10 text blocks.
        /// </summary>
        private void btnRxLevel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte status = 0;
                string txBuffer = string.Empty;
                string rxBuffer = string.Empty;

                status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref txBuffer, ref rxBuffer);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

                txBuffer = string.Empty;
                rxBuffer = string.Empty;
                // Null input pair and filled output pair: the command sends no parameters and only
                // the reply is parsed into an object.
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                    btnRxLevel.Tag.ToString(),
                    ref txBuffer,
                    ref rxBuffer,
                    null,
                    null,
                    CommandObjectParser.GetSortedListFromCommandObject(RxLevelOut),
                    RxLevelOut,
                    false);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
                if (status == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
                }
                else
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRxLevel.Tag.ToString());
            }
            catch (Exception qmslException)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRxLevel.Tag.ToString());
                if (qmslException.Source.Equals("QMSL_CommandCenter"))
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", qmslException.Message);
            }
        }

        private RxLevelOut SecondaryRxLevelOut { get; set; }
        /// <summary>
        /// The secondary Rx level read. It chooses the mode from ParentControl by the same
        /// three-way rule as the other secondary handlers and writes into SecondaryRxLevelOut.
        /// </summary>
        private void btnSecondaryRxLevel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte status = 0;
                string txBuffer = string.Empty;
                string rxBuffer = string.Empty;

                // The same string-to-mode mapping as in btnSecondarySetLNAState_Click and
                // btnSetSecondaryChain_Click; a new host name has to be added in each of the three
                // places.
                if (ParentControl.Equals("Secondary Cell"))
                {
                    status = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.LTE_C4, ref txBuffer, ref rxBuffer);
                }
                else if (ParentControl.Equals("Secondary Cell2"))
                {
                    status = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.LTE_C6, ref txBuffer, ref rxBuffer);
                }
                else
                {
                    status = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.LTE_RX1, ref txBuffer, ref rxBuffer);
                }

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

                txBuffer = string.Empty;
                rxBuffer = string.Empty;
                // Output-only call into SecondaryRxLevelOut, whose text blocks are separate from
                // the primary ones.
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                    btnSecondaryRxLevel.Tag.ToString(),
                    ref txBuffer,
                    ref rxBuffer,
                    null,
                    null,
                    CommandObjectParser.GetSortedListFromCommandObject(SecondaryRxLevelOut),
                    SecondaryRxLevelOut,
                    false);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
                if (status == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
                }
                else
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRxLevel.Tag.ToString());
            }
            catch (Exception qmslException)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRxLevel.Tag.ToString());
                if (qmslException.Source.Equals("QMSL_CommandCenter"))
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", qmslException.Message);
            }
        }

        private ModulationIn ModulationIn { get; set; }
        public QComboBoxViewModel Modulation { get; set; }
        /// <summary>
        /// Sends the selected Tx modulation. Unlike the handlers above it has no try/catch, so
        /// exceptions from the mode call, the conversion or CallAPI are not turned into log lines
        /// here.
        /// </summary>
        private void btnModulation_Click(object sender, RoutedEventArgs e)
        {
            byte status = 0;
            string txBuffer = string.Empty;
            string rxBuffer = string.Empty;

            status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref txBuffer, ref rxBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

            string lineName = "QLIB_FTM_LTE_SET_TX_MODULATION_TYPE";
            // The combo view model's ToString text is parsed as a byte; Convert.ToByte throws
            // FormatException for non-numeric text and OverflowException for values outside 0 to
            // 255.
            ModulationIn.Modulation = Convert.ToByte(Modulation.ToString());
            // Here the command name is a string literal rather than a button Tag, and the buffers
            // are passed on without being reset to empty after the mode call.
            status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                lineName,
                ref txBuffer,
                ref rxBuffer,
                CommandObjectParser.GetSortedListFromCommandObject(ModulationIn),
                ModulationIn,
                null,
                null,
                false);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            if (status == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
            }
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + lineName);

        }
        /// <summary>
        /// Turns the transmitter on with a command that has no input or output object; all four
        /// object arguments are null.
        /// </summary>
        private void btnSetTxOn_Click(object sender, RoutedEventArgs e)
        {
            byte status = 0;
            string txBuffer = string.Empty;
            string rxBuffer = string.Empty;

            status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref txBuffer, ref rxBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

            string lineName = "QLIB_FTM_SET_TX_ON";
            // Only the command name and buffers carry meaning here; success is again judged by
            // status 1.
            status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                lineName,
                ref txBuffer,
                ref rxBuffer,
                null,
                null,
                null,
                null,
                false);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            if (status == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
            }
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + lineName);
        }
        /// <summary>
        /// Mirror of btnSetTxOn_Click with QLIB_FTM_SET_TX_OFF; the mode is set first as in every
        /// other handler.
        /// </summary>
        private void btnSetTxOff_Click(object sender, RoutedEventArgs e)
        {
            byte status = 0;
            string txBuffer = string.Empty;
            string rxBuffer = string.Empty;

            status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref txBuffer, ref rxBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

            string lineName = "QLIB_FTM_SET_TX_OFF";
            status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                lineName,
                ref txBuffer,
                ref rxBuffer,
                null,
                null,
                null,
                null,
                false);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            if (status == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
            }
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + lineName);
        }
        /// <summary>
        /// Stops the Tx waveform; also a parameterless command.
        /// </summary>
        private void btnStopTxWaveform_Click(object sender, RoutedEventArgs e)
        {
            byte status = 0;
            string txBuffer = string.Empty;
            string rxBuffer = string.Empty;

            status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref txBuffer, ref rxBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

            // The buffers are cleared between the mode call and the command, so the logged
            // SEND/REC show only this command's exchange.
            txBuffer = string.Empty;
            rxBuffer = string.Empty;
            string lineName = "QLIB_FTM_LTE_STOP_TX_WAVEFORM";
            status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                lineName,
                ref txBuffer,
                ref rxBuffer,
                null,
                null,
                null,
                null,
                false);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            if (status == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
            }
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + lineName);
        }

        private QComboBoxViewModel SecChain { get; set; }
        private ChainIn ChainIn { get; set; }
        /// <summary>
        /// Sets the secondary chain action. The mode comes from ParentControl like the other
        /// secondary handlers, and the chain value comes from the SecChain combo.
        /// </summary>
        private void btnSetSecondaryChain_Click(object sender, RoutedEventArgs e)
        {
            byte status = 0;
            string txBuffer = string.Empty;
            string rxBuffer = string.Empty;

            if (ParentControl.Equals("Secondary Cell"))
            {
                status = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.LTE_C4, ref txBuffer, ref rxBuffer);
            }
            else if (ParentControl.Equals("Secondary Cell2"))
            {
                status = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.LTE_C6, ref txBuffer, ref rxBuffer);
            }
            else
            {
                status = FTMSetModeID.SetModeID(Constants.QMSL_FTM_MODE_ID.LTE_RX1, ref txBuffer, ref rxBuffer);
            }
            
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

            string lineName = "QLIB_FTM_SET_SECONDARY_CHAIN";
            // The selected TxAction's text is parsed into a byte and stored in ChainIn before
            // serialising, so the value sent is whatever the combo holds at click time.
            ChainIn.Chain = Convert.ToByte(SecChain.ToString());
            status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                lineName,
                ref txBuffer,
                ref rxBuffer,
                CommandObjectParser.GetSortedListFromCommandObject(ChainIn),
                ChainIn,
                null,
                null,
                false);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            if (status == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
            }
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + lineName);
        }

        private TxWaveformIn TxWaveformIn { get; set; }
        public QComboBoxViewModel Waveform { get; set; }
        /// <summary>
        /// Sends the waveform type together with the RB fields bound from the PUSCH/PUCCH text
        /// blocks, all carried in the same TxWaveformIn.
        /// </summary>
        private void btnSetTxWaveform_Click(object sender, RoutedEventArgs e)
        {
            byte status = 0;
            string txBuffer = string.Empty;
            string rxBuffer = string.Empty;

            status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref txBuffer, ref rxBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

            string lineName = "QLIB_FTM_LTE_SET_TX_WAVEFORM";
            // Only Waveform is set from code; the other TxWaveformIn fields keep whatever the
            // bindings last wrote.
            TxWaveformIn.Waveform = Convert.ToByte(Waveform.ToString());
            status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                lineName,
                ref txBuffer,
                ref rxBuffer,
                CommandObjectParser.GetSortedListFromCommandObject(TxWaveformIn),
                TxWaveformIn,
                null,
                null,
                false);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            if (status == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
            }
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + lineName);
        }

        private CarrierIndexOut CarrierIndexOut { get; set; }
        /// <summary>
        /// Despite its button name, it issues QLIB_FTM_LTE_SET_TX_CARRIER_INDEX with no input and
        /// reads the reply into CarrierIndexOut, shown as the Tx carrier error code.
        /// </summary>
        private void btnSetIndex_Click(object sender, RoutedEventArgs e)
        {
            byte status = 0;
            string txBuffer = string.Empty;
            string rxBuffer = string.Empty;

            status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref txBuffer, ref rxBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

            txBuffer = string.Empty;
            rxBuffer = string.Empty;
            string lineName = "QLIB_FTM_LTE_SET_TX_CARRIER_INDEX";
            // The two nulls are the input list and input object, so only the output pair is used.
            status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                lineName,
                ref txBuffer,
                ref rxBuffer,
                null, null,
                CommandObjectParser.GetSortedListFromCommandObject(CarrierIndexOut),
                CarrierIndexOut,
                false);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            if (status == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
            }
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + lineName);
        }

        private RFBandIn RFBandIn { get; set; }
        private QComboBoxViewModel RFBand { get; set; }

        /// <summary>
        /// Sets the RF mode from the band combo: the selected band text is parsed as a 16-bit
        /// integer into RFBandIn and sent with QLIB_FTM_SET_MODE.
        /// </summary>
        private void btnSetMode_Click(object sender, RoutedEventArgs e)
        {
            byte status = 0;
            string txBuffer = string.Empty;
            string rxBuffer = string.Empty;

            status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref txBuffer, ref rxBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

            string lineName = "QLIB_FTM_SET_MODE";
            // Convert.ToInt16 accepts -32768 to 32767 and throws outside that range or on
            // non-numeric text.
            RFBandIn.RFBand = Convert.ToInt16(RFBand.ToString());
            status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                lineName,
                ref txBuffer,
                ref rxBuffer,
                CommandObjectParser.GetSortedListFromCommandObject(RFBandIn),
                RFBandIn,
                null,
                null,
                false);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            if (status == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
            }
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + lineName);
        }

        private BandWidthIn BandWidthIn { get; set; }
        private QComboBoxViewModel TxBandWidth { get; set; }
        /// <summary>
        /// Sets the Tx bandwidth from the TxBandWidth combo. BandWidthIn is shared with the Rx
        /// bandwidth handler.
        /// </summary>
        private void btnSetTxBandwidth_Click(object sender, RoutedEventArgs e)
        {
            byte status = 0;
            string txBuffer = string.Empty;
            string rxBuffer = string.Empty;

            status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref txBuffer, ref rxBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

            string lineName = "QLIB_FTM_LTE_SET_TX_BANDWIDTH";
            // The shared BandWidthIn is overwritten right before each send, so the Tx and Rx
            // handlers never see each other's leftover value.
            BandWidthIn.BandWidth = Convert.ToByte(TxBandWidth.ToString());
            status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                lineName,
                ref txBuffer,
                ref rxBuffer,
                CommandObjectParser.GetSortedListFromCommandObject(BandWidthIn),
                BandWidthIn,
                null,
                null,
                false);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            if (status == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
            }
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + lineName);
        }

        private QComboBoxViewModel RxBandWidth { get; set; }
        /// <summary>
        /// Same flow as the Tx bandwidth handler but reads RxBandWidth and sends
        /// QLIB_FTM_LTE_SET_RX_BANDWIDTH, reusing the same BandWidthIn object.
        /// </summary>
        private void btnSetRxBandwidth_Click(object sender, RoutedEventArgs e)
        {
            byte status = 0;
            string txBuffer = string.Empty;
            string rxBuffer = string.Empty;

            status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref txBuffer, ref rxBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

            string lineName = "QLIB_FTM_LTE_SET_RX_BANDWIDTH";
            // The Rx combo's selection replaces whatever the Tx handler last stored in the shared
            // object.
            BandWidthIn.BandWidth = Convert.ToByte(RxBandWidth.ToString());
            status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                lineName,
                ref txBuffer,
                ref rxBuffer,
                CommandObjectParser.GetSortedListFromCommandObject(BandWidthIn),
                BandWidthIn,
                null,
                null,
                false);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            if (status == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
            }
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + lineName);
        }

        private ChannelIn ChannelIn { get; set; }
        private FreqIn FreqIn { get; set; }
        private FreqOut FreqOut { get; set; }
        /// <summary>
        /// Two steps: set the UL channel from the bound ChannelIn, then ask the helper to compute
        /// the matching frequencies, which land in FreqOut and show in both the Tx and Rx frequency
        /// blocks.
        /// </summary>
        private void btnSetULChannel_Click(object sender, RoutedEventArgs e)
        {
            byte status = 0;
            string txBuffer = string.Empty;
            string rxBuffer = string.Empty;

            status = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref txBuffer, ref rxBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);

            // The first call sends the channel typed in txbUlChannel.
            string lineName = "QLIB_FTM_SET_CHAN";
            status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                lineName,
                ref txBuffer,
                ref rxBuffer,
                CommandObjectParser.GetSortedListFromCommandObject(ChannelIn),
                ChannelIn,
                null,
                null,
                false);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            if (status == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
            }
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + lineName);

            // The second call runs whether or not the channel command succeeded, so the
            // frequencies can be shown even when setting the channel failed.
            txBuffer = string.Empty;
            rxBuffer = string.Empty;
            lineName = "Helper_CalculateFrequency";
            // The band comes from the RFBand combo's current selection, not from the value last
            // sent by btnSetMode_Click, so changing the combo without pressing Set Mode still
            // changes the computed frequency.
            FreqIn.RfMode = Convert.ToInt32(RFBand.ToString());
            FreqIn.Channel = Convert.ToInt64(ChannelIn.Channel);
            // FreqIn goes in and FreqOut comes back. Because FreqOut is the DataContext of
            // tblTxUHF and tblRxUHF, filling it updates both displays.
            status = TargetFactory.Target.MSMMDMTarget.CallAPI(
                lineName,
                ref txBuffer,
                ref rxBuffer,
                CommandObjectParser.GetSortedListFromCommandObject(FreqIn),
                FreqIn,
                CommandObjectParser.GetSortedListFromCommandObject(FreqOut),
                FreqOut,
                false);
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + txBuffer);
            if (status == 1)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxBuffer);
            }
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + lineName);
        }
    }
}
